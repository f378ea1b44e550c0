namespace CYVADOR
{
    partial class AddClock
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
            this.laOperator = new System.Windows.Forms.Label();
            this.cbOperator = new System.Windows.Forms.ComboBox();
            this.laProject = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laClock = new System.Windows.Forms.Label();
            this.tbClock = new System.Windows.Forms.TextBox();
            this.laBell = new System.Windows.Forms.Label();
            this.cbBell = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laOperator
            // 
            this.laOperator.AutoSize = true;
            this.laOperator.Location = new System.Drawing.Point(30, 23);
            this.laOperator.Name = "laOperator";
            this.laOperator.Size = new System.Drawing.Size(80, 18);
            this.laOperator.TabIndex = 0;
            this.laOperator.Text = "加钟技师";
            // 
            // cbOperator
            // 
            this.cbOperator.AccessibleDescription = "请选择加钟技师";
            this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperator.FormattingEnabled = true;
            this.cbOperator.Location = new System.Drawing.Point(140, 20);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(150, 26);
            this.cbOperator.TabIndex = 1;
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(30, 63);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(80, 18);
            this.laProject.TabIndex = 2;
            this.laProject.Text = "加项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择加的项目，不选则只加钟";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(140, 60);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(150, 26);
            this.cbProject.TabIndex = 3;
            // 
            // laClock
            // 
            this.laClock.AutoSize = true;
            this.laClock.Location = new System.Drawing.Point(30, 103);
            this.laClock.Name = "laClock";
            this.laClock.Size = new System.Drawing.Size(80, 18);
            this.laClock.TabIndex = 4;
            this.laClock.Text = "加钟钟数";
            // 
            // tbClock
            // 
            this.tbClock.AccessibleDescription = "不加项目时，请输入加钟的钟数";
            this.tbClock.Location = new System.Drawing.Point(140, 100);
            this.tbClock.Name = "tbClock";
            this.tbClock.Size = new System.Drawing.Size(150, 28);
            this.tbClock.TabIndex = 5;
            this.tbClock.Text = "1";
            // 
            // laBell
            // 
            this.laBell.AutoSize = true;
            this.laBell.Location = new System.Drawing.Point(30, 143);
            this.laBell.Name = "laBell";
            this.laBell.Size = new System.Drawing.Size(80, 18);
            this.laBell.TabIndex = 6;
            this.laBell.Text = "排钟方式";
            // 
            // cbBell
            // 
            this.cbBell.AccessibleDescription = "换技师加钟时的排钟方式";
            this.cbBell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBell.FormattingEnabled = true;
            this.cbBell.Items.AddRange(new object[] {
            "排钟",
            "点钟"});
            this.cbBell.Location = new System.Drawing.Point(140, 140);
            this.cbBell.Name = "cbBell";
            this.cbBell.Size = new System.Drawing.Size(150, 26);
            this.cbBell.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(45, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "加钟";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(180, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddClock
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 245);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbBell);
            this.Controls.Add(this.laBell);
            this.Controls.Add(this.tbClock);
            this.Controls.Add(this.laClock);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.laOperator);
            this.KeyPreview = true;
            this.Name = "AddClock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "加钟";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddClock_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laOperator;
        private System.Windows.Forms.ComboBox cbOperator;
        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laClock;
        private System.Windows.Forms.TextBox tbClock;
        private System.Windows.Forms.Label laBell;
        private System.Windows.Forms.ComboBox cbBell;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
