/*
 * Closes a cashier shift. The form finds the latest changeshift row for the configured location,
 * then loads recharge, account and record rows from that row's end time up to now. It totals the
 * cash income and lets the user enter the takings drawn out, which gives the cash left at the
 * front desk. Pressing the shift button inserts one changeshift row holding these figures and the
 * same time window. The second constructor instead shows a stored row with every box read-only and
 * the action buttons hidden. The window strFrom/strTo and the previous shift's left amount are
 * shared state set in LoadData and reused by the insert and the management view.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace CYVADOR
{
    public partial class ChangeShift : Form
    {
        /// <summary>
        /// Database helper from the caller; it is not set when the form is built from a stored row.
        /// </summary>
        MySqlHelper mysql;
        DataTable dtRecord;
        DataTable dtRecharge;
        DataTable dtAccount;
        /// <summary>
        /// Latest changeshift row for this location, or null when none exists; btnPreShift opens
        /// it.
        /// </summary>
        DataRow drLashShift = null;
        /// <summary>
        /// Cash left by the previous shift, kept as text; LoadData sets it to "0" when there is no
        /// earlier shift.
        /// </summary>
        string strLastShiftLeft = "";
        /// <summary>
        /// Sum of cash record, recharge and account income, set by AddUp and reused by
        /// CalcCashLeft.
        /// </summary>
        float fTotalIn = 0;
        /// <summary>
        /// Start of the shift window; LoadData replaces it with the previous shift's timeto when
        /// one exists.
        /// </summary>
        string strFrom = "2016-1-1 00:00:00";
        string strTo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        Login lg;
        public ChangeShift(Login login,MySqlHelper sql)
        {
            InitializeComponent();
            lg = login;
            mysql = sql;
            // mysql must be assigned before Init, because LoadData queries through it.
            Init();
            Utility.SetFormLowSight(this);
        }

        //查看最后一次交办记录
        public ChangeShift(DataRow drLast)
        {
            InitializeComponent();
            FillForm(drLast);
            Utility.SetFormLowSight(this);
        }
        /// <summary>
        /// Total income is rebuilt as cashrecord + rechargein + accountin (e.g. 100, 50 and 20 give
        /// 170), and total out as drawout + accountout, while left is shown as stored rather than
        /// recomputed.
        /// </summary>
        private void FillForm(DataRow drLast)
        {
            InitControls(true);
            tbCashRecordIn.Text = drLast["cashrecord"].ToString();
            tbRecharegeIn.Text = drLast["rechargein"].ToString();
            tbAccountIn.Text = drLast["accountin"].ToString();
            float fTotal = Utility.AddFloatStr(tbCashRecordIn.Text, tbRecharegeIn.Text);
            fTotal = Utility.AddFloatStr(fTotal.ToString(), tbAccountIn.Text);
            tbTotalIn.Text = fTotal.ToString();
            tbLastShiftLeft.Text = drLast["lastshift"].ToString();
            btnPreShift.Visible = false;
            btnManagement.Visible = false;
            tbDrawOut.Text = drLast["drawout"].ToString();
            tbAccountOut.Text = drLast["accountout"].ToString();
            tbTotalOut.Text = Utility.AddFloatStr(tbDrawOut.Text, tbAccountOut.Text).ToString();
            tbCashLeft.Text = drLast["left"].ToString();
            DateTime t1 = DateTime.Parse(drLast["timefrom"].ToString());
            DateTime t2 = DateTime.Parse(drLast["timeto"].ToString());
            string strf = t1.ToString("M月d日HH点m分");
            string strTo = t2.ToString("M月d日HH点m分");
            this.Text = "查看上一班：从" + strf + "到" + strTo;
            btnChangeShift.Visible = false;
        }
        /// <summary>
        /// LoadData must run first to set the window and tables that AddUp totals.
        /// CalcCashLeft("0") then adds the previous shift's left amount, which AddUp's value leaves
        /// out: with last left 200, income 170 and account out 30, AddUp shows 140 and CalcCashLeft
        /// replaces it with 340.
        /// </summary>
        private void Init()
        {
            InitControls();   
            LoadData();
            AddUp();
            CalcCashLeft("0");
            DateTime t1 = DateTime.Parse(strFrom);
            string strf = t1.ToString("MM月dd日HH时mm分");
            DateTime t2 = DateTime.Parse(strTo);
            string strt = t2.ToString("MM月dd日HH时mm分");
            this.Text = "交班：从" + strf + "到" + strt;
        }

        /// <summary>
        /// Every box is read-only except tbDrawOut, which stays editable unless bAll is true.
        /// </summary>
        private void InitControls(bool bAll = false)
        {
            tbTotalIn.ReadOnly = tbRecharegeIn.ReadOnly = tbCashRecordIn.ReadOnly
                 = tbAccountIn.ReadOnly= tbLastShiftLeft.ReadOnly = tbTotalOut.ReadOnly
                = tbAccountOut.ReadOnly = tbCashLeft.ReadOnly = true;
            tbDrawOut.ReadOnly = bAll;
        }

        private void AddUp()
        {
            float recordin = getRecordIn();
            float rechargein = getRechargeIn();
            float accountin = 0;
            float accountout = 0;
            getAccount(out accountin, out accountout);
            fTotalIn = rechargein + recordin + accountin;
            tbTotalIn.Text = fTotalIn.ToString();
            tbRecharegeIn.Text = rechargein.ToString();
            tbCashRecordIn.Text = recordin.ToString();
            tbAccountIn.Text = accountin.ToString();
            tbLastShiftLeft.Text = strLastShiftLeft;
            tbTotalOut.Text = tbAccountOut.Text = accountout.ToString();
            tbCashLeft.Text = (fTotalIn - accountout).ToString();
        }

        /// <summary>
        /// Rows whose type is "收入" add to fIn, and every other type adds to fOut; each step turns
        /// the running total back into text for AddFloatStr.
        /// </summary>
        private void getAccount(out float fIn,out float fOut)
        {           
            fIn = fOut = 0;
            if (dtAccount == null)
               return ;
            foreach (DataRow item in dtAccount.Rows)
            {
                if(item["type"].ToString()=="收入")
                {
                    fIn = Utility.AddFloatStr(fIn.ToString(), item["amount"].ToString());
                }
                else
                {
                    fOut = Utility.AddFloatStr(fOut.ToString(), item["amount"].ToString());
                }
            }
        }

        private float getRechargeIn()
        {
            float fret = 0;
            if (dtRecharge == null)
                return fret;
            foreach (DataRow dr in dtRecharge.Rows)
            {
                fret = Utility.AddFloatStr(fret.ToString(), dr["recharge"].ToString());
            }
            return fret;
        }

        /// <summary>
        /// Only rows whose pay column is "现金" count, so other payment kinds stay out of cash
        /// income.
        /// </summary>
        private float getRecordIn()
        {
            float fret = 0;
            if (dtRecord == null)
                return fret;
            foreach (DataRow dr in dtRecord.Rows)
            {
                if ("现金" == dr["pay"].ToString())
                {
                    fret = Utility.AddFloatStr(fret.ToString(), dr["price"].ToString());
                }
             }
            return fret;
        }

        /// <summary>
        /// With LocalDB the location's whole table is fetched and the first row of the descending
        /// timeto order is taken. Otherwise LIMIT 1 asks the server for that row only. Either way
        /// null means no earlier shift.
        /// </summary>
        private DataRow getLastChangeShift()
        {
            if(Settings.getSettingBool("LocalDB"))
            {
                string strcmd = "select * from changeshift where location = '" +
                    Settings.getSettingString("Location") + "' order by timeto desc";
                DataTable dt = mysql.getData(strcmd);
                if (dt.Rows.Count >= 1)
                    return dt.Rows[0];
            }
            else
            {
                string strcmd = "select * from changeshift where location = '" +
             Settings.getSettingString("Location") + "' order by timeto desc LIMIT 1";
                DataTable dt = mysql.getData(strcmd);
                if (dt.Rows.Count == 1)
                    return dt.Rows[0];
            }
            return null;
        }

        private void LoadData()
        {
            drLashShift = getLastChangeShift();
            strFrom = "2016-1-1 00:00:00";
            strLastShiftLeft = "0";
            if (drLashShift != null)
            {
                // The new shift starts exactly where the last one ended, so consecutive shifts
                // share a boundary time.
                strFrom = Convert.ToDateTime(drLashShift["timeto"]).ToString("yyyy-MM-dd HH:mm:ss");
                strLastShiftLeft = drLashShift["left"].ToString();
            }
            strTo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            dtRecharge = LoadTable("recharge",strFrom,strTo);
            dtAccount = LoadTable("account", strFrom, strTo);
            dtRecord = LoadTable("record", strFrom, strTo);
        }

        /// <summary>
        /// With LocalDB, all rows for the location are fetched and SelectDataBetween applies the
        /// time filter. Otherwise the between clause filters on the server.
        /// </summary>
        private DataTable LoadTable(string table, string strFrom, string strTo)
        {                    
            if (Settings.getSettingBool("LocalDB"))
            {
                string strCmd = "select * from " + table + " where location = '" +
                    Settings.getSettingString("Location") + "'";
                DataTable dt = mysql.getData(strCmd);
                return MySqlHelper.SelectDataBetween(dt, strFrom, strTo);
            }
            else
            {
                string strCmd = "select * from " + table + " where location = '" +
                    Settings.getSettingString("Location") + "' and time between '"
                    + strFrom + "' and '" + strTo + "'";
                return mysql.getData(strCmd);
            }
            
        }

        private void ChangeShift_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }

        private void btnChangeShift_Click(object sender, EventArgs e)
        {
            try
            {
                // float.Parse throws on text that is not a number, and the catch turns that into a
                // spoken error.
                float fTest = float.Parse(tbCashLeft.Text);
                if (fTest < 0)//留存现金小于0
                {
                    if (MessageBox.Show("前台留存金额小于0，你真的要交办吗？", "提示", MessageBoxButtons.YesNo)
                        == System.Windows.Forms.DialogResult.No)
                        return;
                }
            }
            catch (Exception)
            {
                Speaker.SpeakError("输入错误，请重新输入");
                return;
            }
            // tbDrawOut is checked on its own because it is the only box the user can edit.
            if (!Utility.isFloat(tbDrawOut.Text))
            {
                Speaker.SpeakError("输入错误，请重新输入");
                return;
            }
            // The row stores strLastShiftLeft and the strFrom/strTo window from LoadData; its
            // timeto is what getLastChangeShift orders by next time.
            string str = "insert into `changeshift` (`cashrecord`,`rechargein`,`accountin`," +
                "`lastshift`,`drawout`,`accountout`,`left`,`timefrom`,`timeto`,`location`) VALUES ('"
                + tbCashRecordIn.Text + "','" + tbRecharegeIn.Text + "','" + tbAccountIn.Text + "','" + strLastShiftLeft
                + "','" + tbDrawOut.Text + "','" + tbAccountOut.Text + "','" + tbCashLeft.Text + "','" + strFrom + "','"
                + strTo + "','" + Settings.getSettingString("Location") + "')";
            int iret = mysql.executeSQL(str);
            // Only exactly one affected row counts as success and closes the form; any other count
            // keeps it open.
            if (iret == 1)
            {
                Speaker.PlayAction(true);
                Speaker.Speak("成功交班");
                this.Close();
            }
            else
            {
                Speaker.SpeakError("交班失败,请联系技术支持");
            }
        }

        /// <summary>
        /// Cash available is the previous left plus fTotalIn, and the drawing plus account out is
        /// taken from it. With left 200, income 170, account out 30 and a drawing of 100, out
        /// becomes 130 and left becomes 240. When out exceeds the available cash, an error is
        /// spoken and the boxes keep their old values; a parse failure is swallowed silently.
        /// </summary>
        private void CalcCashLeft(string strDrawOut)
        {
            try
            {
                float fTotal = float.Parse(tbLastShiftLeft.Text) + fTotalIn;
                float fOutDraw = Utility.AddFloatStr(strDrawOut, tbAccountOut.Text);
                if (fOutDraw > fTotal)
                {
                    Speaker.SpeakError("提取的营业款不能大于现金总额");
                    return;
                }
                tbTotalOut.Text = fOutDraw.ToString();
                tbCashLeft.Text = (fTotal - fOutDraw).ToString();
            }
            catch (Exception)
            {
            }
        }

        private void tbDrawOut_TextChanged(object sender, EventArgs e)
        {
            string strDrawOut = tbDrawOut.Text;
            // Text that fails isFloat does not recalculate, so the last computed totals stay
            // shown.
            if (Utility.isFloat(strDrawOut))
            {
                CalcCashLeft(strDrawOut);
            }
          
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnManagement_Click(object sender, EventArgs e)
        {
           
            InputFromTo dlg = new InputFromTo();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The search view gets the current shift window, and btnFind_Click is called
                // directly so results are filled before the dialog appears.
                FindOperator find = new FindOperator(lg, mysql,false, strFrom, strTo);
                find.setCustom(dlg);
                find.btnFind_Click(null, null);
                find.ShowDialog();
            }
         
        }

        private void tbAccountIn_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnPreShift_Click(object sender, EventArgs e)
        {
            // drLashShift is null when LoadData found no earlier shift, so there is nothing to
            // show.
            if (drLashShift == null)
            {
                Speaker.SpeakError("没有前一交办记录");
                return;
            }
            // The DataRow constructor opens the previous shift as a view only, with no database
            // helper.
            ChangeShift cg = new ChangeShift(drLashShift);
            cg.ShowDialog();
           
        }
    }
}
