/*
 * Lets the user send one free-text SMS to the number passed to the constructor. Send checks that
 * stored number, not later edits in tbTel, for exactly 11 characters and requires non-empty text.
 * It then calls SendSMS.Send with bForce true, which ignores the SendSMS setting, and closes.
 * Escape closes with Cancel.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class SendSMSDialog : Form
    {
        MySqlHelper mysql; 
        string strTel = "";
        
        public SendSMSDialog(MySqlHelper sql, string tel)
        {
            InitializeComponent();
            strTel = tel;
            tbTel.Text = strTel;
            mysql = sql;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (strTel.Length!=11)
            {
                Speaker.PlayFailed();
                MessageBox.Show("错误的手机号码。");
                return;
            }

            if (tbText.Text.Length == 0)
            {
                Utility.ShowError("短信内容不能为空。");
                return;
            }

            SendSMS.Send(mysql, strTel, tbText.Text, true);
            Close();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SendSMSDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }

        internal void SetText(string str)
        {
            tbText.Text = "会员信息:" + str;
        }
    }
}
