namespace CYVADOR
{
    partial class GroupSMS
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.tbTel = new System.Windows.Forms.TextBox();
            this.cbSystem = new System.Windows.Forms.CheckBox();
            this.tbSMS = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.tbValidityDays = new System.Windows.Forms.TextBox();
            this.tbConsumeDays = new System.Windows.Forms.TextBox();
            this.cbMemberType = new System.Windows.Forms.CheckBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.cbBalance = new System.Windows.Forms.CheckBox();
            this.cbConsumeDays = new System.Windows.Forms.CheckBox();
            this.cbValidity = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSendWeixin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbTel
            // 
            this.tbTel.AccessibleDescription = "请输入目标号码";
            this.tbTel.Location = new System.Drawing.Point(12, 205);
            this.tbTel.Multiline = true;
            this.tbTel.Name = "tbTel";
            this.tbTel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTel.Size = new System.Drawing.Size(224, 160);
            this.tbTel.TabIndex = 1;
            // 
            // cbSystem
            // 
            this.cbSystem.AutoSize = true;
            this.cbSystem.Location = new System.Drawing.Point(339, 40);
            this.cbSystem.Name = "cbSystem";
            this.cbSystem.Size = new System.Drawing.Size(213, 22);
            this.cbSystem.TabIndex = 2;
            this.cbSystem.Text = "是否包含本系统的客人";
            this.cbSystem.UseVisualStyleBackColor = true;
            this.cbSystem.CheckedChanged += new System.EventHandler(this.cbSystem_CheckedChanged);
            // 
            // tbSMS
            // 
            this.tbSMS.AccessibleDescription = "请输入短信内容";
            this.tbSMS.Location = new System.Drawing.Point(12, 66);
            this.tbSMS.Multiline = true;
            this.tbSMS.Name = "tbSMS";
            this.tbSMS.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbSMS.Size = new System.Drawing.Size(308, 112);
            this.tbSMS.TabIndex = 0;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(384, 274);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(115, 34);
            this.btnSend.TabIndex = 12;
            this.btnSend.Text = "短信群发";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 15;
            this.label1.Text = "群发内容";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 181);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.TabIndex = 16;
            this.label2.Text = "目标号码";
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "请输入余额限定值";
            this.tbBalance.Location = new System.Drawing.Point(488, 109);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.Size = new System.Drawing.Size(64, 28);
            this.tbBalance.TabIndex = 5;
            // 
            // tbValidityDays
            // 
            this.tbValidityDays.AccessibleDescription = "请输入即将到期的天数";
            this.tbValidityDays.Location = new System.Drawing.Point(577, 192);
            this.tbValidityDays.Name = "tbValidityDays";
            this.tbValidityDays.Size = new System.Drawing.Size(44, 28);
            this.tbValidityDays.TabIndex = 9;
            // 
            // tbConsumeDays
            // 
            this.tbConsumeDays.AccessibleDescription = "请输入未消费的天数";
            this.tbConsumeDays.Location = new System.Drawing.Point(561, 156);
            this.tbConsumeDays.Name = "tbConsumeDays";
            this.tbConsumeDays.Size = new System.Drawing.Size(44, 28);
            this.tbConsumeDays.TabIndex = 7;
            // 
            // cbMemberType
            // 
            this.cbMemberType.AutoSize = true;
            this.cbMemberType.Location = new System.Drawing.Point(381, 232);
            this.cbMemberType.Name = "cbMemberType";
            this.cbMemberType.Size = new System.Drawing.Size(105, 22);
            this.cbMemberType.TabIndex = 10;
            this.cbMemberType.Text = "会员类型";
            this.cbMemberType.UseVisualStyleBackColor = true;
            this.cbMemberType.CheckedChanged += new System.EventHandler(this.cbMemberType_CheckedChanged);
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(496, 229);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(99, 26);
            this.cbType.TabIndex = 11;
            // 
            // cbAll
            // 
            this.cbAll.AutoSize = true;
            this.cbAll.Location = new System.Drawing.Point(379, 79);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(87, 22);
            this.cbAll.TabIndex = 3;
            this.cbAll.Text = "无条件";
            this.cbAll.UseVisualStyleBackColor = true;
            // 
            // cbBalance
            // 
            this.cbBalance.AutoSize = true;
            this.cbBalance.Location = new System.Drawing.Point(380, 114);
            this.cbBalance.Name = "cbBalance";
            this.cbBalance.Size = new System.Drawing.Size(105, 22);
            this.cbBalance.TabIndex = 4;
            this.cbBalance.Text = "余额小于";
            this.cbBalance.UseVisualStyleBackColor = true;
            this.cbBalance.CheckedChanged += new System.EventHandler(this.cbBalance_CheckedChanged);
            // 
            // cbConsumeDays
            // 
            this.cbConsumeDays.AutoSize = true;
            this.cbConsumeDays.Location = new System.Drawing.Point(384, 156);
            this.cbConsumeDays.Name = "cbConsumeDays";
            this.cbConsumeDays.Size = new System.Drawing.Size(177, 22);
            this.cbConsumeDays.TabIndex = 6;
            this.cbConsumeDays.Text = "超过多少天未消费";
            this.cbConsumeDays.UseVisualStyleBackColor = true;
            this.cbConsumeDays.CheckedChanged += new System.EventHandler(this.cbConsumeDays_CheckedChanged);
            // 
            // cbValidity
            // 
            this.cbValidity.AutoSize = true;
            this.cbValidity.Location = new System.Drawing.Point(381, 194);
            this.cbValidity.Name = "cbValidity";
            this.cbValidity.Size = new System.Drawing.Size(195, 22);
            this.cbValidity.TabIndex = 8;
            this.cbValidity.Text = "还有多少天即将到期";
            this.cbValidity.UseVisualStyleBackColor = true;
            this.cbValidity.CheckedChanged += new System.EventHandler(this.cbValidity_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(543, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 36);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSendWeixin
            // 
            this.btnSendWeixin.Location = new System.Drawing.Point(384, 314);
            this.btnSendWeixin.Name = "btnSendWeixin";
            this.btnSendWeixin.Size = new System.Drawing.Size(115, 34);
            this.btnSendWeixin.TabIndex = 13;
            this.btnSendWeixin.Text = "微信群发";
            this.btnSendWeixin.UseVisualStyleBackColor = true;
            this.btnSendWeixin.Click += new System.EventHandler(this.btnSendWeixin_Click);
            // 
            // GroupSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 376);
            this.Controls.Add(this.btnSendWeixin);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbValidity);
            this.Controls.Add(this.cbConsumeDays);
            this.Controls.Add(this.cbBalance);
            this.Controls.Add(this.cbAll);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.cbMemberType);
            this.Controls.Add(this.tbConsumeDays);
            this.Controls.Add(this.tbValidityDays);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.tbSMS);
            this.Controls.Add(this.cbSystem);
            this.Controls.Add(this.tbTel);
            this.KeyPreview = true;
            this.Name = "GroupSMS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "群发短信/微信";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GroupSMS_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.CheckBox cbSystem;
        private System.Windows.Forms.TextBox tbSMS;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbBalance;
        private System.Windows.Forms.TextBox tbValidityDays;
        private System.Windows.Forms.TextBox tbConsumeDays;
        private System.Windows.Forms.CheckBox cbMemberType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.CheckBox cbAll;
        private System.Windows.Forms.CheckBox cbBalance;
        private System.Windows.Forms.CheckBox cbConsumeDays;
        private System.Windows.Forms.CheckBox cbValidity;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSendWeixin;
    }
}
