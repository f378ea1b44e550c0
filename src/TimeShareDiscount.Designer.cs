namespace CYVADOR
{
	partial class TimeShareDiscount
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cbTimeShareDiscount = new System.Windows.Forms.CheckBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lbTimeShareDiscount = new System.Windows.Forms.ListBox();
			this.btnModify = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.添加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbTimeShareDiscount
			// 
			this.cbTimeShareDiscount.AutoSize = true;
			this.cbTimeShareDiscount.Location = new System.Drawing.Point(51, 30);
			this.cbTimeShareDiscount.Name = "cbTimeShareDiscount";
			this.cbTimeShareDiscount.Size = new System.Drawing.Size(159, 22);
			this.cbTimeShareDiscount.TabIndex = 0;
			this.cbTimeShareDiscount.Text = "启用分时段优惠";
			this.cbTimeShareDiscount.UseVisualStyleBackColor = true;
			this.cbTimeShareDiscount.CheckedChanged += new System.EventHandler(this.cbTimeShareDiscount_CheckedChanged);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(340, 68);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(89, 37);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "添加";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lbTimeShareDiscount
			// 
			this.lbTimeShareDiscount.AccessibleDescription = "分时段优惠规则列表";
			this.lbTimeShareDiscount.ContextMenuStrip = this.contextMenuStrip1;
			this.lbTimeShareDiscount.FormattingEnabled = true;
			this.lbTimeShareDiscount.HorizontalScrollbar = true;
			this.lbTimeShareDiscount.ItemHeight = 18;
			this.lbTimeShareDiscount.Location = new System.Drawing.Point(12, 68);
			this.lbTimeShareDiscount.Name = "lbTimeShareDiscount";
			this.lbTimeShareDiscount.ScrollAlwaysVisible = true;
			this.lbTimeShareDiscount.Size = new System.Drawing.Size(322, 184);
			this.lbTimeShareDiscount.TabIndex = 1;
			// 
			// btnModify
			// 
			this.btnModify.Location = new System.Drawing.Point(340, 111);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(89, 37);
			this.btnModify.TabIndex = 3;
			this.btnModify.Text = "修改";
			this.btnModify.UseVisualStyleBackColor = true;
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(340, 157);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(89, 37);
			this.btnDel.TabIndex = 4;
			this.btnDel.Text = "删除";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(343, 214);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(85, 37);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "返回";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(153, 92);
			// 
			// 添加ToolStripMenuItem
			// 
			this.添加ToolStripMenuItem.Name = "添加ToolStripMenuItem";
			this.添加ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.添加ToolStripMenuItem.Text = "添加";
			this.添加ToolStripMenuItem.Click += new System.EventHandler(this.添加ToolStripMenuItem_Click);
			// 
			// 修改ToolStripMenuItem
			// 
			this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
			this.修改ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.修改ToolStripMenuItem.Text = "修改";
			this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
			// 
			// 删除ToolStripMenuItem
			// 
			this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
			this.删除ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.删除ToolStripMenuItem.Text = "删除";
			this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
			// 
			// TimeShareDiscount
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(436, 264);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.lbTimeShareDiscount);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.cbTimeShareDiscount);
			this.KeyPreview = true;
			this.Name = "TimeShareDiscount";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "分时段优惠设置";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimeShareDiscount_KeyDown);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox cbTimeShareDiscount;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListBox lbTimeShareDiscount;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 添加ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
    }
}
