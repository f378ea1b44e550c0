namespace CYVADOR
{
    partial class Plan
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lbOperators;
        private System.Windows.Forms.ListBox lbPlans;
        private System.Windows.Forms.Button btnNewClock;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAddClock;
        private System.Windows.Forms.Button btnCloseClock;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOperator;
        private System.Windows.Forms.ToolStripMenuItem 添加ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上移ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 下移ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 移除ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPlan;
        private System.Windows.Forms.ToolStripMenuItem 下钟ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 加钟ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 开钟ToolStripMenuItem;
        private System.Windows.Forms.Button btnCashCloseClock;
        private System.Windows.Forms.ToolStripMenuItem 现金买单ToolStripMenuItem;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ToolStripMenuItem 撤销ToolStripMenuItem;
        private System.Windows.Forms.Button btnOperatorCloseClock;
        private System.Windows.Forms.ToolStripMenuItem 技师下钟ToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button brnZeroRound;
        private System.Windows.Forms.ToolStripMenuItem 重排轮数ToolStripMenuItem;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.Button btnRoundDown;
        private System.Windows.Forms.ToolStripMenuItem 提前刷卡买单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 提前现金买单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 暂停恢复计时ToolStripMenuItem;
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
            this.lbOperators = new System.Windows.Forms.ListBox();
            this.contextMenuStripOperator = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.开钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.下移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.移除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重排轮数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbPlans = new System.Windows.Forms.ListBox();
            this.contextMenuStripPlan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.下钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.现金买单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.技师下钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.加钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.提前刷卡买单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.提前现金买单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewClock = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAddClock = new System.Windows.Forms.Button();
            this.btnCloseClock = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCashCloseClock = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOperatorCloseClock = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.brnZeroRound = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnRoundDown = new System.Windows.Forms.Button();
            this.暂停恢复计时ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripOperator.SuspendLayout();
            this.contextMenuStripPlan.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbOperators
            // 
            this.lbOperators.AccessibleDescription = "技师列表";
            this.lbOperators.ContextMenuStrip = this.contextMenuStripOperator;
            this.lbOperators.FormattingEnabled = true;
            this.lbOperators.HorizontalScrollbar = true;
            this.lbOperators.ItemHeight = 18;
            this.lbOperators.Location = new System.Drawing.Point(17, 99);
            this.lbOperators.Name = "lbOperators";
            this.lbOperators.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbOperators.Size = new System.Drawing.Size(226, 274);
            this.lbOperators.TabIndex = 0;
            // 
            // contextMenuStripOperator
            // 
            this.contextMenuStripOperator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.开钟ToolStripMenuItem,
            this.添加ToolStripMenuItem,
            this.上移ToolStripMenuItem,
            this.下移ToolStripMenuItem,
            this.移除ToolStripMenuItem,
            this.重排轮数ToolStripMenuItem});
            this.contextMenuStripOperator.Name = "contextMenuStripOperator";
            this.contextMenuStripOperator.Size = new System.Drawing.Size(149, 136);
            this.lbOperators.SelectedIndexChanged += new System.EventHandler(this.lbOperators_SelectedIndexChanged);
            this.lbOperators.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbOperators_KeyDown);
            // 
            // 开钟ToolStripMenuItem
            // 
            this.开钟ToolStripMenuItem.Name = "开钟ToolStripMenuItem";
            this.开钟ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.开钟ToolStripMenuItem.Text = "开钟";
            this.开钟ToolStripMenuItem.Click += new System.EventHandler(this.开钟ToolStripMenuItem_Click);
            // 
            // 添加ToolStripMenuItem
            // 
            this.添加ToolStripMenuItem.Name = "添加ToolStripMenuItem";
            this.添加ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.添加ToolStripMenuItem.Text = "添加";
            this.添加ToolStripMenuItem.Click += new System.EventHandler(this.添加ToolStripMenuItem_Click);
            // 
            // 上移ToolStripMenuItem
            // 
            this.上移ToolStripMenuItem.Name = "上移ToolStripMenuItem";
            this.上移ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.上移ToolStripMenuItem.Text = "上移";
            this.上移ToolStripMenuItem.Click += new System.EventHandler(this.上移ToolStripMenuItem_Click);
            // 
            // 下移ToolStripMenuItem
            // 
            this.下移ToolStripMenuItem.Name = "下移ToolStripMenuItem";
            this.下移ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.下移ToolStripMenuItem.Text = "下移";
            this.下移ToolStripMenuItem.Click += new System.EventHandler(this.下移ToolStripMenuItem_Click);
            // 
            // 移除ToolStripMenuItem
            // 
            this.移除ToolStripMenuItem.Name = "移除ToolStripMenuItem";
            this.移除ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.移除ToolStripMenuItem.Text = "移除";
            this.移除ToolStripMenuItem.Click += new System.EventHandler(this.移除ToolStripMenuItem_Click);
            // 
            // 重排轮数ToolStripMenuItem
            // 
            this.重排轮数ToolStripMenuItem.Name = "重排轮数ToolStripMenuItem";
            this.重排轮数ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.重排轮数ToolStripMenuItem.Text = "重排轮数";
            this.重排轮数ToolStripMenuItem.Click += new System.EventHandler(this.重排轮数ToolStripMenuItem_Click);
            // 
            // lbPlans
            // 
            this.lbPlans.AccessibleDescription = "上钟列表";
            this.lbPlans.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPlans.ContextMenuStrip = this.contextMenuStripPlan;
            this.lbPlans.FormattingEnabled = true;
            this.lbPlans.HorizontalScrollbar = true;
            this.lbPlans.ItemHeight = 18;
            this.lbPlans.Location = new System.Drawing.Point(354, 63);
            this.lbPlans.Name = "lbPlans";
            this.lbPlans.ScrollAlwaysVisible = true;
            this.lbPlans.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbPlans.Size = new System.Drawing.Size(480, 328);
            this.lbPlans.TabIndex = 2;
            this.lbPlans.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbPlans_DrawItem);
            this.lbPlans.SelectedIndexChanged += new System.EventHandler(this.lbPlans_SelectedIndexChanged);
            // 
            // contextMenuStripPlan
            // 
            this.contextMenuStripPlan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.下钟ToolStripMenuItem,
            this.现金买单ToolStripMenuItem,
            this.技师下钟ToolStripMenuItem,
            this.加钟ToolStripMenuItem,
            this.撤销ToolStripMenuItem,
            this.提前刷卡买单ToolStripMenuItem,
            this.提前现金买单ToolStripMenuItem,
            this.暂停恢复计时ToolStripMenuItem});
            this.contextMenuStripPlan.Name = "contextMenuStripPlan";
            this.contextMenuStripPlan.Size = new System.Drawing.Size(194, 202);
            // 
            // 下钟ToolStripMenuItem
            // 
            this.下钟ToolStripMenuItem.Name = "下钟ToolStripMenuItem";
            this.下钟ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.下钟ToolStripMenuItem.Text = "刷卡买单";
            this.下钟ToolStripMenuItem.Click += new System.EventHandler(this.下钟ToolStripMenuItem_Click);
            // 
            // 现金买单ToolStripMenuItem
            // 
            this.现金买单ToolStripMenuItem.Name = "现金买单ToolStripMenuItem";
            this.现金买单ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.现金买单ToolStripMenuItem.Text = "现金买单";
            this.现金买单ToolStripMenuItem.Click += new System.EventHandler(this.现金买单ToolStripMenuItem_Click);
            // 
            // 技师下钟ToolStripMenuItem
            // 
            this.技师下钟ToolStripMenuItem.Name = "技师下钟ToolStripMenuItem";
            this.技师下钟ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.技师下钟ToolStripMenuItem.Text = "技师下钟";
            this.技师下钟ToolStripMenuItem.Click += new System.EventHandler(this.技师下钟ToolStripMenuItem_Click);
            // 
            // 加钟ToolStripMenuItem
            // 
            this.加钟ToolStripMenuItem.Name = "加钟ToolStripMenuItem";
            this.加钟ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.加钟ToolStripMenuItem.Text = "加钟";
            this.加钟ToolStripMenuItem.Click += new System.EventHandler(this.加钟ToolStripMenuItem_Click);
            // 
            // 撤销ToolStripMenuItem
            // 
            this.撤销ToolStripMenuItem.Name = "撤销ToolStripMenuItem";
            this.撤销ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.撤销ToolStripMenuItem.Text = "撤销";
            this.撤销ToolStripMenuItem.Click += new System.EventHandler(this.撤销ToolStripMenuItem_Click);
            // 
            // 提前刷卡买单ToolStripMenuItem
            // 
            this.提前刷卡买单ToolStripMenuItem.Name = "提前刷卡买单ToolStripMenuItem";
            this.提前刷卡买单ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.提前刷卡买单ToolStripMenuItem.Text = "提前刷卡买单";
            this.提前刷卡买单ToolStripMenuItem.Click += new System.EventHandler(this.提前刷卡买单ToolStripMenuItem_Click);
            // 
            // 提前现金买单ToolStripMenuItem
            // 
            this.提前现金买单ToolStripMenuItem.Name = "提前现金买单ToolStripMenuItem";
            this.提前现金买单ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.提前现金买单ToolStripMenuItem.Text = "提前现金买单";
            this.提前现金买单ToolStripMenuItem.Click += new System.EventHandler(this.提前现金买单ToolStripMenuItem_Click);
            // 
            // btnNewClock
            // 
            this.btnNewClock.Location = new System.Drawing.Point(17, 22);
            this.btnNewClock.Name = "btnNewClock";
            this.btnNewClock.Size = new System.Drawing.Size(226, 55);
            this.btnNewClock.TabIndex = 1;
            this.btnNewClock.Text = "开钟";
            this.btnNewClock.UseVisualStyleBackColor = true;
            this.btnNewClock.Click += new System.EventHandler(this.btnNewClock_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(256, 113);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(92, 28);
            this.btnUp.TabIndex = 10;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(256, 147);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(92, 28);
            this.btnDown.TabIndex = 11;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(256, 181);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(92, 28);
            this.btnDel.TabIndex = 12;
            this.btnDel.Text = "移除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAddClock
            // 
            this.btnAddClock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddClock.Location = new System.Drawing.Point(856, 233);
            this.btnAddClock.Name = "btnAddClock";
            this.btnAddClock.Size = new System.Drawing.Size(62, 28);
            this.btnAddClock.TabIndex = 6;
            this.btnAddClock.Text = "加钟";
            this.btnAddClock.UseVisualStyleBackColor = true;
            this.btnAddClock.Click += new System.EventHandler(this.btnAddClock_Click);
            // 
            // btnCloseClock
            // 
            this.btnCloseClock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseClock.Location = new System.Drawing.Point(856, 89);
            this.btnCloseClock.Name = "btnCloseClock";
            this.btnCloseClock.Size = new System.Drawing.Size(97, 28);
            this.btnCloseClock.TabIndex = 3;
            this.btnCloseClock.Text = "刷卡买单";
            this.btnCloseClock.UseVisualStyleBackColor = true;
            this.btnCloseClock.Click += new System.EventHandler(this.btnCloseClock_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(256, 79);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(92, 28);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCashCloseClock
            // 
            this.btnCashCloseClock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCashCloseClock.Location = new System.Drawing.Point(856, 138);
            this.btnCashCloseClock.Name = "btnCashCloseClock";
            this.btnCashCloseClock.Size = new System.Drawing.Size(97, 28);
            this.btnCashCloseClock.TabIndex = 4;
            this.btnCashCloseClock.Text = "现金买单";
            this.btnCashCloseClock.UseVisualStyleBackColor = true;
            this.btnCashCloseClock.Click += new System.EventHandler(this.btnCashCloseClock_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(856, 267);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(62, 28);
            this.btnRemove.TabIndex = 7;
            this.btnRemove.Text = "撤销";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOperatorCloseClock
            // 
            this.btnOperatorCloseClock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOperatorCloseClock.Location = new System.Drawing.Point(856, 188);
            this.btnOperatorCloseClock.Name = "btnOperatorCloseClock";
            this.btnOperatorCloseClock.Size = new System.Drawing.Size(97, 28);
            this.btnOperatorCloseClock.TabIndex = 5;
            this.btnOperatorCloseClock.Text = "技师下钟";
            this.btnOperatorCloseClock.UseVisualStyleBackColor = true;
            this.btnOperatorCloseClock.Click += new System.EventHandler(this.btnOperatorCloseClock_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // brnZeroRound
            // 
            this.brnZeroRound.Location = new System.Drawing.Point(256, 223);
            this.brnZeroRound.Name = "brnZeroRound";
            this.brnZeroRound.Size = new System.Drawing.Size(92, 28);
            this.brnZeroRound.TabIndex = 13;
            this.brnZeroRound.Text = "重排轮数";
            this.brnZeroRound.UseVisualStyleBackColor = true;
            this.brnZeroRound.Click += new System.EventHandler(this.brnZeroRound_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.AccessibleDescription = "清空所有排钟任务";
            this.btnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveAll.Location = new System.Drawing.Point(856, 301);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(62, 28);
            this.btnRemoveAll.TabIndex = 8;
            this.btnRemoveAll.Text = "清空";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnRoundDown
            // 
            this.btnRoundDown.Location = new System.Drawing.Point(256, 257);
            this.btnRoundDown.Name = "btnRoundDown";
            this.btnRoundDown.Size = new System.Drawing.Size(92, 28);
            this.btnRoundDown.TabIndex = 14;
            this.btnRoundDown.Text = "减少一轮";
            this.btnRoundDown.UseVisualStyleBackColor = true;
            this.btnRoundDown.Click += new System.EventHandler(this.btnRoundDown_Click);
            // 
            // 暂停恢复计时ToolStripMenuItem
            // 
            this.暂停恢复计时ToolStripMenuItem.Name = "暂停恢复计时ToolStripMenuItem";
            this.暂停恢复计时ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.暂停恢复计时ToolStripMenuItem.Text = "暂停/恢复计时";
            this.暂停恢复计时ToolStripMenuItem.Click += new System.EventHandler(this.暂停恢复计时ToolStripMenuItem_Click);
            // 
            // Plan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(963, 403);
            this.Controls.Add(this.btnRoundDown);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.brnZeroRound);
            this.Controls.Add(this.btnOperatorCloseClock);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnCashCloseClock);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnAddClock);
            this.Controls.Add(this.btnCloseClock);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnNewClock);
            this.Controls.Add(this.lbPlans);
            this.Controls.Add(this.lbOperators);
            this.KeyPreview = true;
            this.Name = "Plan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "排钟系统";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Plan_KeyDown);
            this.contextMenuStripOperator.ResumeLayout(false);
            this.contextMenuStripPlan.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
