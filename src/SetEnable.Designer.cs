namespace CYVADOR
{
    partial class SetEnable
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbAddMember = new System.Windows.Forms.CheckBox();
            this.cbRecharge = new System.Windows.Forms.CheckBox();
            this.cbSwingCard = new System.Windows.Forms.CheckBox();
            this.cbFindCashRecord = new System.Windows.Forms.CheckBox();
            this.cbFindRecord = new System.Windows.Forms.CheckBox();
            this.cbCheckWork = new System.Windows.Forms.CheckBox();
            this.cbFindOperator = new System.Windows.Forms.CheckBox();
            this.cbFindMember = new System.Windows.Forms.CheckBox();
            this.cbFindProject = new System.Windows.Forms.CheckBox();
            this.cbFindAccount = new System.Windows.Forms.CheckBox();
            this.cbFindLocalManagement = new System.Windows.Forms.CheckBox();
            this.cbSetting = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbFindAllManagement = new System.Windows.Forms.CheckBox();
            this.cbModifyRecord = new System.Windows.Forms.CheckBox();
            this.cbModifyMember = new System.Windows.Forms.CheckBox();
            this.cbScore = new System.Windows.Forms.CheckBox();
            this.cbShowMemberList = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(188, 18);
            this.label1.TabIndex = 19;
            this.label1.Text = "请选择您要设置的权限";
            // 
            // cbAddMember
            // 
            this.cbAddMember.AutoSize = true;
            this.cbAddMember.Location = new System.Drawing.Point(49, 61);
            this.cbAddMember.Name = "cbAddMember";
            this.cbAddMember.Size = new System.Drawing.Size(69, 22);
            this.cbAddMember.TabIndex = 0;
            this.cbAddMember.Text = "办卡";
            this.cbAddMember.UseVisualStyleBackColor = true;
            this.cbAddMember.CheckedChanged += new System.EventHandler(this.cbAddMember_CheckedChanged);
            // 
            // cbRecharge
            // 
            this.cbRecharge.AutoSize = true;
            this.cbRecharge.Location = new System.Drawing.Point(49, 113);
            this.cbRecharge.Name = "cbRecharge";
            this.cbRecharge.Size = new System.Drawing.Size(69, 22);
            this.cbRecharge.TabIndex = 1;
            this.cbRecharge.Text = "充值";
            this.cbRecharge.UseVisualStyleBackColor = true;
            this.cbRecharge.CheckedChanged += new System.EventHandler(this.cbRecharge_CheckedChanged);
            // 
            // cbSwingCard
            // 
            this.cbSwingCard.AutoSize = true;
            this.cbSwingCard.Location = new System.Drawing.Point(49, 165);
            this.cbSwingCard.Name = "cbSwingCard";
            this.cbSwingCard.Size = new System.Drawing.Size(69, 22);
            this.cbSwingCard.TabIndex = 2;
            this.cbSwingCard.Text = "刷卡";
            this.cbSwingCard.UseVisualStyleBackColor = true;
            this.cbSwingCard.CheckedChanged += new System.EventHandler(this.cbSwingCard_CheckedChanged);
            // 
            // cbFindCashRecord
            // 
            this.cbFindCashRecord.AutoSize = true;
            this.cbFindCashRecord.Location = new System.Drawing.Point(181, 213);
            this.cbFindCashRecord.Name = "cbFindCashRecord";
            this.cbFindCashRecord.Size = new System.Drawing.Size(141, 22);
            this.cbFindCashRecord.TabIndex = 7;
            this.cbFindCashRecord.Text = "查询现金记录";
            this.cbFindCashRecord.UseVisualStyleBackColor = true;
            this.cbFindCashRecord.CheckedChanged += new System.EventHandler(this.cbFindCashRecord_CheckedChanged);
            // 
            // cbFindRecord
            // 
            this.cbFindRecord.AutoSize = true;
            this.cbFindRecord.Location = new System.Drawing.Point(181, 113);
            this.cbFindRecord.Name = "cbFindRecord";
            this.cbFindRecord.Size = new System.Drawing.Size(141, 22);
            this.cbFindRecord.TabIndex = 5;
            this.cbFindRecord.Text = "查询会员记录";
            this.cbFindRecord.UseVisualStyleBackColor = true;
            this.cbFindRecord.CheckedChanged += new System.EventHandler(this.cbFindRecord_CheckedChanged);
            // 
            // cbCheckWork
            // 
            this.cbCheckWork.AutoSize = true;
            this.cbCheckWork.Location = new System.Drawing.Point(181, 61);
            this.cbCheckWork.Name = "cbCheckWork";
            this.cbCheckWork.Size = new System.Drawing.Size(69, 22);
            this.cbCheckWork.TabIndex = 4;
            this.cbCheckWork.Text = "对钟";
            this.cbCheckWork.UseVisualStyleBackColor = true;
            this.cbCheckWork.CheckedChanged += new System.EventHandler(this.cbCheckWork_CheckedChanged);
            // 
            // cbFindOperator
            // 
            this.cbFindOperator.AutoSize = true;
            this.cbFindOperator.Location = new System.Drawing.Point(373, 61);
            this.cbFindOperator.Name = "cbFindOperator";
            this.cbFindOperator.Size = new System.Drawing.Size(123, 22);
            this.cbFindOperator.TabIndex = 11;
            this.cbFindOperator.Text = "查询技师";
            this.cbFindOperator.UseVisualStyleBackColor = true;
            this.cbFindOperator.CheckedChanged += new System.EventHandler(this.cbFindOperator_CheckedChanged);
            // 
            // cbFindMember
            // 
            this.cbFindMember.AutoSize = true;
            this.cbFindMember.Location = new System.Drawing.Point(181, 265);
            this.cbFindMember.Name = "cbFindMember";
            this.cbFindMember.Size = new System.Drawing.Size(141, 22);
            this.cbFindMember.TabIndex = 8;
            this.cbFindMember.Text = "查询会员信息";
            this.cbFindMember.UseVisualStyleBackColor = true;
            this.cbFindMember.CheckedChanged += new System.EventHandler(this.cbFindMember_CheckedChanged);
            // 
            // cbFindProject
            // 
            this.cbFindProject.AutoSize = true;
            this.cbFindProject.Location = new System.Drawing.Point(373, 165);
            this.cbFindProject.Name = "cbFindProject";
            this.cbFindProject.Size = new System.Drawing.Size(105, 22);
            this.cbFindProject.TabIndex = 13;
            this.cbFindProject.Text = "查询项目";
            this.cbFindProject.UseVisualStyleBackColor = true;
            this.cbFindProject.CheckedChanged += new System.EventHandler(this.cbFindProject_CheckedChanged);
            // 
            // cbFindAccount
            // 
            this.cbFindAccount.AutoSize = true;
            this.cbFindAccount.Location = new System.Drawing.Point(373, 113);
            this.cbFindAccount.Name = "cbFindAccount";
            this.cbFindAccount.Size = new System.Drawing.Size(141, 22);
            this.cbFindAccount.TabIndex = 12;
            this.cbFindAccount.Text = "查询收支记录";
            this.cbFindAccount.UseVisualStyleBackColor = true;
            this.cbFindAccount.CheckedChanged += new System.EventHandler(this.cbFindAccount_CheckedChanged);
            // 
            // cbFindLocalManagement
            // 
            this.cbFindLocalManagement.AutoSize = true;
            this.cbFindLocalManagement.Location = new System.Drawing.Point(373, 265);
            this.cbFindLocalManagement.Name = "cbFindLocalManagement";
            this.cbFindLocalManagement.Size = new System.Drawing.Size(177, 22);
            this.cbFindLocalManagement.TabIndex = 15;
            this.cbFindLocalManagement.Text = "查询本店经营情况";
            this.cbFindLocalManagement.UseVisualStyleBackColor = true;
            this.cbFindLocalManagement.CheckedChanged += new System.EventHandler(this.cbFindLocalManagement_CheckedChanged);
            // 
            // cbSetting
            // 
            this.cbSetting.AutoSize = true;
            this.cbSetting.Location = new System.Drawing.Point(49, 217);
            this.cbSetting.Name = "cbSetting";
            this.cbSetting.Size = new System.Drawing.Size(69, 22);
            this.cbSetting.TabIndex = 3;
            this.cbSetting.Text = "设置";
            this.cbSetting.UseVisualStyleBackColor = true;
            this.cbSetting.CheckedChanged += new System.EventHandler(this.cbSetting_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(159, 399);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(107, 39);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(305, 399);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 39);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbFindAllManagement
            // 
            this.cbFindAllManagement.AutoSize = true;
            this.cbFindAllManagement.Location = new System.Drawing.Point(373, 313);
            this.cbFindAllManagement.Name = "cbFindAllManagement";
            this.cbFindAllManagement.Size = new System.Drawing.Size(177, 22);
            this.cbFindAllManagement.TabIndex = 16;
            this.cbFindAllManagement.Text = "查询整体经营情况";
            this.cbFindAllManagement.UseVisualStyleBackColor = true;
            this.cbFindAllManagement.CheckedChanged += new System.EventHandler(this.cbFindAllManagement_CheckedChanged);
            // 
            // cbModifyRecord
            // 
            this.cbModifyRecord.AutoSize = true;
            this.cbModifyRecord.Location = new System.Drawing.Point(181, 165);
            this.cbModifyRecord.Name = "cbModifyRecord";
            this.cbModifyRecord.Size = new System.Drawing.Size(141, 22);
            this.cbModifyRecord.TabIndex = 6;
            this.cbModifyRecord.Text = "修改撤销记录";
            this.cbModifyRecord.UseVisualStyleBackColor = true;
            this.cbModifyRecord.CheckedChanged += new System.EventHandler(this.cbModifyRecord_CheckedChanged);
            // 
            // cbModifyMember
            // 
            this.cbModifyMember.AutoSize = true;
            this.cbModifyMember.Location = new System.Drawing.Point(181, 312);
            this.cbModifyMember.Name = "cbModifyMember";
            this.cbModifyMember.Size = new System.Drawing.Size(141, 22);
            this.cbModifyMember.TabIndex = 9;
            this.cbModifyMember.Text = "修改会员信息";
            this.cbModifyMember.UseVisualStyleBackColor = true;
            this.cbModifyMember.CheckedChanged += new System.EventHandler(this.cbModifyMember_CheckedChanged);
            // 
            // cbScore
            // 
            this.cbScore.AutoSize = true;
            this.cbScore.Location = new System.Drawing.Point(373, 212);
            this.cbScore.Name = "cbScore";
            this.cbScore.Size = new System.Drawing.Size(159, 22);
            this.cbScore.TabIndex = 14;
            this.cbScore.Text = "查询积分与兑换";
            this.cbScore.UseVisualStyleBackColor = true;
            this.cbScore.CheckedChanged += new System.EventHandler(this.cbScore_CheckedChanged);
            // 
            // cbShowMemberList
            // 
            this.cbShowMemberList.AutoSize = true;
            this.cbShowMemberList.Location = new System.Drawing.Point(181, 356);
            this.cbShowMemberList.Name = "cbShowMemberList";
            this.cbShowMemberList.Size = new System.Drawing.Size(141, 22);
            this.cbShowMemberList.TabIndex = 10;
            this.cbShowMemberList.Text = "查看会员列表";
            this.cbShowMemberList.UseVisualStyleBackColor = true;
            this.cbShowMemberList.CheckedChanged += new System.EventHandler(this.cbShowMemberList_CheckedChanged);
            // 
            // SetEnable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 460);
            this.Controls.Add(this.cbShowMemberList);
            this.Controls.Add(this.cbScore);
            this.Controls.Add(this.cbModifyMember);
            this.Controls.Add(this.cbFindAllManagement);
            this.Controls.Add(this.cbModifyRecord);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbSetting);
            this.Controls.Add(this.cbFindLocalManagement);
            this.Controls.Add(this.cbFindProject);
            this.Controls.Add(this.cbFindAccount);
            this.Controls.Add(this.cbFindOperator);
            this.Controls.Add(this.cbFindMember);
            this.Controls.Add(this.cbFindCashRecord);
            this.Controls.Add(this.cbFindRecord);
            this.Controls.Add(this.cbCheckWork);
            this.Controls.Add(this.cbSwingCard);
            this.Controls.Add(this.cbRecharge);
            this.Controls.Add(this.cbAddMember);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "SetEnable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置用户权限";
            this.Load += new System.EventHandler(this.SetEnable_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetEnable_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbAddMember;
        private System.Windows.Forms.CheckBox cbRecharge;
        private System.Windows.Forms.CheckBox cbSwingCard;
        private System.Windows.Forms.CheckBox cbFindCashRecord;
        private System.Windows.Forms.CheckBox cbFindRecord;
        private System.Windows.Forms.CheckBox cbCheckWork;
        private System.Windows.Forms.CheckBox cbFindOperator;
        private System.Windows.Forms.CheckBox cbFindMember;
        private System.Windows.Forms.CheckBox cbFindProject;
        private System.Windows.Forms.CheckBox cbFindAccount;
        private System.Windows.Forms.CheckBox cbFindLocalManagement;
        private System.Windows.Forms.CheckBox cbSetting;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbFindAllManagement;
        private System.Windows.Forms.CheckBox cbModifyRecord;
        private System.Windows.Forms.CheckBox cbModifyMember;
        private System.Windows.Forms.CheckBox cbScore;
        private System.Windows.Forms.CheckBox cbShowMemberList;
    }
}
