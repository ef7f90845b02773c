// Stand-in for DevExpress (commercial, not available here): plain Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Top,
        Bottom
    }

    public enum BarCanDockStyle
    {
        None,
        Bottom
    }

    // At EndInit builds a MenuStrip from MainMenu's links into the top BarDockControl and a
    // StatusStrip from StatusBar's links into the bottom one.
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) {
            container?.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Control Form { get; set; }
        /// <summary>
        /// Images, like each item's ImageOptions.ImageIndex, is stored but never read in this stub,
        /// so items show no pictures. DevExpress draws item glyphs from this collection.
        /// </summary>
        public object Images { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Unlike DevExpress, which lays out and draws its bars itself, this stub builds only
        /// MainMenu and StatusBar as Windows Forms strips. Other bars in Bars change nothing, and
        /// neither do each bar's DockRow, DockCol, DockStyle or its options other than
        /// DrawSizeGrip.
        /// </summary>
        public void EndInit() {
            if (MainMenu != null) {
                var menu = new MenuStrip { Dock = DockStyle.Fill };
                Put(menu, MainMenu, DockStyle.Top);
                if (Form is Form form) {
                    form.MainMenuStrip = menu;
                }
            }

            if (StatusBar != null) {
                Put(new StatusStrip { Dock = DockStyle.Fill, SizingGrip = StatusBar.OptionsBar.DrawSizeGrip }, StatusBar,
                    DockStyle.Bottom);
            }
        }

        internal static void AddLinks(ToolStripItemCollection items, List<LinkPersistInfo> links) {
            foreach (var link in links) {
                if (link.BeginGroup && items.Count > 0) {
                    items.Add(new ToolStripSeparator());
                }

                items.Add(link.Item.CreateLink());
            }
        }

        private void Put(ToolStrip strip, Bar bar, DockStyle dock) {
            AddLinks(strip.Items, bar.LinksPersistInfo);
            DockControls.FirstOrDefault(d => d.Dock == dock)?.Controls.Add(strip);
        }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public string Text { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    // beginGroup puts a separator before the item.
    public class LinkPersistInfo
    {
        internal readonly BarItem Item;
        internal readonly bool BeginGroup;

        public LinkPersistInfo(BarItem item, bool beginGroup = false) {
            Item = item;
            BeginGroup = beginGroup;
        }
    }

    public class BarShortcut
    {
        internal readonly Keys Key;

        public BarShortcut(Keys key) {
            Key = key;
        }
    }

    public class BarItemImageOptions
    {
        public int ImageIndex { get; set; } = -1;
    }

    // Shown as ToolStrip items (its links); Caption and Enabled show on them at once.
    public class BarItem
    {
        private readonly List<ToolStripItem> _links = new List<ToolStripItem>();
        private string _caption;
        private bool _enabled = true;

        public string Caption {
            get { return _caption; }
            set { _caption = value; _links.ForEach(l => l.Text = value); }
        }

        public bool Enabled {
            get { return _enabled; }
            set { _enabled = value; _links.ForEach(l => l.Enabled = value); }
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public event EventHandler ItemClick;

        internal ToolStripItem CreateLink() {
            var link = Create();
            link.Name = Name;
            link.Text = _caption;
            link.Enabled = _enabled;
            _links.Add(link);
            return link;
        }

        internal virtual ToolStripItem Create() {
            var item = new ToolStripMenuItem();
            item.Click += (s, e) => ItemClick?.Invoke(this, e);
            return item;
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarShortcut ItemShortcut { get; set; }

        internal override ToolStripItem Create() {
            var item = (ToolStripMenuItem) base.Create();
            item.ShortcutKeys = ItemShortcut?.Key ?? Keys.None;
            return item;
        }
    }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        internal override ToolStripItem Create() {
            var item = (ToolStripMenuItem) base.Create();
            BarManager.AddLinks(item.DropDownItems, LinksPersistInfo);
            return item;
        }
    }

    // Lists UserLookAndFeel's skins, the active one checked; choosing one sets it.
    public class SkinBarSubItem : BarSubItem
    {
        internal override ToolStripItem Create() {
            var item = (ToolStripMenuItem) base.Create();
            foreach (var name in UserLookAndFeel.SkinNames) {
                item.DropDownItems.Add(name, null, (s, e) => UserLookAndFeel.Default.SetSkinStyle(name));
            }

            item.DropDownOpening += (s, e) => {
                foreach (var skin in item.DropDownItems.OfType<ToolStripMenuItem>()) {
                    skin.Checked = skin.Text == UserLookAndFeel.Default.ActiveSkinName;
                }
            };
            return item;
        }
    }

    // Status bar text.
    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// The label gets no click handler, so ItemClick is never raised for it, whereas a
        /// DevExpress BarStaticItem raises ItemClick when clicked.
        /// </summary>
        internal override ToolStripItem Create() => new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
    }
}
