/*
 * Handles the main form's checkout, cash, recharge and record-search buttons, and sends the WeChat
 * and SMS notices that follow a card checkout. Each button handler opens its own MySqlHelper,
 * offers a restart if the connection is down, then runs a modal dialog (SwingCard, Recharge or
 * FindRecord). After that dialog it saves records, reloads the grid, notifies the member, prints
 * and backs up. The notification helpers read their switches, template IDs and text fragments from
 * LoadConfig on every call, so configuration changes take effect on the next checkout without a
 * restart. CheckValidity builds the expiry text shared by both SMS paths. SpeakResult uses the
 * shared static reportlocker so that background voice announcements run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Cache;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
using Senparc.Weixin.MP.AdvancedAPIs;
using Senparc.Weixin.Exceptions;
using System.Web.Script.Serialization;

namespace CYVADOR
{
    public partial class Form1 : Form
    {
        //刷卡微信通知
        private static bool SendWeixinSwingcard(MySqlHelper mysql, SwingCard sc)
        {
            // Returns true only when a template send reports errcode 0. Every other path returns
            // false: WeChat disabled, no OpenID, two failed sends, or an exception. The
            // EnableWeixin switch defaults to false when it is not configured.
            if (!LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
            {
                return false;
            }
            
            // An empty OpenID means there is no WeChat recipient, so the method returns before
            // fetching an access token.
            string strOpenID = sc.getOpenID();
            if (strOpenID == "")
            {
                return false;
            }

            string strAccessToken = Utility.getAccessToken(mysql);


            // The remark text starts with the record comment. The low-balance reminder and then
            // the SMSComment footer are appended to it, each on a new line after "\n". The SMS
            // path appends them in the opposite order.
            string end = sc.getRecordComment();

            #region 特别提醒
            bool bAutoReminderSMS = LoadConfig.GetConfigBool(mysql, "AutoReminderSMS");
            if (bAutoReminderSMS)
            {
                string strAutoReminderBalance = LoadConfig.GetConfig(mysql, "AutoReminderBalance");
                if (strAutoReminderBalance != "")
                {
                    float fAutoReminderBalance = 0;
                    try
                    {
                        // TryParse sets the value to 0 when the text cannot be read. In that case
                        // the reminder only fires for a negative balance. The catch is reached
                        // only if the parse call itself throws.
                        float.TryParse(strAutoReminderBalance, out fAutoReminderBalance);
                    }
                    catch
                    {
                        fAutoReminderBalance = 0;
                    }

                    // Example: with AutoReminderBalance "50" and a new balance of 32.5, the
                    // reminder is added and its "#余额#" placeholder becomes the configured text
                    // "50". A balance of exactly 50 adds nothing, because the comparison is
                    // strictly less-than.
                    if (sc.getNewBalance() < fAutoReminderBalance)
                    {
                        string strAutoReminderComment = LoadConfig.GetConfig(mysql, "AutoReminderComment");
                        strAutoReminderComment = strAutoReminderComment.Replace("#余额#", strAutoReminderBalance);
                        end += "\n" + strAutoReminderComment;
                    }
                }
            }
            #endregion

            #region 结尾短信
            end += "\n" + LoadConfig.GetConfig(mysql, "SMSComment");
            #endregion

            string strTemplateID = "";
            string strPrice = "";
            string strBalance = "";
            bool bTimesCard = sc.isTimesCard();
            // A times card uses its own template and shows counts with the "次" suffix:
            // getTimes(false) goes to keyword4 and getTimes(true) goes to keyword3.
            if (bTimesCard)
            {
                strTemplateID = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardTimes");
                strPrice = sc.getTimes(false) + "次";
                strBalance = sc.getTimes(true) + "次";
            }
            else
            {
                // Example for a money card: new balance 120.5, total price 30, BalanceTimes on and
                // getTimes(false) = "3". This gives keyword4 "120.5元(3次)" and keyword3 "30元".
                strPrice = sc.getNewBalance() + "元";
                if (LoadConfig.GetConfigBool(mysql, "BalanceTimes"))
                {
                    strPrice = strPrice + "(" + sc.getTimes(false) + "次)";
                }
                strBalance = sc.getTotalPrice() + "元";
            }

            //特定模板没有设置，则使用通用模板
            if (strTemplateID == "")
            {
                // Money cards always reach this fallback, because only the times-card branch sets
                // a template ID. A times card with an empty WeixinTemplateSwingcardTimes setting
                // also falls back to the general template.
                strTemplateID = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcard");
            }

            string strUrl = "";
            // The validity text is appended to the red keyword4 value only when both the global
            // Validity switch and the card's own validity are present.
            if (LoadConfig.GetConfigBool(mysql, "Validity") && sc.hasValidity())
            {
                strPrice = strPrice + ",  有效期: " + sc.getValidityString();
            }

            #region 微信模板消息

            // The greeting joins the member name, the configured title and the Location setting.
            // If either of the last two is empty, no separator is added.
            string strBody = "尊敬的" + sc.getName() + "您好，您在" + LoadConfig.GetConfig(mysql, "title") + Settings.getSettingString("Location") + "刷卡消费成功！";
            string strProject = sc.getSales();
            if (strProject != "")
            {
                // Trailing commas are trimmed from the sales list. Example: "A,B," adds "(已使用A,B)"
                // to the keyword3 text.
                strBalance += "(已使用" + strProject.TrimEnd(',') + ")";
            }
            // The fields are time as a Chinese-formatted local timestamp, the project list from
            // getTotalProject(true), keyword3 and keyword4 as built above, and the accumulated
            // remark. Only keyword4 is coloured red.
            TemplateDataSwingCard testData = new TemplateDataSwingCard
            {
                first = new TemplateDataItem(strBody, "#000000"),
                keyword1 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分"), "#000000"),
                keyword2 = new TemplateDataItem(sc.getTotalProject(true), "#000000"),
                keyword3 = new TemplateDataItem(strBalance, "#000000"),
                keyword4 = new TemplateDataItem(strPrice, "#ff0000"),
                remark = new TemplateDataItem(end, "#000000"),
            };

            try
            {
                // A non-zero errcode triggers one immediate resend with the same token and data.
                // The error box appears only if the second attempt also fails, so a member can
                // receive the message on the retry.
                var sendResult = TemplateApi.SendTemplateMessage(strAccessToken, strOpenID, strTemplateID, strUrl, testData);
                if (sendResult.errcode != 0)
                {
                    sendResult = TemplateApi.SendTemplateMessage(strAccessToken, strOpenID, strTemplateID, strUrl, testData);
                    if (sendResult.errcode != 0)
                    {
                        Utility.ShowError("微信消费通知发送失败，请联系技术支持。");
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string aa = ex.ToString();
                // The whole exception text, including any inner exceptions, is searched for
                // "43004". A match shows the notice saying the member has unfollowed the official
                // account. Any other failure shows ex.Message to the operator.
                if (aa.IndexOf("43004") >= 0)
                {
                    Utility.ShowInfo("因会员取消了公众号的关注，导致微信通知消息发送失败。请会员重新关注公众号即可恢复正常。");
                }
                else
                {
                    MessageBox.Show("微信通知发送失败！诊断信息：" + ex.Message + "\n请提供错误代码给技术支持以便更快地解决问题。");
                }
                return false;
            }
            #endregion
        }

        //刷卡微信通知
        public static bool SendWeixinSwingcardLM(MySqlHelper mysql, SwingCard sc)
        {
            // The card-based version of the send uses the LM templates. It fills two keys for each
            // value and has no retry. A non-zero errcode shows an error and returns false.
            // Exceptions are handled as in SendWeixinSwingcard.
            if (!LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
            {
                return false;
            }

            string strOpenID = sc.getOpenID();
            if (strOpenID == "")
            {
                return false;
            }

            string strAccessToken = Utility.getAccessToken(mysql);

            string strTemplateID = "";
            string strTime = "";
            string strBalance = "";
            bool bTimesCard = sc.isTimesCard();
            if (bTimesCard)
            {
                // For times cards the counts are passed without a unit suffix. In this version
                // strTime holds the consumed side (getTimes(false) or the new balance) and
                // strBalance holds the remaining or total side.
                strTemplateID = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardTimesLM");
                strTime = sc.getTimes(false);
                strBalance = sc.getTimes(true);
            }
            else
            {
                strTime = sc.getNewBalance() + "元";
                strBalance = sc.getTotalPrice() + "元";
            }
            
            // When validity applies, the validity template replaces any times-card template. If
            // that validity setting is empty, the general WeixinTemplateSwingcardLM template below
            // is used, not the times-card template.
            if (LoadConfig.GetConfigBool(mysql, "Validity") && sc.hasValidity())
            {
                if (bTimesCard)
                {
                    strTemplateID = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardValidityTimesLM");
                }
                else
                {
                    strTemplateID = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardValidityLM");
                }
            }

            if (strTemplateID == "")
            {
                strTemplateID = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardLM");
            }


            string strUrl = "";

            #region 微信模板消息

            string strBody = "尊敬的" + sc.getName() + "您好，您在" + LoadConfig.GetConfig(mysql, "title") + Settings.getSettingString("Location") + "刷卡消费成功！";

            string strProject = sc.getTotalProject(false);
            // Project text longer than 20 characters is cut to 17 characters plus "...", which
            // gives exactly 20. Example: a 25-character list becomes its first 17 characters
            // followed by "...".
            if (strProject.Length > 20)
            {
                strProject = strProject.Substring(0, 17) + "...";
            }

            string tel = Settings.getSettingString("Tel");
            // A phone setting that Utility.isInt rejects is replaced by eight zeros. This way the
            // phone_number fields always carry a value that isInt accepts.
            if (Utility.isInt(tel)==false)
            {
                tel = "00000000";
            }

            try
            {
                SendTemplateMessageResult sendResult = null;
                // Each value is written under two keys (time1/time3, thing3/thing9, and so on), so
                // whichever of those keys the chosen template declares is populated. time6 carries
                // the validity string even when the template has no validity field.
                if (bTimesCard)//次卡
                {
                    TemplateDataSwingCardTimesLM dataSwingCard = new TemplateDataSwingCardTimesLM
                    {
                        time1 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000"),//消费时间
                        time3 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000"),//消费时间
                        thing3 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3
                        thing9 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3

                        short_thing6 = new TemplateDataItem(strBalance, "#000000"),
                        short_thing7 = new TemplateDataItem(strTime, "#ff0000"),
                        character_string13 = new TemplateDataItem(strBalance, "#000000"),
                        character_string14 = new TemplateDataItem(strTime, "#ff0000"),

                        phone_number9 = new TemplateDataItem(tel, "#ff0000"),//联系方式
                        phone_number10 = new TemplateDataItem(tel, "#ff0000"),
                        time6 = new TemplateDataItem(sc.getValidityString(), "#ff0000"),//有效期
                    };

                    sendResult = TemplateApi.SendTemplateMessage(strAccessToken, strOpenID, strTemplateID, strUrl, dataSwingCard);
                }
                else
                {
                    TemplateDataSwingCardLM dataSwingCard = new TemplateDataSwingCardLM
                    {
                        time1 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000"),//消费时间
                        time3 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000"),//消费时间
                        thing3 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3
                        thing9 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3

                        amount4 = new TemplateDataItem(strBalance, "#000000"),
                        amount1 = new TemplateDataItem(strBalance, "#000000"),
                        amount5 = new TemplateDataItem(strTime, "#ff0000"),
                        amount8 = new TemplateDataItem(strTime, "#ff0000"),

                        phone_number9 = new TemplateDataItem(tel, "#ff0000"),//联系方式
                        phone_number10 = new TemplateDataItem(tel, "#ff0000"),
                        time6 = new TemplateDataItem(sc.getValidityString(), "#ff0000"),//有效期
                    };

                    sendResult = TemplateApi.SendTemplateMessage(strAccessToken, strOpenID, strTemplateID, strUrl, dataSwingCard);
                }
                   

                // sendResult is assigned in both branches before this check, so it is non-null
                // here unless SendTemplateMessage itself returned null.
                if (sendResult.errcode != 0)
                {
                    Utility.ShowError("微信消费通知发送失败，请联系技术支持。");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                string aa = ex.ToString();
                if (aa.IndexOf("43004") >= 0)
                {
                    Utility.ShowInfo("因会员取消了公众号的关注，导致微信通知消息发送失败。请会员重新关注公众号即可恢复正常。");
                }
                else
                {
                    MessageBox.Show("微信通知发送失败！诊断信息：" + ex.Message + "\n请提供错误代码给技术支持以便更快地解决问题。");
                }
                return false;
            }
            #endregion
        }

        public static bool SendWeixinSwingcardLM(MySqlHelper mysql, string strOpenID, string strTime, string strProject, string strPrice, string strBalance)
        {
            // This overload takes caller-supplied strings instead of a SwingCard. It always uses
            // the general WeixinTemplateSwingcardLM template and fills only the money-card data.
            if (!LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
            {
                return false;
            }

            string strOpenID2 = strOpenID;
            if (strOpenID2 == "")
            {
                return false;
            }

            string strAccessToken = Utility.getAccessToken(mysql);

            // The "元" suffix is added here, so callers pass bare numbers. Example: "30" becomes
            // "30元".
            strPrice = strPrice + "元";
            strBalance = strBalance + "元";

            string strTemplateID = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardLM");

            
            string strUrl = "";

            #region 微信模板消息
            // This uses the same 20-character limit as the card-based overload: 17 characters plus
            // "...".
            if (strProject.Length > 20)
            {
                strProject = strProject.Substring(0, 17) + "...";
            }

            string tel = Settings.getSettingString("Tel");
            if (Utility.isInt(tel) == false)
            {
                tel = "00000000";
            }


            try
            {
                SendTemplateMessageResult sendResult = null;
                
                bool bTimesCard = false;
                if (bTimesCard)//次卡
                {
                    TemplateDataSwingCardTimesLM dataSwingCard = new TemplateDataSwingCardTimesLM
                    {
                        time1 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000"),//消费时间
                        time3 = new TemplateDataItem(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000"),//消费时间
                        thing3 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3
                        thing9 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3

                        short_thing6 = new TemplateDataItem(strPrice, "#000000"),//次卡剩余次数
                        short_thing7 = new TemplateDataItem(strBalance, "#ff0000"),//此次消费次数
                        character_string13 = new TemplateDataItem(strPrice, "#000000"),
                        character_string14 = new TemplateDataItem(strBalance, "#ff0000"),

                        phone_number9 = new TemplateDataItem(tel, "#ff0000"),//联系方式
                        phone_number10 = new TemplateDataItem(tel, "#ff0000"),
                    };


                    sendResult = TemplateApi.SendTemplateMessage(strAccessToken, strOpenID2, strTemplateID, strUrl, dataSwingCard);
                }
                else
                {
                    // Unlike the card-based overload, time1/time3 take the caller's strTime as
                    // given instead of the current clock. strPrice fills amount4/amount1 and
                    // strBalance fills amount5/amount8.
                    TemplateDataSwingCardLM dataSwingCard = new TemplateDataSwingCardLM
                    {
                        time1 = new TemplateDataItem(strTime, "#000000"),//消费时间
                        time3 = new TemplateDataItem(strTime, "#000000"),//消费时间
                        thing3 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3
                        thing9 = new TemplateDataItem(strProject, "#000000"),//消费项目1,2,3

                        amount4 = new TemplateDataItem(strPrice, "#000000"),//剩余金额
                        amount1 = new TemplateDataItem(strPrice, "#000000"),//消费金额
                        amount5 = new TemplateDataItem(strBalance, "#ff0000"),//此次消费金额
                        amount8 = new TemplateDataItem(strBalance, "#ff0000"),//此次消费金额

                        phone_number9 = new TemplateDataItem(tel, "#ff0000"),//联系方式
                        phone_number10 = new TemplateDataItem(tel, "#ff0000"),
                    };

                    sendResult = TemplateApi.SendTemplateMessage(strAccessToken, strOpenID2, strTemplateID, strUrl, dataSwingCard);
                }


                // There is no resend here. A single non-zero errcode shows the error box and
                // returns false.
                if (sendResult.errcode != 0)
                {
                    Utility.ShowError("微信消费通知发送失败，请联系技术支持。");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                string aa = ex.ToString();
                if (aa.IndexOf("43004") >= 0)
                {
                    Utility.ShowInfo("因会员取消了公众号的关注，导致微信通知消息发送失败。请会员重新关注公众号即可恢复正常。");
                }
                else
                {
                    MessageBox.Show("微信通知发送失败！诊断信息：" + ex.Message + "\n请提供错误代码给技术支持以便更快地解决问题。");
                }
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 消费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSwingCard_Click(object sender, EventArgs e)
        {
            // The EnablePlan check passes null for the connection because it runs before the
            // handler opens its own MySqlHelper. Answering anything but Yes stops the checkout.
            if (LoadConfig.GetConfigBool(null, "EnablePlan"))
            {
                Speaker.PlayFailed();
                if (System.Windows.Forms.DialogResult.Yes != MessageBox.Show("您已经启用排钟系统，请从排钟系统刷卡买单。如果您仍然需要从主界面刷卡买单，请点击【是】按钮。", "", MessageBoxButtons.YesNo))
                {
                    return;
                }
            }
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // When the connection is down, No ends the handler. Yes calls Application.Restart,
                // which starts the shutdown.
                if (!mysql.isOpen())
                {
                    Speaker.PlayFailed();
                    if (DialogResult.Yes == MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }

                // The final false argument distinguishes this card checkout from the cash flow,
                // which passes true. The member table, projects, operators and member types are
                // loaded fresh on each click.
                SwingCard swingsCard = new SwingCard(mysql,
                     getMemberTable(mysql),
                     LoadConfig.LoadProject(mysql),
                     LoadConfig.LoadOperator(mysql,false),
                     GetMemberType(mysql), false);

                // On success, the WeChat user list is refreshed only if the dialog reports a
                // WeChat binding change, and then the grid is reloaded.
                if (SwingCard(mysql, swingsCard))
                {
                    if (swingsCard.hasUpdateWeixin())
                    {
                        UpdateWeixinUserList();
                    }

                    LoadData(mysql, true);
                }
                else
                {
                    // An Abort result from the card dialog opens a recharge dialog, with true as
                    // its third argument. It is pre-keyed to the same card ID so the operator can
                    // top up and retry in one pass.
                    if (swingsCard.DialogResult == DialogResult.Abort)//余额不足
                    {
                        Recharge recharge = new Recharge(mysql, getMemberTable(mysql), true);
                        recharge.SetKeyword(swingsCard.getID());
                        recharge.ShowDialog();
                        // Nothing further happens unless the recharge dialog returns OK and
                        // AddBalance succeeds. A cancelled or failed top-up leaves the original
                        // checkout unfinished.
                        if (DialogResult.OK == recharge.DialogResult)
                        {
                            if (AddBalance(mysql, recharge))
                            {//充值成功
                                if (recharge.hasUpdateWeixin())
                                {
                                    UpdateWeixinUserList();
                                }

                                LoadData(mysql, true);

                                //发短信
                                if (recharge.getOpenID() != "")
                                {
                                    // On this path a member with an OpenID gets only the WeChat
                                    // recharge notice, and its return value is not checked.
                                    // btnRecharge_Click falls back to SMS when WeChat fails.
                                    SendWeixinRecharge(mysql, recharge);
                                }
                                else
                                {
                                    SendSMSRecharge(mysql, recharge);
                                }
                                //打印充值单据
                                PrintRechargeNote(mysql, recharge);

                                //添加到充值记录
                                AddRecharge(mysql, recharge.getID(), recharge.getName(), recharge.getBalance().ToString(), recharge.getAmount().ToString(), recharge.getTimes(), recharge.getLargess().ToString(), recharge.getPayment(),"");

                                Speaker.PlayRecharge();

                                //落实推荐关系等提成
                                DoReferee(mysql, recharge);

                                //备份
                                ActionBackup(mysql, "充值操作：" + recharge.getName());

                                //充值成功，再次刷卡
                                string _ID = swingsCard.getID();

                                //启用密码功能后，刷卡需对比密码
                                if (LoadConfig.GetConfigBool(mysql, "PrePassword"))
                                {
                                    // The password-check flag is set to the inverse of the
                                    // PrePassword setting before the card dialog is reused for the
                                    // second attempt.
                                    swingsCard.setCheckPD(false);
                                }
                                else
                                {
                                    swingsCard.setCheckPD(true);
                                }
                                // A freshly loaded member table is handed to the dialog with an
                                // empty keyword first. Then the saved card ID is set without a
                                // table, and the keyword box is disabled, so the retry stays on
                                // that member.
                                swingsCard.SetKeyword("", getMemberTable(mysql));
                                swingsCard.SetKeyword(_ID, null);
                                swingsCard.EnableKeywordTB(false);
                                // The second checkout uses the same dialog object, so its records
                                // come from this retry. If it fails again there is no further
                                // recharge loop.
                                if (SwingCard(mysql, swingsCard))
                                {
                                    if (swingsCard.hasUpdateWeixin())
                                    {
                                        UpdateWeixinUserList();
                                    }

                                    LoadData(mysql, true);
                                }
                            }//充值成功
                        }//弹出充值窗口
                    }//余额不足
                }//刷卡失败
            }
        }

        /// <summary>
        /// 刷卡结账短信通知
        /// </summary>
        /// <param name="mysql"></param>
        /// <param name="sc"></param>
        /// <returns></returns>
        public static string SendSMSSwingCard(MySqlHelper mysql, SwingCard sc)
        {
            // Returns "0" when SMS is off and "1" once a message has been handed to a sender. It
            // never reports whether delivery succeeded.
            if (!LoadConfig.GetConfigBool(mysql, "SendSMS"))
            {
                return "0";
            }

            string strComment = sc.getRecordComment();
            // "。" is appended only after a non-empty record comment. Then the SMSComment footer,
            // the low-balance reminder and the validity text are appended in that order.
            strComment = strComment == "" ? strComment : strComment + "。";
            #region 结尾短信
            strComment += LoadConfig.GetConfig(mysql, "SMSComment");
            #endregion

            #region 特别提醒
            // This uses the same threshold rule as the WeChat path: an unreadable
            // AutoReminderBalance counts as 0, and the reminder needs the new balance to be
            // strictly below it. The reminder wording here is fixed text, not the
            // AutoReminderComment setting.
            bool bAutoReminderSMS = LoadConfig.GetConfigBool(mysql, "AutoReminderSMS");
            if (bAutoReminderSMS)
            {
                string strAutoReminderBalance = LoadConfig.GetConfig(mysql, "AutoReminderBalance");
                if (strAutoReminderBalance != "")
                {
                    float fAutoReminderBalance = 0;
                    try
                    {
                        float.TryParse(strAutoReminderBalance, out fAutoReminderBalance);
                    }
                    catch
                    {
                        fAutoReminderBalance = 0;
                    }

                    if (sc.getNewBalance() < fAutoReminderBalance)
                    {
                        strComment = strComment + "特别提醒：当前余额已不足" + strAutoReminderBalance + "元，请及时充值。";
                    }
                }
            }
            #endregion

            #region 有效期
            // CheckValidity returns an empty string when there is no validity or when it is more
            // than 60 days away. In those cases nothing is appended.
            if (LoadConfig.GetConfigBool(mysql, "Validity"))
            {
                string strValidityComment = CheckValidity(sc.getValidity());
                if (strValidityComment != "")
                {
                    strComment += strValidityComment;
                }
            }
            #endregion

            string strSMSServer = LoadConfig.GetConfig(mysql, "SMSServer");
            // With the "YTX" server the message is sent as a positional parameter array to the
            // SMSTemplateSC template. The method then returns before the placeholder template and
            // the rebate text are built.
            if (strSMSServer == "YTX")//云通信
            {
                string[] smsParam = { LoadConfig.GetConfig(mysql, "title"), "今日", sc.getTotalProject(true), sc.getTotalPriceString(), sc.getNewBalance().ToString(), strComment };
                SendTemplateSMS(mysql, sc.getTel(), LoadConfig.GetConfig(mysql, "SMSTemplateSC"), smsParam);
                return "1";
            }


            float time = 0;
            int count = 0;
            // This getTotalProject overload also returns the total clock time through out
            // parameters. That total fills "#钟数#" below.
            string project=sc.getTotalProject(out time, out count);

            Dictionary<string, string> list = new Dictionary<string, string>();
            list["#姓名#"] = sc.getName();
            list["#卡号#"] = sc.getID();
            list["#项目#"] = project;
            list["#钟数#"] = time.ToString();
            list["#技师#"] = sc.getOperator();
            list["#消费金额#"] = sc.getTotalPriceString();
            list["#时间#"] = Utility.getTimeString();
            list["#余额#"] = sc.getNewBalanceString();
            list["#次数#"] = sc.getTimes(false);
            list["#备注#"] = strComment;
            list["#有效期#"] = sc.getValidityString();
            // Each "#...#" key is a placeholder that BuildTemplateSMS looks for in the template
            // stored under SMSSwingCardTemplate. Placeholders the template does not use are simply
            // ignored by the dictionary lookup design.
            string message = Utility.BuildTemplateSMS(mysql, "SMSSwingCardTemplate", list);

            //添加返点信息
            bool bRemission = LoadConfig.GetConfigBool(mysql, "Remission");
            if (bRemission)
            {
                // When Remission is on, the rebate earned now (argument 0) and the next one
                // (argument 1) are appended after the template text. Example: 5 and 8 give
                // "此次获得5元余额返还，下次将获得8元，加油哦！".
                float remiss1 = getRemission(mysql, sc.getID(), 0);
                float remiss2 = getRemission(mysql, sc.getID(), 1);
                message = message + "此次获得" + remiss1 + "元余额返还，下次将获得" + remiss2 + "元，加油哦！";
            }
            //发短信
            SendSMS.Send(mysql, sc.getTel(), message);

            return "1";
        }


        /// <summary>
        /// 刷卡结账短信通知
        /// </summary>
        /// <param name="mysql"></param>
        /// <param name="drMember"></param>
        /// <param name="drRecord"></param>
        /// <returns></returns>
        public static string SendSMSSwingCard(MySqlHelper mysql, DataRow drMember, DataRow drRecord)
        {
            // This version takes already-saved member and record rows instead of a live SwingCard.
            // It has no YTX branch and no rebate text, and it always uses the placeholder
            // template.
            if (!LoadConfig.GetConfigBool(mysql, "SendSMS"))
            {
                return "0";
            }

            // The comment, footer, reminder and validity text are built in the same order as in
            // the SwingCard overload.
            string strComment = drRecord["comment"].ToString();
            strComment = strComment == "" ? strComment : strComment + "。";
            #region 结尾短信
            strComment += LoadConfig.GetConfig(mysql, "SMSComment");
            #endregion

            #region 特别提醒
            bool bAutoReminderSMS = LoadConfig.GetConfigBool(mysql, "AutoReminderSMS");
            if (bAutoReminderSMS)
            {
                // The member's balance is read only when the reminder is on. Unlike the threshold,
                // it goes through float.Parse rather than TryParse.
                float balance=float.Parse(drMember["balance"].ToString());
                string strAutoReminderBalance = LoadConfig.GetConfig(mysql, "AutoReminderBalance");
                if (strAutoReminderBalance != "")
                {
                    float fAutoReminderBalance = 0;
                    try
                    {
                        float.TryParse(strAutoReminderBalance, out fAutoReminderBalance);
                    }
                    catch
                    {
                        fAutoReminderBalance = 0;
                    }

                    if (balance < fAutoReminderBalance)
                    {
                        strComment = strComment + "特别提醒：当前余额已不足" + strAutoReminderBalance + "元，请及时充值。";
                    }
                }
            }
            #endregion

            #region 有效期
            if (LoadConfig.GetConfigBool(mysql, "Validity"))
            {
                string strValidityComment = CheckValidity(drMember["validity"].ToString());
                if (strValidityComment != "")
                {
                    strComment += strValidityComment;
                }
            }
            #endregion

            // Project, clock, operator, price and after-balance come from the record row. Times,
            // validity and phone come from the member row. The time placeholder uses the current
            // clock rather than the record's time.
            string project = drRecord["project"].ToString();


            Dictionary<string, string> list = new Dictionary<string, string>();
            list["#姓名#"] = drRecord["name"].ToString();
            list["#卡号#"] = drRecord["memID"].ToString();
            list["#项目#"] = project;
            list["#钟数#"] = drRecord["clock"].ToString();
            list["#技师#"] = drRecord["operator"].ToString();
            list["#消费金额#"] = drRecord["price"].ToString();
            list["#时间#"] = Utility.getTimeString();
            list["#余额#"] = drRecord["afterbalance"].ToString();
            list["#次数#"] = drMember["times"].ToString();
            list["#备注#"] = strComment;
            list["#有效期#"] = drMember["validity"].ToString();
            string message = Utility.BuildTemplateSMS(mysql, "SMSSwingCardTemplate", list);


            //发短信
            SendSMS.Send(mysql, drMember["tel"].ToString(), message);

            return "1";
        }
        //检查有效期
        public static string CheckValidity(string strValidity)
        {
            // Returns an empty string for an empty validity or one more than 60 days away, an
            // error sentence if the text cannot be parsed, or a days-left or expired sentence
            // otherwise.
            if (strValidity == "")
            {
                return "";
            }
            DateTime dtValidity = DateTime.Now;
            try
            {
                dtValidity = System.DateTime.Parse(strValidity);
            }
            catch (Exception ex)
            {
                // The parse failure is reported as text, and the callers append it straight into
                // the SMS comment.
                return "有效期处理出错，请联系技术支持。";
            }
            
            DateTime dtCurrent = System.DateTime.Now;
            // Validity dates up to 60 days ahead, including past dates, fall inside the warning
            // window. Example: a validity 61 days away returns "".
            DateTime dtAdvict = dtCurrent.AddDays(60);//提前60天

            string strDoWhat = "";

            if (dtAdvict >= dtValidity)//过期前60天，发通知
            {
                TimeSpan ts = dtValidity - DateTime.Now;
                // TimeSpan.Days drops the fractional part. Example: at 10:00 with a validity at
                // midnight 30 days later, ts is 29 days 14 hours, so the text says 29 days.
                if (ts.Days > 0)
                {
                    strDoWhat = "您的卡即将于" + ts.Days + "天后过期，请及时消费或充值延期。";
                }
                else
                {
                    // Less than one full day remaining, or any past date, gets the expired
                    // sentence.
                    strDoWhat = "您的卡已经过期。";
                }
            }

            return strDoWhat;
        }

        //语音播报
        public static void SpeakResult(object obj)
        {
            try
            {
                // reportlocker is shared by every announcement thread. Each thread holds it for
                // the whole of ThreadProc, so overlapping checkouts speak one after another
                // instead of at the same time.
                Monitor.Enter(reportlocker);

                ReportResult res = (ReportResult)obj;

                // obj must be a ReportResult. Any other type makes the cast throw inside this
                // background thread, and the finally block still releases the lock.
                res.ThreadProc();
            }
            finally
            {
                Monitor.Exit(reportlocker);
            }
        }

        /// <summary>
        /// 现金结账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCash_Click(object sender, EventArgs e)
        {           
            // This is the same EnablePlan gate as the card checkout, checked before any connection
            // is opened.
            if (LoadConfig.GetConfigBool(null, "EnablePlan"))
            {
                Speaker.PlayFailed();
                if (System.Windows.Forms.DialogResult.Yes != System.Windows.Forms.MessageBox.Show("您已经启用排钟系统，请从排钟系统现金买单。如果您仍然需要从主界面现金买单，请点击【是】按钮。", "", System.Windows.Forms.MessageBoxButtons.YesNo))
                {
                    return;
                }
            }

            using (MySqlHelper mysql = new MySqlHelper())
            {
                if (!mysql.isOpen())
                {
                    Speaker.PlayFailed();
                    if (DialogResult.Yes == MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }

                // The trailing true puts the shared SwingCard dialog into cash mode. This handler
                // shows the dialog itself instead of going through the SwingCard method.
                SwingCard swingsCard = new SwingCard(mysql,
                                           getMemberTable(mysql),
                                           LoadConfig.LoadProject(mysql),
                                           LoadConfig.LoadOperator(mysql,false),
                                           GetMemberType(mysql),
                                           true);

                swingsCard.ShowDialog();

                if (swingsCard.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    //保存消费记录
                    List<List<string>> list = swingsCard.getRecord();
                    // Each record row is a list of strings read by index. item[2] is passed twice
                    // and item[6] comes before item[3]; changing the row layout in the dialog must
                    // keep these positions aligned with AddRecord's parameters. The same record
                    // comment and a trailing true are passed for every row.
                    foreach (List<string> item in list)
                    {
                        AddRecord(mysql, swingsCard.getID(),
                                    swingsCard.getName(),
                                    item[0],
                                    item[1],
                                    item[2],
                                    item[2],
                                    item[6],
                                    item[3],
                                    item[4],
                                    item[5],
                                    item[7],
                                    swingsCard.getRecordComment(),true);
                    }

                    Speaker.PlaySwingCard();

                    // The spoken total runs on a new thread so the UI is not blocked. SpeakResult
                    // serialises it with any announcement already playing.
                    ReportResult res = new ReportResult(swingsCard.getTotalPriceString(),"",true);
                    Thread thr = new Thread(new ParameterizedThreadStart(Form1.SpeakResult));
                    thr.Start(res);

                    #region 结算单
                    // A receipt is printed only when the dialog asked for notes, but the backup
                    // runs for every confirmed cash checkout. No WeChat or SMS notice is sent on
                    // the cash path.
                    if (swingsCard.getSendNotes())
                    {
                        PrintSwingCardNote(mysql, swingsCard);
                    }

                    //备份
                    ActionBackup(mysql, "现金消费");
                    #endregion
                }
            }
        }

        /// <summary>
        /// 消费记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFind_Click(object sender, EventArgs e)
        {            
            using (MySqlHelper mysql = new MySqlHelper())
            {
                if (!mysql.isOpen())
                {
                    Speaker.PlayFailed();
                    if (DialogResult.Yes == MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }

                // The search dialog receives lg. The main grid is reloaded only when the dialog
                // reports that it changed data.
                FindRecord find = new FindRecord(mysql, lg);
                find.ShowDialog();

                if (find.isUpdateData())
                {
                    LoadData(mysql, true);
                }
            }
        }
        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecharge_Click(object sender, EventArgs e)
        {            
            using (MySqlHelper mysql = new MySqlHelper())
            {
                if (!mysql.isOpen())
                {
                    Speaker.PlayFailed();
                    if (DialogResult.Yes == MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }

                // Unlike the recharge opened after a failed checkout, this dialog is created
                // without a pre-set card and without the third argument.
                Recharge recharge = new Recharge(mysql, getMemberTable(mysql));
                recharge.ShowDialog();
                if (DialogResult.OK == recharge.DialogResult)
                {
                    if (AddBalance(mysql, recharge))
                    {//充值成功
                        if (recharge.hasUpdateWeixin())
                        {
                            UpdateWeixinUserList();
                        }

                        LoadData(mysql, true);

                        //添加到充值记录
                        int result=AddRecharge(mysql, recharge.getID(), recharge.getName(), recharge.getBalance().ToString(), recharge.getAmount().ToString(), recharge.getTimes(), recharge.getLargess().ToString(), recharge.getPayment(),"");
                        // AddRecharge returning less than 1 is treated as a failed insert. The
                        // operator is warned, but the balance has already been updated and the
                        // referral, notification and printing steps still run.
                        if (result < 1)
                        {
                            Speaker.PlayFailed();
                            MessageBox.Show("添加充值记录失败，请检查网络或联系技术支持。");
                        }

                        //落实推荐关系等提成
                        DoReferee(mysql, recharge);

                        // A member with an OpenID gets WeChat first, and SMS is sent only if that
                        // send returns false. A member without an OpenID gets SMS directly.
                        if (recharge.getOpenID() != "")
                        {
                            if (!SendWeixinRecharge(mysql, recharge))
                            {//短信发送
                                SendSMSRecharge(mysql, recharge);
                            }
                        }
                        else
                        {

                            SendSMSRecharge(mysql, recharge);
                        }

                        // The receipt and the recharge sound come after the notifications, so a
                        // slow WeChat or SMS send delays both.
                        PrintRechargeNote(mysql, recharge);

                        Speaker.PlayRecharge();
                    }
                }
            }
        }
    }
}
