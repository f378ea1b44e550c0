namespace CYVADOR
{
    partial class SetProjectOperatorPrice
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
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laPrice = new System.Windows.Forms.Label();
            this.tbPrice = new System.Windows.Forms.TextBox();
            this.laCashPrice = new System.Windows.Forms.Label();
            this.tbCashPrice = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbPrice = new System.Windows.Forms.ListBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laName
            // 
            this.laName.AutoSize = true;
            this.laName.Location = new System.Drawing.Point(24, 15);
            this.laName.Name = "laName";
            this.laName.Size = new System.Drawing.Size(80, 18);
            this.laName.TabIndex = 0;
            this.laName.Text = "项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择项目";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(24, 38);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(130, 26);
            this.cbProject.TabIndex = 1;
            // 
            // laPrice
            // 
            this.laPrice.AutoSize = true;
            this.laPrice.Location = new System.Drawing.Point(165, 15);
            this.laPrice.Name = "laPrice";
            this.laPrice.Size = new System.Drawing.Size(80, 18);
            this.laPrice.TabIndex = 2;
            this.laPrice.Text = "刷卡加价";
            // 
            // tbPrice
            // 
            this.tbPrice.AccessibleDescription = "请输入刷卡加价";
            this.tbPrice.Location = new System.Drawing.Point(165, 37);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new System.Drawing.Size(70, 28);
            this.tbPrice.TabIndex = 3;
            // 
            // laCashPrice
            // 
            this.laCashPrice.AutoSize = true;
            this.laCashPrice.Location = new System.Drawing.Point(245, 15);
            this.laCashPrice.Name = "laCashPrice";
            this.laCashPrice.Size = new System.Drawing.Size(80, 18);
            this.laCashPrice.TabIndex = 4;
            this.laCashPrice.Text = "现金加价";
            // 
            // tbCashPrice
            // 
            this.tbCashPrice.AccessibleDescription = "请输入现金加价，与刷卡相同时不填";
            this.tbCashPrice.Location = new System.Drawing.Point(245, 37);
            this.tbCashPrice.Name = "tbCashPrice";
            this.tbCashPrice.Size = new System.Drawing.Size(70, 28);
            this.tbCashPrice.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(330, 36);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 30);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbPrice
            // 
            this.lbPrice.AccessibleDescription = "特殊项目加价列表";
            this.lbPrice.FormattingEnabled = true;
            this.lbPrice.ItemHeight = 18;
            this.lbPrice.Location = new System.Drawing.Point(24, 80);
            this.lbPrice.Name = "lbPrice";
            this.lbPrice.Size = new System.Drawing.Size(295, 184);
            this.lbPrice.TabIndex = 7;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(330, 90);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 30);
            this.btnDel.TabIndex = 8;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(330, 180);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 30);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(330, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SetProjectOperatorPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lbPrice);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.tbCashPrice);
            this.Controls.Add(this.laCashPrice);
            this.Controls.Add(this.tbPrice);
            this.Controls.Add(this.laPrice);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.laName);
            this.KeyPreview = true;
            this.Name = "SetProjectOperatorPrice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置特殊项目价格";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetProjectOperatorPrice_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label laName;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laPrice;
        private System.Windows.Forms.TextBox tbPrice;
        private System.Windows.Forms.Label laCashPrice;
        private System.Windows.Forms.TextBox tbCashPrice;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbPrice;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
