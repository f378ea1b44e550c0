namespace CYVADOR
{
    partial class SetAddress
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
            this.laName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.laTel = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.laAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.laProject = new System.Windows.Forms.Label();
            this.tbProject = new System.Windows.Forms.TextBox();
            this.btnRoom = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laName
            // 
            this.laName.AutoSize = true;
            this.laName.Location = new System.Drawing.Point(24, 22);
            this.laName.Name = "laName";
            this.laName.Size = new System.Drawing.Size(90, 18);
            this.laName.TabIndex = 0;
            this.laName.Text = "*分店名称";
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请输入分店名称";
            this.tbName.Location = new System.Drawing.Point(120, 18);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(200, 28);
            this.tbName.TabIndex = 1;
            // 
            // laTel
            // 
            this.laTel.AutoSize = true;
            this.laTel.Location = new System.Drawing.Point(24, 62);
            this.laTel.Name = "laTel";
            this.laTel.Size = new System.Drawing.Size(80, 18);
            this.laTel.TabIndex = 2;
            this.laTel.Text = "电话";
            // 
            // tbTel
            // 
            this.tbTel.AccessibleDescription = "请输入分店电话";
            this.tbTel.Location = new System.Drawing.Point(120, 58);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(200, 28);
            this.tbTel.TabIndex = 3;
            // 
            // laAddress
            // 
            this.laAddress.AutoSize = true;
            this.laAddress.Location = new System.Drawing.Point(24, 102);
            this.laAddress.Name = "laAddress";
            this.laAddress.Size = new System.Drawing.Size(80, 18);
            this.laAddress.TabIndex = 4;
            this.laAddress.Text = "地址";
            // 
            // tbAddress
            // 
            this.tbAddress.AccessibleDescription = "请输入分店地址";
            this.tbAddress.Location = new System.Drawing.Point(120, 98);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(200, 28);
            this.tbAddress.TabIndex = 5;
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(24, 142);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(80, 18);
            this.laProject.TabIndex = 6;
            this.laProject.Text = "经营项目";
            // 
            // tbProject
            // 
            this.tbProject.AccessibleDescription = "请输入本店经营的项目，以逗号分隔，不填为全部项目";
            this.tbProject.Location = new System.Drawing.Point(120, 138);
            this.tbProject.Name = "tbProject";
            this.tbProject.Size = new System.Drawing.Size(200, 28);
            this.tbProject.TabIndex = 7;
            // 
            // btnRoom
            // 
            this.btnRoom.Location = new System.Drawing.Point(120, 180);
            this.btnRoom.Name = "btnRoom";
            this.btnRoom.Size = new System.Drawing.Size(100, 32);
            this.btnRoom.TabIndex = 8;
            this.btnRoom.Text = "房间管理";
            this.btnRoom.UseVisualStyleBackColor = true;
            this.btnRoom.Click += new System.EventHandler(this.btnRoom_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(80, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SetAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnRoom);
            this.Controls.Add(this.tbProject);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.laAddress);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.laTel);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.laName);
            this.KeyPreview = true;
            this.Name = "SetAddress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加分店";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetAddress_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label laName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label laTel;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.Label laAddress;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.TextBox tbProject;
        private System.Windows.Forms.Button btnRoom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
