/*
 * Runs a quick-charge window: a member is found from a typed card number or phone digits, and a
 * charge record is written for them automatically; an admin can then settle or delete the queued
 * records. Typing in the keyword box drives tbKeyword_TextChanged. It matches the text against the
 * member table loaded in the constructor, works out the balance net of queued charges, announces
 * the member and starts a worker thread running AutoOK. AutoOK checks the balance, inserts a row
 * into quicksw and calls back to the UI thread through Invoke to reload the list. SetControl
 * switches between consumer and admin modes; in consumer mode, closing needs a manager password,
 * and a keyboard hook installed on Load swallows the Win, Apps and Tab keys.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using System.Runtime.InteropServices;
using System.Diagnostics;


namespace CYVADOR
{
    public partial class QuickSW : Form
    {
        /// <summary>
        /// Sequential layout lets Marshal.PtrToStructure copy the hook's lParam block field by
        /// field into this struct; KeyboardHookProc reads only vkCode.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct KeyboardMSG
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public int dwExtraInfo;
            public int VK_CONTROL;
            public int VK_MENU;
            public int VK_DELETE;
        };
        /// <summary>
        /// This value is passed as the hook type to SetWindowsHookEx in KeyMaskStart.
        /// </summary>
        public const int WH_KEYBOARD = 13;
        public const int WH_MOUSE_LL = 14;

        [DllImport("kernel32")]
        public static extern int GetCurrentThreadId();
        /// <summary>
        /// Returns the hook handle as an int; 0 means the hook was not installed, which
        /// KeyMaskStart checks.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(
          int idHook,
          KeyboardProc lpfn,
          IntPtr hInstance,
          int threadId);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);
        /// <summary>
        /// Passes a key on to the next hook in the chain; KeyboardHookProc returns its result for
        /// keys it does not swallow.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(
          int idHook,
          int nCode,
          IntPtr wParam,
          IntPtr lParam);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(string name);

        /// <summary>
        /// Details of the currently matched member, filled by tbKeyword_TextChanged and cleared by
        /// Init.
        /// </summary>
        private string strID = "";
        private string strName = "";
        private string strPD = "";
        private string strBalance = "";
        /// <summary>
        /// Snapshot values used only for the spoken confirmation after an automatic insert; AutoOK
        /// reduces strLastBalance by strLastPrice on each success.
        /// </summary>
        private string strLastBalance = "0";
        private string strLastPrice = "0";
        private string strLastName = "";
        /// <summary>
        /// Text and time of the last accepted keyword input; if a new keystroke comes more than one
        /// minute later, tbKeyword_TextChanged treats the old text as stale.
        /// </summary>
        private String strLastInput = "";
        private DateTime dtLastInput = DateTime.Now;

        /// <summary>
        /// Current passwords of the two roles loaded in the constructor; CheckAdminPD compares the
        /// typed password against both after trimming trailing spaces.
        /// </summary>
        private string strAdminPD = "", strManagerPD = "";

        /// <summary>
        /// Member table scanned on every keyword change; it is loaded once in the constructor and
        /// never reloaded by this class.
        /// </summary>
        private DataTable dtMember;
        private DataTable dtQuickSW;

        /// <summary>
        /// Set once a member has matched; it lets tbKeyword_KeyPress block keys beyond 11
        /// characters, and AutoOK clears it.
        /// </summary>
        private bool bFind = false;
        /// <summary>
        /// bControl is true in admin mode and is read by the keyboard hook, FormClosing and
        /// SetControl.
        /// </summary>
        private bool bControl = false, bAdmin = false;
        /// <summary>
        /// The pending automatic-insert thread; a keystroke that matches no member aborts it.
        /// </summary>
        private Thread thAutoOK = null;
        /// <summary>
        /// Raised once the keyword reaches 11 characters; while it is set, KeyPress drops keys and
        /// the next TextChanged only clears the member display.
        /// </summary>
        private bool bInterrupt = false;
        /// <summary>
        /// Makes the next TextChanged return at once, so the handler's own rewrite of
        /// tbKeyword.Text does not run a second lookup.
        /// </summary>
        private bool bClear = false;

        /// <summary>
        /// Holds the hook delegate in a field so the garbage collector cannot collect it while
        /// native code still calls it.
        /// </summary>
        private KeyboardProc KeyboardHookProcedure;

        public QuickSW()
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            using (MySqlHelper mysql = new MySqlHelper()) 
            {                
                dtMember = LoadConfig.LoadMember(mysql);

                // Fills the pending-record list before the window opens, using the same connection
                // as the member load.
                LoadData(mysql);
                strAdminPD = LoadConfig.getCurrentPD(mysql, "总经理");
                strManagerPD = LoadConfig.getCurrentPD(mysql, "店长");
            }
            tbPrice.Text = Settings.getSettingString("QuickSWPrice");
            tbBalance.ReadOnly = true;
            tbPrice.Font = new System.Drawing.Font(tbPrice.Font.Name, 12);
            tbBalance.Font = new System.Drawing.Font(tbBalance.Font.Name, 12);
            // The form always starts in consumer mode; an admin mode has to be switched on by a
            // later SetControl(true) call.
            SetControl(false);
        }

        /// <summary>
        /// Shows or hides the admin controls and the list's context menu; btnAdd stays hidden in
        /// both modes. Returns the mode that was set.
        /// </summary>
        public bool SetControl(bool control = false)
        {
            bControl = control;
            btnQuickSW.Visible = btnQuickSW.Enabled = bControl;
            btnDelRecord.Visible = btnDelRecord.Enabled = bControl;
            btnOK.Visible = btnOK.Enabled = bControl;
            tbPrice.ReadOnly = !bControl;
            tbBalance.Enabled = bControl;
            tbPrice.Enabled = bControl;
            lbQuickSW.Enabled = bControl;
            btnAdd.Visible = false;
            if (bControl)
            {
                lbQuickSW.ContextMenuStrip = contextMenuStrip1;
                this.Text = "快捷收费：管理员模式";
            }
            else
            {
                lbQuickSW.ContextMenuStrip = null;
                this.Text = "快捷收费：消费者模式";
            }
            return bControl;
        }
        /// <summary>
        /// Delegate target for AutoOK's Invoke, so it runs on the UI thread. Clearing tbKeyword
        /// fires TextChanged, which takes the empty-text branch and resets the member display.
        /// </summary>
        public void RefreshData(MySqlHelper mysql)
        {
            LoadData(mysql);
            tbKeyword.Text = "";
            tbKeyword.Focus();
            btnOK.Text = "确定";
        }


        /// <summary>
        /// Each list line has the form "Id,memID,name,price", newest first; btnQuickSW_Click and
        /// btnDelRecord_Click split it on commas by position.
        /// </summary>
        public void LoadData(MySqlHelper mysql)
        {
            lbQuickSW.Items.Clear();
            string cmdText = "select * from quicksw order by Id desc";
            dtQuickSW = mysql.getData(cmdText);
            foreach (DataRow row in dtQuickSW.Rows)
            {
                String str = row["Id"].ToString() + "," + row["memID"].ToString() + "," + row["name"].ToString() + "," + row["price"].ToString();
                lbQuickSW.Items.Add(str);
            }
        }
        /// <summary>
        /// Both values are truncated to whole numbers before comparing. For example, balance "49.9"
        /// with price "50" gives 49 &gt;= 50, which is false. With the Debit config on and DebitMax
        /// 20, it gives 69 &gt;= 50, which is true. A parse failure returns false.
        /// </summary>
        private bool CheckBalance(MySqlHelper mysql,string balance, string price)
        {
            try
            {
                int balanceint = (int)float.Parse(balance);
                int priceint = (int)float.Parse(price);
                if (!LoadConfig.GetConfigBool(mysql, "Debit", false))
                {
                    return (balanceint
                              >= priceint);
                }
                int debitMax = LoadConfig.GetConfigInt(mysql, "DebitMax", false);
                return (balanceint + debitMax
                          >= priceint);
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes, so O'Brien becomes O''Brien. Backslashes are doubled as well
        /// unless the LocalDB setting is on. null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
                return "";
            string escaped = value.Replace("'", "''");
            if (!Settings.getSettingBool("LocalDB"))
                escaped = escaped.Replace("\\", "\\\\");
            return escaped;
        }


        private void btnAdd_Click(object sender, EventArgs e)
        {
        }
        private System.Data.DataTable getQuickSW(MySqlHelper mysql, string memID)
        {
            string cmdText = "select * from quicksw where memID = '" + EscapeSql(memID) + "'";
            return mysql.getData(cmdText);
        }

        /// <summary>
        /// Subtracts every queued quicksw price for the member from the stored balance. For
        /// example, a balance of "100" with queued prices 30 and 20 returns "50". If the query
        /// returns null, the stored balance is returned unchanged.
        /// </summary>
        private string getCurrentBalance(MySqlHelper mysql, string tablebalance, string memID)
        {
            DataTable dt = getQuickSW(mysql, memID);
            if (dt == null)
                return tablebalance;
            float price = 0.0F;
            foreach (DataRow row in dt.Rows)
            {
                price = Utility.AddFloatStr(price.ToString(), row["price"].ToString());
            }
            return Utility.SubFloatStr(tablebalance, price.ToString()).ToString();
        }

        /// <summary>
        /// Order of checks: the rewrite guard, then empty text, then the 11-character interrupt,
        /// then the stale-input rule, and only after these the member lookup.
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            if (bClear)
            {
                bClear = false;
                return;
            }
            // Emptying the box resets the stale-input tracking, so the next input starts fresh.
            if(tbKeyword.Text == "")
            {
                Init();
                strLastInput = "";
                dtLastInput = DateTime.Now;
                return;
            }
            if (bInterrupt)
            {
                Init();
                return;
            }
            if (tbKeyword.Text.Length >= 11)
            {
                bInterrupt = true;
            }
            // Input arriving more than one minute after the previous keystroke: the old text is
            // cut out so that only the new characters remain, and no lookup happens on this pass.
            if(tbKeyword.Text != "" && strLastInput != "" && dtLastInput.AddMinutes(1) < DateTime.Now)
            {
                string str = tbKeyword.Text;
                if(str.Length > strLastInput.Length)
                {
                    // Example: the old text is "1234" and, after a pause, "5" is typed, giving
                    // "12345". The rewrite leaves "5", sets the caret after it and sets bClear so
                    // the rewrite does not trigger another lookup.
                    str = str.Replace(strLastInput, "");
                    strLastInput = str;
                    dtLastInput = DateTime.Now;
                    bClear = true;
                    tbKeyword.Text = str;
                    tbKeyword.Select(1,0);
                }
                else
                {
                    strLastInput = "";
                    dtLastInput = DateTime.Now;
                    // Any other stale case, such as a deletion, clears the box; the TextChanged
                    // this causes takes the empty-text branch.
                    tbKeyword.Text = "";
                    tbKeyword.Select(0, 0);
                }
                return;
            }
            strLastInput = tbKeyword.Text;
            dtLastInput = DateTime.Now;
            // SwingCard.GetColName picks the member column to compare against; the first matching
            // row in dtMember wins.
            string colname = SwingCard.GetColName(tbKeyword.Text);

            foreach (DataRow row in dtMember.Rows)
            {
                bool bHasTel = false;
                if(colname == "memID" 
                    && tbKeyword.Text.Length == 4 )
                {
                    // A 4-digit entry also matches a phone number in which it is found at index 7.
                    // For example, "1234" matches "13800001234". IndexOf finds the first
                    // occurrence only.
                    bHasTel = (row["tel"].ToString().IndexOf(tbKeyword.Text) == 7);
                }
                if (bHasTel || row[colname].ToString() == tbKeyword.Text)
                {
                    using (MySqlHelper mysql = new MySqlHelper())
                    {
                        bFind = true;
                        strID = row["memID"].ToString();
                        strName =  row["name"].ToString();
                        strLastName = strName;
                        strPD =  row["password"].ToString();
                        string tableBalance = row["balance"].ToString();
                        // The announced balance already has the queued charges taken off, so
                        // charges that are not yet settled still count against the card.
                        strBalance = getCurrentBalance(mysql, tableBalance, strID);
                        strLastBalance = strBalance;
                        btnAdd.Text = "添加" + strName + "的收费记录";
                        tbBalance.Text = strName + "，余额" + strBalance + "元";
                        //此处语音播报
                        string strTel = row["tel"].ToString();
                        try
                        {
                            // Takes the last four digits of the phone number; numbers shorter than
                            // four characters throw, and the spoken tail is then left empty.
                            strTel = strTel.Substring(strTel.Length - 4, 4);
                        }
                        catch (Exception e1)
                        {
                            strTel = "";
                        }
                        Speaker.Speak("收费对象:" + strName +
                                          ",手机尾号:" + strTel,false,true);
                        // The worker gets a snapshot of ID, name, balance and price taken now, so
                        // later edits to the form do not change the record it writes.
                        strLastPrice = tbPrice.Text;
                        this.thAutoOK = new Thread(new ParameterizedThreadStart(AutoOK));
                        thAutoOK.Start(new AutoOK(strID, strName, strBalance, tbPrice.Text));
                        bInterrupt = false;
                    }
                    return;
                }
            }
            // No row matched: any pending automatic insert is aborted before the display is reset.
            bFind = false;
            if (thAutoOK != null)
            {
                this.thAutoOK.Abort();
                thAutoOK = null;
            }
            Init();
            // A failed phone-number lookup also beeps and clears the box. The TextChanged this
            // causes takes the empty-text branch.
            if (colname == "tel")            
            {
                bInterrupt = true;
                Speaker.PlayFailed();
                tbKeyword.Text = "";
                bInterrupt = false;
            }
        }
        private void Init()
        {
            strBalance = strID = strName = "";
            tbBalance.Text = "";
            btnAdd.Text = "添加";
        }

        /// <summary>
        /// Settles the selected queued record. It runs the swipe through Form1.SwingCard using the
        /// member ID and price parsed from the list line, and deletes the row only if the swipe
        /// succeeds.
        /// </summary>
        private void btnQuickSW_Click(object sender, EventArgs e)
        {            
            string sreRecord = lbQuickSW.Text;
            if(sreRecord == "")
            {
                Speaker.PlayFailed();
                Speaker.Speak("请先选择需要处理的记录", false, true);
                return;
            }
            string[] items = sreRecord.Split(',');
            using (MySqlHelper mysql = new MySqlHelper()) 
            {                
                SwingCard sc = new SwingCard(mysql, LoadConfig.LoadMember(mysql), LoadConfig.LoadProject(mysql), LoadConfig.LoadOperator(mysql,false), LoadConfig.LoadMemberType(mysql),false);
                sc.setQuickSWPrice(items[3]);
                sc.SetKeyword(items[1], null);
                if (Form1.SwingCard(mysql, sc))
                {
                    int res = 0;
                    // The LocalDB path deletes through an OleDb parameter; the other path builds
                    // escaped SQL text. In both, a count other than 1 is reported by voice, and
                    // the list is still reloaded.
                    if (Settings.getSettingBool("LocalDB"))
                    {
                        string strSQL = "DELETE FROM quicksw WHERE Id = @Id";
                        System.Data.OleDb.OleDbDataAdapter adapter = MySqlHelper.CreateDeleteAdapter(strSQL, mysql.getMDBConn());
                        adapter.DeleteCommand.Parameters.AddWithValue("@Id", items[0]);
                        res = adapter.DeleteCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        string cmd = "DELETE FROM quicksw WHERE Id = '" + EscapeSql(items[0]) + "'";
                        res = mysql.executeSQL(cmd);
                    }
                    if (res != 1)
                    {
                        Speaker.Speak("删除快捷收费记录失败，请联系技术支持", false, true);
                    }
                    LoadData(mysql);
                    lbQuickSW.Focus();
                }
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Escape closes
        /// the form through FormClosing, so consumer mode still asks for a password.
        /// </summary>
        private void QuickSW_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Both key routes call btnAdd_Click, whose body is empty.
                this.btnAdd_Click(null, null);
            }
            else if (e.KeyData == (Keys.Space |
                                    Keys.ShiftKey |
                                    Keys.Shift |
                                    Keys.LButton |
                                    Keys.RButton))
            {
                this.btnAdd_Click(null, null);
            }
        }

        private void 处理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnQuickSW_Click(null, null);
        }

        /// <summary>
        /// Deletes the selected queued row by its numeric Id. A non-numeric Id skips the query and
        /// is reported as a failure.
        /// </summary>
        private void btnDelRecord_Click(object sender, EventArgs e)
        {
            string sreRecord = lbQuickSW.Text;
            if (sreRecord == "")
            {
                Speaker.PlayFailed();
                Speaker.Speak("请先选中需要删除的记录",false,true);
                return;
            }
            using (MySqlHelper mysql = new MySqlHelper()) 
            {
                string[] items = sreRecord.Split(',');
                int id;
                bool validId = int.TryParse(items[0], out id);
                string cmd = "DELETE FROM quicksw WHERE Id = " + id;
                int res = validId ? mysql.executeSQL(cmd) : 0;
                if (res != 1)
                {
                    Speaker.Speak("删除快捷收费记录失败，请联系技术支持", false, true);
                }
                else
                {
                    // After the reload, the same index is selected again if it is still in range.
                    // Removing the row at index 2 of 5 therefore selects the row that followed it.
                    int i = lbQuickSW.SelectedIndex;
                    LoadData(mysql);
                    if(lbQuickSW.Items.Count > i)
                    {
                        lbQuickSW.SelectedIndex = i;
                    }
                    Speaker.PlayAction(true);
                }
            }
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.btnDelRecord_Click(null, null);
        }

        private void tbPrice_TextChanged(object sender, EventArgs e)
        {

        }
        //以管理员的登录密码为准
        private bool CheckAdminPD()
        {
            // Returns true only when the dialog is confirmed and the typed password equals one of
            // the two loaded role passwords.
            InputUserPD userPD = new InputUserPD();
            userPD.SetTitle("请输入总经理或店长登陆密码");
            if (userPD.ShowDialog() == DialogResult.OK)
            {
                if (userPD.getPD() == strAdminPD.TrimEnd() 
                    || userPD.getPD() == strManagerPD.TrimEnd())
                {
                    return true;
                }
            }
            return false;
        }
        private void QuickSW_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In consumer mode, closing is cancelled unless a valid password is entered; admin
            // mode closes without asking. KeyMaskStop runs after this check.
            if(!bControl && !CheckAdminPD())
            {
                e.Cancel = true;
            }

            KeyMaskStop();
        }

        internal void SetAdmin(bool admin)
        {
            bAdmin = admin;
        }

        /// <summary>
        /// Accepts only digits, backspace, Enter and Escape (char 27). Once 11 characters are
        /// present, any further key beeps, and it is dropped if a member has already matched.
        /// </summary>
        private void tbKeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (bInterrupt)
            {
                e.Handled = true;
                return;
            }
            if (!char.IsNumber(e.KeyChar) && (e.KeyChar != '\b') && (e.KeyChar != '\r') && (e.KeyChar != (char)27))
            {
                Speaker.PlayFailed();
                e.Handled = true;
            }
            if(tbKeyword.Text.Length >= 11)
            {
                Speaker.PlayFailed();
                if(bFind)
                    e.Handled = true;
            }
        }
        public delegate int KeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Static, so at most one hook exists per process, whatever the number of form instances.
        /// </summary>
        private static int hKeyboardHook = 0;


        /// <summary>
        /// In consumer mode, returning 1 swallows the Win, Apps and Tab keys before any other hook
        /// or window sees them. All other keys, and all keys in admin mode, are passed on to the
        /// next hook.
        /// </summary>
        private int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            KeyboardMSG kb = (KeyboardMSG)Marshal.PtrToStructure(lParam, typeof(KeyboardMSG));
            if(!this.bControl)
            {
                //屏蔽 win; Apps; Tab
                if (kb.vkCode == (int)Keys.LWin
                     || kb.vkCode == (int)Keys.RWin
                     || kb.vkCode == (int)Keys.Apps
                     || kb.vkCode == (int)Keys.Tab)
                {
                    return 1;
                }
            }           
            return CallNextHookEx(hKeyboardHook, nCode, wParam, lParam);
        }


        /// <summary>
        /// Installs the hook only if none exists. Thread id 0 makes it cover all threads on the
        /// desktop, with the current process's main module as the owner. A zero handle throws.
        /// </summary>
        public void KeyMaskStart()
        {
            if (hKeyboardHook == 0)
            {
                this.KeyboardHookProcedure =
                  new KeyboardProc(KeyboardHookProc);
                hKeyboardHook = SetWindowsHookEx(
                  WH_KEYBOARD,
                  this.KeyboardHookProcedure,
                  (IntPtr)GetModuleHandle(Process.GetCurrentProcess().MainModule.ModuleName),
                  0);
                //If SetWindowsHookEx fails.
                if (hKeyboardHook == 0)
                {
                    KeyMaskStop();
                    throw new Exception("SetWindowsHookEx failed.");
                }
            }
        }
        /// <summary>
        /// Removes the hook and zeroes the handle so KeyMaskStart can install it again; it throws
        /// only if the unhook call itself reports failure.
        /// </summary>
        public void KeyMaskStop()
        {
            bool ret = true;
            if (hKeyboardHook != 0)
            {
                ret = UnhookWindowsHookEx(hKeyboardHook);
                hKeyboardHook = 0;
            }
            //If UnhookWindowsHookEx fails.
            if (ret == false)
                throw new Exception("UnhookWindowsHookEx  failed.");            
        }

        private void QuickSW_Load(object sender, EventArgs e)
        {
            KeyMaskStart();
        }

        /// <summary>
        /// Runs on the worker thread started by tbKeyword_TextChanged. UI updates go through Invoke
        /// to RefreshData, which runs on the UI thread.
        /// </summary>
        public void AutoOK(Object obj)
        {
            AutoOK ao = (AutoOK)obj;
            string cmdText = "insert into  quicksw (memID,name,price)VALUES ('"
                                + EscapeSql(ao.getID())
                                + "', '"
                                + EscapeSql(ao.getName())
                                + "', '"
                                + EscapeSql(ao.getPrice())
                                + "')";
            using (MySqlHelper mysql = new MySqlHelper())
            {
                // With too little balance, nothing is inserted; the member display is reset and
                // the method returns without clearing thAutoOK.
                if(!CheckBalance(mysql,ao.getBalance(), ao.getPrice()))
                {
                    Speaker.SpeakError("卡内余额" + ao.getBalance() + "元，不足本次消费");
                    bFind = false;
                    UpdateData ud = new UpdateData(this.RefreshData);
                    this.Invoke(ud, new Object[] { mysql });

                    return;
                }
                // This one-second pause leaves time for a following keystroke that matches no
                // member to abort this thread before the row is written.
                Thread.Sleep(1000);  
                int res = mysql.executeSQL(cmdText);
                if (1 == res)
                {
                    bFind = false;
                    UpdateData ud = new UpdateData(this.RefreshData);
                    this.Invoke(ud, new Object[] { mysql });
                    Speaker.PlayAction(true);
                    // The running balance uses the form's last-price and last-balance fields, not
                    // the values carried in the AutoOK object.
                    strLastBalance = Utility.SubFloatStr(strLastBalance, strLastPrice).ToString() ;
                    Speaker.Speak("成功自动添加"
                    + strLastName + "的"
                    + strLastPrice + "元快捷刷卡记录,当前余额"
                    + strLastBalance + "元",false,true);
                    // A price that differs from the saved QuickSWPrice setting is stored and
                    // written to the settings file, so the constructor loads it as the price next
                    // time.
                    if (ao.getPrice() != Settings.getSettingString("QuickSWPrice"))
                    {
                        Settings.setSettingString("QuickSWPrice", ao.getPrice());
                        Settings.Save("cyvador.setting");
                    }
                }
                else
                {
                    Speaker.PlayFailed();
                    Speaker.Speak("自动添加快捷收费失败，请联系技术支持", false, true);
                }
                // Reached only after an insert attempt, whether it succeeded or failed.
                this.thAutoOK = null;
            }
        }

        private void QuickSW_MouseClick(object sender, MouseEventArgs e)
        {
            
        }
        /// <summary>
        /// Signature used to marshal RefreshData onto the UI thread from AutoOK.
        /// </summary>
        private delegate void UpdateData(MySqlHelper mysql);
    }
}
