namespace CYVADOR
{
    partial class ListRechargeRule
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
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelRule = new System.Windows.Forms.Button();
            this.btnAddRule = new System.Windows.Forms.Button();
            this.lbRule = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnModify = new System.Windows.Forms.Button();
            this.cbLargressConvert = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(417, 182);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 50);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelRule
            // 
            this.btnDelRule.Location = new System.Drawing.Point(417, 126);
            this.btnDelRule.Name = "btnDelRule";
            this.btnDelRule.Size = new System.Drawing.Size(103, 50);
            this.btnDelRule.TabIndex = 3;
            this.btnDelRule.Text = "删除规则";
            this.btnDelRule.UseVisualStyleBackColor = true;
            this.btnDelRule.Click += new System.EventHandler(this.btnDelRule_Click);
            // 
            // btnAddRule
            // 
            this.btnAddRule.Location = new System.Drawing.Point(417, 12);
            this.btnAddRule.Name = "btnAddRule";
            this.btnAddRule.Size = new System.Drawing.Size(103, 50);
            this.btnAddRule.TabIndex = 1;
            this.btnAddRule.Text = "添加规则";
            this.btnAddRule.UseVisualStyleBackColor = true;
            this.btnAddRule.Click += new System.EventHandler(this.btnAddRule_Click);
            // 
            // lbRule
            // 
            this.lbRule.ContextMenuStrip = this.contextMenuStrip1;
            this.lbRule.FormattingEnabled = true;
            this.lbRule.ItemHeight = 18;
            this.lbRule.Location = new System.Drawing.Point(3, 12);
            this.lbRule.Name = "lbRule";
            this.lbRule.Size = new System.Drawing.Size(392, 220);
            this.lbRule.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 48);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(417, 70);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(103, 50);
            this.btnModify.TabIndex = 2;
            this.btnModify.Text = "修改规则";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // cbLargressConvert
            // 
            this.cbLargressConvert.AutoSize = true;
            this.cbLargressConvert.Location = new System.Drawing.Point(12, 249);
            this.cbLargressConvert.Name = "cbLargressConvert";
            this.cbLargressConvert.Size = new System.Drawing.Size(213, 22);
            this.cbLargressConvert.TabIndex = 4;
            this.cbLargressConvert.Text = "充值金额不足是否折算";
            this.cbLargressConvert.UseVisualStyleBackColor = true;
            this.cbLargressConvert.CheckedChanged += new System.EventHandler(this.cbLargressConvert_CheckedChanged);
            // 
            // ListRechargeRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 283);
            this.Controls.Add(this.cbLargressConvert);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelRule);
            this.Controls.Add(this.btnAddRule);
            this.Controls.Add(this.lbRule);
            this.KeyPreview = true;
            this.Name = "ListRechargeRule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置充值赠送规则";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListRechargeRule_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelRule;
        private System.Windows.Forms.Button btnAddRule;
        private System.Windows.Forms.ListBox lbRule;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.CheckBox cbLargressConvert;
    }
}
