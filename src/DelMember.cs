/*
 * Confirmation dialog for deleting one member; the caller passes the database helper, the member
 * ID and the name shown in the title. On OK each ticked box deletes that member's rows from the
 * matching tables, then success is spoken and OK returned, even when nothing was ticked.
 * DelFromList is static, so it can also be used without the dialog.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CYVADOR
{
    public partial class DelMember : Form
    {
        MySqlHelper mysql;
        string strmemID = "";
        string strName = "";

        public DelMember(MySqlHelper sql, string id, string name)
        {
            InitializeComponent();
            mysql = sql;
            strName = name;
            strmemID = id;
            this.Text = "亲，你真的要删除" + strName + "这位客人吗？请选择要删除的内容";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Deleting the member also removes its rows from the history table.
            if (cbDelMember.Checked)
            {
                DelFromList(mysql, "member", strmemID);
                DelFromList(mysql, "history", strmemID);
            }
            if (cbDelRecharge.Checked)
            {
                DelFromList(mysql, "recharge", strmemID);
            }
            if (cbDelRecord.Checked)
            {
                DelFromList(mysql, "record", strmemID);
            }
            Speaker.Speak("删除成功", false, true);
            Speaker.PlayAction(true);
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Deletes every row of the table whose memID equals ID. Local mode runs a parameterized
        /// delete on the helper's MDB connection and ignores a null adapter or an exception. Remote
        /// mode needs ID to parse as a long, e.g. "00123" becomes 123 while "abc" returns without
        /// deleting.
        /// </summary>
        public static void DelFromList(MySqlHelper sql, string table, string ID)
        {
            if (Settings.getSettingBool("LocalDB"))
            {
                string strSQL = "delete from " + table + " where memID = @ID";
                OleDbDataAdapter dMdb = MySqlHelper.CreateDeleteAdapter(strSQL, sql.getMDBConn());
                if (dMdb != null)
                {
                    try
                    {
                        dMdb.DeleteCommand.Parameters.AddWithValue("@ID", ID);
                        dMdb.DeleteCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }
            }
            else
            {
                long lID;
                if (!long.TryParse(ID, out lID))
                    return;
                string strSQL = "delete from " + table + " where memID = " + lID;
                sql.executeSQL(strSQL);
            }
        }

        private void DelMember_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
