namespace CYVADOR
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class Recharge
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
            this.tbAmount = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.tbLargess = new System.Windows.Forms.TextBox();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.laBalance = new System.Windows.Forms.Label();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.cbRefereeOperator = new System.Windows.Forms.ComboBox();
            this.laReferee = new System.Windows.Forms.Label();
            this.laLargess = new System.Windows.Forms.Label();
            this.laRefereeFriend = new System.Windows.Forms.Label();
            this.tbRefereeFriend = new System.Windows.Forms.TextBox();
            this.laPayment = new System.Windows.Forms.Label();
            this.cbPayment = new System.Windows.Forms.ComboBox();
            this.laMemberType = new System.Windows.Forms.Label();
            this.cbMemberType = new System.Windows.Forms.ComboBox();
            this.laTimes = new System.Windows.Forms.Label();
            this.tbTimes = new System.Windows.Forms.TextBox();
            this.btnBind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbAmount
            // 
            this.tbAmount.AccessibleDescription = "请输入充值金额";
            this.tbAmount.AccessibleName = "";
            this.tbAmount.Location = new System.Drawing.Point(78, 203);
            this.tbAmount.Name = "tbAmount";
            this.tbAmount.Size = new System.Drawing.Size(104, 28);
            this.tbAmount.TabIndex = 5;
            this.tbAmount.TextChanged += new System.EventHandler(this.tbAmount_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(362, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(123, 85);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 13;
            this.label1.Text = "会员信息";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(75, 179);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 18);
            this.label3.TabIndex = 16;
            this.label3.Text = "*金额";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 18);
            this.label5.TabIndex = 12;
            this.label5.Text = "请输入卡号、姓名或手机号";
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleName = "请输入卡号，姓名或手机号";
            this.tbKeyword.Location = new System.Drawing.Point(17, 42);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(222, 28);
            this.tbKeyword.TabIndex = 0;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            this.tbKeyword.Enter += new System.EventHandler(this.tbKeyword_Enter);
            this.tbKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyword_KeyPress);
            // 
            // tbLargess
            // 
            this.tbLargess.AccessibleDescription = "赠送金额";
            this.tbLargess.Location = new System.Drawing.Point(190, 203);
            this.tbLargess.Name = "tbLargess";
            this.tbLargess.Size = new System.Drawing.Size(68, 28);
            this.tbLargess.TabIndex = 6;
            this.tbLargess.TextChanged += new System.EventHandler(this.tbLargess_TextChanged);
            // 
            // tbInfo
            // 
            this.tbInfo.AccessibleDescription = "请确认会员信息";
            this.tbInfo.Location = new System.Drawing.Point(17, 121);
            this.tbInfo.Multiline = true;
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.ReadOnly = true;
            this.tbInfo.Size = new System.Drawing.Size(360, 44);
            this.tbInfo.TabIndex = 2;
            // 
            // laBalance
            // 
            this.laBalance.AutoSize = true;
            this.laBalance.Location = new System.Drawing.Point(128, 89);
            this.laBalance.Name = "laBalance";
            this.laBalance.Size = new System.Drawing.Size(80, 18);
            this.laBalance.TabIndex = 14;
            this.laBalance.Text = "当前余额";
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "当前余额";
            this.tbBalance.Location = new System.Drawing.Point(214, 86);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.ReadOnly = true;
            this.tbBalance.Size = new System.Drawing.Size(163, 28);
            this.tbBalance.TabIndex = 1;
            // 
            // cbRefereeOperator
            // 
            this.cbRefereeOperator.AccessibleDescription = "请选择推荐充值的技师";
            this.cbRefereeOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRefereeOperator.FormattingEnabled = true;
            this.cbRefereeOperator.Location = new System.Drawing.Point(109, 294);
            this.cbRefereeOperator.Name = "cbRefereeOperator";
            this.cbRefereeOperator.Size = new System.Drawing.Size(135, 26);
            this.cbRefereeOperator.TabIndex = 9;
            // 
            // laReferee
            // 
            this.laReferee.AutoSize = true;
            this.laReferee.Location = new System.Drawing.Point(25, 299);
            this.laReferee.Name = "laReferee";
            this.laReferee.Size = new System.Drawing.Size(62, 18);
            this.laReferee.TabIndex = 20;
            this.laReferee.Text = "推荐人";
            // 
            // laLargess
            // 
            this.laLargess.AutoSize = true;
            this.laLargess.Location = new System.Drawing.Point(187, 179);
            this.laLargess.Name = "laLargess";
            this.laLargess.Size = new System.Drawing.Size(53, 18);
            this.laLargess.TabIndex = 17;
            this.laLargess.Text = "*赠送";
            // 
            // laRefereeFriend
            // 
            this.laRefereeFriend.AutoSize = true;
            this.laRefereeFriend.Location = new System.Drawing.Point(14, 340);
            this.laRefereeFriend.Name = "laRefereeFriend";
            this.laRefereeFriend.Size = new System.Drawing.Size(98, 18);
            this.laRefereeFriend.TabIndex = 21;
            this.laRefereeFriend.Text = "推荐给朋友";
            // 
            // tbRefereeFriend
            // 
            this.tbRefereeFriend.AccessibleDescription = "请输入被推荐朋友的手机号，可输入多个手机号，逗号间隔";
            this.tbRefereeFriend.Location = new System.Drawing.Point(119, 334);
            this.tbRefereeFriend.Name = "tbRefereeFriend";
            this.tbRefereeFriend.Size = new System.Drawing.Size(297, 28);
            this.tbRefereeFriend.TabIndex = 10;
            // 
            // laPayment
            // 
            this.laPayment.AutoSize = true;
            this.laPayment.Location = new System.Drawing.Point(266, 179);
            this.laPayment.Name = "laPayment";
            this.laPayment.Size = new System.Drawing.Size(89, 18);
            this.laPayment.TabIndex = 18;
            this.laPayment.Text = "*支付方式";
            // 
            // cbPayment
            // 
            this.cbPayment.AccessibleDescription = "请选择支付方式";
            this.cbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayment.FormattingEnabled = true;
            this.cbPayment.Location = new System.Drawing.Point(269, 205);
            this.cbPayment.Name = "cbPayment";
            this.cbPayment.Size = new System.Drawing.Size(85, 26);
            this.cbPayment.TabIndex = 7;
            // 
            // laMemberType
            // 
            this.laMemberType.AutoSize = true;
            this.laMemberType.Location = new System.Drawing.Point(24, 254);
            this.laMemberType.Name = "laMemberType";
            this.laMemberType.Size = new System.Drawing.Size(80, 18);
            this.laMemberType.TabIndex = 19;
            this.laMemberType.Text = "会员类型";
            // 
            // cbMemberType
            // 
            this.cbMemberType.AccessibleDescription = "请选择充值后的会员类型";
            this.cbMemberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMemberType.FormattingEnabled = true;
            this.cbMemberType.Location = new System.Drawing.Point(108, 249);
            this.cbMemberType.Name = "cbMemberType";
            this.cbMemberType.Size = new System.Drawing.Size(135, 26);
            this.cbMemberType.TabIndex = 8;
            // 
            // laTimes
            // 
            this.laTimes.AutoSize = true;
            this.laTimes.Location = new System.Drawing.Point(15, 179);
            this.laTimes.Name = "laTimes";
            this.laTimes.Size = new System.Drawing.Size(53, 18);
            this.laTimes.TabIndex = 15;
            this.laTimes.Text = "*次数";
            // 
            // tbTimes
            // 
            this.tbTimes.AccessibleDescription = "充值次数";
            this.tbTimes.Location = new System.Drawing.Point(17, 203);
            this.tbTimes.Name = "tbTimes";
            this.tbTimes.Size = new System.Drawing.Size(56, 28);
            this.tbTimes.TabIndex = 4;
            this.tbTimes.TextChanged += new System.EventHandler(this.tbTimes_TextChanged);
            // 
            // btnBind
            // 
            this.btnBind.Location = new System.Drawing.Point(383, 123);
            this.btnBind.Name = "btnBind";
            this.btnBind.Size = new System.Drawing.Size(101, 34);
            this.btnBind.TabIndex = 3;
            this.btnBind.Text = "绑定微信";
            this.btnBind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBind.UseVisualStyleBackColor = true;
            this.btnBind.Visible = false;
            this.btnBind.Click += new System.EventHandler(this.btnBind_Click);
            // 
            // Recharge
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 375);
            this.Controls.Add(this.btnBind);
            this.Controls.Add(this.laTimes);
            this.Controls.Add(this.tbTimes);
            this.Controls.Add(this.laMemberType);
            this.Controls.Add(this.cbMemberType);
            this.Controls.Add(this.laPayment);
            this.Controls.Add(this.cbPayment);
            this.Controls.Add(this.laRefereeFriend);
            this.Controls.Add(this.tbRefereeFriend);
            this.Controls.Add(this.laLargess);
            this.Controls.Add(this.laReferee);
            this.Controls.Add(this.cbRefereeOperator);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.laBalance);
            this.Controls.Add(this.tbInfo);
            this.Controls.Add(this.tbLargess);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbAmount);
            this.KeyPreview = true;
            this.Name = "Recharge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "充值";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Recharge_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbAmount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbKeyword;
        private System.Windows.Forms.TextBox tbLargess;
        private System.Windows.Forms.TextBox tbInfo;
        private System.Windows.Forms.Label laBalance;
        private System.Windows.Forms.TextBox tbBalance;
        private System.Windows.Forms.ComboBox cbRefereeOperator;
        private System.Windows.Forms.Label laReferee;
        private System.Windows.Forms.Label laLargess;
        private System.Windows.Forms.Label laRefereeFriend;
        private System.Windows.Forms.TextBox tbRefereeFriend;
        private System.Windows.Forms.Label laPayment;
        private System.Windows.Forms.ComboBox cbPayment;
        private Label laMemberType;
        private ComboBox cbMemberType;
        private Label laTimes;
        private TextBox tbTimes;
        private Button btnBind;
    }
}
