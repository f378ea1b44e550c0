/*
 * Lets the user redeem part of a member's points for an item. The constructor loads the item names
 * and point costs from the ScoreRule setting, and choosing an item fills in its cost. OK validates
 * the input, deducts the points from the member in the database and logs a history record. The
 * dialog result becomes OK only when the update affected exactly one row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public class ChangeScore : Form
    {
        /// <summary>
        /// Maps each item name to its point cost as text, filled from ScoreRule.
        /// </summary>
        private Dictionary<string, string> dicRule = new Dictionary<string, string>();
        private MySqlHelper mysql;
        private DataRow row = null;
        public ChangeScore(MySqlHelper sql,DataRow r)
        {
            InitializeComponent();
            mysql = sql;
            row = r;
            string strRule = LoadConfig.GetConfig(mysql,"ScoreRule", false);
            //格式：积分数，项目名称；依次循环
            try
            {
                // Entries alternate cost then name, e.g. "100,A,200,B" adds items A and B with
                // dicRule["A"] = "100". A duplicate name, or a trailing cost with no name, throws,
                // and the catch keeps the items added before it.
                string[] sArr = strRule.Split(',');
                for (int i = 0; i < sArr.Count(); i += 2)
                {
                    cbProject.Items.Add(sArr[i + 1]);
                    dicRule.Add(sArr[i + 1], sArr[i]);
                }
            }
            catch (Exception)
            { }

            Utility.SetFormLowSight(this, false);
        }
        // ================
        // 方法
        private void ChangeScore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the text can sit inside a single-quoted SQL
        /// literal.
        /// </summary>
        private static string EscapeSql(string s)
        {
            return s.Replace("\\", "\\\\").Replace("'", "''");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckInput())
            {
                return;
            }

            //执行兑换

            string id = row["memID"].ToString();
            string name = row["name"].ToString();
            // Reparsing with the invariant culture puts the validated integer into the SQL as
            // plain digits.
            string score = int.Parse(tbScore.Text).ToString(System.Globalization.CultureInfo.InvariantCulture);
            string sql = "update member set score = score - " + score + " where memID = '" + EscapeSql(id) + "'";
            int iRet = mysql.executeSQL(sql);
            // The history row is written only when the update affected exactly one member;
            // otherwise nothing else happens and the dialog stays open.
            if (iRet == 1)
            {
                sql = "insert into history (memID,name,amount,comment,time) values ('" + EscapeSql(id) + "','" + EscapeSql(name) + "','" + score + "','" + score
                    + "积分兑换了" + EscapeSql(cbProject.Text) + "','" + EscapeSql(Utility.getTimeString()) + "')";
                mysql.executeSQL(sql);
                Speaker.PlayAction(true);
                Utility.ShowInfo("会员" + name + "成功将" + tbScore.Text + "积分兑换为" + cbProject.Text + "。");
                // Setting DialogResult closes the dialog when it was shown modally.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private bool CheckInput()
        {
            if (cbProject.Text == "")
            {
                Utility.ShowError("请选择需要兑换的项目或产品。");
                return false;
            }
            if (!Utility.isInt(tbScore.Text))
            {
                Utility.ShowError("请输入一个整数作为兑换需要的积分。");
                return false;
            }
            // Compares against the score in the row passed in, i.e. the value at the time the
            // dialog was opened; if that value isn't an integer, the check fails with no message.
            string scoreCurt = row["score"].ToString();//当前积分
            try
            {
                int in1 = int.Parse(tbScore.Text);
                int in2 = int.Parse(scoreCurt);
                if (in1 > in2)
                {
                    Utility.ShowError("兑换需要的积分超过了会员的积分总数。");
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbProject.Text != "")
            {
                // Replaces any typed cost with the configured one for the chosen item.
                tbScore.Text = dicRule[cbProject.Text];
            }
        }

        private IContainer components = null;
        private ComboBox cbProject;
        private TextBox tbScore;
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private Label label2;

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
            this.cbProject = new ComboBox();
            this.tbScore = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // cbProject
            // 
            this.cbProject.AccessibleDescription = "请选择需要兑换的项目或产品";
            this.cbProject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new Point(13, 50);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new Size(142, 26);
            this.cbProject.TabIndex = 0;
            this.cbProject.SelectedIndexChanged += new EventHandler(this.cbProject_SelectedIndexChanged);
            // 
            // tbScore
            // 
            this.tbScore.AccessibleDescription = "请输入兑换需要的积分";
            this.tbScore.Location = new Point(206, 51);
            this.tbScore.Name = "tbScore";
            this.tbScore.Size = new Size(84, 28);
            this.tbScore.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(82, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(88, 34);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(197, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(88, 34);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(170, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "请选择项目或是产品";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(203, 18);
            this.label2.Name = "label2";
            this.label2.Size = new Size(134, 18);
            this.label2.TabIndex = 5;
            this.label2.Text = "兑换需要的积分";
            // 
            // ChangeScore
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(353, 145);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbScore);
            this.Controls.Add(this.cbProject);
            this.KeyPreview = true;
            this.Name = "ChangeScore";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "兑换积分";
            this.KeyDown += new KeyEventHandler(this.ChangeScore_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
