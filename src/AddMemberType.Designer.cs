namespace CYVADOR
{
    partial class AddMemberType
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
            this.cbLargress = new System.Windows.Forms.CheckBox();
            this.laRate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbRate = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSetProjectPrice = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbMin = new System.Windows.Forms.TextBox();
            this.cbValidity = new System.Windows.Forms.CheckBox();
            this.tbValidityDays = new System.Windows.Forms.TextBox();
            this.laValidityDays = new System.Windows.Forms.Label();
            this.btnSetProjectCut = new System.Windows.Forms.Button();
            this.cbTimesCard = new System.Windows.Forms.CheckBox();
            this.cbStandardProject = new System.Windows.Forms.ComboBox();
            this.laStandardProject = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbLargress
            // 
            this.cbLargress.AutoSize = true;
            this.cbLargress.Location = new System.Drawing.Point(19, 146);
            this.cbLargress.Name = "cbLargress";
            this.cbLargress.Size = new System.Drawing.Size(141, 22);
            this.cbLargress.TabIndex = 4;
            this.cbLargress.Text = "是否参与赠送";
            this.cbLargress.UseVisualStyleBackColor = true;
            // 
            // laRate
            // 
            this.laRate.AutoSize = true;
            this.laRate.Location = new System.Drawing.Point(171, 31);
            this.laRate.Name = "laRate";
            this.laRate.Size = new System.Drawing.Size(62, 18);
            this.laRate.TabIndex = 13;
            this.laRate.Text = "折扣率";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 12;
            this.label1.Text = "类型名字";
            // 
            // tbRate
            // 
            this.tbRate.AccessibleDescription = "会员折扣率，填写百分之前面的数值,没有折扣请输入100";
            this.tbRate.Location = new System.Drawing.Point(176, 64);
            this.tbRate.Name = "tbRate";
            this.tbRate.Size = new System.Drawing.Size(71, 28);
            this.tbRate.TabIndex = 1;
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请输入会员类型名字";
            this.tbName.Location = new System.Drawing.Point(19, 64);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(117, 28);
            this.tbName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(66, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 35);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(165, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 34);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSetProjectPrice
            // 
            this.btnSetProjectPrice.AccessibleDescription = "单独设置每个项目的收费价格";
            this.btnSetProjectPrice.Location = new System.Drawing.Point(15, 257);
            this.btnSetProjectPrice.Name = "btnSetProjectPrice";
            this.btnSetProjectPrice.Size = new System.Drawing.Size(130, 31);
            this.btnSetProjectPrice.TabIndex = 8;
            this.btnSetProjectPrice.Text = "设置项目价格";
            this.btnSetProjectPrice.UseVisualStyleBackColor = true;
            this.btnSetProjectPrice.Click += new System.EventHandler(this.btnSetProjectPrice_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 177);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 18);
            this.label2.TabIndex = 15;
            this.label2.Text = "最低充值限额";
            // 
            // tbMin
            // 
            this.tbMin.AccessibleDescription = "此会员类型充值的最低限额，没有限额请留空";
            this.tbMin.Location = new System.Drawing.Point(144, 172);
            this.tbMin.Name = "tbMin";
            this.tbMin.Size = new System.Drawing.Size(81, 28);
            this.tbMin.TabIndex = 5;
            // 
            // cbValidity
            // 
            this.cbValidity.AutoSize = true;
            this.cbValidity.Location = new System.Drawing.Point(19, 213);
            this.cbValidity.Name = "cbValidity";
            this.cbValidity.Size = new System.Drawing.Size(159, 22);
            this.cbValidity.TabIndex = 6;
            this.cbValidity.Text = "是否具有有效期";
            this.cbValidity.UseVisualStyleBackColor = true;
            this.cbValidity.CheckedChanged += new System.EventHandler(this.cbValidity_CheckedChanged);
            // 
            // tbValidityDays
            // 
            this.tbValidityDays.AccessibleDescription = "有效期天数";
            this.tbValidityDays.Location = new System.Drawing.Point(184, 211);
            this.tbValidityDays.Name = "tbValidityDays";
            this.tbValidityDays.Size = new System.Drawing.Size(77, 28);
            this.tbValidityDays.TabIndex = 7;
            // 
            // laValidityDays
            // 
            this.laValidityDays.AutoSize = true;
            this.laValidityDays.Location = new System.Drawing.Point(268, 218);
            this.laValidityDays.Name = "laValidityDays";
            this.laValidityDays.Size = new System.Drawing.Size(26, 18);
            this.laValidityDays.TabIndex = 16;
            this.laValidityDays.Text = "天";
            // 
            // btnSetProjectCut
            // 
            this.btnSetProjectCut.AccessibleDescription = "单独设置每个项目的提成";
            this.btnSetProjectCut.Location = new System.Drawing.Point(160, 257);
            this.btnSetProjectCut.Name = "btnSetProjectCut";
            this.btnSetProjectCut.Size = new System.Drawing.Size(130, 31);
            this.btnSetProjectCut.TabIndex = 9;
            this.btnSetProjectCut.Text = "设置项目提成";
            this.btnSetProjectCut.UseVisualStyleBackColor = true;
            this.btnSetProjectCut.Click += new System.EventHandler(this.btnSetProjectCut_Click);
            // 
            // cbTimesCard
            // 
            this.cbTimesCard.AutoSize = true;
            this.cbTimesCard.Location = new System.Drawing.Point(19, 111);
            this.cbTimesCard.Name = "cbTimesCard";
            this.cbTimesCard.Size = new System.Drawing.Size(105, 22);
            this.cbTimesCard.TabIndex = 2;
            this.cbTimesCard.Text = "是否次卡";
            this.cbTimesCard.UseVisualStyleBackColor = true;
            this.cbTimesCard.CheckedChanged += new System.EventHandler(this.cbTimesCard_CheckedChanged);
            // 
            // cbStandardProject
            // 
            this.cbStandardProject.AccessibleDescription = "请选择次卡的折算项目";
            this.cbStandardProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStandardProject.FormattingEnabled = true;
            this.cbStandardProject.Location = new System.Drawing.Point(218, 110);
            this.cbStandardProject.Name = "cbStandardProject";
            this.cbStandardProject.Size = new System.Drawing.Size(124, 26);
            this.cbStandardProject.TabIndex = 3;
            // 
            // laStandardProject
            // 
            this.laStandardProject.AutoSize = true;
            this.laStandardProject.Location = new System.Drawing.Point(136, 113);
            this.laStandardProject.Name = "laStandardProject";
            this.laStandardProject.Size = new System.Drawing.Size(80, 18);
            this.laStandardProject.TabIndex = 14;
            this.laStandardProject.Text = "折算项目";
            // 
            // AddMemberType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 353);
            this.Controls.Add(this.laStandardProject);
            this.Controls.Add(this.cbStandardProject);
            this.Controls.Add(this.cbTimesCard);
            this.Controls.Add(this.btnSetProjectCut);
            this.Controls.Add(this.laValidityDays);
            this.Controls.Add(this.tbValidityDays);
            this.Controls.Add(this.cbValidity);
            this.Controls.Add(this.tbMin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSetProjectPrice);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbLargress);
            this.Controls.Add(this.laRate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbRate);
            this.Controls.Add(this.tbName);
            this.KeyPreview = true;
            this.Name = "AddMemberType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加会员类型";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddMemberType_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox cbLargress;
        private System.Windows.Forms.Label laRate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbRate;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSetProjectPrice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbMin;
        private System.Windows.Forms.CheckBox cbValidity;
        private System.Windows.Forms.TextBox tbValidityDays;
        private System.Windows.Forms.Label laValidityDays;
        private System.Windows.Forms.Button btnSetProjectCut;
        private System.Windows.Forms.CheckBox cbTimesCard;
        private System.Windows.Forms.ComboBox cbStandardProject;
        private System.Windows.Forms.Label laStandardProject;
    }
}
