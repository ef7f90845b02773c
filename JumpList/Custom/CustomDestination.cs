using System;
using System.Collections.Generic;
using System.IO;
using Lnk;

namespace JumpList.Custom
{
    /// <summary>
    /// A custom destinations file: a header, then categories of shortcuts stored back to back,
    /// each category ended by a 4-byte footer.
    /// </summary>
    public class CustomDestination
    {
        public CustomDestination(byte[] rawBytes, string sourceFile, int codepage) {
            SourceFile = sourceFile;
            AppId = new AppIdInfo(sourceFile);
            Entries = new List<Entry>();

            var categoryCount = BitConverter.ToInt32(rawBytes, 4);
            var index = 12;

            for (var position = 0; position < categoryCount; position++) {
                var categoryType = BitConverter.ToInt32(rawBytes, index);
                index += 4;
                var lnkCount = 0;

                switch (categoryType) {
                    case 0:
                        // Custom: a named category.
                        index += 2 + BitConverter.ToUInt16(rawBytes, index) * 2;
                        lnkCount = BitConverter.ToInt32(rawBytes, index);
                        index += 4;
                        break;
                    case 1:
                        // Known (frequent or recent): only its id, no shortcuts.
                        index += 4;
                        break;
                    case 2:
                        // Tasks.
                        lnkCount = BitConverter.ToInt32(rawBytes, index);
                        index += 4;
                        break;
                    default:
                        throw new InvalidDataException($"Unknown category type {categoryType} at offset {index - 4}");
                }

                var lnkFiles = new List<LnkFile>();

                for (var i = 0; i < lnkCount; i++) {
                    // Each shortcut follows a 16-byte class id; its own structure says where it ends.
                    index += 16;
                    var remaining = new byte[rawBytes.Length - index];
                    Buffer.BlockCopy(rawBytes, index, remaining, 0, remaining.Length);
                    var lnk = new LnkFile(remaining, sourceFile, codepage);
                    lnkFiles.Add(lnk);
                    index += lnk.RawBytes.Length;
                }

                Entries.Add(new Entry(position, lnkFiles));

                // The footer AB FB BF BA.
                index += 4;
            }
        }

        public string SourceFile { get; }

        public AppIdInfo AppId { get; }

        public List<Entry> Entries { get; }
    }
}
