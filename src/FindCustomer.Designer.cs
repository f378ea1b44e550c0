namespace CYVADOR
{
    partial class FindCustomer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbID = new System.Windows.Forms.TextBox();
            this.tbFrom = new System.Windows.Forms.TextBox();
            this.tbTo = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnRecharge = new System.Windows.Forms.Button();
            this.btnReturn = new System.Windows.Forms.Button();
            this.rbToday = new System.Windows.Forms.RadioButton();
            this.rbMonth = new System.Windows.Forms.RadioButton();
            this.rbLastMonth = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnModifyRecord = new System.Windows.Forms.Button();
            this.btnRevokeRecord = new System.Windows.Forms.Button();
            this.btnFindHistory = new System.Windows.Forms.Button();
            this.lbRecord = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.修改消费记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销消费记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.统计ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重发微信通知ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重发短信通知ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTotal = new System.Windows.Forms.Button();
            this.laMemID = new System.Windows.Forms.Label();
            this.laName = new System.Windows.Forms.Label();
            this.rbTheDayBefore = new System.Windows.Forms.RadioButton();
            this.rbYesterday = new System.Windows.Forms.RadioButton();
            this.rbAllTime = new System.Windows.Forms.RadioButton();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbID
            // 
            this.tbID.AccessibleName = "请确认客人卡号";
            this.tbID.Location = new System.Drawing.Point(55, 70);
            this.tbID.Name = "tbID";
            this.tbID.ReadOnly = true;
            this.tbID.Size = new System.Drawing.Size(70, 28);
            this.tbID.TabIndex = 1;
            this.tbID.TextChanged += new System.EventHandler(this.tbID_TextChanged);
            // 
            // tbFrom
            // 
            this.tbFrom.AccessibleName = "请输入开始日期";
            this.tbFrom.Location = new System.Drawing.Point(228, 91);
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.Size = new System.Drawing.Size(162, 28);
            this.tbFrom.TabIndex = 10;
            // 
            // tbTo
            // 
            this.tbTo.AccessibleName = "请输入结束日期";
            this.tbTo.Location = new System.Drawing.Point(412, 93);
            this.tbTo.Name = "tbTo";
            this.tbTo.Size = new System.Drawing.Size(162, 28);
            this.tbTo.TabIndex = 11;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(656, 22);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(131, 28);
            this.btnFind.TabIndex = 12;
            this.btnFind.Text = "查询消费记录";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnRecharge
            // 
            this.btnRecharge.Location = new System.Drawing.Point(656, 56);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(131, 28);
            this.btnRecharge.TabIndex = 13;
            this.btnRecharge.Text = "查询充值记录";
            this.btnRecharge.UseVisualStyleBackColor = true;
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(811, 92);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(81, 31);
            this.btnReturn.TabIndex = 19;
            this.btnReturn.Text = "返回";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // rbToday
            // 
            this.rbToday.AutoSize = true;
            this.rbToday.Location = new System.Drawing.Point(233, 32);
            this.rbToday.Name = "rbToday";
            this.rbToday.Size = new System.Drawing.Size(86, 22);
            this.rbToday.TabIndex = 3;
            this.rbToday.TabStop = true;
            this.rbToday.Text = "当天内";
            this.rbToday.UseVisualStyleBackColor = true;
            this.rbToday.CheckedChanged += new System.EventHandler(this.rbWeek_CheckedChanged);
            this.rbToday.Click += new System.EventHandler(this.rbWeek_Click);
            // 
            // rbMonth
            // 
            this.rbMonth.AutoSize = true;
            this.rbMonth.Location = new System.Drawing.Point(233, 62);
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.Size = new System.Drawing.Size(86, 22);
            this.rbMonth.TabIndex = 6;
            this.rbMonth.TabStop = true;
            this.rbMonth.Text = "本月内";
            this.rbMonth.UseVisualStyleBackColor = true;
            this.rbMonth.CheckedChanged += new System.EventHandler(this.rbMonth_CheckedChanged);
            this.rbMonth.Click += new System.EventHandler(this.rbMonth_Click);
            // 
            // rbLastMonth
            // 
            this.rbLastMonth.AutoSize = true;
            this.rbLastMonth.Location = new System.Drawing.Point(325, 62);
            this.rbLastMonth.Name = "rbLastMonth";
            this.rbLastMonth.Size = new System.Drawing.Size(86, 22);
            this.rbLastMonth.TabIndex = 7;
            this.rbLastMonth.TabStop = true;
            this.rbLastMonth.Text = "上月内";
            this.rbLastMonth.UseVisualStyleBackColor = true;
            this.rbLastMonth.CheckedChanged += new System.EventHandler(this.rbLastMonth_CheckedChanged);
            this.rbLastMonth.Click += new System.EventHandler(this.rbLastMonth_Click);
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(515, 62);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(122, 22);
            this.rbCustom.TabIndex = 9;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "指定时间段";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
            this.rbCustom.Click += new System.EventHandler(this.rbCustom_Click);
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入客人ID，姓名或手机号码a";
            this.tbKeyword.Location = new System.Drawing.Point(14, 30);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(132, 28);
            this.tbKeyword.TabIndex = 0;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请确认客人姓名";
            this.tbName.Location = new System.Drawing.Point(55, 108);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(160, 28);
            this.tbName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(242, 18);
            this.label1.TabIndex = 20;
            this.label1.Text = "请输入卡号，姓名或手机号码";
            // 
            // btnModifyRecord
            // 
            this.btnModifyRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifyRecord.Location = new System.Drawing.Point(839, 151);
            this.btnModifyRecord.Name = "btnModifyRecord";
            this.btnModifyRecord.Size = new System.Drawing.Size(135, 39);
            this.btnModifyRecord.TabIndex = 16;
            this.btnModifyRecord.Text = "修改消费记录";
            this.btnModifyRecord.UseVisualStyleBackColor = true;
            this.btnModifyRecord.Click += new System.EventHandler(this.btnModifyRecord_Click);
            // 
            // btnRevokeRecord
            // 
            this.btnRevokeRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRevokeRecord.Location = new System.Drawing.Point(839, 218);
            this.btnRevokeRecord.Name = "btnRevokeRecord";
            this.btnRevokeRecord.Size = new System.Drawing.Size(135, 37);
            this.btnRevokeRecord.TabIndex = 17;
            this.btnRevokeRecord.Text = "撤销消费记录";
            this.btnRevokeRecord.UseVisualStyleBackColor = true;
            this.btnRevokeRecord.Click += new System.EventHandler(this.btnRevokeRecord_Click);
            // 
            // btnFindHistory
            // 
            this.btnFindHistory.Location = new System.Drawing.Point(656, 90);
            this.btnFindHistory.Name = "btnFindHistory";
            this.btnFindHistory.Size = new System.Drawing.Size(131, 31);
            this.btnFindHistory.TabIndex = 14;
            this.btnFindHistory.Text = "查询余额变动记录";
            this.btnFindHistory.UseVisualStyleBackColor = true;
            this.btnFindHistory.Click += new System.EventHandler(this.btnFindHistory_Click);
            // 
            // lbRecord
            // 
            this.lbRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRecord.ContextMenuStrip = this.contextMenuStrip1;
            this.lbRecord.FormattingEnabled = true;
            this.lbRecord.HorizontalScrollbar = true;
            this.lbRecord.ItemHeight = 18;
            this.lbRecord.Location = new System.Drawing.Point(26, 150);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.ScrollAlwaysVisible = true;
            this.lbRecord.Size = new System.Drawing.Size(807, 238);
            this.lbRecord.TabIndex = 15;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.修改消费记录ToolStripMenuItem,
            this.撤销消费记录ToolStripMenuItem,
            this.统计ToolStripMenuItem,
            this.重发微信通知ToolStripMenuItem,
            this.重发短信通知ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 114);
            // 
            // 修改消费记录ToolStripMenuItem
            // 
            this.修改消费记录ToolStripMenuItem.Name = "修改消费记录ToolStripMenuItem";
            this.修改消费记录ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.修改消费记录ToolStripMenuItem.Text = "修改消费记录";
            this.修改消费记录ToolStripMenuItem.Click += new System.EventHandler(this.修改消费记录ToolStripMenuItem_Click);
            // 
            // 撤销消费记录ToolStripMenuItem
            // 
            this.撤销消费记录ToolStripMenuItem.Name = "撤销消费记录ToolStripMenuItem";
            this.撤销消费记录ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.撤销消费记录ToolStripMenuItem.Text = "撤销消费记录";
            this.撤销消费记录ToolStripMenuItem.Click += new System.EventHandler(this.撤销消费记录ToolStripMenuItem_Click);
            // 
            // 统计ToolStripMenuItem
            // 
            this.统计ToolStripMenuItem.Name = "统计ToolStripMenuItem";
            this.统计ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.统计ToolStripMenuItem.Text = "统计";
            this.统计ToolStripMenuItem.Click += new System.EventHandler(this.统计ToolStripMenuItem_Click);
            // 
            // 重发微信通知ToolStripMenuItem
            // 
            this.重发微信通知ToolStripMenuItem.Name = "重发微信通知ToolStripMenuItem";
            this.重发微信通知ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.重发微信通知ToolStripMenuItem.Text = "重发微信通知";
            this.重发微信通知ToolStripMenuItem.Click += new System.EventHandler(this.重发微信通知ToolStripMenuItem_Click);
            // 
            // 重发短信通知ToolStripMenuItem
            // 
            this.重发短信通知ToolStripMenuItem.Name = "重发短信通知ToolStripMenuItem";
            this.重发短信通知ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.重发短信通知ToolStripMenuItem.Text = "重发短信通知";
            this.重发短信通知ToolStripMenuItem.Click += new System.EventHandler(this.重发短信通知ToolStripMenuItem_Click);
            // 
            // btnTotal
            // 
            this.btnTotal.Location = new System.Drawing.Point(811, 49);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new System.Drawing.Size(81, 35);
            this.btnTotal.TabIndex = 18;
            this.btnTotal.Text = "统计";
            this.btnTotal.UseVisualStyleBackColor = true;
            this.btnTotal.Click += new System.EventHandler(this.btnTotal_Click);
            // 
            // laMemID
            // 
            this.laMemID.AutoSize = true;
            this.laMemID.Location = new System.Drawing.Point(12, 76);
            this.laMemID.Name = "laMemID";
            this.laMemID.Size = new System.Drawing.Size(44, 18);
            this.laMemID.TabIndex = 21;
            this.laMemID.Text = "卡号";
            // 
            // laName
            // 
            this.laName.AutoSize = true;
            this.laName.Location = new System.Drawing.Point(11, 115);
            this.laName.Name = "laName";
            this.laName.Size = new System.Drawing.Size(44, 18);
            this.laName.TabIndex = 22;
            this.laName.Text = "姓名";
            // 
            // rbTheDayBefore
            // 
            this.rbTheDayBefore.AutoSize = true;
            this.rbTheDayBefore.Location = new System.Drawing.Point(412, 32);
            this.rbTheDayBefore.Name = "rbTheDayBefore";
            this.rbTheDayBefore.Size = new System.Drawing.Size(86, 22);
            this.rbTheDayBefore.TabIndex = 5;
            this.rbTheDayBefore.TabStop = true;
            this.rbTheDayBefore.Text = "前天内";
            this.rbTheDayBefore.UseVisualStyleBackColor = true;
            this.rbTheDayBefore.CheckedChanged += new System.EventHandler(this.rbTheDayBefore_CheckedChanged);
            this.rbTheDayBefore.Click += new System.EventHandler(this.rdTheDayBefore_Click);
            // 
            // rbYesterday
            // 
            this.rbYesterday.AutoSize = true;
            this.rbYesterday.Location = new System.Drawing.Point(325, 32);
            this.rbYesterday.Name = "rbYesterday";
            this.rbYesterday.Size = new System.Drawing.Size(86, 22);
            this.rbYesterday.TabIndex = 4;
            this.rbYesterday.TabStop = true;
            this.rbYesterday.Text = "昨天内";
            this.rbYesterday.UseVisualStyleBackColor = true;
            this.rbYesterday.CheckedChanged += new System.EventHandler(this.rbYesterday_CheckedChanged);
            this.rbYesterday.Click += new System.EventHandler(this.rbYesterday_Click);
            // 
            // rbAllTime
            // 
            this.rbAllTime.AutoSize = true;
            this.rbAllTime.Location = new System.Drawing.Point(412, 60);
            this.rbAllTime.Name = "rbAllTime";
            this.rbAllTime.Size = new System.Drawing.Size(104, 22);
            this.rbAllTime.TabIndex = 8;
            this.rbAllTime.TabStop = true;
            this.rbAllTime.Text = "所有时间";
            this.rbAllTime.UseVisualStyleBackColor = true;
            this.rbAllTime.Click += new System.EventHandler(this.rbAllTime_Click);
            // 
            // FindCustomer
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(986, 404);
            this.Controls.Add(this.rbAllTime);
            this.Controls.Add(this.rbYesterday);
            this.Controls.Add(this.rbTheDayBefore);
            this.Controls.Add(this.laName);
            this.Controls.Add(this.laMemID);
            this.Controls.Add(this.btnTotal);
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.btnFindHistory);
            this.Controls.Add(this.btnRevokeRecord);
            this.Controls.Add(this.btnModifyRecord);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.rbLastMonth);
            this.Controls.Add(this.rbMonth);
            this.Controls.Add(this.rbToday);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.tbFrom);
            this.Controls.Add(this.tbID);
            this.KeyPreview = true;
            this.Name = "FindCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按会员查找";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindCustomer_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.TextBox tbFrom;
        private System.Windows.Forms.TextBox tbTo;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnRecharge;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.RadioButton rbToday;
        private System.Windows.Forms.RadioButton rbMonth;
        private System.Windows.Forms.RadioButton rbLastMonth;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnModifyRecord;
        private System.Windows.Forms.Button btnRevokeRecord;
        private System.Windows.Forms.Button btnFindHistory;
        private System.Windows.Forms.ListBox lbRecord;
        private System.Windows.Forms.Button btnTotal;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 修改消费记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销消费记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 统计ToolStripMenuItem;
        private System.Windows.Forms.Label laMemID;
        private System.Windows.Forms.Label laName;
        private System.Windows.Forms.ToolStripMenuItem 重发微信通知ToolStripMenuItem;
        private System.Windows.Forms.RadioButton rbTheDayBefore;
        private System.Windows.Forms.RadioButton rbYesterday;
        private System.Windows.Forms.ToolStripMenuItem 重发短信通知ToolStripMenuItem;
        private System.Windows.Forms.RadioButton rbAllTime;
    }
}
