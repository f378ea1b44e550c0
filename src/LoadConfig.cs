using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 读写数据库config表(name,content)，并读取各基础数据表。config的值缓存在内存中。
    /// </summary>
    public static class LoadConfig
    {
        private static Dictionary<string, string> dicConfig = null;
        private static object locker = new object();

        /// <summary>
        /// 从数据库读取config表到缓存。reload为false且已有缓存时不再读取；mysql为null时自行连接。
        /// </summary>
        public static void LoadConfigDB(MySqlHelper mysql, bool reload)
        {
            if (!reload && dicConfig != null)
            {
                return;
            }
            DataTable dt = null;
            if (mysql == null)
            {
                using (MySqlHelper sql = new MySqlHelper())
                {
                    dt = sql.getData("select * from config");
                }
            }
            else
            {
                dt = mysql.getData("select * from config");
            }
            if (dt == null)
            {
                return;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (DataRow row in dt.Rows)
            {
                string strName = row["name"].ToString();
                if (!dic.ContainsKey(strName))
                {
                    dic.Add(strName, row["content"].ToString());
                }
            }
            lock (locker)
            {
                dicConfig = dic;
            }
        }

        public static string GetConfig(MySqlHelper mysql, string name, bool reload = false)
        {
            LoadConfigDB(mysql, reload);
            lock (locker)
            {
                string strContent;
                if (dicConfig != null && dicConfig.TryGetValue(name, out strContent))
                {
                    return strContent;
                }
            }
            return "";
        }

        public static bool GetConfigBool(MySqlHelper mysql, string name, bool reload = false)
        {
            return GetConfig(mysql, name, reload) == "是";
        }

        public static int GetConfigInt(MySqlHelper mysql, string name, bool reload = false)
        {
            int n;
            if (int.TryParse(GetConfig(mysql, name, reload).Trim(), out n))
            {
                return n;
            }
            return 0;
        }

        /// <summary>
        /// 写入config，不存在时插入
        /// </summary>
        public static void SetConfig(MySqlHelper mysql, string name, string value)
        {
            if (mysql == null)
            {
                using (MySqlHelper sql = new MySqlHelper())
                {
                    SetConfig(sql, name, value);
                }
                return;
            }
            int nRet = mysql.executeSQL("update config set content = @content where name = @name",
                new MySqlParameter("@content", value), new MySqlParameter("@name", name));
            if (nRet == 0)
            {
                mysql.executeSQL("insert into config (name,content) values (@name,@content)",
                    new MySqlParameter("@name", name), new MySqlParameter("@content", value));
            }
            lock (locker)
            {
                if (dicConfig != null)
                {
                    dicConfig[name] = value;
                }
            }
        }

        public static void SetConfigBool(MySqlHelper mysql, string name, bool value)
        {
            SetConfig(mysql, name, value ? "是" : "否");
        }

        public static DataTable LoadMember(MySqlHelper mysql)
        {
            return mysql.getData("select * from member");
        }

        public static DataTable LoadMemberType(MySqlHelper mysql)
        {
            return mysql.getData("select * from membertype order by Id");
        }

        public static DataTable LoadProject(MySqlHelper mysql)
        {
            return mysql.getData("select * from project order by Id");
        }

        /// <summary>
        /// 技师列表：all为false时只取本店(及所有分店、未设置分店)的技师，为true时取所有分店的技师
        /// </summary>
        public static DataTable LoadOperator(MySqlHelper mysql, bool all = false)
        {
            if (all)
            {
                return mysql.getData("select * from operator order by Id");
            }
            return mysql.getData("select * from operator where location = @location or location = '所有分店' or location = '' or location is null order by Id",
                new MySqlParameter("@location", Settings.getSettingString("Location")));
        }

        public static DataTable LoadLocation(MySqlHelper mysql)
        {
            return mysql.getData("select * from location order by Id");
        }

        /// <summary>
        /// 本店的排钟记录
        /// </summary>
        public static DataTable LoadPlan(MySqlHelper mysql)
        {
            return mysql.getData("select * from plan where location = @location order by Id",
                new MySqlParameter("@location", Settings.getSettingString("Location")));
        }

        public static DataTable LoadApt(MySqlHelper mysql)
        {
            return mysql.getData("select * from appointment order by time");
        }

        /// <summary>
        /// 充值赠送规则，按充值金额从大到小(AddMember.getLargess按此顺序匹配)
        /// </summary>
        public static DataTable LoadLargessRule(MySqlHelper mysql)
        {
            return mysql.getData("select * from largess order by recharge desc");
        }

        public static DataTable LoadMultiClockDiscount(MySqlHelper mysql)
        {
            return mysql.getData("select * from multidiscount");
        }

        public static DataTable LoadTSD(MySqlHelper mysql)
        {
            return mysql.getData("select * from timesharediscount");
        }

        public static DataTable LoadTiming(MySqlHelper mysql)
        {
            return mysql.getData("select * from timing");
        }

        /// <summary>
        /// 登录角色(总经理/店长)的当前密码
        /// </summary>
        public static string getCurrentPD(MySqlHelper mysql, string role)
        {
            DataTable dt = mysql.getData("select pd from pass where name = @name", new MySqlParameter("@name", role));
            if (dt == null || dt.Rows.Count == 0)
            {
                return "";
            }
            return dt.Rows[0]["pd"].ToString();
        }

        /// <summary>
        /// 项目的钟数，找不到项目时为0
        /// </summary>
        public static float getProjectClock(DataTable projects, string project)
        {
            foreach (DataRow row in projects.Rows)
            {
                if (row["name"].ToString() == project)
                {
                    float f;
                    float.TryParse(row["clock"].ToString(), out f);
                    return f;
                }
            }
            return 0;
        }
    }
}
