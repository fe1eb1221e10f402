/*
 * Drives the SMS bill window and the own-profile and password dialogs through their real forms
 * against the test database, checking what grids, labels and message boxes show. Bill tests seed
 * Sms_SendBill or Sms_RechargeLog rows whose content or remark starts with a per-instance tag,
 * sign in as the seed user, pin the sign-in time to Day and open the bill. Bill then deletes every
 * tagged row even when the test fails, and Shown filters grid rows back to that tag, so other data
 * in the tables doesn't disturb the comparisons. Profile and password tests instead create a
 * throwaway user with OwnUser, sign in as it through the logon form and drop it and its log rows
 * afterwards. All UI work goes through Run, which executes on the UI thread and disposes every
 * form the test opened.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Com.EVMEFEN.Common;
using Com.NORDADOR;
using Com.NORDADOR.Global;
using Com.NORDADOR.Sms;
using Com.NORDADOR.User;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace ComNORDADOR.Tests
{
    /// <summary>The SMS bill and recharge log window; the user's own profile and password.</summary>
    public class BillAndProfileTests
    {
        /// <summary>Sign-in day (server clock) of the bill tests, a Wednesday; the rows of a run carry its tag.</summary>
        static readonly DateTime Day = new DateTime(2003, 6, 18);
        /// <summary>
        /// Ten hex digits of a new GUID per test instance (xUnit builds one per test), so rows left
        /// by other runs or tests match neither the Like filter in Bill nor the prefix in Shown.
        /// </summary>
        readonly string _tag = "bap" + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>Runs the test on the UI thread; closes the windows it opened, also when it fails.</summary>
        static void Run(Action test)
        {
            Ui.Run(() =>
            {
                // Snapshot of the forms already open, so the finally block disposes only those
                // this test added, the most recently opened first.
                var before = Application.OpenForms.Cast<Form>().ToArray();
                try { test(); }
                finally { SignInTests.Dispose(Application.OpenForms.Cast<Form>().Except(before).Reverse().ToArray()); }
            });
        }

        static void Fill(Form f, string names, params string[] values)
        {
            // names is a comma list matched by position to values; fewer values than names throws
            // IndexOutOfRangeException, and extra values are ignored.
            var n = names.Split(',');
            for (int i = 0; i < n.Length; i++) Ui.Get<TextEdit>(f, n[i]).Text = values[i];
        }

        static T Opened<T>() where T : Form
        {
            // Ui.Pump lets the form shown by the preceding click open; Last then takes the newest
            // form of that type, since earlier instances may still be open, and throws if none is
            // open.
            Ui.Pump(300);
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Raises the click by calling OnClick through Ui.Call, which also works for labels, as
        /// they have no PerformClick.
        /// </summary>
        static void Click(object owner, string control) { Ui.Call(Ui.Get<Control>(owner, control), "OnClick", EventArgs.Empty); }

        void AddBill(DateTime time, string name, string mobile = "13900000000", string remark = null)
        {
            // Every bill belongs to user 1 with one message; the content is tag-name so Shown can
            // recover the name, and the remark defaults to the bare tag so Bill's cleanup (Remark
            // Like tag%) finds it. A remark passed in must also start with the tag, or the row is
            // left behind.
            TestDb.Db.ExecuteNonQuery("Insert Into Sms_SendBill(UserCode,CreateTime,Mobile,SmsContent,SmsNum,Remark) Values (1,@t,@m,@c,1,@r)",
                TestDb.P("@t", time, "@m", mobile, "@c", _tag + "-" + name, "@r", remark ?? _tag));
        }

        void Bill(Action test)
        {
            try { Run(test); }
            finally
            {
                // Runs after Run has closed the forms and deletes row by row by Code from both
                // tables; the recharge test gives its rows tagged remarks so the same sweep
                // removes them.
                foreach (var t in new[] { "Sms_SendBill", "Sms_RechargeLog" })
                    foreach (DataRow r in TestDb.Db.ExecuteQuery("Select Code From " + t + " Where UserCode=1 And Remark Like @m", TestDb.P("@m", _tag + "%"), "t").Tables[0].Rows)
                        TestDb.Db.ExecuteNonQuery("Delete From " + t + " Where Code=@c", TestDb.P("@c", r[0]));
            }
        }

        /// <summary>Names (after the tag) of this run's rows in a grid of the bill window, in the grid's order.</summary>
        string Shown(FrmSmsBill bill, string grid = "gclSmsBill", string column = "SmsContent")
        {
            // The grid's DataSource must be a DataTable; rows keep the order the window's query
            // returned, and rows without the tag-dash prefix are dropped, so content tag-first
            // yields first.
            var table = (DataTable)Ui.Get<DevExpress.XtraGrid.GridControl>(bill, grid).DataSource;
            return string.Join(",", table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column]))
                .Where(v => v.StartsWith(_tag + "-")).Select(v => v.Substring(_tag.Length + 1)));
        }

        FrmMain _main;

        /// <summary>Signs in as the seed user on Day and opens the bill from the main toolbar.</summary>
        FrmSmsBill OpenBill()
        {
            FrmLogon logon;
            _main = SignInTests.SignInAsSeedUser(out logon);
            // Pins the cached user's CreateTime to 10:00 on Day after signing in; the first test
            // shows the window's default start and end come from it, which keeps the date results
            // independent of the real clock.
            Cache.User.CreateTime = Day.AddHours(10);
            Ui.Call(Ui.Get<BarLargeButtonItem>(_main, "blbtnSmsBill"), "OnClick");
            return Opened<FrmSmsBill>();
        }

        static void Query(FrmSmsBill bill, DateTime? start = null, DateTime? end = null)
        {
            // Only non-null bounds replace the editors' values, so Query(bill) re-runs with the
            // current range and condition.
            if (start != null) bill.dteStartTime.EditValue = start;
            if (end != null) bill.dteEndTime.EditValue = end;
            bill.btnQuery.PerformClick();
        }

        [Fact]
        public void BillOpensFromItsThreePlacesAndQueriesTheSignInDay()
        {
            // Rows at Day's first and last second and one each just outside: the default range
            // must hold both ends and exclude the neighbours.
            AddBill(Day.AddSeconds(-1), "before");
            AddBill(Day, "first");
            AddBill(Day.AddDays(1).AddSeconds(-1), "last");
            AddBill(Day.AddDays(1), "after");
            Bill(() =>
            {
                var bill = OpenBill();
                // Both editors hold the 10:00 timestamp, yet the query covers the whole day, so
                // the window widens the range to the day's start and end itself.
                Assert.Equal(new object[] { Day.AddHours(10), Day.AddHours(10) }, new[] { bill.dteStartTime.EditValue, bill.dteEndTime.EditValue });
                Assert.Equal("last,first", Shown(bill));
                bill.Dispose();
                // The other two routes must open a bill with the same default query: the
                // remaining-count label of the main window and the bill button inside the
                // batch-send window.
                Click(_main, "lblSmsNum");
                Assert.Equal("last,first", Shown(Opened<FrmSmsBill>()));
                Ui.Call(Ui.Get<BarLargeButtonItem>(_main, "blbtnSendSms"), "OnClick");
                Ui.Get<SimpleButton>(Opened<FrmSmsMessageBatchSend>(), "btnLookSmsBill").PerformClick();
                Assert.Equal("last,first", Shown(Opened<FrmSmsBill>()));
            });
        }

        [Fact]
        public void BillQueriesByDateRangeQuickRangeAndCondition()
        {
            // Eight rows, A to H by position: the last second of the previous month, the first of
            // this month, the last second of the Sunday before Day's week, that week's Monday,
            // noon the day before Day, Day's start, noon on Day, and the midnight after Day.
            DateTime[] times = { new DateTime(2003, 5, 31, 23, 59, 59), new DateTime(2003, 6, 1), new DateTime(2003, 6, 15, 23, 59, 59),
                new DateTime(2003, 6, 16), new DateTime(2003, 6, 17, 12, 0, 0), Day, Day.AddHours(12), new DateTime(2003, 6, 19) };
            string mobile = "139" + new Random().Next(10000000, 99999999);
            // Row i gets letter i; only F (index 5) gets the random mobile and the remark
            // tag-note, which the condition queries single out, while the others use the shared
            // number and the bare tag.
            for (int i = 0; i < times.Length; i++) AddBill(times[i], "ABCDEFGH".Substring(i, 1), i == 5 ? mobile : "13900000000", i == 5 ? _tag + "-note" : null);
            Bill(() =>
            {
                var bill = OpenBill();
                // From the Sunday before Day's week to the day before Day gives E,D,C newest
                // first; E at noon on the end date is included, so the end date counts up to its
                // last second.
                Query(bill, new DateTime(2003, 6, 15), new DateTime(2003, 6, 17));
                Assert.Equal("E,D,C", Shown(bill));

                // Quick ranges from Wed 2003-06-18, weeks from Monday; each button queries at once.
                var expected = new[] { "今天 06-18 06-18 G,F", "昨天 06-17 06-17 E", "本周 06-16 06-22 H,G,F,E,D", "上周 06-09 06-15 C",
                    "本月 06-01 06-30 H,G,F,E,D,C,B", "上月 05-01 05-31 A", "今年 01-01 12-31 H,G,F,E,D,C,B,A" };
                // Each string pairs the button text, start and end month-day and the rows shown.
                // Weeks run Monday to Sunday, so D is this week and C last week; H, the midnight
                // after Day, is outside today yet inside this week, month and year.
                Assert.Equal(expected, bill.uclDevDateBtnListQuickSelect.Controls.OfType<SimpleButton>().Select(b =>
                {
                    b.PerformClick();
                    return b.Text + ((DateTime)bill.dteStartTime.EditValue).ToString(" MM-dd") + ((DateTime)bill.dteEndTime.EditValue).ToString(" MM-dd ") + Shown(bill);
                }).ToArray());

                // Each condition filters its own column (within this year); a cleared condition drops the value.
                var items = bill.cboQueryCondition.Properties.Items;
                // Condition i takes value i: a part of F's mobile from its third digit, G's full
                // content, and the remark suffix -note, each found only in its own column, so all
                // three match substrings.
                string[] values = { mobile.Substring(2), _tag + "-G", "-note" };
                Assert.Equal(new[] { "F", "G", "F" }, values.Select((v, i) =>
                {
                    // The last quick button pressed was the year, so these queries run over the
                    // whole year.
                    bill.cboQueryCondition.SelectedItem = items[i];
                    bill.txtQueryValue.Text = v;
                    Query(bill);
                    return Shown(bill);
                }).ToArray());
                // txtQueryValue still holds -note here; all eight rows coming back shows it no
                // longer filters.
                bill.cboQueryCondition.EditValue = null;
                Query(bill);
                Assert.Equal("H,G,F,E,D,C,B,A", Shown(bill));
            });
        }

        [Fact]
        public void LongBillIsPagedTwentyAtATime()
        {
            // 45 rows a minute apart from Day's start, named 00 to 44, so newest first they run
            // from 44 down to 00.
            for (int i = 0; i < 45; i++) AddBill(Day.AddMinutes(i), i.ToString("00"));
            Bill(() =>
            {
                var bill = OpenBill();
                var pager = Ui.Get<Control>(bill, "uclPagingToolBarSmsBill");
                // go clicks a pager button, or none, and returns the pager's info label, the count
                // of shown rows and the first and last names; the grid holds only the current
                // page.
                Func<string, string> go = button =>
                {
                    if (button != null) Ui.Get<SimpleButton>(pager, button).PerformClick();
                    var rows = Shown(bill).Split(',');
                    return Ui.Get<LabelControl>(pager, "lblInfo").Text + " " + rows.Length + ":" + rows[0] + "-" + rows.Last();
                };
                // Index 1 is the content condition (it matched G's content above), and the bare
                // tag matches exactly the 45 rows of this run.
                bill.cboQueryCondition.SelectedItem = bill.cboQueryCondition.Properties.Items[1];
                bill.txtQueryValue.Text = _tag;
                Query(bill);
                // slices[n] is page n at 20 a page: page 1 holds 44 to 25, page 2 24 to 05, page 3
                // the last 5 rows, 04 to 00; index 0 is unused.
                string[] slices = { "", "20:44-25", "20:24-05", "5:04-00" };
                // Next walks to page 3 and a further next stays there; previous and first go back,
                // previous on page 1 stays on page 1, and last jumps to page 3.
                Assert.Equal(new[] { 1, 2, 3, 3, 2, 1, 1, 3 }.Select(n => "第 " + n + "/3 页，每页 20 条，共 45 条记录 " + slices[n]),
                    new[] { null, "btnNext", "btnNext", "btnNext", "btnPrevious", "btnFirst", "btnPrevious", "btnLast" }.Select(go).ToArray());
                // A new query starts again at the first page.
                bill.txtQueryValue.Text = _tag + "-0";
                Query(bill);
                // tag-0 matches only 00 to 09, 10 rows on one page; the pager was on page 3 before
                // this query, so the reset to page 1 shows.
                Assert.Equal("第 1/1 页，每页 20 条，共 10 条记录 10:09-00", go(null));
            });
        }

        [Fact]
        public void RechargeTabListsTheRechargesInTheDateRange()
        {
            // Four recharges: the second before Day, 09:00 on Day, Day's last second and the
            // following midnight, with Remark tag-i and Numed 1100 + i.
            var times = new[] { Day.AddSeconds(-1), Day.AddHours(9), Day.AddDays(1).AddSeconds(-1), Day.AddDays(1) };
            for (int i = 0; i < times.Length; i++)
                TestDb.Db.ExecuteNonQuery("Insert Into Sms_RechargeLog(UserCode,CreateTime,Num,Numed,Remark) Values (1,@t,100,@d,@r)",
                    TestDb.P("@t", times[i], "@d", 1100 + i, "@r", _tag + "-" + i));
            Bill(() =>
            {
                var bill = OpenBill();
                // The recharge tab is selected by index so the query fills gclRechargeLog; the
                // default range keeps only rows 1 and 2, both on Day.
                Ui.Get<DevExpress.XtraTab.XtraTabControl>(bill, "xtbcSmsBill").SelectedTabPageIndex = 1;
                Query(bill);
                Assert.Equal("2,1", Shown(bill, "gclRechargeLog", "Remark"));
                // Moving only the start back a day brings in row 0, while row 3 at the next
                // midnight stays out.
                Query(bill, Day.AddDays(-1));
                Assert.Equal("2,1,0", Shown(bill, "gclRechargeLog", "Remark"));
                // The tag holds only hex digits, so it needs no quote escaping in the filter;
                // after the first two columns come the amount 100 and Numed 1101, inserted for i =
                // 1.
                Assert.Equal("100 1101", string.Join(" ", ((DataTable)Ui.Get<DevExpress.XtraGrid.GridControl>(bill, "gclRechargeLog").DataSource)
                    .Select("Remark='" + _tag + "-1'")[0].ItemArray.Skip(2).Take(2)));
            });
        }

        /// <summary>A user of the test's own (李四, signature 【李四】, password pw1), so that changing it disturbs no other test.</summary>
        sealed class OwnUser : IDisposable
        {
            /// <summary>
            /// A fresh 13-character name per instance, so the row is unique and changing it touches
            /// no other user.
            /// </summary>
            public readonly string Name = "b" + Guid.NewGuid().ToString("N").Substring(0, 12);
            public readonly int Code;

            public OwnUser()
            {
                // The password is stored as GetMd5Data_Web of pw1, since signing in with pw1 must
                // then succeed.
                TestDb.Db.ExecuteNonQuery("Insert Into Sms_User(UserName,Password,RealName,Sex,State,SmsNum,SmsName) Values (@u,@p,'李四','0','1',50,'【李四】')",
                    TestDb.P("@u", Name, "@p", Security.GetMd5Data_Web("pw1")));
                // The database assigns Code; it is read back by the unique user name.
                Code = Convert.ToInt32(Field("Code", "UserName", Name));
            }

            public object Field(string name, string key = "Code", object value = null)
            {
                // name and key are spliced into the SQL text, so only column names may be passed;
                // the value is a parameter and defaults to this user's Code.
                return TestDb.Db.ExecuteScalar("Select " + name + " From Sms_User Where " + key + "=@k", TestDb.P("@k", value ?? Code));
            }

            public FrmMain SignIn(string password = "pw1")
            {
                var logon = new FrmLogon();
                logon.Show();
                Ui.Get<CheckEdit>(logon, "chkSaveUser").Checked = false;
                // SignIn gives null when signing in works and the shown error otherwise, as in the
                // wrong-password check below; Opened then fetches the new main window.
                Assert.Null(SignInTests.SignIn(logon, Name, password));
                return Opened<FrmMain>();
            }

            public void Dispose()
            {
                // Removes the user's log rows as well as the user.
                TestDb.Db.ExecuteNonQuery("Delete From Sms_UserLog Where UserCode=@c", TestDb.P("@c", Code));
                TestDb.Db.ExecuteNonQuery("Delete From Sms_User Where Code=@c", TestDb.P("@c", Code));
            }
        }

        static void AsOwnUser(Action<OwnUser, FrmMain> test)
        {
            // The user is dropped after Run has closed every form the test opened, even when the
            // test throws.
            using (var user = new OwnUser()) Run(() => test(user, user.SignIn()));
        }

        [Fact]
        public void RemainingCountButtonShowsTheQuotaInTheDatabase()
        {
            AsOwnUser((user, main) =>
            {
                Click(main, "lblSmsNum");
                var bill = Opened<FrmSmsBill>();
                // The quota changes in the database after the window has opened, so the button
                // must read it afresh; Cache.User.SmsNum is updated to it too.
                TestDb.Db.ExecuteNonQuery("Update Sms_User Set SmsNum=37 Where Code=@c", TestDb.P("@c", user.Code));
                // Ui.Messages keeps every message shown; counting it first lets Skip pick out only
                // this test's messages.
                int before = Ui.Messages.Count;
                Ui.Get<SimpleButton>(bill, "btnLookSmsNum").PerformClick();
                Assert.Equal(new[] { "剩余短信数量：37 条！" }, Ui.Messages.Skip(before));
                Assert.Equal(37, Cache.User.SmsNum);
            });
        }

        /// <summary>Clicks the label and acts on the dialog it opens.</summary>
        static void Dialog<T>(FrmMain main, string label, Action<T> act) where T : Form
        {
            // Ui.InDialog performs the click and hands the dialog of type T it opens to act.
            Ui.InDialog(() => Click(main, label), act);
        }

        /// <summary>
        /// The seven profile editors in the order of values in the profile test; the list is filled
        /// and later read back.
        /// </summary>
        const string ProfileEdits = "txtRealName,txtMobile,txtPhone,txtQQ,txtEmail,txtAddress,memRemark";

        [Fact]
        public void OwnProfileIsSavedWithACheckedMobileAndKeptAfterSigningInAgain()
        {
            string[] values = { "王小明", "13912345678", "010-66668888", "12345", "w@example.com", "北京路1号", "老客户" };
            AsOwnUser((user, main) =>
            {
                int before = Ui.Messages.Count;
                Dialog<FrmUserInfo>(main, "lblLogonName", f =>
                {
                    Assert.Equal("李四", Ui.Get<TextEdit>(f, "txtRealName").Text);
                    // The signature is shown but is not the user's to change: a cleared box isn't saved.
                    var sign = Ui.Get<TextBox>(Ui.Get<TextEdit>(f, "txtSmsName"), "Inner");
                    Assert.Equal("【李四】|True", sign.Text + "|" + sign.ReadOnly);
                    sign.Text = "";
                    // Every value is padded with a space on each side; the read-back later expects
                    // the bare values, so saving trims them.
                    Fill(f, ProfileEdits, values.Select(v => " " + v + " ").ToArray());
                    Ui.Get<RadioGroup>(f, "rgpSex").SelectedIndex = 1;
                    // Three bad mobiles (ten digits, a first digit other than 1, a letter) each
                    // keep the dialog open with the format message; the valid one saves and closes
                    // it.
                    foreach (var m in new[] { "1391234567", "23912345678", "1391234567a", values[1] })
                    {
                        Fill(f, "txtMobile", m);
                        Ui.Call(f, "btnSave_Click", null, EventArgs.Empty);
                        Assert.Equal(m != values[1], f.Visible);
                    }
                });
                Assert.Equal(Enumerable.Repeat("手机格式不正确！", 3), Ui.Messages.Skip(before));
                // The name label shows the new real name with the user name in brackets, and
                // SpellName holds the name's initials.
                Assert.Equal("王小明[" + user.Name + "]", Ui.Get<LabelControl>(main, "lblLogonName").Text);
                Assert.Equal("WXM", user.Field("SpellName"));

                // Signing in again to a new main window shows the values were saved in the
                // database, not only kept in the cache.
                main = user.SignIn();
                Assert.Equal("王小明[" + user.Name + "]", Ui.Get<LabelControl>(main, "lblLogonName").Text);
                Dialog<FrmUserInfo>(main, "lblLogonName", f =>
                {
                    Assert.Equal(values, ProfileEdits.Split(',').Select(n => Ui.Get<TextEdit>(f, n).Text));
                    Assert.Equal(1, Ui.Get<RadioGroup>(f, "rgpSex").SelectedIndex);
                });
                // Clicks the first of the bar item's Buttons; the batch-send window still shows
                // the old signature because the cleared box was not saved.
                Ui.Get<System.Collections.Generic.List<ToolStripButton>>(Ui.Get<BarItem>(main, "blbtnSendSms"), "Buttons")[0].PerformClick();
                Assert.Equal("【李四】", Ui.Get<TextEdit>(Opened<FrmSmsMessageBatchSend>(), "txtSmsName").Text);
            });
        }

        [Fact]
        public void PasswordChangeRefusesWrongEntriesThenSignInTakesOnlyTheNewOne()
        {
            AsOwnUser((user, main) =>
            {
                int before = Ui.Messages.Count;
                // Wrong old password, blank new one, two different new ones, then the right
                // entries padded with spaces; each failure keeps the dialog open with one message,
                // and the last must be trimmed, saved and close it.
                foreach (var p in new[] { new[] { "pw2", "new1", "new1" }, new[] { "pw1", " ", " " }, new[] { "pw1", "new1", "new2" }, new[] { " pw1 ", " new1", "new1 " } })
                    Dialog<FrmUpdateSysPwd>(main, "lblUpdatePassword", f =>
                    {
                        Fill(f, "txtOldPwd,txtNewPwd,txtNewPwd2", p);
                        Ui.Call(f, "btnSave_Click", null, EventArgs.Empty);
                        Assert.Equal(p[0] != " pw1 ", f.Visible);
                    });
                Assert.Equal(new[] { "原密码不正确！", "新密码不允许为空！", "两次输入的新密码不一致！" }, Ui.Messages.Skip(before));

                var logon = new FrmLogon();
                logon.Show();
                // The old password is now refused with the wrong-password message; SignIn with
                // new1 asserts its own success.
                Assert.Equal("密码错误！", SignInTests.SignIn(logon, user.Name, "pw1"));
                user.SignIn("new1");
            });
        }
    }
}
