/*
 * Edits the list of point-exchange rules, each pairing an integer point cost with a project or
 * product name. The rules are stored as one comma-separated config value that alternates cost and
 * name. Init splits this value into pairs for the list box, and btnOK_Click joins the list back
 * and saves it. Nothing is written until OK is pressed, and Escape closes without saving.
 */
namespace CYVADOR
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class ScoreRule : Form
    {
        private Button btnAdd;
        private Button btnDel;
        private Button btnOK;
        private IContainer components;
        private ComboBox cbProject;
        private Label label1;
        private Label label2;
        private ListBox lbRule;
        private MySqlHelper mysql;
        private TextBox tbScore;

        public ScoreRule(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Init();
            Utility.SetFormLowSight(this, false);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!Utility.isInt(tbScore.Text))
            {
                Utility.ShowError("请输入一个整数作为兑换需要的积分。");
            }
            else if (cbProject.Text == "")
            {
                Utility.ShowError("请选择或输入需要兑换的项目或产品。");
            }
            else
            {
                // Each item keeps the cost,name form that btnOK_Click joins and Init splits again.
                lbRule.Items.Add(tbScore.Text + "," + cbProject.Text);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lbRule.SelectedIndex < 0)
            {
                Utility.ShowError("请先选中需要删除的兑换规则。");
            }
            else
            {
                lbRule.Items.RemoveAt(lbRule.SelectedIndex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string str = "";
            foreach (string str2 in lbRule.Items)
            {
                str = str + str2 + ",";
            }
            // Removes the trailing separator. For example, items "100,Massage" and "50,Tea" are
            // saved as "100,Massage,50,Tea", and an empty list saves an empty string.
            str = str.TrimEnd(','.ToString().ToCharArray());
            LoadConfig.SetConfig(mysql, "ScoreRule", str);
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

        private void Init()
        {
            // Project names only fill the combo box suggestions; the combo text can also be typed
            // freely.
            System.Data.DataTable projects = LoadConfig.LoadProject(mysql);
            foreach (System.Data.DataRow row in projects.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            string text = LoadConfig.GetConfig(mysql, "ScoreRule", false);
            try
            {
                String[] textArray = text.Split(',');
                // Reads two pieces per step. An empty stored value splits into one piece, so
                // reading the second piece throws and the catch leaves the list empty. With an odd
                // number of pieces, the pairs already added stay in the list.
                for (int i = 0; i < textArray.Count<string>(); i += 2)
                {
                    lbRule.Items.Add(textArray[i] + "," + textArray[i + 1]);
                }
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            tbScore = new TextBox();
            lbRule = new ListBox();
            cbProject = new ComboBox();
            btnAdd = new Button();
            btnDel = new Button();
            btnOK = new Button();
            label1 = new Label();
            label2 = new Label();
            SuspendLayout();
            tbScore.AccessibleDescription = "请输入兑换需要的积分";
            tbScore.Location = new System.Drawing.Point(27, 40);
            tbScore.Name = "tbScore";
            tbScore.Size = new System.Drawing.Size(102, 28);
            tbScore.TabIndex = 1;
            lbRule.FormattingEnabled = true;
            lbRule.HorizontalScrollbar = true;
            lbRule.ItemHeight = 18;
            lbRule.Location = new System.Drawing.Point(29, 89);
            lbRule.Name = "lbRule";
            lbRule.ScrollAlwaysVisible = true;
            lbRule.Size = new System.Drawing.Size(272, 166);
            lbRule.TabIndex = 0;
            cbProject.FormattingEnabled = true;
            cbProject.Location = new System.Drawing.Point(155, 41);
            cbProject.Name = "cbProject";
            cbProject.Size = new System.Drawing.Size(145, 26);
            cbProject.TabIndex = 2;
            btnAdd.Location = new System.Drawing.Point(325, 40);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(64, 27);
            btnAdd.TabIndex = 3;
            btnAdd.Text = "添加";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnDel.Location = new System.Drawing.Point(325, 143);
            btnDel.Name = "btnDel";
            btnDel.Size = new System.Drawing.Size(64, 27);
            btnDel.TabIndex = 4;
            btnDel.Text = "删除";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += new EventHandler(btnDel_Click);
            btnOK.Location = new System.Drawing.Point(325, 219);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(64, 27);
            btnOK.TabIndex = 5;
            btnOK.Text = "确定";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(26, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 18);
            label1.TabIndex = 6;
            label1.Text = "积分";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(152, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(98, 18);
            label2.TabIndex = 7;
            label2.Text = "项目或产品";
            AutoScaleDimensions = new System.Drawing.SizeF(9f, 18f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(433, 274);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnOK);
            Controls.Add(btnDel);
            Controls.Add(btnAdd);
            Controls.Add(cbProject);
            Controls.Add(lbRule);
            Controls.Add(tbScore);
            KeyPreview = true;
            Name = "ScoreRule";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "设置积分兑换规则";
            KeyDown += new KeyEventHandler(ScoreRule_KeyDown);
            ResumeLayout(false);
            PerformLayout();
        }

        private void ScoreRule_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
