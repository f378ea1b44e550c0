/*
 * Records the shop's income and expense entries for the configured location, and lists the entries
 * for a time range with totals. The constructor stores the shared MySqlHelper and sets the default
 * type. It fills payment options from config when that feature is on, presets today's range, and
 * runs one query. btnAdd_Click checks the input, inserts one row, then calls btnFind_Click again
 * so the list and totals include the new row. btnFind_Click parses both time bounds, loads this
 * location's rows between them newest first, and sums the amounts by type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 收支记录（流水账）：添加本店的收入或支出，按时间段查询并统计
    /// </summary>
    public partial class Account : Form
    {
        /// <summary>
        /// Supplied by the caller and used for every insert and query on this form.
        /// </summary>
        MySqlHelper mysql;

        public Account(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            cbType.SelectedIndex = 0;
            // The "Payment" config flag drives both the label and the combo; when it is off the
            // combo has no items, so its Text is empty and inserts store an empty payment.
            laPayment.Visible = cbPayment.Visible = LoadConfig.GetConfigBool(mysql, "Payment", false);
            if (cbPayment.Visible)
            {
                // Each comma-separated piece becomes an item, empty pieces included. Split always
                // returns at least one element, so SelectedIndex 0 has an item to select.
                foreach (string s in LoadConfig.GetConfig(mysql, "PaymentType", false).Split(','))
                {
                    cbPayment.Items.Add(s);
                }
                cbPayment.SelectedIndex = 0;
            }
            // The default range spans the whole current day, from 00:00:00 to 23:59:59.
            tbFrom.Text = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            tbTo.Text = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            btnFind_Click(null, null);
            Utility.SetFormLowSight(this, false);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // isFloat is checked first so float.Parse only runs on text it accepted; zero and
            // negative amounts are rejected.
            if (!Utility.isFloat(tbAmount.Text) || float.Parse(tbAmount.Text) <= 0)
            {
                Utility.ShowError("请输入正确的金额。");
                return;
            }
            if (tbComment.Text == "")
            {
                Utility.ShowError("请输入收支说明。");
                return;
            }
            // Location comes from local settings, the same value btnFind_Click filters on, so a
            // new row shows up in the refreshed list.
            string sql = "INSERT INTO `account` (`type`, `amount`, `payment`, `time`, `comment`, `location`) VALUES (@type, @amount, @payment, @time, @comment, @location)";
            int ret = mysql.executeSQL(sql,
                new MySqlParameter("@type", cbType.Text),
                new MySqlParameter("@amount", float.Parse(tbAmount.Text)),
                new MySqlParameter("@payment", cbPayment.Text),
                new MySqlParameter("@time", Utility.getTimeString()),
                new MySqlParameter("@comment", tbComment.Text),
                new MySqlParameter("@location", Settings.getSettingString("Location")));
            // Anything other than exactly one affected row counts as failure, and the inputs are
            // kept so the user can retry.
            if (ret != 1)
            {
                Speaker.SpeakError("添加收支记录失败，请检查网络或联系技术支持");
                return;
            }
            Log.log("添加收支记录:" + cbType.Text + tbAmount.Text + "元," + tbComment.Text);
            Speaker.PlayAction(true);
            // Type and payment are left as chosen for the next entry; only amount and comment are
            // cleared.
            tbAmount.Text = tbComment.Text = "";
            btnFind_Click(null, null);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            DateTime dtFrom;
            DateTime dtTo;
            // With ||, a bad start bound means the end bound is never parsed; both must parse
            // before anything is cleared or queried.
            if (!DateTime.TryParse(tbFrom.Text, out dtFrom) || !DateTime.TryParse(tbTo.Text, out dtTo))
            {
                Utility.ShowError("请按照正确的格式输入时间，例如：2018-06-18 08:00:00");
                return;
            }
            // The list is cleared before the query, so on failure it stays empty while laTotal
            // keeps its previous text.
            lbAccount.Items.Clear();
            // BETWEEN includes both ends, so a row stamped exactly 23:59:59 is still counted.
            string sql = "select * from account where location = @location and time between @from and @to order by time desc";
            DataTable dt = mysql.getData(sql, new MySqlParameter("@location", Settings.getSettingString("Location")),
                new MySqlParameter("@from", dtFrom), new MySqlParameter("@to", dtTo));
            if (dt == null)
            {
                Speaker.SpeakError("查询收支记录失败，请检查网络或联系技术支持");
                return;
            }
            float fIn = 0;
            float fOut = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // 只有支出算作支出，与经营情况统计一致
                if (dr["type"].ToString() == "支出")
                {
                    fOut = Utility.AddFloatStr(fOut.ToString(), dr["amount"].ToString());
                }
                else
                {
                    fIn = Utility.AddFloatStr(fIn.ToString(), dr["amount"].ToString());
                }
                // Each line joins time, type with amount and unit, payment, and comment,
                // comma-separated.
                lbAccount.Items.Add(Utility.toChsDateTime(dr["time"].ToString()) + "," + dr["type"] + dr["amount"] + "元,"
                    + dr["payment"] + "," + dr["comment"]);
            }
            laTotal.Text = "收入合计：" + fIn + "元，支出合计：" + fOut + "元";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
