namespace CYVADOR
{
    partial class ClearDB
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
            this.laTime = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.cbHistory = new System.Windows.Forms.CheckBox();
            this.cbRecord = new System.Windows.Forms.CheckBox();
            this.cbRecharge = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laTime
            // 
            this.laTime.AutoSize = true;
            this.laTime.Location = new System.Drawing.Point(24, 20);
            this.laTime.Name = "laTime";
            this.laTime.Size = new System.Drawing.Size(180, 18);
            this.laTime.TabIndex = 0;
            this.laTime.Text = "清理此日期之前的记录";
            // 
            // dtpTime
            // 
            this.dtpTime.AccessibleDescription = "请选择日期";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTime.Location = new System.Drawing.Point(24, 45);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(200, 28);
            this.dtpTime.TabIndex = 1;
            // 
            // cbHistory
            // 
            this.cbHistory.AutoSize = true;
            this.cbHistory.Location = new System.Drawing.Point(24, 90);
            this.cbHistory.Name = "cbHistory";
            this.cbHistory.Size = new System.Drawing.Size(150, 22);
            this.cbHistory.TabIndex = 2;
            this.cbHistory.Text = "余额变动记录";
            this.cbHistory.UseVisualStyleBackColor = true;
            // 
            // cbRecord
            // 
            this.cbRecord.AutoSize = true;
            this.cbRecord.Location = new System.Drawing.Point(24, 120);
            this.cbRecord.Name = "cbRecord";
            this.cbRecord.Size = new System.Drawing.Size(150, 22);
            this.cbRecord.TabIndex = 3;
            this.cbRecord.Text = "消费记录";
            this.cbRecord.UseVisualStyleBackColor = true;
            // 
            // cbRecharge
            // 
            this.cbRecharge.AutoSize = true;
            this.cbRecharge.Location = new System.Drawing.Point(24, 150);
            this.cbRecharge.Name = "cbRecharge";
            this.cbRecharge.Size = new System.Drawing.Size(150, 22);
            this.cbRecharge.TabIndex = 4;
            this.cbRecharge.Text = "充值记录";
            this.cbRecharge.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 195);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(160, 195);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ClearDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 245);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbRecharge);
            this.Controls.Add(this.cbRecord);
            this.Controls.Add(this.cbHistory);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.laTime);
            this.KeyPreview = true;
            this.Name = "ClearDB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "清理历史记录";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClearDB_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label laTime;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.CheckBox cbHistory;
        private System.Windows.Forms.CheckBox cbRecord;
        private System.Windows.Forms.CheckBox cbRecharge;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
