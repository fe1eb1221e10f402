namespace Com.NORDADOR.FormBase
{
    partial class FrmBaseDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaseDialog));
            this.xcpnlBottomOption = new DevExpress.XtraEditors.XtraScrollableControl();
            this.btnLookOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnaudit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAudit = new DevExpress.XtraEditors.SimpleButton();
            this.btnForceFinish = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewSave = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBody = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).BeginInit();
            this.xcpnlBottomOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).BeginInit();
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
            // xcpnlBottomOption
            // 
            this.xcpnlBottomOption.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xcpnlBottomOption.Appearance.Options.UseBackColor = true;
            this.xcpnlBottomOption.Controls.Add(this.btnLookOrder);
            this.xcpnlBottomOption.Controls.Add(this.btnUnaudit);
            this.xcpnlBottomOption.Controls.Add(this.btnAudit);
            this.xcpnlBottomOption.Controls.Add(this.btnForceFinish);
            this.xcpnlBottomOption.Controls.Add(this.btnCancel);
            this.xcpnlBottomOption.Controls.Add(this.btnSave);
            this.xcpnlBottomOption.Controls.Add(this.btnNewSave);
            this.xcpnlBottomOption.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.xcpnlBottomOption.Location = new System.Drawing.Point(0, 468);
            this.xcpnlBottomOption.Name = "xcpnlBottomOption";
            this.xcpnlBottomOption.Size = new System.Drawing.Size(994, 44);
            this.xcpnlBottomOption.TabIndex = 2;
            // 
            // btnLookOrder
            // 
            this.btnLookOrder.ImageIndex = 4;
            this.btnLookOrder.ImageList = this.imgIcons;
            this.btnLookOrder.Location = new System.Drawing.Point(12, 9);
            this.btnLookOrder.Name = "btnLookOrder";
            this.btnLookOrder.Size = new System.Drawing.Size(105, 26);
            this.btnLookOrder.TabIndex = 13;
            this.btnLookOrder.Text = "查看单据(&O)";
            this.btnLookOrder.Visible = false;
            this.btnLookOrder.Click += new System.EventHandler(this.btnLookOrder_Click);
            // 
            // btnUnaudit
            // 
            this.btnUnaudit.ImageIndex = 11;
            this.btnUnaudit.ImageList = this.imgIcons;
            this.btnUnaudit.Location = new System.Drawing.Point(826, 9);
            this.btnUnaudit.Name = "btnUnaudit";
            this.btnUnaudit.Size = new System.Drawing.Size(75, 26);
            this.btnUnaudit.TabIndex = 11;
            this.btnUnaudit.Text = "反 审(&U)";
            this.btnUnaudit.Visible = false;
            this.btnUnaudit.Click += new System.EventHandler(this.btnUnaudit_Click);
            // 
            // btnAudit
            // 
            this.btnAudit.ImageIndex = 10;
            this.btnAudit.ImageList = this.imgIcons;
            this.btnAudit.Location = new System.Drawing.Point(826, 9);
            this.btnAudit.Name = "btnAudit";
            this.btnAudit.Size = new System.Drawing.Size(75, 26);
            this.btnAudit.TabIndex = 10;
            this.btnAudit.Text = "审 核(&A)";
            this.btnAudit.Visible = false;
            this.btnAudit.Click += new System.EventHandler(this.btnAudit_Click);
            // 
            // btnForceFinish
            // 
            this.btnForceFinish.ImageIndex = 32;
            this.btnForceFinish.ImageList = this.imgIcons;
            this.btnForceFinish.Location = new System.Drawing.Point(801, 9);
            this.btnForceFinish.Name = "btnForceFinish";
            this.btnForceFinish.Size = new System.Drawing.Size(100, 26);
            this.btnForceFinish.TabIndex = 12;
            this.btnForceFinish.Text = "强制完成(&N)";
            this.btnForceFinish.Visible = false;
            this.btnForceFinish.Click += new System.EventHandler(this.btnForceFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 1;
            this.btnCancel.ImageList = this.imgIcons;
            this.btnCancel.Location = new System.Drawing.Point(907, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取 消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.ImageIndex = 8;
            this.btnSave.ImageList = this.imgIcons;
            this.btnSave.Location = new System.Drawing.Point(710, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保 存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNewSave
            // 
            this.btnNewSave.ImageIndex = 0;
            this.btnNewSave.ImageList = this.imgIcons;
            this.btnNewSave.Location = new System.Drawing.Point(791, 9);
            this.btnNewSave.Name = "btnNewSave";
            this.btnNewSave.Size = new System.Drawing.Size(110, 26);
            this.btnNewSave.TabIndex = 3;
            this.btnNewSave.Text = "新建并保存(&N)";
            this.btnNewSave.Click += new System.EventHandler(this.btnNewSave_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlBody.Appearance.Options.UseBackColor = true;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(994, 468);
            this.pnlBody.TabIndex = 5;
            // 
            // FrmBaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 512);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.xcpnlBottomOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmBaseDialog";
            this.ShowInTaskbar = false;
            this.Text = "窗体对话框";
            this.Load += new System.EventHandler(this.FrmBaseDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBaseDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcons)).EndInit();
            this.xcpnlBottomOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public DevExpress.XtraEditors.XtraScrollableControl xcpnlBottomOption;
        public DevExpress.XtraEditors.SimpleButton btnUnaudit;
        public DevExpress.XtraEditors.SimpleButton btnAudit;
        public DevExpress.XtraEditors.SimpleButton btnForceFinish;
        public DevExpress.XtraEditors.SimpleButton btnCancel;
        public DevExpress.XtraEditors.SimpleButton btnSave;
        public DevExpress.XtraEditors.SimpleButton btnNewSave;
        public DevExpress.XtraEditors.PanelControl pnlBody;
        public DevExpress.XtraEditors.SimpleButton btnLookOrder;
    }
}
