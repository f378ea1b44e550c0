/*
 * Shows one summary line per operator and lets the user open one operator's records, shift the
 * query window in time, or copy the selected line. The main constructor binds the summary lines
 * and keeps a copy of the source records. Selecting a line parses the operator name into strName,
 * which btnDetail_Click uses to filter those records. MoveNext and MoveLast shift strFrom/strTo by
 * a step chosen from checkmode, reload through CheckWork and replace both the list and
 * dtRecordDetail. Detail grouping depends on mode, which only setMode assigns, so setMode and
 * setLogin should be called after construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class WorkResult : Form
    {
        /// <summary>
        /// Running clock and commission totals for one location, added to in btnDetail_Click.
        /// </summary>
        public class WorkLocation
        {
            public float fClock;
            public float fCut;
            public WorkLocation(float clock,float cut)
            {
                fClock = clock;
                fCut = cut;
            }
        }
        /// <summary>
        /// One day's totals and the rows that produced them, built per day in btnDetail_Click for
        /// the month modes and handed to WorkDetail.
        /// </summary>
        public class WorkDaily
        {
            public float fCut;
            public float fClock;

            /// <summary>
            /// Gives the month and day of dt followed by the clock count and commission in yuan.
            /// </summary>
            public string getString()
            {
                string str = dt.ToString("MM月dd日，");
                str += "钟数:" + fClock + ",提成:" + fCut + "元";
                return str;
            }
            /// <summary>
            /// Defaults to the creation time; btnDetail_Click overwrites it with the start of the
            /// day the object covers.
            /// </summary>
            public DateTime dt=DateTime.Now;
            public List<DataRow> lsRecord = new List<DataRow>();
            internal void AddRecord(DataRow row)
            {
                lsRecord.Add(row);
            }

            /// <summary>
            /// Formats each collected row as name, project, clock, commission and shortened time;
            /// rows need name, project, clock, cut and time columns.
            /// </summary>
            internal List<string> getDetail()
            {
                List<string> ls = new List<string>();
                foreach(DataRow row in lsRecord)
                {
                    string one = row["name"].ToString() + "," + row["project"].ToString() + "," + row["clock"].ToString() + ",提成:" + row["cut"].ToString() +"元，时间："+ Utility.getShortTime(row["time"].ToString()) ;
                    ls.Add(one);
                }
                return ls;
            }
        }
        /// <summary>
        /// Set only by setMode and read only by btnDetail_Click to choose daily or per-location
        /// grouping; stays at CheckMode's default value if setMode is never called.
        /// </summary>
        private CheckMode mode;
        private DataTable dtRecord=null;
        /// <summary>
        /// The records the detail view filters; replaced on every time shift so details follow the
        /// window on screen.
        /// </summary>
        private DataTable dtRecordDetail=null;
        /// <summary>
        /// Set by the main constructor and read by MoveFromTo to pick the step size.
        /// </summary>
        private CheckMode checkmode;
        private MySqlHelper mysql = null;      
        /// <summary>
        /// Passed to CheckWork on each time shift; null unless setLogin was called.
        /// </summary>
        private Login lg=null;
        private List<string> ls=null;

        /// <summary>
        /// Operator name parsed from the selected line; empty when nothing is selected.
        /// </summary>
        string strName = "";
        /// <summary>
        /// Window bounds read back with DateTime.Parse; after a shift they are rewritten as
        /// yyyy-MM-dd HH:mm.
        /// </summary>
        string strFrom = "";
        string strTo = "";
        List<WorkDaily> lsDaily = new List<WorkDaily>();
        string strTitleFrom = "";
        string strTitleTo = "";
        /// <summary>
        /// lsWork becomes the list's data source, so the list shows those strings in order; record
        /// is copied so the detail table is kept apart from the caller's table.
        /// </summary>
        public WorkResult(MySqlHelper sql,DataTable record,List<string> lsWork,string strTitle,string from,string to,CheckMode mode)
        {
            InitializeComponent();
            strFrom = from;
            strTo = to;
            checkmode = mode;
            this.mysql = sql;
            this.lbResult.DataSource = lsWork;
            this.dtRecord = record;
            this.dtRecordDetail = record.Copy();
            this.Text = strTitle;
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Fills the list item by item; no records, query window or database helper are stored
        /// here.
        /// </summary>
        public WorkResult(List<string> ls)
        {
            InitializeComponent();
            foreach(string item in ls)
            {
                this.lbResult.Items.Add(item);
            }
        }

        public void setLogin(Login login)
        {
            lg = login;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
            return;
        }

        /// <summary>
        /// KeyPreview is set, so the form sees keys first: Escape closes, Ctrl+Left moves the
        /// window earlier and Ctrl+Right moves it later.
        /// </summary>
        private void WorkResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                    this.Close();
            }
            else if (e.KeyCode == Keys.Left)
            {
                if(e.Control)
                MoveLast();
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (e.Control)
                    MoveNext();
            }
        }
        /// <summary>
        /// Shifts the window forward, then reloads: getRecord fetches rows for the new bounds, a
        /// copy replaces dtRecordDetail, and CalculateWork2 yields the summary lines plus the total
        /// clock count shown in the title.
        /// </summary>
        private void MoveNext()
        {
            MoveFromTo(true);
            float fTotal = 0;
            CheckWork check = new CheckWork(this.mysql,lg);
            DataTable dt = check.getRecord(strFrom,strTo);
            dtRecordDetail = dt.Copy();
            this.lbResult.DataSource=check.CalculateWork2(dt, out fTotal, false); ;
            this.lbResult.Focus();
            this.Text = "共" + fTotal + "个钟,从" + strTitleFrom + "到"+strTitleTo;
        }
        /// <summary>
        /// Same sequence as MoveNext with the window shifted backward.
        /// </summary>
        private void MoveLast()
        {
            MoveFromTo(false);
            float fTotal = 0;
            CheckWork check = new CheckWork(this.mysql, lg);
            DataTable dt = check.getRecord(strFrom, strTo);
            dtRecordDetail = dt.Copy();
            this.lbResult.DataSource = check.CalculateWork2(dt, out fTotal, false); ;
            this.lbResult.Focus();
            this.Text = "共" + fTotal + "个钟,从" + strTitleFrom + "到" + strTitleTo;
        }
        /// <summary>
        /// Moves strFrom/strTo by one checkmode step and refreshes the title strings. If either
        /// bound fails to parse, the exception is swallowed and all four strings keep their
        /// previous values.
        /// </summary>
        private void MoveFromTo(bool bNext)
        {
            try
            {
                DateTime dtFrom = DateTime.Parse(strFrom);
                DateTime dtTo = DateTime.Parse(strTo);

                int mul = bNext ? 1 : -1;
                switch (checkmode)
                {
                    case CheckMode.TODAY:
                        // TODAY always ends one day after the shifted start, whatever the old end
                        // was.
                        if (bNext)//后一天
                        {
                            dtFrom = dtFrom.AddDays(1);
                            dtTo = dtFrom.AddDays(1);
                        }
                        else//前一天
                        {
                            dtFrom = dtFrom.AddDays(-1);
                            dtTo = dtFrom.AddDays(1);
                        }
                        break;
                    case CheckMode.YESTERDAY:
                        //前一天和后一天按钮
                        dtFrom = dtFrom.AddDays(mul);
                        dtTo = dtTo.AddDays(mul);
                        break;
                    case CheckMode.LASTFIVE:
                        //前5天和后5天按钮
                        dtFrom = dtFrom.AddDays(mul * 5);
                        dtTo = dtTo.AddDays(mul * 5);
                        break;
                    case CheckMode.LASTTEN:
                        //前10天和后10天按钮
                        dtFrom = dtFrom.AddDays(mul * 10);
                        dtTo = dtTo.AddDays(mul * 10);
                        break;
                    case CheckMode.THISMONTH:
                        //前一个月和后一个月按钮
                        if(!bNext)
                        {
                            // Going back, the old start becomes the new end and the start moves
                            // one month earlier, so a window starting on a month's 1st becomes the
                            // previous 1st up to that 1st.
                            dtTo = dtFrom;
                            dtFrom = dtFrom.AddMonths(-1);
                        }
                        else if (dtTo.AddHours(1)<DateTime.Now)
                        {
                            // Going forward only happens when the end is more than an hour in the
                            // past; both ends move a month and the end is then clamped to now.
                            dtFrom = dtFrom.AddMonths(mul);
                            dtTo = dtTo.AddMonths(mul);
                            if (dtTo > DateTime.Now)
                                dtTo = DateTime.Now;
                        }
                        break;
                    case CheckMode.LASTMONTH:
                        //前一个月和后一个月按钮
                        if (!bNext)
                        {
                            dtTo = dtFrom;
                            dtFrom = dtFrom.AddMonths(-1);
                        }
                        else if (dtTo.AddHours(1) < DateTime.Now)
                        {
                            // Same stepping rules as THISMONTH.
                            dtFrom = dtFrom.AddMonths(mul);
                            dtTo = dtTo.AddMonths(mul);
                            if (dtTo > DateTime.Now)
                                dtTo = DateTime.Now;
                        }
                        break;
                }
                // Minute-precision sortable text for the next query; the title strings use a
                // Chinese month, day, hour and minute form.
                strFrom = dtFrom.ToString("yyyy-MM-dd HH:mm");
                strTo = dtTo.ToString("yyyy-MM-dd HH:mm");
                strTitleFrom = dtFrom.ToString("M月d日 H点m分");
                strTitleTo = dtTo.ToString("M月d日 H点m分");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Single quotes in the name are doubled so the DataTable.Select filter stays a valid
        /// string literal; with no selection strName is empty and only rows with an empty operator
        /// match.
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            List<string> ls = new List<string>();
            lsDaily.Clear();
            DataRow[] rows = dtRecordDetail.Select("operator = '" + strName.Replace("'", "''") + "'");

            // Month modes bucket rows by calendar day and pass both the summary lines and the
            // daily objects to WorkDetail.
            if(mode== CheckMode.THISMONTH|| mode == CheckMode.LASTMONTH)
            {
                DateTime dtFrom = DateTime.Parse(strFrom);
                DateTime dtTo = DateTime.Parse(strTo);
                DateTime dt = dtFrom;
                // Walks the window one day at a time from strFrom; every row is tested against
                // each day, with both ends of the day exclusive.
                while(dt<dtTo)
                {
                    WorkResult.WorkDaily daily = new WorkResult.WorkDaily();
                    daily.dt = dt;
                    DateTime dtTmp = dt.AddDays(1);
                    foreach(DataRow row in rows)
                    {
                        DateTime dtRet=DateTime.Parse(row["time"].ToString());
                        if(dtRet>dt&& dtRet<dtTmp)
                        {
                            daily.fCut += float.Parse(row["cut"].ToString());
                            daily.fClock += float.Parse(row["clock"].ToString());
                            daily.AddRecord(row);
                        }
                    }
                    // Days with zero clock and zero commission are dropped, so only working days
                    // are listed.
                    if (daily.fCut > 0 || daily.fClock > 0)
                        lsDaily.Add(daily);
                    dt = dt.AddDays(1);
                }
                foreach (WorkResult.WorkDaily item in lsDaily)
                {
                    ls.Add(item.getString());
                }
                WorkDetail detail = new WorkDetail(ls,lsDaily);
                detail.setMode(mode);
                detail.ShowDialog();
                return;
            }

            //数据按门店分开便于统计总数
            Dictionary<string, WorkLocation> dicLocation = new Dictionary<string, WorkLocation>();

            // Other modes list every row and add its clock and cut to its location's totals; clock
            // and cut must parse as floats or float.Parse throws.
            foreach (DataRow row in rows)
            {
                string location = row["location"].ToString();
                string clock = row["clock"].ToString();
                string cut = row["cut"].ToString();
                string bell = row["bell"].ToString();
                if(dicLocation.ContainsKey(location))
                {
                    dicLocation[location].fClock+= float.Parse(clock);
                    dicLocation[location].fCut+= float.Parse(cut);
                }
                else
                {
                    dicLocation.Add(location,new WorkLocation(float.Parse(clock), float.Parse(cut)));
                }
                string item = row["memID"].ToString() + "," + row["name"].ToString() + "," + row["project"].ToString() + "," + row["pay"].ToString() + "，钟数:" + row["clock"].ToString()+"("+bell+")" + ",提成:" + row["cut"].ToString() + ",时间:" + Utility.toChsDateTime(row["time"].ToString(), "yy年M月d日HH点mm分") + ",地点:" + row["location"].ToString() + "," + row["comment"].ToString();
                ls.Add(item);
            }

            // Location totals appear only for a non-local database; inserting each at index 0 puts
            // them above the row lines, in reverse of the dictionary's enumeration order.
            if(!Settings.isLocalDB())
            foreach(KeyValuePair<string,WorkLocation> kv in dicLocation)
            {
                string item = kv.Key + ": 钟数:" + kv.Value.fClock + ",提成:" + kv.Value.fCut;
                ls.Insert(0, item);
            }

            WorkDetail detail1 = new WorkDetail(ls);
            detail1.ShowDialog();
        }

        /// <summary>
        /// Takes the text before the first ",共" as the operator name, so "A,共3个钟" gives "A", and
        /// relabels the detail button with it.
        /// </summary>
        private void lbResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strItem = this.lbResult.Text;
            if(strItem!="")
                strName = strItem.Substring(0, strItem.IndexOf(",共"));
            else
                strName = "";
            btnDetail.Text = "查看" + strName + "的明细";
        }

        private void 查看明细ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The button handler ignores sender and e, so passing null is enough.
            this.btnDetail_Click(null, null);
        }

        private void btnTimeLeft_Click(object sender, EventArgs e)
        {
            MoveLast();
        }

        private void btnTimeRight_Click(object sender, EventArgs e)
        {
            this.MoveNext();
        }

        /// <summary>
        /// Controls whether btnDetail_Click shows the daily breakdown.
        /// </summary>
        internal void setMode(CheckMode m)
        {
            mode = m;
        }

        private void lbResult_Enter(object sender, EventArgs e)
        {
        }

        private void lbResult_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Copies the selected line's text, or asks the user to select one when nothing is
        /// selected.
        /// </summary>
        private void 复制到剪切板ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strItem = this.lbResult.Text;
            if (strItem != "")
            {
                Clipboard.SetText(strItem);
                Speaker.PlayAction(true);
            }
            else
            {
                Utility.ShowInfo("请先从列表中选中您需要复制的内容。");
            }
        }

        /// <summary>
        /// Same behaviour as the context-menu copy item.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string strItem = this.lbResult.Text;
            if (strItem != "")
            {
                Clipboard.SetText(strItem);
                Speaker.PlayAction(true);
            }
            else
            {
                Utility.ShowInfo("请先从列表中选中您需要复制的内容。");
            }
        }
    }
}
