using System;

namespace Lnk
{
    /// <summary>The link flags of the header.</summary>
    [Flags]
    public enum DataFlag : uint
    {
        /// <summary>
        /// Each value is a bit of the header's link flags at 0x14, cast straight from the file, so
        /// none may be renumbered.
        /// </summary>
        HasTargetIdList = 0x1,
        HasLinkInfo = 0x2,
        HasName = 0x4,
        HasRelativePath = 0x8,
        HasWorkingDir = 0x10,
        HasArguments = 0x20,
        HasIconLocation = 0x40,
        IsUnicode = 0x80,
        ForceNoLinkInfo = 0x100,
        HasExpString = 0x200,
        RunInSeparateProcess = 0x400,
        /// <summary>
        /// 0x800 and 0x10000 have no member; such bits survive the cast and make ToString show the
        /// plain number.
        /// </summary>
        HasDarwinId = 0x1000,
        RunAsUser = 0x2000,
        HasExpIcon = 0x4000,
        NoPidlAlias = 0x8000,
        RunWithShimLayer = 0x20000,
        ForceNoLinkTrack = 0x40000,
        EnableTargetMetadata = 0x80000,
        DisableLinkPathTracking = 0x100000,
        DisableKnownFolderTracking = 0x200000,
        DisableKnownFolderAlias = 0x400000,
        AllowLinkToLink = 0x800000,
        UnaliasOnSave = 0x1000000,
        PreferEnvironmentPath = 0x2000000,
        KeepLocalIdListForUncTarget = 0x4000000
    }

    /// <summary>The target's file attributes.</summary>
    [Flags]
    public enum FileAttribute : uint
    {
        ReadOnly = 0x1,
        Hidden = 0x2,
        System = 0x4,
        Directory = 0x10,
        Archive = 0x20,
        Normal = 0x80,
        Temporary = 0x100,
        SparseFile = 0x200,
        ReparsePoint = 0x400,
        Compressed = 0x800,
        Offline = 0x1000,
        NotContentIndexed = 0x2000,
        Encrypted = 0x4000
    }

    /// <summary>The show command (SW_ values).</summary>
    public enum ShowWindowCommands
    {
        /// <summary>
        /// Read from a signed 32-bit field; a value outside 0 to 11 is kept as its number.
        /// </summary>
        Hide = 0,
        Normal = 1,
        ShowMinimized = 2,
        Maximized = 3,
        ShowNoActivate = 4,
        Show = 5,
        Minimize = 6,
        MinimizedNotActive = 7,
        ShowNotActive = 8,
        Restore = 9,
        ShowDefault = 10,
        ForceMinimize = 11
    }
}
