using System;
using System.Collections.Generic;
using System.Text;
using Lnk.ShellItems;

namespace Lnk
{
    /// <summary>
    /// A shortcut (.lnk) file parsed from the start of a byte array. The array may go on past the
    /// shortcut's terminal block (a custom destinations file holds shortcuts back to back).
    /// </summary>
    public class LnkFile
    {
        [Flags]
        public enum LocationFlag
        {
            VolumeIdAndLocalBasePath = 1,
            CommonNetworkRelativeLinkAndPathSuffix = 2
        }

        public LnkFile(byte[] rawBytes, string sourceFile, int codepage) {
            SourceFile = sourceFile;
            Header = new Header(rawBytes);
            var enc = Encoding.GetEncoding(codepage);
            var flags = Header.DataFlags;
            var pos = 0x4C;

            TargetIDs = new List<ShellBag>();
            if ((flags & DataFlag.HasTargetIdList) != 0) {
                var end = pos + 2 + BitConverter.ToUInt16(rawBytes, pos);
                var item = pos + 2;
                int size;
                while ((size = BitConverter.ToUInt16(rawBytes, item)) != 0) {
                    var bytes = new byte[size];
                    Buffer.BlockCopy(rawBytes, item, bytes, 0, size);
                    TargetIDs.Add(new ShellBag(bytes));
                    item += size;
                }
                pos = end;
            }

            if ((flags & DataFlag.HasLinkInfo) != 0) {
                LocationFlags = (LocationFlag) BitConverter.ToUInt32(rawBytes, pos + 8);
                if ((LocationFlags & LocationFlag.VolumeIdAndLocalBasePath) != 0) {
                    LocalPath = ReadString(rawBytes, pos + BitConverter.ToInt32(rawBytes, pos + 16), enc);
                }
                if ((LocationFlags & LocationFlag.CommonNetworkRelativeLinkAndPathSuffix) != 0) {
                    NetworkShareInfo = new NetworkShareInfo(rawBytes, pos + BitConverter.ToInt32(rawBytes, pos + 20), enc);
                }
                var commonOffset = BitConverter.ToInt32(rawBytes, pos + 24);
                if (commonOffset != 0) {
                    CommonPath = ReadString(rawBytes, pos + commonOffset, enc);
                }
                pos += BitConverter.ToInt32(rawBytes, pos);
            }

            var unicode = (flags & DataFlag.IsUnicode) != 0;
            string NextString(DataFlag flag) {
                if ((flags & flag) == 0) {
                    return null;
                }
                var count = BitConverter.ToUInt16(rawBytes, pos) * (unicode ? 2 : 1);
                var s = (unicode ? Encoding.Unicode : enc).GetString(rawBytes, pos + 2, count);
                pos += 2 + count;
                return s;
            }

            Name = NextString(DataFlag.HasName);
            RelativePath = NextString(DataFlag.HasRelativePath);
            WorkingDirectory = NextString(DataFlag.HasWorkingDir);
            Arguments = NextString(DataFlag.HasArguments);
            IconLocation = NextString(DataFlag.HasIconLocation);

            // A size below 4 is the terminal block; running out of bytes also ends the list.
            ExtraBlocks = new List<ExtraBlock>();
            while (pos < rawBytes.Length) {
                var size = BitConverter.ToUInt32(rawBytes, pos);
                if (size < 4) {
                    pos += 4;
                    break;
                }
                ExtraBlocks.Add(new ExtraBlock(BitConverter.ToUInt32(rawBytes, pos + 4), size));
                pos += (int) size;
            }

            RawBytes = new byte[pos];
            Buffer.BlockCopy(rawBytes, 0, RawBytes, 0, pos);
        }

        /// <summary>This shortcut's bytes, up to and including its terminal block.</summary>
        public byte[] RawBytes { get; }
        public string SourceFile { get; }
        public Header Header { get; }

        /// <summary>The target ID list's items in order; empty when there is none.</summary>
        public List<ShellBag> TargetIDs { get; }

        public LocationFlag LocationFlags { get; }
        public string LocalPath { get; }
        public string CommonPath { get; }

        /// <summary>Null unless the link info has a network link.</summary>
        public NetworkShareInfo NetworkShareInfo { get; }

        public string Name { get; }
        public string RelativePath { get; }
        public string WorkingDirectory { get; }
        public string Arguments { get; }
        public string IconLocation { get; }

        /// <summary>One per extra data block, the terminal block excluded.</summary>
        public List<ExtraBlock> ExtraBlocks { get; }

        /// <summary>
        /// Reads a 0-terminated string at start (2-byte characters for UTF-16), stopping at the
        /// end of the array when no terminator comes.
        /// </summary>
        internal static string ReadString(byte[] b, int start, Encoding enc) {
            return enc.GetString(b, start, StringEnd(b, start, enc is UnicodeEncoding ? 2 : 1) - start);
        }

        /// <summary>Index of the terminator of the string at start, or the array length.</summary>
        internal static int StringEnd(byte[] b, int start, int width) {
            var i = start;
            while (i + width <= b.Length && (b[i] != 0 || width == 2 && b[i + 1] != 0)) {
                i += width;
            }
            return Math.Min(i, b.Length);
        }
    }
}
