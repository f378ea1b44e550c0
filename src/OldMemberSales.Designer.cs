namespace CYVADOR
{
    partial class OldMemberSales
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cbRefereeBalance = new System.Windows.Forms.CheckBox();
            this.tbRefereeBalance = new System.Windows.Forms.TextBox();
            this.la1 = new System.Windows.Forms.Label();
            this.cbRefereeScore = new System.Windows.Forms.CheckBox();
            this.tbRefereeScore = new System.Windows.Forms.TextBox();
            this.cbRefereeFriend = new System.Windows.Forms.CheckBox();
            this.tbRefereeFriend = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbRefereeBalance
            // 
            this.cbRefereeBalance.AutoSize = true;
            this.cbRefereeBalance.Location = new System.Drawing.Point(24, 24);
            this.cbRefereeBalance.Name = "cbRefereeBalance";
            this.cbRefereeBalance.Size = new System.Drawing.Size(170, 22);
            this.cbRefereeBalance.TabIndex = 0;
            this.cbRefereeBalance.Text = "推荐办卡赠送余额";
            this.cbRefereeBalance.UseVisualStyleBackColor = true;
            // 
            // tbRefereeBalance
            // 
            this.tbRefereeBalance.AccessibleDescription = "请输入赠送余额，小数表示新卡充值金额的比例";
            this.tbRefereeBalance.Location = new System.Drawing.Point(210, 20);
            this.tbRefereeBalance.Name = "tbRefereeBalance";
            this.tbRefereeBalance.Size = new System.Drawing.Size(70, 28);
            this.tbRefereeBalance.TabIndex = 1;
            // 
            // la1
            // 
            this.la1.AutoSize = true;
            this.la1.Location = new System.Drawing.Point(285, 24);
            this.la1.Name = "la1";
            this.la1.Size = new System.Drawing.Size(20, 18);
            this.la1.TabIndex = 2;
            this.la1.Text = "元";
            // 
            // cbRefereeScore
            // 
            this.cbRefereeScore.AutoSize = true;
            this.cbRefereeScore.Location = new System.Drawing.Point(24, 64);
            this.cbRefereeScore.Name = "cbRefereeScore";
            this.cbRefereeScore.Size = new System.Drawing.Size(170, 22);
            this.cbRefereeScore.TabIndex = 3;
            this.cbRefereeScore.Text = "推荐办卡赠送积分";
            this.cbRefereeScore.UseVisualStyleBackColor = true;
            // 
            // tbRefereeScore
            // 
            this.tbRefereeScore.AccessibleDescription = "请输入赠送积分";
            this.tbRefereeScore.Location = new System.Drawing.Point(210, 60);
            this.tbRefereeScore.Name = "tbRefereeScore";
            this.tbRefereeScore.Size = new System.Drawing.Size(70, 28);
            this.tbRefereeScore.TabIndex = 4;
            // 
            // cbRefereeFriend
            // 
            this.cbRefereeFriend.AutoSize = true;
            this.cbRefereeFriend.Location = new System.Drawing.Point(24, 104);
            this.cbRefereeFriend.Name = "cbRefereeFriend";
            this.cbRefereeFriend.Size = new System.Drawing.Size(170, 22);
            this.cbRefereeFriend.TabIndex = 5;
            this.cbRefereeFriend.Text = "推荐好友享受优惠";
            this.cbRefereeFriend.UseVisualStyleBackColor = true;
            // 
            // tbRefereeFriend
            // 
            this.tbRefereeFriend.AccessibleDescription = "请输入好友凭短信享受的优惠";
            this.tbRefereeFriend.Location = new System.Drawing.Point(24, 130);
            this.tbRefereeFriend.Name = "tbRefereeFriend";
            this.tbRefereeFriend.Size = new System.Drawing.Size(330, 28);
            this.tbRefereeFriend.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(80, 180);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // OldMemberSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 230);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbRefereeFriend);
            this.Controls.Add(this.cbRefereeFriend);
            this.Controls.Add(this.tbRefereeScore);
            this.Controls.Add(this.cbRefereeScore);
            this.Controls.Add(this.la1);
            this.Controls.Add(this.tbRefereeBalance);
            this.Controls.Add(this.cbRefereeBalance);
            this.KeyPreview = true;
            this.Name = "OldMemberSales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "老会员促销";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OldMemberSales_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox cbRefereeBalance;
        private System.Windows.Forms.TextBox tbRefereeBalance;
        private System.Windows.Forms.Label la1;
        private System.Windows.Forms.CheckBox cbRefereeScore;
        private System.Windows.Forms.TextBox tbRefereeScore;
        private System.Windows.Forms.CheckBox cbRefereeFriend;
        private System.Windows.Forms.TextBox tbRefereeFriend;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
