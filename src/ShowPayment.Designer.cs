namespace CYVADOR
{
    partial class ShowPayment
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
            this.lbPayment = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbPayment
            // 
            this.lbPayment.FormattingEnabled = true;
            this.lbPayment.HorizontalScrollbar = true;
            this.lbPayment.ItemHeight = 18;
            this.lbPayment.Location = new System.Drawing.Point(12, 12);
            this.lbPayment.Name = "lbPayment";
            this.lbPayment.Size = new System.Drawing.Size(576, 238);
            this.lbPayment.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(253, 262);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 33);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ShowPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(600, 307);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbPayment);
            this.Name = "ShowPayment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按支付方式查看";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbPayment;
        private System.Windows.Forms.Button btnOK;
    }
}
