/*
 * Drives the WinForms dialogs from start to finish against the test database. Each test opens a
 * form or calls one of its handlers by name through Ui. Ui.Run runs an action, and for each form
 * that action opens it calls a callback that fills in fields and clicks buttons. Ui.Run returns
 * the collected message texts, which the tests check along with the rows left in the database. The
 * constructor resets the database, adds three 普通卡 members 1001, 1002 and 1003 with balances 100,
 * 50 and 0, and sets the member-list display and sort settings the main window reads. The class
 * shares the "db" collection with the other database tests, so they never run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CYVADOR.Tests
{
    [Collection("db")]
    public class DialogsTests
    {
        public DialogsTests()
        {
            TestDb.Reset();
            TestDb.Exec("insert into member (memID, name, tel, balance, type) values ('1001', '张三', '13800000001', 100, '普通卡'), ('1002', '李小龙', '13800000002', 50, '普通卡'), ('1003', '王五', '13900000003', 0, '普通卡')");
            TestDb.Exec("insert into membertype (name, rate) values ('普通卡', 1)");
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,余额");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
        }

        /// <summary>
        /// Logs in the named user with the password that every test account uses, through the same
        /// helper the start-up tests use.
        /// </summary>
        static Login LogIn(MySqlHelper mysql, string name)
        {
            return StartTests.LogIn(mysql, name, "cyvador");
        }

        // The main window as StartTests builds it behind the licence check (logged in as 总经理).
        static Form1 OpenMainWindow()
        {
            return StartTests.OpenMainWindow();
        }

        /// <summary>
        /// Reads a form's ListBox field by name and returns each item as text, so whole lists can
        /// be compared with expected strings.
        /// </summary>
        static List<string> Items(Form f, string name)
        {
            return Ui.Field<ListBox>(f, name).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        // 修改/删除 in the member list's menu opens ModifyMember on the selected member; 修改 saves the row and logs the balance change.
        [Fact]
        public void ModifyMemberFromTheListSavesTheMember()
        {
            Form1 form = OpenMainWindow();
            ListBox lb = Ui.Field<ListBox>(form, "lbMember");
            // With the sort memID asc, index 1 is 1002 李小龙. Raising the balance from 50 to 80
            // should leave a history row with before 50, amount 30 and current 80.
            lb.SelectedIndex = 1;
            string shown = null;
            List<string> boxes = Ui.Run(() => Ui.Click(form, "修改ToolStripMenuItem_Click"), f =>
            {
                shown = Ui.Field<TextBox>(f, "tbName").Text;
                Ui.Set(f, "tbName", "李小龙2");
                Ui.Set(f, "tbTel", "13800000009");
                Ui.Set(f, "tbBalance", "80");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Empty(boxes);
            Assert.Equal("李小龙", shown);
            DataRow r = TestDb.Query("select * from member where memID = '1002'").Rows[0];
            Assert.Equal("李小龙2", r["name"]);
            Assert.Equal("13800000009", r["tel"]);
            Assert.Equal(80f, Convert.ToSingle(r["balance"]));
            DataRow h = TestDb.Query("select * from history where memID = '1002'").Rows[0];
            Assert.Equal(50f, Convert.ToSingle(h["before"]));
            Assert.Equal(30f, Convert.ToSingle(h["amount"]));
            Assert.Equal(80f, Convert.ToSingle(h["current"]));
            // The main list's entry is rebuilt from the saved row in the order set by
            // MemberListDisplay, starting with the card number and then the new name.
            Assert.StartsWith("1002,\t李小龙2", (string)lb.Items[1]);
            form.Dispose();
        }

        // 删除 in ModifyMember opens DelMember for that member; the member and its records go.
        [Fact]
        public void DeleteFromModifyMemberRemovesTheMember()
        {
            // A record for 1001 gives cbDelRecord something to remove.
            TestDb.Exec("insert into record (memID, name, project, price, time) values ('1001', '张三', '足疗', 50, now())");
            Form1 form = OpenMainWindow();
            Ui.Field<ListBox>(form, "lbMember").SelectedIndex = 0;
            List<string> boxes = Ui.Run(() => Ui.Click(form, "修改ToolStripMenuItem_Click"), f =>
            {
                // The callback first gets ModifyMember and clicks its delete button. That opens
                // DelMember, which reaches the checkbox branch below.
                if (f is ModifyMember)
                {
                    Ui.Click(f, "btnDelete_Click");
                    return true;
                }
                Ui.Set(f, "cbDelMember", "true");
                Ui.Set(f, "cbDelRecord", "true");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Empty(boxes);
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from member where memID = '1001'")));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from record")));
            // Only the two remaining members stay in the main list.
            Assert.Equal(2, Ui.Field<ListBox>(form, "lbMember").Items.Count);
            form.Dispose();
        }

        // Saving needs the 修改会员信息 right.
        [Fact]
        public void ModifyMemberRefusesAUserWithoutTheRight()
        {
            // The rights list lacks 修改会员信息, so saving shows exactly one refusal, UpdateData
            // returns false and the balance stays at 100.
            TestDb.Exec("update pass set enable = '办卡;显示会员列表;' where name = '店长'");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                ModifyMember mod = new ModifyMember(mysql, LogIn(mysql, "店长"));
                mod.SetKeyWord("1001");
                Ui.Set(mod, "tbBalance", "500");
                List<string> boxes = Ui.Run(() => Ui.Click(mod, "btnOK_Click"));
                Assert.Contains("没有使用此功能的权限", boxes.Single());
                Assert.False(mod.UpdateData());
            }
            Assert.Equal(100f, Convert.ToSingle(TestDb.Scalar("select balance from member where memID = '1001'")));
        }

        // Ctrl+F finds a member by phone and selects it in the main list.
        [Fact]
        public void CtrlFSelectsTheFoundMember()
        {
            Form1 form = OpenMainWindow();
            // The key handler is called directly with Ctrl+F. The phone number belongs to 1003,
            // which is at index 2 in the sorted list.
            Ui.Run(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.F)), f =>
            {
                Ui.Set(f, "tbKeyword", "13900000003");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Equal(2, Ui.Field<ListBox>(form, "lbMember").SelectedIndex);
            form.Dispose();
        }

        // 会员信息查询 lists the members whose card, name or phone holds the keyword.
        [Fact]
        public void FindCustomerInfoShowsTheMatchingMembers()
        {
            List<string> items = null;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // FindRecord's button2 opens the member lookup. The keyword 小龙 matches only 李小龙,
                // so exactly one line is expected.
                FindRecord fr = new FindRecord(mysql, LogIn(mysql, "总经理"));
                Ui.Run(() => Ui.Click(fr, "button2_Click"), f =>
                {
                    Ui.Set(f, "tbKeyword", "小龙");
                    Ui.Click(f, "btnFind_Click");
                    items = Items(f, "lbMember");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
            }
            Assert.Contains("卡号：1002,姓名：李小龙,电话：13800000002,会员类型：普通卡,余额：50", items.Single());
        }

        // F10 adds a ledger row; 收支记录查询 opens the same ledger with the row in its sums.
        [Fact]
        public void AccountRowFromF10ShowsIn收支记录查询()
        {
            Form1 form = OpenMainWindow();
            // F10 opens the ledger dialog. The add button writes the row, and cancel only closes
            // the dialog so that Ui.Run can return.
            Ui.Run(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.F10)), f =>
            {
                Ui.Set(f, "cbType", "支出");
                Ui.Set(f, "tbAmount", "30");
                Ui.Set(f, "tbComment", "买毛巾");
                Ui.Click(f, "btnAdd_Click");
                Ui.Click(f, "btnCancel_Click");
                return true;
            });
            form.Dispose();
            DataRow r = TestDb.Query("select * from account").Rows[0];
            Assert.Equal("支出", r["type"]);
            Assert.Equal(30f, Convert.ToSingle(r["amount"]));
            Assert.Equal("买毛巾", r["comment"]);

            string total = null;
            List<string> items = null;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                FindRecord fr = new FindRecord(mysql, LogIn(mysql, "总经理"));
                Ui.Run(() => Ui.Click(fr, "btnAccount_Click"), f =>
                {
                    total = Ui.Field<Label>(f, "laTotal").Text;
                    items = Items(f, "lbAccount");
                    Ui.Click(f, "btnCancel_Click");
                    return true;
                });
            }
            // The only row is the 30 expense, so income totals 0.
            Assert.Equal("收入合计：0元，支出合计：30元", total);
            Assert.EndsWith(",支出30元,,买毛巾", items.Single());
        }

        // The ledger lists this shop's rows in the range only, and takes no amount that is not a positive number.
        [Fact]
        public void AccountKeepsToThisShopAndTheRange()
        {
            // Three rows: 100 in 二店, 40 dated 2020-01-01 and 25 now with no location. The first
            // total of 25 shows that the other shop's row and the old row are both left out. After
            // moving the start to 2019-12-31, the total is 40+25=65. The -5 amount draws one
            // message and adds no row, so the count stays at 3.
            TestDb.Exec("insert into account (type, amount, time, comment, location) values ('收入', 100, now(), '房租', '二店'), ('收入', 40, '2020-01-01', '旧账', ''), ('收入', 25, now(), '卖卡', '')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Account at = new Account(mysql);
                Assert.Equal("收入合计：25元，支出合计：0元", Ui.Field<Label>(at, "laTotal").Text);
                Ui.Set(at, "tbAmount", "-5");
                Ui.Set(at, "tbComment", "错");
                Assert.Single(Ui.Run(() => Ui.Click(at, "btnAdd_Click")));
                Ui.Set(at, "tbFrom", "2019-12-31");
                Ui.Click(at, "btnFind_Click");
                Assert.Equal("收入合计：65元，支出合计：0元", Ui.Field<Label>(at, "laTotal").Text);
            }
            Assert.Equal(3L, Convert.ToInt64(TestDb.Scalar("select count(*) from account")));
        }

        // 修改消费记录 in FindCustomer: the new price goes into the record, the difference back to the balance and into history.
        [Fact]
        public void ModifyRecordChangesTheRecordAndTheBalance()
        {
            // The record is priced 50 and paid by card. Re-pricing it to 80 takes the 30
            // difference from the balance, 100 → 70, and logs -30 in history, while the operator
            // stays 小李.
            TestDb.Exec("insert into record (memID, name, project, clock, price, pay, operator, cut, bell, time) values ('1001', '张三', '足疗', 1, 50, '刷卡', '小李', 10, '排钟', now() - interval 1 hour)");
            string project = null;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                FindCustomer fc = new FindCustomer(mysql, LogIn(mysql, "总经理"), false);
                Ui.Set(fc, "tbKeyword", "1001");
                // setAllRecord is called before the search, and the first record is then selected
                // for the modify dialog to open on.
                fc.setAllRecord();
                fc.btnFind_Click(null, EventArgs.Empty);
                Ui.Field<ListBox>(fc, "lbRecord").SelectedIndex = 0;
                List<string> boxes = Ui.Run(() => Ui.Click(fc, "btnModifyRecord_Click"), f =>
                {
                    project = Ui.Field<ComboBox>(f, "cbProject").Text;
                    Ui.Set(f, "tbPrice", "80");
                    Ui.Set(f, "cbBell", "点钟");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                Assert.Empty(boxes);
            }
            Assert.Equal("足疗", project);
            DataRow r = TestDb.Query("select * from record").Rows[0];
            Assert.Equal(80f, Convert.ToSingle(r["price"]));
            Assert.Equal("点钟", r["bell"]);
            Assert.Equal("小李", r["operator"]);
            Assert.Equal(70f, Convert.ToSingle(TestDb.Scalar("select balance from member where memID = '1001'")));
            Assert.Equal(-30f, Convert.ToSingle(TestDb.Scalar("select amount from history where memID = '1001'")));
        }

        // A price that is not a number keeps ModifyRecord open and the record unchanged.
        [Fact]
        public void ModifyRecordRefusesABadPrice()
        {
            TestDb.Exec("insert into record (memID, name, project, clock, price, pay, operator, cut, time) values ('1001', '张三', '足疗', 1, 50, '刷卡', '小李', 10, now() - interval 1 hour)");
            bool bOpen = false;
            List<string> boxes;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                FindCustomer fc = new FindCustomer(mysql, LogIn(mysql, "总经理"), false);
                Ui.Set(fc, "tbKeyword", "1001");
                fc.setAllRecord();
                fc.btnFind_Click(null, EventArgs.Empty);
                Ui.Field<ListBox>(fc, "lbRecord").SelectedIndex = 0;
                boxes = Ui.Run(() => Ui.Click(fc, "btnModifyRecord_Click"), f =>
                {
                    // A non-numeric price leaves DialogResult at None, which means the dialog
                    // stayed open. Cancel then closes it so that Ui.Run returns.
                    Ui.Set(f, "tbPrice", "八十");
                    Ui.Click(f, "btnOK_Click");
                    bOpen = f.DialogResult == DialogResult.None;
                    Ui.Click(f, "btnCancel_Click");
                    return true;
                });
            }
            Assert.True(bOpen);
            Assert.Equal("请输入正确的钟数、价格和提成。", boxes.Single());
            Assert.Equal(50f, Convert.ToSingle(TestDb.Scalar("select price from record")));
            Assert.Equal(100f, Convert.ToSingle(TestDb.Scalar("select balance from member where memID = '1001'")));
        }

        // 自定义 in FindCustomer takes its range from InputFromTo; a reversed range is refused.
        [Fact]
        public void CustomRangeComesFromInputFromTo()
        {
            List<string> refused;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                FindCustomer fc = new FindCustomer(mysql, LogIn(mysql, "总经理"), false);
                // Checking rbCustom opens InputFromTo. The reversed range draws one message, and
                // the second range is accepted: the time gains seconds and a bare date becomes
                // 00:00:00.
                refused = Ui.Run(() => Ui.Set(fc, "rbCustom", "true"), f =>
                {
                    Ui.Set(f, "tbFrom", "2020-02-01");
                    Ui.Set(f, "tbTo", "2020-01-01");
                    Ui.Click(f, "btnOK_Click");
                    Ui.Set(f, "tbFrom", "2020-01-02 03:04");
                    Ui.Set(f, "tbTo", "2020-02-01");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                Assert.Equal("2020-01-02 03:04:00", Ui.Field<TextBox>(fc, "tbFrom").Text);
                Assert.Equal("2020-02-01 00:00:00", Ui.Field<TextBox>(fc, "tbTo").Text);
            }
            Assert.Equal("开始时间不能晚于结束时间。", refused.Single());
        }

        static TotalManagement OpenTotal(MySqlHelper mysql)
        {
            // Seeds a cash sale of 100 paid by 微信, a card sale of 50, a 200 top-up by 微信, a 30
            // expense by 微信 and a 20 income in 现金. It then opens the totals for all branches over
            // a range that covers now.
            TestDb.Exec("insert into record (name, project, price, pay, time) values ('现金', '足疗', 100, '微信', now()), ('张三', '足疗', 50, '刷卡', now())");
            TestDb.Exec("insert into recharge (memID, name, recharge, largess, payment, time) values ('1001', '张三', 200, 0, '微信', now())");
            TestDb.Exec("insert into account (type, amount, payment, time) values ('支出', 30, '微信', now()), ('收入', 20, '现金', now())");
            return new TotalManagement(LogIn(mysql, "总经理"), mysql, "2020-01-01", "2099-01-01", "所有分店",
                TestDb.Query("select * from record"), TestDb.Query("select * from project"), "", "",
                TestDb.Query("select * from recharge"), TestDb.Query("select * from account"), TestDb.Query("select * from member where memID = '1001'"));
        }

        // 按支付方式查看 in the business totals sums sales, top-ups and the ledger per payment type.
        [Fact]
        public void ShowPaymentSumsPerPaymentType()
        {
            List<string> items = null;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                TotalManagement tm = OpenTotal(mysql);
                Ui.Run(() => Ui.Click(tm, "btnPayment_Click"), f =>
                {
                    items = Items(f, "lbPayment");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
            }
            // 微信 gives 100 sales + 200 top-up + 0 income − 30 expense = 270, and 现金 gives 20 from
            // the ledger income. The card sale of 50 appears in none of the three lines.
            Assert.Equal(new List<string> {
                "现金：消费0元，充值0元，收入20元，支出0元，合计20元",
                "微信：消费100元，充值200元，收入0元，支出30元，合计270元",
                "支付宝：消费0元，充值0元，收入0元，支出0元，合计0元" }, items);
        }

        // 查看新会员 lists the period's new members.
        [Fact]
        public void NewMembersShowInListForm()
        {
            List<string> items = null;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                TotalManagement tm = OpenTotal(mysql);
                Ui.Run(() => Ui.Click(tm, "btnNewMember_Click"), f =>
                {
                    items = Items(f, "lbList");
                    items.Add(f.Text);
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
            }
            // The member table passed in holds only 1001, so the list shows 张三 with balance 100.
            // The form's title is added to the end of the items so it can be checked too.
            Assert.Equal(new List<string> { "张三,余额:100", "新会员列表" }, items);
        }

        // 办卡: the card password from SetUserPassword (typed twice alike) and the XMessageBox confirmation lead to the member row.
        [Fact]
        public void AddMemberTakesPasswordAndConfirmation()
        {
            // With ConfireMessage on, the OK button asks for confirmation before the dialog
            // accepts.
            Settings.setSettingBool("ConfireMessage", true);
            using (MySqlHelper mysql = new MySqlHelper())
            {
                AddMember ad = new AddMember(mysql);
                List<string> boxes = Ui.Run(() => Ui.Click(ad, "btnSetPassword_Click"), f =>
                {
                    Ui.Set(f, "tbPD", "1234");
                    Ui.Set(f, "tbPDAgain", "1243");
                    Ui.Click(f, "btnOK_Click");
                    bool bRefused = f.DialogResult == DialogResult.None;
                    Ui.Set(f, "tbPDAgain", "1234");
                    Ui.Click(f, "btnOK_Click");
                    return bRefused;
                });
                Assert.Empty(boxes);
                Ui.Set(ad, "tbID", "2001");
                Ui.Set(ad, "tbName", "赵六");
                Ui.Set(ad, "tbTel", "13700000001");
                Ui.Set(ad, "tbBalance", "300");
                Ui.Set(ad, "cbType", "普通卡");
                string text = null;
                // Cancelling the confirmation leaves AddMember not accepted. The second attempt
                // confirms, and the prompt's title and label are captured for the check below.
                Ui.Run(() => Ui.Click(ad, "btnOK_Click"), f =>
                {
                    Ui.Click(f, "btnCancel_Click");
                    return true;
                });
                Assert.NotEqual(DialogResult.OK, ad.DialogResult);
                Ui.Run(() => Ui.Click(ad, "btnOK_Click"), f =>
                {
                    text = f.Text + ":" + Ui.Field<Label>(f, "laText").Text;
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                Assert.Equal(DialogResult.OK, ad.DialogResult);
                Assert.StartsWith("请确认开卡信息:为亲亲赵六开卡，卡号：2001", text);
                // Form1.AddMember writes the member row, and the password set in the dialog, 1234,
                // is saved with it.
                Assert.True(Form1.AddMember(mysql, ad));
            }
            Assert.Equal("1234", TestDb.Scalar("select password from member where memID = '2001'"));
        }

        // Closing the customer-mode quick charge asks for the 总经理 or 店长 password through InputUserPD.
        [Fact]
        public void QuickChargeChecksTheManagerPassword()
        {
            // The 店长 password is set to 8888. bWrong starts true, so reading false afterwards
            // proves that the second check really ran and refused 1234.
            TestDb.Exec("update pass set pd = '8888' where name = '店长'");
            QuickSW q = new QuickSW();
            bool bRight = false;
            bool bWrong = true;
            Ui.Run(() => bRight = (bool)Ui.Call(q, "CheckAdminPD"), f =>
            {
                Ui.Set(f, "tbPD", "8888");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Ui.Run(() => bWrong = (bool)Ui.Call(q, "CheckAdminPD"), f =>
            {
                Ui.Set(f, "tbPD", "1234");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.True(bRight);
            Assert.False(bWrong);
            q.Dispose();
        }

        // A cash sale started from the plan with Payment on asks for the payment type in SelectPaymentType.
        [Fact]
        public void CashSaleTakesThePaymentTypeFromSelectPaymentType()
        {
            // The project has a cash price, and one operator exists. With SetAskPaymentType(true),
            // OK on a cash sale opens SelectPaymentType, and the chosen type lands in column 6 of
            // the first record.
            TestDb.Exec("insert into project (name, clock, minutes, price, cashprice, cuttype) values ('足疗', 1, '60', 100, '100', '比例')");
            TestDb.Exec("insert into operator (name) values ('小李')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                SwingCard sc = new SwingCard(mysql, LoadConfig.LoadMember(mysql), LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql), LoadConfig.LoadMemberType(mysql), true);
                sc.SetAskPaymentType(true);
                Ui.Click(sc, "btnAddRecord_Click");
                List<string> boxes = Ui.Run(() => Ui.Click(sc, "btnOK_Click"), f =>
                {
                    Ui.Set(f, "cbType", "微信");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                Assert.Empty(boxes);
                Assert.Equal(DialogResult.OK, sc.DialogResult);
                Assert.Equal("微信", sc.getRecord()[0][6]);
            }
        }

        // 设置祝福短信内容 edits the birthday SMS in AddComment.
        [Fact]
        public void BirthdaySmsIsEditedInAddComment()
        {
            // The stored SMS shows in AddComment's text box, and saving replaces the config row's
            // content.
            TestDb.Config("BirthdaySMS", "生日快乐");
            string old = null;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                BirthDayNotice bn = new BirthDayNotice(mysql, LoadConfig.LoadMember(mysql));
                Ui.Run(() => Ui.Click(bn, "btnSetSMS_Click"), f =>
                {
                    old = f.Text + ":" + Ui.Field<TextBox>(f, "tbComment").Text;
                    Ui.Set(f, "tbComment", "祝#姓名#生日快乐");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                bn.Dispose();
            }
            Assert.Equal("设置祝福短信内容:生日快乐", old);
            Assert.Equal("祝#姓名#生日快乐", TestDb.Scalar("select content from config where name = 'BirthdaySMS'"));
        }

        /// <summary>
        /// Searches the whole parent folder and keeps paths that start with the backup folder once
        /// backslashes become slashes. For example, a file named "cyvador-bk-x\name" lying in the
        /// parent matches just as a real file in cyvador-bk-x does.
        /// </summary>
        static List<string> BackupFiles(string dir)
        {
            // The code joins paths with a backslash; without MONO_IOMAP that is part of the file name.
            return Directory.GetFiles(Path.GetDirectoryName(dir), "*", SearchOption.AllDirectories)
                .Where(s => s.Replace('\\', '/').StartsWith(dir + "/")).ToList();
        }

        // After an action the local edition copies cyvador.mdb into the backup folder, named after the action.
        [Fact]
        public void ActionBackupCopiesTheLocalDatabase()
        {
            // A new GUID per run keeps this folder apart from other runs and other tests.
            string dir = Path.Combine(Path.GetTempPath(), "cyvador-bk-" + Guid.NewGuid().ToString("N"));
            // The path is joined with a backslash to match how the code joins paths.
            string mdb = Environment.CurrentDirectory + "\\cyvador.mdb";
            File.WriteAllText(mdb, "mdb");
            Settings.setSettingString("BackupPath", dir);
            Settings.setSettingBool("LocalDB", true);
            try
            {
                // The backup is polled for rather than read at once: up to 50 tries 200 ms apart,
                // about 10 seconds, until a matching file appears.
                Form1.ActionBackup(null, "刷卡操作：备份测试");
                List<string> files = null;
                for (int i = 0; i < 50 && (files == null || files.Count == 0); i++)
                {
                    Thread.Sleep(200);
                    // Backups that other tests' timers and actions start meanwhile are not this one's.
                    files = BackupFiles(dir).Where(f => f.Contains("备份测试")).ToList();
                }
                Assert.EndsWith("-刷卡操作：备份测试-cyvador.mdb", files.Single());
                Assert.Equal("mdb", File.ReadAllText(files.Single()));
                File.Delete(files.Single());
                Directory.Delete(dir, true);
            }
            finally
            {
                // Turning LocalDB back off and removing the dummy database file happen even when
                // an assertion fails.
                Settings.setSettingBool("LocalDB", false);
                File.Delete(mdb);
            }
        }

        // Ctrl+F10 in the main window writes the manual backup of the member table.
        [Fact]
        public void CtrlF10BacksUpTheMembers()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cyvador-bk-" + Guid.NewGuid().ToString("N"));
            Form1 form = OpenMainWindow();
            // BackupPath is set after the window opens and before Ctrl+F10, and the member dump
            // ending in -member.sql must contain a seeded name.
            Settings.setSettingString("BackupPath", dir);
            Ui.Run(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.F10)));
            form.Dispose();
            List<string> files = BackupFiles(dir);
            Assert.Contains("李小龙", File.ReadAllText(files.Single(s => s.EndsWith("-member.sql"))));
            // Every file is removed before the folder is deleted.
            files.ForEach(File.Delete);
            Directory.Delete(dir, true);
        }
    }
}
