namespace CYVADOR
{
    partial class WorkResult
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbResult = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.查看明细ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制到剪切板ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnTimeLeft = new System.Windows.Forms.Button();
            this.btnTimeRight = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbResult
            // 
            this.lbResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbResult.ContextMenuStrip = this.contextMenuStrip1;
            this.lbResult.FormattingEnabled = true;
            this.lbResult.HorizontalScrollbar = true;
            this.lbResult.ItemHeight = 18;
            this.lbResult.Location = new System.Drawing.Point(12, 34);
            this.lbResult.Name = "lbResult";
            this.lbResult.ScrollAlwaysVisible = true;
            this.lbResult.Size = new System.Drawing.Size(874, 184);
            this.lbResult.TabIndex = 0;
            this.lbResult.SelectedIndexChanged += new System.EventHandler(this.lbResult_SelectedIndexChanged);
            this.lbResult.Enter += new System.EventHandler(this.lbResult_Enter);
            this.lbResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbResult_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.查看明细ToolStripMenuItem,
            this.复制到剪切板ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 48);
            // 
            // 查看明细ToolStripMenuItem
            // 
            this.查看明细ToolStripMenuItem.Name = "查看明细ToolStripMenuItem";
            this.查看明细ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.查看明细ToolStripMenuItem.Text = "查看明细";
            this.查看明细ToolStripMenuItem.Click += new System.EventHandler(this.查看明细ToolStripMenuItem_Click);
            // 
            // 复制到剪切板ToolStripMenuItem
            // 
            this.复制到剪切板ToolStripMenuItem.Name = "复制到剪切板ToolStripMenuItem";
            this.复制到剪切板ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.复制到剪切板ToolStripMenuItem.Text = "复制到剪切板";
            this.复制到剪切板ToolStripMenuItem.Click += new System.EventHandler(this.复制到剪切板ToolStripMenuItem_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(739, 239);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 39);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "返回";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDetail.Location = new System.Drawing.Point(412, 240);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(111, 38);
            this.btnDetail.TabIndex = 1;
            this.btnDetail.Text = "查看明细";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnTimeLeft
            // 
            this.btnTimeLeft.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnTimeLeft.Location = new System.Drawing.Point(77, 240);
            this.btnTimeLeft.Name = "btnTimeLeft";
            this.btnTimeLeft.Size = new System.Drawing.Size(108, 39);
            this.btnTimeLeft.TabIndex = 3;
            this.btnTimeLeft.Text = "<<时间前移";
            this.btnTimeLeft.UseVisualStyleBackColor = true;
            this.btnTimeLeft.Click += new System.EventHandler(this.btnTimeLeft_Click);
            // 
            // btnTimeRight
            // 
            this.btnTimeRight.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnTimeRight.Location = new System.Drawing.Point(208, 240);
            this.btnTimeRight.Name = "btnTimeRight";
            this.btnTimeRight.Size = new System.Drawing.Size(108, 39);
            this.btnTimeRight.TabIndex = 4;
            this.btnTimeRight.Text = "时间后移>>";
            this.btnTimeRight.UseVisualStyleBackColor = true;
            this.btnTimeRight.Click += new System.EventHandler(this.btnTimeRight_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.Location = new System.Drawing.Point(550, 240);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(145, 39);
            this.button1.TabIndex = 2;
            this.button1.Text = "复制到剪切板";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // WorkResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 307);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnTimeRight);
            this.Controls.Add(this.btnTimeLeft);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbResult);
            this.KeyPreview = true;
            this.Name = "WorkResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WorkResult";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WorkResult_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbResult;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnDetail;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 查看明细ToolStripMenuItem;
        private System.Windows.Forms.Button btnTimeLeft;
        private System.Windows.Forms.Button btnTimeRight;
        private System.Windows.Forms.ToolStripMenuItem 复制到剪切板ToolStripMenuItem;
        private System.Windows.Forms.Button button1;
    }
}
