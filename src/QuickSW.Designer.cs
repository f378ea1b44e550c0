namespace CYVADOR
{
    partial class QuickSW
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
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.tbPrice = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbQuickSW = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.处理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnQuickSW = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDelRecord = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入客人电话号码，卡号或姓名";
            this.tbKeyword.Location = new System.Drawing.Point(15, 29);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(337, 28);
            this.tbKeyword.TabIndex = 0;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            this.tbKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyword_KeyPress);
            // 
            // tbPrice
            // 
            this.tbPrice.AccessibleDescription = "请输入消费金额";
            this.tbPrice.Location = new System.Drawing.Point(92, 109);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new System.Drawing.Size(185, 28);
            this.tbPrice.TabIndex = 2;
            this.tbPrice.TextChanged += new System.EventHandler(this.tbPrice_TextChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(369, 19);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(167, 45);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbQuickSW
            // 
            this.lbQuickSW.ContextMenuStrip = this.contextMenuStrip1;
            this.lbQuickSW.FormattingEnabled = true;
            this.lbQuickSW.ItemHeight = 18;
            this.lbQuickSW.Location = new System.Drawing.Point(12, 155);
            this.lbQuickSW.Name = "lbQuickSW";
            this.lbQuickSW.Size = new System.Drawing.Size(524, 148);
            this.lbQuickSW.TabIndex = 4;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.处理ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 48);
            // 
            // 处理ToolStripMenuItem
            // 
            this.处理ToolStripMenuItem.Name = "处理ToolStripMenuItem";
            this.处理ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.处理ToolStripMenuItem.Text = "处理";
            this.处理ToolStripMenuItem.Click += new System.EventHandler(this.处理ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // btnQuickSW
            // 
            this.btnQuickSW.Location = new System.Drawing.Point(369, 70);
            this.btnQuickSW.Name = "btnQuickSW";
            this.btnQuickSW.Size = new System.Drawing.Size(167, 35);
            this.btnQuickSW.TabIndex = 5;
            this.btnQuickSW.Text = "处理";
            this.btnQuickSW.UseVisualStyleBackColor = true;
            this.btnQuickSW.Click += new System.EventHandler(this.btnQuickSW_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "请输入卡号，手机号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.TabIndex = 10;
            this.label2.Text = "消费金额";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(462, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 37);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "返回";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDelRecord
            // 
            this.btnDelRecord.Location = new System.Drawing.Point(369, 111);
            this.btnDelRecord.Name = "btnDelRecord";
            this.btnDelRecord.Size = new System.Drawing.Size(87, 35);
            this.btnDelRecord.TabIndex = 6;
            this.btnDelRecord.Text = "删除";
            this.btnDelRecord.UseVisualStyleBackColor = true;
            this.btnDelRecord.Click += new System.EventHandler(this.btnDelRecord_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 18);
            this.label3.TabIndex = 9;
            this.label3.Text = "会员信息";
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "请核对会员信息";
            this.tbBalance.Location = new System.Drawing.Point(92, 70);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.Size = new System.Drawing.Size(260, 28);
            this.tbBalance.TabIndex = 1;
            // 
            // QuickSW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 321);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.btnDelRecord);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnQuickSW);
            this.Controls.Add(this.lbQuickSW);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.tbPrice);
            this.Controls.Add(this.tbKeyword);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickSW";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快捷收费";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickSW_FormClosing);
            this.Load += new System.EventHandler(this.QuickSW_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuickSW_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.QuickSW_MouseClick);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.TextBox tbPrice;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbQuickSW;
        private System.Windows.Forms.Button btnQuickSW;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 处理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Button btnDelRecord;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbBalance;
    }
}
