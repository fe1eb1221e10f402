namespace Com.NORDADOR
{
    partial class FrmLogon
    {
        /// <summary>
        /// Required designer variable.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogon));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtLogonName = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.picLogon = new DevExpress.XtraEditors.PictureEdit();
            this.chkSavePwd = new DevExpress.XtraEditors.CheckEdit();
            this.chkSaveUser = new DevExpress.XtraEditors.CheckEdit();
            this.lblUrlAndTel = new DevExpress.XtraEditors.LabelControl();
            this.picClose = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogonName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSavePwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose.Properties)).BeginInit();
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
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl1.Location = new System.Drawing.Point(177, 102);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "工　号：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl2.Location = new System.Drawing.Point(177, 142);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "密　码：";
            // 
            // txtLogonName
            // 
            this.txtLogonName.EditValue = "";
            this.txtLogonName.EnterMoveNextControl = true;
            this.txtLogonName.Location = new System.Drawing.Point(226, 100);
            this.txtLogonName.Name = "txtLogonName";
            this.txtLogonName.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtLogonName.Properties.Appearance.Options.UseBackColor = true;
            this.txtLogonName.Size = new System.Drawing.Size(167, 20);
            this.txtLogonName.TabIndex = 5;
            // 
            // txtPassword
            // 
            this.txtPassword.EditValue = "";
            this.txtPassword.Location = new System.Drawing.Point(226, 140);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtPassword.Properties.Appearance.Options.UseBackColor = true;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(167, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // picLogon
            // 
            this.picLogon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogon.EditValue = resources.GetObject("picLogon.EditValue");
            this.picLogon.Location = new System.Drawing.Point(284, 217);
            this.picLogon.Name = "picLogon";
            this.picLogon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picLogon.Properties.Appearance.Options.UseBackColor = true;
            this.picLogon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picLogon.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.picLogon.Size = new System.Drawing.Size(109, 39);
            this.picLogon.TabIndex = 15;
            this.picLogon.Click += new System.EventHandler(this.picLogon_Click);
            // 
            // chkSavePwd
            // 
            this.chkSavePwd.Location = new System.Drawing.Point(325, 180);
            this.chkSavePwd.Name = "chkSavePwd";
            this.chkSavePwd.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.chkSavePwd.Properties.Appearance.Options.UseForeColor = true;
            this.chkSavePwd.Properties.Caption = "记住密码";
            this.chkSavePwd.Size = new System.Drawing.Size(75, 19);
            this.chkSavePwd.TabIndex = 14;
            // 
            // chkSaveUser
            // 
            this.chkSaveUser.EditValue = true;
            this.chkSaveUser.Location = new System.Drawing.Point(224, 180);
            this.chkSaveUser.Name = "chkSaveUser";
            this.chkSaveUser.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.chkSaveUser.Properties.Appearance.Options.UseForeColor = true;
            this.chkSaveUser.Properties.Caption = "记住工号";
            this.chkSaveUser.Size = new System.Drawing.Size(75, 19);
            this.chkSaveUser.TabIndex = 13;
            this.chkSaveUser.CheckedChanged += new System.EventHandler(this.chkSaveUser_CheckedChanged);
            // 
            // lblUrlAndTel
            // 
            this.lblUrlAndTel.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblUrlAndTel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUrlAndTel.Location = new System.Drawing.Point(243, 278);
            this.lblUrlAndTel.Name = "lblUrlAndTel";
            this.lblUrlAndTel.Size = new System.Drawing.Size(164, 14);
            this.lblUrlAndTel.TabIndex = 12;
            this.lblUrlAndTel.Text = "www.sampletech.example  0000-0000000";
            this.lblUrlAndTel.ToolTip = "点击访问“示例网络科技公司”网站主页";
            this.lblUrlAndTel.Click += new System.EventHandler(this.lblUrlAndTel_Click);
            // 
            // picClose
            // 
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.EditValue = Com.NORDADOR.Properties.Resources.LogonClose;
            this.picClose.Location = new System.Drawing.Point(397, 16);
            this.picClose.Name = "picClose";
            this.picClose.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Properties.Appearance.Options.UseBackColor = true;
            this.picClose.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picClose.Size = new System.Drawing.Size(34, 34);
            this.picClose.TabIndex = 16;
            this.picClose.ToolTip = "关闭";
            // 
            // FrmLogon
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Tile;
            this.BackgroundImageStore = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImageStore")));
            this.ClientSize = new System.Drawing.Size(434, 308);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.picLogon);
            this.Controls.Add(this.chkSavePwd);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkSaveUser);
            this.Controls.Add(this.txtLogonName);
            this.Controls.Add(this.lblUrlAndTel);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmLogon";
            this.Text = "短信平台 - 示例网络科技";
            this.TransparencyKey = System.Drawing.Color.FromArgb(0, 64, 0);
            this.Load += new System.EventHandler(this.FrmLogon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogonName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSavePwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtLogonName;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblUrlAndTel;
        private DevExpress.XtraEditors.CheckEdit chkSavePwd;
        private DevExpress.XtraEditors.CheckEdit chkSaveUser;
        private DevExpress.XtraEditors.PictureEdit picLogon;
        private DevExpress.XtraEditors.PictureEdit picClose;
    }
}
