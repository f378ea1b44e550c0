/*
 * Exercises the program's startup path against the test database: login, the licence check, the
 * main window's member list, a schema upgrade at login, and the pinyin helper. LogIn builds a
 * Login on a given MySqlHelper, hands it a name and password and calls its btnOK_Click handler.
 * OpenMainWindow chains that login into the Form1 steps that follow the licence check. Each test
 * starts from TestDb.Reset, so rows written by one test never reach the next.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CYVADOR.Tests
{
    [Collection("db")]
    public class StartTests
    {
        public StartTests()
        {
            // xUnit creates a new instance per test, so this reset runs before every test. The
            // "db" collection keeps these tests from resetting the shared database under each
            // other.
            TestDb.Reset();
        }

        /// <summary>
        /// The Login is returned whether or not the password matched, so callers judge the outcome
        /// from DialogResult and getName. When boxes is null, the collected strings are dropped.
        /// </summary>
        internal static Login LogIn(MySqlHelper mysql, string name, string pd, List<string> boxes = null)
        {
            Login lg = new Login(mysql);
            lg.Init();
            Ui.Set(lg, "cbName", name);
            Ui.Set(lg, "tbPD", pd);
            List<string> texts = Ui.Run(() => Ui.Call(lg, "btnOK_Click", null, EventArgs.Empty));
            if (boxes != null) boxes.AddRange(texts);
            return lg;
        }

        // What Form1() does once CheckValidity has passed: the preload thread, login, then the window.
        internal static Form1 OpenMainWindow()
        {
            MySqlHelper mysql = new MySqlHelper();
            // LoadMemberTable is private and static, so it is bound by reflection as a
            // ParameterizedThreadStart with mysql as its argument. The thread is stored in the
            // static thLoadData before it starts.
            MethodInfo load = typeof(Form1).GetMethod("LoadMemberTable", BindingFlags.NonPublic | BindingFlags.Static);
            Thread th = new Thread((ParameterizedThreadStart)Delegate.CreateDelegate(typeof(ParameterizedThreadStart), load));
            Ui.SetField(typeof(Form1), "thLoadData", th);
            th.Start(mysql);
            Login lg = LogIn(mysql, "总经理", "cyvador");
            // Later steps take the role from lg, so a failed login stops the test here rather than
            // inside Init.
            Assert.Equal(DialogResult.OK, lg.DialogResult);

            // The form gets its login and role through fields, then InitializeComponent, InitForm,
            // Init and BirthdayNotice run in that order; Init must return true.
            Form1 form = new Form1(new string[0]);
            Ui.SetField(form, "lg", lg);
            Ui.SetField(typeof(Form1), "strRole", lg.getName());
            Ui.Call(form, "InitializeComponent");
            Ui.Call(form, "InitForm");
            Assert.True((bool)Ui.Call(form, "Init", mysql, lg));
            Ui.Call(form, "BirthdayNotice", mysql);
            mysql.Close();
            Ui.SetField(form, "bFormReady", true);
            Ui.SetField(form, "loginform", lg);
            // Disposing the timer stops its callbacks, so nothing it schedules runs while the test
            // inspects the window.
            Ui.Field<System.Threading.Timer>(form, "backuptmr").Dispose();
            return form;
        }

        [Fact]
        public void MainWindowListsTheMembers()
        {
            TestDb.Exec("insert into member (memID, name, tel, balance) values ('1001', '张三', '13800000001', 100), ('1002', '李小龙', '13800000002', 50), ('1003', '王五', '13900000003', 0)");
            // The columns 卡号,姓名,余额 and an ascending memID sort fix both format and order. The
            // first item is member 1001 with its fields joined by a comma and a tab, and 1003
            // comes last.
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,余额");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
            Form1 form = OpenMainWindow();
            ListBox lb = Ui.Field<ListBox>(form, "lbMember");
            Assert.Equal(3, lb.Items.Count);
            Assert.StartsWith("1001,\t张三,\t余额：100", (string)lb.Items[0]);
            Assert.StartsWith("1003,\t王五", (string)lb.Items[2]);
            Assert.Contains("总经理登录", form.Text);
            form.Dispose();
        }

        // The shipped schema holds no ValidityDateTime, so the start stops at the licence check.
        [Fact]
        public void LicenceCheckRefusesTheShippedDatabase()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Form1 form = new Form1(new string[0]);
                Assert.False((bool)Ui.Call(form, "CheckValidity", mysql));
                form.Dispose();
            }
        }

        [Fact]
        public void LoginRefusesAWrongPassword()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<string> boxes = new List<string>();
                // A wrong password yields exactly one collected string, leaves getName empty and
                // grants no permission.
                Login lg = LogIn(mysql, "店长", "wrong", boxes);
                Assert.NotEqual(DialogResult.OK, lg.DialogResult);
                Assert.Single(boxes);
                Assert.Equal("", lg.getName());
                Assert.False(lg.Enable("刷卡"));
            }
        }

        // The enable column holds the names SetEnable writes ("办卡;充值;"); only 总经理 is the administrator.
        [Fact]
        public void LoginTakesPermissionsFromTheEnableString()
        {
            // Only 办卡 and 显示会员列表 are stored for 店长, so 充值 and 设置 are refused. isUpdateDB stays
            // false because Reset leaves a DBVer row.
            TestDb.Exec("update pass set enable = @p0 where name = '店长'", "办卡;显示会员列表;");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Login lg = LogIn(mysql, "店长", "cyvador");
                Assert.Equal(DialogResult.OK, lg.DialogResult);
                Assert.Equal("店长", lg.getName());
                Assert.True(lg.Enable("办卡"));
                Assert.False(lg.Enable("充值"));
                Assert.False(lg.Enable("设置"));
                Assert.True(lg.ShowMemberList());
                Assert.False(lg.isAdmin());
                Assert.False(lg.isUpdateDB());

                Login boss = LogIn(mysql, "总经理", "cyvador");
                Assert.True(boss.isAdmin());
            }
        }

        // A database without DBVer is upgraded at login: missing tables come back and the version is written.
        [Fact]
        public void LoginUpgradesADatabaseWithoutVersion()
        {
            TestDb.Exec("delete from config where name = 'DBVer'");
            TestDb.Exec("drop table operatorlist");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // Config is read again after the DBVer row is deleted, so the program no longer
                // sees a version. The login then has to upgrade and recreate the dropped
                // operatorlist.
                LoadConfig.LoadConfigDB(mysql, true);
                List<string> boxes = new List<string>();
                Login lg = LogIn(mysql, "总经理", "cyvador", boxes);
                // The upgrade runs without collected strings. Afterwards the version row holds
                // 2.1.171208 and operatorlist exists with zero rows.
                Assert.Empty(boxes);
                Assert.True(lg.isUpdateDB());
            }
            Assert.Equal("2.1.171208", TestDb.Scalar("select content from config where name = 'DBVer'"));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from operatorlist")));
        }

        [Fact]
        public void Chinese2SpellGivesPinyinAndInitials()
        {
            Assert.Equal("lixiaolong", Chinese2Spell.ConvertToPinyin("李小龙"));
            // Digits and Latin letters pass through: 张三2 keeps its 2, and getFirstChar turns the
            // trailing a of 王五a into A.
            Assert.Equal("zhangsan2", Chinese2Spell.ConvertToPinyin("张三2"));
            Assert.Equal("LXL", Chinese2Spell.getFirstChar("李小龙"));
            Assert.Equal("WWA", Chinese2Spell.getFirstChar("王五a"));
        }
    }
}
