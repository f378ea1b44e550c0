namespace CYVADOR
{
    partial class ModifyMember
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
            this.laKeyword = new System.Windows.Forms.Label();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.laName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.laTel = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.laSex = new System.Windows.Forms.Label();
            this.cbSex = new System.Windows.Forms.ComboBox();
            this.laBirthday = new System.Windows.Forms.Label();
            this.tbBirthday = new System.Windows.Forms.TextBox();
            this.laType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.laBalance = new System.Windows.Forms.Label();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.laTimes = new System.Windows.Forms.Label();
            this.tbTimes = new System.Windows.Forms.TextBox();
            this.laScore = new System.Windows.Forms.Label();
            this.tbScore = new System.Windows.Forms.TextBox();
            this.laValidity = new System.Windows.Forms.Label();
            this.tbValidity = new System.Windows.Forms.TextBox();
            this.laComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.btnSetPassword = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laKeyword
            // 
            this.laKeyword.AutoSize = true;
            this.laKeyword.Location = new System.Drawing.Point(30, 23);
            this.laKeyword.Name = "laKeyword";
            this.laKeyword.Size = new System.Drawing.Size(80, 18);
            this.laKeyword.TabIndex = 40;
            this.laKeyword.Text = "卡号";
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入会员卡号";
            this.tbKeyword.Location = new System.Drawing.Point(130, 20);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(220, 28);
            this.tbKeyword.TabIndex = 0;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            // 
            // laName
            // 
            this.laName.AutoSize = true;
            this.laName.Location = new System.Drawing.Point(30, 63);
            this.laName.Name = "laName";
            this.laName.Size = new System.Drawing.Size(80, 18);
            this.laName.TabIndex = 41;
            this.laName.Text = "姓名";
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请输入姓名";
            this.tbName.Location = new System.Drawing.Point(130, 60);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(220, 28);
            this.tbName.TabIndex = 1;
            // 
            // laTel
            // 
            this.laTel.AutoSize = true;
            this.laTel.Location = new System.Drawing.Point(30, 103);
            this.laTel.Name = "laTel";
            this.laTel.Size = new System.Drawing.Size(80, 18);
            this.laTel.TabIndex = 42;
            this.laTel.Text = "电话";
            // 
            // tbTel
            // 
            this.tbTel.AccessibleDescription = "请输入电话号码";
            this.tbTel.Location = new System.Drawing.Point(130, 100);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(220, 28);
            this.tbTel.TabIndex = 2;
            // 
            // laSex
            // 
            this.laSex.AutoSize = true;
            this.laSex.Location = new System.Drawing.Point(30, 143);
            this.laSex.Name = "laSex";
            this.laSex.Size = new System.Drawing.Size(80, 18);
            this.laSex.TabIndex = 43;
            this.laSex.Text = "性别";
            // 
            // cbSex
            // 
            this.cbSex.AccessibleDescription = "请选择性别";
            this.cbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSex.FormattingEnabled = true;
            this.cbSex.Items.AddRange(new object[] {
            "未设置",
            "男",
            "女"});
            this.cbSex.Location = new System.Drawing.Point(130, 140);
            this.cbSex.Name = "cbSex";
            this.cbSex.Size = new System.Drawing.Size(220, 26);
            this.cbSex.TabIndex = 3;
            // 
            // laBirthday
            // 
            this.laBirthday.AutoSize = true;
            this.laBirthday.Location = new System.Drawing.Point(30, 181);
            this.laBirthday.Name = "laBirthday";
            this.laBirthday.Size = new System.Drawing.Size(80, 18);
            this.laBirthday.TabIndex = 44;
            this.laBirthday.Text = "出生日期";
            // 
            // tbBirthday
            // 
            this.tbBirthday.AccessibleDescription = "请输入客人出生日期";
            this.tbBirthday.Location = new System.Drawing.Point(130, 178);
            this.tbBirthday.Name = "tbBirthday";
            this.tbBirthday.Size = new System.Drawing.Size(220, 28);
            this.tbBirthday.TabIndex = 4;
            // 
            // laType
            // 
            this.laType.AutoSize = true;
            this.laType.Location = new System.Drawing.Point(30, 221);
            this.laType.Name = "laType";
            this.laType.Size = new System.Drawing.Size(80, 18);
            this.laType.TabIndex = 45;
            this.laType.Text = "会员类型";
            // 
            // cbType
            // 
            this.cbType.AccessibleDescription = "请选择会员类型";
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(130, 218);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(220, 26);
            this.cbType.TabIndex = 5;
            // 
            // laBalance
            // 
            this.laBalance.AutoSize = true;
            this.laBalance.Location = new System.Drawing.Point(30, 259);
            this.laBalance.Name = "laBalance";
            this.laBalance.Size = new System.Drawing.Size(80, 18);
            this.laBalance.TabIndex = 46;
            this.laBalance.Text = "余额";
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "请输入余额";
            this.tbBalance.Location = new System.Drawing.Point(130, 256);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.Size = new System.Drawing.Size(220, 28);
            this.tbBalance.TabIndex = 6;
            // 
            // laTimes
            // 
            this.laTimes.AutoSize = true;
            this.laTimes.Location = new System.Drawing.Point(30, 299);
            this.laTimes.Name = "laTimes";
            this.laTimes.Size = new System.Drawing.Size(80, 18);
            this.laTimes.TabIndex = 47;
            this.laTimes.Text = "次数";
            // 
            // tbTimes
            // 
            this.tbTimes.AccessibleDescription = "请输入次数";
            this.tbTimes.Location = new System.Drawing.Point(130, 296);
            this.tbTimes.Name = "tbTimes";
            this.tbTimes.Size = new System.Drawing.Size(220, 28);
            this.tbTimes.TabIndex = 7;
            // 
            // laScore
            // 
            this.laScore.AutoSize = true;
            this.laScore.Location = new System.Drawing.Point(30, 339);
            this.laScore.Name = "laScore";
            this.laScore.Size = new System.Drawing.Size(80, 18);
            this.laScore.TabIndex = 48;
            this.laScore.Text = "积分";
            // 
            // tbScore
            // 
            this.tbScore.AccessibleDescription = "请输入积分";
            this.tbScore.Location = new System.Drawing.Point(130, 336);
            this.tbScore.Name = "tbScore";
            this.tbScore.Size = new System.Drawing.Size(220, 28);
            this.tbScore.TabIndex = 8;
            // 
            // laValidity
            // 
            this.laValidity.AutoSize = true;
            this.laValidity.Location = new System.Drawing.Point(30, 379);
            this.laValidity.Name = "laValidity";
            this.laValidity.Size = new System.Drawing.Size(80, 18);
            this.laValidity.TabIndex = 49;
            this.laValidity.Text = "有效期";
            // 
            // tbValidity
            // 
            this.tbValidity.AccessibleDescription = "请输入有效期";
            this.tbValidity.Location = new System.Drawing.Point(130, 376);
            this.tbValidity.Name = "tbValidity";
            this.tbValidity.Size = new System.Drawing.Size(220, 28);
            this.tbValidity.TabIndex = 9;
            // 
            // laComment
            // 
            this.laComment.AutoSize = true;
            this.laComment.Location = new System.Drawing.Point(30, 419);
            this.laComment.Name = "laComment";
            this.laComment.Size = new System.Drawing.Size(80, 18);
            this.laComment.TabIndex = 50;
            this.laComment.Text = "备注信息";
            // 
            // tbComment
            // 
            this.tbComment.AccessibleDescription = "请输入备注信息";
            this.tbComment.Multiline = true;
            this.tbComment.Location = new System.Drawing.Point(130, 416);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(220, 60);
            this.tbComment.TabIndex = 10;
            // 
            // btnSetPassword
            // 
            this.btnSetPassword.Location = new System.Drawing.Point(20, 496);
            this.btnSetPassword.Name = "btnSetPassword";
            this.btnSetPassword.Size = new System.Drawing.Size(120, 33);
            this.btnSetPassword.TabIndex = 11;
            this.btnSetPassword.Text = "设置用户密码";
            this.btnSetPassword.UseVisualStyleBackColor = true;
            this.btnSetPassword.Click += new System.EventHandler(this.btnSetPassword_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(150, 496);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 33);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "修改";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(230, 496);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 33);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(310, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 33);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ModifyMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 546);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSetPassword);
            this.Controls.Add(this.laComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.laValidity);
            this.Controls.Add(this.tbValidity);
            this.Controls.Add(this.laScore);
            this.Controls.Add(this.tbScore);
            this.Controls.Add(this.laTimes);
            this.Controls.Add(this.tbTimes);
            this.Controls.Add(this.laBalance);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.laType);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.laBirthday);
            this.Controls.Add(this.tbBirthday);
            this.Controls.Add(this.laSex);
            this.Controls.Add(this.cbSex);
            this.Controls.Add(this.laTel);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.laName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.laKeyword);
            this.Controls.Add(this.tbKeyword);
            this.Name = "ModifyMember";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改会员信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laKeyword;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.Label laName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label laTel;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.Label laSex;
        private System.Windows.Forms.ComboBox cbSex;
        private System.Windows.Forms.Label laBirthday;
        private System.Windows.Forms.TextBox tbBirthday;
        private System.Windows.Forms.Label laType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label laBalance;
        private System.Windows.Forms.TextBox tbBalance;
        private System.Windows.Forms.Label laTimes;
        private System.Windows.Forms.TextBox tbTimes;
        private System.Windows.Forms.Label laScore;
        private System.Windows.Forms.TextBox tbScore;
        private System.Windows.Forms.Label laValidity;
        private System.Windows.Forms.TextBox tbValidity;
        private System.Windows.Forms.Label laComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Button btnSetPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
    }
}
