namespace CYVADOR
{
    partial class InputSN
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
            this.laDBName = new System.Windows.Forms.Label();
            this.tbDBName = new System.Windows.Forms.TextBox();
            this.laUserName = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.laPD = new System.Windows.Forms.Label();
            this.tbPD = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laDBName
            // 
            this.laDBName.AutoSize = true;
            this.laDBName.Location = new System.Drawing.Point(24, 22);
            this.laDBName.Name = "laDBName";
            this.laDBName.Size = new System.Drawing.Size(80, 18);
            this.laDBName.TabIndex = 0;
            this.laDBName.Text = "数据库名";
            // 
            // tbDBName
            // 
            this.tbDBName.AccessibleDescription = "请输入数据库名";
            this.tbDBName.Location = new System.Drawing.Point(110, 18);
            this.tbDBName.Name = "tbDBName";
            this.tbDBName.Size = new System.Drawing.Size(180, 28);
            this.tbDBName.TabIndex = 1;
            // 
            // laUserName
            // 
            this.laUserName.AutoSize = true;
            this.laUserName.Location = new System.Drawing.Point(24, 62);
            this.laUserName.Name = "laUserName";
            this.laUserName.Size = new System.Drawing.Size(80, 18);
            this.laUserName.TabIndex = 2;
            this.laUserName.Text = "用户名";
            // 
            // tbUserName
            // 
            this.tbUserName.AccessibleDescription = "请输入用户名";
            this.tbUserName.Location = new System.Drawing.Point(110, 58);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(180, 28);
            this.tbUserName.TabIndex = 3;
            // 
            // laPD
            // 
            this.laPD.AutoSize = true;
            this.laPD.Location = new System.Drawing.Point(24, 102);
            this.laPD.Name = "laPD";
            this.laPD.Size = new System.Drawing.Size(80, 18);
            this.laPD.TabIndex = 4;
            this.laPD.Text = "密码";
            // 
            // tbPD
            // 
            this.tbPD.AccessibleDescription = "请输入密码";
            this.tbPD.Location = new System.Drawing.Point(110, 98);
            this.tbPD.Name = "tbPD";
            this.tbPD.PasswordChar = '*';
            this.tbPD.Size = new System.Drawing.Size(180, 28);
            this.tbPD.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(180, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // InputSN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbPD);
            this.Controls.Add(this.laPD);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.laUserName);
            this.Controls.Add(this.tbDBName);
            this.Controls.Add(this.laDBName);
            this.KeyPreview = true;
            this.Name = "InputSN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "升级为网络版";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputSN_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label laDBName;
        private System.Windows.Forms.TextBox tbDBName;
        private System.Windows.Forms.Label laUserName;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label laPD;
        private System.Windows.Forms.TextBox tbPD;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
