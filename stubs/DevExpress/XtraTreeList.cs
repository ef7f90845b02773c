// Stand-in for DevExpress (commercial, not available here): plain Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle
    {
        None,
        RowFullFocus
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListOptionsFind
    {
        public bool ExpandNodesOnIncrementalSearch { get; set; }
    }

    public class TreeListOptionsLayout
    {
        public bool AddNewColumns { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        internal FocusedNodeChangedEventArgs(TreeListNode node) {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node) {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    // A TreeView of TreeListNodes. The focused node is the selected one; FocusedNodeChanged is raised
    // whenever that changes, by the user or by code.
    public class TreeList : TreeView, ISupportInitialize
    {
        private TreeListNode _focusedNode;

        public TreeList() {
            HideSelection = false;
            FullRowSelect = true;
        }

        /// <summary>
        /// Columns and the Options objects are only stored here, and nothing in this stub reads
        /// them; in DevExpress they set which columns are shown and how the tree looks and behaves.
        /// </summary>
        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public event EventHandler<FocusedNodeChangedEventArgs> FocusedNodeChanged;

        // Mono keeps a removed node as SelectedNode: that counts as none.
        public TreeListNode FocusedNode {
            get { return SelectedNode?.TreeView == this ? SelectedNode as TreeListNode : null; }
            set { SelectedNode = value; CheckFocus(); }
        }

        public void SetFocusedNode(TreeListNode node) => FocusedNode = node;

        // Adds a node under parentNode, or a root when that is null.
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) {
            // nodeData is ignored in this stub, so the node starts with empty text; DevExpress
            // fills the new node's cells from it.
            var node = new TreeListNode();
            (parentNode?.Nodes ?? Nodes).Add(node);
            return node;
        }

        public void ClearNodes() {
            SelectedNode = null;
            Nodes.Clear();
            CheckFocus();
        }

        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();

        // The node at a point in client coordinates, if any.
        public TreeListHitInfo CalcHitInfo(Point pt) => new TreeListHitInfo(GetNodeAt(pt) as TreeListNode);

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnAfterSelect(TreeViewEventArgs e) {
            base.OnAfterSelect(e);
            CheckFocus();
        }

        internal void CheckFocus() {
            var node = FocusedNode;
            if (node != _focusedNode) {
                _focusedNode = node;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(node));
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        private TreeNodeCollection _hiddenIn;
        private int _hiddenAt;

        // Sets the text shown for the tree's column.
        public void SetValue(string fieldName, object value) => Text = Convert.ToString(value);

        // A hidden node is taken out of the tree, and put back in its place when shown.
        public bool Visible {
            get { return _hiddenIn == null; }
            set {
                if (value && _hiddenIn != null) {
                    _hiddenIn.Insert(Math.Min(_hiddenAt, _hiddenIn.Count), this);
                    _hiddenIn = null;
                } else if (!value && _hiddenIn == null && (Parent != null || TreeView != null)) {
                    // Hiding removes the node from its collection, so its siblings' indexes and
                    // count change while it is hidden; in DevExpress a hidden node stays in its
                    // parent's Nodes.
                    _hiddenIn = Parent?.Nodes ?? TreeView.Nodes;
                    _hiddenAt = Index;
                    Remove();
                }
            }
        }

        public bool Selected {
            get { return IsSelected; }
            set {
                if (TreeView != null && value != IsSelected) {
                    TreeView.SelectedNode = value ? this : null;
                    (TreeView as TreeList)?.CheckFocus();
                }
            }
        }

        public bool Expanded {
            get { return IsExpanded; }
            set {
                if (value) {
                    Expand();
                } else {
                    Collapse();
                }
            }
        }

        // The top ancestor; a root is its own.
        public TreeListNode RootNode {
            get {
                TreeNode node = this;
                while (node.Parent != null) {
                    node = node.Parent;
                }

                return node as TreeListNode;
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum AutoFilterCondition
    {
        Default,
        Contains
    }

    public class TreeListColumnOptionsFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public TreeListColumnOptionsFilter OptionsFilter { get; } = new TreeListColumnOptionsFilter();
    }
}
