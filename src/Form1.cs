/*
 * Main window of a membership-card desktop app, plus the backup and polling helpers it starts. The
 * parameterless constructor runs startup in order: keyboard hook, settings, optional first-run
 * wizard, member-table preload on a worker thread, login dialog, clock and licence checks, then
 * the form build and an optional embedded Plan form. The shared member table memdt is filled on
 * thLoadData, and LoadData joins that thread before using it. Two thread-pool timers run periodic
 * backups and poll for unread messages and appointments; the polling code changes the title
 * through BeginInvoke. Hotkey messages and HideWindow toggle visibility and force the window to
 * the foreground through user32 calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.GZip;


namespace CYVADOR
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Callback shape for EnumWindows: returning false stops the enumeration, which FindW uses
        /// to halt at the first match.
        /// </summary>
        public delegate bool WNDENUMPROC(IntPtr hWnd, int lParam);//EnumWindows的回调函数

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, int lParam);//WINDOWS系统函数

        /// <summary>
        /// Copies at most nMaxCount characters of a window's title, terminator included, into the
        /// builder; FindW passes the builder's capacity.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowTextW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)]StringBuilder lpString, int nMaxCount);//WINDOWS系统函数

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);//WINDOWS系统函数

        //系统导入模拟鼠标按键事件方法
        [DllImport("user32")]
        private static extern int mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);

        //这几种都是对应鼠标点击事件的常数
        private const int MOUSEEVENTF_LEFTDOWN = 0x02; //模拟鼠标左键按下
        private const int MOUSEEVENTF_LEFTUP = 0x04; //模拟鼠标左键抬起
        private const int MOUSEEVENTF_RIGHTDOWN = 0x08; //模拟鼠标右键按下
        private const int MOUSEEVENTF_RIGHTUP = 0x10;   //模拟鼠标右键抬起

        /// <summary>
        /// Takes screen coordinates; BringToFront and WndProc move the cursor onto this window just
        /// before a synthetic click.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int X, int Y);

        [DllImport("User32.dll")]
        private static extern IntPtr GetForegroundWindow();


        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        private string strSales = "";
        private string strText = "";
        /// <summary>
        /// Holds the normal window title while the polling callbacks replace it with an
        /// unread-count notice; empty means nothing has been saved yet.
        /// </summary>
        private string strTitle = "";
        private string strFindPinyin = "";
        private bool bActived = true;
        private bool bTrial;//是否是试用版
        private int nLastIndex = 0;//如果打开查找窗口，这里保存lbMember上次选中的Index
        private int nLastTopIndex;//录入周期卡时使用，保存mymem上次选中的Top Index
        /// <summary>
        /// Created and embedded in plPlan only when the constructor's Plan conditions all hold;
        /// otherwise it stays null.
        /// </summary>
        private Plan plan;
        /// <summary>
        /// Created first thing in the parameterless constructor, before settings or login.
        /// </summary>
        private KeyboardHook hook;
        private System.Threading.Timer backuptmr;//备份数据库
        private System.Threading.Timer wechattmr;//检查微信信息
        /// <summary>
        /// Set in Init from server config and read on the message timer's thread by FetchMessage.
        /// </summary>
        private bool bFetchWechat;//检查标志
        private bool bFetchApt;//检查标志
        /// <summary>
        /// False until the parameterless constructor finishes; HideWindow checks it to decide
        /// whether the main form may be toggled yet.
        /// </summary>
        private bool bFormReady = false;
        private Form loginform = null;
        private Login lg;
        private bool bPlanTouchForm;
        private BirthDayNotice bn;
        /// <summary>
        /// Latest unread-message result, stored before the title update is queued; the queued
        /// lambda reads the field when it runs.
        /// </summary>
        private DataTable dtShareWeChat;
        /// <summary>
        /// Latest unread-appointment result, used the same way as dtShareWeChat.
        /// </summary>
        private DataTable dtShareApt;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAddMember;
        private System.Windows.Forms.Button btnSwingCard;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnRecharge;
        private System.Windows.Forms.ListBox lbMember;
        private System.Windows.Forms.NotifyIcon niIcon;
        private System.Windows.Forms.ContextMenuStrip memAltMenu;
        private System.Windows.Forms.ToolStripMenuItem 刷卡ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.Button btnCash;
        private System.Windows.Forms.ToolStripMenuItem 发送短信ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查询会员记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 充值ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 消费记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 充值记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 余额变动记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 排序设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 姓名ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 卡号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 余额ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 最后消费时间ToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem 积分ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 姓名ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 卡号从大到小ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 余额从大到小ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 积分从大到小ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 最后消费时间从晚到早ToolStripMenuItem;
        private System.Windows.Forms.Panel plPlan;
        private System.Windows.Forms.ToolStripMenuItem 开卡时间从早到晚ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 开卡时间从晚到早ToolStripMenuItem;

        /// <summary>
        /// Runs the update only when the single argument is "update": it updates from the temp
        /// folder under the startup path, deletes that folder and ends the process. With any other
        /// arguments the body does nothing, not even InitializeComponent.
        /// </summary>
        public Form1(string[] args)
        {
            if (args.Length == 1 && args[0] == "update")
            {
                UpdateWizard uw = new UpdateWizard();
                uw.setBasePath(System.Windows.Forms.Application.StartupPath + "\\temp\\");
                uw.doUpdate();
                uw.delSourceDir();
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Installed process-wide by the parameterless constructor; a server certificate is
        /// accepted only when the SSL policy check reports no errors at all.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        public Form1()
        {
            InstallKeyboardHook(); //先安装全局监听按键
            // Applies to every later HTTPS request in the process, including the tip download.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);
            Settings.Init("cyvador.setting");
            // First run: the wizard must return OK, or the process exits. After OK the flag is
            // cleared, saved and the settings file read again, so later reads see the saved
            // values.
            if (Settings.getSettingBool("FirstRun"))
            {
                UpdateWizard update = new UpdateWizard();
                if (update.ShowDialog() == DialogResult.OK)
                {
                    Settings.setSettingBool("FirstRun", false);
                    Settings.Save("cyvador.setting");
                    Settings.Init("cyvador.setting");
                    if (MessageBox.Show("您需要创建ixlezo的快捷方式到桌面吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        string exepath = Application.ExecutablePath;
                        Utility.CreateShortcutOnDesktop("ixlezo", exepath);
                    }
                }
                else
                {
                    System.Environment.Exit(0);
                }
            }

            // A failed connection only shows a message; startup goes on, and the same helper is
            // handed to the preload thread and the later checks.
            MySqlHelper mysql = new MySqlHelper();
            if (!mysql.isOpen())
            {
                MessageBox.Show("无法连接数据库服务器，请检查网络或数据库账号配置是否正确。");
            }
            // Starts the member query before the login dialog so it overlaps with the user typing;
            // Init later calls LoadData(mysql, false), which joins this thread.
            thLoadData = new Thread(new ParameterizedThreadStart(LoadMemberTable));//提前读取会员数据
            thLoadData.Start(mysql);

            // Random tip for local-database mode. random.Next(1, 100) yields 1..99, so the tip
            // fires when the draw is at least 100 - nTimes. For example, nTimes 10 fires on
            // 90..99, which is 10 of 99 values; nTimes 0 never fires.
            if (Settings.getSettingBool("LocalDB"))
            {
                Random random = new Random();
                int nTimes = Settings.getSettingInt("LocalDBTipsTimes");
                int nRandom = random.Next(1, 100);
                if (nRandom >= 100 - nTimes)
                {
                    // The downloaded text is read as "count;message". A new count is stored for
                    // later starts. An empty or malformed download throws inside the try, and the
                    // empty catch skips the tip.
                    string text = getLocalDBTips();
                    try
                    {
                        string[] data = text.Split(new char[] { ';' });
                        if (nTimes.ToString() != data[0])
                        {
                            Settings.setSettingInt("LocalDBTipsTimes", int.Parse(data[0]));
                            Settings.Save("cyvador.setting");
                        }
                        // Decided on the count read before the download. Above 90 the tip appears
                        // as a message box; otherwise it is spoken at volume 100, and the saved
                        // volume is restored afterwards.
                        if (nTimes > 90)
                        {
                            MessageBox.Show(data[1], "系统消息");
                        }
                        else
                        {
                            int iVolume = Settings.getSettingInt("VoiceVolume");
                            Speaker.setVolume(100);
                            Speaker.Speak(data[1], true, true);
                            Speaker.setVolume(iVolume);
                        }
                    }
                    catch (Exception) { }
                }


            }
            // 登录窗口
            lg = new Login(mysql);
            lg.Init();
            // Cancelling login ends the process before any window is built.
            if (lg.ShowDialog() != DialogResult.OK)
            {

                System.Environment.Exit(0);
                return;
            }
            //如果升级了数据库，重新加载更新后的设置。
            if (lg.isUpdateDB())
            {
                mysql.Close();
                Settings.Init("cyvador.setting");
                mysql = new MySqlHelper();
                thLoadData = new Thread(new ParameterizedThreadStart(LoadMemberTable));//提前读取会员数据
                thLoadData.Start(mysql);
            }
            bTrial = LoadConfig.GetConfigBool(mysql, "Trial", false);
            // Only warns; startup continues whatever it returns.
            CheckSystemTime(mysql);
            // An expired or unreadable licence date ends the process here.
            if (!CheckValidity(mysql))
            {
                MessageBox.Show("您的软件使用许可已到期，请联系技术支持充值续期");
                System.Environment.Exit(0);
            }
            bool bVocieMode = Settings.getSettingBool("TrueVoice");

            // strRole is static so other forms can read it through getRole.
            strRole = lg.getName(); //将登录名保存到全局变量
            Speaker.Speak("欢迎" + strRole + "登录系统");
            // Must run before InitForm and Init, which set properties on the controls it creates.
            InitializeComponent();//系统的基本窗口
            InitForm();//根据本地设置重新设置窗口的位置和大小
            Init(mysql, lg);
            BirthdayNotice(mysql);
            // The Plan form is embedded only in network mode, with EnablePlan set in server config
            // and PlanTouchForm set locally.
            if (!Settings.isLocalDB() && LoadConfig.GetConfigBool(mysql, "EnablePlan", false) && Settings.getSettingBool("PlanTouchForm"))
            {
                plan = new Plan();
                //winform嵌入winform的方法：
                plan.TopLevel = false;
                plan.Dock = DockStyle.Fill;
                plan.FormBorderStyle = FormBorderStyle.None;
                this.plPlan.Controls.Add(plan);
                plan.inForm = true;
                plan.Show();
                ResizePlan();
                bPlanTouchForm = true;
            }
            // Closed here; the timers and backup code each open their own helper.
            mysql.Close();
            bFormReady = true;
            loginform = lg;

            Log.setUser(lg.getName());
            Log.log("成功登陆系统");
        }

        /// <summary>
        /// Renumbers the Plan form's child controls in Controls-collection order, so three children
        /// get tab indexes 0, 1 and 2.
        /// </summary>
        void AdjustTabIndex(Plan plan)
        {
            int tabIndex = this.plPlan.TabIndex;
            int i = 0;
            foreach (Control c in plan.Controls)
            {
                c.TabIndex = i++;
            }
        }
        //生日提醒
        private void BirthdayNotice(MySqlHelper mysql)
        {
            if (LoadConfig.GetConfigBool(mysql, "BirthdayNotice", false))
            {
                string last = LoadConfig.GetConfig(mysql, "BirthdayNoticeLast", false);
                if (last == "")
                {
                    last = "0";
                }
                DateTime today = System.DateTime.Now;
                string strToday = today.ToString("yyyyMMdd");
                long lLast = 0;
                long lToday = 0;
                try
                {
                    lLast = long.Parse(last);
                    lToday = long.Parse(strToday);
                    if (lToday > lLast && memdt != null)
                    {//生日提醒只能在开启窗口的第一天提醒一次
                        bn = new BirthDayNotice(mysql, memdt,false);
                        bn.sendBirthdayNotice();
                        bn.Show();
                        // Writing today's stamp after showing the notice makes later starts on the
                        // same day skip it.
                        LoadConfig.SetConfig(mysql, "BirthdayNoticeLast", strToday);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        public static string getRole()
        {
            return strRole;
        }


        /// <summary>
        /// Downloads the tip text with a 30-second timeout and joins the lines with no separator,
        /// decoding with the system's default ANSI code page. On any failure it speaks an error and
        /// returns whatever was read, which is empty if the request itself failed.
        /// </summary>
        private string getLocalDBTips()
        {
            string text = "";
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create("http://www.tips.example/software/localdbtips.txt");
                webRequest.Timeout = 30000;
                Stream s = webRequest.GetResponse().GetResponseStream();
                using (StreamReader sr = new StreamReader(s, System.Text.Encoding.Default))
                {
                    string currentString = string.Empty;
                    while ((currentString = sr.ReadLine()) != null)
                    {
                        text += currentString;
                    }
                }
            }
            catch (Exception)
            {
                Speaker.Speak("无法连接网络");
            }
            return text;
        }
        /// <summary>
        /// Worker-thread body: writes memdt while holding the static locker. The gotLock flag makes
        /// the finally block release the monitor only if Enter actually took it.
        /// </summary>
        private static void LoadMemberTable(object sql)//提前从数据库中读取会员数据
        {
            MySqlHelper mysql = (MySqlHelper)sql;
            bool gotLock = false;
            object lockObj = null;
            try
            {
                Monitor.Enter(lockObj = locker, ref gotLock);//加锁
                memdt = getMemberTable(mysql);
            }
            finally
            {
                if (gotLock) Monitor.Exit(lockObj);//解锁
            }
        }
        /// <summary>
        /// Compares the server's now() with the local clock and warns when they differ by more than
        /// 60 minutes either way. For example, a server time of 10:00 against a local time of 11:30
        /// gives a span of -90 minutes; its absolute value of 90 exceeds 60, so it warns and
        /// returns false. Local mode, a null result or an unparsable time all return true.
        /// </summary>
        private bool CheckSystemTime(MySqlHelper mysql)
        {
            if (Settings.isLocalDB())
            {
                return true;
            }

            string cmd = "select now()";
            DataTable result = mysql.getData(cmd);
            if (result != null)
            {
                string time = result.Rows[0]["now()"].ToString();
                try
                {
                    DateTime dt = DateTime.Parse(time);
                    TimeSpan span = dt - System.DateTime.Now;
                    if (Math.Abs(span.TotalMinutes) > 60.0)
                    {
                        Utility.ShowError("当前服务器时间(" + time + ")跟您的操作系统时间(" + DateTime.Now.ToString() + ")相差超过60分钟，为了保证记录的准确性，建议修改操作系统时间。");
                        return false;
                    }
                }
                catch (Exception) { }
            }
            return true;
        }
        /// <summary>
        /// Licence check against the ValidityDateTime config value; local mode always passes, and a
        /// missing or unparsable value returns false. span.Days truncates toward zero: 3.9 days
        /// left gives 3 and a warning, while 20.5 days gives 20 and no warning. Half a day past
        /// expiry gives 0, so the warning shows and the method then returns false.
        /// </summary>
        private bool CheckValidity(MySqlHelper mysql)
        {
            if (Settings.getSettingBool("LocalDB"))
            {
                return true;
            }
            string time = LoadConfig.GetConfig(mysql, "ValidityDateTime");
            try
            {
                DateTime dt = DateTime.Parse(time);

                TimeSpan span = dt - System.DateTime.Now;
                if (span.Days < 15 && span.Days >= 0)
                {
                    MessageBox.Show($"您的ixlezo即将于{span.Days}天后过期，请及时联系技术支持手机或微信（000-000-00000）续费延期，以免影响您的正常使用。");
                }
                return System.DateTime.Now < dt;
            }
            catch (Exception) { return false; }

        }
        /// <summary>
        /// Gives a button its parent's colours, a height of 50 and optionally a size-20 font. The
        /// button must already have a parent, or reading Parent.ForeColor throws.
        /// </summary>
        public static void SetButtonLowSight(Button btn, bool bFont = true)
        {
            if (bFont)
            {
                btn.Font = new Font("宋体", 20);
            }
            btn.ForeColor = btn.Parent.ForeColor;
            btn.BackColor = btn.Parent.BackColor;
            btn.Height = 50;
        }
        /// <summary>
        /// Switches to owner drawing so comboBox_DrawItem paints the items. Each call subscribes
        /// the handler again.
        /// </summary>
        public static void SetComboBoxLowSight(ComboBox combobox)
        {
            combobox.Font = new Font("宋体", 20);
            combobox.ForeColor = combobox.Parent.ForeColor;
            combobox.BackColor = combobox.Parent.BackColor;

            combobox.DrawMode = DrawMode.OwnerDrawFixed;
            combobox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
        }
        /// <summary>
        /// e.Index is -1 when there is no item to draw; the indexer then throws, and the catch
        /// leaves the text empty. Text is yellow when the parent's fore colour is yellow and black
        /// otherwise, drawn at the top-left of the item bounds.
        /// </summary>
        public static void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            string txt = "";
            try
            {
                txt = ((ComboBox)sender).Items[e.Index].ToString();
            }
            catch (Exception) { }
            Brush brush;
            if (((ComboBox)sender).Parent.ForeColor == Color.Yellow)
            {
                brush = Brushes.Yellow;
            }
            else
            {
                brush = Brushes.Black;
            }

            e.Graphics.DrawString(txt, ((Control)sender).Font, brush, e.Bounds.X, e.Bounds.Y);
        }
        public static void SetCheckBoxLowSight(CheckBox cb)
        {
            cb.Font = new Font("宋体", 20);
            cb.ForeColor = cb.Parent.ForeColor;
            cb.BackColor = cb.Parent.BackColor;
        }
        public static void SetTextBoxLowSight(TextBox textbox)
        {
            textbox.Font = new Font("宋体", 20);
            textbox.ForeColor = textbox.Parent.ForeColor;
            textbox.BackColor = textbox.Parent.BackColor;
        }
        public static void SetListBoxLowSight(ListBox listbox)
        {
            listbox.Font = new Font("宋体", 20);
            listbox.ForeColor = listbox.Parent.ForeColor;
            listbox.BackColor = listbox.Parent.BackColor;
        }
        private void InitForm()
        { //根据本地设置重新设置窗口的位置和大小
            // Applied before the width and height are set, so the saved size from settings wins
            // over any size it sets.
            Utility.SetFormLowSight(this, false);//先设置成超大号字体
            this.Width = Settings.getSettingInt("FormWidth");
            this.Height = Settings.getSettingInt("FormHeight");
            if (Settings.getSettingBool("LowSight"))
            {
            }
        }
        /// <summary>
        /// Sets the static SMS sender only when SendSMS is enabled, the server setting is "YTX" and
        /// an AppID is configured. Every other path leaves sender null and returns false. Init
        /// ignores the result, and SendTemplateSMS checks sender itself.
        /// </summary>
        private bool InitSMS(MySqlHelper mysql)
        {
            if (LoadConfig.GetConfigBool(mysql, "SendSMS", false))
            {
                string strLandline = LoadConfig.GetConfig(mysql, "SMSServer", false);
                if (strLandline == "YTX")
                {
                    sender = new SendSMS();
                    sender.init("app.cloopen.com", "8883");//初始化服务器地址和端口
                    sender.setAccount("YOUR_ACCOUNT_SID", "YOUR_ACCOUNT_TOKEN");//初始化主帐号和主帐号TOKEN
                    string appID = LoadConfig.GetConfig(mysql, "AppID", false);
                    string token = LoadConfig.GetConfig(mysql, "AppToken", false);

                    if (appID == "")
                    {
                        sender = null;
                        Speaker.Speak("初始化短信服务失败，请联系技术支持开通短信功能", false, true);
                        Speaker.PlayFailed();
                        return false;
                    }
                    sender.setAppId(appID);                              //初始化应用ID
                    return true;
                }
                else
                {
                    sender = null;
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Trial status is read from server config on every call. Trial mode or a null sender only
        /// speaks a notice; an empty phone number or template id skips the send silently.
        /// </summary>
        public static void SendTemplateSMS(MySqlHelper sql, string tel, string id, string[] text)
        {
            bool trial = LoadConfig.GetConfigBool(sql, "Trial", false);
            if (trial)
            {
                Speaker.Speak("体验版短信发送功能有限制,请联系四零零，零零零，零零零零按0转人工购买", false, true);
                return;
            }
            if (sender == null)
            {
                Speaker.Speak("发送短息失败，请联系技术支持微信：000-000-00000，开通短信功能", false, true);
                return;
            }
            if (sender != null && tel != "" && id != "")
            {
                sender.SendTemplateSMS(tel, id, text);
            }

        }
        /// <summary>
        /// Title format: config title, Location setting, login name and local or network mode, with
        /// the Notice text appended after a colon when present.
        /// </summary>
        private bool Init(MySqlHelper mysql, Login lg)
        {
            InitSMS(mysql);
            this.Text = LoadConfig.GetConfig(mysql, "title") + "-" + Settings.getSettingString("Location") + "-" + lg.getName() + "登录-" + (Settings.isLocalDB() ? "本地版" : "网络版");  //设置窗口的标题

            string notice = LoadConfig.GetConfig(mysql, "Notice");
            if (notice.Length != 0)
            {
                this.Text = this.Text + ":" + notice;
            }


            //把会员信息读入缓存
            LoadData(mysql, false);
            btnFind.Visible = lg.Enable("对钟") || lg.Enable("查询会员记录")
                            || lg.Enable("查询现金记录") || lg.Enable("查询会员信息")
                            || lg.Enable("查询技师") || lg.Enable("查询收支记录")
                            || lg.Enable("查询项目") || lg.Enable("查询积分与兑换")
                            || lg.Enable("查询本店经营情况") || lg.Enable("查询整体经营情况");
            btnSetting.Visible = lg.Enable("设置") || lg.isAdmin();
            btnAddMember.Visible = lg.Enable("办卡");
            btnRecharge.Visible = lg.Enable("充值");
            btnCash.Visible = btnSwingCard.Visible = lg.Enable("刷卡");
            lbMember.Visible = lg.ShowMemberList() && Settings.getSettingBool("DisplayMemberList");

            int nInterval = Settings.getSettingInt("AutoBackupTimeSpan");
            // First backup runs 60 s after start, then every AutoBackupTimeSpan minutes; 30 gives
            // 1,800,000 ms. A setting of 0 makes the period 0, so the callback runs only once. The
            // state string is passed to BackupDB as the file-name prefix.
            backuptmr = new System.Threading.Timer(BackupDB, "自动备份", 60000, nInterval * 60 * 1000);
            bFetchApt = LoadConfig.GetConfigBool(mysql, "OnlineAppointment", false);
            bFetchWechat = LoadConfig.GetConfigBool(mysql, "WeChat", false);
            if (bFetchWechat || bFetchApt)
            {
                // First poll after 2 minutes, then every minute, on a thread-pool thread.
                wechattmr = new System.Threading.Timer(FetchMessage, "获取微信消息和预约消息", 1000 * 120, 1000 * 60);
            }
            bool bVocieMode = Settings.getSettingBool("TrueVoice");
            if (bVocieMode)
            {
                Speaker.PlayVoice("加载数据完成", true);
            }
            else
            {
                Speaker.PlayVoice("加载数据完成", true);
            }

            return true;
        }

        void keypressed(object o, KeyPressEventArgs e)
        {
            // Marks every key character as handled, so the control receiving the event does not
            // process it.
            e.Handled = true;
        }

        private void InstallKeyboardHook()
        {
            // The handler is subscribed before Start, so it is in place as soon as the hook begins
            // reporting keys.
            hook = new KeyboardHook();
            hook.KeyDownEvent += new KeyEventHandler(hook_KeyDown); // 安装钩子
            hook.Start(); //启动
        }
        public void OnHotkey(int HotkeyID)
        {
        }
        /// <summary>
        /// 查找windows窗口
        /// </summary>
        /// <param name="strTitle">窗口标题</param>
        /// <returns>窗口的Handle</returns>
        private IntPtr FindW(string strTitle)
        {
            //先找标题是strTitle的窗口，如果找不到的话说明非法了，返回
            StringBuilder buff = null;
            // Written by the callback on a match; it stays IntPtr.Zero when no title matches.
            IntPtr hWndRes = IntPtr.Zero;
            //遍历所有的windows窗口
            EnumWindows(
                (IntPtr hWnd, int lParam) =>
                {
                    // A 200-character buffer means titles longer than 199 characters are cut
                    // before the match is tested.
                    buff = new StringBuilder(200);
                    GetWindowTextW(hWnd, buff, buff.Capacity);
                    if (!string.IsNullOrEmpty(buff.ToString()))
                    {
                        string tittle = buff.ToString();
                        // Substring match, so the first window in enumeration order whose title
                        // contains strTitle wins. An empty strTitle matches the first window that
                        // has any title.
                        if (tittle.IndexOf(strTitle) >= 0)
                        {
                            hWndRes = hWnd;//得到窗口
                            return false;
                        }
                    }

                    return true;
                }
            , 0);

            return hWndRes;
        }
        /// <summary>
        /// Brings the first window whose title contains str to the foreground. When none is found
        /// it shows a message and returns IntPtr.Zero, so callers must check the handle.
        /// </summary>
        private IntPtr ActiveWindow(string str)
        {
            //先找标题包含str的窗口，如果找不到的话提示并返回
            IntPtr hWndRes = FindW(str);

            if (hWndRes == IntPtr.Zero)
            {
                MessageBox.Show("找不到软件窗口，请使用任务管理器切换");
                return IntPtr.Zero;
            }

            //强制窗口在前台显示
            SetForegroundWindow(hWndRes);
            return hWndRes;
        }
        /// <summary>
        /// Sets TopMost, asks Windows to foreground the process's main window, then clicks 20 px in
        /// from its left edge and 10 px above its bottom edge. The real click makes the window
        /// active even when the foreground request alone is not honoured. One mouse_event call
        /// carries both the down and the up flags.
        /// </summary>
        private void BringToFront()
        {
            //强制窗口在前台显示
            TopMost = true;//如果窗体单击会消失，必须设置TopMost属性为true
            Process p = System.Diagnostics.Process.GetCurrentProcess();

            SetForegroundWindow(p.MainWindowHandle);
            SetCursorPos(this.Left + 20, this.Top + this.Height - 10);
            mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            this.Focus();
        }
        /// <summary>
        /// Handles WM_HOTKEY id 100 as a show or hide toggle. A visible foreground window hides, a
        /// visible background window is brought forward, and a hidden window is shown and clicked
        /// into focus. Ids 101 and 102 do nothing. Every message, hotkey or not, still reaches
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0312) //WM_HOTKEY
            {
                switch (m.WParam.ToInt32())
                {
                    case 100:
                        if (this.Visible)
                        {
                            Process p = System.Diagnostics.Process.GetCurrentProcess();
                            IntPtr myHwnd = p.MainWindowHandle;
                            if (myHwnd.ToInt32() == GetForegroundWindow().ToInt32())
                            {
                                this.Visible = false;
                            }
                            else
                            {
                                BringToFront();
                            }
                        }
                        else
                        {
                            this.Visible = true;
                            //强制窗口在前台显示
                            TopMost = true;//如果窗体单击会消失，必须设置TopMost属性为true

                            Process p = System.Diagnostics.Process.GetCurrentProcess();

                            SetForegroundWindow(p.MainWindowHandle);
                            SetCursorPos(this.Left + 20, this.Top + this.Height - 10);
                            mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                            this.Focus();
                        }

                        break;
                    case 101:
                        break;
                    case 102:
                        break;
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Same toggle as hotkey 100, but hiding also shows the tray icon notifyIcon1 and showing
        /// hides it, with no synthetic click. Before bFormReady is set the main form is left alone.
        /// </summary>
        private void HideWindow()
        {
            //主界面
            if (bFormReady == false)
            {
                if (loginform != null)
                {
                    loginform.TopMost = true;
                    Process p = System.Diagnostics.Process.GetCurrentProcess();
                    SetForegroundWindow(p.MainWindowHandle);
                }
                return;
            }

            if (this.Visible == true)
            {
                Process p = System.Diagnostics.Process.GetCurrentProcess();
                IntPtr myHwnd = p.MainWindowHandle;

                if (myHwnd.ToInt32() == GetForegroundWindow().ToInt32())
                {
                    this.Visible = false;
                    notifyIcon1.Visible = true;
                }
                else
                {
                    BringToFront();
                }
            }
            else
            {
                this.Visible = true;
                //强制窗口在前台显示
                TopMost = true;//如果窗体单击会消失，必须设置TopMost属性为true
                notifyIcon1.Visible = false;
                Process p = System.Diagnostics.Process.GetCurrentProcess();

                SetForegroundWindow(p.MainWindowHandle);

                this.Focus();
            }
        }
        /// <summary>
        /// Swallows any query failure, so memdt keeps its previous value in that case.
        /// </summary>
        private void LoadMemberData(MySqlHelper mysql)
        {
            try
            {
                memdt = getMemberTable(mysql);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// With bReload the table is queried synchronously; without it the method joins the preload
        /// thread. A null table gives a failure sound and message but still returns true; false is
        /// returned only when an exception escapes.
        /// </summary>
        public bool LoadData(MySqlHelper mysql, bool bReload = true)
        {
            try
            { //从数据库读入数据，加到缓存到member表中，同时更改界面控件，包括listbox,number of member label
                if (bReload)
                {
                    memdt = getMemberTable(mysql);
                }
                else
                {
                    thLoadData.Join();//阻塞，等待全局判断执行thLoadData.Start完成，对member进行赋值。
                }
                if (memdt != null)
                { //将数据添加到listBox
                    LoadDataToListBox(mysql, memdt, this.lbMember, nLastIndex, nLastTopIndex);
                }
                else
                {
                    Speaker.PlayFailed();
                    MessageBox.Show("加载会员列表出错，请联系技术支持。", "错误提示");
                }
                return true;
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Backup操作前先备份
        /// </summary>
        /// <param name="action"></param>
        private static void doActionBackup(object action)
        {
            System.Threading.Thread.Sleep(2000);
            if (Settings.getSettingBool("LocalDB"))
            {
                BackupMDB((string)action);
            }
        }
        /// <summary>
        /// Starts a new thread on every call, so overlapping calls can run their backups at the
        /// same time.
        /// </summary>
        public static void ActionBackup(MySqlHelper mysql, string action = "")
        {
            Thread t = new Thread(new ParameterizedThreadStart(doActionBackup));
            t.Start(action);
        }
        /// <summary>
        /// Runs on the message timer's thread. When unread messages exist it plays a sound and
        /// stores the table, then queues the title change with BeginInvoke so the change runs on
        /// the UI thread. The first change saves the current title into strTitle. If both checks
        /// find unread items in one tick, FetchApt runs first, so the message count is the title
        /// left showing.
        /// </summary>
        private void FetchWeChat(MySqlHelper mysql)
        {
            //查询本地数据库中未读的微信消息
            Action display = null;
            Action displaynormal = null;
            string cmdlocal = "select * from message where beread = '否'";
            DataTable dtlocal = mysql.getData(cmdlocal);
            if (dtlocal != null && dtlocal.Rows.Count > 0)
            {
                Speaker.PlayVoice("新的消息");
                //在标题栏提示未读消息
                if (dtlocal.Rows.Count != 0)
                {
                    dtShareWeChat = dtlocal;
                    if (display == null)
                        display = () => {
                            if (strTitle == "")
                            {
                                strTitle = this.Text;
                            }
                            this.Text = "您有" + dtShareWeChat.Rows.Count + "条未读的微信消息，请注意查看。"; };
                    BeginInvoke(display);
                }
                else
                {
                    if (strTitle != "")
                    {
                        if (displaynormal == null)
                            displaynormal = () => { Text = strTitle; };
                        BeginInvoke(displaynormal);
                    }
                }
            }
        }
        /// <summary>
        /// Appointment counterpart of FetchWeChat, which also speaks a notice before updating the
        /// title.
        /// </summary>
        private void FetchApt(MySqlHelper mysql)
        {
            //预约
            Action display = null;
            Action displaynormal = null;
            string cmd = "select * from appointment where beread = '否'";
            DataTable dt = mysql.getData(cmd);
            if (dt != null && dt.Rows.Count > 0)
            {
                Speaker.PlayVoice("预约提醒");
                Speaker.Speak("您有新的预约消息，请注意查看。");
                dtShareApt = dt;
                if (dt.Rows.Count > 0)
                {
                    if (display == null)
                        display = () => {
                            if (strTitle == "")
                            {
                                strTitle = this.Text;
                            }
                            Text = "您有" + dtShareApt.Rows.Count + "条新的预约消息，请注意查看。"; };
                    BeginInvoke(display);
                }
                else
                {
                    if (strTitle != "")
                    {
                        if (displaynormal == null)
                            displaynormal = () => { Text = strTitle; };
                        BeginInvoke(displaynormal);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a fresh helper for each tick and disposes it through using, whichever checks run.
        /// </summary>
        private void FetchMessage(Object o = null)
        {
            using (MySqlHelper mysql = new MySqlHelper())
            {
                //预约
                if (bFetchApt)
                {
                    FetchApt(mysql);
                }
                if (bFetchWechat)
                {
                    FetchWeChat(mysql);
                }
            }
        }

        /// <summary>
        /// Timer callback and manual backup entry. In local mode it only copies the database file.
        /// Otherwise it dumps the whole member table plus record and recharge rows from the last 48
        /// hours (now minus 2 days), prefixing file names with the state, so the state "X" gives
        /// "X-member.sql". A failure speaks an error and skips the remaining tables.
        /// </summary>
        public static void BackupDB(Object o = null)
        {
            if (Settings.getSettingBool("LocalDB"))
            {
                BackupMDB();
                return;
            }
            using (MySqlHelper mysql = new MySqlHelper())
            {

                try
                {
                    string strPreName = "";
                    if (o != null)
                    {
                        strPreName = (string)o + "-";
                    }

                    string cmd2 = "SELECT * FROM `member`";
                    DataTable result2 = mysql.getData(cmd2);
                    WriteDB(result2, strPreName + "member.sql");

                    DateTime dt2 = System.DateTime.Now;
                    DateTime dt3 = dt2.AddDays(-2);
                    string strDate = dt3.ToString("yyyy-MM-dd HH:mm:ss");
                    cmd2 = "SELECT * FROM `record` where `time` > '" + strDate + "'";
                    result2 = mysql.getData(cmd2);
                    WriteDB(result2, strPreName + "record.sql");

                    cmd2 = "SELECT * FROM `recharge` where `time` > '" + strDate + "'";
                    result2 = mysql.getData(cmd2);
                    WriteDB(result2, strPreName + "recharge.sql");
                }
                catch (Exception)
                {
                    Speaker.Speak("备份失败,请检查数据库连接");
                    return;
                }
            }
        }


        /// <summary>
        /// Copies cyvador.mdb from the current directory to a timestamped name in the backup
        /// folder. An empty action gives two adjacent dashes before "cyvador.mdb". The copy is
        /// tried up to 10 times, one second apart, and never overwrites an existing file. An empty
        /// target path throws into the outer catch, which shows an error.
        /// </summary>
        private static void BackupMDB(string action = "")
        {
            /****备份数据库****/
            DateTime dt = System.DateTime.Now;
            string name = dt.ToString("yyyy年M月d日HH点mm分ss秒") + "-" + action + "-cyvador.mdb";
            name = getFullBackupPath(name);
            string strSource = System.Environment.CurrentDirectory + "\\cyvador.mdb";

            try
            {
                //复制到备份路径
                if (name != "")
                {
                    int cnt = 0;
                    while (cnt < 10)
                    {
                        try
                        {
                            System.IO.File.Copy(strSource, name, false);
                            cnt = 10;
                        }
                        catch (Exception)
                        {
                            cnt += 1;
                            System.Threading.Thread.Sleep(1000);
                            continue;
                        }
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("目标路径不能为空");
                }

                // Cloud upload failures are caught here so they cannot reach the outer catch and
                // its backup-failed message.
                if (Settings.getSettingBool("YunBackup"))
                {
                    try
                    {
                        YunBackupMDB(name);
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                        Speaker.SpeakError("云备份出现异常，请检查网络或联系技术支持");
                    }
                }
            }
            catch (Exception)
            {//失败条件有数据库连接失败，备份到的文件无法访问
                Speaker.PlayFailed();
                MessageBox.Show("备份数据库失败，请确认备份路径是否正确或联系技术支持");
            }
        }
        /// <summary>
        /// Compresses the backup copy, uploads the archive into the folder named by YunBackupUser
        /// and deletes the local .gz. The .mdb copy stays in the backup folder.
        /// </summary>
        private static void YunBackupMDB(string strFile)
        {
            string strZipFile = ZipMDB(strFile);
            if (strZipFile != "")
            {
                FtpHelper.Upload("FTP_USER", "FTP_PASSWORD", strZipFile, "ftp://ftp.backup.example/" + Settings.getSettingString("YunBackupUser") + "/");
                System.IO.File.Delete(strZipFile);
            }
            else
            {
                Speaker.Speak("压缩备份文件失败，请联系技术支持");
            }
        }
        /// <summary>
        /// Writes a gzip file beside the source, with every ".mdb" in the path replaced by ".gz".
        /// The whole file is read into one buffer, so its length must fit in an int. A failure
        /// while copying returns an empty string after both streams are closed. Exceptions from
        /// opening either file happen outside the try and reach the caller.
        /// </summary>
        private static string ZipMDB(string strFile)
        {
            System.IO.FileStream streamToZip = System.IO.File.OpenRead(strFile);
            string strZipFName = strFile.Replace(".mdb", ".gz");
            GZipOutputStream zipOutputStream = new GZipOutputStream(System.IO.File.Open(strZipFName, FileMode.Create));
            bool bSucc = false;
            try
            {
                byte[] temp_bytes = new byte[streamToZip.Length];
                streamToZip.Read(temp_bytes, 0, (int)streamToZip.Length);
                zipOutputStream.Write(temp_bytes, 0, temp_bytes.Length);
                bSucc = true;
            }
            catch (Exception)
            {
                bSucc = false;
            }

            streamToZip.Close();
            zipOutputStream.Close();
            if (!bSucc)
            {
                return "";
            }
            return strZipFName;
        }

        /// <summary>
        /// Trailing backslashes are trimmed and exactly one is added, so "bak\\" and "bak" both
        /// give "bak\name". A missing folder is created; if creation fails the method returns an
        /// empty string, which BackupMDB turns into an error.
        /// </summary>
        private static string getFullBackupPath(string strFile)
        {
            string strBackupPath = Settings.getSettingString("BackupPath");

            strBackupPath = strBackupPath.TrimEnd(new char[1] { '\\' });
            if (!System.IO.Directory.Exists(strBackupPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(strBackupPath);
                }
                catch (Exception)
                {
                    return "";
                }
            }
            return strBackupPath + "\\" + strFile;
        }

        /// <summary>
        /// Writes one comma-joined line per row, in column order, in UTF-8; values containing
        /// commas are written as they are. Any failure, including a null table, is caught and
        /// spoken with the file type in the message.
        /// </summary>
        private static void WriteDB(DataTable dt, string strFileType)
        {
            try
            {
                string fname = getSQLFilePath(strFileType);
                FileStream fs = new FileStream(fname, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
                foreach (DataRow row in dt.Rows)
                {
                    string line = "";
                    foreach (DataColumn col in dt.Columns)
                    {
                        line += row[col] + ",";
                    }
                    // Drops the trailing comma left by the column loop.
                    line = line.Substring(0, line.Length - 1);
                    line = line + "\n";
                    sw.WriteLine(line);
                }
                sw.Close();
                fs.Close();
            }
            catch (Exception ec)
            {
                ec.ToString();
                Speaker.Speak("无法创建备份文件" + strFileType + "，请确认备份路径设置正确");
            }
        }
    }
}
