/*
 * Tests the main window's member list and the services around it against a freshly reset database
 * and a local HTTP server on a free loopback port. The constructor seeds two branches, two member
 * types and three members, points the SMS settings at that server, and fixes the list's columns,
 * type filter and sort order. Each test opens its own window and drives its handlers or key
 * presses. It then checks the list, the dialogs, the database rows, cyvador.setting or the
 * messages the server recorded. Pump, Sms and the backup wait each give up after about ten
 * seconds, so a timeout shows up as a failed assertion rather than a hang.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using StandInServer;
using Xunit;

namespace CYVADOR.Tests
{
    // The main window itself behind the licence check: the member list, its hotkeys and context menu,
    // the birthday notices, the WeChat inbox, the backups, exit and the tray.
    [Collection("db")]
    public class MainListTests : IDisposable
    {
        /// <summary>
        /// Created in the constructor and stopped in Dispose; xUnit builds a new instance for every
        /// test, so each test gets its own server on its own port.
        /// </summary>
        StandIn server;
        /// <summary>
        /// Base URL of that server: it becomes SMSHostHD, and Sms reads the recorded messages from
        /// it.
        /// </summary>
        string strBase;

        public MainListTests()
        {
            TestDb.Reset();
            // Binding port 0 lets the operating system choose a free port; the probe is stopped at
            // once so the server can bind that same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new StandIn(port);
            server.Start();
            strBase = server.getBaseUrl();
            // The SMS host is set through Settings, while the provider and its credentials go into
            // the config table.
            Settings.setSettingString("SMSHostHD", strBase);
            TestDb.Config("SMSServer", "HD");
            TestDb.Config("SMSUser", "shop");
            TestDb.Config("SMSKey", "shopkey");
            TestDb.Config("SMSId", "101");
            // Location matches the first inserted branch, so 一店 counts as this branch; 1002
            // belongs to 二店 and 1003 to none.
            Settings.setSettingString("Location", "一店");
            // These columns produce list lines such as "1001,\t张三,\t余额：300,\t", and memID asc puts
            // the cards in the order 1001, 1002, 1003, so list indices 0 to 2 map to those cards.
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,余额");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
            Settings.setSettingBool("DisplayMemberList", true);
            TestDb.Exec("insert into location (name) values ('一店'), ('二店')");
            TestDb.Exec("insert into membertype (name, rate, largress, price, cut) values ('普通卡', 100, '否', '足疗,98,', ''), ('金卡', 80, '否', '足疗,78,', '')");
            // The balances, scores, opening dates and last-visit dates differ from member to
            // member, so each sort order in SortItemsOrderTheListByTheirColumn gives its own
            // sequence.
            TestDb.Exec("insert into member (memID, name, tel, balance, score, type, location, time, lasttime) values "
                + "('1001', '张三', '13800000001', 300, 10, '普通卡', '一店', '2020-01-01', '2026-03-01'), "
                + "('1002', '李小龙', '13800000002', 100, 30, '金卡', '二店', '2022-01-01', '2026-01-01'), "
                + "('1003', '王五', '13900000003', 200, 20, '普通卡', '', '2021-01-01', '2026-02-01')");
        }

        public void Dispose()
        {
            // Stopping the server frees its port and ends its threads before the next test builds
            // a new one.
            server.Stop();
        }

        static Form1 Open()
        {
            return StartTests.OpenMainWindow();
        }

        static Login LogIn(MySqlHelper mysql, string name)
        {
            return StartTests.LogIn(mysql, name, "cyvador");
        }

        /// <summary>
        /// Invokes the form's Form1_KeyDown handler by name, with the form as sender, instead of
        /// sending a real keystroke; onDialog and boxAnswer are passed on to Ui.Run unchanged.
        /// </summary>
        static List<string> Key(Form1 form, Keys key, Func<Form, bool> onDialog = null, DialogResult boxAnswer = DialogResult.OK)
        {
            return Ui.Run(() => Ui.Call(form, "Form1_KeyDown", form, new KeyEventArgs(key)), onDialog, boxAnswer);
        }

        static List<string> Items(object form, string name)
        {
            // Returns a named ListBox's items as strings so that whole lists can be compared with
            // Assert.Equal.
            return Ui.Field<ListBox>(form, name).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        // Runs the UI queue until done() holds (what the program hands over with BeginInvoke), at most 10 s.
        static void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Returns silently on timeout; the caller's next assertion then reports what did not
            // happen.
            while (!done() && sw.ElapsedMilliseconds < 10000)
            {
                // DoEvents runs the queued window messages, including BeginInvoke calls, on this
                // thread; the sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        // The SMS the stand-in gateway has received; waits until there are nAtLeast (at most 10 s).
        List<Dictionary<string, object>> Sms(int nAtLeast)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                // Rebuilt from the whole response on every poll, so earlier polls never add
                // duplicates.
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    // The endpoint returns a JSON array; each element deserialises to a
                    // Dictionary<string, object> with keys such as kind, gateway, to and text.
                    foreach (object o in (object[])new JavaScriptSerializer().DeserializeObject(wc.DownloadString(strBase + "/_test/messages")))
                    {
                        list.Add((Dictionary<string, object>)o);
                    }
                }
                // Returns whatever it has after 10 s even when that is fewer than nAtLeast.
                // Calling Sms(1) and then Assert.Single therefore also catches extra messages that
                // had already arrived.
                if (list.Count >= nAtLeast || sw.ElapsedMilliseconds > 10000)
                {
                    return list;
                }
                Thread.Sleep(100);
            }
        }

        // A fresh folder for BackupPath and every file the code writes for it (it joins with a backslash,
        // which without MONO_IOMAP is part of the file name next to the folder).
        static string BackupDir()
        {
            // The Guid keeps each call's folder unique. The returned bk itself is never created:
            // BackupFiles and the cleanup both work from its parent folder.
            string dir = Path.Combine(Path.GetTempPath(), "cyvador-mainlist-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "bk");
        }

        static List<string> BackupFiles(string bk)
        {
            // Searches the parent folder recursively, so a file is found whether the backslash
            // acted as a separator or became part of its name.
            return Directory.GetFiles(Path.GetDirectoryName(bk), "*", SearchOption.AllDirectories).ToList();
        }

        // F1 reads the members again and keeps the place in the list; F4 goes to the first member.
        [Fact]
        public void F1ReloadsKeepingTheSelectionAndF4GoesToTheTop()
        {
            Form1 form = Open();
            ListBox lb = Ui.Field<ListBox>(form, "lbMember");
            // Before the reload, index 2 is card 1003.
            lb.SelectedIndex = 2;
            // Card 1000 sorts ahead of every seeded card, so after the reload each seeded member
            // moves down one place.
            TestDb.Exec("insert into member (memID, name, balance) values ('1000', '赵六', 50)");
            TestDb.Exec("update member set balance = 250 where memID = '1003'");
            Key(form, Keys.F1);
            Assert.Equal(4, lb.Items.Count);
            Assert.StartsWith("1000,\t赵六,\t余额：50,", (string)lb.Items[0]);
            // Index 2 now shows 1002. This shows that the index is kept, not the member.
            Assert.Equal(2, lb.SelectedIndex);
            Assert.StartsWith("1003,\t王五,\t余额：250,", (string)lb.Items[3]);
            Key(form, Keys.F4);
            Assert.Equal(0, lb.SelectedIndex);
            // TopIndex 0 means the list also scrolled back to its first line.
            Assert.Equal(0, lb.TopIndex);
            form.Dispose();
        }

        // 排序: each of the 12 items sorts by its own column; the rule is kept in cyvador.setting.
        [Fact]
        public void SortItemsOrderTheListByTheirColumn()
        {
            Form1 form = Open();
            ListBox lb = Ui.Field<ListBox>(form, "lbMember");
            Func<string, string> sort = handler =>
            {
                Ui.Click(form, handler);
                // Substring(0, 4) takes the four-digit card number at the start of each line.
                return string.Join(",", lb.Items.Cast<string>().Select(s => s.Substring(0, 4)));
            };
            Assert.Equal("1001,1002,1003", sort("卡号ToolStripMenuItem_Click"));
            Assert.Equal("1003,1002,1001", sort("卡号从大到小ToolStripMenuItem_Click"));
            // Balances 100, 200 and 300 give 1002, 1003, 1001.
            Assert.Equal("1002,1003,1001", sort("余额ToolStripMenuItem_Click"));
            Assert.Equal("1001,1003,1002", sort("余额从大到小ToolStripMenuItem_Click"));
            // Scores 10, 20 and 30 give 1001, 1003, 1002.
            Assert.Equal("1001,1003,1002", sort("积分ToolStripMenuItem_Click"));
            Assert.Equal("1002,1003,1001", sort("积分从大到小ToolStripMenuItem_Click"));
            // Opening years 2020, 2021 and 2022 give 1001, 1003, 1002.
            Assert.Equal("1001,1003,1002", sort("开卡时间从早到晚ToolStripMenuItem_Click"));
            Assert.Equal("1002,1003,1001", sort("开卡时间从晚到早ToolStripMenuItem_Click"));
            // Sorted by time the old index would point at another member: nothing stays selected.
            lb.SelectedIndex = 1;
            // Index 1 held 1003 before this sort and would still hold 1003 after it, because the
            // order is unchanged; the selection is cleared anyway.
            Assert.Equal("1002,1003,1001", sort("最后消费时间ToolStripMenuItem_Click"));
            Assert.Equal(-1, lb.SelectedIndex);
            Assert.Equal("1001,1003,1002", sort("最后消费时间从晚到早ToolStripMenuItem_Click"));
            // SortBy is stored as a column name followed by a direction.
            Assert.Equal("lasttime desc", Settings.getSettingString("SortBy"));
            // Names sort by the culture's order, so A to Z is Z to A reversed.
            string az = sort("姓名ToolStripMenuItem_Click");
            Assert.Equal("name asc", Settings.getSettingString("SortBy"));
            // The expected order comes from reversing the ascending result, so the test does not
            // depend on how the culture orders these particular names.
            Assert.Equal(string.Join(",", az.Split(',').Reverse()), sort("姓名ToolStripMenuItem1_Click"));
            // Expects key=value lines ending in \n in cyvador.setting in the working directory.
            Assert.Contains("SortBy=name desc\n", File.ReadAllText("cyvador.setting"));
            form.Dispose();
        }

        // 显示设置: the columns (full-width commas allowed), the member types shown and, with more than one
        // branch, only this branch's members and those of none. Debts and validity read out in words.
        [Fact]
        public void DisplaySettingsChooseColumnsTypesAndBranch()
        {
            // A validity in year 9999 reads as 永久有效.
            TestDb.Exec("update member set validity = '9999-06-18' where memID = '1001'");
            // A negative balance and negative times read as 欠费30 and 欠2. The expected date further
            // down is built with the same 10 days and 1 hour.
            TestDb.Exec("update member set balance = -30, times = -2, validity = now() + interval 10 day + interval 1 hour where memID = '1003'");
            // 1004 belongs to 二店, so the branch filter drops it; 1002 is 金卡, so the type filter
            // drops it. That leaves 1001 (this branch) and 1003 (no branch).
            TestDb.Exec("insert into member (memID, name, type, location) values ('1004', '赵六', '普通卡', '二店')");
            Form1 form = Open();
            List<string> boxes = Ui.Run(() => Ui.Click(form, "显示设置ToolStripMenuItem_Click"), f =>
            {
                Ui.Set(f, "tbDisplayCol", "卡号，姓名，余额，次数，有效期");
                // Removes the first entry of the type list and adds 普通卡; the settings check below
                // shows the result saved as 普通卡:.
                Ui.Field<ListBox>(f, "lbMemberType").SelectedIndex = 0;
                Ui.Click(f, "btnDelMemberType_Click");
                Ui.Set(f, "cbMemberType", "普通卡");
                Ui.Click(f, "btnAddMemberType_Click");
                // Switching on the branch filter is stored in the config table as 是 under
                // DisplayLocationMember.
                Ui.Set(f, "cbLocationMember", "true");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Empty(boxes);
            // The expected date is computed the same way as the row, with 10 days and 1 hour added
            // to now.
            string validity = DateTime.Now.AddDays(10).AddHours(1).ToString("yyyy年MM月dd日");
            Assert.Equal(new List<string> {
                "1001,\t张三,\t余额：300,\t次数：0,\t,有效期:永久有效\t",
                "1003,\t王五,\t余额：欠费30,\t次数：欠2,\t有效期：" + validity + ",剩余:10天\t" }, Items(form, "lbMember"));
            Assert.Equal("是", TestDb.Scalar("select content from config where name = 'DisplayLocationMember'"));
            Assert.Contains("DisplayMemberType=普通卡:\n", File.ReadAllText("cyvador.setting"));
            form.Dispose();
        }

        // Init after login: a 店长 with fewer rights sees only the buttons for them; the title tells shop,
        // branch, user and notice. Ctrl+H hides and shows the list and keeps the choice, for a user
        // with 显示会员列表 only.
        [Fact]
        public void InitHidesButtonsPerRightsAndCtrlHTogglesTheList()
        {
            // 店长's rights cover only 办卡, 查询技师 and 显示会员列表, which decides which buttons Init leaves
            // visible.
            TestDb.Exec("update pass set enable = @p0 where name = '店长'", "办卡;查询技师;显示会员列表;");
            TestDb.Config("title", "足道馆");
            TestDb.Config("Notice", "今日八折");
            Form1 form = Open();
            form.Show();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Login lg = LogIn(mysql, "店长");
                Ui.SetField(form, "lg", lg);
                // Init is called directly with the logged-in 店长, and its bool result must be true.
                Assert.True((bool)Ui.Call(form, "Init", mysql, lg));
            }
            // Stops the backup timer that Init started, so no backup runs during the rest of the
            // test.
            Ui.Field<System.Threading.Timer>(form, "backuptmr").Dispose();
            Func<string, bool> shown = name => Ui.Field<Control>(form, name).Visible;
            Assert.True(shown("btnAddMember"));
            Assert.True(shown("btnFind"));
            Assert.False(shown("btnRecharge"));
            Assert.False(shown("btnSwingCard"));
            Assert.False(shown("btnCash"));
            Assert.False(shown("btnSetting"));
            Assert.True(shown("lbMember"));
            // The title is built as title-branch-user登录-网络版:notice.
            Assert.Equal("足道馆-一店-店长登录-网络版:今日八折", form.Text);

            Key(form, Keys.Control | Keys.H);
            Assert.False(shown("lbMember"));
            Assert.Contains("DisplayMemberList=false\n", File.ReadAllText("cyvador.setting"));
            Key(form, Keys.Control | Keys.H);
            Assert.True(shown("lbMember"));

            // Once the rights drop to 办卡 alone, Ctrl+H no longer toggles the list, so it stays
            // visible.
            TestDb.Exec("update pass set enable = '办卡;' where name = '店长'");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Ui.SetField(form, "lg", LogIn(mysql, "店长"));
            }
            Key(form, Keys.Control | Keys.H);
            Assert.True(shown("lbMember"));
            form.Dispose();
        }

        // Keys typed while the list has the focus (the keyboard hook): letters find by pinyin, main-row
        // and keypad digits by the start of phone or card number; any other key starts a new search.
        [Fact]
        public void TypedKeysFindTheMember()
        {
            Form1 form = Open();
            form.Show();
            ListBox lb = Ui.Field<ListBox>(form, "lbMember");
            lb.Focus();
            // Waits until the list really has focus, because the typed keys only count while it
            // does.
            Pump(() => lb.Focused);
            Action<Keys[]> type = keys =>
            {
                foreach (Keys k in keys)
                {
                    // Calls the hook's handler directly, with a null sender.
                    Ui.Call(form, "hook_KeyDown", null, new KeyEventArgs(k));
                }
            };
            // "wa" matches the start of 王五 in pinyin, which is index 2.
            type(new[] { Keys.W, Keys.A });
            Assert.Equal(2, lb.SelectedIndex);
            // Space starts a new search; "lix" matches 李小龙, which is index 1.
            type(new[] { Keys.Space, Keys.L, Keys.I, Keys.X });
            Assert.Equal(1, lb.SelectedIndex);
            // Keypad and main-row digits mix: "139" is the start of 1003's phone number.
            type(new[] { Keys.Space, Keys.NumPad1, Keys.D3, Keys.NumPad9 });
            Assert.Equal(2, lb.SelectedIndex);
            // After Escape, "1001" matches card 1001 by its number.
            type(new[] { Keys.Escape, Keys.D1, Keys.NumPad0, Keys.D0, Keys.NumPad1 });
            Assert.Equal(0, lb.SelectedIndex);
            form.Dispose();
        }

        // 查询 → 消费记录 / 充值记录 / 余额变动记录 open 会员记录查询 for the selected member over all time.
        [Fact]
        public void ContextMenuShowsTheSelectedMembersRecords()
        {
            // 1003's consumption from 400 days ago must still be listed, which shows that the
            // query covers all time; 1001's rows must not appear.
            TestDb.Exec("insert into record (memID, name, project, clock, price, pay, operator, time, location) values "
                + "('1003', '王五', '足疗', 1, 98, '刷卡', '小李', now() - interval 400 day, '二店'), ('1001', '张三', '足疗', 1, 98, '刷卡', '小李', now(), '一店')");
            TestDb.Exec("insert into recharge (memID, name, `before`, recharge, largess, `after`, time, location) values ('1003', '王五', 0, 200, 0, 200, now() - interval 30 day, '一店')");
            TestDb.Exec("insert into history (memID, name, `before`, amount, `current`, comment, time) values ('1003', '王五', 200, -98, 102, '消费:足疗', now() - interval 2 day), ('1001', '张三', 300, -98, 202, '消费:足疗', now())");
            Form1 form = Open();
            ListBox lb = Ui.Field<ListBox>(form, "lbMember");
            List<string> shown = new List<string>();
            foreach (string handler in new[] { "消费记录ToolStripMenuItem_Click", "充值记录ToolStripMenuItem_Click", "余额变动记录ToolStripMenuItem_Click" })
            {
                // The member is selected again before each menu item, and the selection must
                // survive the dialog.
                lb.SelectedIndex = 2;
                Assert.Empty(Ui.Run(() => Ui.Click(form, handler), f =>
                {
                    shown.Add(Ui.Field<TextBox>(f, "tbName").Text);
                    shown.AddRange(Items(f, "lbRecord"));
                    f.Close();
                    return true;
                }));
                Assert.Equal(2, lb.SelectedIndex);
            }
            // Each of the three dialogs adds one name line and one record line: 3 × 2 = 6.
            Assert.Equal(6, shown.Count);
            // The phone number is shown with its middle four digits masked.
            Assert.Equal("王五(139****0003)", shown[0]);
            Assert.StartsWith("1003,\t王五,\t足疗,\t98,\t消费后余额:,\t小李,\t", shown[1]);
            Assert.StartsWith("1003,王五,充值前:0,充值:200,赠送:0,充值后:200,", shown[3]);
            Assert.StartsWith("1003,王五,变动前:200,变动金额:负98,变动后:102,原因:消费:足疗,", shown[5]);
            form.Dispose();
        }

        // 发送短信 writes to the selected member's phone, with the list line as the draft; SendSMSThread takes
        // the text (also & and #) to the HD gateway.
        [Fact]
        public void ContextMenuSmsGoesToTheSelectedMember()
        {
            Form1 form = Open();
            Ui.Field<ListBox>(form, "lbMember").SelectedIndex = 2;
            string tel = null, draft = null;
            Assert.Empty(Ui.Run(() => Ui.Click(form, "发送短信ToolStripMenuItem_Click"), f =>
            {
                tel = Ui.Field<TextBox>(f, "tbTel").Text;
                draft = Ui.Field<TextBox>(f, "tbText").Text;
                // & and # are included to check that they reach the gateway as typed.
                Ui.Set(f, "tbText", "您的会员卡余额100元 & 积分20#");
                Ui.Click(f, "btnSend_Click");
                return true;
            }));
            form.Dispose();
            Assert.Equal("13900000003", tel);
            // The draft is the selected list line prefixed with 会员信息:.
            Assert.Equal("会员信息:1003,\t王五,\t余额：200,\t", draft);
            Dictionary<string, object> m = Assert.Single(Sms(1));
            Assert.Equal("sms", m["kind"]);
            Assert.Equal("HD", m["gateway"]);
            Assert.Equal("13900000003", m["to"]);
            Assert.Equal("您的会员卡余额100元 & 积分20#", m["text"]);
        }

        // Once a day at start: the birthdays of the next BirthdayNoticeDays days are shown, today's get
        // the BirthdaySMS, and BirthdayNoticeLast keeps a second start that day from sending again.
        [Fact]
        public void DailyBirthdayNoticeSendsTodaysGreetingOnce()
        {
            DateTime today = DateTime.Today;
            // The custom format copies 1990 literally, so the birthday is today's month and day in
            // 1990.
            TestDb.Exec("update member set birthday = @p0 where memID = '1001'", today.ToString("1990-MM-dd"));
            TestDb.Exec("update member set birthday = @p0 where memID = '1002'", today.AddDays(3).ToString("1985-MM-dd"));
            // 20 days is beyond the 7-day window, so 王五 is left out of the notice.
            TestDb.Exec("update member set birthday = @p0 where memID = '1003'", today.AddDays(20).ToString("1980-MM-dd"));
            TestDb.Config("BirthdayNotice", "是");
            TestDb.Config("BirthdayTodayNotice", "是");
            TestDb.Config("BirthdayNoticeDays", "7");
            TestDb.Config("BirthdaySMS", "#姓名#，祝您#生日日期#生日快乐");
            // The birth-date column is in the display settings so the redrawn list can be checked
            // further down.
            Settings.setSettingString("MemberListDisplay", "姓名,出生日期");
            Form1 form = Open();
            BirthDayNotice bn = Ui.Field<BirthDayNotice>(form, "bn");
            Assert.True(bn.Visible);
            Assert.Equal(new List<string> {
                today.ToString("MM月dd日") + ":张三(13800000001)",
                today.AddDays(3).ToString("MM月dd日") + ":李小龙(13800000002)" }, Items(bn, "lbMember"));
            // BirthdayNoticeLast stores today as yyyyMMdd.
            Assert.Equal(today.ToString("yyyyMMdd"), TestDb.Scalar("select content from config where name = 'BirthdayNoticeLast'"));
            Dictionary<string, object> m = Assert.Single(Sms(1));
            Assert.Equal("13800000001", m["to"]);
            // #姓名# and #生日日期# are replaced; the date is written as M月d日 without leading zeros.
            Assert.Equal("张三，祝您" + today.ToString("M月d日") + "生日快乐", m["text"]);

            // The list drawn again from the loaded members still shows the real birthdays.
            Ui.Run(() => Ui.Click(form, "显示设置ToolStripMenuItem_Click"), f =>
            {
                Ui.Set(f, "tbDisplayCol", "姓名,出生日期,电话");
                Ui.Click(f, "btnOK_Click");
                return true;
            });
            Assert.Contains("张三,\t" + today.ToString("1990-MM-dd") + ",\t电话：13800000001,\t", Items(form, "lbMember"));
            bn.Dispose();
            form.Dispose();

            form = Open();
            // A second start on the same day creates no notice form.
            Assert.Null(Ui.Field<BirthDayNotice>(form, "bn"));
            form.Dispose();
            // Waits a moment so that a second send, if there were one, has time to reach the
            // server before the count is checked.
            Thread.Sleep(1000);
            Assert.Single(Sms(1));
        }

        // Ctrl+M (HideWindow) hides the window to the tray icon and brings it back; the Windows API stand-in
        // focuses nothing and must not throw. The tray icon's click sends Ctrl+M, which the stand-in drops.
        [Fact]
        public void CtrlMAndTheTrayHideAndRestoreTheWindow()
        {
            Form1 form = Open();
            form.Show();
            NotifyIcon icon = Ui.Field<NotifyIcon>(form, "notifyIcon1");
            // HideWindow toggles the window: the first call hides it and shows the tray icon.
            Ui.Call(form, "HideWindow");
            Assert.False(form.Visible);
            Assert.True(icon.Visible);
            Ui.Click(form, "notifyIcon1_Click");
            Assert.False(icon.Visible);
            // The second call brings the window back and keeps it on top.
            Ui.Call(form, "HideWindow");
            Assert.True(form.Visible);
            Assert.True(form.TopMost);
            form.Dispose();
        }

        // Ctrl+S (会员生日营销) lists the coming birthdays even when there are none today and sends the greeting
        // to the members chosen; it asks to switch the notice on first.
        [Fact]
        public void CtrlSSendsTheGreetingToTheChosenMembers()
        {
            DateTime today = DateTime.Today;
            TestDb.Exec("update member set birthday = @p0 where memID = '1001'", today.AddDays(5).ToString("1990-MM-dd"));
            TestDb.Exec("update member set birthday = @p0 where memID = '1002'", today.AddDays(2).ToString("1985-MM-dd"));
            TestDb.Config("BirthdayNoticeDays", "7");
            TestDb.Config("BirthdaySMS", "#姓名#，祝您#生日日期#生日快乐");
            Form1 form = Open();
            // While BirthdayNotice is off, Ctrl+S shows only this message.
            Assert.Equal(new[] { "您尚未开启会员生日提醒功能，请从“设置->促销工具->会员生日营销”开启此功能。" }, Key(form, Keys.Control | Keys.S));

            TestDb.Config("BirthdayNotice", "是");
            List<string> listed = null;
            List<string> boxes = Key(form, Keys.Control | Keys.S, f =>
            {
                listed = Items(f, "lbMember");
                // The list is ordered by the coming date, so index 1 is 张三 (5 days away), not 李小龙
                // (2 days away).
                Ui.Field<ListBox>(f, "lbMember").SetSelected(1, true);
                Ui.Click(f, "btnGroupSMS_Click");
                f.Close();
                return true;
            });
            form.Dispose();
            Assert.Equal(new[] { "成功为1个号码发送生日祝福短信。" }, boxes);
            Assert.Equal(new List<string> {
                today.AddDays(2).ToString("MM月dd日") + ":李小龙(13800000002)",
                today.AddDays(5).ToString("MM月dd日") + ":张三(13800000001)" }, listed);
            Dictionary<string, object> m = Assert.Single(Sms(1));
            Assert.Equal("13800000001", m["to"]);
            Assert.Equal("张三，祝您" + today.AddDays(5).ToString("M月d日") + "生日快乐", m["text"]);
        }

        // The poll (wechattmr) puts the unread WeChat messages and appointments in the title; Ctrl+Z lists
        // the unread messages, marks them read and gives the title back. Without WeChat it says so.
        [Fact]
        public void UnreadWeChatShowsInTitleAndCtrlZListsIt()
        {
            TestDb.Config("WeChat", "是");
            TestDb.Config("OnlineAppointment", "是");
            // Two messages are unread and one is already read; the unread count in the title must
            // be 2.
            TestDb.Exec("insert into message (memID, openid, name, content, time, beread) values "
                + "('1002', 'oLi', '李小龙', '明天几点开门？', '2026-12-13 09:05:00', '否'), ('1003', 'oWang', '王五', '在吗', '2026-12-13 10:00:00', '否'), ('1001', 'oZhang', '张三', '好的', now(), '是')");
            TestDb.Exec("insert into appointment (memID, name, operator, project, time, beread) values ('1001', '张三', '小李', '足疗', now() + interval 1 hour, '否')");
            Form1 form = Open();
            System.Threading.Timer tmr = Ui.Field<System.Threading.Timer>(form, "wechattmr");
            try
            {
                form.Show();
                string title = form.Text;
                // Makes the poll run once right away instead of waiting for its interval.
                tmr.Change(0, Timeout.Infinite);
                Pump(() => form.Text.Contains("微信"));
                Assert.Equal("您有2条未读的微信消息，请注意查看。", form.Text);

                List<string> listed = null;
                Assert.Empty(Key(form, Keys.Control | Keys.Z, f =>
                {
                    listed = Items(f, "lbWeChat");
                    f.Close();
                    return true;
                }));
                // Closing the list restores the title captured before the poll.
                Pump(() => form.Text == title);
                Assert.Equal(title, form.Text);
                Assert.Equal(new List<string> { "李小龙 说：明天几点开门？ 12月13日09点05分", "王五 说：在吗 12月13日10点00分" }, listed);
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from message where beread = '否'")));
                // Ctrl+Z marks only the messages as read; the appointment stays unread.
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from appointment where beread = '否'")));

                TestDb.Config("WeChat", "否");
                Assert.Equal(new[] { "您尚未启用微信交互功能，无法查看微信交互消息。\n\n请先从设置->系统功能设置中启用微信交互功能。" }, Key(form, Keys.Control | Keys.Z));
            }
            finally
            {
                // The timer is disposed even after a failed assertion, so it cannot fire into a
                // disposed form.
                tmr.Dispose();
                form.Dispose();
            }
        }

        // backuptmr (started by Init, every AutoBackupTimeSpan minutes) writes all members and the record
        // and recharge rows of the last two days to BackupPath, tagged 自动备份.
        [Fact]
        public void AutoBackupWritesMembersAndTheLastTwoDays()
        {
            string bk = BackupDir();
            Settings.setSettingString("BackupPath", bk);
            Settings.setSettingInt("AutoBackupTimeSpan", 30);
            // The record row from one day ago falls inside the two-day window; the one from three
            // days ago does not. The same holds for the recharge rows from today and five days
            // ago.
            TestDb.Exec("insert into record (memID, name, project, price, time) values ('1001', '张三', '足疗', 98, now() - interval 1 day), ('1003', '王五', '足疗', 98, now() - interval 3 day)");
            TestDb.Exec("insert into recharge (memID, name, recharge, time) values ('1002', '李小龙', 200, now()), ('1003', '王五', 500, now() - interval 5 day)");
            Form1 form = Open();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // Init starts backuptmr, using the Login that the opened window already holds.
                Ui.Call(form, "Init", mysql, Ui.Field<Login>(form, "lg"));
            }
            System.Threading.Timer tmr = Ui.Field<System.Threading.Timer>(form, "backuptmr");
            // Makes the backup run once right away.
            tmr.Change(0, Timeout.Infinite);
            List<string> files = null;
            Stopwatch sw = Stopwatch.StartNew();
            // Waits for three files, each longer than three bytes, so a file that has only just
            // been created is not read before it has content.
            while (((files = BackupFiles(bk)).Count < 3 || files.Any(f => new FileInfo(f).Length <= 3)) && sw.ElapsedMilliseconds < 10000)
            {
                Thread.Sleep(100);
            }
            tmr.Dispose();
            form.Dispose();
            // Finds each backup by its -自动备份-<table>.sql ending and ignores blank lines.
            Func<string, string[]> lines = tag => File.ReadAllLines(files.Single(f => f.EndsWith("-自动备份-" + tag + ".sql"))).Where(l => l != "").ToArray();
            Assert.Equal(3, lines("member").Length);
            Assert.Contains(",1001,张三,", lines("record").Single());
            Assert.Contains(",1002,李小龙,", lines("recharge").Single());
            // Removes the unique parent folder and everything written into it.
            Directory.Delete(Path.GetDirectoryName(bk), true);
        }

        // Esc: the exit backs up and keeps the window's size and place before it asks; No stays, Yes closes.
        [Fact]
        public void ExitBacksUpKeepsTheSizeAndAsks()
        {
            string bk = BackupDir();
            Settings.setSettingString("BackupPath", bk);
            Form1 form = Open();
            form.Show();
            // These bounds are the values the exit must write as FormWidth, FormHeight and the
            // start position.
            form.Bounds = new System.Drawing.Rectangle(30, 40, 900, 640);
            // Answering No keeps the window open, but the backup and the saved bounds have already
            // happened.
            Assert.Equal(new[] { "您真的要退出刷卡系统吗？" }, Key(form, Keys.Escape, null, DialogResult.No));
            Assert.True(form.Visible);
            string setting = File.ReadAllText("cyvador.setting");
            Assert.Contains("FormWidth=900\n", setting);
            Assert.Contains("FormHeight=640\n", setting);
            Assert.Contains("FormStartPositionX=30\n", setting);
            Assert.Contains("FormStartPositionY=40\n", setting);
            // The exit writes three backup files, each tagged 退出系统.
            Assert.Equal(3, BackupFiles(bk).Count(f => f.Contains("-退出系统-")));

            // This time the default answer is used and the window closes.
            Assert.Single(Key(form, Keys.Escape));
            Assert.False(form.Visible);
            form.Dispose();
            Directory.Delete(Path.GetDirectoryName(bk), true);
        }
    }
}
