namespace CYVADOR
{
    partial class Appointment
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
            this.laKeyword = new System.Windows.Forms.Label();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.laName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.laTel = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.laOperator = new System.Windows.Forms.Label();
            this.cbOperator = new System.Windows.Forms.ComboBox();
            this.laProject = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laTime = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.laComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laKeyword
            // 
            this.laKeyword.AutoSize = true;
            this.laKeyword.Location = new System.Drawing.Point(25, 23);
            this.laKeyword.Name = "laKeyword";
            this.laKeyword.Size = new System.Drawing.Size(80, 18);
            this.laKeyword.TabIndex = 0;
            this.laKeyword.Text = "卡号/姓名/手机";
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入会员卡号、姓名或手机号码";
            this.tbKeyword.Location = new System.Drawing.Point(150, 20);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(200, 28);
            this.tbKeyword.TabIndex = 1;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            // 
            // laName
            // 
            this.laName.AutoSize = true;
            this.laName.Location = new System.Drawing.Point(25, 63);
            this.laName.Name = "laName";
            this.laName.Size = new System.Drawing.Size(80, 18);
            this.laName.TabIndex = 2;
            this.laName.Text = "客人姓名";
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请输入预约客人的姓名";
            this.tbName.Location = new System.Drawing.Point(150, 60);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(200, 28);
            this.tbName.TabIndex = 3;
            // 
            // laTel
            // 
            this.laTel.AutoSize = true;
            this.laTel.Location = new System.Drawing.Point(25, 103);
            this.laTel.Name = "laTel";
            this.laTel.Size = new System.Drawing.Size(80, 18);
            this.laTel.TabIndex = 4;
            this.laTel.Text = "联系电话";
            // 
            // tbTel
            // 
            this.tbTel.AccessibleDescription = "请输入预约客人的电话";
            this.tbTel.Location = new System.Drawing.Point(150, 100);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(200, 28);
            this.tbTel.TabIndex = 5;
            // 
            // laOperator
            // 
            this.laOperator.AutoSize = true;
            this.laOperator.Location = new System.Drawing.Point(25, 143);
            this.laOperator.Name = "laOperator";
            this.laOperator.Size = new System.Drawing.Size(80, 18);
            this.laOperator.TabIndex = 6;
            this.laOperator.Text = "预约技师";
            // 
            // cbOperator
            // 
            this.cbOperator.AccessibleDescription = "请选择预约技师";
            this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperator.FormattingEnabled = true;
            this.cbOperator.Location = new System.Drawing.Point(150, 140);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(200, 26);
            this.cbOperator.TabIndex = 7;
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(25, 183);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(80, 18);
            this.laProject.TabIndex = 8;
            this.laProject.Text = "预约项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择预约项目";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(150, 180);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(200, 26);
            this.cbProject.TabIndex = 9;
            // 
            // laTime
            // 
            this.laTime.AutoSize = true;
            this.laTime.Location = new System.Drawing.Point(25, 223);
            this.laTime.Name = "laTime";
            this.laTime.Size = new System.Drawing.Size(80, 18);
            this.laTime.TabIndex = 10;
            this.laTime.Text = "预约时间";
            // 
            // dtpTime
            // 
            this.dtpTime.AccessibleDescription = "请选择预约时间";
            this.dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(150, 220);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(200, 28);
            this.dtpTime.TabIndex = 11;
            // 
            // laComment
            // 
            this.laComment.AutoSize = true;
            this.laComment.Location = new System.Drawing.Point(25, 263);
            this.laComment.Name = "laComment";
            this.laComment.Size = new System.Drawing.Size(80, 18);
            this.laComment.TabIndex = 12;
            this.laComment.Text = "备注";
            // 
            // tbComment
            // 
            this.tbComment.AccessibleDescription = "请输入备注";
            this.tbComment.Location = new System.Drawing.Point(150, 260);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(200, 28);
            this.tbComment.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 310);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Appointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 365);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.laComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.laTime);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.laOperator);
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.laTel);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.laName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.laKeyword);
            this.Controls.Add(this.tbKeyword);
            this.KeyPreview = true;
            this.Name = "Appointment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加预约";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Appointment_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laKeyword;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.Label laName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label laTel;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.Label laOperator;
        private System.Windows.Forms.ComboBox cbOperator;
        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laTime;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Label laComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
