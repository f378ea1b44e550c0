namespace CYVADOR
{
    partial class FindCustomerInfo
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
            this.btnFind = new System.Windows.Forms.Button();
            this.lbMember = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laKeyword
            // 
            this.laKeyword.AutoSize = true;
            this.laKeyword.Location = new System.Drawing.Point(12, 18);
            this.laKeyword.Name = "laKeyword";
            this.laKeyword.Size = new System.Drawing.Size(206, 18);
            this.laKeyword.TabIndex = 4;
            this.laKeyword.Text = "卡号、姓名或电话";
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入会员卡号、姓名或电话";
            this.tbKeyword.Location = new System.Drawing.Point(170, 15);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(220, 28);
            this.tbKeyword.TabIndex = 0;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(410, 12);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(82, 33);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "查询";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lbMember
            // 
            this.lbMember.FormattingEnabled = true;
            this.lbMember.HorizontalScrollbar = true;
            this.lbMember.ItemHeight = 18;
            this.lbMember.Location = new System.Drawing.Point(12, 58);
            this.lbMember.Name = "lbMember";
            this.lbMember.Size = new System.Drawing.Size(776, 364);
            this.lbMember.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(353, 435);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 33);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "返回";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FindCustomerInfo
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbMember);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.laKeyword);
            this.Name = "FindCustomerInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员信息查询";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laKeyword;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.ListBox lbMember;
        private System.Windows.Forms.Button btnOK;
    }
}
