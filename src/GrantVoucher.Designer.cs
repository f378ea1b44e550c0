namespace CYVADOR
{
    partial class GrantVoucher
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
            this.cbConsumeDays = new System.Windows.Forms.CheckBox();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.cbMemberType = new System.Windows.Forms.CheckBox();
            this.tbConsumeDays = new System.Windows.Forms.TextBox();
            this.rbSameAmount = new System.Windows.Forms.RadioButton();
            this.rbRandAmount = new System.Windows.Forms.RadioButton();
            this.tbSameAmount = new System.Windows.Forms.TextBox();
            this.tbAmountFrom = new System.Windows.Forms.TextBox();
            this.tbAmountTo = new System.Windows.Forms.TextBox();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.lable2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbValidity = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGrant = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbNoticeSMS = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbOnlyOne = new System.Windows.Forms.CheckBox();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.laNum = new System.Windows.Forms.Label();
            this.tbNum = new System.Windows.Forms.TextBox();
            this.cbBalance = new System.Windows.Forms.CheckBox();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbConsumeDays
            // 
            this.cbConsumeDays.AutoSize = true;
            this.cbConsumeDays.Location = new System.Drawing.Point(32, 129);
            this.cbConsumeDays.Name = "cbConsumeDays";
            this.cbConsumeDays.Size = new System.Drawing.Size(177, 22);
            this.cbConsumeDays.TabIndex = 5;
            this.cbConsumeDays.Text = "超过多少天未消费";
            this.cbConsumeDays.UseVisualStyleBackColor = true;
            this.cbConsumeDays.CheckedChanged += new System.EventHandler(this.cbConsumeDays_CheckedChanged);
            // 
            // cbAll
            // 
            this.cbAll.AutoSize = true;
            this.cbAll.Location = new System.Drawing.Point(32, 59);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(105, 22);
            this.cbAll.TabIndex = 2;
            this.cbAll.Text = "所有会员";
            this.cbAll.UseVisualStyleBackColor = true;
            // 
            // cbType
            // 
            this.cbType.AccessibleDescription = "请选择发放的会员类型";
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(148, 163);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(99, 26);
            this.cbType.TabIndex = 8;
            // 
            // cbMemberType
            // 
            this.cbMemberType.AutoSize = true;
            this.cbMemberType.Location = new System.Drawing.Point(33, 166);
            this.cbMemberType.Name = "cbMemberType";
            this.cbMemberType.Size = new System.Drawing.Size(105, 22);
            this.cbMemberType.TabIndex = 7;
            this.cbMemberType.Text = "会员类型";
            this.cbMemberType.UseVisualStyleBackColor = true;
            this.cbMemberType.CheckedChanged += new System.EventHandler(this.cbMemberType_CheckedChanged);
            // 
            // tbConsumeDays
            // 
            this.tbConsumeDays.AccessibleDescription = "请输入未消费的天数";
            this.tbConsumeDays.Location = new System.Drawing.Point(209, 129);
            this.tbConsumeDays.Name = "tbConsumeDays";
            this.tbConsumeDays.Size = new System.Drawing.Size(44, 28);
            this.tbConsumeDays.TabIndex = 6;
            // 
            // rbSameAmount
            // 
            this.rbSameAmount.AutoSize = true;
            this.rbSameAmount.Location = new System.Drawing.Point(33, 252);
            this.rbSameAmount.Name = "rbSameAmount";
            this.rbSameAmount.Size = new System.Drawing.Size(104, 22);
            this.rbSameAmount.TabIndex = 11;
            this.rbSameAmount.TabStop = true;
            this.rbSameAmount.Text = "统一金额";
            this.rbSameAmount.UseVisualStyleBackColor = true;
            this.rbSameAmount.CheckedChanged += new System.EventHandler(this.rbSameAmount_CheckedChanged);
            // 
            // rbRandAmount
            // 
            this.rbRandAmount.AutoSize = true;
            this.rbRandAmount.Location = new System.Drawing.Point(33, 290);
            this.rbRandAmount.Name = "rbRandAmount";
            this.rbRandAmount.Size = new System.Drawing.Size(104, 22);
            this.rbRandAmount.TabIndex = 13;
            this.rbRandAmount.TabStop = true;
            this.rbRandAmount.Text = "随机金额";
            this.rbRandAmount.UseVisualStyleBackColor = true;
            this.rbRandAmount.CheckedChanged += new System.EventHandler(this.rbRandAmount_CheckedChanged);
            // 
            // tbSameAmount
            // 
            this.tbSameAmount.Location = new System.Drawing.Point(150, 246);
            this.tbSameAmount.Name = "tbSameAmount";
            this.tbSameAmount.Size = new System.Drawing.Size(58, 28);
            this.tbSameAmount.TabIndex = 12;
            // 
            // tbAmountFrom
            // 
            this.tbAmountFrom.AccessibleDescription = "随机金额最小值";
            this.tbAmountFrom.Location = new System.Drawing.Point(175, 289);
            this.tbAmountFrom.Name = "tbAmountFrom";
            this.tbAmountFrom.Size = new System.Drawing.Size(58, 28);
            this.tbAmountFrom.TabIndex = 14;
            // 
            // tbAmountTo
            // 
            this.tbAmountTo.AccessibleDescription = "随机金额最大值";
            this.tbAmountTo.Location = new System.Drawing.Point(265, 288);
            this.tbAmountTo.Name = "tbAmountTo";
            this.tbAmountTo.Size = new System.Drawing.Size(58, 28);
            this.tbAmountTo.TabIndex = 15;
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "适用项目";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(116, 329);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(130, 26);
            this.cbProject.TabIndex = 16;
            // 
            // lable2
            // 
            this.lable2.AutoSize = true;
            this.lable2.Location = new System.Drawing.Point(28, 332);
            this.lable2.Name = "lable2";
            this.lable2.Size = new System.Drawing.Size(80, 18);
            this.lable2.TabIndex = 26;
            this.lable2.Text = "适用项目";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 372);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 18);
            this.label1.TabIndex = 27;
            this.label1.Text = "有效期";
            // 
            // tbValidity
            // 
            this.tbValidity.AccessibleDescription = "有效期天数";
            this.tbValidity.Location = new System.Drawing.Point(116, 369);
            this.tbValidity.Name = "tbValidity";
            this.tbValidity.Size = new System.Drawing.Size(58, 28);
            this.tbValidity.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(182, 372);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 18);
            this.label2.TabIndex = 28;
            this.label2.Text = "天";
            // 
            // btnGrant
            // 
            this.btnGrant.Location = new System.Drawing.Point(367, 123);
            this.btnGrant.Name = "btnGrant";
            this.btnGrant.Size = new System.Drawing.Size(90, 55);
            this.btnGrant.TabIndex = 19;
            this.btnGrant.Text = "发放";
            this.btnGrant.UseVisualStyleBackColor = true;
            this.btnGrant.Click += new System.EventHandler(this.btnGrant_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(367, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 55);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbNoticeSMS
            // 
            this.cbNoticeSMS.AutoSize = true;
            this.cbNoticeSMS.Location = new System.Drawing.Point(33, 406);
            this.cbNoticeSMS.Name = "cbNoticeSMS";
            this.cbNoticeSMS.Size = new System.Drawing.Size(141, 22);
            this.cbNoticeSMS.TabIndex = 18;
            this.cbNoticeSMS.Text = "发送提醒通知";
            this.cbNoticeSMS.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(142, 293);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 18);
            this.label3.TabIndex = 24;
            this.label3.Text = "从";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(235, 294);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 18);
            this.label4.TabIndex = 25;
            this.label4.Text = "到";
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "代金券名称";
            this.tbName.Location = new System.Drawing.Point(139, 19);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(181, 28);
            this.tbName.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 18);
            this.label5.TabIndex = 21;
            this.label5.Text = "代金券名称";
            // 
            // cbOnlyOne
            // 
            this.cbOnlyOne.AutoSize = true;
            this.cbOnlyOne.Location = new System.Drawing.Point(31, 90);
            this.cbOnlyOne.Name = "cbOnlyOne";
            this.cbOnlyOne.Size = new System.Drawing.Size(105, 22);
            this.cbOnlyOne.TabIndex = 3;
            this.cbOnlyOne.Text = "单个会员";
            this.cbOnlyOne.UseVisualStyleBackColor = true;
            this.cbOnlyOne.CheckedChanged += new System.EventHandler(this.cbOnlyOne_CheckedChanged);
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入卡号或手机号码";
            this.tbKeyword.Location = new System.Drawing.Point(139, 88);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(138, 28);
            this.tbKeyword.TabIndex = 4;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            // 
            // laNum
            // 
            this.laNum.AutoSize = true;
            this.laNum.Location = new System.Drawing.Point(326, 22);
            this.laNum.Name = "laNum";
            this.laNum.Size = new System.Drawing.Size(44, 18);
            this.laNum.TabIndex = 22;
            this.laNum.Text = "张数";
            // 
            // tbNum
            // 
            this.tbNum.AccessibleDescription = "代金券张数";
            this.tbNum.Location = new System.Drawing.Point(376, 19);
            this.tbNum.Name = "tbNum";
            this.tbNum.Size = new System.Drawing.Size(85, 28);
            this.tbNum.TabIndex = 1;
            // 
            // cbBalance
            // 
            this.cbBalance.AutoSize = true;
            this.cbBalance.Location = new System.Drawing.Point(32, 197);
            this.cbBalance.Name = "cbBalance";
            this.cbBalance.Size = new System.Drawing.Size(105, 22);
            this.cbBalance.TabIndex = 9;
            this.cbBalance.Text = "余额小于";
            this.cbBalance.UseVisualStyleBackColor = true;
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "请输入未消费的天数";
            this.tbBalance.Location = new System.Drawing.Point(144, 195);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.Size = new System.Drawing.Size(44, 28);
            this.tbBalance.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(199, 200);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 18);
            this.label6.TabIndex = 23;
            this.label6.Text = "元";
            // 
            // GrantVoucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 440);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbBalance);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.laNum);
            this.Controls.Add(this.tbNum);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.cbOnlyOne);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbNoticeSMS);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGrant);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbValidity);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lable2);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.tbAmountTo);
            this.Controls.Add(this.tbAmountFrom);
            this.Controls.Add(this.tbSameAmount);
            this.Controls.Add(this.rbRandAmount);
            this.Controls.Add(this.rbSameAmount);
            this.Controls.Add(this.cbConsumeDays);
            this.Controls.Add(this.cbAll);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.cbMemberType);
            this.Controls.Add(this.tbConsumeDays);
            this.KeyPreview = true;
            this.Name = "GrantVoucher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发放代金券";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GrantVoucher_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbConsumeDays;
        private System.Windows.Forms.CheckBox cbAll;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.CheckBox cbMemberType;
        private System.Windows.Forms.TextBox tbConsumeDays;
        private System.Windows.Forms.RadioButton rbSameAmount;
        private System.Windows.Forms.RadioButton rbRandAmount;
        private System.Windows.Forms.TextBox tbSameAmount;
        private System.Windows.Forms.TextBox tbAmountFrom;
        private System.Windows.Forms.TextBox tbAmountTo;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label lable2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbValidity;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnGrant;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbNoticeSMS;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbOnlyOne;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.Label laNum;
        private System.Windows.Forms.TextBox tbNum;
        private System.Windows.Forms.CheckBox cbBalance;
        private System.Windows.Forms.TextBox tbBalance;
        private System.Windows.Forms.Label label6;
    }
}
