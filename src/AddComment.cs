/*
 * Small modal text dialog used to enter a remark, message text or phone numbers. The caller can
 * preset the text and the title, show it, and read getComment after DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 输入备注、短信内容或号码
    /// </summary>
    public partial class AddComment : Form
    {
        public AddComment()
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the text box exists before its text is set.
        /// </summary>
        public AddComment(string text) : this()
        {
            tbComment.Text = text;
        }

        public void setTitle(string title)
        {
            this.Text = title;
        }

        /// <summary>
        /// 号码之间用逗号分隔
        /// </summary>
        public void setTels(string tels)
        {
            // Only replaces the text; the separator is not checked here.
            tbComment.Text = tels;
        }

        public string getComment()
        {
            return tbComment.Text;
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
