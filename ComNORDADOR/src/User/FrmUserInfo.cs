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
    /// 个人信息：查看和修改当前登录用户的资料
    /// </summary>
    public class FrmUserInfo : FrmBaseDialog
    {
        private Sms_User _user = null;

        #region 自动生成代码

        private DevExpress.XtraEditors.TextEdit txtRealName;
        private DevExpress.XtraEditors.RadioGroup rgpSex;
        private DevExpress.XtraEditors.TextEdit txtMobile;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.TextEdit txtQQ;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtAddress;
        private DevExpress.XtraEditors.TextEdit txtSmsName;
        private DevExpress.XtraEditors.MemoEdit memRemark;

        /// <summary>
        /// 在主体面板上放置一个标签
        /// </summary>
        private void AddLabel(string text, int x, int y)
        {
            DevExpress.XtraEditors.LabelControl label = new DevExpress.XtraEditors.LabelControl();
            label.Location = new Point(x, y);
            label.Text = text;
            this.pnlBody.Controls.Add(label);
        }

        /// <summary>
        /// 在主体面板上放置一个编辑框
        /// </summary>
        private void AddEdit(Control edit, string name, int x, int y, int width, int tabIndex)
        {
            edit.Name = name;
            edit.Location = new Point(x, y);
            edit.Size = new Size(width, 20);
            edit.TabIndex = tabIndex;
            this.pnlBody.Controls.Add(edit);
        }

        private void InitializeComponent()
        {
            this.txtRealName = new DevExpress.XtraEditors.TextEdit();
            this.rgpSex = new DevExpress.XtraEditors.RadioGroup();
            this.txtMobile = new DevExpress.XtraEditors.TextEdit();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtQQ = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.txtSmsName = new DevExpress.XtraEditors.TextEdit();
            this.memRemark = new DevExpress.XtraEditors.MemoEdit();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            AddLabel("姓名:", 12, 17);
            AddEdit(this.txtRealName, "txtRealName", 58, 14, 152, 1);
            AddLabel("性别:", 237, 17);
            this.rgpSex.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgpSex.Properties.Appearance.Options.UseBackColor = true;
            this.rgpSex.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgpSex.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("0", "男"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("1", "女")});
            AddEdit(this.rgpSex, "rgpSex", 279, 11, 100, 2);
            this.rgpSex.Size = new Size(100, 23);
            AddLabel("手机:", 12, 47);
            AddEdit(this.txtMobile, "txtMobile", 58, 44, 152, 3);
            AddLabel("电话:", 237, 47);
            AddEdit(this.txtPhone, "txtPhone", 283, 44, 150, 4);
            AddLabel("QQ:", 12, 77);
            AddEdit(this.txtQQ, "txtQQ", 58, 74, 152, 5);
            AddLabel("邮箱:", 237, 77);
            AddEdit(this.txtEmail, "txtEmail", 283, 74, 150, 6);
            AddLabel("地址:", 12, 107);
            AddEdit(this.txtAddress, "txtAddress", 58, 104, 375, 7);
            AddLabel("短信签名:", 12, 137);
            AddEdit(this.txtSmsName, "txtSmsName", 70, 134, 363, 8);
            this.txtSmsName.Properties.ReadOnly = true;
            AddLabel("备注:", 12, 167);
            AddEdit(this.memRemark, "memRemark", 58, 164, 375, 9);
            this.memRemark.Size = new Size(375, 54);
            this.pnlBody.Size = new System.Drawing.Size(448, 230);
            // 
            // xcpnlBottomOption
            // 
            this.xcpnlBottomOption.Location = new System.Drawing.Point(0, 230);
            this.xcpnlBottomOption.Size = new System.Drawing.Size(448, 44);
            this.btnSave.Location = new System.Drawing.Point(277, 9);
            this.btnCancel.Location = new System.Drawing.Point(358, 9);
            // 
            // FrmUserInfo
            // 
            this.ClientSize = new System.Drawing.Size(448, 274);
            this.Name = "FrmUserInfo";
            this.Text = "个人信息";
            this.ResumeLayout(false);
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 修改当前登录用户的资料
        /// </summary>
        public FrmUserInfo()
            : base(EOptionType.SaveAndClose, Cache.User.Code.ToString())
        {
            InitializeComponent();
        }

        #endregion

        #region 控制层方法

        /// <summary>
        /// 重置界面：显示数据库中的用户资料
        /// </summary>
        public override void Reset()
        {
            _user = new Sms_User();
            _user.Find(this.Code);

            txtRealName.Text = _user.RealName;
            rgpSex.SelectedIndex = _user.Sex == "1" ? 1 : 0;
            txtMobile.Text = _user.Mobile;
            txtPhone.Text = _user.Phone;
            txtQQ.Text = _user.QQ;
            txtEmail.Text = _user.Email;
            txtAddress.Text = _user.Address;
            txtSmsName.Text = _user.SmsName;
            memRemark.Text = _user.Remark;
        }

        /// <summary>
        /// 验证数据是否合法
        /// </summary>
        public override bool ValidData()
        {
            if (txtRealName.Text.Trim() == "")
            {
                Common.ShowMsg("姓名不允许为空！");
                txtRealName.Focus();
                return false;
            }

            string mobile = txtMobile.Text.Trim();
            if (!string.IsNullOrEmpty(mobile) && !Com.EVMEFEN.Common.Validate.IsMobile(mobile))
            {
                Common.ShowMsg("手机格式不正确！");
                txtMobile.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存数据到数据库和缓存
        /// </summary>
        public override bool SaveData()
        {
            _user.RealName = txtRealName.Text.Trim();
            _user.SpellName = ChinesePinYin.GetPinYinIndex(_user.RealName);
            _user.Sex = rgpSex.SelectedIndex.ToString();
            _user.Mobile = txtMobile.Text.Trim();
            _user.Phone = txtPhone.Text.Trim();
            _user.QQ = txtQQ.Text.Trim();
            _user.Email = txtEmail.Text.Trim();
            _user.Address = txtAddress.Text.Trim();
            _user.Remark = memRemark.Text.Trim();
            _user.Update("RealName,SpellName,Sex,Mobile,Phone,QQ,Email,Address,Remark");

            Cache.User.RealName = _user.RealName;
            Cache.User.SpellName = _user.SpellName;
            Cache.User.Sex = _user.Sex;
            Cache.User.Mobile = _user.Mobile;
            Cache.User.Phone = _user.Phone;
            Cache.User.QQ = _user.QQ;
            Cache.User.Email = _user.Email;
            Cache.User.Address = _user.Address;
            Cache.User.Remark = _user.Remark;
            return true;
        }

        #endregion
    }
}
