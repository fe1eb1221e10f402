// Stand-in for the DevExpress WinForms controls the forms use: editor settings ("repository items")
// shared by the stand-alone editors and the grid cells, plus the editor buttons, items and enums.
// Written from the callers in ComNORDADOR on top of System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Settings objects for editors and grid cells. Setting a property raises Changed through
    /// OnChanged at once, but between BeginInit and EndInit the event is held back and sent once at
    /// EndInit. Button and item collections call their owner's OnChanged on every insert, remove,
    /// set or clear. Lookup and image combo settings find display text by scanning their rows or
    /// items with ListData, which treats null and DBNull as equal and otherwise matches by Equals
    /// or by invariant-culture text, and they fall back to NullText when nothing matches.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo, Delete, Glyph, Plus }
    public enum BorderStyles { Default, NoBorder, Simple }
    public enum TextEditStyles { Standard, HideTextEditor, DisableTextEditor }
    public enum PictureSizeMode { Clip, Stretch, Zoom }

    /// <summary>Lets code that imports only this namespace name the XtraEditors.ImageLocation values.</summary>
    public static class ImageLocation
    {
        public const XtraEditors.ImageLocation MiddleLeft = XtraEditors.ImageLocation.MiddleLeft;
    }

    public class EditorButton
    {
        internal EditorButtonCollection Collection;
        internal readonly ButtonPredefines Kind;
        internal readonly string Caption, ToolTip;
        internal readonly int Width;
        internal readonly bool Enabled = true, Visible = true;
        internal readonly Image Image;

        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Caption = ""; ToolTip = ""; Width = -1; }
        public EditorButton(string caption) : this(ButtonPredefines.Glyph) { Caption = caption ?? ""; }

        /// <summary>
        /// This stub keeps only kind, caption, width, enabled, visible, image and tooltip. It
        /// ignores isLeft, imageLocation, shortcut, appearance, tag, superTip and
        /// enableImageTransparency, which DevExpress stores on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            XtraEditors.ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption ?? ""; Width = width; Enabled = enabled; Visible = visible;
            Image = image; ToolTip = toolTip ?? "";
        }

        /// <summary>Position of the button in its editor's Buttons collection.</summary>
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        /// <summary>Text shown on the button: a glyph for the predefined kinds, the caption for Glyph buttons.</summary>
        internal string Face
        {
            get
            {
                switch (Kind)
                {
                    case ButtonPredefines.Combo: return "\u25BC";
                    case ButtonPredefines.Delete: return "\u00D7";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Glyph: return Caption;
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        readonly Action _changed;
        internal EditorButtonCollection(Action changed) { _changed = changed; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { item.Collection = this; base.InsertItem(index, item); _changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
        protected override void SetItem(int index, EditorButton item) { item.Collection = this; base.SetItem(index, item); _changed(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Item list that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        readonly Action _changed;
        internal NotifyingCollection(Action changed) { _changed = changed; }
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); _changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); _changed(); }
    }

    public class ComboBoxItemCollection : NotifyingCollection<object> { internal ComboBoxItemCollection(Action c) : base(c) { } }

    public class RadioGroupItem
    {
        /// <summary>
        /// Value and Description are internal read-only fields in this stub, unlike the public
        /// properties DevExpress exposes.
        /// </summary>
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        internal readonly object Value;
        internal readonly string Description;
    }
    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { internal RadioGroupItemCollection(Action c) : base(c) { } }

    /// <summary>A drop-down column of a lookup; the stand-in list shows only the display member.</summary>
    public class LookUpColumnInfo
    {
        /// <summary>
        /// Both constructors discard every argument, unlike DevExpress, whose columns keep the
        /// field name, caption, width, format and visibility.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption) { }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment) { }
    }

    public class ImageComboBoxItem
    {
        /// <summary>
        /// The imageIndex argument is dropped in this stub, while DevExpress keeps it as
        /// ImageIndex.
        /// </summary>
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; }
        internal string Description;
        internal object Value;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Reads rows and member values of a list source (DataTable, DataView, IList).</summary>
    internal static class ListData
    {
        internal static IEnumerable Rows(object source)
        {
            var ls = source as IListSource;
            if (ls != null) return ls.GetList();
            return source as IEnumerable ?? new object[0];
        }

        internal static object Field(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member)) return null;
            var drv = item as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(member) ? drv[member] : null;
            var p = TypeDescriptor.GetProperties(item).Find(member, true);
            return p == null ? null : p.GetValue(item);
        }

        internal static bool Same(object a, object b)
        {
            bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
            if (na || nb) return na && nb;
            return a.Equals(b) || Convert.ToString(a, CultureInfo.InvariantCulture) == Convert.ToString(b, CultureInfo.InvariantCulture);
        }
    }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
    }

    /// <summary>Settings of an editor. Changes reach the owning editor at once, or at EndInit while initializing.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        int _init;
        bool _readOnly;
        BorderStyles _border;
        internal event EventHandler Changed;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            Appearance.Changed += (s, e) => OnChanged();
        }

        protected internal void OnChanged() { if (_init == 0 && Changed != null) Changed(this, EventArgs.Empty); }

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public string NullText { get; set; } = "";
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        public BorderStyles BorderStyle { get { return _border; } set { _border = value; OnChanged(); } }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }

        public virtual void BeginInit() { _init++; }
        public virtual void EndInit() { if (_init > 0) _init--; OnChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char _pwd;
        int _max;
        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }
        public char PasswordChar { get { return _pwd; } set { _pwd = value; OnChanged(); } }
        public int MaxLength { get { return _max; } set { _max = value; OnChanged(); } }
        public MaskProperties Mask { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    /// <summary>Text editor settings with side buttons. A new item starts with one default button; when the
    /// designer fills Buttons between BeginInit and EndInit, that untouched default is dropped.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles _style;
        readonly EditorButton _default;
        bool _defaultDropped;
        public event ButtonPressedEventHandler ButtonClick;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection(OnChanged);
            var kind = DefaultButton;
            if (kind.HasValue) Buttons.Add(_default = new EditorButton(kind.Value));
        }

        protected virtual ButtonPredefines? DefaultButton { get { return ButtonPredefines.Ellipsis; } }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return _style; } set { _style = value; OnChanged(); } }

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { if (ButtonClick != null) ButtonClick(sender, e); }

        public override void BeginInit()
        {
            if (_default != null && Buttons.Count == 1 && Buttons[0] == _default) { Buttons.Clear(); _defaultDropped = true; }
            base.BeginInit();
        }

        public override void EndInit()
        {
            if (_defaultDropped && Buttons.Count == 0) Buttons.Add(_default);
            _defaultDropped = false;
            base.EndInit();
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(OnChanged); }
        protected override ButtonPredefines? DefaultButton { get { return ButtonPredefines.Combo; } }
        public ComboBoxItemCollection Items { get; private set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object _source;
        string _display = "", _value = "";
        public RepositoryItemLookUpEdit() { Columns = new List<LookUpColumnInfo>(); }
        protected override ButtonPredefines? DefaultButton { get { return ButtonPredefines.Combo; } }
        public object DataSource { get { return _source; } set { _source = value; OnChanged(); } }
        public string DisplayMember { get { return _display; } set { _display = value ?? ""; OnChanged(); } }
        public string ValueMember { get { return _value; } set { _value = value ?? ""; OnChanged(); } }
        public List<LookUpColumnInfo> Columns { get; private set; }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;

        /// <summary>Display member of the row whose value member equals the value; NullText when none does.</summary>
        internal string GetDisplayText(object value)
        {
            foreach (var row in ListData.Rows(_source))
                if (ListData.Same(ListData.Field(row, _value), value))
                    return Convert.ToString(ListData.Field(row, _display));
            return NullText;
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        protected override ButtonPredefines? DefaultButton { get { return null; } }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit() { VistaTimeProperties = new RepositoryItemTimeEdit(); }
        protected override ButtonPredefines? DefaultButton { get { return ButtonPredefines.Combo; } }
        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        protected override ButtonPredefines? DefaultButton { get { return null; } }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        protected override ButtonPredefines? DefaultButton { get { return ButtonPredefines.Combo; } }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        protected override ButtonPredefines? DefaultButton { get { return ButtonPredefines.Combo; } }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        protected override ButtonPredefines? DefaultButton { get { return ButtonPredefines.Combo; } }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox() { Items = new List<ImageComboBoxItem>(); }
        protected override ButtonPredefines? DefaultButton { get { return ButtonPredefines.Combo; } }
        public List<ImageComboBoxItem> Items { get; private set; }
        public ImageCollection LargeImages { get; set; }
        public ImageCollection SmallImages { get; set; }

        internal string GetDisplayText(object value)
        {
            foreach (var i in Items) if (ListData.Same(i.Value, value)) return i.Description;
            return NullText;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string _caption = "";
        public string Caption { get { return _caption; } set { _caption = value ?? ""; OnChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(OnChanged); }
        public RadioGroupItemCollection Items { get; private set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode _mode;
        public PictureSizeMode SizeMode { get { return _mode; } set { _mode = value; OnChanged(); } }
    }
}
