/*
 * Lets an operator pick a member (or, in cash mode, no member) and list consumption records,
 * recharge records or balance-change history for a time window. It reads from a local OleDb
 * database when the "LocalDB" setting is on and from MySQL otherwise. Typing in tbKeyword resolves
 * a member into tbID and tbName, while the radio buttons, SetTime and MoveFromTo write the window
 * into tbFrom and tbTo, which every query reads. Each query button records its FindMode and
 * refills lbRecord; after consumption and MySQL recharge queries, dtRecord holds the rows in list
 * order, so SelectedIndex addresses dtRecord directly. Modify and revoke copy the selected row
 * into the strRecord* fields through getRecordInfo, then change member balance, score and times,
 * update or delete the record, add a history row and, on revoke, may send a WeChat notice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
using System.Data;
using System.Data.OleDb;
using Senparc.Weixin.MP.AdvancedAPIs;

namespace CYVADOR
{
    public partial class FindCustomer : Form
    {
        /// <summary>
        /// Shared helper passed in by the caller; it runs MySQL queries through getData and
        /// executeSQL and also hands out the OleDb connection through getMDBConn, so both storage
        /// modes go through it.
        /// </summary>
        MySqlHelper mysql;
        /// <summary>
        /// Whole member table, loaded once in Init and only outside cash mode; keyword lookup,
        /// getTel and isScoreCard search it, so they see members as they were when the form opened.
        /// In cash mode it stays null and getTel returns "".
        /// </summary>
        DataTable memdt;
        /// <summary>
        /// Rows of the last consumption query, or of the last MySQL recharge query; item i of
        /// lbRecord is built from row i, which getRecordInfo, RevokeRechargeMySql and the resend
        /// handlers rely on. btnFindHistory_Click sets it to null.
        /// </summary>
        DataTable dtRecord;
        /// <summary>
        /// Set to true only after a consumption query fills dtRecord; recharge and history queries
        /// reset it to false, so modify, consumption revoke and statistics refuse to run on rows of
        /// another kind.
        /// </summary>
        bool bRecord;
        /// <summary>
        /// Cash mode, fixed by the constructor: member controls are hidden, queries select records
        /// whose name is "现金", and revoke or modify leave member balances alone.
        /// </summary>
        bool bCashRecord;
        Login lg;
        /// <summary>
        /// While true, checking rbCustom opens the InputFromTo dialog; setAllRecord and MoveLast
        /// clear it before checking rbCustom so they can fill the range themselves. No code in this
        /// class sets it back to true.
        /// </summary>
        bool bInputFromTo = true;
        /// <summary>
        /// Remembers which kind of list is on screen so ClickFind can rerun the same query after
        /// the time window shifts.
        /// </summary>
        enum FindMode
        {
            NONE = -1,
            RECORD = 0,
            RECHARGE,
            HISTORY
        };
        /// <summary>
        /// Stays NONE until the first query button is used; until then ClickFind only moves focus.
        /// </summary>
        FindMode mode = FindMode.NONE;

        /// <summary>
        /// Per-project running totals for btnTotal_Click; because it is a class, a dictionary entry
        /// is changed in place through dictProject[key].fPrice without being written back.
        /// </summary>
        class PriceClock
        {
            public float fPrice;
            public float fClock;
        }

        /// <summary>
        /// InitializeComponent must run before Init, because Init checks rbToday and hides controls
        /// that only exist afterwards. bCash defaults to false for the member search; true opens
        /// the form for cash records only.
        /// </summary>
        public FindCustomer(MySqlHelper sql,Login login,bool bCash = false)
        {
            InitializeComponent();
            mysql = sql;
            lg = login;
            bCashRecord = bCash;
            Init();
            Utility.SetFormLowSight(this, false);
        }
        /// <summary>
        /// Setting the text raises tbKeyword_TextChanged, which runs the member lookup and fills
        /// tbID and tbName; that lookup reads memdt, so this applies only outside cash mode.
        /// </summary>
        public void SetKeyword(string strKeyword)
        {
            tbKeyword.Text = strKeyword;
        }
        /// <summary>
        /// Doubles every backslash and every single quote, so quotes and backslashes in the text
        /// are written doubled inside the quoted SQL literals built in this class; null becomes "".
        /// Example: a'b\ becomes a''b\\.
        /// </summary>
        static string SqlEscape(string value)
        {
            if (value == null) return "";
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        /// <summary>
        /// Checking rbToday first lets SetTime fill tbFrom and tbTo with today's window before any
        /// query. Outside cash mode the member table is loaded for the keyword lookup; in cash mode
        /// the member, recharge and history controls are hidden and the title is changed instead.
        /// </summary>
        void Init()
        {
            rbToday.Checked = true;
            SetTime();
            if (!bCashRecord)
            {
                string readdata = "select * from `member`";
                memdt = mysql.getData(readdata);
            }
            else
            {
                laMemID.Visible = laName.Visible = false;
                btnFindHistory.Visible = false;
                btnRecharge.Visible = false;
                tbKeyword.Visible = false;
                tbID.Visible = false;
                tbName.Visible = false;
                label1.Visible = false;
                this.Text = "查询现金消费记录";
            }
        }
        /// <summary>
        /// Switches to a custom window that starts at a fixed early timestamp and ends at the tbTo
        /// value SetTime wrote when the form opened. bInputFromTo is cleared first so
        /// rbCustom_CheckedChanged returns without showing the dialog.
        /// </summary>
        public void setAllRecord()
        {
            bInputFromTo = false;
            rbCustom.Checked = true;

            tbFrom.Enabled = tbTo.Enabled = true;
            tbFrom.Text = "2004-06-18 00:00:00";
        }
        /// <summary>
        /// Puts the form in RECORD mode and restores both action buttons; the captions matter
        /// because btnRevokeRecord_Click compares the revoke caption to choose between recharge and
        /// consumption revoke. Also called after modify and revoke to refresh the list.
        /// </summary>
        public void btnFind_Click(Object sender, EventArgs e)
        {
            mode = FindMode.RECORD;
            btnModifyRecord.Visible = true;
            btnRevokeRecord.Visible = true;
            btnModifyRecord.Text = "修改消费记录";
            btnRevokeRecord.Text = "撤销消费记录";
            // The LocalDB setting picks the OleDb path; both paths fill dtRecord and lbRecord the
            // same way.
            if (Settings.getSettingBool("LocalDB"))
            {
                FindMDB();
                return;
            }
            else
            {
                FindMySql();
            }
        }
        void FindMDBCashRecord()//查询现金消费记录
        {
            string readdata = "SELECT * FROM `record` WHERE `name` like @pay";
            try
            {
                OleDbDataAdapter mdbdata = new OleDbDataAdapter(readdata, mysql.getMDBConn());
                mdbdata.SelectCommand.Parameters.AddWithValue("@pay", "现金");
                dtRecord = new DataTable();
                mdbdata.Fill(dtRecord);
                dtRecord = MySqlHelper.SelectDataBetween(dtRecord, tbFrom.Text, tbTo.Text);
                LoadRecordToListBox(dtRecord, lbRecord);
                bRecord = true;
                Speaker.PlayAction(true);
            }
            catch (Exception)
            {
                Speaker.Speak("数据库查询失败，请联系技术支持", false, true);
            }
        }
        /// <summary>
        /// Without a selected member it loads every record whose pay column equals "刷卡"; with one,
        /// every record of that memID, newest first. Time filtering happens after Fill through
        /// SelectDataBetween, so all matching rows are read before narrowing.
        /// </summary>
        void FindMDB()//查询消费记录
        {
            if (bCashRecord)
            {
                FindMDBCashRecord();
                return;
            }
            string readdata;
            if (tbID.Text == "")
            {
                readdata = "SELECT * FROM `record` where `pay` = @pay ORDER BY time DESC";
            }
            else readdata = "SELECT * FROM `record` WHERE `memID` = @ID ORDER BY time DESC";
            try
            {
                OleDbDataAdapter mdbdata = new OleDbDataAdapter(readdata, mysql.getMDBConn());
                // Added in the same branch order as the query text above, so each query gets
                // exactly the one parameter it names.
                if (tbID.Text == "")
                {
                    mdbdata.SelectCommand.Parameters.AddWithValue("@pay", "刷卡");
                }
                else mdbdata.SelectCommand.Parameters.AddWithValue("@ID", tbID.Text);
                dtRecord = new DataTable();
                mdbdata.Fill(dtRecord);
                dtRecord = MySqlHelper.SelectDataBetween(dtRecord, tbFrom.Text, tbTo.Text);
                LoadRecordToListBox(dtRecord, lbRecord);
                bRecord = true;
                Speaker.PlayAction(true);
            }
            catch (Exception)
            {
                Speaker.Speak("数据库查询执行失败，请联系技术支持", false, true);
                return;
            }
        }
        /// <summary>
        /// Finds the member's phone number in memdt through a DataTable.Select filter; single
        /// quotes in the ID are doubled so they stay inside the filter's quoted literal. Returns ""
        /// when memdt is null or no member matches; only the first match is used.
        /// </summary>
        string getTel(string strMemID)
        {
            if (memdt == null) return "";
            DataRow[] rows = memdt.Select("memID = '" + (strMemID ?? "").Replace("'", "''") + "'");
            if (rows.Count<DataRow>() > 0)
            {
                return rows[0]["tel"].ToString();
            }
            return "";
        }
        /// <summary>
        /// Builds one item per row as memID, name, project, price, optional pay, operator,
        /// Chinese-formatted time, location and comment; when no member is selected the name
        /// carries the member's masked phone. This layout has no balance field.
        /// </summary>
        void LoadRecordToListBox_backup(DataTable dt, ListBox lb)
        {
            lb.Items.Clear();
            foreach (DataRow row in dt.Rows)
            {
                string strName = row["name"].ToString();
                if (tbID.Text == "")
                {
                    strName += "(" + Utility.HideTel(getTel(row["memID"].ToString())) + ")";
                }
                string strGrid = row["memID"].ToString() + "," + strName + "," + row["project"].ToString() + "," + row["price"].ToString() + ",";
                if (LoadConfig.GetConfigBool(mysql,"Payment",false))
                {
                    strGrid += row["pay"].ToString() + "，";
                }
                strGrid += row["operator"].ToString() + "," + Utility.toChsDateTime(row["time"].ToString(),"yy年M月d日HH点mm分") + "," + row["location"].ToString() + "," + row["comment"].ToString();
                lb.Items.Add(strGrid);
            }
        }
        /// <summary>
        /// Same row layout as LoadRecordToListBox_backup plus the balance after consumption, built
        /// first into strItems and then added in row order, so list index i matches row i of dt.
        /// The second loop adds to lbRecord itself rather than lb; every caller passes lbRecord, so
        /// both name the same list.
        /// </summary>
        void LoadRecordToListBox(DataTable dt, ListBox lb)//带余额显示方式
        {
            lb.Items.Clear();
            List<string> strItems = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                string strName = row["name"].ToString();
                // Phone masking applies only when listing all members, and not to cash rows, whose
                // name column holds "现金" rather than a member name.
                if (tbID.Text == "")
                {
                    if (strName != "现金")
                        strName += "(" + Utility.HideTel(getTel(row["memID"].ToString())) + ")";
                }
                string strGrid = "";
                string strmemID = row["memID"].ToString();
                // A row with an empty memID gets no leading field, instead of an empty first
                // column.
                if (strmemID != "")
                {
                    strGrid = strmemID + ",";
                }
                // Cash mode drops the name and balance fields because cash rows belong to no
                // member balance.
                if (bCashRecord)
                {
                    strGrid += row["project"].ToString() + "," + row["price"].ToString() + ",";
                }
                else
                    strGrid += strName + "," + row["project"].ToString() + "," + row["price"].ToString() + ",消费后余额:" + row["afterbalance"].ToString() + ",";
                // The payment field ends in a full-width comma, so the tab insertion below does
                // not add a tab after it.
                if (LoadConfig.GetConfigBool(mysql, "Payment", false))
                {
                    strGrid += row["pay"].ToString() + "，";
                }
                strGrid += row["operator"].ToString() + "," + Utility.toChsDateTime(row["time"].ToString(), "yy年M月d日HH点mm分") + "," + row["location"].ToString() + "," + row["comment"].ToString();
                strItems.Add(strGrid);
            }
            foreach (string str in strItems)
            {
                // Each ASCII comma gets a tab after it to line the fields up; for example "A,B"
                // becomes "A,\tB".
                string strTabed = str.Replace(",",",\t");
                lbRecord.Items.Add(strTabed);
            }

            // Runs after the items are in place because it measures the last item.
            DisplayHScroll();
        }

        /// <summary>
        /// Turns on horizontal scrolling and sets HorizontalExtent to the pixel width of the last
        /// item, measured in the list's font, plus a 100-pixel margin; an empty list leaves the
        /// extent unchanged. Example: a last item measuring 912.6 pixels is cut to 912 and gives an
        /// extent of 1012.
        /// </summary>
        private void DisplayHScroll()
        {
            lbRecord.IntegralHeight = true;
            lbRecord.HorizontalScrollbar = true;
            Graphics MyGraphics = lbRecord.CreateGraphics();
            if (lbRecord.Items.Count > 0)
            {
                SizeF S = MyGraphics.MeasureString(lbRecord.Items[lbRecord.Items.Count - 1].ToString(), lbRecord.Font);
                Int32 Width = (int)S.Width;
                lbRecord.HorizontalExtent = Width + 100;
            }
        }
        /// <summary>
        /// MySQL consumption query in one of three shapes: cash rows, all non-cash rows, or one
        /// member's rows. Each is limited to tbFrom..tbTo (BETWEEN includes both ends) and sorted
        /// newest first. The bounds are the text from the boxes, escaped with SqlEscape.
        /// </summary>
        void FindMySql()     //查询消费记录
        {
            string readdata = "";
            if (bCashRecord)
            {
                readdata = "SELECT * FROM `record` WHERE `name` = '现金' AND `time` BETWEEN '" + SqlEscape(tbFrom.Text) + "' AND '" + SqlEscape(tbTo.Text) + "' ORDER BY `time` DESC";
            }
            else if (tbID.Text == "")
            {
                readdata = "SELECT * FROM `record` WHERE `name` <> '现金'  AND `time` BETWEEN '"+SqlEscape(tbFrom.Text)+"' AND '"+SqlEscape(tbTo.Text)+"' ORDER BY `time` DESC";
            }
            else readdata = "SELECT * FROM `record` WHERE `memID` = '" + SqlEscape(tbID.Text) + "' AND `time` BETWEEN '" + SqlEscape(tbFrom.Text) + "' AND '" + SqlEscape(tbTo.Text) + "' ORDER BY `time` DESC";
            try
            {
                dtRecord = mysql.getData(readdata);
                if (dtRecord.Rows.Count > 0)
                {
                    // When no member is selected, only rows from the configured Location or with
                    // an empty location are kept. The table is copied, cleared and refilled with
                    // the kept rows' values, so dtRecord stays in query order and matches the list
                    // built from it.
                    if (tbID.Text == "")
                    {
                        DataTable dtTarget = dtRecord.Copy();
                        dtRecord.Rows.Clear();
                        foreach (DataRow row in dtTarget.Rows)
                        {
                            if (row["location"].ToString() == Settings.getSettingString("Location") || row["location"].ToString() =="")
                                dtRecord.Rows.Add(row.ItemArray);
                        }
                    }
                    LoadRecordToListBox(dtRecord, lbRecord);
                    bRecord = true;
                    Speaker.PlayAction(true);
                }
                else
                {
                    // An empty result only clears the list: bRecord and mode keep their previous
                    // values and dtRecord now holds the empty table.
                    lbRecord.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                // The message shows the SQL text and the exception details to the operator.
                MessageBox.Show("数据库查询错误,SQL语句是" + readdata + ex.ToString());
            }
        }
        /// <summary>
        /// Writes the window for the checked preset into tbFrom and tbTo as yyyy-MM-dd HH:mm:ss.
        /// Custom windows are left as they are, and only preset windows disable the boxes.
        /// Utility.OffsetTime adjusts a time using settings read through mysql, and every preset
        /// except All time passes at least one boundary through it.
        /// </summary>
        void SetTime()
        {
            DateTime dtNow = DateTime.Now;
            DateTime dtToday = dtNow.Date;

            // Returns before the boxes are disabled, so a custom window stays editable.
            if (rbCustom.Checked) return;          

            tbTo.Enabled = tbFrom.Enabled = false;

            if (rbToday.Checked)
            {
                // If the offset boundary for today lies in the future, the window starts at that
                // boundary one day earlier. Example: if OffsetTime returns today's 10:00 while it
                // is 08:00, tbFrom becomes yesterday's 10:00 and tbTo is now.
                DateTime from = DateTime.Now;
                from = Utility.OffsetTime(mysql, from);
                if (from > DateTime.Now)
                    from = from.AddDays(-1);
                tbFrom.Text = from.ToString(("yyyy-MM-dd HH:mm:ss"));
                tbTo.Text = (DateTime.Now).ToString(("yyyy-MM-dd HH:mm:ss"));
            }
            else if (rbYesterday.Checked)
            {
                // Yesterday spans the 24 hours ending at the offset boundary; unlike Today there
                // is no future check, so a boundary still ahead of the clock puts part of the
                // window after now.
                DateTime to = DateTime.Now;
                to = Utility.OffsetTime(mysql, to);
                DateTime dtBarTime = to;
                DateTime dtBarTimeYesterday = dtBarTime.AddDays(-1);
                tbFrom.Text = (dtBarTimeYesterday.ToString(("yyyy-MM-dd HH:mm:ss")));
                tbTo.Text = (dtBarTime.ToString(("yyyy-MM-dd HH:mm:ss")));

            }
            else if (rbTheDayBefore.Checked)
            {
                DateTime to = DateTime.Now;
                to = Utility.OffsetTime(mysql, to);
                DateTime dtBarTime = to;
                // Day before yesterday is the Yesterday window moved back by one day: it ends
                // where Yesterday starts.
                DateTime dtBarTimeYesterday = dtBarTime.AddDays(-1);
                DateTime dtBarDayBeforeYesterday = dtBarTimeYesterday.AddDays(-1);
                tbFrom.Text = (dtBarDayBeforeYesterday.ToString(("yyyy-MM-dd HH:mm:ss")));
                tbTo.Text = (dtBarTimeYesterday.ToString(("yyyy-MM-dd HH:mm:ss")));

            }
            else if (rbMonth.Checked)
            {
                // AddDays(1 - Day) steps back to day 1 of the current month at midnight; on day 15
                // it subtracts 14 days. That midnight is then offset, and the window runs to now.
                DateTime begin = dtToday.AddDays(1 - dtToday.Day);
                begin = Utility.OffsetTime(mysql, begin);
                tbFrom.Text = begin.ToString(("yyyy-MM-dd HH:mm:ss"));

                tbTo.Text = (DateTime.Now).ToString(("yyyy-MM-dd HH:mm:ss"));
            }
            else if (rbLastMonth.Checked)
            {
                // Last month runs from the offset first day of the previous month to the offset
                // first day of this month, so it ends exactly where the This month window starts.
                DateTime lastmonthbegin = dtToday.AddDays(1 - dtToday.Day);
                lastmonthbegin = lastmonthbegin.AddMonths(-1);
                lastmonthbegin = Utility.OffsetTime(mysql, lastmonthbegin);
                tbFrom.Text = (lastmonthbegin.ToString("yyyy-MM-dd HH:mm:ss"));

                DateTime monthbegin = dtToday.AddDays(-dtToday.Day + 1);
                monthbegin = Utility.OffsetTime(mysql, monthbegin);
                tbTo.Text = (monthbegin.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if(rbAllTime.Checked)
            {
                // All time starts at a fixed timestamp rather than a computed one, ends now, and
                // is not offset.
                tbFrom.Text = "2010-06-18 00:00:00";
                tbTo.Text = (DateTime.Now).ToString(("yyyy-MM-dd HH:mm:ss"));
            }
        }

        /// <summary>
        /// Puts the form in RECHARGE mode: modify is hidden and the revoke caption becomes the
        /// recharge text that btnRevokeRecord_Click checks. bRecord is cleared at the end whatever
        /// the query did, so modify and statistics refuse until a consumption query runs again.
        /// </summary>
        public void btnRecharge_Click(Object sender, EventArgs e)
        {
            mode = FindMode.RECHARGE;
            btnModifyRecord.Visible = false;
            btnRevokeRecord.Visible = true;
            btnModifyRecord.Text = "修改充值记录";
            btnRevokeRecord.Text = "撤销充值记录";
            if (Settings.getSettingBool("LocalDB"))
            {
                FindRechargeMDB();
            }
            else
            {
                FindRechargeMySql();
            }
            bRecord = false;
        }

        void FindRechargeMDB()
        {
            string readdata = "";
            if (tbID.Text == "")
            {
                readdata = "select * from recharge order by time desc";
            }
            else readdata = "select * from recharge where memID = @ID order by time desc";
            try
            {
                OleDbDataAdapter mdbdata = new OleDbDataAdapter(readdata, mysql.getMDBConn());
                mdbdata.SelectCommand.Parameters.AddWithValue("@ID", tbID.Text);
                DataTable dt = new DataTable();
                mdbdata.Fill(dt);
                // Time filtering is done in memory after Fill. The rows go to a local table, not
                // dtRecord, so in local mode dtRecord keeps the previous query's rows; recharge
                // revoke is refused in local mode in any case.
                dt = MySqlHelper.SelectDataBetween(dt, tbFrom.Text, tbTo.Text);
                LoadRechargeToListBox(dt, lbRecord);
                bRecord = false;
                Speaker.PlayAction(true);
            }
            catch (Exception)
            {
                Speaker.Speak("数据库查询执行失败，请联系技术支持", false, true);
                return;
            }
        }
        /// <summary>
        /// One item per row: memID, name, balance before, amount, an optional bonus when the
        /// "Largess" option is on, balance after, Chinese-formatted time and location.
        /// </summary>
        void LoadRechargeToListBox(DataTable dt, ListBox lb)
        {
            lb.Items.Clear();
            foreach (DataRow row in dt.Rows)
            {
                string strtemp = row["memID"].ToString() + "," + row["name"].ToString() + ",充值前:" + row["before"].ToString() + ",充值:" + row["recharge"].ToString();
                if (LoadConfig.GetConfigBool(mysql,"Largess",false))
                {
                    strtemp += ",赠送:" + row["largess"].ToString();
                }
                string strGrid = strtemp + ",充值后:" + row["after"].ToString() + ",时间:" + Utility.toChsDateTime(row["time"].ToString(),"yy年M月d日HH点mm分") + "," + row["location"].ToString();
                lb.Items.Add(strGrid);
            }
        }
        /// <summary>
        /// Without a selected member the query is limited to the configured Location; with one it
        /// covers all locations. Results are kept in dtRecord so RevokeRechargeMySql can take the
        /// selected row by list index.
        /// </summary>
        void FindRechargeMySql()
        {
            string readdata = "";
            if (tbID.Text == "")
            {
                readdata = "SELECT * FROM `recharge` WHERE `location` = '" + SqlEscape(Settings.getSettingString("Location")) + "' AND `time` BETWEEN '" + SqlEscape(tbFrom.Text) + "' AND '" + SqlEscape(tbTo.Text) + "' ORDER BY `time` DESC";
            }
            else
                readdata = "SELECT * FROM `recharge` WHERE `memID` = '" + SqlEscape(tbID.Text) + "' AND `time` BETWEEN '" + SqlEscape(tbFrom.Text) + "' AND '" + SqlEscape(tbTo.Text) + "' ORDER BY `time` DESC";
            try
            {
                dtRecord = mysql.getData(readdata);
                LoadRechargeToListBox(dtRecord, lbRecord);
                Speaker.PlayAction(true);
                bRecord = false;
            }
            catch
            {
                Speaker.Speak("数据库查询错误，SQL语句" + readdata, false, true);
            }
        }

        /// <summary>
        /// Closes with DialogResult.Cancel.
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview lets the form see these keys before the focused control. Escape closes the
        /// form; Ctrl+Left and Ctrl+Right move the window one step back or forward and rerun the
        /// last query; Ctrl+T shows the statistics.
        /// </summary>
        private void FindCustomer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            
            if (e.KeyCode == Keys.Left && e.Control)
            {
                this.MoveLast();
                this.ClickFind();
            }
            else if (e.KeyCode == Keys.Right && e.Control)
            {
                MoveNext();
                this.ClickFind();
            }
            else if (e.KeyCode == Keys.T && e.Control)
            {
                btnTotal_Click(null, null);
            }
        }

        /// <summary>
        /// Reruns the query matching mode with the current tbFrom and tbTo, then focuses the list;
        /// with mode NONE it only focuses the list.
        /// </summary>
        private void ClickFind()
        {
            if (mode == FindMode.RECORD)
                btnFind_Click(null,null);
            else if (mode == FindMode.RECHARGE)
                btnRecharge_Click(null, null);
            else if (mode == FindMode.HISTORY)
                btnFindHistory_Click(null, null);
            lbRecord.Focus();
        }

        /// <summary>
        /// Steps the window forward: Day before yesterday to Yesterday, Yesterday to Today, Last
        /// month to This month. Today and This month are the newest presets, so nothing changes;
        /// All time matches no branch and also stays; a custom window shifts by a day or a month.
        /// </summary>
        private void MoveNext()
        {
            if (rbToday.Checked)
                return;
            else if (rbYesterday.Checked)
            {
                rbToday.Checked = true;
                SetTime();
                return;
            }
            else if (rbTheDayBefore.Checked)
            {
                rbYesterday.Checked = true;
                SetTime();
                return;
            }
            else if (rbMonth.Checked)
                return;
            else if (rbLastMonth.Checked)
            {
                rbMonth.Checked = true;
                SetTime();
                return;
            }
            else if (rbCustom.Checked)
                MoveFromTo(true);
        }

        /// <summary>
        /// Shifts both ends of the custom window by one day when it spans at most 24 hours,
        /// otherwise by one calendar month, forward when bNext is true. Examples: a 24-hour window
        /// moves a day; a 48-hour window moves a month. The new values are written without seconds;
        /// if either box fails to parse, both keep their text.
        /// </summary>
        private void MoveFromTo(bool bNext)
        {
            try
            {
                DateTime dtFrom = DateTime.Parse(tbFrom.Text);
                DateTime dtTo = DateTime.Parse(tbTo.Text);
                TimeSpan ti = dtTo - dtFrom;
                bool bDay = (ti.TotalHours > 24) ? false : true;

                int iSymbol = bNext ? 1 : -1;
                if (bDay)
                {
                    dtFrom = dtFrom.AddDays(iSymbol);
                    dtTo = dtTo.AddDays(iSymbol);
                }
                else
                {
                    dtFrom = dtFrom.AddMonths(iSymbol);
                    dtTo = dtTo.AddMonths(iSymbol);
                }
                tbFrom.Text = dtFrom.ToString("yyyy-MM-dd HH:mm");
                tbTo.Text = dtTo.ToString("yyyy-MM-dd HH:mm");
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Steps the window back: Today to Yesterday to Day before yesterday, and This month to
        /// Last month. From Day before yesterday or Last month it shifts the current text with
        /// MoveFromTo, then clears bInputFromTo before checking rbCustom so no dialog replaces the
        /// shifted range. Last month spans more than 24 hours and moves back a whole month; Day
        /// before yesterday spans exactly 24 hours and moves back a day.
        /// </summary>
        private void MoveLast()
        {
            if (rbToday.Checked)
            {
                rbYesterday.Checked = true;
                SetTime();
                return;
            }
            else if (rbYesterday.Checked)
            {
                rbTheDayBefore.Checked = true;
                SetTime();
                return;
            }
            else if (rbTheDayBefore.Checked)
            {
                MoveFromTo(false);
                bInputFromTo = false;
                rbCustom.Checked = true;
                return;
            }
            else if (rbMonth.Checked)
            {
                rbLastMonth.Checked = true;
                SetTime();
                return;
            }
            else if (rbLastMonth.Checked)
            {
                MoveFromTo(false);
                bInputFromTo = false;
                rbCustom.Checked = true;
                return;
            }
            else if (rbCustom.Checked)
                MoveFromTo(false);
        }

        /// <summary>
        /// Attached to rbToday in the designer; like the other preset Click handlers it recomputes
        /// the window.
        /// </summary>
        private void rbWeek_Click(object sender, EventArgs e)
        {
            SetTime();
        }

        private void rbMonth_Click(object sender, EventArgs e)
        {
            SetTime();
        }

        private void rbLastMonth_Click(object sender, EventArgs e)
        {
            SetTime();
        }

        private void rbCustom_Click(object sender, EventArgs e)
        {
            SetTime();
        }

        private void tbID_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every change of the keyword text. ParseKeyword and GetColName turn the input
        /// into a value and the member column to match it against; memdt is then filtered for exact
        /// equality. One match is taken at once, and several are offered one by one in OK/Cancel
        /// boxes. The lookup reads memdt, so it works only outside cash mode.
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            string keyword = Utility.ParseKeyword(tbKeyword.Text);
            string colname = SwingCard.GetColName(keyword);
            // Quotes in the value are doubled for the filter expression; colname is used as given.
            DataRow[] rows = memdt.Select(colname + " = '" + (keyword ?? "").Replace("'", "''") + "'");
            DataRow foundrow = null;

            if (rows.Count<DataRow>() == 1)
            {
                foundrow = rows[0];
            }
            else if (rows.Count<DataRow>() > 1)
            {
                // Each candidate gets its own box; OK picks it and stops the loop.
                foreach (DataRow row in rows)
                {
                    string strTitle = "符合查询条件的会员有多个，请选择";
                    string strComment = "卡号：" + row["memID"].ToString() + "\n姓名：" + row["name"].ToString() + "\n会员类型：" + row["type"].ToString()
                        + "\n\n这个会员是你要找的吗？如果是，请点击[确定]，点击[取消]查找下一个会员。";
                    if (MessageBox.Show(strComment, strTitle, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        foundrow = row;
                        break;
                    }
                }
            }
            // No match, or Cancel on every candidate, clears the member so the next query covers
            // all members.
            if (foundrow == null)
            {
                tbID.Text = "";
                tbName.Text = "";
            }
            else
            {
                // The name box shows the name with the masked phone, and a chime confirms the
                // match.
                tbID.Text = foundrow["memID"].ToString();
                tbName.Text = foundrow["name"].ToString() + "(" + Utility.HideTel(foundrow["tel"].ToString()) + ")";
                Speaker.DingDong();
            }
        }
        /// <summary>
        /// Snapshot of the selected consumption record, filled by getRecordInfo and read by modify,
        /// revoke and the cancel notices. RevokeRecordMySql sets strRecordPrice to "0" for score
        /// cards before the notice is sent, so the notice then shows that value.
        /// </summary>
        string strRecordID = "";
        string strRecordPrice = "";
        string strRecordCut = "";
        string strRecordProject = "";
        string strRecordClock = "";
        string strRecordOperator = "";
        string strRecordmemID = "";
        string strRecordName = "";
        string strRecordTime = "";
        string strRecordPayment = "";
        string strRecordBell = "";
        /// <summary>
        /// Copies the row at index in dtRecord into the strRecord* fields and returns false for an
        /// index outside the table, including -1 when nothing is selected. dtRecord must not be
        /// null; callers that check bRecord first reach this only after a consumption query. The
        /// time is normalised to yyyy-MM-dd HH:mm, and kept as raw text when it does not parse.
        /// </summary>
        private bool getRecordInfo(int index)
        {
            if (index < 0 || index >= dtRecord.Rows.Count)
            {
                return false;
            }
            DataRow row = dtRecord.Rows[index];
            strRecordID = row["Id"].ToString();
            strRecordmemID = row["memID"].ToString();
            strRecordName = row["name"].ToString();
            strRecordProject = row["project"].ToString();
            strRecordClock = row["clock"].ToString();
            strRecordPrice = row["price"].ToString();
            strRecordOperator = row["operator"].ToString();
            strRecordCut = row["cut"].ToString();
            strRecordPayment = row["pay"].ToString();
            strRecordBell = row["bell"].ToString();
            try
            {
                string strtemp = row["time"].ToString();
                strRecordTime = DateTime.Parse(strtemp).ToString("yyyy-MM-dd HH:mm");
            }
            catch (Exception)
            {
                strRecordTime = row["time"].ToString();
            }
            return true;
        }

        /// <summary>
        /// Checks run in this order: permission, a selected item, operator confirmation. The revoke
        /// caption, set by btnFind_Click or btnRecharge_Click, picks recharge or consumption; local
        /// mode refuses both after the backup. The matching query reruns afterwards to refresh the
        /// list.
        /// </summary>
        private void btnRevokeRecord_Click(object sender, EventArgs e)
        {
            if (!lg.Enable("修改撤销记录"))
            {
                Speaker.PlayFailed();
                Utility.ShowError("当前用户没有使用此功能的权限，请联系总经理修改权限。");
                return;
            }
            // lbRecord.Text is empty when no item is selected.
            if (lbRecord.Text == "")
            {
                Utility.ShowError("请先选中需要撤销的记录。");
                return;
            }
            if (MessageBox.Show("你真的要撤销此记录吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // The backup is taken only after the operator confirms and before any data changes.
            Form1.ActionBackup(mysql, "撤销记录");

            if (btnRevokeRecord.Text == "撤销充值记录")
            {
                if (Settings.getSettingBool("LocalDB"))
                {
                    MessageBox.Show("本地版不支持充值记录的撤销。如需此功能，请联系电话或微信100-000-00000，升级购买网络版。");
                    return;
                }
                else
                    RevokeRechargeMySql();

                btnRecharge_Click(null, null);
            }
            else
            {
                if (Settings.getSettingBool("LocalDB"))
                {
                    MessageBox.Show("本地版不支持消费记录的撤销。如需此功能，请联系电话或微信100-000-00000，升级购买网络版。");
                    return;
                }
                else
                    RevokeRecordMySql();

                btnFind_Click(null, null);
            }
        }

        /// <summary>
        /// Reverses the selected MySQL recharge: the balance drops by recharge plus bonus, e.g. a
        /// recharge of "100" with a bonus of "20" subtracts 120. When the BalanceTimes option is on
        /// and the member's type is a times card, times also drops by ConvertTimes for that amount;
        /// otherwise it drops by 0. A failed member update ends without a message.
        /// </summary>
        private void RevokeRechargeMySql()
        {
            int index = lbRecord.SelectedIndex;
            DataRow row = dtRecord.Rows[index];
            string memID = row["memID"].ToString();
            string RecordID = row["Id"].ToString();
            string strRecharge = row["recharge"].ToString();
            string strLargess = row["largess"].ToString();
            float fValue = 0;//充值金额加赠送的总和
            fValue = Utility.AddFloatStr(strRecharge, strLargess);
            string strValue = fValue.ToString();
            string strTimes = "0";
            if (LoadConfig.GetConfigBool(mysql,"BalanceTimes",false))
            {
                string strType = "";
                string strSQL = "select * from member where memID = '" + SqlEscape(memID) + "'";
                DataTable dtmem = mysql.getData(strSQL);
                // If the member row is missing, strType stays empty.
                try
                {
                    strType = dtmem.Rows[0]["type"].ToString();
                }
                catch (Exception)
                {

                }
                if (SwingCard.isTimesCard(mysql, strType))
                {
                    strTimes = SwingCard.ConvertTimes(mysql, strType, strValue, SwingCard.getStandardPrice(mysql, strType));
                }
            }
            // Balance and times are changed in one statement, so both change or neither does.
            string readdata = "update member set balance = balance - " + strValue + ",times = times - " + strTimes + " where memID = '" + SqlEscape(memID) + "'";
            int rs = mysql.executeSQL(readdata);
            Log.log("撤销充值记录:" + readdata);
            // The recharge row is deleted only when exactly one member row changed.
            if (rs == 1)
            {
                readdata = "delete from recharge where Id = '" + SqlEscape(RecordID) + "'";
                mysql.executeSQL(readdata);
                Log.log("撤销充值记录:" + readdata);
                Speaker.PlayAction(true);
                return;
            }
        }

        /// <summary>
        /// 判断当前选中的消费记录是否是积分会员消费记录
        /// </summary>
        /// <returns></returns>
        bool isScoreCard()
        {
            // Returns true when nothing valid is selected, after speaking a prompt; its callers
            // reach it only after their own getRecordInfo check succeeded. The member's type comes
            // from a linear scan of memdt as loaded in Init, and Utility.isScoreCard decides from
            // that type and the member-type table.
            int index = lbRecord.SelectedIndex;
            if (!getRecordInfo(index))
            {
                Speaker.Speak("请先选中需要操作的消费记录", false, true);
                return true;
            }
            string strMemType = "";
            foreach (DataRow row in memdt.Rows)
            {
                if (row["memID"].ToString() == strRecordmemID)
                {
                    strMemType = row["type"].ToString();
                    break;
                }
            }
            DataTable dtType = LoadConfig.LoadMemberType(mysql);
            return Utility.isScoreCard(strMemType, dtType);
        }
        void RevokeRecordMDB()
        {
            if (!bRecord)
            {
                Speaker.Speak("请先查询消费记录", false, true);
                return;
            }
            int index = lbRecord.SelectedIndex;
            if (!getRecordInfo(index))
            {
                Speaker.Speak("请先选中需要操作的消费记录", false, true);
                return;
            }
            int rs = 1;
            string readdata = "";
            if (!bCashRecord)
            {
                // Read before the update so the history row records the balance as it was.
                string strOldBalance = getOldBalance(mysql, strRecordmemID);
                readdata = "update member t set t.balance = t.balance + @balance,t.score = t.score -  @price / 10 where memID = @ID";
                OleDbDataAdapter mdbdata = new OleDbDataAdapter();
                OleDbCommand comdb = new OleDbCommand(readdata, mysql.getMDBConn());
                if (comdb != null)
                {
                    if (isScoreCard())
                    {
                        comdb.Parameters.AddWithValue("@balance", "0");
                    }
                    else
                        comdb.Parameters.AddWithValue("@balance", strRecordPrice);
                    comdb.Parameters.AddWithValue("@price", strRecordPrice);
                    comdb.Parameters.AddWithValue("@ID", strRecordmemID);
                    mdbdata.UpdateCommand = comdb;
                    rs = mdbdata.UpdateCommand.ExecuteNonQuery();
                    // Times and the history row are written only when exactly one member row
                    // changed, and before the record is deleted.
                    if (rs == 1)
                    {
                        //添加余额变动记录
                        string strNewBalance = Utility.getBalance(mysql, strRecordmemID);
                        UpdateTimes(mysql, strRecordmemID, strNewBalance);
                        AddBalanceHistory(mysql, strRecordmemID, strRecordName, strOldBalance, strRecordPrice, "0", "撤销消费记录");
                    }
                }
            }
            // rs is 1 here for cash records or after a one-row member update.
            if (rs == 1)
            {
                readdata = "delete from record where Id = @RecordID";
                OleDbDataAdapter mdbdata = new OleDbDataAdapter();
                OleDbCommand comdb = new OleDbCommand(readdata, mysql.getMDBConn());
                comdb.Parameters.AddWithValue("@RecordID", strRecordID);
                mdbdata.DeleteCommand = comdb;
                rs = mdbdata.DeleteCommand.ExecuteNonQuery();
                if (rs == 1)
                {
                    Speaker.Speak("成功撤销消费记录", false, true);
                    Speaker.PlayAction(true);
                    btnFind_Click(null, null);
                }
            }
            else
            {
                Speaker.Speak("撤销消费记录失败，请检查网络或联系技术支持", false, true);
                Speaker.PlayFailed();
            }
        }

        /// <summary>
        /// MySQL consumption revoke. For member records the old balance is read first, the price is
        /// replaced by "0" for score cards, and one statement adds the price back to the balance
        /// and subtracts price/ScoreBase from the score; with "0" neither changes. MySQL converts
        /// the quoted price to a number for the arithmetic. Cash records skip the member update and
        /// start from an empty old balance. Any failure ends in the spoken failure message.
        /// </summary>
        void RevokeRecordMySql()
        {
            if (!bRecord)
            {
                Speaker.Speak("请先查询消费记录", false, true);
                return;
            }
            int index = lbRecord.SelectedIndex;
            if (!getRecordInfo(index))
            {
                Speaker.Speak("请先选中需要操作的消费记录", false, true);
                return;
            }
            int rs = 1;
            string readdata = "";
            string strOldBalance = "";
            if (!bCashRecord)
            {
                strOldBalance = getOldBalance(mysql, strRecordmemID);
                if (isScoreCard())
                {
                    strRecordPrice = "0";
                }
                readdata = "update member t set t.balance = t.balance + '" + SqlEscape(strRecordPrice) + "',t.score = t.score - '" + SqlEscape(strRecordPrice) + "' / " + LoadConfig.GetConfig(mysql, "ScoreBase", false) + " where memID = '" + SqlEscape(strRecordmemID) + "'";
                rs = mysql.executeSQL(readdata);
            }
            if (rs == 1)
            {
                // Read after the update so the times value and the notice use the restored
                // balance.
                string strNewBalance = Utility.getBalance(mysql, strRecordmemID);
                UpdateTimes(mysql, strRecordmemID, strNewBalance);

                // Times are already recomputed at this point, even if this delete then fails.
                readdata = "delete from record where Id = '" + SqlEscape(strRecordID) + "'";
                rs = mysql.executeSQL(readdata);
                if (rs == 1)
                {
                    // Runs only after a one-row delete; a new price of "0.0" makes the history
                    // amount equal to the revoked price.
                    AddBalanceHistory(mysql, strRecordmemID, strRecordName, strOldBalance, strRecordPrice, "0.0", "撤销消费记录");
                    SendCancelNotice(strNewBalance);
                    Speaker.Speak("成功撤销消费记录", false, true);
                    Speaker.PlayAction(true);
                    btnFind_Click(null, null);
                    return;
                }
            }
            Speaker.Speak("撤销消费记录失败，请检查网络或联系技术支持", false, true);
            Speaker.PlayFailed();
            return;
        }
        /// <summary>
        /// 向会员发送消费撤销信息通知
        /// </summary>
        void SendCancelNotice(string strNewBalance)
        {
            // Sends nothing unless the EnableWeixin option is on. A non-empty
            // WeixinTemplateCancelSwingcardLM setting selects the template with time1, thing2 and
            // amount fields; otherwise the keyword1 to keyword4 template is used.
            if (LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
            {
                string LMWeixinTemplate = LoadConfig.GetConfig(mysql, "WeixinTemplateCancelSwingcardLM", false);
                if (LMWeixinTemplate != "")
                {
                    SendCancelNoticeWeixinLM(strNewBalance);
                }
                else
                    SendCancelNoticeWeixin(strNewBalance);
            }
        }

        /// <summary>
        /// Sends the cancel template to the member's WeChat openid, returning silently when the
        /// member has none. The fields carry the record time, project, price and new balance, with
        /// the balance in red, and the call uses a 10000 ms timeout. An exception is shown in a
        /// message box, and a non-zero errcode is spoken.
        /// </summary>
        void SendCancelNoticeWeixinLM(string strNewBalance)
        {
            string openid = Utility.getOpenIDbymemID(mysql, strRecordmemID);
            if (openid == "") return;
            string accessToken = Utility.getAccessToken(mysql);
            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateCancelSwingcardLM", false);
            string url = "";
            Form1.TemplateDataCancelSwingcard templateData = new Form1.TemplateDataCancelSwingcard
            {
                first = new TemplateDataItem("您在" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") + "的消费已经被商家撤销！", "#000000"),
                time1 = new TemplateDataItem(strRecordTime, "#000000"),
                thing2 = new TemplateDataItem(strRecordProject, "#000000"),
                amount3 = new TemplateDataItem(strRecordPrice + "元", "#000000"),
                amount4 = new TemplateDataItem(strNewBalance + "元", "#ff0000"),
                remark = new TemplateDataItem(LoadConfig.GetConfig(mysql, "SMSComment", false), "#000000")
            };
            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult jsonResult = null;
            try
            {
                jsonResult = TemplateApi.SendTemplateMessage(accessToken, openid, templateId, url, templateData, null, 10000);//对用户发送通知
            }
            catch (Exception e)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + e.ToString());
                return;
            }
            if (jsonResult != null)
            {
                if (jsonResult.errcode != 0)
                    Speaker.SpeakError("发送微信通知失败(错误代码:" + jsonResult.errcode + ")，请联系技术支持");
            }
        }

        /// <summary>
        /// Same as SendCancelNoticeWeixinLM, except that the template id comes from
        /// WeixinTemplateCancelSwingcard and the values go into keyword1 to keyword4.
        /// </summary>
        void SendCancelNoticeWeixin(string strNewBalance)
        {
            string openid = Utility.getOpenIDbymemID(mysql, strRecordmemID);
            if (openid == "") return;
            string accessToken = Utility.getAccessToken(mysql);
            string templateId = LoadConfig.GetConfig(mysql, "WeixinTemplateCancelSwingcard", false);
            string url = "";
            Form1.TemplateDataCancelSwingcard templateData = new Form1.TemplateDataCancelSwingcard
            {
                first = new TemplateDataItem("您在" + LoadConfig.GetConfig(mysql, "title", false) + Settings.getSettingString("Location") + "的消费已经被商家撤销！", "#000000"),
                keyword1 = new TemplateDataItem(strRecordTime, "#000000"),
                keyword2 = new TemplateDataItem(strRecordProject, "#000000"),
                keyword3 = new TemplateDataItem(strRecordPrice + "元", "#000000"),
                keyword4 = new TemplateDataItem(strNewBalance + "元", "#ff0000"),
                remark = new TemplateDataItem(LoadConfig.GetConfig(mysql, "SMSComment", false), "#000000")
            };
            Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage.SendTemplateMessageResult jsonResult = null;
            try
            {
                jsonResult = TemplateApi.SendTemplateMessage(accessToken, openid, templateId, url, templateData, null, 10000);//对用户发送通知
            }
            catch (Exception e)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + e.ToString());
                return;
            }
            if (jsonResult != null)
            {
                if (jsonResult.errcode != 0)
                    Speaker.SpeakError("发送微信通知失败(错误代码:" + jsonResult.errcode + ")，请联系技术支持");
            }
        }

        /// <summary>
        /// When the BalanceTimes option is on, sets the member's times to ConvertTimes of the new
        /// balance, recomputing it from the balance instead of adjusting it by a difference. The
        /// member type is looked up twice, and each lookup reloads the member table through
        /// getMemberType.
        /// </summary>
        void UpdateTimes(MySqlHelper mysql, string strRecordmemID, string strNewBalance)
        {
            if (LoadConfig.GetConfigBool(mysql, "BalanceTimes", false))
            {
                string times = SwingCard.ConvertTimes(mysql, getMemberType(mysql, strRecordmemID), strNewBalance, SwingCard.getStandardPrice(mysql, getMemberType(mysql, strRecordmemID)));
                string readdata = "update member set times = " + times + " where memID = '" + SqlEscape(strRecordmemID) + "'";
                mysql.executeSQL(readdata);
            }
        }

        /// <summary>
        /// Reads a fresh member table rather than memdt and returns the type of the first row with
        /// this memID; returns "" when the table is null or the member is missing.
        /// </summary>
        string getMemberType(MySqlHelper mysql, string strRecordmemID)
        {
            DataTable dt = Form1.getMemberTable(mysql);
            if (dt == null) return "";
            foreach (DataRow row in dt.Rows)
            {
                if (row["memID"].ToString() == strRecordmemID)
                {
                    return row["type"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Local mode is refused first; then permission, a prior consumption query and a valid
        /// selection are required. The backup is taken before the dialog opens, so it happens even
        /// if the dialog is cancelled. ModifyRecord is filled with the selected record's values and
        /// the project and operator lists.
        /// </summary>
        private void btnModifyRecord_Click(object sender, EventArgs e)
        {
            if (Settings.getSettingBool("LocalDB"))
            {
                MessageBox.Show("本地版不支持记录的修改。如需此功能，请联系电话或微信100-000-00000，升级购买网络版。");
                return;
            }
            if (!lg.Enable("修改撤销记录"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }
            if (!bRecord)
            {
                Speaker.Speak("请先查询记录", false, true);
                return;
            }
            if(!getRecordInfo(lbRecord.SelectedIndex))
            {
                Speaker.Speak("请先选中需要操作的消费记录", false, true);
                return;
            }

            Form1.ActionBackup(mysql, "修改消费记录");
            ModifyRecord mr = new ModifyRecord("修改"+strRecordName+"在"+strRecordTime+"的消费记录",LoadConfig.LoadProject(mysql),LoadConfig.LoadOperator(mysql,true),strRecordProject,strRecordOperator,strRecordClock,strRecordPrice,strRecordCut,strRecordTime,strRecordPayment,strRecordBell);
            if(mr.ShowDialog() == DialogResult.OK)
            {
                // The old balance is read before the member update so the history row starts from
                // it.
                string strNewPrice = mr.getPrice();
                string strOldBalance = getOldBalance(mysql, strRecordmemID);
                int rs = 1;
                string readdata = "";
                if (!bCashRecord)
                {
                    // Score cards change only the score, by (new - old)/ScoreBase; other members
                    // also get balance + old - new. Example: a price of 100 changed to 80 with
                    // ScoreBase 10 adds 20 to the balance and -2 to the score.
                    if (isScoreCard())
                    {
                        readdata = "update member t set t.score = t.score + ('" + SqlEscape(strNewPrice) + "' - '" + SqlEscape(strRecordPrice) + "') / " + LoadConfig.GetConfig(mysql, "ScoreBase", false) + " where memID = '" + SqlEscape(strRecordmemID) + "'";
                    }
                    else
                        readdata = "update member t set t.balance = t.balance + '" + SqlEscape(strRecordPrice) + "' - '" + SqlEscape(strNewPrice) + "',t.score = t.score + ('" + SqlEscape(strNewPrice) + "' - '" + SqlEscape(strRecordPrice) + "') / " + LoadConfig.GetConfig(mysql, "ScoreBase", false) + " where memID = '" + SqlEscape(strRecordmemID) + "'";
                    rs = mysql.executeSQL(readdata);
                    Log.log("修改会员:" + readdata);
                }
                // rs is 1 here for cash records, which skip the member update.
                if (rs == 1)
                {
                    string strNewBalance = Utility.getBalance(mysql, strRecordmemID);
                    UpdateTimes(mysql, strRecordmemID, strNewBalance);

                    // Overwrites every editable field of the record with the dialog's values,
                    // including payment, bell and time.
                    readdata = "update record t set t.project = '" + SqlEscape(mr.getProject()) + "',t.clock = '" + SqlEscape(mr.getClock()) + "',t.price = '" + SqlEscape(mr.getPrice()) + "',t.operator = '" + SqlEscape(mr.getOperator()) + "',t.cut = '" + SqlEscape(mr.getCut()) + "',t.pay = '" + SqlEscape(mr.getPayment()) + "',t.bell = '" + SqlEscape(mr.getBell()) + "',t.time = '" + SqlEscape(mr.getTime()) + "' where t.Id = '" + SqlEscape(strRecordID) + "'";
                    // The OleDb branch updates only project, clock, price, operator and cut,
                    // binding parameters by position.
                    if (Settings.getSettingBool("LocalDB"))
                    {
                        readdata = "update record set project = @project,clock = @clock,price = @price,operator = @operator,cut = @cut where Id = @ID";
                        OleDbDataAdapter mdbdata = new OleDbDataAdapter();
                        OleDbCommand comdb = new OleDbCommand(readdata, mysql.getMDBConn());
                        comdb.Parameters.AddWithValue("@project", mr.getProject());
                        comdb.Parameters.AddWithValue("@clock", mr.getClock());
                        comdb.Parameters.AddWithValue("@price", mr.getPrice());
                        comdb.Parameters.AddWithValue("@operator", mr.getOperator());
                        comdb.Parameters.AddWithValue("@cut", mr.getCut());
                        comdb.Parameters.AddWithValue("@ID", strRecordID);
                        mdbdata.UpdateCommand = comdb;
                        try
                        {
                            rs = mdbdata.UpdateCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                        }
                    }
                    else
                    {
                        Log.log("修改消费记录:" + readdata);
                        rs = mysql.executeSQL(readdata);
                    }
                    if (rs == 1)
                    {
                        // Old and new prices give the history amount; a price of 100 changed to 80
                        // records +20.
                        AddBalanceHistory(mysql, strRecordmemID, strRecordName, strOldBalance, strRecordPrice, strNewPrice, "修改消费记录");
                        Speaker.Speak("修改消费记录成功", false, true);
                        Speaker.PlayAction(true);
                        btnFind_Click(null, null);
                        return;
                    }
                }

                Speaker.SpeakError("修改消费记录失败，请检查网络或联系技术支持");
            }
        }

        /// <summary>
        /// Writes one history row: amount = old price - new price with one decimal, and current =
        /// old balance + amount. Example: an old balance of 50 with a price of 100 changed to 80
        /// gives amount 20.0 and current 70.0; for a revoke with new price "0", amount equals the
        /// price. The comment column holds the reason followed by the added and subtracted prices.
        /// A failed insert is only reported by speech.
        /// </summary>
        private void AddBalanceHistory(MySqlHelper mysql, string strmemID,string strName, string strOldBalance,string strRecordPrice,string strNewPrice, string strComment)
        {
            float fAmount = Utility.SubFloatStr(strRecordPrice, strNewPrice);
            //余额变动的金额是之前的消费价格减去最新的消费价格，如果大于零，说明价格减少了，余额应该增加，小于零说明余额减少。
            string strAmount = fAmount.ToString("f1");
            float fNewBalance = Utility.AddFloatStr(strOldBalance, strAmount);
            string strNewBalance = fNewBalance.ToString("f1");
            string readdata = "INSERT INTO `history` (`memID`, `name`, `before`, `amount`, `current`, `comment`, `time`) VALUES ('" + SqlEscape(strmemID) + "', '" + SqlEscape(strName) + "', '" + SqlEscape(strOldBalance) + "', '" + strAmount + "', '" + strNewBalance + "', '" + SqlEscape(strComment + ":加" + strRecordPrice + "减" + strNewPrice) + "', '" + Utility.getTimeString() + "')";
            int rs = mysql.executeSQL(readdata);
            if (rs != 1)
            {
                Speaker.Speak("添加余额变动记录失败，请检查网络或联系技术支持", false, true);
            }
        }

        /// <summary>
        /// Returns the balance text of the first matching row in a fresh member table, or "-1" when
        /// the table is null or the member is missing; that "-1" then becomes the starting balance
        /// of the history row.
        /// </summary>
        string getOldBalance(MySqlHelper mysql, string strmemID)
        {
            DataTable dt = Form1.getMemberTable(mysql);
            if (dt == null)return "-1";
            foreach (DataRow row in dt.Rows)
            {
                if (row["memID"].ToString() == strmemID)
                {
                    return row["balance"].ToString();
                }
            }
            return "-1";
        }

        private void rbWeek_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// HISTORY mode hides both action buttons. bRecord is cleared and dtRecord is set to null
        /// afterwards, so modify, consumption revoke and statistics refuse until a consumption
        /// query runs.
        /// </summary>
        public void btnFindHistory_Click(object sender, EventArgs e)
        {
            mode = FindMode.HISTORY;
            btnModifyRecord.Visible = false;
            btnRevokeRecord.Visible = false;
            if (Settings.getSettingBool("LocalDB"))
            {
                FindHistoryMDB();
            }
            else
                FindHistoryMySql();
            bRecord = false;
            dtRecord = null;
        }

        void FindHistoryMDB()
        {
            OleDbDataAdapter mdbdata = new OleDbDataAdapter();
            OleDbCommand cmd = null;
            if (tbID.Text == "")
            {
                string readdata = "select * from history order by time desc";
                cmd = new OleDbCommand(readdata, mysql.getMDBConn());
            }
            else
            {
                string readdata = "select * from history where memID = @ID order by time desc";
                cmd = new OleDbCommand(readdata, mysql.getMDBConn());
                cmd.Parameters.AddWithValue("@ID", tbID.Text);
            }
            mdbdata.SelectCommand = cmd;
            try
            {
                DataTable dt = new DataTable();//历史记录表
                mdbdata.Fill(dt);
                dt = MySqlHelper.SelectDataBetween(dt, tbFrom.Text, tbTo.Text);
                LoadHistoryToListBox(dt, lbRecord);
                bRecord = false;
                Speaker.PlayAction(true);
            }
            catch (Exception)
            {
                Speaker.Speak("数据库查询执行失败，请联系技术支持", false, true);
                return;
            }
        }

        /// <summary>
        /// One item per row: memID, name, balance before, change, balance after and reason. Every
        /// "-" in those fields becomes "负", so a change of -20 shows as 负20; the time is appended
        /// after that replacement and is not affected.
        /// </summary>
        void LoadHistoryToListBox(DataTable dt, ListBox lb)
        {
            lb.Items.Clear();
            foreach (DataRow row in dt.Rows)
            {
                string strtemp = row["memID"].ToString() + "," + row["name"].ToString();
                strtemp += ",变动前:" + row["before"].ToString();
                strtemp += ",变动金额:" + row["amount"].ToString();
                strtemp += ",变动后:" + row["current"].ToString();
                strtemp += ",原因:" + row["comment"].ToString();
                strtemp = strtemp.Replace("-", "负");
                strtemp += "," + Utility.toChsDateTime(row["time"].ToString(), "yy年M月d日HH点mm分");
                lb.Items.Add(strtemp);
            }
        }
        /// <summary>
        /// Same filters as FindHistoryMDB, but the window is in the WHERE clause; the rows go to a
        /// local table.
        /// </summary>
        void FindHistoryMySql()
        {
            string readdata = "";
            if (tbID.Text == "")
            {
                readdata = "SELECT * FROM `history` WHERE `time` BETWEEN '" + SqlEscape(tbFrom.Text) + "' AND '" + SqlEscape(tbTo.Text) + "' ORDER BY `time` DESC";
            }
            else readdata = "SELECT * FROM `history` WHERE `memID` = '" + SqlEscape(tbID.Text) + "' AND `time` BETWEEN '" + SqlEscape(tbFrom.Text) + "' AND '" + SqlEscape(tbTo.Text) + "' ORDER BY `time` DESC";
            try
            {
                DataTable dt = mysql.getData(readdata);
                LoadHistoryToListBox(dt, lbRecord);
                Speaker.PlayAction(true);
                bRecord = false;
            }
            catch
            {
                Speaker.Speak("数据库查询错误，SQL语句" + readdata, false, true);
            }
        }

        /// <summary>
        /// Needs a consumption query first. It sums price and clock over all rows of dtRecord,
        /// totals price per name, and totals price and clock per project. It then builds the text:
        /// the ten names with the highest spend, every project in dictionary order, the overall
        /// totals, and average records and spend per day over tbFrom..tbTo.
        /// </summary>
        private void btnTotal_Click(object sender, EventArgs e)
        {
            if (bRecord && dtRecord != null)
            {
                Dictionary<string, float> dict = new Dictionary<string, float>();//总体会员消费统计
                Dictionary<string, PriceClock> dictProject = new Dictionary<string, PriceClock>();//按项目统计消费
                float fTotalPrice = 0;
                float fTotalClock = 0;
                foreach(DataRow row in dtRecord.Rows)
                {
                    string strName = row["name"].ToString();
                    string strProject = row["project"].ToString();
                    // Price and clock must parse as floats in every row.
                    float fPrice = float.Parse(row["price"].ToString());
                    float fClock = float.Parse(row["clock"].ToString());

                    fTotalPrice += fPrice;
                    fTotalClock += fClock;

                    if (dict.ContainsKey(strName))
                    {
                        dict[strName] += fPrice;
                    }
                    else
                        dict[strName] = fPrice;

                    if (dictProject.ContainsKey(strProject))
                    {
                        dictProject[strProject].fPrice += fPrice;
                        dictProject[strProject].fClock += fClock;
                    }
                    else
                    {
                        dictProject[strProject] = new PriceClock();
                        dictProject[strProject].fPrice = fPrice;
                        dictProject[strProject].fClock = fClock;
                    }
                }
                string strTotal = "";
                strTotal = "按会员消费情况统计（消费金额前十名）" + Environment.NewLine;
                // Names are sorted by total spend, highest first.
                var list = dict.ToList();
                var q = list.OrderByDescending(x => x.Value);
                int i = 0;
                foreach (var kv in q)
                {
                    strTotal += kv.Key + ":\t" + kv.Value + "元" + Environment.NewLine;
                    ++i;
                    // Stops after ten names; with fewer names, all of them are listed.
                    if (i >= 10)
                        break;
                }
                strTotal += Environment.NewLine;
                strTotal += "按项目统计" + Environment.NewLine;
                foreach (var kv in dictProject)
                {
                    strTotal += kv.Key + "，" + kv.Value.fClock + "个钟，共消费" + kv.Value.fPrice + "元" + Environment.NewLine;
                }
                strTotal += "\n一共" + fTotalClock + "个钟，消费了" + fTotalPrice + "元\n";

                //计算均值
                strTotal += Environment.NewLine;
                strTotal += Environment.NewLine + "消费频次统计" + Environment.NewLine;
                try
                {
                    // If either bound fails to parse, the frequency lines are left out and the
                    // rest is still shown.
                    DateTime dtFrom = DateTime.Parse(tbFrom.Text);
                    DateTime dtTo = DateTime.Parse(tbTo.Text);
                    TimeSpan ti = dtTo - dtFrom;
                    float fTotalDays = (float)ti.TotalDays;

                    float fAverageFrequency = 0;
                    float fAverageExpense = 0;
                    int iTotalRecords = dtRecord.Rows.Count;
                    if (iTotalRecords != 0)
                    {
                        // Divides by the window length in days, not by the number of days with
                        // records. Example: 30 records and 900 over a 2.5-day window give 12 per
                        // day and 360 per day.
                        fAverageFrequency = (float)iTotalRecords / fTotalDays;
                        fAverageExpense = fTotalPrice / fTotalDays;
                    }

                    strTotal += "平均每天消费" + fAverageFrequency.ToString(".#") + "次。" + Environment.NewLine + "平均每天消费" + fAverageExpense.ToString(".##") + "元。";
                }
                catch (Exception)
                {

                }

                Utility.ShowBox(strTotal, "统计结果");
                return;
            }
            Speaker.PlayFailed();
            Speaker.Speak("请先查询消费记录", false, true);
        }

        private void 修改消费记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnModifyRecord_Click(null, null);
        }

        private void 撤销消费记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnRevokeRecord_Click(null, null);
        }

        private void 统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnTotal_Click(null, null);
        }

        /// <summary>
        /// Fires on both checking and unchecking. Only checking rbCustom while bInputFromTo is true
        /// opens InputFromTo, and OK copies its range into the boxes. Cancel keeps the previous
        /// text, which SetTime leaves untouched for custom windows.
        /// </summary>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (!bInputFromTo)
                return;
            if (rbCustom.Checked)
            {
                InputFromTo itfrom = new InputFromTo();
                if (itfrom.ShowDialog() == DialogResult.OK)
                {
                    string from = itfrom.getFrom();
                    string to = itfrom.getTo();
                    tbFrom.Text = from;
                    tbTo.Text = to;
                }
            }
        }

        /// <summary>
        /// Resends the consumption notice for the selected row of dtRecord, using the record's
        /// stored after-consumption balance rather than the current one. The openid is found by
        /// scanning a freshly loaded member table and stays "" when the member is missing.
        /// </summary>
        private void 重发微信通知ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbRecord.SelectedIndex < 0)
            {
                Utility.ShowError("请先选中您需要重发微信通知的记录.");
                return;
            }
            if (MessageBox.Show("你真的要重新发送微信通知？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            DataRow row = dtRecord.Rows[lbRecord.SelectedIndex];
            string memID = row["memID"].ToString();
            string remainValue = row["afterbalance"].ToString();
            string comment = row["comment"].ToString();
            DataTable dt = LoadConfig.LoadMember(mysql);
            string strOpenid = "";
            string strType = "";
            string strValidity = "";
            string strValidityDays = "";
            // The notice time is the record time in yyyy-MM-dd HH:mm form.
            string strDateTime = Utility.toChsDateTime(row["time"].ToString(), "yyyy-MM-dd HH:mm");
            foreach (DataRow foundrow in dt.Rows)
            {
                if (foundrow["memID"].ToString() == memID)
                {
                    strOpenid = foundrow["openid"].ToString();
                    strType = foundrow["type"].ToString();
                    strValidityDays = foundrow["validitydays"].ToString();
                    // Validity is read only when validitydays is not "0".
                    if (strValidityDays != "0")
                    {
                        strValidity = foundrow["validity"].ToString();
                    }
                    break;
                }
            }
            // The project text has the form 1个<project>(技师:<operator>).
            string project = "1个" + row["project"].ToString() +
                "(技师:" + row["operator"].ToString() + ")";
            // A configured WeixinTemplateSwingcardLM setting chooses the LM sender; otherwise the
            // keyword-template sender is used.
            string LMTemplate = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardLM", false);
            if (LMTemplate != "")
            {
                Form1.SendWeixinSwingcardLM(mysql, strOpenid, strDateTime, project, row["price"].ToString(), remainValue);
            }
            else Form1.SendWeixinSwingcard(mysql, strOpenid, comment, remainValue, "", "", project, row["price"].ToString(), strDateTime);

        }

        private void rbMonth_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbYesterday_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbYesterday_Click(object sender, EventArgs e)
        {
            SetTime();
        }

        private void rdTheDayBefore_Click(object sender, EventArgs e)
        {
            SetTime();
        }

        /// <summary>
        /// Resends the SMS for the selected row, passing Form1.SendSMSSwingCard the record row and
        /// the member row found in a fresh member table, or null when no member matches.
        /// </summary>
        private void 重发短信通知ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lbRecord.SelectedIndex < 0)
            {
                Utility.ShowError("请先选中您需要重发短信通知的记录.");
                return;
            }
            if (MessageBox.Show("您真的要重新发送短信通知？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            DataRow row = dtRecord.Rows[lbRecord.SelectedIndex];
            string memID = row["memID"].ToString();
            DataTable dt = LoadConfig.LoadMember(mysql);
            DataRow rowMember = null;
            foreach (DataRow foundrow in dt.Rows)
            {
                if (foundrow["memID"].ToString() == memID)
                {
                    rowMember = foundrow;
                    break;
                }
            }
            Form1.SendSMSSwingCard(mysql, rowMember, row);
        }

        private void rbTheDayBefore_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbLastMonth_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// SetTime writes the fixed All time start and the current time.
        /// </summary>
        private void rbAllTime_Click(object sender, EventArgs e)
        {
            SetTime();
        }
    }
}
