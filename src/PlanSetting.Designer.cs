namespace CYVADOR
{
    partial class PlanSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbEnablePlan = new System.Windows.Forms.CheckBox();
            this.gpMove = new System.Windows.Forms.GroupBox();
            this.cbPlanByRound = new System.Windows.Forms.CheckBox();
            this.rbtnMove = new System.Windows.Forms.RadioButton();
            this.rbtnNotMove = new System.Windows.Forms.RadioButton();
            this.cbEndAlarm = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSetRoom = new System.Windows.Forms.Button();
            this.cbTouchForm = new System.Windows.Forms.CheckBox();
            this.cbSpeakOpenClock = new System.Windows.Forms.CheckBox();
            this.rbLastClock = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbRound = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbEnablePlan
            // 
            this.cbEnablePlan.AutoSize = true;
            this.cbEnablePlan.Location = new System.Drawing.Point(32, 37);
            this.cbEnablePlan.Name = "cbEnablePlan";
            this.cbEnablePlan.Size = new System.Drawing.Size(177, 22);
            this.cbEnablePlan.TabIndex = 0;
            this.cbEnablePlan.Text = "是否启用排钟系统";
            this.cbEnablePlan.UseVisualStyleBackColor = true;
            this.cbEnablePlan.CheckedChanged += new System.EventHandler(this.cbEnablePlan_CheckedChanged);
            // 
            // gpMove
            // 
            this.gpMove.Location = new System.Drawing.Point(27, 82);
            this.gpMove.Name = "gpMove";
            this.gpMove.Size = new System.Drawing.Size(384, 102);
            this.gpMove.TabIndex = 1;
            this.gpMove.TabStop = false;
            this.gpMove.Text = "排钟模式";
            // 
            // cbPlanByRound
            // 
            this.cbPlanByRound.AutoSize = true;
            this.cbPlanByRound.Location = new System.Drawing.Point(63, 148);
            this.cbPlanByRound.Name = "cbPlanByRound";
            this.cbPlanByRound.Size = new System.Drawing.Size(177, 22);
            this.cbPlanByRound.TabIndex = 4;
            this.cbPlanByRound.Text = "排钟是否计算轮次";
            this.cbPlanByRound.UseVisualStyleBackColor = true;
            this.cbPlanByRound.CheckedChanged += new System.EventHandler(this.cbPlanByRound_CheckedChanged);
            // 
            // rbtnMove
            // 
            this.rbtnMove.AutoSize = true;
            this.rbtnMove.Location = new System.Drawing.Point(206, 114);
            this.rbtnMove.Name = "rbtnMove";
            this.rbtnMove.Size = new System.Drawing.Size(104, 22);
            this.rbtnMove.TabIndex = 3;
            this.rbtnMove.TabStop = true;
            this.rbtnMove.Text = "点钟动排";
            this.rbtnMove.UseVisualStyleBackColor = true;
            this.rbtnMove.CheckedChanged += new System.EventHandler(this.rbtnMove_CheckedChanged);
            // 
            // rbtnNotMove
            // 
            this.rbtnNotMove.AutoSize = true;
            this.rbtnNotMove.Location = new System.Drawing.Point(60, 115);
            this.rbtnNotMove.Name = "rbtnNotMove";
            this.rbtnNotMove.Size = new System.Drawing.Size(122, 22);
            this.rbtnNotMove.TabIndex = 2;
            this.rbtnNotMove.TabStop = true;
            this.rbtnNotMove.Text = "点钟不动排";
            this.rbtnNotMove.UseVisualStyleBackColor = true;
            this.rbtnNotMove.CheckedChanged += new System.EventHandler(this.rbtnNotMove_CheckedChanged);
            // 
            // cbEndAlarm
            // 
            this.cbEndAlarm.AccessibleDescription = "如果计时结束，则开始提醒";
            this.cbEndAlarm.AutoSize = true;
            this.cbEndAlarm.Location = new System.Drawing.Point(29, 314);
            this.cbEndAlarm.Name = "cbEndAlarm";
            this.cbEndAlarm.Size = new System.Drawing.Size(141, 22);
            this.cbEndAlarm.TabIndex = 6;
            this.cbEndAlarm.Text = "计时结束提醒";
            this.cbEndAlarm.UseVisualStyleBackColor = true;
            this.cbEndAlarm.CheckedChanged += new System.EventHandler(this.cbEndAlarm_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(334, 396);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 37);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSetRoom
            // 
            this.btnSetRoom.Location = new System.Drawing.Point(32, 427);
            this.btnSetRoom.Name = "btnSetRoom";
            this.btnSetRoom.Size = new System.Drawing.Size(143, 34);
            this.btnSetRoom.TabIndex = 9;
            this.btnSetRoom.Text = "房间管理";
            this.btnSetRoom.UseVisualStyleBackColor = true;
            this.btnSetRoom.Click += new System.EventHandler(this.btnSetRoom_Click);
            // 
            // cbTouchForm
            // 
            this.cbTouchForm.AccessibleDescription = "";
            this.cbTouchForm.AutoSize = true;
            this.cbTouchForm.Location = new System.Drawing.Point(29, 346);
            this.cbTouchForm.Name = "cbTouchForm";
            this.cbTouchForm.Size = new System.Drawing.Size(213, 22);
            this.cbTouchForm.TabIndex = 7;
            this.cbTouchForm.Text = "排钟系统显示在主界面";
            this.cbTouchForm.UseVisualStyleBackColor = true;
            this.cbTouchForm.CheckedChanged += new System.EventHandler(this.cbTouchForm_CheckedChanged);
            // 
            // cbSpeakOpenClock
            // 
            this.cbSpeakOpenClock.AccessibleDescription = "";
            this.cbSpeakOpenClock.AutoSize = true;
            this.cbSpeakOpenClock.Location = new System.Drawing.Point(29, 379);
            this.cbSpeakOpenClock.Name = "cbSpeakOpenClock";
            this.cbSpeakOpenClock.Size = new System.Drawing.Size(141, 22);
            this.cbSpeakOpenClock.TabIndex = 8;
            this.cbSpeakOpenClock.Text = "技师上钟播报";
            this.cbSpeakOpenClock.UseVisualStyleBackColor = true;
            this.cbSpeakOpenClock.CheckedChanged += new System.EventHandler(this.cbSpeakOpenClock_CheckedChanged);
            // 
            // rbLastClock
            // 
            this.rbLastClock.AutoSize = true;
            this.rbLastClock.Location = new System.Drawing.Point(176, 32);
            this.rbLastClock.Name = "rbLastClock";
            this.rbLastClock.Size = new System.Drawing.Size(104, 22);
            this.rbLastClock.TabIndex = 1;
            this.rbLastClock.TabStop = true;
            this.rbLastClock.Text = "昨日钟数";
            this.rbLastClock.UseVisualStyleBackColor = true;
            this.rbLastClock.CheckedChanged += new System.EventHandler(this.rbLastClock_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbLastClock);
            this.groupBox1.Controls.Add(this.rbRound);
            this.groupBox1.Location = new System.Drawing.Point(28, 207);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(384, 77);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "技师排序";
            // 
            // rbRound
            // 
            this.rbRound.AutoSize = true;
            this.rbRound.Location = new System.Drawing.Point(30, 33);
            this.rbRound.Name = "rbRound";
            this.rbRound.Size = new System.Drawing.Size(86, 22);
            this.rbRound.TabIndex = 0;
            this.rbRound.TabStop = true;
            this.rbRound.Text = "大轮排";
            this.rbRound.UseVisualStyleBackColor = true;
            this.rbRound.CheckedChanged += new System.EventHandler(this.rbRound_CheckedChanged);
            // 
            // PlanSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 484);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbPlanByRound);
            this.Controls.Add(this.cbSpeakOpenClock);
            this.Controls.Add(this.rbtnMove);
            this.Controls.Add(this.cbTouchForm);
            this.Controls.Add(this.rbtnNotMove);
            this.Controls.Add(this.btnSetRoom);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbEndAlarm);
            this.Controls.Add(this.gpMove);
            this.Controls.Add(this.cbEnablePlan);
            this.KeyPreview = true;
            this.Name = "PlanSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "排钟系统设置";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlanSetting_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbEnablePlan;
        private System.Windows.Forms.GroupBox gpMove;
        private System.Windows.Forms.RadioButton rbtnMove;
        private System.Windows.Forms.RadioButton rbtnNotMove;
        private System.Windows.Forms.CheckBox cbEndAlarm;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSetRoom;
        private System.Windows.Forms.CheckBox cbTouchForm;
        private System.Windows.Forms.CheckBox cbSpeakOpenClock;
        private System.Windows.Forms.CheckBox cbPlanByRound;
        private System.Windows.Forms.RadioButton rbLastClock;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbRound;
    }
}
