namespace CYVADOR
{
    partial class SetDisplay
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
            this.cbMemberType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbDisplayCol = new System.Windows.Forms.TextBox();
            this.cbLocationMember = new System.Windows.Forms.CheckBox();
            this.lbMemberType = new System.Windows.Forms.ListBox();
            this.btnAddMemberType = new System.Windows.Forms.Button();
            this.btnDelMemberType = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbMemberType
            // 
            this.cbMemberType.AccessibleDescription = "请选择并添加需要显示的会员类型";
            this.cbMemberType.FormattingEnabled = true;
            this.cbMemberType.Location = new System.Drawing.Point(13, 37);
            this.cbMemberType.Name = "cbMemberType";
            this.cbMemberType.Size = new System.Drawing.Size(209, 26);
            this.cbMemberType.TabIndex = 0;
            this.cbMemberType.SelectedIndexChanged += new System.EventHandler(this.cbMemberType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "显示的会员类型";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(42, 291);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 36);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(147, 291);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 36);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 18);
            this.label2.TabIndex = 9;
            this.label2.Text = "显示的内容（列）";
            // 
            // tbDisplayCol
            // 
            this.tbDisplayCol.AccessibleDescription = "会员列表中需要显示列名，包括卡号，姓名，电话，余额，次数，积分，会员类型，有效期，有效期天数";
            this.tbDisplayCol.Location = new System.Drawing.Point(16, 246);
            this.tbDisplayCol.Name = "tbDisplayCol";
            this.tbDisplayCol.Size = new System.Drawing.Size(296, 28);
            this.tbDisplayCol.TabIndex = 5;
            // 
            // cbLocationMember
            // 
            this.cbLocationMember.AutoSize = true;
            this.cbLocationMember.Location = new System.Drawing.Point(13, 176);
            this.cbLocationMember.Name = "cbLocationMember";
            this.cbLocationMember.Size = new System.Drawing.Size(231, 22);
            this.cbLocationMember.TabIndex = 4;
            this.cbLocationMember.Text = "是否只显示当前分店会员";
            this.cbLocationMember.UseVisualStyleBackColor = true;
            this.cbLocationMember.CheckedChanged += new System.EventHandler(this.cbLocationMember_CheckedChanged);
            // 
            // lbMemberType
            // 
            this.lbMemberType.FormattingEnabled = true;
            this.lbMemberType.HorizontalScrollbar = true;
            this.lbMemberType.ItemHeight = 18;
            this.lbMemberType.Location = new System.Drawing.Point(15, 70);
            this.lbMemberType.Name = "lbMemberType";
            this.lbMemberType.ScrollAlwaysVisible = true;
            this.lbMemberType.Size = new System.Drawing.Size(207, 94);
            this.lbMemberType.TabIndex = 2;
            // 
            // btnAddMemberType
            // 
            this.btnAddMemberType.Location = new System.Drawing.Point(228, 37);
            this.btnAddMemberType.Name = "btnAddMemberType";
            this.btnAddMemberType.Size = new System.Drawing.Size(80, 31);
            this.btnAddMemberType.TabIndex = 1;
            this.btnAddMemberType.Text = "添加";
            this.btnAddMemberType.UseVisualStyleBackColor = true;
            this.btnAddMemberType.Click += new System.EventHandler(this.btnAddMemberType_Click);
            // 
            // btnDelMemberType
            // 
            this.btnDelMemberType.Location = new System.Drawing.Point(228, 83);
            this.btnDelMemberType.Name = "btnDelMemberType";
            this.btnDelMemberType.Size = new System.Drawing.Size(80, 31);
            this.btnDelMemberType.TabIndex = 3;
            this.btnDelMemberType.Text = "删除";
            this.btnDelMemberType.UseVisualStyleBackColor = true;
            this.btnDelMemberType.Click += new System.EventHandler(this.btnDelMemberType_Click);
            // 
            // SetDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 341);
            this.Controls.Add(this.btnDelMemberType);
            this.Controls.Add(this.btnAddMemberType);
            this.Controls.Add(this.lbMemberType);
            this.Controls.Add(this.cbLocationMember);
            this.Controls.Add(this.tbDisplayCol);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbMemberType);
            this.KeyPreview = true;
            this.Name = "SetDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员列表显示设置";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetDisplay_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cbMemberType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbDisplayCol;
        private System.Windows.Forms.CheckBox cbLocationMember;
        private System.Windows.Forms.ListBox lbMemberType;
        private System.Windows.Forms.Button btnAddMemberType;
        private System.Windows.Forms.Button btnDelMemberType;
    }
}
