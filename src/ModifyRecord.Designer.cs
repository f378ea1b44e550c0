namespace CYVADOR
{
    partial class ModifyRecord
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
            this.laProject = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laOperator = new System.Windows.Forms.Label();
            this.cbOperator = new System.Windows.Forms.ComboBox();
            this.laClock = new System.Windows.Forms.Label();
            this.tbClock = new System.Windows.Forms.TextBox();
            this.laPrice = new System.Windows.Forms.Label();
            this.tbPrice = new System.Windows.Forms.TextBox();
            this.laCut = new System.Windows.Forms.Label();
            this.tbCut = new System.Windows.Forms.TextBox();
            this.laTime = new System.Windows.Forms.Label();
            this.tbTime = new System.Windows.Forms.TextBox();
            this.laPayment = new System.Windows.Forms.Label();
            this.cbPayment = new System.Windows.Forms.ComboBox();
            this.laBell = new System.Windows.Forms.Label();
            this.cbBell = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(30, 23);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(80, 18);
            this.laProject.TabIndex = 20;
            this.laProject.Text = "项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择消费项目";
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(130, 20);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(200, 26);
            this.cbProject.TabIndex = 0;
            // 
            // laOperator
            // 
            this.laOperator.AutoSize = true;
            this.laOperator.Location = new System.Drawing.Point(30, 63);
            this.laOperator.Name = "laOperator";
            this.laOperator.Size = new System.Drawing.Size(80, 18);
            this.laOperator.TabIndex = 21;
            this.laOperator.Text = "技师";
            // 
            // cbOperator
            // 
            this.cbOperator.AccessibleDescription = "请选择技师";
            this.cbOperator.FormattingEnabled = true;
            this.cbOperator.Location = new System.Drawing.Point(130, 60);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(200, 26);
            this.cbOperator.TabIndex = 1;
            // 
            // laClock
            // 
            this.laClock.AutoSize = true;
            this.laClock.Location = new System.Drawing.Point(30, 103);
            this.laClock.Name = "laClock";
            this.laClock.Size = new System.Drawing.Size(80, 18);
            this.laClock.TabIndex = 22;
            this.laClock.Text = "钟数";
            // 
            // tbClock
            // 
            this.tbClock.AccessibleDescription = "请输入钟数";
            this.tbClock.Location = new System.Drawing.Point(130, 100);
            this.tbClock.Name = "tbClock";
            this.tbClock.Size = new System.Drawing.Size(200, 28);
            this.tbClock.TabIndex = 2;
            // 
            // laPrice
            // 
            this.laPrice.AutoSize = true;
            this.laPrice.Location = new System.Drawing.Point(30, 143);
            this.laPrice.Name = "laPrice";
            this.laPrice.Size = new System.Drawing.Size(80, 18);
            this.laPrice.TabIndex = 23;
            this.laPrice.Text = "价格";
            // 
            // tbPrice
            // 
            this.tbPrice.AccessibleDescription = "请输入价格";
            this.tbPrice.Location = new System.Drawing.Point(130, 140);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new System.Drawing.Size(200, 28);
            this.tbPrice.TabIndex = 3;
            // 
            // laCut
            // 
            this.laCut.AutoSize = true;
            this.laCut.Location = new System.Drawing.Point(30, 183);
            this.laCut.Name = "laCut";
            this.laCut.Size = new System.Drawing.Size(80, 18);
            this.laCut.TabIndex = 24;
            this.laCut.Text = "提成";
            // 
            // tbCut
            // 
            this.tbCut.AccessibleDescription = "请输入提成";
            this.tbCut.Location = new System.Drawing.Point(130, 180);
            this.tbCut.Name = "tbCut";
            this.tbCut.Size = new System.Drawing.Size(200, 28);
            this.tbCut.TabIndex = 4;
            // 
            // laTime
            // 
            this.laTime.AutoSize = true;
            this.laTime.Location = new System.Drawing.Point(30, 223);
            this.laTime.Name = "laTime";
            this.laTime.Size = new System.Drawing.Size(80, 18);
            this.laTime.TabIndex = 25;
            this.laTime.Text = "消费时间";
            // 
            // tbTime
            // 
            this.tbTime.AccessibleDescription = "请输入消费时间";
            this.tbTime.Location = new System.Drawing.Point(130, 220);
            this.tbTime.Name = "tbTime";
            this.tbTime.Size = new System.Drawing.Size(200, 28);
            this.tbTime.TabIndex = 5;
            // 
            // laPayment
            // 
            this.laPayment.AutoSize = true;
            this.laPayment.Location = new System.Drawing.Point(30, 263);
            this.laPayment.Name = "laPayment";
            this.laPayment.Size = new System.Drawing.Size(80, 18);
            this.laPayment.TabIndex = 26;
            this.laPayment.Text = "支付方式";
            // 
            // cbPayment
            // 
            this.cbPayment.AccessibleDescription = "请选择支付方式";
            this.cbPayment.FormattingEnabled = true;
            this.cbPayment.Location = new System.Drawing.Point(130, 260);
            this.cbPayment.Name = "cbPayment";
            this.cbPayment.Size = new System.Drawing.Size(200, 26);
            this.cbPayment.TabIndex = 6;
            // 
            // laBell
            // 
            this.laBell.AutoSize = true;
            this.laBell.Location = new System.Drawing.Point(30, 303);
            this.laBell.Name = "laBell";
            this.laBell.Size = new System.Drawing.Size(80, 18);
            this.laBell.TabIndex = 27;
            this.laBell.Text = "排钟方式";
            // 
            // cbBell
            // 
            this.cbBell.AccessibleDescription = "请选择排钟方式";
            this.cbBell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBell.FormattingEnabled = true;
            this.cbBell.Items.AddRange(new object[] {
            "排钟",
            "点钟"});
            this.cbBell.Location = new System.Drawing.Point(130, 300);
            this.cbBell.Name = "cbBell";
            this.cbBell.Size = new System.Drawing.Size(200, 26);
            this.cbBell.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(80, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 33);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 33);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ModifyRecord
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 400);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.laBell);
            this.Controls.Add(this.cbBell);
            this.Controls.Add(this.laPayment);
            this.Controls.Add(this.cbPayment);
            this.Controls.Add(this.laTime);
            this.Controls.Add(this.tbTime);
            this.Controls.Add(this.laCut);
            this.Controls.Add(this.tbCut);
            this.Controls.Add(this.laPrice);
            this.Controls.Add(this.tbPrice);
            this.Controls.Add(this.laClock);
            this.Controls.Add(this.tbClock);
            this.Controls.Add(this.laOperator);
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.cbProject);
            this.Name = "ModifyRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改消费记录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laOperator;
        private System.Windows.Forms.ComboBox cbOperator;
        private System.Windows.Forms.Label laClock;
        private System.Windows.Forms.TextBox tbClock;
        private System.Windows.Forms.Label laPrice;
        private System.Windows.Forms.TextBox tbPrice;
        private System.Windows.Forms.Label laCut;
        private System.Windows.Forms.TextBox tbCut;
        private System.Windows.Forms.Label laTime;
        private System.Windows.Forms.TextBox tbTime;
        private System.Windows.Forms.Label laPayment;
        private System.Windows.Forms.ComboBox cbPayment;
        private System.Windows.Forms.Label laBell;
        private System.Windows.Forms.ComboBox cbBell;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
