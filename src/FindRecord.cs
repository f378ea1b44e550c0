/*
 * A menu dialog of query buttons. Each click handler checks a named right through lg.Enable. If
 * the right is missing, it plays a failure sound and shows a message box; otherwise it opens a
 * modal child form that shares the same MySqlHelper and Login. Some handlers record, in
 * bUpdateData, that data may have changed, and the caller reads this through isUpdateData after
 * the dialog closes. Two features stop early when the settings report a local database.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYVADOR
{
    public class FindRecord : Form
    {
        private MySqlHelper mysql;
        /// <summary>
        /// Set to true after the member-record and cash-record dialogs close, whatever those
        /// dialogs did. The score handler can set it back to false.
        /// </summary>
        private bool bUpdateData;
        private Login lg;
        private IContainer components;
        private Button btnOperator;
        private Button btnConsume;
        private Button btnCancel;
        private Button btnManageStatus;
        private Button button2;
        private Button btnAccount;
        private Button btnCheckWork;
        private Button btnCashRecord;
        private Button btnFindProject;
        private Button btnScore;
        public FindRecord(MySqlHelper sql, Login login)
        {
            InitializeComponent();
            mysql = sql;
            lg = login;
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Meaningful only after the dialog has been shown and closed, because only the click
        /// handlers change the flag.
        /// </summary>
        public bool isUpdateData()
        {
            return bUpdateData;
        }

        /// <summary>
        /// Writes each row as its column values, each followed by a comma. For example, a row with
        /// "7" and "Li" becomes "7,Li,". A null table returns before clearing, so the old items
        /// stay. An empty table with bClear set leaves the box empty.
        /// </summary>
        public static void LoadDTToListBox(DataTable dt, ListBox lb, bool bClear = true)
        {
            if (dt == null)
            {
                return;
            }
            if (bClear)
            {
                lb.Items.Clear();
            }
            foreach (DataRow row in dt.Rows)
            {
                string sh = "";
                foreach (DataColumn col in dt.Columns)
                {
                    sh = sh + row[col].ToString() + ",";
                }
                lb.Items.Add(sh);
            }
        }

        private void btnOperator_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("查询技师"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            FindOperator fo = new FindOperator(lg,mysql,false, "", "");
            fo.ShowDialog();
        }

        private void btnConsume_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("查询会员记录"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            FindCustomer fc = new FindCustomer(mysql,lg,false);
            fc.ShowDialog();
            // Set without checking the child's DialogResult.
            bUpdateData = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to btnManageStatus. Either right opens the form, but enableAll is true only with
        /// the overall right, so a user with just the store right gets the narrower view.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (lg.Enable("查询本店经营情况") || lg.Enable("查询整体经营情况"))
            {
                bool enableAll = lg.Enable("查询整体经营情况");
                ManagementSituation fi = new ManagementSituation(lg, mysql, enableAll);
                fi.ShowDialog();
                return;
            }
            Speaker.PlayFailed();
            MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
        }

        private void FindRecord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("查询会员信息"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            FindCustomerInfo fc = new FindCustomerInfo(mysql);
            fc.ShowDialog();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            Order order = new Order();
            order.ShowDialog();
        }

        private void btnAccount_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("查询收支记录"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            Account fra = new Account(mysql);
            fra.ShowDialog();
        }

        /// <summary>
        /// Wired to btnCheckWork.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("对钟"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            CheckWork cw = new CheckWork(mysql,lg);
            cw.ShowDialog();
        }

        private void btnCashRecord_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("查询现金记录"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            // Same form as btnConsume_Click, but with the third argument set to true.
            FindCustomer fr = new FindCustomer(mysql, lg, true);
            fr.ShowDialog();
            bUpdateData = true;
        }

        private void btnFindProject_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("查询项目"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            // Checked only after the permission, so an unpermitted user gets the permission
            // message even on a local database.
            if (Settings.getSettingBool("LocalDB"))
            {
                Speaker.SpeakError("此功能为网络版功能，请拨打四零零，一二三，四五六七按0转人工联系购买网络版");
                return;
            }
            FindOperator fo = new FindOperator(lg,mysql);
            fo.ShowDialog();
        }

        private void btnScore_Click(object sender, EventArgs e)
        {
            // This handler checks only the local-database setting; no lg.Enable call precedes it.
            if (Settings.isLocalDB())
            {
                MessageBox.Show("此功能为网络版功能，请联系微信100-000-00000购买网络版。");
                return;
            }
            Score sc = new Score(mysql);
            // bUpdateData changes only on OK, and then takes needUpdate's value, which can
            // overwrite an earlier true.
            if(sc.ShowDialog() == DialogResult.OK)
            {
                bUpdateData = sc.needUpdate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview lets FindRecord_KeyDown see Escape before the focused button. CancelButton
        /// also maps Escape to btnCancel. TabIndex runs down the left column and then the right, as
        /// set per button.
        /// </summary>
        private void InitializeComponent()
        {
            btnOperator = new Button();
            btnConsume = new Button();
            btnCancel = new Button();
            btnManageStatus = new Button();
            button2 = new Button();
            btnAccount = new Button();
            btnCheckWork = new Button();
            btnCashRecord = new Button();
            btnFindProject = new Button();
            btnScore = new Button();
            SuspendLayout();
            btnOperator.Location = new Point(26, 127);
            btnOperator.Name = "btnOperator";
            btnOperator.Size = new Size(131, 46);
            btnOperator.TabIndex = 4;
            btnOperator.Text = "技师查询";
            btnOperator.UseVisualStyleBackColor = true;
            btnOperator.Click += new EventHandler(btnOperator_Click);
            btnConsume.Location = new Point(196, 19);
            btnConsume.Name = "btnConsume";
            btnConsume.Size = new Size(131, 46);
            btnConsume.TabIndex = 1;
            btnConsume.Text = "会员记录查询";
            btnConsume.UseVisualStyleBackColor = true;
            btnConsume.Click += new EventHandler(btnConsume_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(279, 262);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(64, 46);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "返回";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnManageStatus.Location = new Point(196, 179);
            btnManageStatus.Name = "btnManageStatus";
            btnManageStatus.Size = new Size(131, 46);
            btnManageStatus.TabIndex = 7;
            btnManageStatus.Text = "经营情况查询";
            btnManageStatus.UseVisualStyleBackColor = true;
            btnManageStatus.Click += new EventHandler(button1_Click);
            button2.Location = new Point(26, 73);
            button2.Name = "button2";
            button2.Size = new Size(131, 46);
            button2.TabIndex = 2;
            button2.Text = "会员信息查询";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            btnAccount.Location = new Point(196, 127);
            btnAccount.Name = "btnAccount";
            btnAccount.Size = new Size(131, 46);
            btnAccount.TabIndex = 5;
            btnAccount.Text = "收支记录查询";
            btnAccount.UseVisualStyleBackColor = true;
            btnAccount.Click += new EventHandler(btnAccount_Click);
            btnCheckWork.Location = new Point(26, 19);
            btnCheckWork.Name = "btnCheckWork";
            btnCheckWork.Size = new Size(131, 46);
            btnCheckWork.TabIndex = 0;
            btnCheckWork.Text = "对钟";
            btnCheckWork.UseVisualStyleBackColor = true;
            btnCheckWork.Click += new EventHandler(button3_Click);
            btnCashRecord.Location = new Point(196, 73);
            btnCashRecord.Name = "btnCashRecord";
            btnCashRecord.Size = new Size(131, 46);
            btnCashRecord.TabIndex = 3;
            btnCashRecord.Text = "现金记录查询";
            btnCashRecord.UseVisualStyleBackColor = true;
            btnCashRecord.Click += new EventHandler(btnCashRecord_Click);
            btnFindProject.Location = new Point(26, 179);
            btnFindProject.Name = "btnFindProject";
            btnFindProject.Size = new Size(131, 46);
            btnFindProject.TabIndex = 6;
            btnFindProject.Text = "项目查询";
            btnFindProject.UseVisualStyleBackColor = true;
            btnFindProject.Click += new EventHandler(btnFindProject_Click);
            btnScore.Location = new Point(28, 232);
            btnScore.Name = "btnScore";
            btnScore.Size = new Size(131, 46);
            btnScore.TabIndex = 8;
            btnScore.Text = "积分查询兑换";
            btnScore.UseVisualStyleBackColor = true;
            btnScore.Click += new EventHandler(btnScore_Click);
            AutoScaleDimensions = new SizeF(9f, 18f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(365, 328);
            Controls.Add(btnScore);
            Controls.Add(btnFindProject);
            Controls.Add(btnCashRecord);
            Controls.Add(btnCheckWork);
            Controls.Add(btnAccount);
            Controls.Add(button2);
            Controls.Add(btnManageStatus);
            Controls.Add(btnCancel);
            Controls.Add(btnConsume);
            Controls.Add(btnOperator);
            KeyPreview = true;
            Name = "FindRecord";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "查询";
            KeyDown += new KeyEventHandler(FindRecord_KeyDown);
            ResumeLayout(false);
        }
    }
}
