/*
 * Queries consumption records for one technician, one project, or all staff over a date range
 * chosen with radio buttons or typed as text, and shows each row in a list box. SetTime fills the
 * From/To boxes, and btnFind_Click sends the query to either a MySQL path or an OleDb path,
 * decided by the LocalDB setting. Both paths refill dtRecord, so its rows line up one-to-one with
 * the first list box lines. btnTotal_Click and btnTotalProject_Click hand the tables to summary
 * dialogs. btnModify_Click uses the selected line's row to rewrite the record, adjust the member's
 * balance and score, and log a history entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    //查询
    public partial class FindOperator : Form
    {
        /// <summary>
        /// Shared helper used for every query, for the OleDb connection, and for the config lookups
        /// passed to LoadConfig and Utility.
        /// </summary>
        MySqlHelper mysql;
        //当前查询到的数据
        DataTable dtRecord, dtProjec, dtRecharge, dtMember;
        /// <summary>
        /// A non-empty strFrom makes SetTime copy strFrom/strTo into the boxes and ignore the radio
        /// buttons. strLocation holds the branch filter, and '所有分店' or "" means no location clause
        /// is added.
        /// </summary>
        string strFrom = "", strTo = "", strLocation = "所有分店";
        /// <summary>
        /// bAll is the all-staff view and bProject the per-project view; both are set only by the
        /// constructors. bYear is set by setLastYear and stops custom-range SetTime calls from
        /// overwriting the year range.
        /// </summary>
        bool bAll, bProject, bYear;
        /// <summary>
        /// Member ID to balance text, filled once on the first LoadRecordToListBox call and reused
        /// by every later query on this form.
        /// </summary>
        Dictionary<string, string> dicBalance;
        /// <summary>
        /// Phone number of the selected technician, found by cbOperator_SelectedIndexChanged and
        /// passed to the summary dialogs.
        /// </summary>
        string strTel = "";
        Login lg;

        //--记录信息
        string strRecordID = "";
        /// <summary>
        /// These fields hold the selected record's column values; getRecordInfo fills them, and
        /// btnModify_Click reads them afterwards.
        /// </summary>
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

        //统计所有员工的收入
        public FindOperator(Login login,MySqlHelper sql ,bool all, string from = "" , string to = "")
        {
            // Operator/all-staff mode: when all is true the operator combo stays empty, so
            // btnTotal_Click later sees cbOperator.Text == "" and opens the management summary.
            InitializeComponent();
            this.mysql = sql;
            this.bAll = all;
            // Only administrators can choose a custom time range.
            this.rbCustom.Enabled = login.isAdmin();
            this.strFrom = from;
            this.strTo = to;
            lg = login;
            Init();
            // The branch selector and the per-project total button are hidden in this mode, so
            // strLocation stays '所有分店' unless setLocation changes it.
            this.laLocation.Visible = this.cbLocation.Visible = false;
            btnTotalProject.Visible = false;
            Utility.SetFormLowSight(this, false);
        }

        //按项目统计
        public FindOperator(Login login, MySqlHelper sql)
        {
            // Project mode: Init is not called, so cbOperator is filled with project names by
            // InitProject instead of technician names.
            InitializeComponent();
            this.mysql = sql;
            lg = login;
            // Set before InitProject, which ends with SetTime; FindMySql/FindMDB read this flag to
            // filter on `project` instead of `operator`.
            bProject = true;
            InitProject();
            Utility.SetFormLowSight(this, false);
        }

        //SQL字符串转义
        private static string EscapeSql(string value)
        {
            // A null value becomes an empty string, so callers can concatenate the result
            // directly.
            if (value == null)
                return "";
            // Backslashes are doubled before quotes, so an input of O'Ne\il becomes O''Ne\\il;
            // reversing the order would double the backslash-free result differently.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        //按项目统计
        private void InitProject()
        {
            // Reuses the operator combo and label for project selection, and hides the
            // per-operator total button.
            this.Text = "按项目查询";
            this.btnTotal.Visible = false;
            laOperator.Text = "请选择项目";
            cbOperator.AccessibleDescription = "请选择项目";
            cbOperator.AccessibleName = "请选择项目";
            // Every project name is listed, followed by the extra '所有项目' entry that FindMySql and
            // FindMDB treat as no project filter.
            string sql = "select * from project";
            dtProjec = mysql.getData(sql);
            foreach (DataRow dr in dtProjec.Rows)
            {
                string str = dr["name"].ToString();
                cbOperator.Items.Add(str);
            }
            cbOperator.Items.Add("所有项目");

            DataTable dtOperator = LoadConfig.LoadLocation(mysql);
            // The branch selector appears only when more than one location exists; with one or
            // none, strLocation keeps its default and no location clause is added.
            if (dtOperator.Rows.Count > 1)
            {
                cbLocation.Items.Add("所有分店");
                foreach (DataRow dr in dtOperator.Rows)
                {
                    string str = dr["name"].ToString();
                    cbLocation.Items.Add(str);
                }
                cbLocation.SelectedIndex = 0;
            }
            else
            {
                laLocation.Visible = cbLocation.Visible = false;
            }

            // Today is the default range; setting Checked does not go through the Click handler,
            // so SetTime is called explicitly.
            rbToday.Checked = true;
            SetTime();
        }

        private void Init()
        {
            // All-staff mode hides the operator picker entirely and leaves its item list empty.
            if (bAll)
            {
                cbOperator.Enabled = false;
                cbOperator.Visible = false;
                laOperator.Visible = false;
                this.Text = "经营情况查询";
            }
            else
            {
                // Only names are loaded here; the phone number is looked up again on each
                // selection change.
                DataTable dtOperator = LoadConfig.LoadOperator(mysql, false);
                foreach (DataRow dr in dtOperator.Rows)
                {
                    string str = dr["name"].ToString();
                    cbOperator.Items.Add(str);
                }
            }
            // Same default as the project constructor: today's range, filled straight away.
            rbToday.Checked = true;
            SetTime();
           
        }

        public void setYesterday()
        {
            this.rbYesterday.Checked = true;
            SetTime();
        }

        public void setThisMonth()
        {
            this.rbMonth.Checked = true;
            SetTime();
        }

        public void setLastMonth()
        {
            this.rbLastMonth.Checked = true;
            SetTime();
        }

        /// <summary>
        /// Reads the range from the InputFromTo dialog into strFrom/strTo; because strFrom is then
        /// non-empty, this and every later SetTime call show that range whichever radio button is
        /// clicked.
        /// </summary>
        public void setCustom(InputFromTo ft)
        {
            rbCustom.Checked = true;
            strFrom = ft.getFrom();
            strTo = ft.getTo();
            SetTime();
            lbRecord.Items.Clear();
        }

        /// <summary>
        /// Writes the boxes only and leaves strFrom unchanged, so the next radio click recomputes
        /// and replaces these values.
        /// </summary>
        public void setTime(string from, string to)
        {
            this.tbFrom.Text = from;
            this.tbTo.Text = to;
        }

        private void FindOperator_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 按选择设定查询的开始和结束时间
        /// </summary>
        private void SetTime(string from = "" ,string to = "")
        {
            //从统计界面过来，覆盖设定
            if (strFrom != "")
            {
                // Early return keeps an externally supplied range; the radio buttons only change
                // which one is checked.
                this.tbFrom.Text = strFrom;
                this.tbTo.Text = strTo;
                return;
            }
            DateTime timeNow = DateTime.Now;
            //指定时间段
            if (this.rbCustom.Checked)
            {
                //查看全年，执行一次即可
                if (bYear)
                    return;
                // Custom range is the only mode where the boxes are editable; they start at now
                // adjusted by Utility.OffsetTime and end at now.
                tbTo.Enabled = tbFrom.Enabled = true;
                DateTime timeAct = Utility.OffsetTime(mysql, timeNow);
                this.tbFrom.Text = timeAct.ToString("yyyy-MM-dd HH:mm:ss");
                this.tbTo.Text = timeNow.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                //开始结束时间都禁用使用查询语句中设定的时间
                tbTo.Enabled = tbFrom.Enabled = false;
                //本周
                if (this.rbWeek.Checked)
                {
                    // DayOfWeek formatted with "d" gives 0 for Sunday through 6 for Saturday, so 1
                    // - weeknow is the offset back to Monday.
                    int weeknow = Convert.ToInt32(timeNow.DayOfWeek.ToString("d"));
                    int daydiff = (-1) * weeknow + 1;
                    // Sunday gives an offset of 1 (forward to tomorrow), so it is replaced by -6.
                    // Example: Wednesday gives -2 (this Monday), Sunday gives -6 (the Monday six
                    // days earlier).
                    if (daydiff == 1)
                    {
                        daydiff = -6;
                    }
                    DateTime firstDay = timeNow.AddDays(daydiff);
                    firstDay = Utility.OffsetTime(mysql, firstDay);
                    this.tbFrom.Text = firstDay.ToString("yyyy-MM-dd HH:mm:ss");
                    this.tbTo.Text = timeNow.ToString("yyyy-MM-dd HH:mm:ss");
                }
                //本月
                else if (this.rbMonth.Checked)
                {
                    // AddDays(1 - Day) moves to day 1 of the current month at the current time of
                    // day; on the 15th it adds -14.
                    DateTime firstDay = timeNow.AddDays(1 - timeNow.Day);
                    firstDay = Utility.OffsetTime(mysql, firstDay);
                    this.tbFrom.Text = firstDay.ToString("yyyy-MM-dd HH:mm:ss");
                    this.tbTo.Text = timeNow.ToString("yyyy-MM-dd HH:mm:ss");
                }
                //上月
                else if (this.rbLastMonth.Checked)
                {
                    // The start is this month's first day after OffsetTime, moved back one month;
                    // on 15 March it gives 1 February.
                    DateTime firstDay = timeNow.AddDays(1 - timeNow.Day);
                    firstDay = Utility.OffsetTime(mysql, firstDay);
                    this.tbFrom.Text = firstDay.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    // The end is this month's first day after OffsetTime, so on 15 March the range
                    // runs from the adjusted 1 February to the adjusted 1 March.
                    DateTime lastDay = timeNow.AddDays(1 - timeNow.Day);
                    lastDay = Utility.OffsetTime(mysql, lastDay);
                    this.tbTo.Text = lastDay.ToString("yyyy-MM-dd HH:mm:ss");
                }
                //昨天
                else if (this.rbYesterday.Checked)
                {
                    // The start is now minus one day passed through OffsetTime; the end is today's
                    // midnight passed through OffsetTime.
                    DateTime yestoday = timeNow.AddDays(-1);
                    yestoday = Utility.OffsetTime(mysql, yestoday);
                    this.tbFrom.Text = yestoday.ToString("yyyy-MM-dd HH:mm:ss");
                    DateTime time = DateTime.Now;
                    DateTime timeBegin = time.Date;
                    timeBegin = Utility.OffsetTime(mysql, timeBegin);
                    this.tbTo.Text = timeBegin.ToString("yyyy-MM-dd HH:mm:ss");
                }
                //今天
                else if (this.rbToday.Checked)
                {
                    DateTime now = DateTime.Now;
                    // When the hour is below the TimeOffset config value, the start is taken from
                    // yesterday's date. Example: with TimeOffset 6 at 02:00, the range starts from
                    // the previous day's adjusted time and runs to now.
                    if (now.Hour < LoadConfig.GetConfigInt(mysql, "TimeOffset", false))
                    {
                        DateTime today = timeNow.AddDays(-1);
                        today = Utility.OffsetTime(mysql, today);
                        this.tbFrom.Text = today.ToString("yyyy-MM-dd HH:mm:ss");
                        this.tbTo.Text = timeNow.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        DateTime today = Utility.OffsetTime(mysql, timeNow);
                        this.tbFrom.Text = today.ToString("yyyy-MM-dd HH:mm:ss");
                        this.tbTo.Text = timeNow.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
            }
        }

        //按时间和员工执行查询
        public void btnFind_Click(object sender, EventArgs e)
        {
            // In all-staff mode the empty combo is expected, so the check applies only to operator
            // and project modes.
            if (cbOperator.Text == "" && !bAll)
            {
                Speaker.PlayFailed();
                Speaker.Speak("请先选择您需要查询的内容", false, true);
                return;
            }
            // The LocalDB setting chooses the path; both paths clear the list and replace
            // dtRecord.
            if (Settings.getSettingBool("LocalDB"))
                FindMDB();
            else
                FindMySql();
        }

        /// <summary>
        /// MySql数据库的连接
        /// </summary>
        private void FindMySql()
        {
            lbRecord.Items.Clear();
            string sql = "";
            // Each branch ends with "AND " or "WHERE ", so the time clause appended below always
            // completes the WHERE clause.
            if (bProject)
            {
                sql = "select * from record where `project` LIKE '" + EscapeSql(cbOperator.Text) + "' AND ";
                if (cbOperator.Text == "所有项目")
                    sql = "select * from record where ";
            }
            else
            {
                //统计
                sql = "SELECT * FROM `record`";

                // The operator match uses LIKE on the escaped name, so % or _ inside a name act as
                // wildcards.
                if (!bAll)
                {
                    sql += " WHERE `operator` LIKE '" + EscapeSql(cbOperator.Text) + "' AND ";
                }
                else
                    sql += "WHERE ";
            }
            // The BETWEEN bounds are the raw box text, so the boxes must hold values MySQL can
            // compare against `time`, such as the yyyy-MM-dd HH:mm:ss text SetTime writes.
            string constr = "`time` BETWEEN '" + EscapeSql(tbFrom.Text) + "' AND '" + EscapeSql(tbTo.Text) + "' ";
            sql += constr;
            // Location is filtered only for a real branch name; '所有分店' or empty leaves all
            // branches in.
            if (strLocation != "所有分店" && strLocation != "")
            {
                sql += "AND `location` = '" + EscapeSql(strLocation) + "' ";
            }
            // Newest first; the list box shows rows in this order, and getRecordInfo depends on
            // the order matching.
            sql += "ORDER BY `time` DESC";
            this.dtRecord = mysql.getData(sql);

            // Record rows are added first, with no header line, so list index n is dtRecord row n.
            LoadRecordToListBox(dtRecord, this.lbRecord);
            //20130108发现在统计所有员工明细的情况下需要加入会员卡充值情况和会员信息
            if (bAll)
            {
                // In all-staff mode, recharges and new members for the same range and branch are
                // appended after the records, each under its own header line.
                sql = "SELECT * FROM `recharge` WHERE ";
                sql += constr;
                if (strLocation != "所有分店" && strLocation != "")
                {
                    sql += "AND `location` = '" + EscapeSql(strLocation) + "' ";
                }
                this.dtRecharge = mysql.getData(sql);
                LoadRechargeToListBox(dtRecharge, this.lbRecord);

                sql = "SELECT * FROM `member` WHERE ";
                sql += constr;
                if (strLocation != "所有分店" && strLocation != "")
                {
                    sql += "AND `location` = '" + EscapeSql(strLocation) + "' ";
                }
                this.dtMember = mysql.getData(sql);
                LoadMemberToListBox(dtMember, this.lbRecord);
            }
            
        }

        /// <summary>
        /// MDB数据库的连接
        /// </summary>
        private void FindMDB()
        {

            // The OleDb path has no location filter, and the time range is applied after fetching,
            // through Utility.SelectBetween.
            lbRecord.Items.Clear();
            string sql = "";
            if (bProject)
            {
                // The '所有项目' entry and all-staff mode both drop the @name condition and fetch the
                // whole table.
                sql = "select * from record where project like @name order by time desc";
                if (cbOperator.Text == "所有项目")
                    sql = "select * from record order by time desc";
            }
            else
            {
                sql = "select * from record where operator like @name order by time desc";
                if (bAll)
                    sql = "select * from record order by time desc";
            }
            OleDbDataAdapter oda = new OleDbDataAdapter(sql, mysql.getMDBConn());
            // Only queries that contain @name get the parameter; IndexOf returns -1 when it is
            // absent.
            if (sql.IndexOf("@name") > 0)
            {
                oda.SelectCommand.Parameters.AddWithValue("@name", cbOperator.Text);
            }
            this.dtRecord = new DataTable();
            oda.Fill(this.dtRecord);
            // The box text is applied to the fetched rows here; row order from "order by time
            // desc" is what the list box and getRecordInfo rely on.
            this.dtRecord = Utility.SelectBetween(dtRecord, tbFrom.Text, tbTo.Text);
            LoadRecordToListBox(dtRecord, this.lbRecord);

            if (bAll)
            {
                // Same extra sections as the MySQL path, fetched whole and filtered by getRecord.
                sql = "select * from recharge";
                this.dtRecharge = getRecord(sql, tbFrom.Text, tbTo.Text);
                LoadRechargeToListBox(dtRecharge, this.lbRecord);

                sql = "select * from member";
                this.dtMember = getRecord(sql, tbFrom.Text, tbTo.Text);
                LoadMemberToListBox(dtMember, this.lbRecord);
            }
        }

        void LoadMemberToListBox(DataTable dt, ListBox lb)
        {
            // A header line comes first, so member lines never share indexes with dtRecord rows.
            lb.Items.Add("新开卡会员");
            foreach (DataRow dr in dt.Rows)
            {
                string str = dr["name"].ToString();
                str += ",会员类型:" + dr["type"].ToString();
                str += ",余额:" + dr["balance"].ToString();
                str += "," + Utility.toChsDateTime(dr["time"].ToString(), "yy年M月d日HH点mm分");
                str += "," + dr["location"].ToString();
                lb.Items.Add(str);
            }
        }

        void LoadRechargeToListBox(DataTable dt, ListBox lb)
        {
            // A header line comes first, then one line per recharge row.
            lb.Items.Add("充值记录");
            foreach (DataRow dr in dt.Rows)
            {
                string str = dr["name"].ToString() + ",充值前:" + dr["before"].ToString();
                str += ",充值:" + dr["recharge"].ToString();
                // The gift-amount column appears only when the Largess config flag is on; the flag
                // is read again for each row.
                if (LoadConfig.GetConfigBool(mysql, "Largess", false))
                    str += ",赠送:" + dr["largess"].ToString();
                str += ",充值后:" + dr["after"].ToString();
                str += "," + Utility.toChsDateTime(dr["time"].ToString(), "yy年M月d日HH点mm分");
                str += "," + dr["location"].ToString();
                lb.Items.Add(str);
            }
        }

        void LoadRecordToListBox(DataTable dt, ListBox lb)
        {
            // The cache is built once; later queries on this form reuse the same balances.
            if (dicBalance == null)
            {
                dicBalance = new Dictionary<string, string>();
                string sql = "select * from member";
                DataTable dtRecord = mysql.getData(sql);
                foreach (DataRow dr in dtRecord.Rows)
                {
                    try
                    {
                        // Dictionary.Add throws on a repeated memID; the catch shows the duplicate
                        // card number and keeps the first balance.
                        this.dicBalance.Add(dr["memID"].ToString(), dr["balance"].ToString());
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("系统内存在相同卡号(" + dr["memID"].ToString() + ")的客人，请联系技术支持修改。");
                    }
                }
            }
            // Checked after the cache is built, so a null table still fills dicBalance but adds no
            // lines.
            if (dt == null)
            {
                return;
            }
            // Each line's position matches its row index in dt, which btnModify_Click uses through
            // lbRecord.SelectedIndex.
            foreach (DataRow dr in dt.Rows)
            {
                string str = dr["name"].ToString();
                string strBalance = getBalance(dr["memID"].ToString());
                str += ",余额:" + strBalance;
                str += "," + dr["project"].ToString();
                str += "," + dr["bell"].ToString();
                str += ",钟数:" + dr["clock"].ToString();
                str += ",价格:" + dr["price"].ToString();
                str += ",技师:" + dr["operator"].ToString();
                str += ",提成:" + dr["cut"].ToString();
                str += "," + Utility.toChsDateTime(dr["time"].ToString(), "yy年M月d日HH点mm分");
                str += "," + dr["location"].ToString();

                lb.Items.Add(str);
            }
        }

        private string getBalance(string strMemID)
        {
            try
            {
                // A memID missing from the cache throws KeyNotFoundException, which is caught so
                // the line shows an empty balance.
                return this.dicBalance[strMemID];
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// MDB数据库的连接
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="strFrom"></param>
        /// <param name="strTo"></param>
        private DataTable getRecord(string sql, string strFrom, string strTo)
        {
            // Fetches the whole table, then passes it through Utility.SelectBetween with the given
            // bounds.
            OleDbDataAdapter oda = new OleDbDataAdapter(sql, mysql.getMDBConn());
            DataTable dt = new DataTable();
            oda.Fill(dt);
            dt = Utility.SelectBetween(dt, strFrom, strTo);
            return dt;
        }

        /// <summary>
        /// 统计
        /// </summary>
        public void btnTotal_Click(object sender, EventArgs e)
        {
            // dtRecord is set only by a query, so this is the check that a search has been run.
            if (dtRecord == null)
            {
                Speaker.SpeakError("请先查询记录");
                return;
            }
            string sql = "select * from `project`";
            DataTable dtProject = mysql.getData(sql);
            // An empty operator text means the all-staff view; it gets the management summary with
            // the account table limited to the branch and passed through SelectBetween.
            if (cbOperator.Text == "")
            {
                sql = "select * from `account`";
                if (strLocation != "所有分店")
                {
                    sql += " where location = '" + EscapeSql(strLocation) + "'";
                }
                DataTable dtAccount = mysql.getData(sql);
                dtAccount = Utility.SelectBetween(dtAccount, tbFrom.Text, tbTo.Text);
                TotalManagement tm = new TotalManagement(lg, mysql, this.tbFrom.Text, this.tbTo.Text, strLocation, dtRecord, dtProject,
                    cbOperator.Text, strTel, dtRecharge, dtAccount, dtMember);
                tm.ShowDialog();
                return;
            }
            // Operator or project view: the per-operator summary gets null for the account table.
            TotalOperator tot = new TotalOperator(mysql, this.tbFrom.Text, this.tbTo.Text, dtRecord, dtProject,
                cbOperator.Text, strTel, dtRecharge, null, dtMember);
            tot.ShowDialog();
        }

        //返回键关闭窗口
        private void btnReturn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //快捷键关闭窗口
        private void FindOperator_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form even when a child control has focus.
            switch (e.KeyCode)
            {
                //退出
                case Keys.Escape:
                    Close();
                    break;
            }
        }

        private void rbYesterday_Click(object sender, EventArgs e)
        {
            // Every radio Click handler just recomputes the range; SetTime reads which button is
            // checked.
            SetTime("", "");
        }

        private void rbToday_Click(object sender, EventArgs e)
        {
            SetTime("", "");
        }

        private void rbWeek_Click(object sender, EventArgs e)
        {
            SetTime("", "");
        }

        private void rbCustom_Click(object sender, EventArgs e)
        {
            SetTime("", "");

        }

        private void rbMonth_Click(object sender, EventArgs e)
        {
            SetTime("", "");
        }

        private void rbLastMonth_Click(object sender, EventArgs e)
        {
            SetTime("", "");
        }

        private void cbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the operator table on each change and takes the phone of the first name
            // match; with no match strTel keeps its previous value.
            DataTable dtOperator = LoadConfig.LoadOperator(mysql, false);
            foreach (DataRow dr in dtOperator.Rows)
            {
                if (dr["name"].ToString() == cbOperator.Text)
                {
                    strTel = dr["tel"].ToString();
                    break;
                }
            }
        }

        private void rbToday_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbLastMonth_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnTotalProject_Click(object sender, EventArgs e)
        {
            // Runs the query first when none has been made; dtRecord stays null if btnFind_Click
            // returns at its empty-selection check.
            if (dtRecord == null)
            {
                btnFind_Click(null, null);
            }
            string sql = "select * from `project`";
            DataTable dtProject = mysql.getData(sql);
            TotalOperator tot = new TotalOperator(dtProject, dtRecord, this.tbFrom.Text, this.tbTo.Text);
            tot.ShowDialog();
        }

        internal void setLocation(string p)
        {
            // With a local database the branch filter and title are left unchanged.
            if (!Settings.isLocalDB())
            {
                strLocation = p;
                this.Text = "查看 " + p + " 的经营情况";
            }
        }

        internal void setLastYear()
        {
            // Set first so that any later custom-mode SetTime call leaves the year range in place.
            bYear = true;
            rbCustom.Checked = true;
            // The range runs from 1 January of the current year, passed through OffsetTime, to
            // now; old results are cleared.
            this.tbTo.Enabled = this.tbFrom.Enabled = true;
            DateTime timeFirstDay;
            DateTime timeNow = DateTime.Now;
            timeFirstDay = new DateTime(timeNow.Year, 1, 1);
            DateTime time = Utility.OffsetTime(this.mysql, timeFirstDay);
            this.tbFrom.Text = time.ToString("yyyy-MM-dd HH:mm:ss");
            this.tbTo.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.lbRecord.Items.Clear();
        }

        private void cbLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            strLocation = cbLocation.Text;
        }

        private bool getRecordInfo(int index)
        {
            // Rejects -1 (no selection) and indexes past the record rows, such as header, recharge
            // or member lines in all-staff mode.
            if (index < 0 || index >= dtRecord.Rows.Count)
            {
                return false;
            }

            DataRow dr = dtRecord.Rows[index];

            // The list index maps directly to a dtRecord row, which holds only while dtRecord and
            // the list come from the same query.
            strRecordID = dr["Id"].ToString();
            strRecordmemID = dr["memID"].ToString();
            strRecordName = dr["name"].ToString();
            strRecordProject = dr["project"].ToString();
            strRecordClock = dr["clock"].ToString();
            strRecordPrice = dr["price"].ToString();
            strRecordOperator = dr["operator"].ToString();
            strRecordCut = dr["cut"].ToString();
            strRecordPayment = dr["pay"].ToString();
            strRecordBell = dr["bell"].ToString();

            // Times that DateTime.Parse accepts are shown to the minute; otherwise the raw column
            // text is kept.
            try
            {
                string temp = dr["time"].ToString();
                strRecordTime = DateTime.Parse(temp).ToString("yyyy-MM-dd HH:mm");
            }
            catch (Exception)
            {
                strRecordTime = dr["time"].ToString();
            }
            return true;
        }

        private string getOldBalance(MySqlHelper mysql, string strmemID)
        {
            // Returns "-1" both when the member table is null and when no row matches the card
            // number.
            DataTable dt = Form1.getMemberTable(mysql);
            if (dt == null)
            {
                return "-1";
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["memID"].ToString() == strmemID)
                {
                    return dr["balance"].ToString();
                }
            }
            return "-1";
        }

        private bool isScoreCard()
        {
            // When no valid row is selected it speaks a prompt and returns true; otherwise it
            // reloads the members and uses the card type to ask Utility.isScoreCard.
            int index = lbRecord.SelectedIndex;
            if (!getRecordInfo(index))
            {
                Speaker.Speak("请先选中需要操作的消费记录", false, true);
                return true;
            }
            string type = "";
            // A card number that is not found leaves the type as "", and "" is what
            // Utility.isScoreCard receives.
            DataTable dt = LoadConfig.LoadMember(mysql);
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["memID"].ToString() == strRecordmemID)
                {
                    type = dr["type"].ToString();
                    break;
                }
            }
            DataTable dtType = LoadConfig.LoadMemberType(mysql);
            return Utility.isScoreCard(type, dtType);
        }

        //根据卡号获取会员类型
        private string getMemberType(MySqlHelper mysql, string strRecordmemID)
        {
            DataTable dt = Form1.getMemberTable(mysql);
            if (dt == null)
            {
                return "";
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["memID"].ToString() == strRecordmemID)
                {
                    return dr["type"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// 刷新剩余次数
        /// </summary>
        /// <param name="mysql"></param>
        /// <param name="strRecordmemID"></param>
        /// <param name="strNewBalance"></param>
        void UpdateTimes(MySqlHelper mysql, string strRecordmemID, string strNewBalance)
        {
            // Nothing is written unless the BalanceTimes config flag is on.
            bool bBalanceTimes = LoadConfig.GetConfigBool(mysql, "BalanceTimes", false);
            if (bBalanceTimes)
            {
                //计算新的次数
                string strType = getMemberType(mysql, strRecordmemID);
                string price = SwingCard.getStandardPrice(mysql, getMemberType(mysql, strRecordmemID));
                string newTimes = SwingCard.ConvertTimes(mysql, strType, strNewBalance, price);
                #region 更新数据库的剩余次数
                // The times count is inserted unquoted, so newTimes must be text that forms a
                // valid numeric SQL value.
                string sql = "update member set times = " + newTimes + " where memID = '" + EscapeSql(strRecordmemID) + "'";
                mysql.executeSQL(sql);
                #endregion

            }
        }
        /// <summary>
        /// 添加余额记录
        /// </summary>
        /// <param name="mysql"></param>
        /// <param name="strmemID"></param>
        /// <param name="strName"></param>
        /// <param name="strOldBalance"></param>
        /// <param name="strRecordPrice"></param>
        /// <param name="strNewPrice"></param>
        /// <param name="strComment"></param>
        private void AddBalanceHistory(MySqlHelper mysql, string strmemID, string strName, string strOldBalance, string strRecordPrice, string strNewPrice, string strComment)
        {
            // Computes the amount from the old and new prices with Utility.SubFloatStr, adds it to
            // the old balance with AddFloatStr, and formats both to one decimal.
            float subPrice = Utility.SubFloatStr(strRecordPrice, strNewPrice);
            string strSubPrice = subPrice.ToString("f1");
            float fCurBalance = Utility.AddFloatStr(strOldBalance, strSubPrice);
            string strCurBalance = fCurBalance.ToString("f1");

            // The comment column keeps both prices; for an old price of 100 and a new one of 80 it
            // reads "修改消费记录:加100减80".
            string history = "INSERT INTO `history` (`memID`, `name`, `before`, `amount`, `current`, `comment`, `time`) VALUES ('" +
                EscapeSql(strmemID) + "', '" + EscapeSql(strName) + "', '" + EscapeSql(strOldBalance) + "', '" + strSubPrice + "', '" +
                strCurBalance + "', '" + EscapeSql(strComment) + ":加" + EscapeSql(strRecordPrice) + "减" + EscapeSql(strNewPrice) + "', '" + Utility.getTimeString() + "')";
            int rsp2 = mysql.executeSQL(history);
            // A failed insert is only announced; the record and balance changes already made are
            // not undone.
            if (rsp2 != 1)
            {
                Speaker.Speak("添加余额变动记录失败，请检查网络或联系技术支持", false, true);
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModify_Click(object sender, EventArgs e)
        {
            // The checks run in order: a query has been run, a valid record line is selected, the
            // database is not local, and the user has permission.
            if (dtRecord == null)
            {
                Utility.ShowError("请先查询记录");
                return;
            }
            int index = lbRecord.SelectedIndex;
            if (!getRecordInfo(index))
            {
                Utility.ShowError("请先选中你需要修改的记录");
                return;
            }
            // Editing is refused with a local database, after the selection check has passed.
            if (Settings.getSettingBool("LocalDB"))
            {
                MessageBox.Show("本地版不支持记录的修改。如需此功能，请联系电话或微信000-0000-0000，升级购买网络版。");
                return;
            }
            if (!lg.Enable("修改撤销记录"))
            {
                Utility.ShowError("当前用户没有使用此功能的权限，请联系总经理修改。");
                return;
            }

            // Called with the action label before the dialog opens, so it runs even when the
            // dialog is cancelled.
            Form1.ActionBackup(mysql, "修改消费记录");
            ModifyRecord ofmdy = new ModifyRecord("修改" + strRecordName + "在" + strRecordTime + "的消费记录",
                        LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql, true),
                        strRecordProject, strRecordOperator, strRecordClock, strRecordPrice, strRecordCut, strRecordTime, strRecordPayment, strRecordBell);
            if (ofmdy.ShowDialog() == DialogResult.OK)
            {
                //需要修改： 
                //1.卡上记录的金额和积分（查询是否对记录是否对应）
                //2.单子价格
                //3.提成
                //4.技师信息
                //5.修改时间


                //卡号、卡类型、金额不修改，可以查询到具体数值。
                //项目可能有错误。
                //不能修改的：会员卡，正卡或副卡的类型，支付
                //可能修改的：项目，价格
                //操作员所在员工类型不修改，卡类型不修改
                string price = ofmdy.getPrice();
                // Read before any update, so the history entry records the balance as it was
                // before the change.
                string oldBalance = getOldBalance(mysql, strRecordmemID);
                // Starts at 1 so a record with no card number skips the member update and goes
                // straight to rewriting the record.
                int ii = 1;
                string sql = "";
                //非统计人数的会员卡，对余额等数据的修改
                if (strRecordmemID != "")//如果卡号存在
                {
                    //积分卡刷卡后只增加积分
                    if (isScoreCard())
                    {
                        // Score cards change only the score, by (new price - old price) /
                        // ScoreBase; MySQL converts the quoted prices to numbers.
                        sql = "update member t set t.score = t.score + ('" + EscapeSql(price) + "' - '" + EscapeSql(strRecordPrice) +
                            "') / " + LoadConfig.GetConfig(mysql, "ScoreBase", false) + " where memID = '" + EscapeSql(strRecordmemID) + "'";
                    }
                    else
                    {
                        // Other cards get the price difference back on the balance and the score
                        // adjusted. Example: old 100, new 80, ScoreBase 10 gives balance +20 and
                        // score -2.
                        sql = "update member t set t.balance = t.balance + '" + EscapeSql(strRecordPrice) + "' - '" + EscapeSql(price) + "'," +
                            "t.score = t.score + ('" + EscapeSql(price) + "' - '" + EscapeSql(strRecordPrice) + "') / " + 
                            LoadConfig.GetConfig(mysql, "ScoreBase", false) + " where memID = '" + EscapeSql(strRecordmemID) + "'";
                    }
                    ii = mysql.executeSQL(sql);
                    Log.log("修改消费记录:" + sql);
                }
                //修改消费记录
                if (ii == 1)
                {
                    #region 余额计算
                    //余额变更，需要更新剩余次数
                    string strCurBalance = Utility.getBalance(mysql, strRecordmemID);
                    // The balance is read back from the database after the update, so the
                    // remaining-times count follows the new value.
                    UpdateTimes(mysql, strRecordmemID, strCurBalance);
                    #endregion
                    //更新消费记录
                    sql = "update record t set " +
                       "t.project = '" + EscapeSql(ofmdy.getProject()) + "'," +
                       "t.clock = '" + EscapeSql(ofmdy.getClock()) + "'," +
                       "t.price = '" + EscapeSql(ofmdy.getPrice()) + "'," +
                       "t.operator = '" + EscapeSql(ofmdy.getOperator()) + "'," +
                       "t.cut = '" + EscapeSql(ofmdy.getCut()) + "'," +
                       "t.pay = '" + EscapeSql(ofmdy.getPayment()) + "'," +
                       "t.bell = '" + EscapeSql(ofmdy.getBell()) + "'," +
                       "t.time = '" + EscapeSql(ofmdy.getTime()) +
                       "' where t.Id = '" + EscapeSql(strRecordID) + "'";
                    // The record row is rewritten with every field from the dialog, matched on its
                    // Id.
                    ii = mysql.executeSQL(sql);
                    if (ii == 1)
                    {
                        Log.log("修改消费记录:" + sql);
                        AddBalanceHistory(mysql, strRecordmemID, strRecordName, oldBalance, strRecordPrice, price, "修改消费记录");
                        Utility.ShowInfo("修改消费记录成功");
                        // Re-runs the query so the list and dtRecord show the edited row; the
                        // cached balances in dicBalance are not rebuilt.
                        btnFind_Click(null, null);
                        return;
                    }
                }
                // Reached when either the member update or the record update does not report
                // exactly one affected row.
                Speaker.SpeakError("修改消费记录失败，请检查网络或联系技术支持");
            }
        }

        private void 修改记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list box context menu goes through the same checks and steps as the Modify
            // button.
            btnModify_Click(null, null);
        }
    }
}
