/*
 * Serves two roles: as a modal dialog it collects the project, duration, bell type and room for
 * starting a clock, and as a plain object it represents one running clock task rebuilt from a plan
 * row. State lives in private fields read through getters. btnOK_Click copies the dialog's choices
 * into those fields and sets the start time to now. AddProject and AddClock extend the duration
 * only after isBooked finds no appointment for the operator before the new end time, recording the
 * earliest conflict in strNextClock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 开钟对话框，也是排钟系统中一个计时中的排钟任务(plan表的一行)
    /// </summary>
    public partial class NewClock : Form
    {
        private OperatorOrder op = null;
        private string strOperator = "";
        private int nRound = 0;
        private int nOrder = 0;
        private string strProject = "";        //多个项目以逗号分隔
        private DateTime dtStart = DateTime.Now;
        /// <summary>
        /// Total planned minutes; the end time is dtStart plus this value, and AddProject and
        /// AddClock add to it.
        /// </summary>
        private int nMinutes = 0;
        private bool bClosed = false;
        private bool bPaid = false;
        private bool bPause = false;
        private string strPlanType = "排钟";    //排钟/点钟
        private string strRoom = "";
        /// <summary>
        /// Accumulates the clock counts passed to AddClock, not minutes; isAddClock is true once it
        /// is above zero.
        /// </summary>
        private float fAddClock = 0;           //加钟数
        private bool bBellMove = false;        //点钟是否动排
        private bool bEndAlarm = true;
        private bool bEndAlarmDlg = false;
        /// <summary>
        /// Set by isBooked as HH:mm text for the earliest conflicting appointment; a later
        /// successful check leaves the old value in place.
        /// </summary>
        private string strNextClock = "";      //挡住加钟的预约时间
        private DataTable dtProject;

        /// <summary>
        /// 开钟对话框。op为空时只用来选择多位技师共用的项目、方式和房间
        /// </summary>
        public NewClock(MySqlHelper mysql, OperatorOrder oo, List<Plan.Room> lsRoom)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);

            op = oo;
            // With a null op, the operator fields keep their empty and zero defaults.
            if (op != null)
            {
                strOperator = op.getName();
                nRound = op.getRound();
                nOrder = op.getOrder();
            }
            laOperator.Text = "技师：" + strOperator;
            bBellMove = LoadConfig.GetConfigBool(mysql, "BellMovePlan", false);

            dtProject = LoadConfig.LoadProject(mysql);
            foreach (DataRow row in dtProject.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            foreach (Plan.Room r in lsRoom)
            {
                cbRoom.Items.Add(r.getName());
            }
            // The room label and box are hidden when no rooms are supplied, leaving cbRoom.Text
            // empty on OK.
            laRoom.Visible = cbRoom.Visible = lsRoom.Count > 0;

            // The dialog starts as 排钟 with the first project and its default minutes preselected.
            setBellType(0);
            if (cbProject.Items.Count > 0)
            {
                setProject(cbProject.Items[0].ToString());
            }
        }

        /// <summary>
        /// 由plan表的一行重建的排钟任务
        /// </summary>
        public NewClock(MySqlHelper mysql, string opname, string round, string sequence, string project,
            DateTime starttime, int minutes, string closed, string paid, string pause, string plantype,
            string room, string addclock)
        {
            // InitializeComponent is not called and dtProject stays null, so on instances built
            // here only the getters, the plain-field setters, AddProject and AddClock are usable;
            // UI setters such as setProject need the dialog constructor.
            strOperator = opname;
            int.TryParse(round, out nRound);
            int.TryParse(sequence, out nOrder);
            strProject = project;
            dtStart = starttime;
            nMinutes = minutes;
            // Flags are true only for the exact text "是", the same text getClosed writes back.
            bClosed = closed == "是";
            bPaid = paid == "是";
            bPause = pause == "是";
            strPlanType = plantype;
            strRoom = room;
            // Unparsable round, sequence or addclock text leaves the value at 0.
            float.TryParse(addclock, out fAddClock);
            bBellMove = LoadConfig.GetConfigBool(mysql, "BellMovePlan", false);
            op = new OperatorOrder(strOperator, nRound, nOrder, "正在上钟");
        }

        /// <summary>
        /// Returns the minutes of the first row whose name matches; it returns 0 if none matches or
        /// the value is not an integer.
        /// </summary>
        private static int getProjectMinutes(DataTable dt, string project)
        {
            int minutes = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row["name"].ToString() == project)
                {
                    int.TryParse(row["minutes"].ToString(), out minutes);
                    break;
                }
            }
            return minutes;
        }

        public void setProject(string project)
        {
            strProject = project;
            nMinutes = getProjectMinutes(dtProject, project);
            cbProject.SelectedIndex = cbProject.Items.IndexOf(project);
            tbMinutes.Text = nMinutes.ToString();
        }
        public void setRoom(string room)
        {
            strRoom = room;
            cbRoom.SelectedIndex = cbRoom.Items.IndexOf(room);
        }
        //0为排钟，1为点钟
        public void setBellType(int type)
        {
            cbBell.SelectedIndex = type;
            // strPlanType takes the item text, so the field and the box stay in step.
            strPlanType = cbBell.Items[type].ToString();
        }
        public void setPlanType(string type)
        {
            strPlanType = type;
            cbBell.SelectedIndex = cbBell.Items.IndexOf(type);
        }
        public void setOperatorNum(int num)
        {
            laOperator.Text = "技师：已选中" + num + "位技师";
        }
        public void setClosed(bool closed) { bClosed = closed; }
        public void setEndAlarm(bool alarm) { bEndAlarm = alarm; }
        public void setEndAlarmDlg(bool dlg) { bEndAlarmDlg = dlg; }

        public string getOperator() { return strOperator; }
        public OperatorOrder getOperatorOrder() { return op; }
        public string getProject() { return strProject; }
        public string getPlanType1() { return strPlanType; }
        public string getBell() { return strPlanType; }
        public string getRoom() { return strRoom; }
        public string getClosed() { return bClosed ? "是" : "否"; }
        public bool getPaid() { return bPaid; }
        public bool getPause() { return bPause; }
        public bool getEndAlarm() { return bEndAlarm; }
        public bool getEndAlarmDlg() { return bEndAlarmDlg; }
        public DateTime getStartTime() { return dtStart; }
        public DateTime getEndTime() { return dtStart.AddMinutes(nMinutes); }
        public int getMinutes() { return nMinutes; }
        public int getRound() { return nRound; }
        public int getOrder() { return nOrder; }
        public float getAddClock() { return fAddClock; }
        public string getAddClockString() { return fAddClock.ToString(); }
        public bool isAddClock() { return fAddClock > 0; }
        public string getNextClock() { return strNextClock; }
        /// <summary>
        /// 排钟的技师开钟后排到队尾，点钟的只有设置了点钟动排才排到队尾
        /// </summary>
        public bool isMovePlan()
        {
            return strPlanType == "排钟" || bBellMove;
        }

        /// <summary>
        /// 加项目，延长的时间内技师已有预约时返回false
        /// </summary>
        public bool AddProject(MySqlHelper mysql, string project, int minutes)
        {
            // Checked before changing anything, so a refused addition leaves the project and
            // minutes untouched.
            if (isBooked(mysql, minutes))
            {
                return false;
            }
            strProject = strProject == "" ? project : strProject + "," + project;
            nMinutes += minutes;
            return true;
        }

        /// <summary>
        /// 加钟，按项目的钟数折算分钟(60分钟1个钟的项目加0.5个钟为30分钟)，找不到项目时每个钟按60分钟。
        /// 延长的时间内技师已有预约时返回false
        /// </summary>
        public bool AddClock(MySqlHelper mysql, float clock)
        {
            DataTable dt = LoadConfig.LoadProject(mysql);
            // Only the first project of the comma list decides the conversion rate.
            string project = strProject.Split(',')[0];
            float fClock = LoadConfig.getProjectClock(dt, project);
            int nProjectMinutes = getProjectMinutes(dt, project);
            // 60 minutes per clock is the fallback, replaced below when the project has both a
            // clock count and minutes; e.g. 1 clock added to a 90-minute, 1.5-clock project gives
            // 1 * 90 / 1.5 = 60 minutes. The int casts truncate, so 0.33 clock at 60 per clock
            // gives 19 minutes, not 20.
            int minutes = (int)(clock * 60);
            if (fClock > 0 && nProjectMinutes > 0)
            {
                minutes = (int)(clock * nProjectMinutes / fClock);
            }
            if (isBooked(mysql, minutes))
            {
                return false;
            }
            // fAddClock records the clock count requested, while nMinutes gets the converted
            // minutes.
            fAddClock += clock;
            nMinutes += minutes;
            return true;
        }

        /// <summary>
        /// 从现在到延长后的结束时间之间技师是否已有预约，有则记下最早的预约时间
        /// </summary>
        private bool isBooked(MySqlHelper mysql, int minutes)
        {
            // Both bounds are exclusive and the window starts now, not at the current end, so an
            // appointment inside the remaining time of the running clock also blocks the
            // extension.
            string sql = "select `time` from `appointment` where `operator` = @operator and `time` > @from and `time` < @to order by `time`";
            DataTable dt = mysql.getData(sql, new MySqlParameter("@operator", strOperator),
                new MySqlParameter("@from", DateTime.Now), new MySqlParameter("@to", getEndTime().AddMinutes(minutes)));
            // A failed query returns null from getData and counts as not booked.
            if (dt != null && dt.Rows.Count > 0)
            {
                strNextClock = Convert.ToDateTime(dt.Rows[0]["time"]).ToString("HH:mm");
                return true;
            }
            return false;
        }

        private void cbProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the suggested minutes change here; the chosen project is stored when OK is
            // pressed.
            tbMinutes.Text = getProjectMinutes(dtProject, cbProject.Text).ToString();
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            if (cbProject.Text == "")
            {
                Speaker.SpeakError("请选择上钟项目");
                return;
            }
            int minutes = 0;
            // Rejects non-integer, zero or negative durations; the typed value may differ from the
            // project's default.
            if (!int.TryParse(tbMinutes.Text, out minutes) || minutes <= 0)
            {
                Speaker.SpeakError("请输入正确的上钟时长");
                return;
            }
            strProject = cbProject.Text;
            nMinutes = minutes;
            strPlanType = cbBell.Text;
            strRoom = cbRoom.Text;
            // The start time is taken at confirmation, so time spent in the dialog is not counted.
            dtStart = DateTime.Now;
            // Setting DialogResult closes a modally shown form, so no Close call is needed here.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void NewClock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
