/*
 * Adds, edits or views one customer record in a dialog built on FrmBaseDialog. The overrides share
 * two fields: _customer, the entity being edited, and _tblCustomer, the caller's customer list.
 * Reset fills the editors from _customer, loading it by Code when none was passed in. ValidData
 * checks the group, name and mobile. SaveData copies the editors back into the entity, inserts or
 * updates it in the database, then mirrors the change into _tblCustomer so the caller's list shows
 * it without a reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Entity;
using Com.NORDADOR.Global;
using Com.NORDADOR.FormBase;

namespace Com.NORDADOR.Customer
{
    /// <summary>
    /// 客户信息
    /// </summary>
    public class FrmCustomerDetails : FrmBaseDialog
    {
        #region 参数变量

        /// <summary>
        /// Caller's customer list. SaveData adds a row to it on Add and updates the row with the
        /// same Code on other modes, so it must be non-null whenever a save can happen.
        /// </summary>
        System.Data.DataTable _tblCustomer = null;

        /// <summary>
        /// Entity behind the form. It is null in Add mode until SaveData creates it; in other modes
        /// Reset loads it by Code if the caller passed null.
        /// </summary>
        Com.EVMEFEN.Entity.Sms_Customer _customer = null;
        
        #region 自动生成代码

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.TextEdit txtMobile;
        private DevExpress.XtraEditors.RadioGroup rgpSex;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.TextEdit txtFax;
        private DevExpress.XtraEditors.TextEdit txtQQ;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.CheckEdit chkBirthdayFlag;
        private DevExpress.XtraEditors.DateEdit dteBirthday;
        private DevExpress.XtraEditors.TextEdit txtCorpName;
        private DevExpress.XtraEditors.TextEdit txtAddress;
        private DevExpress.XtraEditors.MemoEdit memRemark;
        /// <summary>
        /// Lookup bound to the group table: it shows the Name column but its EditValue is the group
        /// Code, which SaveData stores as TypeCode.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lueTypeCode;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl lblTypeCode;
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomerDetails));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtMobile = new DevExpress.XtraEditors.TextEdit();
            this.rgpSex = new DevExpress.XtraEditors.RadioGroup();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.txtQQ = new DevExpress.XtraEditors.TextEdit();
            this.txtFax = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.dteBirthday = new DevExpress.XtraEditors.DateEdit();
            this.chkBirthdayFlag = new DevExpress.XtraEditors.CheckEdit();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.txtCorpName = new DevExpress.XtraEditors.TextEdit();
            this.memRemark = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lueTypeCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTypeCode = new DevExpress.XtraEditors.LabelControl();
            this.xcpnlBottomOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).BeginInit();
            this.pnlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpSex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQQ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBirthday.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBirthday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBirthdayFlag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCorpName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTypeCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xcpnlBottomOption
            // 
            this.xcpnlBottomOption.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xcpnlBottomOption.Appearance.Options.UseBackColor = true;
            this.xcpnlBottomOption.Location = new System.Drawing.Point(0, 294);
            this.xcpnlBottomOption.Size = new System.Drawing.Size(448, 44);
            // 
            // btnUnaudit
            // 
            this.btnUnaudit.Location = new System.Drawing.Point(277, 9);
            // 
            // btnAudit
            // 
            this.btnAudit.Location = new System.Drawing.Point(277, 9);
            // 
            // btnForceFinish
            // 
            this.btnForceFinish.Location = new System.Drawing.Point(252, 9);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(358, 9);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(161, 9);
            // 
            // btnNewSave
            // 
            this.btnNewSave.Location = new System.Drawing.Point(242, 9);
            // 
            // pnlBody
            // 
            this.pnlBody.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlBody.Appearance.Options.UseBackColor = true;
            this.pnlBody.Controls.Add(this.lblTypeCode);
            this.pnlBody.Controls.Add(this.lueTypeCode);
            this.pnlBody.Controls.Add(this.labelControl11);
            this.pnlBody.Controls.Add(this.memRemark);
            this.pnlBody.Controls.Add(this.txtCorpName);
            this.pnlBody.Controls.Add(this.txtAddress);
            this.pnlBody.Controls.Add(this.chkBirthdayFlag);
            this.pnlBody.Controls.Add(this.dteBirthday);
            this.pnlBody.Controls.Add(this.txtEmail);
            this.pnlBody.Controls.Add(this.txtFax);
            this.pnlBody.Controls.Add(this.txtQQ);
            this.pnlBody.Controls.Add(this.txtPhone);
            this.pnlBody.Controls.Add(this.txtMobile);
            this.pnlBody.Controls.Add(this.rgpSex);
            this.pnlBody.Controls.Add(this.txtName);
            this.pnlBody.Controls.Add(this.labelControl12);
            this.pnlBody.Controls.Add(this.labelControl10);
            this.pnlBody.Controls.Add(this.labelControl3);
            this.pnlBody.Controls.Add(this.labelControl9);
            this.pnlBody.Controls.Add(this.labelControl8);
            this.pnlBody.Controls.Add(this.labelControl7);
            this.pnlBody.Controls.Add(this.labelControl6);
            this.pnlBody.Controls.Add(this.labelControl5);
            this.pnlBody.Controls.Add(this.labelControl4);
            this.pnlBody.Controls.Add(this.labelControl2);
            this.pnlBody.Controls.Add(this.labelControl1);
            this.pnlBody.Size = new System.Drawing.Size(448, 294);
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
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(28, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "姓名:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(237, 49);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(28, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "性别:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(12, 231);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(28, 14);
            this.labelControl9.TabIndex = 14;
            this.labelControl9.Text = "备注:";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 171);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(28, 14);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = "地址:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(237, 109);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(28, 14);
            this.labelControl7.TabIndex = 12;
            this.labelControl7.Text = "传真:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 109);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(22, 14);
            this.labelControl6.TabIndex = 11;
            this.labelControl6.Text = "QQ:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(237, 79);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(28, 14);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "电话:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 79);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(28, 14);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "手机:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(237, 140);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(28, 14);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "邮箱:";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(12, 201);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(28, 14);
            this.labelControl10.TabIndex = 16;
            this.labelControl10.Text = "公司:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(12, 140);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(28, 14);
            this.labelControl12.TabIndex = 17;
            this.labelControl12.Text = "生日:";
            // 
            // txtPhone
            // 
            this.txtPhone.EnterMoveNextControl = true;
            this.txtPhone.Location = new System.Drawing.Point(283, 76);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(150, 20);
            this.txtPhone.TabIndex = 21;
            // 
            // txtMobile
            // 
            this.txtMobile.EnterMoveNextControl = true;
            this.txtMobile.Location = new System.Drawing.Point(46, 76);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(164, 20);
            this.txtMobile.TabIndex = 20;
            // 
            // rgpSex
            // 
            this.rgpSex.EditValue = "０";
            this.rgpSex.EnterMoveNextControl = true;
            this.rgpSex.Location = new System.Drawing.Point(279, 43);
            this.rgpSex.Name = "rgpSex";
            this.rgpSex.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgpSex.Properties.Appearance.Options.UseBackColor = true;
            this.rgpSex.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgpSex.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("０", "男"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("1", "女")});
            this.rgpSex.Size = new System.Drawing.Size(100, 23);
            this.rgpSex.TabIndex = 19;
            // 
            // txtName
            // 
            this.txtName.EnterMoveNextControl = true;
            this.txtName.Location = new System.Drawing.Point(46, 46);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(164, 20);
            this.txtName.TabIndex = 18;
            // 
            // txtQQ
            // 
            this.txtQQ.EnterMoveNextControl = true;
            this.txtQQ.Location = new System.Drawing.Point(46, 106);
            this.txtQQ.Name = "txtQQ";
            this.txtQQ.Size = new System.Drawing.Size(164, 20);
            this.txtQQ.TabIndex = 22;
            // 
            // txtFax
            // 
            this.txtFax.EnterMoveNextControl = true;
            this.txtFax.Location = new System.Drawing.Point(283, 106);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(150, 20);
            this.txtFax.TabIndex = 23;
            // 
            // txtEmail
            // 
            this.txtEmail.EnterMoveNextControl = true;
            this.txtEmail.Location = new System.Drawing.Point(283, 137);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(150, 20);
            this.txtEmail.TabIndex = 28;
            // 
            // dteBirthday
            // 
            this.dteBirthday.EditValue = null;
            this.dteBirthday.EnterMoveNextControl = true;
            this.dteBirthday.Location = new System.Drawing.Point(46, 137);
            this.dteBirthday.Name = "dteBirthday";
            this.dteBirthday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteBirthday.Properties.DisplayFormat.FormatString = "MM-dd";
            this.dteBirthday.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteBirthday.Properties.EditFormat.FormatString = "MM-dd";
            this.dteBirthday.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteBirthday.Properties.Mask.EditMask = "MM-dd";
            this.dteBirthday.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteBirthday.Size = new System.Drawing.Size(101, 20);
            this.dteBirthday.TabIndex = 25;
            // 
            // chkBirthdayFlag
            // 
            this.chkBirthdayFlag.EnterMoveNextControl = true;
            this.chkBirthdayFlag.Location = new System.Drawing.Point(153, 137);
            this.chkBirthdayFlag.Name = "chkBirthdayFlag";
            this.chkBirthdayFlag.Properties.Caption = "农历";
            this.chkBirthdayFlag.Size = new System.Drawing.Size(57, 19);
            this.chkBirthdayFlag.TabIndex = 26;
            // 
            // txtAddress
            // 
            this.txtAddress.EnterMoveNextControl = true;
            this.txtAddress.Location = new System.Drawing.Point(46, 168);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(387, 20);
            this.txtAddress.TabIndex = 29;
            // 
            // txtCorpName
            // 
            this.txtCorpName.EnterMoveNextControl = true;
            this.txtCorpName.Location = new System.Drawing.Point(46, 198);
            this.txtCorpName.Name = "txtCorpName";
            this.txtCorpName.Size = new System.Drawing.Size(387, 20);
            this.txtCorpName.TabIndex = 30;
            // 
            // memRemark
            // 
            this.memRemark.Location = new System.Drawing.Point(46, 228);
            this.memRemark.Name = "memRemark";
            this.memRemark.Size = new System.Drawing.Size(387, 54);
            this.memRemark.TabIndex = 31;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(12, 17);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(28, 14);
            this.labelControl11.TabIndex = 32;
            this.labelControl11.Text = "分组:";
            // 
            // lueTypeCode
            // 
            this.lueTypeCode.EnterMoveNextControl = true;
            this.lueTypeCode.Location = new System.Drawing.Point(46, 14);
            this.lueTypeCode.Name = "lueTypeCode";
            this.lueTypeCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "选择", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, "选择", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "清除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8, "清除", null, null, true)});
            this.lueTypeCode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.lueTypeCode.Properties.DisplayMember = "Name";
            this.lueTypeCode.Properties.NullText = "";
            this.lueTypeCode.Properties.ShowFooter = false;
            this.lueTypeCode.Properties.ShowHeader = false;
            this.lueTypeCode.Properties.ValueMember = "Code";
            this.lueTypeCode.Size = new System.Drawing.Size(164, 20);
            this.lueTypeCode.TabIndex = 33;
            this.lueTypeCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lueTypeCode_ButtonClick);
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblTypeCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTypeCode.Location = new System.Drawing.Point(237, 17);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(48, 14);
            this.lblTypeCode.TabIndex = 34;
            this.lblTypeCode.Text = "添加分组";
            this.lblTypeCode.Click += new System.EventHandler(this.lblTypeCode_Click);
            // 
            // FrmCustomerDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 338);
            this.Name = "FrmCustomerDetails";
            this.Text = "客户信息";
            this.Load += new System.EventHandler(this.FrmCustomerDetails_Load);
            this.xcpnlBottomOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).EndInit();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgpSex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQQ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBirthday.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBirthday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBirthdayFlag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCorpName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTypeCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #endregion

        #region 构造函数

        /// <summary>
        /// This overload takes no option type or customer, so _customer stays null until SaveData
        /// creates one.
        /// </summary>
        public FrmCustomerDetails(System.Data.DataTable tblCustomer)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // This overload does not pass an option type or code to the base class, so OptionType
            // and Code keep whatever the base parameterless constructor sets.
            this._tblCustomer = tblCustomer;
        }

        /// <summary>
        /// A customer may be passed in to skip the database lookup in Reset. If it is null, it is
        /// found by code.
        /// </summary>
        public FrmCustomerDetails(EOptionType optionType, string code, Sms_Customer customer, System.Data.DataTable tblCustomer)
            : base(optionType, code)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // May be null; Reset then loads the customer by code in non-Add modes.
            _customer = customer;
            this._tblCustomer = tblCustomer;
        }

        #endregion

        #region 控制层方法

        /// <summary>
        /// 加载之前设置控件数据源
        /// </summary>
        public override void BindDataSource()
        {
            // Reads the shared cached group table; lblTypeCode_Click assigns the same source again
            // after the group dialog closes.
            lueTypeCode.Properties.DataSource = Cache.TblCustomerType;
        }

        /// <summary>
        /// 重置界面
        /// </summary>
        public override void Reset()
        {
            // Group and sex are not cleared here, so they keep their current values when the form
            // is reset for another entry.
            if (OptionType == EOptionType.Add)//添加数据
            {
                this.Text = "添加客户";

                txtName.Text = "";
                txtMobile.Text = "";
                txtPhone.Text = "";
                txtQQ.Text = "";
                txtFax.Text = "";

                // A null date makes the editor text empty, so SaveData then stores an empty
                // birthday.
                dteBirthday.EditValue = null;
                chkBirthdayFlag.Checked = false;

                txtEmail.Text = "";
                txtAddress.Text = "";
                txtCorpName.Text = "";
                memRemark.Text = "";

            }
            else
            {
                // When the caller passed no customer, it is loaded from the database by the form's
                // Code.
                if (_customer == null)
                {
                    _customer = new Sms_Customer();
                    // Find fills the new entity's fields from the database row whose code matches
                    // this form's Code.
                    _customer.Find(this.Code);
                }

                // EditValue is matched against the lookup's Code column, so a TypeCode not in the
                // cached group table leaves the box showing no name.
                lueTypeCode.EditValue = _customer.TypeCode;
                txtName.Text = _customer.Name;
                // Selection is by index, not by the item values, so this matches SaveData, which
                // stores the index. "1" selects the second item; any other value, null included,
                // selects the first.
                rgpSex.SelectedIndex = _customer.Sex == "1" ? 1 : 0;

                txtMobile.Text = _customer.Mobile;
                txtPhone.Text = _customer.Phone;
                txtQQ.Text = _customer.QQ;
                txtFax.Text = _customer.Fax;

                // When the stored birthday is null or empty, the date editor is left as it is.
                if (!string.IsNullOrEmpty(_customer.Birthday))
                {
                    // Birthday is stored as month-day only, matching the "MM-dd" format of the
                    // editor, so a fixed leap year is prefixed just to make it parse, 02-29 too.
                    // The year is never shown or saved.
                    dteBirthday.EditValue = Convert.ToDateTime("2012-" + _customer.Birthday);
                }

                // Only "1" ticks the box, matching the "1"/"0" that SaveData writes.
                chkBirthdayFlag.Checked = _customer.BirthdayFlag == "1" ? true : false;
                
                txtEmail.Text = _customer.Email;
                txtAddress.Text = _customer.Address;
                txtCorpName.Text = _customer.CorpName;
                memRemark.Text = _customer.Remark;

                // Edit and Look share the same loading above; only the window title differs by
                // mode.
                if (this.OptionType == EOptionType.Edit)
                {
                    this.Text = "修改客户";
                }//查看数据
                else if (OptionType == EOptionType.Look)
                {
                    this.Text = "查看客户";
                }//其它状态
                else
                {
                    this.Text = "客户信息";
                }
            }
        }

        /// <summary>
        /// 验证数据是否合法
        /// </summary>
        public override bool ValidData()
        {
            //验证客户分组(非空)
            if (lueTypeCode.Text.Trim() == "")
            {
                // Each failed check shows a message, moves focus to the offending editor and
                // returns false at once, so only the first problem is reported.
                Common.ShowMsg("客户分组不允许为空！");
                lueTypeCode.Focus();
                return false;
            }

            //验证名称(非空)
            if (txtName.Text.Trim() == "")
            {
                Common.ShowMsg("名称不允许为空！");
                txtName.Focus();
                return false;
            }


            // Checks use the trimmed text, so a mobile of only spaces counts as empty and passes.
            string mobile = txtMobile.Text.Trim();
            // Mobile is optional; the format is checked only when something was entered.
            if (!string.IsNullOrEmpty(mobile))
            {
                // The accepted format is defined entirely by Validate.IsMobile.
                if (!Com.EVMEFEN.Common.Validate.IsMobile(mobile))
                {
                    Common.ShowMsg("手机格式不正确！");
                    txtMobile.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 保存数据到数据库
        /// </summary>
        public override bool SaveData()
        {
            // Used only in the Add branch to build the list row.
            DataRow dr_New = null;

            // Add mode, or an edit with no customer loaded, starts from a new entity.
            if (_customer == null)
            {
                _customer = new Sms_Customer();
            }

            // ValidData has already rejected an empty group text, so EditValue is expected to hold
            // a group Code here.
            _customer.TypeCode = Convert.ToInt32(lueTypeCode.EditValue);
            _customer.Name = GetSqlParamVal(txtName.Text);
            // This must follow the Name assignment, because the pinyin index is built from the
            // value just stored.
            _customer.SpellName = ChinesePinYin.GetPinYinIndex(_customer.Name);
            // The index is saved rather than EditValue, so the stored value is always "0" or "1".
            // On reload, any value other than "1" selects the first item.
            _customer.Sex = rgpSex.SelectedIndex.ToString();


            _customer.Mobile = GetSqlParamVal(txtMobile.Text);
            _customer.Phone = GetSqlParamVal(txtPhone.Text);
            _customer.QQ = GetSqlParamVal(txtQQ.Text);
            _customer.Fax = GetSqlParamVal(txtFax.Text);
            // The editor text uses the "MM-dd" format, so this stores a value such as "03-15", or
            // an empty string when no date was picked.
            _customer.Birthday = GetSqlParamVal(dteBirthday.Text);
            // Stored as "1" when the box is ticked and "0" otherwise, the only values Reset turns
            // back into a checked state.
            _customer.BirthdayFlag = chkBirthdayFlag.Checked ? "1" : "0";

            _customer.Email = GetSqlParamVal(txtEmail.Text);
            _customer.Address = GetSqlParamVal(txtAddress.Text);
            _customer.CorpName = GetSqlParamVal(txtCorpName.Text);
            // Built from the CorpName just stored, in the same way SpellName is built from Name.
            _customer.CorpSpellName = ChinesePinYin.GetPinYinIndex(_customer.CorpName);

            _customer.Remark = GetSqlParamVal(memRemark.Text);

            if (OptionType == EOptionType.Add)//添加
            {
                // A new Code is made only on Add; in other modes the entity keeps the Code it was
                // loaded with, which the Update and the list lookup below rely on.
                _customer.Code = Utils.GetNewGuidCs();
                // The owner fields are set only here; the Update column list below leaves them
                // out, so edits never change them.
                _customer.UserCode = Cache.User.Code;
                _customer.CreateTime = Cache.User.CreateTime;
                // Insert runs before the list row is built, so if it throws, the list is not
                // changed.
                _customer.Insert();
                
                // Only the columns the list uses are copied. QQ, birthday, email and address go to
                // the database only.
                dr_New = _tblCustomer.NewRow();
                dr_New["Code"] = _customer.Code;
                dr_New["CreateTime"] = _customer.CreateTime;
                dr_New["TypeCode"] = _customer.TypeCode;
                dr_New["Name"] = _customer.Name;
                dr_New["SpellName"] = _customer.SpellName;
                dr_New["Sex"] = _customer.Sex;
                dr_New["Mobile"] = _customer.Mobile;
                dr_New["Phone"] = _customer.Phone;
                dr_New["Fax"] = _customer.Fax;
                dr_New["CorpName"] = _customer.CorpName;
                dr_New["CorpSpellName"] = _customer.CorpSpellName;
             // Remark is the last list column copied; the row is then added to the caller's table.
             dr_New["Remark"] = _customer.Remark;
                _tblCustomer.Rows.Add(dr_New);
                // The row was already written by Insert, so it is marked unchanged to keep the
                // table from reporting a pending addition.
                _tblCustomer.AcceptChanges();
            }
            else
            {
                // Only the listed columns are written, so UserCode and CreateTime set at insert
                // are left untouched on edit.
                _customer.Update("Code,TypeCode,Name,SpellName,Sex,Mobile,Phone,QQ,Fax,Birthday,BirthdayFlag,Email,Address,CorpName,CorpSpellName,Remark");

                // If no row with this Code is in the list, the database is still updated and the
                // list stays as it was.
                DataRow[] drs = _tblCustomer.Select(string.Format("Code='{0}'", _customer.Code));
                // The filter quotes the Code as a string literal; the first matching row is the
                // one updated.
                if (drs.Length > 0)
                {
                    // The same subset of columns as in the Add branch is copied, so the list and
                    // the database stay consistent for the shown fields.
                    drs[0]["TypeCode"] = _customer.TypeCode;
                    drs[0]["Name"] = _customer.Name;
                    drs[0]["SpellName"] = _customer.SpellName;
                    drs[0]["Sex"] = _customer.Sex;
                    drs[0]["Mobile"] = _customer.Mobile;

                    drs[0]["Phone"] = _customer.Phone;
                    drs[0]["Fax"] = _customer.Fax;
                    drs[0]["CorpName"] = _customer.CorpName;
                    drs[0]["CorpSpellName"] = _customer.CorpSpellName;
                    drs[0]["Remark"] = _customer.Remark;
                    // Marks the edited row unchanged, since the database was already updated.
                    _tblCustomer.AcceptChanges();
                }
            }

            // Returns true whenever both branches complete; this method has no false path.
            return true;
        }

        #endregion

        #region 界面事件
        private void FrmCustomerDetails_Load(object sender, System.EventArgs e)
        {

        }

        private void lueTypeCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The indexes follow the designer's button order: 0 is the combo "选择" button and 1 is
            // the plus "清除" button.
            if (e.Button.Index == 0)
            {
                // Opens the dropdown list so a group can be chosen.
                lueTypeCode.ShowPopup();
            }
            else if (e.Button.Index == 1)
            {
                // Clearing leaves the text empty, so ValidData will refuse to save until a group
                // is chosen again.
                lueTypeCode.EditValue = null;
            }
        }
        #endregion

        private void lblTypeCode_Click(object sender, EventArgs e)
        {
            // The using block disposes the group dialog once it has closed.
            using (FrmCustomerType frmType = new FrmCustomerType())
            {
                // Shown modally with this form as owner, so the code after it runs only once the
                // group dialog is closed.
                frmType.ShowDialog(this);
            }
            // The data source is assigned again after the group dialog closes, so groups added
            // there can appear in the lookup.
            lueTypeCode.Properties.DataSource = Cache.TblCustomerType;
        }
    }
}
