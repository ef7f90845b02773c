using System;
using Lnk;

namespace JumpListExplorer
{
    /// <summary>
    /// A row of the right-hand grid for one shortcut of an automatic list. Null dates show as blank
    /// cells.
    /// </summary>
    public class AutoLnkDetail
    {
        public AutoLnkDetail(DateTimeOffset? createdOn, DateTimeOffset? modifiedOn, DateTimeOffset? accessedOn,
            string absolutePath, int extraBlockCount, int entryNumber, string sourceFileName, LnkFile lnk,
            int interactionCount) {
            EntryNumber = entryNumber;
            TargetCreatedOn = createdOn;
            TargetModifiedOn = modifiedOn;
            TargetAccessedOn = accessedOn;
            AbsolutePath = absolutePath;
            InteractionCount = interactionCount;
            ExtraBlockCount = extraBlockCount;
            SourceFileName = sourceFileName;
            Lnk = lnk;
        }

        public int EntryNumber { get; }

        public DateTimeOffset? TargetCreatedOn { get; }

        public DateTimeOffset? TargetModifiedOn { get; }

        public DateTimeOffset? TargetAccessedOn { get; }

        public string AbsolutePath { get; }

        public int InteractionCount { get; }

        public int ExtraBlockCount { get; }

        public string SourceFileName { get; }

        public LnkFile Lnk { get; }
    }

    /// <summary>
    /// A row of the right-hand grid for one shortcut of a custom list.
    /// </summary>
    public class CustomLnkDetails
    {
        public CustomLnkDetails(DateTimeOffset? createdOn, DateTimeOffset? modifiedOn, DateTimeOffset? accessedOn,
            string absolutePath, int extraBlockCount, string sourceFileName, LnkFile lnk) {
            TargetCreatedOn = createdOn;
            TargetModifiedOn = modifiedOn;
            TargetAccessedOn = accessedOn;
            AbsolutePath = absolutePath;
            ExtraBlockCount = extraBlockCount;
            SourceFileName = sourceFileName;
            Lnk = lnk;
        }

        public DateTimeOffset? TargetCreatedOn { get; }

        public DateTimeOffset? TargetModifiedOn { get; }

        public DateTimeOffset? TargetAccessedOn { get; }

        public string AbsolutePath { get; }

        public int ExtraBlockCount { get; }

        public string SourceFileName { get; }

        public LnkFile Lnk { get; }
    }

    /// <summary>
    /// A Name/Value row of the right-hand grid, for the fields of one shortcut.
    /// </summary>
    public class EntryDetails
    {
        public EntryDetails(string name, string value) {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }
}
