namespace CYVADOR
{
    partial class NewMemberSales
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
            this.laDays = new System.Windows.Forms.Label();
            this.tbDays = new System.Windows.Forms.TextBox();
            this.laDays2 = new System.Windows.Forms.Label();
            this.laType = new System.Windows.Forms.Label();
            this.cbMemberType = new System.Windows.Forms.ComboBox();
            this.cbSub = new System.Windows.Forms.CheckBox();
            this.tbSub = new System.Windows.Forms.TextBox();
            this.laSub = new System.Windows.Forms.Label();
            this.cbDiscount = new System.Windows.Forms.CheckBox();
            this.tbDiscount = new System.Windows.Forms.TextBox();
            this.laDiscount = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbEnable
            // 
            this.cbEnable.AutoSize = true;
            this.cbEnable.Location = new System.Drawing.Point(24, 18);
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.Size = new System.Drawing.Size(170, 22);
            this.cbEnable.TabIndex = 0;
            this.cbEnable.Text = "启用新会员促销";
            this.cbEnable.UseVisualStyleBackColor = true;
            // 
            // laDays
            // 
            this.laDays.AutoSize = true;
            this.laDays.Location = new System.Drawing.Point(24, 58);
            this.laDays.Name = "laDays";
            this.laDays.Size = new System.Drawing.Size(40, 18);
            this.laDays.TabIndex = 1;
            this.laDays.Text = "开卡";
            // 
            // tbDays
            // 
            this.tbDays.AccessibleDescription = "请输入开卡后的天数";
            this.tbDays.Location = new System.Drawing.Point(70, 54);
            this.tbDays.Name = "tbDays";
            this.tbDays.Size = new System.Drawing.Size(60, 28);
            this.tbDays.TabIndex = 2;
            // 
            // laDays2
            // 
            this.laDays2.AutoSize = true;
            this.laDays2.Location = new System.Drawing.Point(140, 58);
            this.laDays2.Name = "laDays2";
            this.laDays2.Size = new System.Drawing.Size(100, 18);
            this.laDays2.TabIndex = 3;
            this.laDays2.Text = "天内的会员";
            // 
            // laType
            // 
            this.laType.AutoSize = true;
            this.laType.Location = new System.Drawing.Point(24, 98);
            this.laType.Name = "laType";
            this.laType.Size = new System.Drawing.Size(80, 18);
            this.laType.TabIndex = 4;
            this.laType.Text = "会员类型";
            // 
            // cbMemberType
            // 
            this.cbMemberType.AccessibleDescription = "请选择会员类型";
            this.cbMemberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMemberType.FormattingEnabled = true;
            this.cbMemberType.Location = new System.Drawing.Point(110, 94);
            this.cbMemberType.Name = "cbMemberType";
            this.cbMemberType.Size = new System.Drawing.Size(170, 26);
            this.cbMemberType.TabIndex = 5;
            // 
            // cbSub
            // 
            this.cbSub.AutoSize = true;
            this.cbSub.Location = new System.Drawing.Point(24, 138);
            this.cbSub.Name = "cbSub";
            this.cbSub.Size = new System.Drawing.Size(140, 22);
            this.cbSub.TabIndex = 6;
            this.cbSub.Text = "每次消费立减";
            this.cbSub.UseVisualStyleBackColor = true;
            // 
            // tbSub
            // 
            this.tbSub.AccessibleDescription = "请输入立减金额";
            this.tbSub.Location = new System.Drawing.Point(170, 134);
            this.tbSub.Name = "tbSub";
            this.tbSub.Size = new System.Drawing.Size(60, 28);
            this.tbSub.TabIndex = 7;
            // 
            // laSub
            // 
            this.laSub.AutoSize = true;
            this.laSub.Location = new System.Drawing.Point(235, 138);
            this.laSub.Name = "laSub";
            this.laSub.Size = new System.Drawing.Size(20, 18);
            this.laSub.TabIndex = 8;
            this.laSub.Text = "元";
            // 
            // cbDiscount
            // 
            this.cbDiscount.AutoSize = true;
            this.cbDiscount.Location = new System.Drawing.Point(24, 178);
            this.cbDiscount.Name = "cbDiscount";
            this.cbDiscount.Size = new System.Drawing.Size(140, 22);
            this.cbDiscount.TabIndex = 9;
            this.cbDiscount.Text = "每次消费按原价";
            this.cbDiscount.UseVisualStyleBackColor = true;
            // 
            // tbDiscount
            // 
            this.tbDiscount.AccessibleDescription = "请输入折扣百分比";
            this.tbDiscount.Location = new System.Drawing.Point(170, 174);
            this.tbDiscount.Name = "tbDiscount";
            this.tbDiscount.Size = new System.Drawing.Size(60, 28);
            this.tbDiscount.TabIndex = 10;
            // 
            // laDiscount
            // 
            this.laDiscount.AutoSize = true;
            this.laDiscount.Location = new System.Drawing.Point(235, 178);
            this.laDiscount.Name = "laDiscount";
            this.laDiscount.Size = new System.Drawing.Size(60, 18);
            this.laDiscount.TabIndex = 11;
            this.laDiscount.Text = "%收费";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(190, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NewMemberSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 275);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.laDiscount);
            this.Controls.Add(this.tbDiscount);
            this.Controls.Add(this.cbDiscount);
            this.Controls.Add(this.laSub);
            this.Controls.Add(this.tbSub);
            this.Controls.Add(this.cbSub);
            this.Controls.Add(this.cbMemberType);
            this.Controls.Add(this.laType);
            this.Controls.Add(this.laDays2);
            this.Controls.Add(this.tbDays);
            this.Controls.Add(this.laDays);
            this.Controls.Add(this.cbEnable);
            this.KeyPreview = true;
            this.Name = "NewMemberSales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新会员促销";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewMemberSales_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox cbEnable;
        private System.Windows.Forms.Label laDays;
        private System.Windows.Forms.TextBox tbDays;
        private System.Windows.Forms.Label laDays2;
        private System.Windows.Forms.Label laType;
        private System.Windows.Forms.ComboBox cbMemberType;
        private System.Windows.Forms.CheckBox cbSub;
        private System.Windows.Forms.TextBox tbSub;
        private System.Windows.Forms.Label laSub;
        private System.Windows.Forms.CheckBox cbDiscount;
        private System.Windows.Forms.TextBox tbDiscount;
        private System.Windows.Forms.Label laDiscount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
