/*
 * Runs a queue of operators and their open service plans for one location, keeping each in three
 * aligned forms. The queue lives in list, the operatorlist table and lbOperators. The plans live
 * in lsPlan, the plan table, dtPlan and lbPlans, where the same index addresses a plan in all
 * three. Opening a plan takes an operator from the queue, inserts a plan row, marks the operator
 * busy and may move them to the tail. Paying, closing, undoing or clearing deletes or flags plan
 * rows and hands the operator back through GoBackToList, while Room counters track free beds.
 * Selection is kept as the "已选中" prefix in item text, not as ListBox selection, and a two-minute
 * WinForms timer plus an optional one-minute thread timer keep the views and end alarms current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Threading;
using Senparc.Weixin;
using Senparc.Weixin.MP.AdvancedAPIs;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;


namespace CYVADOR
{
    public partial class Plan : Form
    {
        /// <summary>
        /// Plan rows as last read by LoadConfig.LoadPlan. ClosePlanDB, UpdatePlanDBPaid,
        /// CleanUpPlanDB and UpdatePlanDB read Rows[index] with the lbPlans/lsPlan index, so every
        /// method that writes the plan table reloads it right after.
        /// </summary>
        private DataTable dtPlan;
        /// <summary>
        /// Raised to true after a payment completes; an outside caller reads it with getUpdate and
        /// clears it with ResetUpdate.
        /// </summary>
        private bool bUpdate = false;
        /// <summary>
        /// In-memory plans in lbPlans order; LoadPlans rebuilds it, and payment and undo handlers
        /// remove entries at the same index they remove from lbPlans.
        /// </summary>
        private List<NewClock> lsPlan = new List<NewClock>();
        /// <summary>
        /// Bed counter for one room: nLeft starts equal to nMax, In takes a bed and Out returns
        /// one, with no check against zero or nMax in either direction.
        /// </summary>
        public class Room
        {
            private String strName = "";
            private int nMax = 0;
            private int nLeft = 0;

            public Room(string name, int max)
            {
                strName = name;
                // Chained assignment: both the capacity and the free count start at max.
                nLeft = nMax = max;
            }
            public String getName() { return strName; }
            public int getMax() { return nMax; }
            public int getLeft() { return nLeft; }
            public void In() { nLeft--; }
            public void Out() { nLeft++; }
        }
        /// <summary>
        /// Filled once by Init from the location row or the Room config; stays empty when neither
        /// gives a value, and then every room lookup is skipped.
        /// </summary>
        private List<Room> lsRoom = new List<Room>();
        /// <summary>
        /// Operator queue in display order; after LoadOperatorList, list[i] is the operator shown
        /// at lbOperators item i, which the index-based handlers depend on.
        /// </summary>
        private List<OperatorOrder> list = new List<OperatorOrder>();
        private int nLastOrder;	//开钟时使用
        private DataTable dtProject;
        /// <summary>
        /// Created only when the EndAlarm config is on; its CheckEnd callback runs on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        private System.Threading.Timer tmCheckEnd;
        /// <summary>
        /// When true, Escape no longer closes the form.
        /// </summary>
        public bool inForm = false;
        private bool bEndAlarmDlg = false;
        /// <summary>
        /// Call order matters: LoadPlans must fill dtPlan before Init, because Init walks
        /// dtPlan.Rows to mark the beds already in use.
        /// </summary>
        public Plan()
        {
            InitializeComponent();

            Utility.SetFormLowSight(this);

            using (MySqlHelper mysql = new MySqlHelper())
            {
                LoadOperatorList(mysql);

                LoadPlans(mysql);

                dtProject = LoadConfig.LoadProject(mysql);

                Init(mysql);
            }
            lbOperators.Focus();
        }
        /// <summary>
        /// Rebuilds list and lbOperators from the operatorlist table for the configured Location.
        /// With bSelect, the names of operators whose items carry the "已选中" marker are saved first
        /// and the marker is put back on items with those names, so a selection survives a reload
        /// even if positions change. Reading list[i] for item i needs the two to be aligned on
        /// entry.
        /// </summary>
        private void LoadOperatorList(MySqlHelper mysql, bool bSelect = true)
        {
            List<String> lsOperators = new List<string>();
            if (bSelect)
            {
                for (int i = 0; i != lbOperators.Items.Count; ++i)
                {
                    string item = lbOperators.Items[i].ToString();
                    if (item.IndexOf("已选中") >= 0)
                    {
                        // Saves the name rather than the index, since the reloaded rows may come
                        // back in a different order.
                        lsOperators.Add(list[i].getName());
                    }
                }
            }

            // Everything in list is dropped and reread from the table, so queue changes not yet
            // written by RefreshOperatorList are lost here.
            list.Clear();
            lbOperators.Items.Clear();

            // With PlanByRound, each item also shows the operator's round, e.g. "A,第2轮,等待上钟";
            // otherwise it is "A,等待上钟".
            bool bPlanByRound = LoadConfig.GetConfigBool(mysql, "PlanByRound", false);

            // The query has no ORDER BY, so the queue takes the order in which the database
            // returns the rows.
            string sql_ol = "select * from operatorlist where location = '" + EscapeSql(Settings.getSettingString("Location")) + "'";
            DataTable dtOperatorList = mysql.getData(sql_ol);
            foreach (DataRow dr in dtOperatorList.Rows)
            {
                // int.Parse throws on a non-numeric round or sequence, and nothing here catches
                // it.
                OperatorOrder oo = new OperatorOrder(
                    dr["operator"].ToString(),
                    int.Parse(dr["round"].ToString()),
                    int.Parse(dr["sequence"].ToString()),
                    dr["status"].ToString());
                list.Add(oo);

                string name = oo.getName();
                // Same "已选中，" prefix that the selection toggle handler adds and strips.
                if (lsOperators.Contains(name)) name = "已选中，" + name;

                if (bPlanByRound)
                {
                    lbOperators.Items.Add(name + ",第" + oo.getRound() + "轮," + dr["status"].ToString());
                }
                else
                {
                    lbOperators.Items.Add(name + "," + dr["status"].ToString());
                }
            }

            // Title shows free beds and idle operators, e.g. "排钟系统,剩余床位:3,空闲技师:2".
            this.Text = "排钟系统" + getRoomLeft() + getOperatorLeft();
        }
        /// <summary>
        /// Finishes setup after loading. It starts the end-alarm timer when configured, then builds
        /// lsRoom from the location row's room column, falling back to the Room config. The value
        /// is read as alternating name and capacity pairs: "A,2,B,3" gives room A with 2 beds and
        /// room B with 3. Finally it takes one bed for every plan row already in dtPlan.
        /// </summary>
        private void Init(MySqlHelper mysql)
        {
            bool bEndAlarm = LoadConfig.GetConfigBool(mysql, "EndAlarm", false);
            if (bEndAlarm)
            {
                // First run after 60 000 ms, then every 60 000 ms; CheckEnd ignores the state
                // string.
                tmCheckEnd = new System.Threading.Timer(new TimerCallback(CheckEnd), "下钟检查", 60*1000, 60*1000);
            }

            string room = "";
            string sqlr = "select * from location where name = '" + EscapeSql(Settings.getSettingString("Location")) + "'";
            DataTable dtRoom = mysql.getData(sqlr);
            if (dtRoom!=null && dtRoom.Rows.Count > 0)
            {
                room = dtRoom.Rows[0]["room"].ToString();
            }
            if (room == "")
            {
                room = LoadConfig.GetConfig(mysql, "Room", false);
            }
            if (room != "")
            {
                string[] roomArray = room.Split(',');
                // A non-numeric capacity, or an odd count that leaves a name without a capacity,
                // throws inside the loop. The catch keeps the rooms added before it and drops the
                // rest, e.g. "A,2,B" keeps A only.
                try
                {
                    for (int i = 0; i < roomArray.Count(); i += 2)
                    {
                        lsRoom.Add(new Room(roomArray[i], int.Parse(roomArray[i + 1])));
                    }
                }
                catch (Exception exp)
                { }

                // Plans whose room matches no configured name take no bed; the break stops at the
                // first room with that name.
                foreach (DataRow dr in dtPlan.Rows)
                {
                    string name = dr["room"].ToString();
                    foreach (Room r in lsRoom)
                    {
                        if (r.getName() == name)
                        {
                            r.In();
                            break;
                        }
                    }
                }

                this.Text = "排钟系统" + getRoomLeft() + getOperatorLeft();
            }
        }
        /// <summary>
        /// Counts items whose text holds "等待上钟" past position 0; the status always follows the
        /// name, so a match never starts at 0.
        /// </summary>
        private String getOperatorLeft()
        {
            int nLeft = 0;
            foreach (string item in lbOperators.Items)
            {
                if (item.IndexOf("等待上钟") > 0)
                {
                    nLeft++;
                }
            }
            return ",空闲技师:" + nLeft;
        }
        /// <summary>
        /// Adds up the free beds over all rooms; the capacity total is not used in the result.
        /// </summary>
        private String getRoomLeft()
        {
            int room = lsRoom.Count();
            int nLeft = 0;
            foreach (Room r in lsRoom)
            {
                nLeft += r.getLeft();
            }
            return ",剩余床位:" + nLeft;
        }
        /// <summary>
        /// Runs once a minute on the thread timer. For each open plan whose alarm is still on, it
        /// works out whole minutes left to the end. At zero or below, a paid plan is released by
        /// resetting the operator and deleting their plan rows, and then the operator is warned by
        /// a dialog or by speech. At exactly five minutes left, the closing notice is sent. Any
        /// exception ends the pass silently, and lsPlan and the list boxes are left for the next
        /// refresh to update.
        /// </summary>
        private void CheckEnd(object state)
        {
            try
            {
                foreach (NewClock nc in lsPlan)
                {
                    if (nc.getClosed() == "是")
                        continue;
                    // Alarms are cleared only by choosing Cancel in the overdue dialog below.
                    if (!nc.getEndAlarm()) //警告过的，不再警告
                        continue;

                    DateTime dtStart = nc.getStartTime();
                    DateTime dtEnd = dtStart.AddMinutes((double)nc.getMinutes());

                    TimeSpan span = dtEnd - DateTime.Now;
                    // The cast truncates toward zero. Start 10:00 with 60 minutes and now 10:57:30
                    // gives 2.5, so 2; now 11:05:20 gives -5.33, so -5. With a one-minute period,
                    // each equality test below matches on at most about one tick.
                    Int32 timeLeft = (int)span.TotalMinutes;
                    if (timeLeft <= 0)
                    {
                        // A plan paid in advance is released automatically once its time runs out,
                        // with no one closing it by hand.
                        if (nc.getPaid())
                        {
                            using (MySqlHelper mysql = new MySqlHelper())
                            {
                                string operName = EscapeSql(nc.getOperator());
                                string sql = "update operatorlist set status = '等待上钟' where operator = '" + operName + "'";
                                if (nc.isMovePlan())
                                {
                                    // The round is advanced only for plans that move the operator
                                    // to the tail, matching what GoBackToList does through
                                    // setNextRound.
                                    sql = "update operatorlist set status = '等待上钟',round = round + 1 where operator = '" + operName + "'";
                                }
                                int ret = mysql.executeSQL(sql);

                                // Deletes every plan row for that operator name, and a bed is
                                // freed only when exactly one row went away.
                                sql = "delete from plan where operator = '" + operName + "'";
                                ret = mysql.executeSQL(sql);
                                if (ret == 1)
                                {
                                    OutRoom(nc.getRoom());
                                }
                            }
                        }

                        // The dialog appears once per plan, at five minutes overdue. Every other
                        // overdue tick, including later ticks at -5 after the dialog was shown,
                        // takes the spoken branch.
                        if (timeLeft == -5 && !nc.getEndAlarmDlg())
                        {
                            nc.setEndAlarmDlg(true);
                            Speaker.PlayFailed();
                            if (MessageBox.Show(nc.getOperator() + "已经超过排钟结束时间" + (-timeLeft) + "分钟，请及时下钟或加钟。" + Environment.NewLine + "注:点击取消不再提醒", "超时提醒", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                            {
                                // Cancel turns the alarm off, so the filter at the top of the loop
                                // skips this plan from then on.
                                nc.setEndAlarm(false);
                            }
                        }
                        else
                        {
                            Speaker.PlayAction(true);
                            Speaker.SpeakLouder(nc.getOperator() + "已经到达排钟结束时间，请及时下钟或加钟");
                        }
                    }
                    else if (timeLeft == 5)
                    {
                        using (MySqlHelper mysql = new MySqlHelper())
                        {
                            SendWeixinCloseClock(mysql, nc);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
            }
        }
        /// <summary>
        /// Sends the operator a closing-soon template message. It returns without sending when
        /// EnableWeixin is off, when the operator has no open id or notices are off for them, or
        /// when no access token is available. An exception from the send is shown in a message box.
        /// A reply whose errcode is not success is reported through Utility.ShowError.
        /// </summary>
        private void SendWeixinCloseClock(MySqlHelper mysql, NewClock nc)
        {
            bool EnableWeixin = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!EnableWeixin)
            {
                return;
            }
            string otherOpenID = getOperatorOpenID(mysql, nc.getOperator());

            string access_token = Utility.getAccessToken(mysql);
            if (otherOpenID == "" || access_token == "")
            {
                return;
            }

            string template_id = LoadConfig.GetConfig(mysql, "WeixinTemplateCloseClock", false);

            string url = "";
            // Property names must match the keyword slots of the configured template; the end time
            // is formatted like "14点30分".
            var data_closeclock = new TemplateDataCloseClock()
            {
                first = new TemplateDataItem("您本次上钟即将结束,请及时为顾客完成服务。", "#000000"),
                keyword1 = new TemplateDataItem(nc.getEndTime().ToString("HH点mm分"), "#000000"),
                keyword2 = new TemplateDataItem(nc.getProject(), "#000000"),
                keyword3 = new TemplateDataItem(nc.getOperator(), "#000000"),
                remark = new TemplateDataItem("如需加钟，请及时与前台服务人员联系。", "#000000"),
            };
            SendTemplateMessageResult result = null;
            try
            {
                result = TemplateApi.SendTemplateMessage(access_token, otherOpenID, template_id, url, data_closeclock);
            }
            catch (Exception exp)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + exp.ToString());
                return;
            }

            if (result != null && result.errcode != ReturnCode.请求成功)
            {
                Utility.ShowError("发送微信通知失败(错误代码:" + result.errcode +
                                  ")，请联系技术支持");
            }
        }
        /// <summary>
        /// KeyPreview is on, so this handler sees keys before the focused control does. F1 reloads,
        /// F5 and F6 start card and cash payment, and Ctrl+K opens a plan. Ctrl+S and Ctrl+X open a
        /// plan and then pay it in advance by card or cash. Ctrl+A adds time, and Ctrl+J and Ctrl+P
        /// move focus. Ctrl+X also matches the later separate Ctrl+X test, so btnCloseClock_Click
        /// runs right after the advance cash flow.
        /// </summary>
        private void Plan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (!inForm)	//not inform
                    Close();
            }
            else if (e.KeyCode == Keys.F1)
            {
                RefreshPlanList();
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnCloseClock_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                btnCashCloseClock_Click(null, null);
            }

            if (e.KeyCode == Keys.K && e.Control == true)
            {
                btnNewClock_Click(null, null);
            }
            if (e.KeyCode == Keys.S)
            {
                if (e.Control == true)
                {
                    btnNewClock_Click(null, null);
                    // Marks the last lbPlans item, where AddPlan appends a newly opened plan, so
                    // the advance payment handler finds it through getSelectedPlan.
                    int lastid = lbPlans.Items.Count - 1;
                    lbPlans.Items[lastid] = "已选中-" + lbPlans.Items[lastid];
                    提前刷卡买单ToolStripMenuItem_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.X && e.Control == true)
            {
                btnNewClock_Click(null, null);
                int lastid = lbPlans.Items.Count - 1;
                lbPlans.Items[lastid] = "已选中-" + lbPlans.Items[lastid];
                提前现金买单ToolStripMenuItem_Click(null, null);
            }
            if (e.KeyCode == Keys.A && e.Control == true)
            {
                btnAddClock_Click(null, null);
            }
            if (e.KeyCode == Keys.X && e.Control == true)
            {
                btnCloseClock_Click(null, null);
            }
            if (e.KeyCode == Keys.J && e.Control == true)
            {
                lbOperators.Focus();
            }
            if (e.KeyCode == Keys.P && e.Control == true)
            {
                lbPlans.Focus();
            }
        }
        /// <summary>
        /// Reload done by F1 and by the timer. It adds a minute to paused plans, rebuilds the plan
        /// list while keeping the marker selection, and restores the ListBox index. It then reloads
        /// operators. When any plan is paused, the table gets a second minute after the reload, so
        /// each two-minute timer tick moves a paused plan's end by 1 + 1 = 2 minutes, keeping pace
        /// with the clock. The second minute is not shown until the next reload.
        /// </summary>
        public void RefreshPlanList(bool bReload = true)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                UpdatePausePlan(mysql);

                int selIndex = lbPlans.SelectedIndex;

                LoadPlans(mysql, bReload, true);

                foreach (NewClock nc in lsPlan)
                {
                    if (nc.getPause())
                    {
                        UpdatePausePlan(mysql);
                        break;
                    }
                }

                // The SelectedIndex setter throws when the old index is past the end of the
                // shorter reloaded list; the catch leaves nothing selected then.
                try
                {
                    lbPlans.SelectedIndex = selIndex;
                }
                catch (Exception exp)
                {
                }

                LoadOperatorList(mysql);
            }
        }
        /// <summary>
        /// Same as the overload below, with its own connection.
        /// </summary>
        private void RefreshOperatorList()
        {

            using (MySqlHelper mysql = new MySqlHelper())
            {


                RefreshOperatorList(mysql);
            }
        }
        /// <summary>
        /// Writes the in-memory queue back to the table. It deletes every operatorlist row for the
        /// Location and inserts one row per list entry with its round, order and status, then
        /// reloads through LoadOperatorList. A failed insert shows an error and continues with the
        /// next operator.
        /// </summary>
        private void RefreshOperatorList(MySqlHelper mysql)
        {
            // Clearing the items first means the reload below finds no "已选中" markers to keep, so
            // callers that want a selection put the marker back themselves, as btnUp_Click and
            // btnDown_Click do.
            lbOperators.Items.Clear();
            string sql = "delete from operatorlist where location = '" + EscapeSql(Settings.getSettingString("Location")) + "'";
            mysql.executeSQL(sql);

            foreach (OperatorOrder oo in list)
            {
                sql = "insert into operatorlist (`operator`,`round`,`sequence`,`location`,`status`) VALUES ('" +
                    EscapeSql(oo.getName()) + "','" +
                    oo.getRound() + "','" +
                    oo.getOrder() + "','" +

                    EscapeSql(Settings.getSettingString("Location")) + "','" +
                    EscapeSql(oo.getStatus()) + "')";

                int ret = mysql.executeSQL(sql);
                if (1 != ret)
                {
                    Speaker.PlayFailed();
                    MessageBox.Show("添加数据库失败，请稍后重试或联系技术支持");
                }
            }

            LoadOperatorList(mysql);
        }
        /// <summary>
        /// Opens a plan, chosen by how many operators carry the marker. With none, the first
        /// waiting operator in queue order is taken. With one, that operator is used, and bellType
        /// becomes 1 when they are not the first waiting operator. With several, one NewClock
        /// dialog collects project, plan type and room for all of them. Each operator then gets a
        /// NewClock committed through btnOK_Click without its own dialog. Every opened plan is
        /// inserted, takes a bed, marks its operator "正在上钟", may move them to the queue tail, is
        /// persisted and is announced.
        /// </summary>
        private void btnNewClock_Click(object sender, EventArgs e)//开钟
        {
            if (lbOperators.Items.Count == 0)
            {
                Utility.ShowError("技师列表为空，请先添加技师。");
                return;
            }

            using (MySqlHelper mysql = new MySqlHelper())
            {

                int bellType = 0;
                int index = 0;
                OperatorOrder op = null;

                List<int> lsIndex = getSelectedOperatorIndices();
                if (lsIndex.Count > 1)
                {
                    string operators = "";

                    // The first dialog has no operator (op is still null); it only gathers the
                    // settings that are then copied onto each operator's plan.
                    NewClock nc = new NewClock(mysql, op, lsRoom);
                    string project = "";
                    string planType1 = "";
                    string room = "";
                    nc.setPlanType("排钟");
                    nc.setOperatorNum( lsIndex.Count);
                    if (nc.ShowDialog() == DialogResult.OK)
                    {
                        project = nc.getProject();
                        planType1 = nc.getPlanType1();
                        room = nc.getRoom();
                        // Moving an operator to the tail shifts every later queue position down by
                        // one, and lsIndex is ascending, so offset corrects the later indices.
                        // With markers on 1 and 3, if operator 1 moves, old index 3 is read as 3 -
                        // 1 = 2.
                        int offset = 0;
                        foreach (int n in lsIndex)
                        {
                            index = n - offset;

                            op = list[index];
                            if (op.getStatus() == "正在上钟")
                            {
                                Utility.ShowError("您所选择的技师" + op.getName() + "正在上钟，无法开钟。");
                                // A busy operator is skipped before offset changes, because the
                                // queue did not move for them.
                                continue;
                            }
                            operators += (op.getName() + ",");
                            nc = new NewClock(mysql, op, lsRoom);
                            nc.setProject(project);
                            nc.setPlanType(planType1);
                            nc.setRoom(room);

                            // Commits the dialog's values on this NewClock without showing it;
                            // from here on its getters return the copied project, type and room.
                            nc.btnOK_Click(null, null);
                            lsPlan.Add(nc);

                            if (AddPlan(mysql, nc))
                            {
                                // Reloaded so dtPlan rows stay aligned with lsPlan for later
                                // index-based updates.
                                dtPlan = LoadConfig.LoadPlan(mysql);
                                if (lsRoom.Count() > 0)
                                {
                                    foreach (Room r in lsRoom)
                                    {
                                        if (r.getName() == nc.getRoom())
                                        {
                                            r.In();
                                            this.Text = "排钟系统" + getRoomLeft() + getOperatorLeft();
                                            break;
                                        }
                                    }
                                }
                            }

                            if (list.Count == 1)
                            {
                                nLastOrder = list.Last().getOrder();
                            }

                            op = list[index];
                            op.setStatus("正在上钟");
                            if (!nc.isMovePlan())
                            { }
                            else
                            {
                                // The moved operator gets an order one past the current last, so
                                // sorting by order keeps them at the tail.
                                int nlast = list.Last().getOrder() + 1;
                                list.RemoveAt(index);
                                list.Add(op);
                                op.setOrder(nlast);
                                offset++;
                            }

                            // Writes status and order changes to the table for each operator
                            // opened, before the next one is handled.
                            RefreshOperatorList(mysql);
                            SendWeixinOpenClock(mysql, nc);
                        }

                        Speaker.PlayAction(false);

                        if (operators != "")
                        {
                            // The announcement uses the project and room of the last NewClock
                            // created, which all carry the same shared values.
                            operators = operators + "上钟，项目:" + nc.getProject();
                            if (nc.getRoom() != "")
                            {
                                operators += ",房间：" + nc.getRoom();
                            }
                            if (Settings.getSettingBool("SpeakOpenClock"))
                            {
                                Speaker.SpeakLouder(operators);
                            }
                        }
                    }
                    return;
                }
                else if (lsIndex.Count == 0)
                {
                    // index counts the entries skipped, so it ends on the first waiting operator.
                    // If none is waiting, op stays null and the handler stops.
                    foreach (OperatorOrder o in list)
                    {
                        if (o.getStatus() == "等待上钟")
                        {
                            op = o;
                            break;
                        }
                        index++;
                    }
                    if (op == null)
                    {
                        Utility.ShowInfo("所有技师处于忙碌状态，无法开钟。");
                        return;
                    }
                }
                else if (lsIndex.Count == 1)
                {
                    index = lsIndex[0];
                    op = list[index];
                    if (op.getStatus() == "正在上钟")
                    {
                        Utility.ShowInfo("您所选择的技师正在上钟，无法开钟。");
                        return;
                    }

                    // selOrder becomes the position of the first waiting operator, or list.Count
                    // when none waits. With statuses [busy, waiting, waiting], picking 1 keeps
                    // bellType 0 and picking 2 sets it to 1.
                    int selOrder = 0;
                    foreach (OperatorOrder o in list)
                    {
                        if (o.getStatus() == "等待上钟")
                        {
                            break;
                        }
                        selOrder++;
                    }
                    if (selOrder != index)
                    {
                        bellType = 1;
                    }
                }

                NewClock nc1 = new NewClock(mysql, op, lsRoom);
                nc1.setBellType(bellType);
                // Cancelling the dialog leaves the queue, the plans and the tables unchanged.
                if (nc1.ShowDialog() == DialogResult.OK)
                {
                    // AddPlan appends the lbPlans item only when the insert affects exactly one
                    // row, and lsPlan has already taken the plan at this point.
                    lsPlan.Add(nc1);
                    if (AddPlan(mysql, nc1))
                    {
                        dtPlan = LoadConfig.LoadPlan(mysql);
                        if (lsRoom.Count() > 0)
                        {
                            foreach (Room r in lsRoom)
                            {
                                if (r.getName() == nc1.getRoom())
                                {
                                    r.In();
                                    this.Text = "排钟系统" + getRoomLeft() + getOperatorLeft();
                                    break;
                                }
                            }
                        }
                    }

                    if (list.Count == 1)
                    {
                        nLastOrder = list.Last().getOrder();
                    }

                    op = list[index];
                    op.setStatus("正在上钟");
                    if (!nc1.isMovePlan())
                    { }
                    else
                    {
                        // Same tail move as the multi-operator path, but no offset is needed since
                        // only one operator is handled.
                        int nlast = list.Last().getOrder() + 1;
                        list.RemoveAt(index);
                        list.Add(op);
                        op.setOrder(nlast);
                    }

                    RefreshOperatorList(mysql);

                    Speaker.PlayAction(false);

                    SendWeixinOpenClock(mysql, nc1);
                    string speakString = nc1.getOperator() + "上钟，项目:" + nc1.getProject();
                    if (nc1.getRoom() != "")
                    {
                        speakString += ",房间：" + nc1.getRoom();
                    }
                    if (Settings.getSettingBool("SpeakOpenClock"))
                    {
                        Speaker.SpeakLouder(speakString);
                    }
                }
            }
        }
        /// <summary>
        /// Sends the operator a new-plan template message under the same guards as the closing
        /// notice. The template id comes from WeixinTemplateOpenClockLM, or from
        /// WeixinTemplateOpenClock when that is empty. The data carries both keyword-style and
        /// time/thing-style fields filled from the same plan values. A failed reply is spoken
        /// through Speaker.SpeakError rather than shown in a dialog.
        /// </summary>
        private void SendWeixinOpenClock(MySqlHelper mysql, NewClock nc)
        {
            bool EnableWeixin = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            if (!EnableWeixin)
            {
                return;
            }

            string otherOpenID = getOperatorOpenID(mysql, nc.getOperator());

            string access_token = Utility.getAccessToken(mysql);
            if (otherOpenID == "" || access_token == "")
            {
                return;
            }
            string template_id = LoadConfig.GetConfig(mysql, "WeixinTemplateOpenClockLM", false);
            if (template_id == "")
            {
                template_id = LoadConfig.GetConfig(mysql, "WeixinTemplateOpenClock", false);
            }
            string url = "";

            var data_openclock = new TemplateDataOpenClock()
            {
                first = new TemplateDataItem("您有新的上钟任务。", "#000000"),
                keyword1 = new TemplateDataItem(nc.getStartTime().ToString("HH点mm分"), "#000000"),
                keyword2 = new TemplateDataItem(nc.getRoom(), "#000000"),
                keyword3 = new TemplateDataItem(nc.getProject(), "#000000"),
                keyword4 = new TemplateDataItem(nc.getOperator(), "#000000"),
                remark = new TemplateDataItem("请用心为顾客服务，感谢您的付出。如有疑问，请联系管理人员。", "#000000"),
                time4 = new TemplateDataItem(nc.getStartTime().ToString("HH:mm"), "#000000"),
                thing3 = new TemplateDataItem(nc.getRoom(), "#000000"),
                thing10 = new TemplateDataItem(nc.getProject(), "#000000"),
                thing16 = new TemplateDataItem(nc.getOperator(), "#000000"),
            };
            SendTemplateMessageResult result = null;
            try
            {
                result = TemplateApi.SendTemplateMessage(access_token, otherOpenID, template_id, url, data_openclock);
            }
            catch (Exception exp)
            {
                MessageBox.Show("微信通知发送失败，请联系技术支持。诊断信息：" + exp.ToString());
                return;
            }

            if (result != null && result.errcode != ReturnCode.请求成功)
            {
                Speaker.SpeakError("发送微信通知失败(错误代码:"+result.errcode+
                                  ")，请联系技术支持");
            }
        }
        /// <summary>
        /// Linear scan over the operator table. It returns the openid of the first row whose name
        /// matches and whose weixinnotice is "是", and "" otherwise, which both senders treat as "do
        /// not send".
        /// </summary>
        private string getOperatorOpenID(MySqlHelper mysql, string name)
        {
            DataTable dt = LoadConfig.LoadOperator(mysql, false);
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["name"].ToString() == name && dr["weixinnotice"].ToString() == "是")
                {
                    return dr["openid"].ToString();
                }
            }
            return "";
        }
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling backslashes and quotes:
        /// O'Brien becomes O''Brien and a\b becomes a\\b. A null value becomes "". Numeric values
        /// built into the SQL elsewhere are not passed through it.
        /// </summary>
        private static string EscapeSql(object value)
        {
            if (value == null)
                return "";
            return value.ToString().Replace("\\", "\\\\").Replace("'", "''");
        }
        /// <summary>
        /// Inserts one plan row for the current Location, with the start time in yyyy-MM-dd
        /// HH:mm:ss and numbers quoted as text. Only when exactly one row is affected does it
        /// append the unmarked display item. Adding the plan to lsPlan and reloading dtPlan are
        /// left to the caller.
        /// </summary>
        private bool AddPlan(MySqlHelper mysql, NewClock nc)
        {
            string sql = "insert into plan (" +
                "`operator`," +
                "`round`," +
                "`sequence`," +
                "`project`," +
                "`starttime`," +
                "`minutes`," +
                "`location`," +
                "`room`," +
                "`closed`,`plantype`,`addclock`" +
                ") VALUES ('" +
                EscapeSql(nc.getOperator()) + "','" +
                nc.getRound() + "','" +
                nc.getOrder() + "','" +
                EscapeSql(nc.getProject()) + "','" +
                nc.getStartTime().ToString("yyyy-MM-dd HH:mm:ss") + "','" +
                nc.getMinutes() + "','" +
                EscapeSql(Settings.getSettingString("Location")) + "','" +
                EscapeSql(nc.getRoom()) + "','" +
                EscapeSql(nc.getClosed()) + "','" +
                EscapeSql(nc.getPlanType1()) + "','" +
                nc.getAddClock() +
                "')";

            int ret = mysql.executeSQL(sql);
            if (1 == ret)
            {
                AddNewClock(nc);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Queue names joined by commas in list order, e.g. "A,B,C"; an empty queue gives "".
        /// </summary>
        public string getOperators()
        {
            string opnames = "";						//获取技师列表，
            foreach (OperatorOrder op in list)
            {
                opnames += (op.getName() + ",");
            }

            return opnames.TrimEnd(new Char[] { ',' });	//删除最后一个逗号
        }
        /// <summary>
        /// Builds the same string as getOperators, including every operator whatever its status.
        /// </summary>
        private string getIdleOperator()
        {
            string opnames = "";						//获取技师列表，
            foreach (OperatorOrder op in list)
            {
                opnames += (op.getName() + ",");
            }

            return opnames.TrimEnd(new Char[] { ',' });	//删除最后一个逗号
        }
        /// <summary>
        /// Rebuilds lsPlan and lbPlans from the plan table. Marked indices are saved before
        /// clearing and re-applied by position, so after rows vanish a marker can land on the
        /// neighbouring plan; bSelected false drops them all. Rows that are both paid and closed
        /// are deleted here, and their operator is set back to waiting, so such plans never appear.
        /// With bReload false the cached dtPlan is used as is.
        /// </summary>
        private void LoadPlans(MySqlHelper mysql, bool bReload = true, bool bSelected = true)
        {
            List<int> selIndices = getSelectedPlan();
            lbPlans.Items.Clear();
            lsPlan.Clear();
            if (bReload)
            {
                dtPlan = LoadConfig.LoadPlan(mysql);
            }

            if (dtPlan == null)
            {
                Utility.ShowError("无法加载排钟列表，请联系技术支持。");
                return;
            }

            foreach (DataRow dr in dtPlan.Rows)
            {
                int timeBak = 0;
                // An unparsable minutes value becomes 0, giving a plan whose end equals its start.
                try { timeBak = int.Parse(dr["minutes"].ToString()); }
                catch (Exception exp)
                { }
                // DateTime.Parse throws on a bad starttime, and that exception is not caught here.
                NewClock nc = new NewClock(mysql, dr["operator"].ToString(),
                    dr["round"].ToString(), dr["sequence"].ToString(),
                    dr["project"].ToString(), DateTime.Parse(dr["starttime"].ToString()),
                    timeBak, dr["closed"].ToString(),
                    dr["paid"].ToString(), dr["pause"].ToString(), dr["plantype"].ToString()
                    , dr["room"].ToString(), dr["addclock"].ToString());

                if (nc.getPaid() && nc.getClosed() == "是")
                {
                    string sql = "delete from plan where Id = " + dr["Id"].ToString();
                    int ret = mysql.executeSQL(sql);
                    if (1 == ret)
                    {
                        // The status condition leaves operators alone who have already been
                        // returned or reassigned.
                        sql = "update operatorlist set status = '等待上钟' where operator = '" + EscapeSql(nc.getOperator()) + "' and status = '正在上钟'";
                        mysql.executeSQL(sql);
                    }
                    else
                    {
                        Utility.ShowError("无法自动删除提前买单的排钟任务，请联系技术支持。");
                    }
                }
                else
                {
                    lsPlan.Add(nc);
                }
            }
            for (int i = 0; i < lsPlan.Count; i++)
            {
                NewClock nc = lsPlan[i];
                bool selected = selIndices.Contains(i);
                selected = bSelected ? selected : false;
                AddNewClock(nc, selected);
            }
        }
        /// <summary>
        /// Builds one lbPlans line and appends it. The text is name, project, optional room and end
        /// time, then "已买单," when paid, then either "已下钟" or remaining/overdue minutes. The pause
        /// and selection prefixes go in front, with selection outermost. Example: start 14:00 for
        /// 90 minutes at 15:00:30 gives end 15:30 and 29.5 truncated to "剩余：29分钟"; at 15:42 it
        /// gives "超时：12分钟".
        /// </summary>
        private void AddNewClock(NewClock nc, Boolean selected = false)
        {
            DateTime dtStart = nc.getStartTime();
            DateTime dtEnd = dtStart.AddMinutes((double)nc.getMinutes());
            string strEnd = dtEnd.ToString("HH:mm");

            TimeSpan span = dtEnd - DateTime.Now;
            Int32 timeLeft = (int)span.TotalMinutes;
            String strBack = "剩余"; //remain
            if (timeLeft < 0)
            {
                strBack = "超时";//delay
                timeLeft = -timeLeft;
            }

            String planitems = nc.getOperator() + "," + nc.getProject();
            string roomName = nc.getRoom();
            if (roomName != "") planitems +=  "," + roomName;
            planitems += ",结束时间：" + strEnd + ",";
            if (nc.getPaid())
            {
                planitems += "已买单,";
            }
            if (nc.getClosed()=="是")
            {
                planitems += "已下钟";
            }
            else
            {
                planitems += strBack + "：" + timeLeft + "分钟";
            }
            if (nc.getPause())
            {
                planitems = "已暂停，" + planitems;
            }
            if (selected)
            {
                planitems = "已选中，" + planitems;
            }
            
            lbPlans.Items.Add(planitems);
        }

        /// <summary>
        /// Ascending indices of operator items carrying the marker; the ListBox's own selection is
        /// not consulted.
        /// </summary>
        private List<int> getSelectedOperatorIndices()
        {
            List<int> lsSelected = new List<int>();
            for (int i = 0; i != lbOperators.Items.Count; ++i)
            {
                string item = lbOperators.Items[i].ToString();
                if (item.IndexOf("已选中") >= 0)
                {
                    lsSelected.Add(i);
                }
            }

            return lsSelected;
        }
        /// <summary>
        /// Returns the single marked index, or -1 after showing an error when none or several are
        /// marked.
        /// </summary>
        private int checkSelectOperatorOnly()
        {
            List<int> listSelected = getSelectedOperatorIndices();
            if (listSelected.Count == 0)
            {
                Utility.ShowError("请先选中要操作的技师。");
                return -1;
            }
            else if (listSelected.Count > 1)
            {
                Utility.ShowError("您选中了多位技师，请只选中一位技师进行操作。");
                return -1;
            }
            else
            {
                return listSelected[0];
            }
        }
        /// <summary>
        /// Swaps the marked operator with the one above it in list, persists the new order, and
        /// puts the marker back on the item at its new position. RefreshOperatorList drops all
        /// markers, which is why the marker is re-added. Busy operators are refused.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)//上移列表
        {
            int index = checkSelectOperatorOnly();
            if (index < 0)
                return;

            if (index == 0)
            {
                Utility.ShowError("技师已经处于第一个位置，无法再向上移动了。");
                return;
            }

            string name = list[index].getName();
            if ("正在上钟" == list[index].getStatus())
            {
                MessageBox.Show("正在上钟的技师无法调整排钟次序。");
                return;
            }

            OperatorOrder op = list[index - 1];
            list[index - 1] = list[index];
            list[index] = op;

            RefreshOperatorList();

            lbOperators.Items[index - 1] = "已选中，" + lbOperators.Items[index - 1];
        }
        /// <summary>
        /// Name match over the queue, used to refuse duplicates when adding.
        /// </summary>
        private Boolean isInPlan(string strName)
        {
            foreach (OperatorOrder oo in list)
            {
                if (oo.getName() == strName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds operators picked in AddOperatorToPlan to the queue tail. With isAll, the queue is
        /// emptied first and the new list replaces it. New entries take the round of the current
        /// last entry and consecutive orders after it: with the last at round 2, order 5, adding X
        /// and Y gives X(2,6) and Y(2,7). Duplicates are refused, but their order number is still
        /// used up.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                AddOperatorToPlan dlg = new AddOperatorToPlan(mysql);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.isAll())
                    {
                        list.Clear();
                    }

                    List<string> lstNewOperator = dlg.getOperators();
                    // Depending on ReloadOperator config, the picked names may be reordered before
                    // they receive their orders.
                    lstNewOperator = SortNewOperator(mysql, lstNewOperator);
                    int lastOrder = 1;
                    int lastRound = 1;
                    if (list.Count() > 0)
                    {
                        lastOrder = list.Last().getOrder() + 1;
                        lastRound = list.Last().getRound();
                    }
                    foreach (string name in lstNewOperator)
                    {
                        if (!isInPlan(name))
                        {
                            list.Add(new OperatorOrder(name, lastRound, lastOrder, "等待上钟"));
                        }
                        else
                        {
                            Speaker.SpeakError("队列中已经存在名为" + name + "的技师，不能重复添加");
                        }

                        lastOrder++;
                    }
                }

                // Runs even when the dialog is cancelled, rewriting the table from the current
                // queue.
                RefreshOperatorList(mysql);
            }
        }
        /// <summary>
        /// Orders newly added names per the ReloadOperator config. Only "LastClock" changes
        /// anything: it sums the clock column of record rows from the last 24 hours, ending at the
        /// offset current time, and sorts ascending. OrderBy is stable, so ties keep the input
        /// order. A:3, B:0, C:1.5 becomes B, C, A.
        /// </summary>
        private List<string> SortNewOperator(MySqlHelper mysql, List<string> lsNewOperator)
        {
            string reloadType = LoadConfig.GetConfig(mysql, "ReloadOperator", false);
            if (reloadType == "Round")
            {
                return lsNewOperator;
            }
            else if (reloadType == "LastClock")
            {
                DateTime currentDT = DateTime.Now;
                currentDT = Utility.OffsetTime(mysql, currentDT);

                DateTime startDate = currentDT;
                startDate = startDate.AddDays(-1);
                string start_time = startDate.ToString("yyyy-MM-dd HH:mm:ss");
                string end_time = currentDT.ToString("yyyy-MM-dd HH:mm:ss");
                string sql = "select * from record where time between '" + start_time +
                    "' and '" + end_time + "'";
                try
                {
                    DataTable dtRecord = mysql.getData(sql);

                    Dictionary<string, float> dic = new Dictionary<string, float>();
                    foreach (string name in lsNewOperator)
                    {
                        // Every name starts at 0, so names with no records sort first. A duplicate
                        // name makes Add throw, and the outer catch then returns the list
                        // unchanged.
                        dic.Add(name, 0);
                    }
                    try
                    {
                        foreach (DataRow dr in dtRecord.Rows)
                        {
                            string opname = dr["operator"].ToString();
                            if (dic.ContainsKey(opname))
                            {
                                dic[opname] = dic[opname] + float.Parse(dr["clock"].ToString());
                            }
                        }

                        var newdic = dic.ToList();
                        newdic = newdic.OrderBy(c => c.Value).ToList();

                        // The list passed in is cleared and refilled in place, so the caller's
                        // reference sees the new order too.
                        lsNewOperator.Clear();
                        foreach (KeyValuePair<string, float> k in newdic)
                        {
                            lsNewOperator.Add(k.Key);
                        }
                        return lsNewOperator;
                    }
                    catch (Exception exp)
                    {
                    }
                }
                catch (Exception exp)
                {
                }
                return lsNewOperator;
            }
            else
            {
                return lsNewOperator;
            }
        }

        /// <summary>
        /// Counts the items at the bottom of lbOperators whose text holds "正在上钟", stopping at the
        /// first item that does not. Statuses [waiting, waiting, busy, busy] give 2.
        /// </summary>
        private int getButtomOnClockNum()
        {
            int total = lbOperators.Items.Count;
            int nButtomOnClock = 0;
            for (int i = total - 1; i >= 0; --i)
            {
                string param = lbOperators.Items[i].ToString();
                if (param.IndexOf("正在上钟") < 0)
                    break;
                nButtomOnClock++;
            }
            return nButtomOnClock;
        }

        /// <summary>
        /// Swaps the marked operator with the one below and re-marks it, like btnUp_Click. The
        /// bottom limit leaves out the trailing block of busy operators. With 4 items and 2 busy at
        /// the end, any index at or above 4 - 1 - 2 = 1 is refused, so only index 0 can move down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)//下移列表
        {
            int index = checkSelectOperatorOnly();
            if (index < 0)
                return;

            if (index >= (lbOperators.Items.Count - 1 - getButtomOnClockNum()))
            {
                Utility.ShowError("技师已经处于最后的位置，无法再向下移动了。");
                return;
            }

            string name = list[index].getName();
            if ("正在上钟" == list[index].getStatus())
            {
                MessageBox.Show("正在上钟的技师无法调整排钟次序。");
                return;
            }

            OperatorOrder op = list[index + 1];
            list[index + 1] = list[index];
            list[index] = op;

            RefreshOperatorList();

            lbOperators.Items[index + 1] = "已选中，" + lbOperators.Items[index + 1];
        }
        /// <summary>
        /// Removes the marked operator from the queue and rewrites the table; a busy operator needs
        /// a Yes first. Their plan rows are not touched.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)//移除
        {
            int index = checkSelectOperatorOnly();
            if (index < 0)
                return;

            if ("正在上钟" == list[index].getStatus())
            {
                if (MessageBox.Show("您真的要移除正在上钟的技师吗？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
            }

            if (list.Count == 1)
            {
                nLastOrder = list.Last().getOrder();
            }

            list.RemoveAt(index);
            RefreshOperatorList();
        }
        /// <summary>
        /// Writes a plan's project, minutes and added-clock text to the dtPlan row at index,
        /// matched by Id. On one affected row it reloads dtPlan and returns true. The index must be
        /// the same position in dtPlan as in lsPlan.
        /// </summary>
        internal Boolean UpdatePlanDB(MySqlHelper mysql, int index, NewClock nc)
        {
            DataRow dr = dtPlan.Rows[index];
            string id = dr["Id"].ToString();

            string sql = "update plan set project = '"
                + EscapeSql(nc.getProject()) + "',minutes = '"
                + nc.getMinutes() + "',addclock = '"
                + EscapeSql(nc.getAddClockString()) + "' where Id = '"
                + EscapeSql(id) + "'";

            int ret = mysql.executeSQL(sql);
            if (ret == 1)
            {
                dtPlan = LoadConfig.LoadPlan(mysql);
                return true;
            }
            else
            {
                return false;
            }
        }
        public void ResetUpdate()
        {
            bUpdate = false;
        }
        public Boolean getUpdate()
        {
            return bUpdate;
        }
        /// <summary>
        /// Card payment for the marked plans. It refuses if any is already paid and asks before
        /// ending one that still has time. It then fills a SwingCard with one record per project
        /// and runs the card flow. On success the plan rows are deleted, the operators of unclosed
        /// plans go back to the queue, and beds are freed. If the card flow returns Abort, a
        /// recharge dialog runs and a successful top-up retries the payment with the same member
        /// id.
        /// </summary>
        private void btnCloseClock_Click(object sender, EventArgs e) //刷卡买单
        {
            List<int> listSelected = getSelectedPlan();
            if (listSelected.Count == 0)
            {
                Utility.ShowError("请先选中需要刷卡买单的排钟任务。");
                return;
            }

            List<NewClock> lsNewClock = new List<NewClock>();
            foreach (int i in listSelected)
            {
                lsNewClock.Add(lsPlan.ElementAt(i));
            }
            //check paid and timeout

            foreach (NewClock nc in lsNewClock)
            {
                if (nc.getPaid())
                {
                    Utility.ShowError("此排钟任务已经买单，请勿重复买单。");
                    return;
                }
                else
                {
                    // Negative means time remains: end 16:00 at 15:47:40 gives -12.33, truncated
                    // to -12, and the prompt says 12 minutes.
                    TimeSpan span = DateTime.Now - nc.getEndTime();
                    if ((int)span.TotalMinutes < 0)
                    {
                        // Yes leaves the loop at once, so plans later in the selection skip both
                        // the paid check and the time check.
                        if (DialogResult.Yes == MessageBox.Show("此服务计时尚剩余" +
                                 (-(int)span.TotalMinutes) + "分钟，是否提前结束?",
                                 "服务提示", MessageBoxButtons.YesNo))
                            break;
                        else
                            return;
                    }
                }
            }

            using (MySqlHelper mysql = new MySqlHelper())
            {
                SwingCard swc = new SwingCard(mysql, LoadConfig.LoadMember(mysql),
                    LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql, false),
                    LoadConfig.LoadMemberType(mysql), false);
                // A single project is pre-set together with any added clock. A comma-separated
                // project becomes one record per part, without the added clock. PlanAddRecord set
                // to "否" pre-sets fields without adding records. An exception for one plan skips
                // only that plan.
                foreach (NewClock nc in lsNewClock)
                {
                    string project = nc.getProject();
                    try
                    {
                        string[] projects = project.Split(',');
                        if (projects.Count() == 1)
                        {
                            swc.PreSetOperator(nc.getOperator());
                            swc.PreSetPlanType(nc.getBell());
                            swc.PreSetProject(projects[0]);
                            if (nc.isAddClock())
                            {
                                float fAddClock = nc.getAddClock();
                                swc.PreAddClock(fAddClock.ToString());
                            }
                            if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                            {
                                swc.AddRecord();
                            }
                        }
                        else
                        {
                            foreach (string projectsAdd in projects)
                            {
                                swc.PreSetOperator(nc.getOperator());
                                swc.PreSetPlanType(nc.getBell());
                                swc.PreSetProject(projectsAdd);
                                if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                                {
                                    swc.AddRecord();
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    { }
                }

                if (Form1.SwingCard(mysql, swc))
                {
                    bUpdate = true;
                    // CleanUpPlanDB reads all Ids from the dtPlan loaded before the deletes, so
                    // index order does not matter there. The reverse that follows removes the
                    // highest index first: for [1,3], removing 3 then 1 keeps 1 valid, while
                    // removing 1 first would shift 3 to 2.
                    listSelected.Sort();
                    CleanUpPlanDB(mysql, listSelected);
                    listSelected.Reverse();//倒序，否则删除lbPlans时有问题
                    foreach (int i in listSelected)
                    {
                        lbPlans.Items.RemoveAt(i);
                        if (lsPlan[i].getClosed() == "否")//没有下钟的才放回
                        {
                            // A plan already closed returned its operator when it was closed, so
                            // handing them back again is skipped.
                            GoBackToList(mysql, lsPlan[i].getOperatorOrder(), lsPlan[i].isMovePlan());
                        }
                        OutRoom(lsPlan[i].getRoom());
                        lsPlan.RemoveAt(i);
                    }
                    SortList();
                    RefreshOperatorList(mysql);
                }
                else if (swc.DialogResult == DialogResult.Abort)
                {
                    // Abort from the card flow opens the recharge dialog for the same member id.
                    // After a balance top-up, the notice, receipt, recharge record, referee and
                    // backup steps run before the payment is retried.
                    Recharge dlg = new Recharge(mysql, Form1.getMemberTable(mysql), true);
                    dlg.SetKeyword(swc.getID());
                    dlg.ShowDialog();	//充值

                    if (DialogResult.OK == dlg.DialogResult)
                    {
                        if (Form1.AddBalance(mysql, dlg))
                        {
                            string OpenID = dlg.getOpenID();
                            if (OpenID != "")
                            {
                                Form1.SendWeixinRecharge(mysql, dlg);
                            }
                            else
                            {
                                Form1.SendSMSRecharge(mysql, dlg);
                            }                                                       
                            Form1.PrintRechargeNote(mysql, dlg);
                            Form1.AddRecharge(mysql, dlg.getID(), dlg.getName(), dlg.getBalance().ToString(), dlg.getAmount().ToString(), dlg.getTimes(), dlg.getLargess().ToString(), dlg.getPayment(), "");
                            Speaker.PlayRecharge();
                            Form1.DoReferee(mysql, dlg);
                            Form1.ActionBackup(mysql, "充值操作：" + dlg.getName());
                            string id = swc.getID();
                            // Clearing and then re-setting the keyword reloads the member from a
                            // fresh member table with the new balance; the keyword box is then
                            // locked to that member.
                            swc.SetKeyword("", Form1.getMemberTable(mysql));
                            swc.SetKeyword(id);
                            swc.EnableKeywordTB(false);
                            if (Form1.SwingCard(mysql, swc))
                            {
                                bUpdate = true;
                                listSelected.Sort();
                                CleanUpPlanDB(mysql, listSelected);
                                listSelected.Reverse();//倒序，否则删除lbPlans时有问题
                                foreach (int i in listSelected)
                                {
                                    lbPlans.Items.RemoveAt(i);
                                    GoBackToList(mysql, lsPlan[i].getOperatorOrder(), lsPlan[i].isMovePlan());
                                    OutRoom(lsPlan[i].getRoom());
                                    lsPlan.RemoveAt(i);
                                }
                                SortList();
                                RefreshOperatorList(mysql);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gives back a bed in every room whose name matches and refreshes the title. Unlike the In
        /// loops it does not stop at the first match, and a name matching no room changes nothing.
        /// </summary>
        private void OutRoom(string name)
        {
            if (lsRoom.Count() == 0)
                return;

            foreach (Room r in lsRoom)
            {
                if (r.getName() == name)
                {
                    r.Out();
                    this.Text = "排钟系统" + getRoomLeft() + getOperatorLeft();
                }
            }

        }
        /// <summary>
        /// Sets closed to "是" for the selected dtPlan rows still at "否", then reloads dtPlan. The
        /// indices must refer to the dtPlan that existed before this call.
        /// </summary>
        private void ClosePlanDB(MySqlHelper mysql, List<int> listSelected)
        {
            foreach (int index in listSelected)
            {
                string closed = dtPlan.Rows[index]["closed"].ToString();
                if (closed == "否")
                {
                    string id = dtPlan.Rows[index]["Id"].ToString();
                    string sql = "update plan set closed = '是' where Id = '" + id + "'";
                    mysql.executeSQL(sql);
                }
            }

            dtPlan = LoadConfig.LoadPlan(mysql);
        }
        /// <summary>
        /// Sets paid to "是" for each selected row by Id, then reloads. Rows stay in the table until
        /// LoadPlans finds them also closed, or CheckEnd releases them.
        /// </summary>
        private void UpdatePlanDBPaid(MySqlHelper mysql, List<int> listSelected)
        {
            foreach (int index in listSelected)
            {
                string id = dtPlan.Rows[index]["Id"].ToString();
                string sql = "update plan set paid = '是' where Id = '" + id + "'";
                mysql.executeSQL(sql);
            }

            dtPlan = LoadConfig.LoadPlan(mysql);
        }

        /// <summary>
        /// Deletes the selected rows by Id, taking every Id from the old dtPlan before reloading
        /// once at the end.
        /// </summary>
        private void CleanUpPlanDB(MySqlHelper mysql, List<int> listSelected)
        {
            foreach (int index in listSelected)
            {
                string id = dtPlan.Rows[index]["Id"].ToString();
                string sql = "delete from plan where Id = '" + id + "'";
                mysql.executeSQL(sql);
            }

            dtPlan = LoadConfig.LoadPlan(mysql);
        }
        /// <summary>
        /// Finds the queue entry with the same name as the plan's operator, which may be a
        /// different object, and sets it to waiting. When move is set it also advances the round.
        /// It then sorts and rewrites the whole operatorlist table, once for each call.
        /// </summary>
        private void GoBackToList(MySqlHelper mysql, OperatorOrder oo, bool move)
        {
            foreach (OperatorOrder o in list)
            {
                if (o.getName() == oo.getName())
                {
                    o.setStatus("等待上钟");
                    if (!move)
                    { }
                    else
                    {
                        o.setNextRound();
                    }
                    break;
                }
            }

            SortList();
            RefreshOperatorList(mysql);
        }

        /// <summary>
        /// Comparer for PlanByRound: lower round first, then lower order. A(round 2, order 1) sorts
        /// after B(round 1, order 5). Without PlanByRound only order counts.
        /// </summary>
        private static int SortOperator(OperatorOrder a, OperatorOrder b)
        {
            if (LoadConfig.GetConfigBool(null, "PlanByRound", false))
            {
                if (a.getRound() == b.getRound())
                {
                    return a.getOrder() - b.getOrder();
                }
                else
                {
                    return a.getRound() - b.getRound();
                }
            }
            else
            {
                return a.getOrder() - b.getOrder();
            }
        }
        /// <summary>
        /// Sorts only under PlanByRound; otherwise the queue keeps its current positions. List.Sort
        /// is not stable, so entries with equal round and order can trade places.
        /// </summary>
        private void SortList()
        {
            if (LoadConfig.GetConfigBool(null, "PlanByRound", false))
            {
                list.Sort(SortOperator);
            }
        }
        /// <summary>
        /// Ascending indices of plan items carrying the "已选中" marker, in the same index space as
        /// lsPlan and dtPlan.
        /// </summary>
        private List<int> getSelectedPlan()
        {
            List<int> listSelected = new List<int>();
            for (int i = 0; i != lbPlans.Items.Count; ++i)
            {
                string item = lbPlans.Items[i].ToString();
                if (item.IndexOf("已选中") >= 0)
                {
                    listSelected.Add(i);
                }
            }

            return listSelected;
        }
        
        /// <summary>
        /// Adds time to exactly one marked plan. The candidates offered are the plan's operator
        /// plus every waiting operator. When the same operator is picked, the plan is extended by a
        /// project with minutes or by a clock count, then saved and redisplayed without markers; a
        /// false result means a booking blocks the extension. When another operator is picked, a
        /// new plan opens for them, and the current plan is closed unless the user answers No.
        /// </summary>
        private void btnAddClock_Click(object sender, EventArgs e)
        {
            List<int> listSelected = getSelectedPlan();
            if (listSelected.Count != 1)
            {
                Speaker.SpeakError("请先选中一个需要加钟的服务。");
                return;
            }

            int index = listSelected[0];
            NewClock nc = lsPlan.ElementAt(index);

            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<string> lsIdleOperator = new List<string>();
                String strOperator = nc.getOperator();
                lsIdleOperator.Add(strOperator);
                foreach (OperatorOrder op in list)
                {
                    if (op.getStatus() == "等待上钟")
                    {
                        lsIdleOperator.Add(op.getName());
                    }
                }
                AddClock addclk = new AddClock(dtProject, lsIdleOperator);
                if (addclk.ShowDialog() == DialogResult.OK)
                {
                    if (strOperator == addclk.getOperator())
                    {
                        bool ret = false;
                        if (addclk.GetProject() != "")
                        {
                            ret = nc.AddProject(mysql, addclk.GetProject(), addclk.getMinutes());
                        }
                        else
                        {
                            ret = nc.AddClock(mysql, addclk.getClock());
                        }
                        if (ret)
                        {
                            Speaker.PlayAction(true);
                            Speaker.Speak(nc.getOperator() + "成功加钟" + addclk.getMinutes() + "分钟", false, true);
                            UpdatePlanDB(mysql, index, nc);
                            // bSelected false clears every plan marker after the extension.
                            LoadPlans(mysql, true, false);
                        }
                        else
                        {
                            Utility.ShowError(nc.getOperator() + "在" + nc.getNextClock() + "已经有预约，无法加钟" + addclk.getMinutes() + "分钟");
                        }
                    }
                    else
                    {
                        // No keeps the current operator's plan open alongside the new one.
                        bool bNextRound = true;
                        if (DialogResult.No == MessageBox.Show("您选择了另外的技师加钟，当前技师是否下钟？", "提示", MessageBoxButtons.YesNo))
                        {
                            bNextRound = false;
                        }
                        AddNewClock(mysql, addclk.getOperator(), addclk.getBellTyep());
                        if (bNextRound)
                        {
                            AddCloseClock(mysql, listSelected);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Closes the selected plans in the table, hands back each operator whose plan was still
        /// open, and flags the plan closed in memory. The plans stay in lsPlan and lbPlans with
        /// their old text until the next reload.
        /// </summary>
        private void AddCloseClock(MySqlHelper mysql, List<int> listSelected)//下钟
        {
            ClosePlanDB(mysql, listSelected);

            listSelected.Reverse();
            foreach (int index in listSelected)
            {
                if (lsPlan[index].getClosed() == "否")//没有下钟的才放回
                {
                    GoBackToList(mysql, lsPlan[index].getOperatorOrder(), lsPlan[index].isMovePlan());
                    lsPlan[index].setClosed(true);
                }
            }

            SortList();
            RefreshOperatorList(mysql);
        }
        /// <summary>
        /// Opens a plan for the named operator without showing the NewClock dialog. A bell type of
        /// "排钟" gives 0, anything else 1. The insert, busy status, announcement and notice are the
        /// same as in btnNewClock_Click. A tail move here keeps the operator's existing order
        /// value, and no bed is taken.
        /// </summary>
        private void AddNewClock(MySqlHelper mysql, string opname, string belltype)
        {
            OperatorOrder nextop = null;
            int index = 0;
            foreach (OperatorOrder o in list)
            {
                if (o.getName() == opname)
                {
                    nextop = o;
                    break;
                }
                index++;
            }

            NewClock nc = new NewClock(mysql, nextop, lsRoom);
            nc.setBellType(belltype == "排钟" ? 0 : 1);
            lsPlan.Add(nc);
            if (AddPlan(mysql, nc))
            {
                dtPlan = LoadConfig.LoadPlan(mysql);
            }

            if (list.Count == 1)
            {
                nLastOrder = list.Last().getOrder();
            }

            nextop.setStatus("正在上钟");
            if (!nc.isMovePlan())
            { }
            else
            {
                list.RemoveAt(index);
                list.Add(nextop);
            }

            RefreshOperatorList(mysql);
            Speaker.PlayAction(false);

            SendWeixinOpenClock(mysql, nc);
            string speakString = nc.getOperator() + "上钟，项目:" + nc.getProject();
            if (nc.getRoom() != "")
            {
                speakString += ",房间：" + nc.getRoom();
            }
            if (Settings.getSettingBool("SpeakOpenClock")) 
            {
                Speaker.SpeakLouder(speakString);
            }
        }
        private void 添加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnAdd_Click(null, null);
        }

        private void 上移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnUp_Click(null, null);
        }

        private void 下移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDown_Click(null, null);
        }

        private void 移除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDel_Click(null, null);
        }
        /// <summary>
        /// The menu item under this name shows "刷卡买单" and runs card payment.
        /// </summary>
        private void 下钟ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnCloseClock_Click(null, null);
        }

        private void 加钟ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnAddClock_Click(null, null);
        }

        private void 开钟ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnNewClock_Click(null, null);
        }

        /// <summary>
        /// Cash payment for the marked plans. It uses the same paid and time checks and the same
        /// record building as card payment, with SwingCard in its cash mode. The payment-type
        /// prompt is enabled by the Payment config. On OK, each record is stored through
        /// Form1.AddRecord, the total is reported, a note may be printed, and the plans are removed
        /// and their operators and beds released as in card payment.
        /// </summary>
        private void btnCashCloseClock_Click(object sender, EventArgs e)	//现金买单
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<int> listSelected = getSelectedPlan();
                if (listSelected.Count == 0)
                {
                    Utility.ShowError("请先选中需要现金买单的排钟任务。");
                    return;
                }

                List<NewClock> lsNewClock = new List<NewClock>();
                foreach (int i in listSelected)
                {
                    lsNewClock.Add(lsPlan.ElementAt(i));
                }
                //check paid and timeout

                foreach (NewClock nc in lsNewClock)
                {
                    if (nc.getPaid())
                    {
                        Utility.ShowError("此排钟任务已经买单，请勿重复买单。");
                        return;
                    }
                    TimeSpan span = DateTime.Now - nc.getEndTime();
                    if ((int)span.TotalMinutes < 0)
                    {
                        if (DialogResult.Yes == MessageBox.Show("此服务计时尚剩余" +
                                 (-(int)span.TotalMinutes) + "分钟，是否提前结束?",
                                 "服务提示", MessageBoxButtons.YesNo))
                            break;
                        else
                            return;
                    }
                }

                SwingCard swc = new SwingCard(mysql,
                    LoadConfig.LoadMember(mysql),
                    LoadConfig.LoadProject(mysql),
                    LoadConfig.LoadOperator(mysql, false),
                    LoadConfig.LoadMemberType(mysql),
                    true);
                foreach (NewClock nc in lsNewClock)
                {
                    string project = nc.getProject();
                    try
                    {
                        string[] projects = project.Split(',');
                        if (projects.Count() == 1)
                        {
                            swc.PreSetOperator(nc.getOperator());
                            swc.PreSetPlanType(nc.getBell());
                            swc.PreSetProject(projects[0]);
                            if (nc.isAddClock())
                            {
                                float fAddClock = nc.getAddClock();
                                swc.PreAddClock(fAddClock.ToString());
                            }
                            if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                            {
                                swc.AddRecord();
                            }
                        }
                        else
                        {
                            foreach (string projectsAdd in projects)
                            {
                                swc.PreSetOperator(nc.getOperator());
                                swc.PreSetPlanType(nc.getBell());
                                swc.PreSetProject(projectsAdd);
                                if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                                {
                                    swc.AddRecord();
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    { }
                }

                if (LoadConfig.GetConfigBool(mysql, "Payment", false))
                {
                    swc.SetAskPaymentType(true);
                }

                if (swc.ShowDialog() == DialogResult.OK)
                {
                    // Every record the dialog returns is stored with the time set to now; the
                    // element positions follow the layout SwingCard.getRecord returns.
                    List<List<string>> recordList = swc.getRecord();
                    foreach (List<string> record in recordList)
                    {
                        Form1.AddRecord(mysql, swc.getID(), swc.getName(),
                            record.ElementAt(0),//proj
                            record.ElementAt(1),//clock
                            record.ElementAt(2),//minute
                            record.ElementAt(2),//minutesofitem
                            record.ElementAt(6),//bonustimes
                            record.ElementAt(3),//bellType
                            record.ElementAt(4),//bellSpeed
                            record.ElementAt(5),//operator
                            record.ElementAt(7),//special 
                            swc.getRecordComment(),
                            true//addnote time = now
                           );
                    }
                    Speaker.PlaySwingCard();
                    ReportResult rr = new ReportResult(swc.getTotalPriceString(), "", true);
                    // rr.ThreadProc runs on a new thread, so the handler goes on to clean up
                    // without waiting for it.
                    Thread t = new Thread(new ThreadStart(rr.ThreadProc));
                    t.Start();

                    if (swc.getSendNotes())
                    {
                        Form1.PrintSwingCardNote(mysql, swc);
                    }

                    bUpdate = true;
                    listSelected.Sort();
                    CleanUpPlanDB(mysql, listSelected);
                    listSelected.Reverse();//倒序，否则删除lbPlans时有问题
                    foreach (int i in listSelected)
                    {
                        lbPlans.Items.RemoveAt(i);
                        if (lsPlan[i].getClosed() == "否")//没有下钟的才放回
                        {
                            GoBackToList(mysql, lsPlan[i].getOperatorOrder(), lsPlan[i].isMovePlan());
                        }
                        OutRoom(lsPlan[i].getRoom());
                        lsPlan.RemoveAt(i);
                    }
                    SortList();
                    RefreshOperatorList(mysql);

                    Form1.ActionBackup(mysql, "现金消费操作");
                }
            }
        }

        private void 现金买单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnCashCloseClock_Click(null, null);
        }

        /// <summary>
        /// Undoes exactly one marked plan that is neither closed nor paid, after a Yes. A plan that
        /// does not move the operator just sets them back to waiting. A moving plan puts its own
        /// operator object back in the queue, restores its order from the sequence of the first
        /// dtPlan row for that name (0 if none), and re-sorts. The room is then freed, the plan
        /// dropped from memory and table, and the queue rewritten. Any exception is reported by
        /// speech.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)	//撤销
        {
            List<int> listSelected = getSelectedPlan();
            if (listSelected.Count != 1)
            {
                Utility.ShowError("请先选中且只能选中一个您需要撤销的排钟任务。");
                return;
            }

            try
            {
                if (MessageBox.Show("您真的要撤销您选中的排钟任务吗？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

                using (MySqlHelper mysql = new MySqlHelper())
                {
                    int index = listSelected[0];
                    NewClock nc = lsPlan.ElementAt(index);

                    if (nc.getClosed() != "是" && !nc.getPaid())
                    {
                        OperatorOrder op = nc.getOperatorOrder();
                        op.setStatus("等待上钟");

                        if (!nc.isMovePlan())
                        {
                            foreach (OperatorOrder o in list)
                            {
                                if (o.getName() == op.getName())
                                {
                                    o.setStatus("等待上钟");
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Replaces the queue entry by name with the plan's OperatorOrder
                            // object.
                            list.RemoveAll(o => o.getName() == op.getName());
                            list.Add(op);

                            string adjust_sequence = "0";
                            foreach (DataRow dr in dtPlan.Rows)
                            {
                                string opname = dr["operator"].ToString();
                                if (op.getName() == opname)
                                {
                                    adjust_sequence = dr["sequence"].ToString();
                                    break;
                                }
                            }
                            op.setOrder(int.Parse(adjust_sequence));

                            if (LoadConfig.GetConfigBool(mysql, "PlanByRound", false))
                            {
                                list = list.OrderBy(o => o.getRound()).ThenBy(o => o.getOrder()).ToList();
                            }
                            else
                            {
                                // Without PlanByRound the queue is grouped by status text, then by
                                // order.
                                list = list.OrderBy(o => o.getStatus()).ThenBy(o => o.getOrder()).ToList();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("已经下钟或是已经提前买单的排钟任务，无法撤销。");
                        return;
                    }

                    OutRoom(lsPlan[index].getRoom());
                    lsPlan.RemoveAt(index);

                    // Deletes every plan row with this operator name, not only the selected one.
                    string sql = "delete from plan where operator = '" + EscapeSql(nc.getOperatorOrder().getName()) + "'";
                    mysql.executeSQL(sql);

                    lbPlans.Items.RemoveAt(index);
                    RefreshOperatorList(mysql);
                }
                Speaker.PlayAction(true);
                Speaker.Speak("撤销成功", false, true);
            }
            catch (Exception)
            {
                Speaker.SpeakError("撤钟失败,请联系技术支持");
            }
        }

        private void 撤销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnRemove_Click(null, null);
        }

        /// <summary>
        /// Toggles the marker on the first index in SelectedIndices: strips "已选中，" when present,
        /// otherwise prefixes it. The item is swapped by Insert at i and RemoveAt at i + 1. This
        /// drops the ListBox's own selection of that item, so the marker text is what records the
        /// selection between clicks.
        /// </summary>
        private void lbPlans_SelectedIndexChanged(object sender, EventArgs e)
        {
            var indices = lbPlans.SelectedIndices;
            var count = indices.Count;

            foreach (int i in indices)
            {
                String item = "";
                string param = lbPlans.Items[i].ToString();

                if (param.IndexOf("已选中") >= 0)
                {
                    item = param.Replace("已选中，", "");
                    lbPlans.Items.Insert(i, item);
                    lbPlans.Items.RemoveAt(i + 1);
                    break;
                }

                item = "已选中，" + lbPlans.Items[i];
                lbPlans.Items.Insert(i, item);
                lbPlans.Items.RemoveAt(i + 1);
                break;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the marked plans without payment after the closed and time checks. Each
        /// still-open plan hands its operator back, frees its bed only when already paid, is
        /// flagged closed and loses its marker. The final LoadPlans then deletes plans that are
        /// both paid and closed, so an advance-paid plan vanishes here while an unpaid one stays
        /// shown as closed until paid.
        /// </summary>
        private void btnOperatorCloseClock_Click(object sender, EventArgs e)	//技师下钟
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<int> listSelected = getSelectedPlan();
                if (listSelected.Count == 0)
                {
                    Utility.ShowError("请先选中需要下钟的排钟任务。");
                    return;
                }

                List<NewClock> lsNewClock = new List<NewClock>();
                foreach (int i in listSelected)
                {
                    lsNewClock.Add(lsPlan.ElementAt(i));
                }
                //check paid and timeout

                foreach (NewClock nc in lsNewClock)
                {
                    if (nc.getClosed() == "是")
                    {
                        Utility.ShowError("当前排钟任务技师已经下钟，请勿重复下钟。");
                        return;
                    }
                    TimeSpan span = DateTime.Now - nc.getEndTime();
                    if ((int)span.TotalMinutes < 0)
                    {
                        if (DialogResult.Yes == MessageBox.Show("此服务计时尚剩余" +
                                 (-(int)span.TotalMinutes) + "分钟，是否提前结束?",
                                 "服务提示", MessageBoxButtons.YesNo))
                            break;
                        else
                            return;
                    }
                }

                //not update the record still wait for account calc.

                listSelected.Sort();
                ClosePlanDB(mysql, listSelected);
                listSelected.Reverse();//倒序，否则删除lbPlans时有问题
                foreach (int i in listSelected)
                {
                    if (lsPlan[i].getClosed() == "否")//没有下钟的才放回
                    {
                        GoBackToList(mysql, lsPlan[i].getOperatorOrder(), lsPlan[i].isMovePlan());
                        if (lsPlan[i].getPaid())
                        {
                            OutRoom(lsPlan[i].getRoom());
                        }
                        lsPlan[i].setClosed(true);
                        string item = lbPlans.Items[i].ToString();

                        item = item.Replace("已选中，", "");
                        lbPlans.Items[i] = item;
                    }
                }
                SortList();
                RefreshOperatorList(mysql);
                LoadPlans(mysql, true, true);
            }
        }

        private void 技师下钟ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnOperatorCloseClock_Click(null, null);
        }
        /// <summary>
        /// Adds one minute to every paused plan row in the table, with no location filter.
        /// </summary>
        private void UpdatePausePlan(MySqlHelper mysql)
        {
            string sql = "update plan set minutes = minutes + 1 where pause = '是'";
            mysql.executeSQL(sql);
        }

        /// <summary>
        /// Fires every 120 000 ms (two minutes) from the designer timer.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            RefreshPlanList();
        }

        /// <summary>
        /// After a Yes, sets every operator's round at this Location to 1 and renumbers sequence
        /// from 1 in current queue order: [C, A, B] gets C=1, A=2, B=3. The reload does not keep
        /// the selection markers.
        /// </summary>
        private void brnZeroRound_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您真的要把所有技师的轮数归零吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                using (MySqlHelper mysql = new MySqlHelper())
                {
                    string sql = "update operatorlist set round = '1' where location = '" + EscapeSql(Settings.getSettingString("Location")) + "'";
                    int ret = mysql.executeSQL(sql);

                    int sequence = 1;
                    foreach (OperatorOrder oo in list)
                    {
                        sql = "update operatorlist set `sequence` = '" + sequence + "' where operator = '" + EscapeSql(oo.getName()) + "'";
                        ret = mysql.executeSQL(sql);
                        if (1 != ret)
                        {
                            Speaker.PlayFailed();
                            Utility.ShowError("处理技师轮数失败，请稍后重试或联系技术支持");
                        }
                        ++sequence;
                    }
                    LoadOperatorList(mysql, false);
                }
            }
        }
        //owner draw instead of selected
        private void lbPlans_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Paints marked plan items with a blue background and others in ForeColor, then draws
            // the text.
            Color colBackground = e.ForeColor;
            string name = lbPlans.Items[e.Index].ToString();
            if (name.IndexOf("已选中") >= 0)
            {
                colBackground = Color.Blue;
            }

            e.Graphics.FillRectangle(new SolidBrush(colBackground), e.Bounds);
            e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Resets the round to 1 for the operator at the ListBox's own SelectedIndex, not at a
        /// marker. The reload happens only when exactly one row was updated, and it keeps the
        /// markers.
        /// </summary>
        private void 重排轮数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int selected = lbOperators.SelectedIndex;
            if (selected < 0 || selected >= list.Count)
                return;
            string name = list[selected].getName();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                string sql = "update operatorlist set round = '1' where operator = '" + EscapeSql(name) + "'";
                int ret = mysql.executeSQL(sql);
                if (ret == 1)
                {
                    LoadOperatorList(mysql, true);
                }
            }
        }

        /// <summary>
        /// Removes every plan after a Yes, going from the last index down so lower indices stay
        /// valid. Each plan not yet closed puts its operator back in the queue, sorted by round
        /// then order whether or not PlanByRound is set. For every plan, closed or not and paid or
        /// not, it frees the bed, deletes that operator's plan rows and rewrites the queue.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            List<int> listSelected = new List<int>();
            for (int i = 0; i < lbPlans.Items.Count; ++i)
            {
                listSelected.Add(i);
            }
            if (listSelected.Count==0)
            {
                return;
            }

            try
            {
                if (MessageBox.Show("您真的要清空您的所有排钟任务吗？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

                using (MySqlHelper mysql = new MySqlHelper())
                {
                    for (int i = listSelected.Count - 1; i >= 0; i--)
                    {
                        int index = listSelected[i];

                        NewClock nc = lsPlan.ElementAt(index);

                        if (nc.getClosed() != "是")
                        {
                            OperatorOrder op = nc.getOperatorOrder();
                            op.setStatus("等待上钟");

                            list.RemoveAll(o => o.getName() == op.getName());
                            list.Add(op);

                            list = list.OrderBy(o => o.getRound()).ThenBy(o => o.getOrder()).ToList();
                        }

                        OutRoom(lsPlan[index].getRoom());
                        lsPlan.RemoveAt(index);

                        string sql = "delete from plan where operator = '" + EscapeSql(nc.getOperatorOrder().getName()) + "'";
                        mysql.executeSQL(sql);

                        lbPlans.Items.RemoveAt(index);
                        RefreshOperatorList(mysql);
                    }
                }
                Speaker.PlayAction(true);
                Speaker.Speak("清空完成", false, true);
            }
            catch (Exception exp)
            {
                Speaker.SpeakError("清空失败,请联系技术支持.");
            }
        }

        /// <summary>
        /// Lowers the marked waiting operator's round by one through setLastRound, which returns a
        /// negative value when that is not possible. It then re-sorts and persists; the marker is
        /// not put back.
        /// </summary>
        private void btnRoundDown_Click(object sender, EventArgs e)
        {
            int index = checkSelectOperatorOnly();
            if (index < 0)
                return;
            string name = "";
            name = list[index].getName();
            if ("正在上钟" == list[index].getStatus())
            {
                Utility.ShowError("正在上钟的技师无法调整排钟次序。");
                return;
            }
            int ret = list[index].setLastRound();
            if (ret < 0)
            {
                Utility.ShowError(name + "的轮次不能再减少了。");
                return;
            }
            else
            {
                SortList();
                RefreshOperatorList();
            }


        }

        /// <summary>
        /// Same marker toggle as lbPlans_SelectedIndexChanged, applied to operator items.
        /// </summary>
        private void lbOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            int lastIndex = lbOperators.SelectedIndex;


            var indices = lbOperators.SelectedIndices;
            var count = indices.Count;

            foreach (int i in indices)
            {
                String item = "";
                string param = lbOperators.Items[i].ToString();

                if (param.IndexOf("已选中") >= 0)
                {
                    item = param.Replace("已选中，", "");
                    lbOperators.Items.Insert(i, item);
                    lbOperators.Items.RemoveAt(i + 1);
                    break;
                }

                item = "已选中，" + lbOperators.Items[i];
                lbOperators.Items.Insert(i, item);
                lbOperators.Items.RemoveAt(i + 1);
                break;
            }
        }

        /// <summary>
        /// Ctrl+Up and Ctrl+Down move the marked operator. Plan_KeyDown sees the same keys first
        /// because KeyPreview is on.
        /// </summary>
        private void lbOperators_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control)
            { 
                if(e.KeyCode==Keys.Up)
                {
                    btnUp_Click(null, null);
                    return;

                }
                else if(e.KeyCode == Keys.Down)
                {
                    btnDown_Click(null, null);
                    return;

                }
            }
        }

        /// <summary>
        /// Card payment for the marked plans without closing them. Unlike btnCloseClock_Click it
        /// has no already-paid or time checks. On success the rows are flagged paid and the list
        /// reloaded, so the plans stay until closed by hand or released by CheckEnd when time runs
        /// out. The Abort path recharges and retries as in card payment.
        /// </summary>
        private void 提前刷卡买单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> listSelected = getSelectedPlan();
            if (listSelected.Count == 0)
            {
                Utility.ShowError("请先选中需要刷卡买单的排钟任务。");
                return;
            }

            List<NewClock> lsNewClock = new List<NewClock>();
            foreach (int i in listSelected)
            {
                lsNewClock.Add(lsPlan.ElementAt(i));
            }

            using (MySqlHelper mysql = new MySqlHelper())
            {
                SwingCard swc = new SwingCard(mysql, LoadConfig.LoadMember(mysql),
                    LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql, false),
                    LoadConfig.LoadMemberType(mysql), false);

                foreach (NewClock nc in lsNewClock)
                {
                    string project = nc.getProject();
                    try
                    {
                        string[] projects = project.Split(',');
                        if (projects.Count() == 1)
                        {
                            swc.PreSetOperator(nc.getOperator());
                            swc.PreSetPlanType(nc.getBell());
                            swc.PreSetProject(projects[0]);
                            if (nc.isAddClock())
                            {
                                float fAddClock = nc.getAddClock();
                                swc.PreAddClock(fAddClock.ToString());
                            }
                            if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                            {
                                swc.AddRecord();
                            }
                        }
                        else
                        {
                            foreach (string projectsAdd in projects)
                            {
                                swc.PreSetOperator(nc.getOperator());
                                swc.PreSetPlanType(nc.getBell());
                                swc.PreSetProject(projectsAdd);
                                if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                                {
                                    swc.AddRecord();
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    { }
                }

                if (Form1.SwingCard(mysql, swc))
                {
                    bUpdate = true;
                    UpdatePlanDBPaid(mysql, listSelected);
                    LoadPlans(mysql, true, true);
                }
                else if (swc.DialogResult == DialogResult.Abort)
                {
                    Recharge dlg = new Recharge(mysql, Form1.getMemberTable(mysql), true);
                    dlg.SetKeyword(swc.getID());
                    dlg.ShowDialog();	//充值

                    if (DialogResult.OK == dlg.DialogResult)
                    {
                        if (Form1.AddBalance(mysql, dlg))
                        {
                            string OpenID = dlg.getOpenID();
                            if (OpenID != "")
                            {
                                Form1.SendWeixinRecharge(mysql, dlg);
                            }
                            else
                            {
                                Form1.SendSMSRecharge(mysql, dlg);
                            }                            
                            Form1.PrintRechargeNote(mysql, dlg);
                            Form1.AddRecharge(mysql, dlg.getID(), dlg.getName(), dlg.getBalance().ToString(), dlg.getAmount().ToString(), dlg.getTimes(), dlg.getLargess().ToString(), dlg.getPayment(), "");
                            Speaker.PlayRecharge();
                            Form1.DoReferee(mysql, dlg);
                            Form1.ActionBackup(mysql, "充值操作：" + dlg.getName());
                            string id = swc.getID();
                            swc.SetKeyword("", Form1.getMemberTable(mysql));
                            swc.SetKeyword(id);
                            swc.EnableKeywordTB(false);
                            if (Form1.SwingCard(mysql, swc))
                            {
                                bUpdate = true;
                                UpdatePlanDBPaid(mysql, listSelected);
                                LoadPlans(mysql, true, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cash version of the advance payment. It stores records and reports the total as in cash
        /// payment, then only flags the rows paid and reloads.
        /// </summary>
        private void 提前现金买单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                List<int> listSelected = getSelectedPlan();
                if (listSelected.Count == 0)
                {
                    Utility.ShowError("请先选中需要现金买单的排钟任务。");
                    return;
                }

                List<NewClock> lsNewClock = new List<NewClock>();
                foreach (int i in listSelected)
                {
                    lsNewClock.Add(lsPlan.ElementAt(i));
                }
                SwingCard swc = new SwingCard(mysql,
                    LoadConfig.LoadMember(mysql),
                    LoadConfig.LoadProject(mysql),
                    LoadConfig.LoadOperator(mysql, false),
                    LoadConfig.LoadMemberType(mysql),
                    true);
                foreach (NewClock nc in lsNewClock)
                {
                    string project = nc.getProject();
                    try
                    {
                        string[] projects = project.Split(',');
                        if (projects.Count() == 1)
                        {
                            swc.PreSetOperator(nc.getOperator());
                            swc.PreSetPlanType(nc.getBell());
                            swc.PreSetProject(projects[0]);
                            if (nc.isAddClock())
                            {
                                float fAddClock = nc.getAddClock();
                                swc.PreAddClock(fAddClock.ToString());
                            }
                            if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                            {
                                swc.AddRecord();
                            }
                        }
                        else
                        {
                            foreach (string projectsAdd in projects)
                            {
                                swc.PreSetOperator(nc.getOperator());
                                swc.PreSetPlanType(nc.getBell());
                                swc.PreSetProject(projectsAdd);
                                if (LoadConfig.GetConfig(mysql, "PlanAddRecord", false) != "否")
                                {
                                    swc.AddRecord();
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    { }
                }

                if (LoadConfig.GetConfigBool(mysql, "Payment", false))
                {
                    swc.SetAskPaymentType(true);
                }

                if (swc.ShowDialog() == DialogResult.OK)
                {
                    List<List<string>> recordList = swc.getRecord();
                    foreach (List<string> record in recordList)
                    {
                        Form1.AddRecord(mysql, swc.getID(), swc.getName(),
                            record.ElementAt(0),//proj
                            record.ElementAt(1),//clock
                            record.ElementAt(2),//minute
                            record.ElementAt(2),//minutesofitem
                            record.ElementAt(6),//bonustimes
                            record.ElementAt(3),//bellType
                            record.ElementAt(4),//bellSpeed
                            record.ElementAt(5),//operator
                            record.ElementAt(7),//special 
                            swc.getRecordComment(),
                            true//addnote time = now
                           );
                    }
                    Speaker.PlaySwingCard();
                    ReportResult rr = new ReportResult(swc.getTotalPriceString(), "", true);
                    Thread t = new Thread(new ThreadStart(rr.ThreadProc));
                    t.Start();

                    if (swc.getSendNotes())
                    {
                        Form1.PrintSwingCardNote(mysql, swc);
                    }

                    bUpdate = true;

                    listSelected.Sort();
                    UpdatePlanDBPaid(mysql, listSelected);
                    LoadPlans(mysql, true, true);
                }
            }
        }

        /// <summary>
        /// Flips pause for each marked plan. The update matches every plan row of that operator
        /// name, and zero affected rows is reported as an error. A paused plan's minutes then grow
        /// on each refresh, so its end time stays put.
        /// </summary>
        private void 暂停恢复计时ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> listSelected = getSelectedPlan();
            if (listSelected.Count == 0)
            {
                Utility.ShowError("请先选中需要暂停/恢复计时的排钟任务。");
                return;
            }

            using (MySqlHelper mysql = new MySqlHelper())
            {
                foreach (int index in listSelected)
                {
                    NewClock nc = lsPlan.ElementAt(index);
                    bool pause = nc.getPause();
                    string set = "是";
                    if (pause)
                    {
                        set = "否";
                    }

                    string sql = "update plan set pause = '" + set + "' where operator = '" + EscapeSql(nc.getOperator()) + "'";
                    int ret = mysql.executeSQL(sql);
                    if (ret <= 0)
                    {
                        Utility.ShowError("暂停或恢复排钟任务出错，请联系技术支持");
                    }
                }
                LoadPlans(mysql, true, true);
            }
        }

        /// <summary>
        /// Data object for the closing-soon template; its property names match the slot names
        /// filled in SendWeixinCloseClock.
        /// </summary>
        public class TemplateDataCloseClock
        {
            public TemplateDataItem first { get; set; }
            public TemplateDataItem keyword1 { get; set; }
            public TemplateDataItem keyword2 { get; set; }
            public TemplateDataItem keyword3 { get; set; }
            public TemplateDataItem remark { get; set; }
        }

        /// <summary>
        /// Data object for the new-plan template with two sets of slot names, keyword-style and
        /// time/thing-style, both filled from the same plan values in SendWeixinOpenClock.
        /// </summary>
        public class TemplateDataOpenClock
        {
            public TemplateDataItem first { get; set; }
            public TemplateDataItem keyword1 { get; set; }
            public TemplateDataItem keyword2 { get; set; }
            public TemplateDataItem keyword3 { get; set; }
            public TemplateDataItem keyword4 { get; set; }
            public TemplateDataItem remark { get; set; }
            public TemplateDataItem time4 { get; set; }
            public TemplateDataItem thing3 { get; set; }
            public TemplateDataItem thing10 { get; set; }
            public TemplateDataItem thing16 { get; set; }
        }
    }
}
