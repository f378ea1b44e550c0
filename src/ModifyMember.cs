/*
 * Edits one member record. The constructor fills the type list. Typing a card number looks up the
 * member row and fills every field from it. OK checks the user's permission and the input, updates
 * the row, writes a log line and, when the balance changed, a history row. Delete hands the member
 * to DelMember. Set password only changes the password held in memory until the next save.
 * UpdateData lets the caller know whether its member list needs reloading.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 修改会员信息：按卡号找到会员，修改后保存；删除按钮打开DelMember
    /// </summary>
    public partial class ModifyMember : Form
    {
        MySqlHelper mysql;
        Login lg;
        /// <summary>
        /// The row found for the current card number, or null when the number matches no single
        /// row; CheckEnable refuses every action while it is null.
        /// </summary>
        DataRow drMember = null;
        /// <summary>
        /// Written back unchanged on save unless the set-password dialog supplied a new value.
        /// </summary>
        string strPassword = "";
        bool bUpdateData = false;

        public ModifyMember(MySqlHelper sql, Login login)
        {
            InitializeComponent();
            mysql = sql;
            lg = login;
            DataTable typedt = LoadConfig.LoadMemberType(mysql);
            if (typedt != null)
            {
                foreach (DataRow row in typedt.Rows)
                {
                    cbType.Items.Add(row["name"].ToString());
                }
            }
            Utility.SetFormLowSight(this, false);
        }

        public void SetKeyWord(string memID)
        {
            // Setting the text fires tbKeyword_TextChanged, which loads the member, so callers get
            // filled fields from this call alone.
            tbKeyword.Text = memID;
        }

        public void EnableKeywordTB(bool bEnable)
        {
            tbKeyword.Enabled = bEnable;
        }

        public void FocusModify()
        {
            this.ActiveControl = tbName;
        }

        /// <summary>
        /// 修改或删除了会员，调用者需要重新加载会员列表
        /// </summary>
        public bool UpdateData()
        {
            return bUpdateData;
        }

        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            drMember = null;
            DataTable dt = mysql.getData("select * from member where memID = @memID", new MySqlParameter("@memID", tbKeyword.Text.Trim()));
            // Zero rows, or more than one, clear every field and leave drMember null.
            if (dt == null || dt.Rows.Count != 1)
            {
                tbName.Text = tbTel.Text = tbBirthday.Text = tbBalance.Text = tbTimes.Text = tbScore.Text = tbValidity.Text = tbComment.Text = "";
                // Index -1 clears the selection in both drop-down lists.
                cbSex.SelectedIndex = cbType.SelectedIndex = -1;
                return;
            }
            drMember = dt.Rows[0];
            tbName.Text = drMember["name"].ToString();
            tbTel.Text = drMember["tel"].ToString();
            cbSex.Text = drMember["sex"].ToString();
            tbBirthday.Text = drMember["birthday"].ToString();
            cbType.Text = drMember["type"].ToString();
            tbBalance.Text = drMember["balance"].ToString();
            tbTimes.Text = drMember["times"].ToString();
            tbScore.Text = drMember["score"].ToString();
            // The validity value is reformatted with this pattern so the text passes CheckInput's
            // date check if saved untouched.
            tbValidity.Text = Utility.toChsDateTime(drMember["validity"].ToString(), "yyyy-MM-dd HH:mm:ss");
            tbComment.Text = drMember["comment"].ToString();
            strPassword = drMember["password"].ToString();
        }

        private bool CheckEnable()
        {
            // Permission is checked before the member, so a user without the right gets the
            // permission message even with no card entered.
            if (!lg.Enable("修改会员信息"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return false;
            }
            if (drMember == null)
            {
                Speaker.Speak("请先输入正确的会员卡号", false, true);
                return false;
            }
            return true;
        }

        private bool CheckInput()
        {
            if (tbName.Text.Length == 0)
            {
                MessageBox.Show("请输入客人姓名");
                return false;
            }
            // Telephone and birthday may be left empty; they are validated only when filled in.
            if (tbTel.Text != "" && !Utility.isTel(tbTel.Text))
            {
                MessageBox.Show("请输入正确的手机号码");
                return false;
            }
            if (tbBirthday.Text != "" && !Utility.isDateTime(tbBirthday.Text))
            {
                Speaker.SpeakError("请按照正确的格式输入客人出生日期");
                return false;
            }
            if (cbType.Text.Length == 0)
            {
                Speaker.Speak("请选择会员类型", false, true);
                return false;
            }
            // Balance and times must read as floats and score as an integer, because btnOK_Click
            // parses them directly afterwards.
            if (!Utility.isFloat(tbBalance.Text) || !Utility.isFloat(tbTimes.Text) || !Utility.isInt(tbScore.Text))
            {
                Utility.ShowError("请输入正确的余额、次数和积分。");
                return false;
            }
            if (!Utility.isDateTime(tbValidity.Text))
            {
                Utility.ShowError("请按照正确的格式输入有效期，例如：2018-06-18 12:00:00");
                return false;
            }
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckEnable() || !CheckInput())
            {
                return;
            }
            // Reached only after CheckEnable, so drMember is not null here.
            string strmemID = drMember["memID"].ToString();
            // The old balance comes from the loaded row, not the text box. With 100 loaded and 150
            // typed, the history row gets before 100, amount 50 and current 150.
            float fBefore = Utility.String2Float(drMember["balance"].ToString());
            float fBalance = Utility.String2Float(tbBalance.Text);
            string sql = "update member set name = @name, tel = @tel, sex = @sex, birthday = @birthday, password = @password, type = @type, "
                + "balance = @balance, times = @times, score = @score, validity = @validity, comment = @comment where memID = @memID";
            int ret = mysql.executeSQL(sql,
                new MySqlParameter("@name", tbName.Text),
                new MySqlParameter("@tel", tbTel.Text),
                new MySqlParameter("@sex", cbSex.Text),
                new MySqlParameter("@birthday", tbBirthday.Text),
                new MySqlParameter("@password", strPassword),
                new MySqlParameter("@type", cbType.Text),
                new MySqlParameter("@balance", fBalance),
                new MySqlParameter("@times", float.Parse(tbTimes.Text)),
                new MySqlParameter("@score", int.Parse(tbScore.Text)),
                new MySqlParameter("@validity", DateTime.Parse(tbValidity.Text)),
                new MySqlParameter("@comment", tbComment.Text),
                new MySqlParameter("@memID", strmemID));
            // Anything but exactly one updated row stops here, before the log line, the history
            // row and the success result.
            if (ret != 1)
            {
                Speaker.SpeakError("修改会员信息失败，请检查网络或联系技术支持");
                return;
            }
            Log.log("修改会员:" + strmemID + "," + tbName.Text + ",余额" + fBefore + "改为" + fBalance);
            // 余额有变化时记录余额变动
            if (fBalance != fBefore)
            {
                sql = "INSERT INTO `history` (`memID`, `name`, `before`, `amount`, `current`, `comment`, `time`) VALUES (@memID, @name, @before, @amount, @current, @comment, @time)";
                mysql.executeSQL(sql,
                    new MySqlParameter("@memID", strmemID),
                    new MySqlParameter("@name", tbName.Text),
                    new MySqlParameter("@before", fBefore),
                    new MySqlParameter("@amount", fBalance - fBefore),
                    new MySqlParameter("@current", fBalance),
                    new MySqlParameter("@comment", lg.getName() + "修改会员信息"),
                    new MySqlParameter("@time", Utility.getTimeString()));
            }
            Speaker.Speak("修改会员信息成功", false, true);
            Speaker.PlayAction(true);
            bUpdateData = true;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!CheckEnable())
            {
                return;
            }
            DelMember del = new DelMember(mysql, drMember["memID"].ToString(), drMember["name"].ToString());
            // Only an OK result from the delete dialog marks the data changed and closes this
            // form; otherwise editing continues.
            if (del.ShowDialog() == DialogResult.OK)
            {
                bUpdateData = true;
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            SetUserPassword setDlg = new SetUserPassword();
            if (setDlg.ShowDialog() == DialogResult.OK)
            {
                // The new password is only kept in memory; it reaches the database only when OK
                // saves the record, and cancelling discards it.
                strPassword = setDlg.GetPassword();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves bUpdateData as it was, so a cancel after no save reports no change.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
