/*
 * Lists stored appointments in a form and lets staff add, accept, cancel or close them, writing
 * each change straight to the MySQL appointment table. Each handler opens its own MySqlHelper in a
 * using block and passes it down, so every helper method runs on the caller's connection. After a
 * successful write the list is rebuilt through LoadApt, which also deletes long-past appointments,
 * reloads dtApt and marks rows read. List box positions match dtApt row positions, and the
 * selection handlers rely on that. Adding, accepting and cancelling then notify people through
 * WeChat template messages sent with Senparc, with SMS as the member's fallback when adding.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using Senparc.Weixin.MP.CommonAPIs;
using Senparc.Weixin.MP.AdvancedAPIs;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
using Senparc.Weixin.Exceptions;
namespace CYVADOR
{
    public partial class AppointmentSys : Form
    {
        /// <summary>
        /// Loads appointments and plans over one connection. The accept button is hidden when the
        /// OnlineAptAutoAccept setting reads true and shown otherwise.
        /// </summary>
        public AppointmentSys()
        {
            InitializeComponent();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                LoadApt(mysql);
                LoadPlan(mysql);
                
                btnAccept.Visible = !LoadConfig.GetConfigBool(mysql, "OnlineAptAutoAccept", false);
            }
            CYVADOR.Utility.SetFormLowSight(this, false);
        }
        /// <summary>
        /// Appointment rows in the same order as the list box items, so a SelectedIndex indexes it
        /// directly; LoadApt and ClearApt replace it on every reload.
        /// </summary>
        DataTable dtApt;
        /// <summary>
        /// Plan table handed to the Appointment dialog when a new appointment is entered.
        /// </summary>
        DataTable dtPlan;

        void LoadPlan(MySqlHelper mysql)
        {
            dtPlan = LoadConfig.LoadPlan(mysql);
        }
        /// <summary>
        /// Parses a stored time and renders month, day, hour and minute; hour 9 and minute 5 give
        /// 09时05分. Any parse failure yields an empty string instead of an exception, so
        /// confirmation texts still build.
        /// </summary>
        string getAptTime(string p)
        {
            try
            {
                DateTime time = DateTime.Parse(p);
                return time.ToString("M月d日HH时mm分");
            }
            catch (Exception )
            {
                return "";
            }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted MySQL literal by doubling each backslash and
        /// each single quote, so a'b becomes a''b. Null becomes an empty string.
        /// </summary>
        static string EscapeSql(object value)
        {
            if (value == null)
                return "";
            return value.ToString().Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Loads the table, then lets ClearApt prune and reload it, so the list is built from the
        /// pruned dtApt; earlier items are cleared first to keep positions aligned.
        /// </summary>
        void LoadApt(MySqlHelper mysql)
        {
            dtApt = LoadConfig.LoadApt(mysql);
            ClearApt(mysql);

            lbAppointment.Items.Clear();
            foreach (DataRow row in dtApt.Rows)
            {
                string strName;

                // Minutes until the appointment, with the cast truncating toward zero.
                TimeSpan ts = DateTime.Parse(row["time"].ToString()) - DateTime.Now;
                int tm = (int)ts.TotalMinutes;
                string strTimeout = "";
                // Only a whole minute late counts as timed out: 30 seconds late gives -0.5, cast
                // to 0, not flagged; 90 seconds late gives -1, flagged.
                if (tm < 0)
                    strTimeout = "预约超时,";

                string strAccept = "";
                // Rows whose accept column holds 否 get an unaccepted prefix ahead of the timeout
                // prefix.
                if (row["accept"].ToString() == "否")
                    strAccept = "未接受,";

                // Item text joins the prefixes, formatted time, member name, operator, project and
                // comment.
                strName =  strAccept +strTimeout + getAptTime(row["time"].ToString()) + "," + row["name"].ToString()
                    + "约" + row["operator"] + "," + row["project"] + "," + row["comment"].ToString();
                // Items are added in dtApt row order, which keeps SelectedIndex valid as a row
                // index.
                lbAppointment.Items.Add(strName);
            }
        }
        /// <summary>
        /// Builds the INSERT by concatenation with each text value passed through EscapeSql. The
        /// time is written with a fixed yyyy-MM-dd HH:mm:ss pattern, location comes from local
        /// settings and beread starts as 否. Returns true only when exactly one row was inserted.
        /// </summary>
        bool AddApt(MySqlHelper mysql, Appointment apt)
        {
            string strSQL = "INSERT INTO `appointment` (`memID`,`name`,`operator`, `project`, `time`,`location`,`comment`,`beread`) VALUES ('"
                + EscapeSql(apt.getmemID()) + "', '" + EscapeSql(apt.getName()) + "', '" + EscapeSql(apt.getOperator())
                + "', '" + EscapeSql(apt.getProject()) + "', '" + apt.getTime().ToString("yyyy-MM-dd HH:mm:ss") + "', '"+EscapeSql(Settings.getSettingString("Location"))+"','"+ EscapeSql(apt.getComment())
                + "','否')";
            int lRes = mysql.executeSQL(strSQL);
            return lRes == 1;
        }

        /// <summary>
        /// Deletes appointments more than ten whole minutes past. Because of truncation, 10.9
        /// minutes late gives -10 and the row stays, while 11 minutes late gives -11 and the row is
        /// deleted.
        /// </summary>
        public void ClearApt(MySqlHelper mysql)
        {
            foreach (DataRow row in dtApt.Rows)
            {
                DateTime time = DateTime.Parse(row["time"].ToString());
                TimeSpan ts = time - DateTime.Now;
                int tm = (int)ts.TotalMinutes;
                
                if (tm < -10)
                {
                    string strSQL = "delete from `appointment` where `Id` = '" + row["Id"].ToString() + "'";
                    int lRes = mysql.executeSQL(strSQL);
                    // A failed delete is spoken as an error, but the loop goes on with the
                    // remaining rows.
                    if (1 != lRes)
                    {
                        Speaker.SpeakError("删除预约记录失败，请联系技术支持");
                    }
                }
            }

            // Reload so dtApt no longer holds the deleted rows before the caller lists them.
            dtApt = LoadConfig.LoadApt(mysql);

            //全部记录已读
            string strRead = "update appointment set beread = '是'";
            mysql.executeSQL(strRead);
        }
        /// <summary>
        /// Opens the entry dialog with the plan table; nothing is written unless it returns OK and
        /// the insert affects exactly one row.
        /// </summary>
        private void btnAddAppointment_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Appointment apt = new Appointment(mysql,dtPlan);
                if (DialogResult.OK == apt.ShowDialog())
                {
                    //添加该预约
                    if (true == AddApt(mysql,apt))
                    {
                        // The list is reloaded before notifications go out, so it shows the new
                        // row even when a send fails and shows an error.
                        LoadApt(mysql);
                        SendAptNotice(mysql, apt);
                        Speaker.PlayAction(true);
                        
                    }
                }
            }
            
        }

        /// <summary>
        /// The member gets WeChat first when an OpenID is present, and SMS when there is none or
        /// the WeChat send returns false. The operator's WeChat notice is sent independently,
        /// whatever happened for the member.
        /// </summary>
        private void SendAptNotice(MySqlHelper mysql,Appointment apt)
        {
            //1、优先使用微信公众号发送模版消息通知会员。
            bool bSendSuccess = false;
            if(apt.getOpenID() != "")
            {
                bSendSuccess = SendWeixinNotice(mysql,apt);
            }
            
            if (bSendSuccess == false)
            {
                SendSMSNotice(mysql, apt);
            }

            if (apt.getOperatorOpenID() != "")
            {
                bSendSuccess = SendWeixinNotice(mysql, apt,true);
            }
        }
        /// <summary>
        /// Returns false without sending unless the SendSMS setting is on; otherwise it sends a
        /// fixed confirmation text to the member's phone and returns true.
        /// </summary>
        private bool SendSMSNotice(MySqlHelper mysql, Appointment apt)
        {
            //2、公众号发送失败后尝试发送短信通知会员。
            if (LoadConfig.GetConfigBool(mysql, "SendSMS", false) == false)
                return false;

            string strText = "您已经成功预约"+apt.getOperator() + apt.getProject()+",时间:"+ apt.getTime().ToString("MM月dd日HH点mm分")+ "。请按时到店，如有变动，请及时致电本店取消或修改预约，谢谢！";
            
            SendSMS.Send(mysql, apt.getTel(), strText, false);
            return true;
        }

        //bOperator是否发送给技师通知
        private bool SendWeixinNotice(MySqlHelper mysql, Appointment apt,bool bOperator=false)
        {
            // Returning false here when WeChat is disabled is what makes SendAptNotice fall back
            // to SMS for the member.
            if (LoadConfig.GetConfigBool(mysql, "EnableWeixin", false) != true )
                return false;

            // bOperator only selects whose OpenID receives the message; both get the same
            // appointment data.
            string strOpenID = "";
            if (bOperator == false)
                strOpenID = apt.getOpenID();
            else
                strOpenID = apt.getOperatorOpenID();

            //Token. 先读取Access_token
            string strToken = Utility.getAccessToken(mysql);

            TemplateDataAppointment td = null;
            // If WeixinTemplateAppointmentLM is set, its field layout (phrase6, time16, thing15,
            // thing23, phone_number24) is filled; otherwise WeixinTemplateAppointment with first,
            // keyword1 to keyword3 and remark is used.
            string templateID = LoadConfig.GetConfig(mysql, "WeixinTemplateAppointmentLM", false);
            if (templateID != "")
            {
                //是否是理美发等行业。是发送不同的通知模板消息。
                string strTel = "";
                if (bOperator)
                {
                    //不显示技师电话给员工
                    strTel = "00000000";
                }
                else
                {
                    // Member copies show the shop phone from local settings, falling back to the
                    // database Tel setting when the local one is empty.
                    strTel = Settings.getSettingString("Tel");
                    if(strTel=="")
                        strTel = LoadConfig.GetConfig(mysql, "Tel" ,false);
                }
                td = new TemplateDataAppointment()
                {
                    phrase6 = new TemplateDataItem(apt.getName(),"#ff0000"),
                    time16 = new TemplateDataItem(apt.getTime().ToString("yyyy-MM-dd HH:mm:ss"),
                    "#ff0000"),
                    thing15 = new TemplateDataItem(apt.getProject(),"#000000"),
                    thing23 = new TemplateDataItem(apt.getOperator(),"#000000"),
                    phone_number24 = new TemplateDataItem(strTel,"#000000")
                };
            }
            else
            {
                templateID = LoadConfig.GetConfig(mysql, "WeixinTemplateAppointment", false);
                // With neither template ID configured, nothing is sent and the caller sees false.
                if (templateID == "")
                    return false;

                 td = new TemplateDataAppointment()
                {
                    first = new TemplateDataItem("恭喜您在" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") 
                    + "预约成功！", "#000000"),
                    keyword1 = new TemplateDataItem(apt.getTime().ToString("MM月dd日 HH时mm分"),
                    "#ff0000"),
                    keyword2 = new TemplateDataItem(apt.getProject(),"#000000"),
                    keyword3 = new TemplateDataItem(apt.getOperator(),"#000000"),
                    remark = new TemplateDataItem("","#000000")
                 };
            }
            // An exception shows its text in a message box and returns false; a non-success
            // errcode is spoken and returns false; success or a null result returns true.
            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult result = null;
            try
            {
                result = Senparc.Weixin.MP.AdvancedAPIs.TemplateApi.SendTemplateMessage(strToken, strOpenID,
                    templateID, "", td);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + ex.ToString());
                return false;
            }
            if (result != null && result.errcode != Senparc.Weixin.ReturnCode.请求成功)
            {
                Speaker.SpeakError("发送微信通知失败(错误代码:" + result.errcode + ")，请联系技术支持");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Property names serve as the template's field keys. Each sender fills only the group for
        /// the template it uses and leaves the other properties null.
        /// </summary>
        public class TemplateDataAppointment
        {
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem first { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem remark { get; set; }

            //理发格式
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem phrase6 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem time16 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem thing15 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem thing23 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem phone_number24 { get; set; }
        }
        /// <summary>
        /// Fields for the cancellation template, filled only by SendWeixinCancelNotice.
        /// </summary>
        public class TemplateDataCancelApt
        {
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem first { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.TemplateDataItem remark { get; set; }
        }


        /// <summary>
        /// Empty list text is taken as no selection; otherwise SelectedIndex picks the matching
        /// dtApt row.
        /// </summary>
        private void btnCancelAppointment_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                if (lbAppointment.Text == "")
                {
                    Utility.ShowError("请先选中需要取消的预约。");
                    return;
                }
                int index = lbAppointment.SelectedIndex;
                DataRow row = dtApt.Rows[index];
                string strInfo;
                // getAptTime returns an empty string for an unparsable time, so the question still
                // shows, just without the time.
                strInfo = "您真的要取消"+row["name"].ToString()+"在"+getAptTime(row["time"].ToString())+"的预约吗？";
                if (DialogResult.Yes == MessageBox.Show(strInfo, "", MessageBoxButtons.YesNo))
                {
                    string strSQL = "delete from `appointment` where `Id` = " + row["Id"].ToString();
                    int lRes = mysql.executeSQL(strSQL);
                    if (1 == lRes)
                    {
                        // The row read before this reload is what the cancel notice uses.
                        LoadApt(mysql);

                        SendWeixinCancelNotice(mysql, row);
                        Speaker.PlayAction(true);
                    }
                    else
                        Utility.ShowError("删除预约记录失败，请联系技术支持.");
                }
            }
        }

        /// <summary>
        /// Unlike SendWeixinNotice, this finds the OpenID through the member table by memID, and it
        /// returns quietly when WeChat is off, no OpenID is found or no token is available. Send
        /// errors are reported the same way.
        /// </summary>
        private void SendWeixinAcceptNotice(MySqlHelper mysql, DataRow row)
        {
            if (LoadConfig.GetConfigBool(mysql, "EnableWeixin", false) == false)
                return; 

            string strOpenID = getOpenID(mysql, row["memID"].ToString());

            //Token. 先读取Access_token
            string strToken = Utility.getAccessToken(mysql);

            if (strOpenID == "" || strToken == "")
                return ;

            string templateID = LoadConfig.GetConfig(mysql, "WeixinTemplateAppointment", false);
            string strText = "";
            string strComment = row["comment"].ToString();
            // The comment gets a trailing newline only when non-empty, so the remark does not
            // start with a blank line.
            strComment = strComment == "" ? strComment : strComment + "\n";

            TemplateDataAppointment td = new TemplateDataAppointment()
            {
                first = new TemplateDataItem("恭喜您在" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") + 
                "预约成功！", "#000000"),
                keyword1 = new TemplateDataItem(DateTime.Parse(row["time"].ToString()).ToString("MM月dd日 HH时mm分"),
                "#ff0000"),
                keyword2 = new TemplateDataItem(row["project"].ToString(), "#000000"),
                keyword3 = new TemplateDataItem(row["operator"].ToString(), "#000000"),
                remark = new TemplateDataItem(strComment+
                "请按时到店，如有变动，请及时致电本店取消或修改预约，谢谢！\n"+LoadConfig.GetConfig(mysql,"SMSComment",false), "#000000")
            };

            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult result = null;
            try
            {
                result = Senparc.Weixin.MP.AdvancedAPIs.TemplateApi.SendTemplateMessage(strToken, strOpenID,
                    templateID, strText, td);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + ex.ToString());
                return;
            }
            if (result != null && result.errcode != Senparc.Weixin.ReturnCode.请求成功)
            {
                Speaker.SpeakError("发送微信通知失败(错误代码:" + result.errcode + ")，请联系技术支持");
            }
        }

        
        //根据微信规则，超过48小时的预约无法发送通知！
        private void SendWeixinCancelNotice(MySqlHelper mysql, DataRow row)
        {
            // Same gates as the accept notice, but with the WeixinTemplateCancelApt template and
            // TemplateDataCancelApt fields.
            if (LoadConfig.GetConfigBool(mysql, "EnableWeixin", false) == false)
                return;

            string strOpenID = getOpenID(mysql, row["memID"].ToString());

            //Token. 先读取Access_token
            string strToken = Utility.getAccessToken(mysql);

            if (strOpenID == "" || strToken == "")
                return;

            string templateID = LoadConfig.GetConfig(mysql, "WeixinTemplateCancelApt", false);
            string strText = "";

            TemplateDataCancelApt td = new TemplateDataCancelApt()
            {
                first = new TemplateDataItem("您在" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") + 
                    "的预约已经被成功取消！", "#000000"),
                keyword1 = new TemplateDataItem(DateTime.Parse(row["time"].ToString()).ToString("MM月dd日 HH点mm分"),
                "#000000"),
                keyword2 = new TemplateDataItem(row["project"].ToString(), "#000000"),
                keyword3 = new TemplateDataItem(row["operator"].ToString(), "#000000"),
                remark = new TemplateDataItem("如果疑问，请联系商家咨询！\n" + LoadConfig.GetConfig(mysql, "SMSComment", false), "#000000")
            };

            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult result = null;
            try
            {
                result = Senparc.Weixin.MP.AdvancedAPIs.TemplateApi.SendTemplateMessage(strToken, strOpenID,
                     templateID, strText, td);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + ex.ToString());
                return;
            }
            if (result != null && result.errcode != Senparc.Weixin.ReturnCode.请求成功)
            {
                Speaker.SpeakError("发送微信通知失败(错误代码:" + result.errcode + ")，请联系技术支持");
            }
        }

        /// <summary>
        /// Returns the openid of the first member row with this memID, or an empty string when no
        /// row matches or the query returns null.
        /// </summary>
        string getOpenID(MySqlHelper mysql,string memID)
        {
            string strSQL = "select openid from member where memID = '"+EscapeSql(memID)+"'";
            DataTable Tb = mysql.getData(strSQL);
            if (Tb != null && Tb.Rows.Count > 0)
            {
                return Tb.Rows[0]["openid"].ToString();
            }

            return "";
        }

        /// <summary>
        /// Esc closes the form even while a control has focus, because KeyPreview lets the form see
        /// keys first.
        /// </summary>
        private void AppointmentSys_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Escape == e.KeyCode)
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Confirming arrival removes the appointment row with the same delete used for cancelling,
        /// but sends no notice.
        /// </summary>
        private void btnConfirmArrival_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                if (lbAppointment.Text == "")
                {
                    Utility.ShowError("请先选中需要确认到店的预约。");
                    return;
                }
                int index = lbAppointment.SelectedIndex;
                DataRow row = dtApt.Rows[index];

                string strInfo;
                strInfo = "您真的要确认会员" + row["name"].ToString() + "已经到店，并关闭此预约吗？";
                if (DialogResult.Yes == MessageBox.Show(strInfo, "", MessageBoxButtons.YesNo))
                {
                    string strSQL = "delete from `appointment` where `Id` = " + row["Id"].ToString();
                    int lRes = mysql.executeSQL(strSQL);
                    if (1 == lRes)
                    {
                        LoadApt(mysql);
                        Speaker.PlayAction(true);
                    }
                    else
                    {
                        Utility.ShowError("删除预约记录失败，请联系技术支持。");
                    }
                }
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                if (lbAppointment.Text == "")
                {
                    Utility.ShowError("请先选中需要接受的预约。");
                    return;
                }
                int index = lbAppointment.SelectedIndex;
                DataRow row = dtApt.Rows[index];
                // Rows already accepted (accept holds 是) are refused before the confirmation
                // question.
                if (row["accept"].ToString() == "是")
                {
                    Utility.ShowInfo("当前预约已经接受，请勿重复操作");
                    return;
                }
                string strInfo;
                strInfo = "您真的要接受" + row["name"].ToString() + "在" + getAptTime(row["time"].ToString()) + "的预约吗？";
                if (DialogResult.Yes == MessageBox.Show(strInfo, "", MessageBoxButtons.YesNo))
                {
                    // Success needs exactly one updated row; then the list is rebuilt and the
                    // accept notice sent.
                    string strSQL = "update `appointment` set accept = '是' where `Id` = " + row["Id"].ToString();
                    int lRes = mysql.executeSQL(strSQL);
                    if (1 == lRes)
                    {
                        LoadApt(mysql);

                        SendWeixinAcceptNotice(mysql, row);
                        Speaker.PlayAction(true);
                    }
                    else
                        Utility.ShowError("更新预约信息失败，请联系技术支持。");
                }
            }
        }
    }
}
