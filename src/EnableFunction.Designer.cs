namespace CYVADOR
{
    partial class EnableFunction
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
            this.cbOperatorNewMember = new System.Windows.Forms.CheckBox();
            this.tbOperatorNewMember = new System.Windows.Forms.TextBox();
            this.la1 = new System.Windows.Forms.Label();
            this.cbOperatorRecharge = new System.Windows.Forms.CheckBox();
            this.tbOperatorRecharge = new System.Windows.Forms.TextBox();
            this.la2 = new System.Windows.Forms.Label();
            this.cbOperatorProject = new System.Windows.Forms.CheckBox();
            this.btnProjectCut = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbOperatorNewMember
            // 
            this.cbOperatorNewMember.AutoSize = true;
            this.cbOperatorNewMember.Location = new System.Drawing.Point(24, 24);
            this.cbOperatorNewMember.Name = "cbOperatorNewMember";
            this.cbOperatorNewMember.Size = new System.Drawing.Size(170, 22);
            this.cbOperatorNewMember.TabIndex = 0;
            this.cbOperatorNewMember.Text = "技师推荐办卡提成";
            this.cbOperatorNewMember.UseVisualStyleBackColor = true;
            // 
            // tbOperatorNewMember
            // 
            this.tbOperatorNewMember.AccessibleDescription = "请输入办卡金额的提成百分比";
            this.tbOperatorNewMember.Location = new System.Drawing.Point(210, 20);
            this.tbOperatorNewMember.Name = "tbOperatorNewMember";
            this.tbOperatorNewMember.Size = new System.Drawing.Size(70, 28);
            this.tbOperatorNewMember.TabIndex = 1;
            // 
            // la1
            // 
            this.la1.AutoSize = true;
            this.la1.Location = new System.Drawing.Point(285, 24);
            this.la1.Name = "la1";
            this.la1.Size = new System.Drawing.Size(20, 18);
            this.la1.TabIndex = 2;
            this.la1.Text = "%";
            // 
            // cbOperatorRecharge
            // 
            this.cbOperatorRecharge.AutoSize = true;
            this.cbOperatorRecharge.Location = new System.Drawing.Point(24, 64);
            this.cbOperatorRecharge.Name = "cbOperatorRecharge";
            this.cbOperatorRecharge.Size = new System.Drawing.Size(170, 22);
            this.cbOperatorRecharge.TabIndex = 3;
            this.cbOperatorRecharge.Text = "技师推荐充值提成";
            this.cbOperatorRecharge.UseVisualStyleBackColor = true;
            // 
            // tbOperatorRecharge
            // 
            this.tbOperatorRecharge.AccessibleDescription = "请输入充值金额的提成百分比";
            this.tbOperatorRecharge.Location = new System.Drawing.Point(210, 60);
            this.tbOperatorRecharge.Name = "tbOperatorRecharge";
            this.tbOperatorRecharge.Size = new System.Drawing.Size(70, 28);
            this.tbOperatorRecharge.TabIndex = 4;
            // 
            // la2
            // 
            this.la2.AutoSize = true;
            this.la2.Location = new System.Drawing.Point(285, 64);
            this.la2.Name = "la2";
            this.la2.Size = new System.Drawing.Size(20, 18);
            this.la2.TabIndex = 5;
            this.la2.Text = "%";
            // 
            // cbOperatorProject
            // 
            this.cbOperatorProject.AutoSize = true;
            this.cbOperatorProject.Location = new System.Drawing.Point(24, 104);
            this.cbOperatorProject.Name = "cbOperatorProject";
            this.cbOperatorProject.Size = new System.Drawing.Size(170, 22);
            this.cbOperatorProject.TabIndex = 6;
            this.cbOperatorProject.Text = "技师推荐项目提成";
            this.cbOperatorProject.UseVisualStyleBackColor = true;
            // 
            // btnProjectCut
            // 
            this.btnProjectCut.Location = new System.Drawing.Point(210, 98);
            this.btnProjectCut.Name = "btnProjectCut";
            this.btnProjectCut.Size = new System.Drawing.Size(120, 32);
            this.btnProjectCut.TabIndex = 7;
            this.btnProjectCut.Text = "设置项目提成";
            this.btnProjectCut.UseVisualStyleBackColor = true;
            this.btnProjectCut.Click += new System.EventHandler(this.btnProjectCut_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(70, 155);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // EnableFunction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 205);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnProjectCut);
            this.Controls.Add(this.cbOperatorProject);
            this.Controls.Add(this.la2);
            this.Controls.Add(this.tbOperatorRecharge);
            this.Controls.Add(this.cbOperatorRecharge);
            this.Controls.Add(this.la1);
            this.Controls.Add(this.tbOperatorNewMember);
            this.Controls.Add(this.cbOperatorNewMember);
            this.KeyPreview = true;
            this.Name = "EnableFunction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "推荐制度";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EnableFunction_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox cbOperatorNewMember;
        private System.Windows.Forms.TextBox tbOperatorNewMember;
        private System.Windows.Forms.Label la1;
        private System.Windows.Forms.CheckBox cbOperatorRecharge;
        private System.Windows.Forms.TextBox tbOperatorRecharge;
        private System.Windows.Forms.Label la2;
        private System.Windows.Forms.CheckBox cbOperatorProject;
        private System.Windows.Forms.Button btnProjectCut;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
