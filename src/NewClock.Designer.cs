namespace CYVADOR
{
    partial class NewClock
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
            this.laProject = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laMinutes = new System.Windows.Forms.Label();
            this.tbMinutes = new System.Windows.Forms.TextBox();
            this.laBell = new System.Windows.Forms.Label();
            this.cbBell = new System.Windows.Forms.ComboBox();
            this.laRoom = new System.Windows.Forms.Label();
            this.cbRoom = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laOperator
            // 
            this.laOperator.AutoSize = true;
            this.laOperator.Location = new System.Drawing.Point(40, 20);
            this.laOperator.Name = "laOperator";
            this.laOperator.Size = new System.Drawing.Size(53, 18);
            this.laOperator.TabIndex = 0;
            this.laOperator.Text = "技师：";
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(40, 60);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(80, 18);
            this.laProject.TabIndex = 1;
            this.laProject.Text = "上钟项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择上钟项目";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(130, 57);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(150, 26);
            this.cbProject.TabIndex = 2;
            this.cbProject.SelectedIndexChanged += new System.EventHandler(this.cbProject_SelectedIndexChanged);
            // 
            // laMinutes
            // 
            this.laMinutes.AutoSize = true;
            this.laMinutes.Location = new System.Drawing.Point(40, 100);
            this.laMinutes.Name = "laMinutes";
            this.laMinutes.Size = new System.Drawing.Size(80, 18);
            this.laMinutes.TabIndex = 3;
            this.laMinutes.Text = "时长(分)";
            // 
            // tbMinutes
            // 
            this.tbMinutes.AccessibleDescription = "请输入上钟时长，单位分钟";
            this.tbMinutes.Location = new System.Drawing.Point(130, 97);
            this.tbMinutes.Name = "tbMinutes";
            this.tbMinutes.Size = new System.Drawing.Size(150, 28);
            this.tbMinutes.TabIndex = 4;
            // 
            // laBell
            // 
            this.laBell.AutoSize = true;
            this.laBell.Location = new System.Drawing.Point(40, 140);
            this.laBell.Name = "laBell";
            this.laBell.Size = new System.Drawing.Size(80, 18);
            this.laBell.TabIndex = 5;
            this.laBell.Text = "排钟方式";
            // 
            // cbBell
            // 
            this.cbBell.AccessibleDescription = "排钟方式";
            this.cbBell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBell.FormattingEnabled = true;
            this.cbBell.Items.AddRange(new object[] {
            "排钟",
            "点钟"});
            this.cbBell.Location = new System.Drawing.Point(130, 137);
            this.cbBell.Name = "cbBell";
            this.cbBell.Size = new System.Drawing.Size(150, 26);
            this.cbBell.TabIndex = 6;
            // 
            // laRoom
            // 
            this.laRoom.AutoSize = true;
            this.laRoom.Location = new System.Drawing.Point(40, 180);
            this.laRoom.Name = "laRoom";
            this.laRoom.Size = new System.Drawing.Size(44, 18);
            this.laRoom.TabIndex = 7;
            this.laRoom.Text = "房间";
            // 
            // cbRoom
            // 
            this.cbRoom.AccessibleDescription = "请选择房间";
            this.cbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoom.FormattingEnabled = true;
            this.cbRoom.Location = new System.Drawing.Point(130, 177);
            this.cbRoom.Name = "cbRoom";
            this.cbRoom.Size = new System.Drawing.Size(150, 26);
            this.cbRoom.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(50, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "开钟";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(180, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NewClock
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbRoom);
            this.Controls.Add(this.laRoom);
            this.Controls.Add(this.cbBell);
            this.Controls.Add(this.laBell);
            this.Controls.Add(this.tbMinutes);
            this.Controls.Add(this.laMinutes);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.laOperator);
            this.KeyPreview = true;
            this.Name = "NewClock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "开钟";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewClock_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laOperator;
        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laMinutes;
        private System.Windows.Forms.TextBox tbMinutes;
        private System.Windows.Forms.Label laBell;
        private System.Windows.Forms.ComboBox cbBell;
        private System.Windows.Forms.Label laRoom;
        private System.Windows.Forms.ComboBox cbRoom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
