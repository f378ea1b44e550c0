/*
 * Manages the rows of the membertype table through a list box: adding, editing, deleting and
 * reordering entries, plus a stored AutoType switch. LoadMemberType fills the list from dtType
 * with one item per row, in the same order, so a list index is also a row index in dtType, and the
 * type name is the text before the first comma of each item. Each change builds a SQL string from
 * values passed through Escape and runs it with mysql.executeSQL. Exactly one affected row counts
 * as success, and the list is then reloaded so dtType and the items stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class SetMemberType : Form
    {
        private MySqlHelper mysql;
        /// <summary>
        /// Rows from the last LoadMemberType call; the modify and move handlers index it with
        /// lbType.SelectedIndex, so it must be refreshed whenever the list is rebuilt.
        /// </summary>
        private DataTable dtType;
        public SetMemberType(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            // InitializeComponent has already wired cbAutoType_CheckedChanged, so when the stored
            // value is true this assignment fires that handler and writes the same value back.
            cbAutoType.Checked = LoadConfig.GetConfigBool(mysql, "AutoType", false);
            LoadMemberType();
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal: null becomes an empty string, each
        /// backslash is doubled, then each single quote is doubled, so a\b'c becomes a\\b''c.
        /// </summary>
        private static string Escape(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        #region 会员类型信息
        private void LoadMemberType()
        {
            // The items are cleared before the table is reloaded so the list never mixes entries
            // from two loads, which keeps item i matched to dtType.Rows[i].
            lbType.Items.Clear();
            dtType = LoadConfig.LoadMemberType(mysql);
            foreach (DataRow r in dtType.Rows)
            {
                //name,rate,largress,price,cut,min,validity,timescard,standardproject
                string strType = r["name"].ToString();
                // The Discount and Validity settings are read again for every row. When a setting
                // is off, its rate or validity part is left out, so the number of fields per item
                // varies, but the name always stays first.
                if(LoadConfig.GetConfigBool(mysql,"Discount",false))
                {
                    strType += ",折扣率：" + r["rate"].ToString() + "%";
                }
                // For example, a row with name Gold, largress 100, min 1000 and price 80, with
                // both settings off, shows as Gold,100,最低充值:1000,80.
                strType += "," + r["largress"].ToString() + ",最低充值:" + r["min"].ToString() + "," + r["price"].ToString();
                if(LoadConfig.GetConfigBool(mysql,"Validity",false))
                {
                    strType += ",有效期:" + r["validity"].ToString() + "天";
                }
                lbType.Items.Add(strType);
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // AddMemberType built without a row opens empty, and its getters supply every column
            // written below.
            AddMemberType a = new AddMemberType(mysql);
            if (a.ShowDialog() == DialogResult.OK)
            {
                string strSQL = "INSERT INTO `membertype` (`name`,`rate`,`largress`,`price`,`cut`,`min`,`validity`,`timescard`,`standardproject`) VALUES ('"
                    + Escape(a.getName()) + "','"
                    + Escape(a.getRate()) + "','"
                    + Escape(a.getLargress()) + "','"
                    + Escape(a.getProjectPrice()) + "','"
                    + Escape(a.getProjectCut()) + "','"
                    + Escape(a.getMin()) + "','"
                    + Escape(a.getValidity()) + "','"
                    + Escape(a.getTimesCard()) + "','"
                    + Escape(a.getStandardProject()) + "')";
                // Any count other than one is announced as a failure, and the list is left as it
                // was.
                int iRecordsAffected = mysql.executeSQL(strSQL);
                if (iRecordsAffected == 1)
                {
                    Speaker.Speak("成功添加会员类型" + a.getName(), false, true);
                    Speaker.PlayAddOperator();
                    LoadMemberType();
                }
                else
                {
                    Speaker.Speak("无法添加会员类型" + a.getName() + ",请检查数据库连接或联系技术支持", false, true);
                    return;
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // lbType.Text is empty when nothing is selected; this is the only guard before the
            // text is split.
            string selStr = lbType.Text;
            if (selStr == "")
            {
                Speaker.PlayFailed();
                Speaker.Speak("请先选中需要删除的会员类型", false, true);
                return;
            }
            // The row is matched by the first comma-separated field, which LoadMemberType always
            // writes as the type name.
            string[] selStrings = selStr.Split(',');
            string strSQL = "DELETE FROM `membertype` WHERE (`name`) LIKE ('" + Escape(selStrings[0]) + "')";
            int iRecordsAffected = mysql.executeSQL(strSQL);
            // Zero or several deleted rows both produce the not-found message.
            if (iRecordsAffected == 1)
            {
                Speaker.Speak("成功删除会员类型" + selStrings[0], false, true);
                Speaker.PlayAddOperator();
                LoadMemberType();
            }
            else
            {
                Speaker.Speak("删除失败，数据库中找不到会员类型" + selStrings[0], false, true);
                return;
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        private void SetMemberType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            string selStr = lbType.Text;
            if(selStr=="")
            {
                Speaker.SpeakError("请先选中需要修改的会员类型");
                return;
            }
            // The selected index maps straight to dtType because LoadMemberType adds items in row
            // order. The row pre-fills the edit dialog.
            DataRow r = dtType.Rows[lbType.SelectedIndex];
            AddMemberType a = new AddMemberType(mysql,r);
            string[] selStrings = selStr.Split(',');
            // The old name is captured before the dialog so that the WHERE clause and the member
            // rename below still find the row if the name is changed.
            string lastType = selStrings[0];
            if (a.ShowDialog() == DialogResult.OK)
            {

                string strSQL = "update `membertype` set `name` = '"
                    + Escape(a.getName()) + "',`rate` = '"
                    + Escape(a.getRate()) + "',`largress` = '"
                    + Escape(a.getLargress()) + "',`price` = '"
                    + Escape(a.getProjectPrice()) + "',`cut` = '"
                    + Escape(a.getProjectCut()) + "',`min` = '"
                    + Escape(a.getMin()) + "',`timescard` = '"
                    + Escape(a.getTimesCard()) + "',`standardproject` = '"
                    + Escape(a.getStandardProject()) + "',`validity` = '"
                    + Escape(a.getValidity()) + "' WHERE (`name`) LIKE ('"
                    + Escape(lastType) + "')";
                int iRecordsAffected = mysql.executeSQL(strSQL);
                if (iRecordsAffected == 1)
                {
                    Speaker.PlayAction(true);
                    Speaker.Speak("修改会员类型成功", false, true);

                    // This runs only after the type row itself was updated. It moves every member
                    // whose type matched the old name to the new name, so members keep referring
                    // to an existing type.
                    UpdateMember(a.getName(), lastType);
                    LoadMemberType();
                }
                else
                {
                    Speaker.Speak("修改失败，请检查数据库连接或联系技术支持", false, true);
                }
            }
        }

        private void UpdateMember(string strNewType, string lastType)
        {
            // The affected-row count is not checked, since any number of members, including zero,
            // can hold this type.
            string strSQL = "update `member` set `type` = '" + Escape(strNewType) + "' WHERE (`type`) LIKE ('" + Escape(lastType) + "')";
            mysql.executeSQL(strSQL);
        }

        private void lbType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The context-menu handlers reuse the button handlers with null arguments; those
            // handlers never read sender or e.
            btnModify_Click(null, null);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDel_Click(null, null);
        }

        /// <summary>
        /// Moves the selected type up one place by exchanging Ids with the row above. Both rows are
        /// deleted and then reinserted, each under the other's Id.
        /// </summary>
        private void 上移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbType.Text == "")
            {
                Speaker.SpeakError("请先选中需要上移的会员类型");
                return;
            }
            int curIndex = lbType.SelectedIndex;
            // Index 0 has no row above it; an empty selection was already rejected by the text
            // check.
            if (curIndex == 0)
            {
                Speaker.SpeakError("已经到达顶端，不能再往上移动了");
                return;
            }
            List<string> strlSQL = new List<string>();

            // curID is the upper row's Id and nextID is the selected row's Id.
            string curID = dtType.Rows[curIndex - 1]["Id"].ToString();
            string nextID = dtType.Rows[curIndex]["Id"].ToString();
            // Both deletes run before either insert so that the reinserted Ids do not collide with
            // existing rows.
            strlSQL.Add("delete from membertype where Id = " + curID);
            strlSQL.Add("delete from membertype where Id = " + nextID);

            string strLastStr = "insert into membertype VALUES('" + nextID + "','";
            string strCurStr = "insert into membertype VALUES('" + curID + "','";

            // Column 0 is skipped because the Id is already written at the start of each
            // statement. The remaining columns are copied in dtType's column order, and the VALUES
            // list follows that order.
            for (int i = 1; i < dtType.Columns.Count; i++)
            {
                strCurStr += Escape(dtType.Rows[curIndex][i].ToString()) +"','";
                strLastStr += Escape(dtType.Rows[curIndex - 1][i].ToString()) + "','";
            }
            // After the loop each string ends with ,' and replacing that last ,' with ) closes the
            // list, so ...'Gold','80',' becomes ...'Gold','80').
            strCurStr = Utility.ReplaceLast(strCurStr, ",'", ")");
            strLastStr = Utility.ReplaceLast(strLastStr, ",'", ")");
              
            strlSQL.Add(strLastStr);
            strlSQL.Add(strCurStr);

            // The statements run in order and stop at the first one that does not affect exactly
            // one row; statements that already ran are not reverted here.
            foreach (string strSQL in strlSQL)
            {
                int iRecordsAffected = mysql.executeSQL(strSQL);
                if (iRecordsAffected != 1)
                {
                    Speaker.SpeakError("数据库执行错误，请联系技术支持");
                    return;
                }
            }
            LoadMemberType();
            // After the reload, the selection moves to the index above, where the moved entry
            // appears if the list follows Id order.
            lbType.SelectedIndex = curIndex - 1;
            Speaker.PlayAction(true);
        }

        /// <summary>
        /// Mirrors the move-up handler using the row below. curID is the selected row's Id, nextID
        /// is the lower row's Id, and the selected row's data is reinserted under nextID.
        /// </summary>
        private void 下移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbType.Text == "")
            {
                Speaker.SpeakError("请先选中需要下移的会员类型");
                return;
            }
            int curIndex = lbType.SelectedIndex;
            // The last item has no row below it; with a single item, that item is both first and
            // last, so it is rejected here.
            if (curIndex == lbType.Items.Count - 1)
            {
                Speaker.SpeakError("已经到达底端，不能再往下移动了");
                return;
            }
            List<string> strlSQL = new List<string>();

            string curID = dtType.Rows[curIndex]["Id"].ToString();
            string nextID = dtType.Rows[curIndex +1]["Id"].ToString();
            strlSQL.Add("delete from membertype where Id = " + curID);
            strlSQL.Add("delete from membertype where Id = " + nextID);

            string strLastStr = "insert into membertype VALUES('" + nextID + "','";
            string strCurStr = "insert into membertype VALUES('" + curID + "','";

            for (int i = 1; i < dtType.Columns.Count; i++)
            {
                strCurStr += Escape(dtType.Rows[curIndex +1][i].ToString()) + "','";
                strLastStr += Escape(dtType.Rows[curIndex][i].ToString()) + "','";
            }
            strCurStr = Utility.ReplaceLast(strCurStr, ",'", ")");
            strLastStr = Utility.ReplaceLast(strLastStr, ",'", ")");
            strlSQL.Add(strLastStr);
            strlSQL.Add(strCurStr);

            foreach (string strSQL in strlSQL)
            {
                int iRecordsAffected = mysql.executeSQL(strSQL);
                if (iRecordsAffected != 1)
                {
                    Speaker.SpeakError("数据库执行错误，请联系技术支持");
                    return;
                }
            }
            LoadMemberType();
            lbType.SelectedIndex = curIndex + 1;
            Speaker.PlayAction(true);
        }

        private void lbType_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down and Ctrl+Up reorder the list, and Handled marks the key as consumed so the
            // list box does not also process it.
            if (e.Control)
            {
                if (e.KeyCode == Keys.Down)
                {
                    下移ToolStripMenuItem_Click(null, null);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Up)
                {
                    上移ToolStripMenuItem_Click(null, null);
                    e.Handled = true;
                }
            }
        }

        private void cbAutoType_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is saved on every toggle, with no separate confirm step.
            LoadConfig.SetConfigBool(mysql, "AutoType", cbAutoType.Checked);
        }
    }
}
