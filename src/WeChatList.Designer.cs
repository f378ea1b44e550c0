using System;
using System.Data;

namespace CYVADOR
{
    public partial class WeChatList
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
            this.lbWeChat = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.回复ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRe = new System.Windows.Forms.Button();
            this.btnViewHistory = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbWeChat
            // 
            this.lbWeChat.ContextMenuStrip = this.contextMenuStrip1;
            this.lbWeChat.FormattingEnabled = true;
            this.lbWeChat.HorizontalScrollbar = true;
            this.lbWeChat.ItemHeight = 18;
            this.lbWeChat.Location = new System.Drawing.Point(12, 12);
            this.lbWeChat.Name = "lbWeChat";
            this.lbWeChat.ScrollAlwaysVisible = true;
            this.lbWeChat.Size = new System.Drawing.Size(425, 274);
            this.lbWeChat.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.回复ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 26);
            // 
            // 回复ToolStripMenuItem
            // 
            this.回复ToolStripMenuItem.Name = "回复ToolStripMenuItem";
            this.回复ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.回复ToolStripMenuItem.Text = "回复";
            this.回复ToolStripMenuItem.Click += new System.EventHandler(this.回复ToolStripMenuItem_Click);
            // 
            // btnRe
            // 
            this.btnRe.Location = new System.Drawing.Point(443, 31);
            this.btnRe.Name = "btnRe";
            this.btnRe.Size = new System.Drawing.Size(135, 54);
            this.btnRe.TabIndex = 1;
            this.btnRe.Text = "回复";
            this.btnRe.UseVisualStyleBackColor = true;
            this.btnRe.Click += new System.EventHandler(this.btnRe_Click);
            // 
            // btnViewHistory
            // 
            this.btnViewHistory.Location = new System.Drawing.Point(443, 91);
            this.btnViewHistory.Name = "btnViewHistory";
            this.btnViewHistory.Size = new System.Drawing.Size(135, 49);
            this.btnViewHistory.TabIndex = 2;
            this.btnViewHistory.Text = "查看更多记录";
            this.btnViewHistory.UseVisualStyleBackColor = true;
            this.btnViewHistory.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(456, 233);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WeChatList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 301);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnViewHistory);
            this.Controls.Add(this.btnRe);
            this.Controls.Add(this.lbWeChat);
            this.KeyPreview = true;
            this.Name = "WeChatList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信消息列表";
            this.Load += new System.EventHandler(this.WeChatList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WeChatList_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbWeChat;
        private DataTable dtWeChat;
        private System.Windows.Forms.Button btnRe;
        private System.Windows.Forms.Button btnViewHistory;
        private System.Windows.Forms.Button btnCancel;
        private int lastId = -100;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 回复ToolStripMenuItem;
    }
}
