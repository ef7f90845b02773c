// Stand-in for DevExpress (commercial, not available here): plain Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    // A column's display format; a change repaints the owner.
    public class FormatInfo
    {
        private readonly Action _changed;
        private FormatType _formatType;
        private string _formatString = string.Empty;

        internal FormatInfo(Action changed) {
            _changed = changed;
        }

        public FormatType FormatType {
            get { return _formatType; }
            set { _formatType = value; _changed(); }
        }

        public string FormatString {
            get { return _formatString; }
            set { _formatString = value; _changed(); }
        }
    }

    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container) {
            container?.Add(this);
        }

        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public void InsertGalleryImage(string name, string path, Image image, int index) => Images.Insert(index, image, name);
        public void BeginInit() { }
        public void EndInit() { }
    }

    // The images with their key names; a key name may come before its image.
    public class ImageCollectionImages
    {
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        public void SetKeyName(int index, string name) {
            while (keys.Count <= index) {
                keys.Add(null);
            }

            keys[index] = name;
        }

        internal void Insert(int index, Image image, string name) {
            index = Math.Max(0, Math.Min(index, images.Count));
            images.Insert(index, image);
            keys.Insert(Math.Min(index, keys.Count), name);
        }
    }
}

namespace DevExpress.Images
{
    // The suite's art is not here: every image is a blank 16×16 placeholder.
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();
        public Image GetImage(string path) => new Bitmap(16, 16);
    }
}

namespace DevExpress.LookAndFeel
{
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) {
            container?.Add(this);
        }

        public bool EnableBonusSkins { get; set; }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    // A skin is a name only; the stand-in draws no themes.
    public class UserLookAndFeel
    {
        internal static readonly string[] SkinNames = {
            "DevExpress Style", "Office 2016 Colorful", "Visual Studio 2013 Blue", "Visual Studio 2013 Dark",
            "Visual Studio 2013 Light"
        };

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; } = SkinNames[0];

        // The skin in use: SkinName when it is a known skin, else the default one.
        public string ActiveSkinName => Array.IndexOf(SkinNames, SkinName) >= 0 ? SkinName : SkinNames[0];

        // Null or empty keeps the skin in use.
        public void SetSkinStyle(string skinName) {
            if (!string.IsNullOrEmpty(skinName)) {
                SkinName = skinName;
            }
        }
    }
}
