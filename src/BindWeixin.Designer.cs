namespace CYVADOR
{
    partial class BindWeixin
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
            this.pbCR = new System.Windows.Forms.PictureBox();
            this.btnBind = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbRandomCode = new System.Windows.Forms.TextBox();
            this.laInfo1 = new System.Windows.Forms.Label();
            this.laInfo2 = new System.Windows.Forms.Label();
            this.tiGetCode = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbCR)).BeginInit();
            this.SuspendLayout();
            // 
            // pbCR
            // 
            this.pbCR.ErrorImage = null;
            this.pbCR.Location = new System.Drawing.Point(37, 12);
            this.pbCR.Name = "pbCR";
            this.pbCR.Size = new System.Drawing.Size(400, 400);
            this.pbCR.TabIndex = 0;
            this.pbCR.TabStop = false;
            // 
            // btnBind
            // 
            this.btnBind.AccessibleDescription = "";
            this.btnBind.Location = new System.Drawing.Point(190, 496);
            this.btnBind.Name = "btnBind";
            this.btnBind.Size = new System.Drawing.Size(84, 30);
            this.btnBind.TabIndex = 0;
            this.btnBind.Text = "绑定";
            this.btnBind.UseVisualStyleBackColor = true;
            this.btnBind.Click += new System.EventHandler(this.btnBind_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(284, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbRandomCode
            // 
            this.tbRandomCode.AccessibleDescription = "发送此验证码到公众号完成微信绑定";
            this.tbRandomCode.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbRandomCode.Location = new System.Drawing.Point(280, 425);
            this.tbRandomCode.Name = "tbRandomCode";
            this.tbRandomCode.ReadOnly = true;
            this.tbRandomCode.Size = new System.Drawing.Size(170, 60);
            this.tbRandomCode.TabIndex = 2;
            // 
            // laInfo1
            // 
            this.laInfo1.AutoSize = true;
            this.laInfo1.Location = new System.Drawing.Point(11, 432);
            this.laInfo1.Name = "laInfo1";
            this.laInfo1.Size = new System.Drawing.Size(224, 18);
            this.laInfo1.TabIndex = 3;
            this.laInfo1.Text = "请扫描二维码并关注公众号";
            // 
            // laInfo2
            // 
            this.laInfo2.AutoSize = true;
            this.laInfo2.Location = new System.Drawing.Point(13, 461);
            this.laInfo2.Name = "laInfo2";
            this.laInfo2.Size = new System.Drawing.Size(260, 18);
            this.laInfo2.TabIndex = 4;
            this.laInfo2.Text = "发送右侧数字到公众号完成绑定";
            // 
            // tiGetCode
            // 
            this.tiGetCode.Enabled = true;
            this.tiGetCode.Interval = 500;
            this.tiGetCode.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // BindWeixin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 532);
            this.Controls.Add(this.laInfo2);
            this.Controls.Add(this.laInfo1);
            this.Controls.Add(this.tbRandomCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBind);
            this.Controls.Add(this.pbCR);
            this.KeyPreview = true;
            this.Name = "BindWeixin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "扫描二维码，绑定微信";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BindWeixin_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbCR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbCR;
        private System.Windows.Forms.Button btnBind;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox tbRandomCode;
        private System.Windows.Forms.Label laInfo1;
        private System.Windows.Forms.Label laInfo2;
        private System.Windows.Forms.Timer tiGetCode;
    }
}
