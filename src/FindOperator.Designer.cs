namespace CYVADOR
{
    partial class FindOperator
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
            this.cbOperator = new System.Windows.Forms.ComboBox();
            this.tbFrom = new System.Windows.Forms.TextBox();
            this.tbTo = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnTotal = new System.Windows.Forms.Button();
            this.lbRecord = new System.Windows.Forms.ListBox();
            this.btnReturn = new System.Windows.Forms.Button();
            this.rbToday = new System.Windows.Forms.RadioButton();
            this.rbYesterday = new System.Windows.Forms.RadioButton();
            this.rbWeek = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbMonth = new System.Windows.Forms.RadioButton();
            this.rbLastMonth = new System.Windows.Forms.RadioButton();
            this.btnTotalProject = new System.Windows.Forms.Button();
            this.laOperator = new System.Windows.Forms.Label();
            this.laLocation = new System.Windows.Forms.Label();
            this.cbLocation = new System.Windows.Forms.ComboBox();
            this.btnModify = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.修改记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbOperator
            // 
            this.cbOperator.AccessibleName = "请选择技师";
            this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperator.FormattingEnabled = true;
            this.cbOperator.Location = new System.Drawing.Point(38, 34);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(129, 26);
            this.cbOperator.TabIndex = 0;
            this.cbOperator.SelectedIndexChanged += new System.EventHandler(this.cbOperator_SelectedIndexChanged);
            // 
            // tbFrom
            // 
            this.tbFrom.AccessibleName = "请输入开始日期";
            this.tbFrom.Location = new System.Drawing.Point(207, 103);
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.Size = new System.Drawing.Size(164, 28);
            this.tbFrom.TabIndex = 8;
            // 
            // tbTo
            // 
            this.tbTo.AccessibleName = "请输入结束日期";
            this.tbTo.Location = new System.Drawing.Point(377, 103);
            this.tbTo.Name = "tbTo";
            this.tbTo.Size = new System.Drawing.Size(157, 28);
            this.tbTo.TabIndex = 9;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(562, 31);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(95, 27);
            this.btnFind.TabIndex = 10;
            this.btnFind.Text = "查询";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnTotal
            // 
            this.btnTotal.Location = new System.Drawing.Point(562, 71);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new System.Drawing.Size(95, 27);
            this.btnTotal.TabIndex = 11;
            this.btnTotal.Text = "统计";
            this.btnTotal.UseVisualStyleBackColor = true;
            this.btnTotal.Click += new System.EventHandler(this.btnTotal_Click);
            // 
            // lbRecord
            // 
            this.lbRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRecord.ContextMenuStrip = this.contextMenuStrip1;
            this.lbRecord.FormattingEnabled = true;
            this.lbRecord.HorizontalScrollbar = true;
            this.lbRecord.ItemHeight = 18;
            this.lbRecord.Location = new System.Drawing.Point(12, 152);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.ScrollAlwaysVisible = true;
            this.lbRecord.Size = new System.Drawing.Size(836, 238);
            this.lbRecord.TabIndex = 15;
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(694, 31);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(55, 29);
            this.btnReturn.TabIndex = 14;
            this.btnReturn.Text = "返回";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // rbToday
            // 
            this.rbToday.AutoSize = true;
            this.rbToday.Location = new System.Drawing.Point(205, 22);
            this.rbToday.Name = "rbToday";
            this.rbToday.Size = new System.Drawing.Size(68, 22);
            this.rbToday.TabIndex = 2;
            this.rbToday.TabStop = true;
            this.rbToday.Text = "当天";
            this.rbToday.UseVisualStyleBackColor = true;
            this.rbToday.CheckedChanged += new System.EventHandler(this.rbToday_CheckedChanged);
            this.rbToday.Click += new System.EventHandler(this.rbToday_Click);
            // 
            // rbYesterday
            // 
            this.rbYesterday.AutoSize = true;
            this.rbYesterday.Location = new System.Drawing.Point(304, 22);
            this.rbYesterday.Name = "rbYesterday";
            this.rbYesterday.Size = new System.Drawing.Size(68, 22);
            this.rbYesterday.TabIndex = 3;
            this.rbYesterday.TabStop = true;
            this.rbYesterday.Text = "昨天";
            this.rbYesterday.UseVisualStyleBackColor = true;
            this.rbYesterday.Click += new System.EventHandler(this.rbYesterday_Click);
            // 
            // rbWeek
            // 
            this.rbWeek.AutoSize = true;
            this.rbWeek.Location = new System.Drawing.Point(389, 22);
            this.rbWeek.Name = "rbWeek";
            this.rbWeek.Size = new System.Drawing.Size(68, 22);
            this.rbWeek.TabIndex = 4;
            this.rbWeek.TabStop = true;
            this.rbWeek.Text = "本周";
            this.rbWeek.UseVisualStyleBackColor = true;
            this.rbWeek.Click += new System.EventHandler(this.rbWeek_Click);
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(388, 66);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(122, 22);
            this.rbCustom.TabIndex = 7;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "指定时间段";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.Click += new System.EventHandler(this.rbCustom_Click);
            // 
            // rbMonth
            // 
            this.rbMonth.AutoSize = true;
            this.rbMonth.Location = new System.Drawing.Point(205, 66);
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.Size = new System.Drawing.Size(68, 22);
            this.rbMonth.TabIndex = 5;
            this.rbMonth.TabStop = true;
            this.rbMonth.Text = "本月";
            this.rbMonth.UseVisualStyleBackColor = true;
            this.rbMonth.Click += new System.EventHandler(this.rbMonth_Click);
            // 
            // rbLastMonth
            // 
            this.rbLastMonth.AutoSize = true;
            this.rbLastMonth.Location = new System.Drawing.Point(304, 66);
            this.rbLastMonth.Name = "rbLastMonth";
            this.rbLastMonth.Size = new System.Drawing.Size(68, 22);
            this.rbLastMonth.TabIndex = 6;
            this.rbLastMonth.TabStop = true;
            this.rbLastMonth.Text = "上月";
            this.rbLastMonth.UseVisualStyleBackColor = true;
            this.rbLastMonth.CheckedChanged += new System.EventHandler(this.rbLastMonth_CheckedChanged);
            this.rbLastMonth.Click += new System.EventHandler(this.rbLastMonth_Click);
            // 
            // btnTotalProject
            // 
            this.btnTotalProject.Location = new System.Drawing.Point(562, 104);
            this.btnTotalProject.Name = "btnTotalProject";
            this.btnTotalProject.Size = new System.Drawing.Size(95, 27);
            this.btnTotalProject.TabIndex = 12;
            this.btnTotalProject.Text = "按项目统计";
            this.btnTotalProject.UseVisualStyleBackColor = true;
            this.btnTotalProject.Click += new System.EventHandler(this.btnTotalProject_Click);
            // 
            // laOperator
            // 
            this.laOperator.AutoSize = true;
            this.laOperator.Location = new System.Drawing.Point(42, 7);
            this.laOperator.Name = "laOperator";
            this.laOperator.Size = new System.Drawing.Size(98, 18);
            this.laOperator.TabIndex = 16;
            this.laOperator.Text = "请选择技师";
            // 
            // laLocation
            // 
            this.laLocation.AutoSize = true;
            this.laLocation.Location = new System.Drawing.Point(35, 68);
            this.laLocation.Name = "laLocation";
            this.laLocation.Size = new System.Drawing.Size(98, 18);
            this.laLocation.TabIndex = 17;
            this.laLocation.Text = "请选择分店";
            // 
            // cbLocation
            // 
            this.cbLocation.AccessibleName = "请选择分店";
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new System.Drawing.Point(31, 95);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(129, 26);
            this.cbLocation.TabIndex = 1;
            this.cbLocation.SelectedIndexChanged += new System.EventHandler(this.cbLocation_SelectedIndexChanged);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(694, 102);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(95, 27);
            this.btnModify.TabIndex = 13;
            this.btnModify.Text = "修改记录";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.修改记录ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 26);
            // 
            // 修改记录ToolStripMenuItem
            // 
            this.修改记录ToolStripMenuItem.Name = "修改记录ToolStripMenuItem";
            this.修改记录ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.修改记录ToolStripMenuItem.Text = "修改记录";
            this.修改记录ToolStripMenuItem.Click += new System.EventHandler(this.修改记录ToolStripMenuItem_Click);
            // 
            // FindOperator
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 395);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.laLocation);
            this.Controls.Add(this.cbLocation);
            this.Controls.Add(this.laOperator);
            this.Controls.Add(this.btnTotalProject);
            this.Controls.Add(this.rbLastMonth);
            this.Controls.Add(this.rbMonth);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.rbWeek);
            this.Controls.Add(this.rbYesterday);
            this.Controls.Add(this.rbToday);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.btnTotal);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.tbFrom);
            this.Controls.Add(this.cbOperator);
            this.KeyPreview = true;
            this.Name = "FindOperator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按技师查询";
            this.Load += new System.EventHandler(this.FindOperator_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindOperator_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cbOperator;
        private System.Windows.Forms.TextBox tbFrom;
        private System.Windows.Forms.TextBox tbTo;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnTotal;
        private System.Windows.Forms.ListBox lbRecord;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.RadioButton rbToday;
        private System.Windows.Forms.RadioButton rbYesterday;
        private System.Windows.Forms.RadioButton rbWeek;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.RadioButton rbMonth;
        private System.Windows.Forms.RadioButton rbLastMonth;
        private System.Windows.Forms.Button btnTotalProject;
        private System.Windows.Forms.Label laOperator;
        private System.Windows.Forms.Label laLocation;
        private System.Windows.Forms.ComboBox cbLocation;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 修改记录ToolStripMenuItem;
    }
}
