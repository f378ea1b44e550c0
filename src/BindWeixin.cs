/*
 * Links a WeChat account to the program: the dialog shows a QR code for an official account and a
 * six-digit code the user sends to it, then polls a URL built from that code. The constructor
 * calls Init, which makes the code, fetches and scales the QR image, and builds the poll URL. The
 * timer, enabled from the start, requests that URL every 500 ms; on HTTP 200 it keeps the body as
 * the open ID and closes the dialog. Callers read getOpenID after the dialog closes. LoadUser and
 * the user-info helpers query the WeChat API for recent followers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Web.Script.Serialization;
using System.Net;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace CYVADOR
{
    public partial class BindWeixin : Form
    {
        private MySqlHelper mysql;
        /// <summary>
        /// Counts timer ticks. Past 1000 ticks, about 500 seconds at the 500 ms interval, the poll
        /// announces a timeout.
        /// </summary>
        private int nTimeOut;
        /// <summary>
        /// Filled only by LoadUser with the nicknames and open IDs of followers who subscribed in
        /// the last two minutes, kept in matching index order.
        /// </summary>
        List<string> lsNickName = new List<string>();
        List<string> lsSelectedID = new List<string>();
        List<string> lsOpenID = new List<string>();
        /// <summary>
        /// Stays empty until a poll succeeds; getOpenID returns it, and btnBind_Click treats empty
        /// as not yet bound.
        /// </summary>
        string strOpenID = "";
        string strRandomCode = "";
        string strCodeURL = "";

        public BindWeixin(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Init();
        }

        private void Init()
        {
            Utility.SetFormLowSight(this, false);

            using (RandomNumberGenerator ran = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                // Six random digits. Each is a 32-bit random value modulo 9, so every digit lies
                // in 0 to 8.
                for (int i = 0; i < 6; ++i)
                {
                    ran.GetBytes(buffer);
                    strRandomCode += BitConverter.ToUInt32(buffer, 0) % 9;
                }
            }
            tbRandomCode.Text = strRandomCode;

            // If no QR image comes back the method stops here, so strCodeURL stays empty.
            Image image = Utility.getQRcode(this.mysql, strRandomCode);
            if (image == null)
            {
                Utility.ShowError("无法获取二维码图片，请联系技术支持");
                return;
            }
            // 输出高清图片
            int dWidth = this.pbCR.Width; //要截取的大小 
            int dHeight = this.pbCR.Height;

            // Redraws the QR image at the picture box size (400×400 in the designer) with bicubic
            // interpolation, so the box shows it scaled rather than clipped.
            Bitmap newImg = new Bitmap(dWidth, dHeight);//定义一个新的画布筛子 
            Graphics newCanvas = Graphics.FromImage(newImg);
            newCanvas.InterpolationMode = InterpolationMode.HighQualityBicubic;
            newCanvas.DrawImage(image, 0, 0, dWidth, dHeight);
            newCanvas.Dispose();
            this.pbCR.Image = newImg;

            DateTime nowTime = DateTime.Now;
            // The polled name is the current date as yyyy-MM-dd, a hyphen, the six digits and
            // .txt, appended to the OpenIDURL_PC setting; for code 123456 the URL ends in
            // -123456.txt.
            string strName = nowTime.ToString("yyyy-MM-dd-") + strRandomCode + ".txt";
            strCodeURL = LoadConfig.GetConfig(mysql, "OpenIDURL_PC", false) + strName;
        }

        private void BindWeixin_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form whichever control has focus. It stops
            // polling and closes with Cancel.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.tiGetCode.Enabled = false;
                this.Close();
            }
        }

        public string getOpenID()
        {
            return strOpenID;
        }

        private void btnBind_Click(object sender, EventArgs e)
        {
            if (this.strOpenID != "")
            {
                this.DialogResult = DialogResult.OK;
                this.tiGetCode.Enabled = false;
                this.Close();
            }
            else
            {
                Utility.ShowError("请扫描二维码关注公众号，然后向公众号发送验证码进行微信绑定。");
            }
        }

        /// <summary>
        /// Calls the WeChat user/info endpoint and deserializes its JSON into a dictionary. Any
        /// failure, including a reply that is not a JSON object and so fails the cast, is shown in
        /// a message box and yields null.
        /// </summary>
        public Dictionary<string, object> getUserInfo(string token, string openid)
        {
            try
            {
                //把JSON字符串反序列化成键值对对象
                JavaScriptSerializer jas = new JavaScriptSerializer();
                string infoUrl = string.Format(Senparc.Weixin.Config.ApiMpHost + "/cgi-bin/user/info?access_token={0}&openid={1}&lang=zh_CN", token, openid);
                return (Dictionary<string, object>)jas.DeserializeObject(WebRequestHelper.WebRequestPostOrGet(infoUrl, ""));
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取微信用户信息错误。错误原因：" + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Same request without error handling: a failed call, or a reply without nickname, throws
        /// to the caller.
        /// </summary>
        public string GetUserNickName(string token, string openid)
        {
            //把JSON字符串反序列化成键值对对象
            JavaScriptSerializer jas = new JavaScriptSerializer();
            string infoUrl = string.Format(Senparc.Weixin.Config.ApiMpHost + "/cgi-bin/user/info?access_token={0}&openid={1}&lang=zh_CN", token, openid);
            Dictionary<string, object> result = (Dictionary<string, object>)jas.DeserializeObject(WebRequestHelper.WebRequestPostOrGet(infoUrl, ""));

            //contentStr：返回信息内容（JSON字符串）
            return result["nickname"].ToString();
        }

        //时间戳转为LocalDateTime  
        private DateTime ConvertToDateTime(string stamp)
        {
            // stamp is Unix seconds, and long.Parse throws on non-numeric input. The 1970 epoch is
            // shifted to local time before the seconds are added.
            long longtime = long.Parse(stamp);

            DateTime result = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(longtime);

            return result;
        }

        /// <summary>
        /// Rebuilds the three lists. For each stored open ID it fetches a fresh token and the
        /// user's info, skips IDs whose lookup returns null, and keeps those whose subscribe_time
        /// falls within the last two minutes. Only an empty result gets a spoken prompt; one or
        /// more matches just return.
        /// </summary>
        private void LoadUser()
        {
            lsOpenID.Clear();
            lsNickName.Clear();
            lsSelectedID.Clear();
            lsOpenID = Utility.getOpenID(mysql);
            foreach (string id in lsOpenID)
            {
                string token = Utility.getAccessToken(mysql);
                Dictionary<string, object> result = getUserInfo(token, id);
                if (result == null)
                {
                    continue;
                }

                DateTime tesTime = ConvertToDateTime(result["subscribe_time"].ToString());
                if (tesTime > DateTime.Now.AddMinutes(-2))
                {
                    lsNickName.Add(result["nickname"].ToString());
                    lsSelectedID.Add(id);
                }
            }

            if (lsNickName.Count == 1)
            {
                return;
            }
            else if (lsNickName.Count > 1)
            {
                return;
            }
            else if (lsNickName.Count == 0)
            {
                Speaker.SpeakError("请先扫描二维码并关注ixlezo服务号");
            }
        }

        private void btnLoadUser_Click(object sender, EventArgs e)
        {
            LoadUser();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes with OK rather than Cancel but clears strOpenID, so callers must check
            // getOpenID for an empty value.
            this.DialogResult = DialogResult.OK;
            this.strOpenID = "";
            this.tiGetCode.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// Reuses the dialog for another purpose: it hides both instruction labels and relabels the
        /// bind button.
        /// </summary>
        public void SetTitle(string title)
        {
            this.Text = title;
            this.laInfo1.Visible = this.laInfo2.Visible = false;
            this.btnBind.Text = "确定";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // After the timeout the timer is disabled, but the rest of this tick still sends
                // one more request.
                if (nTimeOut > 1000)
                {
                    Speaker.SpeakError("等待超时，请重新打开绑定页面并按流程进行绑定");
                    this.tiGetCode.Enabled = false;
                }
                nTimeOut++;

                SufeiUtil.HttpHelper http = new SufeiUtil.HttpHelper();
                SufeiUtil.HttpItem we_item = new SufeiUtil.HttpItem();
                we_item.URL = strCodeURL;
                SufeiUtil.HttpResult we_result = http.GetHtml(we_item);
                // Any 200 reply ends polling: its body becomes the open ID, sound and speech
                // confirm it, and the dialog closes with OK. Other status codes leave the timer
                // running for the next tick.
                if (we_result.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    strOpenID = we_result.Html;
                    this.tiGetCode.Enabled = false;
                    Speaker.PlayAction(true);
                    Speaker.Speak("成功获取微信信息。", false, true);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported in a message box and the timer keeps running.
                MessageBox.Show("获取微信用户信息错误。错误原因：" + ex.ToString());
            }
        }
    }
}
