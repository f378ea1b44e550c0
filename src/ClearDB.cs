/*
 * Dialog that deletes rows older than a chosen date from up to three tables (history, record and
 * recharge) after the user confirms. It then reports the summed count and closes with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 清理指定日期之前的历史记录
    /// </summary>
    public partial class ClearDB : Form
    {
        MySqlHelper mysql;

        public ClearDB(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            // Defaults the cutoff to one year before today.
            dtpTime.Value = DateTime.Today.AddYears(-1);
            Utility.SetFormLowSight(this, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no table ticked, nothing is deleted and the dialog stays open.
            if (!cbHistory.Checked && !cbRecord.Checked && !cbRecharge.Checked)
            {
                Speaker.SpeakError("请选择需要清理的记录");
                return;
            }
            // Only the date part is sent, so the picker's time of day never affects the cutoff.
            string strTime = dtpTime.Value.ToString("yyyy-MM-dd");
            if (MessageBox.Show("您确定要删除" + strTime + "之前的记录吗？删除后无法恢复。", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // Sums what executeSQL returns for each ticked table into the total reported below.
            int nCount = 0;
            if (cbHistory.Checked)
            {
                nCount += mysql.executeSQL("delete from `history` where `time` < @time", new MySqlParameter("@time", strTime));
            }
            if (cbRecord.Checked)
            {
                nCount += mysql.executeSQL("delete from `record` where `time` < @time", new MySqlParameter("@time", strTime));
            }
            if (cbRecharge.Checked)
            {
                nCount += mysql.executeSQL("delete from `recharge` where `time` < @time", new MySqlParameter("@time", strTime));
            }
            Utility.ShowInfo("清理完成，共删除" + nCount + "条记录。");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ClearDB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels through the same path as the Cancel button, which sets
                // DialogResult.Cancel.
                btnCancel_Click(null, null);
            }
        }
    }
}
