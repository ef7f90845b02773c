/*
 * Builds shortcut files byte by byte with LnkBuilder, parses them with LnkFile and checks each
 * parsed field against what went in. One test covers a local target with a target ID list, Unicode
 * strings and one extra block. One covers a network target with ANSI strings and no ID list. One
 * checks that parsing stops at the terminal block, so bytes after it are left out of RawBytes.
 */
using System;
using System.Linq;
using Lnk;
using Xunit;

namespace Tests
{
    public class LnkTests
    {
        /// <summary>
        /// Joins the value of each target ID with backslashes. The four IDs of the first test give
        /// My Computer\C:\Program Files\Tool.exe, and an empty ID list gives an empty string.
        /// </summary>
        private static string AbsolutePath(LnkFile lnk) {
            return string.Join("\\", lnk.TargetIDs.Select(t => t.Value));
        }

        [Fact]
        public void ParsesIdListLinkInfoStringsAndExtraBlock() {
            // The three dates differ, so a swap of the creation, access and modification fields
            // would fail the asserts. Each is written as a Windows file time and must come back
            // equal, with a zero offset.
            var created = new DateTimeOffset(2021, 3, 4, 5, 6, 7, TimeSpan.Zero);
            var accessed = new DateTimeOffset(2022, 1, 2, 3, 4, 5, TimeSpan.Zero);
            var modified = new DateTimeOffset(2021, 12, 31, 23, 59, 58, TimeSpan.Zero);
            // HasTargetIdList, HasLinkInfo, HasName, HasWorkingDir, HasArguments, IsUnicode
            var bytes = LnkBuilder.Build(0xB7, created.ToFileTime(), accessed.ToFileTime(), modified.ToFileTime(),
                0x064B, LnkBuilder.IdList(@"C:\Program Files\Tool.exe"),
                LnkBuilder.LinkInfo(@"C:\Program Files\Tool.exe", null, null, ""),
                LnkBuilder.Str("My tool", true), LnkBuilder.Str(@"C:\Program Files", true),
                LnkBuilder.Str("/v \"x y\"", true), LnkBuilder.Block(0xA0000003, 0x60));

            // The third argument is the code page; the ANSI test below relies on it to read é.
            var lnk = new LnkFile(bytes, "test.lnk", 1252);

            Assert.Equal(4, lnk.TargetIDs.Count);
            Assert.Equal(@"My Computer\C:\Program Files\Tool.exe", AbsolutePath(lnk));
            Assert.Equal(created, lnk.Header.TargetCreationDate);
            Assert.Equal(accessed, lnk.Header.TargetLastAccessedDate);
            Assert.Equal(modified, lnk.Header.TargetModificationDate);
            Assert.Equal(TimeSpan.Zero, lnk.Header.TargetCreationDate.Offset);
            Assert.Equal(DataFlag.HasTargetIdList | DataFlag.HasLinkInfo | DataFlag.HasName | DataFlag.HasWorkingDir |
                         DataFlag.HasArguments | DataFlag.IsUnicode, lnk.Header.DataFlags);
            Assert.Equal(FileAttribute.Archive, lnk.Header.FileAttributes);
            Assert.Equal(1234u, lnk.Header.FileSize);
            Assert.Equal(ShowWindowCommands.Normal, lnk.Header.ShowWindow);
            Assert.Equal("Ctrl+Alt+K", lnk.Header.HotKey);
            // LinkInfo was given a local path and no network share. So only the volume and local
            // base path location is set, CommonPath comes back as the empty suffix passed in, and
            // NetworkShareInfo stays null.
            Assert.Equal(LnkFile.LocationFlag.VolumeIdAndLocalBasePath, lnk.LocationFlags);
            Assert.Equal(@"C:\Program Files\Tool.exe", lnk.LocalPath);
            Assert.Equal("", lnk.CommonPath);
            Assert.Null(lnk.NetworkShareInfo);
            Assert.Equal("My tool", lnk.Name);
            // RelativePath and IconLocation are null because their data flags were not set. The
            // three strings whose flags were set are read in order: name, working directory,
            // arguments.
            Assert.Null(lnk.RelativePath);
            Assert.Equal(@"C:\Program Files", lnk.WorkingDirectory);
            Assert.Equal("/v \"x y\"", lnk.Arguments);
            Assert.Null(lnk.IconLocation);
            Assert.Single(lnk.ExtraBlocks);
            Assert.Equal(0xA0000003u, lnk.ExtraBlocks[0].Signature);
            Assert.Equal(0x60u, lnk.ExtraBlocks[0].Size);
            // No data follows the extra block, so RawBytes is the whole input.
            Assert.Equal(bytes, lnk.RawBytes);
        }

        [Fact]
        public void ParsesNetworkLinkAndAnsiStrings() {
            // HasLinkInfo, HasName, HasRelativePath; no IsUnicode, no target ID list
            var bytes = LnkBuilder.Build(0x0E, 0, 0, 0, 0,
                LnkBuilder.LinkInfo(null, @"\\server\café", "Z:", @"docs\résumé.txt"),
                LnkBuilder.Str("Café menu", false), LnkBuilder.Str(@"..\résumé.txt", false));

            // Without IsUnicode the strings are read as single-byte text in code page 1252, so the
            // é in café and résumé must decode to the same character.
            var lnk = new LnkFile(bytes, "net.lnk", 1252);

            Assert.Empty(lnk.TargetIDs);
            // With no HasTargetIdList flag the ID list is empty, and so is the absolute path.
            Assert.Equal("", AbsolutePath(lnk));
            Assert.Equal(LnkFile.LocationFlag.CommonNetworkRelativeLinkAndPathSuffix, lnk.LocationFlags);
            Assert.Null(lnk.LocalPath);
            Assert.Equal(@"docs\résumé.txt", lnk.CommonPath);
            Assert.Equal(@"\\server\café", lnk.NetworkShareInfo.NetworkShareName);
            Assert.Equal("Z:", lnk.NetworkShareInfo.DeviceName);
            Assert.Equal(NetworkShareInfo.ShareFlag.ValidDevice | NetworkShareInfo.ShareFlag.ValidNetType,
                lnk.NetworkShareInfo.ShareFlags);
            Assert.Equal(0x20000u, lnk.NetworkShareInfo.NetworkProviderType);
            Assert.Equal("Café menu", lnk.Name);
            Assert.Equal(@"..\résumé.txt", lnk.RelativePath);
            Assert.Null(lnk.WorkingDirectory);
            // A header with no hot key set yields an empty string rather than null.
            Assert.Equal("", lnk.Header.HotKey);
            Assert.Empty(lnk.ExtraBlocks);
        }

        [Fact]
        public void RawBytesStopAtTerminalBlock() {
            var shortcut = LnkBuilder.Shortcut(@"C:\Windows\notepad.exe");
            // A complete shortcut is followed by seven bytes: the four-byte terminal value and
            // three bytes of other data.
            var bytes = shortcut.Concat(new byte[] { 0xAB, 0xFB, 0xBF, 0xBA, 1, 2, 3 }).ToArray();

            var lnk = new LnkFile(bytes, "list.customDestinations-ms", 1252);

            Assert.Equal(shortcut, lnk.RawBytes);
            Assert.Equal(@"My Computer\C:\Windows\notepad.exe", AbsolutePath(lnk));
            Assert.Equal(@"C:\Windows\notepad.exe", lnk.LocalPath);
            // SourceFile is the name passed to the constructor, not a value read from the bytes.
            Assert.Equal("list.customDestinations-ms", lnk.SourceFile);
        }
    }
}
