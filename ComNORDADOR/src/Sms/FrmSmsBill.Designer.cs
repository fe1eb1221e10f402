namespace Com.NORDADOR.Sms
{
    partial class FrmSmsBill
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer added a component that needs a container,
            // so the null check is required.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSmsBill));
            this.xtbcSmsBill = new DevExpress.XtraTab.XtraTabControl();
            this.xtbpSmsBill = new DevExpress.XtraTab.XtraTabPage();
            this.gclSmsBill = new DevExpress.XtraGrid.GridControl();
            this.gvSmsBill = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnCreateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnMobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnSmsContent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnSmsNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.uclPagingToolBarSmsBill = new Com.NORDADOR.Ucl.UclPagingToolBar();
            this.xtbpRechargeLog = new DevExpress.XtraTab.XtraTabPage();
            this.gclRechargeLog = new DevExpress.XtraGrid.GridControl();
            this.gvRechargeLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcnCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnCreateTime3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnNum3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnNumed3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcnRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnLookSmsNum = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.xtbcSmsBill)).BeginInit();
            this.xtbcSmsBill.SuspendLayout();
            this.xtbpSmsBill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gclSmsBill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSmsBill)).BeginInit();
            this.xtbpRechargeLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gclRechargeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRechargeLog)).BeginInit();
            this.SuspendLayout();
            // 
            // spnlQuery
            // 
            this.spnlQuery.Controls.Add(this.btnLookSmsNum);
            this.spnlQuery.Controls.SetChildIndex(this.lblQueryDate, 0);
            this.spnlQuery.Controls.SetChildIndex(this.dteStartTime, 0);
            this.spnlQuery.Controls.SetChildIndex(this.lblQueryDateTo, 0);
            this.spnlQuery.Controls.SetChildIndex(this.dteEndTime, 0);
            this.spnlQuery.Controls.SetChildIndex(this.btnQuery, 0);
            this.spnlQuery.Controls.SetChildIndex(this.lblQueryCondition, 0);
            this.spnlQuery.Controls.SetChildIndex(this.cboQueryCondition, 0);
            this.spnlQuery.Controls.SetChildIndex(this.txtQueryValue, 0);
            this.spnlQuery.Controls.SetChildIndex(this.uclDevDateBtnListQuickSelect, 0);
            this.spnlQuery.Controls.SetChildIndex(this.btnLookSmsNum, 0);
            // 
            // dteEndTime
            // 
            this.dteEndTime.EditValue = new System.DateTime(2012, 7, 21, 15, 52, 26, 796);
            this.dteEndTime.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.dteEndTime.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.dteEndTime.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dteEndTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEndTime.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dteEndTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEndTime.Properties.Mask.EditMask = "yyyy-MM-dd";
            // 
            // dteStartTime
            // 
            this.dteStartTime.EditValue = new System.DateTime(2012, 7, 15, 15, 52, 26, 792);
            this.dteStartTime.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.dteStartTime.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.dteStartTime.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dteStartTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStartTime.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dteStartTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStartTime.Properties.Mask.EditMask = "yyyy-MM-dd";
            // 
            // lblQueryDate
            // 
            this.lblQueryDate.Text = "发生日期:";
            // 
            // txtQueryValue
            // 
            this.txtQueryValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtQueryValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            // 
            // cboQueryCondition
            // 
            this.cboQueryCondition.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.cboQueryCondition.Properties.AppearanceFocused.Options.UseBackColor = true;
            // 
            // spcnlQueryBody
            // 
            this.spcnlQueryBody.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.spcnlQueryBody.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Panel1.Appearance.BackColor = System.Drawing.Color.White;
            this.spcnlQueryBody.Panel1.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Panel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.spcnlQueryBody.Panel2.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Panel2.Controls.Add(this.xtbcSmsBill);
            this.spcnlQueryBody.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            // 
            // uclDevDateBtnListQuickSelect
            // 
            this.uclDevDateBtnListQuickSelect.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uclDevDateBtnListQuickSelect.Appearance.Options.UseBackColor = true;
            this.uclDevDateBtnListQuickSelect.SysCurrDateTime = new System.DateTime(2012, 7, 21, 15, 52, 26, 798);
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
            // xtbcSmsBill
            // 
            this.xtbcSmsBill.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtbcSmsBill.Appearance.Options.UseBackColor = true;
            this.xtbcSmsBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtbcSmsBill.Location = new System.Drawing.Point(0, 0);
            this.xtbcSmsBill.Name = "xtbcSmsBill";
            this.xtbcSmsBill.SelectedTabPage = this.xtbpSmsBill;
            this.xtbcSmsBill.Size = new System.Drawing.Size(980, 377);
            this.xtbcSmsBill.TabIndex = 0;
            this.xtbcSmsBill.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtbpSmsBill,
            this.xtbpRechargeLog});
            this.xtbcSmsBill.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtbcSmsBill_SelectedPageChanged);
            // 
            // xtbpSmsBill
            // 
            this.xtbpSmsBill.Controls.Add(this.gclSmsBill);
            this.xtbpSmsBill.Controls.Add(this.uclPagingToolBarSmsBill);
            this.xtbpSmsBill.Name = "xtbpSmsBill";
            this.xtbpSmsBill.Size = new System.Drawing.Size(974, 348);
            this.xtbpSmsBill.Text = "短信帐单";
            // 
            // gclSmsBill
            // 
            this.gclSmsBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gclSmsBill.Location = new System.Drawing.Point(0, 0);
            this.gclSmsBill.MainView = this.gvSmsBill;
            this.gclSmsBill.MenuManager = this.barBaseQuery;
            this.gclSmsBill.Name = "gclSmsBill";
            this.gclSmsBill.Size = new System.Drawing.Size(974, 322);
            this.gclSmsBill.TabIndex = 0;
            this.gclSmsBill.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSmsBill});
            // 
            // gvSmsBill
            // 
            this.gvSmsBill.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcnCode,
            this.gcnCreateTime,
            this.gcnMobile,
            this.gcnSmsContent,
            this.gcnSmsNum,
            this.gcnRemark});
            this.gvSmsBill.GridControl = this.gclSmsBill;
            this.gvSmsBill.Name = "gvSmsBill";
            this.gvSmsBill.OptionsView.ColumnAutoWidth = false;
            this.gvSmsBill.OptionsView.ShowFooter = true;
            this.gvSmsBill.OptionsView.ShowGroupPanel = false;
            // 
            // gcnCode
            // 
            this.gcnCode.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnCode.Caption = "编码主键";
            this.gcnCode.FieldName = "Code";
            this.gcnCode.Name = "gcnCode";
            this.gcnCode.OptionsColumn.AllowEdit = false;
            this.gcnCode.OptionsColumn.AllowFocus = false;
            this.gcnCode.OptionsColumn.ReadOnly = true;
            // 
            // gcnCreateTime
            // 
            this.gcnCreateTime.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnCreateTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnCreateTime.Caption = "发送时间";
            this.gcnCreateTime.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.gcnCreateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcnCreateTime.FieldName = "CreateTime";
            this.gcnCreateTime.Name = "gcnCreateTime";
            this.gcnCreateTime.OptionsColumn.AllowEdit = false;
            this.gcnCreateTime.OptionsColumn.AllowFocus = false;
            this.gcnCreateTime.OptionsColumn.ReadOnly = true;
            this.gcnCreateTime.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "CreateTime", "合计：")});
            this.gcnCreateTime.Visible = true;
            this.gcnCreateTime.VisibleIndex = 0;
            this.gcnCreateTime.Width = 130;
            // 
            // gcnMobile
            // 
            this.gcnMobile.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnMobile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnMobile.Caption = "手机";
            this.gcnMobile.FieldName = "Mobile";
            this.gcnMobile.Name = "gcnMobile";
            this.gcnMobile.OptionsColumn.ReadOnly = true;
            this.gcnMobile.Visible = true;
            this.gcnMobile.VisibleIndex = 1;
            this.gcnMobile.Width = 110;
            // 
            // gcnSmsContent
            // 
            this.gcnSmsContent.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnSmsContent.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnSmsContent.Caption = "短信内容";
            this.gcnSmsContent.FieldName = "SmsContent";
            this.gcnSmsContent.Name = "gcnSmsContent";
            this.gcnSmsContent.OptionsColumn.ReadOnly = true;
            this.gcnSmsContent.Visible = true;
            this.gcnSmsContent.VisibleIndex = 3;
            this.gcnSmsContent.Width = 400;
            // 
            // gcnSmsNum
            // 
            this.gcnSmsNum.AppearanceCell.Options.UseTextOptions = true;
            this.gcnSmsNum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcnSmsNum.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnSmsNum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnSmsNum.Caption = "数量";
            this.gcnSmsNum.FieldName = "SmsNum";
            this.gcnSmsNum.Name = "gcnSmsNum";
            this.gcnSmsNum.OptionsColumn.AllowEdit = false;
            this.gcnSmsNum.OptionsColumn.AllowFocus = false;
            this.gcnSmsNum.OptionsColumn.ReadOnly = true;
            this.gcnSmsNum.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SmsNum", "{0}")});
            this.gcnSmsNum.Visible = true;
            this.gcnSmsNum.VisibleIndex = 2;
            this.gcnSmsNum.Width = 60;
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
            this.gcnRemark.VisibleIndex = 4;
            this.gcnRemark.Width = 200;
            // 
            // uclPagingToolBarSmsBill
            // 
            this.uclPagingToolBarSmsBill.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uclPagingToolBarSmsBill.Appearance.Options.UseBackColor = true;
            this.uclPagingToolBarSmsBill.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uclPagingToolBarSmsBill.Location = new System.Drawing.Point(0, 322);
            this.uclPagingToolBarSmsBill.Name = "uclPagingToolBarSmsBill";
            this.uclPagingToolBarSmsBill.PageCount = 1;
            this.uclPagingToolBarSmsBill.PageIndex = 1;
            this.uclPagingToolBarSmsBill.PageSize = 20;
            this.uclPagingToolBarSmsBill.RecordCount = 0;
            this.uclPagingToolBarSmsBill.Size = new System.Drawing.Size(974, 26);
            this.uclPagingToolBarSmsBill.StartRecordIndex = 0;
            this.uclPagingToolBarSmsBill.TabIndex = 1;
            // 
            // xtbpRechargeLog
            // 
            this.xtbpRechargeLog.Controls.Add(this.gclRechargeLog);
            this.xtbpRechargeLog.Name = "xtbpRechargeLog";
            this.xtbpRechargeLog.Size = new System.Drawing.Size(974, 348);
            this.xtbpRechargeLog.Text = "短信充值记录";
            // 
            // gclRechargeLog
            // 
            this.gclRechargeLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gclRechargeLog.Location = new System.Drawing.Point(0, 0);
            this.gclRechargeLog.MainView = this.gvRechargeLog;
            this.gclRechargeLog.MenuManager = this.barBaseQuery;
            this.gclRechargeLog.Name = "gclRechargeLog";
            this.gclRechargeLog.Size = new System.Drawing.Size(974, 348);
            this.gclRechargeLog.TabIndex = 0;
            this.gclRechargeLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRechargeLog});
            // 
            // gvRechargeLog
            // 
            this.gvRechargeLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcnCode3,
            this.gcnCreateTime3,
            this.gcnNum3,
            this.gcnNumed3,
            this.gcnRemark3});
            this.gvRechargeLog.GridControl = this.gclRechargeLog;
            this.gvRechargeLog.Name = "gvRechargeLog";
            this.gvRechargeLog.OptionsView.ColumnAutoWidth = false;
            this.gvRechargeLog.OptionsView.ShowFooter = true;
            this.gvRechargeLog.OptionsView.ShowGroupPanel = false;
            // 
            // gcnCode3
            // 
            this.gcnCode3.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnCode3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnCode3.Caption = "编码主键";
            this.gcnCode3.FieldName = "Code";
            this.gcnCode3.Name = "gcnCode3";
            this.gcnCode3.OptionsColumn.AllowEdit = false;
            this.gcnCode3.OptionsColumn.AllowFocus = false;
            this.gcnCode3.OptionsColumn.ReadOnly = true;
            // 
            // gcnCreateTime3
            // 
            this.gcnCreateTime3.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnCreateTime3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnCreateTime3.Caption = "发生时间";
            this.gcnCreateTime3.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.gcnCreateTime3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcnCreateTime3.FieldName = "CreateTime";
            this.gcnCreateTime3.Name = "gcnCreateTime3";
            this.gcnCreateTime3.OptionsColumn.AllowEdit = false;
            this.gcnCreateTime3.OptionsColumn.AllowFocus = false;
            this.gcnCreateTime3.OptionsColumn.ReadOnly = true;
            this.gcnCreateTime3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "CreateTime", "合计：")});
            this.gcnCreateTime3.Visible = true;
            this.gcnCreateTime3.VisibleIndex = 0;
            this.gcnCreateTime3.Width = 130;
            // 
            // gcnNum3
            // 
            this.gcnNum3.AppearanceCell.Options.UseTextOptions = true;
            this.gcnNum3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcnNum3.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnNum3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnNum3.Caption = "充值数量";
            this.gcnNum3.FieldName = "Num";
            this.gcnNum3.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gcnNum3.Name = "gcnNum3";
            this.gcnNum3.OptionsColumn.AllowEdit = false;
            this.gcnNum3.OptionsColumn.AllowFocus = false;
            this.gcnNum3.OptionsColumn.ReadOnly = true;
            this.gcnNum3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Num", "{0}")});
            this.gcnNum3.Visible = true;
            this.gcnNum3.VisibleIndex = 1;
            this.gcnNum3.Width = 130;
            // 
            // gcnNumed3
            // 
            this.gcnNumed3.AppearanceCell.Options.UseTextOptions = true;
            this.gcnNumed3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcnNumed3.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnNumed3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnNumed3.Caption = "充值后数量";
            this.gcnNumed3.FieldName = "Numed";
            this.gcnNumed3.Name = "gcnNumed3";
            this.gcnNumed3.OptionsColumn.AllowEdit = false;
            this.gcnNumed3.OptionsColumn.AllowFocus = false;
            this.gcnNumed3.OptionsColumn.ReadOnly = true;
            this.gcnNumed3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Numed", "{0}")});
            this.gcnNumed3.Visible = true;
            this.gcnNumed3.VisibleIndex = 2;
            this.gcnNumed3.Width = 130;
            // 
            // gcnRemark3
            // 
            this.gcnRemark3.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnRemark3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnRemark3.Caption = "备注";
            this.gcnRemark3.FieldName = "Remark";
            this.gcnRemark3.Name = "gcnRemark3";
            this.gcnRemark3.OptionsColumn.AllowEdit = false;
            this.gcnRemark3.OptionsColumn.AllowFocus = false;
            this.gcnRemark3.OptionsColumn.ReadOnly = true;
            this.gcnRemark3.Visible = true;
            this.gcnRemark3.VisibleIndex = 3;
            this.gcnRemark3.Width = 200;
            // 
            // btnLookSmsNum
            // 
            this.btnLookSmsNum.ImageIndex = 4;
            this.btnLookSmsNum.ImageList = this.imgIcons;
            this.btnLookSmsNum.Location = new System.Drawing.Point(667, 30);
            this.btnLookSmsNum.Name = "btnLookSmsNum";
            this.btnLookSmsNum.Size = new System.Drawing.Size(105, 23);
            this.btnLookSmsNum.TabIndex = 23;
            this.btnLookSmsNum.Text = "查看短信数量";
            this.btnLookSmsNum.ToolTip = "查看剩余短信数量";
            // 
            // FrmSmsBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Name = "FrmSmsBill";
            this.Text = "短信帐单";
            this.Load += new System.EventHandler(this.FrmSmsBill_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.xtbcSmsBill)).EndInit();
            this.xtbcSmsBill.ResumeLayout(false);
            this.xtbpSmsBill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gclSmsBill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSmsBill)).EndInit();
            this.xtbpRechargeLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gclRechargeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRechargeLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Tab order matters: the bill page is index 0 and the recharge page is index 1, and both
        /// switch statements in FrmSmsBill rely on that order.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtbcSmsBill;
        private DevExpress.XtraTab.XtraTabPage xtbpSmsBill;
        private DevExpress.XtraTab.XtraTabPage xtbpRechargeLog;
        private DevExpress.XtraGrid.GridControl gclSmsBill;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSmsBill;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCreateTime;
        private DevExpress.XtraGrid.Columns.GridColumn gcnMobile;
        private DevExpress.XtraGrid.Columns.GridColumn gcnSmsContent;
        private DevExpress.XtraGrid.Columns.GridColumn gcnSmsNum;
        private DevExpress.XtraGrid.Columns.GridColumn gcnRemark;
        private DevExpress.XtraGrid.GridControl gclRechargeLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRechargeLog;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCode3;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCreateTime3;
        private DevExpress.XtraGrid.Columns.GridColumn gcnNum3;
        private DevExpress.XtraGrid.Columns.GridColumn gcnNumed3;
        private DevExpress.XtraGrid.Columns.GridColumn gcnRemark3;
        /// <summary>
        /// PageSize is set to 20 here, and QuerySmsBill reads it for every page fetch.
        /// </summary>
        private Com.NORDADOR.Ucl.UclPagingToolBar uclPagingToolBarSmsBill;
        private DevExpress.XtraEditors.SimpleButton btnLookSmsNum;
    }
}
