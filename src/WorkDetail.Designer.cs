namespace CYVADOR
{
    public partial class WorkDetail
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
            this.lbDetail = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbDetail
            // 
            this.lbDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDetail.FormattingEnabled = true;
            this.lbDetail.HorizontalScrollbar = true;
            this.lbDetail.ItemHeight = 18;
            this.lbDetail.Location = new System.Drawing.Point(12, 27);
            this.lbDetail.Name = "lbDetail";
            this.lbDetail.ScrollAlwaysVisible = true;
            this.lbDetail.Size = new System.Drawing.Size(473, 220);
            this.lbDetail.TabIndex = 0;
            this.lbDetail.SelectedIndexChanged += new System.EventHandler(this.lbDetail_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(190, 268);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 34);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "返回";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // WorkDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 314);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbDetail);
            this.KeyPreview = true;
            this.Name = "WorkDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "明细";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WorkDetail_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbDetail;
        private System.Windows.Forms.Button btnOK;
    }
}
