using System.Collections.Generic;
using System.IO;

namespace JumpList
{
    /// <summary>
    /// The AppId is the jump list's file name up to its first dot, e.g. "1b4dd67f29cb1962".
    /// </summary>
    public class AppIdInfo
    {
        private static readonly Dictionary<string, string> KnownAppIds = new Dictionary<string, string> {
            {"9b9cdc69c1c24e2b", "Notepad 64-bit"},
            {"918e0ecb43d17e23", "Notepad 32-bit"},
            {"5f7b5f1e01b83767", "Quick Access"},
            {"f01b4d95cf55d32a", "Windows Explorer (Windows 8.1 and later)"},
            {"1b4dd67f29cb1962", "Windows Explorer pinned and recent"},
            {"7e4dca80246863e3", "Control Panel"}
        };

        public AppIdInfo(string sourceFile) {
            AppId = Path.GetFileName(sourceFile).Split('.')[0];
            Description = KnownAppIds.TryGetValue(AppId, out var description)
                ? description
                : "Unknown AppId";
        }

        public string AppId { get; }

        public string Description { get; }
    }
}
