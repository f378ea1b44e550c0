/*
 * Lists recharge bonus rules from the largess table, one list line per DataTable row, so list
 * index and row index match. Rules are added, edited or deleted through the SetRechargeRule dialog
 * or a confirmation box. Writes run through mysql with Escape applied to dialog values, and the
 * list reloads only when exactly one row is affected. A checkbox saves the LargressConvert setting
 * through LoadConfig as soon as it changes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class ListRechargeRule : Form
    {
        MySqlHelper mysql;
        /// <summary>
        /// Rule rows as last loaded. SelectedIndex is used directly as an index into them.
        /// </summary>
        DataTable dtRules;

        public ListRechargeRule(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            LoadRules();
            // InitializeComponent has already wired CheckedChanged, so loading a true value here
            // fires it and writes the setting back once.
            cbLargressConvert.Checked = LoadConfig.GetConfigBool(mysql,"LargressConvert", false);
            Utility.SetFormLowSight(this, false);
        }

        //转义SQL字符串中的特殊字符
        private static string Escape(string value)
        {
            // Null or empty input passes through. Backslashes are doubled only when LocalDB is
            // off, and single quotes are always doubled.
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

        //载入充值规则
        private void LoadRules()
        {

            dtRules = LoadConfig.LoadLargessRule(mysql);
            lbRule.Items.Clear();
            foreach (DataRow dr in dtRules.Rows)
            {
                string rf = "充值:" + dr["recharge"].ToString() + "元,赠送:" + dr["largess"].ToString() + "元";
                string validative = dr["validitydays"].ToString();
                // The validity part is added only for values other than "0" and empty. For
                // example, recharge 100, largess 20 and validitydays 30 give
                // 充值:100元,赠送:20元,有效期:30天 followed by the member type, while validitydays 0 leaves
                // the 有效期 part out.
                if (validative != "0" && validative != "")
                {
                    rf += ",有效期:" + dr["validitydays"].ToString() + "天";
                }
                rf += "," + dr["membertype"].ToString();
                lbRule.Items.Add(rf);
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it from any control.
        /// </summary>
        private void ListRechargeRule_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }



        private void btnAddRule_Click(object sender, EventArgs e)
        {
            SetRechargeRule sr = new SetRechargeRule(mysql);
            if (sr.ShowDialog() == DialogResult.OK)
            {
                string strSQL = "INSERT INTO `largess` (`recharge`, `largess`,`validitydays`,`membertype`) VALUES ('"
                     + Escape(sr.getRecharge()) + "', '" + Escape(sr.getLargess()) + "','" + Escape(sr.getValidity()) + "','"+Escape(sr.getMemberType())+"')";

                // Only exactly one inserted row counts as success.
                if (1 == mysql.executeSQL(strSQL))
                {
                    LoadRules();
                    Speaker.PlayAction(true);
                    Speaker.Speak("添加赠送规则成功，充值" + sr.getRecharge() + "元,赠送" + sr.getLargess() + "元", false, true);
                }
                else
                {
                    Speaker.PlayFailed();
                    Speaker.Speak("添加赠送规则失败，请检查输入和网络连接或联系技术支持", false, true);
                }
            }
        }

        private void btnDelRule_Click(object sender, EventArgs e)
        {
            int iIndex = lbRule.SelectedIndex;
            if (iIndex < 0)
            {
                Speaker.Speak("请先选择需要删除的赠送规则", false, true);
                return;
               
            }
            if (MessageBox.Show("你真的要删除此充值赠送规则吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // The Id comes from the loaded row, not from user input.
            string id = dtRules.Rows[iIndex]["Id"].ToString();
            int result = 0;
            // With LocalDB, the delete runs as a parameterized OleDb command on the connection
            // from getMDBConn. Otherwise the Id is concatenated into SQL for executeSQL. Both
            // paths yield an affected-row count that is checked below.
            if (Settings.getSettingBool("LocalDB"))
            {
                string strSQL = "delete from `largess` where `Id` = @id";
                System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter();
                da.DeleteCommand = new System.Data.OleDb.OleDbCommand(strSQL, mysql.getMDBConn());
                da.DeleteCommand.Parameters.AddWithValue("@id", id);
                result = da.DeleteCommand.ExecuteNonQuery();//执行操作
            }
            else
            {
                string strSQL = "DELETE FROM `largess` WHERE `Id` = " + id;
                result = mysql.executeSQL(strSQL);
            }
            if (1 == result)
            {
                LoadRules();
                Speaker.Speak("成功删除充值赠送规则", false, true);
            }
            else
            {
                Speaker.Speak("删除赠送规则失败，请检查输入和网络连接或联系技术支持", false, true);
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            int iIndex = lbRule.SelectedIndex;
            if (iIndex < 0)
            {
                Speaker.PlayFailed();
                Utility.ShowError("请先选择需要修改的赠送规则。");
                return;
            }
            SetRechargeRule sr = new SetRechargeRule(mysql,dtRules.Rows[iIndex]);
            if (sr.ShowDialog() == DialogResult.OK)
            {
                // The Id is taken from the row selected when the dialog opened, since iIndex is
                // not read again after ShowDialog.
                string id = dtRules.Rows[iIndex]["Id"].ToString();
                string strSQL = "update `largess` set `recharge` = '" + Escape(sr.getRecharge()) + "',`largess` = '" +
                    Escape(sr.getLargess()) + "',`validitydays` = '" + Escape(sr.getValidity()) + "',`membertype` = '" + Escape(sr.getMemberType())
                    + "' where `Id` = '" + id + "'";
                // Only executeSQL sits inside the try, so an exception from it takes the separate
                // spoken error path.
                try
                {
                    int res = mysql.executeSQL(strSQL);
                    if (res == 1)
                    {
                        Speaker.PlayAction(true);
                        Speaker.Speak("成功修改充值规则", false, true);
                        LoadRules();
                    }
                    else
                    {
                        Speaker.PlayFailed();
                        Speaker.Speak("修改充值规则失败，请检查数据库连接或联系技术支持", false, true);
                    }
                }
                catch (Exception)
                {
                    Speaker.PlayFailed();
                    Speaker.Speak("修改充值规则出错，请联系技术支持", false, true);
                }
            }
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handlers ignore sender and e, so null arguments reuse the button logic.
            btnModify_Click(null, null);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDelRule_Click(null, null);
        }

        private void cbLargressConvert_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is saved on every change as 是 or 否, under the same key the constructor
            // reads with GetConfigBool.
            string check = cbLargressConvert.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "LargressConvert", check);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
