/*
 * Collects a free-text reply in a modal dialog whose title names the recipient. A caller shows the
 * dialog, checks for DialogResult.OK, and then reads the typed text with getText.
 */
namespace CYVADOR
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ReWeChat : Form
    {
        private Button btnCancel;
        private Button btnSend;
        private IContainer components;
        private TextBox tbText;

        /// <summary>
        /// strName only goes into the window title; the text box starts empty.
        /// </summary>
        public ReWeChat(string strName)
        {
            InitializeComponent();
            Text = "回复给 " + strName + " :";
            Utility.SetFormLowSight(this, false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Send does not check the text, so an empty box still returns OK, and getText then
            // returns an empty string.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string getText()
        {
            return tbText.Text;
        }

        private void InitializeComponent()
        {
            tbText = new TextBox();
            btnSend = new Button();
            btnCancel = new Button();
            SuspendLayout();
            tbText.Location = new System.Drawing.Point(12, 12);
            tbText.Multiline = true;
            tbText.Name = "tbText";
            tbText.Size = new System.Drawing.Size(453, 215);
            tbText.TabIndex = 0;
            btnSend.Location = new System.Drawing.Point(162, 244);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(84, 40);
            btnSend.TabIndex = 1;
            btnSend.Text = "发送(&S)";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += new EventHandler(btnSend_Click);
            btnCancel.Location = new System.Drawing.Point(304, 244);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(84, 40);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(9f, 18f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(477, 296);
            Controls.Add(btnCancel);
            Controls.Add(btnSend);
            Controls.Add(tbText);
            KeyPreview = true;
            Name = "ReWeChat";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ReWeChat";
            Load += new EventHandler(ReWeChat_Load);
            KeyDown += new KeyEventHandler(ReWeChat_KeyDown);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// This runs even while the text box has focus, because InitializeComponent sets
        /// KeyPreview; Escape then cancels just like the cancel button.
        /// </summary>
        private void ReWeChat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void ReWeChat_Load(object sender, EventArgs e)
        {
        }
    }
}
