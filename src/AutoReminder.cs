/*
 * Dialog that edits two stored settings, the low-balance threshold and the reminder text, loading
 * both when it is built and writing both back on OK.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置余额不足提醒：余额低于AutoReminderBalance时，微信通知附加AutoReminderComment
    /// </summary>
    public partial class AutoReminder : Form
    {
        MySqlHelper mysql;

        public AutoReminder(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            tbBalance.Text = LoadConfig.GetConfig(mysql, "AutoReminderBalance", false);
            tbComment.Text = LoadConfig.GetConfig(mysql, "AutoReminderComment", false);
            Utility.SetFormLowSight(this, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless the threshold is numeric, and the text is saved only
            // together with it.
            if (!Utility.isFloat(tbBalance.Text))
            {
                Speaker.SpeakError("请输入一个数字作为提醒的余额");
                return;
            }
            LoadConfig.SetConfig(mysql, "AutoReminderBalance", tbBalance.Text);
            LoadConfig.SetConfig(mysql, "AutoReminderComment", tbComment.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void AutoReminder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The cancel handler ignores its arguments, so nulls are passed.
                btnCancel_Click(null, null);
            }
        }
    }
}
