/*
 * Verifies a phone number with a six-digit code sent through SendSMS.SendCode, then fetches the
 * username and password bound to that number from the openid table. btnSend_Click makes the code
 * and keeps the number and code only when the send succeeds. btnOK_Click checks the typed code
 * against the kept one, queries by the kept number, and closes with OK on a match. Callers read
 * getUserName and getPassword after ShowDialog returns OK; until then both return empty strings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 短信验证码登录：验证手机号码后，取回该号码绑定的数据库账号
    /// </summary>
    public partial class SMSCode : Form
    {
        /// <summary>
        /// strTel and strCode are set together by a successful send; an empty strCode means no code
        /// has been sent yet.
        /// </summary>
        string strTel = "";
        string strCode = "";
        string strUserName = "";
        string strPassword = "";

        public SMSCode()
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
        }

        public string getUserName()
        {
            return strUserName;
        }

        public string getPassword()
        {
            return strPassword;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!Utility.isTel(tbTel.Text))
            {
                Speaker.SpeakError("请输入正确的手机号码");
                return;
            }
            // The upper bound of Next is exclusive, so the code is always six digits, from 100000
            // to 999999.
            string code = new Random().Next(100000, 1000000).ToString();
            if (SendSMS.SendCode(tbTel.Text, code))
            {
                // A failed send leaves any earlier number and code pair in place.
                strTel = tbTel.Text;
                strCode = code;
                Speaker.Speak("验证码已发送，请注意查收", false, true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without the empty check, an empty code box would equal the empty strCode and pass
            // before any code was sent.
            if (strCode == "" || tbCode.Text != strCode)
            {
                Speaker.SpeakError("验证码错误，请重新输入");
                return;
            }
            DataTable dt;
            using (MySqlHelper sql = new MySqlHelper("weixinmp", "weixinmp", "PASSWORD_PLACEHOLDER"))
            {
                // The lookup uses the number the code went to, not tbTel, so editing the box after
                // sending has no effect; rows with an empty username are skipped.
                dt = sql.getData("select `username`,`password` from `openid` where `tel` = @tel and `username` <> ''", new MySqlParameter("@tel", strTel));
            }
            if (dt == null || dt.Rows.Count == 0)
            {
                Utility.ShowError("没有找到此手机号码对应的数据库账号，请联系技术支持。");
                return;
            }
            // If several rows match, only the first is used.
            strUserName = dt.Rows[0]["username"].ToString();
            strPassword = dt.Rows[0]["password"].ToString();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SMSCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
