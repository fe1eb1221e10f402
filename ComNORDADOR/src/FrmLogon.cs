/*
 * Logon window for the SMS platform. On load it restores a remembered work number and password
 * from the USERINFO section of the system INI file, decrypting each with a shared key, and keeps
 * "remember password" tied to "remember work number". A logon starts from Enter in the password
 * box or a click on picLogon. It checks both fields, asks a web service for a general value, calls
 * UserLogon, then saves or clears the stored credentials, writes a logon log row, puts the user in
 * Cache, and shows the main form while hiding this one. The borderless window is dragged by
 * tracking the mouse, and closing it exits the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;

using Com.EVMEFEN.Entity;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;

using Com.NORDADOR.Business;
using Com.NORDADOR.Global;
using Com.NORDADOR.FormBase;

namespace Com.NORDADOR
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public partial class FrmLogon : FrmBase
    {
        /// <summary>
        /// Client coordinates where the button went down. FrmLogon_MouseMove subtracts them so the
        /// form moves by the pointer's offset.
        /// </summary>
        private Point _downPoint;  //鼠标按下的位置

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmLogon()
        {
            // Called before the form is built. FrmLogon_Load later reads
            // Common.SysConfigFileFullName and Common.SysSaveLogonSecretKey.
            Common.InitSysConfigIni();
            InitializeComponent();
        }

        private void FrmLogon_Load(object sender, EventArgs e)
        {
            Text = Text + " " + Common.SysVersion;
            string tempUser = ConfigManager.IniReadValue("USERINFO", "USER", Common.SysConfigFileFullName);
            string tempPwd = ConfigManager.IniReadValue("USERINFO", "PWD", Common.SysConfigFileFullName);

            // A missing or empty USER entry blanks the name and unchecks remember-user. If
            // decryption throws, the box is also unchecked and the text stays as the designer set
            // it.
            if (string.IsNullOrEmpty(tempUser))
            {
                txtLogonName.Text = "";
                chkSaveUser.Checked = false;
            }
            else
            {
                try
                {
                    txtLogonName.Text = Security.DataDecrypt(tempUser, Common.SysSaveLogonSecretKey);
                    chkSaveUser.Checked = true;
                }
                catch
                {
                    chkSaveUser.Checked = false;
                }
            }

            if (string.IsNullOrEmpty(tempPwd))
            {
                txtPassword.Text = "";
                chkSavePwd.Checked = false;
            }
            else
            {
                try
                {
                    txtPassword.Text = Security.DataDecrypt(tempPwd, Common.SysSaveLogonSecretKey);
                    // Remember-password copies chkSaveUser even when decryption fails, so it can
                    // only be checked when remember-user is.
                    chkSavePwd.Checked = chkSaveUser.Checked;
                }
                catch
                {
                    chkSavePwd.Checked = chkSaveUser.Checked;
                }
            }
            System.Windows.Forms.Application.DoEvents();

            txtLogonName.Focus();

            // These handlers are attached only after the saved values are loaded. The Shown
            // handler then puts focus on the password box when a name was restored.
            this.Shown += new EventHandler(FrmLogon_Shown);
            this.Closing += new System.ComponentModel.CancelEventHandler(FrmLogon_Closing);
            this.MouseDown += new MouseEventHandler(FrmLogon_MouseDown);
            this.MouseMove += new MouseEventHandler(FrmLogon_MouseMove);

            picClose.Click += new EventHandler(picClose_Click);
            picClose.MouseLeave += new EventHandler(picClose_MouseLeave);
            picClose.MouseMove += new MouseEventHandler(picClose_MouseMove);
        }

        private void FrmLogon_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        { 
            // Exits the current thread's message loop, so closing this window ends the UI thread
            // rather than just this form.
            System.Windows.Forms.Application.ExitThread();
        }

        private void FrmLogon_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtLogonName.Text.Trim()))
            {
                txtLogonName.Focus();
            }
            else
            {
                txtPassword.Focus();
            }
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box runs the same logon as clicking picLogon.
            if (e.KeyCode == Keys.Return)
            {
                EmpLogon();
            }
        }

        private void picLogon_Click(object sender, EventArgs e)
        {
            EmpLogon();
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        private void EmpLogon()
        {
            DevExpress.Utils.WaitDialogForm dlg = null;
            // Disabling picLogon blocks a second click while a logon runs. The finally block
            // re-enables it and closes the wait dialog on every path, including the early
            // validation returns.
            picLogon.Enabled = false;
            try
            {
                string cLogonName = txtLogonName.Text.Trim();
                if (string.IsNullOrEmpty(cLogonName))
                {
                    Common.ShowMsg("工号不允许为空！");
                    txtLogonName.Focus();
                    return;
                }

                string cPassword = txtPassword.Text.Trim();

                if (string.IsNullOrEmpty(cPassword))
                {
                    Common.ShowMsg("密码不允许为空！");
                    txtPassword.Focus();
                    return;
                }


                string serverDate = string.Empty;

                // If the service call fails, serverDate stays empty and the logon still goes ahead
                // with it.
                try
                {
                    serverDate = new CheGlobalService.GlobalService().GetGeneral().ToLower();
                }
                catch
                {
                    serverDate = "";
                }

                System.Windows.Forms.Application.DoEvents();

                dlg = new DevExpress.Utils.WaitDialogForm("正在登录，请稍候……", null);

                SmsUser empInfo = new SmsUser();
                // If UserLogon throws, the catch below shows the error, credentials are not saved
                // and the main form does not open.
                Sms_User user = empInfo.UserLogon(cLogonName, cPassword, serverDate);
                SaveUserInfo();
                SaveUserLogonLog(user);
                Cache.User = user;
                System.Windows.Forms.Application.DoEvents();

                // The main form is owned by this one, which is hidden rather than closed, so
                // FrmLogon_Closing does not run at this point.
                new FrmMain().Show(this);
                base.Hide();
            }
            catch (Exception ex)
            {
                Common.ShowMsg(ex);
            }
            finally
            {
                if (dlg != null)
                {
                    dlg.Close();
                    dlg.Dispose();
                }
                picLogon.Enabled = true;
            }
        }

        /// <summary>
        /// 保存登录信息
        /// </summary>
        private void SaveUserInfo()
        {
            // With remember-user off, both entries are cleared. With it on, the encrypted name is
            // written, plus either the encrypted password or an empty PWD, which FrmLogon_Load
            // reads as nothing saved.
            if (chkSaveUser.Checked)
            {
                ConfigManager.IniWriteValue("USERINFO", "USER", Security.DataEncrypt(txtLogonName.Text, Common.SysSaveLogonSecretKey), Common.SysConfigFileFullName);
                if (chkSavePwd.Checked)
                {
                    ConfigManager.IniWriteValue("USERINFO", "PWD", Security.DataEncrypt(txtPassword.Text, Common.SysSaveLogonSecretKey), Common.SysConfigFileFullName);
                }
                else
                {
                    ConfigManager.IniWriteValue("USERINFO", "PWD", "", Common.SysConfigFileFullName);
                }
            }
            else
            {
                ConfigManager.IniWriteValue("USERINFO", "USER", "", Common.SysConfigFileFullName);
                ConfigManager.IniWriteValue("USERINFO", "PWD", "", Common.SysConfigFileFullName);
            }
        }

        /// <summary>
        /// 保存日志信息
        /// </summary>
        /// <param name="user"></param>
        private void SaveUserLogonLog(Sms_User user)
        {
            try
            {
                // The logon time comes from the database's GetDate(). Null IP or MAC values become
                // empty, and single quotes are doubled. Any failure, including errors from
                // GetLocalMacAddr, is swallowed so logging cannot stop the logon.
                string sqlstr = string.Format(@"Insert Into Sms_UserLog(UserCode,LogonTime,LogonIp,Remark) Values({0},GetDate(),'{1}','{2}')",
                    user.Code, (GetLocalIpAddr() ?? "").Replace("'", "''"), (GetLocalMacAddr() ?? "").Replace("'", "''"));
                new DataBase().ExecuteNonQuery(sqlstr);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取mac地址
        /// </summary>
        /// <returns></returns>
        public string GetLocalMacAddr()
        {
            // Joins the MAC addresses of IP-enabled adapters with commas and drops the trailing
            // comma. For example, two adapters A and B give "A,B", and none gives "".
            System.Text.StringBuilder allmac = new System.Text.StringBuilder();
            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
            System.Management.ManagementObjectCollection moc = mc.GetInstances();
            foreach (System.Management.ManagementObject mo in moc)
            {
                if (mo["IPEnabled"].ToString() == "True")
                    allmac.Append(mo["MacAddress"].ToString()).Append(",");
            }
            if (allmac.Length > 0)
                allmac.Remove(allmac.Length - 1, 1);
            return allmac.ToString();
        }

        /// <summary>
        /// 获取ip地址
        /// </summary>
        /// <returns></returns>
        public string GetLocalIpAddr()
        {
            try
            {
                // The address is the one the remote service reports for this client. Errors are
                // logged and return "".
                CheGlobalService.GlobalService service = new CheGlobalService.GlobalService();
                return service.GetClientIpAddress();
            }
            catch(Exception ex)
            {
                Common.SaveLogger(ex);
                return "";
            }
        }

        private void chkSaveUser_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking remember-user disables and unchecks remember-password, so a password is
            // only stored together with a work number.
            if (chkSaveUser.Checked)
            {
                chkSavePwd.Enabled = true;
            }
            else
            {
                chkSavePwd.Enabled = false;
                chkSavePwd.Checked = false;
            }
        }

        private void lblUrlAndTel_Click(object sender, EventArgs e)
        {
            GoToSiteIndex();
        }

        /// <summary>
        /// 访问公司网站主页
        /// </summary>
        private void GoToSiteIndex()
        {
            // Opens the site home page by starting Internet Explorer by its executable name.
            System.Diagnostics.Process.Start("IExplore.exe", "http://www.sampletech.example");
        }

        private void FrmLogon_MouseDown(object sender, MouseEventArgs e)
        {
            _downPoint = new Point(e.X, e.Y);
        }

        private void FrmLogon_MouseMove(object sender, MouseEventArgs e)
        {
            // The form moves only while the left button is held. For example, pressed at (10,5)
            // and now at (30,8), the form shifts by (20,3).
            if (e.Button == MouseButtons.Left)
            {
                this.Location = new Point(this.Location.X + e.X - _downPoint.X, this.Location.Y + e.Y - _downPoint.Y);
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            // The hover image is set to LogonClose2 on every mouse move over picClose and restored
            // to LogonClose when the pointer leaves.
            picClose.Image = Com.NORDADOR.Properties.Resources.LogonClose;
        }

        private void picClose_MouseMove(object sender, MouseEventArgs e)
        {
            picClose.Image = Com.NORDADOR.Properties.Resources.LogonClose2;
        }
    }
}
