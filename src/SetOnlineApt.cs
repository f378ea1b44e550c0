/*
 * Edits the online appointment settings kept through LoadConfig: an on/off switch, auto-accept, a
 * bound WeChat OpenID and a comment text. Checkbox changes are saved as soon as they happen, the
 * OpenID when the bind dialog returns OK, and the comment only when 确定 is clicked. The other three
 * controls are enabled only while the main switch is on.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class SetOnlineApt : Form
    {
        private MySqlHelper mysql;
        public SetOnlineApt(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;

            // Assigning true here fires cbOnlineApt_CheckedChanged, which writes the value back;
            // the next lines then set the enabled state either way.
            bool bOnlineApt = LoadConfig.GetConfigBool(mysql, "OnlineAppointment", false);
            cbOnlineApt.Checked = bOnlineApt;
            tbOnlineAptComment.Text = LoadConfig.GetConfig(mysql, "OnlineAptComment", false);
            cbAutoAccept.Checked = LoadConfig.GetConfigBool(mysql, "OnlineAptAutoAccept", false);
            cbAutoAccept.Enabled = btnWeixin.Enabled = tbOnlineAptComment.Enabled = bOnlineApt;
            Utility.SetFormLowSight(this, false);
        }

        private void SetOnlineApt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void btnWeixin_Click(object sender, EventArgs e)
        {
            BindWeixin a = new BindWeixin(mysql);
            if(DialogResult.OK == a.ShowDialog())
            {
                // The OpenID is stored only when the bind dialog returns OK; cancelling keeps the
                // previous value.
                string strOpenID = a.getOpenID();
                LoadConfig.SetConfig(mysql, "OnlineAptOpenID",strOpenID);
            }
        }

        private void cbOnlineApt_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored as the string 是 or 否 under the same key the constructor reads
            // with GetConfigBool.
            string strOnlineApt = cbOnlineApt.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "OnlineAppointment", strOnlineApt);
            cbAutoAccept.Enabled = btnWeixin.Enabled = tbOnlineAptComment.Enabled = cbOnlineApt.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Escape closes the form without reaching this step, so an edited comment is kept only
            // when OK is clicked.
            LoadConfig.SetConfig(mysql, "OnlineAptComment", tbOnlineAptComment.Text);
            Close();
        }

        private void cbAutoAccept_CheckedChanged(object sender, EventArgs e)
        {
            string strAutoAccept = cbAutoAccept.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "OnlineAptAutoAccept", strAutoAccept);
        }
    }
}
