/*
 * For each payment type in a comma-separated list, sums amounts from the consumption, recharge and
 * account tables and adds one line per type. Each line gives consumption, recharge, income,
 * expense and a total.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 按支付方式统计现金消费、充值和流水账
    /// </summary>
    public partial class ShowPayment : Form
    {
        public ShowPayment(string paymentTypes, DataTable dtRecord, DataTable dtRecharge, DataTable dtAccount)
        {
            InitializeComponent();
            foreach (string strType in paymentTypes.Split(','))
            {
                // Empty entries from doubled or trailing commas are skipped; a type listed twice
                // gives two identical lines.
                if (strType == "")
                {
                    continue;
                }
                double fRecord = getSum(dtRecord, "pay", strType, "price", null);
                double fRecharge = getSum(dtRecharge, "payment", strType, "recharge", null);
                double fIn = getSum(dtAccount, "payment", strType, "amount", false);
                double fOut = getSum(dtAccount, "payment", strType, "amount", true);
                // Total = consumption + recharge + income − expense; for example 100 + 50 + 20 −
                // 30 = 140.
                lbPayment.Items.Add(strType + "：消费" + fRecord + "元，充值" + fRecharge + "元，收入" + fIn + "元，支出" + fOut
                    + "元，合计" + (fRecord + fRecharge + fIn - fOut) + "元");
            }
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// bOut为null时不区分收支，流水账中只有"支出"算作支出
        /// </summary>
        private static double getSum(DataTable dt, string strPayCol, string strType, string strAmountCol, bool? bOut)
        {
            double f = 0;
            // A null table adds nothing.
            if (dt == null)
            {
                return f;
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[strPayCol].ToString() != strType)
                {
                    continue;
                }
                // true keeps only rows whose type is "支出", false keeps all other rows, and null
                // keeps every row.
                if (bOut != null && (dr["type"].ToString() == "支出") != bOut)
                {
                    continue;
                }
                f += Utility.String2Float(dr[strAmountCol].ToString());
            }
            // Each sum is rounded to two decimals before it is shown or added to the total.
            return Math.Round(f, 2);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
