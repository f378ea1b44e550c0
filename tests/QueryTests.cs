/*
 * Opens the main window Form1 through StartTests.OpenMainWindow and presses its hotkeys (F5
 * checkout, F8 recharge, F9 query hub, Ctrl+X shift change). It then works the forms those keys
 * open and checks their lists, totals and table rows. The constructor seeds two branches, two card
 * types, two projects, three operators and two members. Record writes consumption rows with a raw
 * SQL time expression, so a test can put rows today, yesterday, last month or seconds apart. Step
 * lambdas dispatch on the type of each form; rows for 二店 serve as data the asserted figures leave
 * out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CYVADOR.Tests
{
    // The query hub (F9 → FindRecord) and 交班 (Ctrl+X), opened from the main window as StartTests builds it behind the licence check.
    [Collection("db")]
    public class QueryTests
    {
        public QueryTests()
        {
            TestDb.Reset();
            TestDb.Config("EnableWeixin", "否");
            // 一店 is the branch whose rows the tests expect to see; rows for 二店 stay out of the
            // asserted lists and sums.
            Settings.setSettingString("Location", "一店");
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,余额");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
            TestDb.Exec("insert into location (name) values ('一店'), ('二店')");
            // 普通卡 lists 足疗 at 98, the price that card records below carry. 次卡 is a times card
            // whose standard project is 足疗.
            TestDb.Exec("insert into membertype (name, rate, largress, price, cut, timescard, standardproject) values ('普通卡', 100, '是', '足疗,98,', '', '否', ''), ('次卡', 100, '是', '足疗,100,', '', '是', '足疗')");
            TestDb.Exec("insert into project (name, clock, minutes, cuttype, discount, price, cut, bell, cashprice, cashcut, cashbell, bellprice) values "
                + "('足疗', 1, '60', '固定', '否', '100', 10, 5, '100', 10, 5, 0), ('推拿', 0, '30', '固定', '否', '50', 5, 5, '50', 5, 5, 0)");
            // 小王's ladder field drives the commission of 100 in
            // CheckWorkCountsClocksAndCommissions. 小张 belongs to 二店.
            TestDb.Exec("insert into operator (name, tel, location, laddercut) values ('小李', '13900000001', '一店', ''), ('小王', '13900000002', '一店', '阶梯计算,0,30,2,40'), ('小张', '', '二店', '')");
            // 1001 joined in 2020 and 1002 joins now, so only 1002 counts as a new member today.
            TestDb.Exec("insert into member (memID, name, tel, balance, score, times, type, validity, location, time) values "
                + "('1001', '张三', '13800000001', 500, 0, 0, '普通卡', '9999-06-18 12:00:00', '一店', '2020-01-01'), "
                + "('1002', '李四', '13800000002', 500, 0, 5, '次卡', '9999-06-18 12:00:00', '一店', now())");
        }

        // Presses a hotkey in the main window; step handles each dialog as it opens, and a dialog it leaves open is closed after it.
        // The dialogs are disposed at the end: Mono's finalizer of an undisposed dialog fails once GDI+ is shut down.
        static List<string> Press(Form1 form, Keys keys, Func<Form, bool> step)
        {
            List<Form> dialogs = new List<Form>();
            List<string> boxes = Ui.Run(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(keys)), f =>
            {
                // Every form is kept, even one that step declines, so that each is disposed once
                // the run ends.
                dialogs.Add(f);
                bool bHandled = step(f);
                if (f.Visible && f.DialogResult == DialogResult.None) f.Close();
                // Step's own answer is handed back unchanged.
                return bHandled;
            });
            dialogs.ForEach(f => f.Dispose());
            return boxes;
        }

        // F9 opens the query hub 查询.
        static List<string> Query(Form1 form, Func<Form, bool> step)
        {
            return Press(form, Keys.F9, step);
        }

        /// <summary>
        /// Returns the item texts as strings, so assertions compare them with plain list literals.
        /// </summary>
        static List<string> Items(Form f, string name)
        {
            return Ui.Field<ListBox>(f, name).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        /// <summary>
        /// Selects the first item containing the text and throws naming both the text and the list
        /// when none matches.
        /// </summary>
        static void Select(Form f, string name, string text)
        {
            ListBox lb = Ui.Field<ListBox>(f, name);
            for (int i = 0; i < lb.Items.Count; i++)
            {
                if (lb.Items[i].ToString().Contains(text))
                {
                    lb.SelectedIndex = i;
                    return;
                }
            }
            throw new Exception(text + " not in " + name);
        }

        static void Record(string memID, string name, string project, float clock, float price, string pay, string op, float cut, string bell, string time, string location = "一店")
        {
            TestDb.Exec("insert into record (memID, name, project, clock, price, netprice, afterbalance, pay, operator, cut, bell, time, location) values (@p0, @p1, @p2, @p3, @p4, @p4, '', @p5, @p6, @p7, @p8, " + time + ", @p9)",
                memID, name, project, clock, price, pay, op, cut, bell, location);
        }

        // 对钟 → 当天: clocks and commissions per operator (a ladder replaces the stored commissions); 查看明细 lists the rows; 时间前移 shows the day before.
        [Fact]
        public void CheckWorkCountsClocksAndCommissions()
        {
            // Today 小李 has 1 + 2 + 0 = 3 clocks worth 10 + 20 + 5 = 35, and 小王 has 3 clocks.
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now()");
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小李", 20, "点钟", "now()");
            Record("", "现金", "推拿", 0, 50, "现金", "小李", 5, "排钟", "now()");
            Record("1002", "李四", "足疗", 3, 300, "刷卡", "小王", 10, "排钟", "now()");
            // This row from yesterday shows up only after 时间前移.
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now() - interval 1 day");
            Form1 form = StartTests.OpenMainWindow();
            string title = null, before = null;
            List<string> today = null, detail = null, yesterday = null;
            List<string> boxes = Query(form, f =>
            {
                // button3 opens CheckWork, and 当天 there opens WorkResult.
                if (f is FindRecord) Ui.Click(f, "button3_Click");
                else if (f is CheckWork) Ui.Click(f, "btnToday_Click");
                else if (f is WorkResult)
                {
                    title = f.Text;
                    today = Items(f, "lbResult");
                    // 小李 is selected before 查看明细 so that WorkDetail lists his rows; its branch
                    // stores them in detail.
                    Select(f, "lbResult", "小李");
                    Ui.Click(f, "btnDetail_Click");
                    // After WorkDetail the view steps back one day, and the title and list are
                    // read again.
                    Ui.Click(f, "btnTimeLeft_Click");
                    before = f.Text;
                    yesterday = Items(f, "lbResult");
                }
                else if (f is WorkDetail) detail = Items(f, "lbDetail");
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            // 6 = 小李's 3 + 小王's 3; 小张 has none.
            Assert.StartsWith("共6个钟,从", title);
            // For 小李, 排钟 covers two rows (足疗 with 1 clock and 推拿 with 0), so 排钟 has 钟数 1. The
            // single 点钟 row has 2 clocks.
            Assert.Equal(new List<string> {
                "小李,共3个钟，提成35元，排钟2次，钟数：1,点钟1次，钟数：2,其中足疗,3个钟，推拿,1次，",
                // 阶梯计算,0,30,2,40: the first 2 clocks earn 30 each, the clock above 2 earns 40: 2 × 30 + 1 × 40.
                "小王,共3个钟，提成100元，其中排钟1次，钟数：3,足疗,3个钟，",
                "小张,共0个钟，提成0元，其中" }, today);
            // Four lines: a branch header followed by 小李's three rows of today.
            Assert.Equal(4, detail.Count);
            Assert.Equal("一店: 钟数:3,提成:35", detail[0]);
            Assert.StartsWith("1001,张三,足疗,刷卡，钟数:1(排钟),提成:10,时间:", detail[1]);
            Assert.StartsWith("共1个钟,从", before);
            // Only yesterday's single row with commission 10 is shown.
            Assert.Equal("小李,共1个钟，提成10元，排钟1次，钟数：1,其中足疗,1个钟，", yesterday[0]);
        }

        // 对钟 → 上月 → 查看明细 goes day by day; Enter on a day lists its rows.
        [Fact]
        public void LastMonthCheckWorkGoesDayByDay()
        {
            // date_format pins the day to the 15th and 16th of last month at noon, whatever day
            // the test runs. The now() row lies outside last month and is left out of 3 clocks and
            // 30.
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "date_format(now() - interval 1 month, '%Y-%m-15 12:00:00')");
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小李", 20, "点钟", "date_format(now() - interval 1 month, '%Y-%m-16 12:00:00')");
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now()");
            Form1 form = StartTests.OpenMainWindow();
            List<string> result = null, days = null, rows = null;
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "button3_Click");
                else if (f is CheckWork) Ui.Click(f, "btnLastMonth_Click");
                else if (f is WorkResult)
                {
                    result = Items(f, "lbResult");
                    Select(f, "lbResult", "小李");
                    Ui.Click(f, "btnDetail_Click");
                }
                else if (f is WorkDetail && days == null)
                {
                    days = Items(f, "lbDetail");
                    // Index 1 is the 16th.
                    Ui.Field<ListBox>(f, "lbDetail").SelectedIndex = 1;
                    Ui.Call(f, "WorkDetail_KeyDown", f, new KeyEventArgs(Keys.Return));
                }
                else if (f is WorkDetail) rows = Items(f, "lbDetail");
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            Assert.StartsWith("小李,共3个钟，提成30元，", result[0]);
            // The day lines use a two-digit month.
            string month = DateTime.Now.AddMonths(-1).ToString("MM");
            Assert.Equal(new List<string> { month + "月15日，钟数:1,提成:10元", month + "月16日，钟数:2,提成:20元" }, days);
            // The 16th holds one row: 2 clocks with commission 20.
            Assert.StartsWith("张三,足疗,2,提成:20元，时间：", rows.Single());
        }

        // Each query button asks for its own right: a user without 对钟 is refused it but still has 会员记录查询.
        [Fact]
        public void QueryButtonsAskForTheirRight()
        {
            // The rights of 店长 are cut down to 查询会员记录 alone.
            TestDb.Exec("update pass set enable = '查询会员记录;' where name = '店长'");
            Form1 form = StartTests.OpenMainWindow();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Ui.SetField(form, "lg", StartTests.LogIn(mysql, "店长", "cyvador"));
            }
            List<string> opened = new List<string>();
            List<string> boxes = Query(form, f =>
            {
                opened.Add(f.GetType().Name);
                if (f is FindRecord)
                {
                    // 对钟 is refused with the single box asserted below, and then 会员记录查询 opens
                    // FindCustomer.
                    Ui.Click(f, "button3_Click");
                    Ui.Click(f, "btnConsume_Click");
                }
                // Every form gets true; FindCustomer stays open until Press closes it.
                return true;
            });
            form.Dispose();
            Assert.Equal(new List<string> { "当前用户没有使用此功能的权限，请联系总经理修改。" }, boxes);
            // CheckWork never opens, which shows that the refusal came before the form.
            Assert.Equal(new List<string> { "FindRecord", "FindCustomer" }, opened);
        }

        // 会员记录查询 finds the member by phone; 查询消费记录/充值记录/余额变动记录 list today's rows, 统计 sums them per project.
        [Fact]
        public void MemberRecordsAreFoundAndTotalled()
        {
            // Being one second older gives this row a distinct time, so newest-first order puts
            // the 196 row first.
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now() - interval 1 second");
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小王", 20, "点钟", "now()");
            // The row from two days ago falls outside today, and the 1002 row belongs to another
            // member.
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now() - interval 2 day");
            Record("1002", "李四", "足疗", 1, 100, "刷卡", "小李", 10, "排钟", "now()");
            TestDb.Exec("insert into recharge (memID, name, `before`, recharge, largess, `after`, time, location) values ('1001', '张三', 300, 200, 50, 550, now(), '一店')");
            TestDb.Exec("insert into history (memID, name, `before`, amount, `current`, comment, time) values ('1001', '张三', 500, -98, 402, '消费:足疗', now())");
            Form1 form = StartTests.OpenMainWindow();
            List<string> records = null, recharges = null, history = null;
            string total = null;
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnConsume_Click");
                else if (f is FindCustomer)
                {
                    // The member is found by phone number.
                    Ui.Set(f, "tbKeyword", "13800000001");
                    Ui.Click(f, "btnFind_Click");
                    records = Items(f, "lbRecord");
                    // 统计 opens ShowBox, whose text the ShowBox branch keeps.
                    Ui.Click(f, "btnTotal_Click");
                    // The recharge and history buttons fill lbRecord again for the same member.
                    Ui.Click(f, "btnRecharge_Click");
                    recharges = Items(f, "lbRecord");
                    Ui.Click(f, "btnFindHistory_Click");
                    history = Items(f, "lbRecord");
                }
                else if (f is ShowBox) total = Ui.Field<TextBox>(f, "tbMsg").Text;
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            Assert.Equal(2, records.Count);
            Assert.StartsWith("1001,\t张三,\t足疗,\t196,\t消费后余额:,\t小王,\t", records[0]);
            Assert.StartsWith("1001,\t张三,\t足疗,\t98,\t消费后余额:,\t小李,\t", records[1]);
            // 1 + 2 = 3 clocks and 98 + 196 = 294.
            Assert.Contains("足疗，3个钟，共消费294元", total);
            Assert.Contains("一共3个钟，消费了294元", total);
            Assert.StartsWith("1001,张三,充值前:300,充值:200,赠送:50,充值后:550,时间:", recharges.Single());
            // The amount -98 is shown as 负98.
            Assert.StartsWith("1001,张三,变动前:500,变动金额:负98,变动后:402,原因:消费:足疗,", history.Single());
        }

        // A card checkout (F5) revoked in 会员记录查询: balance, points (ScoreBase) and times come back, the record goes, history tells.
        [Fact]
        public void RevokedCheckoutIsGivenBack()
        {
            // Under these two settings, the checkout of 100 below adds 100 points and takes one of
            // 1002's 5 times.
            TestDb.Config("ScoreBase", "1");
            TestDb.Config("BalanceTimes", "是");
            Form1 form = StartTests.OpenMainWindow();
            List<string> boxes = Press(form, Keys.F5, f =>
            {
                if (!(f is SwingCard)) return false;
                Ui.Set(f, "tbKeyword", "1002");
                // 1002 holds a 次卡, which prices 足疗 at 100.
                Ui.Set(f, "cbItem", "足疗");
                Ui.Set(f, "cbOperator", "小李");
                Ui.Click(f, "btnAddRecord_Click");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            // The only box is the warning about the 排钟 system; the balance below shows that the
            // checkout still went through.
            Assert.Equal(new List<string> { "您已经启用排钟系统，请从排钟系统刷卡买单。如果您仍然需要从主界面刷卡买单，请点击【是】按钮。" }, boxes);
            DataRow m = TestDb.Query("select * from member where memID = '1002'").Rows[0];
            // 500 − 100 = 400, points go from 0 to 100, and times go from 5 to 4.
            Assert.Equal(400f, Convert.ToSingle(m["balance"]));
            Assert.Equal(100, Convert.ToInt32(m["score"]));
            Assert.Equal(4f, Convert.ToSingle(m["times"]));

            List<string> after = null;
            boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnConsume_Click");
                else if (f is FindCustomer)
                {
                    Ui.Set(f, "tbKeyword", "1002");
                    Ui.Click(f, "btnFind_Click");
                    // The only record, the checkout just made, is selected.
                    Ui.Field<ListBox>(f, "lbRecord").SelectedIndex = 0;
                    Ui.Click(f, "btnRevokeRecord_Click");
                    after = Items(f, "lbRecord");
                }
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Equal(new List<string> { "你真的要撤销此记录吗？" }, boxes);
            Assert.Empty(after);
            m = TestDb.Query("select * from member where memID = '1002'").Rows[0];
            // Balance, points and times all return to their values from before the checkout.
            Assert.Equal(500f, Convert.ToSingle(m["balance"]));
            Assert.Equal(0, Convert.ToInt32(m["score"]));
            Assert.Equal(5f, Convert.ToSingle(m["times"]));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from record")));
            DataRow h = TestDb.Query("select * from history where memID = '1002' order by Id desc").Rows[0];
            // The history row records the refund: before 400, plus 100, after 500.
            Assert.Equal(400f, Convert.ToSingle(h["before"]));
            Assert.Equal(100f, Convert.ToSingle(h["amount"]));
            Assert.Equal(500f, Convert.ToSingle(h["current"]));
            Assert.Equal("撤销消费记录:加100减0.0", h["comment"]);
        }

        // A recharge (F8, with its bonus) revoked in 会员记录查询: recharge and bonus leave the balance, the row goes.
        [Fact]
        public void RevokedRechargeIsTakenBack()
        {
            // A recharge of 200 earns a bonus of 50.
            TestDb.Exec("insert into largess (recharge, largess, membertype, validitydays) values (200, 50, '', 0)");
            Form1 form = StartTests.OpenMainWindow();
            List<string> boxes = Press(form, Keys.F8, f =>
            {
                if (!(f is Recharge)) return false;
                Ui.Set(f, "tbKeyword", "1001");
                Ui.Set(f, "tbAmount", "200");
                Ui.Click(f, "button1_Click");
                return true;
            });
            Assert.Empty(boxes);
            // 500 + 200 + 50 = 750.
            Assert.Equal(750f, Convert.ToSingle(TestDb.Scalar("select balance from member where memID = '1001'")));

            List<string> after = null;
            boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnConsume_Click");
                else if (f is FindCustomer)
                {
                    Ui.Set(f, "tbKeyword", "1001");
                    // Without btnFind, 充值记录 lists 1001's recharges from the keyword alone.
                    Ui.Click(f, "btnRecharge_Click");
                    Ui.Field<ListBox>(f, "lbRecord").SelectedIndex = 0;
                    Ui.Click(f, "btnRevokeRecord_Click");
                    after = Items(f, "lbRecord");
                }
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Equal(new List<string> { "你真的要撤销此记录吗？" }, boxes);
            Assert.Empty(after);
            // Both the 200 and the 50 are taken back: 750 − 250 = 500.
            Assert.Equal(500f, Convert.ToSingle(TestDb.Scalar("select balance from member where memID = '1001'")));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from recharge")));
        }

        // 现金记录查询 lists this branch's cash sales only; revoking one deletes it and touches no member.
        [Fact]
        public void CashRecordsAreListedAndRevoked()
        {
            // Of the three rows, only this one is a cash sale in 一店.
            Record("", "现金", "推拿", 0, 50, "现金", "小李", 5, "排钟", "now()");
            Record("", "现金", "足疗", 1, 100, "现金", "小张", 10, "排钟", "now()", "二店");
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now()");
            Form1 form = StartTests.OpenMainWindow();
            List<string> records = null, after = null;
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnCashRecord_Click");
                else if (f is FindCustomer)
                {
                    // No keyword is entered; the search lists cash rows.
                    Ui.Click(f, "btnFind_Click");
                    records = Items(f, "lbRecord");
                    Ui.Field<ListBox>(f, "lbRecord").SelectedIndex = 0;
                    Ui.Click(f, "btnRevokeRecord_Click");
                    after = Items(f, "lbRecord");
                }
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Equal(new List<string> { "你真的要撤销此记录吗？" }, boxes);
            Assert.StartsWith("推拿,\t50,\t小李,\t", records.Single());
            Assert.Empty(after);
            // The 二店 cash row and the card row are left in place.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("select count(*) from record")));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from record where location = '一店' and name = '现金'")));
            // 500 + 500 is unchanged, so revoking a cash row touches no member.
            Assert.Equal(1000f, Convert.ToSingle(TestDb.Scalar("select sum(balance) from member")));
        }

        // 技师查询: one operator's records of the day, and 统计 (TotalOperator) with projects, 点钟/排钟, turnover, commission and regulars.
        [Fact]
        public void OperatorQueryTotalsHisWork()
        {
            // The offsets of 3, 2 and 1 seconds place the 点钟 row in the middle, so records[1] is
            // that row in either time order.
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now() - interval 3 second");
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小李", 20, "点钟", "now() - interval 2 second");
            Record("", "现金", "推拿", 0, 50, "现金", "小李", 5, "排钟", "now() - interval 1 second");
            // The row for 小王 and the row from two days ago (next line) are not among 小李's three
            // records of today.
            Record("1002", "李四", "足疗", 1, 100, "刷卡", "小王", 10, "排钟", "now()");
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now() - interval 2 day");
            Form1 form = StartTests.OpenMainWindow();
            List<string> records = null, total = null;
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnOperator_Click");
                else if (f is FindOperator)
                {
                    Ui.Set(f, "cbOperator", "小李");
                    Ui.Click(f, "btnFind_Click");
                    records = Items(f, "lbRecord");
                    Ui.Click(f, "btnTotal_Click");
                }
                else if (f is TotalOperator) total = Items(f, "lbTotal");
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            Assert.Equal(3, records.Count);
            // Each record line carries the member's balance of 500.
            Assert.StartsWith("张三,余额:500,足疗,点钟,钟数:2,价格:196,技师:小李,提成:20,", records[1]);
            // 足疗 has 2 uses with 1 + 2 = 3 clocks and 10 + 20 = 30. Turnover is 98 + 196 + 50 =
            // 344, and total commission is 30 + 5 = 35. 张三 is listed with 2 visits and 现金 with 1.
            Assert.Equal(new List<string> {
                "推拿,次数：1,钟数：0，提成:5元",
                "足疗,次数：2,钟数：3，提成:30元",
                "点钟1个",
                "排钟2个",
                "总流水收入: 344元",
                "总钟数: 3,共提成35元",
                "<----------------------------->",
                "您的粉丝如下：",
                "张三,\t次数:2",
                "现金,\t次数:1" }, total);
        }

        // 修改记录 in 技师查询: the record takes the new price, the member gets the difference back, history tells.
        [Fact]
        public void OperatorQueryModifiesARecord()
        {
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小李", 20, "点钟", "now()");
            // Starting values are 304 and 19; the change to this record must move them to 354 and
            // 14.
            TestDb.Exec("update member set balance = 304, score = 19 where memID = '1001'");
            Form1 form = StartTests.OpenMainWindow();
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnOperator_Click");
                else if (f is FindOperator)
                {
                    Ui.Set(f, "cbOperator", "小李");
                    Ui.Click(f, "btnFind_Click");
                    Ui.Field<ListBox>(f, "lbRecord").SelectedIndex = 0;
                    Ui.Click(f, "btnModify_Click");
                }
                else if (f is ModifyRecord)
                {
                    // The price goes from 196 to 146, a difference of 50.
                    Ui.Set(f, "tbPrice", "146");
                    Ui.Click(f, "btnOK_Click");
                }
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Equal(new List<string> { "修改消费记录成功" }, boxes);
            Assert.Equal(146f, Convert.ToSingle(TestDb.Scalar("select price from record")));
            DataRow m = TestDb.Query("select * from member where memID = '1001'").Rows[0];
            // 304 + 50 = 354, and the score drops from 19 to 14.
            Assert.Equal(354f, Convert.ToSingle(m["balance"]));
            Assert.Equal(14, Convert.ToInt32(m["score"]));
            DataRow h = TestDb.Query("select * from history").Rows[0];
            Assert.Equal(304f, Convert.ToSingle(h["before"]));
            Assert.Equal(50f, Convert.ToSingle(h["amount"]));
            Assert.Equal(354f, Convert.ToSingle(h["current"]));
        }

        // 项目查询 for one project in one branch, and 按项目统计.
        [Fact]
        public void ProjectQueryTotalsOneProjectInOneBranch()
        {
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now()");
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小王", 20, "点钟", "now()");
            Record("", "现金", "推拿", 0, 50, "现金", "小李", 5, "排钟", "now()");
            Record("", "现金", "足疗", 1, 100, "现金", "小张", 10, "排钟", "now()", "二店");
            Form1 form = StartTests.OpenMainWindow();
            List<string> records = null, total = null;
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnFindProject_Click");
                else if (f is FindOperator)
                {
                    // FindOperator is reused here, with cbOperator holding a project name.
                    Ui.Set(f, "cbOperator", "足疗");
                    Ui.Set(f, "cbLocation", "一店");
                    Ui.Click(f, "btnFind_Click");
                    records = Items(f, "lbRecord");
                    Ui.Click(f, "btnTotalProject_Click");
                }
                else if (f is TotalOperator) total = Items(f, "lbTotal");
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            Assert.Equal(2, records.Count);
            // Only 一店's 足疗 rows count: 98 + 196 = 294, clocks 1 + 2 = 3, commission 10 + 20 = 30.
            // The 二店 足疗 row is left out.
            Assert.Equal(new List<string> { "足疗: 次数: 2次,总收入:294元,总钟数:3,总提成:30元", "总收入:294元" }, total);
        }

        // 经营情况查询 → 一店 → 当日 → 统计: sales, cash, commission, top-ups and bonus, ledger and balances of that branch.
        [Fact]
        public void BusinessOverviewOfOneBranch()
        {
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now()");
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小王", 20, "点钟", "now()");
            Record("", "现金", "推拿", 0, 50, "现金", "小李", 5, "排钟", "now()");
            Record("", "现金", "足疗", 1, 100, "现金", "小张", 10, "排钟", "now()", "二店");
            TestDb.Exec("insert into recharge (memID, name, `before`, recharge, largess, `after`, time, location) values ('1001', '张三', 250, 200, 50, 500, now(), '一店')");
            TestDb.Exec("insert into account (type, amount, time, comment, location) values ('收入', 30, now(), '卖油', '一店'), ('支出', 20, now(), '毛巾', '一店'), ('收入', 1000, now(), '房租', '二店')");
            // 2001 lives in 二店 with 80 and must stay out of every 一店 figure.
            TestDb.Exec("insert into member (memID, name, balance, type, location, time) values ('2001', '赵六', 80, '普通卡', '二店', now())");
            Form1 form = StartTests.OpenMainWindow();
            TotalManagement tm = null;
            List<string> boxes = Query(form, f =>
            {
                // button1 opens ManagementSituation. Its 当日 opens FindOperator, whose 统计 opens
                // TotalManagement.
                if (f is FindRecord) Ui.Click(f, "button1_Click");
                else if (f is ManagementSituation)
                {
                    Ui.Set(f, "cbLocation", "一店");
                    Ui.Click(f, "btnToday_Click");
                }
                else if (f is FindOperator) Ui.Click(f, "btnTotal_Click");
                else if (f is TotalManagement) tm = (TotalManagement)f;
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            Func<string, string> tb = name => Ui.Field<TextBox>(tm, name).Text;
            // 98 + 196 card sales + 50 cash = 344.
            Assert.Equal("344", tb("tbTotalIncoming"));
            Assert.Equal("294", tb("tbSwingcard"));
            Assert.Equal("50", tb("tbCash"));
            Assert.Equal("3", tb("tbTotalClock"));
            // 10 + 20 + 5 = 35.
            Assert.Equal("35", tb("tbTotalCut"));
            Assert.Equal("200", tb("tbRechargeAmount"));
            Assert.Equal("50", tb("tbLargress"));
            Assert.Equal("80.0", tb("tbRate"));
            // Only 1002 joined today in 一店; 1001 joined in 2020 and 2001 is in 二店.
            Assert.Equal("1", tb("tbNewMember"));
            Assert.Equal("30", tb("tbIn"));
            Assert.Equal("20", tb("tbOut"));
            // 200 top-up + 30 income + 50 cash, less 20 spent, less 35 commission.
            Assert.Equal("280", tb("tbCashIn"));
            Assert.Equal("260", tb("tbCashLeft"));
            Assert.Equal("225", tb("tbGrossProfit"));
            // 1001 and 1002 with 500 each; 2001 and its 80 are left out.
            Assert.Equal("2", tb("tbTotalMember"));
            Assert.Equal("1000", tb("tbTotalBalance"));
        }

        // 积分查询兑换: the rule set in 设置兑换规则 is offered by 兑换积分; too many points are refused, an exchange takes the points and is listed.
        [Fact]
        public void PointsAreExchangedByTheRule()
        {
            TestDb.Exec("update member set score = 120 where memID = '1001'");
            Form1 form = StartTests.OpenMainWindow();
            List<string> found = null, after = null;
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "btnScore_Click");
                else if (f is Score)
                {
                    // The rule is set before the search so that 兑换积分 can offer it.
                    Ui.Click(f, "btnSetScoreRule_Click");
                    Ui.Set(f, "tbKeyword", "13800000001");
                    Ui.Click(f, "btnFind_Click");
                    found = Items(f, "lbRecord");
                    Ui.Click(f, "btnChangeScore_Click");
                    after = Items(f, "lbRecord");
                    Ui.Click(f, "btnOK_Click");
                }
                else if (f is ScoreRule)
                {
                    Ui.Set(f, "tbScore", "50");
                    Ui.Set(f, "cbProject", "足疗");
                    Ui.Click(f, "btnAdd_Click");
                    Ui.Set(f, "tbScore", "300");
                    Ui.Set(f, "cbProject", "推拿");
                    Ui.Click(f, "btnAdd_Click");
                    Ui.Click(f, "btnOK_Click");
                }
                else if (f is ChangeScore)
                {
                    // 推拿 needs 300 points against 120 and is refused with the first box; 足疗 at 50
                    // then goes through.
                    Ui.Set(f, "cbProject", "推拿");
                    Ui.Click(f, "btnOK_Click");
                    Ui.Set(f, "cbProject", "足疗");
                    Ui.Click(f, "btnOK_Click");
                }
                else return false;
                return true;
            });
            form.Dispose();
            Assert.Equal(new List<string> { "兑换需要的积分超过了会员的积分总数。", "会员张三成功将50积分兑换为足疗。" }, boxes);
            // The rule is stored as score and project pairs in the order they were added.
            Assert.Equal("50,足疗,300,推拿", TestDb.Scalar("select content from config where name = 'ScoreRule'"));
            Assert.Equal("会员 张三 的可用积分是：120", found[0]);
            // 120 − 50 = 70.
            Assert.Equal("会员 张三 的可用积分是：70", after[0]);
            Assert.StartsWith("50积分兑换了足疗,", after[3]);
            Assert.Equal(70, Convert.ToInt32(TestDb.Scalar("select score from member where memID = '1001'")));
            DataRow h = TestDb.Query("select * from history").Rows[0];
            Assert.Equal(50f, Convert.ToSingle(h["amount"]));
            Assert.Equal("50积分兑换了足疗", h["comment"]);
        }

        // 交班 (Ctrl+X) sums this branch's cash sales, top-ups and ledger since the last shift, takes the drawn money off and writes the shift.
        [Fact]
        public void ChangeShiftSumsSinceTheLastShift()
        {
            // 一店's last shift ended an hour ago with 50 left. 二店's shift ended later and must not
            // be taken as 一店's last shift.
            TestDb.Exec("insert into changeshift (`left`, timefrom, timeto, location) values ('50', now() - interval 1 day, now() - interval 1 hour, '一店'), ('900', now() - interval 1 day, now() - interval 1 minute, '二店')");
            Record("", "现金", "推拿", 0, 50, "现金", "小李", 5, "排钟", "now()");
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now()");
            // This sale took place two hours ago, before the last shift ended, so it is left out
            // of the sum.
            Record("", "现金", "足疗", 1, 100, "现金", "小李", 10, "排钟", "now() - interval 2 hour");
            Record("", "现金", "足疗", 1, 100, "现金", "小张", 10, "排钟", "now()", "二店");
            TestDb.Exec("insert into recharge (memID, name, recharge, largess, time, location) values ('1001', '张三', 200, 50, now(), '一店')");
            TestDb.Exec("insert into account (type, amount, time, location) values ('收入', 30, now(), '一店'), ('支出', 20, now(), '一店'), ('收入', 1000, now(), '二店')");
            Form1 form = StartTests.OpenMainWindow();
            string left = null;
            List<string> boxes = Press(form, Keys.Control | Keys.X, f =>
            {
                // The cash left is read before any money is drawn out.
                left = Ui.Field<TextBox>(f, "tbCashLeft").Text;
                Ui.Set(f, "tbDrawOut", "100");
                Ui.Click(f, "btnChangeShift_Click");
                return true;
            });
            form.Dispose();
            Assert.Empty(boxes);
            // 50 left by the last shift + 50 cash sale + 200 top-up + 30 income - 20 spent.
            Assert.Equal("310", left);
            DataTable dt = TestDb.Query("select * from changeshift where location = '一店' order by Id");
            // Two rows for 一店: the seeded shift and the one just written.
            Assert.Equal(2, dt.Rows.Count);
            DataRow r = dt.Rows[1];
            Assert.Equal("50", r["cashrecord"]);
            Assert.Equal("200", r["rechargein"]);
            Assert.Equal("30", r["accountin"]);
            Assert.Equal("50", r["lastshift"]);
            Assert.Equal("100", r["drawout"]);
            Assert.Equal("20", r["accountout"]);
            // 310 − 100 drawn out = 210.
            Assert.Equal("210", r["left"]);
            // The new shift starts exactly where the previous one ended.
            Assert.Equal(dt.Rows[0]["timeto"], r["timefrom"]);
        }
    }
}
