/*
 * Shows a message in a read-only multiline text box under the caller's title and closes with OK.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class ShowBox : Form
    {
        public ShowBox(string msg, string title)
        {
            InitializeComponent();
            this.Text = title;
            // A lone \n is turned into \r\n, which the TextBox needs to break lines; \r\n is
            // reduced first so it is not doubled.
            tbMsg.Text = msg.Replace("\r\n", "\n").Replace("\n", "\r\n");
            Utility.SetFormLowSight(this, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
