/*
 * Member search dialog that matches the keyword as a substring against card number, name and
 * phone. Each matching member row is formatted as one line of text in the list box, sorted by
 * name, and a single message line replaces the results when nothing matches.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 会员信息查询：按卡号、姓名或电话查找会员，每个会员显示一行
    /// </summary>
    public partial class FindCustomerInfo : Form
    {
        MySqlHelper mysql;

        public FindCustomerInfo(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Utility.SetFormLowSight(this, false);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Clears old results first, so an empty keyword leaves the list blank.
            lbMember.Items.Clear();
            string keyword = tbKeyword.Text.Trim();
            if (keyword == "")
            {
                Speaker.Speak("请输入会员卡号、姓名或电话", false, true);
                return;
            }
            // Wraps the keyword in % for a contains match; the same pattern is bound to all three
            // parameters.
            string key = "%" + keyword + "%";
            string sql = "select * from member where memID like @memID or name like @name or tel like @tel order by name";
            DataTable dt = mysql.getData(sql, new MySqlParameter("@memID", key), new MySqlParameter("@name", key),
                new MySqlParameter("@tel", key));
            // A null table and an empty table both show a single message line instead of results.
            if (dt == null || dt.Rows.Count == 0)
            {
                lbMember.Items.Add("没有找到符合条件的会员");
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                string strValidity = Utility.toChsDateTime(dr["validity"].ToString(), "yyyy年M月d日");
                // Validity dates past year 3000 stand for a never-expiring card; a DBNull value is
                // not a DateTime and keeps the formatted string.
                if (dr["validity"] is DateTime && ((DateTime)dr["validity"]).Year > 3000)
                {
                    strValidity = "永久有效";
                }
                lbMember.Items.Add("卡号：" + dr["memID"] + ",姓名：" + dr["name"] + ",电话：" + dr["tel"]
                    + ",会员类型：" + dr["type"] + ",余额：" + dr["balance"] + ",次数：" + dr["times"]
                    + ",积分：" + dr["score"] + ",有效期：" + strValidity
                    + ",开卡时间：" + Utility.toChsDateTime(dr["time"].ToString(), "yyyy年M月d日")
                    + ",最后消费：" + Utility.toChsDateTime(dr["lasttime"].ToString(), "yyyy年M月d日")
                    + ",分店：" + dr["location"] + ",备注：" + dr["comment"]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
