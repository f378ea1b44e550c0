namespace CYVADOR
{
    partial class AddOperatorToPlan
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
            this.btnAddAll = new System.Windows.Forms.Button();
            this.cbOperator = new System.Windows.Forms.ComboBox();
            this.btnAddOne = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(81, 17);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(155, 30);
            this.btnAddAll.TabIndex = 0;
            this.btnAddAll.Text = "添加所有技师";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // cbOperator
            // 
            this.cbOperator.AccessibleDescription = "请选择想要添加的技师";
            this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperator.FormattingEnabled = true;
            this.cbOperator.Location = new System.Drawing.Point(85, 80);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(116, 26);
            this.cbOperator.TabIndex = 1;
            // 
            // btnAddOne
            // 
            this.btnAddOne.Location = new System.Drawing.Point(207, 76);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new System.Drawing.Size(113, 30);
            this.btnAddOne.TabIndex = 2;
            this.btnAddOne.Text = "添加技师";
            this.btnAddOne.UseVisualStyleBackColor = true;
            this.btnAddOne.Click += new System.EventHandler(this.btnAddOne_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(89, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(113, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddOperatorToPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 182);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddOne);
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.btnAddAll);
            this.KeyPreview = true;
            this.Name = "AddOperatorToPlan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加技师到排钟序列";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddOperatorToPlan_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.ComboBox cbOperator;
        private System.Windows.Forms.Button btnAddOne;
        private System.Windows.Forms.Button btnCancel;
    }
}
