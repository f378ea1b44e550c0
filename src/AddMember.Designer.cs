namespace CYVADOR
{
    partial class AddMember
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tbID = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSetPassword = new System.Windows.Forms.Button();
            this.tbLargess = new System.Windows.Forms.TextBox();
            this.laLargess = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.laValidity = new System.Windows.Forms.Label();
            this.tbValidity = new System.Windows.Forms.TextBox();
            this.tbScore = new System.Windows.Forms.TextBox();
            this.lbScore = new System.Windows.Forms.Label();
            this.tbReferee = new System.Windows.Forms.TextBox();
            this.laReferee = new System.Windows.Forms.Label();
            this.cbOperatorReferee = new System.Windows.Forms.ComboBox();
            this.laBirthday = new System.Windows.Forms.Label();
            this.tbBirthday = new System.Windows.Forms.TextBox();
            this.cbSex = new System.Windows.Forms.ComboBox();
            this.laSex = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.laComment = new System.Windows.Forms.Label();
            this.btnBindWeixin = new System.Windows.Forms.Button();
            this.tbRefereeFriend = new System.Windows.Forms.TextBox();
            this.laRefereeFriend = new System.Windows.Forms.Label();
            this.cbPayment = new System.Windows.Forms.ComboBox();
            this.laPayment = new System.Windows.Forms.Label();
            this.laTimes = new System.Windows.Forms.Label();
            this.tbTimes = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbID
            // 
            this.tbID.AccessibleName = "请输入卡号";
            this.tbID.Location = new System.Drawing.Point(99, 35);
            this.tbID.Name = "tbID";
            this.tbID.Size = new System.Drawing.Size(186, 28);
            this.tbID.TabIndex = 0;
            this.tbID.Tag = "请输入卡号";
            this.tbID.TextChanged += new System.EventHandler(this.tbID_TextChanged);
            this.tbID.Enter += new System.EventHandler(this.tbID_Enter);
            this.tbID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbID_KeyDown);
            this.tbID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbID_KeyPress);
            // 
            // tbName
            // 
            this.tbName.AccessibleName = "请输入姓名";
            this.tbName.Location = new System.Drawing.Point(99, 98);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(116, 28);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            this.tbName.Leave += new System.EventHandler(this.tbName_Leave);
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "请输入充值金额";
            this.tbBalance.AccessibleName = "";
            this.tbBalance.Location = new System.Drawing.Point(99, 233);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.Size = new System.Drawing.Size(78, 28);
            this.tbBalance.TabIndex = 9;
            this.tbBalance.TextChanged += new System.EventHandler(this.tbBalance_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 18);
            this.label1.TabIndex = 20;
            this.label1.Text = "*卡号";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(192, 430);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 41);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 18);
            this.label2.TabIndex = 21;
            this.label2.Text = "*姓名";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 236);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 18);
            this.label3.TabIndex = 26;
            this.label3.Text = "*金额";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 18);
            this.label4.TabIndex = 22;
            this.label4.Text = "*电话";
            // 
            // tbTel
            // 
            this.tbTel.AccessibleName = "请输入电话号码";
            this.tbTel.Location = new System.Drawing.Point(98, 140);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(166, 28);
            this.tbTel.TabIndex = 4;
            this.tbTel.TextChanged += new System.EventHandler(this.tbTel_TextChanged);
            // 
            // cbType
            // 
            this.cbType.AccessibleDescription = "请选择会员类型";
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(99, 192);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(165, 26);
            this.cbType.TabIndex = 7;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 193);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 18);
            this.label5.TabIndex = 25;
            this.label5.Text = "*会员类型";
            // 
            // btnSetPassword
            // 
            this.btnSetPassword.Location = new System.Drawing.Point(277, 101);
            this.btnSetPassword.Name = "btnSetPassword";
            this.btnSetPassword.Size = new System.Drawing.Size(138, 28);
            this.btnSetPassword.TabIndex = 2;
            this.btnSetPassword.Text = "设置用户密码";
            this.btnSetPassword.UseVisualStyleBackColor = true;
            this.btnSetPassword.Click += new System.EventHandler(this.btnSetPassword_Click);
            // 
            // tbLargess
            // 
            this.tbLargess.AccessibleDescription = "赠送金额";
            this.tbLargess.Location = new System.Drawing.Point(231, 236);
            this.tbLargess.Name = "tbLargess";
            this.tbLargess.Size = new System.Drawing.Size(74, 28);
            this.tbLargess.TabIndex = 10;
            this.tbLargess.TextChanged += new System.EventHandler(this.tbLargess_TextChanged);
            // 
            // laLargess
            // 
            this.laLargess.AutoSize = true;
            this.laLargess.Location = new System.Drawing.Point(179, 239);
            this.laLargess.Name = "laLargess";
            this.laLargess.Size = new System.Drawing.Size(53, 18);
            this.laLargess.TabIndex = 27;
            this.laLargess.Text = "*赠送";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(316, 435);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 31);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // laValidity
            // 
            this.laValidity.AutoSize = true;
            this.laValidity.Location = new System.Drawing.Point(24, 289);
            this.laValidity.Name = "laValidity";
            this.laValidity.Size = new System.Drawing.Size(71, 18);
            this.laValidity.TabIndex = 31;
            this.laValidity.Text = "*有效期";
            // 
            // tbValidity
            // 
            this.tbValidity.AccessibleDescription = "请输入有效期，以天为单位";
            this.tbValidity.Location = new System.Drawing.Point(98, 286);
            this.tbValidity.Name = "tbValidity";
            this.tbValidity.Size = new System.Drawing.Size(91, 28);
            this.tbValidity.TabIndex = 12;
            // 
            // tbScore
            // 
            this.tbScore.AccessibleDescription = "请输入积分";
            this.tbScore.Location = new System.Drawing.Point(96, 331);
            this.tbScore.Name = "tbScore";
            this.tbScore.Size = new System.Drawing.Size(91, 28);
            this.tbScore.TabIndex = 13;
            // 
            // lbScore
            // 
            this.lbScore.AutoSize = true;
            this.lbScore.Location = new System.Drawing.Point(38, 335);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(44, 18);
            this.lbScore.TabIndex = 33;
            this.lbScore.Text = "积分";
            // 
            // tbReferee
            // 
            this.tbReferee.AccessibleDescription = "请输入推荐办卡的客人卡号，姓名或电话号码";
            this.tbReferee.Location = new System.Drawing.Point(304, 332);
            this.tbReferee.Name = "tbReferee";
            this.tbReferee.Size = new System.Drawing.Size(152, 28);
            this.tbReferee.TabIndex = 15;
            this.tbReferee.TextChanged += new System.EventHandler(this.tbReferee_TextChanged);
            // 
            // laReferee
            // 
            this.laReferee.AutoSize = true;
            this.laReferee.Location = new System.Drawing.Point(228, 289);
            this.laReferee.Name = "laReferee";
            this.laReferee.Size = new System.Drawing.Size(62, 18);
            this.laReferee.TabIndex = 32;
            this.laReferee.Text = "推荐人";
            // 
            // cbOperatorReferee
            // 
            this.cbOperatorReferee.AccessibleDescription = "请选择推荐办卡的技师";
            this.cbOperatorReferee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperatorReferee.FormattingEnabled = true;
            this.cbOperatorReferee.Location = new System.Drawing.Point(304, 287);
            this.cbOperatorReferee.Name = "cbOperatorReferee";
            this.cbOperatorReferee.Size = new System.Drawing.Size(125, 26);
            this.cbOperatorReferee.TabIndex = 14;
            // 
            // laBirthday
            // 
            this.laBirthday.AutoSize = true;
            this.laBirthday.Location = new System.Drawing.Point(412, 147);
            this.laBirthday.Name = "laBirthday";
            this.laBirthday.Size = new System.Drawing.Size(80, 18);
            this.laBirthday.TabIndex = 24;
            this.laBirthday.Text = "出生日期";
            // 
            // tbBirthday
            // 
            this.tbBirthday.AccessibleName = "请输入客人出生日期";
            this.tbBirthday.Location = new System.Drawing.Point(497, 142);
            this.tbBirthday.Name = "tbBirthday";
            this.tbBirthday.Size = new System.Drawing.Size(116, 28);
            this.tbBirthday.TabIndex = 6;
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
            this.cbSex.Location = new System.Drawing.Point(326, 143);
            this.cbSex.Name = "cbSex";
            this.cbSex.Size = new System.Drawing.Size(81, 26);
            this.cbSex.TabIndex = 5;
            // 
            // laSex
            // 
            this.laSex.AutoSize = true;
            this.laSex.Location = new System.Drawing.Point(276, 146);
            this.laSex.Name = "laSex";
            this.laSex.Size = new System.Drawing.Size(44, 18);
            this.laSex.TabIndex = 23;
            this.laSex.Text = "性别";
            // 
            // tbComment
            // 
            this.tbComment.AcceptsReturn = true;
            this.tbComment.AccessibleDescription = "备注信息";
            this.tbComment.Location = new System.Drawing.Point(503, 223);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbComment.Size = new System.Drawing.Size(268, 135);
            this.tbComment.TabIndex = 17;
            // 
            // laComment
            // 
            this.laComment.AutoSize = true;
            this.laComment.Location = new System.Drawing.Point(494, 195);
            this.laComment.Name = "laComment";
            this.laComment.Size = new System.Drawing.Size(80, 18);
            this.laComment.TabIndex = 30;
            this.laComment.Text = "备注信息";
            // 
            // btnBindWeixin
            // 
            this.btnBindWeixin.Location = new System.Drawing.Point(441, 100);
            this.btnBindWeixin.Name = "btnBindWeixin";
            this.btnBindWeixin.Size = new System.Drawing.Size(128, 29);
            this.btnBindWeixin.TabIndex = 3;
            this.btnBindWeixin.Text = "绑定微信账号";
            this.btnBindWeixin.UseVisualStyleBackColor = true;
            this.btnBindWeixin.Click += new System.EventHandler(this.btnBindWeixin_Click);
            // 
            // tbRefereeFriend
            // 
            this.tbRefereeFriend.AccessibleDescription = "请输入被推荐朋友的手机号，可输入多个手机号，逗号间隔";
            this.tbRefereeFriend.Location = new System.Drawing.Point(306, 381);
            this.tbRefereeFriend.Name = "tbRefereeFriend";
            this.tbRefereeFriend.Size = new System.Drawing.Size(436, 28);
            this.tbRefereeFriend.TabIndex = 16;
            // 
            // laRefereeFriend
            // 
            this.laRefereeFriend.AutoSize = true;
            this.laRefereeFriend.Location = new System.Drawing.Point(201, 387);
            this.laRefereeFriend.Name = "laRefereeFriend";
            this.laRefereeFriend.Size = new System.Drawing.Size(98, 18);
            this.laRefereeFriend.TabIndex = 34;
            this.laRefereeFriend.Text = "推荐给朋友";
            // 
            // cbPayment
            // 
            this.cbPayment.AccessibleDescription = "请选择支付方式";
            this.cbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayment.FormattingEnabled = true;
            this.cbPayment.Location = new System.Drawing.Point(399, 239);
            this.cbPayment.Name = "cbPayment";
            this.cbPayment.Size = new System.Drawing.Size(98, 26);
            this.cbPayment.TabIndex = 11;
            // 
            // laPayment
            // 
            this.laPayment.AutoSize = true;
            this.laPayment.Location = new System.Drawing.Point(312, 242);
            this.laPayment.Name = "laPayment";
            this.laPayment.Size = new System.Drawing.Size(89, 18);
            this.laPayment.TabIndex = 28;
            this.laPayment.Text = "*支付方式";
            // 
            // laTimes
            // 
            this.laTimes.AutoSize = true;
            this.laTimes.Location = new System.Drawing.Point(280, 195);
            this.laTimes.Name = "laTimes";
            this.laTimes.Size = new System.Drawing.Size(53, 18);
            this.laTimes.TabIndex = 29;
            this.laTimes.Text = "*次数";
            // 
            // tbTimes
            // 
            this.tbTimes.AccessibleDescription = "请输入充值次数";
            this.tbTimes.AccessibleName = "";
            this.tbTimes.Location = new System.Drawing.Point(334, 192);
            this.tbTimes.Name = "tbTimes";
            this.tbTimes.Size = new System.Drawing.Size(78, 28);
            this.tbTimes.TabIndex = 8;
            this.tbTimes.TextChanged += new System.EventHandler(this.tbTimes_TextChanged);
            // 
            // AddMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 478);
            this.Controls.Add(this.laTimes);
            this.Controls.Add(this.tbTimes);
            this.Controls.Add(this.cbPayment);
            this.Controls.Add(this.laPayment);
            this.Controls.Add(this.laRefereeFriend);
            this.Controls.Add(this.tbRefereeFriend);
            this.Controls.Add(this.btnBindWeixin);
            this.Controls.Add(this.laComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.cbSex);
            this.Controls.Add(this.laSex);
            this.Controls.Add(this.laBirthday);
            this.Controls.Add(this.tbBirthday);
            this.Controls.Add(this.cbOperatorReferee);
            this.Controls.Add(this.tbReferee);
            this.Controls.Add(this.laReferee);
            this.Controls.Add(this.tbScore);
            this.Controls.Add(this.lbScore);
            this.Controls.Add(this.tbValidity);
            this.Controls.Add(this.laValidity);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.laLargess);
            this.Controls.Add(this.tbLargess);
            this.Controls.Add(this.btnSetPassword);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbID);
            this.KeyPreview = true;
            this.Name = "AddMember";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "办卡";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddMember_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbBalance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSetPassword;
        private System.Windows.Forms.TextBox tbLargess;
        private System.Windows.Forms.Label laLargess;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label laValidity;
        private System.Windows.Forms.TextBox tbValidity;
        private System.Windows.Forms.TextBox tbScore;
        private System.Windows.Forms.Label lbScore;
        private System.Windows.Forms.TextBox tbReferee;
        private System.Windows.Forms.Label laReferee;
        private System.Windows.Forms.ComboBox cbOperatorReferee;
        private System.Windows.Forms.Label laBirthday;
        private System.Windows.Forms.TextBox tbBirthday;
        private System.Windows.Forms.ComboBox cbSex;
        private System.Windows.Forms.Label laSex;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label laComment;
        private System.Windows.Forms.Button btnBindWeixin;
        private System.Windows.Forms.TextBox tbRefereeFriend;
        private System.Windows.Forms.Label laRefereeFriend;
        private System.Windows.Forms.ComboBox cbPayment;
        private System.Windows.Forms.Label laPayment;
        private System.Windows.Forms.Label laTimes;
        private System.Windows.Forms.TextBox tbTimes;
    }
}
