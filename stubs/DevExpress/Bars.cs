// Stand-in for the DevExpress WinForms controls the forms use: BarManager with its bars and large
// button items, shown as a WinForms ToolStrip inside the bar dock control on the side the bar names.
// Written from the callers in ComNORDADOR on top of System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }
    public enum BarDockStyle { None, Left, Top, Right, Bottom }
    [Flags] public enum BarCanDockStyle { Left = 2, Top = 4, Right = 8, Bottom = 16 }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public abstract class BarItem
    {
        string _caption = "";
        BarItemVisibility _visibility;
        SuperToolTip _tip;
        internal BarManager Manager;
        internal readonly List<ToolStripButton> Buttons = new List<ToolStripButton>();

        public string Name { get; set; }
        public int Id { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? ""; foreach (var b in Buttons) b.Text = _caption.Trim(); }
        }

        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; if (Manager != null) Manager.UpdateBars(); }
        }

        public SuperToolTip SuperTip
        {
            get { return _tip; }
            set { _tip = value; foreach (var b in Buttons) b.ToolTipText = value == null ? "" : value.Text; }
        }

        internal void OnClick() { if (ItemClick != null) ItemClick((object)Manager ?? this, new ItemClickEventArgs(this)); }
    }

    public class BarLargeButtonItem : BarItem { }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        internal readonly BarItem Item;
        internal readonly bool BeginGroup;
        internal ToolStripSeparator Separator;
        internal ToolStripButton Button;
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public Bar() { LinksPersistInfo = new List<LinkPersistInfo>(); OptionsBar = new BarOptions(); }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }
        public BarOptions OptionsBar { get; private set; }
    }

    /// <summary>Strip along one side of the form that holds the bars docked there.</summary>
    public class BarDockControl : Panel { }

    /// <summary>Builds each bar at EndInit: a ToolStrip with one button per linked item (caption, large image,
    /// tooltip), separators where a group begins; items with Visibility Never are hidden.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { Bars = new List<Bar>(); DockControls = new List<BarDockControl>(); Items = new List<BarItem>(); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public List<Bar> Bars { get; private set; }
        public List<BarDockControl> DockControls { get; private set; }
        public List<BarItem> Items { get; private set; }
        public Control Form { get; set; }
        public ImageCollection Images { get; set; }
        public ImageCollection LargeImages { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (var bar in Bars) Build(bar);
            UpdateBars();
        }

        void Build(Bar bar)
        {
            var side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            var dock = DockControls.Find(d => d.Dock == side);
            if (dock == null)
            {
                dock = new BarDockControl { Dock = side };
                DockControls.Add(dock);
                if (Form != null) Form.Controls.Add(dock);
            }
            var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill, CanOverflow = true, Font = dock.Font };
            if (side == DockStyle.Left || side == DockStyle.Right) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            foreach (var link in bar.LinksPersistInfo)
            {
                var item = link.Item;
                item.Manager = this;
                if (link.BeginGroup) strip.Items.Add(link.Separator = new ToolStripSeparator());
                var b = new ToolStripButton(item.Caption.Trim()) // the captions' padding spaces would push buttons into the overflow
                {
                    DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    ImageScaling = ToolStripItemImageScaling.None,
                    Image = LargeImages == null ? null : LargeImages.Images[item.LargeImageIndex],
                    AutoToolTip = false,
                    ToolTipText = item.SuperTip == null ? "" : item.SuperTip.Text
                };
                b.Click += (s, e) => item.OnClick();
                item.Buttons.Add(b);
                link.Button = b;
                strip.Items.Add(b);
            }
            dock.Controls.Add(strip);
            if (side == DockStyle.Top || side == DockStyle.Bottom) dock.Height = strip.PreferredSize.Height;
            else dock.Width = strip.PreferredSize.Width;
        }

        /// <summary>Shows each button as its item's Visibility says, and a group separator only before the
        /// first visible button of a group that follows other visible buttons.</summary>
        internal void UpdateBars()
        {
            foreach (var bar in Bars)
            {
                bool anyBefore = false, pending = false;
                foreach (var link in bar.LinksPersistInfo)
                {
                    if (link.Button == null) continue;
                    bool visible = link.Item.Visibility != BarItemVisibility.Never;
                    link.Button.Visible = visible;
                    if (link.BeginGroup) pending = true;
                    if (link.Separator != null) link.Separator.Visible = false;
                    if (!visible) continue;
                    if (pending && anyBefore) ShowSeparatorBefore(bar, link);
                    pending = false;
                    anyBefore = true;
                }
            }
        }

        static void ShowSeparatorBefore(Bar bar, LinkPersistInfo link)
        {
            // The separator of the nearest group start at or before this link.
            int i = bar.LinksPersistInfo.IndexOf(link);
            for (; i >= 0; i--)
                if (bar.LinksPersistInfo[i].Separator != null) { bar.LinksPersistInfo[i].Separator.Visible = true; return; }
        }
    }
}
