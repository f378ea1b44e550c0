namespace CYVADOR
{
    partial class About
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
            this.tbAbout = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnUpdateOpenID = new System.Windows.Forms.Button();
            this.btnUpdateLocalDB = new System.Windows.Forms.Button();
            this.btnUpdateDB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbAbout
            // 
            this.tbAbout.Location = new System.Drawing.Point(12, 30);
            this.tbAbout.Multiline = true;
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.ReadOnly = true;
            this.tbAbout.Size = new System.Drawing.Size(574, 179);
            this.tbAbout.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(471, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(115, 42);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(13, 219);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(108, 42);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "检查新版本";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnUpdateOpenID
            // 
            this.btnUpdateOpenID.Location = new System.Drawing.Point(168, 220);
            this.btnUpdateOpenID.Name = "btnUpdateOpenID";
            this.btnUpdateOpenID.Size = new System.Drawing.Size(178, 42);
            this.btnUpdateOpenID.TabIndex = 2;
            this.btnUpdateOpenID.Text = "更新绑定微信会员";
            this.btnUpdateOpenID.UseVisualStyleBackColor = true;
            this.btnUpdateOpenID.Click += new System.EventHandler(this.btnUpdateOpenID_Click);
            // 
            // btnUpdateLocalDB
            // 
            this.btnUpdateLocalDB.Location = new System.Drawing.Point(12, 275);
            this.btnUpdateLocalDB.Name = "btnUpdateLocalDB";
            this.btnUpdateLocalDB.Size = new System.Drawing.Size(131, 42);
            this.btnUpdateLocalDB.TabIndex = 3;
            this.btnUpdateLocalDB.Text = "升级为网络版";
            this.btnUpdateLocalDB.UseVisualStyleBackColor = true;
            this.btnUpdateLocalDB.Click += new System.EventHandler(this.btnUpdateLocalDB_Click);
            // 
            // btnUpdateDB
            // 
            this.btnUpdateDB.Location = new System.Drawing.Point(168, 275);
            this.btnUpdateDB.Name = "btnUpdateDB";
            this.btnUpdateDB.Size = new System.Drawing.Size(131, 42);
            this.btnUpdateDB.TabIndex = 4;
            this.btnUpdateDB.Text = "升级数据库";
            this.btnUpdateDB.UseVisualStyleBackColor = true;
            this.btnUpdateDB.Click += new System.EventHandler(this.btnUpdateDB_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 329);
            this.Controls.Add(this.btnUpdateDB);
            this.Controls.Add(this.btnUpdateLocalDB);
            this.Controls.Add(this.btnUpdateOpenID);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbAbout);
            this.KeyPreview = true;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.About_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbAbout;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnUpdateOpenID;
        private System.Windows.Forms.Button btnUpdateLocalDB;
        private System.Windows.Forms.Button btnUpdateDB;
    }
}
