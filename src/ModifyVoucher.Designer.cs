namespace CYVADOR
{
    partial class ModifyVoucher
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
            this.laName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.laMemID = new System.Windows.Forms.Label();
            this.tbMemID = new System.Windows.Forms.TextBox();
            this.laAmount = new System.Windows.Forms.Label();
            this.tbAmount = new System.Windows.Forms.TextBox();
            this.laProject = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laValidity = new System.Windows.Forms.Label();
            this.dtpValidity = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laName
            // 
            this.laName.AutoSize = true;
            this.laName.Location = new System.Drawing.Point(25, 23);
            this.laName.Name = "laName";
            this.laName.Size = new System.Drawing.Size(80, 18);
            this.laName.TabIndex = 0;
            this.laName.Text = "代金券名称";
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请输入代金券名称";
            this.tbName.Location = new System.Drawing.Point(130, 20);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(200, 28);
            this.tbName.TabIndex = 1;
            // 
            // laMemID
            // 
            this.laMemID.AutoSize = true;
            this.laMemID.Location = new System.Drawing.Point(25, 63);
            this.laMemID.Name = "laMemID";
            this.laMemID.Size = new System.Drawing.Size(80, 18);
            this.laMemID.TabIndex = 2;
            this.laMemID.Text = "会员卡号";
            // 
            // tbMemID
            // 
            this.tbMemID.AccessibleDescription = "请输入会员卡号";
            this.tbMemID.Location = new System.Drawing.Point(130, 60);
            this.tbMemID.Name = "tbMemID";
            this.tbMemID.Size = new System.Drawing.Size(200, 28);
            this.tbMemID.TabIndex = 3;
            // 
            // laAmount
            // 
            this.laAmount.AutoSize = true;
            this.laAmount.Location = new System.Drawing.Point(25, 103);
            this.laAmount.Name = "laAmount";
            this.laAmount.Size = new System.Drawing.Size(80, 18);
            this.laAmount.TabIndex = 4;
            this.laAmount.Text = "金额";
            // 
            // tbAmount
            // 
            this.tbAmount.AccessibleDescription = "请输入代金券金额";
            this.tbAmount.Location = new System.Drawing.Point(130, 100);
            this.tbAmount.Name = "tbAmount";
            this.tbAmount.Size = new System.Drawing.Size(200, 28);
            this.tbAmount.TabIndex = 5;
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(25, 143);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(80, 18);
            this.laProject.TabIndex = 6;
            this.laProject.Text = "适用项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "适用项目，不选则所有项目都可使用";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(130, 140);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(200, 26);
            this.cbProject.TabIndex = 7;
            // 
            // laValidity
            // 
            this.laValidity.AutoSize = true;
            this.laValidity.Location = new System.Drawing.Point(25, 183);
            this.laValidity.Name = "laValidity";
            this.laValidity.Size = new System.Drawing.Size(80, 18);
            this.laValidity.TabIndex = 8;
            this.laValidity.Text = "有效期";
            // 
            // dtpValidity
            // 
            this.dtpValidity.AccessibleDescription = "代金券有效期";
            this.dtpValidity.CustomFormat = "yyyy-MM-dd";
            this.dtpValidity.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValidity.Location = new System.Drawing.Point(130, 180);
            this.dtpValidity.Name = "dtpValidity";
            this.dtpValidity.Size = new System.Drawing.Size(200, 28);
            this.dtpValidity.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Location = new System.Drawing.Point(60, 230);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(200, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ModifyVoucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dtpValidity);
            this.Controls.Add(this.laValidity);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.tbAmount);
            this.Controls.Add(this.laAmount);
            this.Controls.Add(this.tbMemID);
            this.Controls.Add(this.laMemID);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.laName);
            this.KeyPreview = true;
            this.Name = "ModifyVoucher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改代金券";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModifyVoucher_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label laMemID;
        private System.Windows.Forms.TextBox tbMemID;
        private System.Windows.Forms.Label laAmount;
        private System.Windows.Forms.TextBox tbAmount;
        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laValidity;
        private System.Windows.Forms.DateTimePicker dtpValidity;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
