/*
 * Drives the client's main window and customer dialogs as a signed-in user against the real
 * database. Each test creates a throwaway User with its own account, groups and customers. It then
 * runs clicks and typing inside Ui.Run and checks both what the grid shows and what the tables
 * hold. The helpers read grid rows as pipe-joined cell texts, fill controls by name, and click bar
 * items, buttons or grid cell buttons, returning any message raised. Disposing a User deletes its
 * rows by key, and the shared collection keeps these tests from running alongside others that
 * touch Sms_Customer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Com.EVMEFEN.Common;
using Com.NORDADOR;
using Com.NORDADOR.Customer;
using Com.NORDADOR.Global;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace ComNORDADOR.Tests
{
    /// <summary>The main window's customer list, search, customer form and groups, each test as a user of its own.</summary>
    [Collection("Sms_Customer rows")]
    public class CustomerTests
    {
        /// <summary>
        /// A fresh Sms_User row with helpers that seed and read rows carrying its Code; Dispose
        /// removes all of them.
        /// </summary>
        sealed class User : IDisposable
        {
            /// <summary>
            /// A random 12-hex-character suffix keeps user names unique across runs and across test
            /// classes.
            /// </summary>
            readonly string _name = "c" + Guid.NewGuid().ToString("N").Substring(0, 12);
            public readonly int Code;
            /// <summary>
            /// Seconds added to each new customer's CreateTime, so customers sort in the order they
            /// were inserted.
            /// </summary>
            int _time;

            public User(int smsNum = 0)
            {
                // The password is hashed with Security.GetMd5Data_Web, so signing in later with
                // "pw" must succeed; smsNum seeds the count the main window shows.
                Db("Insert Into Sms_User(UserName,Password,State,SmsNum) Values (@u,@p,'1',@n)", "@u", _name, "@p", Security.GetMd5Data_Web("pw"), "@n", smsNum);
                // The unique name reads back the Code the database assigned.
                Code = Convert.ToInt32(TestDb.Db.ExecuteScalar("Select Code From Sms_User Where UserName=@u", TestDb.P("@u", _name)));
            }

            public int Group(string name)
            {
                Db("Insert Into Sms_CustomerType(Name,UserCode) Values (@n,@u)", "@n", name, "@u", Code);
                // The highest group Code for this user is taken as the one just inserted.
                return Convert.ToInt32(TestDb.Db.ExecuteScalar("Select Max(Code) From Sms_CustomerType Where UserCode=" + Code));
            }

            /// <summary>Stores a customer, each later than the last.</summary>
            public string Customer(object type, params string[] values)
            {
                // The columns in cols match the positional values in order: Name, SpellName,
                // Mobile, Phone, Fax, CorpName, CorpSpellName, Remark.
                string code = Utils.GetNewGuidCs(), cols = "Name,SpellName,Mobile,Phone,Fax,CorpName,CorpSpellName,Remark";
                // A null type is stored as DBNull, meaning no group; each call adds one more
                // second to CreateTime.
                var p = TestDb.P("@c", code, "@u", Code, "@t", type ?? DBNull.Value, "@time", DateTime.Now.AddSeconds(_time++));
                var names = cols.Split(',');
                // Values not passed are sent as null; for example, Customer(a, "王五", "WW",
                // "13900000001") fills Name, SpellName and Mobile and leaves the other five
                // columns null.
                for (int i = 0; i < names.Length; i++) p.AddParameter("@" + names[i], i < values.Length ? values[i] : null);
                // cols.Replace(",", ",@") behind a leading "@" turns "Name,SpellName,…" into
                // "@Name,@SpellName,…", matching the parameters added above.
                TestDb.Db.ExecuteNonQuery("Insert Into Sms_Customer(Code,UserCode,TypeCode,CreateTime," + cols + ") Values (@c,@u,@t,@time,@" + cols.Replace(",", ",@") + ")", p);
                return code;
            }

            public DataRow[] Stored(string table = "Sms_Customer")
            {
                // Customers come back in CreateTime order, which is insertion order; other tables
                // come back ordered by Code.
                return TestDb.Db.ExecuteQuery("Select * From " + table + " Where UserCode=" + Code + " Order By " + (table == "Sms_Customer" ? "CreateTime" : "Code"), "t")
                    .Tables[0].Rows.Cast<DataRow>().ToArray();
            }

            /// <summary>Signs in and runs the body on the main window at its designed size.</summary>
            public void Run(Action<FrmMain> body)
            {
                Ui.Run(() =>
                {
                    var logon = new FrmLogon();
                    logon.Show();
                    // SignIn must return null before the main window is looked up.
                    Assert.Null(SignInTests.SignIn(logon, _name, "pw"));
                    // The last FrmMain among the open forms is the one this sign-in opened.
                    var main = Application.OpenForms.OfType<FrmMain>().Last();
                    // Pumping lets the window finish loading before the body inspects it.
                    Ui.Pump();
                    // The windows are disposed even when an assertion in the body fails, so later
                    // tests start with no stray forms.
                    try { body(main); } finally { SignInTests.Dispose(main, logon); }
                });
            }

            public void Dispose() // by key, as TestDb does
            {
                // Rows that carry the user's Code go first; the user row itself is deleted last.
                foreach (var t in new[] { "Sms_Customer", "Sms_CustomerType", "Sms_UserLog" })
                    foreach (var r in Stored(t)) Db("Delete From " + t + " Where Code=@c", "@c", r["Code"]);
                Db("Delete From Sms_User Where Code=@c", "@c", Code);
            }
        }

        static void Db(string sql, params object[] p) { TestDb.Db.ExecuteNonQuery(sql, TestDb.P(p)); }
        static T Get<T>(object f, string name) { return Ui.Get<T>(f, name); }
        /// <summary>
        /// The DevExpress GridControl here holds the DataGridView in a member named Grid, which the
        /// helpers read directly.
        /// </summary>
        static DataGridView Grid(Form f) { return Get<DataGridView>(Get<GridControl>(f, "gridControl1"), "Grid"); }

        /// <summary>The bound cells of each row as the grid shows them, joined with "|".</summary>
        static string[] Rows(Form f)
        {
            // Unbound columns such as the button column are skipped, and null values format as
            // empty, so a row looks like "甲组|王五|13900000001||||".
            return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>()
                .Where(c => c.OwningColumn.DataPropertyName != "").Select(c => c.FormattedValue))).ToArray();
        }

        /// <summary>
        /// Field 1 is the name, after the group; the names are sorted so the tests don't depend on
        /// list order.
        /// </summary>
        static string[] Names(Form f) { return Rows(f).Select(r => r.Split('|')[1]).OrderBy(n => n).ToArray(); }
        /// <summary>
        /// Returns -1 when no cell in any row equals text exactly.
        /// </summary>
        static int RowOf(Form f, string text) { return Array.FindIndex(Rows(f), r => r.Split('|').Contains(text)); }
        static string Texts(Form f, string names) { return string.Join("|", names.Split(',').Select(n => Get<Control>(f, n).Text)); }
        static string Of(DataRow r, string cols) { return string.Join("|", cols.Split(',').Select(c => r[c])); }

        static void Fill(Form f, string names, string values)
        {
            var v = values.Split('|');
            // The i-th control name gets the i-th value; for example, "txtName,txtMobile" with
            // "张三丰|1380013800" sets both boxes.
            foreach (var n in names.Split(',').Select((n, i) => new { n, i })) Get<Control>(f, n.n).Text = v[n.i];
        }

        /// <summary>Scrolls right and clicks the row's button n of the given number sharing its (unbound) button cell, which must be in view.</summary>
        static void ClickRowButton(Form f, string text, int n, int of)
        {
            var g = Grid(f);
            Ui.ScrollRight(g);
            // The only unbound column is the cell that holds the row's buttons.
            int col = g.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "").Index, row = RowOf(f, text);
            var cell = g.GetCellDisplayRectangle(col, row, false);
            // The cell must lie fully within the client area after scrolling right, or the click
            // would land on something else.
            Assert.InRange(cell.Right, g.RowHeadersWidth + cell.Width, g.ClientSize.Width);
            // x is the middle of slice n out of `of` equal slices: for a 90-pixel cell, n=1 and
            // of=3 gives 90*3/6=45, and n=2 gives 90*5/6=75.
            int x = cell.Width * (2 * n + 1) / (2 * of), y = cell.Height / 2;
            Ui.Mouse(g, new System.Drawing.Point(cell.X + x, cell.Y + y));
            Ui.Pump(); // the button's handler runs once the grid is done with the click
        }

        /// <summary>
        /// A bar item is clicked through the first ToolStripButton in its Buttons list.
        /// </summary>
        static void ClickBar(Form f, string item) { Get<List<ToolStripButton>>(Get<BarItem>(f, item), "Buttons")[0].PerformClick(); }

        /// <summary>Clicks the button (else Save), or types text over the grid cell showing old; returns the message shown, if any.</summary>
        static string Click(Form f, Control button = null, string old = null, string text = null)
        {
            // The count is taken first, so only a message raised by this action is returned.
            int before = Ui.Messages.Count;
            if (old != null)
            {
                var g = Grid(f);
                // The current cell becomes the one in old's row whose displayed text equals old.
                g.CurrentCell = g.Rows[RowOf(f, old)].Cells.Cast<DataGridViewCell>().First(c => Convert.ToString(c.FormattedValue) == old);
                Assert.True(g.BeginEdit(true));
                g.EditingControl.Text = text;
                // Ending the edit commits the typed text; pumping then lets the form's change
                // handlers run, and they may show a message.
                g.EndEdit();
                Ui.Pump();
            }
            else if (button == null) Ui.Call(f, "btnSave_Click", null, EventArgs.Empty);
            else Ui.Call(button, "OnClick", EventArgs.Empty);
            return Ui.Messages.Count > before ? Ui.Messages.Last() : null;
        }

        [Fact]
        public void MainWindowListsTheUsersCustomersGroupedWithTheGroupNames()
        {
            using (var u = new User())
            using (var other = new User())
            {
                // Customers are inserted out of name order, in two groups and one without a group.
                int a = u.Group("甲组"), b = u.Group("乙组");
                u.Customer(b, "李四", "LS", "13900000002", "020-2", "020-3", "示例科技", "SLKJ", "老客户");
                u.Customer(a, "王五", "WW", "13900000001");
                u.Customer(null, "赵六");
                // This customer belongs to another user and must not appear in this user's list.
                other.Customer(null, "别人的");
                u.Run(main =>
                {
                    Assert.Equal("分组|姓名|手机|电话|传真|公司名称|备注|操作", string.Join("|", Grid(main).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
                    // The rows come out newest first (赵六 was added last), a missing group shows as
                    // empty, and SpellName and CorpSpellName have no columns.
                    Assert.Equal(new[] { "|赵六|||||", "甲组|王五|13900000001||||", "乙组|李四|13900000002|020-2|020-3|示例科技|老客户" }, Rows(main));
                });
            }
        }

        [Fact]
        public void SearchFiltersAsYouTypeAndClearShowsAllAgain()
        {
            using (var u = new User())
            {
                u.Customer(null, "王小明", "WXM", "13911112222", "020-5551", "020-7771", "示例科技", "SLKJ");
                u.Customer(null, "李大海", "LDH", "13733334444", "021-6662", "021-8882", "远航公司", "YHGS");
                // Percent, apostrophe and the near-twin "5x折" test that search text is taken
                // literally.
                u.Customer(null, "5%折O'Neil");
                u.Customer(null, "5x折");
                u.Run(main =>
                {
                    var query = Get<ButtonEdit>(main, "bteQuery");
                    Func<string, string> search = text => { query.Text = text; return string.Join(",", Names(main)); };
                    // Search matches the name, parts of the mobile and fax numbers, and the
                    // corporate spell name regardless of case ("slk" finds SLKJ).
                    foreach (var t in new[] { "小明", "1112", "7771", "slk" }) Assert.Equal("王小明", search(t));
                    // Spell name, phone digits and company name each find 李大海 as well.
                    foreach (var t in new[] { "ldh", "6662", "远航" }) Assert.Equal("李大海", search(t));
                    // Wildcards and quotes match themselves; blanks filter nothing.
                    Assert.Equal("5%折O'Neil", search("5%"));
                    Assert.Equal("5%折O'Neil", search("O'N"));
                    // "*" matches no customer, so it is not treated as a wildcard.
                    Assert.Equal("", search("*"));
                    // Text of only spaces leaves all four customers listed.
                    Assert.Equal(4, search("  ").Split(',').Length);
                    search("王");
                    // The second control on the ButtonEdit's side panel clears the query, which
                    // lists everyone again.
                    Ui.Call(Get<Panel>(query, "_side").Controls[1], "OnClick", EventArgs.Empty);
                    Assert.Equal("", query.Text);
                    Assert.Equal(4, Names(main).Length);
                });
            }
        }

        [Fact]
        public void AddChecksGroupNameAndMobileThenStoresAndListsTheCustomer()
        {
            using (var u = new User())
            {
                int g = u.Group("同事");
                var said = new List<string>();
                var time = DateTime.MinValue;
                u.Run(main =>
                {
                    Ui.InDialog<FrmCustomerDetails>(() => ClickBar(main, "blbtnAdd"), f =>
                    {
                        // Saving with nothing entered first complains about the missing group.
                        said.Add(Click(f));
                        Get<LookUpEdit>(f, "lueTypeCode").EditValue = g;
                        // A name of only spaces counts as empty.
                        Get<TextEdit>(f, "txtName").Text = "  ";
                        said.Add(Click(f));
                        // A ten-digit mobile number is rejected.
                        Fill(f, "txtName,txtMobile", "张三丰|1380013800");
                        said.Add(Click(f));
                        Fill(f, "txtMobile,txtPhone,txtFax,txtCorpName,memRemark", "13800138000|020-1|020-2|示例科技|新客户");
                        // No message and a closed form mean the save succeeded.
                        said.Add(Click(f) ?? (f.Visible ? "open" : "closed"));
                    });
                    Assert.Equal(new[] { "同事|张三丰|13800138000|020-1|020-2|示例科技|新客户" }, Rows(main));
                    // The cached user's CreateTime serves as the reference time for the stored
                    // customer's CreateTime.
                    time = Cache.User.CreateTime;
                });
                Assert.Equal(new[] { "客户分组不允许为空！", "名称不允许为空！", "手机格式不正确！", "closed" }, said);
                var row = u.Stored().Single();
                // A new customer's Code is 32 lowercase hex digits.
                Assert.Matches("^[0-9a-f]{32}$", (string)row["Code"]);
                // The stored CreateTime must fall between 5 seconds before and 1 second after the
                // reference time.
                Assert.InRange(((DateTime)row["CreateTime"] - time).TotalSeconds, -5, 1);
                // SpellName and CorpSpellName are derived from the Chinese text (ZSF, SLKJ), and
                // Sex defaults to 0.
                Assert.Equal(g + "|张三丰|ZSF|0|13800138000|020-1|020-2|示例科技|SLKJ|新客户", Of(row, "TypeCode,Name,SpellName,Sex,Mobile,Phone,Fax,CorpName,CorpSpellName,Remark"));
            }
        }

        [Fact]
        public void EditShowsTheStoredValuesSavesThemAndTheRowFollows()
        {
            using (var u = new User())
            {
                int a = u.Group("朋友"), b = u.Group("同学");
                string code = u.Customer(a, "王五", "WW", "13900000001", "020-1", "020-2", "旧公司", "JGS", "旧备注");
                // Columns that Customer cannot set are filled here, so the form has every field to
                // show.
                Db("Update Sms_Customer Set Sex='1',QQ='10001',Email='w@x.cn',Address='广州',Birthday='03-15',BirthdayFlag='1' Where Code=@c", "@c", code);
                // A birthday picked in a leap year is stored as 02-29.
                Db("Update Sms_Customer Set Birthday='02-29' Where Code=@c", "@c", u.Customer(a, "赵六"));
                // The first row by CreateTime is 王五, and its CreateTime must survive the edit
                // unchanged.
                var created = u.Stored()[0]["CreateTime"];
                string shown = null, byButton = null;
                const string fields = "txtName,txtMobile,txtPhone,txtQQ,txtFax,dteBirthday,txtEmail,txtAddress,txtCorpName,memRemark";
                u.Run(main =>
                {
                    // The focused row decides which customer the double-click opens.
                    Get<GridView>(main, "gridView1").FocusedRowHandle = RowOf(main, "王五");
                    Ui.InDialog<FrmCustomerDetails>(() => Ui.Call(Grid(main), "OnDoubleClick", EventArgs.Empty), f =>
                    {
                        // Captures the title, sex, birthday flag and every text box before
                        // anything is changed.
                        shown = string.Join("|", f.Text, Get<RadioGroup>(f, "rgpSex").SelectedIndex, Get<CheckEdit>(f, "chkBirthdayFlag").Checked, Texts(f, "lueTypeCode," + fields));
                        Get<LookUpEdit>(f, "lueTypeCode").EditValue = b;
                        Get<RadioGroup>(f, "rgpSex").SelectedIndex = 0;
                        Get<CheckEdit>(f, "chkBirthdayFlag").Checked = false;
                        // An empty mobile is accepted when editing.
                        Fill(f, fields, "王小五||020-9|20002|020-8|12-01|v@x.cn|深圳|新公司|新备注");
                        Click(f);
                    });
                    // 王小五 keeps its place after the edit, because its CreateTime is unchanged.
                    Assert.Equal(new[] { "朋友|赵六|||||", "同学|王小五||020-9|020-8|新公司|新备注" }, Rows(main));
                    // The middle of the three row buttons opens the same edit form.
                    Ui.InDialog<FrmCustomerDetails>(() => ClickRowButton(main, "赵六", 1, 3), f => byButton = Texts(f, "txtName,dteBirthday"));
                });
                Assert.Equal("修改客户|1|True|朋友|王五|13900000001|020-1|10001|020-2|03-15|w@x.cn|广州|旧公司|旧备注", shown);
                Assert.Equal("赵六|02-29", byButton);
                // Unchecking the flag and choosing the first sex store 0 for both, and the spell
                // names are rebuilt from the new names (WXW, XGS).
                Assert.Equal(created + "|" + b + "|王小五|WXW|0||020-9|20002|020-8|12-01|0|v@x.cn|深圳|新公司|XGS|新备注",
                    Of(u.Stored()[0], "CreateTime,TypeCode,Name,SpellName,Sex,Mobile,Phone,QQ,Fax,Birthday,BirthdayFlag,Email,Address,CorpName,CorpSpellName,Remark"));
            }
        }

        [Fact]
        public void DeleteAsksFirstThenRemovesTheCustomerFromDatabaseAndList()
        {
            using (var u = new User())
            {
                u.Customer(null, "甲");
                u.Customer(null, "乙");
                u.Run(main =>
                {
                    // Cancel answers the confirmation, so nothing is deleted.
                    Ui.Answer(DialogResult.Cancel);
                    // The third of the three row buttons asks to remove the customer.
                    ClickRowButton(main, "乙", 2, 3);
                    Assert.Equal("移除后将无法恢复，确定要继续移除吗？", Ui.Messages.Last());
                    Assert.Equal(2, u.Stored().Length);
                    // In the filtered list the row shown goes, not the one at its place in the whole list.
                    Get<ButtonEdit>(main, "bteQuery").Text = "乙";
                    ClickRowButton(main, "乙", 2, 3);
                    Assert.Empty(Rows(main));
                    Get<ButtonEdit>(main, "bteQuery").Text = "";
                    Assert.Equal(new[] { "甲" }, Names(main));
                });
                Assert.Equal("甲", Of(u.Stored().Single(), "Name"));
            }
        }

        [Fact]
        public void GroupsAreAddedRenamedAndRemovedAndTheCustomerFormFollows()
        {
            using (var u = new User())
            {
                int a = u.Group("家人"), b = u.Group("同学");
                u.Customer(a, "甲");
                u.Customer(b, "乙");
                var said = new List<string>();
                string groups = null, inForm = null;
                u.Run(main =>
                {
                    Ui.InDialog<FrmCustomerDetails>(() => ClickBar(main, "blbtnAdd"), f =>
                    {
                        // Clicking the group label opens the group dialog on top of the customer
                        // form.
                        Ui.InDialog<FrmCustomerType>(() => Ui.Call(Get<LabelControl>(f, "lblTypeCode"), "OnClick", EventArgs.Empty), t =>
                        {
                            // A blank name and an existing name are rejected, and "客户" is added
                            // without a message.
                            foreach (var n in new[] { " ", "家人", "客户" }) { Get<TextEdit>(t, "txtName").Text = n; said.Add(Click(t, Get<SimpleButton>(t, "btnAdd"))); }
                            // Renaming in the grid succeeds silently, but renaming to a blank is
                            // refused with a message.
                            said.Add(Click(t, null, "同学", "校友"));
                            said.Add(Click(t, null, "校友", " "));
                            // Group rows have a single button, so it covers the whole cell.
                            ClickRowButton(t, "客户", 0, 1); // the last row
                            said.Add(Ui.Messages.Last());
                            groups = string.Join(",", Rows(t));
                        });
                        // The customer form's group list reloads to match the dialog.
                        inForm = string.Join(",", Get<ComboBox>(Get<LookUpEdit>(f, "lueTypeCode"), "Inner").Items.Cast<string>());
                    });
                    Assert.Equal(new[] { "家人|甲|||||", "校友|乙|||||" }, Rows(main));
                });
                Assert.Equal(new[] { "分组名称不能为空！", "该分组名称已经存在！", null, null, "分组名称不能为空！", "移除后将无法恢复，确定要继续移除吗？" }, said);
                Assert.Equal("家人,校友", groups);
                Assert.Equal(groups, inForm);
                Assert.Equal(groups, string.Join(",", u.Stored("Sms_CustomerType").Select(r => r["Name"])));
                // Renaming a group leaves the customers' TypeCode values unchanged.
                Assert.Equal(a + "|" + b, string.Join("|", u.Stored().Select(r => r["TypeCode"])));
            }
        }

        [Fact]
        public void RefreshReloadsGroupsSmsCountAndList()
        {
            // The user starts with 5 messages left.
            using (var u = new User(5))
            {
                int a = u.Group("旧名");
                u.Customer(a, "甲");
                u.Run(main =>
                {
                    var query = Get<ButtonEdit>(main, "bteQuery");
                    query.Text = "甲";
                    // These changes are made behind the open window, so only the refresh can show
                    // them.
                    u.Customer(a, "乙");
                    Db("Update Sms_CustomerType Set Name='新名' Where Code=@c", "@c", a);
                    Db("Update Sms_User Set SmsNum=8 Where Code=@c", "@c", u.Code);
                    // Refresh clears the query and reloads the list, showing the new customer and
                    // the renamed group.
                    ClickBar(main, "blbtnRefresh");
                    Assert.Equal("", query.Text);
                    Assert.Equal(new[] { "新名|甲|||||", "新名|乙|||||" }, Rows(main));
                    // The count stays when the clock next rewrites the label (every 5 seconds).
                    for (int i = 0; i < 5; i++) Ui.Call(main, "timer1_Tick", null, EventArgs.Empty);
                    Assert.Equal("剩余短信 8 条", Get<LabelControl>(main, "lblSmsNum").Text);
                });
            }
        }
    }
}
