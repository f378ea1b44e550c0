/*
 * Rebuilds a MariaDB test database from the program's schema and offers helpers that each open
 * their own connection and bind arguments to @p0, @p1 and so on. Reset also empties the weixinmp
 * openid and unsub tables, rewrites cyvador.setting to name the test database, and reloads the
 * program's config. Parallel execution is off for the whole assembly, and the "db" collection
 * groups the classes that share the database.
 */
using System;
using System.Data;
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYVADOR.Tests
{
    [CollectionDefinition("db")]
    public class DbCollection
    {
    }

    // The test database cyvador_test on the local MariaDB, built from the program's own schema.
    public static class TestDb
    {
        // CYVADOR_TEST_DB names another database for a run beside this one.
        public static readonly string Name = Environment.GetEnvironmentVariable("CYVADOR_TEST_DB") ?? "cyvador_test";
        /// <summary>
        /// AllowUserVariables lets SQL use @-variables that are not bound parameters.
        /// </summary>
        static readonly string ConnStr = "server=127.0.0.1;database=" + Name + ";uid=cyvador;pwd=cyvador;charset=utf8mb4;SslMode=None;AllowUserVariables=true";

        static TestDb()
        {
            // Relative paths such as schema.sql and the setting files then resolve against the
            // test assembly's folder.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(TestDb).Assembly.Location));
        }

        // Recreates every table from db/schema.sql, empties weixinmp and points the program's settings at cyvador_test.
        public static void Reset()
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                DataTable tables = new DataTable();
                new MySqlDataAdapter("SHOW TABLES", conn).Fill(tables);
                // Every existing table is dropped first, so tables a test added are removed and
                // tables a test dropped come back.
                foreach (DataRow r in tables.Rows)
                {
                    new MySqlCommand("DROP TABLE `" + r[0] + "`", conn).ExecuteNonQuery();
                }
                // MySqlScript runs the file's statements one after another on the open connection.
                new MySqlScript(conn, File.ReadAllText("schema.sql")).Execute();
            }
            using (MySqlConnection conn = new MySqlConnection("server=127.0.0.1;database=weixinmp;uid=weixinmp;pwd=PASSWORD_PLACEHOLDER;charset=utf8mb4;SslMode=None"))
            {
                conn.Open();
                new MySqlCommand("DELETE FROM openid; DELETE FROM unsub;", conn).ExecuteNonQuery();
            }
            // Defaults are loaded, FirstRun is turned off and DBName is set to Name. The result is
            // saved to cyvador.setting and read back, so the active settings match that file.
            Settings.Init("cyvador.default.setting");
            Settings.setSettingBool("FirstRun", false);
            Settings.setSettingString("DBName", Name);
            Settings.Save("cyvador.setting");
            Settings.Init("cyvador.setting");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // Config is loaded only after DBName names the test database.
                LoadConfig.LoadConfigDB(mysql, true);
            }
        }

        static MySqlCommand Command(MySqlConnection conn, string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            // Argument i binds to @p followed by i, so args[0] is @p0; with no args the SQL runs
            // unbound.
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            }
            return cmd;
        }

        // Runs SQL whose values bind to @p0, @p1 …
        public static int Exec(string sql, params object[] args)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                return Command(conn, sql, args).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                return Command(conn, sql, args).ExecuteScalar();
            }
        }

        public static DataTable Query(string sql, params object[] args)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                DataTable dt = new DataTable();
                // The table is filled before the using block disposes the connection, so it stays
                // readable afterwards.
                new MySqlDataAdapter(Command(conn, sql, args)).Fill(dt);
                return dt;
            }
        }

        // Sets a config row through the program's LoadConfig, so its cache holds it too.
        public static void Config(string name, string value)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                LoadConfig.SetConfig(mysql, name, value);
            }
        }
    }
}
