/*
 * Runs the real main window of the jump list viewer inside xUnit and checks loading, the tree and
 * grids, skins, Exit and About through its menus. The constructor gives each test a fresh temp
 * directory as the working directory and writes one automatic and one custom jump list into it.
 * Dispose closes every form and restores the directory and skin. Private controls, fields and
 * LoadFiles are reached by reflection. Application.DoEvents follows each action so queued handlers
 * run before the asserts. Parallel runs are off because the tests share the working directory, the
 * open forms and the default skin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid;
using JumpListExplorer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the main window as the program runs it, shown under Xvfb. A timer answers every modal
    /// message box with _answer. Under the test host Main_Load tries the host's own arguments as
    /// files, which gives an error box at start.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps each test's directory apart. It becomes the working
        /// directory, so a Settings.xml written on exit lands here and is deleted with it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "main-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _startDir = Environment.CurrentDirectory;
        /// <summary>
        /// Captions of the message boxes the timer answered, in order; tests clear it before the
        /// part they check.
        /// </summary>
        private readonly List<string> _boxes = new List<string>();
        private readonly Timer _timer = new Timer {Interval = 50};
        private readonly string _auto;
        private readonly string _custom;
        private DialogResult _answer = DialogResult.OK;

        public MainTests() {
            Directory.CreateDirectory(_dir);
            Environment.CurrentDirectory = _dir;
            _auto = Write("9b9cdc69c1c24e2b.automaticDestinations-ms", JumpListTests.AutomaticFile());
            // The custom list holds a category named Pinned with two shortcuts, plus a known
            // category. The grid later counts this list as two lnk files.
            _custom = Write("5f7b5f1e01b83767.customDestinations-ms", JumpListTests.CustomFile(
                JumpListTests.Category("Pinned", LnkBuilder.Shortcut(@"C:\one.txt"), LnkBuilder.Shortcut(@"C:\two.txt")),
                JumpListTests.KnownCategory(1)));

            // The tick runs only while messages are pumped, inside a modal box's own loop or a
            // DoEvents call. The open forms are copied to a list first because setting
            // DialogResult ends a modal box and changes Application.OpenForms during the loop.
            _timer.Tick += (s, e) => {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(t => t.GetType().Name.Contains("MessageBox")).ToList()) {
                    _boxes.Add(form.Text);
                    form.DialogResult = _answer;
                }
            };
            _timer.Start();
        }

        public void Dispose() {
            // Yes is set before the forms close, so a confirmation box raised on closing, like the
            // one Exit shows, is answered Yes while the timer still runs.
            _answer = DialogResult.Yes;
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) {
                form.Close();
            }

            _timer.Dispose();
            // Puts back the skin a test may have changed, so the next test starts from Blue
            // whatever was saved.
            UserLookAndFeel.Default.SetSkinStyle("Visual Studio 2013 Blue");
            Environment.CurrentDirectory = _startDir;
            // The recursive delete also removes Settings.xml and every file the test wrote.
            Directory.Delete(_dir, true);
        }

        private string Write(string name, byte[] bytes) {
            var path = Path.Combine(_dir, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// Reads a private instance field of Main by name. A wrong name gives a null FieldInfo and
        /// a NullReferenceException.
        /// </summary>
        private static T Field<T>(Main main, string name) {
            return (T) typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        private static Main Start() {
            // Show runs the form's Load handler. DoEvents then lets the start-up error box appear
            // and be answered before the test goes on.
            var main = new Main();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Calls the private LoadFiles with the paths wrapped as one string-array argument. It
        /// returns the error text, which names each file that failed.
        /// </summary>
        private static string LoadFiles(Main main, params string[] files) {
            return (string) typeof(Main).GetMethod("LoadFiles", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(main, new object[] {files});
        }

        /// <summary>
        /// Follows menu texts from the top menu down, so ClickMenu(main, "File", "Exit") clicks
        /// Exit under File. Single throws when a level has no item, or two items, with that text.
        /// </summary>
        private static void ClickMenu(Main main, params string[] path) {
            var items = main.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (var text in path) {
                item = items.OfType<ToolStripMenuItem>().Single(t => t.Text == text);
                items = item.DropDownItems;
            }

            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Loads the files as a start with paths on the command line does, then binds the grid
        /// through File > Reload all.
        /// </summary>
        private Main StartLoaded(params string[] files) {
            var main = Start();
            LoadFiles(main, files);
            Field<BarItem>(main, "btnReload").Enabled = true;
            ClickMenu(main, "File", "Reload all");
            return main;
        }

        private static Dictionary<string, string> VerticalGrid(Main main) {
            // Maps caption to value text for the child rows of the first vertical grid row; a
            // repeated caption would make ToDictionary throw.
            return Field<VGridControl>(main, "vGridProps").Rows[0].ChildRows
                .ToDictionary(t => t.Properties.Caption, t => Convert.ToString(t.Properties.Value));
        }

        [Fact]
        public void LoadsAutomaticAndCustomSkipsUnknownAndReportsBroken() {
            var unknown = Write("notes.txt", new byte[] {0x41, 0x42});
            var broken = Write("broken.automaticDestinations-ms", new byte[] {0xD0, 0x01, 0x02});
            var main = Start();

            // notes.txt is skipped without an error. broken has a jump list name but only three
            // bytes of content, so it fails and gives the single error line.
            var errors = LoadFiles(main, _auto, _custom, unknown, broken);

            Assert.Single(errors.Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries));
            Assert.Contains(broken, errors);
            var rows = Field<BindingList<JumpListOverview>>(main, "_jumpListOverviews");
            // Rows keep the order the files were passed in, and the unknown and broken files add
            // none.
            Assert.Equal(new[] {_auto, _custom}, rows.Select(t => t.SourceFileName));
            Assert.Equal(new[] {JumpListOverview.JumpListTypes.Automatic, JumpListOverview.JumpListTypes.Custom}, rows.Select(t => t.JumpListType).ToArray());
            Assert.Equal(new[] {"Notepad 64-bit", "Quick Access"}, rows.Select(t => t.AppIdDescription));
            Assert.Equal(new[] {2, 2}, rows.Select(t => t.LnkFileCount));

            // File > Reload all reads every loaded file again, shows them and counts them.
            _boxes.Clear();
            Field<BarItem>(main, "btnReload").Enabled = true;
            ClickMenu(main, "File", "Reload all");

            Assert.Empty(_boxes);
            Assert.Equal(2, Field<GridControl>(main, "gridJumpLists").Rows.Count);
            // The FileSize cell shows the byte length of the automatic file in N0 format for the
            // current culture, so 5000 would read as 5,000 under en-US.
            Assert.Equal(new FileInfo(_auto).Length.ToString("N0"), Field<GridControl>(main, "gridJumpLists").Rows[0].Cells["FileSize"].FormattedValue);
            Assert.Equal("Jump lists loaded: 2", Field<BarStaticItem>(main, "txtStatus").Caption);

            // Overwriting the custom list with a single byte makes the next reload fail for that
            // file only. One list remains and the error box is shown.
            File.WriteAllBytes(_custom, new byte[] {0x02});
            ClickMenu(main, "File", "Reload all");

            Assert.Contains("Error loading one or more files", _boxes);
            Assert.Equal("Jump lists loaded: 1", Field<BarStaticItem>(main, "txtStatus").Caption);
        }

        [Fact]
        public void FocusingAListBuildsTheTreeAndTheGrids() {
            var main = StartLoaded(_auto, _custom);
            var lists = Field<GridControl>(main, "gridJumpLists");
            var tree = Field<TreeList>(main, "treeJumpList");
            var properties = Field<GridControl>(main, "gridProperties");

            // Setting CurrentCell focuses a row, which rebuilds the tree and grids for that list.
            lists.CurrentCell = lists.Rows[0].Cells[0];
            Application.DoEvents();

            Assert.Equal("9b9cdc69c1c24e2b.automaticDestinations-ms", tree.Nodes[0].Text);
            // Automatic entries are numbered with four digits from 1. The second entry's lnk is
            // absent, so a placeholder replaces its path.
            Assert.Equal(new[] {@"Entry #: 0001 - My Computer\C:\Windows\notepad.exe", "Entry #: 0002 - (lnk file not present)"},
                tree.Nodes[0].Nodes.Cast<TreeNode>().Select(t => t.Text));
            Assert.Equal("3", VerticalGrid(main)["Version"]);
            Assert.Equal("1", VerticalGrid(main)["Pinned count"]);
            Assert.Single(properties.Rows);
            // The Lnk and SourceFileName columns exist but are hidden.
            Assert.False(properties.Columns["Lnk"].Visible);
            Assert.False(properties.Columns["SourceFileName"].Visible);
            Assert.Equal(LnkBuilder.Created.ToString("yyyy-MM-dd HH:mm:ss"), properties.Rows[0].Cells["TargetCreatedOn"].FormattedValue);
            Assert.True(Field<BarItem>(main, "btnExportLnks").Enabled);

            lists.CurrentCell = lists.Rows[1].Cells[0];
            Application.DoEvents();

            // Custom list shortcuts are numbered with three digits from 0, unlike automatic
            // entries.
            Assert.Equal(new[] {@"Lnk #: 000 - My Computer\C:\one.txt", @"Lnk #: 001 - My Computer\C:\two.txt"},
                tree.Nodes[0].Nodes.Cast<TreeNode>().Select(t => t.Text));
            Assert.Equal("2", VerticalGrid(main)["Entries count"]);
            Assert.Equal(2, properties.Rows.Count);
        }

        [Fact]
        public void FocusingAnEntryShowsItsFieldsAndDoubleClickOpensDetails() {
            var main = StartLoaded(_auto);
            var lists = Field<GridControl>(main, "gridJumpLists");
            var tree = Field<TreeList>(main, "treeJumpList");
            lists.CurrentCell = lists.Rows[0].Cells[0];
            Application.DoEvents();
            var entry = (TreeListNode) tree.Nodes[0].Nodes[0];

            // Focusing an entry node fills the vertical grid with the entry's fields and the
            // properties grid with name and value pairs.
            tree.FocusedNode = entry;
            Application.DoEvents();

            var vertical = VerticalGrid(main);
            Assert.Equal(@"C:\Windows\notepad.exe", vertical["Path"]);
            Assert.Equal("True", vertical["Pinned"]);
            Assert.Equal("00:11:22:33:44:55", vertical["MAC address"]);
            Assert.Equal("5", vertical["Interaction count"]);
            var rows = (IEnumerable<EntryDetails>) Field<GridControl>(main, "gridProperties").DataSource;
            Assert.Contains(rows, t => t.Name == "Absolute path" && t.Value == @"My Computer\C:\Windows\notepad.exe");
            Assert.Contains(rows, t => t.Name == "LocalPath" && t.Value == @"C:\Windows\notepad.exe");
            Assert.Equal(@"Loaded lnk (entry #: 1) ==> My Computer\C:\Windows\notepad.exe", Field<BarStaticItem>(main, "txtStatus").Caption);

            // The cursor is placed over the middle of the entry's row before the double click, so
            // a handler that reads the mouse position finds that entry. OnDoubleClick is protected
            // and is invoked by reflection.
            Cursor.Position = tree.PointToScreen(new System.Drawing.Point(entry.Bounds.X + 5, entry.Bounds.Y + entry.Bounds.Height / 2));
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] {EventArgs.Empty});

            // Exactly one LnkDetails window is open after the double click.
            Assert.Single(Application.OpenForms.OfType<LnkDetails>());
        }

        [Fact]
        public void SkinGoesThroughSettingsXmlAndExitAsksFirst() {
            var main = Start();
            ClickMenu(main, "Tools", "Skins", "Visual Studio 2013 Dark");

            // Answering No to the Exit confirmation leaves the window open; answering Yes then
            // closes and disposes it.
            _answer = DialogResult.No;
            ClickMenu(main, "File", "Exit");
            Assert.Contains("Please confirm", _boxes);
            Assert.True(main.Visible);

            _answer = DialogResult.Yes;
            ClickMenu(main, "File", "Exit");
            Assert.True(main.IsDisposed);
            // On exit the chosen skin is written to Settings.xml in the working directory.
            Assert.Contains("Visual Studio 2013 Dark", File.ReadAllText(Path.Combine(_dir, "Settings.xml")));

            // The skin is set back to Blue before a new window starts, so Dark afterwards can only
            // come from the saved settings.
            UserLookAndFeel.Default.SetSkinStyle("Visual Studio 2013 Blue");
            Start();
            Assert.Equal("Visual Studio 2013 Dark", UserLookAndFeel.Default.ActiveSkinName);
        }

        [Fact]
        public void AboutShowsTheProgramAndVersion() {
            var main = Start();

            ClickMenu(main, "Help", "About");

            var about = Application.OpenForms.OfType<About>().Single();
            // The first control of the About form carries the program name and a version starting
            // with 1.
            Assert.StartsWith("JumpList Explorer v1.", about.Controls[0].Text);
        }
    }
}
