using System.Collections.Generic;
using System.IO;
using Lnk;

namespace JumpList.Custom
{
    /// <summary>
    /// One category of a custom destinations file. A known category holds no shortcuts.
    /// </summary>
    public class Entry
    {
        private readonly int _position;

        public Entry(int position, List<LnkFile> lnkFiles) {
            _position = position;
            LnkFiles = lnkFiles;
        }

        public List<LnkFile> LnkFiles { get; }

        /// <summary>
        /// Writes each shortcut to outDir as AppId_Position_Index.lnk, so the entries of one list
        /// never overwrite each other.
        /// </summary>
        public void DumpAllLnkFiles(string outDir, string appId) {
            for (var i = 0; i < LnkFiles.Count; i++) {
                File.WriteAllBytes(Path.Combine(outDir, $"{appId}_{_position}_{i}.lnk"), LnkFiles[i].RawBytes);
            }
        }
    }
}
