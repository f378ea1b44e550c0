namespace CYVADOR
{
    partial class Account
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
            this.laType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.laAmount = new System.Windows.Forms.Label();
            this.tbAmount = new System.Windows.Forms.TextBox();
            this.laPayment = new System.Windows.Forms.Label();
            this.cbPayment = new System.Windows.Forms.ComboBox();
            this.laComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.laFrom = new System.Windows.Forms.Label();
            this.tbFrom = new System.Windows.Forms.TextBox();
            this.laTo = new System.Windows.Forms.Label();
            this.tbTo = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbAccount = new System.Windows.Forms.ListBox();
            this.laTotal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // laType
            // 
            this.laType.AutoSize = true;
            this.laType.Location = new System.Drawing.Point(30, 23);
            this.laType.Name = "laType";
            this.laType.Size = new System.Drawing.Size(80, 18);
            this.laType.TabIndex = 40;
            this.laType.Text = "类型";
            // 
            // cbType
            // 
            this.cbType.AccessibleDescription = "请选择收入或支出";
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "收入",
            "支出"});
            this.cbType.Location = new System.Drawing.Point(130, 20);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(220, 26);
            this.cbType.TabIndex = 0;
            // 
            // laAmount
            // 
            this.laAmount.AutoSize = true;
            this.laAmount.Location = new System.Drawing.Point(30, 61);
            this.laAmount.Name = "laAmount";
            this.laAmount.Size = new System.Drawing.Size(80, 18);
            this.laAmount.TabIndex = 41;
            this.laAmount.Text = "金额";
            // 
            // tbAmount
            // 
            this.tbAmount.AccessibleDescription = "请输入金额";
            this.tbAmount.Location = new System.Drawing.Point(130, 58);
            this.tbAmount.Name = "tbAmount";
            this.tbAmount.Size = new System.Drawing.Size(220, 28);
            this.tbAmount.TabIndex = 1;
            // 
            // laPayment
            // 
            this.laPayment.AutoSize = true;
            this.laPayment.Location = new System.Drawing.Point(30, 101);
            this.laPayment.Name = "laPayment";
            this.laPayment.Size = new System.Drawing.Size(80, 18);
            this.laPayment.TabIndex = 42;
            this.laPayment.Text = "支付方式";
            // 
            // cbPayment
            // 
            this.cbPayment.AccessibleDescription = "请选择支付方式";
            this.cbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayment.FormattingEnabled = true;
            this.cbPayment.Location = new System.Drawing.Point(130, 98);
            this.cbPayment.Name = "cbPayment";
            this.cbPayment.Size = new System.Drawing.Size(220, 26);
            this.cbPayment.TabIndex = 2;
            // 
            // laComment
            // 
            this.laComment.AutoSize = true;
            this.laComment.Location = new System.Drawing.Point(30, 139);
            this.laComment.Name = "laComment";
            this.laComment.Size = new System.Drawing.Size(80, 18);
            this.laComment.TabIndex = 43;
            this.laComment.Text = "说明";
            // 
            // tbComment
            // 
            this.tbComment.AccessibleDescription = "请输入说明";
            this.tbComment.Location = new System.Drawing.Point(130, 136);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(220, 28);
            this.tbComment.TabIndex = 3;
            // 
            // laFrom
            // 
            this.laFrom.AutoSize = true;
            this.laFrom.Location = new System.Drawing.Point(30, 179);
            this.laFrom.Name = "laFrom";
            this.laFrom.Size = new System.Drawing.Size(80, 18);
            this.laFrom.TabIndex = 44;
            this.laFrom.Text = "开始时间";
            // 
            // tbFrom
            // 
            this.tbFrom.AccessibleDescription = "请输入开始时间";
            this.tbFrom.Location = new System.Drawing.Point(130, 176);
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.Size = new System.Drawing.Size(220, 28);
            this.tbFrom.TabIndex = 4;
            // 
            // laTo
            // 
            this.laTo.AutoSize = true;
            this.laTo.Location = new System.Drawing.Point(30, 219);
            this.laTo.Name = "laTo";
            this.laTo.Size = new System.Drawing.Size(80, 18);
            this.laTo.TabIndex = 45;
            this.laTo.Text = "结束时间";
            // 
            // tbTo
            // 
            this.tbTo.AccessibleDescription = "请输入结束时间";
            this.tbTo.Location = new System.Drawing.Point(130, 216);
            this.tbTo.Name = "tbTo";
            this.tbTo.Size = new System.Drawing.Size(220, 28);
            this.tbTo.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(30, 264);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 33);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(140, 264);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(90, 33);
            this.btnFind.TabIndex = 7;
            this.btnFind.Text = "查询";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(250, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 33);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbAccount
            // 
            this.lbAccount.FormattingEnabled = true;
            this.lbAccount.HorizontalScrollbar = true;
            this.lbAccount.ItemHeight = 18;
            this.lbAccount.Location = new System.Drawing.Point(380, 20);
            this.lbAccount.Name = "lbAccount";
            this.lbAccount.Size = new System.Drawing.Size(500, 274);
            this.lbAccount.TabIndex = 20;
            // 
            // laTotal
            // 
            this.laTotal.AutoSize = true;
            this.laTotal.Location = new System.Drawing.Point(380, 312);
            this.laTotal.Name = "laTotal";
            this.laTotal.Size = new System.Drawing.Size(0, 18);
            this.laTotal.TabIndex = 21;
            // 
            // Account
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(900, 350);
            this.Controls.Add(this.laTotal);
            this.Controls.Add(this.lbAccount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.laTo);
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.laFrom);
            this.Controls.Add(this.tbFrom);
            this.Controls.Add(this.laComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.laPayment);
            this.Controls.Add(this.cbPayment);
            this.Controls.Add(this.laAmount);
            this.Controls.Add(this.tbAmount);
            this.Controls.Add(this.laType);
            this.Controls.Add(this.cbType);
            this.Name = "Account";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "收支记录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label laType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label laAmount;
        private System.Windows.Forms.TextBox tbAmount;
        private System.Windows.Forms.Label laPayment;
        private System.Windows.Forms.ComboBox cbPayment;
        private System.Windows.Forms.Label laComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label laFrom;
        private System.Windows.Forms.TextBox tbFrom;
        private System.Windows.Forms.Label laTo;
        private System.Windows.Forms.TextBox tbTo;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lbAccount;
        private System.Windows.Forms.Label laTotal;
    }
}
