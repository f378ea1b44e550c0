/*
 * Builds the member list shown in a ListBox, runs the sequence for issuing a new card, and prints
 * receipts on a 58 mm page. LoadDataToListBox filters the member table by the configured member
 * types, sorts it, optionally keeps only this branch's members, and stores the result in the
 * shared static dtDisplayMember. It then formats each row through getDisplayMemberList, using the
 * column template held in settings. btnAddMember_Click runs the new-card steps in order: the
 * dialog, AddMember, openid registration, a WeChat template message with SMS as the fallback,
 * printing, the recharge record, referral rewards, a list refresh and a backup. PrintNote writes
 * the receipt text into the static strNote before printing, and the PrintNotePage handler reads it
 * back, so the two depend on that order.
 */
using Senparc.Weixin.MP.AdvancedAPIs;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a time-stamped file name of the form year年month月day日hour点minute分second秒-type
        /// inside the BackupPath folder, creating the folder if needed. The date and time parts are
        /// not zero-padded, so month 3 and minute 5 appear as 3 and 5.
        /// </summary>
        private static string getSQLFilePath(string strFileType)
        {
            string fileName = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day.ToString() + "日" + DateTime.Now.Hour.ToString() + "点" + DateTime.Now.Minute.ToString() + "分" + DateTime.Now.Second.ToString() + "秒-" + strFileType;
            string DefaultFilePath = Settings.getSettingString("BackupPath");         //文件保存位置
            // A trailing backslash is removed here so that adding "\\" before the file name later
            // does not produce a doubled separator.
            DefaultFilePath = DefaultFilePath.TrimEnd('\\');
            if (!Directory.Exists(DefaultFilePath))
            {
                try
                {
                    Directory.CreateDirectory(DefaultFilePath);
                }
                catch
                {
                    // If the folder cannot be created, the caller receives an empty string instead
                    // of a path and has to check for it.
                    return "";
                }
            }

            fileName = DefaultFilePath + "\\" + fileName;
            return fileName;

        }

        public static DataTable getMemberTable(MySqlHelper mysql)
        {
            // All columns are selected because the display template, the type filter and the
            // branch filter each read different columns from the same table.
            string strSQL = "SELECT * FROM `member` ORDER BY `name` ASC";
            return mysql.getData(strSQL);
        }

        /// <summary>
        /// Turns the MemberListDisplay setting, a list of Chinese field labels, into database
        /// column names. For example, "姓名，卡号，余额" becomes {"name","memID","balance"}.
        /// </summary>
        private static string[] PrepareDisplayCol()
        {
            var displayTemplate = Settings.getSettingString("MemberListDisplay");
            displayTemplate = displayTemplate.Replace("姓名", "name");
            displayTemplate = displayTemplate.Replace("性别", "sex");
            displayTemplate = displayTemplate.Replace("出生日期", "birthday");
            displayTemplate = displayTemplate.Replace("卡号", "memID");
            displayTemplate = displayTemplate.Replace("余额", "balance");
            displayTemplate = displayTemplate.Replace("次数", "times");
            displayTemplate = displayTemplate.Replace("积分", "score");
            displayTemplate = displayTemplate.Replace("电话", "tel");
            displayTemplate = displayTemplate.Replace("会员类型", "type");
            // This replacement has to run before the one for "有效期". Otherwise "有效期天数" would first
            // become "validity天数" and would never reach validitydays.
            displayTemplate = displayTemplate.Replace("有效期天数", "validitydays");
            displayTemplate = displayTemplate.Replace("微信", "openid");
            displayTemplate = displayTemplate.Replace("有效期", "validity");
            displayTemplate = displayTemplate.Replace("分店", "location");
            displayTemplate = displayTemplate.Replace("备注", "comment");
            // The setting may use full-width commas, so they are converted to ASCII commas before
            // the split. Any label that is not mapped is left as it is and later fails as a column
            // lookup.
            displayTemplate = displayTemplate.Replace("，", ",");
            displayTemplate = displayTemplate.Trim();
            return displayTemplate.Split(',');
        }

        /// <summary>
        /// Returns the label printed in front of a column's value. Columns not listed here, such as
        /// name and memID, get no label and are printed bare.
        /// </summary>
        private static string PrefixValue(string col)
        {
            switch (col)
            {
                case "tel":
                    return "电话：";
                case "balance":
                    return "余额：";
                case "times":
                    return "次数：";
                case "score":
                    return "积分：";
                case "validity":
                    return "有效期：";
                case "validitydays":
                    return "天数：";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reloads the static lsUserList of WeChat follower openids only when the display template
        /// includes the WeChat column. This avoids an API call when bind status is not shown.
        /// </summary>
        public static void UpdateWeixinUserList()
        {
            var strDisplayTemplate = Settings.getSettingString("MemberListDisplay"); //姓名，会员卡，微信
            if (strDisplayTemplate.IndexOf("微信") >= 0)
            {
                lsUserList = GetUserList();
            }
        }

        /// <summary>
        /// Produces one display string per row, in the table's row order, so that ListBox index i
        /// matches row i of the table. Each column is appended with its label and usually a ",\t"
        /// separator. Any exception aborts the loop, for example from a template naming a missing
        /// column or an unparsable validity date. The error is then spoken aloud, and only the rows
        /// formatted so far are returned.
        /// </summary>
        private static List<string> getDisplayMemberList(DataTable dt)
        {
            List<string> str = new List<string>();
            try
            {
                string[] cols = PrepareDisplayCol();
                // The follower list is fetched lazily, only the first time an openid column has to
                // be shown.
                if (cols.Contains("openid") && lsUserList == null)
                {
                    lsUserList = GetUserList();
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    var memberInfo = "";
                    foreach (string col in cols)
                    {
                        if (col == "validity")
                        {
                            var date = DateTime.Parse(dr[col].ToString());
                            // A validity date after the year 3000 is treated as the marker for a
                            // card that never expires.
                            if (date.Year > 3000)
                            {
                                memberInfo += ",有效期:永久有效\t";
                            }
                            else
                            {
                                memberInfo += PrefixValue(col) + date.ToString("yyyy年MM月dd日");
                                // TimeSpan.Days truncates. With 1.7 days left it gives 1, and with
                                // less than a full day left it gives 0, which is shown as expired.
                                var duration = date - DateTime.Now;
                                if (duration.Days > 0)
                                {
                                    memberInfo += ",剩余:" + duration.Days + "天";
                                }
                                else
                                {
                                    memberInfo += ",已过期";
                                }

                                memberInfo += "\t";
                            }

                        }
                        else if (col == "openid")
                        {
                            var openid = dr[col].ToString();
                            if (openid != "")
                            {
                                // If the cached list is empty, it is refetched once before
                                // membership is tested. This only happens when the template
                                // contains the WeChat label.
                                if (lsUserList.Count() == 0)
                                    UpdateWeixinUserList();
                                // A stored openid counts as bound only while it is still among the
                                // account's followers. Otherwise it is shown as not following.
                                if (lsUserList.Contains(openid))
                                    memberInfo += "已绑定";
                                else
                                    memberInfo += "未关注";
                            }
                            else
                            {
                                memberInfo += "未绑定";
                            }

                            memberInfo += ",\t";
                        }
                        else if (col == "balance")
                        {
                            var balance = dr[col].ToString();
                            // A leading minus sign is replaced by the word for arrears, so a
                            // balance of -20 is shown as 欠费20.
                            memberInfo += PrefixValue(col) + balance.Replace("-", "欠费") + ",\t";
                        }
                        else if (col == "times")
                        {
                            var times = dr[col].ToString();
                            memberInfo += PrefixValue(col) + times.Replace("-", "欠") + ",\t";
                        }
                        else
                        {
                            // Every other column is printed verbatim through its ToString, with
                            // the label from PrefixValue where one exists.
                            memberInfo += PrefixValue(col) + dr[col].ToString() + ",\t";
                        }

                    }
                    str.Add(memberInfo);
                }
            }
            catch (Exception)
            {
                Speaker.SpeakError("会员列表显示设置错误，请联系技术支持");
            }
            return str;
        }

        /// <summary>
        /// Pages through the WeChat follower list and accumulates every openid. A page of exactly
        /// 10000 entries is taken to mean that more may follow.
        /// </summary>
        private static List<string> GetUserList()
        {
            // A single access token is used for every page request.
            string token = Utility.getAccessToken(null);
            string nextOpenid = string.Empty;
            List<string> lstOpenid = new List<string>();
            List<string> l = new List<string>();
            do
            {
                var wm = new UserApi();
                lstOpenid = wm.GetUserList(token, nextOpenid);
                // The last openid of the current page becomes the starting point for the next
                // request.
                nextOpenid = lstOpenid.Last();
                l.AddRange(lstOpenid);
            }
            while (lstOpenid.Count() == 10000);
            return l;
        }

        /// <summary>
        /// Rebuilds the ListBox from a member table. It filters by member type, sorts, applies the
        /// optional branch filter, formats the rows and then restores the scroll position. The
        /// caller's table is never modified, because all filtering works on copies.
        /// </summary>
        public static void LoadDataToListBox(MySqlHelper mysql, DataTable dt, ListBox lb, int nSelectedIndex = 0, int nTopIndex = 0)
        {
            lb.Items.Clear();
            //删除会员类型不符合的行
            DataTable dtD = dt.Copy();
                string strSvdDisplayMemberType = Settings.getSettingString("DisplayMemberType");
                // The check is a substring test against the setting text. A setting containing
                // "所有会员类型" disables filtering. Otherwise a row is kept when its type text appears
                // anywhere in the setting, and an empty type always matches because IndexOf("")
                // returns 0.
                if (strSvdDisplayMemberType.IndexOf("所有会员类型") < 0)
                {
                    dtD.Rows.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        string MemType = dr["type"].ToString();
                        if (strSvdDisplayMemberType.IndexOf(MemType) >= 0)
                        {
                            dtD.Rows.Add(dr.ItemArray);
                        }
                    }
                }


            //排序
            DataView dv = dtD.DefaultView;
            string strSortCols = Settings.getSettingString("SortBy");
            // SortBy is used directly as a DataView sort expression, for example "name ASC". An
            // expression naming a column that does not exist makes DataView throw.
            dv.Sort = strSortCols;
            // dtDisplayMember is the shared static table that holds the rows in displayed order.
            // It is replaced on every reload.
            dtDisplayMember = dv.ToTable();


            //如果是本地连锁版机，只显示本店的会员
            if (LoadConfig.GetConfigBool(null, "DisplayLocationMember", false))
            {
                var strLocation = Settings.getSettingString("Location");
                DataTable dtLocation = dtDisplayMember.Clone();
                for (int i = 0; i < dtDisplayMember.Rows.Count; i++)
                {
                    DataRow dr = dtDisplayMember.Rows[i];
                    var strRowLoc = dr["location"].ToString();

                    // Members with no branch, or with the "未设置" (not set) placeholder, are kept
                    // alongside this branch's own members.
                    if (strRowLoc == strLocation || strRowLoc == "" || strRowLoc == "未设置")
                    {
                        dtLocation.Rows.Add(dr.ItemArray);
                    }
                }

                dtDisplayMember = dtLocation.Copy();
            }

            var isDisplayBalanceYuan = LoadConfig.GetConfigBool(mysql, "BalanceYuan", false);
            var isDisplayBalanceTimes = LoadConfig.GetConfigBool(mysql, "BalanceTimes", false);

            // Every row in dtDisplayMember produces one ListBox item, unless formatting stops
            // early because of an exception.
            var list = getDisplayMemberList(dtDisplayMember);
            foreach (var item in list)
            {
                lb.Items.Add(item);
            }

            //根据选择情况选定，只在非时间排序的情况下有效
            if (strSortCols.IndexOf("lasttime") < 0)
            {
                // The old index is applied only if it still exists, for example after the list has
                // become shorter.
                if (lb.Items.Count > nSelectedIndex)
                {
                    lb.SelectedIndex = nSelectedIndex;
                }
                if (lb.Items.Count > nTopIndex)
                {
                    lb.TopIndex = nTopIndex;
                }

            }
            else
            {
                lb.TopIndex = 0;
            }

        }

        /// <summary>
        /// Reads all member type rows from the membertype table.
        /// </summary>
        private DataTable GetMemberType(MySqlHelper mysql)
        {
            string strSQL = "SELECT * FROM `membertype`";
            DataTable dt = mysql.getData(strSQL);
            return dt;
        }

        /// <summary>
        /// Handles issuing a new card. One MySqlHelper connection is used for the whole sequence,
        /// and it is closed on the cancel path, on the failure path and at the end.
        /// </summary>
        private void btnAddMember_Click(object sender, EventArgs e)
        {
            MySqlHelper mysql = new MySqlHelper();
            AddMember AddMembDlg = new AddMember(mysql, false);
            AddMembDlg.ShowDialog();
            if (AddMembDlg.DialogResult != DialogResult.OK)
            {
                mysql.Close();
                return;
            }
            // If AddMember returns false, no message, printing, recharge or referral step runs.
            bool bResult = AddMember(mysql, AddMembDlg, false);
            if (bResult == false)   //办卡失败
            {
                mysql.Close();
                return;
            }

            // The openid is written to the separate weixinmp database only when the installation
            // does not use a local database.
            if (AddMembDlg.getOpenID() != "" && !Settings.getSettingBool("LocalDB"))
                AddOpenID(AddMembDlg.getOpenID(), AddMembDlg.getID(), AddMembDlg.getName(), AddMembDlg.getTel());

            if (AddMembDlg.getOpenID() != "")
            {
                //检查微信借卡模板消息是否存在
                var weixinTemplate = LoadConfig.GetConfig(mysql, "WeixinTemplateAddMemberLM", false);
                bool weixinResult = false;
                // The WeixinTemplateAddMemberLM template takes priority whenever it is configured.
                // Otherwise the older WeixinTemplateAddMember template is used.
                if (weixinTemplate != "")
                {
                    weixinResult = SendWeixinAddMemberLM(mysql, AddMembDlg);
                }
                else
                {
                    weixinResult = SendWeixinAddMember(mysql, AddMembDlg);
                    
                }

                // Both WeChat senders return false when WeChat is disabled, as well as on errors,
                // so the member then receives an SMS instead.
                if (!weixinResult)  //微信发送失败，改用短信
                {
                    SendSMSAddMember(mysql, AddMembDlg);

                }
            }
            else  // 非微信会员，发短信
            {
                SendSMSAddMember(mysql, AddMembDlg);
                
            }
            PrintAddMemberNote(mysql, AddMembDlg);


            //处理充值记录
            AddRecharge(mysql, AddMembDlg);

            //处理推荐送余额问题
            DoReferee(mysql, AddMembDlg);

            // Refreshing the follower list lets a newly bound member show as bound in the rebuilt
            // list.
            UpdateWeixinUserList();
            //刷新会员列表显示
            LoadDataToListBox(mysql, getMemberTable(mysql), lbMember, 0, 0);
            ActionBackup(mysql, "办卡操作-" + AddMembDlg.getName());
            mysql.Close();

        }

        /// <summary>
        /// Applies each tag id in the comma-separated TagList to every openid in the list. Empty
        /// entries are skipped, and a non-numeric entry makes Convert.ToInt32 throw. It returns
        /// false only when TagList is null or empty, and the BatchTagging results are not checked.
        /// </summary>
        public bool EditUserTag(string token, List<string> list, string TagList)
        {
            if (string.IsNullOrEmpty(TagList))
            {
                return false;
            }
            else
            {
                var listtags = TagList.Split(',');
                for (var i = 0; i < listtags.Length; i++)
                {
                    if (!string.IsNullOrEmpty(listtags[i]))
                    {
                        var result = Senparc.Weixin.MP.AdvancedAPIs.UserTagApi.BatchTagging(token, Convert.ToInt32(listtags[i]), list, 10000);
                    }
                }
                return true;
            }


        }

        /// <summary>
        /// Links an openid to a member card. With a local database, it only adds the openid to tag
        /// 100 and returns false. Otherwise it inserts or updates the row for the openid in the
        /// weixinmp openid table and returns true only when exactly one row was affected.
        /// </summary>
        public static bool AddOpenID(string strOpenID, string strmemID, string strName, string strTel)
        {
            if (Settings.getSettingBool("LocalDB"))
            {
                var token = Utility.getAccessToken(null);
                List<string> list = new List<string>();
                list.Add(strOpenID);
                //先加入到已办卡用户组，再进行其他操作
                Senparc.Weixin.MP.AdvancedAPIs.UserTagApi.BatchTagging(token, 100, list, 10000);
                return false;  // 不由weixinmp分组中删除openid
            }


            using (MySqlHelper mysql0 = new MySqlHelper("weixinmp", "weixinmp", "PASSWORD_PLACEHOLDER"))
            {
                string strSQL = "select COUNT(*) from `openid` where `openid` = '" + EscapeSql(strOpenID) + "'";
                DataTable dt = mysql0.getData(strSQL);
                // MySQL names the count column after the expression itself, so the result is read
                // back as "COUNT(*)".
                string result = dt.Rows[0]["COUNT(*)"].ToString();
                if (result == "0")
                {
                    // The row also stores this installation's database user and its Base64-decoded
                    // database password, both taken from settings.
                    strSQL = "INSERT INTO `openid` (`openid`, `memID`, `name`, `username`, `password`, `tel`) VALUES ('"
                        + EscapeSql(strOpenID) + "','" + EscapeSql(strmemID) + "','" + EscapeSql(strName) + "','" + EscapeSql(Settings.getSettingString("DBUser"))
                        + "','" + EscapeSql(Utility.DecodeBase64(Settings.getSettingString("DBPassword")))
                        + "','" + EscapeSql(strTel) + "')";
                    try
                    {
                        int nResult = mysql0.executeSQL(strSQL);
                        if (nResult == 1)
                            return true;
                        else
                            return false;
                    }
                    catch (Exception e)
                    {
                        // A database error is shown to the user and reported as false. It is not
                        // rethrown.
                        MessageBox.Show("添加openid发生错误，错误原因：" + e.ToString() + "。请联系技术支持。");
                        return false;
                    }
                }
                else
                {
                    strSQL = "UPDATE `openid` SET `memID` = '" + EscapeSql(strmemID) + "', `name` = '" + EscapeSql(strName) + "',`username` = '" + EscapeSql(Settings.getSettingString("DBUser"))
                        + "',`password`= '" + EscapeSql(Utility.DecodeBase64(Settings.getSettingString("DBPassword")))
                        + "',`tel` = '" + EscapeSql(strTel) + "' where `openid` = '" + EscapeSql(strOpenID) + "'";

                    try
                    {
                        int nResult = mysql0.executeSQL(strSQL);
                        if (nResult == 1)
                            return true;
                        else
                            return false;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("添加openid发生错误，错误原因：" + e.ToString() + "。请联系技术支持。");
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the new-card WeChat template message built from the dialog's values. It returns
        /// false without sending when WeChat is disabled or the member has no openid, so the caller
        /// can fall back to SMS.
        /// </summary>
        private bool SendWeixinAddMember(MySqlHelper mysql, AddMember ad)
        {
            bool isEnableWeixin = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!isEnableWeixin)
                return false;

            string touser = ad.getOpenID();
            if (touser == "")
                return false;

            string token = Utility.getAccessToken(mysql);

            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateAddMember", false);
            string urlForward = "";
            string operation = ad.getBalance() + "元";

            // A bonus amount is shown only when it is not the literal string "0".
            if (ad.getLargess() != "0")
                operation += ",  赠送金额: " + ad.getLargess() + "元";
            
            string comment = ad.getAmount() + "元";
            // The validity date is added only when validity is enabled in the configuration and
            // this card actually has one.
            if (LoadConfig.GetConfigBool(mysql, "Validity", false) && ad.hasValidity())
            {
                comment += ",  有效期: " + ad.getValidityString();
            }

            string moreComment = LoadConfig.GetConfig(mysql, "AddMemberComment", false);
            moreComment = moreComment + "\n" + LoadConfig.GetConfig(mysql, "SMSComment", false);

            var templateDate = new TemplateDataAddMember
            {
                first = new TemplateDataItem("恭喜您成为" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") + "持卡会员！", "#000000"),
                keyword1 = new TemplateDataItem(ad.getID(), "#000000"),
                keyword2 = new TemplateDataItem(ad.getName(), "#000000"),
                keyword3 = new TemplateDataItem(ad.getMemberType(), "#000000"),
                keyword4 = new TemplateDataItem(operation, "#000000"),
                keyword5 = new TemplateDataItem(comment, "#FF0000"),
                remark = new TemplateDataItem(moreComment, "#000000"),
            };

            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult result = null;
            try
            {
                result = TemplateApi.SendTemplateMessage(token, touser, templateId, urlForward, templateDate);
            }
            catch (Exception e)
            {
                MessageBox.Show("发送微信通知失败，请联系技术支持。(诊断信息:" + e.ToString() + ")");
                return false;
            }

            // A null result is treated as success. Only a non-zero errcode counts as failure.
            if (result != null)
                if ((int)result.errcode != 0)
                {
                    Speaker.SpeakError("发送微信通知失败，请联系技术支持");
                    return false;
                }

            return true;
        }


        /// <summary>
        /// 发送办卡微信通知
        /// </summary>
        private bool SendWeixinAddMemberLM(MySqlHelper mysql, AddMember ad)
        {
            bool isEnableWeixin = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!isEnableWeixin)
                return false;

            string touser = ad.getOpenID();
            if (touser == "")
                return false;

            string token = Utility.getAccessToken(mysql);

            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateAddMemberLM", false);
            string urlForward = "";

            DateTime dt1 = DateTime.Now;
            var sTime1 = dt1.ToString("yyyy-MM-dd HH:mm");
            string sShoppingMall = LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location");
            string sPhone = Settings.getSettingString("Tel");
            // A shop phone number that Utility.isInt rejects is replaced with 00000000, so the
            // phone field is never empty.
            if (!Utility.isInt(sPhone))
                sPhone = "00000000"; //如果未设置店号，使用默认号码
            string sAmount = ad.getAmount() + "元";
            string sMemberType = ad.getMemberType();  //办卡没有消费项目

            var templateDate = new TemplateDataAddMemberLM
            {
                time1 = new TemplateDataItem(sTime1, "#000000"),
                thing6 = new TemplateDataItem(sShoppingMall, "#000000"),
                thing3 = new TemplateDataItem(sMemberType, "#000000"),
                amount4 = new TemplateDataItem(sAmount, "#000000"),
                phone_number5 = new TemplateDataItem(sPhone, "#000000"),
            };

            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult result = null;
            try
            {
                result = TemplateApi.SendTemplateMessage(token, touser, templateId, urlForward, templateDate);
            }
            catch (Exception e)
            {
                MessageBox.Show("发送微信通知失败，请联系技术支持。(诊断信息:" + e.ToString() + ")");
                return false;
            }

            if (result != null)
                if ((int)result.errcode != 0)
                {
                    Speaker.SpeakError("发送微信通知失败，请联系技术支持");
                    return false;
                }

            return true;
        }


        /// <summary>
        /// Rewards the existing member who referred the new one, with balance and/or points
        /// depending on configuration, and then texts them. The SMS text grows with each reward
        /// that succeeds.
        /// </summary>
        private void OldMemberReferee(MySqlHelper mysql, AddMember ad)
        {
            String RefereeMessage = "您推荐的好友" + ad.getName() + "已经在" + LoadConfig.GetConfig(null, "title", false) + "开卡成功。为了感谢您的推荐，";

            string strSQL = "";
            string strBalance = "";
            if (LoadConfig.GetConfigBool(mysql, "EnableRefereeBalance", false))
            {
                string strConfigRefBalance = LoadConfig.GetConfig(mysql, "RefereeBalance", false);

                try
                {
                    // A whole-number RefereeBalance is used as a fixed amount; for example, "50"
                    // adds 50.
                    int nValue = int.Parse(strConfigRefBalance);
                    strBalance = strConfigRefBalance;

                }
                catch (Exception)
                {
                    //解析百分比
                    float nValue = Utility.MulFloatStr(strConfigRefBalance, ad.getBalance());
                    // Any value that int.Parse rejects is combined with the new member's balance
                    // through Utility.MulFloatStr, following the percentage comment above.
                    strBalance = nValue.ToString();
                }
                strSQL = "update member set balance = balance + " + strBalance + " where memID = '" + EscapeSql(ad.getRefereeID()) + "'";
                

                int nResult = mysql.executeSQL(strSQL);
                // The update must affect exactly one member row. Otherwise no history or recharge
                // record is written, and the user is asked to handle the reward manually.
                if (nResult != 1)
                {
                    Utility.ShowError("处理推荐人余额赠送失败，请手动处理");
                }
                else
                {
                    //生成一条充值记录
                    float nCurrentBalance = Utility.AddFloatStr(strBalance, ad.getRefereeBalance());
                    string strCurrentBalance = nCurrentBalance.ToString();
                    strSQL = "INSERT INTO `history` (`memID`, `name`, `before`, `amount`, `current`, `comment`, `time`) VALUES ('"
                   + EscapeSql(ad.getRefereeID()) + "', '" + EscapeSql(ad.getRefereeName()) + "', '" + EscapeSql(ad.getRefereeBalance()) + "', '" + strBalance + "', '"
                   + nCurrentBalance + "', '" + "推荐" + EscapeSql(ad.getName()) + "办卡赠送金额', '" + Utility.getTimeString() + "')";

                    mysql.executeSQL(strSQL);

                    // Recorded as a recharge of 0 with the reward counted as largess, so the gift
                    // appears in recharge history without counting as paid money.
                    strSQL = "INSERT INTO `recharge` (`memID`, `name`, `before`, `recharge`, `largess`, `after`, `time`, `location`) VALUES ('"
                    + EscapeSql(ad.getRefereeID()) + "', '" + EscapeSql(ad.getRefereeName()) + "', '" + EscapeSql(ad.getRefereeBalance()) + "', '0', '"
                    + strBalance + "', '" + nCurrentBalance + "', '" + Utility.getTimeString() +  "','" + EscapeSql(Settings.getSettingString("Location")) + "')";
                    mysql.executeSQL(strSQL);

                    RefereeMessage = RefereeMessage + "为您赠送" + strBalance + "元余额，感谢对我们的支持。";

                }



            }

            //处理积分
            if (LoadConfig.GetConfigBool(mysql, "EnableRefereeScore", false))
            {
                var strConfigRefScore = LoadConfig.GetConfig(mysql, "RefereeScore", false);
                decimal nRefScore;
                int nResult = 0;
                // The points value is parsed with the invariant culture. If parsing fails, nResult
                // stays 0 and the failure is spoken just as it would be for a failed update.
                if (decimal.TryParse(strConfigRefScore, NumberStyles.Number, CultureInfo.InvariantCulture, out nRefScore))
                {
                    strSQL = "update member set score = score + " + nRefScore.ToString(CultureInfo.InvariantCulture) + " where memID = '" + EscapeSql(ad.getRefereeID()) + "'";
                    nResult = mysql.executeSQL(strSQL);
                }
                if (nResult != 1)
                {
                    Speaker.SpeakError("处理推荐人积分赠送失败，请手动处理");
                }
                else
                {
                    RefereeMessage = RefereeMessage + "为您赠送" + strConfigRefScore + "个积分，感谢对我们的支持。";

                }



            }
            //发送短信
            RefereeMessage += ",拒收请回复R";
            var TelephoneOfRefree = ad.getRefereeTel();
            SendSMS.Send(null, TelephoneOfRefree, RefereeMessage, true);

        }

        /// <summary>
        /// Sends a recharge-style WeChat template telling a referrer that a reward of largess yuan
        /// was credited, with 0 paid and the resulting balance highlighted. It returns false when
        /// WeChat is disabled or sending fails, and a non-zero errcode is shown with its code.
        /// </summary>
        private bool sendWeixinReferee(MySqlHelper mysql, string openid, string largess, string balance)
        {
            if (!LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
                return false;

            var token = Utility.getAccessToken(mysql);

            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateRecharge", false);
            string urlForward = "";
            string operation = balance + "元";

            var templateDate = new TemplateDataRecharge
            {
                first = new TemplateDataItem("感谢您为" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location")+ "推荐新的会员。为了表示我们的感谢，特为您赠送余额" + largess + "元。", "#000000"),
                keyword1 = new TemplateDataItem(Utility.GetChineseTimeString(), "#000000"),
                keyword2 = new TemplateDataItem("0元", "#000000"),
                keyword3 = new TemplateDataItem(largess + "元", "#000000"),
                keyword4 = new TemplateDataItem(operation,  "#FF0000"),
                remark = new TemplateDataItem("欢迎为我们推荐更多新会员，赢取更多余额赠送！\n" + LoadConfig.GetConfig(mysql, "SMSComment", false), "#000000")

            };

            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult result = null;
            try
            {
                result = TemplateApi.SendTemplateMessage(token, openid, templateId, urlForward, templateDate);
            }
            catch (Exception e)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + e.ToString());
                return false;
            }

            if (result != null)
                if ((int)result.errcode != 0)
                {
                    Utility.ShowError("发送微信通知失败(错误代码:"+ result.errcode +")，请联系技术支持");
                    return false;
                }

            return true;
        }



        /// <summary>
        /// Runs the three referral kinds independently, so one new member can trigger a reward for
        /// the referring member, a commission for an operator and SMS invitations to friends.
        /// </summary>
        private void DoReferee(MySqlHelper mysql, AddMember ad)
        {
            string refereeID = ad.getRefereeID();
            // 老会员推荐
            if (refereeID != "")
            {
                OldMemberReferee(mysql, ad);
            }
            // 业务员推荐
            if (ad.getRefereeOperator() != "")
            {
                OperatorReferee(mysql, ad);
            }
            // 朋友推荐
            List<string> lsRefereeFriend = ad.getRefereeFriend();
            if (lsRefereeFriend.Count() > 0)
            {
                FriendReferee(mysql, lsRefereeFriend, ad.getName());
            }
        }

        /// <summary>
        /// 向会员推荐的朋友发送推荐短信
        /// </summary>
        public static void FriendReferee(MySqlHelper mysql, List<string> lsRefereeFriedn, string name)
        {
            string strMsg = "您的好朋友" + name + "向您推荐了" +LoadConfig.GetConfig(mysql,"title", false) + "。";
            strMsg += "凭此短信，您可以享受" + LoadConfig.GetConfig(mysql, "RefereeFriend", false)+"。";
            strMsg += LoadConfig.GetConfig(mysql, "SMSComment", false)+ "。拒收请回复R";

            foreach (string TelephoneOfFriend in lsRefereeFriedn)
            {
                SendSMS.Send(mysql, TelephoneOfFriend, strMsg, false);
            }

        }

        /// <summary>
        /// 办卡推荐，推荐人处理
        /// </summary>
        private int OperatorReferee(MySqlHelper mysql, AddMember ad)
        {
            //方便，再次查询提成比比例，计算提成
            string strCutRatio = LoadConfig.GetConfig(mysql, "OperatorNewMember", false);
            string strBalance = ad.getBalance();
            // The configured ratio and the new member's balance go through Utility.MulFloatStr,
            // and the result is divided by 100 to give the commission.
            float nCutValue = Utility.MulFloatStr(strCutRatio, strBalance) / 100;
            string strSQL = "INSERT INTO `record` (`memID`, `name`, `project`,`clock`,`price`,`pay`,`cut`,`operator`, `time`, `location`,`bell`,`comment`) VALUES ('"
                + EscapeSql(ad.getID()) + "', '" + EscapeSql(ad.getName()) + "', '推荐办卡提成', '0', '0', '', '"
                + nCutValue + "', '" + EscapeSql(ad.getRefereeOperator()) + "', '" + Utility.getTimeString() + "', '','','')";


            return mysql.executeSQL(strSQL);
        }

        /// <summary>
        /// 办卡打印小票
        /// </summary>
        private void PrintAddMemberNote(MySqlHelper mysql, AddMember ad)
        {
            if (!Settings.getSettingBool("PrintNote"))
            {
                return;
            }
            int nCount = Settings.getSettingInt("PrintNoteNum");           //打印份数
            for (var i = 0; i < nCount; i++)
            {
                PrintNote(getAddMemberNote(mysql, ad), 240);
            }

        }

        /// <summary>
        /// Prints PrintNoteNum copies of the recharge receipt on a page 220 hundredths of an inch
        /// tall. It does nothing when receipt printing is off.
        /// </summary>
        public static void PrintRechargeNote(MySqlHelper mysql, Recharge re)
        {
            if (!Settings.getSettingBool("PrintNote"))
            {
                return;
            }
            int nCount = Settings.getSettingInt("PrintNoteNum");           //打印份数
            for (var i = 0; i < nCount; i++)
            {
                PrintNote(getRechargeNote(mysql, re), 220);
            }
        }

        /// <summary>
        /// The card-use receipt is built once. Its builder reports extra height through nHeightExt,
        /// which is added to the base 220 so that longer receipts fit.
        /// </summary>
        public static void PrintSwingCardNote(MySqlHelper mysql, SwingCard sw)
        {
            if (!Settings.getSettingBool("PrintNote"))
            {
                return;
            }
            int nHeightExt=0;
            string Note = getSwingCardNote(mysql, sw, out nHeightExt);
            int nCount = Settings.getSettingInt("PrintNoteNum");           //打印份数
            for (var i = 0; i < nCount; i++)
            {
                PrintNote(Note, 220+nHeightExt);
            }
        }

        /// <summary>
        /// Converts millimetres to the hundredths of an inch used by PaperSize. For example, 58 mm
        /// gives 58 / 25.4 * 100 = 228.3, which truncates to 228.
        /// </summary>
        private static int getYc(double mm)
        {
            return (int)(mm / 25.4 * 100);
        }

        /// <summary>
        /// Fits an image inside a targetWidth by targetHeight white canvas, keeping the aspect
        /// ratio and never enlarging it, and centres it. For example, a 300x150 source in a 100x100
        /// target becomes 100x50 drawn at (0,25). The source image is disposed, so callers must not
        /// use it afterwards, and any exception yields null.
        /// </summary>
        public static Image zoomImg(Image sourceImage, int targetWidth, int targetHeight)
        {
            try
            {
                var sourceFormat = sourceImage.RawFormat;

                //缩放后图片的宽、高
                int newWidth;
                int newHeight;

                Bitmap bmp = new Bitmap(targetWidth, targetHeight);
                Graphics gra = Graphics.FromImage(bmp);
                gra.Clear(Color.White);
                

                //计算缩放后的宽高
                if (sourceImage.Width > targetWidth && sourceImage.Height <= targetHeight)
                {
                    newWidth = targetWidth;
                    // Integer arithmetic is used throughout, so computed sizes are truncated.
                    newHeight = newWidth * sourceImage.Height / sourceImage.Width; //等比缩放
                }
                else if (sourceImage.Width <= targetWidth && sourceImage.Height > targetHeight)
                {
                    newHeight = targetHeight;
                    newWidth = newHeight * sourceImage.Width / sourceImage.Height; //等比缩放
                }
                else if (sourceImage.Width <= targetWidth && sourceImage.Height <= targetHeight)
                {
                    newWidth = sourceImage.Width;
                    newHeight = sourceImage.Height; //保持原尺寸
                }
                else //都超出
                {
                    newWidth = targetWidth;
                    newHeight = newWidth * sourceImage.Height / sourceImage.Width; //等比缩放
                    // When both sides exceed the target, fitting to the width can still leave the
                    // image too tall. Only in that case is it fitted to the height instead.
                    if (newHeight > targetHeight)
                    {
                        newHeight = targetHeight;
                        newWidth = newHeight * sourceImage.Width / sourceImage.Height; //等比缩放
                    }
                }

                //居中绘制
                gra.DrawImage(sourceImage, (targetWidth - newWidth) / 2, (targetHeight - newHeight) / 2, newWidth, newHeight);

                sourceImage.Dispose();

                return bmp;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// PrintPage handler that draws the static strNote at the page origin. If a NoteQRCode URL
        /// is configured, it then downloads that image and draws it 100 units square below the
        /// text.
        /// </summary>
        private static void PrintNotePage(object sende, PrintPageEventArgs Ev)
        {
            Font MyFont = new Font("Verdana", 9);
            Brush MyBrush = new SolidBrush(Color.Black);

            //字符，字体，布现，左X，上Y
            Ev.Graphics.DrawString(strNote, MyFont, MyBrush, 0, 0);
            try
            {
                string webPath = LoadConfig.GetConfig(null, "NoteQRCode", false);
                if (webPath == "")
                    return;


                // The image's vertical position is estimated from the number of "\r"-separated
                // lines at 15 units each. For example, 12 lines give yPos 180, so the image starts
                // at y 190.
                var RowCount = strNote.Split('\r').Length;
                var yPos = RowCount * 15;

                WebRequest webreq = WebRequest.Create(webPath);
                WebResponse webres = webreq.GetResponse();
                using (var stream = webres.GetResponseStream())
                {
                    Image img = Image.FromStream(stream);
                    img = zoomImg(img, 100, 100);
                    // The source rectangle is the top-left 100x100 of the image returned by
                    // zoomImg, which is always exactly 100x100 when it succeeds.
                    Ev.Graphics.DrawImage(img, new Rectangle(50, yPos+10, 100, 100), new Rectangle(0, 0, 100, 100), GraphicsUnit.Pixel);
                }
            }
            catch(Exception)
            { }

        }

        /// <summary>
        /// Prints a receipt of the given height on a page 228 hundredths of an inch (58 mm) wide
        /// with 10-unit margins.
        /// </summary>
        private static void PrintNote(string str, int nHeight)
        {
            // strNote must be set before Print, because the PrintNotePage handler reads this
            // static field instead of receiving the text.
            strNote = str;
            PrintDocument prn = new PrintDocument();
            Margins m = new Margins(10, 10, 10, 10);
            prn.DefaultPageSettings.Margins = m;
            //给图片留空间
            if (LoadConfig.GetConfig(null, "NoteQRCode", false)!="")
            {
                // When a QR image is configured, 100 units are added to the page height to leave
                // room for it below the text.
                nHeight = nHeight + 100;
            }
            //100个单位代表1英寸。
            PaperSize ps = new PaperSize("First custom size", getYc(58), nHeight);
            prn.DefaultPageSettings.PaperSize = ps;
            prn.DocumentName = "ixlezo小票打印";
            prn.PrintPage += new PrintPageEventHandler(PrintNotePage);
            try
            {
                // Printing failures, such as a missing printer, are announced by voice and are not
                // rethrown.
                prn.Print();
            }
            catch (Exception)
            {
                Speaker.Speak("打印出错，请检查打印机连接或联系技术支持", false, true);
            }
        }

    }
}
