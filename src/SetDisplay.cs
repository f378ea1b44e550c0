/*
 * Lets the user choose which member types and which columns the member list shows, and whether it
 * shows only members of the current branch. The constructor fills the controls from the database
 * (member types, branch rows, the branch flag) and from Settings (the saved type list and column
 * list). Adding or removing a type writes the settings file at once, and each toggle of the branch
 * checkbox writes the database at once. Column text is checked and stored only when OK is pressed.
 * bUpdateMemberList records whether a change that affects the list was made, and btnOK_Click uses
 * it to choose between OK and Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class SetDisplay : Form
    {
        private MySqlHelper mysql;
        /// <summary>
        /// Set by a valid column change or by any edit to the type list; btnOK_Click reports OK
        /// only when this is true.
        /// </summary>
        private bool bUpdateMemberList;
        /// <summary>
        /// Column text as loaded, so OK checks and stores the columns only when the user has edited
        /// them.
        /// </summary>
        private string strLastMemberListCol = "";
        public SetDisplay(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            // Init reads the database through mysql, so the field must be assigned before this
            // call.
            Init();
            Utility.SetFormLowSight(this, false);
        }

        private void Init()
        {
            DataTable tb = LoadConfig.LoadMemberType(mysql);
            // The catch-all entry goes first, at index 0, ahead of the type names taken from the
            // database rows.
            this.cbMemberType.Items.Add("所有会员类型");
            foreach (DataRow r in tb.Rows)
            {
                string typeName = r["name"].ToString();
                this.cbMemberType.Items.Add( typeName);
            }

            string type = Settings.getSettingString("DisplayMemberType");
            try
            {
                // The stored value is colon-separated with a trailing colon, e.g. "A:B:" splits
                // into A, B and an empty piece, which the check below skips; any exception here
                // leaves the list with whatever was added so far.
                string[] lstType = type.Split(':');
                foreach (string t in lstType)
                {
                    if (t != "")
                    {
                        this.lbMemberType.Items.Add(t);
                    }
                }
            }
            catch (Exception)
            {
            }
            this.tbDisplayCol.Text = Settings.getSettingString("MemberListDisplay");
            strLastMemberListCol = this.tbDisplayCol.Text;
            
            // load locations
            DataTable lst = LoadConfig.LoadLocation(mysql);
            // The branch-only option is offered only when there are at least two branch rows; with
            // one or none it is hidden and its stored value is not read.
            if (lst.Rows.Count > 1)
            {
                this.cbLocationMember.Visible = true;
                // Assigning true here fires cbLocationMember_CheckedChanged, which writes the same
                // value back to the database.
                this.cbLocationMember.Checked = LoadConfig.GetConfigBool(mysql, "DisplayLocationMember", false);
            }
            else
            {
                this.cbLocationMember.Visible = false;
            }
        }
        
        /// <summary>
        /// KeyPreview is on, so Escape and Enter reach this handler even while the text box has
        /// focus, and Enter runs the OK logic.
        /// </summary>
        private void SetDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(null, null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (strLastMemberListCol != this.tbDisplayCol.Text)
            {
                // Full-width commas become ASCII commas and spaces at both ends are dropped, e.g.
                // "卡号，姓名 " becomes "卡号,姓名", which splits into two valid names; a space inside, as
                // in "卡号, 姓名", stays and makes the check fail.
                string s = this.tbDisplayCol.Text.Replace("，", ",");
                s = s.Trim(' ');
                if (CheckCol(s))
                {
                    Settings.setSettingString("MemberListDisplay", s);
                    bUpdateMemberList = true;
                }
                else
                {
                    // After an invalid entry the method goes on: if the type list was already
                    // changed, the dialog still closes with OK and the new columns are not stored.
                    MessageBox.Show("您所设置的显示列名有误，请更正。本系统支持的列名包括：卡号，姓名，性别，出生日期，电话，余额，次数，积分，会员类型，有效期，有效期天数，微信，备注，各列名之间用逗号间隔。");
                }
            }
            if (bUpdateMemberList)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // Reached when nothing was changed, including when the only edit was an invalid
                // column entry.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Returns true only when every comma-separated piece exactly matches one of the 14 names
        /// below. Duplicates pass, and an empty string fails because it splits into one empty
        /// piece.
        /// </summary>
        private bool CheckCol(String strCol)
        {
            List<string> lstValidCol = new List<string>();
            lstValidCol.Add("卡号");
            lstValidCol.Add("姓名");
            lstValidCol.Add("电话");
            lstValidCol.Add("性别");
            lstValidCol.Add("出生日期");
            lstValidCol.Add("余额");
            lstValidCol.Add("次数");
            lstValidCol.Add("积分");
            lstValidCol.Add("会员类型");
            lstValidCol.Add("有效期");
            lstValidCol.Add("有效期天数");
            lstValidCol.Add("微信");
            lstValidCol.Add("备注");
            lstValidCol.Add("分店");
            

            string[] arrCol = strCol.Split(',');
            foreach(String s in arrCol)
            {
                if (!lstValidCol.Contains(s))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Empty handler; picking an entry does nothing until the add button is pressed.
        /// </summary>
        private void cbMemberType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Writes to the database at once, whether the dialog later ends with OK or Cancel, and
        /// does not set bUpdateMemberList.
        /// </summary>
        private void cbLocationMember_CheckedChanged(object sender, EventArgs e)
        {
            string t = this.cbLocationMember.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "DisplayLocationMember", t);
        }

        private void btnAddMemberType_Click(object sender, EventArgs e)
        {
            // Reads the combo box text, so with the default drop-down style, typed text that is
            // not in the list is accepted too; the duplicate check below is an exact string
            // compare.
            if (this.cbMemberType.Text == "")
            {
                Utility.ShowInfo("请先选择您需要添加的会员类型。");
                return;
            }
            foreach(string t in this.lbMemberType.Items)
            {
                if (t == this.cbMemberType.Text)
                {
                    Utility.ShowInfo(t+"已经在列表中，请勿重复添加.");
                    return;
                }
            }

            this.lbMemberType.Items.Add(this.cbMemberType.Text);
            SaveMemberType();
        }

        private void btnDelMemberType_Click(object sender, EventArgs e)
        {
            int index = this.lbMemberType.SelectedIndex;
            if (index< 0)
            {
                Utility.ShowError("请先选中需要删除的会员类型。");
                return;
            }

            this.lbMemberType.Items.RemoveAt(index);
            SaveMemberType();
        }

        /// <summary>
        /// Rebuilds the colon-joined list from the list box, e.g. A and B give "A:B:", then saves
        /// the settings file so that Init finds it next time.
        /// </summary>
        private void SaveMemberType()
        {
            string type = "";
            foreach (object t in this.lbMemberType.Items)
            {
                type += (t.ToString() + ":");
            }

            Settings.setSettingString("DisplayMemberType", type);
            Settings.Save("cyvador.setting");
            bUpdateMemberList = true;
        }
    }
}
