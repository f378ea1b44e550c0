namespace CYVADOR
{
    partial class AutoReminder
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
            this.laBalance = new System.Windows.Forms.Label();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.laYuan = new System.Windows.Forms.Label();
            this.laComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laBalance
            // 
            this.laBalance.AutoSize = true;
            this.laBalance.Location = new System.Drawing.Point(24, 22);
            this.laBalance.Name = "laBalance";
            this.laBalance.Size = new System.Drawing.Size(80, 18);
            this.laBalance.TabIndex = 0;
            this.laBalance.Text = "余额低于";
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "请输入提醒的余额";
            this.tbBalance.Location = new System.Drawing.Point(110, 18);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.Size = new System.Drawing.Size(80, 28);
            this.tbBalance.TabIndex = 1;
            // 
            // laYuan
            // 
            this.laYuan.AutoSize = true;
            this.laYuan.Location = new System.Drawing.Point(200, 22);
            this.laYuan.Name = "laYuan";
            this.laYuan.Size = new System.Drawing.Size(80, 18);
            this.laYuan.TabIndex = 2;
            this.laYuan.Text = "元时提醒";
            // 
            // laComment
            // 
            this.laComment.AutoSize = true;
            this.laComment.Location = new System.Drawing.Point(24, 60);
            this.laComment.Name = "laComment";
            this.laComment.Size = new System.Drawing.Size(260, 18);
            this.laComment.TabIndex = 3;
            this.laComment.Text = "提醒内容(#余额#为上面的余额)";
            // 
            // tbComment
            // 
            this.tbComment.AccessibleDescription = "请输入提醒内容";
            this.tbComment.Location = new System.Drawing.Point(24, 85);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(380, 80);
            this.tbComment.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(110, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(240, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AutoReminder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 235);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.laComment);
            this.Controls.Add(this.laYuan);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.laBalance);
            this.KeyPreview = true;
            this.Name = "AutoReminder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置余额不足提醒";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AutoReminder_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label laBalance;
        private System.Windows.Forms.TextBox tbBalance;
        private System.Windows.Forms.Label laYuan;
        private System.Windows.Forms.Label laComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
