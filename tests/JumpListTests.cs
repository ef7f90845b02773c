/*
 * Tests the jump list loaders end to end. The builders make automatic (compound file) and custom
 * destinations files in memory, and each test writes them into its own temporary directory and
 * loads them with code page 1252. The tests then check the parsed header, DestList entries,
 * shortcuts, AppId lookup, export, and the error for a missing DestList. xUnit makes a new
 * instance for every test, so the constructor and Dispose create and delete a fresh directory for
 * each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests
{
    public class JumpListTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps concurrent or leftover test directories apart.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "jl-tests-" + Guid.NewGuid().ToString("N"));

        public JumpListTests() {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose() {
            // The delete is recursive, so files and the export subfolders are removed too.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// A custom destinations file: header, then the categories, each ended by the footer.
        /// </summary>
        public static byte[] CustomFile(params byte[][] categories) {
            // Version 2 goes at offset 0 and the category count at offset 4; bytes 8 to 11 stay
            // zero.
            var header = new byte[12];
            BitConverter.GetBytes(2).CopyTo(header, 0);
            BitConverter.GetBytes(categories.Length).CopyTo(header, 4);
            return header.Concat(categories.SelectMany(t => t.Concat(new byte[] {0xAB, 0xFB, 0xBF, 0xBA}))).ToArray();
        }

        /// <summary>
        /// Type 0 with a name, or type 2 when name is null; each shortcut after its class id.
        /// </summary>
        public static byte[] Category(string name, params byte[][] lnks) {
            var bytes = new List<byte>();
            // Type 2 categories carry no name, so the name length and text are written only for
            // type 0.
            bytes.AddRange(BitConverter.GetBytes(name == null ? 2 : 0));
            if (name != null) {
                bytes.AddRange(BitConverter.GetBytes((ushort) name.Length));
                bytes.AddRange(Encoding.Unicode.GetBytes(name));
            }

            bytes.AddRange(BitConverter.GetBytes(lnks.Length));
            foreach (var lnk in lnks) {
                bytes.AddRange(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                bytes.AddRange(lnk);
            }

            return bytes.ToArray();
        }

        public static byte[] KnownCategory(int id) {
            // A known category is type 1 followed by its id, with no shortcuts.
            return BitConverter.GetBytes(1).Concat(BitConverter.GetBytes(id)).ToArray();
        }

        /// <summary>
        /// Version 3 DestList: entry 1 pinned with its shortcut, entry 2 whose stream is missing.
        /// </summary>
        public static byte[] AutomaticFile() {
            var destList = DestListBuilder.DestList(3, 2, 1,
                DestListBuilder.Entry(3, 1, @"C:\Windows\notepad.exe", 0, 5),
                DestListBuilder.Entry(3, 2, @"C:\gone.txt", -1, 1));
            // Only stream "1" holds a shortcut, so entry 1 gets it and entry 2 gets none. The
            // version 1 test pairs stream "a" with entry 10, so streams are named by entry number
            // in hexadecimal.
            return CompoundFileBuilder.Build(
                new KeyValuePair<string, byte[]>("1", LnkBuilder.Shortcut(@"C:\Windows\notepad.exe")),
                new KeyValuePair<string, byte[]>("DestList", destList));
        }

        private string Write(string name, byte[] bytes) {
            var path = Path.Combine(_dir, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        private static string AbsolutePath(Lnk.LnkFile lnk) {
            // Joins the target ID list values, so the My Computer root item starts every path
            // checked here.
            return string.Join("\\", lnk.TargetIDs.Select(t => t.Value));
        }

        [Fact]
        public void LoadsAutomaticVersion3WithPinnedAndMissingStream() {
            var file = Write("9b9cdc69c1c24e2b.automaticDestinations-ms", AutomaticFile());

            var auto = JumpList.JumpList.LoadAutoJumplist(file, 1252);

            Assert.Equal(file, auto.SourceFile);
            // The AppId is the file name before its extension; this one is expected to resolve to
            // Notepad 64-bit.
            Assert.Equal("9b9cdc69c1c24e2b", auto.AppId.AppId);
            Assert.Equal("Notepad 64-bit", auto.AppId.Description);
            // Version 3, count 2 from the two entries, 1 pinned and last entry number 2, all as
            // passed to DestListBuilder in AutomaticFile.
            Assert.Equal(new[] {3, 2, 1, 2}, new[] {auto.DestListVersion, auto.DestListCount, auto.PinnedDestListCount, auto.LastUsedEntryNumber});
            Assert.Equal(2, auto.DestListEntries.Count);

            var first = auto.DestListEntries[0];
            Assert.Equal(1, first.EntryNumber);
            Assert.Equal(@"C:\Windows\notepad.exe", first.Path);
            Assert.Equal("host1", first.Hostname);
            Assert.Equal(DestListBuilder.DroidCreatedOn, first.CreatedOn);
            Assert.Equal("00:11:22:33:44:55", first.MacAddress);
            Assert.Equal(DestListBuilder.LastModified, first.LastModified);
            Assert.True(first.Pinned);
            Assert.Equal(5, first.InteractionCount);
            // The first byte of each droid is the marker DestListBuilder writes at 0x08, 0x28 and
            // 0x38.
            Assert.Equal(0x08, first.VolumeDroid.ToByteArray()[0]);
            Assert.Equal(0x28, first.VolumeBirthDroid.ToByteArray()[0]);
            Assert.Equal(0x38, first.FileBirthDroid.ToByteArray()[0]);
            Assert.Equal(@"My Computer\C:\Windows\notepad.exe", AbsolutePath(first.Lnk));

            var second = auto.DestListEntries[1];
            Assert.Equal(@"C:\gone.txt", second.Path);
            Assert.False(second.Pinned);
            Assert.Null(second.Lnk);
        }

        [Fact]
        public void LoadsAutomaticVersion1() {
            var destList = DestListBuilder.DestList(1, 10, 0,
                DestListBuilder.Entry(1, 10, @"C:\a.txt", -1, 0),
                DestListBuilder.Entry(1, 4, @"C:\bb.txt", -1, 0));
            var file = Write("0123456789abcdef.automaticDestinations-ms", CompoundFileBuilder.Build(
                new KeyValuePair<string, byte[]>("DestList", destList),
                new KeyValuePair<string, byte[]>("a", LnkBuilder.Shortcut(@"C:\a.txt"))));

            var auto = JumpList.JumpList.LoadAutoJumplist(file, 1252);

            Assert.Equal("Unknown AppId", auto.AppId.Description);
            Assert.Equal(1, auto.DestListVersion);
            Assert.Equal(new[] {@"C:\a.txt", @"C:\bb.txt"}, auto.DestListEntries.Select(t => t.Path));
            Assert.Equal(0, auto.DestListEntries[0].InteractionCount);
            Assert.Equal(DestListBuilder.DroidCreatedOn, auto.DestListEntries[1].CreatedOn);
            Assert.Equal(@"My Computer\C:\a.txt", AbsolutePath(auto.DestListEntries[0].Lnk));
            Assert.Null(auto.DestListEntries[1].Lnk);
        }

        [Fact]
        public void LoadsCustomWithCustomKnownAndTasksCategories() {
            var file = Write("7e4dca80246863e3.customDestinations-ms", CustomFile(
                Category("My Category", LnkBuilder.Shortcut(@"C:\one.txt"), LnkBuilder.Shortcut(@"C:\Dir\two.txt")),
                KnownCategory(2),
                Category(null, LnkBuilder.Shortcut(@"C:\Windows\notepad.exe"))));

            var custom = JumpList.JumpList.LoadCustomJumplist(file, 1252);

            Assert.Equal("Control Panel", custom.AppId.Description);
            // The known category becomes an entry with no shortcuts, between the named category's
            // two and the tasks category's one.
            Assert.Equal(new[] {2, 0, 1}, custom.Entries.Select(t => t.LnkFiles.Count));
            Assert.Equal(@"My Computer\C:\Dir\two.txt", AbsolutePath(custom.Entries[0].LnkFiles[1]));
            Assert.Equal(@"My Computer\C:\Windows\notepad.exe", AbsolutePath(custom.Entries[2].LnkFiles[0]));
        }

        [Fact]
        public void ExportsEveryShortcutOfBothKindsUnderUniqueNames() {
            var auto = JumpList.JumpList.LoadAutoJumplist(Write("9b9cdc69c1c24e2b.automaticDestinations-ms", AutomaticFile()), 1252);
            var shortcuts = new[] {LnkBuilder.Shortcut(@"C:\one.txt"), LnkBuilder.Shortcut(@"C:\two.txt"), LnkBuilder.Shortcut(@"C:\three.txt")};
            var custom = JumpList.JumpList.LoadCustomJumplist(Write("x.customDestinations-ms",
                CustomFile(Category("A", shortcuts[0], shortcuts[1]), Category(null, shortcuts[2]))), 1252);
            var autoDir = Directory.CreateDirectory(Path.Combine(_dir, "auto")).FullName;
            var customDir = Directory.CreateDirectory(Path.Combine(_dir, "custom")).FullName;

            auto.DumpAllLnkFiles(autoDir);
            foreach (var entry in custom.Entries) {
                entry.DumpAllLnkFiles(customDir, custom.AppId.AppId);
            }

            var autoFiles = Directory.GetFiles(autoDir);
            // Entry 2 has no stream, so only one shortcut is exported, and its bytes must come
            // back unchanged.
            Assert.Single(autoFiles);
            Assert.Equal(LnkBuilder.Shortcut(@"C:\Windows\notepad.exe"), File.ReadAllBytes(autoFiles[0]));
            // Both custom categories export into the same folder, so their file names must differ.
            // Sorted by name, the files must come out in category and shortcut order.
            var customFiles = Directory.GetFiles(customDir).OrderBy(t => t).Select(File.ReadAllBytes);
            Assert.Equal(shortcuts, customFiles);
        }

        [Fact]
        public void AutomaticWithoutDestListThrows() {
            var file = Write("a.automaticDestinations-ms", CompoundFileBuilder.Build(
                new KeyValuePair<string, byte[]>("1", LnkBuilder.Shortcut(@"C:\a.txt"))));

            var ex = Assert.Throws<InvalidDataException>(() => JumpList.JumpList.LoadAutoJumplist(file, 1252));
            // The message names the missing stream.
            Assert.Contains("DestList", ex.Message);
        }
    }
}
