namespace CYVADOR
{
    partial class ChangeShift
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
            this.label2 = new System.Windows.Forms.Label();
            this.tbCashRecordIn = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbTotalIn = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbRecharegeIn = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbAccountIn = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTotalOut = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbAccountOut = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbDrawOut = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbCashLeft = new System.Windows.Forms.TextBox();
            this.btnManagement = new System.Windows.Forms.Button();
            this.btnChangeShift = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tbLastShiftLeft = new System.Windows.Forms.TextBox();
            this.btnPreShift = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AccessibleDescription = "";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 18);
            this.label2.TabIndex = 14;
            this.label2.Text = "现金支付收入";
            // 
            // tbCashRecordIn
            // 
            this.tbCashRecordIn.AccessibleDescription = "现金支付收入";
            this.tbCashRecordIn.Location = new System.Drawing.Point(153, 70);
            this.tbCashRecordIn.Name = "tbCashRecordIn";
            this.tbCashRecordIn.Size = new System.Drawing.Size(100, 28);
            this.tbCashRecordIn.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(49, 30);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(98, 18);
            this.label16.TabIndex = 13;
            this.label16.Text = "总现金收入";
            // 
            // tbTotalIn
            // 
            this.tbTotalIn.AccessibleDescription = "总现金收入";
            this.tbTotalIn.Location = new System.Drawing.Point(152, 27);
            this.tbTotalIn.Name = "tbTotalIn";
            this.tbTotalIn.Size = new System.Drawing.Size(100, 28);
            this.tbTotalIn.TabIndex = 0;
            // 
            // label17
            // 
            this.label17.AccessibleDescription = "";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(267, 73);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 18);
            this.label17.TabIndex = 15;
            this.label17.Text = "充值收入";
            // 
            // tbRecharegeIn
            // 
            this.tbRecharegeIn.AccessibleDescription = "充值收入";
            this.tbRecharegeIn.Location = new System.Drawing.Point(353, 66);
            this.tbRecharegeIn.Name = "tbRecharegeIn";
            this.tbRecharegeIn.Size = new System.Drawing.Size(100, 28);
            this.tbRecharegeIn.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.AccessibleDescription = "";
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(475, 76);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 18);
            this.label18.TabIndex = 16;
            this.label18.Text = "流水收入";
            // 
            // tbAccountIn
            // 
            this.tbAccountIn.AccessibleDescription = "流水收入";
            this.tbAccountIn.Location = new System.Drawing.Point(561, 70);
            this.tbAccountIn.Name = "tbAccountIn";
            this.tbAccountIn.Size = new System.Drawing.Size(100, 28);
            this.tbAccountIn.TabIndex = 3;
            this.tbAccountIn.TextChanged += new System.EventHandler(this.tbAccountIn_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 18;
            this.label1.Text = "总现金支出";
            // 
            // tbTotalOut
            // 
            this.tbTotalOut.AccessibleDescription = "总现金支出";
            this.tbTotalOut.Location = new System.Drawing.Point(152, 174);
            this.tbTotalOut.Name = "tbTotalOut";
            this.tbTotalOut.Size = new System.Drawing.Size(100, 28);
            this.tbTotalOut.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = "";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(267, 226);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 18);
            this.label3.TabIndex = 20;
            this.label3.Text = "流水支出";
            // 
            // tbAccountOut
            // 
            this.tbAccountOut.AccessibleDescription = "流水支出";
            this.tbAccountOut.Location = new System.Drawing.Point(353, 223);
            this.tbAccountOut.Name = "tbAccountOut";
            this.tbAccountOut.Size = new System.Drawing.Size(100, 28);
            this.tbAccountOut.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = "";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(49, 226);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 18);
            this.label4.TabIndex = 19;
            this.label4.Text = "提取营业款";
            // 
            // tbDrawOut
            // 
            this.tbDrawOut.AccessibleDescription = "提取营业款";
            this.tbDrawOut.Location = new System.Drawing.Point(153, 223);
            this.tbDrawOut.Name = "tbDrawOut";
            this.tbDrawOut.Size = new System.Drawing.Size(100, 28);
            this.tbDrawOut.TabIndex = 7;
            this.tbDrawOut.TextChanged += new System.EventHandler(this.tbDrawOut_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 291);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 18);
            this.label5.TabIndex = 21;
            this.label5.Text = "前台现金结余";
            // 
            // tbCashLeft
            // 
            this.tbCashLeft.AccessibleDescription = "前台现金结余";
            this.tbCashLeft.Location = new System.Drawing.Point(152, 288);
            this.tbCashLeft.Name = "tbCashLeft";
            this.tbCashLeft.Size = new System.Drawing.Size(100, 28);
            this.tbCashLeft.TabIndex = 9;
            // 
            // btnManagement
            // 
            this.btnManagement.Location = new System.Drawing.Point(468, 140);
            this.btnManagement.Name = "btnManagement";
            this.btnManagement.Size = new System.Drawing.Size(137, 46);
            this.btnManagement.TabIndex = 12;
            this.btnManagement.Text = "查看经营情况";
            this.btnManagement.UseVisualStyleBackColor = true;
            this.btnManagement.Click += new System.EventHandler(this.btnManagement_Click);
            // 
            // btnChangeShift
            // 
            this.btnChangeShift.Location = new System.Drawing.Point(235, 366);
            this.btnChangeShift.Name = "btnChangeShift";
            this.btnChangeShift.Size = new System.Drawing.Size(137, 46);
            this.btnChangeShift.TabIndex = 10;
            this.btnChangeShift.Text = "交班";
            this.btnChangeShift.UseVisualStyleBackColor = true;
            this.btnChangeShift.Click += new System.EventHandler(this.btnChangeShift_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(428, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(137, 46);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = "";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(31, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 18);
            this.label6.TabIndex = 17;
            this.label6.Text = "前班留存现金";
            // 
            // tbLastShiftLeft
            // 
            this.tbLastShiftLeft.AccessibleDescription = "前班留存现金";
            this.tbLastShiftLeft.Location = new System.Drawing.Point(153, 117);
            this.tbLastShiftLeft.Name = "tbLastShiftLeft";
            this.tbLastShiftLeft.Size = new System.Drawing.Size(100, 28);
            this.tbLastShiftLeft.TabIndex = 4;
            // 
            // btnPreShift
            // 
            this.btnPreShift.Location = new System.Drawing.Point(277, 116);
            this.btnPreShift.Name = "btnPreShift";
            this.btnPreShift.Size = new System.Drawing.Size(134, 29);
            this.btnPreShift.TabIndex = 5;
            this.btnPreShift.Text = "查看前班详情";
            this.btnPreShift.UseVisualStyleBackColor = true;
            this.btnPreShift.Click += new System.EventHandler(this.btnPreShift_Click);
            // 
            // ChangeShift
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(687, 435);
            this.Controls.Add(this.btnPreShift);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbLastShiftLeft);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnChangeShift);
            this.Controls.Add(this.btnManagement);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbCashLeft);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbAccountOut);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbDrawOut);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbTotalOut);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.tbAccountIn);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.tbRecharegeIn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbCashRecordIn);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.tbTotalIn);
            this.KeyPreview = true;
            this.Name = "ChangeShift";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交班";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeShift_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbCashRecordIn;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbTotalIn;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbRecharegeIn;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbAccountIn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTotalOut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbAccountOut;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbDrawOut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbCashLeft;
        private System.Windows.Forms.Button btnManagement;
        private System.Windows.Forms.Button btnChangeShift;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbLastShiftLeft;
        private System.Windows.Forms.Button btnPreShift;
    }
}
