/*
 * Serves as a DevExpress form that other forms inherit, supplying shared styling, a wait-dialog
 * holder and helpers for building grid editors. When the form loads, SetControlBackgroundColor
 * walks the whole control tree. It gives editors a shared focused background color and turns each
 * grid view's row indicator into a 1-based row number whose width grows with the row count. The
 * WdfMask property holds at most one wait dialog: replacing it or disposing the form closes and
 * disposes the previous one, and HideWdfMask closes and disposes it while it is visible. Each
 * GetGridControl* overload family builds one DevExpress repository item and can register it with a
 * GridControl and bind it to a GridColumn, with shorter overloads filling defaults and delegating
 * to the longest. The status image combo box depends on image positions in imgIcons, so the key
 * order set in InitializeComponent and the indices 39 to 41 must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Com.NORDADOR.Global;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Management;

namespace Com.NORDADOR.FormBase
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class FrmBase : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared look-and-feel component, created inside the components container so it is
        /// released together with the form.
        /// </summary>
        public DefaultLookAndFeel defaultLookAndFeel1;
        /// <summary>
        /// Image list shared with derived forms; its positions are the image indices used by the
        /// status ImageComboBox items, so an image's index here is what those items refer to.
        /// </summary>
        public DevExpress.Utils.ImageCollection imgIcons;

        /// <summary>
        /// Releases the designer components container, which owns defaultLookAndFeel1 and imgIcons,
        /// and the wait dialog before the base form is disposed; a call with disposing false
        /// touches none of these managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Going through the WdfMask setter rather than the field reuses its close-and-dispose
            // logic for the dialog still held.
            if (disposing)
            {
                // A mask still assigned is closed and disposed with the form that owns it.
                WdfMask = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built setup: creates the container-owned components, loads the image strip from
        /// resources and names each image position, then sets the form's size, font-based scaling,
        /// icon, centered start and Load handler. Layout is suspended and imgIcons is bracketed by
        /// BeginInit/EndInit so the image stream and key names are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBase));
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.imgIcons = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIcons
            // 
            this.imgIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgIcons.ImageStream")));
            this.imgIcons.Images.SetKeyName(0, "0-add.png");
            this.imgIcons.Images.SetKeyName(1, "0-delete.png");
            this.imgIcons.Images.SetKeyName(2, "0-edit.png");
            this.imgIcons.Images.SetKeyName(3, "0-export.png");
            this.imgIcons.Images.SetKeyName(4, "0-look.gif");
            this.imgIcons.Images.SetKeyName(5, "0-page_white_magnify.png");
            this.imgIcons.Images.SetKeyName(6, "0-printer.png");
            this.imgIcons.Images.SetKeyName(7, "0-refresh.png");
            this.imgIcons.Images.SetKeyName(8, "0-save.gif");
            this.imgIcons.Images.SetKeyName(9, "0-audit.png");
            this.imgIcons.Images.SetKeyName(10, "0-unAudit.png");
            this.imgIcons.Images.SetKeyName(11, "0-reject.png");
            this.imgIcons.Images.SetKeyName(12, "0-drop-add.gif");
            this.imgIcons.Images.SetKeyName(13, "0-drop-no.gif");
            this.imgIcons.Images.SetKeyName(14, "0-drop-yes.gif");
            this.imgIcons.Images.SetKeyName(15, "0-stop.png");
            this.imgIcons.Images.SetKeyName(16, "0-folder.gif");
            this.imgIcons.Images.SetKeyName(17, "0-folder-open.gif");
            this.imgIcons.Images.SetKeyName(18, "0-leaf.gif");
            this.imgIcons.Images.SetKeyName(19, "qq.png");
            this.imgIcons.Images.SetKeyName(20, "cog.png");
            this.imgIcons.Images.SetKeyName(21, "cog_edit.png");
            this.imgIcons.Images.SetKeyName(22, "computer_add.png");
            this.imgIcons.Images.SetKeyName(23, "computer_delete.png");
            this.imgIcons.Images.SetKeyName(24, "computer_edit.png");
            this.imgIcons.Images.SetKeyName(25, "computer_error.png");
            this.imgIcons.Images.SetKeyName(26, "computer_go.png");
            this.imgIcons.Images.SetKeyName(27, "computer_key.png");
            this.imgIcons.Images.SetKeyName(28, "key.png");
            this.imgIcons.Images.SetKeyName(29, "key_add.png");
            this.imgIcons.Images.SetKeyName(30, "key_delete.png");
            this.imgIcons.Images.SetKeyName(31, "key_go.png");
            this.imgIcons.Images.SetKeyName(32, "lock.png");
            this.imgIcons.Images.SetKeyName(33, "lock_break.png");
            this.imgIcons.Images.SetKeyName(34, "lock_delete.png");
            this.imgIcons.Images.SetKeyName(35, "lock_edit.png");
            this.imgIcons.Images.SetKeyName(36, "lock_go.png");
            this.imgIcons.Images.SetKeyName(37, "lock_open.png");
            this.imgIcons.Images.SetKeyName(38, "popedom.png");
            this.imgIcons.Images.SetKeyName(39, "0-ok.png");
            this.imgIcons.Images.SetKeyName(40, "0-del.png");
            this.imgIcons.Images.SetKeyName(41, "0-wait.png");
            this.imgIcons.Images.SetKeyName(42, "pageFirst.gif");
            this.imgIcons.Images.SetKeyName(43, "pageLast.gif");
            this.imgIcons.Images.SetKeyName(44, "pageNext.gif");
            this.imgIcons.Images.SetKeyName(45, "pagePrev.gif");
            this.imgIcons.Images.SetKeyName(46, "pageRefresh.gif");
            this.imgIcons.Images.SetKeyName(47, "sms.gif");
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 558);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmBase";
            this.Load += new System.EventHandler(this.FrmBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Container for the designer-created components; Dispose releases everything added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 等待遮罩框
        /// </summary>
        private DevExpress.Utils.WaitDialogForm _wdfMask = null;
        /// <summary>
        /// Holds the current wait dialog; the setter closes and disposes whichever dialog was held
        /// before storing the new value, so this property never keeps two dialogs alive. Assigning
        /// null just releases the old one.
        /// </summary>
        public DevExpress.Utils.WaitDialogForm WdfMask
        {
            get { return _wdfMask; }
            set
            {
                // A dialog that is already disposed is skipped; this happens after HideWdfMask,
                // which leaves the disposed instance in the field.
                if (_wdfMask != null && !_wdfMask.IsDisposed)
                {
                    _wdfMask.Close();
                    _wdfMask.Dispose();
                }
                _wdfMask = value;
            }
        }

        /// <summary>
        /// 隐藏遮罩框
        /// </summary>
        public void HideWdfMask()
        {
            // Returns without effect when there is no dialog, it is already disposed, or it is not
            // visible; a hidden but undisposed dialog therefore stays alive until the WdfMask
            // setter or Dispose releases it.
            if (_wdfMask == null || _wdfMask.IsDisposed || !_wdfMask.Visible)
                return;
            _wdfMask.Close();
            // The field is not cleared here, so WdfMask still returns this disposed instance
            // afterwards; callers can test IsDisposed or simply assign a new dialog.
            _wdfMask.Dispose();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmBase()
            : base()
        {
            //必须的，Do not remove!
            InitializeComponent();
        }

        /// <summary>
        /// Runs at Load rather than in the constructor because a derived form's own
        /// InitializeComponent runs after this base constructor; by Load its controls exist.
        /// Controls added after Load are not styled by this pass.
        /// </summary>
        private void FrmBase_Load(object sender, EventArgs e)
        {
            SetControlBackgroundColor(this.Controls);
        }

        /// <summary>
        /// 设置控件背景色和宽高
        /// </summary>
        /// <param name="controls"></param>
        protected void SetControlBackgroundColor(Control.ControlCollection controls)
        {
            // Depth-first walk over the control tree: a control's children are handled before the
            // control itself is classified, so editors nested in panels, group boxes or tab pages
            // at any depth are covered.
            foreach (Control ctr in controls)
            {
                if (ctr.Controls.Count > 0) SetControlBackgroundColor(ctr.Controls);

                // The type tests form one else-if chain, so each control gets only the first
                // branch whose type it matches. Text-style editors, radio groups and lookups get
                // Common.SysControlFocusBgColor as their focused background, while check and
                // picture editors instead get AllowFocused set to false.
                if (ctr is DevExpress.XtraEditors.TextEdit)
                {
                    DevExpress.XtraEditors.TextEdit txt = ctr as DevExpress.XtraEditors.TextEdit;
                    txt.Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.SpinEdit)
                {
                    DevExpress.XtraEditors.SpinEdit txt = ctr as DevExpress.XtraEditors.SpinEdit;
                    txt.Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.ButtonEdit)
                {
                    (ctr as DevExpress.XtraEditors.ButtonEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.CalcEdit)
                {
                    (ctr as DevExpress.XtraEditors.CalcEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.ComboBoxEdit)
                {
                    (ctr as DevExpress.XtraEditors.ComboBoxEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.MemoEdit)
                {
                    (ctr as DevExpress.XtraEditors.MemoEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.DateEdit)
                {
                    (ctr as DevExpress.XtraEditors.DateEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.TimeEdit)
                {
                    (ctr as DevExpress.XtraEditors.TimeEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.RadioGroup)
                {
                    (ctr as DevExpress.XtraEditors.RadioGroup).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.LookUpEdit)
                {
                    (ctr as DevExpress.XtraEditors.LookUpEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.GridLookUpEdit)
                {
                    (ctr as DevExpress.XtraEditors.GridLookUpEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.MemoExEdit)
                {
                    (ctr as DevExpress.XtraEditors.MemoExEdit).Properties.AppearanceFocused.BackColor = Common.SysControlFocusBgColor;
                }
                else if (ctr is DevExpress.XtraEditors.CheckEdit)
                {
                    (ctr as DevExpress.XtraEditors.CheckEdit).Properties.AllowFocused = false;
                }
                else if (ctr is DevExpress.XtraEditors.PictureEdit)
                {
                    (ctr as DevExpress.XtraEditors.PictureEdit).Properties.AllowFocused = false;
                }
                else if (ctr is DevExpress.XtraGrid.GridControl)
                {
                    // For grids, the foreach casts each view in grid.Views to GridView; a view of
                    // another type would make that cast throw an InvalidCastException.
                    DevExpress.XtraGrid.GridControl grid = ctr as DevExpress.XtraGrid.GridControl;

                    foreach (DevExpress.XtraGrid.Views.Grid.GridView gridView in grid.Views)
                    {
                        // Base indicator width for up to three digits; gridView_RowCountChanged
                        // recalculates it whenever the row count changes.
                        gridView.IndicatorWidth = 36;
                        gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gridView_CustomDrawRowIndicator);
                        // Handlers are attached each time this method reaches the grid, so calling
                        // it again for the same controls attaches them a second time.
                        gridView.RowCountChanged += new EventHandler(gridView_RowCountChanged);
                    }
                }
            }
        }

        /// <summary>
        /// 绘制序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Only data rows get a number: row handles below zero, such as group rows, and
            // non-indicator cells keep their default text. Handle 0 shows "1" and handle 9 shows
            // "10".
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        /// <summary>
        /// Grid行数改变时更新序列列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_RowCountChanged(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Ignores senders that are not grid views, since the width is set on the view itself.
            if (gv == null) return;
            // Digit count of the row count; an int formatted with "0.####" has no decimal part, so
            // this is just the number of digits, for example 5 for 12345.
            int countLen = (gv.RowCount).ToString("0.####").Length;
            // Up to three digits fit in the 36-pixel base width and each further digit adds 10
            // pixels. Example: 12345 rows gives 5 digits, so 36 + (5 - 3) * 10 = 56; 999 rows
            // stays at 36.
            if (countLen <= 3) gv.IndicatorWidth = 36;
            else gv.IndicatorWidth = 36 + (countLen - 3) * 10;
        }


        /// <summary>
        /// 过滤SQL敏感字符
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string GetSqlParamVal(string val)
        {
            // Null or empty input is returned unchanged; any other value is trimmed first, so a
            // whitespace-only string comes back as an empty string.
            if (!string.IsNullOrEmpty(val))
            {
                // Doubling single quotes keeps the value inside a quoted SQL string literal, so
                // O'Neil becomes O''Neil; this only holds when the caller places the result
                // between single quotes.
                val = val.Trim().Replace("'", "''");
                // Case-insensitive match of "script" anywhere in the text, including inside longer
                // words; every match becomes the full-width spelling in the replacement literal,
                // so "<Script>" turns into "<ＳＣＲＩＰＴ>". The regex is built anew on each call.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("script", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                val = regex.Replace(val, "ＳＣＲＩＰＴ");
            }
            return val;
        }

        /// <summary>
        /// 设置关联编辑器
        /// </summary>
        /// <param name="tblResource">资源表</param>
        /// <param name="displayMember">显示的值</param>
        /// <param name="valueMember">值列</param>
        /// <param name="gridControl">gridControl</param>
        /// <param name="gridColumn">gridControl列名</param>
        /// <returns></returns>
        public RepositoryItemLookUpEdit GetGridControlRelue(DataTable tblResource, string displayMember, string valueMember, GridControl gridControl, GridColumn gridColumn)
        {
            try
            {
                // Null or empty member names fall back to Name and Code, so tblResource must carry
                // those columns when the defaults are used. Cells store the value column and
                // display the display column.
                if (string.IsNullOrEmpty(displayMember)) displayMember = "Name";
                if (string.IsNullOrEmpty(valueMember)) valueMember = "Code";

                RepositoryItemLookUpEdit replue = new RepositoryItemLookUpEdit();
                replue.AutoHeight = false;
                // Two dropdown columns: the value column, 20 wide and created with its visible
                // flag false, and the display column shown by its caption.
                replue.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(valueMember, "编码", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default), new LookUpColumnInfo(displayMember, "名称") });
                // An empty NullText shows a blank cell for null values.
                replue.NullText = "";
                replue.DisplayMember = displayMember;
                replue.ValueMember = valueMember;
                replue.DataSource = tblResource;
                // Hides the column header row inside the dropdown list.
                replue.ShowHeader = false;
                // Adds the item to the grid's collection of in-place editors and, when a column is
                // given, makes it that column's editor. Either argument may be null; with both
                // null the caller gets an unattached item to assign later.
                if (gridControl != null) gridControl.RepositoryItems.Add(replue);
                if (gridColumn != null) gridColumn.ColumnEdit = replue;
                return replue;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 设置ImageCombox编辑器
        /// </summary>
        /// <returns></returns>
        public RepositoryItemImageComboBox GetGridControlReimg()
        {
            try
            {
                // Parameterless form: values "0", "1" and "2" with blank captions, so cells show
                // only the images at indices 39, 40 and 41, and nothing is attached to a grid or
                // column.
                return GetGridControlReimg("0", "", "1", "", "2", "", null, null);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 设置ImageCombox编辑器
        /// </summary>
        /// <param name="okVal">尚未提交值</param>
        /// <param name="okText">尚未提交值显示文字</param>
        /// <param name="delVal">已提交值</param>
        /// <param name="delText">已提交值显示文字</param>
        /// <param name="waitVal">已审核值</param>
        /// <param name="waitText">已审核值显示文字</param>
        /// <returns></returns>
        public RepositoryItemImageComboBox GetGridControlReimg(string okVal, string okText, string delVal, string delText, string waitVal, string waitText)
        {
            try
            {
                // Same items as the full overload, with no null item and no grid or column
                // attachment.
                return GetGridControlReimg(okVal, okText, delVal, delText, waitVal, waitText, null, null);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 设置ImageCombox编辑器
        /// </summary>
        /// <param name="okVal">尚未提交值</param>
        /// <param name="okText">尚未提交值显示文字</param>
        /// <param name="delVal">已提交值</param>
        /// <param name="delText">已提交值显示文字</param>
        /// <param name="waitVal">已审核值</param>
        /// <param name="waitText">已审核值显示文字</param>
        /// <param name="gridControl">gridControl</param>
        /// <returns></returns>
        public RepositoryItemImageComboBox GetGridControlReimg(string okVal, string okText, string delVal, string delText, string waitVal, string waitText, GridControl gridControl)
        {
            try
            {
                // Like the six-argument overload, but also adds the item to gridControl's
                // repository items.
                return GetGridControlReimg(okVal, okText, delVal, delText, waitVal, waitText, gridControl, null);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 设置ImageCombox编辑器
        /// </summary>
        /// <param name="okVal">尚未提交值</param>
        /// <param name="okText">尚未提交值显示文字</param>
        /// <param name="delVal">已提交值</param>
        /// <param name="delText">已提交值显示文字</param>
        /// <param name="waitVal">已审核值</param>
        /// <param name="waitText">已审核值显示文字</param>
        /// <param name="gridControl">gridControl</param>
        /// <param name="gridColumn">gridControl列名</param>
        /// <returns></returns>
        public RepositoryItemImageComboBox GetGridControlReimg(string okVal, string okText, string delVal, string delText, string waitVal, string waitText, GridControl gridControl, GridColumn gridColumn)
        {
            // Passes an empty nullVal and nullText, so no extra item for a null value is added.
            return GetGridControlReimg(okVal, okText, delVal, delText, waitVal, waitText, "", "", gridControl, gridColumn);
        }

        /// <summary>
        /// 设置ImageCombox编辑器
        /// </summary>
        /// <param name="okVal">尚未提交值</param>
        /// <param name="okText">尚未提交值显示文字</param>
        /// <param name="delVal">已提交值</param>
        /// <param name="delText">已提交值显示文字</param>
        /// <param name="waitVal">已审核值</param>
        /// <param name="waitText">已审核值显示文字</param>
        /// <param name="nullVal">空值文字</param>
        /// <param name="nullText">空值文字</param>
        /// <param name="gridControl">gridControl</param>
        /// <param name="gridColumn">gridControl列名</param>
        /// <returns></returns>
        public RepositoryItemImageComboBox GetGridControlReimg(string okVal, string okText, string delVal, string delText, string waitVal, string waitText, string nullVal, string nullText, GridControl gridControl, GridColumn gridColumn)
        {
            try
            {
                // Builds a centered image combo box whose items map a stored value to a caption
                // and an image from imgIcons.
                RepositoryItemImageComboBox reimg = new RepositoryItemImageComboBox();
                reimg.AutoHeight = false;
                reimg.Appearance.Options.UseTextOptions = true;
                reimg.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                reimg.NullText = "";
                // Each item is added only when its value is non-empty, in the order ok, del, wait,
                // null. Images 39, 40 and 41 are the positions keyed 0-ok.png, 0-del.png and
                // 0-wait.png in InitializeComponent. Example: okVal "0", delVal "", waitVal "2"
                // yields two items, "0" with image 39 and "2" with image 41.
                if (!string.IsNullOrEmpty(okVal))
                {
                    reimg.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(okText, okVal, 39));
                }
                if (!string.IsNullOrEmpty(delVal))
                {
                    reimg.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(delText, delVal, 40));
                }
                if (!string.IsNullOrEmpty(waitVal))
                {
                    reimg.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(waitText, waitVal, 41));
                }
                if (!string.IsNullOrEmpty(nullVal))
                {
                    // Image index -1 leaves the null item without a picture.
                    reimg.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(nullText, nullVal, -1));
                }

                // The indices above resolve against imgIcons for both image sizes, so reordering
                // its keys changes which picture each status shows.
                reimg.LargeImages = imgIcons;
                reimg.SmallImages = imgIcons;
                if (gridControl != null) gridControl.RepositoryItems.Add(reimg);
                if (gridColumn != null) gridColumn.ColumnEdit = reimg;
                return reimg;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 设置ImageCombox编辑器
        /// </summary>
        /// <param name="dictSource">源字典</param>
        /// <param name="gridControl">gridControl</param>
        /// <param name="gridColumn">gridControl列名</param>
        /// <returns></returns>
        public RepositoryItemImageComboBox GetGridControlReimg(Dictionary<string, string> dictSource, GridControl gridControl, GridColumn gridColumn)
        {
            try
            {
                // Variant without images: one item per dictionary entry, the key as stored value
                // and the entry's value as caption, each with image -1. Items follow the
                // dictionary's enumeration order, and a null dictionary throws at the foreach.
                RepositoryItemImageComboBox reimg = new RepositoryItemImageComboBox();
                reimg.AutoHeight = false;
                reimg.Appearance.Options.UseTextOptions = true;
                reimg.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                reimg.NullText = "";

                foreach (string key in dictSource.Keys)
                {
                    reimg.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(dictSource[key], key, -1));
                }

                if (gridControl != null) gridControl.RepositoryItems.Add(reimg);
                if (gridColumn != null) gridColumn.ColumnEdit = reimg;
                return reimg;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 设置复选框编辑器
        /// </summary>
        /// <returns></returns>
        public RepositoryItemCheckEdit GetGridControlRechk()
        {
            // Default check box that stores "1" when checked and "0" when unchecked, with no grid
            // attachment.
            return GetGridControlRechk("1", "0", null, null);
        }


        /// <summary>
        /// 设置复选框编辑器
        /// </summary>
        /// <param name="valChecked"></param>
        /// <param name="valUnchecked"></param>
        /// <returns></returns>
        public RepositoryItemCheckEdit GetGridControlRechk(string valChecked, string valUnchecked)
        {
            return GetGridControlRechk(valChecked, valUnchecked, null, null);
        }

        /// <summary>
        /// 设置复选框编辑器
        /// </summary>
        /// <param name="valChecked"></param>
        /// <param name="valUnchecked"></param>
        /// <param name="gridControl"></param>
        /// <returns></returns>
        public RepositoryItemCheckEdit GetGridControlRechk(string valChecked, string valUnchecked, GridControl gridControl)
        {
            return GetGridControlRechk(valChecked, valUnchecked, gridControl, null);
        }

        /// <summary>
        /// 设置复选框编辑器
        /// </summary>
        /// <param name="valChecked"></param>
        /// <param name="valUnchecked"></param>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        public RepositoryItemCheckEdit GetGridControlRechk(string valChecked, string valUnchecked, GridControl gridControl, GridColumn gridColumn)
        {
            // Null or empty values fall back to "1" checked and "0" unchecked; both are strings,
            // so toggling the check box sets the edit value to these strings.
            if (string.IsNullOrEmpty(valChecked)) valChecked = "1";
            if (string.IsNullOrEmpty(valUnchecked)) valUnchecked = "0";

            RepositoryItemCheckEdit rechk = new RepositoryItemCheckEdit();
            rechk.AutoHeight = false;
            rechk.ValueChecked = valChecked;
            rechk.ValueUnchecked = valUnchecked;
            if (gridControl != null) gridControl.RepositoryItems.Add(rechk);
            if (gridColumn != null) gridColumn.ColumnEdit = rechk;
            return rechk;
        }

        /// <summary>
        /// 设置数字编辑器
        /// </summary>
        /// <returns></returns>
        public RepositoryItemSpinEdit GetGridControlRespe()
        {
            return GetGridControlRespe(null, null);
        }

        /// <summary>
        /// 设置数字编辑器
        /// </summary>
        /// <param name="gridControl"></param>
        /// <returns></returns>
        public RepositoryItemSpinEdit GetGridControlRespe(GridControl gridControl)
        {
            return GetGridControlRespe(gridControl, null);
        }

        /// <summary>
        /// 设置数字编辑器
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        public RepositoryItemSpinEdit GetGridControlRespe(GridControl gridControl, GridColumn gridColumn)
        {
            // Overloads without isInButton keep the spin buttons.
            return GetGridControlRespe(gridControl, gridColumn, true);
        }

        /// <summary>
        /// 设置数字编辑器
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="isInButton">是否带浏览按钮</param>
        /// <returns></returns>
        public RepositoryItemSpinEdit GetGridControlRespe(GridControl gridControl, GridColumn gridColumn, bool isInButton)
        {
            // The item is attached to the grid and column before its buttons are optionally
            // cleared; since the same instance is attached, the later change still shows in the
            // column.
            RepositoryItemSpinEdit respe = new RepositoryItemSpinEdit();
            respe.AutoHeight = false;
            if (gridControl != null) gridControl.RepositoryItems.Add(respe);
            if (gridColumn != null) gridColumn.ColumnEdit = respe;

            // Clearing Buttons removes the spin buttons, leaving a plain numeric box.
            if (!isInButton) respe.Buttons.Clear();
            return respe;
        }

        /// <summary>
        /// 设置文本编辑器
        /// </summary>
        /// <returns></returns>
        public RepositoryItemTextEdit GetGridControlRetxt()
        {
            // Unattached plain text editor.
            return GetGridControlRetxt(null, null);
        }

        /// <summary>
        /// 设置文本编辑器
        /// </summary>
        /// <param name="gridControl"></param>
        /// <returns></returns>
        public RepositoryItemTextEdit GetGridControlRetxt(GridControl gridControl)
        {
            return GetGridControlRetxt(gridControl, null);
        }

        /// <summary>
        /// 设置文本编辑器
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        public RepositoryItemTextEdit GetGridControlRetxt(GridControl gridControl, GridColumn gridColumn)
        {
            // Plain text editor configured like the other factories here, with AutoHeight turned
            // off and optional grid and column attachment.
            RepositoryItemTextEdit retxt = new RepositoryItemTextEdit();
            retxt.AutoHeight = false;
            if (gridControl != null) gridControl.RepositoryItems.Add(retxt);
            if (gridColumn != null) gridColumn.ColumnEdit = retxt;
            return retxt;
        }

        /// <summary>
        /// 设置日期选择器
        /// </summary>
        /// <returns></returns>
        public RepositoryItemDateEdit GetGridControlRedte()
        {
            // Defaults to the yyyy-MM-dd pattern with no grid attachment.
            return GetGridControlRedte("yyyy-MM-dd", null, null);
        }

        /// <summary>
        /// 设置日期选择器
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public RepositoryItemDateEdit GetGridControlRedte(string format)
        {
            return GetGridControlRedte(format, null, null);
        }

        /// <summary>
        /// 设置日期选择器
        /// </summary>
        /// <param name="format"></param>
        /// <param name="gridControl"></param>
        /// <returns></returns>
        public RepositoryItemDateEdit GetGridControlRedte(string format, GridControl gridControl)
        {
            return GetGridControlRedte(format, gridControl, null);
        }

        /// <summary>
        /// 设置日期选择器
        /// </summary>
        /// <param name="format"></param>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        public RepositoryItemDateEdit GetGridControlRedte(string format, GridControl gridControl, GridColumn gridColumn)
        {
            // A null or empty format falls back to yyyy-MM-dd; the same pattern drives display,
            // editing and the input mask, so what is typed follows what is shown.
            if (string.IsNullOrEmpty(format)) format = "yyyy-MM-dd";

            RepositoryItemDateEdit redte = new RepositoryItemDateEdit();
            redte.AutoHeight = false;
            redte.DisplayFormat.FormatString = format;
            redte.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            redte.EditFormat.FormatString = format;
            redte.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            redte.Mask.EditMask = format;
            // Adds one default button to the Vista-style time section of the date dropdown.
            redte.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            if (gridControl != null) gridControl.RepositoryItems.Add(redte);
            if (gridColumn != null) gridColumn.ColumnEdit = redte;
            return redte;
        }

        /// <summary>
        /// 设置自定义按钮编辑器
        /// </summary>
        /// <param name="lstButtonLists"></param>
        /// <returns></returns>
        public RepositoryItemButtonEdit GetGridControlRebtn(List<RebtnButtonList> lstButtonLists)
        {
            // Builds a button-only editor with no grid attachment.
            return GetGridControlRebtn(lstButtonLists, null, null);
        }

        /// <summary>
        /// 设置自定义按钮编辑器
        /// </summary>
        /// <param name="lstButtonLists"></param>
        /// <param name="gridControl"></param>
        /// <returns></returns>
        public RepositoryItemButtonEdit GetGridControlRebtn(List<RebtnButtonList> lstButtonLists, GridControl gridControl)
        {
            return GetGridControlRebtn(lstButtonLists, gridControl, null);
        }

        /// <summary>
        /// 设置自定义按钮编辑器
        /// </summary>
        /// <param name="lstButtonLists"></param>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        public RepositoryItemButtonEdit GetGridControlRebtn(List<RebtnButtonList> lstButtonLists, GridControl gridControl, GridColumn gridColumn)
        {
            // Builds a cell made only of buttons: one EditorButton per list entry, taking its
            // kind, caption and tooltip from the entry. A null list throws at the foreach.
            RepositoryItemButtonEdit rebtn = new RepositoryItemButtonEdit();
            rebtn.AutoHeight = false;
            // Removes the button at index 0 that the new item already holds, so only the listed
            // buttons appear; this step relies on that button being present.
            rebtn.Buttons.RemoveAt(0);
            foreach (RebtnButtonList item in lstButtonLists)
            {
                // Width -1 lets the button size itself; enabled and visible are true and the
                // left-side flag false keeps it on the right, with no image and no keyboard
                // shortcut.
                rebtn.Buttons.Add(new EditorButton(item.ButtonPredefinesStyle, item.Caption, -1, true, true, false, ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), item.Tooltip, null, null, true));
            }
            // HideTextEditor hides the text area, so the cell shows the buttons but no editable
            // text.
            rebtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            if (gridControl != null) gridControl.RepositoryItems.Add(rebtn);
            if (gridColumn != null) gridColumn.ColumnEdit = rebtn;
            return rebtn;
        }

        /// <summary>
        /// grid全部展开
        /// </summary>
        /// <param name="gridView"></param>
        #region grid全部展开
        public void GridViewExpandAll(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            // The row count is read once before the loop; each index from 0 to rowCount - 1 is
            // passed to ExpandMasterRow as a row handle, so a view with 3 rows gets handles 0, 1
            // and 2 expanded.
            int rowCount = gridView.RowCount;
            for (int i = 0; i < rowCount; i++)
            {
                gridView.ExpandMasterRow(i);
            }
        }
        #endregion

        /// <summary>
        /// grid全部收起
        /// </summary>
        /// <param name="gridView"></param>
        #region grid全部收起
        public void GridViewCollapseAll(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            // Collapses every expanded detail in a single library call, the counterpart of
            // GridViewExpandAll.
            gridView.CollapseAllDetails();
        }
        #endregion
    }
}
