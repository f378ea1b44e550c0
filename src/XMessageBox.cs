/*
 * Confirmation dialog showing a title and text; each button sets its DialogResult and closes.
 * Escape acts as Cancel through the CancelButton set in InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 确认信息框，确定返回OK，取消返回Cancel
    /// </summary>
    public partial class XMessageBox : Form
    {
        public XMessageBox(string title, string text)
        {
            InitializeComponent();
            this.Text = title;
            laText.Text = text;
            Utility.SetFormLowSight(this, false);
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
