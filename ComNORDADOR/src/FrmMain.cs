/*
 * Main window of an SMS client. It shows the signed-in user in a header, lists that user's
 * customers in a searchable grid grouped by customer type, and opens forms to add, edit, bill or
 * message customers, or deletes a customer directly. InitializeComponent builds the controls, Load
 * attaches most handlers through InitEvent, and Shown fills the header from Cache.User before
 * QueryData loads the customer table and binds its DefaultView. The search box turns its text into
 * a RowFilter on that view. The one-second timer advances Cache.User.CreateTime and copies
 * Cache.User.SmsNum into the balance label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

using Com.EVMEFEN.Entity;

using Com.NORDADOR.Global;
using Com.NORDADOR.Business;
using Com.NORDADOR.FormBase;
using Com.NORDADOR.Customer;
using Com.NORDADOR.Sms;
using Com.NORDADOR.User;

namespace Com.NORDADOR
{
    /// <summary>
    /// Derives from FrmBase. The members imgIcons, WdfMask and GetGridControlRelue are used here
    /// but not declared in this class, so they are inherited.
    /// </summary>
    public class FrmMain : FrmBase
    {
        #region 设计器生成的代码

        /// <summary>
        /// The container in components holds barManager1 and timer1, because both were created with
        /// it. Disposing it therefore also disposes the timer, and the timer stops ticking.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form's Controls are added with gridControl1 first and the dock controls last. Docked
        /// controls are laid out in reverse order, so the bars and the two Top panels take their
        /// space first and the grid fills what is left. Each LargeImageIndex on the toolbar buttons
        /// is a position in imgIcons, so reordering the SetKeyName list changes the icons. The
        /// button order in rebteOption (send, edit, delete) and in bteQuery (search, clear) is the
        /// same order the Index checks in the click handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblUpdatePassword = new DevExpress.XtraEditors.LabelControl();
            this.lblSmsNum = new DevExpress.XtraEditors.LabelControl();
            this.lblLogonTime = new DevExpress.XtraEditors.LabelControl();
            this.lblLogonName = new DevExpress.XtraEditors.LabelControl();
            this.picHeader = new DevExpress.XtraEditors.PictureEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.blbtnAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnSendSms = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnSmsBill = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.blbtnExit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.bteQuery = new DevExpress.XtraEditors.ButtonEdit();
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
            this.gcnOption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rebteOption = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bteQuery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rebteOption)).BeginInit();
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
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.ContentImage = ((System.Drawing.Image)(resources.GetObject("panelControl1.ContentImage")));
            this.panelControl1.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.panelControl1.Controls.Add(this.lblUpdatePassword);
            this.panelControl1.Controls.Add(this.lblSmsNum);
            this.panelControl1.Controls.Add(this.lblLogonTime);
            this.panelControl1.Controls.Add(this.lblLogonName);
            this.panelControl1.Controls.Add(this.picHeader);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(384, 82);
            this.panelControl1.TabIndex = 0;
            // 
            // lblUpdatePassword
            // 
            this.lblUpdatePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpdatePassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblUpdatePassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpdatePassword.Location = new System.Drawing.Point(324, 58);
            this.lblUpdatePassword.Name = "lblUpdatePassword";
            this.lblUpdatePassword.Size = new System.Drawing.Size(48, 14);
            this.lblUpdatePassword.TabIndex = 4;
            this.lblUpdatePassword.Text = "修改密码";
            this.lblUpdatePassword.ToolTip = "点击此处，修改当前用户密码";
            // 
            // lblSmsNum
            // 
            this.lblSmsNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSmsNum.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblSmsNum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSmsNum.Location = new System.Drawing.Point(269, 9);
            this.lblSmsNum.Name = "lblSmsNum";
            this.lblSmsNum.Size = new System.Drawing.Size(75, 14);
            this.lblSmsNum.TabIndex = 3;
            this.lblSmsNum.Text = "剩余短信 0 条";
            this.lblSmsNum.ToolTip = "点击此处，修改当前用户信息";
            // 
            // lblLogonTime
            // 
            this.lblLogonTime.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblLogonTime.Location = new System.Drawing.Point(95, 58);
            this.lblLogonTime.Name = "lblLogonTime";
            this.lblLogonTime.Size = new System.Drawing.Size(118, 14);
            this.lblLogonTime.TabIndex = 2;
            this.lblLogonTime.Text = "2013-09-17 12:49:00";
            // 
            // lblLogonName
            // 
            this.lblLogonName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblLogonName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogonName.Location = new System.Drawing.Point(95, 38);
            this.lblLogonName.Name = "lblLogonName";
            this.lblLogonName.Size = new System.Drawing.Size(72, 14);
            this.lblLogonName.TabIndex = 1;
            this.lblLogonName.Text = "管理员[user01]";
            this.lblLogonName.ToolTip = "点击此处，修改当前用户信息";
            // 
            // picHeader
            // 
            this.picHeader.EditValue = ((object)(resources.GetObject("picHeader.EditValue")));
            this.picHeader.Location = new System.Drawing.Point(9, 9);
            this.picHeader.MenuManager = this.barManager1;
            this.picHeader.Name = "picHeader";
            this.picHeader.Properties.AllowFocused = false;
            this.picHeader.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picHeader.Properties.Appearance.Options.UseBackColor = true;
            this.picHeader.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picHeader.Size = new System.Drawing.Size(64, 64);
            this.picHeader.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.blbtnAdd,
            this.blbtnSendSms,
            this.blbtnExit,
            this.blbtnRefresh,
            this.blbtnSmsBill});
            this.barManager1.LargeImages = this.imgIcons;
            this.barManager1.MaxItemId = 7;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnSendSms, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnSmsBill),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.blbtnExit, true)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // blbtnAdd
            // 
            this.blbtnAdd.Caption = " 添加(&A) ";
            this.blbtnAdd.Id = 0;
            this.blbtnAdd.LargeImageIndex = 0;
            this.blbtnAdd.Name = "blbtnAdd";
            toolTipItem1.Text = "添加新客户信息";
            superToolTip1.Items.Add(toolTipItem1);
            this.blbtnAdd.SuperTip = superToolTip1;
            // 
            // blbtnSendSms
            // 
            this.blbtnSendSms.Caption = " 短信群发(&B) ";
            this.blbtnSendSms.Id = 1;
            this.blbtnSendSms.LargeImageIndex = 47;
            this.blbtnSendSms.Name = "blbtnSendSms";
            toolTipItem2.Text = "短信群发";
            superToolTip2.Items.Add(toolTipItem2);
            this.blbtnSendSms.SuperTip = superToolTip2;
            // 
            // blbtnSmsBill
            // 
            this.blbtnSmsBill.Caption = " 短信帐单(&B) ";
            this.blbtnSmsBill.Id = 6;
            this.blbtnSmsBill.LargeImageIndex = 18;
            this.blbtnSmsBill.Name = "blbtnSmsBill";
            toolTipItem3.Text = "短信帐单";
            superToolTip3.Items.Add(toolTipItem3);
            this.blbtnSmsBill.SuperTip = superToolTip3;
            // 
            // blbtnRefresh
            // 
            this.blbtnRefresh.Caption = " 刷新(&R) ";
            this.blbtnRefresh.Id = 3;
            this.blbtnRefresh.LargeImageIndex = 7;
            this.blbtnRefresh.Name = "blbtnRefresh";
            toolTipItem4.Text = "刷新：重新加载客户信息";
            superToolTip4.Items.Add(toolTipItem4);
            this.blbtnRefresh.SuperTip = superToolTip4;
            // 
            // blbtnExit
            // 
            this.blbtnExit.Caption = " 退出(&E) ";
            this.blbtnExit.Id = 2;
            this.blbtnExit.LargeImageIndex = 40;
            this.blbtnExit.Name = "blbtnExit";
            toolTipItem5.Text = "退出系统";
            superToolTip5.Items.Add(toolTipItem5);
            this.blbtnExit.SuperTip = superToolTip5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(384, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 615);
            this.barDockControlBottom.Size = new System.Drawing.Size(384, 47);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 615);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(384, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 615);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.bteQuery);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 82);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(384, 30);
            this.panelControl2.TabIndex = 1;
            // 
            // bteQuery
            // 
            this.bteQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bteQuery.EditValue = "";
            this.bteQuery.Location = new System.Drawing.Point(0, 0);
            this.bteQuery.MenuManager = this.barManager1;
            this.bteQuery.Name = "bteQuery";
            this.bteQuery.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.bteQuery.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            this.bteQuery.Properties.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
            this.bteQuery.Properties.Appearance.Options.UseBackColor = true;
            this.bteQuery.Properties.Appearance.Options.UseFont = true;
            this.bteQuery.Properties.Appearance.Options.UseForeColor = true;
            this.bteQuery.Properties.AutoHeight = false;
            this.bteQuery.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "搜索", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "搜索", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "清除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "清除", null, null, true)});
            this.bteQuery.Properties.NullText = "搜索：客户信息";
            this.bteQuery.Properties.NullValuePrompt = "搜索：客户信息";
            this.bteQuery.Properties.NullValuePromptShowForEmptyValue = true;
            this.bteQuery.Size = new System.Drawing.Size(384, 30);
            this.bteQuery.TabIndex = 0;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 112);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rebteOption});
            this.gridControl1.Size = new System.Drawing.Size(384, 503);
            this.gridControl1.TabIndex = 6;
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
            this.gcnOption});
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
            this.gcnName.VisibleIndex = 0;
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
            this.gcnMobile.VisibleIndex = 1;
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
            this.gcnPhone.VisibleIndex = 2;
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
            this.gcnFax.VisibleIndex = 3;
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
            this.gcnCorpName.VisibleIndex = 4;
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
            this.gcnRemark.VisibleIndex = 5;
            this.gcnRemark.Width = 200;
            // 
            // gcnOption
            // 
            this.gcnOption.AppearanceCell.Options.UseTextOptions = true;
            this.gcnOption.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnOption.AppearanceHeader.Options.UseTextOptions = true;
            this.gcnOption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcnOption.Caption = "操作";
            this.gcnOption.ColumnEdit = this.rebteOption;
            this.gcnOption.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.gcnOption.Name = "gcnOption";
            this.gcnOption.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcnOption.Visible = true;
            this.gcnOption.VisibleIndex = 6;
            this.gcnOption.Width = 60;
            // 
            // rebteOption
            // 
            this.rebteOption.AutoHeight = false;
            this.rebteOption.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "发送短信", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Com.NORDADOR.Properties.Resources.sms, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "发送短信", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "修改", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Com.NORDADOR.Properties.Resources.edit, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "修改", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "删除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Com.NORDADOR.Properties.Resources.delete, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "删除", null, null, true)});
            this.rebteOption.Name = "rebteOption";
            this.rebteOption.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.rebteOption.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.rebteOption_ButtonClick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 662);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(400, 600);
            this.Name = "FrmMain";
            this.Text = "短信平台 - 示例软件";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bteQuery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rebteOption)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Null until QueryData succeeds, and replaced by each reload. The same table object is
        /// passed to FrmCustomerDetails for add and edit.
        /// </summary>
        DataTable _tblCustomer; //客户列表
        /// <summary>
        /// The grid is bound to this view, not to the table, so a RowFilter set here changes the
        /// grid rows at once.
        /// </summary>
        DataView _dvCustomer;   //客户列表过滤后视图

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarLargeButtonItem blbtnAdd;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem blbtnSendSms;
        private DevExpress.XtraBars.BarLargeButtonItem blbtnExit;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PictureEdit picHeader;
        private DevExpress.XtraEditors.LabelControl lblLogonName;
        private DevExpress.XtraEditors.LabelControl lblLogonTime;
        private DevExpress.XtraEditors.ButtonEdit bteQuery;
        private DevExpress.XtraBars.BarLargeButtonItem blbtnRefresh;
        private DevExpress.XtraBars.BarLargeButtonItem blbtnSmsBill;
        private DevExpress.XtraEditors.LabelControl lblSmsNum;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcnTypeCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcnName;
        private DevExpress.XtraGrid.Columns.GridColumn gcnSex;
        private DevExpress.XtraGrid.Columns.GridColumn gcnMobile;
        private DevExpress.XtraGrid.Columns.GridColumn gcnPhone;
        private DevExpress.XtraGrid.Columns.GridColumn gcnFax;
        private DevExpress.XtraGrid.Columns.GridColumn gcnCorpName;
        private DevExpress.XtraGrid.Columns.GridColumn gcnRemark;
        private DevExpress.XtraGrid.Columns.GridColumn gcnOption;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rebteOption;
        private DevExpress.XtraEditors.LabelControl lblUpdatePassword;
        /// <summary>
        /// Enabled in InitializeComponent with a 1000 ms interval, so it starts ticking before
        /// Shown fills the header.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMain()
        {
            // Only rebteOption's ButtonClick, the timer and the form events are wired here. The
            // other control handlers are attached later in Load.
            InitializeComponent();
        }

        /// <summary>
        /// 加载主窗体
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">一个 System.EventArgs 包含事件数据的对象</param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Handlers are attached here and not in InitializeComponent. Calling InitEvent again
            // would attach each handler twice.
            InitEvent();
        }

        /// <summary>
        /// 窗体显示后，初始化相应数据
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            lblLogonName.Text = string.Format("{0}[{1}]", global::Com.NORDADOR.Global.Cache.User.RealName, global::Com.NORDADOR.Global.Cache.User.UserName);
            // This label is written only here. The timer keeps moving CreateTime forward, but the
            // label keeps the value it had when the form was shown.
            lblLogonTime.Text = global::Com.NORDADOR.Global.Cache.User.CreateTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Sets the starting text. The timer and the Refresh button rewrite this label later
            // from the same cache field.
            lblSmsNum.Text = string.Format("剩余短信 {0} 条", global::Com.NORDADOR.Global.Cache.User.SmsNum);
            // DoEvents lets the header labels paint before the blocking customer query runs.
            Application.DoEvents();
            // The customer-type table and the sex table are passed with their Name and Code column
            // names for the two columns whose FieldName holds a code. ReBindTypeCodeDataSource
            // later expects gcnTypeCode's ColumnEdit to be a RepositoryItemLookUpEdit.
            GetGridControlRelue(global::Com.NORDADOR.Global.Cache.TblCustomerType, "Name", "Code", gridControl1, gcnTypeCode);
            GetGridControlRelue(global::Com.NORDADOR.Global.Cache.TblSex, "Name", "Code", gridControl1, gcnSex);
            // Runs after the header labels and column setup, so the grid loads last and then takes
            // focus.
            QueryData();
            gridControl1.Focus();
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel keeps the window open. Any other answer ends the message loop of this thread,
            // which also ends other forms on that thread. Closing through the Exit button goes
            // through this prompt too.
            if (Common.ShowMsg("确定要退出系统吗？", EMsgType.Question) == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                Application.ExitThread();
            }
        }

        /// <summary>
        /// 初始化相应事件
        /// </summary>
        private void InitEvent()
        {
            lblLogonName.Click += new EventHandler(lblLogonName_Click);
            lblUpdatePassword.Click += new EventHandler(lblUpdatePassword_Click);
            lblSmsNum.Click += new EventHandler(lblSmsNum_Click);

            // EditValueChanged fires on each edit, so the filter is reapplied while the user types
            // and no Search press is needed.
            bteQuery.EditValueChanged += new EventHandler(bteQuery_EditValueChanged);
            bteQuery.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(bteQuery_ButtonClick);

            blbtnAdd.ItemClick += new ItemClickEventHandler(blbtnAdd_ItemClick);
            blbtnSendSms.ItemClick += new ItemClickEventHandler(blbtnSendSms_ItemClick);
            blbtnSmsBill.ItemClick +=new ItemClickEventHandler(blbtnSmsBill_ItemClick);
            blbtnRefresh.ItemClick += new ItemClickEventHandler(blbtnRefresh_ItemClick);
            blbtnExit.ItemClick += new ItemClickEventHandler(blbtnExit_ItemClick);

            // The handler is attached to the view rather than the control. Group rows have
            // negative handles, and the handler's guard returns early for them.
            this.gridView1.DoubleClick += new EventHandler(gridView1_DoubleClick);
        }

        /// <summary>
        /// 创建表数据，并绑定
        /// </summary>
        private void ReBindTypeCodeDataSource()
        {
            // The as cast gives null both when ColumnEdit is empty and when it holds a different
            // editor type.
            RepositoryItemLookUpEdit rtLookUpEdit = gcnTypeCode.ColumnEdit as RepositoryItemLookUpEdit;
            // If the type column has no lookup editor, there is nothing to rebind and the method
            // returns quietly.
            if (rtLookUpEdit == null)
            {
                return;
            }
            // Points the lookup at whatever table Cache.TblCustomerType holds now. The Refresh
            // handler replaces that table with a newly loaded one before calling here.
            rtLookUpEdit.DataSource = global::Com.NORDADOR.Global.Cache.TblCustomerType;
        }

        /// <summary>
        /// 个人信息修改
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblLogonName_Click(object sender, EventArgs e)
        {
            FrmUserInfo objForm = new FrmUserInfo();
            // ShowDialog blocks this handler until the user-info form closes. Only then does the
            // next line run.
            objForm.ShowDialog(this);
            // The label is reread from Cache.User after the dialog closes, so it shows whatever
            // the cache holds at that point.
            lblLogonName.Text = string.Format("{0}[{1}]", global::Com.NORDADOR.Global.Cache.User.RealName, global::Com.NORDADOR.Global.Cache.User.UserName);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblUpdatePassword_Click(object sender, EventArgs e)
        {
            FrmUpdateSysPwd frmUpPwd = new FrmUpdateSysPwd();
            // Modal, and nothing on the main form is updated after the password form closes.
            frmUpPwd.ShowDialog(this);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private void QueryData()
        {
            // The wait dialog is closed in finally, so it goes away even when loading fails. On
            // failure the previous table and view stay bound.
            this.WdfMask = new DevExpress.Utils.WaitDialogForm("正在查询数据，请稍候……", null);
            try
            {
                // The query is keyed by the signed-in user's Code from the cache.
                _tblCustomer = new SmsCustomer().GetCustomer(global::Com.NORDADOR.Global.Cache.User.Code);
                // The search filter is applied to this DefaultView. Each reload creates a new
                // table and view, so any filter set earlier is gone.
                _dvCustomer = _tblCustomer.DefaultView;
                gridControl1.DataSource = _dvCustomer;
            }
            catch (Exception ex)
            {
                Common.ShowMsg(ex);
            }
            finally
            {
                this.WdfMask.Close();
                // WdfMask is assigned anew on every call, so the dialog closed and disposed here
                // is always the one created above.
                this.WdfMask.Dispose();
            }
        }

        /// <summary>
        /// 搜索客户信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void bteQuery_EditValueChanged(object sender, EventArgs e)
        {
            QueryFilterCustomer();
        }

        /// <summary>
        /// 搜索框按钮点击事件
        /// </summary>
        /// <param name="sender">一个 object包含引发该事件对象</param>
        /// <param name="e">一个 DevExpress.XtraEditors.Controls.ButtonPressedEventArgs 包含事件数据的对象</param>
        private void bteQuery_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The search button has an empty branch, so it only reapplies the filter with the
            // current text.
            if (e.Button.Index == 0)
            {
                //搜索
            }
            else if (e.Button.Index == 1)
            {
                //清除
                bteQuery.Text = "";
            }
            // Both buttons end here. Clearing the text also raises EditValueChanged, so after
            // Clear the filter runs twice.
            QueryFilterCustomer();
        }

        /// <summary>
        /// 客户信息过滤
        /// </summary>
        private void QueryFilterCustomer()
        {
            // No view exists until a customer load has succeeded, so there is nothing to filter.
            if (_dvCustomer == null) return;
            // Spaces at either end are dropped, so " li " searches for "li".
            string strQueryString = bteQuery.Text.Trim();
            // Text that is empty or only spaces clears the filter, so every customer shows again.
            if (string.IsNullOrEmpty(strQueryString))
            {
                // An empty RowFilter removes filtering from the view.
                _dvCustomer.RowFilter = "";
            }
            else
            {
                StringBuilder sbFilterValue = new StringBuilder();
                // The text becomes a literal inside a RowFilter LIKE pattern. A single quote is
                // doubled so the literal stays closed. The characters *, %, [ and ] are put in
                // brackets so they match themselves instead of acting as wildcards. For example,
                // 50%'s becomes 50[%]''s.
                foreach (char c in strQueryString)
                {
                    if (c == '\'') sbFilterValue.Append("''");
                    else if (c == '*' || c == '%' || c == '[' || c == ']') sbFilterValue.Append('[').Append(c).Append(']');
                    else sbFilterValue.Append(c);
                }
                // Each search term is checked against seven columns at once, so one box matches
                // names, their spell forms, numbers and company names. The term is wrapped in % on
                // both sides, so it matches anywhere in the value.
                _dvCustomer.RowFilter = string.Format("Name Like '%{0}%' Or SpellName Like '%{0}%' Or Mobile Like '%{0}%' Or Phone Like '%{0}%' Or Fax Like '%{0}%' Or CorpName Like '%{0}%' Or CorpSpellName Like '%{0}%'", sbFilterValue.ToString());
            }
        }

        /// <summary>
        /// 双击修改客户信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            //客户信息-修改
            if (gridView1.FocusedRowHandle < 0) return;
            // The key comes from the Code column, which is not visible but is still part of the
            // row. Convert.ToString turns a null value into an empty string.
            string strCode = Convert.ToString(gridView1.GetFocusedRowCellValue(gcnCode));
            // The same customer table the grid is bound to is passed to the details form.
            FrmCustomerDetails objForm = new FrmCustomerDetails(global::Com.NORDADOR.Global.EOptionType.Edit, strCode, null, _tblCustomer);
            // Modal. The type lookup is rebound only after the details form closes.
            objForm.ShowDialog(this);
            //数据改变后，客户类型刷新
            ReBindTypeCodeDataSource();
        }

        /// <summary>
        /// 客户信息操作按钮，单元格发送短信、修改和删除操作
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void rebteOption_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The key is read before the branch because both edit and delete need it.
            string strCode = Convert.ToString(gridView1.GetFocusedRowCellValue(gcnCode));//先取出主码的信息
            //发送手机短信
            if (e.Button.Index == 0)
            {
                // A DBNull mobile is turned into an empty string before it reaches the send form.
                string strMobile = gridView1.GetFocusedRowCellValue(gcnMobile) == DBNull.Value ? "" : Convert.ToString(gridView1.GetFocusedRowCellValue(gcnMobile));
                // The focused row's mobile number is passed to the send form's constructor. The
                // toolbar's bulk-send button opens the same form without a number.
                FrmSmsMessageBatchSend FrmSms = new FrmSmsMessageBatchSend(strMobile);
                // The send form is opened modeless with Show, so the user can keep working in the
                // main window while it is open.
                FrmSms.Show(this);
            }
            //修改客户信息
            else if (e.Button.Index == 1)
            {
                // Opens the same edit form with the same arguments as a double-click on the row.
                global::Com.NORDADOR.Customer.FrmCustomerDetails objForm = new FrmCustomerDetails(global::Com.NORDADOR.Global.EOptionType.Edit, strCode, null, _tblCustomer);
                objForm.ShowDialog(this);
                //数据改变后，刷新客户类型
                ReBindTypeCodeDataSource();
            }
            //删除客户信息
            else if (e.Button.Index == 2)
            {
                // Only an OK answer goes on to delete. Any other answer leaves the customer
                // untouched.
                if (Common.ShowMsg("移除后将无法恢复，确定要继续移除吗？", EMsgType.Question) == DialogResult.OK)
                {
                    try
                    {
                        // The row is removed from the database first. The grid row goes only if
                        // that call succeeds, so on an exception the customer stays listed. Quotes
                        // in the code are doubled so the SQL literal stays closed.
                        new global::Com.EVMEFEN.Common.DataAccess.DataBase().ExecuteNonQuery(string.Format("Delete From Sms_Customer Where Code='{0}';", strCode.Replace("'", "''")));
                        // The view does not enable multi-select in InitializeComponent, so the
                        // selected row is the focused row whose Code was read at the start of the
                        // handler.
                        gridView1.DeleteSelectedRows();//删除当前选中行
                        // AcceptChanges drops the deleted row from the table, so it is not left
                        // pending in the Deleted state.
                        _tblCustomer.AcceptChanges();
                    }
                    catch (Exception ex)
                    {
                        // The message shows the exception from either the SQL delete or the grid
                        // removal.
                        Common.ShowMsg(ex);
                    }
                }
            }
        }

        /// <summary>
        /// 添加客户信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void blbtnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //客户信息-添加
            FrmCustomerDetails objForm = new FrmCustomerDetails(_tblCustomer);
            // Add passes only the customer table and uses no Code, unlike the edit path.
            objForm.ShowDialog(this);
            //数据改变后，客户类型刷新
            ReBindTypeCodeDataSource();
        }

        /// <summary>
        /// 刷新，重新获取数据
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void blbtnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The search box is cleared before reloading so that its text matches the unfiltered
            // view QueryData creates.
            bteQuery.Text = "";
            //a.重新加载类型信息
            Cache.TblCustomerType = new SmsCustomerType().GetCustomerType(global::Com.NORDADOR.Global.Cache.User.Code);
            // Runs right after the cache gets the newly loaded type table, so the lookup editor
            // shows the new types.
            ReBindTypeCodeDataSource();
            //b.重新加载短信信息(存入缓存：时钟按缓存重写此标签)
            global::Com.NORDADOR.Global.Cache.User.SmsNum = Convert.ToInt32(new Sms_User().Get(global::Com.NORDADOR.Global.Cache.User.Code.ToString(), "SmsNum"));
            // The label is written at once instead of waiting for the timer's next
            // multiple-of-five second.
            lblSmsNum.Text = string.Format("剩余短信 {0} 条", global::Com.NORDADOR.Global.Cache.User.SmsNum);
            //c.重新加载客户信息
            QueryData();
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void blbtnExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 显示短信详细信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblSmsNum_Click(object sender, EventArgs e)
        {
            FrmSmsBill objFrmSmsBill = new FrmSmsBill();
            // Opened modeless. Each click opens a new bill window, so several can be open at once.
            objFrmSmsBill.Show(this);
        }

        /// <summary>
        /// 打开帐户详细信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void blbtnSmsBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does the same thing as clicking the balance label.
            FrmSmsBill frmSmsBill = new FrmSmsBill();
            frmSmsBill.Show(this);
        }

        /// <summary>
        /// 群发发送短信
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void blbtnSendSms_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmSmsMessageBatchSend frmSms = new FrmSmsMessageBatchSend();
            // No mobile number is given here, unlike the per-row send button.
            frmSms.Show(this);
        }

        /// <summary>
        /// 核查时间
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick adds one second to CreateTime, so the value moves forward with the clock.
            // Anything that reads CreateTime later sees the advanced value, not the value set at
            // sign-in.
            Com.NORDADOR.Global.Cache.User.CreateTime = Com.NORDADOR.Global.Cache.User.CreateTime.AddSeconds(1);
            // The balance label is refreshed only on ticks where the second is a multiple of 5.
            // With a 1000 ms interval that is about every 5 ticks, e.g. at 12:49:05 and 12:49:10.
            // It always shows Cache.User.SmsNum.
            if (Com.NORDADOR.Global.Cache.User.CreateTime.Second % 5 == 0)//5秒钟更新1次显示
            {
                // A change to Cache.User.SmsNum made anywhere therefore shows in this label within
                // about five seconds.
                this.lblSmsNum.Text = string.Format("剩余短信 {0} 条", Com.NORDADOR.Global.Cache.User.SmsNum);
            }
        }
    }
}
