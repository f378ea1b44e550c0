using System.Windows.Forms;
namespace CYVADOR {
    partial class SwingCard {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cbOperator = new System.Windows.Forms.ComboBox();
            this.tbPrice = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbKeyword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbBell = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lbRecord = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddRecord = new System.Windows.Forms.Button();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.laBalance = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbClock = new System.Windows.Forms.TextBox();
            this.cbNotes = new System.Windows.Forms.CheckBox();
            this.cbRefereeOperator = new System.Windows.Forms.ComboBox();
            this.laRefereeOperator = new System.Windows.Forms.Label();
            this.cbVoucher = new System.Windows.Forms.ComboBox();
            this.laVoucher = new System.Windows.Forms.Label();
            this.cbSelectMember = new System.Windows.Forms.ComboBox();
            this.laPayment = new System.Windows.Forms.Label();
            this.cbPayment = new System.Windows.Forms.ComboBox();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.laComment = new System.Windows.Forms.Label();
            this.cbItem = new System.Windows.Forms.ComboBox();
            this.btnBind = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbOperator
            // 
            this.cbOperator.AccessibleName = "技师";
            this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperator.FormattingEnabled = true;
            this.cbOperator.Location = new System.Drawing.Point(79, 256);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(118, 26);
            this.cbOperator.TabIndex = 7;
            this.cbOperator.SelectedIndexChanged += new System.EventHandler(this.cbOperator_SelectedIndexChanged);
            // 
            // tbPrice
            // 
            this.tbPrice.AccessibleName = "收费金额";
            this.tbPrice.Location = new System.Drawing.Point(57, 321);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new System.Drawing.Size(76, 28);
            this.tbPrice.TabIndex = 11;
            this.tbPrice.TextChanged += new System.EventHandler(this.tbPrice_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(488, 371);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(142, 77);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 20;
            this.label1.Text = "会员信息";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 18);
            this.label3.TabIndex = 22;
            this.label3.Text = "项目";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(55, 295);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 18);
            this.label4.TabIndex = 27;
            this.label4.Text = "价格";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 257);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 18);
            this.label5.TabIndex = 24;
            this.label5.Text = "技师";
            // 
            // tbKeyword
            // 
            this.tbKeyword.AccessibleDescription = "请输入卡号，姓名或电话";
            this.tbKeyword.AccessibleName = "";
            this.tbKeyword.Location = new System.Drawing.Point(180, 34);
            this.tbKeyword.Name = "tbKeyword";
            this.tbKeyword.Size = new System.Drawing.Size(209, 28);
            this.tbKeyword.TabIndex = 0;
            this.tbKeyword.TextChanged += new System.EventHandler(this.tbKeyword_TextChanged);
            this.tbKeyword.Enter += new System.EventHandler(this.tbKeyword_Enter);
            this.tbKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbKeyword_KeyDown);
            this.tbKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyword_KeyPress);
            this.tbKeyword.Leave += new System.EventHandler(this.tbKeyword_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(29, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(143, 18);
            this.label6.TabIndex = 18;
            this.label6.Text = "卡号,姓名或电话";
            // 
            // cbBell
            // 
            this.cbBell.AccessibleDescription = "排钟方式";
            this.cbBell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBell.FormattingEnabled = true;
            this.cbBell.Items.AddRange(new object[] {
            "排钟",
            "点钟"});
            this.cbBell.Location = new System.Drawing.Point(184, 323);
            this.cbBell.Name = "cbBell";
            this.cbBell.Size = new System.Drawing.Size(89, 26);
            this.cbBell.TabIndex = 10;
            this.cbBell.SelectedIndexChanged += new System.EventHandler(this.cbBell_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(181, 295);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 18);
            this.label8.TabIndex = 28;
            this.label8.Text = "排钟方式";
            // 
            // lbRecord
            // 
            this.lbRecord.ContextMenuStrip = this.contextMenuStrip1;
            this.lbRecord.FormattingEnabled = true;
            this.lbRecord.HorizontalScrollbar = true;
            this.lbRecord.ItemHeight = 18;
            this.lbRecord.Location = new System.Drawing.Point(32, 366);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.ScrollAlwaysVisible = true;
            this.lbRecord.Size = new System.Drawing.Size(436, 130);
            this.lbRecord.TabIndex = 15;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 26);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // btnAddRecord
            // 
            this.btnAddRecord.Location = new System.Drawing.Point(488, 290);
            this.btnAddRecord.Name = "btnAddRecord";
            this.btnAddRecord.Size = new System.Drawing.Size(137, 66);
            this.btnAddRecord.TabIndex = 14;
            this.btnAddRecord.Text = "添加消费项目";
            this.btnAddRecord.UseVisualStyleBackColor = true;
            this.btnAddRecord.Click += new System.EventHandler(this.btnAddRecord_Click);
            // 
            // tbInfo
            // 
            this.tbInfo.AccessibleDescription = "会员信息";
            this.tbInfo.Location = new System.Drawing.Point(34, 127);
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.ReadOnly = true;
            this.tbInfo.Size = new System.Drawing.Size(508, 28);
            this.tbInfo.TabIndex = 3;
            this.tbInfo.TextChanged += new System.EventHandler(this.tbInfo_TextChanged);
            // 
            // tbBalance
            // 
            this.tbBalance.AccessibleDescription = "当前余额";
            this.tbBalance.Location = new System.Drawing.Point(222, 90);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.ReadOnly = true;
            this.tbBalance.Size = new System.Drawing.Size(212, 28);
            this.tbBalance.TabIndex = 2;
            // 
            // laBalance
            // 
            this.laBalance.AutoSize = true;
            this.laBalance.Location = new System.Drawing.Point(136, 93);
            this.laBalance.Name = "laBalance";
            this.laBalance.Size = new System.Drawing.Size(80, 18);
            this.laBalance.TabIndex = 19;
            this.laBalance.Text = "当前余额";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(356, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 18);
            this.label2.TabIndex = 23;
            this.label2.Text = "钟数";
            // 
            // tbClock
            // 
            this.tbClock.AccessibleName = "项目钟数";
            this.tbClock.Location = new System.Drawing.Point(402, 209);
            this.tbClock.Name = "tbClock";
            this.tbClock.Size = new System.Drawing.Size(50, 28);
            this.tbClock.TabIndex = 8;
            this.tbClock.TextChanged += new System.EventHandler(this.tbClock_TextChanged);
            this.tbClock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbClock_KeyDown);
            // 
            // cbNotes
            // 
            this.cbNotes.AutoSize = true;
            this.cbNotes.Checked = true;
            this.cbNotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNotes.Location = new System.Drawing.Point(474, 464);
            this.cbNotes.Name = "cbNotes";
            this.cbNotes.Size = new System.Drawing.Size(177, 22);
            this.cbNotes.TabIndex = 17;
            this.cbNotes.Text = "是否提供消费凭证";
            this.cbNotes.UseVisualStyleBackColor = true;
            // 
            // cbRefereeOperator
            // 
            this.cbRefereeOperator.AccessibleName = "推荐项目的技师";
            this.cbRefereeOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRefereeOperator.FormattingEnabled = true;
            this.cbRefereeOperator.Location = new System.Drawing.Point(320, 323);
            this.cbRefereeOperator.Name = "cbRefereeOperator";
            this.cbRefereeOperator.Size = new System.Drawing.Size(116, 26);
            this.cbRefereeOperator.TabIndex = 13;
            // 
            // laRefereeOperator
            // 
            this.laRefereeOperator.AutoSize = true;
            this.laRefereeOperator.Location = new System.Drawing.Point(317, 295);
            this.laRefereeOperator.Name = "laRefereeOperator";
            this.laRefereeOperator.Size = new System.Drawing.Size(62, 18);
            this.laRefereeOperator.TabIndex = 29;
            this.laRefereeOperator.Text = "推荐人";
            // 
            // cbVoucher
            // 
            this.cbVoucher.AccessibleDescription = "代金券";
            this.cbVoucher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVoucher.FormattingEnabled = true;
            this.cbVoucher.Location = new System.Drawing.Point(459, 255);
            this.cbVoucher.Name = "cbVoucher";
            this.cbVoucher.Size = new System.Drawing.Size(99, 26);
            this.cbVoucher.TabIndex = 12;
            this.cbVoucher.Visible = false;
            this.cbVoucher.SelectedIndexChanged += new System.EventHandler(this.cbVoucher_SelectedIndexChanged);
            // 
            // laVoucher
            // 
            this.laVoucher.AutoSize = true;
            this.laVoucher.Location = new System.Drawing.Point(391, 259);
            this.laVoucher.Name = "laVoucher";
            this.laVoucher.Size = new System.Drawing.Size(62, 18);
            this.laVoucher.TabIndex = 26;
            this.laVoucher.Text = "代金券";
            this.laVoucher.Visible = false;
            // 
            // cbSelectMember
            // 
            this.cbSelectMember.AccessibleDescription = "请选择符合查询条件的会员";
            this.cbSelectMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectMember.FormattingEnabled = true;
            this.cbSelectMember.Location = new System.Drawing.Point(395, 34);
            this.cbSelectMember.Name = "cbSelectMember";
            this.cbSelectMember.Size = new System.Drawing.Size(256, 26);
            this.cbSelectMember.TabIndex = 1;
            this.cbSelectMember.Visible = false;
            this.cbSelectMember.SelectedIndexChanged += new System.EventHandler(this.cbSelectMember_SelectedIndexChanged);
            // 
            // laPayment
            // 
            this.laPayment.AutoSize = true;
            this.laPayment.Location = new System.Drawing.Point(218, 261);
            this.laPayment.Name = "laPayment";
            this.laPayment.Size = new System.Drawing.Size(80, 18);
            this.laPayment.TabIndex = 25;
            this.laPayment.Text = "支付方式";
            // 
            // cbPayment
            // 
            this.cbPayment.AccessibleDescription = "支付方式";
            this.cbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayment.FormattingEnabled = true;
            this.cbPayment.Location = new System.Drawing.Point(304, 257);
            this.cbPayment.Name = "cbPayment";
            this.cbPayment.Size = new System.Drawing.Size(81, 26);
            this.cbPayment.TabIndex = 9;
            this.cbPayment.SelectedIndexChanged += new System.EventHandler(this.cbPayment_SelectedIndexChanged);
            // 
            // tbComment
            // 
            this.tbComment.AccessibleDescription = "备注信息";
            this.tbComment.Location = new System.Drawing.Point(117, 167);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(468, 28);
            this.tbComment.TabIndex = 5;
            // 
            // laComment
            // 
            this.laComment.AutoSize = true;
            this.laComment.Location = new System.Drawing.Point(31, 170);
            this.laComment.Name = "laComment";
            this.laComment.Size = new System.Drawing.Size(80, 18);
            this.laComment.TabIndex = 21;
            this.laComment.Text = "备注信息";
            // 
            // cbItem
            // 
            this.cbItem.AccessibleName = "项目";
            this.cbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbItem.FormattingEnabled = true;
            this.cbItem.Location = new System.Drawing.Point(80, 211);
            this.cbItem.Name = "cbItem";
            this.cbItem.Size = new System.Drawing.Size(270, 26);
            this.cbItem.TabIndex = 6;
            this.cbItem.SelectedIndexChanged += new System.EventHandler(this.cbItem_SelectedIndexChanged);
            this.cbItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbItem_KeyDown);
            // 
            // btnBind
            // 
            this.btnBind.Location = new System.Drawing.Point(548, 127);
            this.btnBind.Name = "btnBind";
            this.btnBind.Size = new System.Drawing.Size(102, 27);
            this.btnBind.TabIndex = 4;
            this.btnBind.Text = "绑定微信";
            this.btnBind.UseVisualStyleBackColor = true;
            this.btnBind.Visible = false;
            this.btnBind.Click += new System.EventHandler(this.btnBind_Click);
            // 
            // SwingCard
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 506);
            this.Controls.Add(this.btnBind);
            this.Controls.Add(this.cbItem);
            this.Controls.Add(this.laComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.laPayment);
            this.Controls.Add(this.cbPayment);
            this.Controls.Add(this.cbSelectMember);
            this.Controls.Add(this.laVoucher);
            this.Controls.Add(this.cbVoucher);
            this.Controls.Add(this.laRefereeOperator);
            this.Controls.Add(this.cbRefereeOperator);
            this.Controls.Add(this.cbNotes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbClock);
            this.Controls.Add(this.tbBalance);
            this.Controls.Add(this.laBalance);
            this.Controls.Add(this.tbInfo);
            this.Controls.Add(this.btnAddRecord);
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbBell);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbKeyword);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbPrice);
            this.Controls.Add(this.cbOperator);
            this.KeyPreview = true;
            this.Name = "SwingCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "刷卡";
            this.Load += new System.EventHandler(this.SwingCard_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SwingCard_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ComboBox cbOperator;
        private TextBox tbPrice;
        private Button btnOK;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox tbKeyword;
        private Label label6;
        private ComboBox cbBell;
        private Label label8;
        private ListBox lbRecord;
        private Button btnAddRecord;
        private TextBox tbInfo;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private TextBox tbBalance;
        private Label laBalance;
        private Label label2;
        private TextBox tbClock;
        private CheckBox cbNotes;
        private ComboBox cbRefereeOperator;
        private Label laRefereeOperator;
        private ComboBox cbVoucher;
        private Label laVoucher;
        private ComboBox cbSelectMember;
        private Label laPayment;
        private ComboBox cbPayment;
        private TextBox tbComment;
        private Label laComment;
        private ComboBox cbItem;
        private Button btnBind;
    }
}
