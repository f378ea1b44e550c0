namespace CYVADOR
{
    partial class InputFromTo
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
            this.laFrom = new System.Windows.Forms.Label();
            this.tbFrom = new System.Windows.Forms.TextBox();
            this.laTo = new System.Windows.Forms.Label();
            this.tbTo = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laFrom
            // 
            this.laFrom.AutoSize = true;
            this.laFrom.Location = new System.Drawing.Point(30, 33);
            this.laFrom.Name = "laFrom";
            this.laFrom.Size = new System.Drawing.Size(80, 18);
            this.laFrom.TabIndex = 4;
            this.laFrom.Text = "开始时间";
            // 
            // tbFrom
            // 
            this.tbFrom.AccessibleDescription = "请输入开始时间";
            this.tbFrom.Location = new System.Drawing.Point(120, 30);
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.Size = new System.Drawing.Size(200, 28);
            this.tbFrom.TabIndex = 0;
            // 
            // laTo
            // 
            this.laTo.AutoSize = true;
            this.laTo.Location = new System.Drawing.Point(30, 73);
            this.laTo.Name = "laTo";
            this.laTo.Size = new System.Drawing.Size(80, 18);
            this.laTo.TabIndex = 5;
            this.laTo.Text = "结束时间";
            // 
            // tbTo
            // 
            this.tbTo.AccessibleDescription = "请输入结束时间";
            this.tbTo.Location = new System.Drawing.Point(120, 70);
            this.tbTo.Name = "tbTo";
            this.tbTo.Size = new System.Drawing.Size(200, 28);
            this.tbTo.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(80, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 33);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // InputFromTo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 175);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.laTo);
            this.Controls.Add(this.tbFrom);
            this.Controls.Add(this.laFrom);
            this.Name = "InputFromTo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请输入查询的时间段";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laFrom;
        private System.Windows.Forms.TextBox tbFrom;
        private System.Windows.Forms.Label laTo;
        private System.Windows.Forms.TextBox tbTo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
