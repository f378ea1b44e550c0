/*
 * Looks up one member by card number or phone number, shows that member's available points and
 * past point exchanges, and opens the exchange and rule dialogs. All members are loaded into an
 * in-memory table once. Each keystroke filters that table and stores a single match in shared
 * fields, which the find and exchange handlers then read. After a successful exchange, the table
 * is reloaded, the lookup is rerun, and a flag is raised that the caller reads through needUpdate.
 */
namespace CYVADOR
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public class Score : Form
    {
        private Button btnChangeScore;
        private Button btnFind;
        private Button btnOK;
        private Button btnSetScoreRule;
        private IContainer components;
        /// <summary>
        /// An in-memory copy of the member columns; lookups filter this table instead of querying
        /// the database.
        /// </summary>
        private DataTable dtScore;
        private Label label1;
        private ListBox lbRecord;
        private bool bNeedUpdate = false;
        /// <summary>
        /// "-1" means no member is selected; tbKeyword_TextChanged resets it to "-1" whenever the
        /// keyword does not match exactly one row.
        /// </summary>
        private string memID = "-1";
        private MySqlHelper mysql;
        private DataRow row;
        private string strName = "";
        private string strScore = "0";
        private TextBox tbKeyword;

        public Score(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Init();
            Utility.SetFormLowSight(this, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnChangeScore_Click(object sender, EventArgs e)
        {
            if (row == null)
            {
                Utility.ShowError("请先查找需要进行兑换的会员。");
            } else
            {
                ChangeScore score = new ChangeScore(mysql, row);
                if (score.ShowDialog() == DialogResult.OK)
                {
                    LoadData();
                    // Reloading first and then rerunning the lookup rebuilds row and the shown
                    // score from the updated table, so the list reflects the exchange.
                    btnFind_Click(null, null);
                    bNeedUpdate = true;
                }
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            if (memID == "-1")
            {
                MessageBox.Show("请先输入正确的会员卡号或手机号再进行查询");
                return;
            }
            lbRecord.Items.Clear();
            // Re-filters by the current keyword, so the name and score shown come from the latest
            // dtScore.
            tbKeyword_TextChanged(null, null);
            string str = "会员 " + strName + " 的可用积分是：" + strScore;
            lbRecord.Items.Add(str);
            lbRecord.Items.Add("");
            // Selects comments containing the exchange marker text for this member, newest first;
            // any quotes in memID are doubled before insertion.
            string str2 = "select comment,time from history where comment like '%积分兑换%' and memID = '" + memID.Replace("'", "''") + "' order by time desc";
            DataTable data = mysql.getData(str2);
            if ((data != null) && (data.Rows.Count != 0))
            {
                lbRecord.Items.Add("兑换记录如下：");
                foreach (DataRow row in data.Rows)
                {
                    str = row["comment"].ToString() + "," + Utility.toChsDateTime(row["time"].ToString(), "yy年M月d日HH点mm分");
                    lbRecord.Items.Add(str);
                }
            }
            else
            {
                lbRecord.Items.Add("没有积分兑换记录");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSetScoreRule_Click(object sender, EventArgs e)
        {
            ScoreRule rule = new ScoreRule(mysql);
            rule.ShowDialog();
        }

        private void InitializeComponent()
        {
            tbKeyword = new TextBox();
            label1 = new Label();
            lbRecord = new ListBox();
            btnFind = new Button();
            btnOK = new Button();
            btnChangeScore = new Button();
            btnSetScoreRule = new Button();
            SuspendLayout();
            tbKeyword.AccessibleDescription = "请输入会员卡号或手机号";
            tbKeyword.Location = new System.Drawing.Point(14, 44);
            tbKeyword.Name = "tbKeyword";
            tbKeyword.Size = new System.Drawing.Size(171, 28);
            tbKeyword.TabIndex = 0;
            tbKeyword.TextChanged += new EventHandler(tbKeyword_TextChanged);
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(206, 18);
            label1.TabIndex = 7;
            label1.Text = "请输入客人卡号或手机号";
            lbRecord.FormattingEnabled = true;
            lbRecord.ItemHeight = 18;
            lbRecord.Location = new System.Drawing.Point(12, 99);
            lbRecord.Name = "lbRecord";
            lbRecord.Size = new System.Drawing.Size(345, 202);
            lbRecord.TabIndex = 2;
            btnFind.Location = new System.Drawing.Point(195, 44);
            btnFind.Name = "btnFind";
            btnFind.Size = new System.Drawing.Size(64, 28);
            btnFind.TabIndex = 1;
            btnFind.Text = "查询";
            btnFind.UseVisualStyleBackColor = true;
            btnFind.Click += new EventHandler(btnFind_Click);
            btnOK.Location = new System.Drawing.Point(406, 267);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(64, 28);
            btnOK.TabIndex = 6;
            btnOK.Text = "返回";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnChangeScore.Location = new System.Drawing.Point(395, 99);
            btnChangeScore.Name = "btnChangeScore";
            btnChangeScore.Size = new System.Drawing.Size(137, 39);
            btnChangeScore.TabIndex = 10;
            btnChangeScore.Text = "兑换积分";
            btnChangeScore.UseVisualStyleBackColor = true;
            btnChangeScore.Click += new EventHandler(btnChangeScore_Click);
            btnSetScoreRule.Location = new System.Drawing.Point(395, 156);
            btnSetScoreRule.Name = "btnSetScoreRule";
            btnSetScoreRule.Size = new System.Drawing.Size(137, 39);
            btnSetScoreRule.TabIndex = 11;
            btnSetScoreRule.Text = "设置兑换规则";
            btnSetScoreRule.UseVisualStyleBackColor = true;
            btnSetScoreRule.Click += new EventHandler(btnSetScoreRule_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(9f, 18f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(555, 306);
            Controls.Add(btnSetScoreRule);
            Controls.Add(btnChangeScore);
            Controls.Add(btnOK);
            Controls.Add(btnFind);
            Controls.Add(lbRecord);
            Controls.Add(label1);
            Controls.Add(tbKeyword);
            KeyPreview = true;
            Name = "Score";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "积分查询与兑换";
            KeyDown += new KeyEventHandler(Score_KeyDown);
            ResumeLayout(false);
            PerformLayout();
        }

        private void Init()
        {
            LoadData();
        }

        private void LoadData()
        {
            string str = "select Id,memID,name,tel,score from member";
            dtScore = mysql.getData(str);
        }

        public bool needUpdate()
        {
            return bNeedUpdate;
        }

        private void Score_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Runs on every keystroke and also from btnFind_Click. If the keyword passes
        /// Utility.isTel, the filter is tel = 'keyword'; otherwise it is memID = 'keyword'. Zero or
        /// several matches clear the selection, but strName keeps its earlier value.
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            string str = "";
            string keyword = tbKeyword.Text.Replace("'", "''");
            if (Utility.isTel(tbKeyword.Text))
            {
                str = "tel = '" + keyword + "'";
            }
            else
            {
                str = "memID = '" + keyword + "'";
            }
            DataRow[] rowArray = dtScore.Select(str);
            // Exactly one match is required, so a keyword shared by two members selects nothing.
            if (rowArray.Count<DataRow>() == 1)
            {
                strScore = rowArray[0]["score"].ToString();
                memID = rowArray[0]["memID"].ToString();
                strName = rowArray[0]["name"].ToString();
                row = rowArray[0];
                Speaker.PlayAction(true);
            } else
            {
                strScore = "0";
                memID = "-1";
                row = null;
            }
        }
    }
}
