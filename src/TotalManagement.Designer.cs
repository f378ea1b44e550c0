namespace CYVADOR
{
    partial class TotalManagement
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tbTotalIncoming = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTotalCut = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTotalClock = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCash = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbRechargeAmount = new System.Windows.Forms.TextBox();
            this.laboperator = new System.Windows.Forms.Label();
            this.tbLargress = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbRechargeTimes = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbIn = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbOut = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbNewMember = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbCashIn = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbCashLeft = new System.Windows.Forms.TextBox();
            this.laTotalBalance = new System.Windows.Forms.Label();
            this.tbTotalBalance = new System.Windows.Forms.TextBox();
            this.laTotalMember = new System.Windows.Forms.Label();
            this.tbTotalMember = new System.Windows.Forms.TextBox();
            this.btnNewMember = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.tbRate = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbGrossProfit = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbSwingcard = new System.Windows.Forms.TextBox();
            this.btnPayment = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.tbNetPrice = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbTotalIncoming
            // 
            this.tbTotalIncoming.AccessibleDescription = "总刷卡收入";
            this.tbTotalIncoming.Location = new System.Drawing.Point(105, 14);
            this.tbTotalIncoming.Name = "tbTotalIncoming";
            this.tbTotalIncoming.ReadOnly = true;
            this.tbTotalIncoming.Size = new System.Drawing.Size(100, 28);
            this.tbTotalIncoming.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = "总营业收入，会员刷卡和现金支付的总和";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 21;
            this.label1.Text = "总营业收入";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = "技师提成";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(228, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.TabIndex = 26;
            this.label2.Text = "技师提成";
            // 
            // tbTotalCut
            // 
            this.tbTotalCut.AccessibleDescription = "技师总提成";
            this.tbTotalCut.Location = new System.Drawing.Point(328, 58);
            this.tbTotalCut.Name = "tbTotalCut";
            this.tbTotalCut.ReadOnly = true;
            this.tbTotalCut.Size = new System.Drawing.Size(100, 28);
            this.tbTotalCut.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 25;
            this.label3.Text = "总钟数";
            // 
            // tbTotalClock
            // 
            this.tbTotalClock.AccessibleDescription = "总钟数";
            this.tbTotalClock.Location = new System.Drawing.Point(105, 58);
            this.tbTotalClock.Name = "tbTotalClock";
            this.tbTotalClock.ReadOnly = true;
            this.tbTotalClock.Size = new System.Drawing.Size(100, 28);
            this.tbTotalClock.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = "技师提成";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(556, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 18);
            this.label4.TabIndex = 24;
            this.label4.Text = "现金支付";
            // 
            // tbCash
            // 
            this.tbCash.AccessibleDescription = "现金支付收入";
            this.tbCash.Location = new System.Drawing.Point(642, 14);
            this.tbCash.Name = "tbCash";
            this.tbCash.ReadOnly = true;
            this.tbCash.Size = new System.Drawing.Size(100, 28);
            this.tbCash.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(2, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 18);
            this.label5.TabIndex = 28;
            this.label5.Text = "充值金额";
            // 
            // tbRechargeAmount
            // 
            this.tbRechargeAmount.AccessibleDescription = "充值金额";
            this.tbRechargeAmount.Location = new System.Drawing.Point(105, 152);
            this.tbRechargeAmount.Name = "tbRechargeAmount";
            this.tbRechargeAmount.ReadOnly = true;
            this.tbRechargeAmount.Size = new System.Drawing.Size(100, 28);
            this.tbRechargeAmount.TabIndex = 7;
            // 
            // laboperator
            // 
            this.laboperator.AccessibleDescription = "";
            this.laboperator.AutoSize = true;
            this.laboperator.Location = new System.Drawing.Point(216, 155);
            this.laboperator.Name = "laboperator";
            this.laboperator.Size = new System.Drawing.Size(80, 18);
            this.laboperator.TabIndex = 29;
            this.laboperator.Text = "赠送金额";
            // 
            // tbLargress
            // 
            this.tbLargress.AccessibleDescription = "赠送金额";
            this.tbLargress.Location = new System.Drawing.Point(295, 152);
            this.tbLargress.Name = "tbLargress";
            this.tbLargress.ReadOnly = true;
            this.tbLargress.Size = new System.Drawing.Size(73, 28);
            this.tbLargress.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(2, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 18);
            this.label7.TabIndex = 27;
            this.label7.Text = "充值次数";
            // 
            // tbRechargeTimes
            // 
            this.tbRechargeTimes.AccessibleDescription = "充值次数";
            this.tbRechargeTimes.Location = new System.Drawing.Point(105, 108);
            this.tbRechargeTimes.Name = "tbRechargeTimes";
            this.tbRechargeTimes.ReadOnly = true;
            this.tbRechargeTimes.Size = new System.Drawing.Size(100, 28);
            this.tbRechargeTimes.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(2, 210);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 18);
            this.label8.TabIndex = 31;
            this.label8.Text = "流水收入";
            // 
            // tbIn
            // 
            this.tbIn.AccessibleDescription = "流水收入";
            this.tbIn.Location = new System.Drawing.Point(105, 207);
            this.tbIn.Name = "tbIn";
            this.tbIn.ReadOnly = true;
            this.tbIn.Size = new System.Drawing.Size(100, 28);
            this.tbIn.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AccessibleDescription = "";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(225, 210);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 18);
            this.label9.TabIndex = 32;
            this.label9.Text = "流水支出";
            // 
            // tbOut
            // 
            this.tbOut.AccessibleDescription = "流水支出";
            this.tbOut.Location = new System.Drawing.Point(325, 207);
            this.tbOut.Name = "tbOut";
            this.tbOut.ReadOnly = true;
            this.tbOut.Size = new System.Drawing.Size(100, 28);
            this.tbOut.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(2, 300);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(62, 18);
            this.label10.TabIndex = 36;
            this.label10.Text = "新开卡";
            // 
            // tbNewMember
            // 
            this.tbNewMember.AccessibleDescription = "新开卡客人数";
            this.tbNewMember.Location = new System.Drawing.Point(105, 297);
            this.tbNewMember.Name = "tbNewMember";
            this.tbNewMember.ReadOnly = true;
            this.tbNewMember.Size = new System.Drawing.Size(100, 28);
            this.tbNewMember.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(2, 249);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 18);
            this.label6.TabIndex = 33;
            this.label6.Text = "总现金收入";
            // 
            // tbCashIn
            // 
            this.tbCashIn.AccessibleDescription = "总现金收入等于充值金额加现金支付加流水收入";
            this.tbCashIn.Location = new System.Drawing.Point(105, 246);
            this.tbCashIn.Name = "tbCashIn";
            this.tbCashIn.ReadOnly = true;
            this.tbCashIn.Size = new System.Drawing.Size(94, 28);
            this.tbCashIn.TabIndex = 12;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(205, 252);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(98, 18);
            this.label11.TabIndex = 34;
            this.label11.Text = "总现金结余";
            // 
            // tbCashLeft
            // 
            this.tbCashLeft.AccessibleDescription = "总现金结余，等于总现金收入减流水支出";
            this.tbCashLeft.Location = new System.Drawing.Point(304, 249);
            this.tbCashLeft.Name = "tbCashLeft";
            this.tbCashLeft.ReadOnly = true;
            this.tbCashLeft.Size = new System.Drawing.Size(92, 28);
            this.tbCashLeft.TabIndex = 13;
            // 
            // laTotalBalance
            // 
            this.laTotalBalance.AutoSize = true;
            this.laTotalBalance.Location = new System.Drawing.Point(227, 352);
            this.laTotalBalance.Name = "laTotalBalance";
            this.laTotalBalance.Size = new System.Drawing.Size(98, 18);
            this.laTotalBalance.TabIndex = 38;
            this.laTotalBalance.Text = "未消费余额";
            // 
            // tbTotalBalance
            // 
            this.tbTotalBalance.AccessibleDescription = "未消费余额总值";
            this.tbTotalBalance.Location = new System.Drawing.Point(329, 349);
            this.tbTotalBalance.Name = "tbTotalBalance";
            this.tbTotalBalance.ReadOnly = true;
            this.tbTotalBalance.Size = new System.Drawing.Size(100, 28);
            this.tbTotalBalance.TabIndex = 19;
            // 
            // laTotalMember
            // 
            this.laTotalMember.AutoSize = true;
            this.laTotalMember.Location = new System.Drawing.Point(2, 352);
            this.laTotalMember.Name = "laTotalMember";
            this.laTotalMember.Size = new System.Drawing.Size(80, 18);
            this.laTotalMember.TabIndex = 37;
            this.laTotalMember.Text = "总会员数";
            // 
            // tbTotalMember
            // 
            this.tbTotalMember.AccessibleDescription = "会员总数";
            this.tbTotalMember.Location = new System.Drawing.Point(105, 349);
            this.tbTotalMember.Name = "tbTotalMember";
            this.tbTotalMember.ReadOnly = true;
            this.tbTotalMember.Size = new System.Drawing.Size(100, 28);
            this.tbTotalMember.TabIndex = 18;
            // 
            // btnNewMember
            // 
            this.btnNewMember.Location = new System.Drawing.Point(222, 297);
            this.btnNewMember.Name = "btnNewMember";
            this.btnNewMember.Size = new System.Drawing.Size(114, 27);
            this.btnNewMember.TabIndex = 17;
            this.btnNewMember.Text = "查看新会员";
            this.btnNewMember.UseVisualStyleBackColor = true;
            this.btnNewMember.Click += new System.EventHandler(this.btnNewMember_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(510, 330);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 40);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "返回";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label14
            // 
            this.label14.AccessibleDescription = "";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(374, 157);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 18);
            this.label14.TabIndex = 30;
            this.label14.Text = "折价率";
            // 
            // tbRate
            // 
            this.tbRate.AccessibleDescription = "折价率，百分之";
            this.tbRate.Location = new System.Drawing.Point(443, 152);
            this.tbRate.Name = "tbRate";
            this.tbRate.ReadOnly = true;
            this.tbRate.Size = new System.Drawing.Size(72, 28);
            this.tbRate.TabIndex = 9;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(402, 256);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 18);
            this.label15.TabIndex = 35;
            this.label15.Text = "毛利润";
            // 
            // tbGrossProfit
            // 
            this.tbGrossProfit.AccessibleDescription = "毛利润，等于总现金结余减技师提成";
            this.tbGrossProfit.Location = new System.Drawing.Point(472, 253);
            this.tbGrossProfit.Name = "tbGrossProfit";
            this.tbGrossProfit.ReadOnly = true;
            this.tbGrossProfit.Size = new System.Drawing.Size(71, 28);
            this.tbGrossProfit.TabIndex = 14;
            // 
            // label16
            // 
            this.label16.AccessibleDescription = "技师提成";
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(221, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 18);
            this.label16.TabIndex = 22;
            this.label16.Text = "会员刷卡";
            // 
            // tbSwingcard
            // 
            this.tbSwingcard.AccessibleDescription = "会员刷卡扣除赠送金额后的纯收入";
            this.tbSwingcard.Location = new System.Drawing.Point(307, 17);
            this.tbSwingcard.Name = "tbSwingcard";
            this.tbSwingcard.ReadOnly = true;
            this.tbSwingcard.Size = new System.Drawing.Size(100, 28);
            this.tbSwingcard.TabIndex = 1;
            // 
            // btnPayment
            // 
            this.btnPayment.Location = new System.Drawing.Point(562, 254);
            this.btnPayment.Name = "btnPayment";
            this.btnPayment.Size = new System.Drawing.Size(166, 27);
            this.btnPayment.TabIndex = 15;
            this.btnPayment.Text = "按支付方式查看";
            this.btnPayment.UseVisualStyleBackColor = true;
            this.btnPayment.Click += new System.EventHandler(this.btnPayment_Click);
            // 
            // label12
            // 
            this.label12.AccessibleDescription = "技师提成";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(406, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 18);
            this.label12.TabIndex = 23;
            this.label12.Text = "净值";
            // 
            // tbNetPrice
            // 
            this.tbNetPrice.AccessibleDescription = "会员刷卡扣除充值赠送后的净值";
            this.tbNetPrice.Location = new System.Drawing.Point(454, 16);
            this.tbNetPrice.Name = "tbNetPrice";
            this.tbNetPrice.ReadOnly = true;
            this.tbNetPrice.Size = new System.Drawing.Size(100, 28);
            this.tbNetPrice.TabIndex = 2;
            // 
            // TotalManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 386);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tbNetPrice);
            this.Controls.Add(this.btnPayment);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tbSwingcard);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tbGrossProfit);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tbRate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNewMember);
            this.Controls.Add(this.laTotalMember);
            this.Controls.Add(this.tbTotalMember);
            this.Controls.Add(this.laTotalBalance);
            this.Controls.Add(this.tbTotalBalance);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tbCashLeft);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbCashIn);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbIn);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tbOut);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tbNewMember);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbRechargeAmount);
            this.Controls.Add(this.laboperator);
            this.Controls.Add(this.tbLargress);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbRechargeTimes);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbCash);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbTotalClock);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbTotalCut);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbTotalIncoming);
            this.KeyPreview = true;
            this.Name = "TotalManagement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TotalManagement";
            this.Load += new System.EventHandler(this.TotalManagement_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TotalManagement_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TextBox tbTotalIncoming;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTotalCut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbTotalClock;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCash;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbRechargeAmount;
        private System.Windows.Forms.Label laboperator;
        private System.Windows.Forms.TextBox tbLargress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbRechargeTimes;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbIn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbOut;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbNewMember;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbCashIn;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbCashLeft;
        private System.Windows.Forms.Label laTotalBalance;
        private System.Windows.Forms.TextBox tbTotalBalance;
        private System.Windows.Forms.Label laTotalMember;
        private System.Windows.Forms.TextBox tbTotalMember;
        private System.Windows.Forms.Button btnNewMember;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbRate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbGrossProfit;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbSwingcard;
        private System.Windows.Forms.Button btnPayment;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbNetPrice;
    }
}
