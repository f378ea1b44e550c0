/*
 * Drives the Plan, AppointmentSys, TimeShareDiscount, SwingCard and Voucher forms through their
 * button handlers, then checks the rows left in plan, operatorlist, record, member, appointment,
 * timesharediscount and voucher. Every test starts from the seed the constructor writes. That seed
 * has one 足疗 project of 60 minutes at 100, two waiting operators in round 1 (张三 at sequence 1 and
 * 李四 at sequence 2), and member 1001 holding 500 on a 普通卡 at rate 100. Each dialog step is a
 * lambda that fills named controls, presses OK and returns true. Where a message is expected, the
 * string list handed back is searched for its text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CYVADOR.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so these tests and any others marked
    /// "db" do not touch the shared tables at the same time.
    /// </summary>
    [Collection("db")]
    public class PlanTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this seed is written again before each
        /// one.
        /// </summary>
        public PlanTests()
        {
            TestDb.Reset();
            // Both switches are set to 否 before any test constructs a form.
            TestDb.Config("EnableWeixin", "否");
            TestDb.Config("EndAlarm", "否");
            // The numbers traced below come from this row: clock 1 and minutes 60 give a 60-minute
            // clock, and price 100 is billed per clock.
            TestDb.Exec("insert into project (name, clock, minutes, cuttype, discount, price, cut, bell, cashprice, cashcut, cashbell, bellprice) values ('足疗', 1, '60', '固定', '否', '100', 10, 5, '100', 10, 5, 0)");
            TestDb.Exec("insert into operator (name, location, weixinnotice) values ('张三', '', '否'), ('李四', '', '否')");
            // Sequence decides who is first in line: 张三 at 1 is first, and 李四 at 2 is next.
            TestDb.Exec("insert into operatorlist (operator, round, sequence, status, location) values ('张三', '1', '1', '等待上钟', ''), ('李四', '1', '2', '等待上钟', '')");
            TestDb.Exec("insert into membertype (name, rate, largress, timescard, standardproject) values ('普通卡', 100, '否', '否', '')");
            // The balance of 500 is what card billing draws on, and the validity lies far ahead so
            // the card does not lapse during a test.
            TestDb.Exec("insert into member (memID, name, tel, balance, type, validity) values ('1001', '王五', '13800000000', 500, '普通卡', '9999-06-18 12:00:00')");
        }

        /// <summary>
        /// Returns the scalar as text, so callers compare with strings such as "120" whatever the
        /// column type is.
        /// </summary>
        static string Cell(string sql, params object[] args)
        {
            return TestDb.Scalar(sql, args).ToString();
        }

        /// <summary>
        /// Selects the first item whose text contains the given text, not one that matches exactly.
        /// It throws naming the text, so a missing row fails the test at once instead of acting on
        /// no selection.
        /// </summary>
        static void Select(ListBox lb, string text)
        {
            for (int i = 0; i < lb.Items.Count; i++)
            {
                if (lb.Items[i].ToString().Contains(text))
                {
                    lb.SelectedIndex = i;
                    return;
                }
            }
            throw new Exception(text + " not in list");
        }

        /// <summary>
        /// Builds a dialog step that picks the project by name and presses OK.
        /// </summary>
        static Func<Form, bool> NewClockFor(string project)
        {
            return f =>
            {
                Ui.Set(f, "cbProject", project);
                Ui.Click(f, "btnOK_Click");
                return true;
            };
        }

        // 开钟 takes the first waiting operator, 加钟 extends the clock, 刷卡买单 bills both clocks and the operator's round advances.
        [Fact]
        public void ClockOpenedExtendedAndPaidByCardAdvancesRound()
        {
            // No operator is selected here, so 开钟 falls to the operator at the front of the queue,
            // 张三.
            Plan plan = new Plan();
            Ui.Run(() => Ui.Click(plan, "btnNewClock_Click"), NewClockFor("足疗"));
            DataTable dt = TestDb.Query("select * from plan");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("张三", dt.Rows[0]["operator"]);
            Assert.Equal("60", dt.Rows[0]["minutes"]);
            // 排钟 marks a clock given by queue order; BellClockKeepsQueuePlaceAndRound shows the 点钟
            // case.
            Assert.Equal("排钟", dt.Rows[0]["plantype"]);
            Assert.Equal("正在上钟", Cell("select status from operatorlist where operator = '张三'"));
            // Sequence 3 puts 张三 behind 李四's 2, at the back of the line.
            Assert.Equal("3", Cell("select sequence from operatorlist where operator = '张三'"));

            ListBox lbPlans = Ui.Field<ListBox>(plan, "lbPlans");
            Select(lbPlans, "张三");
            Ui.Run(() => Ui.Click(plan, "btnAddClock_Click"), f =>
            {
                // One extra clock of the project's 60 minutes gives 60 + 1 × 60 = 120.
                Ui.Set(f, "tbClock", "1");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Equal("120", Cell("select minutes from plan"));
            Assert.Equal("1", Cell("select addclock from plan"));

            // The plan row is selected again so that 下钟 acts on 张三's clock.
            Select(lbPlans, "张三");
            List<string> boxes = Ui.Run(() => Ui.Click(plan, "btnCloseClock_Click"), f =>
            {
                // Forms other than SwingCard are left alone by returning false.
                if (!(f is SwingCard)) return false;
                // The member is found by card number 1001.
                Ui.Set(f, "tbKeyword", "1001");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.DoesNotContain(boxes, b => b.StartsWith("未处理"));
            Assert.Equal("0", Cell("select count(*) from plan"));
            // Paying a 排钟 clock moves 张三 from round 1 to round 2.
            Assert.Equal("2", Cell("select round from operatorlist where operator = '张三'"));
            Assert.Equal("等待上钟", Cell("select status from operatorlist where operator = '张三'"));
            // The record carries both clocks: 1 opened plus 1 added.
            Assert.Equal("2", Cell("select clock from record where memID = '1001' and operator = '张三' and project = '足疗'"));
            // 500 − 2 × 100 = 300, since the 普通卡 rate is 100.
            Assert.Equal("300", Cell("select balance from member where memID = '1001'"));
        }

        // Choosing an operator who is not first in line is a 点钟: the queue keeps its order and 技师下钟 leaves the round alone.
        [Fact]
        public void BellClockKeepsQueuePlaceAndRound()
        {
            Plan plan = new Plan();
            // 李四 is at sequence 2, not first, so choosing him turns the new clock into a 点钟.
            Select(Ui.Field<ListBox>(plan, "lbOperators"), "李四");
            Ui.Run(() => Ui.Click(plan, "btnNewClock_Click"), NewClockFor("足疗"));
            Assert.Equal("点钟", Cell("select plantype from plan where operator = '李四'"));
            // Sequence stays at 2, unlike the 排钟 case where 张三 went from 1 to 3.
            Assert.Equal("2", Cell("select sequence from operatorlist where operator = '李四'"));

            Select(Ui.Field<ListBox>(plan, "lbPlans"), "李四");
            Ui.Run(() => Ui.Click(plan, "btnOperatorCloseClock_Click"));
            // The plan row stays and is marked closed; compare the card checkout, which removed
            // the row.
            Assert.Equal("是", Cell("select closed from plan where operator = '李四'"));
            Assert.Equal("等待上钟", Cell("select status from operatorlist where operator = '李四'"));
            // Round stays at 1, unlike the paid 排钟 that moved 张三 to round 2.
            Assert.Equal("1", Cell("select round from operatorlist where operator = '李四'"));
        }

        // 轮次减一 lowers the round to 1 and refuses to go below it.
        [Fact]
        public void RoundGoesDownToOneAndNoFurther()
        {
            // Starting at round 2 leaves room for exactly one decrement.
            TestDb.Exec("update operatorlist set round = '2' where operator = '张三'");
            Plan plan = new Plan();
            ListBox lbOperators = Ui.Field<ListBox>(plan, "lbOperators");
            Select(lbOperators, "张三");
            // The first press goes from 2 to 1 with no message at all.
            Assert.Empty(Ui.Run(() => Ui.Click(plan, "btnRoundDown_Click")));
            Assert.Equal("1", Cell("select round from operatorlist where operator = '张三'"));

            Select(lbOperators, "张三");
            // A second press from round 1 is refused with a message and changes nothing.
            List<string> boxes = Ui.Run(() => Ui.Click(plan, "btnRoundDown_Click"));
            Assert.Contains("张三的轮次不能再减少了。", boxes);
            Assert.Equal("1", Cell("select round from operatorlist where operator = '张三'"));
        }

        // 加钟 is refused when the operator has an appointment before the extended end, and the clock keeps its time.
        [Fact]
        public void AddClockRefusedWhenAppointmentFallsInExtension()
        {
            Plan plan = new Plan();
            Ui.Run(() => Ui.Click(plan, "btnNewClock_Click"), NewClockFor("足疗"));
            // The clock runs from now to now + 60. A 60-minute extension would end at now + 120,
            // which is after the appointment at now + 90.
            DateTime apt = DateTime.Now.AddMinutes(90);
            TestDb.Exec("insert into appointment (name, operator, project, time) values ('王五', '张三', '足疗', @p0)", apt);

            Select(Ui.Field<ListBox>(plan, "lbPlans"), "张三");
            List<string> boxes = Ui.Run(() => Ui.Click(plan, "btnAddClock_Click"), f =>
            {
                // tbClock keeps its default, and the refusal text names 60 minutes.
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Contains("张三在" + apt.ToString("HH:mm") + "已经有预约，无法加钟60分钟", boxes);
            // After the refusal both minutes and addclock keep their values from before.
            Assert.Equal("60", Cell("select minutes from plan"));
            Assert.Equal("0", Cell("select addclock from plan"));
        }

        // 添加预约 finds the member by card number and stores the booking.
        [Fact]
        public void AppointmentAdded()
        {
            AppointmentSys sys = new AppointmentSys();
            // Tomorrow at 15:00 is a whole minute, so passing through "yyyy-MM-dd HH:mm" keeps it
            // equal for the assertion on time.
            DateTime when = DateTime.Today.AddDays(1).AddHours(15);
            Ui.Run(() => Ui.Click(sys, "btnAddAppointment_Click"), f =>
            {
                // Only the card number is given; the name 王五 is asserted below from the member
                // row.
                Ui.Set(f, "tbKeyword", "1001");
                Ui.Set(f, "cbOperator", "张三");
                Ui.Set(f, "cbProject", "足疗");
                Ui.Set(f, "dtpTime", when.ToString("yyyy-MM-dd HH:mm"));
                Ui.Set(f, "tbComment", "靠窗");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            DataTable dt = TestDb.Query("select * from appointment");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("1001", dt.Rows[0]["memID"]);
            Assert.Equal("王五", dt.Rows[0]["name"]);
            Assert.Equal("张三", dt.Rows[0]["operator"]);
            Assert.Equal(when, dt.Rows[0]["time"]);
            Assert.Equal("靠窗", dt.Rows[0]["comment"]);
            Assert.Equal(1, Ui.Field<ListBox>(sys, "lbAppointment").Items.Count);
        }

        // 取消预约 deletes the selected booking.
        [Fact]
        public void AppointmentCancelled()
        {
            // Only one booking exists, so index 0 is the one cancelled.
            TestDb.Exec("insert into appointment (memID, name, operator, project, time) values ('1001', '王五', '张三', '足疗', @p0)", DateTime.Today.AddDays(1).AddHours(15));
            AppointmentSys sys = new AppointmentSys();
            Ui.Field<ListBox>(sys, "lbAppointment").SelectedIndex = 0;
            Ui.Run(() => Ui.Click(sys, "btnCancelAppointment_Click"));
            Assert.Equal("0", Cell("select count(*) from appointment"));
        }

        // A booking is refused while the operator's clock runs past the booked time.
        [Fact]
        public void AppointmentRefusedWhileOperatorOnClock()
        {
            // This clock started now and runs 120 minutes, so a booking at now + 60 falls inside
            // it.
            TestDb.Exec("insert into plan (operator, round, sequence, project, starttime, minutes, location, closed, plantype) values ('张三', '1', '1', '足疗', @p0, '120', '', '否', '排钟')", DateTime.Now);
            AppointmentSys sys = new AppointmentSys();
            List<string> boxes = Ui.Run(() => Ui.Click(sys, "btnAddAppointment_Click"), f =>
            {
                // A name is typed instead of a card number; 赵六 is not a member.
                Ui.Set(f, "tbName", "赵六");
                Ui.Set(f, "cbOperator", "张三");
                Ui.Set(f, "dtpTime", DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm"));
                // The refusal box opens inside the dialog, so the click runs from the dialog's own loop.
                f.BeginInvoke(new Action(() =>
                {
                    Ui.Click(f, "btnOK_Click");
                    // If OK leaves the dialog open, setting DialogResult ends the modal dialog.
                    // Without this, ShowDialog would never return and the test would hang.
                    if (f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Cancel;
                }));
                return true;
            });
            Assert.Contains(boxes, b => b.StartsWith("张三正在上钟"));
            // The refusal writes no booking.
            Assert.Equal("0", Cell("select count(*) from appointment"));
        }

        /// <summary>
        /// Builds a dialog step for one rule. weekday is 1-based, sub chooses rbSub over
        /// rbDiscount, and discount is typed as text.
        /// </summary>
        static Func<Form, bool> Tsd(string start, string end, int weekday, bool sub, string discount)
        {
            return f =>
            {
                Ui.Set(f, "dtpStart", start);
                Ui.Set(f, "dtpEnd", end);
                CheckedListBox clbWeek = Ui.Field<CheckedListBox>(f, "clbWeek");
                // Every box is rewritten so only one day is checked; weekday 3 checks index 2 and
                // clears the rest.
                for (int i = 0; i < clbWeek.Items.Count; i++) clbWeek.SetItemChecked(i, i + 1 == weekday);
                Ui.Set(f, "cbProject", "足疗");
                Ui.Set(f, sub ? "rbSub" : "rbDiscount", "true");
                Ui.Set(f, "tbDiscount", discount);
                Ui.Click(f, "btnOK_Click");
                return true;
            };
        }

        // 分时段优惠 添加 and 修改 write the rule; 修改 starts from the stored values.
        [Fact]
        public void TimeShareDiscountAddedAndModified()
        {
            TestDb.Config("EnableTimeShareDiscount", "是");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                TimeShareDiscount form = new TimeShareDiscount(mysql);
                Ui.Run(() => Ui.Click(form, "btnAdd_Click"), Tsd("10:00", "12:30", 3, true, "20"));
                DataTable dt = TestDb.Query("select * from timesharediscount");
                Assert.Equal(1, dt.Rows.Count);
                // The times are typed as "10:00" and read back with seconds.
                Assert.Equal("10:00:00", dt.Rows[0]["start"].ToString());
                Assert.Equal("12:30:00", dt.Rows[0]["end"].ToString());
                Assert.Equal("3", dt.Rows[0]["week"]);
                Assert.Equal("足疗", dt.Rows[0]["project"]);
                // No member type is chosen, so the rule holds the value 所有会员类型.
                Assert.Equal("所有会员类型", dt.Rows[0]["membertype"]);
                // Here the rbSub amount 20 is stored as -20, while the rbDiscount value 85 is
                // stored as 85, so the sign tells the two modes apart.
                Assert.Equal(-20, dt.Rows[0]["discount"]);

                Ui.Field<ListBox>(form, "lbTimeShareDiscount").SelectedIndex = 0;
                // Only the mode and the amount are changed; start, end and week come back
                // unchanged below.
                Ui.Run(() => Ui.Click(form, "btnModify_Click"), f =>
                {
                    Ui.Set(f, "rbDiscount", "true");
                    Ui.Set(f, "tbDiscount", "85");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
                dt = TestDb.Query("select * from timesharediscount");
                Assert.Equal("10:00:00", dt.Rows[0]["start"].ToString());
                Assert.Equal("12:30:00", dt.Rows[0]["end"].ToString());
                Assert.Equal("3", dt.Rows[0]["week"]);
                Assert.Equal(85, dt.Rows[0]["discount"]);
            }
        }

        // A rule written by AddTSD for today's weekday takes its amount off the card price; one for another weekday does not.
        [Fact]
        public void TimeShareDiscountFromDialogAppliesAtCheckout()
        {
            TestDb.Config("EnableTimeShareDiscount", "是");
            // Maps DayOfWeek, where Sunday is 0, to Monday 1 through Sunday 7. Sunday gives (0 +
            // 6) % 7 + 1 = 7, and Monday gives (1 + 6) % 7 + 1 = 1.
            int today = ((int)DateTime.Today.DayOfWeek + 6) % 7 + 1;
            using (MySqlHelper mysql = new MySqlHelper())
            {
                TimeShareDiscount form = new TimeShareDiscount(mysql);
                // today % 7 + 1 is tomorrow's number, with Sunday 7 wrapping to Monday 1. This
                // rule of 50 must not apply today.
                Ui.Run(() => Ui.Click(form, "btnAdd_Click"), Tsd("00:00", "23:59", today % 7 + 1, true, "50"));
                Ui.Run(() => Ui.Click(form, "btnAdd_Click"), Tsd("00:00", "23:59", today, true, "20"));

                SwingCard swc = new SwingCard(mysql, LoadConfig.LoadMember(mysql), LoadConfig.LoadProject(mysql),
                    LoadConfig.LoadOperator(mysql, false), LoadConfig.LoadMemberType(mysql), false);
                // 100 − 20 = 80, so only today's rule of 20 was taken off.
                Assert.Equal("80", Ui.Call(swc, "doTSD", "足疗", "普通卡", "100"));
            }
        }

        // 代金券 修改 rewrites the selected voucher and keeps its validity.
        [Fact]
        public void VoucherModified()
        {
            TestDb.Config("EnableVoucher", "是");
            // The validity is set here so the assertion at the end can show that modifying keeps
            // it.
            TestDb.Exec("insert into voucher (memID, name, amount, project, validity) values ('1001', '生日券', 50, '', '2031-05-06 10:00:00')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Voucher form = new Voucher(mysql);
                // The keyword is entered first; index 0 is then member 1001's only voucher.
                Ui.Set(form, "tbKeyword", "1001");
                Ui.Field<ListBox>(form, "lbVoucher").SelectedIndex = 0;
                Ui.Run(() => Ui.Click(form, "btnModify_Click"), f =>
                {
                    Ui.Set(f, "tbAmount", "30");
                    Ui.Set(f, "cbProject", "足疗");
                    Ui.Click(f, "btnOK_Click");
                    return true;
                });
            }
            // The table is read after the using block has ended.
            DataTable dt = TestDb.Query("select * from voucher");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(30, dt.Rows[0]["amount"]);
            Assert.Equal("足疗", dt.Rows[0]["project"]);
            Assert.Equal("生日券", dt.Rows[0]["name"]);
            Assert.Equal(new DateTime(2031, 5, 6, 10, 0, 0), dt.Rows[0]["validity"]);
        }
    }
}
