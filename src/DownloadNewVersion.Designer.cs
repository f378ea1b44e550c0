namespace CYVADOR
{
    partial class DownloadNewVersion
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
            this.tbUpdateNotes = new System.Windows.Forms.TextBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbUpdateNotes
            // 
            this.tbUpdateNotes.Location = new System.Drawing.Point(12, 12);
            this.tbUpdateNotes.Multiline = true;
            this.tbUpdateNotes.Name = "tbUpdateNotes";
            this.tbUpdateNotes.ReadOnly = true;
            this.tbUpdateNotes.Size = new System.Drawing.Size(500, 184);
            this.tbUpdateNotes.TabIndex = 0;
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(170, 214);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(128, 34);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "立即下载更新";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(330, 214);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(76, 34);
            this.btnCancle.TabIndex = 2;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // DownloadNewVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 273);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.tbUpdateNotes);
            this.KeyPreview = true;
            this.Name = "DownloadNewVersion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载新版本";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DownloadNewVersion_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbUpdateNotes;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnCancle;
    }
}
