/*
 * Summarizes business figures for one date range, shown in read-only text boxes, from data tables
 * the caller has already loaded. The constructor stores the tables, range and location and then
 * calls InitManage. InitManage computes service income split by payment type, recharge totals and
 * discount rate, ledger income and outgo, and the derived cash totals. It also queries the member
 * table for the member count and unspent balance when the login grants one of two permissions. The
 * buttons reuse the stored tables: one lists new members, the other opens a breakdown by payment
 * type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class TotalManagement : Form
    {
        private System.Data.DataTable dtRecord;
        private System.Data.DataTable dtRecharge;
        private System.Data.DataTable dtAccount;
        private System.Data.DataTable dtProject;
        private System.Data.DataTable dtNewMember;

        private MySqlHelper mysql;
        Login lg;
        string strFrom = "";
        string strTo = "";
        string strLocation = "";
        string strTel = "";

        public TotalManagement(Login login,MySqlHelper sql,string from,string to ,string location,
            System.Data.DataTable dtR,System.Data.DataTable dtP,string strOperator,string tel,
            System.Data.DataTable dtRe, System.Data.DataTable dtAcc, System.Data.DataTable dtMem)
        {
            InitializeComponent();
            mysql = sql;
            dtRecord = dtR;
            dtRecharge = dtRe;
            dtAccount = dtAcc;
            dtProject = dtP;
            dtNewMember = dtMem;
            strTel = tel;
            strFrom = from;
            strTo = to;
            strLocation = location;
            lg = login;
            // InitManage reads every field assigned above, so it must run after them.
            InitManage();
            // The payment breakdown button appears only when the "Payment" config flag is true; it
            // defaults to false.
            btnPayment.Visible = LoadConfig.GetConfigBool(null, "Payment", false);
            Utility.SetFormLowSight(this, false);
        }

        private void InitManage()
        {
            // The range strings are shown as given; they only label the title and filter no rows
            // here.
            this.Text = "经营状况统计，从" + strFrom + "到" + strTo;

            //刷卡收入
            Dictionary<string, double> dic = new Dictionary<string, double>();
            Dictionary<string, int> dicTimes = new Dictionary<string, int>();
            double cash = 0;
            double totalIn = 0;
            double NetSwing = 0;
            double totalCut = 0;
            double totalClock = 0;
            // Each service record adds its cut and clock to the totals. A payment of "刷卡" adds the
            // price to card income and the netprice to the card net value. Any other payment value
            // adds the price to cash.
            foreach (System.Data.DataRow dr in dtRecord.Rows)
            {
                string project = dr["project"].ToString();
                double price = 0;
                price = Utility.String2Float( dr["price"].ToString());

                double netprice = Utility.String2Float( dr["netprice"].ToString());
                
                totalCut += Utility.String2Float( dr["cut"].ToString());
                totalClock += Utility.String2Float( dr["clock"].ToString());
                // The first record of a project adds its entry with count 1; later ones add to it.
                if (!dic.ContainsKey(project))
                {
                    dic.Add(project, price);
                    dicTimes.Add(project, 1);
                }
                else
                {
                    dic[project] += price;
                    dicTimes[project] += 1;
                }
                if (dr["pay"].ToString() != "刷卡")
                {
                    cash += price;
                }
                else
                {
                    totalIn += price;
                    NetSwing += netprice;
                }
            }
            double testIn = 0;
            foreach (KeyValuePair<string, double> pair in dic)
            {
                testIn += pair.Value;
            }
            // The "#.##" format prints a zero total as an empty box and keeps at most two
            // decimals.
            tbTotalIncoming.Text = (totalIn + cash).ToString("#.##");
            tbNetPrice.Text = NetSwing.ToString("#.##");
            tbSwingcard.Text = totalIn.ToString("#.##");
            tbTotalClock.Text = totalClock.ToString("#.##");
            tbTotalCut.Text = totalCut.ToString("#.##");
            tbCash.Text = cash.ToString("#.##");

            //充值统计
            double amount = 0;
            double largress = 0;
            int times = 0;
            // Every recharge row counts once toward the times total. A largess or recharge value
            // that float.Parse rejects throws out of InitManage, since this loop has no catch.
            foreach (System.Data.DataRow dr in dtRecharge.Rows)
            {
                times++;
                largress += float.Parse(dr["largess"].ToString());
                amount += float.Parse(dr["recharge"].ToString());
            }
            tbRechargeTimes.Text = times.ToString();
            tbRechargeAmount.Text = amount.ToString();
            double rate = 100d;
            try
            {
                // The rate is recharge as a percent of recharge plus gift: 800 recharged and 200
                // given gives 800/1000*100 = 80, shown as "80.0".
                rate = amount / (amount + largress) * 100d;
            }
            catch (Exception) 
            {
                rate = 0;
            }
            tbRate.Text = rate.ToString("f1");
            tbLargress.Text = largress.ToString();
            tbNewMember.Text = dtNewMember.Rows.Count.ToString();

            //流水账
            float In = 0;
            float Out = 0;
            // A null ledger table leaves both income and outgo at 0.
            if(dtAccount != null)
            {
                foreach (System.Data.DataRow dr in dtAccount.Rows)
                {
                    try
                    {
                        float f = float.Parse(dr["amount"].ToString());
                        // Only rows typed "支出" count as outgo; every other type counts as income.
                        if (dr["type"].ToString() == "支出")
                        {
                            Out += f;
                        }
                        else
                        {
                            In += f;
                        }
                    }
                    catch
                    {
                        // An unparsable ledger row is announced and skipped, and the remaining
                        // rows are still summed.
                        Speaker.Speak("流水账统计出错", false, true);
                    }
                }
            }
            tbIn.Text = In.ToString();
            tbOut.Text = Out.ToString();
            
            //总计
            double totalCashIn = amount + In + cash;
            tbCashIn.Text = totalCashIn.ToString();
            double totalCashLeft = totalCashIn - Out;
            double GrossProfit = totalCashLeft - totalCut;
            // A minus sign is replaced so that -50 displays as "负50".
            tbCashLeft.Text = totalCashLeft.ToString().Replace("-", "负");
            tbGrossProfit.Text = GrossProfit.ToString().Replace("-", "负");

            //获取未消费余额        
            if (lg.Enable("查询本店经营情况") || lg.Enable("查询整体经营情况"))
            {
                string sql = "";
                // "所有分店" selects every member. Any other location filters by that name, with
                // backslashes and single quotes doubled before it goes inside the quoted SQL
                // literal.
                if (strLocation == "所有分店")
                {
                    sql = "select * from member";
                }
                else
                {
                    string location = (strLocation ?? "").Replace("\\", "\\\\").Replace("'", "''");
                    sql = "select * from member where location = '" + location + "'";
                }
                System.Data.DataTable dt = mysql.getData(sql);
                float f = 0f;
                int size = 0;

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    try
                    {
                        size++;                        
                        f += float.Parse(dr["balance"].ToString());
                    }
                    catch
                    {
                        Speaker.Speak("统计余额出错，请联系技术支持", false, true);
                    }
                }
                // The count uses every returned row, including rows whose balance failed to parse
                // and so added nothing to the sum.
                tbTotalMember.Text = dt.Rows.Count.ToString();
                tbTotalBalance.Text = f.ToString();
            }
            else
            {
                // Without either permission, the member count and balance fields and their labels
                // are hidden instead of left empty.
                laTotalBalance.Visible = laTotalMember.Visible = false;
                tbTotalBalance.Visible = tbTotalMember.Visible = false;
            }
        }



        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it even when a text box has focus.
        /// </summary>
        private void TotalManagement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
        }

        private void btnNewMember_Click(object sender, EventArgs e)
        {
            List<string> str = new List<string>();
            foreach (System.Data.DataRow dr in dtNewMember.Rows)
            {
                // Each list entry has the form "name,余额:balance", taken from the table passed in,
                // not read again from the database.
                str.Add(dr["name"].ToString() + ",余额:" + dr["balance"].ToString());
            }
            ListForm lf = new ListForm(str, "新会员列表");
            lf.ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TotalManagement_Load(object sender, EventArgs e)
        {

        }

        private void btnPayment_Click(object sender, EventArgs e)
        {
            // The payment type list is read from config when the button is clicked, and the dialog
            // gets the same record, recharge and ledger tables used for the totals.
            ShowPayment sp = new ShowPayment(LoadConfig.GetConfig(mysql, "PaymentType", false), dtRecord, dtRecharge, dtAccount);
            sp.ShowDialog();
        }
    }
}
