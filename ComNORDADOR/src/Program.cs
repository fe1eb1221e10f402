/*
 * Starts the Windows Forms message loop on an STA thread with visual styles enabled, using the
 * logon form as the main form.
 */
using System;
using System.Windows.Forms;

namespace Com.NORDADOR
{
    /// <summary>
    /// 程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 启动登录窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmLogon());
        }
    }
}
