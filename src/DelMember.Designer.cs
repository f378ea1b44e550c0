namespace CYVADOR
{
    partial class DelMember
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
            this.cbDelMember = new System.Windows.Forms.CheckBox();
            this.cbDelRecharge = new System.Windows.Forms.CheckBox();
            this.cbDelRecord = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbDelMember
            // 
            this.cbDelMember.AutoSize = true;
            this.cbDelMember.Location = new System.Drawing.Point(115, 44);
            this.cbDelMember.Name = "cbDelMember";
            this.cbDelMember.Size = new System.Drawing.Size(141, 22);
            this.cbDelMember.TabIndex = 0;
            this.cbDelMember.Text = "删除会员信息";
            this.cbDelMember.UseVisualStyleBackColor = true;
            // 
            // cbDelRecharge
            // 
            this.cbDelRecharge.AutoSize = true;
            this.cbDelRecharge.Location = new System.Drawing.Point(115, 93);
            this.cbDelRecharge.Name = "cbDelRecharge";
            this.cbDelRecharge.Size = new System.Drawing.Size(141, 22);
            this.cbDelRecharge.TabIndex = 1;
            this.cbDelRecharge.Text = "删除充值记录";
            this.cbDelRecharge.UseVisualStyleBackColor = true;
            // 
            // cbDelRecord
            // 
            this.cbDelRecord.AutoSize = true;
            this.cbDelRecord.Location = new System.Drawing.Point(115, 139);
            this.cbDelRecord.Name = "cbDelRecord";
            this.cbDelRecord.Size = new System.Drawing.Size(141, 22);
            this.cbDelRecord.TabIndex = 2;
            this.cbDelRecord.Text = "删除消费记录";
            this.cbDelRecord.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(81, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 33);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(227, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 32);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DelMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 245);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbDelRecord);
            this.Controls.Add(this.cbDelRecharge);
            this.Controls.Add(this.cbDelMember);
            this.KeyPreview = true;
            this.Name = "DelMember";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请选择需要删除的内容";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DelMember_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox cbDelMember;
        private System.Windows.Forms.CheckBox cbDelRecharge;
        private System.Windows.Forms.CheckBox cbDelRecord;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
