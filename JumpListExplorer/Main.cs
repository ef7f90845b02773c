/*
 * Main window of a jump list viewer. LoadFiles reads each chosen file and sends it to the
 * automatic or custom parser based on its first byte. It stores the parsed result in a path-keyed
 * dictionary and adds a JumpListOverview row bound to the top grid. Focusing a row in that grid
 * rebuilds the tree from the matching dictionary entry, tagging each node with the parsed object
 * it shows; focusing a node then fills the vertical property grid and the lower-right grid from
 * that tag. Double-clicks open an LnkDetails window, the export item dumps lnk files, and
 * Main_Load wires every handler and reads the saved theme from Settings.xml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using JumpList;
using Lnk;
using ServiceStack;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace JumpListExplorer
{
    /// <summary>
    /// Form that keeps all parsed jump lists in memory and shows one of them at a time in the tree
    /// and property grids; every event handler is attached in Main_Load, not in the designer code.
    /// </summary>
    public class Main : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Parsed automatic jump lists keyed by the full path they were loaded from; that path is
        /// also the SourceFileName of the matching overview row, and handlers find the entry with
        /// Single, so each path must appear once.
        /// </summary>
        private Dictionary<string, JumpList.Automatic.AutomaticDestination> _autoJumpLists;
        /// <summary>
        /// Parsed custom jump lists, keyed the same way as _autoJumpLists; a path belongs in the
        /// dictionary that matches the JumpListType of its overview row.
        /// </summary>
        private Dictionary<string, JumpList.Custom.CustomDestination> _customJumpLists;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        /// <summary>
        /// Rows of the top grid, one per loaded file. LoadFiles adds to it, and Reload rebuilds it
        /// from its own SourceFileName values, so it also serves as the record of which files are
        /// loaded.
        /// </summary>
        private BindingList<JumpListOverview> _jumpListOverviews;
         /// <summary>
         /// Date pattern shared by the properties grid columns, the vertical grid,
         /// PopulateLnkDetails and every LnkDetails window, giving text such as 2021-03-04 17:06:07
         /// in 24-hour time.
         /// </summary>
         private readonly string _datetimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Only builds the controls; data stores and handlers are created in Main_Load, which
        /// InitializeComponent attaches to the Load event.
        /// </summary>
        public Main() {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so the Closing handler and other code share one instance; hidden from designer
        /// serialization so the form designer does not write it out. Main_Load assigns it from
        /// Settings.xml or a new instance.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public static SDBExplorer.Settings Settings { get; set; }

        /// <summary>
        /// Creates the in-memory stores, loads any files named on the command line, attaches every
        /// menu, tree and grid handler, and applies the saved skin. The stores are created first
        /// because LoadFiles writes into them.
        /// </summary>
        private void Main_Load(object sender, EventArgs e) {
            _jumpListOverviews = new BindingList<JumpListOverview>();
            _autoJumpLists = new Dictionary<string, JumpList.Automatic.AutomaticDestination>();
            _customJumpLists = new Dictionary<string, JumpList.Custom.CustomDestination>();

            // Typing in the tree's auto-filter matches any substring of the Name column rather
            // than only a prefix.
            treeJumpList.Columns[0].OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;

            // Goes through Close so the confirmation in the Closing handler below still applies.
            btnExit.ItemClick += (ss, ee) => Close();

            // Keeps only the part of the version before any '+', so 1.2.3+abc is shown as 1.2.3.
            Text = Application.ProductName + " v" + Application.ProductVersion.Split('+').First();

            //process command line args
            var args = Environment.GetCommandLineArgs();

            // Element 0 is the program path itself, so only the extra arguments are treated as
            // files to open.
            if (args.Length > 1) {
                Cursor = Cursors.WaitCursor;
                // LoadFiles returns one line per file that failed, or an empty string when every
                // file loaded.
                var errorMessages = LoadFiles(args.Skip(1).ToArray());
                Cursor = Cursors.Default;
                if (errorMessages.Length > 0) {
                    XtraMessageBox.Show(errorMessages, "Error loading one or more files", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                // Binding happens after loading so the grid shows the rows LoadFiles just added;
                // the Load and Reload handlers repeat this same refresh block.
                gridJumpLists.DataSource = _jumpListOverviews;
                btnReload.Enabled = _jumpListOverviews.Count > 0;

                // Columns are generated from JumpListOverview when the grid is bound, so their
                // filter mode can only be set after binding.
                foreach (GridColumn column in gvJumpLists.Columns) {
                    column.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
                }

                // N0 groups thousands and drops decimals, so a count of 1234 shows as 1,234 under
                // an English culture.
                txtStatus.Caption = $"Jump lists loaded: {_jumpListOverviews.Count:N0}";

                // FileSize and LnkFileCount are looked up by property name, so renaming those
                // JumpListOverview properties breaks these lines.
                gvJumpLists.Columns["FileSize"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gvJumpLists.Columns["FileSize"].DisplayFormat.FormatString = "N0";

                gvJumpLists.Columns["LnkFileCount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gvJumpLists.Columns["LnkFileCount"].DisplayFormat.FormatString = "N0";

                // Moves focus off the data rows and selects the auto-filter row, so the tree stays
                // empty until the user picks a jump list.
                gvJumpLists.FocusInvalidRow();
                gvJumpLists.SelectRow(GridControl.AutoFilterRowHandle);
            }

            Closing += (ss, ee) => {
                if (XtraMessageBox.Show("Are you sure you want to exit?", "Please confirm", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    // No keeps the form open; the default button is No, so pressing Enter does not
                    // exit.
                    ee.Cancel = true;
                }

                // Reads the skin currently active on the form's look-and-feel component, which a
                // choice in the Skins menu can change at run time.
                Settings.Theme = defaultLookAndFeel1.LookAndFeel.ActiveSkinName;

                // Settings are serialized with ServiceStack's ToXml and written to Settings.xml in
                // the current working directory; any failure is swallowed, so closing does not
                // stop on a write error.
                try {
                    var cfgFile =  Path.Combine("Settings.xml");
                    var settingsToXml = Settings.ToXml();
                    File.WriteAllText(cfgFile, settingsToXml);
                }
                catch {
                    //not sure this matters if it fails                    
                }
            };

            // Shows About without blocking the main window.
            btnAbout.ItemClick += (ss, ee) => {
                var f = new About();
                f.Show();
            };

            //load settings
            if (File.Exists("Settings.xml")) {
                // Reads the file the Closing handler writes and turns it back into a Settings
                // object with ServiceStack's FromXml.
                var xmlText = File.ReadAllText("Settings.xml");
                Settings = xmlText.FromXml<SDBExplorer.Settings>();
            }
            else {
                // Without a saved file, Settings starts from its defaults so the Closing handler
                // has an instance to store the theme in.
                Settings = new SDBExplorer.Settings();
            }


            // Applies the saved skin through the application-wide default look-and-feel.
            UserLookAndFeel.Default.SetSkinStyle(Settings?.Theme);

            // Opens lnk details for a double-clicked tree node. The root's Tag tells which kind of
            // list is shown: under an automatic root the node must hold an AutoDestList, under a
            // custom root an LnkFile. Double-clicking a root node does nothing, since its own Tag
            // is neither type.
            treeJumpList.DoubleClick += (ss, ee) => {
                var p = treeJumpList.CalcHitInfo(
                    treeJumpList.PointToClient(MousePosition));
                // CalcHitInfo needs client coordinates, so the screen mouse position is converted
                // first; a click on empty space yields no node.
                if (p.Node == null) {
                    return;
                }

                var fname = string.Empty;
                LnkFile lnk;

                if (p.Node.RootNode.Tag is JumpList.Automatic.AutomaticDestination auto) {
                    var ent = p.Node.Tag as JumpList.Automatic.AutoDestList;

                    if (ent == null) {
                        return;
                    }

                    lnk = ent.Lnk;
                    // The file name handed to LnkDetails is the path of the jump list, taken from
                    // the root's Tag.
                    fname = auto.SourceFile;
                } else {
                    lnk = p.Node.Tag as LnkFile;

                    if (lnk == null) {
                        return;
                    }

                    var cust = p.Node.RootNode.Tag as JumpList.Custom.CustomDestination;

                    if (cust != null) {
                        // fname stays empty if the root does not hold a CustomDestination.
                        fname = cust.SourceFile;
                    }
                }
                
                // LnkDetails is shown without blocking, so several can be open at once.
                var f = new LnkDetails(lnk, fname, _datetimeFormat);
                f.Show();
                    
            };

            // Opens lnk details for a row of the lower-right grid. Only the AutoLnkDetail and
            // CustomLnkDetails lists, bound when a root node is focused, carry the hidden Lnk and
            // SourceFileName columns read here.
            gvProperties.DoubleClick += (ss, ee) => {
                var view = ss as GridView;

                var hi = view.CalcHitInfo(gridProperties.PointToClient(MousePosition));

                // Ignores double-clicks on headers, the space below the rows and other areas
                // outside a row.
                if (hi.InRow == false && hi.InRowCell == false) {
                    return;
                }

                if (gvProperties.SelectedRowsCount == 0) {
                    return;
                }

                // Negative handles belong to non-data rows such as the auto-filter row, which have
                // no lnk behind them.
                if (gvProperties.GetSelectedRows().First() < 0) {
                    return;
                }

                //show open lnk file here
                var lnkfile = (LnkFile) gvProperties.GetFocusedRowCellValue("Lnk");

                if (lnkfile == null) {
                    return;
                }
                
                // The jump list path stored in each row, passed on as the file name LnkDetails
                // shows.
                var sourceFileName = (string) gvProperties.GetFocusedRowCellValue("SourceFileName");
                
                var f = new LnkDetails(lnkfile, sourceFileName, _datetimeFormat);
                f.Show();

            };

            // Exports the lnk files of the jump list focused in the top grid to a folder the user
            // picks. Nothing happens when the focused row has no SourceFileName, as with the
            // auto-filter row.
            btnExportLnks.ItemClick += (ss, ee) => {
                var jlfile = gvJumpLists.GetFocusedRowCellValue("SourceFileName") as string;
                
                if (jlfile == null) {
                    return;
                }

                if (jlfile.Length == 0) {
                    return;
                }

                // Single needs exactly one overview for the path; LoadFiles removes an existing
                // row before adding a new one to keep that true.
                var ov = _jumpListOverviews.Single(t => t.SourceFileName == jlfile);

                var fbd = new FolderBrowserDialog {
                    Description = "Select folder to export to",
                    RootFolder = Environment.SpecialFolder.Desktop,
                    ShowNewFolderButton = true
                };

                var dr = fbd.ShowDialog();

                if (dr != DialogResult.OK) {
                    return;
                }

                // The overview's type decides which dictionary holds the parsed file.
                switch (ov.JumpListType) {
                    case JumpListOverview.JumpListTypes.Automatic:
                        var kvp = _autoJumpLists.Single(t => t.Key == jlfile);

                        // An automatic list writes all its lnk files in one call.
                        kvp.Value.DumpAllLnkFiles(fbd.SelectedPath);

                        break;
                    case JumpListOverview.JumpListTypes.Custom:
                        var kvp1 = _customJumpLists.Single(t => t.Key == jlfile);

                        // A custom list exports entry by entry, and each call is also given the
                        // list's AppId.
                        foreach (var entry in kvp1.Value.Entries) {
                            entry.DumpAllLnkFiles(fbd.SelectedPath, kvp1.Value.AppId.AppId);
                        }

                        break;
                }

                // Confirms the export by naming the chosen folder; shown after either branch.
                XtraMessageBox.Show($"Lnk files exported to '{fbd.SelectedPath}'", "Lnk files exported!",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            };

            // Loads the files the user picks, then refreshes the top grid the same way Main_Load
            // does. A file that is already loaded is replaced rather than listed twice, because
            // LoadFiles drops its old dictionary entry and overview row first.
            btnLoad.ItemClick += (ss, ee) => {
                //bring up open file dialog and load the selected files
                OpenFileDialog ofd = new OpenFileDialog {
                    Filter = "Jump Lists|*.*-ms|All files|*.*",
                    Multiselect = true
                };
                // The first filter matches names whose extension ends in -ms; with All files any
                // name can be chosen, and the first byte still decides how the file is parsed.
                var dr = ofd.ShowDialog();
                // Stays empty when the dialog is cancelled, so no error box appears; the grid
                // refresh below still runs.
                var errorMessages = string.Empty;

                if (dr == DialogResult.OK) {
                    Cursor = Cursors.WaitCursor;

                    errorMessages = LoadFiles(ofd.FileNames);
                    Cursor = Cursors.Default;
                }

                if (errorMessages.Length > 0) {
                    XtraMessageBox.Show(errorMessages, "Error loading one or more files", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                gridJumpLists.DataSource = _jumpListOverviews;
                // Reload is enabled only once at least one jump list is loaded.
                btnReload.Enabled = _jumpListOverviews.Count > 0;

                foreach (GridColumn column in gvJumpLists.Columns) {
                    column.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
                }

                txtStatus.Caption = $"Jump lists loaded: {_jumpListOverviews.Count:N0}";

                gvJumpLists.Columns["FileSize"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gvJumpLists.Columns["FileSize"].DisplayFormat.FormatString = "N0";

                gvJumpLists.Columns["LnkFileCount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gvJumpLists.Columns["LnkFileCount"].DisplayFormat.FormatString = "N0";
            };

            // Re-reads every loaded file from disk. The paths are copied before _jumpListOverviews
            // is cleared, because the overview rows are the only record of which files were
            // loaded; a file that now fails to parse is reported and drops out of the list.
            btnReload.ItemClick += (ss, ee) => {
                //repopulate grid with all files loaded to date

                var fileNames = new List<string>();

                foreach (JumpListOverview jumpListOverview in _jumpListOverviews) {
                    fileNames.Add(jumpListOverview.SourceFileName);
                }

                // Clears the tree, the vertical property rows and the lower grid so nothing from
                // the old parsed objects stays on screen.
                _jumpListOverviews.Clear();
                treeJumpList.BeginUpdate();
                treeJumpList.ClearNodes();
                treeJumpList.EndUpdate();

                vGridProps.BeginUpdate();
                vGridProps.Rows[0].ChildRows.Clear();
                vGridProps.EndUpdate();
                gridProperties.DataSource = null;

                // The dictionaries are emptied as well, so LoadFiles adds fresh entries instead of
                // replacing old ones.
                _autoJumpLists.Clear();
                _customJumpLists.Clear();

                Cursor = Cursors.WaitCursor;
                var errorMessages = LoadFiles(fileNames.ToArray());
                Cursor = Cursors.Default;

                if (errorMessages.Length > 0) {
                    XtraMessageBox.Show(errorMessages, "Error loading one or more files", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                gridJumpLists.DataSource = _jumpListOverviews;
                btnReload.Enabled = _jumpListOverviews.Count > 0;

                foreach (GridColumn column in gvJumpLists.Columns) {
                    column.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
                }

                txtStatus.Caption = $"Jump lists loaded: {_jumpListOverviews.Count:N0}";

                gvJumpLists.Columns["FileSize"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gvJumpLists.Columns["FileSize"].DisplayFormat.FormatString = "N0";

                gvJumpLists.Columns["LnkFileCount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gvJumpLists.Columns["LnkFileCount"].DisplayFormat.FormatString = "N0";
            };

            // Fills the property panels for the focused tree node based on the type in its Tag. An
            // AutoDestList shows its DestList fields and lnk details, and an LnkFile under a
            // custom root shows lnk details only. An AutomaticDestination or CustomDestination
            // root lists every lnk of the jump list in the lower grid.
            treeJumpList.FocusedNodeChanged += (ss, ee) => {
                //load node to properties grid
                if (ee.Node == null) {
                    return;
                }

                JumpList.Automatic.AutomaticDestination auto = null;
                JumpList.Custom.CustomDestination cust = null;

                // The vertical grid is cleared first because each Populate method only appends
                // rows to the category.
                ClearProperties();

                if (ee.Node.Tag is JumpList.Automatic.AutoDestList) {
                    var entry = (JumpList.Automatic.AutoDestList) ee.Node.Tag;
                    // PopulateLnkDetails returns at once for an entry with no lnk, leaving the
                    // lower grid as it was.
                    PopulateAutoProperties(entry);
                    //details
                    PopulateLnkDetails(entry.Lnk);
                    // Lnk?. avoids a failure when the entry has no lnk;
                    // GetAbsolutePathFromTargetIDs then returns its '(No target IDs present)'
                    // text.
                    txtStatus.Caption = $"Loaded lnk (entry #: {entry.EntryNumber:N0}) ==> {GetAbsolutePathFromTargetIDs(entry.Lnk?.TargetIDs)}";
                }

                if (ee.Node.Tag is JumpList.Automatic.AutomaticDestination) {
                    auto = (JumpList.Automatic.AutomaticDestination) ee.Node.Tag;
                }

                if (ee.Node.Tag is JumpList.Custom.CustomDestination) {
                    cust = (JumpList.Custom.CustomDestination) ee.Node.Tag;
                }

                if (ee.Node.Tag is LnkFile) {
                    var lnk = (LnkFile) ee.Node.Tag;
                    PopulateLnkDetails(lnk);
                    txtStatus.Caption = @"Loaded lnk ==> " + GetAbsolutePathFromTargetIDs(lnk.TargetIDs);
                }

                // Builds one AutoLnkDetail per DestList entry that has a lnk; entries without one
                // get placeholder path text but are never added as rows.
                if (auto != null) {
                    //need to bind data to grid between destlist and the Lnk for that entry
                    var bl = new BindingList<AutoLnkDetail>();

                    foreach (JumpList.Automatic.AutoDestList dl in auto.DestListEntries) {
                        var absPath = string.Empty; //root of target IDs
                        if (dl.Lnk == null) {
                            absPath = "(lnk file not present)";
                        }
                        else {
                            absPath = GetAbsolutePathFromTargetIDs(dl.Lnk.TargetIDs);

                            // An empty path, as from an empty ID list, falls back to the lnk's
                            // location info: the share name plus CommonPath when the common
                            // network relative link flag is set, otherwise LocalPath. A null ID
                            // list gives placeholder text, which is not empty and so skips this
                            // fallback.
                            if (absPath.Length == 0) {
                                //try to figure it out
                                if ((dl.Lnk.LocationFlags & LnkFile.LocationFlag
                                        .CommonNetworkRelativeLinkAndPathSuffix) ==
                                    LnkFile.LocationFlag.CommonNetworkRelativeLinkAndPathSuffix) {
                                    absPath = dl.Lnk.NetworkShareInfo.NetworkShareName + "\\" + dl.Lnk.CommonPath;
                                }
                                else {
                                    absPath = dl.Lnk.LocalPath;
                                }
                            }
                        }

                        if (dl.Lnk != null) {

                            DateTimeOffset? createdOn;

                            // A header date before the year 1700 becomes null and shows as a blank
                            // cell; the same cut-off applies to the modification and access dates
                            // below.
                            if (dl.Lnk.Header.TargetCreationDate.Year >= 1700) {
                                createdOn = dl.Lnk.Header.TargetCreationDate;
                            }
                            else {
                                createdOn = null;
                            }

                            DateTimeOffset? modifiedOn;

                            if (dl.Lnk.Header.TargetModificationDate.Year >= 1700) {
                                modifiedOn = dl.Lnk.Header.TargetModificationDate;
                            }
                            else {
                                modifiedOn = null;
                            }

                            DateTimeOffset? accessedOn;

                            if (dl.Lnk.Header.TargetLastAccessedDate.Year >= 1700) {
                                accessedOn = dl.Lnk.Header.TargetLastAccessedDate;
                            }
                            else {
                                accessedOn = null;
                            }

                            // The row stores the count of extra blocks, plus the lnk object itself
                            // in a hidden column for the double-click handler.
                            var temp = new AutoLnkDetail(createdOn, modifiedOn, accessedOn,
                                absPath, dl.Lnk.ExtraBlocks.Count, dl.EntryNumber, auto.SourceFile, dl.Lnk,
                                dl.InteractionCount);

                            bl.Add(temp);
                        }
                    }

                    // Setting null first drops the old binding so the new list replaces it
                    // cleanly.
                    gridProperties.DataSource = null;
                    gridProperties.DataSource = bl;

                    // Creates one column per public property of AutoLnkDetail, replacing the
                    // EntryDetails columns that PopulateLnkDetails may have left.
                    gvProperties.PopulateColumns();

                    PopulateAutomaticDestProperties(auto);

                    txtStatus.Caption = $"Displaying jump list: {Path.GetFileName(auto.SourceFile)}";

                    foreach (GridColumn column in gvProperties.Columns) {
                        column.OptionsFilter.AutoFilterCondition =
                            DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
                    }

                    // Both columns stay in the data for the double-click handler but are hidden
                    // from view; these lookups and the date columns below depend on the exact
                    // property names of the row classes.
                    gvProperties.Columns["SourceFileName"].Visible = false;
                    gvProperties.Columns["Lnk"].Visible = false;

                    // Applies _datetimeFormat to the nullable target dates; null values stay
                    // blank.
                    gvProperties.Columns["TargetCreatedOn"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gvProperties.Columns["TargetCreatedOn"].DisplayFormat.FormatString = _datetimeFormat;

                    gvProperties.Columns["TargetModifiedOn"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gvProperties.Columns["TargetModifiedOn"].DisplayFormat.FormatString = _datetimeFormat;

                    gvProperties.Columns["TargetAccessedOn"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gvProperties.Columns["TargetAccessedOn"].DisplayFormat.FormatString = _datetimeFormat;
                }

                // Works like the automatic branch, except that rows come from every LnkFile of
                // every custom Entry and there is no entry number or interaction count to show.
                if (cust != null) {
                    var bl = new BindingList<CustomLnkDetails>();

                    foreach (JumpList.Custom.Entry entr in cust.Entries) {
                        foreach (LnkFile entLnk in entr.LnkFiles) {
                            // There is no missing-lnk case here; the empty-path fallback matches
                            // the automatic branch.
                            var absPath = GetAbsolutePathFromTargetIDs(entLnk.TargetIDs);

                            if (absPath.Length == 0) {
                                //try to figure it out
                                if ((entLnk.LocationFlags & LnkFile.LocationFlag
                                        .CommonNetworkRelativeLinkAndPathSuffix) ==
                                    LnkFile.LocationFlag.CommonNetworkRelativeLinkAndPathSuffix) {
                                    absPath = entLnk.NetworkShareInfo.NetworkShareName + "\\" + entLnk.CommonPath;
                                }
                                else {
                                    absPath = entLnk.LocalPath;
                                }
                            }

                            DateTimeOffset? createdOn;

                            // Same year cut-off as the automatic branch.
                            if (entLnk.Header.TargetCreationDate.Year >= 1700) {
                                createdOn = entLnk.Header.TargetCreationDate;
                            }
                            else {
                                createdOn = null;
                            }

                            DateTimeOffset? modifiedOn;

                            if (entLnk.Header.TargetModificationDate.Year >= 1700) {
                                modifiedOn = entLnk.Header.TargetModificationDate;
                            }
                            else {
                                modifiedOn = null;
                            }

                            DateTimeOffset? accessedOn;

                            if (entLnk.Header.TargetLastAccessedDate.Year >= 1700) {
                                accessedOn = entLnk.Header.TargetLastAccessedDate;
                            }
                            else {
                                accessedOn = null;
                            }
                            var temp = new CustomLnkDetails(createdOn, modifiedOn, accessedOn,
                                absPath, entLnk.ExtraBlocks.Count, cust.SourceFile, entLnk);

                            bl.Add(temp);
                        }
                    }

                    // Same rebinding order as the automatic branch, now for CustomLnkDetails
                    // columns.
                    gridProperties.DataSource = null;
                    gridProperties.DataSource = bl;

                    gvProperties.PopulateColumns();

                    PopulateCustomDestProperties(cust);

                    txtStatus.Caption = $"Displaying jump list: {Path.GetFileName(cust.SourceFile)}";

                    foreach (GridColumn column in gvProperties.Columns) {
                        column.OptionsFilter.AutoFilterCondition =
                            DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
                    }

                    gvProperties.Columns["SourceFileName"].Visible = false;
                    gvProperties.Columns["Lnk"].Visible = false;

                    gvProperties.Columns["TargetCreatedOn"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gvProperties.Columns["TargetCreatedOn"].DisplayFormat.FormatString = _datetimeFormat;

                    gvProperties.Columns["TargetModifiedOn"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gvProperties.Columns["TargetModifiedOn"].DisplayFormat.FormatString = _datetimeFormat;

                    gvProperties.Columns["TargetAccessedOn"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gvProperties.Columns["TargetAccessedOn"].DisplayFormat.FormatString = _datetimeFormat;
                }
            };

            // Loads the tree for the newly focused top-grid row. The export item is disabled first
            // and enabled only when the row names a file, so it is off while the auto-filter row
            // is focused or no row exists.
            gvJumpLists.FocusedRowChanged += (ss, ee) => {
                var fname = gvJumpLists.GetFocusedRowCellValue("SourceFileName") as string;
                btnExportLnks.Enabled = false;

                if (fname == null) {
                    return;
                }

                if (fname.Length <= 0) {
                    return;
                }

                btnExportLnks.Enabled = true;

                // The overview gives the type; the parsed object is then found in the matching
                // dictionary under the same path as SourceFileName.
                var ov = _jumpListOverviews.Single(t => t.SourceFileName == fname);
                
                // An exception while building the tree is shown in a message box instead of ending
                // the program.
                try {
                    switch (ov.JumpListType) {
                        case JumpListOverview.JumpListTypes.Automatic:
                            //load to treeview
                            var kvp = _autoJumpLists.Single(t => t.Key == fname);

                            LoadAutoToTree(kvp.Value);
                            break;
                        case JumpListOverview.JumpListTypes.Custom:
                            var kvp1 = _customJumpLists.Single(t => t.Key == fname);

                            LoadCustomToTree(kvp1.Value);
                            break;
                    }
                }
                catch (Exception exception) {
                    XtraMessageBox.Show(
                        "Error: " + exception.Message + "\r\n\r\nPlease send the jump list to jumplists@maintainer.example so it can be fixed.",
                        "Error loading jumplist", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
        }

        /// <summary>
        /// Parses each path and records it in the dictionaries and overview list, returning a
        /// newline-separated error report that is empty when nothing failed. Each file has its own
        /// try block, so one bad file does not stop the rest.
        /// </summary>
        private string LoadFiles(string[] fileNames) {
            var sb = new StringBuilder();

            foreach (var file in fileNames) {
                try {
                    int type;

                    // Only the first byte is read to pick a parser. An empty file gives -1, and
                    // like any value other than 0xd0 or 0x02 it falls through the switch, so the
                    // file is skipped with no row and no error.
                    using (var fs = File.OpenRead(file)) {
                        type = fs.ReadByte();
                    }

                    // FileInfo supplies the byte size shown in the FileSize column.
                    var fi = new FileInfo(file);

                    switch (type) {
                        //automatic
                        case 0xd0:
                            // The parser opens the file again by path; the stream above has
                            // already been closed.
                            var auto = JumpList.JumpList.LoadAutoJumplist(file, 1252);

                            var aov = new JumpListOverview(file, JumpListOverview.JumpListTypes.Automatic,
                                auto.AppId.AppId,
                                auto.AppId.Description, fi.Length, auto.DestListEntries.Count);

                            // Loading a path that is already present replaces both its dictionary
                            // entry and its overview row, so the Single lookups elsewhere keep
                            // finding exactly one match.
                            if (_autoJumpLists.ContainsKey(file)) {
                                _autoJumpLists.Remove(file);
                                _jumpListOverviews.Remove(_jumpListOverviews.Single(t => t.SourceFileName == file));
                            }

                            //kind of a hack to force reload of cell values in grid
                            _autoJumpLists.Add(file, auto);
                            // The new row goes to the end of the list, so a reloaded file moves to
                            // the bottom of the grid.
                            _jumpListOverviews.Add(aov);

                            break;

                        //custom
                        case 0x02:
                            var custom = JumpList.JumpList.LoadCustomJumplist(file, 1252);
                            // Sums the lnk files across all entries, so entries holding 3 and 2
                            // lnks give an LnkFileCount of 5; automatic lists use
                            // DestListEntries.Count instead.
                            int cnt = 0;

                            foreach (JumpList.Custom.Entry entry in custom.Entries) {
                                cnt += entry.LnkFiles.Count;
                            }

                            var cov = new JumpListOverview(file, JumpListOverview.JumpListTypes.Custom,
                                custom.AppId.AppId,
                                custom.AppId.Description, fi.Length, cnt);

                            // Same replacement rule as the automatic case, checked only against
                            // _customJumpLists.
                            if (_customJumpLists.ContainsKey(file)) {
                                _customJumpLists.Remove(file);
                                _jumpListOverviews.Remove(_jumpListOverviews.Single(t => t.SourceFileName == file));
                            }

                            _customJumpLists.Add(file, custom);
                            _jumpListOverviews.Add(cov);

                            break;
                    }
                }
                catch (Exception exception) {
                    // Each failure becomes one line naming the file and the exception message;
                    // callers show the whole report at once.
                    sb.AppendLine($"Error loading '{file}': {exception.Message}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Shows one lnk as name/value pairs in the lower grid. Dates appear only when their year
        /// is after 1601, and the hot key, file size and each optional string only when non-empty
        /// or non-zero. Flags, attributes, icon index, show-window state, absolute path and
        /// location flags are always listed. A null lnk leaves the grid unchanged.
        /// </summary>
        private void PopulateLnkDetails(LnkFile lnk) {
            if (lnk == null) {
                return;
            }

            // Removes the columns of whatever list was bound before, such as AutoLnkDetail rows,
            // so none of them carry over to the EntryDetails rows.
            gvProperties.Columns.Clear();
            gridProperties.DataSource = null;

            var bl = new BindingList<EntryDetails>();
            EntryDetails temp;

            if (lnk.Header.TargetCreationDate.Year > 1601) {
                temp = new EntryDetails("TargetCreationDate",
                    lnk.Header.TargetCreationDate.ToString(_datetimeFormat));
                bl.Add(temp);
            }

            if (lnk.Header.TargetModificationDate.Year > 1601) {
                temp = new EntryDetails("TargetModificationDate",
                    lnk.Header.TargetModificationDate.ToString(_datetimeFormat));
                bl.Add(temp);
            }

            if (lnk.Header.TargetLastAccessedDate.Year > 1601) {
                temp = new EntryDetails("TargetLastAccessedDate",
                    lnk.Header.TargetLastAccessedDate.ToString(_datetimeFormat));
                bl.Add(temp);
            }

            if (lnk.Header.HotKey.Length > 0) {
                temp = new EntryDetails("Header.HotKey", lnk.Header.HotKey);
                bl.Add(temp);
            }

            temp = new EntryDetails("Header.DataFlags", lnk.Header.DataFlags.ToString());
            bl.Add(temp);

            temp = new EntryDetails("Header.FileAttributes", lnk.Header.FileAttributes.ToString());
            bl.Add(temp);

            if (lnk.Header.FileSize > 0) {
                temp = new EntryDetails("Header.FileSize", lnk.Header.FileSize.ToString("N0"));
                bl.Add(temp);
            }

            temp = new EntryDetails("Header.IconIndex", lnk.Header.IconIndex.ToString("N0"));
            bl.Add(temp);

            temp = new EntryDetails("Header.ShowWindow", lnk.Header.ShowWindow.ToString());
            bl.Add(temp);

            // Always added; reads '(No target IDs present)' when the lnk has no ID list.
            temp = new EntryDetails("Absolute path", GetAbsolutePathFromTargetIDs(lnk.TargetIDs));
            bl.Add(temp);

            // ?. treats a null string like an empty one, so the row is skipped in both cases.
            if (lnk.Arguments?.Length > 0) {
                temp = new EntryDetails("Arguments", lnk.Arguments);
                bl.Add(temp);
            }

            if (lnk.CommonPath?.Length > 0) {
                temp = new EntryDetails("CommonPath", lnk.CommonPath);
                bl.Add(temp);
            }

            if (lnk.IconLocation?.Length > 0) {
                temp = new EntryDetails("IconLocation", lnk.IconLocation);
                bl.Add(temp);
            }

            if (lnk.LocalPath?.Length > 0) {
                temp = new EntryDetails("LocalPath", lnk.LocalPath);
                bl.Add(temp);
            }

            if (lnk.Name?.Length > 0) {
                temp = new EntryDetails("Name", lnk.Name);
                bl.Add(temp);
            }

            if (lnk.RelativePath?.Length > 0) {
                temp = new EntryDetails("RelativePath", lnk.RelativePath);
                bl.Add(temp);
            }

            if (lnk.WorkingDirectory?.Length > 0) {
                temp = new EntryDetails("WorkingDirectory", lnk.WorkingDirectory);
                bl.Add(temp);
            }

            // Share rows appear only when share info was parsed, and the device name among them
            // only when it is non-empty.
            if (lnk.NetworkShareInfo != null) {
                if (lnk.NetworkShareInfo.DeviceName.Length > 0) {
                    temp = new EntryDetails("NetworkShareInfo.DeviceName", lnk.NetworkShareInfo.DeviceName);
                    bl.Add(temp);
                }

                temp = new EntryDetails("NetworkShareInfo.NetworkShareName", lnk.NetworkShareInfo.NetworkShareName);
                bl.Add(temp);

                temp = new EntryDetails("NetworkShareInfo.NetworkProviderType",
                    lnk.NetworkShareInfo.NetworkProviderType.ToString());
                bl.Add(temp);

                temp = new EntryDetails("NetworkShareInfo.ShareFlags", lnk.NetworkShareInfo.ShareFlags.ToString());
                bl.Add(temp);

                temp = new EntryDetails("NetworkShareInfo.Size", lnk.NetworkShareInfo.Size.ToString("N0"));
                bl.Add(temp);
            }

            temp = new EntryDetails("LocationFlags", lnk.LocationFlags.ToString());
            bl.Add(temp);

            // RefreshDataSource makes the grid redraw from the new list right away.
            gridProperties.DataSource = bl;
            gridProperties.RefreshDataSource();
        }

        /// <summary>
        /// Joins the Value of each shell item with backslashes. A null list gives '(No target IDs
        /// present)', an empty list an empty string. Example: values A, B and C build 'A\B\C\', and
        /// cutting the last character gives 'A\B\C'.
        /// </summary>
        private static string GetAbsolutePathFromTargetIDs(List<Lnk.ShellItems.ShellBag> ids) {
            if (ids == null) {
                return "(No target IDs present)";
            }

            var path = string.Empty;

            // Returning here keeps the Substring below from being called on an empty string, where
            // the length would be -1.
            if (ids.Count == 0) {
                return path;
            }

            foreach (var id in ids) {
                path = path + id.Value + "\\";
            }

            // Drops the trailing backslash added after the last item.
            path = path.Substring(0, path.Length - 1);

            return path;
        }

        /// <summary>
        /// Empties the Properties category row that every Populate method appends to; BeginUpdate
        /// and EndUpdate batch the change into one redraw.
        /// </summary>
        private void ClearProperties() {
             vGridProps.BeginUpdate();
             vGridProps.Rows[0].ChildRows.Clear();
             vGridProps.EndUpdate();
        }

        /// <summary>
        /// Adds the AppId, its description and the number of entries to the Properties category;
        /// callers clear it first with ClearProperties.
        /// </summary>
        private void PopulateCustomDestProperties(JumpList.Custom.CustomDestination cust) {
            if (cust == null) {
                return;
            }

            var cat = vGridProps.Rows[0];

            var temp = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp.Properties.Caption = "AppId";
            temp.Properties.Value = cust.AppId.AppId;
            cat.ChildRows.Add(temp);

            var temp1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp1.Properties.Caption = "AppId description";
            temp1.Properties.Value = cust.AppId.Description;
            cat.ChildRows.Add(temp1);

            var temp2 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp2.Properties.Caption = "Entries count";
            temp2.Properties.Value = cust.Entries.Count.ToString("N0");
            cat.ChildRows.Add(temp2);
        }

        /// <summary>
        /// Adds the jump list's AppId, description, pinned and total DestList counts, last used
        /// entry number and DestList version to the Properties category, with numbers in N0 format.
        /// </summary>
        private void PopulateAutomaticDestProperties(JumpList.Automatic.AutomaticDestination auto) {
            if (auto == null) {
                return;
            }

            var cat = vGridProps.Rows[0];

            var temp = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp.Properties.Caption = "AppId";
            temp.Properties.Value = auto.AppId.AppId;
            cat.ChildRows.Add(temp);

            var temp1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp1.Properties.Caption = "AppId description";
            temp1.Properties.Value = auto.AppId.Description;
            cat.ChildRows.Add(temp1);

            var temp2 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp2.Properties.Caption = "Pinned count";
            temp2.Properties.Value = auto.PinnedDestListCount.ToString("N0");
            cat.ChildRows.Add(temp2);

            var temp3 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp3.Properties.Caption = "Entries count";
            temp3.Properties.Value = auto.DestListCount.ToString("N0");
            cat.ChildRows.Add(temp3);

            var temp4 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp4.Properties.Caption = "Last used entry #";
            temp4.Properties.Value = auto.LastUsedEntryNumber.ToString("N0");
            cat.ChildRows.Add(temp4);

            var temp5 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp5.Properties.Caption = "Version";
            temp5.Properties.Value = auto.DestListVersion.ToString("N0");
            cat.ChildRows.Add(temp5);
        }

        /// <summary>
        /// Adds the fields of one DestList entry to the Properties category, its two dates in
        /// _datetimeFormat and its counts in N0 format; the other values are shown as the entry
        /// object gives them.
        /// </summary>
        private void PopulateAutoProperties(JumpList.Automatic.AutoDestList auto) {
            if (auto == null) {
                return;
            }

            var cat = vGridProps.Rows[0];

            var temp = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp.Properties.Caption = "Entry number";
            temp.Properties.Value = auto.EntryNumber.ToString("N0");
            cat.ChildRows.Add(temp);

            var temp1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp1.Properties.Caption = "Path";
            temp1.Properties.Value = auto.Path;
            cat.ChildRows.Add(temp1);

            var temp2 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp2.Properties.Caption = "Hostname";
            temp2.Properties.Value = auto.Hostname;
            cat.ChildRows.Add(temp2);

            var temp3 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp3.Properties.Caption = "DestList Created on";
            temp3.Properties.Value = auto.CreatedOn.ToString(_datetimeFormat);
            cat.ChildRows.Add(temp3);

            var temp4 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp4.Properties.Caption = "DestList Last modified";
            temp4.Properties.Value = auto.LastModified.ToString(_datetimeFormat);
            cat.ChildRows.Add(temp4);

            var temp5 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp5.Properties.Caption = "MAC address";
            temp5.Properties.Value = auto.MacAddress;
            cat.ChildRows.Add(temp5);

            var temp6 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp6.Properties.Caption = "Pinned";
            temp6.Properties.Value = auto.Pinned;
            cat.ChildRows.Add(temp6);

            var temp7 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp7.Properties.Caption = "File droid birth";
            temp7.Properties.Value = auto.FileBirthDroid;
            cat.ChildRows.Add(temp7);

            var temp8 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp8.Properties.Caption = "File droid";
            temp8.Properties.Value = auto.FileDroid;
            cat.ChildRows.Add(temp8);

            var temp9 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp9.Properties.Caption = "Volume droid birth";
            temp9.Properties.Value = auto.VolumeBirthDroid;
            cat.ChildRows.Add(temp9);

            var temp10 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp10.Properties.Caption = "Volume droid";
            temp10.Properties.Value = auto.VolumeDroid;
            cat.ChildRows.Add(temp10);

            var temp11 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            temp11.Properties.Caption = "Interaction count";
            temp11.Properties.Value = auto.InteractionCount.ToString("N0");
            cat.ChildRows.Add(temp11);
        }

        /// <summary>
        /// Rebuilds the tree for a custom jump list: one root tagged with the CustomDestination and
        /// one child per lnk file tagged with its LnkFile. The double-click and focus handlers
        /// depend on these Tags to tell node kinds apart.
        /// </summary>
        private void LoadCustomToTree(JumpList.Custom.CustomDestination jlc) {
            treeJumpList.BeginUnboundLoad();
            treeJumpList.Nodes.Clear();

            // The root stays hidden while its children are added and is shown again once loading
            // ends.
            var root = treeJumpList.AppendNode(null, null);
            root.Visible = false;
            root.SetValue("Name", Path.GetFileName(jlc.SourceFile));
            root.Tag = jlc;


            foreach (JumpList.Custom.Entry entry in jlc.Entries) {
                // The counter restarts for each Entry, so lnk numbers repeat across entries; a
                // count of 7 shows as 'Lnk #: 007 - ' followed by the path.
                var cnt = 0;

                foreach (var entryLnkFile in entry.LnkFiles) {
                    var n = treeJumpList.AppendNode(null, root);
                    n.SetValue("Name", "Lnk #: " + cnt.ToString().PadLeft(3, '0') + " - " +
                                       GetAbsolutePathFromTargetIDs(entryLnkFile.TargetIDs));
                    n.Tag = entryLnkFile;

                    cnt++;
                }
            }

            root.Visible = true;
            treeJumpList.EndUnboundLoad();

            if (treeJumpList.Nodes.Count > 0) {
                root.Selected = true;
                root.Expanded = true;
            }

            // Clearing the focus and then focusing the root raises FocusedNodeChanged for it,
            // which fills the lower grid with every lnk of the list.
            treeJumpList.FocusedNode = null;
            treeJumpList.SetFocusedNode(root);
        }

        /// <summary>
        /// Rebuilds the tree for an automatic jump list: a root tagged with the
        /// AutomaticDestination and one child per DestList entry tagged with that entry, so
        /// focusing a child shows the entry's fields and its lnk.
        /// </summary>
        private void LoadAutoToTree(JumpList.Automatic.AutomaticDestination jla) {
            treeJumpList.BeginUnboundLoad();
            treeJumpList.Nodes.Clear();

            var root = treeJumpList.AppendNode(null, null);
            root.Visible = false;
            root.SetValue("Name", Path.GetFileName(jla.SourceFile));
            root.ImageIndex = 0;
            root.Tag = jla;


            foreach (JumpList.Automatic.AutoDestList destList in jla.DestListEntries) {
                var n = treeJumpList.AppendNode(null, root);

                //figure out how to get absolute path, etc from target IDs

                var absPath = string.Empty; //root of target IDs
                // Node text follows the same path rules as the properties grid: a placeholder when
                // the entry has no lnk, otherwise the ID path, falling back to share plus
                // CommonPath or to LocalPath when that is empty.
                if (destList.Lnk == null) {
                    absPath = "(lnk file not present)";
                }
                else {
                    absPath = GetAbsolutePathFromTargetIDs(destList.Lnk.TargetIDs);

                    if (absPath.Length == 0) {
                        //try to figure it out
                        if ((destList.Lnk.LocationFlags & LnkFile.LocationFlag
                                .CommonNetworkRelativeLinkAndPathSuffix) ==
                            LnkFile.LocationFlag.CommonNetworkRelativeLinkAndPathSuffix) {
                            absPath = destList.Lnk.NetworkShareInfo.NetworkShareName + "\\" + destList.Lnk.CommonPath;
                        }
                        else {
                            absPath = destList.Lnk.LocalPath;
                        }
                    }
                }

                // Entry numbers are padded to four digits, so entry 12 reads 'Entry #: 0012 - '
                // followed by the path; numbers above 9999 keep all their digits.
                n.SetValue("Name",
                    "Entry #: " + destList.EntryNumber.ToString().PadLeft(4, '0') + " - " + absPath);

                n.Tag = destList;
            }

            root.Visible = true;
            treeJumpList.EndUnboundLoad();

            if (treeJumpList.Nodes.Count > 0) {
                root.Selected = true;
                root.Expanded = true;
            }

            treeJumpList.FocusedNode = null;
            treeJumpList.SetFocusedNode(root);
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the bar manager, image
        /// collection and look-and-feel component created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.btnLoad = new DevExpress.XtraBars.BarButtonItem();
            this.btnReload = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.btnExportLnks = new DevExpress.XtraBars.BarButtonItem();
            this.btnExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.mnuSkins = new DevExpress.XtraBars.SkinBarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.btnAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.txtStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.btnTest = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.splitHorizMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridJumpLists = new DevExpress.XtraGrid.GridControl();
            this.gvJumpLists = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SplitVertLower = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitHorizTree = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeJumpList = new DevExpress.XtraTreeList.TreeList();
            this.tcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.vGridProps = new DevExpress.XtraVerticalGrid.VGridControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.category = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.gridProperties = new DevExpress.XtraGrid.GridControl();
            this.gvProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizMain)).BeginInit();
            this.splitHorizMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridJumpLists)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvJumpLists)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitVertLower)).BeginInit();
            this.SplitVertLower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizTree)).BeginInit();
            this.splitHorizTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeJumpList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridProps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.barStaticItem1,
            this.btnExit,
            this.btnTest,
            this.txtStatus,
            this.btnLoad,
            this.btnAbout,
            this.barSubItem3,
            this.btnExportLnks,
            this.btnReload,
            this.barSubItem4,
            this.mnuSkins});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 13;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLoad),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReload, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExit, true)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // btnLoad
            // 
            this.btnLoad.Caption = "Load jump lists";
            this.btnLoad.Id = 6;
            this.btnLoad.ImageOptions.ImageIndex = 1;
            this.btnLoad.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.btnLoad.Name = "btnLoad";
            // 
            // btnReload
            // 
            this.btnReload.Caption = "Reload all";
            this.btnReload.Enabled = false;
            this.btnReload.Id = 10;
            this.btnReload.ImageOptions.ImageIndex = 5;
            this.btnReload.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.btnReload.Name = "btnReload";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Export";
            this.barSubItem3.Id = 8;
            this.barSubItem3.ImageOptions.ImageIndex = 0;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportLnks)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // btnExportLnks
            // 
            this.btnExportLnks.Caption = "Lnk files";
            this.btnExportLnks.Enabled = false;
            this.btnExportLnks.Id = 9;
            this.btnExportLnks.ImageOptions.ImageIndex = 2;
            this.btnExportLnks.Name = "btnExportLnks";
            // 
            // btnExit
            // 
            this.btnExit.Caption = "Exit";
            this.btnExit.Id = 3;
            this.btnExit.ImageOptions.ImageIndex = 4;
            this.btnExit.Name = "btnExit";
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Tools";
            this.barSubItem4.Id = 11;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSkins)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // mnuSkins
            // 
            this.mnuSkins.Caption = "Skins";
            this.mnuSkins.Id = 12;
            this.mnuSkins.ImageOptions.ImageIndex = 6;
            this.mnuSkins.Name = "mnuSkins";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Help";
            this.barSubItem2.Id = 1;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAbout)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // btnAbout
            // 
            this.btnAbout.Caption = "About";
            this.btnAbout.Id = 7;
            this.btnAbout.ImageOptions.ImageIndex = 3;
            this.btnAbout.Name = "btnAbout";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.txtStatus)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.DrawSizeGrip = true;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // txtStatus
            // 
            this.txtStatus.Caption = "Load one or more jump list files via File menu";
            this.txtStatus.Id = 5;
            this.txtStatus.Name = "txtStatus";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1035, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 598);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1035, 26);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 574);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1035, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 574);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "Status info";
            this.barStaticItem1.Id = 2;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // btnTest
            // 
            this.btnTest.Caption = "Test";
            this.btnTest.Id = 4;
            this.btnTest.Name = "btnTest";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.InsertGalleryImage("export_16x16.png", "images/export/export_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/export/export_16x16.png"), 0);
            this.imageCollection1.Images.SetKeyName(0, "export_16x16.png");
            this.imageCollection1.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 1);
            this.imageCollection1.Images.SetKeyName(1, "open_16x16.png");
            this.imageCollection1.InsertGalleryImage("properties_16x16.png", "images/setup/properties_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/setup/properties_16x16.png"), 2);
            this.imageCollection1.Images.SetKeyName(2, "properties_16x16.png");
            this.imageCollection1.InsertGalleryImage("info_16x16.png", "images/support/info_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/support/info_16x16.png"), 3);
            this.imageCollection1.Images.SetKeyName(3, "info_16x16.png");
            this.imageCollection1.InsertGalleryImage("close_16x16.png", "images/actions/close_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/close_16x16.png"), 4);
            this.imageCollection1.Images.SetKeyName(4, "close_16x16.png");
            this.imageCollection1.InsertGalleryImage("loadfrom_16x16.png", "images/actions/loadfrom_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/loadfrom_16x16.png"), 5);
            this.imageCollection1.Images.SetKeyName(5, "loadfrom_16x16.png");
            this.imageCollection1.Images.SetKeyName(6, "importimage_16x16.png");

            
            // 
            // splitHorizMain
            // 
            this.splitHorizMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizMain.Horizontal = false;
            this.splitHorizMain.Location = new System.Drawing.Point(0, 24);
            this.splitHorizMain.Name = "splitHorizMain";
            // 
            // splitHorizMain.Panel1
            // 
            this.splitHorizMain.Panel1.Controls.Add(this.gridJumpLists);
            this.splitHorizMain.Panel1.Text = "Panel1";
            // 
            // splitHorizMain.Panel2
            // 
            this.splitHorizMain.Panel2.Controls.Add(this.SplitVertLower);
            this.splitHorizMain.Panel2.Text = "Panel2";
            this.splitHorizMain.Size = new System.Drawing.Size(1035, 574);
            this.splitHorizMain.SplitterPosition = 187;
            this.splitHorizMain.TabIndex = 4;
            this.splitHorizMain.Text = "splitContainerControl1";
            // 
            // gridJumpLists
            // 
            this.gridJumpLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJumpLists.Location = new System.Drawing.Point(0, 0);
            this.gridJumpLists.MainView = this.gvJumpLists;
            this.gridJumpLists.MenuManager = this.barManager1;
            this.gridJumpLists.Name = "gridJumpLists";
            this.gridJumpLists.Size = new System.Drawing.Size(1035, 187);
            this.gridJumpLists.TabIndex = 0;
            this.gridJumpLists.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvJumpLists});
            // 
            // gvJumpLists
            // 
            this.gvJumpLists.GridControl = this.gridJumpLists;
            this.gvJumpLists.Name = "gvJumpLists";
            this.gvJumpLists.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvJumpLists.OptionsBehavior.Editable = false;
            this.gvJumpLists.OptionsBehavior.ReadOnly = true;
            this.gvJumpLists.OptionsMenu.ShowConditionalFormattingItem = true;
            this.gvJumpLists.OptionsView.EnableAppearanceOddRow = true;
            this.gvJumpLists.OptionsView.ShowAutoFilterRow = true;
            // 
            // SplitVertLower
            // 
            this.SplitVertLower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitVertLower.Location = new System.Drawing.Point(0, 0);
            this.SplitVertLower.Name = "SplitVertLower";
            // 
            // SplitVertLower.Panel1
            // 
            this.SplitVertLower.Panel1.Controls.Add(this.splitHorizTree);
            this.SplitVertLower.Panel1.Text = "Panel1";
            // 
            // SplitVertLower.Panel2
            // 
            this.SplitVertLower.Panel2.Controls.Add(this.gridProperties);
            this.SplitVertLower.Panel2.Text = "Panel2";
            this.SplitVertLower.Size = new System.Drawing.Size(1035, 375);
            this.SplitVertLower.SplitterPosition = 384;
            this.SplitVertLower.TabIndex = 0;
            this.SplitVertLower.Text = "splitContainerControl2";
            // 
            // splitHorizTree
            // 
            this.splitHorizTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorizTree.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitHorizTree.Horizontal = false;
            this.splitHorizTree.Location = new System.Drawing.Point(0, 0);
            this.splitHorizTree.Name = "splitHorizTree";
            // 
            // splitHorizTree.Panel1
            // 
            this.splitHorizTree.Panel1.Controls.Add(this.treeJumpList);
            this.splitHorizTree.Panel1.Text = "Panel1";
            // 
            // splitHorizTree.Panel2
            // 
            this.splitHorizTree.Panel2.Controls.Add(this.vGridProps);
            this.splitHorizTree.Panel2.Text = "Panel2";
            this.splitHorizTree.Size = new System.Drawing.Size(384, 375);
            this.splitHorizTree.SplitterPosition = 168;
            this.splitHorizTree.TabIndex = 1;
            this.splitHorizTree.Text = "splitContainerControl3";
            // 
            // treeJumpList
            // 
            this.treeJumpList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tcName});
            this.treeJumpList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeJumpList.Location = new System.Drawing.Point(0, 0);
            this.treeJumpList.Name = "treeJumpList";
            this.treeJumpList.OptionsBehavior.Editable = false;
            this.treeJumpList.OptionsBehavior.ReadOnly = true;
            this.treeJumpList.OptionsFind.ExpandNodesOnIncrementalSearch = true;
            this.treeJumpList.OptionsLayout.AddNewColumns = false;
            this.treeJumpList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeJumpList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeJumpList.Size = new System.Drawing.Size(384, 168);
            this.treeJumpList.TabIndex = 1;
            // 
            // tcName
            // 
            this.tcName.Caption = "Name";
            this.tcName.FieldName = "Name";
            this.tcName.Name = "tcName";
            this.tcName.Visible = true;
            this.tcName.VisibleIndex = 0;
            // 
            // vGridProps
            // 
            this.vGridProps.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.vGridProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGridProps.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vGridProps.Location = new System.Drawing.Point(0, 0);
            this.vGridProps.Name = "vGridProps";
            this.vGridProps.OptionsBehavior.Editable = false;
            this.vGridProps.RecordWidth = 121;
            this.vGridProps.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.vGridProps.RowHeaderWidth = 79;
            this.vGridProps.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category});
            this.vGridProps.Size = new System.Drawing.Size(384, 195);
            this.vGridProps.TabIndex = 0;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // category
            // 
            this.category.Height = 17;
            this.category.Name = "category";
            this.category.Properties.Caption = "Properties";
            // 
            // gridProperties
            // 
            this.gridProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProperties.Location = new System.Drawing.Point(0, 0);
            this.gridProperties.MainView = this.gvProperties;
            this.gridProperties.MenuManager = this.barManager1;
            this.gridProperties.Name = "gridProperties";
            this.gridProperties.Size = new System.Drawing.Size(639, 375);
            this.gridProperties.TabIndex = 0;
            this.gridProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvProperties});
            // 
            // gvProperties
            // 
            this.gvProperties.GridControl = this.gridProperties;
            this.gvProperties.Name = "gvProperties";
            this.gvProperties.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvProperties.OptionsBehavior.Editable = false;
            this.gvProperties.OptionsBehavior.ReadOnly = true;
            this.gvProperties.OptionsFilter.UseNewCustomFilterDialog = true; //Date filtering fix
            this.gvProperties.OptionsMenu.ShowConditionalFormattingItem = true;
            this.gvProperties.OptionsView.EnableAppearanceOddRow = true;
            this.gvProperties.OptionsView.ShowAutoFilterRow = true;
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.EnableBonusSkins = true;
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Visual Studio 2013 Blue";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1035, 624);
            this.Controls.Add(this.splitHorizMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JumpList Explorer - vX";
            this.Load += new System.EventHandler(this.Main_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizMain)).EndInit();
            this.splitHorizMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridJumpLists)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvJumpLists)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitVertLower)).EndInit();
            this.SplitVertLower.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitHorizTree)).EndInit();
            this.splitHorizTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeJumpList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridProps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProperties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraEditors.SplitContainerControl splitHorizMain;
        private DevExpress.XtraGrid.GridControl gridJumpLists;
        private DevExpress.XtraGrid.Views.Grid.GridView gvJumpLists;
        private DevExpress.XtraEditors.SplitContainerControl SplitVertLower;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem btnTest;
        private DevExpress.XtraBars.BarButtonItem btnExit;
        private DevExpress.XtraGrid.GridControl gridProperties;
        private DevExpress.XtraGrid.Views.Grid.GridView gvProperties;
        private DevExpress.XtraEditors.SplitContainerControl splitHorizTree;
        private DevExpress.XtraTreeList.TreeList treeJumpList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcName;
        /// <summary>
        /// Vertical grid showing the fields of the focused tree node under its single category row.
        /// </summary>
        private DevExpress.XtraVerticalGrid.VGridControl vGridProps;
        /// <summary>
        /// The only top-level row of vGridProps; ClearProperties and the Populate methods reach it
        /// as Rows[0].
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Status bar text, rewritten after each load and each change of the focused tree node.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem txtStatus;
        private DevExpress.XtraBars.BarButtonItem btnLoad;
        private DevExpress.XtraBars.BarButtonItem btnAbout;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem btnExportLnks;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem btnReload;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        /// <summary>
        /// Skins menu; a skin picked here becomes the theme the Closing handler saves.
        /// </summary>
        private DevExpress.XtraBars.SkinBarSubItem mnuSkins;

        #endregion
    }
}
