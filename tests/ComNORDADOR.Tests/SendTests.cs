/*
 * Drives the client's batch send window from inside the test process. Each test signs in as the
 * seed user, opens the window from the main toolbar and works its controls and handlers directly.
 * Every message a test sends carries the per-instance Tag in its content, so the bills and outbox
 * lines it checks are found by that tag alone. WithSendWindow reads SmsNum and SmsSendNum of
 * account 1 before the test and writes them back afterwards. It also deletes the tagged bills and
 * removes Dir, so quota changes and imported files do not carry over. Modal dialogs are handled by
 * timers started before the click that opens them, because that click does not return until the
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.EVMEFEN.Common;
using Com.NORDADOR;
using Com.NORDADOR.Global;
using Com.NORDADOR.Other;
using Com.NORDADOR.Sms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using NPOI.HSSF.UserModel;
using Xunit;

namespace ComNORDADOR.Tests
{
    public class SendTests
    {
        const string Sign = "【示例科技】";
        /// <summary>
        /// The outbox file in the test's base directory is named by the smsOutboxFile app setting,
        /// or outbox.txt when that setting is missing.
        /// </summary>
        static readonly string Outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["smsOutboxFile"] ?? "outbox.txt");
        static readonly Random Rnd = new Random();
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own Tag and its
        /// own Dir.
        /// </summary>
        readonly string Tag = Utils.GetNewGuidCs().Substring(0, 8); // in the content of every message a test sends
        readonly string Dir = Path.Combine(Path.GetTempPath(), Utils.GetNewGuidCs());

        /// <summary>
        /// The upper bound of Rnd.Next is exclusive, so this yields 13 followed by nine digits, an
        /// eleven-digit number.
        /// </summary>
        static string NewMobile() { return "13" + Rnd.Next(100000000, 999999999); }
        static void Click(Form f, string name)
        {
            var c = Ui.Get<object>(f, name);
            // A BarItem is pressed through the first ToolStripButton of its Buttons member; any
            // other control has its OnClick handler called with empty arguments.
            if (c is BarItem) Ui.Get<List<ToolStripButton>>(c, "Buttons")[0].PerformClick(); else Ui.Call(c, "OnClick", EventArgs.Empty);
        }
        /// <summary>
        /// The rows the tests click and read are those of the DataGridView held in the Grid member
        /// of the form's gridControl1.
        /// </summary>
        static DataGridView Grid(Form f) { return Ui.Get<DataGridView>(Ui.Get<GridControl>(f, "gridControl1"), "Grid"); }
        /// <summary>
        /// Application.OpenForms keeps forms in the order they opened, so this picks the newest
        /// window of that type.
        /// </summary>
        static T Last<T>() { return Application.OpenForms.OfType<T>().Last(); }
        static string Text(Form f, string name) { return Ui.Get<Control>(f, name).Text; }
        static void Set(Form f, string name, string text) { Ui.Get<Control>(f, name).Text = text; }

        static void ClickCell(DataGridView g, string column, int row)
        {
            // Callers pass row -1 to reach the column header cell. The point clicked is 5 pixels
            // in from the cell's top-left corner.
            var r = g.GetCellDisplayRectangle(g.Columns[column].Index, row, false);
            Ui.Mouse(g, new Point(r.X + 5, r.Y + 5));
        }

        /// <summary>Runs the action on the UI loop once the condition holds.</summary>
        static Timer When(Func<bool> ready, Action act)
        {
            var t = new Timer { Interval = 50 };
            // The timer is disposed before act runs. act may open or close dialogs and pump
            // messages, and a timer still running would fire again inside it.
            t.Tick += delegate { if (ready()) { t.Dispose(); act(); } };
            t.Start();
            return t;
        }

        /// <summary>Clicks the file link and, in the open-file dialog, types the file's path and clicks Open.</summary>
        static void ImportFile(FrmSmsMessageBatchSend send, string path)
        {
            // The timer must exist before Click, which does not return while the file dialog is
            // open. It types the path only once the dialog is visible and no message box is in
            // front of it.
            var ofd = Ui.Get<OpenFileDialog>(send, "ofdOpenFile");
            ofd.InitialDirectory = Path.GetDirectoryName(path);
            Func<string, bool> shown = n => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == n);
            var t = When(() => shown("DialogForm") && !shown("MessageBoxForm"), () =>
            {
                Ui.Get<ComboBox>(ofd, "fileNameComboBox").Text = path;
                Ui.Call(ofd, "OnClickOpenSaveButton", null, EventArgs.Empty);
            });
            // If the dialog never shows, finally still disposes the waiting timer so it cannot
            // fire during a later step.
            try { Click(send, "lblFileImport"); } finally { t.Dispose(); }
        }

        /// <summary>Signs in, opens the send window from the main toolbar, runs the test; restores quota, drops bills.</summary>
        void WithSendWindow(Action<FrmMain, FrmSmsMessageBatchSend> test)
        {
            // Quota is read before the window opens, so the finally block can put both counters
            // back however the test ends.
            var quota = Quota();
            Directory.CreateDirectory(Dir);
            try
            {
                Ui.Run(() =>
                {
                    FrmLogon logon;
                    var main = SignInTests.SignInAsSeedUser(out logon);
                    Click(main, "blbtnSendSms");
                    // The toolbar click opened a new send window, so the newest one is the window
                    // under test.
                    try { test(main, Last<FrmSmsMessageBatchSend>()); }
                    finally { SignInTests.Dispose(Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace.StartsWith("Com.NORDADOR")).ToArray()); }
                });
            }
            finally
            {
                // Writes back both counters of the account with Code 1, the one these sends
                // charge, as the UserCode of 1 on the tagged bills shows.
                TestDb.Db.ExecuteNonQuery("Update Sms_User Set SmsNum=@n,SmsSendNum=@s Where Code=1", TestDb.P("@n", quota[0], "@s", quota[1]));
                // Bills are deleted one at a time by Code, and only those whose content carries
                // this test's Tag.
                foreach (DataRow r in Bills().Rows) TestDb.Db.ExecuteNonQuery("Delete From Sms_SendBill Where Code=@c", TestDb.P("@c", r["Code"]));
                Directory.Delete(Dir, true);
            }
        }

        static int[] Quota()
        {
            // Returns {SmsNum, SmsSendNum}. A send of n parts in all lowers the first by n and
            // raises the second by n.
            return TestDb.Db.ExecuteQuery("Select SmsNum,SmsSendNum From Sms_User Where Code=1", "t").Tables[0].Rows[0].ItemArray.Select(Convert.ToInt32).ToArray();
        }

        DataTable Bills()
        {
            // The column order matters, because the test-send check skips Code and compares the
            // rest in this order. Order By Code fixes the order in which the list send's bills are
            // compared.
            return TestDb.Db.ExecuteQuery("Select Code,Mobile,SmsContent,SmsNum,Remark,UserCode From Sms_SendBill Where SmsContent Like @t Order By Code", TestDb.P("@t", "%" + Tag + "%"), "t").Tables[0];
        }

        /// <summary>
        /// A missing outbox file counts as no lines, so checks made before any send pass on a fresh
        /// run.
        /// </summary>
        string[] OutboxLines() { return File.Exists(Outbox) ? File.ReadAllLines(Outbox).Where(l => l.Contains(Tag)).ToArray() : new string[0]; }

        /// <summary>Fills in numbers and content, clicks Send with the given answers queued; returns the last message.</summary>
        static string Send(FrmSmsMessageBatchSend send, string mobiles, string content, params DialogResult[] answers)
        {
            Set(send, "memMobiles", mobiles);
            Set(send, "memSmsContent", content);
            Ui.Answer(answers);
            Ui.Call(send, "btnSend_Click", null, EventArgs.Empty);
            // Callers compare whatever the handler showed last, whether a refusal, a question or a
            // success notice.
            return Ui.Messages.Last();
        }

        [Fact]
        public void SendWindowOpensFromToolbarAndRowButtonWithSignatureAndCount()
        {
            string mark = Utils.GetNewGuidCs(), name = "客户" + Tag, mobile = NewMobile();
            TestDb.Db.ExecuteNonQuery("Insert Into Sms_Customer (Code,Name,Mobile,Remark,UserCode) Values (@c,@n,@m,@r,1)",
                TestDb.P("@c", Utils.GetNewGuidCs(), "@n", name, "@m", mobile, "@r", mark));
            try
            {
                WithSendWindow((main, send) =>
                {
                    // A new window starts with no numbers and the account's signature. The
                    // signature's six characters count against the 300 limit: 300 - 6 = 294.
                    Assert.Equal("", Text(send, "memMobiles"));
                    Assert.Equal(Sign, Text(send, "txtSmsName"));
                    Assert.Equal("输入 6 个字，剩余 294 个字。", Text(send, "lblWordNum"));
                    Set(send, "memSmsContent", "您好，明天见");
                    // Six characters of content plus the six of the signature make 12 used and 288
                    // left.
                    Assert.Equal("输入 12 个字，剩余 288 个字。", Text(send, "lblWordNum"));

                    // The signature is changed after the first window opened, and the window
                    // opened from the row below shows the new one. The 8-character Tag plus two
                    // brackets is 10, leaving 290.
                    Cache.User.SmsName = "【" + Tag + "】";
                    Set(main, "bteQuery", name);
                    // The option column sits at the right of the main grid, so the grid is
                    // scrolled before the cell is clicked by position.
                    Ui.ScrollRight(Grid(main));
                    ClickCell(Grid(main), "gcnOption", 0);
                    Ui.Pump();
                    var fromRow = Last<FrmSmsMessageBatchSend>();
                    // The row button opens a second window rather than reusing the toolbar one,
                    // and it fills in that row's mobile.
                    Assert.NotSame(send, fromRow);
                    Assert.Equal(new[] { mobile, "【" + Tag + "】", "输入 10 个字，剩余 290 个字。" }, new[] { "memMobiles", "txtSmsName", "lblWordNum" }.Select(n => Text(fromRow, n)));

                    // An account without a signature sends without one.
                    Cache.User.SmsName = null;
                    Click(main, "blbtnSendSms");
                    // With the signature null, the field is empty and the count starts at 0 of
                    // 300.
                    Assert.Equal(new[] { "", "输入 0 个字，剩余 300 个字。" }, new[] { "txtSmsName", "lblWordNum" }.Select(n => Text(Last<FrmSmsMessageBatchSend>(), n)));
                });
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void CustomerImportQueriesTicksAndAddsValidNewMobilesAndPhones()
        {
            string mark = Utils.GetNewGuidCs(), m1 = NewMobile(), p1 = NewMobile(), p2 = NewMobile();
            // A has a mobile and a mobile-style phone, and B has only a phone. C repeats A's
            // mobile beside a landline. D has a mobile but is left unticked below.
            var rows = new[] { new[] { "A", m1, p1 }, new[] { "B", "", p2 }, new[] { "C", m1, "0571-88888888" }, new[] { "D", NewMobile(), "" } };
            for (int i = 0; i < rows.Length; i++)
                TestDb.Db.ExecuteNonQuery("Insert Into Sms_Customer (Code,Name,Mobile,Phone,Remark,UserCode,CreateTime) Values (@c,@n,@m,@p,@r,1,@t)",
                    TestDb.P("@c", Utils.GetNewGuidCs(), "@n", rows[i][0], "@m", rows[i][1], "@p", rows[i][2], "@r", mark, "@t", new DateTime(2020, 1, 1).AddMinutes(i)));
            try
            {
                WithSendWindow((main, send) =>
                {
                    Set(send, "memMobiles", "13900000000");
                    var seen = new List<string>();
                    // The dialog's Load runs DoEvents, so it shows before it is filled: act once its first query is in.
                    Ui.OnForm<FrmSelectCustomer>(dlg => When(() => Ui.Get<GridControl>(dlg, "gridControl1").DataSource != null, () =>
                    {
                        try
                        {
                            var cbo = Ui.Get<ComboBoxEdit>(dlg, "cboQueryCondition");
                            // Picks the Remark query condition so btnQuery lists only the four
                            // rows stamped with mark.
                            cbo.SelectedItem = cbo.Properties.Items.Cast<ComboBoxItem>().Single(i => i.Value == "Remark");
                            Set(dlg, "txtQueryValue", mark);
                            Ui.Get<SimpleButton>(dlg, "btnQuery").PerformClick();
                            var g = Grid(dlg);
                            Func<DataGridViewRow, DataRowView> row = r => (DataRowView)r.DataBoundItem;
                            // Records every row's SelectFlag in Name order, A to D, whatever order
                            // the grid shows. So 1110 means A, B and C are ticked and D is not.
                            Action ticks = () => seen.Add(string.Concat(g.Rows.Cast<DataGridViewRow>().OrderBy(r => row(r)["Name"]).Select(r => row(r)["SelectFlag"])));
                            // Two clicks on the column header tick every row, then untick every
                            // row, giving 1111 and then 0000.
                            ClickCell(g, "gcnSelectFlag", -1);
                            ticks();
                            ClickCell(g, "gcnSelectFlag", -1);
                            ticks();
                            // With nothing ticked, confirming shows a notice and leaves the dialog
                            // open, which is recorded as the message followed by True.
                            Click(dlg, "blbtnSelected");
                            seen.Add(Ui.Messages.Last() + dlg.Visible);
                            // Clicking a row's Name cell toggles its tick, so A, B and C end up
                            // ticked.
                            foreach (DataGridViewRow r in g.Rows) if ((string)row(r)["Name"] != "D") ClickCell(g, "gcnName", r.Index);
                            ticks();
                            var below = g.GetRowDisplayRectangle(g.Rows.Count - 1, false);
                            // The two mouse actions at a point below the last row close the dialog
                            // with the ticked rows taken. The False visibility and the numbers
                            // checked afterwards show this.
                            Ui.Mouse(g, new Point(below.X + 100, below.Bottom + 20));
                            Ui.Mouse(g, new Point(below.X + 100, below.Bottom + 20), true);
                            seen.Add("open: " + dlg.Visible);
                        }
                        finally { if (dlg.Visible) dlg.Close(); }
                    }));
                    // Queued before the click because the click blocks until the dialog closes. OK
                    // answers the no-selection notice, then No answers the question about clearing
                    // the numbers already in the box, so the typed number stays first.
                    Ui.Answer(DialogResult.OK, DialogResult.No);
                    Click(send, "lblCusImport");
                    Assert.Equal(new[] { "1111", "0000", "请选择客户！True", "1110", "open: False" }, seen);
                    Assert.Equal("是否清除以上手机号码文本框中原有的手机号码？", Ui.Messages.Last());
                    // The result keeps the typed number, then A's mobile and phone, then B's
                    // phone. C's mobile repeats A's and its landline fails the number check, and D
                    // was not ticked.
                    Assert.Equal(string.Join(",", "13900000000", m1, p1, p2), Text(send, "memMobiles"));
                });
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void FileImportReadsTxtAndFirstXlsSheetSkippingRepeatsAndBadOnesAndShowsTheFile()
        {
            string txt = Path.Combine(Dir, "numbers.txt"), xls = Path.Combine(Dir, "numbers.xls"), broken = Path.Combine(Dir, "broken.xls");
            WithSendWindow((main, send) =>
            {
                // Numbers are split on the full-width comma, semicolon and full stop, on the pipe,
                // the ASCII comma and line breaks, and are trimmed. 12345, abc, the blank line and
                // the repeats of the first and second numbers are dropped, leaving six.
                File.WriteAllText(txt, "13800000011，13800000012；13800000013。13800000014|13800000015,12345\n\n13800000011\n 13800000016 \nabc,13800000012\n");
                ImportFile(send, txt);
                Assert.Equal("13800000011,13800000012,13800000013,13800000014,13800000015,13800000016", Text(send, "memMobiles"));
                Assert.Equal("numbers.txt", Text(send, "lblFileInfo"));
                Click(send, "lblFileInfo");
                var info = Last<FrmImpFileInfo>();
                // The view counts the file's five lines, the empty one included, and its grid
                // shows each raw line unsplit.
                Assert.Equal("文件：" + txt + "    共读取 5 行", Text(info, "lblFileName"));
                Assert.Equal(new object[] { "13800000011，13800000012；13800000013。13800000014|13800000015,12345", "", "13800000011" },
                    Grid(info).Rows.Cast<DataGridViewRow>().Take(3).Select(r => r.Cells[0].Value));

                var book = new HSSFWorkbook();
                // The first sheet gets four rows: a text header, a text number, a numeric cell
                // beside a cell holding several numbers, and a repeat in the second column. The
                // second sheet must be ignored.
                var rows = Enumerable.Range(0, 4).Select(book.CreateSheet("号码").CreateRow).ToArray();
                rows[0].CreateCell(0).SetCellValue("手机");
                rows[0].CreateCell(1).SetCellValue("备注");
                rows[1].CreateCell(0).SetCellValue("13800000021");
                rows[2].CreateCell(0).SetCellValue(13800000022d); // a number cell
                rows[2].CreateCell(1).SetCellValue("13800000023|13800000024，bad");
                rows[3].CreateCell(1).SetCellValue("13800000021");
                book.CreateSheet("其他").CreateRow(1).CreateCell(0).SetCellValue("13800000029");
                using (var f = File.Create(xls)) book.Write(f);
                // Yes answers the question about clearing the numbers, so the workbook's numbers
                // replace the text file's numbers instead of following them.
                Ui.Answer(DialogResult.Yes);
                ImportFile(send, xls);
                // The numeric cell comes back as the plain eleven-digit number. The header and bad
                // are dropped, the repeat in the last row is skipped, and nothing from the second
                // sheet appears.
                Assert.Equal("13800000021,13800000022,13800000023,13800000024", Text(send, "memMobiles"));
                Assert.Equal("numbers.xls", Text(send, "lblFileInfo"));
                Click(send, "lblFileInfo");
                // The view reports 3 rows read although four rows were created on the sheet,
                // header included.
                Assert.Equal("文件：" + xls + "    共读取 3 行", Text(Last<FrmImpFileInfo>(), "lblFileName"));

                // Plain text saved under an .xls name must bring exactly one message and clear the
                // file label. The earlier numbers must stay, and clicking the empty label must
                // open no new file view.
                File.WriteAllText(broken, "13800000028");
                int messages = Ui.Messages.Count, views = Application.OpenForms.OfType<FrmImpFileInfo>().Count();
                ImportFile(send, broken);
                Assert.Equal(messages + 1, Ui.Messages.Count);
                Assert.Equal("", Text(send, "lblFileInfo"));
                Assert.Equal("13800000021,13800000022,13800000023,13800000024", Text(send, "memMobiles"));
                Click(send, "lblFileInfo");
                Assert.Equal(views, Application.OpenForms.OfType<FrmImpFileInfo>().Count());
            });
        }

        [Fact]
        public void TestSendGoesToTheOneNumberSignedAndLogged()
        {
            string mobile = NewMobile(), content = "测试" + Tag;
            WithSendWindow((main, send) =>
            {
                var before = Quota();
                Set(send, "memSmsContent", content);
                // Sets the test number, runs the test-send handler and returns the last message
                // shown.
                Func<string, string> test = m => { Set(send, "txtTestMobile", m); Ui.Call(send, "btnTestSend_Click", null, EventArgs.Empty); return Ui.Messages.Last(); };
                // A single space counts as empty, and ten digits fail the format check; neither
                // attempt writes to the outbox.
                Assert.Equal("测试手机号码不允许为空，请输入", test(" "));
                Assert.Equal("测试手机号码格式不正确，请重新输入", test("1380000001"));
                Assert.Empty(OutboxLines());
                Assert.Equal("测试短信发送成功！", test(mobile));
                // One number of one part lowers SmsNum by 1 and raises SmsSendNum by 1.
                Assert.Equal(new[] { before[0] - 1, before[1] + 1 }, Quota());
                // After Code is skipped, the bill holds the mobile, the content with the signature
                // at its end, one part, the test-send remark and UserCode 1. Non-string values are
                // converted to int so the column types do not matter.
                Assert.Equal(new object[] { mobile, content + Sign, 1, "测试短信", 1 },
                    Bills().Rows.Cast<DataRow>().Single().ItemArray.Skip(1).Select(v => v is string ? v : (object)Convert.ToInt32(v)));
                // An outbox line is the mobile, a tab, the signed content and two tabs, followed
                // by a value that starts with four digits and a dash.
                Assert.Matches("^" + mobile + "\t" + content + Sign + "\t\t\\d{4}-", OutboxLines().Single());
            });
        }

        [Fact]
        public void SendToTheListRefusesBadInputThenChargesPartsTimesNumbers()
        {
            // Tag has 8 characters, so the content is 70.
            string a = NewMobile(), b = NewMobile(), content = Tag + new string('短', 62); // 76 with the signature: 2 parts
            WithSendWindow((main, send) =>
            {
                var before = Quota();
                Assert.Equal("手机号码不允许为空，请输入！", Send(send, " ", content));
                // One bad number in the list refuses the whole send, and the message names that
                // number.
                Assert.Equal("手机号码【12345】格式不正确！", Send(send, a + ",12345," + b, content));
                Assert.Equal("短信内容不允许为空，请输入", Send(send, a, "  "));
                // 8 + 287 = 295 characters plus the six-character signature make 301, one over the
                // 300 limit, so the signature counts toward it.
                Assert.Equal("短信内容太长，长度不允许超过300个字符，请重新输入", Send(send, a, Tag + new string('长', 287)));
                // Answering No to the confirmation stops the send, which leaves the quota and the
                // outbox as they were.
                Assert.Equal("是否继续发送短信？", Send(send, a, content, DialogResult.No));
                Assert.Equal(before, Quota());
                Assert.Empty(OutboxLines());

                // The full-width comma and the comma with a space both separate numbers, and the
                // repeated a is sent once. That makes 2 numbers times 2 parts, so 4 are charged.
                Assert.Equal("短信发送成功！", Send(send, a + "，" + b + ", " + a, content));
                Assert.Equal("", Text(send, "memSmsContent"));
                Assert.Equal(new[] { before[0] - 4, before[1] + 4 }, Quota());
                var bills = Bills().Rows.Cast<DataRow>().ToArray();
                Assert.Equal(new[] { a, b }, bills.Select(r => (string)r["Mobile"]));
                Assert.All(bills, r => Assert.Equal(new object[] { content + Sign, 2 }, new[] { r["SmsContent"], Convert.ToInt32(r["SmsNum"]) }));
                // Each line is cut at its double tab so that only the mobile and the signed
                // content are compared.
                Assert.Equal(new[] { a + "\t" + content + Sign, b + "\t" + content + Sign }, OutboxLines().Select(l => l.Substring(0, l.IndexOf("\t\t"))));
            });
        }

        [Fact]
        public void ShortQuotaIsRefusedAndAGatewayRefusalGivesTheQuotaBack()
        {
            WithSendWindow((main, send) =>
            {
                // With SmsNum at 1, two numbers need at least 2, so the form refuses before
                // anything is charged, billed or written.
                TestDb.Db.ExecuteNonQuery("Update Sms_User Set SmsNum=1 Where Code=1");
                var before = Quota();
                Assert.Equal("短信数量不足！", Send(send, NewMobile() + "," + NewMobile(), "额度" + Tag));
                Assert.Equal(before, Quota());
                Assert.Empty(Bills().Rows);
                Assert.Empty(OutboxLines());

                // The form lets through only numbers the gateway takes too, so its refusal is reached directly.
                TestDb.Db.ExecuteNonQuery("Update Sms_User Set SmsNum=100 Where Code=1");
                before = Quota();
                // The refusal surfaces as an exception carrying the gateway's text. The quota read
                // afterwards equals the one before, so whatever the send took has been returned.
                var refused = Assert.Throws<Exception>(() => SendMessage.Send(NewMobile() + ",12345", "拒绝" + Tag, "", "", "1"));
                Assert.Equal("ERROR: invalid mobile number '12345'", refused.Message);
                Assert.Equal(before, Quota());
                Assert.Empty(OutboxLines());
            });
        }
    }
}
