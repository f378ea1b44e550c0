namespace CYVADOR
{
    partial class DBSetting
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

        private void InitializeComponent()
        {
            this.laDBUser = new System.Windows.Forms.Label();
            this.laDBPassword = new System.Windows.Forms.Label();
            this.tbDBUser = new System.Windows.Forms.TextBox();
            this.tbDBPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbRemoteDB = new System.Windows.Forms.RadioButton();
            this.rbLocalDB = new System.Windows.Forms.RadioButton();
            this.btnCode = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laDBUser
            // 
            this.laDBUser.AutoSize = true;
            this.laDBUser.Location = new System.Drawing.Point(57, 88);
            this.laDBUser.Name = "laDBUser";
            this.laDBUser.Size = new System.Drawing.Size(62, 18);
            this.laDBUser.TabIndex = 7;
            this.laDBUser.Text = "用户名";
            // 
            // laDBPassword
            // 
            this.laDBPassword.AutoSize = true;
            this.laDBPassword.Location = new System.Drawing.Point(57, 138);
            this.laDBPassword.Name = "laDBPassword";
            this.laDBPassword.Size = new System.Drawing.Size(44, 18);
            this.laDBPassword.TabIndex = 8;
            this.laDBPassword.Text = "密码";
            // 
            // tbDBUser
            // 
            this.tbDBUser.AccessibleDescription = "请输入数据库用户名";
            this.tbDBUser.AccessibleName = "";
            this.tbDBUser.Location = new System.Drawing.Point(162, 88);
            this.tbDBUser.Name = "tbDBUser";
            this.tbDBUser.Size = new System.Drawing.Size(198, 28);
            this.tbDBUser.TabIndex = 2;
            // 
            // tbDBPassword
            // 
            this.tbDBPassword.AccessibleDescription = "请输入数据库登录密码a";
            this.tbDBPassword.AccessibleName = "";
            this.tbDBPassword.Location = new System.Drawing.Point(162, 135);
            this.tbDBPassword.Name = "tbDBPassword";
            this.tbDBPassword.PasswordChar = '*';
            this.tbDBPassword.Size = new System.Drawing.Size(198, 28);
            this.tbDBPassword.TabIndex = 3;
            this.tbDBPassword.Enter += new System.EventHandler(this.tbDBPassword_Enter);
            this.tbDBPassword.Leave += new System.EventHandler(this.tbDBPassword_Leave);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(94, 252);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 36);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 36);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbRemoteDB
            // 
            this.rbRemoteDB.AutoSize = true;
            this.rbRemoteDB.Location = new System.Drawing.Point(50, 24);
            this.rbRemoteDB.Name = "rbRemoteDB";
            this.rbRemoteDB.Size = new System.Drawing.Size(158, 22);
            this.rbRemoteDB.TabIndex = 0;
            this.rbRemoteDB.TabStop = true;
            this.rbRemoteDB.Text = "使用远程数据库";
            this.rbRemoteDB.UseVisualStyleBackColor = true;
            this.rbRemoteDB.CheckedChanged += new System.EventHandler(this.rbRemoteDB_CheckedChanged);
            // 
            // rbLocalDB
            // 
            this.rbLocalDB.AutoSize = true;
            this.rbLocalDB.Location = new System.Drawing.Point(219, 24);
            this.rbLocalDB.Name = "rbLocalDB";
            this.rbLocalDB.Size = new System.Drawing.Size(158, 22);
            this.rbLocalDB.TabIndex = 1;
            this.rbLocalDB.TabStop = true;
            this.rbLocalDB.Text = "使用本地数据库";
            this.rbLocalDB.UseVisualStyleBackColor = true;
            this.rbLocalDB.CheckedChanged += new System.EventHandler(this.rbLocalDB_CheckedChanged);
            // 
            // btnCode
            // 
            this.btnCode.Location = new System.Drawing.Point(58, 184);
            this.btnCode.Name = "btnCode";
            this.btnCode.Size = new System.Drawing.Size(197, 35);
            this.btnCode.TabIndex = 4;
            this.btnCode.Text = "使用短信验证码登陆";
            this.btnCode.UseVisualStyleBackColor = true;
            this.btnCode.Click += new System.EventHandler(this.btnCode_Click);
            // 
            // DBSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 308);
            this.Controls.Add(this.btnCode);
            this.Controls.Add(this.rbLocalDB);
            this.Controls.Add(this.rbRemoteDB);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbDBPassword);
            this.Controls.Add(this.tbDBUser);
            this.Controls.Add(this.laDBPassword);
            this.Controls.Add(this.laDBUser);
            this.KeyPreview = true;
            this.Name = "DBSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据库设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DBSetting_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DBSetting_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laDBUser;
        private System.Windows.Forms.Label laDBPassword;
        private System.Windows.Forms.TextBox tbDBUser;
        private System.Windows.Forms.TextBox tbDBPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbRemoteDB;
        private System.Windows.Forms.RadioButton rbLocalDB;
        private System.Windows.Forms.Button btnCode;
    }
}
