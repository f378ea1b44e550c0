/*
 * Wraps a single database connection that is either MySQL or a local Access file opened through
 * OleDb, chosen at construction and recorded in bMDB. Callers pass MySqlParameter arrays in both
 * modes; for Access, the names and values are copied onto OleDb parameters. executeSQL and getData
 * lock on the instance, so threads sharing it run one command at a time. executeSQL lets
 * exceptions escape, while getData turns them into null. Opening failures are swallowed, so isOpen
 * is the way to learn whether a connection exists.
 */
using System;
using System.Data;
using System.Data.OleDb;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 数据库连接：网络版连接MySQL，本地版通过OleDb打开Access文件cyvador.mdb。
    /// </summary>
    public class MySqlHelper : IDisposable
    {
        private MySqlConnection conn = null;
        private OleDbConnection mdbConn = null;
        /// <summary>
        /// True once OpenMDB has run; it selects the OleDb path in isOpen, executeSQL and getData.
        /// </summary>
        private bool bMDB = false;

        /// <summary>
        /// 按本地设置连接数据库
        /// </summary>
        public MySqlHelper()
        {
            if (Settings.isLocalDB())
            {
                // Local mode uses cyvador.mdb in the current working directory.
                OpenMDB(Environment.CurrentDirectory + "\\cyvador.mdb");
                return;
            }
            string strPD = "";
            try
            {
                // If the stored password cannot be decoded, the exception is ignored and the
                // connection is attempted with strPD as initialised.
                strPD = Utility.DecodeBase64(Settings.getSettingString("DBPassword"));
            }
            catch (Exception) { }
            Open(Settings.getSettingString("DBName"), Settings.getSettingString("DBUser"), strPD);
        }

        /// <summary>
        /// 连接同一服务器上的其他数据库
        /// </summary>
        public MySqlHelper(string db, string user, string password)
        {
            Open(db, user, password);
        }

        /// <summary>
        /// 打开本地Access数据文件
        /// </summary>
        public MySqlHelper(string strMDBFile)
        {
            OpenMDB(strMDBFile);
        }

        private void Open(string db, string user, string password)
        {
            string strHost = Settings.getSettingString("DBHost");
            if (strHost == "")
            {
                // An empty DBHost setting falls back to the local machine.
                strHost = "127.0.0.1";
            }
            MySqlConnectionStringBuilder sb = new MySqlConnectionStringBuilder();
            sb.Server = strHost;
            sb.Database = db;
            sb.UserID = user;
            sb.Password = password;
            sb.CharacterSet = "utf8mb4";
            sb.SslMode = MySqlSslMode.None;
            sb.ConvertZeroDateTime = true;
            sb.AllowUserVariables = true;
            // Any failure here leaves conn null or unopened without telling the caller; check
            // isOpen.
            try
            {
                conn = new MySqlConnection(sb.ConnectionString);
                conn.Open();
                //程序的SQL按非严格模式编写(空串写入数字列等)
                new MySqlCommand("SET SESSION sql_mode = 'NO_ENGINE_SUBSTITUTION'", conn).ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

        private void OpenMDB(string strFile)
        {
            // Set before opening, so the instance stays in Access mode even if the file cannot be
            // opened.
            bMDB = true;
            try
            {
                mdbConn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFile);
                mdbConn.Open();
            }
            catch (Exception)
            {
            }
        }

        public bool isOpen()
        {
            if (bMDB)
            {
                return mdbConn != null && mdbConn.State == ConnectionState.Open;
            }
            return conn != null && conn.State == ConnectionState.Open;
        }

        public void Close()
        {
            if (conn != null)
            {
                conn.Close();
            }
            if (mdbConn != null)
            {
                mdbConn.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// 执行SQL，返回影响的行数，失败时抛出异常
        /// </summary>
        public int executeSQL(string sql)
        {
            return executeSQL(sql, new MySqlParameter[0]);
        }

        public int executeSQL(string sql, params MySqlParameter[] ps)
        {
            //同一连接可能被多个线程使用(Form1预读会员数据)
            lock (this)
            {
                if (bMDB)
                {
                    using (OleDbCommand cmd = new OleDbCommand(sql, getMDBConn()))
                    {
                        // Callers must pass ps in the same order as the placeholders appear in
                        // sql.
                        AddMDBParameters(cmd, ps);
                        return cmd.ExecuteNonQuery();
                    }
                }
                using (MySqlCommand cmd = new MySqlCommand(sql, conn))
                {
                    cmd.Parameters.AddRange(ps);
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 查询数据，失败时返回null
        /// </summary>
        public DataTable getData(string sql)
        {
            return getData(sql, new MySqlParameter[0]);
        }

        public DataTable getData(string sql, params MySqlParameter[] ps)
        {
            DataTable dt = new DataTable();
            lock (this)
            {
                try
                {
                    if (bMDB)
                    {
                        using (OleDbCommand cmd = new OleDbCommand(sql, getMDBConn()))
                        {
                            AddMDBParameters(cmd, ps);
                            new OleDbDataAdapter(cmd).Fill(dt);
                        }
                    }
                    else
                    {
                        using (MySqlCommand cmd = new MySqlCommand(sql, conn))
                        {
                            cmd.Parameters.AddRange(ps);
                            new MySqlDataAdapter(cmd).Fill(dt);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any error while querying yields null instead of an exception, so callers
                    // must test for null before using the result.
                    return null;
                }
            }
            return dt;
        }

        //OleDb按出现顺序绑定参数
        private static void AddMDBParameters(OleDbCommand cmd, MySqlParameter[] ps)
        {
            foreach (MySqlParameter p in ps)
            {
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value);
            }
        }

        public OleDbConnection getMDBConn()
        {
            // Opens the default cyvador.mdb lazily when no Access connection has been created yet;
            // this also sets bMDB.
            if (mdbConn == null)
            {
                OpenMDB(Environment.CurrentDirectory + "\\cyvador.mdb");
            }
            return mdbConn;
        }

        /// <summary>
        /// 本地版：按time列筛选from到to之间的记录
        /// </summary>
        public static DataTable SelectDataBetween(DataTable dt, string from, string to)
        {
            if (dt == null)
            {
                return null;
            }
            // from and to must parse as dates or DateTime.Parse throws; both bounds are inclusive.
            DateTime dtFrom = DateTime.Parse(from);
            DateTime dtTo = DateTime.Parse(to);
            // Clone copies the columns only, so the result starts empty with the same schema.
            DataTable result = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                DateTime time;
                // Rows whose time value does not parse are dropped; e.g. with a range of 08:00 to
                // 12:00 on one day, a row at exactly 12:00 is kept and one at 12:01 is not.
                if (DateTime.TryParse(row["time"].ToString(), out time) && time >= dtFrom && time <= dtTo)
                {
                    result.ImportRow(row);
                }
            }
            return result;
        }

        /// <summary>
        /// 本地版：生成执行删除语句的适配器
        /// </summary>
        public static OleDbDataAdapter CreateDeleteAdapter(string sql, OleDbConnection conn)
        {
            if (conn == null)
            {
                // Returns null when no Access connection is given; otherwise the adapter's
                // DeleteCommand runs sql on conn.
                return null;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            adapter.DeleteCommand = new OleDbCommand(sql, conn);
            return adapter;
        }
    }
}
