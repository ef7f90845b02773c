using System;
using System.Collections.Generic;
using System.Text;

namespace Lnk.ShellItems
{
    /// <summary>
    /// One item of a target ID list. Value is its part of the absolute path: a root folder's name,
    /// a drive ("C:"), a file or folder name, or a network location.
    /// </summary>
    public class ShellBag
    {
        private static readonly Dictionary<Guid, string> RootFolders = new Dictionary<Guid, string> {
            { new Guid("20D04FE0-3AEA-1069-A2D8-08002B30309D"), "My Computer" },
            { new Guid("208D2C60-3AEA-1069-A2D7-08002B30309D"), "My Network Places" },
            { new Guid("645FF040-5081-101B-9F08-00AA002F954E"), "Recycle Bin" },
            { new Guid("21EC2020-3AEA-1069-A2DD-08002B30309D"), "Control Panel" },
            { new Guid("59031A47-3F72-44A7-89C5-5595FE6B30EE"), "Users Files" },
            { new Guid("031E4825-7B94-4DC3-B131-E946B44C8DD5"), "Libraries" },
            { new Guid("871C5380-42A0-1069-A2EA-08002B30309D"), "Internet Explorer" }
        };

        /// <summary>item holds the whole item, its 2-byte size included.</summary>
        internal ShellBag(byte[] item) {
            var type = item[2];

            if (type == 0x1F) {
                var bytes = new byte[16];
                Buffer.BlockCopy(item, 4, bytes, 0, 16);
                var guid = new Guid(bytes);
                Value = RootFolders.TryGetValue(guid, out var name) ? name : guid.ToString("B");
            } else if (type >= 0x20 && type <= 0x2F) {
                Value = LnkFile.ReadString(item, 3, Encoding.ASCII).TrimEnd('\\');
            } else if (type >= 0x30 && type <= 0x3F) {
                var enc = (type & 0x04) != 0 ? Encoding.Unicode : Encoding.ASCII;
                var shortName = LnkFile.ReadString(item, 14, enc);
                var afterName = LnkFile.StringEnd(item, 14, (type & 0x04) != 0 ? 2 : 1);
                Value = LongName(item, afterName) ?? shortName;
            } else if (type >= 0x40 && type <= 0x4F) {
                Value = LnkFile.ReadString(item, 5, Encoding.ASCII);
            } else {
                Value = $"(shell item type 0x{type:X2})";
            }
        }

        public string Value { get; }

        /// <summary>
        /// The long name from the 0xBEEF0004 extension block, found by its signature (at +4 in the
        /// block) after the short name, so that the short name's padding does not matter.
        /// </summary>
        private static string LongName(byte[] item, int afterName) {
            for (var sig = afterName + 4; sig + 4 <= item.Length; sig++) {
                if (BitConverter.ToUInt32(item, sig) != 0xBEEF0004) {
                    continue;
                }

                var block = sig - 4;
                var version = BitConverter.ToUInt16(item, block + 2);
                var offset = version >= 9 ? 0x2E : version == 8 ? 0x2A : version == 7 ? 0x26 : version == 3 ? 0x14 : 0;
                return offset == 0 || block + offset >= item.Length
                    ? null
                    : LnkFile.ReadString(item, block + offset, Encoding.Unicode);
            }

            return null;
        }
    }
}
