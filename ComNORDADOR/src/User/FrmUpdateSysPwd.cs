/*
 * A dialog that changes the logged-in user's password. The base dialog receives the SaveAndClose
 * mode and the user's code, and ValidData and SaveData override its hooks. ValidData checks the
 * old password against the stored MD5 digest and checks that the two new entries are filled and
 * match. SaveData writes the new digest, then updates Cache.User so the cached user agrees with
 * the database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Entity;
using Com.NORDADOR.Global;
using Com.NORDADOR.FormBase;

namespace Com.NORDADOR.User
{
    /// <summary>
    /// 修改当前登录用户的密码
    /// </summary>
    public class FrmUpdateSysPwd : FrmBaseDialog
    {
        #region 自动生成代码

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtOldPwd;
        private DevExpress.XtraEditors.TextEdit txtNewPwd;
        private DevExpress.XtraEditors.TextEdit txtNewPwd2;

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtOldPwd = new DevExpress.XtraEditors.TextEdit();
            this.txtNewPwd = new DevExpress.XtraEditors.TextEdit();
            this.txtNewPwd2 = new DevExpress.XtraEditors.TextEdit();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.labelControl1);
            this.pnlBody.Controls.Add(this.labelControl2);
            this.pnlBody.Controls.Add(this.labelControl3);
            this.pnlBody.Controls.Add(this.txtOldPwd);
            this.pnlBody.Controls.Add(this.txtNewPwd);
            this.pnlBody.Controls.Add(this.txtNewPwd2);
            this.pnlBody.Size = new System.Drawing.Size(300, 110);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "原密码:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(20, 47);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "新密码:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(20, 77);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "确认新密码:";
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.EnterMoveNextControl = true;
            this.txtOldPwd.Location = new System.Drawing.Point(100, 14);
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.Properties.PasswordChar = '*';
            this.txtOldPwd.Size = new System.Drawing.Size(180, 20);
            this.txtOldPwd.TabIndex = 1;
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.EnterMoveNextControl = true;
            this.txtNewPwd.Location = new System.Drawing.Point(100, 44);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.Properties.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(180, 20);
            this.txtNewPwd.TabIndex = 2;
            // 
            // txtNewPwd2
            // 
            this.txtNewPwd2.EnterMoveNextControl = true;
            this.txtNewPwd2.Location = new System.Drawing.Point(100, 74);
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.Properties.PasswordChar = '*';
            this.txtNewPwd2.Size = new System.Drawing.Size(180, 20);
            this.txtNewPwd2.TabIndex = 3;
            // 
            // xcpnlBottomOption
            // 
            this.xcpnlBottomOption.Location = new System.Drawing.Point(0, 110);
            this.xcpnlBottomOption.Size = new System.Drawing.Size(300, 44);
            this.btnSave.Location = new System.Drawing.Point(129, 9);
            this.btnCancel.Location = new System.Drawing.Point(210, 9);
            // 
            // FrmUpdateSysPwd
            // 
            this.ClientSize = new System.Drawing.Size(300, 154);
            this.Name = "FrmUpdateSysPwd";
            this.Text = "修改密码";
            this.ResumeLayout(false);
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 修改当前登录用户的密码
        /// </summary>
        public FrmUpdateSysPwd()
            : base(EOptionType.SaveAndClose, Cache.User.Code.ToString())
        {
            InitializeComponent();
        }

        #endregion

        #region 控制层方法

        /// <summary>
        /// 验证原密码和新密码
        /// </summary>
        public override bool ValidData()
        {
            // The stored digest is read fresh from the database rather than taken from Cache.User.
            // The typed old password is trimmed before hashing, just as the new one is when saved.
            string oldPwd = Convert.ToString(new Sms_User().Get(this.Code, "Password"));
            if (Security.GetMd5Data_Web(txtOldPwd.Text.Trim()) != oldPwd)
            {
                Common.ShowMsg("原密码不正确！");
                txtOldPwd.Focus();
                return false;
            }
            // Checks run in order and stop at the first failure, focusing the field to correct. A
            // new password of only spaces counts as empty after Trim.
            if (txtNewPwd.Text.Trim() == "")
            {
                Common.ShowMsg("新密码不允许为空！");
                txtNewPwd.Focus();
                return false;
            }
            if (txtNewPwd.Text.Trim() != txtNewPwd2.Text.Trim())
            {
                Common.ShowMsg("两次输入的新密码不一致！");
                txtNewPwd2.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存新密码(MD5)
        /// </summary>
        public override bool SaveData()
        {
            Sms_User user = new Sms_User();
            user.Code = Cache.User.Code;
            user.Password = Security.GetMd5Data_Web(txtNewPwd.Text.Trim());
            // Only the Password column is written. The cache copy is changed afterwards, so if
            // Update throws, the cached password stays as it was.
            user.Update("Password");
            Cache.User.Password = user.Password;
            return true;
        }

        #endregion
    }
}
