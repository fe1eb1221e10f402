// Stand-in for the DevExpress WinForms controls the forms use: appearance and format holders,
// image collection, tooltips, the wait dialog, look-and-feel and the Data enums.
// Written from the callers in ComNORDADOR on top of System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Application-wide skin settings; nothing to apply here, it only exists as a component.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { if (container != null) container.Add(this); }
    }
}

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        HorzAlignment _h;
        internal Action Changed;
        public HorzAlignment HAlignment { get { return _h; } set { _h = value; if (Changed != null) Changed(); } }

        internal DataGridViewContentAlignment ToGridAlignment()
        {
            return _h == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                : _h == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }
    }

    /// <summary>Colours and font of a control part. Setting a value applies it to the owning control at once.</summary>
    public class AppearanceObject
    {
        Color _back = Color.Empty, _fore = Color.Empty;
        Font _font;
        internal event EventHandler Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions { Changed = OnChanged };
        }

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return _back; } set { _back = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return _fore; } set { _fore = value; Options.UseForeColor = true; OnChanged(); } }
        public Font Font { get { return _font; } set { _font = value; Options.UseFont = true; OnChanged(); } }

        void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>Copies the set values onto a control; controls that cannot be transparent keep their colour.</summary>
        internal void ApplyTo(Control c, bool back = true)
        {
            if (c == null) return;
            if (back && !_back.IsEmpty) { try { c.BackColor = _back; } catch (ArgumentException) { } }
            if (!_fore.IsEmpty) c.ForeColor = _fore;
            if (_font != null) c.Font = _font;
        }

        /// <summary>Applies now and whenever a value changes later.</summary>
        internal void Bind(Control c, bool back = true)
        {
            Changed += (s, e) => ApplyTo(c, back);
            ApplyTo(c, back);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { }
    }

    public class ToolTipItem
    {
        public string Text { get; set; } = "";
    }

    public class SuperToolTip
    {
        public SuperToolTip() { Items = new List<ToolTipItem>(); }
        public List<ToolTipItem> Items { get; private set; }
        internal string Text
        {
            get { var l = new List<string>(); foreach (var i in Items) if (!string.IsNullOrEmpty(i.Text)) l.Add(i.Text); return string.Join(Environment.NewLine, l.ToArray()); }
        }
    }

    /// <summary>One shared WinForms ToolTip shows the ToolTip texts of the stand-in controls.</summary>
    internal static class Tips
    {
        static ToolTip _tip;
        internal static void Set(Control c, string text)
        {
            if (c == null) return;
            if (_tip == null) _tip = new ToolTip();
            _tip.SetToolTip(c, text ?? "");
        }
    }

    /// <summary>Serialized image data from the maker's resources; this stand-in cannot read any, so it stays empty.</summary>
    public sealed class ImageCollectionStreamer { }

    /// <summary>Images of an ImageCollection by index and key. Naming an index that does not exist yet
    /// fills the gap with blank placeholders of the collection's ImageSize.</summary>
    public class ImageCollectionImages
    {
        readonly ImageCollection _owner;
        readonly List<Image> _images = new List<Image>();
        readonly List<string> _keys = new List<string>();
        internal ImageCollectionImages(ImageCollection owner) { _owner = owner; }

        public int Count { get { return _images.Count; } }
        public Image this[int index] { get { return index >= 0 && index < _images.Count ? _images[index] : null; } }
        public Image this[string key] { get { return this[_keys.IndexOf(key)]; } }

        public void SetKeyName(int index, string key)
        {
            while (_images.Count <= index) { _images.Add(new Bitmap(_owner.ImageSize.Width, _owner.ImageSize.Height)); _keys.Add(""); }
            _keys[index] = key;
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { Images = new ImageCollectionImages(this); }
        public ImageCollection(IContainer container) : this() { if (container != null) container.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionImages Images { get; private set; }
        /// <summary>Ignored: with no readable stream every image is a blank placeholder.</summary>
        public ImageCollectionStreamer ImageStream { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Small top-most window showing a caption while work runs on the UI thread.</summary>
    public class WaitDialogForm : Form
    {
        readonly Label _label;

        public WaitDialogForm(string caption) : this(caption, null) { }

        public WaitDialogForm(string caption, string title)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = title ?? "";
            ClientSize = new Size(280, 56);
            _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = caption ?? "" };
            Controls.Add(_label);
            Show();
            Refresh();
        }

        public void SetCaption(string caption)
        {
            _label.Text = caption ?? "";
            Refresh();
        }

        protected override bool ShowWithoutActivation { get { return true; } }
    }
}
