/*
 * Handles what follows a member recharge, and the main window's keys and menus. When a recharge
 * dialog succeeds, the caller uses AddBalance to write the new balance and start a background
 * report thread. It then sends either a WeChat template message (LM or plain template, with or
 * without the bonus amount) or an SMS, books any referee commission through DoReferee, and backs
 * up. The keyboard and menu handlers open dialogs and call LoadData again when a dialog reports a
 * change. Window size and plan operators are saved to cyvador.setting. Each action opens its own
 * MySqlHelper in a using block and does not keep it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using MySql.Data.MySqlClient;
using Senparc.Weixin;
using Senparc.Weixin.MP.AdvancedAPIs;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
using System.Collections.Generic;
using Senparc.Weixin.MP.CommonAPIs;
using System.Drawing.Imaging;

namespace CYVADOR
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Prepares a value for a single-quoted MySQL string literal by escaping backslashes and
        /// single quotes; null becomes an empty string. Backslashes must be doubled first,
        /// otherwise the backslash added before each quote would be doubled as well. Example:
        /// O'Brien becomes O\'Brien, and a\b becomes a\\b.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Books referee rewards after a recharge. When the member has a referee operator, a
        /// commission row is inserted into the record table. Separately, a non-empty friend list is
        /// passed to FriendReferee. The two branches are independent, so either, both or neither
        /// may run.
        /// </summary>
        public static void DoReferee(MySqlHelper mysql, Recharge rc)
        {
            string operatorName = rc.getRefereeOperator();
            // An empty operator name means no referring operator, so no commission row is written.
            if (operatorName != "")
            {
                // OperatorRecharge is read as a string and combined with the amount by
                // Utility.MulFloatStr; the result is divided by 100. For example, if the call
                // returns 1000, the commission stored is 10.
                string refem = LoadConfig.GetConfig(mysql, "OperatorRecharge", false);
                float amount = rc.getAmount();
                string am = amount.ToString();
                float inc = Utility.MulFloatStr(refem, am);
                inc = inc / 100;
                // The commission goes into the cut column, with clock and price set to '0' and
                // pay, location, bell and comment left empty. Text fields go through EscapeSql;
                // the float and the time string are concatenated directly.
                string sql = "INSERT INTO `record` (`memID`, `name`, `project`,`clock`,`price`,`pay`,`cut`,`operator`, `time`, `location`,`bell`,`comment`) "
                + "VALUES ('" + EscapeSql(rc.getID()) + "', '" + EscapeSql(rc.getName()) + "', '推荐充值提成', '0', '0', '', '" + inc + "', '" + EscapeSql(operatorName)
                + "', '" + Utility.getTimeString() + "', '','','')";
                mysql.executeSQL(sql);
            }
            // Friend referees are processed even when there is no referee operator.
            List<string> friend = rc.getRefereeFriend();
            if (friend.Count() > 0)
            {
                FriendReferee(mysql, friend, rc.getName());
            }
        }

        /// <summary>
        /// Writes the recharge result to the member row: balance, netrate, validity, type, comment
        /// and last-used time. It also adds the recharged times to the stored times column. Success
        /// is reported only when executeSQL returns exactly 1. Any other result, including 0 when
        /// no row matches memID, speaks a failure message and returns false.
        /// </summary>
        public static bool AddBalance(MySqlHelper mysql, Recharge re)
        {
            float newbalance = re.getNewBalance();
            string netRate = re.getNetRate();
            string validity = re.getValidity();
            // The times column is raised inside SQL (times + value) instead of being overwritten,
            // so earlier remaining times are kept. The balance is written as the already computed
            // new total from the Recharge object.
            string sql = "UPDATE `member` SET `balance` = '" + newbalance + "', `netrate` = '" + EscapeSql(netRate) + "', `validity` = '" + EscapeSql(validity)
                + "',`times` = times + '" + EscapeSql(re.getTimes()) + "',`type` = '" + EscapeSql(re.getMemberType()) + "',`comment` = '"
                + EscapeSql(re.getMemberComment()) + "',`lasttime` = '" + Utility.getTimeString() + "' WHERE `memID` = '" + EscapeSql(re.getID()) + "'";
            if (1 == mysql.executeSQL(sql))
            {
                // Logs the full statement text after a successful update.
                Log.log("充值:" + sql);
                // Reporting runs on a new background thread so the UI does not wait for it. The
                // shared reportlocker is handed in, which lets ReportRecharge coordinate with
                // other report threads.
                ReportRecharge rr = new ReportRecharge(re, reportlocker);
                Thread t = new Thread(new ThreadStart(rr.ThreadProc));
                t.Start();
                return true;
            }
            else Speaker.Speak("充值失败，请检查输入或网络连接，技术支持请联系李经理", false, true);
            return false;
        }

        /// <summary>
        /// Chooses between the two LM WeChat templates by whether a bonus amount was given. The
        /// float is compared as text, so a largess of 0 formats as "0" and selects the template
        /// without bonus. Exceptions raised outside the inner send calls, for example while reading
        /// configuration, are shown in a message box and give false.
        /// </summary>
        public static bool SendWeixinRechargeLM(MySqlHelper mysql, Recharge re)
        {
            float largess = re.getLargess();
            string la = largess.ToString();
            try
            {
                if (la == "0" || la == "")
                {
                    return SendWeixinRechargeWithoutLargessLM(mysql, re);
                }
                else
                {
                    return SendWeixinRechargeWithLargessLM(mysql, re);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("发送微信通知发生异常，请检查网络或联系技术支持。具体原因：" + ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// Entry point for the WeChat recharge notice. A non-empty WeixinTemplateRechargeLM setting
        /// takes priority and routes everything to the LM templates. Otherwise the plain templates
        /// are used, picked by whether largess formats as "0".
        /// </summary>
        public static bool SendWeixinRecharge(MySqlHelper mysql, Recharge re)
        {
            // 优先使用联盟模版
            string lm = LoadConfig.GetConfig(mysql, "WeixinTemplateRechargeLM", false);
            if (lm != "")
            {
                return SendWeixinRechargeLM(mysql, re);
            }

            float largess = re.getLargess();
            string la = largess.ToString();
            try
            {
                if (la == "0" || la == "")
                {
                    return SendWeixinRechargeWithoutLargess(mysql, re);
                }
                else
                {
                    return SendWeixinRechargeWithLargess(mysql, re);
                } 
            }
            catch (Exception ex)
            {
                MessageBox.Show("发送微信通知发生异常，请检查网络或联系技术支持。具体原因：" + ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// Sends the LM template used when no bonus was given. It returns false without sending if
        /// EnableWeixin is off or the member has no openid. Otherwise it fills three fields: time4
        /// (current time, minutes precision), amount2 (recharged amount with the yuan suffix) and
        /// amount3 (new balance, in red).
        /// </summary>
        public static bool SendWeixinRechargeWithoutLargessLM(MySqlHelper mysql, Recharge re)
        {
            bool bAble = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!bAble)
            {
                return false;
            }
            string openid = re.getOpenID();
            if (openid == "")
            {
                return false;
            }
            // The access token is fetched from Utility with the same connection before every send.
            // Nothing here caches or refreshes it.
            string access_token = Utility.getAccessToken(mysql);
            // The template id comes from its own key, which is separate from the
            // WeixinTemplateRechargeLM key that selects the LM path.
            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateRechargeWithOutLargessLM", false);

            TemplateDataRechargeWithoutLargessLM content = new TemplateDataRechargeWithoutLargessLM();
            content.time4 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000");
            content.amount2 = new TemplateDataItem(re.getAmount().ToString() + "元", "#000000");

            float newbalance = re.getNewBalance();
            string newbalancestring = newbalance.ToString() + "元";
            content.amount3 = new TemplateDataItem(newbalancestring, "#ff0000");

            // An empty miniProgram argument sends a plain template message without a mini-program
            // link.
            string miniProgram = "";
            SendTemplateMessageResult sendResult = null;
            try
            {
                // Network or API exceptions are caught here and shown in a message box, and the
                // method returns false. They do not reach the try block in SendWeixinRechargeLM.
                sendResult = TemplateApi.SendTemplateMessage(access_token, openid, templateId, miniProgram, content);
            }
            catch (Exception ex)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + ex.ToString());
                return false;
            }

            // A non-null result with any errcode other than success is spoken as an error and
            // gives false. A null result passes this check, so the method returns true.
            if (sendResult != null && sendResult.errcode != ReturnCode.请求成功)
            {
                Speaker.SpeakError("发送微信通知失败(错误代码:" + sendResult.errcode + ")，请联系技术支持");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the LM template for a recharge that includes a bonus. The gates and sending steps
        /// match the variant without bonus. It additionally fills amount17 with the largess value,
        /// and its template id is read from the same WeixinTemplateRechargeLM key that makes
        /// SendWeixinRecharge choose the LM path.
        /// </summary>
        public static bool SendWeixinRechargeWithLargessLM(MySqlHelper mysql, Recharge re)
        {
            bool bAble = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!bAble)
            {
                return false;
            }
            string openid = re.getOpenID();
            if (openid == "")
            {
                return false;
            }
            string access_token = Utility.getAccessToken(mysql);
            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateRechargeLM", false);

            TemplateDataRechargeLM content = new TemplateDataRechargeLM();
            content.time4 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000");
            content.amount2 = new TemplateDataItem(re.getAmount().ToString() + "元", "#000000");
            content.amount17 = new TemplateDataItem(re.getLargess().ToString() + "元", "#000000");

            float newbalance = re.getNewBalance();
            string newbalancestring = newbalance.ToString() + "元";
            content.amount3 = new TemplateDataItem(newbalancestring, "#ff0000");

            string miniProgram = "";
            SendTemplateMessageResult sendResult = null;
            try
            {
                sendResult = TemplateApi.SendTemplateMessage(access_token, openid, templateId, miniProgram, content);
            }
            catch (Exception ex)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + ex.ToString());
                return false;
            }

            if (sendResult != null && sendResult.errcode != ReturnCode.请求成功)
            {
                Speaker.SpeakError("发送微信通知失败(错误代码:" + sendResult.errcode + ")，请联系技术支持");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the plain template used when no bonus was given. Besides time and amount, it
        /// builds a header from the title setting plus the Location setting. It also builds a
        /// remark from the recharge comment, a newline and the SMSComment setting.
        /// </summary>
        public static bool SendWeixinRechargeWithoutLargess(MySqlHelper mysql, Recharge re)
        {
            bool bAble = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!bAble)
            {
                return false;
            }
            string openid = re.getOpenID();
            if (openid == "")
            {
                return false;
            }
            string access_token = Utility.getAccessToken(mysql);
            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateRechargeWithoutLargess", false);

            TemplateDataRechargeWithoutLargess content = new TemplateDataRechargeWithoutLargess();
            content.first = new TemplateDataItem("恭喜您在" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") + "充值成功！", "#000000");
            content.keyword1 = new TemplateDataItem(Utility.GetChineseTimeString(), "#000000");
            content.keyword2 = new TemplateDataItem(re.getAmount().ToString() + "元", "#000000");
            
            float newbalance = re.getNewBalance();
            string newbalancestring = newbalance.ToString() + "元";
            // The validity text is added to the balance line only when the Validity setting is on
            // and this recharge carries a validity.
            if (LoadConfig.GetConfigBool(mysql, "Validity", false) && re.hasValidity())
            {
                newbalancestring = newbalancestring + ",  有效期: " + re.getValidityString();
            }
            content.keyword3 = new TemplateDataItem(newbalancestring, "#ff0000");
            // The recharge comment and the shared SMSComment text go on separate lines of the
            // remark.
            content.remark = new TemplateDataItem(re.getComment() + "\n" + LoadConfig.GetConfig(mysql, "SMSComment", false), "#000000");

            string miniProgram = "";
            SendTemplateMessageResult sendResult = null;
            try 
            {
                sendResult = TemplateApi.SendTemplateMessage(access_token, openid, templateId, miniProgram, content);
            }
            catch (Exception ex)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + ex.ToString());
                return false;
            }

            if (sendResult != null && sendResult.errcode != ReturnCode.请求成功)
            { 
                Speaker.SpeakError("发送微信通知失败(错误代码:" + sendResult.errcode + ")，请联系技术支持");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the plain template for a recharge with a bonus. Its fields are shifted compared
        /// with the variant without bonus: keyword3 holds the largess and keyword4 holds the new
        /// balance, with optional validity.
        /// </summary>
        public static bool SendWeixinRechargeWithLargess(MySqlHelper mysql, Recharge re)
        {
            bool bAble = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!bAble)
            {
                return false;
            }
            string openid = re.getOpenID();
            if (openid == "")
            {
                return false;
            }
            string access_token = Utility.getAccessToken(mysql);
            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateRecharge", false);

            TemplateDataRecharge content = new TemplateDataRecharge();
            content.first = new TemplateDataItem("恭喜您在" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") + "充值成功！", "#000000");
            content.keyword1 = new TemplateDataItem(Utility.GetChineseTimeString(), "#000000");
            content.keyword2 = new TemplateDataItem(re.getAmount().ToString() + "元", "#000000");
            content.keyword3 = new TemplateDataItem(re.getLargess().ToString() + "元", "#000000");

            float newbalance = re.getNewBalance();
            string newbalancestring = newbalance.ToString() + "元";
            if (LoadConfig.GetConfigBool(mysql, "Validity", false) && re.hasValidity())
            {
                newbalancestring = newbalancestring + ",  有效期: " + re.getValidityString();
            }
            content.keyword4 = new TemplateDataItem(newbalancestring, "#ff0000");
            content.remark = new TemplateDataItem(re.getComment() + "\n" + LoadConfig.GetConfig(mysql, "SMSComment", false), "#000000");

            string miniProgram = "";
            SendTemplateMessageResult sendResult = null;
            try
            {
                sendResult = TemplateApi.SendTemplateMessage(access_token, openid, templateId, miniProgram, content);
            }
            catch (Exception ex)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + ex.ToString());
                return false;
            }

            if (sendResult != null && sendResult.errcode != ReturnCode.请求成功)
            {
                Speaker.SpeakError("发送微信通知失败(错误代码:" + sendResult.errcode + ")，请联系技术支持");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the recharge SMS only when the SendSMS setting is true. With SMSServer set to YTX
        /// it uses a provider template with positional parameters and returns early. Every other
        /// server value builds the text from placeholder keys and sends it through SendSMS.Send.
        /// </summary>
        public static void SendSMSRecharge(MySqlHelper mysql, Recharge re)
        {
            if (LoadConfig.GetConfigBool(mysql, "SendSMS", false))
            {
                string comment = LoadConfig.GetConfig(mysql, "SMSComment", false);
                
                if (LoadConfig.GetConfig(mysql, "SMSServer", false) == "YTX")
                {
                    // The position of each entry must match the SMSTemplateRE template: name, a
                    // fixed "today" word, shop title, added balance, new balance, then the SMS
                    // comment.
                    string[] param = { re.getName(), "今日", LoadConfig.GetConfig(mysql, "title", false), re.getAddBalance().ToString(),
                        re.getNewBalance().ToString(), comment };
                    SendTemplateSMS(mysql, re.getTel(), LoadConfig.GetConfig(mysql, "SMSTemplateRE", false), param);
                    
                    int length = LoadConfig.GetConfigInt(mysql, "SMSTemplateRELength", false);
                    int theSMSLength = GetInfoLength(param);

                    return;
                }

                // Each key such as #姓名# is a placeholder that Utility.BuildTemplateSMS resolves in
                // the SMSRechargeTemplate setting. The values are the name, card id, amount,
                // bonus, new balance, times, current time, SMS comment and validity text.
                Dictionary<string, string> dictParam = new Dictionary<string, string>();
                dictParam["#姓名#"] = re.getName();
                dictParam["#卡号#"] = re.getID();
                dictParam["#充值金额#"] = re.getAmount().ToString();
                dictParam["#赠送金额#"] = re.getLargess().ToString();
                dictParam["#余额#"] = re.getNewBalance().ToString();
                dictParam["#次数#"] = re.getTimes();
                dictParam["#时间#"] = Utility.getTimeString();
                dictParam["#备注#"] = comment;
                dictParam["#有效期#"] = re.getValidityString();
                string sms = Utility.BuildTemplateSMS(mysql, "SMSRechargeTemplate", dictParam);
                SendSMS.Send(mysql, re.getTel(), sms, false);
            }
        }

        private void btnCount_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Routes function keys and Ctrl shortcuts on the main form to their dialogs or button
        /// handlers. Keys without a case, and Ctrl letter keys pressed without Ctrl, fall through
        /// with no action.
        /// </summary>
        private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    {
                        // Selection and scroll position are saved before the reload so the user
                        // stays in the same spot in the member list.
                        int a = lbMember.SelectedIndex;
                        int b = lbMember.TopIndex;
                        
                        using (MySqlHelper mysql = new MySqlHelper())
                        {
                            // F1 refreshes the WeChat user list before reloading member data with
                            // the same connection.
                            UpdateWeixinUserList();
                            LoadData(mysql, true);
                        }
                        
                        lbMember.Focus();
                        if (lbMember.Items.Count > 0)
                        {
                            // After a reload the list may be shorter than before, so restoring the
                            // old index can throw. That exception is swallowed and the default
                            // selection remains. The search text is cleared only when the restore
                            // succeeds.
                            try
                            {
                                lbMember.SelectedIndex = a;
                                lbMember.TopIndex = b;
                                strFindPinyin = "";
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    break;
                case Keys.F4:
                    // F4 clears the search text and jumps to the first member. An empty list makes
                    // setting index 0 throw, which is ignored.
                    strFindPinyin = "";
                    try
                    {
                        lbMember.SelectedIndex = 0;
                        lbMember.TopIndex = 0;
                    }
                    catch (Exception)
                    {

                    }
                    break;
                case Keys.F7:
                    btnAddMember_Click(this, EventArgs.Empty);
                    break;
                case Keys.F8:
                    btnRecharge_Click(this, EventArgs.Empty);
                    break;
                case Keys.F5:
                    btnSwingCard_Click(this, EventArgs.Empty);
                    break;
                case Keys.F6:
                    btnCash_Click(this, EventArgs.Empty);
                    break;
                case Keys.F9:
                    btnFind_Click(this, EventArgs.Empty);
                    break;
                case Keys.F10:
                    {
                        // Ctrl+F10 runs the manual backup; with Ctrl or Shift, F10 is left unhandled
                        // so other handlers can use it. Only a bare F10 opens accounts.
                        if (e.Control || e.Shift) // Ctrl+F10 = 手动备份，Shift+F10看似是从context菜单键而来
                        {
                            if (e.Control)
                            {
                                btnBackup_Click(this, EventArgs.Empty);
                            }
                            e.Handled = false;
                            break;
                        }
                        // A bare F10 opens the Account dialog on its own connection.
                        using (MySqlHelper mysql = new MySqlHelper())
                        {
                            Account at = new Account(mysql);
                            at.ShowDialog();
                        }
                    }
                    break;
                case Keys.F12:
                    this.QuickSW(e.Control);
                    break;
                case Keys.F2:
                    {
                        // F2 does nothing in the touch plan layout, where the plan panel is
                        // already shown on the main form.
                        if (bPlanTouchForm)
                        {
                            break;
                        }
                        if (Settings.isLocalDB())
                        {
                            Utility.ShowInfo("本地版不支持排钟系统。\n\n如果您需要排钟系统，请联系技术支持手机或微信:100-000-00000，升级购买网络版。");
                            break;
                        }
                        if (!LoadConfig.GetConfigBool(null, "EnablePlan", false))
                        {
                            MessageBox.Show("您尚未启用排钟系统，请从设置-系统功能设置中启用排钟系统");
                            break;
                        }
                        // The Plan dialog is created once and reused on later F2 presses, so its
                        // state carries over. SavePlan also reads this instance.
                        if (plan == null)
                        {
                            plan = new Plan();
                        }
                        // The plan list is refreshed and the update flag reset before showing, so
                        // getUpdate reports only changes made during this session. Members are
                        // reloaded only when it is true.
                        plan.RefreshPlanList(true);
                        plan.ResetUpdate();
                        plan.ShowDialog();
                        if (plan.getUpdate())
                        {
                            using (MySqlHelper mysql = new MySqlHelper())
                            {
                                LoadData(mysql, true);
                            }
                        }
                    }
                    break;
                case Keys.F3:
                    {
                        if (Settings.isLocalDB())
                        {
                            Utility.ShowInfo("本地版不支持预约系统。\n\n如果您需要预约系统，请联系技术支持手机或微信:100-000-00000，升级购买网络版。");
                            break;
                        }
                        AppointmentSys aps = new AppointmentSys();
                        aps.ShowDialog();
                        if (strTitle != "")
                        {
                            // The title is restored through BeginInvoke, so the change is posted
                            // to the message loop and applied after this handler returns.
                            this.BeginInvoke(new System.Action(delegate()
                            {
                                Text = strTitle;
                            }));
                        }
                    }
                    break;
                case Keys.H:
                    if (e.Control)
                    {
                        // Ctrl+H toggles the member list only when lg.ShowMemberList() allows it.
                        // The new visibility is saved to cyvador.setting at once.
                        if (!lg.ShowMemberList())
                        {
                            break;
                        }
                        lbMember.Visible = ! lbMember.Visible;
                        Settings.setSettingBool("DisplayMemberList", lbMember.Visible);
                        Settings.Save("cyvador.setting");
                    }
                    break;
                case Keys.F:
                    if (e.Control)
                    {
                        // The find dialog searches the displayed member table. A returned index of
                        // 0 or more is used directly as the list index, because list items follow
                        // the table's row order.
                        FindMemberList fl = new FindMemberList(dtDisplayMember);
                        fl.ShowDialog();
                        if (fl.getIndex() >= 0)
                        {
                            lbMember.SelectedIndex = fl.getIndex();
                        }
                    }
                    break;
                case Keys.S:
                    if (e.Control)
                    {
                        // Ctrl+S opens birthday notices over the displayed members only when the
                        // BirthdayNotice setting is enabled; otherwise it shows where to turn it
                        // on.
                        if (LoadConfig.GetConfigBool(null, "BirthdayNotice", false))
                        {
                            using (MySqlHelper mysql = new MySqlHelper())
                            {
                                BirthDayNotice bn = new BirthDayNotice(mysql, dtDisplayMember, true);
                                bn.ShowDialog();
                                break;
                            }
                        }
                        else
                        {
                            Utility.ShowInfo("您尚未开启会员生日提醒功能，请从“设置->促销工具->会员生日营销”开启此功能。");
                        }
                    }
                    break;
                case Keys.Z:
                    if (e.Control)
                    {
                        // Ctrl+Z needs the WeChat setting before it opens the message list.
                        // Afterwards it restores the window title the same way as F3.
                        if (!LoadConfig.GetConfigBool(null, "WeChat", false))
                        {
                            MessageBox.Show("您尚未启用微信交互功能，无法查看微信交互消息。\n\n请先从设置->系统功能设置中启用微信交互功能。");
                            break;
                        }
                        WeChatList wcl = new WeChatList();
                        wcl.ShowDialog();
                        if (strTitle != "")
                        {
                            this.BeginInvoke(new System.Action(delegate()
                            {
                                Text = strTitle;
                            }));
                        }
                    }
                    break;
                case Keys.X:
                    if (e.Control)
                    {
                        using (MySqlHelper mysql = new MySqlHelper())
                        {
                            // Ctrl+X opens the shift change dialog with the current login object.
                            ChangeShift cs = new ChangeShift(lg, mysql);
                            cs.ShowDialog();
                        }
                    }
                    break;
                case Keys.Escape:
                    // Escape closes the form, which runs Form1_FormClosing with its backup and
                    // exit confirmation.
                    Close();
                    break;
                default: 
                    break;
            }
        }

        /// <summary>
        /// Opens the quick-charge dialog. bControl tells it whether Ctrl was held with F12, and
        /// admin mode is granted when lg.Enable allows the quick-charge setting permission. Member
        /// data is reloaded only when the dialog returns OK.
        /// </summary>
        private void QuickSW(bool bControl)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                QuickSW q = new QuickSW();
                q.SetControl(bControl);
                q.SetAdmin(lg.Enable("设置快捷收费"));
                if (DialogResult.OK == q.ShowDialog())
                {
                    LoadData(mysql, true);
                }                
            }
        }

        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // A closed connection leads to an offer to restart the application. Declining
                // returns without opening the settings dialog.
                if (!mysql.isOpen())
                {
                    Speaker.PlayFailed();
                    if (MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示",  
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }
                SettingDlg s = new SettingDlg(mysql, lg);
                s.ShowDialog();
                // After a settings change, members are reloaded and the window title is re-read
                // from the title setting.
                if (s.isUpdateData())
                {
                    LoadData(mysql, true);
                    Text = LoadConfig.GetConfig(mysql, "title", false);
                }
            }
        }

        private void btnBackup_Click(object sender, System.EventArgs e)
        {
            BackupDB();
            Speaker.PlayBackup();
        }

        /// <summary>
        /// With bExitAsk off, the form closes without a backup or a prompt. Otherwise the backup
        /// and the saved window size happen before the confirmation, so they also run when the user
        /// cancels. Setting e.Cancel keeps the window open.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!bExitAsk)
            {
                return;
            }
            BackupDB("退出系统");
            SaveFormSize();
            if (MessageBox.Show("您真的要退出刷卡系统吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                return;
            }
            else e.Cancel = true;
        }

        /// <summary>
        /// Does nothing until the Plan dialog has been created. It then saves the plan's operator
        /// string to cyvador.setting.
        /// </summary>
        private void SavePlan()
        {
            if (plan == null)
            {
                return;
            }
            Settings.setSettingString("OperatorPlan", plan.getOperators());
            Settings.Save("cyvador.setting");
        }

        /// <summary>
        /// Stores the window size and position for the next start. Heights and widths of 100 or
        /// less, and positions that are not positive, are skipped. This keeps a minimized window,
        /// which Windows reports with a tiny size and a negative location, from replacing the saved
        /// values.
        /// </summary>
        private void SaveFormSize()
        {
            int height = this.Height;
            if (height > 100)
            {
                Settings.setSettingInt("FormHeight", height);
            }
            int width = this.Width;
            if (width > 100)
            {
                Settings.setSettingInt("FormWidth", width);
            }

            Point p = this.Location;
            if (p.X > 0)
            {
                Settings.setSettingInt("FormStartPositionX", p.X);
            }
            if (p.Y > 0)
            {
                Settings.setSettingInt("FormStartPositionY", p.Y);
            }

            Settings.Save("cyvador.setting");
        }

        /// <summary>
        /// Minimizing shows the tray icon so the window can be restored from it. In the touch plan
        /// layout, the panels are re-laid out on every size change.
        /// </summary>
        private void Form1_SizeChanged(object sender, System.EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                niIcon.Visible = true;
            }
            if (bPlanTouchForm)
            {
                ResizePlan();
            }
        }

        /// <summary>
        /// Gives the member list one third of the form width and the plan panel twice that, placed
        /// to the right of the list with the same top and height. For example, a width of 1000
        /// gives 333 and 666; integer division leaves the remainder unused.
        /// </summary>
        private void ResizePlan()
        {
            int a = this.Width / 3;
            lbMember.Width = a;
            plPlan.Width = a * 2;
            plPlan.Height = lbMember.Height;
            plPlan.Left = lbMember.Right;
            plPlan.Top = lbMember.Top;
        }

        /// <summary>
        /// Restores the window from the tray only while it is minimized, and hides the tray icon
        /// again.
        /// </summary>
        private void niIcon_Click(object sender, System.EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = true;
                WindowState = FormWindowState.Normal;
                niIcon.Visible = false;
            }
        }

        private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Builds a string by mapping each character separately through getSpell and joining the
        /// results in order. An empty string gives an empty result; a null argument throws when
        /// Length is read. Example: "ab1" comes back as "ab1", because characters encoded in one
        /// byte are returned unchanged.
        /// </summary>
        public static string GetChineseSpell(string strText)
        {
            int Len = strText.Length;
            string myStr = "";
            for (int i = 0; i < Len; i++)
            {
                myStr += getSpell(strText.Substring(i, 1));
            }
            return myStr;
        }

        public static string getSpell(string cnChar)
        {
            // The character is encoded with whatever encoding Encoding.Default returns, so the
            // result depends on that encoding.
            byte[] arrCN = Encoding.Default.GetBytes(cnChar);//长度小于2的，直接返回原字母
            if (arrCN.Length > 1)
            {
                int area = (short)arrCN[0];
                int pos = (short)arrCN[1];
                // The first two bytes are combined into one number, first byte high and second
                // byte low, each in the range 0 to 255.
                int code = (area << 8) + pos;
                int[] areacode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481 };
                // The number is matched against consecutive table ranges; index i gives letter 65
                // + i, so i = 0 gives A. The last range ends at the fixed 55290. Where
                // neighbouring entries are equal, that range is empty and its letter is never
                // returned.
                for (int i = 0; i < 26; i++)
                {
                    int max = 55290;
                    if (i != 25) max = areacode[i + 1];
                    if (areacode[i] <= code && code < max)
                    {
                        byte[] result = new byte[1];
                        result[0] = (byte)(65 + i);
                        return Encoding.Default.GetString(result);
                    }
                }
                // Multi-byte characters outside every range map to an asterisk.
                return "*";
            }
            else
            {
                return cnChar;
            }
        }

        /// <summary>
        /// Returns the displayed table row at the list's selected index, or null when nothing is
        /// selected. This relies on lbMember items being in the same order as dtDisplayMember rows.
        /// </summary>
        private DataRow getSelectedRow()
        {
            int index = lbMember.SelectedIndex;
            if (index == -1)
            {
                return null;
            }
            DataRow dr = dtDisplayMember.Rows[index];
            return dr;
        }

        /// <summary>
        /// Same index mapping as getSelectedRow, but returns only the memID text, or an empty
        /// string when nothing is selected.
        /// </summary>
        private string getSelectedMember()
        {
            int index = lbMember.SelectedIndex;
            if (index == -1)
            {
                return "";
            }
            string sMemID = dtDisplayMember.Rows[index]["memID"].ToString();
            return sMemID;
        }

        /// <summary>
        /// Runs a card swipe for the selected member from the context menu. When the plan system is
        /// enabled, the user must confirm with Yes before continuing. A swipe dialog that ends with
        /// Abort leads into a recharge, after which a fresh swipe dialog is opened for the same
        /// card id.
        /// </summary>
        private void 刷卡ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (LoadConfig.GetConfigBool(null, "EnablePlan", false))
            {
                Speaker.PlayFailed();
                if (DialogResult.Yes != MessageBox.Show("您已经启用排钟系统，请从排钟系统刷卡买单。如果您仍然需要从主界面刷卡买单，请点击【是】按钮。", "", MessageBoxButtons.YesNo))
                {
                    return;
                }
            }
            using (MySqlHelper mysql = new MySqlHelper())
            {
                string member = lbMember.Text;
                if ("" == member)
                {
                    Utility.ShowError("请先选中需要操作的会员");
                    return;
                }
                if (!mysql.isOpen())
                {
                    Speaker.PlayFailed();
                    if (MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }
                SwingCard sc = new SwingCard(mysql, getMemberTable(mysql), LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql), GetMemberType(mysql), false);
                // The SwingCard constructor can dispose the form, and then there is nothing to
                // run.
                if (sc.IsDisposed)
                {
                    return;
                }
                sc.EnableKeywordTB(false);
                sc.setMember(getSelectedRow());
                // The leave handler is called directly so the member is resolved as if focus had
                // left the keyword box, which the user cannot edit here.
                sc.tbKeyword_Leave(null, null);
                bool bExecuted = false;
                // The SwingCard helper runs only when the form reports it is ready. Its result
                // decides whether an OK close triggers a reload.
                if (sc.getReady())
                {
                    bExecuted = SwingCard(mysql, sc);
                }
                
                if (sc.DialogResult == DialogResult.Abort)
                {
                    string id = sc.getID();
                    Recharge re = new Recharge(mysql, getMemberTable(mysql), true);
                    re.SetKeyword(id);
                    re.ShowDialog();
                    // AddBalance runs only after an OK recharge dialog, and everything after it
                    // depends on the database update succeeding.
                    if (DialogResult.OK == re.DialogResult && AddBalance(mysql, re))
                    {
                        // 立即刷新列表
                        LoadData(mysql, true);
                        // Members with an openid get only the WeChat notice and no SMS, even if
                        // the WeChat send fails.
                        if (re.getOpenID() != "")
                        {
                            SendWeixinRecharge(mysql, re);
                        }
                        else
                        {
                            SendSMSRecharge(mysql, re);
                        }
                        // 充值单
                        PrintRechargeNote(mysql, re);
                        // The recharge record is written after the balance update and the notices.
                        // The balance from getBalance, the amount, times, bonus and payment are
                        // all passed as text.
                        AddRecharge(mysql, re.getID(), re.getName(), re.getBalance().ToString(), re.getAmount().ToString()
                            , re.getTimes(), re.getLargess().ToString(), re.getPayment(), "");

                        Speaker.PlayRecharge();
                        DoReferee(mysql, re);
                        ActionBackup(mysql, "充值操作：" + re.getName());

                        // 启动刷卡窗口
                        sc = new SwingCard(mysql, getMemberTable(mysql), LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql), GetMemberType(mysql), false);
                        // The first call gives the new form a fresh member table with an empty
                        // keyword. The second sets the card id without a table.
                        sc.SetKeyword("", getMemberTable(mysql));
                        sc.SetKeyword(id, null);
                        sc.EnableKeywordTB(false);

                        // When the PrePassword setting is on, password checking is turned off for
                        // this second swipe, and turned on otherwise.
                        if (LoadConfig.GetConfigBool(mysql, "PrePassword", false))
                        {
                            sc.setCheckPD(false);
                        }
                        else sc.setCheckPD(true);

                        if (SwingCard(mysql, sc))
                        {
                            LoadData(mysql, true);
                        }
                    }// else充值出错
                }
                else if (DialogResult.None == sc.DialogResult)
                {
                    if (SwingCard(mysql, sc))
                    {
                        LoadData(mysql, true);
                    }
                }
                else if (DialogResult.OK == sc.DialogResult)
                {
                    if (bExecuted)
                    {
                        LoadData(mysql, true);
                    }
                }
            }
        }
        
        /// <summary>
        /// Opens the modify dialog for the selected member, with the keyword box locked to that
        /// member's memID. The row is taken from dtDisplayMember by the list index, so list and
        /// table order must match. Members are reloaded only when the dialog reports an update.
        /// </summary>
        private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                string member = lbMember.Text;
                if ("" == member)
                {
                    Speaker.Speak("请先选中需要操作的会员", false, true);
                    return;
                }
                if (!mysql.isOpen())
                {
                    Speaker.PlayFailed();
                    if (MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }
                int index = lbMember.SelectedIndex;
                ModifyMember mod = new ModifyMember(mysql, lg);
                DataRow dr = dtDisplayMember.Rows[index];
                mod.SetKeyWord(dr["memID"].ToString());
                mod.EnableKeywordTB(false);
                mod.FocusModify();
                mod.ShowDialog();
                if (mod.UpdateData())
                {
                    LoadData(mysql, true);
                }
            }
        }

        private void Form1_Activated(object sender, System.EventArgs e)
        {
            // bActived records that the form has been activated at least once; nothing here resets
            // it.
            bActived = true;
        }

        private void Form1_Leave(object sender, EventArgs e)
        {
            // Releases the system hot key registered on this window's handle under id 100 when the
            // form loses focus.
            HotKey.UnregisterHotKey(this.Handle, 100);
        }
    }
}
