namespace CYVADOR
{
    partial class FindMemberList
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
            this.lbMember = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laKeyword
            // 
            this.laKeyword.AutoSize = true;
            this.laKeyword.Location = new System.Drawing.Point(12, 15);
            this.laKeyword.Name = "laKeyword";
            this.laKeyword.Size = new System.Drawing.Size(206, 18);
            this.laKeyword.TabIndex = 4;
            this.laKeyword.Text = "请输入卡号、姓名或电话";
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入卡号、姓名或电话";
            this.tbKeyword.Location = new System.Drawing.Point(12, 42);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(356, 28);
            this.tbKeyword.TabIndex = 0;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            // 
            // lbMember
            // 
            this.lbMember.FormattingEnabled = true;
            this.lbMember.ItemHeight = 18;
            this.lbMember.Location = new System.Drawing.Point(12, 80);
            this.lbMember.Name = "lbMember";
            this.lbMember.Size = new System.Drawing.Size(356, 238);
            this.lbMember.TabIndex = 1;
            this.lbMember.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(80, 330);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 33);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FindMemberList
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 375);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbMember);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.laKeyword);
            this.Name = "FindMemberList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查找会员";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laKeyword;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.ListBox lbMember;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
