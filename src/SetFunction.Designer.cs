namespace CYVADOR
{
    partial class SetFunction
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
            this.cbDebit = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbAutoSMS = new System.Windows.Forms.CheckBox();
            this.cbDiscount = new System.Windows.Forms.CheckBox();
            this.cbLargess = new System.Windows.Forms.CheckBox();
            this.cbValidity = new System.Windows.Forms.CheckBox();
            this.cbMutePaddword = new System.Windows.Forms.CheckBox();
            this.cbLowSight = new System.Windows.Forms.CheckBox();
            this.cbPrintNote = new System.Windows.Forms.CheckBox();
            this.cbDisplayBalance = new System.Windows.Forms.CheckBox();
            this.cbBalanceTimes = new System.Windows.Forms.CheckBox();
            this.cbConfireMessage = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbStandardProject = new System.Windows.Forms.ComboBox();
            this.cbBalanceYuan = new System.Windows.Forms.CheckBox();
            this.tbScoreBase = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDisplaySetting = new System.Windows.Forms.Button();
            this.btnClearDB = new System.Windows.Forms.Button();
            this.tbDebitMax = new System.Windows.Forms.TextBox();
            this.btnPlanSetting = new System.Windows.Forms.Button();
            this.cbMedicalRecird = new System.Windows.Forms.CheckBox();
            this.cbWeixin = new System.Windows.Forms.CheckBox();
            this.cbPayment = new System.Windows.Forms.CheckBox();
            this.cbWeChat = new System.Windows.Forms.CheckBox();
            this.cbAutoMemID = new System.Windows.Forms.CheckBox();
            this.btnSetPayment = new System.Windows.Forms.Button();
            this.btnClearScore = new System.Windows.Forms.Button();
            this.cbBellPrice = new System.Windows.Forms.CheckBox();
            this.btnAutoReminder = new System.Windows.Forms.Button();
            this.cbTailNumber = new System.Windows.Forms.CheckBox();
            this.btnOnlineApt = new System.Windows.Forms.Button();
            this.cbRechargeChangeType = new System.Windows.Forms.CheckBox();
            this.tbPrintNum = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSub = new System.Windows.Forms.CheckBox();
            this.btnSetLowSightMode = new System.Windows.Forms.Button();
            this.cbDiffPrice = new System.Windows.Forms.CheckBox();
            this.cbLog = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDebit
            // 
            this.cbDebit.AutoSize = true;
            this.cbDebit.Location = new System.Drawing.Point(25, 52);
            this.cbDebit.Name = "cbDebit";
            this.cbDebit.Size = new System.Drawing.Size(141, 22);
            this.cbDebit.TabIndex = 1;
            this.cbDebit.Text = "是否允许欠单";
            this.cbDebit.UseVisualStyleBackColor = true;
            this.cbDebit.CheckedChanged += new System.EventHandler(this.cbDebit_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(439, 439);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(149, 56);
            this.btnOK.TabIndex = 33;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbAutoSMS
            // 
            this.cbAutoSMS.AccessibleDescription = "当余额小于限定值，刷卡自动发送短信提醒";
            this.cbAutoSMS.AutoSize = true;
            this.cbAutoSMS.Location = new System.Drawing.Point(25, 81);
            this.cbAutoSMS.Name = "cbAutoSMS";
            this.cbAutoSMS.Size = new System.Drawing.Size(213, 22);
            this.cbAutoSMS.TabIndex = 3;
            this.cbAutoSMS.Text = "是否自动发送充值提醒";
            this.cbAutoSMS.UseVisualStyleBackColor = true;
            this.cbAutoSMS.CheckedChanged += new System.EventHandler(this.cbAutoSMS_CheckedChanged);
            // 
            // cbDiscount
            // 
            this.cbDiscount.AutoSize = true;
            this.cbDiscount.Location = new System.Drawing.Point(25, 167);
            this.cbDiscount.Name = "cbDiscount";
            this.cbDiscount.Size = new System.Drawing.Size(141, 22);
            this.cbDiscount.TabIndex = 7;
            this.cbDiscount.Text = "启用会员折扣";
            this.cbDiscount.UseVisualStyleBackColor = true;
            this.cbDiscount.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // cbLargess
            // 
            this.cbLargess.AutoSize = true;
            this.cbLargess.Location = new System.Drawing.Point(27, 202);
            this.cbLargess.Name = "cbLargess";
            this.cbLargess.Size = new System.Drawing.Size(141, 22);
            this.cbLargess.TabIndex = 8;
            this.cbLargess.Text = "启用充值赠送";
            this.cbLargess.UseVisualStyleBackColor = true;
            this.cbLargess.CheckedChanged += new System.EventHandler(this.cbLargess_CheckedChanged);
            // 
            // cbValidity
            // 
            this.cbValidity.AutoSize = true;
            this.cbValidity.Location = new System.Drawing.Point(25, 231);
            this.cbValidity.Name = "cbValidity";
            this.cbValidity.Size = new System.Drawing.Size(123, 22);
            this.cbValidity.TabIndex = 9;
            this.cbValidity.Text = "启用有效期";
            this.cbValidity.UseVisualStyleBackColor = true;
            this.cbValidity.CheckedChanged += new System.EventHandler(this.cbValidity_CheckedChanged);
            // 
            // cbMutePaddword
            // 
            this.cbMutePaddword.AutoSize = true;
            this.cbMutePaddword.Location = new System.Drawing.Point(25, 260);
            this.cbMutePaddword.Name = "cbMutePaddword";
            this.cbMutePaddword.Size = new System.Drawing.Size(195, 22);
            this.cbMutePaddword.TabIndex = 10;
            this.cbMutePaddword.Text = "输入密码时系统静音";
            this.cbMutePaddword.UseVisualStyleBackColor = true;
            this.cbMutePaddword.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // cbLowSight
            // 
            this.cbLowSight.AutoSize = true;
            this.cbLowSight.Location = new System.Drawing.Point(25, 317);
            this.cbLowSight.Name = "cbLowSight";
            this.cbLowSight.Size = new System.Drawing.Size(159, 22);
            this.cbLowSight.TabIndex = 12;
            this.cbLowSight.Text = "启用低视力模式";
            this.cbLowSight.UseVisualStyleBackColor = true;
            this.cbLowSight.CheckedChanged += new System.EventHandler(this.cbLowSight_CheckedChanged);
            // 
            // cbPrintNote
            // 
            this.cbPrintNote.AutoSize = true;
            this.cbPrintNote.Location = new System.Drawing.Point(27, 346);
            this.cbPrintNote.Name = "cbPrintNote";
            this.cbPrintNote.Size = new System.Drawing.Size(141, 22);
            this.cbPrintNote.TabIndex = 14;
            this.cbPrintNote.Text = "是否打印小票";
            this.cbPrintNote.UseVisualStyleBackColor = true;
            this.cbPrintNote.CheckedChanged += new System.EventHandler(this.cbPrintNote_CheckedChanged);
            // 
            // cbDisplayBalance
            // 
            this.cbDisplayBalance.AutoSize = true;
            this.cbDisplayBalance.Location = new System.Drawing.Point(357, 68);
            this.cbDisplayBalance.Name = "cbDisplayBalance";
            this.cbDisplayBalance.Size = new System.Drawing.Size(231, 22);
            this.cbDisplayBalance.TabIndex = 26;
            this.cbDisplayBalance.Text = "充值刷卡时显示客人余额";
            this.cbDisplayBalance.UseVisualStyleBackColor = true;
            this.cbDisplayBalance.CheckedChanged += new System.EventHandler(this.cbDisplayBalance_CheckedChanged);
            // 
            // cbBalanceTimes
            // 
            this.cbBalanceTimes.AccessibleDescription = "余额显示为次数";
            this.cbBalanceTimes.AutoSize = true;
            this.cbBalanceTimes.Location = new System.Drawing.Point(25, 58);
            this.cbBalanceTimes.Name = "cbBalanceTimes";
            this.cbBalanceTimes.Size = new System.Drawing.Size(105, 22);
            this.cbBalanceTimes.TabIndex = 1;
            this.cbBalanceTimes.Text = "折算次数";
            this.cbBalanceTimes.UseVisualStyleBackColor = true;
            this.cbBalanceTimes.CheckedChanged += new System.EventHandler(this.cbConvert_CheckedChanged);
            // 
            // cbConfireMessage
            // 
            this.cbConfireMessage.AutoSize = true;
            this.cbConfireMessage.Location = new System.Drawing.Point(358, 102);
            this.cbConfireMessage.Name = "cbConfireMessage";
            this.cbConfireMessage.Size = new System.Drawing.Size(285, 22);
            this.cbConfireMessage.TabIndex = 27;
            this.cbConfireMessage.Text = "办卡充值刷卡时弹出确认对话框";
            this.cbConfireMessage.UseVisualStyleBackColor = true;
            this.cbConfireMessage.CheckedChanged += new System.EventHandler(this.cbConfireMessage_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = "余额显示为金额或次数，可多选";
            this.groupBox1.Controls.Add(this.cbStandardProject);
            this.groupBox1.Controls.Add(this.cbBalanceYuan);
            this.groupBox1.Controls.Add(this.cbBalanceTimes);
            this.groupBox1.Location = new System.Drawing.Point(362, 201);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(277, 88);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "余额显示为";
            // 
            // cbStandardProject
            // 
            this.cbStandardProject.AccessibleDescription = "次数折算的标准项目";
            this.cbStandardProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStandardProject.FormattingEnabled = true;
            this.cbStandardProject.Location = new System.Drawing.Point(139, 55);
            this.cbStandardProject.Name = "cbStandardProject";
            this.cbStandardProject.Size = new System.Drawing.Size(122, 26);
            this.cbStandardProject.TabIndex = 2;
            this.cbStandardProject.SelectedIndexChanged += new System.EventHandler(this.cbStandardProject_SelectedIndexChanged);
            // 
            // cbBalanceYuan
            // 
            this.cbBalanceYuan.AccessibleDescription = "余额显示为金额";
            this.cbBalanceYuan.AutoSize = true;
            this.cbBalanceYuan.Location = new System.Drawing.Point(25, 30);
            this.cbBalanceYuan.Name = "cbBalanceYuan";
            this.cbBalanceYuan.Size = new System.Drawing.Size(69, 22);
            this.cbBalanceYuan.TabIndex = 0;
            this.cbBalanceYuan.Text = "金额";
            this.cbBalanceYuan.UseVisualStyleBackColor = true;
            this.cbBalanceYuan.CheckedChanged += new System.EventHandler(this.cbBalanceYuan_CheckedChanged);
            // 
            // tbScoreBase
            // 
            this.tbScoreBase.AccessibleDescription = "积分基数,消费多少元可以积一分";
            this.tbScoreBase.Location = new System.Drawing.Point(448, 22);
            this.tbScoreBase.Name = "tbScoreBase";
            this.tbScoreBase.Size = new System.Drawing.Size(50, 28);
            this.tbScoreBase.TabIndex = 24;
            this.tbScoreBase.Text = "10";
            this.tbScoreBase.TextChanged += new System.EventHandler(this.tbScoreBase_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(352, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 37;
            this.label1.Text = "积分基数";
            // 
            // btnDisplaySetting
            // 
            this.btnDisplaySetting.Location = new System.Drawing.Point(362, 147);
            this.btnDisplaySetting.Name = "btnDisplaySetting";
            this.btnDisplaySetting.Size = new System.Drawing.Size(169, 33);
            this.btnDisplaySetting.TabIndex = 28;
            this.btnDisplaySetting.Text = "会员列表显示设置";
            this.btnDisplaySetting.UseVisualStyleBackColor = true;
            this.btnDisplaySetting.Click += new System.EventHandler(this.btnDisplaySetting_Click);
            // 
            // btnClearDB
            // 
            this.btnClearDB.Location = new System.Drawing.Point(555, 147);
            this.btnClearDB.Name = "btnClearDB";
            this.btnClearDB.Size = new System.Drawing.Size(139, 35);
            this.btnClearDB.TabIndex = 29;
            this.btnClearDB.Text = "清理历史记录";
            this.btnClearDB.UseVisualStyleBackColor = true;
            this.btnClearDB.Click += new System.EventHandler(this.btnClearDB_Click);
            // 
            // tbDebitMax
            // 
            this.tbDebitMax.AccessibleDescription = "最大允许欠单金额";
            this.tbDebitMax.Location = new System.Drawing.Point(172, 52);
            this.tbDebitMax.Name = "tbDebitMax";
            this.tbDebitMax.Size = new System.Drawing.Size(50, 28);
            this.tbDebitMax.TabIndex = 2;
            this.tbDebitMax.Text = "100";
            this.tbDebitMax.TextChanged += new System.EventHandler(this.tbDebitMax_TextChanged);
            // 
            // btnPlanSetting
            // 
            this.btnPlanSetting.Location = new System.Drawing.Point(372, 311);
            this.btnPlanSetting.Name = "btnPlanSetting";
            this.btnPlanSetting.Size = new System.Drawing.Size(138, 34);
            this.btnPlanSetting.TabIndex = 31;
            this.btnPlanSetting.Text = "排钟系统设置";
            this.btnPlanSetting.UseVisualStyleBackColor = true;
            this.btnPlanSetting.Click += new System.EventHandler(this.btnPlanSetting_Click);
            // 
            // cbMedicalRecird
            // 
            this.cbMedicalRecird.AutoSize = true;
            this.cbMedicalRecird.Location = new System.Drawing.Point(27, 374);
            this.cbMedicalRecird.Name = "cbMedicalRecird";
            this.cbMedicalRecird.Size = new System.Drawing.Size(105, 22);
            this.cbMedicalRecird.TabIndex = 16;
            this.cbMedicalRecird.Text = "启用病历";
            this.cbMedicalRecird.UseVisualStyleBackColor = true;
            this.cbMedicalRecird.CheckedChanged += new System.EventHandler(this.cbMedicalRecird_CheckedChanged);
            // 
            // cbWeixin
            // 
            this.cbWeixin.AccessibleDescription = "发送办卡，充值，消费通知微信";
            this.cbWeixin.AutoSize = true;
            this.cbWeixin.Location = new System.Drawing.Point(25, 289);
            this.cbWeixin.Name = "cbWeixin";
            this.cbWeixin.Size = new System.Drawing.Size(141, 22);
            this.cbWeixin.TabIndex = 11;
            this.cbWeixin.Text = "发送微信通知";
            this.cbWeixin.UseVisualStyleBackColor = true;
            this.cbWeixin.CheckedChanged += new System.EventHandler(this.cbWeixin_CheckedChanged);
            // 
            // cbPayment
            // 
            this.cbPayment.AutoSize = true;
            this.cbPayment.Location = new System.Drawing.Point(27, 430);
            this.cbPayment.Name = "cbPayment";
            this.cbPayment.Size = new System.Drawing.Size(177, 22);
            this.cbPayment.TabIndex = 18;
            this.cbPayment.Text = "是否记录支付方式";
            this.cbPayment.UseVisualStyleBackColor = true;
            this.cbPayment.CheckedChanged += new System.EventHandler(this.cbPayment_CheckedChanged);
            // 
            // cbWeChat
            // 
            this.cbWeChat.AutoSize = true;
            this.cbWeChat.Location = new System.Drawing.Point(27, 402);
            this.cbWeChat.Name = "cbWeChat";
            this.cbWeChat.Size = new System.Drawing.Size(141, 22);
            this.cbWeChat.TabIndex = 17;
            this.cbWeChat.Text = "启用微信交互";
            this.cbWeChat.UseVisualStyleBackColor = true;
            this.cbWeChat.CheckedChanged += new System.EventHandler(this.cbWeChat_CheckedChanged);
            // 
            // cbAutoMemID
            // 
            this.cbAutoMemID.AutoSize = true;
            this.cbAutoMemID.Location = new System.Drawing.Point(26, 110);
            this.cbAutoMemID.Name = "cbAutoMemID";
            this.cbAutoMemID.Size = new System.Drawing.Size(177, 22);
            this.cbAutoMemID.TabIndex = 5;
            this.cbAutoMemID.Text = "是否自动生成卡号";
            this.cbAutoMemID.UseVisualStyleBackColor = true;
            this.cbAutoMemID.CheckedChanged += new System.EventHandler(this.cbAutoMemID_CheckedChanged);
            // 
            // btnSetPayment
            // 
            this.btnSetPayment.Location = new System.Drawing.Point(201, 429);
            this.btnSetPayment.Name = "btnSetPayment";
            this.btnSetPayment.Size = new System.Drawing.Size(127, 28);
            this.btnSetPayment.TabIndex = 19;
            this.btnSetPayment.Text = "设置支付方式";
            this.btnSetPayment.UseVisualStyleBackColor = true;
            this.btnSetPayment.Click += new System.EventHandler(this.btnSetPayment_Click);
            // 
            // btnClearScore
            // 
            this.btnClearScore.Location = new System.Drawing.Point(517, 22);
            this.btnClearScore.Name = "btnClearScore";
            this.btnClearScore.Size = new System.Drawing.Size(134, 27);
            this.btnClearScore.TabIndex = 25;
            this.btnClearScore.Text = "清空会员积分";
            this.btnClearScore.UseVisualStyleBackColor = true;
            this.btnClearScore.Click += new System.EventHandler(this.btnClearScore_Click);
            // 
            // cbBellPrice
            // 
            this.cbBellPrice.AccessibleDescription = "启用后,如果是点钟,增加相应的点钟价格";
            this.cbBellPrice.AutoSize = true;
            this.cbBellPrice.Location = new System.Drawing.Point(26, 140);
            this.cbBellPrice.Name = "cbBellPrice";
            this.cbBellPrice.Size = new System.Drawing.Size(177, 22);
            this.cbBellPrice.TabIndex = 6;
            this.cbBellPrice.Text = "是否启用点钟加价";
            this.cbBellPrice.UseVisualStyleBackColor = true;
            this.cbBellPrice.CheckedChanged += new System.EventHandler(this.cbBellPrice_CheckedChanged_1);
            // 
            // btnAutoReminder
            // 
            this.btnAutoReminder.Location = new System.Drawing.Point(235, 78);
            this.btnAutoReminder.Name = "btnAutoReminder";
            this.btnAutoReminder.Size = new System.Drawing.Size(104, 30);
            this.btnAutoReminder.TabIndex = 4;
            this.btnAutoReminder.Text = "设置提醒";
            this.btnAutoReminder.UseVisualStyleBackColor = true;
            this.btnAutoReminder.Click += new System.EventHandler(this.btnAutoReminder_Click);
            // 
            // cbTailNumber
            // 
            this.cbTailNumber.AutoSize = true;
            this.cbTailNumber.Location = new System.Drawing.Point(27, 463);
            this.cbTailNumber.Name = "cbTailNumber";
            this.cbTailNumber.Size = new System.Drawing.Size(285, 22);
            this.cbTailNumber.TabIndex = 20;
            this.cbTailNumber.Text = "刷卡界面是否支持手机尾号查找";
            this.cbTailNumber.UseVisualStyleBackColor = true;
            this.cbTailNumber.CheckedChanged += new System.EventHandler(this.cbTailNumber_CheckedChanged);
            // 
            // btnOnlineApt
            // 
            this.btnOnlineApt.AccessibleDescription = "绑定接受预约通知的微信";
            this.btnOnlineApt.Location = new System.Drawing.Point(372, 351);
            this.btnOnlineApt.Name = "btnOnlineApt";
            this.btnOnlineApt.Size = new System.Drawing.Size(138, 30);
            this.btnOnlineApt.TabIndex = 32;
            this.btnOnlineApt.Text = "在线预约设置";
            this.btnOnlineApt.UseVisualStyleBackColor = true;
            this.btnOnlineApt.Click += new System.EventHandler(this.btnAptWeixin_Click);
            // 
            // cbRechargeChangeType
            // 
            this.cbRechargeChangeType.AutoSize = true;
            this.cbRechargeChangeType.Location = new System.Drawing.Point(26, 492);
            this.cbRechargeChangeType.Name = "cbRechargeChangeType";
            this.cbRechargeChangeType.Size = new System.Drawing.Size(231, 22);
            this.cbRechargeChangeType.TabIndex = 21;
            this.cbRechargeChangeType.Text = "充值的同时调整会员类型";
            this.cbRechargeChangeType.UseVisualStyleBackColor = true;
            this.cbRechargeChangeType.CheckedChanged += new System.EventHandler(this.cbRechargeChangeType_CheckedChanged);
            // 
            // tbPrintNum
            // 
            this.tbPrintNum.AccessibleDescription = "小票打印张数";
            this.tbPrintNum.Location = new System.Drawing.Point(247, 343);
            this.tbPrintNum.Name = "tbPrintNum";
            this.tbPrintNum.Size = new System.Drawing.Size(47, 28);
            this.tbPrintNum.TabIndex = 15;
            this.tbPrintNum.TextChanged += new System.EventHandler(this.tbPrintNum_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(233, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 18);
            this.label2.TabIndex = 34;
            this.label2.Text = "元";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(303, 313);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 18);
            this.label3.TabIndex = 36;
            this.label3.Text = "张";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(166, 348);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 18);
            this.label4.TabIndex = 35;
            this.label4.Text = "每次打印";
            // 
            // cbSub
            // 
            this.cbSub.AutoSize = true;
            this.cbSub.Location = new System.Drawing.Point(26, 522);
            this.cbSub.Name = "cbSub";
            this.cbSub.Size = new System.Drawing.Size(195, 22);
            this.cbSub.TabIndex = 22;
            this.cbSub.Text = "订阅公众号文章推送";
            this.cbSub.UseVisualStyleBackColor = true;
            this.cbSub.CheckedChanged += new System.EventHandler(this.cbSub_CheckedChanged);
            // 
            // btnSetLowSightMode
            // 
            this.btnSetLowSightMode.Location = new System.Drawing.Point(190, 309);
            this.btnSetLowSightMode.Name = "btnSetLowSightMode";
            this.btnSetLowSightMode.Size = new System.Drawing.Size(127, 28);
            this.btnSetLowSightMode.TabIndex = 13;
            this.btnSetLowSightMode.Text = "设置颜色模式";
            this.btnSetLowSightMode.UseVisualStyleBackColor = true;
            this.btnSetLowSightMode.Click += new System.EventHandler(this.btnSetLowSightMode_Click);
            // 
            // cbDiffPrice
            // 
            this.cbDiffPrice.AutoSize = true;
            this.cbDiffPrice.Location = new System.Drawing.Point(25, 21);
            this.cbDiffPrice.Name = "cbDiffPrice";
            this.cbDiffPrice.Size = new System.Drawing.Size(195, 22);
            this.cbDiffPrice.TabIndex = 0;
            this.cbDiffPrice.Text = "是否允许补差价消费";
            this.cbDiffPrice.UseVisualStyleBackColor = true;
            this.cbDiffPrice.CheckedChanged += new System.EventHandler(this.cbDiffPrice_CheckedChanged);
            // 
            // cbLog
            // 
            this.cbLog.AutoSize = true;
            this.cbLog.Location = new System.Drawing.Point(27, 550);
            this.cbLog.Name = "cbLog";
            this.cbLog.Size = new System.Drawing.Size(195, 22);
            this.cbLog.TabIndex = 23;
            this.cbLog.Text = "是否记录操作者日志";
            this.cbLog.UseVisualStyleBackColor = true;
            this.cbLog.CheckedChanged += new System.EventHandler(this.cbLog_CheckedChanged);
            // 
            // SetFunction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 574);
            this.Controls.Add(this.cbLog);
            this.Controls.Add(this.cbDiffPrice);
            this.Controls.Add(this.btnSetLowSightMode);
            this.Controls.Add(this.cbSub);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbPrintNum);
            this.Controls.Add(this.cbRechargeChangeType);
            this.Controls.Add(this.btnOnlineApt);
            this.Controls.Add(this.cbTailNumber);
            this.Controls.Add(this.btnAutoReminder);
            this.Controls.Add(this.cbBellPrice);
            this.Controls.Add(this.btnClearScore);
            this.Controls.Add(this.btnSetPayment);
            this.Controls.Add(this.cbAutoMemID);
            this.Controls.Add(this.cbPayment);
            this.Controls.Add(this.cbWeChat);
            this.Controls.Add(this.cbWeixin);
            this.Controls.Add(this.cbMedicalRecird);
            this.Controls.Add(this.btnPlanSetting);
            this.Controls.Add(this.tbDebitMax);
            this.Controls.Add(this.btnClearDB);
            this.Controls.Add(this.btnDisplaySetting);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbScoreBase);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbConfireMessage);
            this.Controls.Add(this.cbDisplayBalance);
            this.Controls.Add(this.cbPrintNote);
            this.Controls.Add(this.cbLowSight);
            this.Controls.Add(this.cbMutePaddword);
            this.Controls.Add(this.cbValidity);
            this.Controls.Add(this.cbLargess);
            this.Controls.Add(this.cbDiscount);
            this.Controls.Add(this.cbAutoSMS);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbDebit);
            this.KeyPreview = true;
            this.Name = "SetFunction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "功能设置";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFunction_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox cbDebit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox cbAutoSMS;
        private System.Windows.Forms.CheckBox cbDiscount;
        private System.Windows.Forms.CheckBox cbLargess;
        private System.Windows.Forms.CheckBox cbValidity;
        private System.Windows.Forms.CheckBox cbMutePaddword;
        private System.Windows.Forms.CheckBox cbLowSight;
        private System.Windows.Forms.CheckBox cbPrintNote;
        private System.Windows.Forms.CheckBox cbDisplayBalance;
        private System.Windows.Forms.CheckBox cbBalanceTimes;
        private System.Windows.Forms.CheckBox cbConfireMessage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbBalanceYuan;
        private System.Windows.Forms.TextBox tbScoreBase;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDisplaySetting;
        private System.Windows.Forms.Button btnClearDB;
        private System.Windows.Forms.TextBox tbDebitMax;
        private System.Windows.Forms.ComboBox cbStandardProject;
        private System.Windows.Forms.Button btnPlanSetting;
        private System.Windows.Forms.CheckBox cbMedicalRecird;
        private System.Windows.Forms.CheckBox cbWeixin;
        private System.Windows.Forms.CheckBox cbPayment;
        private System.Windows.Forms.CheckBox cbWeChat;
        private System.Windows.Forms.CheckBox cbAutoMemID;
        private System.Windows.Forms.Button btnSetPayment;
        private System.Windows.Forms.Button btnClearScore;
        private System.Windows.Forms.CheckBox cbBellPrice;
        private System.Windows.Forms.Button btnAutoReminder;
        private System.Windows.Forms.CheckBox cbTailNumber;
        private System.Windows.Forms.Button btnOnlineApt;
        private System.Windows.Forms.CheckBox cbRechargeChangeType;
        private System.Windows.Forms.TextBox tbPrintNum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbSub;
        private System.Windows.Forms.Button btnSetLowSightMode;
        private System.Windows.Forms.CheckBox cbDiffPrice;
        private System.Windows.Forms.CheckBox cbLog;
    }
}
