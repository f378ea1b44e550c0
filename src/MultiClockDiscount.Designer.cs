namespace CYVADOR
{
    partial class MultiClockDiscount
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
            this.cbEnable = new System.Windows.Forms.CheckBox();
            this.laProject = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laClock = new System.Windows.Forms.Label();
            this.tbClock = new System.Windows.Forms.TextBox();
            this.laDiscount = new System.Windows.Forms.Label();
            this.tbDiscount = new System.Windows.Forms.TextBox();
            this.laType = new System.Windows.Forms.Label();
            this.cbMemberType = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbDiscount = new System.Windows.Forms.ListBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnReturn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbEnable
            // 
            this.cbEnable.AutoSize = true;
            this.cbEnable.Location = new System.Drawing.Point(24, 12);
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.Size = new System.Drawing.Size(150, 22);
            this.cbEnable.TabIndex = 0;
            this.cbEnable.Text = "启用多钟打折";
            this.cbEnable.UseVisualStyleBackColor = true;
            this.cbEnable.CheckedChanged += new System.EventHandler(this.cbEnable_CheckedChanged);
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(24, 45);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(40, 18);
            this.laProject.TabIndex = 1;
            this.laProject.Text = "项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择项目";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(24, 68);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(120, 26);
            this.cbProject.TabIndex = 2;
            // 
            // laClock
            // 
            this.laClock.AutoSize = true;
            this.laClock.Location = new System.Drawing.Point(152, 45);
            this.laClock.Name = "laClock";
            this.laClock.Size = new System.Drawing.Size(60, 18);
            this.laClock.TabIndex = 3;
            this.laClock.Text = "满钟数";
            // 
            // tbClock
            // 
            this.tbClock.AccessibleDescription = "请输入钟数";
            this.tbClock.Location = new System.Drawing.Point(152, 67);
            this.tbClock.Name = "tbClock";
            this.tbClock.Size = new System.Drawing.Size(60, 28);
            this.tbClock.TabIndex = 4;
            // 
            // laDiscount
            // 
            this.laDiscount.AutoSize = true;
            this.laDiscount.Location = new System.Drawing.Point(220, 45);
            this.laDiscount.Name = "laDiscount";
            this.laDiscount.Size = new System.Drawing.Size(80, 18);
            this.laDiscount.TabIndex = 5;
            this.laDiscount.Text = "立减金额";
            // 
            // tbDiscount
            // 
            this.tbDiscount.AccessibleDescription = "请输入立减金额";
            this.tbDiscount.Location = new System.Drawing.Point(220, 67);
            this.tbDiscount.Name = "tbDiscount";
            this.tbDiscount.Size = new System.Drawing.Size(70, 28);
            this.tbDiscount.TabIndex = 6;
            // 
            // laType
            // 
            this.laType.AutoSize = true;
            this.laType.Location = new System.Drawing.Point(298, 45);
            this.laType.Name = "laType";
            this.laType.Size = new System.Drawing.Size(80, 18);
            this.laType.TabIndex = 7;
            this.laType.Text = "会员类型";
            // 
            // cbMemberType
            // 
            this.cbMemberType.AccessibleDescription = "请选择会员类型";
            this.cbMemberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMemberType.FormattingEnabled = true;
            this.cbMemberType.Location = new System.Drawing.Point(298, 68);
            this.cbMemberType.Name = "cbMemberType";
            this.cbMemberType.Size = new System.Drawing.Size(140, 26);
            this.cbMemberType.TabIndex = 8;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(450, 66);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 30);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbDiscount
            // 
            this.lbDiscount.AccessibleDescription = "多钟打折列表";
            this.lbDiscount.FormattingEnabled = true;
            this.lbDiscount.ItemHeight = 18;
            this.lbDiscount.Location = new System.Drawing.Point(24, 110);
            this.lbDiscount.Name = "lbDiscount";
            this.lbDiscount.Size = new System.Drawing.Size(414, 184);
            this.lbDiscount.TabIndex = 10;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(450, 120);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 30);
            this.btnDel.TabIndex = 11;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(450, 260);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(70, 30);
            this.btnReturn.TabIndex = 12;
            this.btnReturn.Text = "返回";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // MultiClockDiscount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 315);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lbDiscount);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cbMemberType);
            this.Controls.Add(this.laType);
            this.Controls.Add(this.tbDiscount);
            this.Controls.Add(this.laDiscount);
            this.Controls.Add(this.tbClock);
            this.Controls.Add(this.laClock);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.cbEnable);
            this.KeyPreview = true;
            this.Name = "MultiClockDiscount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "多钟打折";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MultiClockDiscount_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox cbEnable;
        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laClock;
        private System.Windows.Forms.TextBox tbClock;
        private System.Windows.Forms.Label laDiscount;
        private System.Windows.Forms.TextBox tbDiscount;
        private System.Windows.Forms.Label laType;
        private System.Windows.Forms.ComboBox cbMemberType;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbDiscount;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnReturn;
    }
}
