// Stand-in for DevExpress (commercial, not available here): plain Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    // A read-only DataGridView whose main view fills the rows from DataSource itself, without data
    // binding, so columns and rows exist as soon as DataSource is set, handle or not.
    public class GridControl : DataGridView
    {
        public const int AutoFilterRowHandle = -2147483646;

        private object _dataSource;

        public GridControl() {
            ReadOnly = true;
            AllowUserToAddRows = AllowUserToDeleteRows = MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AutoGenerateColumns = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
        }

        public BaseView MainView { get; set; }
        public object MenuManager { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        // The rows' source; an IBindingList's changes show at once. A view without columns makes them.
        public new object DataSource {
            get { return _dataSource; }
            set {
                if (_dataSource is IBindingList old) {
                    old.ListChanged -= OnListChanged;
                }

                _dataSource = value;
                if (value is IBindingList list) {
                    list.ListChanged += OnListChanged;
                }

                var view = MainView as GridView;
                if (view != null && !view.Columns.Any()) {
                    view.PopulateColumns();
                } else {
                    RefreshDataSource();
                }
            }
        }

        internal IList Items => ListBindingHelper.GetList(_dataSource) as IList;

        public void RefreshDataSource() => (MainView as GridView)?.Fill();

        private void OnListChanged(object sender, ListChangedEventArgs e) => RefreshDataSource();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition
    {
        Default,
        Contains
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    // A grid column bound by name to a property of the rows.
    public class GridColumn
    {
        internal readonly DataGridViewColumn Column;

        internal GridColumn(DataGridViewColumn column) {
            Column = column;
            column.Tag = this;
            DisplayFormat = new FormatInfo(() => column.DataGridView?.Invalidate());
        }

        internal string FieldName => Column.DataPropertyName;

        public bool Visible {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        public FormatInfo DisplayFormat { get; }
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly GridView _view;

        internal GridColumnCollection(GridView view) {
            _view = view;
        }

        // The column of that field, or null.
        public GridColumn this[string fieldName] => columns.FirstOrDefault(c => c.FieldName == fieldName);

        public void Clear() {
            columns.Clear();
            _view.GridControl?.Columns.Clear();
        }

        internal void Add(GridColumn column) {
            columns.Add(column);
            _view.GridControl.Columns.Add(column.Column);
        }

        public IEnumerator<GridColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component
    {
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// AllowIncrementalSearch, Editable and ReadOnly are kept but never read. Cells stay read-only
    /// as GridControl's constructor sets them, and typing searches nothing. In DevExpress,
    /// Editable, true by default, lets cells be edited, and AllowIncrementalSearch moves focus to a
    /// row matching the typed text.
    /// </summary>
    public class GridOptionsBehavior
    {
        public bool AllowIncrementalSearch { get; set; }
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool ShowConditionalFormattingItem { get; set; }
    }

    /// <summary>
    /// Kept but never read, like the menu and filter options and each column's OptionsFilter, so no
    /// odd-row colouring and no auto filter row appear. DevExpress shows them when these are true.
    /// </summary>
    public class GridOptionsView
    {
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowAutoFilterRow { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool UseNewCustomFilterDialog { get; set; }
    }

    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
    }

    // One grid row per item of the data source, the item in the row's Tag. The focused row is the
    // grid's current row; FocusedRowChanged is raised when its item changes.
    public class GridView : BaseView, ISupportInitialize
    {
        private GridControl _grid;
        private object _focusedItem;
        private bool _filling;

        public GridView() {
            Columns = new GridColumnCollection(this);
        }

        // Setting it joins the view to the grid's events.
        public GridControl GridControl {
            get { return _grid; }
            set {
                _grid = value;
                if (value.MainView == null) {
                    value.MainView = this;
                }

                value.CurrentCellChanged += (s, e) => CheckFocus();
                value.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
                value.CellFormatting += OnCellFormatting;
            }
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        public event EventHandler FocusedRowChanged;

        // Raised with the view as sender.
        public event EventHandler DoubleClick;

        public int SelectedRowsCount => _grid.SelectedRows.Count;

        public int[] GetSelectedRows() => _grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();

        // The focused row's value of that property, or null.
        public object GetFocusedRowCellValue(string fieldName) {
            var item = _grid.CurrentRow?.Tag;
            return item == null ? null : TypeDescriptor.GetProperties(item)[fieldName]?.GetValue(item);
        }

        // Where a point in the grid's client coordinates falls.
        public GridHitInfo CalcHitInfo(Point pt) {
            var hit = _grid.HitTest(pt.X, pt.Y);
            return new GridHitInfo { InRow = hit.RowIndex >= 0, InRowCell = hit.Type == DataGridViewHitTestType.Cell };
        }

        public void FocusInvalidRow() {
            _grid.CurrentCell = null;
            _grid.ClearSelection();
            CheckFocus();
        }

        public void SelectRow(int rowHandle) {
            if (rowHandle >= 0 && rowHandle < _grid.Rows.Count) {
                _grid.Rows[rowHandle].Selected = true;
            }
        }

        // Makes the columns afresh, one per public property of the source's items.
        public void PopulateColumns() {
            Columns.Clear();
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(_grid.DataSource)) {
                var caption = p.DisplayName == p.Name ? Regex.Replace(p.Name, "(?<=[a-z0-9])(?=[A-Z])", " ") : p.DisplayName;
                Columns.Add(new GridColumn(new DataGridViewTextBoxColumn {
                    Name = p.Name, DataPropertyName = p.Name, HeaderText = caption
                }));
            }

            Fill();
        }

        public void BeginInit() { }
        public void EndInit() { }

        // Fills the rows from the data source; the focused item stays focused if it is still there.
        internal void Fill() {
            _filling = true;
            try {
                _grid.Rows.Clear();
                foreach (var item in (_grid.Columns.Count > 0 ? _grid.Items : null) ?? new object[0]) {
                    var props = TypeDescriptor.GetProperties(item);
                    var values = _grid.Columns.Cast<DataGridViewColumn>().Select(c => props[c.DataPropertyName]?.GetValue(item));
                    _grid.Rows[_grid.Rows.Add(values.ToArray())].Tag = item;
                }

                var row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == _focusedItem);
                _grid.CurrentCell = row?.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (_grid.CurrentCell == null) {
                    _grid.ClearSelection();
                }

                _grid.AutoResizeColumns();
            } finally {
                _filling = false;
            }

            CheckFocus();
        }

        private void CheckFocus() {
            var item = _grid.CurrentRow?.Tag;
            if (!_filling && item != _focusedItem) {
                _focusedItem = item;
                FocusedRowChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // Applies DisplayFormat to formattable values, e.g. DateTimeOffset? with "yyyy-MM-dd HH:mm:ss".
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            var format = (_grid.Columns[e.ColumnIndex].Tag as GridColumn)?.DisplayFormat;
            if (format != null && format.FormatType != FormatType.None && !string.IsNullOrEmpty(format.FormatString) &&
                e.Value is IFormattable value) {
                e.Value = value.ToString(format.FormatString, null);
                e.FormattingApplied = true;
            }
        }
    }
}
