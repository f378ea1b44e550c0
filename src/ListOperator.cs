/*
 * Manages the technician list. Operator rows are loaded into a DataTable, and each row is shown as
 * one text line in the list box, so list index and row index stay aligned. Adding, editing and
 * deleting go through the SetOperator dialog or a confirmation box. Each builds SQL from values
 * passed through Escape, runs it with executeSQL, reloads on success and reports the outcome
 * through Speaker. Reordering trades the Ids of two neighbouring rows by deleting both and
 * reinserting them. Context menu items and Ctrl+Up/Down reuse the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class ListOperator : Form
    {
        MySqlHelper mysql;
        /// <summary>
        /// Rows as last loaded. Their order is the list box order, and every handler that turns
        /// SelectedIndex into a row depends on that.
        /// </summary>
        DataTable dtOperator;
        /// <summary>
        /// Its isAdmin result is passed to LoadConfig.LoadOperator on each reload.
        /// </summary>
        Login lg;

        public ListOperator(MySqlHelper sql,Login login)
        {
            // InitializeComponent must run first because LoadOperator fills lbOperator, which it
            // creates.
            InitializeComponent();
            mysql = sql;
            lg = login;
            LoadOperator();
            Utility.SetFormLowSight(this, false);
        }

        //转义SQL字符串中的特殊字符
        private static string Escape(string value)
        {
            // Null or empty input comes back unchanged. Otherwise, when the LocalDB setting is
            // off, each backslash is doubled. In every case each single quote is doubled, so it's
            // becomes it''s, and a\b becomes a\\b without LocalDB.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            if (!Settings.getSettingBool("LocalDB"))
            {
                value = value.Replace("\\", "\\\\");
            }
            return value.Replace("'", "''");
        }

        private void LoadOperator()
        {
            bool admin = lg.isAdmin();
            dtOperator = LoadConfig.LoadOperator(mysql,admin);
            // Rebuilds the list from scratch. Each entry joins name, tel, location and cutrate
            // with commas, so a row A, 123, B, 0.4 shows as A,123,B,0.4.
            lbOperator.Items.Clear();
            // Items are added in row order, which keeps item i matching dtOperator.Rows[i].
            foreach (DataRow dr in dtOperator.Rows)
            {
                string op = dr["name"].ToString() + "," + dr["tel"].ToString()
                    + "," + dr["location"].ToString() + "," + dr["cutrate"].ToString();
                lbOperator.Items.Add(op);
            }
        }

        /// <summary>
        /// The form has KeyPreview set, so Escape closes it even while the list box has focus.
        /// </summary>
        private void ListOperator_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnAddOperator_Click(object sender, EventArgs e)
        {
            // The limit is checked before the dialog opens, against the row count of the last
            // load.
            if (CheckLimit() == false)
            {
                Utility.ShowError("技师数量已经超过限制，无法添加更多新的技师。请联系技术支持升级规模,获得更多技师名额.");
                return;
            }
            SetOperator so = new SetOperator(mysql,dtOperator);
            DialogResult dr = so.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string strSQL = "INSERT INTO `operator` (`name`,`openid`,`tel`,`cutrate`,`location`,`weixinnotice`,`laddercut`,`price`) " +
                    "VALUES ('" + Escape(so.getName()) + "','" + Escape(so.getOpenID()) + "','" + Escape(so.getTel()) + "','" + Escape(so.getCutRate()) + "','" +
                       Escape(so.getLocation()) + "','" + Escape(so.getWeixinNotice()) + "','"+Escape(so.getLadderCut())+"','"+Escape(so.getPrice())+"')";

                // Success means exactly one affected row. Any other count takes the failure branch
                // and leaves the list unreloaded.
                if (1 == mysql.executeSQL(strSQL))
                {
                    //添加到内存中的用户列表
                    if (so.getOpenID() != "")
                    {
                        // Only a non-empty OpenID is registered with Form1.
                        Form1.AddOpenID(so.getOpenID(), "", so.getName(), "");
                    }
                    Speaker.Speak("成功添加技师" + so.getName() + "电话" + so.getTel(), false, true);
                    Speaker.PlayAddOperator();
                    LoadOperator();
                }
                else
                {
                    Speaker.Speak("无法添加技师" + so.getName() + ",请检查数据库连接或请求技术支持", false, true);
                }
            }
        }

        private bool CheckLimit()
        {
            int limit = LoadConfig.GetConfigInt(mysql, "OperatorLimit", false);
            // Adding is allowed only while the configured limit is strictly greater than the
            // loaded count. With OperatorLimit 10, nine rows pass and ten rows fail.
            if (limit > dtOperator.Rows.Count)
            {
                return true;
            }
            return false;
        }

        private void btnModify_Click(object sender, EventArgs e)
        {

            // The selected item's text doubles as the selection check and is handed to the dialog
            // together with SelectedIndex.
            string op = lbOperator.Text;
            if (op.Length == 0)
            {
                Speaker.SpeakError("请先选中需要修改的技师");
                return;
            }
            SetOperator so = new SetOperator(mysql, dtOperator,op, lbOperator.SelectedIndex);
            so.Text = "修改技师";
            // The old OpenID and name are read before ShowDialog so they can be compared with the
            // edited values afterwards.
            string strOldOpenID = so.getOpenID();
            string strOldName = so.getName();
            if (so.ShowDialog() == DialogResult.OK)
            {
                // The WHERE clause matches on the pre-edit name from getLastName using LIKE, not
                // on Id.
                string strSQL = "update `operator` set `name` = '" + Escape(so.getName()) + "',`tel` = '" + Escape(so.getTel()) +
                    "',`openid` = '"+Escape(so.getOpenID())+"',`laddercut` = '"+Escape(so.getLadderCut())+"',`price` = '"+Escape(so.getPrice())+"',`weixinnotice` = '"+Escape(so.getWeixinNotice())+
                    "',`cutrate` = '" + Escape(so.getCutRate()) +  "',`location` = '" + Escape(so.getLocation()) + 
                    "' where (`name`) LIKE ('"+Escape(so.getLastName())+"')";//不能用ID进行匹配

                if (1 == mysql.executeSQL(strSQL))
                {
                    // A rename is carried into the record table. When the old and new OpenID are
                    // both non-empty, the OpenID is also registered again under the new name.
                    if (strOldName != so.getName())
                    {
                        UpdateRecord(strOldName, so.getName());
                        //更新OpenID
                        if (strOldOpenID != "" && so.getOpenID() !="")
                        {
                            Form1.AddOpenID(so.getOpenID(), "", so.getName(), "");
                        }
                    }
                    // A changed, non-empty OpenID is registered too, so a rename plus an OpenID
                    // change can reach AddOpenID twice in one edit.
                    if (strOldOpenID != so.getOpenID() && so.getOpenID() != "")
                    {
                        Form1.AddOpenID(so.getOpenID(), "", so.getName(), "");
                    }
                    Speaker.Speak("成功修改技师" + so.getName(), false, true);
                    Speaker.PlayAddOperator();
                    LoadOperator();
                }
                else
                {
                    Speaker.Speak("无法修改技师" + so.getName() + ",请检查数据库连接或请求技术支持", false, true);
                }
            }

        }

        //当技师改名时，需要更新提成记录表
        void UpdateRecord(string strOldName,string strNewName)
        {
            // Rewrites every record row holding the old name. The affected-row count is ignored,
            // so zero matches goes unreported.
            string strSQL = "update `record` set `operator` = '" + Escape(strNewName) + "' where `operator` = '" + Escape(strOldName) + "'";
            mysql.executeSQL(strSQL);
        }

        private void btnDelOperator_Click(object sender, EventArgs e)
        {
            // SelectedIndex is used directly as a row index into dtOperator, relying on the
            // alignment LoadOperator keeps. A value of -1 means nothing is selected.
            int index = lbOperator.SelectedIndex;
            if (index < 0)
            {
                Utility.ShowError("请先选中需要删除的技师");
                return;
            }
            DataRow dr = dtOperator.Rows[index];
            string name = dr["name"].ToString();
            

            DialogResult result = MessageBox.Show("您确定要删除技师" + name + "吗?", "提示", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                return;
            }

            string strSQL = "DELETE FROM `operator` WHERE (`name`) LIKE ('" + Escape(name) + "')";
            // Unlike add and modify, any non-zero count is treated as success, since LIKE on the
            // name can match more than one row.
            if (0 != mysql.executeSQL(strSQL))
            {
                Speaker.Speak("成功删除技师" + name, false, true);
                Speaker.PlayAddOperator();
                LoadOperator();
                //把业绩源设为"－已删除"
                strSQL = "update record set operator = '" + Escape(name) + "-已删除' where operator = '" + Escape(name) + "'"; //没有删除消费业绩,只把提成记录保存
                // This runs after the reload and its result is not checked. Record rows of the
                // deleted technician are given the name plus a fixed suffix.
                mysql.executeSQL(strSQL);
            }
            else
            {
                Utility.ShowError("无法删除技师" + name + ",请检查网络或联系技术支持");
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The handlers ignore sender and e, so passing null reuses the button logic unchanged.
            btnModify_Click(null, null);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDelOperator_Click(null, null);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void 上移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empty Text means no item is selected.
            if (lbOperator.Text == "")
            {
                Speaker.SpeakError("请先选中需要上移的技师");
                return;
            }
            int index = lbOperator.SelectedIndex;
            // The top row has nothing above it to swap with.
            if (index == 0)
            {
                Speaker.SpeakError("已经到达顶端，不能再往上移动了");
                return;
            }
            // List<string> resolves to System.Collections.Generic.List, because the namespace's
            // own List takes two type parameters.
            List<string> sqllist = new List<string>();
            //交换Id
            string id_1 = dtOperator.Rows[index - 1]["Id"].ToString();
            string id_2 = dtOperator.Rows[index]["Id"].ToString();
            // Both rows are deleted and reinserted with exchanged Ids. The upper row's values go
            // back under id_2 and the selected row's values under id_1, so the two sets of values
            // trade Ids.
            sqllist.Add("delete from operator where Id = " + id_1);
            sqllist.Add("delete from operator where Id = " + id_2);
            string sql_1 = "insert into operator VALUES('" + id_2 + "','";
            string sql_2 = "insert into operator VALUES('" + id_1 + "','";
            // Column 0 is skipped because it holds the Id. The INSERT names no columns, so it
            // relies on dtOperator's columns following the table's column order.
            for (int i = 1; i < dtOperator.Columns.Count; i++)
            {
                sql_2 += Escape(dtOperator.Rows[index][i].ToString()) + "','";
                sql_1 += Escape(dtOperator.Rows[index - 1][i].ToString()) + "','";
            }
            // Every value is followed by ',' so each string ends with a trailing separator.
            // ReplaceLast is called with ",'" and ")" to close the VALUES list.
            sql_2 = Utility.ReplaceLast(sql_2, ",'", ")");
            sql_1 = Utility.ReplaceLast(sql_1, ",'", ")");

            sqllist.Add(sql_1);
            sqllist.Add(sql_2);
            // Statements run one by one, and each must affect exactly one row. The first that does
            // not stops the loop, skipping the remaining statements and the reload.
            foreach (string sql in sqllist)
            {
                int result = mysql.executeSQL(sql);
                if (result != 1)
                {
                    Speaker.SpeakError("数据库执行错误，请联系技术支持");
                    return;
                }
            }
            LoadOperator();
            // After the reload, the moved item is selected again at its new position.
            lbOperator.SelectedIndex = index - 1;
            Speaker.PlayAction(true);
        }

        private void 下移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbOperator.Text == "")
            {
                Speaker.SpeakError("请先选中需要下移的技师");
                return;
            }
            int index = lbOperator.SelectedIndex;
            // The last row has nothing below it.
            if (index == (lbOperator.Items.Count - 1))
            {
                Speaker.SpeakError("已经到达底端，不能再往下移动了");
                return;
            }
            List<string> sqllist = new List<string>();
            //交换Id
            string id_1 = dtOperator.Rows[index]["Id"].ToString();
            string id_2 = dtOperator.Rows[index + 1]["Id"].ToString();
            sqllist.Add("delete from operator where Id = " + id_1);
            sqllist.Add("delete from operator where Id = " + id_2);
            // This mirrors the move-up case: the selected row's values take id_2 of the row below,
            // and that row's values take id_1.
            string sql_1 = "insert into operator VALUES('" + id_2 + "','";
            string sql_2 = "insert into operator VALUES('" + id_1 + "','";
            for (int i = 1; i < dtOperator.Columns.Count; i++)
            {
                sql_2 += Escape(dtOperator.Rows[index + 1][i].ToString()) + "','";
                sql_1 += Escape(dtOperator.Rows[index][i].ToString()) + "','";
            }
            sql_2 = Utility.ReplaceLast(sql_2, ",'", ")");
            sql_1 = Utility.ReplaceLast(sql_1, ",'", ")");

            sqllist.Add(sql_1);
            sqllist.Add(sql_2);
            foreach (string sql in sqllist)
            {
                int result = mysql.executeSQL(sql);
                if (result != 1)
                {
                    Speaker.SpeakError("数据库执行错误，请联系技术支持");
                    return;
                }
            }
            LoadOperator();
            lbOperator.SelectedIndex = index + 1;
            Speaker.PlayAction(true);
        }

        private void lbOperator_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down and Ctrl+Up move the selected operator, and the key is marked handled so
            // it is not processed further.
            if (e.Control)
            {
                if (e.KeyCode == Keys.Down)
                {
                    下移ToolStripMenuItem_Click(null, null);
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.Up)
                {
                    上移ToolStripMenuItem_Click(null, null);
                    e.Handled = true;
                }
            }
        }

        private void cbOperatorNotice_CheckedChanged(object sender, EventArgs e)
        {

        }



    }
}
