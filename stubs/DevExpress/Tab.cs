// Stand-in for the DevExpress WinForms controls the forms use: XtraTabControl and XtraTabPage,
// built on the WinForms TabControl. Written from the callers in ComNORDADOR.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage _selected, _pending;
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabControl() { Appearance = new AppearanceObject(); Appearance.Bind(this); }

        public new AppearanceObject Appearance { get; private set; }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }

        /// <summary>May be set before the page is added; it is selected once it arrives.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { if (value != null && TabPages.Contains(value)) SelectedTab = value; else _pending = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (_pending != null && e.Control == _pending) { _pending = null; SelectedTab = (TabPage)e.Control; }
            if (_selected == null) _selected = SelectedTab as XtraTabPage;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var prev = _selected;
            _selected = SelectedTab as XtraTabPage;
            if (prev != _selected && SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, _selected));
        }

        /// <summary>
        /// Both calls do nothing in this stub, whereas DevExpress controls hold back layout and
        /// painting between BeginInit and EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}
