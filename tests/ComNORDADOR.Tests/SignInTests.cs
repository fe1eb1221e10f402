/*
 * Tests sign-in and exit of the desktop client. One test launches the built program under mono and
 * finds the sign-in window's title in xwininfo's output; the others create FrmLogon in-process and
 * call its handlers. SignIn and SignInAsSeedUser are shared with SendTests, which signs in as the
 * seed number 8001 before every send test. The remembered number and password are checked in the
 * ini file named by Common.SysConfigFileFullName, and sign-ins are checked in Sms_UserLog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Com.EVMEFEN.Common;
using Com.NORDADOR;
using Com.NORDADOR.Global;
using DevExpress.XtraEditors;
using Xunit;

namespace ComNORDADOR.Tests
{
    public class SignInTests
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Types the number and password and clicks the sign-in picture; returns the message shown, if any.</summary>
        internal static string SignIn(FrmLogon logon, string name, string password)
        {
            Ui.Get<TextEdit>(logon, "txtLogonName").Text = name;
            Ui.Get<TextEdit>(logon, "txtPassword").Text = password;
            // Counting messages before the click tells a new message apart from one left by an
            // earlier call; null means the sign-in showed none.
            int before = Ui.Messages.Count;
            Ui.Call(logon, "picLogon_Click", null, EventArgs.Empty);
            return Ui.Messages.Count > before ? Ui.Messages.Last() : null;
        }

        /// <summary>Signs in as the seed user and returns the main window it opens.</summary>
        internal static FrmMain SignInAsSeedUser(out FrmLogon logon)
        {
            logon = new FrmLogon();
            logon.Show();
            // 8001 with password 123456 is the seed account, and signing in with it must show no
            // message.
            Assert.Null(SignIn(logon, "8001", "123456"));
            Ui.Pump();
            return Application.OpenForms.OfType<FrmMain>().Last();
        }

        /// <summary>Closes the sign-in and main windows without ending the test's message loop.</summary>
        internal static void Dispose(params Form[] forms)
        {
            foreach (var f in forms) f.Dispose();
        }

        [Fact]
        public void StartShowsTheSignInWindowWithTheVersion()
        {
            // Version.ini is deleted first, so the title checked below must come up without that
            // file present.
            File.Delete(Path.Combine(Bin, "Version.ini"));
            var app = Process.Start(new ProcessStartInfo("mono", "Com.NORDADOR.exe") { WorkingDirectory = Bin, UseShellExecute = false });
            try
            {
                string windows = "";
                // Polls xwininfo's window tree every 500 ms, at most 60 times (about 30 seconds),
                // until the expected title ending and its closing quote appear. xwininfo prints
                // window names in double quotes.
                for (int i = 0; i < 60 && !windows.Contains(" V2012\""); i++)
                {
                    Thread.Sleep(500);
                    var xwininfo = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
                    windows = xwininfo.StandardOutput.ReadToEnd();
                    xwininfo.WaitForExit();
                }
                Assert.Contains("短信平台 - 示例网络科技 V2012\"", windows);
            }
            finally
            {
                // The launched program is killed whatever the outcome, so it does not outlive the
                // test.
                app.Kill();
            }
        }

        [Fact]
        public void WrongEntriesAreRefusedWithTheirMessages()
        {
            // The password is stored as Security.GetMd5Data_Web of pw with State '0'. Signing in
            // with pw below must give the disabled-account message, not a password error.
            TestDb.Db.ExecuteNonQuery("Insert Into Sms_User(UserName,Password,State,SmsNum) Values (@u,@p,'0',0)",
                TestDb.P("@u", "8002", "@p", Security.GetMd5Data_Web("pw")));
            try
            {
                Ui.Run(() =>
                {
                    var logon = new FrmLogon();
                    logon.Show();
                    // Each attempt trips a different refusal: blank number, empty password,
                    // unknown number, wrong password, then the disabled account. None of them
                    // opens a main window.
                    Assert.Equal("工号不允许为空！", SignIn(logon, " ", "123456"));
                    Assert.Equal("密码不允许为空！", SignIn(logon, "8001", ""));
                    Assert.Equal("工号不存在！", SignIn(logon, "nobody", "123456"));
                    Assert.Equal("密码错误！", SignIn(logon, "8001", "654321"));
                    Assert.Equal("该工号已被禁用！", SignIn(logon, "8002", "pw"));
                    Assert.Empty(Application.OpenForms.OfType<FrmMain>());
                    logon.Dispose();
                });
            }
            finally
            {
                TestDb.Db.ExecuteNonQuery("Delete From Sms_User Where UserName='8002'");
            }
        }

        [Fact]
        public void SignInOpensMainWindowLogsAndRemembersTheEntries()
        {
            // The log count is read before the two sign-ins below, each of which must add one row.
            int logs = Convert.ToInt32(TestDb.Db.ExecuteScalar("Select Count(*) From Sms_UserLog Where UserCode=1"));
            Ui.Run(() =>
            {
                var logon = new FrmLogon();
                logon.Show();
                Ui.Get<CheckEdit>(logon, "chkSaveUser").Checked = true;
                Ui.Get<CheckEdit>(logon, "chkSavePwd").Checked = true;
                Assert.Null(SignIn(logon, "8001", "123456"));
                Ui.Pump();
                var main = Application.OpenForms.OfType<FrmMain>().Single();
                Assert.False(logon.Visible);
                Assert.Equal("张三[8001]", Ui.Get<LabelControl>(main, "lblLogonName").Text);
                // The sign-in time label shows Cache.User.CreateTime, which must also fall within
                // a minute of now.
                Assert.Equal(Cache.User.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"), Ui.Get<LabelControl>(main, "lblLogonTime").Text);
                Assert.InRange((Cache.User.CreateTime - DateTime.Now).TotalMinutes, -1, 1);
                Assert.Equal("剩余短信 1000 条", Ui.Get<LabelControl>(main, "lblSmsNum").Text);
                Dispose(main, logon);

                // The ini must not hold the number as plain USER=8001 nor an empty PWD entry. Yet
                // the next sign-in window fills both back in.
                string ini = File.ReadAllText(Common.SysConfigFileFullName);
                Assert.DoesNotContain("USER=8001", ini);
                Assert.DoesNotContain("PWD=\r\n", ini);

                // The next start fills both in again; without "remember number" both are cleared.
                var next = new FrmLogon();
                next.Show();
                Assert.Equal("8001", Ui.Get<TextEdit>(next, "txtLogonName").Text);
                Assert.Equal("123456", Ui.Get<TextEdit>(next, "txtPassword").Text);
                Assert.True(Ui.Get<CheckEdit>(next, "chkSavePwd").Checked);
                // Unticking remember number also unticks remember password, and after this sign-in
                // both ini entries are empty.
                Ui.Get<CheckEdit>(next, "chkSaveUser").Checked = false;
                Assert.False(Ui.Get<CheckEdit>(next, "chkSavePwd").Checked);
                Assert.Null(SignIn(next, "8001", "123456"));
                Ui.Pump();
                Dispose(Application.OpenForms.OfType<FrmMain>().Single(), next);
                Assert.Equal("", ConfigManager.IniReadValue("USERINFO", "USER", Common.SysConfigFileFullName));
                Assert.Equal("", ConfigManager.IniReadValue("USERINFO", "PWD", Common.SysConfigFileFullName));
            });
            var log = TestDb.Db.ExecuteQuery("Select LogonIp,Remark From Sms_UserLog Where UserCode=1 Order By Code Desc", "t").Tables[0];
            Assert.Equal(logs + 2, log.Rows.Count);
            // LogonIp must match what the global service reports for this client. Remark must
            // start with six upper-case hex pairs joined by colons, followed by a comma or
            // nothing.
            Assert.Equal(new CheGlobalService.GlobalService().GetClientIpAddress(), log.Rows[0]["LogonIp"]);
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}(,|$)", (string)log.Rows[0]["Remark"]);
        }

        [Fact]
        public void ExitFromTheMainWindowAsksFirstThenEndsTheProgram()
        {
            Ui.Run(() =>
            {
                FrmLogon logon;
                var main = SignInAsSeedUser(out logon);
                // Cancel keeps the main window open after the confirmation question. The second
                // exit request is not cancelled and ends the program.
                Ui.Answer(DialogResult.Cancel);
                Ui.Call(main, "blbtnExit_ItemClick", null, null);
                Assert.Equal("确定要退出系统吗？", Ui.Messages.Last());
                Assert.True(main.Visible);
                Ui.Call(main, "blbtnExit_ItemClick", null, null);
            });
            Assert.True(Ui.LoopEnded());
        }

        [Fact]
        public void ClosingTheSignInWindowEndsTheProgram()
        {
            Ui.Run(() =>
            {
                var logon = new FrmLogon();
                logon.Show();
                // Closing the sign-in window without signing in ends the loop, as the check after
                // Run confirms.
                logon.Close();
            });
            Assert.True(Ui.LoopEnded());
        }

        [Fact]
        public void SiteLinkOpensTheSiteInTheBrowser()
        {
            // Five levels up from the output directory, stubs/IExplore is put first on PATH using
            // the Unix separator. IEXPLORE_LOG names the file from which the test reads the opened
            // address.
            string stubs = Path.GetFullPath(Path.Combine(Bin, "../../../../../stubs/IExplore"));
            string record = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", record);
            Ui.Run(() =>
            {
                var logon = new FrmLogon();
                logon.Show();
                Ui.Call(logon, "lblUrlAndTel_Click", null, EventArgs.Empty);
                logon.Dispose();
            });
            // The address may be written after Run returns, so the file is polled up to 50 times
            // at 100 ms (five seconds) until it is non-empty.
            for (int i = 0; i < 50 && new FileInfo(record).Length == 0; i++) Thread.Sleep(100);
            Assert.Equal("http://www.sampletech.example", File.ReadAllText(record).Trim());
        }

        [Fact]
        public void ErrorShownIsAlsoWrittenToTheDayLog()
        {
            string text = "boom " + Guid.NewGuid();
            // ShowMsg of an exception must show its message and also append it to that day's log:
            // log_ followed by yyyyMMdd and .html under Common.SysLogPath.
            Ui.Run(() => Common.ShowMsg(new Exception(text)));
            Assert.Equal(text, Ui.Messages.Last());
            Assert.Contains(text, File.ReadAllText(Common.SysLogPath + "\\log_" + DateTime.Now.ToString("yyyyMMdd") + ".html"));
        }
    }
}
