using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CYVADOR.Tests
{
    // The query hub (F9 → FindRecord) and 交班 (Ctrl+X), opened from the main window behind the licence check.
    [Collection("db")]
    public class QueryTests
    {
        public QueryTests()
        {
            TestDb.Reset();
            TestDb.Config("EnableWeixin", "否");
            Settings.setSettingString("Location", "一店");
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,余额");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
            TestDb.Exec("insert into location (name) values ('一店'), ('二店')");
            TestDb.Exec("insert into membertype (name, rate, largress, price, cut, timescard, standardproject) values ('普通卡', 100, '否', '足疗,98,', '', '否', ''), ('次卡', 100, '否', '足疗,100,', '', '是', '足疗')");
            TestDb.Exec("insert into project (name, clock, minutes, cuttype, discount, price, cut, bell, cashprice, cashcut, cashbell, bellprice) values "
                + "('足疗', 1, '60', '固定', '否', '100', 10, 5, '100', 10, 5, 0), ('推拿', 0, '30', '固定', '否', '50', 5, 5, '50', 5, 5, 0)");
            TestDb.Exec("insert into operator (name, tel, location, laddercut) values ('小李', '13900000001', '一店', ''), ('小王', '13900000002', '一店', '阶梯计算,0,30,2,40'), ('小张', '', '二店', '')");
            TestDb.Exec("insert into member (memID, name, tel, balance, score, times, type, validity, location, time) values "
                + "('1001', '张三', '13800000001', 500, 0, 0, '普通卡', '9999-06-18 12:00:00', '一店', '2020-01-01'), "
                + "('1002', '李四', '13800000002', 500, 0, 5, '次卡', '9999-06-18 12:00:00', '一店', now())");
        }

        // The main window as StartTests builds it behind the licence check (logged in as 总经理).
        static Form1 OpenMainWindow()
        {
            return (Form1)typeof(StartTests).GetMethod("OpenMainWindow", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        // F9 in the main window opens 查询; step handles each dialog as it opens, and a dialog it leaves open is closed after it.
        static List<string> Query(Form1 form, Func<Form, bool> step, DialogResult boxAnswer = DialogResult.OK)
        {
            return Ui.Run(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.F9)), f =>
            {
                bool bHandled = step(f);
                if (f.Visible && f.DialogResult == DialogResult.None) f.Close();
                return bHandled;
            }, boxAnswer);
        }

        static List<string> Items(Form f, string name)
        {
            return Ui.Field<ListBox>(f, name).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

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
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now()");
            Record("1001", "张三", "足疗", 2, 196, "刷卡", "小李", 20, "点钟", "now()");
            Record("", "现金", "推拿", 0, 50, "现金", "小李", 5, "排钟", "now()");
            Record("1002", "李四", "足疗", 3, 300, "刷卡", "小王", 10, "排钟", "now()");
            Record("1001", "张三", "足疗", 1, 98, "刷卡", "小李", 10, "排钟", "now() - interval 1 day");
            Form1 form = OpenMainWindow();
            string title = null, before = null;
            List<string> today = null, detail = null, yesterday = null;
            List<string> boxes = Query(form, f =>
            {
                if (f is FindRecord) Ui.Click(f, "button3_Click");
                else if (f is CheckWork) Ui.Click(f, "btnToday_Click");
                else if (f is WorkResult)
                {
                    title = f.Text;
                    today = Items(f, "lbResult");
                    Select(f, "lbResult", "小李");
                    Ui.Click(f, "btnDetail_Click");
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
            Assert.StartsWith("共6个钟,从", title);
            Assert.Equal(new List<string> {
                "小李,共3个钟，提成35元，排钟2次，钟数：1,点钟1次，钟数：2,其中足疗,3个钟，推拿,1次，",
                // 阶梯计算,0,30,2,40: the half clocks up to 2 earn 30 each hour, the two above 2 earn 40: 2 × 30 + 1 × 40.
                "小王,共3个钟，提成100元，其中排钟1次，钟数：3,足疗,3个钟，",
                "小张,0" }, today);
            Assert.Equal(4, detail.Count);
            Assert.Equal("一店: 钟数:3,提成:35", detail[0]);
            Assert.StartsWith("1001,张三,足疗,刷卡，钟数:1(排钟),提成:10,时间:", detail[1]);
            Assert.StartsWith("共1个钟,从", before);
            Assert.Equal("小李,共1个钟，提成10元，排钟1次，钟数：1,其中足疗,1个钟，", yesterday[0]);
        }
    }
}
