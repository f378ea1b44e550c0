namespace CYVADOR
{
    partial class SetOnlineApt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cbOnlineApt = new System.Windows.Forms.CheckBox();
            this.btnWeixin = new System.Windows.Forms.Button();
            this.tbOnlineAptComment = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbAutoAccept = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbOnlineApt
            // 
            this.cbOnlineApt.AutoSize = true;
            this.cbOnlineApt.Location = new System.Drawing.Point(26, 21);
            this.cbOnlineApt.Name = "cbOnlineApt";
            this.cbOnlineApt.Size = new System.Drawing.Size(231, 22);
            this.cbOnlineApt.TabIndex = 0;
            this.cbOnlineApt.Text = "是否启用公众号在线预约";
            this.cbOnlineApt.UseVisualStyleBackColor = true;
            this.cbOnlineApt.CheckedChanged += new System.EventHandler(this.cbOnlineApt_CheckedChanged);
            // 
            // btnWeixin
            // 
            this.btnWeixin.Location = new System.Drawing.Point(26, 57);
            this.btnWeixin.Name = "btnWeixin";
            this.btnWeixin.Size = new System.Drawing.Size(154, 35);
            this.btnWeixin.TabIndex = 1;
            this.btnWeixin.Text = "绑定通知微信";
            this.btnWeixin.UseVisualStyleBackColor = true;
            this.btnWeixin.Click += new System.EventHandler(this.btnWeixin_Click);
            // 
            // tbOnlineAptComment
            // 
            this.tbOnlineAptComment.AccessibleDescription = "请输入发送给会员的通知消息中的备注信息";
            this.tbOnlineAptComment.Location = new System.Drawing.Point(26, 172);
            this.tbOnlineAptComment.Multiline = true;
            this.tbOnlineAptComment.Name = "tbOnlineAptComment";
            this.tbOnlineAptComment.Size = new System.Drawing.Size(381, 130);
            this.tbOnlineAptComment.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(332, 37);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(57, 33);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(188, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "预约通知中的备注消息";
            // 
            // cbAutoAccept
            // 
            this.cbAutoAccept.AutoSize = true;
            this.cbAutoAccept.Location = new System.Drawing.Point(25, 105);
            this.cbAutoAccept.Name = "cbAutoAccept";
            this.cbAutoAccept.Size = new System.Drawing.Size(141, 22);
            this.cbAutoAccept.TabIndex = 2;
            this.cbAutoAccept.Text = "是否自动接单";
            this.cbAutoAccept.UseVisualStyleBackColor = true;
            this.cbAutoAccept.CheckedChanged += new System.EventHandler(this.cbAutoAccept_CheckedChanged);
            // 
            // SetOnlineApt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 323);
            this.Controls.Add(this.cbAutoAccept);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbOnlineAptComment);
            this.Controls.Add(this.btnWeixin);
            this.Controls.Add(this.cbOnlineApt);
            this.KeyPreview = true;
            this.Name = "SetOnlineApt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "在线预约设置";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetOnlineApt_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbOnlineApt;
        private System.Windows.Forms.Button btnWeixin;
        private System.Windows.Forms.TextBox tbOnlineAptComment;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbAutoAccept;
    }
}
