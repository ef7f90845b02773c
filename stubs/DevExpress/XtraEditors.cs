// Stand-in for DevExpress (commercial, not available here): plain Windows Forms.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) {
            // Shows the standard Windows Forms MessageBox, so no skin applies, unlike DevExpress's
            // XtraMessageBox, which draws a skinned dialog of its own.
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }

    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    // Horizontal: panels side by side. SplitterPosition is applied at EndInit, clamped to the room
    // there is, and applied again as the control grows until it fits.
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private int _position = -1;
        private bool _initializing, _pending;

        public SplitContainerControl() {
            base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        }

        public bool Horizontal {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); }
        }

        public int SplitterPosition {
            get { return SplitterDistance; }
            set { _position = value; ApplyPosition(); }
        }

        public new SplitFixedPanel FixedPanel {
            get { return (SplitFixedPanel) base.FixedPanel; }
            set { base.FixedPanel = (FixedPanel) value; }
        }

        public new void BeginInit() => _initializing = true;

        public new void EndInit() {
            _initializing = false;
            ApplyPosition();
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            if (_pending) {
                ApplyPosition();
            }
        }

        private void ApplyPosition() {
            if (_initializing || _position < 0) {
                return;
            }

            var max = (Orientation == Orientation.Vertical ? Width : Height) - SplitterWidth - Panel2MinSize;
            _pending = _position > max;
            if (max >= Panel1MinSize) {
                SplitterDistance = Math.Max(Panel1MinSize, Math.Min(_position, max));
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
        public string Name { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem, ISupportInitialize
    {
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
