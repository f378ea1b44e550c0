namespace CYVADOR
{
    partial class SetLadderCut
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
            this.rbUnify = new System.Windows.Forms.RadioButton();
            this.rbLadder = new System.Windows.Forms.RadioButton();
            this.laClock = new System.Windows.Forms.Label();
            this.tbClock = new System.Windows.Forms.TextBox();
            this.laCut = new System.Windows.Forms.Label();
            this.tbCut = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbLadder = new System.Windows.Forms.ListBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbUnify
            // 
            this.rbUnify.AutoSize = true;
            this.rbUnify.Location = new System.Drawing.Point(24, 12);
            this.rbUnify.Name = "rbUnify";
            this.rbUnify.Size = new System.Drawing.Size(110, 22);
            this.rbUnify.TabIndex = 0;
            this.rbUnify.Text = "统一计算";
            this.rbUnify.UseVisualStyleBackColor = true;
            // 
            // rbLadder
            // 
            this.rbLadder.AutoSize = true;
            this.rbLadder.Location = new System.Drawing.Point(140, 12);
            this.rbLadder.Name = "rbLadder";
            this.rbLadder.Size = new System.Drawing.Size(110, 22);
            this.rbLadder.TabIndex = 1;
            this.rbLadder.Text = "阶梯计算";
            this.rbLadder.UseVisualStyleBackColor = true;
            // 
            // laClock
            // 
            this.laClock.AutoSize = true;
            this.laClock.Location = new System.Drawing.Point(24, 45);
            this.laClock.Name = "laClock";
            this.laClock.Size = new System.Drawing.Size(80, 18);
            this.laClock.TabIndex = 2;
            this.laClock.Text = "钟数";
            // 
            // tbClock
            // 
            this.tbClock.AccessibleDescription = "请输入钟数";
            this.tbClock.Location = new System.Drawing.Point(24, 67);
            this.tbClock.Name = "tbClock";
            this.tbClock.Size = new System.Drawing.Size(80, 28);
            this.tbClock.TabIndex = 3;
            // 
            // laCut
            // 
            this.laCut.AutoSize = true;
            this.laCut.Location = new System.Drawing.Point(120, 45);
            this.laCut.Name = "laCut";
            this.laCut.Size = new System.Drawing.Size(80, 18);
            this.laCut.TabIndex = 4;
            this.laCut.Text = "每钟提成";
            // 
            // tbCut
            // 
            this.tbCut.AccessibleDescription = "请输入每钟提成";
            this.tbCut.Location = new System.Drawing.Point(120, 67);
            this.tbCut.Name = "tbCut";
            this.tbCut.Size = new System.Drawing.Size(80, 28);
            this.tbCut.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(300, 66);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 30);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbLadder
            // 
            this.lbLadder.AccessibleDescription = "阶梯提成列表";
            this.lbLadder.FormattingEnabled = true;
            this.lbLadder.ItemHeight = 18;
            this.lbLadder.Location = new System.Drawing.Point(24, 110);
            this.lbLadder.Name = "lbLadder";
            this.lbLadder.Size = new System.Drawing.Size(265, 166);
            this.lbLadder.TabIndex = 7;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(300, 120);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 30);
            this.btnDel.TabIndex = 8;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(300, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 30);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(300, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SetLadderCut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 295);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lbLadder);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.tbCut);
            this.Controls.Add(this.laCut);
            this.Controls.Add(this.tbClock);
            this.Controls.Add(this.laClock);
            this.Controls.Add(this.rbLadder);
            this.Controls.Add(this.rbUnify);
            this.KeyPreview = true;
            this.Name = "SetLadderCut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置阶梯式提成";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetLadderCut_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rbUnify;
        private System.Windows.Forms.RadioButton rbLadder;
        private System.Windows.Forms.Label laClock;
        private System.Windows.Forms.TextBox tbClock;
        private System.Windows.Forms.Label laCut;
        private System.Windows.Forms.TextBox tbCut;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbLadder;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
