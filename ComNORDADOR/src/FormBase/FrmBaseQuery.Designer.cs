namespace Com.NORDADOR.FormBase
{
    partial class FrmBaseQuery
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaseQuery));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.barBaseQuery = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.blbtnAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnEdit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnDel = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnSelected = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnLook = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnAudit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUnaudit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnReject = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnFinished = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnPrint = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnExport = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine4 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine5 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine6 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine7 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine8 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine9 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnUxDefine10 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnClose = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.spnlQuery = new DevExpress.XtraEditors.XtraScrollableControl();
            this.uclDevDateBtnListQuickSelect = new Com.NORDADOR.Ucl.UclDevDateBtnList();
            this.dteEndTime = new DevExpress.XtraEditors.DateEdit();
            this.dteStartTime = new DevExpress.XtraEditors.DateEdit();
            this.txtQueryValue = new DevExpress.XtraEditors.TextEdit();
            this.cboQueryCondition = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblQueryCondition = new DevExpress.XtraEditors.LabelControl();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.lblQueryDateTo = new DevExpress.XtraEditors.LabelControl();
            this.lblQueryDate = new DevExpress.XtraEditors.LabelControl();
            this.pnlQuery = new DevExpress.XtraEditors.PanelControl();
            this.spcnlQueryBody = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barBaseQuery)).BeginInit();
            this.spnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQueryValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueryCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQuery)).BeginInit();
            this.pnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcnlQueryBody)).BeginInit();
            this.spcnlQueryBody.SuspendLayout();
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
            // 
            // barBaseQuery
            // 
            this.barBaseQuery.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barBaseQuery.DockControls.Add(this.barDockControlTop);
            this.barBaseQuery.DockControls.Add(this.barDockControlBottom);
            this.barBaseQuery.DockControls.Add(this.barDockControlLeft);
            this.barBaseQuery.DockControls.Add(this.barDockControlRight);
            this.barBaseQuery.Form = this;
            this.barBaseQuery.Images = this.imgIcons;
            this.barBaseQuery.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.blbtnAdd,
            this.blbtnEdit,
            this.blbtnDel,
            this.blbtnAudit,
            this.blbtnUnaudit,
            this.blbtnReject,
            this.blbtnFinished,
            this.blbtnPrint,
            this.blbtnExport,
            this.blbtnRefresh,
            this.blbtnSelected,
            this.blbtnClose,
            this.blbtnLook,
            this.blbtnUxDefine1,
            this.blbtnUxDefine2,
            this.blbtnUxDefine3,
            this.blbtnUxDefine4,
            this.blbtnUxDefine5,
            this.blbtnUxDefine6,
            this.blbtnUxDefine7,
            this.blbtnUxDefine8,
            this.blbtnUxDefine9,
            this.blbtnUxDefine10});
            this.barBaseQuery.LargeImages = this.imgIcons;
            this.barBaseQuery.MainMenu = this.bar2;
            this.barBaseQuery.MaxItemId = 30;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnDel),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnLook),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnAudit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUnaudit),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnReject),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnFinished),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine2),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine3),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine4),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine5),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine7),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine8),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine9),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnUxDefine10),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnClose, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // blbtnAdd
            // 
            this.blbtnAdd.Caption = " 新增(&N) ";
            this.blbtnAdd.Id = 4;
            this.blbtnAdd.LargeImageIndex = 0;
            this.blbtnAdd.Name = "blbtnAdd";
            this.blbtnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnAdd_ItemClick);
            // 
            // blbtnEdit
            // 
            this.blbtnEdit.Caption = " 修改(&M) ";
            this.blbtnEdit.Id = 3;
            this.blbtnEdit.LargeImageIndex = 2;
            this.blbtnEdit.Name = "blbtnEdit";
            this.blbtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnEdit_ItemClick);
            // 
            // blbtnDel
            // 
            this.blbtnDel.Caption = " 删除(&D) ";
            this.blbtnDel.Id = 5;
            this.blbtnDel.LargeImageIndex = 1;
            this.blbtnDel.Name = "blbtnDel";
            this.blbtnDel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnDel_ItemClick);
            // 
            // blbtnSelected
            // 
            this.blbtnSelected.Caption = " 选择(&S) ";
            this.blbtnSelected.Id = 17;
            this.blbtnSelected.LargeImageIndex = 14;
            this.blbtnSelected.Name = "blbtnSelected";
            this.blbtnSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnSelected_ItemClick);
            // 
            // blbtnLook
            // 
            this.blbtnLook.Caption = " 查看(&L) ";
            this.blbtnLook.Id = 19;
            this.blbtnLook.LargeImageIndex = 4;
            this.blbtnLook.Name = "blbtnLook";
            this.blbtnLook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnLook_ItemClick);
            // 
            // blbtnAudit
            // 
            this.blbtnAudit.Caption = " 审核(&Y) ";
            this.blbtnAudit.Id = 6;
            this.blbtnAudit.LargeImageIndex = 9;
            this.blbtnAudit.Name = "blbtnAudit";
            this.blbtnAudit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnAudit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnAudit_ItemClick);
            // 
            // blbtnUnaudit
            // 
            this.blbtnUnaudit.Caption = " 反审(&U) ";
            this.blbtnUnaudit.Id = 7;
            this.blbtnUnaudit.LargeImageIndex = 10;
            this.blbtnUnaudit.Name = "blbtnUnaudit";
            this.blbtnUnaudit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnUnaudit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnUnaudit_ItemClick);
            // 
            // blbtnReject
            // 
            this.blbtnReject.Caption = " 驳回(&O) ";
            this.blbtnReject.Id = 8;
            this.blbtnReject.LargeImageIndex = 11;
            this.blbtnReject.Name = "blbtnReject";
            this.blbtnReject.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnReject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnReject_ItemClick);
            // 
            // blbtnFinished
            // 
            this.blbtnFinished.Caption = " 强制完成(&Q) ";
            this.blbtnFinished.Id = 9;
            this.blbtnFinished.LargeImageIndex = 9;
            this.blbtnFinished.Name = "blbtnFinished";
            this.blbtnFinished.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnFinished.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnFinished_ItemClick);
            // 
            // blbtnPrint
            // 
            this.blbtnPrint.Caption = " 打印(&P) ";
            this.blbtnPrint.Id = 10;
            this.blbtnPrint.LargeImageIndex = 6;
            this.blbtnPrint.Name = "blbtnPrint";
            this.blbtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnPrint_ItemClick);
            // 
            // blbtnExport
            // 
            this.blbtnExport.Caption = " 导出(&E) ";
            this.blbtnExport.Id = 11;
            this.blbtnExport.LargeImageIndex = 3;
            this.blbtnExport.Name = "blbtnExport";
            this.blbtnExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.blbtnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnExport_ItemClick);
            // 
            // blbtnRefresh
            // 
            this.blbtnRefresh.Caption = " 刷新(&R) ";
            this.blbtnRefresh.Id = 13;
            this.blbtnRefresh.LargeImageIndex = 7;
            this.blbtnRefresh.Name = "blbtnRefresh";
            this.blbtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnRefresh_ItemClick);
            // 
            // blbtnUxDefine1
            // 
            this.blbtnUxDefine1.Caption = " 自定义1 ";
            this.blbtnUxDefine1.Id = 20;
            this.blbtnUxDefine1.LargeImageIndex = 2;
            this.blbtnUxDefine1.Name = "blbtnUxDefine1";
            this.blbtnUxDefine1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine2
            // 
            this.blbtnUxDefine2.Caption = " 自定义2 ";
            this.blbtnUxDefine2.Id = 21;
            this.blbtnUxDefine2.LargeImageIndex = 2;
            this.blbtnUxDefine2.Name = "blbtnUxDefine2";
            this.blbtnUxDefine2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine3
            // 
            this.blbtnUxDefine3.Caption = " 自定义3 ";
            this.blbtnUxDefine3.Id = 22;
            this.blbtnUxDefine3.LargeImageIndex = 2;
            this.blbtnUxDefine3.Name = "blbtnUxDefine3";
            this.blbtnUxDefine3.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine4
            // 
            this.blbtnUxDefine4.Caption = " 自定义4 ";
            this.blbtnUxDefine4.Id = 23;
            this.blbtnUxDefine4.LargeImageIndex = 2;
            this.blbtnUxDefine4.Name = "blbtnUxDefine4";
            this.blbtnUxDefine4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine5
            // 
            this.blbtnUxDefine5.Caption = " 自定义5 ";
            this.blbtnUxDefine5.Id = 24;
            this.blbtnUxDefine5.LargeImageIndex = 2;
            this.blbtnUxDefine5.Name = "blbtnUxDefine5";
            this.blbtnUxDefine5.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine6
            // 
            this.blbtnUxDefine6.Caption = " 自定义6 ";
            this.blbtnUxDefine6.Id = 25;
            this.blbtnUxDefine6.LargeImageIndex = 2;
            this.blbtnUxDefine6.Name = "blbtnUxDefine6";
            this.blbtnUxDefine6.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine7
            // 
            this.blbtnUxDefine7.Caption = " 自定义7 ";
            this.blbtnUxDefine7.Id = 26;
            this.blbtnUxDefine7.LargeImageIndex = 2;
            this.blbtnUxDefine7.Name = "blbtnUxDefine7";
            this.blbtnUxDefine7.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine8
            // 
            this.blbtnUxDefine8.Caption = " 自定义8 ";
            this.blbtnUxDefine8.Id = 27;
            this.blbtnUxDefine8.LargeImageIndex = 2;
            this.blbtnUxDefine8.Name = "blbtnUxDefine8";
            this.blbtnUxDefine8.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine9
            // 
            this.blbtnUxDefine9.Caption = " 自定义9 ";
            this.blbtnUxDefine9.Id = 28;
            this.blbtnUxDefine9.LargeImageIndex = 2;
            this.blbtnUxDefine9.Name = "blbtnUxDefine9";
            this.blbtnUxDefine9.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnUxDefine10
            // 
            this.blbtnUxDefine10.Caption = " 自定义10 ";
            this.blbtnUxDefine10.Id = 29;
            this.blbtnUxDefine10.LargeImageIndex = 2;
            this.blbtnUxDefine10.Name = "blbtnUxDefine10";
            this.blbtnUxDefine10.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // blbtnClose
            // 
            this.blbtnClose.Caption = " 关闭(&C) ";
            this.blbtnClose.Id = 18;
            this.blbtnClose.LargeImageIndex = 32;
            this.blbtnClose.Name = "blbtnClose";
            this.blbtnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.blbtnClose_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(984, 95);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 562);
            this.barDockControlBottom.Size = new System.Drawing.Size(984, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 95);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 467);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(984, 95);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 467);
            // 
            // spnlQuery
            // 
            this.spnlQuery.Controls.Add(this.uclDevDateBtnListQuickSelect);
            this.spnlQuery.Controls.Add(this.txtQueryValue);
            this.spnlQuery.Controls.Add(this.cboQueryCondition);
            this.spnlQuery.Controls.Add(this.lblQueryCondition);
            this.spnlQuery.Controls.Add(this.btnQuery);
            this.spnlQuery.Controls.Add(this.dteEndTime);
            this.spnlQuery.Controls.Add(this.lblQueryDateTo);
            this.spnlQuery.Controls.Add(this.dteStartTime);
            this.spnlQuery.Controls.Add(this.lblQueryDate);
            this.spnlQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spnlQuery.Location = new System.Drawing.Point(2, 2);
            this.spnlQuery.Name = "spnlQuery";
            this.spnlQuery.Size = new System.Drawing.Size(980, 62);
            this.spnlQuery.TabIndex = 4;
            // 
            // uclDevDateBtnListQuickSelect
            // 
            this.uclDevDateBtnListQuickSelect.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uclDevDateBtnListQuickSelect.Appearance.Options.UseBackColor = true;
            this.uclDevDateBtnListQuickSelect.AutoScroll = true;
            this.uclDevDateBtnListQuickSelect.DateTimeFormat = "yyyy-MM-dd";
            this.uclDevDateBtnListQuickSelect.DteEndTime = this.dteEndTime;
            this.uclDevDateBtnListQuickSelect.DteStartTime = this.dteStartTime;
            this.uclDevDateBtnListQuickSelect.IsFront = true;
            this.uclDevDateBtnListQuickSelect.Location = new System.Drawing.Point(10, 5);
            this.uclDevDateBtnListQuickSelect.Name = "uclDevDateBtnListQuickSelect";
            this.uclDevDateBtnListQuickSelect.ParamDayTakingTime = "00:00:00-23:59:59";
            this.uclDevDateBtnListQuickSelect.Size = new System.Drawing.Size(502, 21);
            this.uclDevDateBtnListQuickSelect.SysCurrDateTime = new System.DateTime(2012, 7, 6, 10, 48, 28, 571);
            this.uclDevDateBtnListQuickSelect.TabIndex = 8;
            // 
            // dteEndTime
            // 
            this.dteEndTime.EditValue = null;
            this.dteEndTime.Location = new System.Drawing.Point(192, 32);
            this.dteEndTime.MenuManager = this.barBaseQuery;
            this.dteEndTime.Name = "dteEndTime";
            this.dteEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteEndTime.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dteEndTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEndTime.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dteEndTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEndTime.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dteEndTime.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteEndTime.Size = new System.Drawing.Size(100, 20);
            this.dteEndTime.TabIndex = 3;
            // 
            // dteStartTime
            // 
            this.dteStartTime.EditValue = null;
            this.dteStartTime.Location = new System.Drawing.Point(68, 32);
            this.dteStartTime.MenuManager = this.barBaseQuery;
            this.dteStartTime.Name = "dteStartTime";
            this.dteStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteStartTime.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dteStartTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStartTime.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dteStartTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStartTime.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dteStartTime.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteStartTime.Size = new System.Drawing.Size(100, 20);
            this.dteStartTime.TabIndex = 1;
            // 
            // txtQueryValue
            // 
            this.txtQueryValue.Location = new System.Drawing.Point(490, 32);
            this.txtQueryValue.MenuManager = this.barBaseQuery;
            this.txtQueryValue.Name = "txtQueryValue";
            this.txtQueryValue.Size = new System.Drawing.Size(100, 20);
            this.txtQueryValue.TabIndex = 7;
            this.txtQueryValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQueryValue_KeyDown);
            // 
            // cboQueryCondition
            // 
            this.cboQueryCondition.Location = new System.Drawing.Point(356, 32);
            this.cboQueryCondition.MenuManager = this.barBaseQuery;
            this.cboQueryCondition.Name = "cboQueryCondition";
            this.cboQueryCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "选择", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "清除", null, null, true)});
            this.cboQueryCondition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboQueryCondition.Size = new System.Drawing.Size(128, 20);
            this.cboQueryCondition.TabIndex = 6;
            this.cboQueryCondition.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboQueryCondition_ButtonClick);
            // 
            // lblQueryCondition
            // 
            this.lblQueryCondition.Location = new System.Drawing.Point(298, 35);
            this.lblQueryCondition.Name = "lblQueryCondition";
            this.lblQueryCondition.Size = new System.Drawing.Size(52, 14);
            this.lblQueryCondition.TabIndex = 5;
            this.lblQueryCondition.Text = "筛选条件:";
            // 
            // btnQuery
            // 
            this.btnQuery.ImageIndex = 4;
            this.btnQuery.ImageList = this.imgIcons;
            this.btnQuery.Location = new System.Drawing.Point(596, 30);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(65, 23);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查  询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblQueryDateTo
            // 
            this.lblQueryDateTo.Location = new System.Drawing.Point(174, 35);
            this.lblQueryDateTo.Name = "lblQueryDateTo";
            this.lblQueryDateTo.Size = new System.Drawing.Size(12, 14);
            this.lblQueryDateTo.TabIndex = 2;
            this.lblQueryDateTo.Text = "至";
            // 
            // lblQueryDate
            // 
            this.lblQueryDate.Location = new System.Drawing.Point(10, 35);
            this.lblQueryDate.Name = "lblQueryDate";
            this.lblQueryDate.Size = new System.Drawing.Size(52, 14);
            this.lblQueryDate.TabIndex = 0;
            this.lblQueryDate.Text = "制单日期:";
            // 
            // pnlQuery
            // 
            this.pnlQuery.Controls.Add(this.spnlQuery);
            this.pnlQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuery.Location = new System.Drawing.Point(0, 95);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Size = new System.Drawing.Size(984, 66);
            this.pnlQuery.TabIndex = 5;
            // 
            // spcnlQueryBody
            // 
            this.spcnlQueryBody.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.spcnlQueryBody.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcnlQueryBody.Location = new System.Drawing.Point(0, 161);
            this.spcnlQueryBody.Name = "spcnlQueryBody";
            // 
            // spcnlQueryBody.Panel1
            // 
            this.spcnlQueryBody.Panel1.Appearance.BackColor = System.Drawing.Color.White;
            this.spcnlQueryBody.Panel1.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.spcnlQueryBody.Panel1.Text = "所有区域及门店";
            // 
            // spcnlQueryBody.Panel2
            // 
            this.spcnlQueryBody.Panel2.Appearance.BackColor = System.Drawing.Color.White;
            this.spcnlQueryBody.Panel2.Appearance.Options.UseBackColor = true;
            this.spcnlQueryBody.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.spcnlQueryBody.Panel2.ShowCaption = true;
            this.spcnlQueryBody.Panel2.Text = "列表信息";
            this.spcnlQueryBody.Size = new System.Drawing.Size(984, 401);
            this.spcnlQueryBody.SplitterPosition = 200;
            this.spcnlQueryBody.TabIndex = 16;
            // 
            // FrmBaseQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.spcnlQueryBody);
            this.Controls.Add(this.pnlQuery);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(350, 350);
            this.Name = "FrmBaseQuery";
            this.ShowInTaskbar = false;
            this.Text = "查询窗体";
            this.Load += new System.EventHandler(this.FrmBaseQuery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barBaseQuery)).EndInit();
            this.spnlQuery.ResumeLayout(false);
            this.spnlQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQueryValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQueryCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQuery)).EndInit();
            this.pnlQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcnlQueryBody)).EndInit();
            this.spcnlQueryBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraBars.BarManager barBaseQuery;
        public DevExpress.XtraBars.Bar bar2;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnEdit;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnAdd;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnDel;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnAudit;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUnaudit;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnReject;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnFinished;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnPrint;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnExport;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnRefresh;
        public DevExpress.XtraEditors.XtraScrollableControl spnlQuery;
        public DevExpress.XtraEditors.PanelControl pnlQuery;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnSelected;
        public DevExpress.XtraEditors.DateEdit dteEndTime;
        public DevExpress.XtraEditors.LabelControl lblQueryDateTo;
        public DevExpress.XtraEditors.DateEdit dteStartTime;
        public DevExpress.XtraEditors.LabelControl lblQueryDate;
        public DevExpress.XtraEditors.SimpleButton btnQuery;
        public DevExpress.XtraEditors.LabelControl lblQueryCondition;
        public DevExpress.XtraEditors.TextEdit txtQueryValue;
        public DevExpress.XtraEditors.ComboBoxEdit cboQueryCondition;
        public DevExpress.XtraEditors.SplitContainerControl spcnlQueryBody;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnClose;
        public Com.NORDADOR.Ucl.UclDevDateBtnList uclDevDateBtnListQuickSelect;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnLook;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine1;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine2;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine3;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine4;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine5;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine6;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine7;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine8;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine9;
        public DevExpress.XtraBars.BarLargeButtonItem blbtnUxDefine10;

    }
}
