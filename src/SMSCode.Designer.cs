namespace CYVADOR
{
    partial class SMSCode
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
            this.laTel = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.laCode = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laTel
            // 
            this.laTel.AutoSize = true;
            this.laTel.Location = new System.Drawing.Point(24, 22);
            this.laTel.Name = "laTel";
            this.laTel.Size = new System.Drawing.Size(80, 18);
            this.laTel.TabIndex = 0;
            this.laTel.Text = "手机号码";
            // 
            // tbTel
            // 
            this.tbTel.AccessibleDescription = "请输入手机号码";
            this.tbTel.Location = new System.Drawing.Point(110, 18);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(150, 28);
            this.tbTel.TabIndex = 1;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(270, 16);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(110, 32);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "获取验证码";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // laCode
            // 
            this.laCode.AutoSize = true;
            this.laCode.Location = new System.Drawing.Point(24, 62);
            this.laCode.Name = "laCode";
            this.laCode.Size = new System.Drawing.Size(80, 18);
            this.laCode.TabIndex = 3;
            this.laCode.Text = "验证码";
            // 
            // tbCode
            // 
            this.tbCode.AccessibleDescription = "请输入验证码";
            this.tbCode.Location = new System.Drawing.Point(110, 58);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(150, 28);
            this.tbCode.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(90, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SMSCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.laCode);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.laTel);
            this.KeyPreview = true;
            this.Name = "SMSCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "短信验证码登陆";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SMSCode_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label laTel;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label laCode;
        private System.Windows.Forms.TextBox tbCode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
