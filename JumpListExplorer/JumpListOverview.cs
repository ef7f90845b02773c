namespace JumpListExplorer
{
    /// <summary>
    /// One row of the top grid: a loaded jump list file.
    /// </summary>
    public class JumpListOverview
    {
        public enum JumpListTypes
        {
            Automatic,
            Custom
        }

        public JumpListOverview(string sourceFileName, JumpListTypes jumpListType, string appId, string appIdDescription,
            long fileSize, int lnkFileCount) {
            SourceFileName = sourceFileName;
            JumpListType = jumpListType;
            AppId = appId;
            AppIdDescription = appIdDescription;
            FileSize = fileSize;
            LnkFileCount = lnkFileCount;
        }

        public string SourceFileName { get; }

        public JumpListTypes JumpListType { get; }

        public string AppId { get; }

        public string AppIdDescription { get; }

        public long FileSize { get; }

        public int LnkFileCount { get; }
    }
}
