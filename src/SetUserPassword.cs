/*
 * Collects a password in two masked boxes, and the caller reads the first box through GetPassword
 * after OK. Enter and Escape act as OK and Cancel through the form's accept and cancel buttons.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置会员卡密码，两次输入相同才返回OK
    /// </summary>
    public partial class SetUserPassword : Form
    {
        public SetUserPassword()
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
        }

        public string GetPassword()
        {
            return tbPD.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A mismatch keeps the dialog open. Two empty entries count as matching.
            if (tbPD.Text != tbPDAgain.Text)
            {
                Speaker.Speak("两次输入的密码不一致，请重新输入", false, true);
                return;
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
