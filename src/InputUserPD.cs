using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class InputUserPD : Form
    {
        public InputUserPD()
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
        }

        public void SetTitle(string title)
        {
            this.Text = title;
        }

        public string getPD()
        {
            return tbPD.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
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
