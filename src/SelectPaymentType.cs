/*
 * Shows the comma-separated payment types in a drop-down list with the first one preselected.
 * getType returns the chosen text after the dialog closes with OK.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class SelectPaymentType : Form
    {
        public SelectPaymentType(string paymentTypes)
        {
            InitializeComponent();
            // Empty entries are dropped, so "现金,,微信," gives two items.
            foreach (string s in paymentTypes.Split(','))
            {
                if (s != "")
                {
                    cbType.Items.Add(s);
                }
            }
            if (cbType.Items.Count > 0)
            {
                cbType.SelectedIndex = 0;
            }
            Utility.SetFormLowSight(this, false);
        }

        public string getType()
        {
            return cbType.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The text can be empty here only when the input produced no items.
            if (cbType.Text == "")
            {
                Utility.ShowError("请选择支付方式。");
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
