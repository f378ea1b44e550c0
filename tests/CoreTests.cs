/*
 * Checks the core non-UI code against the test MySQL database: settings saved to a file and read
 * back, the database upgrade, the cached config table, the operator log, the recharge bonus rules,
 * and how operators and projects are loaded. The class is in the "db" collection, so xUnit does
 * not run it in parallel with other classes that share that database. The constructor resets the
 * database before each fact, so every test starts from the same rows and adds only what it needs.
 * Settings and LoadConfig are called statically, so each test sets the values it depends on before
 * it uses them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Xunit;

namespace CYVADOR.Tests
{
    [Collection("db")]
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so this reset runs before each test.
        /// </summary>
        public CoreTests()
        {
            TestDb.Reset();
        }

        // The connection comes from cyvador.setting after Save/Init, with the password in base64.
        [Fact]
        public void SettingsSavedAndReloadedOpenTheDatabase()
        {
            // The password is saved base64-encoded, and the connection that opens below shows that
            // Init reads it back in that form.
            Settings.setSettingString("DBPassword", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("cyvador")));
            Settings.setSettingInt("FormWidth", 900);
            Settings.setSettingBool("PrintNote", true);
            Settings.Save("core.setting");
            // Init on a file that does not exist gives an empty DBName, so only the reload from
            // core.setting can restore working connection settings.
            Settings.Init("nothing.setting");
            Assert.Equal("", Settings.getSettingString("DBName"));
            Settings.Init("core.setting");

            Assert.Equal(900, Settings.getSettingInt("FormWidth"));
            Assert.True(Settings.getSettingBool("PrintNote"));
            // LocalDB was never saved, so it reads back as false.
            Assert.False(Settings.getSettingBool("LocalDB"));
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Assert.True(mysql.isOpen());
                // After the reset, pass holds two rows, and a query on a missing table returns
                // null instead of throwing.
                Assert.Equal(2, mysql.getData("select * from pass").Rows.Count);
                Assert.Null(mysql.getData("select * from nosuchtable"));
            }
            File.Delete("core.setting");
        }

        // 升级数据库 on an empty database creates every table and the default config; on the shipped schema it changes nothing.
        [Fact]
        public void UpgradeDatabaseCompletesOnSchemaAndOnEmptyDatabase()
        {
            // The config row count is taken first, so the test can show that upgrading the shipped
            // schema adds no config rows.
            long nConfig = Convert.ToInt64(TestDb.Scalar("select count(*) from config"));
            List<string> boxes = Ui.Run(() => new UpdateWizard().UpdateAliyunDB());
            Assert.Empty(boxes);
            Assert.Equal(nConfig, Convert.ToInt64(TestDb.Scalar("select count(*) from config")));

            // Dropping every table that show tables lists empties the schema, so the second
            // upgrade has to create everything.
            foreach (DataRow r in TestDb.Query("show tables").Rows)
            {
                TestDb.Exec("drop table `" + r[0] + "`");
            }
            boxes = Ui.Run(() => new UpdateWizard().UpdateAliyunDB());
            Assert.Empty(boxes);
            // These inserts name only a few columns, so their success shows the tables exist and
            // every other column has a default or accepts null.
            TestDb.Exec("insert into changeshift (`left`, timeto) values ('5', now())");
            TestDb.Exec("insert into history (`before`, amount, `current`) values (1, 2, 3)");
            Assert.Equal("tinytext", TestDb.Scalar("select data_type from information_schema.columns where table_schema = @p0 and table_name = 'project' and column_name = 'cashprice'", TestDb.Name));
            Assert.Equal("ixlezo", TestDb.Scalar("select content from config where name = 'title'"));
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("select count(*) from config where name = 'ValidityDateTime'")));
        }

        // Config values are cached (null helper works), 是/否 map to bool, SetConfig inserts once then updates, reload re-reads.
        [Fact]
        public void ConfigIsCachedWrittenOnceAndReloaded()
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                LoadConfig.SetConfigBool(mysql, "EnableLog", true);
                LoadConfig.SetConfigBool(mysql, "EnableLog", false);
                LoadConfig.SetConfig(mysql, "NewKey", "12");
                LoadConfig.SetConfig(mysql, "NewKey", "13");
                Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("select count(*) from config where name = 'EnableLog'")));
                Assert.Equal("否", TestDb.Scalar("select content from config where name = 'EnableLog'"));
                // A null helper answers from the cache: 13 comes from the second SetConfig, and
                // EnablePlan is not set here, so its value comes from the rows the reset leaves.
                Assert.Equal(13, LoadConfig.GetConfigInt(null, "NewKey"));
                Assert.False(LoadConfig.GetConfigBool(null, "EnableLog"));
                Assert.True(LoadConfig.GetConfigBool(null, "EnablePlan"));
                Assert.Equal("", LoadConfig.GetConfig(null, "NoSuchKey"));

                // This direct update skips the cache, so the plain read still returns false, and
                // only the call passing true re-reads the table and sees 是.
                TestDb.Exec("update config set content = '是' where name = 'EnableLog'");
                Assert.False(LoadConfig.GetConfigBool(mysql, "EnableLog"));
                Assert.True(LoadConfig.GetConfigBool(mysql, "EnableLog", true));
            }
        }

        // The operator log is written only while EnableLog is on.
        [Fact]
        public void LogWritesOnlyWhenEnabled()
        {
            File.Delete("cyvador.log");
            Log.setUser("店长");
            // With EnableLog off, the message is dropped and the log file is not even created.
            Log.log("关闭时");
            Assert.False(File.Exists("cyvador.log"));
            TestDb.Config("EnableLog", "是");
            Log.log("充值:100");
            string strLog = File.ReadAllText("cyvador.log");
            Assert.Contains("店长", strLog);
            Assert.Contains("充值:100", strLog);
            Assert.DoesNotContain("关闭时", strLog);
        }

        // The recharge bonus walks the rules from the highest recharge down (Recharge → AddMember.getLargess).
        [Fact]
        public void LargessRulesMatchTheHighestReachedLevel()
        {
            // Rules: 100→10 and 500→80 for any type, 300→40 for 金卡 only. For 银卡, 600 reaches 500
            // and gives 80; 400 skips the 金卡 rule at 300 and falls to the 100 rule, giving 10.
            TestDb.Exec("insert into largess (recharge, largess, membertype, validitydays) values (100, 10, '', 0), (500, 80, '', 0), (300, 40, '金卡', 0)");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                string strValidity;
                DataTable dtRules = AddMember.getLargressRules(mysql, "银卡");
                Assert.Equal("80", AddMember.getLargess(mysql, dtRules, 600, out strValidity));
                Assert.Equal("10", AddMember.getLargess(mysql, dtRules, 400, out strValidity));
            }
        }

        // Operators of other branches are left out unless all are asked for; the project clock drives the price multiple.
        [Fact]
        public void OperatorsOfThisBranchAndProjectClock()
        {
            // 甲 is in this branch, 乙 is in 二店 and 丙 has no location, so the default load returns
            // two rows and the load of all operators returns three.
            Settings.setSettingString("Location", "一店");
            TestDb.Exec("insert into operator (name, location) values ('甲', '一店'), ('乙', '二店'), ('丙', '')");
            TestDb.Exec("insert into project (name, clock, price) values ('足疗', 1.5, '100')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Assert.Equal(2, LoadConfig.LoadOperator(mysql).Rows.Count);
                Assert.Equal(3, LoadConfig.LoadOperator(mysql, true).Rows.Count);
                DataTable dtProject = LoadConfig.LoadProject(mysql);
                // The clock 1.5 comes back as a float, and a project that is not in the table
                // gives 0.
                Assert.Equal(1.5f, LoadConfig.getProjectClock(dtProject, "足疗"));
                Assert.Equal(0f, LoadConfig.getProjectClock(dtProject, "推拿"));
            }
        }
    }
}
