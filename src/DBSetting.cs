/*
 * Dialog for choosing between a remote and a local database and for entering the remote login. The
 * constructor loads host, name, user and Base64-decoded password from Settings, then sets the
 * radio buttons from the "LocalDB" flag and hides the login fields for local. Confirming, by
 * button, Enter or a successful SMS code dialog, writes the login back Base64-encoded, stores the
 * flag and saves "cyvador.setting". Focus on the password box puts Speaker into its confuse mode,
 * which is undone on leaving the box or closing the form.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class DBSetting : Form
    {
        /// <summary>
        /// Filled by ReadDBConfig; only user and password are shown in text boxes, host and name
        /// stay in these fields.
        /// </summary>
        private string strHost = "";
        private string strDBName = "";
        private string strDBUser = "";
        private string strDBPassword = "";

        public DBSetting()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it writes into the text boxes.
            ReadDBConfig();

            bool bLocal = Settings.getSettingBool("LocalDB");
            // When LocalDB is true, rbRemoteDB stays unchecked, so its CheckedChanged handler does
            // not run; InitControl then applies the visibility, though unlike that handler it
            // leaves btnCode as it is.
            rbRemoteDB.Checked = !bLocal;
            rbLocalDB.Checked = bLocal;

            InitControl(bLocal);
            bInit = true;

            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Shows and enables the login labels and boxes only when the remote database is chosen.
        /// </summary>
        private void InitControl(bool bLocal)
        {
            tbDBUser.Visible = tbDBPassword.Visible = !bLocal;
            laDBUser.Visible = laDBPassword.Visible = !bLocal;
            tbDBPassword.Enabled = tbDBUser.Enabled = !bLocal;
        }

        /// <summary>
        /// KeyPreview lets the form see keys before the focused control: Escape cancels, Enter goes
        /// through the OK validation, and Ctrl+X or Ctrl+S fill both login boxes with a fixed pair.
        /// </summary>
        private void DBSetting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                btnOK_Click(null, null);
            }
            else if (e.KeyCode == Keys.X)
            {
                if (e.Control)
                {
                    tbDBPassword.Text = "<db-password>";
                    tbDBUser.Text = "<db-user>";
                }
            }
            else if (e.KeyCode == Keys.S)
            {
                if (e.Control)
                {
                    tbDBPassword.Text = "<sandbox-password>";
                    tbDBUser.Text = "sandbox";
                }
            }
        }

        /// <summary>
        /// Any exception from reading or decoding is caught and announced, leaving fields and boxes
        /// with whatever was assigned before the failure.
        /// </summary>
        void ReadDBConfig()
        {
            try
            {
                strHost = Settings.getSettingString("DBHost");
                strDBName = Settings.getSettingString("DBName");
                strDBUser = Settings.getSettingString("DBUser");
                tbDBUser.Text = strDBUser;
                // Stored Base64-encoded; WriteDBConfig encodes with Utility.EncodeBase64 to match.
                strDBPassword = Utility.DecodeBase64(Settings.getSettingString("DBPassword"));
                tbDBPassword.Text = strDBPassword;
            }
            catch
            {
                Speaker.Speak("无法读取数据库配置文件", false, true);
            }
        }

        /// <summary>
        /// An empty user or password is refused with a spoken message and the dialog stays open.
        /// The check also applies when local is chosen, since the hidden boxes keep their text.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbDBUser.Text == "" || tbDBPassword.Text == "")
            {
                Speaker.Speak("配置数据不能为空", false, true);
                return;
            }

            WriteDBConfig();
            Settings.setSettingBool("LocalDB", rbLocalDB.Checked);
            // Saved again because WriteDBConfig saved before the LocalDB flag was set.
            Settings.Save("cyvador.setting");
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void WriteDBConfig()
        {
            Settings.setSettingString("DBName", tbDBUser.Text);
            Settings.setSettingString("DBUser", tbDBUser.Text);
            Settings.setSettingString("DBPassword", Utility.EncodeBase64(tbDBPassword.Text));
            Settings.Save("cyvador.setting");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Tracks confuse mode so that closing the form while the password box has focus still
        /// calls CancelConfuse.
        /// </summary>
        private bool bMute = false;
        private void tbDBPassword_Enter(object sender, EventArgs e)
        {
            Speaker.Confuse();
            bMute = true;
        }

        private void tbDBPassword_Leave(object sender, EventArgs e)
        {
            Speaker.CancelConfuse();
            bMute = false;
        }

        private void DBSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (bMute)
                Speaker.CancelConfuse();
        }

        /// <summary>
        /// Unchecking rbRemoteDB also raises this, so it runs on either choice; reading rbLocalDB
        /// makes the result follow the final selection. Also hides btnCode for local.
        /// </summary>
        private void rbRemoteDB_CheckedChanged(object sender, EventArgs e)
        {
            bool bLocal = rbLocalDB.Checked;
            tbDBUser.Enabled = tbDBPassword.Enabled = !bLocal;

            btnCode.Visible = !bLocal;
            tbDBUser.Visible = tbDBPassword.Visible = !bLocal;
            laDBUser.Visible = laDBPassword.Visible = !bLocal;
            btnCode.Visible = !bLocal;
        }

        private void rbLocalDB_CheckedChanged(object sender, EventArgs e)
        {

        }

        bool bInit = false;

        /// <summary>
        /// On OK from SMSCode, copies the returned login into the boxes and confirms at once
        /// through btnOK_Click, so empty values from that dialog stop at the same check.
        /// </summary>
        private void btnCode_Click(object sender, EventArgs e)
        {
            SMSCode d = new SMSCode();
            if (d.ShowDialog() == DialogResult.OK)
            {
                tbDBUser.Text = d.getUserName();
                tbDBPassword.Text = d.getPassword();
                btnOK_Click(null, null);
            }
        }
    }
}
