// Stand-in for DevExpress (commercial, not available here): plain Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle
    {
        SingleRecordView
    }

    public class VGridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    // A two-column ListView: each category row in bold and, indented under it, one line per child
    // row with its caption and value; the columns share the width as RowHeaderWidth : RecordWidth.
    public class VGridControl : ListView, ISupportInitialize
    {
        private int _updates;

        public VGridControl() {
            View = View.Details;
            HeaderStyle = ColumnHeaderStyle.None;
            FullRowSelect = GridLines = true;
            MultiSelect = false;
            Columns.Add("Caption");
            Columns.Add("Value");
            Rows = new VGridRows(this, null);
        }

        public VGridRows Rows { get; }
        public LayoutViewStyle LayoutStyle { get; set; }
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get; set; } = 100;
        /// <summary>
        /// RepositoryItems and OptionsBehavior.Editable are only stored here, and values show as
        /// plain text that cannot be edited; DevExpress edits row values with in-place editors.
        /// </summary>
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();

        public new void BeginUpdate() => _updates++;

        // Shows the rows as they are now.
        public new void EndUpdate() {
            _updates = Math.Max(0, _updates - 1);
            ShowRows();
        }

        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();

        internal void ShowRows() {
            if (_updates > 0) {
                return;
            }

            base.BeginUpdate();
            Items.Clear();
            foreach (var row in Rows) {
                AddItems(row, 0);
            }

            base.EndUpdate();
            FitColumns();
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            FitColumns();
        }

        private void AddItems(BaseRow row, int level) {
            var item = Items.Add(new string(' ', 4 * level) + row.Properties.Caption);
            item.SubItems.Add(Convert.ToString(row.Properties.Value));
            if (row is CategoryRow) {
                item.Font = new Font(Font, FontStyle.Bold);
                item.BackColor = SystemColors.Control;
            }

            foreach (var child in row.ChildRows) {
                AddItems(child, level + 1);
            }
        }

        private void FitColumns() {
            var width = ClientSize.Width - 4;
            var header = width * RowHeaderWidth / Math.Max(1, RowHeaderWidth + RecordWidth);
            Columns[0].Width = Math.Max(20, header);
            Columns[1].Width = Math.Max(20, width - header);
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; }
        public object Value { get; set; }
    }

    public class BaseRow
    {
        internal VGridControl Grid;
        internal BaseRow ParentRow;

        public BaseRow() {
            ChildRows = new VGridRows(null, this);
        }

        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; }
        /// <summary>
        /// Height has no effect in this stub; in DevExpress it sets the row's height.
        /// </summary>
        public int Height { get; set; }
        public string Name { get; set; }
        internal VGridControl Owner => Grid ?? ParentRow?.Owner;
    }

    public class CategoryRow : BaseRow
    {
    }

    public class EditorRow : BaseRow
    {
    }

    // A grid's rows or a row's child rows; a change shows in the grid at once.
    public class VGridRows : Collection<BaseRow>
    {
        private readonly VGridControl _grid;
        private readonly BaseRow _parent;

        internal VGridRows(VGridControl grid, BaseRow parent) {
            _grid = grid;
            _parent = parent;
        }

        public void AddRange(BaseRow[] rows) {
            foreach (var row in rows) {
                Add(row);
            }
        }

        /// <summary>
        /// Only inserting and clearing redraw the grid here, so removing or replacing one row shows
        /// only at the next redraw; DevExpress updates the grid at once.
        /// </summary>
        protected override void InsertItem(int index, BaseRow row) {
            row.Grid = _grid;
            row.ParentRow = _parent;
            base.InsertItem(index, row);
            (_grid ?? _parent.Owner)?.ShowRows();
        }

        protected override void ClearItems() {
            base.ClearItems();
            (_grid ?? _parent.Owner)?.ShowRows();
        }
    }
}
