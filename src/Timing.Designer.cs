namespace CYVADOR
{
	partial class Timing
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
			this.cbOperator = new System.Windows.Forms.ComboBox();
			this.tbMinutes = new System.Windows.Forms.TextBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.lbTiming = new System.Windows.Forms.ListBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.下钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.updatetimer = new System.Windows.Forms.Timer(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbOperator
			// 
			this.cbOperator.AccessibleDescription = "请选择技师";
			this.cbOperator.FormattingEnabled = true;
			this.cbOperator.Location = new System.Drawing.Point(16, 50);
			this.cbOperator.Name = "cbOperator";
			this.cbOperator.Size = new System.Drawing.Size(127, 26);
			this.cbOperator.TabIndex = 1;
			// 
			// tbMinutes
			// 
			this.tbMinutes.AccessibleDescription = "请输入时间分钟数";
			this.tbMinutes.Location = new System.Drawing.Point(191, 50);
			this.tbMinutes.Name = "tbMinutes";
			this.tbMinutes.Size = new System.Drawing.Size(49, 28);
			this.tbMinutes.TabIndex = 2;
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(276, 48);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(67, 28);
			this.btnStart.TabIndex = 3;
			this.btnStart.Text = "上钟";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// lbTiming
			// 
			this.lbTiming.AccessibleDescription = "计时列表";
			this.lbTiming.ContextMenuStrip = this.contextMenuStrip1;
			this.lbTiming.FormattingEnabled = true;
			this.lbTiming.ItemHeight = 18;
			this.lbTiming.Location = new System.Drawing.Point(12, 100);
			this.lbTiming.Name = "lbTiming";
			this.lbTiming.ScrollAlwaysVisible = true;
			this.lbTiming.Size = new System.Drawing.Size(435, 202);
			this.lbTiming.TabIndex = 0;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.下钟ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(113, 26);
			// 
			// 下钟ToolStripMenuItem
			// 
			this.下钟ToolStripMenuItem.Name = "下钟ToolStripMenuItem";
			this.下钟ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.下钟ToolStripMenuItem.Text = "下钟";
			this.下钟ToolStripMenuItem.Click += new System.EventHandler(this.下钟ToolStripMenuItem_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(98, 18);
			this.label1.TabIndex = 5;
			this.label1.Text = "选择技师";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(188, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 18);
			this.label2.TabIndex = 6;
			this.label2.Text = "分钟数";
			// 
			// updatetimer
			// 
			this.updatetimer.Enabled = true;
			this.updatetimer.Interval = 60000;
			this.updatetimer.Tick += new System.EventHandler(this.updatetimer_Tick);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(349, 50);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(67, 28);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "下钟";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// Timing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(462, 318);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbTiming);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.tbMinutes);
			this.Controls.Add(this.cbOperator);
			this.KeyPreview = true;
			this.Name = "Timing";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "上钟计时";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Timing_KeyDown);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ComboBox cbOperator;
		private System.Windows.Forms.TextBox tbMinutes;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.ListBox lbTiming;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer updatetimer;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem 下钟ToolStripMenuItem;
	}
}
