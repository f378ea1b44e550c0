/*
 * Builds a recipient list for a bulk SMS and passes it to SendSMS in one call. Numbers come from
 * the typed box, one per line. When cbSystem is checked, they also come from member-table queries,
 * one query per checked filter. Each filter yields its own list, and the lists are intersected, so
 * a member must pass every applied filter. Check runs before PrepareTels so that a checked filter
 * with an empty box is rejected with a spoken prompt. PrepareOpenID repeats the same filtering
 * over the openid column, and the checkbox handlers keep each filter's input enabled only while
 * its checkbox is checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Threading;


namespace CYVADOR
{
    public partial class GroupSMS : Form
    {
        /// <summary>
        /// Database helper supplied by the caller; every query and config lookup in this form goes
        /// through it.
        /// </summary>
        MySqlHelper mysql = null;
        public GroupSMS(MySqlHelper sql)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            mysql = sql;
            // The member filters start disabled, and cbSystem_CheckedChanged enables them.
            cbValidity.Enabled = cbAll.Enabled = cbBalance.Enabled = cbMemberType.Enabled = cbConsumeDays.Enabled = false;
            // The WeChat button is shown only when the EnableWeixin setting is true; false is
            // passed as the lookup's default.
            btnSendWeixin.Visible = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
        }

        private delegate void SetPos(int ipos);

        /// <summary>
        /// Collects the memID of each row as text and keeps duplicates; a null table gives an empty
        /// list.
        /// </summary>
        public static List<string> DTtoList(DataTable dt)
        {
            List<string> res = new List<string>();
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    res.Add(row["memID"].ToString());
                }        
            }
            return res;
        }
        /// <summary>
        /// Returns the non-empty values of one column, tel by default. Unlike DTtoList it returns
        /// null for a null table, and a null list later skips that filter's intersection.
        /// </summary>
        public static List<string> GetColFromDT(DataTable dt,String col="tel")
        {if (dt == null)
            {
                return null;
            }
            List<string> tels = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                string tel = row[col].ToString();
                if (tel != "")
                {
                    tels.Add(tel);
                }
            }
            return tels;
        }
        private static string BalanceLimit(string text)
        {
            decimal balance;
            // If parsing fails, balance stays 0 and the limit becomes 0. Invariant culture reads
            // "12.5" as twelve and a half, and NumberStyles.Number accepts "1,000" as 1000.
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out balance);
            // Only the re-formatted number is put into the SQL text, not the raw box content.
            return balance.ToString(CultureInfo.InvariantCulture);
        }
        private static string EscapeSqlText(string text)
        {
            // Doubles backslashes and single quotes, so O'Neil becomes O''Neil inside the quoted
            // literal.
            return text.Replace("\\", "\\\\").Replace("'", "''");
        }
        List<string> PrepareTels()
        {
            List<string> tels = new List<string>();
            //输入框
            string message = tbTel.Text;
            // Splitting on '\n' leaves the '\r' from Windows line breaks, and Trim removes it
            // before the Utility.isTel test.
            char[] spliter = {'\n'};
            string[] lines = message.Split(spliter);
            foreach (string line in lines)
            {
                string tel = line.Trim();
                if (Utility.isTel(tel))
                {
                    tels.Add(tel);
                }
            }
            
            //系统会员
            if (cbSystem.Checked)
            {
                string sql = "";
                DataTable dt_all = null;
                List<string> tels_all = null;

                DataTable dt_balance = null;
                List<string> tels_balance = null;
                DataTable dt_Consumption = new DataTable();
                List<string> tels_Consumption = null;

                List<string> tels_validity = null;

                DataTable dt_Membertype = null;
                List<string> tels_Membertype = null;

                // Each checked filter below fills its own list; unchecked filters leave their list
                // null, so they are skipped in the intersection.
                if (cbAll.Checked)
                {
                    sql = "SELECT * FROM `member` ORDER BY `name` ASC";
                    dt_all = mysql.getData(sql);
                    tels_all = GetColFromDT(dt_all);
                }
                if (cbBalance.Checked && tbBalance.Text.Length!=0)
                {
                    sql = "SELECT * FROM `member` WHERE `balance` < " + BalanceLimit(tbBalance.Text);
                    dt_balance = mysql.getData(sql);
                    tels_balance = GetColFromDT(dt_balance);
                }

                if (cbConsumeDays.Checked && tbConsumeDays.Text.Length!=0) 
                {
                    DateTime time_Consumption = DateTime.Now;
                    int iday = 0;
                    // A non-numeric day count falls back to 180 days.
                    try { iday = Int32.Parse(tbConsumeDays.Text); }
                    catch { iday = 180; }
                    // The cutoff is now minus the days. With 30, any record newer than 30 days ago
                    // marks its member as recently active.
                    time_Consumption = time_Consumption.AddDays(-iday);
                    sql = "select * from record";
                    DataTable record = mysql.getData(sql);
                    // Copying and then clearing keeps the record table's columns, so the ItemArray
                    // rows fit when they are added back.
                    dt_Consumption = record.Copy();
                    dt_Consumption.Rows.Clear(); 
                    foreach (DataRow row in record.Rows)
                    {
                        String time = row["time"].ToString();
                        // DateTime.Parse throws if a stored time cannot be parsed, which aborts
                        // the whole preparation.
                        DateTime rowtime = DateTime.Parse(time);
                        if (rowtime > time_Consumption)
                        {
                            dt_Consumption.Rows.Add(row.ItemArray);
                        }
                    }

                    // effectid holds the memIDs that have a recent record; res keeps the members
                    // of dt_all that are absent from it, meaning they have been idle longer than
                    // the day count.
                    List<string> effectid = DTtoList(dt_Consumption); 
                    List<string> all = DTtoList(dt_all);
                    List<string> res = new List<string>();
                    foreach (var item in all)
                    {
                        if (!effectid.Contains(item))
                        {
                            res.Add(item);
                        }
                    }
                    // Tel values are read straight from dt_all here, so empty numbers are not
                    // dropped as they are in GetColFromDT.
                    tels_Consumption = new List<string>();
                    foreach (DataRow row in dt_all.Rows)
                    {
                        string id = row["memID"].ToString();
                        if (res.Contains(id))
                        {
                            tels_Consumption.Add(row["tel"].ToString());
                        }
                    }
                }
                if (cbValidity.Checked && tbValidityDays.Text.Length != 0)
                {
                    DateTime time_validity = DateTime.Now;
                    int iday = 0;
                    try { iday = Int32.Parse(tbValidityDays.Text); }
                    catch { iday = 30; }
                    // Members whose time is before now plus the days match, including those
                    // already past. With 7, anyone due within the next week or earlier is
                    // selected.
                    time_validity = time_validity.AddDays(iday);

                    // The cutoff is written with DateTime.ToString(), which uses the current
                    // culture's default format.
                    sql = "select * from member where time < '" + time_validity.ToString() + "'";
                    DataTable dt_validateTime = mysql.getData(sql);
                    tels_validity = GetColFromDT(dt_validateTime);
                }

                if (cbMemberType.Checked)
                {
                    // The selected type name is escaped before it goes inside the quoted literal.
                    sql = "select * from member where type = '" + EscapeSqlText(cbType.Text) + "'";
                    dt_Membertype = mysql.getData(sql);
                    tels_Membertype = GetColFromDT(dt_Membertype);
                }

                // Intersecting tels_all with itself only removes duplicates. Assigning the result
                // replaces the typed numbers, so with cbAll checked the box adds no recipients;
                // without cbAll, the typed numbers are narrowed by the other filters.
                if (tels_all != null)
                {
                    tels = tels_all.Intersect(tels_all).ToList();
                }
                if (tels_balance != null)
                {
                    // Intersect keeps the order of the left list and yields each number once, so a
                    // number survives only if every applied filter produced it.
                    tels = tels.Intersect(tels_balance).ToList();
                }
                if (tels_Consumption != null)
                {
                    tels = tels.Intersect(tels_Consumption).ToList();
                }
                if (tels_validity != null)
                {
                    tels = tels.Intersect(tels_validity).ToList();
                }
                if (tels_Membertype!=null)
                {
                    tels = tels.Intersect(tels_Membertype).ToList();
                }
                
            }
            // Distinct also drops numbers that were typed more than once.
            return tels.Distinct().ToList();
        }
        /// <summary>
        /// Fills #column# placeholders from a data row, so "Hi #name#" with name Li becomes "Hi
        /// Li". start is not advanced because Replace removes the placeholder; the next search
        /// resumes at the same index in the new text. The row lookup throws if the name between the
        /// marks is not a column.
        /// </summary>
        string PrepareText(DataRow row)
        {
            string origin = tbSMS.Text;
            int start = 0;
            while (-1 != (start = origin.IndexOf("#", start)))
            {
                int end = origin.IndexOf("#", start + 1);
                string val = origin.Substring(start + 1, end - start - 1);
                string valText = row[val].ToString();
                origin = origin.Replace("#" + val + "#", valText);
            }
            // Appends the same opt-out suffix that btnSend_Click adds.
            origin += "，拒收请回复R";
            return origin; 
        }
        /// <summary>
        /// Mirrors PrepareTels over the openid column but has no typed input, so results come only
        /// from the member filters; with cbSystem unchecked it returns an empty list.
        /// </summary>
        List<string> PrepareOpenID()
        {
            List<string> openIDs = new List<string>();

            if (cbSystem.Checked)
            {
                string sql = "";
                DataTable dt_all = null;
                List<string> openid_all = null;

                DataTable dt_balance = null;
                List<string> openid_balance = null;
                DataTable dt_Consumption = new DataTable();
                List<string> openid_Consumption = null;

                List<string> openid_validity = null;

                DataTable dt_Membertype = null;
                List<string> openid_Membertype = null;

                if (cbAll.Checked)
                {
                    sql = "SELECT * FROM `member` ORDER BY `name` ASC";
                    dt_all = mysql.getData(sql);
                    openid_all = GetColFromDT(dt_all,"openid");
                }
                if (cbBalance.Checked && tbBalance.Text.Length != 0)
                {
                    sql = "SELECT * FROM `member` WHERE `balance` < " + BalanceLimit(tbBalance.Text);
                    dt_balance = mysql.getData(sql);
                    openid_balance = GetColFromDT(dt_balance, "openid");
                }

                if (cbConsumeDays.Checked && tbConsumeDays.Text.Length != 0)
                {
                    DateTime time_Consumption = DateTime.Now;
                    int iday = 0;
                    try { iday = Int32.Parse(tbConsumeDays.Text); }
                    catch { iday = 180; }
                    time_Consumption = time_Consumption.AddDays(-iday);
                    sql = "select * from record";
                    DataTable record = mysql.getData(sql);
                    dt_Consumption = record.Copy();
                    dt_Consumption.Rows.Clear();
                    foreach (DataRow row in record.Rows)
                    {
                        String time = row["time"].ToString();
                        DateTime rowtime = DateTime.Parse(time);
                        if (rowtime > time_Consumption)
                        {
                            dt_Consumption.Rows.Add(row.ItemArray);
                        }
                    }

                    List<string> effectid = DTtoList(dt_Consumption);
                    List<string> all = DTtoList(dt_all);
                    List<string> res = new List<string>();
                    foreach (var item in all)
                    {
                        if (!effectid.Contains(item))
                        {
                            res.Add(item);
                        }
                    }
                    openid_Consumption = new List<string>();
                    foreach (DataRow row in dt_all.Rows)
                    {
                        string id = row["memID"].ToString();
                        if (res.Contains(id))
                        {
                            openid_Consumption.Add(row["openid"].ToString());
                        }
                    }
                }
                if (cbValidity.Checked && tbValidityDays.Text.Length != 0)
                {
                    DateTime time_validity = DateTime.Now;
                    int iday = 0;
                    try { iday = Int32.Parse(tbValidityDays.Text); }
                    catch { iday = 30; }
                    time_validity = time_validity.AddDays(iday);

                    sql = "select * from member where time < '" + time_validity.ToString() + "'";
                    DataTable dt_validateTime = mysql.getData(sql);
                    openid_validity = GetColFromDT(dt_validateTime, "openid");
                }

                if (cbMemberType.Checked)
                {
                    sql = "select * from member where type = '" + EscapeSqlText(cbType.Text) + "'";
                    dt_Membertype = mysql.getData(sql);
                    openid_Membertype = GetColFromDT(dt_Membertype, "openid");
                }

                if (openid_all != null)
                {
                    openIDs = openid_all.Intersect(openid_all).ToList();
                }
                if (openid_balance != null)
                {
                    openIDs = openIDs.Intersect(openid_balance).ToList();
                }
                if (openid_Consumption != null)
                {
                    openIDs = openIDs.Intersect(openid_Consumption).ToList();
                }
                if (openid_validity != null)
                {
                    openIDs = openIDs.Intersect(openid_validity).ToList();
                }
                if (openid_Membertype != null)
                {
                    openIDs = openIDs.Intersect(openid_Membertype).ToList();
                }
            }
            return openIDs.Distinct().ToList();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // SMSServer names the configured SMS platform; for HD a notice is shown before the
            // checks run.
            string type = LoadConfig.GetConfig(mysql, "SMSServer");
            if (type == "HD")
            {
                Utility.ShowError("您所使用的短信平台不支持短信群发.如需群发短信,请联系技术支持手机或微信:138-000-00000.");
            }
            if (!Check())
            {
                return;
            }
            List<string> tels = PrepareTels();

            if (tels.Count > 0)
            {
                // The same text, the message plus the opt-out suffix, goes to every number in a
                // single SendGroupSMS call.
                string text = tbSMS.Text + "，拒收请回复R";
                SendSMS.SendGroupSMS(mysql, tels, text);
            }
            else
            {
                // Spoken when neither the typed box nor the filters produced any number.
                Speaker.Speak("没有可以发送短信的号码，请输入号码或重新选择筛选条件");
            }
        }

        /// <summary>
        /// Returns false at the first problem after playing the failure sound and speaking which
        /// input is missing. It tests only for empty boxes, so non-numeric day counts fall back to
        /// the defaults in PrepareTels and an unparsable balance becomes 0.
        /// </summary>
        private bool Check()
        {
            if (tbSMS.Text.Length == 0)
            {
                Speaker.PlayFailed();
                Speaker.Speak("请输入群发内容");
                return false;
            }
            if (cbBalance.Checked && tbBalance.Text.Length == 0)
            {
                Speaker.PlayFailed();
                Speaker.Speak("请输入余额限定值");
                return false;
            }
            if (cbConsumeDays.Checked && tbConsumeDays.Text.Length == 0)
            {
                Speaker.PlayFailed();
                Speaker.Speak("请输入未消费的天数");
                return false;
            }
            if (cbValidity.Checked && tbValidityDays.Text.Length == 0)
            {
                Speaker.PlayFailed();
                Speaker.Speak("请输入快到期的天数");
                return false;
            }
            if (cbMemberType.Checked && cbType.Text.Length == 0)
            {
                Speaker.PlayFailed();
                Speaker.Speak("请选择会员类型");
             return false;
            }
            return true;
        }

        /// <summary>
        /// Blocks the calling thread for 500 × 100 ms, about 50 seconds.
        /// </summary>
        private void SleepT()
        {
            for (int ix = 0; ix < 500; ++ix)
            {
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Checking cbSystem also checks cbAll, so all members form the base set. Each text box or
        /// combo box is enabled only if its own checkbox is checked.
        /// </summary>
        private void cbSystem_CheckedChanged(object sender, EventArgs e)
        {
            cbValidity.Enabled = cbAll.Enabled = cbBalance.Enabled = cbMemberType.Enabled = cbConsumeDays.Enabled = cbSystem.Checked;
            tbValidityDays.Enabled = cbValidity.Checked;
            tbConsumeDays.Enabled = cbConsumeDays.Checked;
            tbBalance.Enabled = cbBalance.Checked;
            cbType.Enabled = cbMemberType.Checked;
            cbAll.Checked = cbSystem.Checked;
        }

        /// <summary>
        /// Speaks a notice that this feature needs custom development.
        /// </summary>
        private void rbTime_CheckedChanged(object sender, EventArgs e)
        {
            Speaker.Speak("此功能需定制开发");
        }

        private void rbValidity_CheckedChanged(object sender, EventArgs e)
        {
        Speaker.Speak("此功能需定制开发");
        }

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbBalance_CheckedChanged(object sender, EventArgs e)
        {
            tbBalance.Enabled = cbBalance.Checked;
        }

        private void cbConsumeDays_CheckedChanged(object sender, EventArgs e)
        {
            tbConsumeDays.Enabled = cbConsumeDays.Checked;
        }

        private void cbValidity_CheckedChanged(object sender, EventArgs e)
        {
            tbValidityDays.Enabled = cbValidity.Checked;
        }

        /// <summary>
        /// The type list is reloaded through LoadConfig each time the box is checked; clearing it
        /// first avoids duplicate names.
        /// </summary>
        private void cbMemberType_CheckedChanged(object sender, EventArgs e)
        {
            cbType.Enabled = cbMemberType.Checked;
            if (cbType.Enabled == true)
            {
                DataTable dt_name = LoadConfig.LoadMemberType(mysql);
                cbType.Items.Clear();
                foreach (DataRow dr in dt_name.Rows)
                {
                    cbType.Items.Add(dr["name"].ToString());
                }
            }
        }

        /// <summary>
        /// The form has KeyPreview set, so Escape closes it even when a child control has focus.
        /// </summary>
        private void GroupSMS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only shows an information message; no WeChat message is sent.
        /// </summary>
        private void btnSendWeixin_Click(object sender, EventArgs e)
        {
            CYVADOR.Utility.ShowInfo("如需群发微信消息，请联系技术支持微信:138-000-00000。");
        }
    }
}
