/*
 * Shows a window of preset date-range buttons; each click fetches work records for its range, adds
 * up every listed operator's clocks and cuts into Work objects, and opens a WorkResult dialog.
 * Records come either from the MySQL "record" table or from a local OLE DB database, depending on
 * the LocalDB setting. Each getRecordX helper first writes the shared fields strFrom/strTo (query
 * format) and strTitleFrom/strTitleTo (display format), and the click handler then sets mode.
 * CalculateWork2 must therefore run after both steps, because it reads those fields for the dialog
 * title and range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public class CheckWork : Form
    {
        /// <summary>
        /// Shared connection helper, used both for record queries and for every LoadConfig and
        /// Utility.OffsetTime lookup.
        /// </summary>
        MySqlHelper mysql;

        /// <summary>
        /// Range bounds in "yyyy-MM-dd HH:mm:ss" form, as sent to getRecord; the constructor
        /// briefly fills them with display text through getFromTo.
        /// </summary>
        string strFrom = "";
        string strTo = "";
        /// <summary>
        /// Display-form bounds ("M月d日 H点m分") used only in the WorkResult title.
        /// </summary>
        string strTitleTo = "";
        string strTitleFrom = "";
        Login lg;

        /// <summary>
        /// Range kind passed to WorkResult; each click handler sets it before calling
        /// CalculateWork2.
        /// </summary>
        CheckMode mode;

        private IContainer components = null;
        private Button btnToday;
        private Button btnYesterDat;
        private Button btnTenDays;
        private Button btnFiveDays;
        private Button btnThisMonth;
        private Button btnLastMonth;
        private Button btnOK;
        private Button btnCustom;

        public CheckWork(MySqlHelper sql, Login login)
        {
            InitializeComponent();

            mysql = sql;
            lg = login;
           
            // Each getFromTo call only produces text for the button's AccessibleDescription,
            // reusing the strFrom/strTo fields as scratch; every query path rewrites them before
            // they are used.
            getFromTo(0, out strFrom, out strTo);
            btnToday.AccessibleDescription = "从" + strFrom + "到" + strTo;

            getFromTo(-1, out strFrom, out strTo);
            btnYesterDat.AccessibleDescription = "从" + strFrom + "到" + strTo;

            getFromTo(-5, out strFrom, out strTo);
            btnFiveDays.AccessibleDescription = "从" + strFrom + "到" + strTo;

            getFromTo(-10, out strFrom, out strTo);
            btnTenDays.AccessibleDescription = "从" + strFrom + "到" + strTo;

            Utility.SetFormLowSight(this, false);

        }
         

        /// <summary>
        /// Chooses the data source from the LocalDB setting; the MySQL branch uses BETWEEN, which
        /// includes rows at either bound.
        /// </summary>
        public DataTable getRecord(string strFrom, string strTo)
        {
            if (Settings.getSettingBool("LocalDB"))
            {
                return getRecordMDB(strFrom, strTo);
            }
            else
            {
                // Both bounds pass through EscapeSql so that a quote or backslash in a custom
                // range stays inside the string literal.
                string strSQL = "select * from record where time between '" + EscapeSql(strFrom) + "' and '" + EscapeSql(strTo) + "'";
                return mysql.getData(strSQL);
            }
        }

        /// <summary>
        /// Doubles each backslash first, then each single quote, so the added backslashes are not
        /// doubled again; null passes through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Reads the whole record table and filters it in memory, so its cost grows with the table
        /// and not with the range.
        /// </summary>
        private DataTable getRecordMDB(string strFrom, string strTo)
        {
            string strSQL = "select * from record";
            System.Data.OleDb.OleDbDataAdapter odda = new System.Data.OleDb.OleDbDataAdapter(strSQL, mysql.getMDBConn());
            DataTable dt = new DataTable();
            odda.Fill(dt);
            // Copy then Clear keeps the column schema of dt in an empty table that receives only
            // the matching rows.
            DataTable dtRet = dt.Copy();
            dtRet.Rows.Clear();

            // DateTime.Parse throws on bounds it cannot read, for example free text from the
            // custom-range dialog.
            DateTime dtFrom = DateTime.Parse(strFrom);
            DateTime dtTo = DateTime.Parse(strTo);

            foreach (DataRow dr in dt.Rows)
            {
                DateTime dt1 = DateTime.Parse(dr["time"].ToString());
                // Strict comparisons exclude rows stamped exactly at either bound, unlike the
                // BETWEEN used on the MySQL path.
                if (dt1 > dtFrom && dt1 < dtTo)
                {
                    dtRet.Rows.Add(dr.ItemArray);
                }
            }
            return dtRet;
        }

        /// <summary>
        /// The range runs from the offset form of this moment one day ago up to the offset form of
        /// today's midnight.
        /// </summary>
        private DataTable getRecordYesterDay()
        {
            DateTime dtNow = DateTime.Now;
            ////昨天
            DateTime dt = dtNow.AddDays(-1);
            dt = Utility.OffsetTime(mysql, dt);
            strFrom = dt.ToString("yyyy-MM-dd HH:mm:ss");
            strTitleFrom = dt.ToString("M月d日 H点m分");
            ////今天 
            DateTime dtDate = DateTime.Now.Date;
            dtDate = Utility.OffsetTime(mysql, dtDate);
            strTo = dtDate.ToString("yyyy-MM-dd HH:mm:ss");
            strTitleTo = dtDate.ToString("M月d日 H点m分");
            return getRecord(strFrom, strTo);
        }
        /// <summary>
        /// Before the configured TimeOffset hour, the range starts from yesterday's offset time;
        /// otherwise it starts from today's. Both branches end at the current moment.
        /// </summary>
        private DataTable getRecordToday()
        {
            DateTime dtNow = DateTime.Now;

            // Example: with TimeOffset 6, a check at 03:00 takes the first branch; a check at
            // 10:00 takes the second.
            if (dtNow.Hour < LoadConfig.GetConfigInt(mysql, "TimeOffset", false))
            {
                ////昨天
                DateTime dt = DateTime.Now;
                //这里显示从昨天开始的，但是实际上结算时是按照今天结算
                dt = dt.AddDays(-1);
                dt = Utility.OffsetTime(mysql, dt);
                strFrom = dt.ToString("yyyy-MM-dd HH:mm:ss");
                strTitleFrom = dt.ToString("M月d日 H点m分");
                strTo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                strTitleTo = DateTime.Now.ToString("M月d日 H点m分");
            }
            else
            {
                DateTime dtTimeOffset = Utility.OffsetTime(mysql, DateTime.Now);
                strFrom = dtTimeOffset.ToString("yyyy-MM-dd HH:mm:ss");
                strTitleFrom = dtTimeOffset.ToString("M月d日 H点m分");
                strTo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                strTitleTo = DateTime.Now.ToString("M月d日 H点m分");
            }
            return getRecord(strFrom, strTo);
        }

        private void btnToday_Click(object sender, EventArgs e)
        {
            DataTable dt = getRecordToday();
            this.mode = CheckMode.TODAY;
            this.CalculateWork2(dt);
        }

        /// <summary>
        /// Convenience overload that discards the total clock and always shows the result dialog.
        /// </summary>
        public List<string> CalculateWork2(DataTable dtRecord)
        {
            float fTotalClock=0;
          return  CalculateWork2(dtRecord,out fTotalClock,true);
        }

        /// <summary>
        /// Returns one "name,total" string per operator and reports the sum of clock values in
        /// fTotalClock. Only records whose operator appears in the operator table are counted.
        /// </summary>
        public List<string> CalculateWork2(DataTable dtRecord, out float fTotalClock,bool bShowResult=true)
        {
            LoadConfig.LoadProject(mysql);
            bool bAdmin = lg.isAdmin();
            // Admins and other users may get different operator lists, so the login decides whose
            // work appears.
            DataTable dtOperator = LoadConfig.LoadOperator(mysql, bAdmin);
            fTotalClock = 0;
            //显示各人员工作结果
            Dictionary<string, Work> dicWork = new Dictionary<string, Work>();

            foreach (DataRow dr in dtOperator.Rows)
            {
                string name = dr["name"].ToString();
                string laddercut = dr["laddercut"].ToString();
                Work work = new Work(name, laddercut);
                // Indexing instead of Add means a duplicate operator name replaces the earlier
                // Work rather than throwing.
                dicWork[name] = work;
            }


            foreach (KeyValuePair<string, Work> kv in dicWork)
            {
                float fWorkManTotalClock = 0;
                Work work = dicWork[kv.Key];
                // Single quotes in the name are doubled so the DataTable filter expression stays
                // valid.
                DataRow[] drs = dtRecord.Select("operator = '" + kv.Key.Replace("'", "''") + "'");
                int nBell = 0;
                float nBellClock = 0;
                foreach (DataRow dr in drs)
                {

                    string project = dr["project"].ToString();
                    string cut = dr["cut"].ToString();
                    string clock = dr["clock"].ToString();

                    float fClock = Utility.String2Float(clock);
                    fWorkManTotalClock += fClock;
                    fTotalClock += fClock;

                    work.Add(project, Utility.String2Float(clock), Utility.String2Float(cut));

                    // Rows whose bell column equals "点钟" are tallied separately from the other
                    // rows.
                    if (dr["bell"].ToString() == "点钟")
                    {
                        nBell++;
                        nBellClock +=fClock;
                    }

                }
                // Splits each person's rows into non-bell and bell counts and clocks. Example:
                // clocks 1, 1.5 and 2, with the 2 marked bell, give AddPlanAndBell(2, 2.5, 1, 2).
                work.AddPlanAndBell(drs.Count() - nBell, fWorkManTotalClock - nBellClock, nBell, nBellClock);
            }


            List<string> strList = new List<string>();

            foreach (KeyValuePair<string, Work> kv in dicWork)
            {
                string person = "";

                string str = kv.Value.getTotal();

                // A person with nothing to report still gets a line, "name,0", so the list has one
                // entry per operator.
                if (str != "")
                {
                    person = kv.Key + "," + str;
                }
                else
                {
                    person = kv.Key + ",0";
                }

                strList.Add(person);
            }
            

            if(bShowResult)
            {
                // The title uses strTitleFrom/strTitleTo, while the dialog also receives the
                // query-form bounds and the mode from the last range selection.
                WorkResult result = new WorkResult(mysql, dtRecord, strList, "共" + fTotalClock + "个钟,从" + strTitleFrom + "到" + strTitleTo, strFrom, strTo, mode);
                result.setMode(mode);
                result.setLogin(lg);
                result.ShowDialog();
            }
             

            return strList;
        }

        /// <summary>
        /// Goes through every record and skips operators missing from the list. Rows whose clock
        /// text is exactly "0" are also recorded as attachments for their project.
        /// </summary>
        private void CalculateWork(DataTable dtRecord)
        {
            LoadConfig.LoadProject(mysql);
            DataTable dtOperator = LoadConfig.LoadOperator(mysql, false);

            //显示各人员工作结果
            Dictionary<string, Work> dicWork = new Dictionary<string, Work>();
            foreach (DataRow dr in dtOperator.Rows)
            {
                string name = dr["name"].ToString();
                string ladder = dr["ladder"].ToString();

                Work work = new Work(name, ladder);
                dicWork[name] = work;
            }

            float fTotalClock = 0;
            foreach (DataRow dr in dtRecord.Rows)
            {
                string name = dr["operator"].ToString();
                string project = dr["project"].ToString();
                if (dicWork.ContainsKey(name))
                {
                    Work work = dicWork[name];

                    // A row whose cut cannot be parsed by float.Parse is skipped silently, so it
                    // adds nothing to the totals.
                    try
                    {
                        string strClock = dr["clock"].ToString();
                        float cut = float.Parse(dr["cut"].ToString());
                        //计算每个人员附属工作所产生的裁片
                        if (strClock == "0")//附属工作
                        {
                            work.AddAttachment(project, cut);
                        }

                        float fClock = Utility.String2Float(strClock);
                        fTotalClock += fClock;

                        work.Add(project, fClock, cut);
                    }
                    catch (Exception)
                    {
                    }
                }
            }


            List<string> strList = new List<string>();

            foreach (KeyValuePair<string, Work> kv in dicWork)
            {
                string person = "";

                string str = kv.Value.getTotal();

                if (str != "")
                {
                    person = kv.Key + "," + str;
                }
                else
                {
                    person = kv.Key + ",0";
                }

                strList.Add(person);
            }
            {
                // The title here is built from the query-form bounds, not the display-form ones.
                WorkResult result = new WorkResult(mysql, dtRecord, strList, "共" + fTotalClock + "个钟,从" + strFrom + "到" + strTo, strFrom, strTo, mode);
                result.ShowDialog();
            }
        }
        /// <summary>
        /// Select all record for all local operator , not all operator
        /// </summary>
        private DataTable SelectRecordByOperator(DataTable dtRecord, DataTable dtOperator)
        {
            // Copy then Clear gives an empty table with the same columns, ready to receive the
            // rows that pass the check.
            DataTable dtLocalRecord = dtRecord.Copy();
            dtLocalRecord.Rows.Clear();

            foreach (DataRow drRecord in dtRecord.Rows)
            {
                string strOperatorRecord = drRecord["operator"].ToString();
                if (isLocalOperator(dtOperator, strOperatorRecord))
                {
                    dtLocalRecord.Rows.Add(drRecord.ItemArray);
                }
            }
            return dtLocalRecord;
        }

        /// <summary>
        /// Linear scan with an exact, case-sensitive match on the name column.
        /// </summary>
        private bool isLocalOperator(DataTable dtOperator, string strOperator)
        {
            foreach (DataRow dr in dtOperator.Rows)
            {
                if (dr["name"].ToString() == strOperator)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fires for keys pressed on child buttons too, because KeyPreview is enabled.
        /// </summary>
        private void CheckWork_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnYesterDat_Click(object sender, EventArgs e)
        {
            DataTable dt = getRecordYesterDay();
            mode = CheckMode.YESTERDAY;
            this.CalculateWork2(dt);
        }

        private void btnFiveDays_Click(object sender, EventArgs e)
        {

            DataTable dt = getRecordFiveDaysAgo();
            mode = CheckMode.LASTFIVE;
            this.CalculateWork2(dt);
        }

        /// <summary>
        /// Builds only display text: the start is now plus nDays, passed through OffsetTime; the
        /// end is today's midnight, passed through OffsetTime.
        /// </summary>
        private void getFromTo(int nDays, out string strFrom, out string strTo)
        {
            DateTime dtNow = DateTime.Now;
            DateTime date = dtNow.AddDays(nDays);
            date = Utility.OffsetTime(mysql, date);
            strFrom = date.ToString("M月d日 H点m分");


            DateTime dtDate = DateTime.Now.Date;
            dtDate = Utility.OffsetTime(mysql, dtDate);
            strTo = dtDate.ToString("M月d日 H点m分");
        }

        /// <summary>
        /// Example: nDays -10 starts at the offset form of this moment ten days ago and ends at the
        /// offset form of today's midnight, so today's records after that point are left out.
        /// </summary>
        private DataTable getRecordFrom(int nDays)
        {
            DateTime dtNow = DateTime.Now;
            DateTime date = dtNow.AddDays(nDays);
            date = Utility.OffsetTime(mysql, date);
            strFrom = date.ToString("yyyy-MM-dd HH:mm:ss");
            strTitleFrom = date.ToString("M月d日 H点m分");

            DateTime dtDate = DateTime.Now.Date;
            dtDate = Utility.OffsetTime(mysql, dtDate);
            strTo = dtDate.ToString("yyyy-MM-dd HH:mm:ss");
            strTitleTo = dtDate.ToString("M月d日 H点m分");
            return getRecord(strFrom, strTo);
        }

        private DataTable getRecordFiveDaysAgo()
        {

            return getRecordFrom(-5);
        }

        private void btnTenDays_Click(object sender, EventArgs e)
        {
            DataTable dt = getRecordTenDaysAgo();
            mode = CheckMode.LASTTEN;
            this.CalculateWork2(dt);

        }

        private DataTable getRecordTenDaysAgo()
        {
            return getRecordFrom(-10);
        }

        /// <summary>
        /// AddDays(1 - Day) moves to the 1st of the month with the time of day kept; on the 17th
        /// that is AddDays(-16). The end is the current moment.
        /// </summary>
        private DataTable getRecordThisMonth()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dt = dtNow.AddDays(1 - dtNow.Day);
            dt = Utility.OffsetTime(mysql, dt);
            strTitleFrom = dt.ToString("M月d日 H点m分");
            strTitleTo = dtNow.ToString("M月d日 H点m分");
            strFrom = dt.ToString("yyyy-MM-dd HH:mm:ss");
            ////今天 
            strTo = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
            return getRecord(strFrom, strTo);
        }

        private void btnThisMonth_Click(object sender, EventArgs e)
        {
            DataTable dt = getRecordThisMonth();
            mode = CheckMode.THISMONTH;
            this.CalculateWork2(dt);
        }

        private void btnLastMonth_Click(object sender, EventArgs e)
        {
            DataTable dt = getRecordLastMonth();
            mode = CheckMode.LASTMONTH;
            this.CalculateWork2(dt);
        }

        /// <summary>
        /// The end is the offset first of this month. The start is that same value moved back one
        /// month with AddMonths(-1), so both bounds share the offset's time of day.
        /// </summary>
        private DataTable getRecordLastMonth()
        {
            DateTime dtNow = DateTime.Now;
            DateTime date = dtNow.AddDays(1 - dtNow.Day);
            date = Utility.OffsetTime(mysql, date);
            date = date.AddMonths(-1);
            strFrom = date.ToString("yyyy-MM-dd HH:mm:ss");
            strTitleFrom = date.ToString("M月d日 H点m分");
            DateTime dtDate = dtNow.AddDays(1 - dtNow.Day);
            dtDate = Utility.OffsetTime(mysql, dtDate);
            strTo = dtDate.ToString("yyyy-MM-dd HH:mm:ss");
            strTitleTo = dtDate.ToString("M月d日 H点m分");
            return getRecord(strFrom, strTo);
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The mode is set before the dialog opens, so it stays CUSTOM even if the dialog is
        /// cancelled.
        /// </summary>
        private void btnCustom_Click(object sender, EventArgs e)
        {
            this.mode = CheckMode.CUSTOM;
            InputFromTo itm = new InputFromTo();
            if (itm.ShowDialog() == DialogResult.OK)
            {
                // These locals hide the fields; only the title fields receive the entered text,
                // as-is.
                string strFrom = itm.getFrom();
                string strTo = itm.getTo();
                DataTable dt = getRecord(strFrom, strTo);
                strTitleFrom = strFrom;
                strTitleTo = strTo;
                this.CalculateWork2(dt);

            }
        }

        /// <summary>
        /// Standard designer disposal; components stays null unless the designer adds non-control
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup of eight buttons, each wired to its click handler. KeyPreview lets
        /// the form's KeyDown see Escape before the focused button does.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnToday = new Button();
            this.btnYesterDat = new Button();
            this.btnTenDays = new Button();
            this.btnFiveDays = new Button();
            this.btnThisMonth = new Button();
            this.btnLastMonth = new Button();
            this.btnOK = new Button();
            this.btnCustom = new Button();
            this.SuspendLayout();
            // 
            // btnToday
            // 
            this.btnToday.Location = new Point(63, 42);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new Size(92, 34);
            this.btnToday.TabIndex = 0;
            this.btnToday.Text = "当天";
            this.btnToday.UseVisualStyleBackColor = true;
            this.btnToday.Click += new EventHandler(this.btnToday_Click);
            // 
            // btnYesterDat
            // 
            this.btnYesterDat.Location = new Point(195, 42);
            this.btnYesterDat.Name = "btnYesterDat";
            this.btnYesterDat.Size = new Size(92, 34);
            this.btnYesterDat.TabIndex = 1;
            this.btnYesterDat.Text = "昨天";
            this.btnYesterDat.UseVisualStyleBackColor = true;
            this.btnYesterDat.Click += new EventHandler(this.btnYesterDat_Click);
            // 
            // btnTenDays
            // 
            this.btnTenDays.Location = new Point(204, 106);
            this.btnTenDays.Name = "btnTenDays";
            this.btnTenDays.Size = new Size(92, 34);
            this.btnTenDays.TabIndex = 3;
            this.btnTenDays.Text = "前十天";
            this.btnTenDays.UseVisualStyleBackColor = true;
            this.btnTenDays.Click += new EventHandler(this.btnTenDays_Click);
            // 
            // btnFiveDays
            // 
            this.btnFiveDays.Location = new Point(67, 106);
            this.btnFiveDays.Name = "btnFiveDays";
            this.btnFiveDays.Size = new Size(92, 34);
            this.btnFiveDays.TabIndex = 2;
            this.btnFiveDays.Text = "前五天";
            this.btnFiveDays.UseVisualStyleBackColor = true;
            this.btnFiveDays.Click += new EventHandler(this.btnFiveDays_Click);
            // 
            // btnThisMonth
            // 
            this.btnThisMonth.Location = new Point(67, 182);
            this.btnThisMonth.Name = "btnThisMonth";
            this.btnThisMonth.Size = new Size(92, 34);
            this.btnThisMonth.TabIndex = 4;
            this.btnThisMonth.Text = "本月";
            this.btnThisMonth.UseVisualStyleBackColor = true;
            this.btnThisMonth.Click += new EventHandler(this.btnThisMonth_Click);
            // 
            // btnLastMonth
            // 
            this.btnLastMonth.Location = new Point(204, 182);
            this.btnLastMonth.Name = "btnLastMonth";
            this.btnLastMonth.Size = new Size(92, 34);
            this.btnLastMonth.TabIndex = 5;
            this.btnLastMonth.Text = "上月";
            this.btnLastMonth.UseVisualStyleBackColor = true;
            this.btnLastMonth.Click += new EventHandler(this.btnLastMonth_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(141, 316);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(82, 46);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "返回";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCustom
            // 
            this.btnCustom.Location = new Point(67, 249);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new Size(229, 34);
            this.btnCustom.TabIndex = 6;
            this.btnCustom.Text = "自定义时间范围";
            this.btnCustom.UseVisualStyleBackColor = true;
            this.btnCustom.Click += new EventHandler(this.btnCustom_Click);
            // 
            // CheckWork
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(371, 374);
            this.Controls.Add(this.btnCustom);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnLastMonth);
            this.Controls.Add(this.btnThisMonth);
            this.Controls.Add(this.btnTenDays);
            this.Controls.Add(this.btnFiveDays);
            this.Controls.Add(this.btnYesterDat);
            this.Controls.Add(this.btnToday);
            this.KeyPreview = true;
            this.Name = "CheckWork";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "对钟";
            this.KeyDown += new KeyEventHandler(this.CheckWork_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
