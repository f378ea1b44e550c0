/*
 * Sends SMS messages from a worker thread. The constructor reads the SMSServer, SMSId, SMSUser and
 * SMSKey settings from the given connection. SendThreadProc or SendGroupSMSProc is then run as the
 * thread entry. Both go through DoSend, which builds a GET URL for the HD platform or the LK
 * platform, downloads the reply, and judges success in the way each platform reports it. A failure
 * shows a message box.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 在线程中发送短信，短信平台由配置SMSServer决定：HD，其他为LK(凌凯)
    /// </summary>
    public class SendSMSThread
    {
        private string strServer;
        private string strId;
        private string strUser;
        private string strKey;
        private string strNum;
        /// <summary>
        /// tels is used only by the group send and strNum only by the single send.
        /// </summary>
        private List<string> tels;
        private string strText;

        public SendSMSThread(MySqlHelper mysql, string strNum, List<string> tels, string text)
        {
            // 配置在这里读取，线程运行时mysql可能已经关闭
            strServer = LoadConfig.GetConfig(mysql, "SMSServer");
            strId = LoadConfig.GetConfig(mysql, "SMSId");
            strUser = LoadConfig.GetConfig(mysql, "SMSUser");
            strKey = LoadConfig.GetConfig(mysql, "SMSKey");
            this.strNum = strNum;
            this.tels = tels;
            strText = text;
        }

        /// <summary>
        /// 发送单条短信
        /// </summary>
        public void SendThreadProc()
        {
            DoSend(strNum);
        }

        /// <summary>
        /// 群发短信，每次提交100个号码
        /// </summary>
        public void SendGroupSMSProc()
        {
            // Numbers go out in batches of at most 100; for 250 numbers, i takes 0, 100 and 200,
            // giving ranges of 100, 100 and 50.
            for (int i = 0; i < tels.Count; i += 100)
            {
                // The first failed batch stops the loop, so later batches are not sent.
                if (!DoSend(string.Join(",", tels.GetRange(i, Math.Min(100, tels.Count - i)))))
                {
                    return;
                }
            }
        }

        private bool DoSend(string strMobile)
        {
            string url;
            // Any other SMSServer value, including empty, selects the LK URL.
            if (strServer == "HD")
            {
                url = Utility.getHost("SMSHostHD", "http://203.0.113.77:8088") + "/sms.aspx?action=send";
                url += "&userid=" + Uri.EscapeDataString(strId);
                url += "&account=" + Uri.EscapeDataString(strUser);
                url += "&password=" + Uri.EscapeDataString(strKey);
                // The mobile value is added as given; for group sends it is the comma-joined
                // batch.
                url += "&mobile=" + strMobile;
                url += "&content=" + Uri.EscapeDataString(strText);
                url += "&sendTime=&extno=";
            }
            else
            {
                url = Utility.getHost("SMSHostLK", "https://sdk2.028lk.com") + "/utf8/BatchSend2.aspx?";
                url += "CorpID=" + Uri.EscapeDataString(strUser);
                url += "&Pwd=" + Uri.EscapeDataString(strKey);
                url += "&Mobile=" + strMobile;
                url += "&Content=" + Uri.EscapeDataString(strText);
                url += "&Cell=&SendTime=";
            }
            string result;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    result = wc.DownloadString(url);
                }
            }
            catch (Exception err)
            {
                // The exception text becomes the reply, so a network error reaches the same
                // failure report.
                result = err.Message;
            }

            // LK返回大于0的数为成功，HD返回XML，returnstatus为Success为成功
            int n;
            // HD succeeds when its XML reply contains a Success returnstatus; LK succeeds when the
            // trimmed reply parses as a positive integer, so "12" succeeds and "-2" fails.
            if (strServer == "HD" ? result.IndexOf("<returnstatus>Success</returnstatus>") >= 0 : int.TryParse(result.Trim(), out n) && n > 0)
            {
                return true;
            }
            // When the reply carries a message element, only its inner text is shown; 9 is the
            // length of "<message>".
            int nPos = result.IndexOf("<message>");
            if (nPos >= 0)
            {
                result = result.Substring(nPos + 9, result.IndexOf("</message>") - nPos - 9);
            }
            Speaker.PlayFailed();
            MessageBox.Show("发送短信失败，错误原因:" + result + "，请联系技术支持");
            return false;
        }
    }
}
