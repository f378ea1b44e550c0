/*
 * Three Windows Forms dialogs that edit settings kept as comma-separated pairs, or that collect
 * values for the caller to read after the dialog closes. SetProjectRefereeCut loads project/amount
 * pairs from the "OperatorProject" config value into a list box, and writes the list back through
 * LoadConfig.SetConfig only when OK is clicked. SetRechargeRule gathers one recharge rule,
 * validates it in Check, and sets DialogResult.OK so the caller can read it through its getters.
 * SetRoom turns a room string into name/capacity entries and hands the edited list back through
 * getRoom without saving anything itself. Each constructor runs InitializeComponent before filling
 * controls, because the controls exist only after it runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public class SetProjectRefereeCut : Form
    {
        private MySqlHelper mysql;
        private IContainer components;
        private ListBox lbCuts;
        private ComboBox cbProject;
        private TextBox tbCut;
        private Button btnAdd;
        private Button btnDel;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Holds the loaded config value with trailing commas trimmed; only Init reads it.
        /// </summary>
        private String strCuts = "";

        public SetProjectRefereeCut(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Utility.SetFormLowSight(this, false);
            Init();
        }

        private void Init()
        {
            // Because cbProject uses DropDownList style, its Text can only be one of these project
            // names or empty, which btnAdd_Click relies on.
            DataTable dtPrj = LoadConfig.LoadProject(mysql);
            foreach (DataRow rowPrj in dtPrj.Rows)
            {
                cbProject.Items.Add(rowPrj["name"].ToString());
            }
            //获得技师推荐项目提成
            strCuts = LoadConfig.GetConfig(mysql, "OperatorProject", false).TrimEnd(new char[] { ',' });
            if (strCuts != "")
            {//加载推荐项目
                // The value alternates name and amount, so entries are rebuilt two fields at a
                // time; for example "A,10,B,5" gives the list entries "A,10" and "B,5".
                String[] strs = strCuts.Split(new char[] { ',' });
                for (int i = 0; i < strs.Count<String>(); i += 2)
                {
                    lbCuts.Items.Add(strs[i] + "," + strs[i + 1]);
                }
            }
        }

        /// <summary>
        /// Appends a comma after every entry, so "A,10" and "B,5" give "A,10,B,5," and an empty
        /// list gives "". Init trims that trailing comma on the next load.
        /// </summary>
        public String getRefereeCutString()
        {
            String str = "";
            foreach (String work in lbCuts.Items)
            {
                str += work + ",";
            }
            return str;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The amount is checked before the project, so a bad number is reported first. The
            // same project can be added more than once; each click adds another entry.
            if (!Utility.isFloat(tbCut.Text))
            {
                Speaker.SpeakError("请输入一个数字作为推荐提成");
                return;
            }
            if (cbProject.Text == "")
            {
                Speaker.SpeakError("请先选择项目");
                return;
            }
            lbCuts.Items.Add(cbProject.Text + "," + tbCut.Text);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbCuts.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请在列表中先选中需要删除的项目");
                return;
            }
            lbCuts.Items.RemoveAt(index);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This is the only place the list is saved, so closing through Cancel or Escape
            // discards the edits.
            LoadConfig.SetConfig(mysql, "OperatorProject", getRefereeCutString());
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape reaches this handler even while a
        /// child control has focus.
        /// </summary>
        private void SetProjectRefereeCut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null,null);
            }
        }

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
            this.lbCuts = new ListBox();
            this.cbProject = new ComboBox();
            this.tbCut = new TextBox();
            this.btnAdd = new Button();
            this.btnDel = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lbCuts
            // 
            this.lbCuts.AccessibleDescription = "推荐提成列表";
            this.lbCuts.FormattingEnabled = true;
            this.lbCuts.ItemHeight = 18;
            this.lbCuts.Location = new Point(24, 70);
            this.lbCuts.Name = "lbCuts";
            this.lbCuts.Size = new Size(265, 184);
            this.lbCuts.TabIndex = 0;
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择项目";
            this.cbProject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new Point(24, 25);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new Size(120, 26);
            this.cbProject.TabIndex = 1;
            // 
            // tbCut
            // 
            this.tbCut.AccessibleDescription = "请输入推荐提成";
            this.tbCut.Location = new Point(150, 25);
            this.tbCut.Name = "tbCut";
            this.tbCut.Size = new Size(53, 28);
            this.tbCut.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(249, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(70, 29);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new Point(316, 89);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(64, 30);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(316, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(64, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(314, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(64, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // SetProjectRefereeCut
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 269);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.tbCut);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.lbCuts);
            this.KeyPreview = true;
            this.Name = "SetProjectRefereeCut";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置技师推荐项目提成";
            this.KeyDown += new KeyEventHandler(this.SetProjectRefereeCut_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    /// <summary>
    /// The caller checks for DialogResult.OK and then reads the values through getRecharge,
    /// getLargess, getValidity and getMemberType; the dialog writes nothing to the database.
    /// </summary>
    public class SetRechargeRule : Form
    {
        private MySqlHelper mysql;
        private DataTable dtRules;
        private IContainer components;
        private TextBox tbRecharge;
        private TextBox tbLarges;
        private Label label1;
        private Label label2;
        private ComboBox cbType;
        private Label label3;
        private Button btnOK;
        private Button btnCancel;
        private Label laValidity;
        private TextBox tbValidity;

        public SetRechargeRule(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Init();
            Utility.SetFormLowSight(this, false);
            // This runs after Init, so the "Validity" flag replaces the visibility that Init took
            // from "Largess". When the field is hidden, the text "365" lets Check's integer test
            // pass.
            tbValidity.Visible = laValidity.Visible = LoadConfig.GetConfigBool(mysql, "Validity", false);
            if (!tbValidity.Visible)
            {
                tbValidity.Text = "365";
            }
        }
        /// <summary>
        /// Prefills the fields from the row's recharge, largess, validitydays and membertype
        /// columns. If no item matches the member type, the selection stays at index 0 as set by
        /// Init. Because validitydays is assigned after Init, it replaces the "365" default.
        /// </summary>
        public SetRechargeRule(MySqlHelper sql, DataRow row)
        {
            InitializeComponent();
            mysql = sql;
            Init();
            Utility.SetFormLowSight(this, false);
            this.Text = "修改充值规则";
            tbRecharge.Text = row["recharge"].ToString();
            tbLarges.Text = row["largess"].ToString();
            tbValidity.Text = row["validitydays"].ToString();
            int index = 0;
            foreach (String str in cbType.Items)
            {
                if (row["membertype"].ToString() == str)
                {
                    cbType.SelectedIndex = index;
                    break;
                }
                index++;
            }
        }


        private void Init()
        {
            // This first entry is selected by default, so getMemberType returns its text when the
            // user picks no specific type.
            cbType.Items.Add("所有会员类型");
            DataTable dtType = LoadConfig.LoadMemberType(mysql);//加载会员类型至下拉列表
            foreach (DataRow row in dtType.Rows)
            {
                // Only member types whose "largress" column holds this value are offered in the
                // list.
                if (row["largress"].ToString() == "是")
                {//充值赠送的会员类型才显示在下拉列表
                    cbType.Items.Add(row["name"].ToString());
                }
            }
            cbType.SelectedIndex = 0;

            tbValidity.Visible = laValidity.Visible = LoadConfig.GetConfigBool(mysql, "Largess", false);
            if (!tbValidity.Visible)
            {
                tbValidity.Text = "365";
            }

        }

        public String getRecharge()
        {
            return tbRecharge.Text;
        }

        public String getLargess()
        {
            return tbLarges.Text;
        }
        /// <summary>
        /// The config flag is read again on each call. When it is off, the result is "0" whatever
        /// the text box holds, so the "365" default is never returned.
        /// </summary>
        public String getValidity()
        {
            if (LoadConfig.GetConfigBool(mysql, "Validity", false))
            {
                return tbValidity.Text;
            }
            else
            {
                return "0";
            }
        }
        public String getMemberType()
        {
            return cbType.Text;
        }

        /// <summary>
        /// Checks the largess, recharge and validity fields in that order. The first failure is
        /// reported and returns false, so btnOK_Click leaves the dialog open.
        /// </summary>
        private bool Check()
        {
            if (!Utility.isFloat(tbLarges.Text))
            {
                Speaker.Speak("请输入一个数字作为赠送金额", false, true);
                return false;
            }
            if (!Utility.isFloat(tbRecharge.Text))
            {
                Speaker.Speak("请输入一个数字作为充值金额", false, true);
                return false;
            }
            if (!Utility.isInt(tbValidity.Text))
            {
                Speaker.Speak("请输入一个整数作为有效期", false, true);
                return false;
            }
            return true;
        }
        private void SetRechargeRule_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Setting Cancel explicitly tells the caller not to read the fields.
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbLargressConvert_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            if (Check())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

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
            this.tbRecharge = new TextBox();
            this.tbLarges = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cbType = new ComboBox();
            this.label3 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.laValidity = new Label();
            this.tbValidity = new TextBox();
            this.SuspendLayout();
            // 
            // tbRecharge
            // 
            this.tbRecharge.AccessibleDescription = "请输入充值金额";
            this.tbRecharge.Location = new Point(136, 41);
            this.tbRecharge.Name = "tbRecharge";
            this.tbRecharge.Size = new Size(82, 28);
            this.tbRecharge.TabIndex = 0;
            // 
            // tbLarges
            // 
            this.tbLarges.AccessibleDescription = "请输入赠送金额";
            this.tbLarges.Location = new Point(136, 75);
            this.tbLarges.Name = "tbLarges";
            this.tbLarges.Size = new Size(88, 28);
            this.tbLarges.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(50, 44);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "充值金额";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(50, 79);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "赠送金额";
            // 
            // cbType
            // 
            this.cbType.AccessibleDescription = "充值规则对应的会员类型，不选表示对应所有类型";
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new Point(138, 143);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(92, 26);
            this.cbType.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(52, 146);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 18);
            this.label3.TabIndex = 9;
            this.label3.Text = "会员类型";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(55, 203);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(82, 36);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(148, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(82, 36);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click_1);
            // 
            // laValidity
            // 
            this.laValidity.AutoSize = true;
            this.laValidity.Location = new Point(55, 115);
            this.laValidity.Name = "laValidity";
            this.laValidity.Size = new Size(62, 18);
            this.laValidity.TabIndex = 11;
            this.laValidity.Text = "有效期";
            this.laValidity.Visible = false;
            // 
            // tbValidity
            // 
            this.tbValidity.AccessibleDescription = "请输入有效期天数";
            this.tbValidity.Location = new Point(136, 111);
            this.tbValidity.Name = "tbValidity";
            this.tbValidity.Size = new Size(88, 28);
            this.tbValidity.TabIndex = 10;
            this.tbValidity.Visible = false;
            // 
            // SetRechargeRule
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 263);
            this.Controls.Add(this.laValidity);
            this.Controls.Add(this.tbValidity);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbLarges);
            this.Controls.Add(this.tbRecharge);
            this.KeyPreview = true;
            this.Name = "SetRechargeRule";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置充值赠送规则";
            this.KeyDown += new KeyEventHandler(this.SetRechargeRule_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    /// <summary>
    /// Both Escape and the return button set DialogResult.OK, so the caller cannot tell them apart
    /// and should read getRoom afterwards.
    /// </summary>
    public class SetRoom : Form
    {
        private IContainer components;
        private TextBox tbName;
        private TextBox tbNum;
        private Button btnAdd;
        private Button btnDel;
        private Button btnClose;
        private ListBox lbRoom;
        private Label label1;
        private Label label2;

        public SetRoom(String room)
        {
            InitializeComponent();
            Init(room);
            Utility.SetFormLowSight(this,false);
        }

        private void Init(String room)
        {
            // An empty string leaves the list empty; splitting it would give a single empty field.
            if (room == "")
            {
             return;            
            }
            String[] strs = room.Split(new Char[] { ',' });
            
            try
            {
                // Entries are read as name/capacity pairs. With an odd field count the last index
                // read fails and the exception is swallowed, so pairs already added stay: "A,4,B"
                // gives only "A,4".
                for (int i = 0; i < strs.Count<String>(); i += 2)
                {
                    lbRoom.Items.Add(strs[i] + ","+strs[i+1]);
                }
            }
            catch (Exception)
            {
            }
        }
        public String getRoom()
        {
            String str = "";
            foreach (String work in lbRoom.Items)
            {
                str += work + ",";
            }
            // Unlike getRefereeCutString, trailing commas are removed, so "A,4" and "B,6" give
            // "A,4,B,6". An empty list gives "", which Init treats as no rooms.
            return str.TrimEnd(new Char[] { ',' });
        }

        private void SetRoom_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                  case Keys.Escape:
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!CheckInput())
            {
                return;
             }
            String name = tbName.Text + "," + tbNum.Text;
            // Both inputs are cleared only after a valid add, so a rejected entry stays in place
            // for correction.
            tbName.Text = tbNum.Text = "";
            lbRoom.Items.Add(name);
        }

        /// <summary>
        /// The name must be non-empty and the capacity must pass Utility.isInt; the name is checked
        /// first.
        /// </summary>
        private bool CheckInput()
        {
            if (tbName.Text == "")
            {
                Utility.ShowError("请输入房间名称。");
                return false;
            }
            if (!Utility.isInt(tbNum.Text))
            {
                Utility.ShowError("请输入房间可以容纳的人数。");
                return false;
            }
            return true;
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbRoom.SelectedIndex;
            if (index < 0)
            {
                Utility.ShowError("请先选中需要删除的房间。");
                return;
            }
            lbRoom.Items.RemoveAt(index);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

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
            this.tbName = new TextBox();
            this.tbNum = new TextBox();
            this.btnAdd = new Button();
            this.btnDel = new Button();
            this.btnClose = new Button();
            this.lbRoom = new ListBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // tbName
            // 
            this.tbName.Location = new Point(28, 34);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(145, 28);
            this.tbName.TabIndex = 0;
            // 
            // tbNum
            // 
            this.tbNum.Location = new Point(193, 34);
            this.tbNum.Name = "tbNum";
            this.tbNum.Size = new Size(74, 28);
            this.tbNum.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(292, 37);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(78, 31);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new Point(303, 102);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(73, 31);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(303, 155);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(73, 31);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "返回";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lbRoom
            // 
            this.lbRoom.FormattingEnabled = true;
            this.lbRoom.ItemHeight = 18;
            this.lbRoom.Location = new Point(12, 84);
            this.lbRoom.Name = "lbRoom";
            this.lbRoom.Size = new Size(280, 184);
            this.lbRoom.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "房间名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(188, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "人数";
            // 
            // SetRoom
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(385, 278);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbRoom);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.tbNum);
            this.Controls.Add(this.tbName);
            this.KeyPreview = true;
            this.Name = "SetRoom";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "房间管理";
            this.KeyDown += new KeyEventHandler(this.SetRoom_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
