using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lnk;
using OleCf;

namespace JumpList.Automatic
{
    /// <summary>
    /// An automatic destinations file: a compound file whose DestList stream lists the entries
    /// and whose streams named by entry number in hex hold their shortcuts.
    /// </summary>
    public class AutomaticDestination
    {
        public AutomaticDestination(byte[] rawBytes, string sourceFile, int codepage) {
            SourceFile = sourceFile;
            AppId = new AppIdInfo(sourceFile);

            var oleCf = new OleCfFile(rawBytes, sourceFile);
            var destListItem = oleCf.Directory.FirstOrDefault(t => t.DirectoryName == "DestList");

            if (destListItem == null) {
                throw new InvalidDataException("No DestList stream found");
            }

            var destList = oleCf.GetPayloadForDirectory(destListItem);

            DestListVersion = BitConverter.ToInt32(destList, 0);
            DestListCount = BitConverter.ToInt32(destList, 4);
            PinnedDestListCount = BitConverter.ToInt32(destList, 8);
            LastUsedEntryNumber = BitConverter.ToInt32(destList, 0x10);

            DestListEntries = new List<AutoDestList>();

            // Version 1 entries end with the path; later versions keep the path at 0x80 and add 4
            // bytes after it.
            var pathOffset = DestListVersion == 1 ? 0x70 : 0x80;
            var tailSize = DestListVersion == 1 ? 0 : 4;
            var index = 32;

            while (index < destList.Length) {
                var size = pathOffset + 2 + BitConverter.ToUInt16(destList, index + pathOffset) * 2 + tailSize;
                var entryBytes = new byte[size];
                Buffer.BlockCopy(destList, index, entryBytes, 0, size);
                index += size;

                var streamName = BitConverter.ToInt32(entryBytes, 0x58).ToString("x");
                var lnkItem = oleCf.Directory.FirstOrDefault(t => t.DirectoryName == streamName);

                LnkFile lnk = null;
                if (lnkItem != null) {
                    lnk = new LnkFile(oleCf.GetPayloadForDirectory(lnkItem), sourceFile, codepage);
                }

                DestListEntries.Add(new AutoDestList(entryBytes, pathOffset, lnk));
            }
        }

        public string SourceFile { get; }

        public AppIdInfo AppId { get; }

        public int DestListVersion { get; }

        public int DestListCount { get; }

        public int PinnedDestListCount { get; }

        public int LastUsedEntryNumber { get; }

        public List<AutoDestList> DestListEntries { get; }

        /// <summary>
        /// Writes each entry's shortcut to outDir as AppId_EntryNumber.lnk.
        /// </summary>
        public void DumpAllLnkFiles(string outDir) {
            foreach (var entry in DestListEntries.Where(t => t.Lnk != null)) {
                File.WriteAllBytes(Path.Combine(outDir, $"{AppId.AppId}_{entry.EntryNumber}.lnk"), entry.Lnk.RawBytes);
            }
        }
    }
}
