/*
 * Tests 办卡 (F7) and 充值 (F8 or the member list's menu) through the main window against a reset
 * database. The database holds one branch, four member types with different rates, minimums,
 * validity and bonus rules, one project, one operator and two members. Each test fills the dialog,
 * then checks the member, recharge, history and record rows, and sometimes the spoken report or
 * the list line. Press routes a key press through Answer, which turns a failure inside a dialog
 * into a test failure; TopUp builds the handler that fills the recharge dialog.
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
    // 办卡 (F7) and 充值 (F8, the member list's 充值) from the main window, behind the licence check.
    [Collection("db")]
    public class MemberJobsTests
    {
        public MemberJobsTests()
        {
            TestDb.Reset();
            Settings.setSettingString("Location", "一店");
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,余额");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
            TestDb.Exec("insert into location (name) values ('一店')");
            // 银卡 has rate 0.9, minimum 1000 and 90 validity days; 积分卡 gives no bonus; 十次卡 is a
            // times card priced at 88 per 足疗.
            TestDb.Exec("insert into membertype (name, rate, largress, price, min, timescard, standardproject, validity) values "
                + "('普通卡', 1, '是', '', 0, '否', '', 0), ('银卡', 0.9, '是', '', 1000, '否', '', 90), ('积分卡', 1, '否', '', -1, '否', '', 0), "
                + "('十次卡', 1, '否', '足疗,88,', 0, '是', '足疗', 0)");
            TestDb.Exec("insert into project (name, clock, price) values ('足疗', 1, '98')");
            TestDb.Exec("insert into operator (name, location) values ('小李', '一店')");
            // 1001 never expires. 1002's validity ends 10 days from now, which
            // MenuRechargeExtendsValidity counts from.
            TestDb.Exec("insert into member (memID, name, tel, balance, type, validity, validitydays) values "
                + "('1001', '张三', '13800000001', 100, '普通卡', '9999-06-18 12:00:00', 0), ('1002', '李四', '13800000002', 0, '银卡', @p0, 90)",
                DateTime.Now.AddDays(10));
        }

        static Form1 OpenMainWindow()
        {
            return StartTests.OpenMainWindow();
        }

        static List<string> Press(Form1 form, Keys key, Func<Form, bool> onDialog)
        {
            return Answer(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(key)), onDialog);
        }

        // Ui.Run, but a failed assertion inside a dialog cancels it and fails the test instead of leaving it open.
        static List<string> Answer(Action action, Func<Form, bool> onDialog)
        {
            Exception error = null;
            List<string> boxes = Ui.Run(action, f =>
            {
                try
                {
                    bool bHandled = onDialog(f);
                    // A dialog that was handled but still has no DialogResult rejected its input
                    // and would stay open, so this is treated as a failure.
                    if (bHandled && f.DialogResult == DialogResult.None)
                    {
                        throw new Exception(f.GetType().Name + " 没有接受输入");
                    }
                    return bHandled;
                }
                catch (Exception e)
                {
                    // Keeps the first error; a later one from another dialog does not replace it.
                    error = error ?? e;
                    // Cancel closes the dialog so that the action can return.
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                }
            });
            // The error is rethrown only after the dialogs are closed, so no window is left open.
            if (error != null) throw error;
            return boxes;
        }

        // What the program says while job runs (the speech stand-in writes it to the console); waits for the report thread.
        static string Spoken(Action job, string expected)
        {
            TextWriter console = Console.Out;
            StringWriter sw = new StringWriter();
            // Synchronized because the report is written from another thread while this one reads
            // the writer.
            Console.SetOut(TextWriter.Synchronized(sw));
            Settings.setSettingBool("Speaker", true);
            try
            {
                job();
                // Polls for up to 50 × 100 ms = 5 s and returns whatever was written, even if
                // expected never appeared.
                for (int i = 0; i < 50 && !sw.ToString().Contains(expected); i++) Thread.Sleep(100);
                return sw.ToString();
            }
            finally
            {
                // Puts the real console back even when job throws.
                Console.SetOut(console);
            }
        }

        static DataRow Row(string sql, params object[] args)
        {
            DataTable dt = TestDb.Query(sql, args);
            // Fails unless exactly one row matches.
            Assert.Equal(1, dt.Rows.Count);
            return dt.Rows[0];
        }

        static float F(DataRow row, string col)
        {
            return Convert.ToSingle(row[col]);
        }

        static DateTime Validity(string memID)
        {
            return Convert.ToDateTime(TestDb.Scalar("select validity from member where memID = @p0", memID));
        }

        // F8 → Recharge: the card, the amount (and the operator who brought it), then 确认充值.
        static Func<Form, bool> TopUp(string keyword, string amount, string op = null)
        {
            return f =>
            {
                // Returning false for any other form leaves it unhandled.
                if (!(f is Recharge)) return false;
                if (keyword != null) Ui.Set(f, "tbKeyword", keyword);
                Ui.Set(f, "tbAmount", amount);
                if (op != null) Ui.Set(f, "cbRefereeOperator", op);
                Ui.Click(f, "button1_Click");
                return true;
            };
        }

        // 办卡 by F7: the new card with its bonus (500 → 50, 30 days) and validity, its first top-up row and balance history.
        [Fact]
        public void F7OpensACardWithItsFirstTopUp()
        {
            // A bonus rule of 50 for 500 that also sets 30 validity days.
            TestDb.Exec("insert into largess (recharge, largess, membertype, validitydays) values (500, 50, '', 30)");
            TestDb.Config("Validity", "是");
            TestDb.Config("Payment", "是");
            Form1 form = OpenMainWindow();
            List<string> boxes = null;
            string spoken = Spoken(() => boxes = Press(form, Keys.F7, f =>
            {
                Ui.Set(f, "tbID", "2001");
                Ui.Set(f, "tbName", "赵六");
                Ui.Set(f, "tbTel", "13700000001");
                Ui.Set(f, "cbType", "银卡");
                Ui.Set(f, "tbBalance", "600");
                Ui.Set(f, "cbPayment", "微信");
                // 600 reaches the 500 rule and gets exactly 50, because the bonus is not scaled by
                // default.
                Assert.Equal("50", Ui.Field<TextBox>(f, "tbLargess").Text);
                Ui.Click(f, "btnOK_Click");
                return true;
            }), "开卡成功");
            Assert.Empty(boxes);
            Assert.Contains("开卡成功， 会员类型：银卡,卡内余额650元。", spoken);

            DataRow m = Row("select * from member where memID = '2001'");
            Assert.Equal("赵六", m["name"]);
            Assert.Equal(650f, F(m, "balance"));
            Assert.Equal(0.92f, float.Parse(m["netrate"].ToString()));      // 600 paid of 650, two decimals
            Assert.Equal("银卡", m["type"]);
            Assert.Equal("一店", m["location"]);
            Assert.Equal(30, Convert.ToInt32(m["validitydays"]));
            // The bonus rule's 30 days apply here rather than the 90 that 银卡 has.
            Assert.Equal(DateTime.Today.AddDays(30), Convert.ToDateTime(m["validity"]).Date);

            DataRow r = Row("select * from recharge where memID = '2001'");
            Assert.Equal(0f, F(r, "before"));
            Assert.Equal(600f, F(r, "recharge"));
            Assert.Equal(50f, F(r, "largess"));
            Assert.Equal(650f, F(r, "after"));
            Assert.Equal("总经理", r["user"]);
            Assert.Equal("一店", r["location"]);
            Assert.Equal("微信", r["payment"]);

            DataRow h = Row("select * from history where memID = '2001'");
            Assert.Equal(650f, F(h, "amount"));
            Assert.Equal(650f, F(h, "current"));
            Assert.Equal("总经理操作充值:", h["comment"]);

            Assert.Contains(Ui.Field<ListBox>(form, "lbMember").Items.Cast<string>(), s => s.StartsWith("2001,\t赵六"));
            form.Dispose();
        }

        // 办卡 with a referee: the old member gets 10% of the paid amount and 100 points, the operator 10% commission.
        [Fact]
        public void F7RewardsTheRefereeAndTheOperator()
        {
            TestDb.Config("EnableRefereeBalance", "是");
            TestDb.Config("RefereeBalance", "0.1");
            TestDb.Config("EnableRefereeScore", "是");
            TestDb.Config("RefereeScore", "100");
            TestDb.Config("EnableOperatorNewMember", "是");
            TestDb.Config("OperatorNewMember", "10");
            Form1 form = OpenMainWindow();
            Press(form, Keys.F7, f =>
            {
                Ui.Set(f, "tbID", "2001");
                Ui.Set(f, "tbName", "赵六");
                Ui.Set(f, "cbType", "普通卡");
                Ui.Set(f, "tbBalance", "600");
                Ui.Set(f, "tbReferee", "13800000001");
                Ui.Set(f, "cbOperatorReferee", "小李");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            form.Dispose();

            DataRow m = Row("select * from member where memID = '1001'");
            Assert.Equal(160f, F(m, "balance"));         // 100 + 0.1 × 600
            Assert.Equal(100, Convert.ToInt32(m["score"]));
            DataRow h = Row("select * from history where memID = '1001'");
            Assert.Equal(100f, F(h, "before"));
            Assert.Equal(60f, F(h, "amount"));
            Assert.Equal(160f, F(h, "current"));
            DataRow r = Row("select * from recharge where memID = '1001'");
            // The referee's credit is booked as a bonus on a recharge row with no recharge amount.
            Assert.Equal(0f, F(r, "recharge"));
            Assert.Equal(60f, F(r, "largess"));
            Assert.Equal(160f, F(r, "after"));
            DataRow c = Row("select * from record where project = '推荐办卡提成'");
            Assert.Equal("小李", c["operator"]);
            Assert.Equal("2001", c["memID"]);
            Assert.Equal(60f, F(c, "cut"));               // 10% of 600
        }

        // 充值 by F8: 500 earns the 50 bonus, the operator who brought it 10%; the rate mixes old and new money.
        [Fact]
        public void F8TopsUpWithBonusAndCommission()
        {
            TestDb.Exec("insert into largess (recharge, largess, membertype, validitydays) values (500, 50, '', 0)");
            TestDb.Config("EnableOperatorRecharge", "是");
            TestDb.Config("OperatorRecharge", "10");
            Settings.setSettingBool("PrintNote", true);
            Settings.setSettingInt("PrintNoteNum", 1);
            Form1 form = OpenMainWindow();
            List<string> boxes = null;
            string spoken = Spoken(() => boxes = Press(form, Keys.F8, TopUp("1001", "500", "小李")), "当前余额");
            Assert.Empty(boxes);
            Assert.Contains("会员张三充值500元，赠送50元，当前余额650元。", spoken);
            Assert.Contains("打印出错", spoken);           // no printer here: the receipt fails and says so

            DataRow m = Row("select * from member where memID = '1001'");
            Assert.Equal(650f, F(m, "balance"));
            Assert.Equal(600f / 650f, float.Parse(m["netrate"].ToString()), 4);   // (100 × 1 + 500) / 650
            Assert.Equal("普通卡", m["type"]);
            DataRow r = Row("select * from recharge where memID = '1001'");
            Assert.Equal(100f, F(r, "before"));
            Assert.Equal(500f, F(r, "recharge"));
            Assert.Equal(50f, F(r, "largess"));
            Assert.Equal(650f, F(r, "after"));
            DataRow h = Row("select * from history where memID = '1001'");
            // The history amount is the recharge plus the bonus: 500 + 50 = 550.
            Assert.Equal(550f, F(h, "amount"));
            Assert.Equal(650f, F(h, "current"));
            DataRow c = Row("select * from record where project = '推荐充值提成'");
            Assert.Equal("小李", c["operator"]);
            // 10% of the 500 paid.
            Assert.Equal(50f, F(c, "cut"));
            Assert.StartsWith("1001,\t张三,\t余额：650", (string)Ui.Field<ListBox>(form, "lbMember").Items[0]);
            form.Dispose();
        }

        // 充值 from the member list's menu: the card type's 90 days count from now, or (ValidityNow 否) from the unexpired end.
        [Theory]
        [InlineData("是", 90)]
        [InlineData("否", 100)]
        public void MenuRechargeExtendsValidity(string validityNow, int days)
        {
            TestDb.Config("Validity", "是");
            TestDb.Config("ValidityNow", validityNow);
            Form1 form = OpenMainWindow();
            // Index 1 is 1002 under the memID asc sort.
            Ui.Field<ListBox>(form, "lbMember").SelectedIndex = 1;
            List<string> boxes = Answer(() => Ui.Click(form, "充值ToolStripMenuItem_Click"), TopUp(null, "200"));
            form.Dispose();
            Assert.Empty(boxes);
            Assert.Equal(200f, F(Row("select * from member where memID = '1002'"), "balance"));
            // With 是, the 90 days count from today; with 否, they are added to the 10 days still
            // left: 10 + 90 = 100.
            Assert.Equal(DateTime.Today.AddDays(days), Validity("1002").Date);
        }

        // The card type follows the top-up: AutoType picks the highest type whose minimum the amount reaches,
        // RechargeChangeType the one chosen in the dialog; the new type brings its validity days.
        [Theory]
        [InlineData("AutoType", null)]
        [InlineData("RechargeChangeType", "银卡")]
        public void RechargeChangesTheCardType(string key, string chosen)
        {
            TestDb.Config("Validity", "是");
            TestDb.Config(key, "是");
            Form1 form = OpenMainWindow();
            Press(form, Keys.F8, f =>
            {
                Ui.Set(f, "tbKeyword", "1001");
                if (chosen != null) Ui.Set(f, "cbMemberType", chosen);
                Ui.Set(f, "tbAmount", "1000");
                Ui.Click(f, "button1_Click");
                return true;
            });
            form.Dispose();
            // 1000 reaches 银卡's minimum of 1000, and 普通卡's minimum is only 0.
            Assert.Equal("银卡", TestDb.Scalar("select type from member where memID = '1001'"));
            Assert.Equal(DateTime.Today.AddDays(90), Validity("1001").Date);
        }

        // A times card (十次卡, standard project 足疗 at 88 in its price list): 10 visits open it at 880,
        // 5 more are topped up at the card's own 880 / 10 per visit.
        [Fact]
        public void TimesCardBuysVisitsAtTheStandardPrice()
        {
            Form1 form = OpenMainWindow();
            Press(form, Keys.F7, f =>
            {
                Ui.Set(f, "tbID", "2001");
                Ui.Set(f, "tbName", "赵六");
                Ui.Set(f, "cbType", "十次卡");
                Ui.Set(f, "tbTimes", "10");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            DataRow m = Row("select * from member where memID = '2001'");
            // 10 visits × 88 = 880.
            Assert.Equal(880f, F(m, "balance"));
            Assert.Equal(10f, F(m, "times"));

            Press(form, Keys.F8, f =>
            {
                Ui.Set(f, "tbKeyword", "2001");
                Ui.Set(f, "tbTimes", "5");
                Ui.Click(f, "button1_Click");
                return true;
            });
            form.Dispose();
            m = Row("select * from member where memID = '2001'");
            // 5 visits at 880 / 10 = 88 each add 440: 880 + 440 = 1320.
            Assert.Equal(1320f, F(m, "balance"));
            Assert.Equal(15f, F(m, "times"));
            DataTable r = TestDb.Query("select recharge, times from recharge where memID = '2001' order by Id");
            Assert.Equal(440f, Convert.ToSingle(r.Rows[1]["recharge"]));
            // The times column comes back as a string, "5".
            Assert.Equal("5", r.Rows[1]["times"]);
        }

        // Proportional bonus (LargressConvert): above the top rule and below the lowest one the bonus scales with
        // the amount; a type without bonus (largress 否) gets none.
        [Fact]
        public void BonusScalesWithTheAmount()
        {
            TestDb.Exec("insert into largess (recharge, largess, membertype, validitydays) values (1000, 200, '', 0), (500, 80, '', 0)");
            TestDb.Exec("update member set type = '积分卡' where memID = '1002'");
            TestDb.Config("LargressConvert", "是");
            List<string> bonus = new List<string>();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // Opens the recharge dialog directly, without the main window.
                Recharge re = new Recharge(mysql, LoadConfig.LoadMember(mysql));
                Answer(() => re.ShowDialog(), f =>
                {
                    foreach (string s in new[] { "1001:1500", "1001:250", "1002:1500" })
                    {
                        Ui.Set(f, "tbKeyword", s.Split(':')[0]);
                        Ui.Set(f, "tbAmount", s.Split(':')[1]);
                        // Reads the bonus the dialog computes after each card and amount are
                        // entered.
                        bonus.Add(Ui.Field<TextBox>(f, "tbLargess").Text);
                    }
                    // Cancelling closes the dialog without saving any of the three top-ups.
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
            }
            // 1002 is 积分卡, whose type allows no bonus, so it gets 0.
            Assert.Equal(new List<string> { "300", "40", "0" }, bonus);    // 1500 / 1000 × 200, 250 / 500 × 80
        }
    }
}
