/*
 * xUnit tests that drive the main window's card, cash and quick-charge checkouts through key
 * presses and a context menu, then check the database. The constructor seeds each test with a
 * known database and settings. Each test opens a Form1 and sends it a key or clicks a handler
 * inside Run. Run passes every dialog that opens to a handler built from Swipe, Password,
 * CancelRecharge or Either, and collects the text of each message box. Afterwards the test asserts
 * on the member, record, history, recharge, quicksw and voucher tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CYVADOR.Tests
{
    // 刷卡, 现金 and 快捷收费 from the main window, behind the licence check.
    [Collection("db")]
    public class CheckoutTests
    {
        /// <summary>
        /// xUnit builds a fresh instance for each test, so every test starts from a reset database
        /// with this seed. The Collection("db") attribute makes xUnit run this class one test at a
        /// time with the other classes in that collection.
        /// </summary>
        public CheckoutTests()
        {
            TestDb.Reset();
            // Turns the plan system off for every test; only the first test switches it back on to
            // get its confirmation box.
            TestDb.Config("EnablePlan", "否");
            TestDb.Exec("insert into location (name, project) values ('总店', '')");
            // 普通卡 charges the full price (rate 100), and 八折卡 takes rate 80. 金卡 has its own price
            // "足疗,60," and cut "足疗,15,", so two clocks cost 120 with a cut of 30 in
            // MemberTypeDiscountPriceAndCut.
            TestDb.Exec("insert into membertype (name, rate, largress, price, cut, min, timescard, standardproject, validity) values "
                + "('普通卡', 100, '否', '', '', 0, '否', '', 0), ('八折卡', 80, '否', '', '', 0, '否', '', 0), ('金卡', 100, '否', '足疗,60,', '足疗,15,', 0, '否', '', 0)");
            // 足疗 costs 98 (cash 90) with discount 是 and bell 5, so member rates and the 点钟 percent
            // apply to it. 推拿 costs 120 (cash 110) with discount 否 and a fixed cut of 20 per
            // clock, so a rate of 80 leaves it at 120.
            TestDb.Exec("insert into project (name, clock, minutes, cuttype, discount, price, bellprice, cut, bell, cashprice, cashcut, cashbell) values "
                + "('足疗', 1, '60', '比例', '是', '98', 0, 0, 5, '90', 0, 0), ('推拿', 1, '60', '固定', '否', '120', 0, 20, 0, '110', 15, 0)");
            // 小李's cutrate 10 gives a 10% commission. 小王's "10,推拿,25," gives 25 per clock for 推拿,
            // and the cash and commission tests expect this to win over the project's own cut.
            TestDb.Exec("insert into operator (name, cutrate, location, weixinnotice) values ('小李', '10', '总店', '否'), ('小王', '10,推拿,25,', '总店', '否')");
            // Each member starts with a balance of 500, and only 1001 has points (10). The phones
            // end in 0001, 0002 and 0003, which TailNumberFindsMemberAndRemissionIsCredited relies
            // on.
            TestDb.Exec("insert into member (memID, name, tel, balance, score, type, location, validity) values "
                + "('1001', '张三', '13800000001', 500, 10, '普通卡', '总店', '2099-01-01'), ('1002', '李四', '13800000002', 500, 0, '八折卡', '总店', '2099-01-01'), "
                + "('1003', '王五', '13800000003', 500, 0, '金卡', '总店', '2099-01-01')");
            // These settings shape the main member list. Sorting by memID asc puts 1002 at index
            // 1, and the display columns give the "1001,\t张三,\t余额：…" item that the first test
            // reads.
            Settings.setSettingString("Location", "总店");
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,余额");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
        }

        /// <summary>
        /// Each test opens its own window and disposes it, so no window state carries over between
        /// tests.
        /// </summary>
        static Form1 Open()
        {
            return StartTests.OpenMainWindow();
        }

        /// <summary>
        /// Returns the scalar as a string, which is why counts and prices are compared with strings
        /// like "0" or "98".
        /// </summary>
        static string Cell(string sql, params object[] args)
        {
            return Convert.ToString(TestDb.Scalar(sql, args));
        }

        static float Balance(string id)
        {
            // The unboxing cast needs the balance column to come back as a float; any other type
            // throws InvalidCastException.
            return (float)TestDb.Scalar("select balance from member where memID = @p0", id);
        }

        // Fills the card dialog as a user does: the card (null when preset), one line per (project, operator, clock), then 确定.
        // A dialog still open after 确定 is left with Esc.
        static Func<Form, bool> Swipe(string keyword, params string[] lines)
        {
            return f =>
            {
                // Any other form returns false, so Either can offer it to the next handler.
                if (!(f is SwingCard)) return false;
                if (keyword != null) Ui.Set(f, "tbKeyword", keyword);
                // Lines are read in triples. A count that is not a multiple of three throws
                // IndexOutOfRangeException here; Run then cancels the dialog and rethrows the
                // exception after the run ends.
                for (int i = 0; i < lines.Length; i += 3)
                {
                    Ui.Set(f, "cbItem", lines[i]);
                    Ui.Set(f, "cbOperator", lines[i + 1]);
                    Ui.Set(f, "tbClock", lines[i + 2]);
                    // Each triple becomes one sale line before 确定. Tests that set the controls
                    // themselves can add several lines that share values.
                    Ui.Click(f, "btnAddRecord_Click");
                }
                Ui.Click(f, "btnOK_Click");
                if (f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Cancel;
                return true;
            };
        }

        // Ui.Run that closes a dialog whose handling threw (so the run cannot hang) and rethrows afterwards;
        // the dialogs are disposed here, as the program leaves them to the finalizer.
        static List<string> Run(Action action, Func<Form, bool> onDialog, DialogResult boxAnswer = DialogResult.OK)
        {
            // Only the first exception is kept, because the ?? leaves error unchanged once it is
            // set.
            Exception error = null;
            List<Form> dialogs = new List<Form>();
            List<string> boxes = Ui.Run(action, f =>
            {
                // Every form seen is recorded, including ones the handler declines, so all of them
                // are disposed after the run.
                dialogs.Add(f);
                try
                {
                    return onDialog(f);
                }
                catch (Exception e)
                {
                    error = error ?? e;
                    // Setting DialogResult on a modal form closes it, so the action under test can
                    // return instead of waiting on a dialog that a failed handler left open.
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                }
            }, boxAnswer);
            dialogs.ForEach(f => f.Dispose());
            // ExceptionDispatchInfo rethrows with the original stack trace, so an Assert that
            // fails inside a dialog handler is reported where it happened. The rethrow comes only
            // after the dialogs are disposed.
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return boxes;
        }

        static List<string> Key(Form1 form, Keys key, Func<Form, bool> onDialog, DialogResult boxAnswer = DialogResult.OK)
        {
            // Calls Form1_KeyDown directly with the KeyEventArgs a key press would give. A
            // combination such as Keys.F12 | Keys.Control carries its modifier through.
            return Run(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(key)), onDialog, boxAnswer);
        }

        /// <summary>
        /// Runs one complete F5 card sale on a fresh window. It lets a test make several sales in a
        /// row and then check the cumulative balance.
        /// </summary>
        static List<string> Checkout(string keyword, params string[] lines)
        {
            Form1 form = Open();
            List<string> boxes = Key(form, Keys.F5, Swipe(keyword, lines));
            form.Dispose();
            return boxes;
        }

        static Func<Form, bool> Password(string pd)
        {
            return f =>
            {
                // Answers only the password prompt. Wrapping it in Either lets the same run also
                // handle the card dialog.
                if (!(f is InputUserPD)) return false;
                Ui.Set(f, "tbPD", pd);
                Ui.Click(f, "btnOK_Click");
                return true;
            };
        }

        // Records that 充值 opened and leaves it.
        static Func<Form, bool> CancelRecharge(Action opened)
        {
            return f =>
            {
                if (!(f is Recharge)) return false;
                opened();
                f.DialogResult = DialogResult.Cancel;
                return true;
            };
        }

        /// <summary>
        /// Tries the handlers in order and stops at the first one that claims the form, so each
        /// handler must return false for forms it does not handle.
        /// </summary>
        static Func<Form, bool> Either(params Func<Form, bool>[] handlers)
        {
            return f =>
            {
                foreach (Func<Form, bool> h in handlers)
                {
                    if (h(f)) return true;
                }
                return false;
            };
        }

        // Runs action once cond holds, from the message loop of whatever dialog is open then.
        static void When(Func<bool> cond, Action action)
        {
            // A WinForms timer ticks on the UI thread's message loop, so while a modal dialog is
            // open the check runs inside that dialog's loop every 50 ms.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                if (!cond()) return;
                // The timer is stopped before the action runs, so the action fires only once even
                // if it opens another modal loop.
                t.Stop();
                action();
            };
            t.Start();
        }

        // F5 (with the plan system on, after its confirmation): 2 clocks of 足疗 at 98 for a 普通卡; 10% commission; a point per ScoreBase 10 yuan.
        [Fact]
        public void CardCheckoutChargesBalanceAndWritesRecord()
        {
            // With the plan system on, F5 first shows the plan-system box, recorded in boxes. The
            // default answer lets the sale go on.
            TestDb.Config("EnablePlan", "是");
            Form1 form = Open();
            List<string> boxes = Key(form, Keys.F5, Swipe("1001", "足疗", "小李", "2"));
            // The list item is refreshed after the sale to 500 - 2 × 98 = 304.
            Assert.StartsWith("1001,\t张三,\t余额：304", (string)Ui.Field<ListBox>(form, "lbMember").Items[0]);
            form.Dispose();
            Assert.Equal(new[] { "您已经启用排钟系统，请从排钟系统刷卡买单。如果您仍然需要从主界面刷卡买单，请点击【是】按钮。" }, boxes);
            DataRow m = TestDb.Query("select * from member where memID = '1001'").Rows[0];
            Assert.Equal(500f - 2 * 98, m["balance"]);
            // Points go from 10 to 10 + (int)(196 / 10) = 29.
            Assert.Equal(10 + (int)(2 * 98 / 10f), m["score"]);
            DataTable rec = TestDb.Query("select * from record");
            Assert.Equal(1, rec.Rows.Count);
            DataRow r = rec.Rows[0];
            Assert.Equal("张三", r["name"]);
            Assert.Equal("足疗", r["project"]);
            Assert.Equal(2f, r["clock"]);
            Assert.Equal(196f, r["price"]);
            Assert.Equal("196", r["netprice"]);
            Assert.Equal("刷卡", r["pay"]);
            // 10% of 196 gives a commission of 19.6.
            Assert.Equal(196 * 10 / 100f, r["cut"]);
            Assert.Equal("小李", r["operator"]);
            // No bell type was chosen in the dialog, so the record carries 排钟.
            Assert.Equal("排钟", r["bell"]);
            Assert.Equal("304", r["afterbalance"]);
            Assert.Equal("总店", r["location"]);
            // The record is stamped with the logged-in user that the main window was opened with.
            Assert.Equal("总经理", r["user"]);
            DataRow h = TestDb.Query("select * from history").Rows[0];
            // The history row logs the balance change: 500 before, -196, and 304 after.
            Assert.Equal(500f, h["before"]);
            Assert.Equal(-196f, h["amount"]);
            Assert.Equal(304f, h["current"]);
            Assert.StartsWith("消费:2个足疗(技师:小李)", (string)h["comment"]);
        }

        // Context menu 刷卡 on the selected member; with PrePassword the card password is asked first, again after a wrong one.
        [Fact]
        public void ContextMenuCheckoutChargesTheSelectedMemberAfterPassword()
        {
            TestDb.Config("PrePassword", "是");
            TestDb.Exec("update member set password = '1234' where memID = '1002'");
            Form1 form = Open();
            // Index 1 is member 1002, because the list is sorted by memID ascending.
            Ui.Field<ListBox>(form, "lbMember").SelectedIndex = 1;
            int prompts = 0;
            List<string> boxes = Run(() => Ui.Click(form, "刷卡ToolStripMenuItem_Click"), Either(f =>
            {
                if (!(f is InputUserPD)) return false;
                // The first prompt gets the wrong "1111" and the second gets "1234". This lets
                // prompts == 2 show that a wrong password is asked for again.
                Ui.Set(f, "tbPD", prompts++ == 0 ? "1111" : "1234");
                Ui.Click(f, "btnOK_Click");
                return true;
            }, Swipe(null, "推拿", "小李", "1")));
            form.Dispose();
            Assert.Empty(boxes);
            Assert.Equal(2, prompts);
            // 推拿 has discount 否, so the 八折卡 rate does not apply and the full 120 is charged.
            Assert.Equal(500f - 120, Balance("1002"));
            Assert.Equal("推拿", Cell("select project from record where memID = '1002'"));
        }

        // Without PrePassword the password is asked at 确定; giving up there charges nothing.
        [Fact]
        public void PasswordAskedAtConfirmationAndCancelChargesNothing()
        {
            TestDb.Exec("update member set password = '1234' where memID = '1001'");
            Form1 form = Open();
            bool asked = false;
            Key(form, Keys.F5, Either(f =>
            {
                if (!(f is InputUserPD)) return false;
                asked = true;
                // Cancelling the password prompt has to abort the whole sale, as the next asserts
                // check.
                f.DialogResult = DialogResult.Cancel;
                return true;
            }, Swipe("1001", "足疗", "小李", "1")));
            form.Dispose();
            Assert.True(asked);
            Assert.Equal(500f, Balance("1001"));
            Assert.Equal("0", Cell("select count(*) from record"));
        }

        // F6: each line is a record named 现金 at the project's cash price; no member is touched.
        [Fact]
        public void CashCheckoutWritesRecordsNamedCash()
        {
            Form1 form = Open();
            // Two cash lines: 足疗 for one clock with 小李, and 推拿 for two clocks with 小王.
            List<string> boxes = Key(form, Keys.F6, Swipe(null, "足疗", "小李", "1", "推拿", "小王", "2"));
            form.Dispose();
            Assert.Empty(boxes);
            DataTable rec = TestDb.Query("select * from record order by Id");
            Assert.Equal(2, rec.Rows.Count);
            Assert.Equal("现金", rec.Rows[0]["name"]);
            Assert.Equal("", rec.Rows[0]["memID"]);
            // The cash price of 90 is used, with a 10% commission of 9.
            Assert.Equal(90f, rec.Rows[0]["price"]);
            Assert.Equal("现金", rec.Rows[0]["pay"]);
            Assert.Equal(90 * 10 / 100f, rec.Rows[0]["cut"]);
            Assert.Equal("现金", rec.Rows[1]["name"]);
            // 推拿's cash price is 110 × 2 = 220. 小王's own 25 per clock gives 50, not the project's
            // cash cut of 15.
            Assert.Equal(2 * 110f, rec.Rows[1]["price"]);
            Assert.Equal(2 * 25f, rec.Rows[1]["cut"]);
            Assert.Equal("0", Cell("select count(*) from history"));
            // sum() comes back as a double. The total of 1500 shows that none of the three
            // balances of 500 changed.
            Assert.Equal(1500f, (float)(double)TestDb.Scalar("select sum(balance) from member"));
        }

        // F12 (customer mode): the card number queues the price, while the queued charges leave enough balance;
        // Ctrl+F12 (staff mode) 处理 checks the queued charge out by card and removes it.
        [Fact]
        public void QuickChargeQueuesThenStaffChargesTheCard()
        {
            Settings.setSettingString("QuickSWPrice", "98");
            // 150 covers one queued charge of 98 (leaving 52) but not a second, so only one row is
            // expected from two entries.
            TestDb.Exec("update member set balance = 150 where memID = '1001'");
            Form1 form = Open();
            List<string> boxes = Key(form, Keys.F12, f =>
            {
                // Customer mode on F12 first asks for a password, answered with "cyvador".
                if (f is InputUserPD) return Password("cyvador")(f);
                if (!(f is QuickSW)) return false;
                for (int i = 0; i < 2; i++)
                {
                    Ui.Set(f, "tbKeyword", "1001");
                    // Entering the card starts the dialog's thAutoOK thread. Messages are pumped
                    // until the thread ends, then once more, so its result is handled before the
                    // next entry.
                    Thread th = Ui.Field<Thread>(f, "thAutoOK");
                    while (th != null && th.IsAlive) Application.DoEvents();
                    Application.DoEvents();
                }
                f.Close();
                return true;
            });
            Assert.Empty(boxes);
            DataTable q = TestDb.Query("select * from quicksw");
            Assert.Equal(1, q.Rows.Count);
            Assert.Equal("1001", q.Rows[0]["memID"]);
            Assert.Equal("98", q.Rows[0]["price"]);
            // Queuing alone charges nothing; the balance stays at 150.
            Assert.Equal(150f, Balance("1001"));

            boxes = Key(form, Keys.F12 | Keys.Control, f =>
            {
                // 处理 opens the card dialog with the card already set, so Swipe gets a null keyword
                // and must be tried before the QuickSW branch.
                if (Swipe(null, "足疗", "小李", "1")(f)) return true;
                if (!(f is QuickSW)) return false;
                Ui.Field<ListBox>(f, "lbQuickSW").SelectedIndex = 0;
                Ui.Click(f, "处理ToolStripMenuItem_Click");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            // The processed entry is removed from quicksw, and the card is charged the queued 98.
            Assert.Equal("0", Cell("select count(*) from quicksw"));
            Assert.Equal(150f - 98, Balance("1001"));
            Assert.Equal("98", Cell("select price from record where memID = '1001'"));
        }

        // 余额不足: the card dialog closes to 充值 for the same card, and the same sale is charged once after the top-up.
        [Fact]
        public void ShortBalanceGoesToRechargeThenChargesOnce()
        {
            // 50 is less than 98, which forces the 余额不足 path.
            TestDb.Exec("update member set balance = 50 where memID = '1001'");
            Form1 form = Open();
            SwingCard sc = null;
            List<string> boxes = Key(form, Keys.F5, f =>
            {
                if (f is Recharge)
                {
                    // The recharge dialog opens with the card number from the sale.
                    Assert.Equal("1001", Ui.Field<TextBox>(f, "tbKeyword").Text);
                    Ui.Set(f, "tbAmount", "100");
                    Ui.Click(f, "button1_Click");
                    // sc was captured when the card dialog first appeared. Once it is visible
                    // again after the top-up, 确定 is pressed from within the dialog's own message
                    // loop.
                    When(() => sc.Visible, () => Ui.Click(sc, "btnOK_Click"));
                    return true;
                }
                sc = f as SwingCard;
                // This records sc before Swipe acts on it; for any other form, Swipe returns
                // false.
                return Swipe("1001", "足疗", "小李", "1")(f);
            });
            form.Dispose();
            Assert.Empty(boxes);
            // 50 + 100 - 98 = 52, which together with a single record shows the sale was charged
            // only once.
            Assert.Equal(50f + 100 - 98, Balance("1001"));
            Assert.Equal("100", Cell("select recharge from recharge where memID = '1001'"));
            Assert.Equal("1", Cell("select count(*) from record"));
        }

        // EnablePriceDifference, 【否】 to recharging: the shortfall is paid in cash as a recharge and the sale is marked 补差价.
        [Fact]
        public void PriceDifferencePaysTheShortfall()
        {
            TestDb.Config("EnablePriceDifference", "是");
            TestDb.Exec("update member set balance = 50 where memID = '1001'");
            Form1 form = Open();
            // Answering No to the box declines a top-up, and the price-difference path is taken.
            List<string> boxes = Key(form, Keys.F5, Swipe("1001", "足疗", "小李", "1", "推拿", "小李", "1"), DialogResult.No);
            form.Dispose();
            Assert.Single(boxes);
            // Two lines cost 98 + 120 = 218 against a balance of 50. The 168 shortfall is
            // recharged as cash, and the balance ends at 0.
            Assert.Equal(0f, Balance("1001"));
            DataRow rc = TestDb.Query("select * from recharge").Rows[0];
            Assert.Equal(98f + 120 - 50, rc["recharge"]);
            Assert.Equal("现金", rc["payment"]);
            DataTable rec = TestDb.Query("select * from record order by Id");
            Assert.Equal(2, rec.Rows.Count);
            Assert.Equal(":补差价消费", rec.Rows[0]["comment"]);
            Assert.Equal(":补差价消费", rec.Rows[1]["comment"]);
        }

        // MultiProject 否: the line is built at 确定, with the referee's commission for the project; after a top-up it is charged once.
        [Fact]
        public void SingleLineCheckoutWithRefereeAfterRecharge()
        {
            // With MultiProject 否 the test never presses the add-record button; the controls alone
            // define the sale at 确定.
            TestDb.Config("MultiProject", "否");
            TestDb.Config("EnableOperatorProject", "是");
            // Under OperatorProject "推拿,8,足疗,5", the referee gets 5 for 足疗.
            TestDb.Config("OperatorProject", "推拿,8,足疗,5");
            TestDb.Exec("update member set balance = 50 where memID = '1001'");
            Form1 form = Open();
            SwingCard sc = null;
            List<string> boxes = Key(form, Keys.F5, f =>
            {
                if (f is Recharge)
                {
                    Ui.Set(f, "tbAmount", "100");
                    Ui.Click(f, "button1_Click");
                    When(() => sc.Visible, () => Ui.Click(sc, "btnOK_Click"));
                    return true;
                }
                if (!(f is SwingCard)) return false;
                sc = (SwingCard)f;
                Ui.Set(f, "tbKeyword", "1001");
                Ui.Set(f, "cbItem", "足疗");
                Ui.Set(f, "cbOperator", "小李");
                Ui.Set(f, "cbRefereeOperator", "小王");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            Assert.Equal(50f + 100 - 98, Balance("1001"));
            DataTable rec = TestDb.Query("select * from record order by Id");
            // A second record, 推荐项目提成, carries the referee's commission next to the sale.
            Assert.Equal(2, rec.Rows.Count);
            Assert.Equal("足疗", rec.Rows[0]["project"]);
            Assert.Equal(98f, rec.Rows[0]["price"]);
            // "52" is 50 + 100 - 98, taken after the top-up.
            Assert.Equal("52", rec.Rows[0]["afterbalance"]);
            Assert.Equal("推荐项目提成", rec.Rows[1]["project"]);
            Assert.Equal("小王", rec.Rows[1]["operator"]);
            Assert.Equal(5f, rec.Rows[1]["cut"]);
        }

        // The member type prices the line: rate 80 on a discounted project only; a type's own price and per-clock cut win.
        [Fact]
        public void MemberTypeDiscountPriceAndCut()
        {
            // 八折卡: 足疗 at 98 × 0.8 = 78.4, plus 推拿 unchanged at 120, for 198.4 in total.
            Checkout("1002", "足疗", "小李", "1", "推拿", "小李", "1");
            Assert.Equal(500f - (98 * 0.8f + 120), Balance("1002"));
            // 金卡's own price of 60 per clock replaces 98, so two clocks cost 120.
            Checkout("1003", "足疗", "小李", "2");
            Assert.Equal(500f - 2 * 60, Balance("1003"));
            DataTable rec = TestDb.Query("select * from record order by Id");
            Assert.Equal(98 * 0.8f, rec.Rows[0]["price"]);
            Assert.Equal(120f, rec.Rows[1]["price"]);
            Assert.Equal(120f, rec.Rows[2]["price"]);
            // The type's cut of 15 per clock gives 30 instead of the operator's 10%.
            Assert.Equal(2 * 15f, rec.Rows[2]["cut"]);
        }

        // Commissions per line: a project's fixed cut per clock, the operator's own cut for a project, and 点钟 adding the bell percent.
        [Fact]
        public void CommissionsFollowProjectOperatorAndBell()
        {
            // The balance is raised so the three lines (240 + 240 + 98 = 578) all fit.
            TestDb.Exec("update member set balance = 1000 where memID = '1001'");
            Form1 form = Open();
            Key(form, Keys.F5, f =>
            {
                if (!(f is SwingCard)) return false;
                Ui.Set(f, "tbKeyword", "1001");
                Ui.Set(f, "cbItem", "推拿");
                Ui.Set(f, "cbOperator", "小李");
                Ui.Set(f, "tbClock", "2");
                Ui.Click(f, "btnAddRecord_Click");
                // The second line keeps 推拿 and 2 clocks but changes the operator to 小王.
                Ui.Set(f, "cbOperator", "小王");
                Ui.Click(f, "btnAddRecord_Click");
                Ui.Set(f, "cbItem", "足疗");
                Ui.Set(f, "cbOperator", "小李");
                // The third line switches to 足疗 with 小李 as 点钟; its price of 98 in the balance
                // assert is one clock.
                Ui.Set(f, "cbBell", "点钟");
                Ui.Click(f, "btnAddRecord_Click");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            form.Dispose();
            DataTable rec = TestDb.Query("select * from record order by Id");
            Assert.Equal(3, rec.Rows.Count);
            // 小李 gets 推拿's fixed 20 per clock (40); 小王 gets his own 25 per clock (50).
            Assert.Equal(2 * 20f, rec.Rows[0]["cut"]);
            Assert.Equal(2 * 25f, rec.Rows[1]["cut"]);
            Assert.Equal("点钟", rec.Rows[2]["bell"]);
            // 点钟 adds the project's bell 5 to 小李's 10%: 98 × 15% = 14.7.
            Assert.Equal(98 * (10 + 5) / 100f, rec.Rows[2]["cut"]);
            Assert.Equal(1000f - 240 - 240 - 98, Balance("1001"));
        }

        // Debit lets the balance go down to minus DebitMax; a sale beyond that goes to 充值 and charges nothing.
        [Fact]
        public void DebitAllowsUpToDebitMax()
        {
            TestDb.Config("Debit", "是");
            // Debit is capped at 100, so the balance may fall as low as -100.
            TestDb.Config("DebitMax", "100");
            TestDb.Exec("update member set balance = 50 where memID = '1001'");
            Checkout("1001", "足疗", "小李", "1");
            // 50 - 98 = -48, which is still within the cap.
            Assert.Equal(50f - 98, Balance("1001"));
            bool recharge = false;
            Form1 form = Open();
            // A further 120 would take the balance to -168, past -100, so 充值 opens, is cancelled,
            // and nothing is charged.
            Key(form, Keys.F5, Either(CancelRecharge(() => recharge = true), Swipe("1001", "推拿", "小李", "1")));
            form.Dispose();
            Assert.True(recharge);
            Assert.Equal(50f - 98, Balance("1001"));
            Assert.Equal("1", Cell("select count(*) from record"));
        }

        // With Validity on, an expired card is refused at 确定 (【是】 goes to 充值); 【否】 lets the sale go on.
        [Fact]
        public void ExpiredCardIsRefusedUnlessStaffGoOn()
        {
            TestDb.Config("Validity", "是");
            // The validity date is set to yesterday, so the card has expired on whatever day the
            // test runs.
            TestDb.Exec("update member set validity = @p0 where memID = '1001'", DateTime.Now.AddDays(-1));
            bool recharge = false;
            Form1 form = Open();
            // The default box answer is the 【是】 path, which leads to 充值 and no charge.
            List<string> boxes = Key(form, Keys.F5, Either(CancelRecharge(() => recharge = true), Swipe("1001", "足疗", "小李", "1")));
            Assert.True(recharge);
            Assert.Single(boxes);
            Assert.StartsWith("您的会员卡已经过期，无法完成本次消费。", boxes[0]);
            Assert.Equal(500f, Balance("1001"));

            // Answering No lets the same sale go through on the expired card.
            Key(form, Keys.F5, Swipe("1001", "足疗", "小李", "1"), DialogResult.No);
            form.Dispose();
            Assert.Equal(500f - 98, Balance("1001"));
        }

        // 分时段优惠 (90% now) prices the line; 多钟打折 (30 off from 2 clocks) comes off the total charged.
        [Fact]
        public void TimeShareAndMultiClockDiscounts()
        {
            TestDb.Config("EnableTimeShareDiscount", "是");
            TestDb.Config("EnableMultiClockDiscount", "是");
            // The time window covers the whole day for every member type, so the 90% rate applies
            // whenever the test runs.
            TestDb.Exec("insert into timesharediscount (start, end, week, month, project, membertype, discount) values ('00:00:00', '23:59:59', '', '', '足疗', '所有会员类型', 90)");
            // 30 is taken off from two clocks of 足疗 upward, for any member type.
            TestDb.Exec("insert into multidiscount (project, multiclock, discount, membertype) values ('足疗', 2, 30, '')");
            Checkout("1001", "足疗", "小李", "2");
            // 2 × 98 × 0.9 = 176.4 on the record. The charge is 176.4 - 30 = 146.4, compared to 2
            // decimals because of float rounding.
            Assert.Equal(2 * 98 * 0.9f, (float)TestDb.Scalar("select price from record"));
            Assert.Equal(500f - (2 * 98 * 0.9f - 30), Balance("1001"), 2);
        }

        // A voucher chosen for the line comes off its price and is deleted once the sale is confirmed.
        [Fact]
        public void VoucherIsTakenOffAndDeleted()
        {
            TestDb.Config("EnableVoucher", "是");
            // A 30-yuan voucher for 1001, valid for 30 more days, with no project named.
            TestDb.Exec("insert into voucher (memID, name, amount, project, validity) values ('1001', '生日券', 30, '', @p0)", DateTime.Now.AddDays(30));
            Form1 form = Open();
            Key(form, Keys.F5, f =>
            {
                if (!(f is SwingCard)) return false;
                Ui.Set(f, "tbKeyword", "1001");
                Ui.Set(f, "cbItem", "足疗");
                Ui.Set(f, "cbOperator", "小李");
                Ui.Set(f, "cbVoucher", "生日券");
                Ui.Click(f, "btnAddRecord_Click");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            form.Dispose();
            // The voucher brings 98 down to 68 on both the balance and the record.
            Assert.Equal(500f - (98 - 30), Balance("1001"));
            Assert.Equal(98f - 30, (float)TestDb.Scalar("select price from record"));
            Assert.Equal("0", Cell("select count(*) from voucher"));
        }

        // TailNumber finds the card by the phone's last four digits; Remission credits this month's first-visit rebate.
        [Fact]
        public void TailNumberFindsMemberAndRemissionIsCredited()
        {
            TestDb.Config("TailNumber", "是");
            TestDb.Config("Remission", "是");
            // RemissionAmount lists the rebates in visit order: the asserts expect 10 on the first
            // sale and 8 on the second.
            TestDb.Config("RemissionAmount", "10,8,5");
            TestDb.Config("TimeOffset", "0");
            // "0001" is the last four digits of 1001's phone, 13800000001.
            Checkout("0001", "足疗", "小李", "1");
            Assert.Equal(500f - 98 + 10, Balance("1001"));
            Checkout("0001", "足疗", "小李", "1");
            // The second sale in the same month credits the next amount: 500 - 98 + 10 - 98 + 8 =
            // 322.
            Assert.Equal(500f - 98 + 10 - 98 + 8, Balance("1001"));
        }
    }
}
