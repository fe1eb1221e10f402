/*
 * Lets the user pick customers of the signed-in user for a phone-number import, by overriding the
 * base query form's hooks. QueryData builds the shared _tblResource and binds it to a grid grouped
 * by TypeCode, adding a string SelectFlag column that holds "0" or "1". Row clicks toggle one flag
 * through the view, and a click on the flag column header ticks or clears every row in the table.
 * SelectedData then gathers the "1" rows into DrSelectRows and closes. The click handlers and
 * SelectedData all read _tblResource, so a query must have run before any of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Com.NORDADOR.Global;
using Com.EVMEFEN.Common;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.SqlClient;

namespace Com.NORDADOR.Sms
{
    /// <summary>
    /// Dialog that lists the current user's customers grouped by TypeCode and hands the ticked rows
    /// back through DrSelectRows.
    /// </summary>
    public class FrmSelectCustomer : Com.NORDADOR.FormBase.FrmBaseQuery
    {
        /// <summary>
        /// The one table shared by QueryData, both click handlers and SelectedData. It is replaced
        /// whole on each query and is null until the first one.
        /// </summary>
        private DataTable _tblResource;
        /// <summary>
        /// The caller reads this after the form closes. It stays null if the form closes without
        /// confirming, and is an empty array after a confirm attempt with nothing ticked.
        /// </summary>
        public DataRow[] DrSelectRows;

        /// <summary>
        /// InitializeComponent wires only the Load event. The grid handlers are attached in
        /// FrmSelectCustomer_Load.
        /// </summary>
        public FrmSelectCustomer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each combo item pairs a caption with a field name. The names Name, Mobile, Phone, Fax,
        /// CorpName and Remark match the FieldName values of the grid columns.
        /// </summary>
        private void FrmSelectCustomer_Load(object sender, EventArgs e)
        {
            //客户查询框
            cboQueryCondition.Properties.Items.Add(new ComboBoxItem("姓名", "Name"));
            cboQueryCondition.Properties.Items.Add(new ComboBoxItem("手机", "Mobile"));
            cboQueryCondition.Properties.Items.Add(new ComboBoxItem("电话", "Phone"));
            cboQueryCondition.Properties.Items.Add(new ComboBoxItem("传真", "Fax"));
            cboQueryCondition.Properties.Items.Add(new ComboBoxItem("公司", "CorpName"));
            cboQueryCondition.Properties.Items.Add(new ComboBoxItem("备注", "Remark"));

            this.gridView1.Click += new EventHandler(gridView1_Click);
            this.gridView1.RowClick += new RowClickEventHandler(gridView1_RowClick);
            this.gridView1.DoubleClick += new EventHandler(gridView1_DoubleClick);
        }

        /// <summary>
        /// Hiding every other bar button leaves Selected as the only action, so the form works
        /// purely as a picker.
        /// </summary>
        public override void InitMenuToolBar()
        {
            //加载菜单
            blbtnAdd.Visibility = BarItemVisibility.Never;
            blbtnEdit.Visibility = BarItemVisibility.Never;
            blbtnDel.Visibility = BarItemVisibility.Never;
            blbtnLook.Visibility = BarItemVisibility.Never;
            blbtnPrint.Visibility = BarItemVisibility.Never;
            blbtnSelected.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// Results are limited to customers of Global.Cache.User.Code and filtered by the chosen
        /// field name and value.
        /// </summary>
        public override void QueryData(string startTime, string endTime, string cboFieldName, string cboFieldVal)
        {
            // Each query builds a new table, so ticks from an earlier search are lost.
            _tblResource = new Business.SmsCustomer().GetCustomer(Global.Cache.User.Code, cboFieldName, cboFieldVal, "");
            // The column must exist before binding, because gcnSelectFlag and the yellow row style
            // find it by the name "SelectFlag". It holds the strings "0" and "1", matching
            // rechkSelectFlag's ValueUnchecked and ValueChecked.
            _tblResource.Columns.Add("SelectFlag", typeof(string));
            foreach (DataRow d in _tblResource.Rows)
            {
                d["SelectFlag"] = "0";
            }
            // Accepting here keeps the default "0" flags from counting as row edits.
            _tblResource.AcceptChanges();
            this.gridControl1.DataSource = _tblResource;
        }

        public override void SelectedData()
        {
            // Moving focus off the grid closes any open check-box editor, so its value reaches the
            // row before the Select below.
            this.btnQuery.Focus();

            this._tblResource.AcceptChanges();
            // Select matches the string '1', which both click handlers and the check-box editor
            // write. For example, 3 ticked rows out of 10 give an array of length 3.
            DrSelectRows = _tblResource.Select("SelectFlag='1'");
            // Returning without Close keeps the dialog open, so the user can tick rows and confirm
            // again.
            if (DrSelectRows.Length == 0) { Global.Common.ShowMsg("请选择客户！"); return; }

            this.Close();
        }

        public override void ChangeGridViewStyle()
        {
            // This compares against the string "1", not a boolean. ApplyToRow colours the whole
            // row.
            StyleFormatCondition styleSelectFlag = new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, this.gcnSelectFlag, null, "1");
            styleSelectFlag.Appearance.BackColor = Color.Yellow;
            styleSelectFlag.ApplyToRow = true;
            this.gridView1.FormatConditions.Add(styleSelectFlag);
        }

        /// <summary>
        /// A header click, not a cell click, acts as a select-all toggle. Example with 5 rows, 2 of
        /// them ticked: some rows are '0', so all become '1'. A second click finds no '0' row and
        /// clears all 5. AllowSort is off on this column, so the header click does not also
        /// re-sort.
        /// </summary>
        private void gridView1_Click(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to gridView1.
            GridView view = (GridView)sender;
            if (view.State == GridState.ColumnDown && view.PressedColumn != null && view.PressedColumn.FieldName == "SelectFlag")
            {
                // When no row is '0' (every row is already ticked), clicking the SelectFlag column
                // clears all rows. Otherwise it ticks every row. With an empty table this takes
                // the clear branch, which loops over nothing.
                if (this._tblResource.Select("SelectFlag='0'").Length == 0)
                {
                    foreach (DataRow d in this._tblResource.Rows)
                    {
                        d["SelectFlag"] = "0";
                    }
                }
                else
                {
                    foreach (DataRow d in this._tblResource.Rows)
                    {
                        d["SelectFlag"] = "1";
                    }
                }
            }
        }

        /// <summary>
        /// Example: a focused row with "0", "" or DBNull becomes "1", and a row with "1" becomes
        /// "0". Writing through the view updates the bound DataRow that SelectedData later filters.
        /// </summary>
        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            // Group rows have negative handles, so clicking a group header does not toggle
            // anything.
            if (this.gridView1.FocusedRowHandle >= 0)
            {
                // DBNull counts as unticked.
                string value = (this.gridView1.GetFocusedRowCellValue(this.gcnSelectFlag) == System.DBNull.Value ? "" : Convert.ToString(this.gridView1.GetFocusedRowCellValue(this.gcnSelectFlag)));
                if (string.IsNullOrEmpty(value) || value == "0")
                {
                    this.gridView1.SetFocusedRowCellValue(this.gcnSelectFlag, "1");
                }
                else
                {
                    this.gridView1.SetFocusedRowCellValue(this.gcnSelectFlag, "0");
                }
            }
        }

        /// <summary>
        /// Double-clicking confirms straight away, the same as the Selected toolbar button.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Because this goes through SelectedData, a double-click with nothing ticked shows the
            // message and the form stays open.
            this.SelectedData();
        }

        /// <summary>
        /// Dispose disposes this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectCustomer));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnTypeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnMobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnSex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnCorpName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnSelectFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rechkSelectFlag = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.spnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQuery)).BeginInit();
            this.pnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQueryValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueryCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcnlQueryBody)).BeginInit();
            this.spcnlQueryBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rechkSelectFlag)).BeginInit();
            this.SuspendLayout();
            // 
            // spnlQuery
            // 
            this.spnlQuery.Size = new System.Drawing.Size(925, 32);
            // 
            // pnlQuery
            // 
            this.pnlQuery.Size = new System.Drawing.Size(929, 36);
            // 
            // dteEndTime
            // 
            this.dteEndTime.EditValue = null;
            this.dteEndTime.Location = new System.Drawing.Point(579, 4);
            this.dteEndTime.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.dteEndTime.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.dteEndTime.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dteEndTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEndTime.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dteEndTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEndTime.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dteEndTime.Visible = false;
            // 
            // lblQueryDateTo
            // 
            this.lblQueryDateTo.Location = new System.Drawing.Point(561, 7);
            this.lblQueryDateTo.Visible = false;
            // 
            // dteStartTime
            // 
            this.dteStartTime.EditValue = null;
            this.dteStartTime.Location = new System.Drawing.Point(455, 4);
            this.dteStartTime.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.dteStartTime.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.dteStartTime.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dteStartTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStartTime.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dteStartTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStartTime.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dteStartTime.Visible = false;
            // 
            // lblQueryDate
            // 
            this.lblQueryDate.Location = new System.Drawing.Point(397, 7);
            this.lblQueryDate.Visible = false;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(308, 5);
            // 
            // lblQueryCondition
            // 
            this.lblQueryCondition.Location = new System.Drawing.Point(10, 9);
            // 
            // txtQueryValue
            // 
            this.txtQueryValue.Location = new System.Drawing.Point(202, 6);
            this.txtQueryValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtQueryValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            // 
            // cboQueryCondition
            // 
            this.cboQueryCondition.Location = new System.Drawing.Point(68, 6);
            this.cboQueryCondition.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.cboQueryCondition.Properties.AppearanceFocused.Options.UseBackColor = true;
            // 
            // spcnlQueryBody
            // 
            this.spcnlQueryBody.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.spcnlQueryBody.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Location = new System.Drawing.Point(0, 131);
            this.spcnlQueryBody.Panel1.Appearance.BackColor = System.Drawing.Color.White;
            this.spcnlQueryBody.Panel1.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Panel2.Appearance.BackColor = System.Drawing.Color.White;
            this.spcnlQueryBody.Panel2.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Panel2.Controls.Add(this.gridControl1);
            this.spcnlQueryBody.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            this.spcnlQueryBody.Size = new System.Drawing.Size(929, 431);
            // 
            // uclDevDateBtnListQuickSelect
            // 
            this.uclDevDateBtnListQuickSelect.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uclDevDateBtnListQuickSelect.Appearance.Options.UseBackColor = true;
            this.uclDevDateBtnListQuickSelect.Location = new System.Drawing.Point(397, 7);
            this.uclDevDateBtnListQuickSelect.SysCurrDateTime = new System.DateTime(2013, 9, 17, 18, 3, 2, 13);
            this.uclDevDateBtnListQuickSelect.Visible = false;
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
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rechkSelectFlag});
            this.gridControl1.Size = new System.Drawing.Size(925, 407);
            this.gridControl1.TabIndex = 7;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcnCode,
            this.gcnTypeCode,
            this.gcnName,
            this.gcnMobile,
            this.gcnSex,
            this.gcnPhone,
            this.gcnFax,
            this.gcnCorpName,
            this.gcnRemark,
            this.gcnSelectFlag});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupCount = 1;
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", null, "[{0}]")});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcnTypeCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gcnCode
            // 
            this.gcnCode.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnCode.Caption = "编码";
            this.gcnCode.FieldName = "Code";
            this.gcnCode.Name = "gcnCode";
            this.gcnCode.OptionsColumn.AllowEdit = false;
            this.gcnCode.OptionsColumn.AllowFocus = false;
            this.gcnCode.OptionsColumn.ReadOnly = true;
            // 
            // gcnTypeCode
            // 
            this.gcnTypeCode.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnTypeCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnTypeCode.Caption = "分组";
            this.gcnTypeCode.FieldName = "TypeCode";
            this.gcnTypeCode.Name = "gcnTypeCode";
            this.gcnTypeCode.OptionsColumn.AllowEdit = false;
            this.gcnTypeCode.OptionsColumn.AllowFocus = false;
            this.gcnTypeCode.OptionsColumn.ReadOnly = true;
            this.gcnTypeCode.Visible = true;
            this.gcnTypeCode.VisibleIndex = 0;
            // 
            // gcnName
            // 
            this.gcnName.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnName.Caption = "姓名";
            this.gcnName.FieldName = "Name";
            this.gcnName.Name = "gcnName";
            this.gcnName.OptionsColumn.AllowEdit = false;
            this.gcnName.OptionsColumn.AllowFocus = false;
            this.gcnName.OptionsColumn.ReadOnly = true;
            this.gcnName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "总数:{0}")});
            this.gcnName.Visible = true;
            this.gcnName.VisibleIndex = 1;
            this.gcnName.Width = 110;
            // 
            // gcnMobile
            // 
            this.gcnMobile.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnMobile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnMobile.Caption = "手机";
            this.gcnMobile.FieldName = "Mobile";
            this.gcnMobile.Name = "gcnMobile";
            this.gcnMobile.OptionsColumn.AllowEdit = false;
            this.gcnMobile.OptionsColumn.AllowFocus = false;
            this.gcnMobile.OptionsColumn.ReadOnly = true;
            this.gcnMobile.Visible = true;
            this.gcnMobile.VisibleIndex = 2;
            this.gcnMobile.Width = 130;
            // 
            // gcnSex
            // 
            this.gcnSex.AppearanceCell.Options.UseTextOptions = true;
            this.gcnSex.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnSex.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnSex.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnSex.Caption = "性别";
            this.gcnSex.FieldName = "Sex";
            this.gcnSex.Name = "gcnSex";
            this.gcnSex.OptionsColumn.AllowEdit = false;
            this.gcnSex.OptionsColumn.AllowFocus = false;
            this.gcnSex.OptionsColumn.ReadOnly = true;
            // 
            // gcnPhone
            // 
            this.gcnPhone.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnPhone.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnPhone.Caption = "电话";
            this.gcnPhone.FieldName = "Phone";
            this.gcnPhone.Name = "gcnPhone";
            this.gcnPhone.OptionsColumn.AllowEdit = false;
            this.gcnPhone.OptionsColumn.AllowFocus = false;
            this.gcnPhone.OptionsColumn.ReadOnly = true;
            this.gcnPhone.Visible = true;
            this.gcnPhone.VisibleIndex = 3;
            this.gcnPhone.Width = 90;
            // 
            // gcnFax
            // 
            this.gcnFax.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnFax.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnFax.Caption = "传真";
            this.gcnFax.FieldName = "Fax";
            this.gcnFax.Name = "gcnFax";
            this.gcnFax.OptionsColumn.AllowEdit = false;
            this.gcnFax.OptionsColumn.AllowFocus = false;
            this.gcnFax.OptionsColumn.ReadOnly = true;
            this.gcnFax.Visible = true;
            this.gcnFax.VisibleIndex = 4;
            this.gcnFax.Width = 90;
            // 
            // gcnCorpName
            // 
            this.gcnCorpName.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnCorpName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnCorpName.Caption = "公司名称";
            this.gcnCorpName.FieldName = "CorpName";
            this.gcnCorpName.Name = "gcnCorpName";
            this.gcnCorpName.OptionsColumn.AllowEdit = false;
            this.gcnCorpName.OptionsColumn.AllowFocus = false;
            this.gcnCorpName.OptionsColumn.ReadOnly = true;
            this.gcnCorpName.Visible = true;
            this.gcnCorpName.VisibleIndex = 5;
            this.gcnCorpName.Width = 150;
            // 
            // gcnRemark
            // 
            this.gcnRemark.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnRemark.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnRemark.Caption = "备注";
            this.gcnRemark.FieldName = "Remark";
            this.gcnRemark.Name = "gcnRemark";
            this.gcnRemark.OptionsColumn.AllowEdit = false;
            this.gcnRemark.OptionsColumn.AllowFocus = false;
            this.gcnRemark.OptionsColumn.ReadOnly = true;
            this.gcnRemark.Visible = true;
            this.gcnRemark.VisibleIndex = 6;
            this.gcnRemark.Width = 200;
            // 
            // gcnSelectFlag
            // 
            this.gcnSelectFlag.AppearanceCell.Options.UseTextOptions = true;
            this.gcnSelectFlag.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnSelectFlag.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnSelectFlag.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnSelectFlag.Caption = "选择";
            this.gcnSelectFlag.ColumnEdit = this.rechkSelectFlag;
            this.gcnSelectFlag.FieldName = "SelectFlag";
            this.gcnSelectFlag.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gcnSelectFlag.Name = "gcnSelectFlag";
            this.gcnSelectFlag.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcnSelectFlag.Visible = true;
            this.gcnSelectFlag.VisibleIndex = 0;
            this.gcnSelectFlag.Width = 60;
            // 
            // rechkSelectFlag
            // 
            this.rechkSelectFlag.AutoHeight = false;
            this.rechkSelectFlag.Name = "rechkSelectFlag";
            this.rechkSelectFlag.ValueChecked = "1";
            this.rechkSelectFlag.ValueUnchecked = "0";
            // 
            // FrmSelectCustomer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 562);
            this.Name = "FrmSelectCustomer";
            this.Text = "从客户中导入手机号码";
            this.Load += new System.EventHandler(this.FrmSelectCustomer_Load);
            this.spnlQuery.ResumeLayout(false);
            this.spnlQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQuery)).EndInit();
            this.pnlQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQueryValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueryCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcnlQueryBody)).EndInit();
            this.spcnlQueryBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rechkSelectFlag)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// gridView1 groups on its single sorted column TypeCode (GroupCount 1), expands all groups
        /// and counts Name per group and in the footer.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcnTypeCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcnName;
        private DevExpress.XtraGrid.Columns.GridColumn gcnMobile;
        private DevExpress.XtraGrid.Columns.GridColumn gcnSex;
        private DevExpress.XtraGrid.Columns.GridColumn gcnPhone;
        private DevExpress.XtraGrid.Columns.GridColumn gcnFax;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCorpName;
        private DevExpress.XtraGrid.Columns.GridColumn gcnRemark;
        /// <summary>
        /// The only column without AllowEdit false, so it is the one cell the user can change. It
        /// is fixed to the left edge so it stays visible while scrolling.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gcnSelectFlag;
        /// <summary>
        /// Maps checked to "1" and unchecked to "0", so ticks stay in the same strings that
        /// QueryData, the click handlers and the yellow row style use.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rechkSelectFlag;
    }
}
