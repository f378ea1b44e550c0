/*
 * Grants vouchers by inserting rows into the `voucher` table, then sends SMS and WeChat notices
 * about them. The first constructor loads every member and lets the user choose recipients by
 * filters. The second takes a member table from the caller and locks the form so every row in it
 * is a recipient. On Grant, CheckInput validates the fields and the recipient IDs are gathered.
 * PrepareTarget then maps IDs to phone numbers and openids, and each successful insert lets
 * BuildNoticeSMS add a text to dicNotices. DoSendNotice then sends from dicNotices and dicOpenID.
 * dtMember and strOnlyOnememID are shared between the keyword lookup and the grant path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Senparc.Weixin.MP.AdvancedAPIs;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;

namespace CYVADOR
{
    public partial class GrantVoucher : Form
    {
        private MySqlHelper mysql = null;
        /// <summary>
        /// Maps memID to phone number. It is filled only when the notice box is checked and the
        /// SendSMS config is true; while it stays empty, no SMS text is built.
        /// </summary>
        private Dictionary<string, string> dicTels = new Dictionary<string, string>();
        /// <summary>
        /// Maps memID to WeChat openid. It is filled under the same notice box check but gated by
        /// the EnableWeixin config, and DoSendNotice reads its values.
        /// </summary>
        private Dictionary<string, string> dicOpenID = new Dictionary<string, string>();
        /// <summary>
        /// Maps phone number to notice text. Because the key is the number, a second text for the
        /// same number is rejected by Add and dropped in BuildNoticeSMS, so the first text wins.
        /// </summary>
        private Dictionary<string, string> dicNotices = new Dictionary<string, string>();
        /// <summary>
        /// Member rows read by memID, tel and openid. In filter mode LoadMember fills it; in direct
        /// mode it is the caller's table and also the exact recipient set.
        /// </summary>
        private DataTable dtMember = null;
        private Thread thDoSendNotice = null;
        /// <summary>
        /// Set by tbKeyword_TextChanged when a lookup matches. Text that finds no row leaves the
        /// last matched ID in place.
        /// </summary>
        private string strOnlyOnememID="";
        private Dictionary<string, WeixinTemplateMessage> dicWeixin = new Dictionary<string, WeixinTemplateMessage>();
        /// <summary>
        /// True only for the table-taking constructor; it routes the Grant button to GrantDirectly.
        /// </summary>
        private bool bDirectly = false;
        /// <summary>
        /// One shared generator, so amounts drawn in a tight loop don't repeat from equal
        /// time-based seeds.
        /// </summary>
        private static Random rnd = new Random();

        /// <summary>
        /// Filter mode: Init fills the combo boxes, so it has to run after InitializeComponent has
        /// created them.
        /// </summary>
        public GrantVoucher(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Init();
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Direct mode: dt must already hold memID, tel and openid columns, because GrantDirectly
        /// and PrepareTarget index rows by those names.
        /// </summary>
        public GrantVoucher(MySqlHelper sql, DataTable dt)
        {
            InitializeComponent();
            mysql = sql;
            dtMember = dt;
            InitGrantDirectly();
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Disables every filter and hides the count box, forcing the count to "1" so each row in
        /// dtMember gets one voucher. cbAll stays checked although disabled, so CheckInput's
        /// recipient check passes even though recipients come from dtMember.
        /// </summary>
        private void InitGrantDirectly()
        {
            bDirectly = true;

            DataTable dtProject = LoadConfig.LoadProject(mysql);
            foreach (DataRow dr in dtProject.Rows)
            {
                cbProject.Items.Add(dr["name"].ToString());
            }

            cbOnlyOne.Enabled = false;
            cbAll.Checked = true;
            cbType.Enabled = false;
            cbConsumeDays.Enabled = false;
            tbConsumeDays.Visible = false;
            tbNum.Visible = false;
            tbNum.Text = "1";
            rbSameAmount.Checked = true;
            tbAmountFrom.Enabled = tbAmountTo.Enabled = false;
            cbAll.Enabled = false;
            cbNoticeSMS.Checked = true;
            cbType.Visible = false;
            cbMemberType.Enabled = false;
            laNum.Visible = false;
            tbKeyword.Visible = false;
        }

        /// <summary>
        /// Loads members, projects and member types, then sets defaults: all members, a fixed
        /// amount, notices on and a count of one. The hidden keyword, type and days boxes reappear
        /// through their checkbox handlers.
        /// </summary>
        private void Init()
        {
            dtMember = LoadConfig.LoadMember(mysql);

            DataTable dtProject = LoadConfig.LoadProject(mysql);
            foreach (DataRow dr in dtProject.Rows)
            {
                cbProject.Items.Add(dr["name"].ToString());
            }

            DataTable dtMemberType = LoadConfig.LoadMemberType(mysql);
            foreach (DataRow dr in dtMemberType.Rows)
            {
                cbType.Items.Add(dr["name"].ToString());
            }

            tbConsumeDays.Visible = false;
            rbSameAmount.Checked = true;
            tbAmountFrom.Enabled = tbAmountTo.Enabled = false;
            cbAll.Checked = true;
            cbNoticeSMS.Checked = true;
            cbType.Visible = false;
            tbKeyword.Visible = false;
            tbNum.Text = "1";
        }

        /// <summary>
        /// The designer sets KeyPreview, so Escape reaches this handler even when a child control
        /// has focus.
        /// </summary>
        private void GrantVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Doubles backslashes and single quotes before values are spliced into SQL text. For
        /// example, O'Brien becomes O''Brien and a\b becomes a\\b; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Filter-mode grant: validate, collect IDs, confirm, look up notice targets, insert, then
        /// notify. A null list means PrepareMemID has already shown an error; an empty list means
        /// no member matched.
        /// </summary>
        private void btnGrant_Click(object sender, EventArgs e)
        {
            if (bDirectly)
            {
                GrantDirectly();
                return;
            }

            if (!CheckInput())
            {
                return;
            }

            List<string> list = PrepareMemID();
            if (list == null)
            {
                return;
            }

            if (list.Count == 0)
            {
                Utility.ShowInfo("没有会员符合发送条件，请重新筛选。");
                return;
            }

            if (MessageBox.Show("您确定要为" + list.Count + "位会员发放" + tbName.Text + "代金券吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // Targets are looked up only when notices are wanted and the channel is enabled in
            // config. Otherwise the dictionaries keep their earlier contents, which are empty on a
            // fresh form.
            if (cbNoticeSMS.Checked)
            {
                if (LoadConfig.GetConfigBool(mysql, "SendSMS", false))
                {
                    dicTels = PrepareTarget(list, "tel");
                }

                if (LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
                {
                    dicOpenID = PrepareTarget(list, "openid");
                }
            }

            // The first format is stored in the voucher row; the second is the display form used
            // in notice texts.
            string validity = getValidity("yyyy-MM-dd HH:mm:ss");
            string validity2 = getValidity("yyyy年M月d日");

            // The outer loop runs once per requested copy and the inner loop once per member. With
            // a count of 2 and 3 members that is 6 inserts, and getAmount is called for each, so
            // random mode draws a fresh amount per voucher.
            int num = int.Parse(tbNum.Text);
            for (int j = 0; j < num; j++)
            {
                foreach (string memid in list)
                {
                    string amount = getAmount();
                    string strSql = "insert into `voucher` (`name`,`memID`,`amount`,`project`,`validity`) values ('" + EscapeSql(tbName.Text) + "','" + EscapeSql(memid) + "','" + amount + "','" + EscapeSql(getProject()) + "','" + validity + "')";
                    int ret = mysql.executeSQL(strSql);
                    // A notice is built only when the insert reports exactly one affected row.
                    // Later copies for the same phone number are dropped by the dicNotices key.
                    if (ret == 1)
                    {
                        if (dicTels.Count > 0)
                        {
                            BuildNoticeSMS(memid, amount, validity2);
                        }
                    }
                }
            }

            DoSendNotice();

            // Setting DialogResult closes a modally shown form and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Same flow as btnGrant_Click, but the recipients are simply every memID in dtMember.
        /// There is no PrepareMemID step and no empty-list message.
        /// </summary>
        private void GrantDirectly()
        {
            if (!CheckInput())
            {
                return;
            }

            List<string> list = new List<string>();
            foreach (DataRow dr in dtMember.Rows)
            {
                list.Add(dr["memID"].ToString());
            }

            if (MessageBox.Show("您确定要为" + list.Count + "位会员发放" + tbName.Text + "代金券吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            if (cbNoticeSMS.Checked)
            {
                if (LoadConfig.GetConfigBool(mysql, "SendSMS", false))
                {
                    dicTels = PrepareTarget(list, "tel");
                }

                if (LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
                {
                    dicOpenID = PrepareTarget(list, "openid");
                }
            }

            string validity = getValidity("yyyy-MM-dd HH:mm:ss");
            string validity2 = getValidity("yyyy年M月d日");

            int num = int.Parse(tbNum.Text);
            for (int j = 0; j < num; j++)
            {
                foreach (string memid in list)
                {
                    string amount = getAmount();
                    string strSql = "insert into `voucher` (`name`,`memID`,`amount`,`project`,`validity`) values ('" + EscapeSql(tbName.Text) + "','" + EscapeSql(memid) + "','" + amount + "','" + EscapeSql(getProject()) + "','" + validity + "')";
                    int ret = mysql.executeSQL(strSql);
                    if (ret == 1)
                    {
                        if (dicTels.Count > 0)
                        {
                            BuildNoticeSMS(memid, amount, validity2);
                        }
                    }
                }
            }

            DoSendNotice();

            DialogResult = DialogResult.OK;
        }

        private void BuildWeixinMessage(string strName,string strProject,string strValidity)
        {
            string strStore = LoadConfig.GetConfig(null, "title", false);

            string strMsg = "您在" + strStore + "有一张" + strName;

            if (strProject != "")
            {
                strMsg += "适用于" + strProject + "项目的";
            }

            strMsg += "代金券。有效期：" + strValidity + "。请尽快到店使用，以免过期给您的个人财产造成损失。";
         
        }
        
        /// <summary>
        /// Sends the SMS notices first. Every number in dicNotices is sent as one group with a
        /// single text: the value of the last entry enumerated. With random amounts, the other
        /// entries' amounts do not appear in what is sent.
        /// </summary>
        private void DoSendNotice()
        {
            if (LoadConfig.GetConfigBool(mysql, "SendSMS", false))
            {
                List<string> telList = new List<string>();
                string strSendSMS = "";

                foreach (KeyValuePair<string, string> kv in dicNotices)
                {
                    telList.Add(kv.Key);
                    strSendSMS = kv.Value;
                }

                if (telList.Count > 0)
                {
                    SendSMS.SendGroupSMS(mysql, telList, strSendSMS);
                }
            }

            // WeChat goes out only when dicOpenID holds at least two openids. With zero or one,
            // nothing is sent on this channel.
            List<string> toUsers = new List<string>();

            foreach (KeyValuePair<string, string> kv in dicOpenID)
            {
                toUsers.Add(kv.Value);
            }

            if (toUsers.Count >= 2)
            {
                // A fixed amount is shown as that value; a random range is shown by its upper
                // bound. The text includes the store title and SMSComment from config.
                string amount = "0";
                if (rbSameAmount.Checked)
                {
                    amount = tbSameAmount.Text + "元";
                }
                else if (rbRandAmount.Checked)
                {
                    amount = "最高" + tbAmountTo.Text + "元";
                }

                string validity = getValidity("yyyy年M月d日");

                string strText = LoadConfig.GetConfig(mysql, "title", false) + "提醒您，您有" + tbNum.Text + "张价值【" + amount + "】的" + tbName.Text + "代金券已存入您的账户，有效期至" + validity + "。请及时到店使用，以免代金券过期，给您的个人财产造成损失。";
                strText += LoadConfig.GetConfig(mysql, "SMSComment", false);

                Utility.SendWeixinGroupMessage(mysql, toUsers.ToArray(), strText);

                return;
            }
        }

        /// <summary>
        /// Scans dtMember and keeps members whose ID is in list and whose strCol value is
        /// non-empty, keyed by memID. A memID that appears twice in dtMember would make Add throw.
        /// </summary>
        private Dictionary<string, string> PrepareTarget(List<string> list, string strCol)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (DataRow dr in dtMember.Rows)
            {
                string memid = dr["memID"].ToString();
                if (list.Contains(memid))
                {
                    string target = dr[strCol].ToString();
                    if (target != "")
                    {
                        dic.Add(memid, target);
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// A member without an entry in dicTels makes the lookup throw, and that is caught as an
        /// empty number before the Utility.isTel check. The text uses the count box and this
        /// voucher's own amount.
        /// </summary>
        private void BuildNoticeSMS(string strID,string strAmount,string strValidity)
        {
            string tel = "";
            try
            {
                tel = dicTels[strID];
            }
            catch (Exception)
            {
                tel = "";
            }

            if (Utility.isTel(tel))
            {
                string strNotice = "恭喜！您有" + tbNum.Text + "张最高价值" + strAmount + "元的" + tbName.Text + "已存入您的账户，有效期至" + strValidity + "，请及时消费。";
                strNotice += LoadConfig.GetConfig(mysql, "SMSComment", false) + ",拒收请回复R";

                try
                {
                    dicNotices.Add(tel, strNotice);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Checks run in form order and stop at the first failure, focusing the field at fault. The
        /// days box is not checked here; PrepareMemID parses it and reports its own error.
        /// </summary>
        private bool CheckInput()
        {
            if (tbName.Text == "")
            {
                Speaker.SpeakError("请输入代金券名称");
                tbName.Select();
                return false;
            }

            if (!Utility.isInt(tbNum.Text))
            {
                Utility.ShowError("请输入一个正整数作为代金券张。");
                tbNum.Select();
                return false;
            }

            if ((!cbOnlyOne.Checked)&&(!cbAll.Checked)&&(!cbConsumeDays.Checked)&&(!cbMemberType.Checked))
            {
                Speaker.SpeakError("请选择需要发放代金券的对象");
                cbAll.Select();
                return false;
            }

            if ((rbSameAmount.Checked) && (!Utility.isInt(tbSameAmount.Text)))
            {
                Speaker.SpeakError("请输入正确的代金券金额");
                tbSameAmount.Select();
                return false;
            }

            if (rbRandAmount.Checked)
            {
                if (!Utility.isInt(tbAmountFrom.Text) || !Utility.isInt(tbAmountTo.Text))
                {
                    Speaker.SpeakError("请输入正确的代金券金额范围");
                    tbAmountFrom.Select();
                    return false;
                }
            }

            if (!Utility.isInt(tbValidity.Text))
            {
                Speaker.SpeakError("请输入正确的有效期天数");
                tbValidity.Select();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the entered number of days to the current time and formats it. With 30 entered, the
        /// result is 30 days from now, to the second.
        /// </summary>
        private string getValidity(string strFormat="yyyy-MM-dd HH:mm:ss")
        {
            int day=int.Parse(tbValidity.Text);
            DateTime now = DateTime.Now;

            return now.AddDays(day).ToString(strFormat);
        }

        private string getProject()
        {
            return cbProject.Text;
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so a range of 10 to 20 yields 10 through 19. Equal
        /// bounds return that value, and a lower bound above the upper one throws
        /// ArgumentOutOfRangeException. "0" is returned when neither amount option is checked.
        /// </summary>
        private string getAmount()
        {
            if (rbSameAmount.Checked)
            {
                return tbSameAmount.Text;
            }

            if (rbRandAmount.Checked)
            {
                int start=int.Parse(tbAmountFrom.Text);
                int end = int.Parse(tbAmountTo.Text);

                int ret = rnd.Next(start, end);

                return ret.ToString();
            }
            return "0";
        }

        /// <summary>
        /// If "all members" is enabled and checked, every member ID is used and the other filters
        /// are skipped. Otherwise the full ID list is narrowed by intersecting it with each active
        /// filter's list, where a null list means that filter is off. The single-member match is
        /// applied last.
        /// </summary>
        private List<string> PrepareMemID()
        { 
            
            List<string> list = null;
           
            string strSql = "select `memID` from member";
            DataTable dtInfo = mysql.getData(strSql);

            if (cbAll.Enabled&&cbAll.Checked)
            {
                list = GroupSMS.DTtoList(dtInfo);
            }


            List<string> listConsumer = null;
            // Members with a record newer than now minus N days count as recent, and the rest are
            // kept. With N = 30, anyone who has had no record within the last 30 days stays in the
            // list.
            if (cbConsumeDays.Enabled&&cbConsumeDays.Checked&&tbConsumeDays.Text!="")
            {
                int days = 0;
                try
                {
                    days = int.Parse(tbConsumeDays.Text);
                }
                catch (Exception)
                {
                    Utility.ShowError("输入的消费天数不正确，请重新输入。");
                    return null;
                }

                DateTime now = DateTime.Now;
                DateTime old=now.AddDays(days * (-1));

                strSql = "select * from record where time > '" + old.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                DataTable dtRecord = mysql.getData(strSql);

                List<string> consumerList = GroupSMS.DTtoList(dtRecord);//近期消费用户

                List<string> allMemberList = GroupSMS.DTtoList(dtInfo);//所有会员

                listConsumer = new List<string>();

                foreach (string str in allMemberList)
                {
                    if (!consumerList.Contains(str))
                    {
                        listConsumer.Add(str);
                    }
                }
            }

            List<string> listType = null;
            if (cbMemberType.Enabled && cbMemberType.Checked&&cbType.Text!="")
            {
                strSql = "select * from member where type = '" + EscapeSql(cbType.Text) + "'";
                DataTable dtType = mysql.getData(strSql);
                listType = GroupSMS.DTtoList(dtType);
            }

            List<string> listBalance = null;
            decimal balance;
            // The value is parsed in the current culture but written to SQL in invariant form, so
            // the decimal point there is always '.'.
            if (cbBalance.Enabled && cbBalance.Checked && tbBalance.Text != "" && decimal.TryParse(tbBalance.Text, out balance))
            {
                strSql = "select * from member where balance < " + balance.ToString(CultureInfo.InvariantCulture);
                DataTable dtBalance = mysql.getData(strSql);
                listBalance = GroupSMS.DTtoList(dtBalance);
            }

            List<string> newMemID = new List<string>();

            if (list != null)
            {
                newMemID=list;
            }
            else
            {
                strSql = "select `memID` from member";
                dtInfo = mysql.getData(strSql);
                newMemID=GroupSMS.DTtoList(dtInfo);

                if (listConsumer != null)
                {
                    newMemID = newMemID.Intersect(listConsumer).ToList<string>();
                }

                if (listType != null)
                {
                    newMemID = newMemID.Intersect(listType).ToList<string>();
                }

                if (listBalance != null)
                {
                    newMemID = newMemID.Intersect(listBalance).ToList<string>();
                }

            }

            List<string> memIDlist = new List<string>();
            // The single-member filter applies only after a keyword has matched a row. If the box
            // is checked but nothing has matched, no narrowing happens here.
            if (cbOnlyOne.Checked && strOnlyOnememID != "")
            {
                memIDlist.Add(strOnlyOnememID);
                newMemID = newMemID.Intersect(memIDlist).ToList<string>();
            }

            return newMemID;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void rbSameAmount_CheckedChanged(object sender, EventArgs e)
        {
            tbSameAmount.Enabled=rbSameAmount.Checked;
        }

        private void rbRandAmount_CheckedChanged(object sender, EventArgs e)
        {
            tbAmountFrom.Enabled=tbAmountTo.Enabled=rbRandAmount.Checked;

        }

        private void cbConsumeDays_CheckedChanged(object sender, EventArgs e)
        {
            tbConsumeDays.Visible=cbConsumeDays.Checked;
        }

        /// <summary>
        /// Normalises the typed keyword, asks SwingCard for the column to search, and looks for a
        /// matching row in dtMember. On a match it plays a chime and remembers that memID for
        /// PrepareMemID.
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            string strKeyword = Utility.ParseKeyword(tbKeyword.Text);
            string colName = SwingCard.GetColName(strKeyword);

            DataRow dr = Utility.FindRow(dtMember, colName, strKeyword);
            if (dr != null)
            {
                Speaker.DingDong();
                strOnlyOnememID = dr["memID"].ToString();
            }
        }

        /// <summary>
        /// Checking "single member" shows the keyword box and disables the all, days and type
        /// options; the balance option stays enabled. Unchecking reverses this.
        /// </summary>
        private void cbOnlyOne_CheckedChanged(object sender, EventArgs e)
        {
            tbKeyword.Visible = cbOnlyOne.Checked;
            bool b = !cbOnlyOne.Checked;
            cbAll.Enabled = b;
            cbConsumeDays.Enabled = cbMemberType.Enabled = b;
        }

        private void cbMemberType_CheckedChanged(object sender, EventArgs e)
        {
            cbType.Visible = cbMemberType.Checked;
        }

        /// <summary>
        /// Holds a voucher's name, amount, project and validity text, read back through the
        /// getters.
        /// </summary>
        public class WeixinTemplateMessage
        {
            public string strName = "";
            public string strAmount = "0";
            public string strProject = "";
            public string strValidity = "";

            public WeixinTemplateMessage(string name,string amount,string project,string validity)
            {
                strName = name;
                strAmount = amount;
                strProject = project;
                strValidity = validity;
            }

            public string getName()
            {
                return strName;
            }

            public string getAmount()
            {
                return strAmount;
            }
            
            public string getProject()
            {
                return strProject;
            }
            
            public string getValidity()
            {
                return strValidity;
            }
        }

        /// <summary>
        /// Data for a WeChat template message: a first line, five keyword slots and a remark, each
        /// as a Senparc TemplateDataItem.
        /// </summary>
        public class TemplateDataVoucher
        {
            public TemplateDataItem first { get; set; }

            public TemplateDataItem keyword1 { get; set; }
            public TemplateDataItem keyword2 { get; set; }
            public TemplateDataItem keyword3 { get; set; }
            public TemplateDataItem keyword4 { get; set; }
            public TemplateDataItem keyword5 { get; set; }

            public TemplateDataItem remark { get; set; }
           }

    }
}
