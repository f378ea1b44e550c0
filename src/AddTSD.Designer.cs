namespace CYVADOR
{
    partial class AddTSD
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
            this.laStart = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.laEnd = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.laWeek = new System.Windows.Forms.Label();
            this.clbWeek = new System.Windows.Forms.CheckedListBox();
            this.laMonth = new System.Windows.Forms.Label();
            this.tbMonth = new System.Windows.Forms.TextBox();
            this.laProject = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.laMemberType = new System.Windows.Forms.Label();
            this.cbMemberType = new System.Windows.Forms.ComboBox();
            this.rbDiscount = new System.Windows.Forms.RadioButton();
            this.rbSub = new System.Windows.Forms.RadioButton();
            this.tbDiscount = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laStart
            // 
            this.laStart.AutoSize = true;
            this.laStart.Location = new System.Drawing.Point(25, 23);
            this.laStart.Name = "laStart";
            this.laStart.Size = new System.Drawing.Size(80, 18);
            this.laStart.TabIndex = 0;
            this.laStart.Text = "开始时间";
            // 
            // dtpStart
            // 
            this.dtpStart.AccessibleDescription = "优惠开始时间";
            this.dtpStart.CustomFormat = "HH:mm";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.ShowUpDown = true;
            this.dtpStart.Location = new System.Drawing.Point(130, 20);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(200, 28);
            this.dtpStart.TabIndex = 1;
            // 
            // laEnd
            // 
            this.laEnd.AutoSize = true;
            this.laEnd.Location = new System.Drawing.Point(25, 63);
            this.laEnd.Name = "laEnd";
            this.laEnd.Size = new System.Drawing.Size(80, 18);
            this.laEnd.TabIndex = 2;
            this.laEnd.Text = "结束时间";
            // 
            // dtpEnd
            // 
            this.dtpEnd.AccessibleDescription = "优惠结束时间";
            this.dtpEnd.CustomFormat = "HH:mm";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.ShowUpDown = true;
            this.dtpEnd.Location = new System.Drawing.Point(130, 60);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(200, 28);
            this.dtpEnd.TabIndex = 3;
            // 
            // laWeek
            // 
            this.laWeek.AutoSize = true;
            this.laWeek.Location = new System.Drawing.Point(25, 103);
            this.laWeek.Name = "laWeek";
            this.laWeek.Size = new System.Drawing.Size(80, 18);
            this.laWeek.TabIndex = 4;
            this.laWeek.Text = "每周";
            // 
            // clbWeek
            // 
            this.clbWeek.AccessibleDescription = "不选则每天都有优惠";
            this.clbWeek.CheckOnClick = true;
            this.clbWeek.FormattingEnabled = true;
            this.clbWeek.Items.AddRange(new object[] {
            "周一",
            "周二",
            "周三",
            "周四",
            "周五",
            "周六",
            "周日"});
            this.clbWeek.Location = new System.Drawing.Point(130, 100);
            this.clbWeek.Name = "clbWeek";
            this.clbWeek.Size = new System.Drawing.Size(200, 140);
            this.clbWeek.TabIndex = 5;
            // 
            // laMonth
            // 
            this.laMonth.AutoSize = true;
            this.laMonth.Location = new System.Drawing.Point(25, 258);
            this.laMonth.Name = "laMonth";
            this.laMonth.Size = new System.Drawing.Size(80, 18);
            this.laMonth.TabIndex = 6;
            this.laMonth.Text = "每月(日)";
            // 
            // tbMonth
            // 
            this.tbMonth.AccessibleDescription = "每月哪几天有优惠，以逗号分隔，不填则每天都有优惠";
            this.tbMonth.Location = new System.Drawing.Point(130, 255);
            this.tbMonth.Name = "tbMonth";
            this.tbMonth.Size = new System.Drawing.Size(200, 28);
            this.tbMonth.TabIndex = 7;
            // 
            // laProject
            // 
            this.laProject.AutoSize = true;
            this.laProject.Location = new System.Drawing.Point(25, 298);
            this.laProject.Name = "laProject";
            this.laProject.Size = new System.Drawing.Size(80, 18);
            this.laProject.TabIndex = 8;
            this.laProject.Text = "优惠项目";
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择优惠项目";
            this.cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(130, 295);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(200, 26);
            this.cbProject.TabIndex = 9;
            // 
            // laMemberType
            // 
            this.laMemberType.AutoSize = true;
            this.laMemberType.Location = new System.Drawing.Point(25, 338);
            this.laMemberType.Name = "laMemberType";
            this.laMemberType.Size = new System.Drawing.Size(80, 18);
            this.laMemberType.TabIndex = 10;
            this.laMemberType.Text = "会员类型";
            // 
            // cbMemberType
            // 
            this.cbMemberType.AccessibleDescription = "请选择优惠的会员类型";
            this.cbMemberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMemberType.FormattingEnabled = true;
            this.cbMemberType.Location = new System.Drawing.Point(130, 335);
            this.cbMemberType.Name = "cbMemberType";
            this.cbMemberType.Size = new System.Drawing.Size(200, 26);
            this.cbMemberType.TabIndex = 11;
            // 
            // rbDiscount
            // 
            this.rbDiscount.AutoSize = true;
            this.rbDiscount.UseVisualStyleBackColor = true;
            this.rbDiscount.Location = new System.Drawing.Point(25, 376);
            this.rbDiscount.Name = "rbDiscount";
            this.rbDiscount.Size = new System.Drawing.Size(100, 22);
            this.rbDiscount.TabIndex = 12;
            this.rbDiscount.Text = "折扣(%)";
            // 
            // rbSub
            // 
            this.rbSub.AutoSize = true;
            this.rbSub.UseVisualStyleBackColor = true;
            this.rbSub.Location = new System.Drawing.Point(130, 376);
            this.rbSub.Name = "rbSub";
            this.rbSub.Size = new System.Drawing.Size(100, 22);
            this.rbSub.TabIndex = 13;
            this.rbSub.Text = "立减(元)";
            // 
            // tbDiscount
            // 
            this.tbDiscount.AccessibleDescription = "请输入折扣百分比或立减金额";
            this.tbDiscount.Location = new System.Drawing.Point(250, 373);
            this.tbDiscount.Name = "tbDiscount";
            this.tbDiscount.Size = new System.Drawing.Size(80, 28);
            this.tbDiscount.TabIndex = 14;
            // 
            // btnOK
            // 
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Location = new System.Drawing.Point(60, 425);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(200, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddTSD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 475);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbDiscount);
            this.Controls.Add(this.rbSub);
            this.Controls.Add(this.rbDiscount);
            this.Controls.Add(this.cbMemberType);
            this.Controls.Add(this.laMemberType);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.laProject);
            this.Controls.Add(this.tbMonth);
            this.Controls.Add(this.laMonth);
            this.Controls.Add(this.clbWeek);
            this.Controls.Add(this.laWeek);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.laEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.laStart);
            this.KeyPreview = true;
            this.Name = "AddTSD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "分时段优惠";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddTSD_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laStart;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label laEnd;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label laWeek;
        private System.Windows.Forms.CheckedListBox clbWeek;
        private System.Windows.Forms.Label laMonth;
        private System.Windows.Forms.TextBox tbMonth;
        private System.Windows.Forms.Label laProject;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.Label laMemberType;
        private System.Windows.Forms.ComboBox cbMemberType;
        private System.Windows.Forms.RadioButton rbDiscount;
        private System.Windows.Forms.RadioButton rbSub;
        private System.Windows.Forms.TextBox tbDiscount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
