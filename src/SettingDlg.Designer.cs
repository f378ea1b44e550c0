namespace CYVADOR
{
    partial class SettingDlg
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
            this.btnFunction = new System.Windows.Forms.Button();
            this.btnMemberType = new System.Windows.Forms.Button();
            this.btnOperator = new System.Windows.Forms.Button();
            this.btnRechargeRule = new System.Windows.Forms.Button();
            this.btnAddress = new System.Windows.Forms.Button();
            this.btnSalesTools = new System.Windows.Forms.Button();
            this.btnTiming = new System.Windows.Forms.Button();
            this.btnDBSetting = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnReturn = new System.Windows.Forms.Button();
            this.btnAddProject = new System.Windows.Forms.Button();
            this.btnModifyProject = new System.Windows.Forms.Button();
            this.btnDelProject = new System.Windows.Forms.Button();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.btnModifyUser = new System.Windows.Forms.Button();
            this.btnDelUser = new System.Windows.Forms.Button();
            this.gbProject = new System.Windows.Forms.GroupBox();
            this.lbProject = new System.Windows.Forms.ListBox();
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.lbUser = new System.Windows.Forms.ListBox();
            this.gbProject.SuspendLayout();
            this.gbUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFunction
            // 
            this.btnFunction.Location = new System.Drawing.Point(20, 20);
            this.btnFunction.Name = "btnFunction";
            this.btnFunction.Size = new System.Drawing.Size(130, 50);
            this.btnFunction.TabIndex = 0;
            this.btnFunction.Text = "功能设置";
            this.btnFunction.UseVisualStyleBackColor = true;
            this.btnFunction.Click += new System.EventHandler(this.btnFunction_Click);
            // 
            // btnMemberType
            // 
            this.btnMemberType.Location = new System.Drawing.Point(165, 20);
            this.btnMemberType.Name = "btnMemberType";
            this.btnMemberType.Size = new System.Drawing.Size(130, 50);
            this.btnMemberType.TabIndex = 1;
            this.btnMemberType.Text = "会员类型设置";
            this.btnMemberType.UseVisualStyleBackColor = true;
            this.btnMemberType.Click += new System.EventHandler(this.btnMemberType_Click);
            // 
            // btnOperator
            // 
            this.btnOperator.Location = new System.Drawing.Point(20, 90);
            this.btnOperator.Name = "btnOperator";
            this.btnOperator.Size = new System.Drawing.Size(130, 50);
            this.btnOperator.TabIndex = 2;
            this.btnOperator.Text = "技师设置";
            this.btnOperator.UseVisualStyleBackColor = true;
            this.btnOperator.Click += new System.EventHandler(this.btnOperator_Click);
            // 
            // btnRechargeRule
            // 
            this.btnRechargeRule.Location = new System.Drawing.Point(165, 90);
            this.btnRechargeRule.Name = "btnRechargeRule";
            this.btnRechargeRule.Size = new System.Drawing.Size(130, 50);
            this.btnRechargeRule.TabIndex = 3;
            this.btnRechargeRule.Text = "充值赠送规则";
            this.btnRechargeRule.UseVisualStyleBackColor = true;
            this.btnRechargeRule.Click += new System.EventHandler(this.btnRechargeRule_Click);
            // 
            // btnAddress
            // 
            this.btnAddress.Location = new System.Drawing.Point(20, 160);
            this.btnAddress.Name = "btnAddress";
            this.btnAddress.Size = new System.Drawing.Size(130, 50);
            this.btnAddress.TabIndex = 4;
            this.btnAddress.Text = "分店设置";
            this.btnAddress.UseVisualStyleBackColor = true;
            this.btnAddress.Click += new System.EventHandler(this.btnAddress_Click);
            // 
            // btnSalesTools
            // 
            this.btnSalesTools.Location = new System.Drawing.Point(165, 160);
            this.btnSalesTools.Name = "btnSalesTools";
            this.btnSalesTools.Size = new System.Drawing.Size(130, 50);
            this.btnSalesTools.TabIndex = 5;
            this.btnSalesTools.Text = "促销工具";
            this.btnSalesTools.UseVisualStyleBackColor = true;
            this.btnSalesTools.Click += new System.EventHandler(this.btnSalesTools_Click);
            // 
            // btnTiming
            // 
            this.btnTiming.Location = new System.Drawing.Point(20, 230);
            this.btnTiming.Name = "btnTiming";
            this.btnTiming.Size = new System.Drawing.Size(130, 50);
            this.btnTiming.TabIndex = 6;
            this.btnTiming.Text = "上钟计时";
            this.btnTiming.UseVisualStyleBackColor = true;
            this.btnTiming.Click += new System.EventHandler(this.btnTiming_Click);
            // 
            // btnDBSetting
            // 
            this.btnDBSetting.Location = new System.Drawing.Point(165, 230);
            this.btnDBSetting.Name = "btnDBSetting";
            this.btnDBSetting.Size = new System.Drawing.Size(130, 50);
            this.btnDBSetting.TabIndex = 7;
            this.btnDBSetting.Text = "数据库设置";
            this.btnDBSetting.UseVisualStyleBackColor = true;
            this.btnDBSetting.Click += new System.EventHandler(this.btnDBSetting_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(20, 300);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(130, 50);
            this.btnDownload.TabIndex = 8;
            this.btnDownload.Text = "下载新版本";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(165, 300);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(130, 50);
            this.btnAbout.TabIndex = 9;
            this.btnAbout.Text = "关于";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(20, 370);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(130, 50);
            this.btnReturn.TabIndex = 10;
            this.btnReturn.Text = "返回";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // gbProject
            // 
            this.gbProject.Controls.Add(this.btnAddProject);
            this.gbProject.Controls.Add(this.btnModifyProject);
            this.gbProject.Controls.Add(this.btnDelProject);
            this.gbProject.Controls.Add(this.lbProject);
            this.gbProject.Location = new System.Drawing.Point(315, 12);
            this.gbProject.Name = "gbProject";
            this.gbProject.Size = new System.Drawing.Size(520, 235);
            this.gbProject.TabIndex = 11;
            this.gbProject.TabStop = false;
            this.gbProject.Text = "项目设置";
            // 
            // lbProject
            // 
            this.lbProject.AccessibleDescription = "项目列表";
            this.lbProject.FormattingEnabled = true;
            this.lbProject.HorizontalScrollbar = true;
            this.lbProject.ItemHeight = 18;
            this.lbProject.Location = new System.Drawing.Point(12, 27);
            this.lbProject.Name = "lbProject";
            this.lbProject.Size = new System.Drawing.Size(380, 184);
            this.lbProject.TabIndex = 0;
            // 
            // btnAddProject
            // 
            this.btnAddProject.Location = new System.Drawing.Point(405, 27);
            this.btnAddProject.Name = "btnAddProject";
            this.btnAddProject.Size = new System.Drawing.Size(100, 36);
            this.btnAddProject.TabIndex = 1;
            this.btnAddProject.Text = "添加项目";
            this.btnAddProject.UseVisualStyleBackColor = true;
            this.btnAddProject.Click += new System.EventHandler(this.btnAddProject_Click);
            // 
            // btnModifyProject
            // 
            this.btnModifyProject.Location = new System.Drawing.Point(405, 77);
            this.btnModifyProject.Name = "btnModifyProject";
            this.btnModifyProject.Size = new System.Drawing.Size(100, 36);
            this.btnModifyProject.TabIndex = 2;
            this.btnModifyProject.Text = "修改项目";
            this.btnModifyProject.UseVisualStyleBackColor = true;
            this.btnModifyProject.Click += new System.EventHandler(this.btnModifyProject_Click);
            // 
            // btnDelProject
            // 
            this.btnDelProject.Location = new System.Drawing.Point(405, 127);
            this.btnDelProject.Name = "btnDelProject";
            this.btnDelProject.Size = new System.Drawing.Size(100, 36);
            this.btnDelProject.TabIndex = 3;
            this.btnDelProject.Text = "删除项目";
            this.btnDelProject.UseVisualStyleBackColor = true;
            this.btnDelProject.Click += new System.EventHandler(this.btnDelProject_Click);
            // 
            // gbUser
            // 
            this.gbUser.Controls.Add(this.btnAddUser);
            this.gbUser.Controls.Add(this.btnModifyUser);
            this.gbUser.Controls.Add(this.btnDelUser);
            this.gbUser.Controls.Add(this.lbUser);
            this.gbUser.Location = new System.Drawing.Point(315, 262);
            this.gbUser.Name = "gbUser";
            this.gbUser.Size = new System.Drawing.Size(520, 235);
            this.gbUser.TabIndex = 12;
            this.gbUser.TabStop = false;
            this.gbUser.Text = "用户设置";
            // 
            // lbUser
            // 
            this.lbUser.AccessibleDescription = "用户列表";
            this.lbUser.FormattingEnabled = true;
            this.lbUser.HorizontalScrollbar = true;
            this.lbUser.ItemHeight = 18;
            this.lbUser.Location = new System.Drawing.Point(12, 27);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(380, 184);
            this.lbUser.TabIndex = 0;
            // 
            // btnAddUser
            // 
            this.btnAddUser.Location = new System.Drawing.Point(405, 27);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(100, 36);
            this.btnAddUser.TabIndex = 1;
            this.btnAddUser.Text = "添加用户";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnModifyUser
            // 
            this.btnModifyUser.Location = new System.Drawing.Point(405, 77);
            this.btnModifyUser.Name = "btnModifyUser";
            this.btnModifyUser.Size = new System.Drawing.Size(100, 36);
            this.btnModifyUser.TabIndex = 2;
            this.btnModifyUser.Text = "修改用户";
            this.btnModifyUser.UseVisualStyleBackColor = true;
            this.btnModifyUser.Click += new System.EventHandler(this.btnModifyUser_Click);
            // 
            // btnDelUser
            // 
            this.btnDelUser.Location = new System.Drawing.Point(405, 127);
            this.btnDelUser.Name = "btnDelUser";
            this.btnDelUser.Size = new System.Drawing.Size(100, 36);
            this.btnDelUser.TabIndex = 3;
            this.btnDelUser.Text = "删除用户";
            this.btnDelUser.UseVisualStyleBackColor = true;
            this.btnDelUser.Click += new System.EventHandler(this.btnDelUser_Click);
            // 
            // SettingDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 510);
            this.Controls.Add(this.gbUser);
            this.Controls.Add(this.gbProject);
            this.Controls.Add(this.btnFunction);
            this.Controls.Add(this.btnMemberType);
            this.Controls.Add(this.btnOperator);
            this.Controls.Add(this.btnRechargeRule);
            this.Controls.Add(this.btnAddress);
            this.Controls.Add(this.btnSalesTools);
            this.Controls.Add(this.btnTiming);
            this.Controls.Add(this.btnDBSetting);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnReturn);
            this.KeyPreview = true;
            this.Name = "SettingDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SettingDlg_KeyDown);
            this.gbProject.ResumeLayout(false);
            this.gbUser.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnFunction;
        private System.Windows.Forms.Button btnMemberType;
        private System.Windows.Forms.Button btnOperator;
        private System.Windows.Forms.Button btnRechargeRule;
        private System.Windows.Forms.Button btnAddress;
        private System.Windows.Forms.Button btnSalesTools;
        private System.Windows.Forms.Button btnTiming;
        private System.Windows.Forms.Button btnDBSetting;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Button btnAddProject;
        private System.Windows.Forms.Button btnModifyProject;
        private System.Windows.Forms.Button btnDelProject;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.Button btnModifyUser;
        private System.Windows.Forms.Button btnDelUser;
        private System.Windows.Forms.GroupBox gbProject;
        private System.Windows.Forms.ListBox lbProject;
        private System.Windows.Forms.GroupBox gbUser;
        private System.Windows.Forms.ListBox lbUser;
    }
}
