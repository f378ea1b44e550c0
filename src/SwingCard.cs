/*
 * Charges a member card or a cash customer for service projects and returns the result to the
 * caller through getters after the dialog closes. Typing in the keyword box finds a member row,
 * copies it into the strInfo* fields, balance and score, then reprices the selected project
 * through getPrice, which also loads the commission settings that getCut reads afterwards. Each
 * charge line is a nine-column string list in lsRecord: added one at a time in multi-project mode,
 * or built once on confirm in single mode. btnOK_Click then checks the input, may ask for a
 * payment type, checks the balance, expiry, confirmation and password, deletes used vouchers, and
 * sets DialogResult to OK or Abort. The static strMemberTypeCut is written as a side effect of
 * getProjectPrice and is shared by every instance of the form.
 */
namespace CYVADOR {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class SwingCard : Form {
        /// <summary>
        /// Member rows searched by the keyword box, the F5 scan and getTel; SetKeyword can replace
        /// it.
        /// </summary>
        private DataTable member;
        /// <summary>
        /// Project rows read by name for price, cashprice, clock, cut, cashcut, bell, cashbell,
        /// bellprice, cuttype and discount.
        /// </summary>
        private DataTable prodt = null;
        private DataTable typedt = null;
        /// <summary>
        /// Cash mode: no member is looked up, getID returns "", getName returns "现金", getRate
        /// returns "100" and CheckBalance always passes.
        /// </summary>
        private bool bCash = false;
        /// <summary>
        /// Commission computed by the last getCut call for card payment; fCashCut holds the
        /// cash-mode value.
        /// </summary>
        private float fCut = 0;
        /// <summary>
        /// Per-project commission, cash commission and bell extras, loaded from the project row by
        /// getPrice or getProjectCut; the bell values add to the commission only when the bell type
        /// is "点钟".
        /// </summary>
        private float fProjectCut = 0;
        private float fCashCut = 0;
        private float fProjectCashCut = 0;
        private float fBell = 0;
        private float fCashBell = 0;
        private MySqlHelper mysql;
        /// <summary>
        /// Multi-project mode, on only when MultiProject is exactly "是"; lines then accumulate
        /// through the add button, otherwise btnOK_Click builds the single line.
        /// </summary>
        private bool bMulti = false;
        private bool beTimesCard = false;
        private DataTable dtVoucher=null;
        private string p1;
        private string p2;
        private string p3;
        private DataTable dtOperator;
        /// <summary>
        /// When set, the payment type is chosen in a dialog at confirm time, so the inline payment
        /// combo is hidden.
        /// </summary>
        private bool bAskPaymentType = false;
        /// <summary>
        /// Set once the price box differs from the computed price; while it or bCustomClock is set,
        /// changing operator, bell or payment no longer reprices.
        /// </summary>
        private bool bCustomPrice = false;
        /// <summary>
        /// Set when the user tops up the shortfall; fDifferential is that shortfall (total minus
        /// balance), written by CheckBalance.
        /// </summary>
        private bool bDifferential = false;
        private float fDifferential = 0;
        /// <summary>
        /// True whenever the clock box differs from the project's standard clock count.
        /// </summary>
        private bool bCustomClock = false;
        /// <summary>
        /// Set by tbKeyword_Leave; btnOK_Click finishes only after it is true.
        /// </summary>
        private bool bValidityCheck = false;
        private bool bHasUpdateWeixin = false;
        private string strCut = "";
        /// <summary>
        /// Commission mode of the current project: "比例" is a percentage of the price, "固定" a fixed
        /// amount per standard clock.
        /// </summary>
        private string strCutType = "比例";
        /// <summary>
        /// Free text entered with Ctrl+B; getRecordComment may append a price-difference tag.
        /// </summary>
        private string strRecordComment = "";
        /// <summary>
        /// Entered clocks divided by the project's standard clocks, set by getPrice; it scales both
        /// price and commission, e.g. 1.5 entered on a one-clock project gives 1.5.
        /// </summary>
        private float fMultipleClock = 1f;
        /// <summary>
        /// Comma list "project,cut,project,cut" from the matched member type's cut column, written
        /// by getProjectPrice and shared by all instances; the cash constructor clears it.
        /// </summary>
        private static string strMemberTypeCut = "";

        /// <summary>
        /// Fills the project and operator combos from the tables, sets up cash or card layout and
        /// the configured optional widgets, then selects the first bell type, project and operator.
        /// Those selections raise the change handlers, so the first price is computed here; an
        /// empty project or operator list makes SelectedIndex throw, which is caught and announced
        /// instead of failing construction.
        /// </summary>
        public SwingCard(MySqlHelper sql, DataTable memberdt, DataTable projectdt, DataTable operatordt, DataTable membertypedt, bool cash = false) {
            member = memberdt;
            InitializeComponent();
            mysql = sql;
            LoadDataTableToComboBox(projectdt, cbItem);
            LoadDataTableToComboBox(operatordt, cbOperator);
            LoadDataTableToComboBox(operatordt, cbRefereeOperator);
            dtOperator = operatordt;
            prodt = projectdt;
            typedt = membertypedt;
            bCash = cash;
            if (bCash) {
                Text = "现金收费";
                tbInfo.Visible = false;
                strInfoType = "";
                strMemberTypeCut = "";
                tbKeyword.Visible = false;
                label1.Visible = label6.Visible = label1.Visible = laBalance.Visible = tbBalance.Visible = false;
                // In cash mode the payment combo is filled from the comma-separated PaymentType
                // config and the first entry is selected.
                if (LoadConfig.GetConfigBool(mysql, "Payment")) {
                    laPayment.Visible = true;
                    cbPayment.Visible = true;
                    string sType = LoadConfig.GetConfig(mysql, "PaymentType");
                    string[] sArray = sType.Split(',');
                    foreach (string s in sArray) {
                        cbPayment.Items.Add(s);
                    }
                    cbPayment.SelectedIndex = 0;
                } else {
                    laPayment.Visible = false;
                    cbPayment.Visible = false;
                }
            } else {
                // Card mode shows the balance only when the DisplayBalance setting is on; payment
                // is fixed to "刷卡" by getPayment.
                laBalance.Visible = tbBalance.Visible = Settings.getSettingBool("DisplayBalance");
                laPayment.Visible = false;
                cbPayment.Visible = false;
            }
            if (!LoadConfig.GetConfigBool(mysql, "EnableOperatorProject")) {
                cbRefereeOperator.Visible = false;
                laRefereeOperator.Visible = false;
            }
            // The add button and the record list only make sense when lines accumulate, so they
            // follow bMulti.
            bMulti = LoadConfig.GetConfig(mysql, "MultiProject") == "是" ? true : false;
            btnAddRecord.Visible = bMulti;
            lbRecord.Visible = bMulti;
            InitForm();
            laComment.Visible = tbComment.Visible = false;
            // The bell type must be chosen before a project is selected, because getPrice and
            // getBellPrice read cbBell.Text.
            cbBell.SelectedIndex = 0;
            // May replace the project list with the current location's projects, so it has to run
            // before index 0 is selected.
            UpdateItemsByLocation();
            try {
                cbItem.SelectedIndex = 0;
                cbOperator.SelectedIndex = 0;
            } catch(Exception) {
                Speaker.Speak("刷卡信息不全，缺少项目或技师，请在设置中添加");
                Speaker.PlayFailed();
            }
        }

        public void CheckValidity(object sender,EventArgs e){
        }

        public string getSales() {
            return strSales;
        }

        private string strInfoID = "";
        private string strInfoOpenID = "";
        private string strInfoName = "";
        private string strInfoTel = "";
        private string strInfoType = "";
        private string strInfoTime = "";
        private string strInfoNetRate = "1";
        private string strInfoLocation = "";

        /// <summary>
        /// Each line holds: [0] project, [1] clocks, [2] price, [3] commission, [4] operator, [5]
        /// bell type, [6] payment, [7] balance left after this line, [8] clock multiple. Referee
        /// commission lines use project "推荐项目提成" with clocks and price "0" and multiple "1".
        /// </summary>
        private List<List<string>> lsRecord = new List<List<string>>();

        public void PreSetProject(string str) {
            SelectPlan(cbItem, str);
        }

        /// <summary>
        /// Selects the first item equal to the text; with no match the current selection stays as
        /// it was.
        /// </summary>
        private void SelectPlan(ComboBox cbComboBox,string str) {
            int nIndex = 0;
            foreach (string v in cbComboBox.Items) {
                if (v == str) {
                    cbComboBox.SelectedIndex = nIndex;
                    break;
                }
                nIndex++;
            }
        }

        public bool getReady() {
            return bReady;
        }

        /// <summary>
        /// Adds to the current clock text; the assignment raises tbClock_TextChanged, which
        /// reprices the project.
        /// </summary>
        public void PreAddClock(string clock) {
            tbClock.Text = Utility.AddFloatStr(tbClock.Text, clock).ToString();
        }

        public void PreSetClock(string clock) {
            tbClock.Text = clock;
        }

        public void PreSetOperator(string str) {
            SelectPlan(cbOperator, str);
        }

        public void PreSetPlanType(string str) {
            SelectPlan(cbBell, str);
        }

        /// <summary>
        /// Hiding the inline combo also means CheckRecordInfo no longer requires a payment value
        /// for each line.
        /// </summary>
        public bool SetAskPaymentType(bool bAsk) {
            bAskPaymentType = bAsk;
            cbPayment.Visible = !bAskPaymentType;
            laPayment.Visible = !bAskPaymentType;
            return bAskPaymentType;
        }

        /// <summary>
        /// The project drop-down is made as tall as the screen's working area so long project lists
        /// show more entries.
        /// </summary>
        private void InitForm() {
            Utility.SetFormLowSight(this,false);
            Rectangle r = Screen.GetWorkingArea(this);
            this.cbItem.DropDownHeight = r.Height;
        }

        string strLastKeyword = "";
        /// <summary>
        /// Ids of vouchers applied to added lines; they are deleted from the voucher table only
        /// after a successful confirm.
        /// </summary>
        List<string> lsUsedVoucher = new List<string>();
        /// <summary>
        /// Running sum of the applied voucher amounts, added as integers, reported in strSales on
        /// confirm.
        /// </summary>
        string strUsedVoucher = "0";
        /// <summary>
        /// Combo index of the voucher selected but not yet applied; -1 means none is pending.
        /// </summary>
        int nUsedVoucherIindex = -1;
        string strUsedVoucherId = "";
        string strVoucher = "0";
        /// <summary>
        /// Price before the first voucher was subtracted, so a different voucher choice is taken
        /// from the full price again.
        /// </summary>
        string strLastPrice = "";

        /// <summary>
        /// Amount fixed by a quick swipe; when set, Check requires the total to match it and
        /// CheckPD skips the password.
        /// </summary>
        string strQuickSWPrice = "";

        public void setQuickSWPrice(string str) {
            strQuickSWPrice = str;
            Text = "处理快捷刷卡"+str+"元";
        }

        public string getQuickSQPrice() {
            return strQuickSWPrice;
        }

        /// <summary>
        /// Adds each row's name column as a combo item; a null table or missing column shows an
        /// error and keeps the items already added.
        /// </summary>
        public static void LoadDataTableToComboBox(DataTable dt, ComboBox cb) {
            try {
                foreach (DataRow row in dt.Rows) {
                    cb.Items.Add(row["name"].ToString());
                }
            } catch (Exception) {
                Utility.ShowError("加载记录数据出错，请联系技术支持。");
            }
        }

        /// <summary>
        /// Backslashes are doubled before quotes, so the quote doubling is not escaped again; e.g.
        /// O'N\ becomes O''N\\. Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value) {
            if (value == null) {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

		public bool EnableKeywordTB(bool bEnable=true) {
            tbKeyword.Enabled=bEnable;
            return bEnable;
        }

		/// <summary>
		/// The table must be replaced before the text is set, because setting the text runs the
		/// member search at once.
		/// </summary>
		public void SetKeyword(string str,DataTable memberdt=null) {
            if (memberdt!= null) {
                member = memberdt;
            }
            tbKeyword.Text = str;
        }

        public string getProject() {
            return cbItem.Text;
        }

        public string getNetRate() {
            if (bCash) {
                return "1";
            }
            return strInfoNetRate;
        }

        public string getID() {
            if (bCash) {
                return "";
            }
            return strInfoID;
        }

        /// <summary>
        /// Finds the current member by ID in the member table and returns its tel, or "0" when none
        /// matches, as in cash mode where the ID is "".
        /// </summary>
        public string getTel() {
            foreach (DataRow row in member.Rows)
            {
                if (row["memID"].ToString() == getID())
                {
                    return row["tel"].ToString();
                }
            }
            return "0";
        }

        public string getName() {
            if (bCash) {
                return "现金";
            }
            return strInfoName;
        }

        public string getOpenID() {
            if (bCash) {
                return "";
            }
            return strInfoOpenID;
        }

        public string getPrice() {
            return tbPrice.Text;
        }

        /// <summary>
        /// True only when the member type uses validity and the member's validity-days value is not
        /// "0".
        /// </summary>
        public bool hasValidity() {
            return Utility.hasValidity(typedt,strInfoType) && getValidityDays() != "0";
        }

        public string getValidityDays() {
            return strValidityDays;
        }

        public string getValidityString() {
            return getValidityDateTime().ToString("yyyy年M月d日");
        }

        /// <summary>
        /// An empty or unparseable validity falls back to the current time.
        /// </summary>
        public DateTime getValidityDateTime() {
            try {
                return DateTime.Parse(strValidity);
            } catch(Exception) {
                return DateTime.Now;
            }
        }

        public string getValidity() {
            return strValidity;
        }

        /// <summary>
        /// In multi mode the operators of all lines, referee lines included, are joined with
        /// commas. A name is skipped when it already occurs as a substring of the joined text, so a
        /// name contained in one listed earlier is not repeated.
        /// </summary>
        public string getOperator() {
            if (bMulti) {
                string strOperator = "";
                foreach (List<string> lsRow in lsRecord) {
                    string str = lsRow[4];
                    if (strOperator.IndexOf(str) < 0) {
                        strOperator += lsRow[4] + ",";
                    }
                }
                return strOperator.TrimEnd(',');
            }
            return cbOperator.Text;
        }

        public string getTotalProjectNote() {
            float _;
            int __;
            return getTotalProject(out _, out __);
        }

        /// <summary>
        /// Appends the service duration only when the computed minutes are nonzero.
        /// </summary>
        public string getTotalProject(bool bMinutes = true) {
            float _;
            int nMinutes;
            string str = getTotalProject(out _, out nMinutes);
            if (bMinutes && nMinutes != 0) {
                return str + "(服务时长:" + nMinutes + "分钟)";
            }
            return str;
        }

        /// <summary>
        /// Groups the lines by project, skipping referee lines, and sums column 8, the clock
        /// multiple, for each project; fClock sums the raw clocks. Minutes come from the project
        /// table's minutes, scaled by line clocks over the project's clocks and truncated per line,
        /// e.g. 60 minutes per one clock with 1.5 clocks gives 90. The text reads like
        /// "1.5个A,2个B(技师:X)".
        /// </summary>
        public string getTotalProject(out float fClock, out int nMinutes) {
            string strTemp = "";
            fClock = 0;
            nMinutes = 0;
            Dictionary<string, float> dict = new Dictionary<string, float>();
            Dictionary<string,float> dict2 = new Dictionary<string,float>();
            // Minutes are read from a freshly loaded project table because prodt is not consulted
            // for them.
            DataTable projectdt = LoadConfig.LoadProject(mysql);
            foreach(List<string> lsSubRecord in lsRecord) {
                string strProject = lsSubRecord[0];
                if (strProject == "推荐项目提成") {
                    continue;
                }
                fClock = Utility.AddFloatStr(lsSubRecord[1],fClock.ToString());
                float dCash = 0;
                try {
                    dCash = float.Parse(lsSubRecord[2]);
                } catch (Exception) {
                    ;
                }
                if (dict.ContainsKey(strProject)) {
                    dict[strProject] += float.Parse(lsSubRecord[8]);
                    dict2[strProject] += dCash;
                } else {
                    dict.Add(strProject, float.Parse(lsSubRecord[8]));
                    dict2.Add(strProject, dCash);
                }
                // A project without a parsable minutes value adds nothing for that line; the
                // exception is swallowed.
                try {
                    foreach (DataRow row in projectdt.Rows) {
                        if (row["name"].ToString() == strProject) {
                            int nMinute = int.Parse(row["minutes"].ToString());
                            string strClock = row["clock"].ToString();
                            string strClock2 = lsSubRecord[1];
                            nMinutes += (int)(nMinute * Utility.DivFloatStr(strClock2, strClock));
                            break;
                        }
                    }
                } catch (Exception) {
                    ;
                }
            }
            foreach (KeyValuePair<string, float> kv in dict) {
                strTemp += kv.Value + "个" + kv.Key + ",";
            }
            return strTemp.TrimEnd(',') + "(技师:" + getOperator() + ")";
        }

        /// <summary>
        /// Multi mode formats the summed total to two decimals and drops ".00", e.g. 128 gives
        /// "128" while 99.5 stays "99.50"; single mode returns the price box text as typed.
        /// </summary>
        public string getTotalPriceString() {
            if (bMulti) {
                return getTotalPrice().ToString("f2").Replace(".00","");
            }
            return tbPrice.Text;
        }

        /// <summary>
        /// Sums price and clocks over every line; in single mode lsRecord is filled only in
        /// btnOK_Click, so earlier calls total zero. A bad line is announced, and a price parsed
        /// before its clock failed stays counted.
        /// </summary>
        public float getTotalPrice() {
            float dTotalPrice = 0;
            float dClock = 0;
            foreach (List<string> lsSubRecord in lsRecord) {
                try {
                    dTotalPrice += float.Parse(lsSubRecord[2]);
                    dClock += float.Parse(lsSubRecord[1]);
                } catch (Exception) {
		       Speaker.Speak("数据格式错误，请联系技术支持");
                }
            }
            // The multi-clock discount uses the total clocks of all lines with the currently
            // selected project and the member type; an unparseable result leaves the undiscounted
            // total.
            if (LoadConfig.GetConfigBool(mysql, "EnableMultiClockDiscount")) {
                string strNewPrice = doMCD(dClock.ToString(), dTotalPrice.ToString(), cbItem.Text, strInfoType);
                try {
                    dTotalPrice = float.Parse(strNewPrice);
                } catch (Exception) {
                }
            }
            return dTotalPrice;
        }

        /// <summary>
        /// Member balance kept as the text read from the row; getBalance parses it on each call.
        /// </summary>
        string balance = "";
        string score = "";
        string strValidity = "";
        /// <summary>
        /// Validity and validity days copied from the member row; strPD is the member's password,
        /// cleared after a successful early check so CheckPD does not ask again.
        /// </summary>
        string strValidityDays = "0";
        string strPD = "";

        /// <summary>
        /// Throws on non-numeric text; getNewBalance catches that and returns -1.
        /// </summary>
        public float getBalance() {
            return float.Parse(balance);
        }

        /// <summary>
        /// Picks the standard project from the StandardProject config, overridden by the member
        /// type's standardproject. It uses the member type's own price list first; otherwise the
        /// project's list price, scaled by the type's rate percent when the project's discount is
        /// "是", e.g. 200 at rate 80 gives 160. An unknown type on a discounted project returns "".
        /// </summary>
        public static string getStandardPrice(MySqlHelper sql, string strType) {
            string strProject = LoadConfig.GetConfig(sql, "StandardProject");
            DataTable dt1 = LoadConfig.LoadMemberType(sql);
            foreach (DataRow row in dt1.Rows) {
                if (row["name"].ToString() == strType) {
                    strProject = row["standardproject"].ToString();
                    break;
                }
            }

            string strPrice = getProjectPrice(dt1, strType, strProject);
            if (strPrice != "") {
                return strPrice;
            }
            bool bDiscount = true;
            DataTable dt = LoadConfig.LoadProject(sql);
            foreach (DataRow row in dt.Rows) {
                if (row["name"].ToString() == strProject) {
                    strPrice = row["price"].ToString();
                    bDiscount = row["discount"].ToString() != "是" ? false : true;
                    break;
                }
            }
            if (bDiscount) {
                foreach (DataRow row in dt1.Rows) {
                    if (row["name"].ToString() == strType) {
                        string strRate = row["rate"].ToString();
                        float dRate = Utility.MulFloatStr(strPrice, strRate) / 100.0f;
                        return dRate.ToString();
                    }
                }
                return "";
            } else {
                return strPrice;
            }

        }

        public bool isTimesCard() {
            string s;
            return isTimesCard(out s);
        }

        /// <summary>
        /// Also reports the member type's standard project, which SetMemberInfo and the keyword
        /// search select automatically.
        /// </summary>
        bool isTimesCard(out string project) {
            project = "";
            return isTimesCard(mysql, strInfoType,out project);
        }

        public static bool isTimesCard(MySqlHelper sql, string type) {
            string s;
            return isTimesCard(sql, type, out s);
        }

        /// <summary>
        /// A type counts as a times card only when its timescard column is "是"; an unknown type or
        /// a load error gives false.
        /// </summary>
        public static bool isTimesCard(MySqlHelper sql, string type, out string project) {
            project = "";
            try {
                DataTable dt = LoadConfig.LoadMemberType(sql);
                foreach (DataRow row in dt.Rows) {
                    if (row["name"].ToString() == type) {
                        project = row["standardproject"].ToString();
                        return row["timescard"].ToString() == "是" ? true : false;
                    }
                }
            } catch (Exception) {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Converts the balance left after this charge, or with bPrice the charge itself, into a
        /// count of standard-price services, e.g. 450 left at a standard price of 150 gives "3".
        /// </summary>
        public string getTimes(bool bPrice=false) {
            if (isTimesCard()) {
                string strPrice = "";
                if (bPrice) {
                    strPrice = getTotalPrice().ToString();
                } else {
                    strPrice = getNewBalanceString();
                }
                return ConvertTimes(mysql, strInfoType, strPrice, getStandardPrice(mysql, strInfoType));
            }
            return "0";
        }

        public string getNewBalanceString() {
            float newBalance = getNewBalance();
            return Utility.TrimFloat(newBalance);
        }

        /// <summary>
        /// Balance minus the total plus the remission from Form1.getRemission; cash, score cards
        /// and price-difference charges report 0, and any error reports -1.
        /// </summary>
        public float getNewBalance() {
            try {
                if (bCash || isScoreCard() || bDifferential) {
                    return 0;
                }
                float dTotalPrice = getTotalPrice();
                float f = Form1.getRemission(mysql, getID(), 0);

                return getBalance() - dTotalPrice + f;
            } catch (Exception) {
                return -1;
            }
        }

        /// <summary>
        /// The stored score is parsed as a float and truncated toward zero, e.g. "12.9" gives 12.
        /// </summary>
        public int getScore() {
            try {
                return (int)float.Parse(score);
            } catch (Exception) {
                Speaker.SpeakError("积分计算产生错误，请检查核对");
                return 0;
            }
        }

        public List<List<string>> getRecord() {
            return lsRecord;
        }

        /// <summary>
        /// Cleared by the F5 scan lookup so a scanned member is not asked for a password.
        /// </summary>
        bool bCheckPD = true;

        public void setCheckPD(bool check) {
            bCheckPD = check;
        }

        /// <summary>
        /// Also stores total minus balance in fDifferential for doDifferential. With Debit on, the
        /// charge passes while balance plus DebitMax covers it, e.g. balance 50, DebitMax 100 and
        /// total 120 passes. Without Debit the balance alone must cover the total. Cash and score
        /// cards always pass.
        /// </summary>
        private bool CheckBalance() {
            if (bCash || isScoreCard()) {
                return true;
            }
            float fBalance = getBalance();
            float fTotalPrice = getTotalPrice();
            fDifferential = fTotalPrice - fBalance;
            if (LoadConfig.GetConfigBool(mysql, "Debit")) {
                if (LoadConfig.GetConfigBool(mysql, "BalanceAfter")) {
                    // With BalanceAfter on, both amounts go through Utility.AfterPoint2, are
                    // scaled by 100 and compared as truncated integers, and the charge stops when
                    // the balance is below the total.
                    float fb1 = Utility.AfterPoint2(fBalance) * 100;
                    float ft1 = Utility.AfterPoint2(fTotalPrice) * 100;
                    if ((int)fb1 < (int)ft1) {
                        MessageBox.Show("附赠项目余额不足，请重新选择消费项目");
                        return false;
                    }
                }
                string strDebitMax = LoadConfig.GetConfig(mysql, "DebitMax");
                try {
                    // A DebitMax that is not a number refuses the charge and asks for the setting
                    // to be fixed.
                    float dDebitMax = float.Parse(strDebitMax);
                    if (fBalance + dDebitMax >= fTotalPrice) {
                        return true;
                    } else {
                        return false;
                    }
                } catch (Exception) {
                    Speaker.SpeakError("欠单信息处理失败，请修改系统欠单设置");
                    return false;
                }
            } else {
                if (LoadConfig.GetConfigBool(mysql, "BalanceAfter")) {
                    float fb1 = Utility.AfterPoint2(fBalance) * 100;
                    float ft1 = Utility.AfterPoint2(fTotalPrice) * 100;
                    if ((int)fb1 < (int)ft1) {
                        Speaker.SpeakError("附属项目余额不足，请重新选择消费项目");
                        return false;
                    }
                }
                if (fBalance >= fTotalPrice) {
                    return true;
                }
                return false;
            }
        }

        public bool getSendNotes() {
            return cbNotes.Checked;
        }

        /// <summary>
        /// Runs the confirm sequence: expiry check if not yet done, input Check, single-mode line
        /// building, the optional payment dialog, then CheckBalance. On success it requires
        /// validity, confirmation and password in that order before OK; on a shortfall it either
        /// aborts so the caller can top up, or tops up the difference and returns OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (!bValidityCheck) {
                tbKeyword_Leave(null,null);
            }
            // Nothing changes when Check fails; the form stays open for correction.
            if (Check()) {
                if (!bMulti) {
                    // Single mode builds the line from the form here, after Check, so fields
                    // changed just before confirming are included. It holds the same nine columns
                    // as a line from AddRecordIntoListBox and replaces the one from an earlier try.
                    lsRecord.Clear();
                    List<string> t1 = new List<string>();
                    t1.Add(cbItem.Text);
                    t1.Add(tbClock.Text);
                    t1.Add(tbPrice.Text);
                    t1.Add(getCut());
                    t1.Add(cbOperator.Text);
                    t1.Add(cbBell.Text);
                    t1.Add(getPayment());
                    // Column 7 is the member balance minus this line's price, computed from the
                    // text values.
                    t1.Add(Utility.SubFloatStr(balance, tbPrice.Text).ToString());
                    t1.Add(getMulti());
                    lsRecord.Add(t1);
                    // A referee commission line is added only when a referee is chosen. Its
                    // commission is this project's entry in the OperatorProject config.
                    if (cbRefereeOperator.Text != "") {
                        t1 = new List<string>();
                        t1.Add("推荐项目提成");
                        t1.Add("0");
                        t1.Add("0");
                        t1.Add(getProjectRefereeCut());
                        t1.Add(cbRefereeOperator.Text);
                        t1.Add(cbBell.Text);
                        t1.Add("");
                        t1.Add("0");
                        t1.Add("1");
                        lsRecord.Add(t1);
                    }
                }
                // The dialog's type is written into column 6 of every line. In cash mode column 2
                // is also reset to the project's cash price for that type, unless the price or
                // clock was edited by hand. Cancelling the dialog leaves the form open.
                if (bAskPaymentType) {
                    SelectPaymentType paymentForm = new SelectPaymentType(LoadConfig.GetConfig(mysql, "PaymentType"));
                    if (paymentForm.ShowDialog() == DialogResult.OK) {
                        for (int n = 0; n < lsRecord.Count; n++) {
                            string strType = paymentForm.getType();
                            lsRecord[n][6] = strType;
                            cbPayment.Text = strType;
                            if (bCash) {
                                foreach (DataRow row in prodt.Rows) {
                                    if(row["name"].ToString()==lsRecord[n][0]) {
                                        if (bCustomPrice || bCustomClock) {
                                            break;
                                        }
                                        lsRecord[n][2] = getCashPrice(row);
                                        break;
                                    }
                                }
                            }
                        }
                    } else {
                        return;
                    }
                }
                if (CheckBalance()) {
                    // The && order means the confirmation box appears only after the validity
                    // check, and the password prompt only after confirmation.
                    if (bValidityCheck && ConfireInfo() && CheckPD()) {
                        DialogResult = DialogResult.OK;
                        // Used vouchers are deleted by Id only on this success path, and their
                        // total is appended to strSales.
                        if (LoadConfig.GetConfigBool(mysql, "EnableVoucher")) {
                            foreach (string strVoucherId in lsUsedVoucher) {
                                string sql = "delete from voucher where Id = '" + EscapeSql(strVoucherId) + "'";
                                mysql.executeSQL(sql);
                            }
                            if (lsUsedVoucher.Count > 0) {
                                strSales += "代金券扣减" + strUsedVoucher + "元,";
                            }
                        }
					    Close();
                        return;
                    }
                } else {
                    // Without EnablePriceDifference, or when the user picks Yes, the form closes
                    // with Abort so the caller can open the recharge screen; No continues to the
                    // top-up below.
                    bool bPriceDifference = LoadConfig.GetConfigBool(mysql, "EnablePriceDifference");
                    if (!bPriceDifference || DialogResult.Yes == MessageBox.Show("当前余额不足本次消费或已超出最大欠单金额，无法完成本次消费。\n\n  点击【是】按钮,跳转到充值界面，充值后继续消费；\n  点击【否】按钮,补差价完成消费。", "", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1)) {
                        DialogResult = DialogResult.Abort;
                        Close();
                        return;
                    }
                    // Marks the charge so getNewBalance returns 0 and getRecordComment adds its
                    // tag; setting DialogResult then closes the modal form.
                    bDifferential = true;
                    doDifferential();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Adds the shortfall to the member's stored balance; only when a row is updated is the
        /// local balance raised and a cash recharge with the comment "补差价充值" logged, e.g. balance
        /// 30 and total 100 adds 70.
        /// </summary>
        private void doDifferential() {
            string sql = "update member set balance = balance + " + fDifferential + 
                " where memID = '" + EscapeSql(strInfoID) + "'";
            if (mysql.executeSQL(sql) > 0) {
                String strOld = balance;
                balance = Utility.AddFloatStr(balance, fDifferential.ToString()).ToString();
                Form1.AddRecharge(mysql, strInfoID, strInfoName, strOld, fDifferential.ToString(), "0", "0", "现金", "补差价充值");
            }
        }

        public bool isDifferential() {
            return bDifferential;
        }

        public float getDifferentail() {
            return fDifferential;
        }

        /// <summary>
        /// Cash uses the visible payment combo or "现金"; card mode is always "刷卡".
        /// </summary>
        public string getPayment() {
            if (bCash) {
                if (cbPayment.Visible) {
                    return cbPayment.Text;
                } else {
                    return "现金";
                }
            } else {
                return "刷卡";
            }

        }

        /// <summary>
        /// Skipped when the ConfireMessage setting is off. Otherwise shows the total, and for
        /// members the balance after the charge and, for times cards, the remaining times; only OK
        /// returns true.
        /// </summary>
        private bool ConfireInfo() {
            if (!Settings.getSettingBool("ConfireMessage")) {
                return true;
            }
            string str = "";
            if (bCash || isScoreCard()) {
                str = "此次消费" + getTotalPrice() + "元,确认消费吗?";
            } else {
                if (LoadConfig.GetConfigBool(mysql, "Remission")) {
                    int i = Form1.getRecordTimes(mysql, getID()) + 1;
                    float f = Form1.getRemission(mysql, getID(), 0);
                    string strMessage = "本月第" + i + "次消费，返还余额" + f + "元。";
                }
                if (isTimesCard()) {
                    str = getName() + "此次消费" + getTotalPrice() + "元,卡内余额" + getNewBalance() + "元，剩余" + getTimes() + "次，确认刷卡消费吗?";
                } else {
                    str = getName() + "此次消费" + getTotalPrice() + "元, 卡内余额" + getNewBalance() + "元，确认刷卡消费吗?";
                }

            }
            XMessageBox ConfireInfo = new XMessageBox("请确认消费信息", str);
            DialogResult result = ConfireInfo.ShowDialog();
            if (result == DialogResult.OK) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns the member type's rate percent, or "100" (no discount) when the type is absent
        /// or loading fails.
        /// </summary>
        public static string getDiscountRate(MySqlHelper sql, string strType) {
            try {
                DataTable dt = LoadConfig.LoadMemberType(sql);

                foreach (DataRow row in dt.Rows) {
                    if (row["name"].ToString() == strType) {
                        return row["rate"].ToString();
                    }
                }
                return "100";
            } catch (Exception) {
                return "100";
            }
        }

        /// <summary>
        /// Divides the balance by the conversion price and formats one decimal with ".0" removed,
        /// e.g. 450/150 gives "3" and 225/150 gives "1.5". Non-times cards, unparseable or
        /// near-zero prices, and results between 0 and 0.001 all give "0".
        /// </summary>
        public static string ConvertTimes(MySqlHelper sql, string type, string strBalance, string strConvertPrice) {
            try {
                if (!isTimesCard(sql, type)) {
                    return "0";
                }
                float fConvertPrice = float.Parse(strConvertPrice);
                if (fConvertPrice < 0.00001f) {
                    return "0";
                }
            } catch (Exception) {
                return "0";
            }
            float fBalance = Utility.DivFloatStr(strBalance, strConvertPrice);
            if (fBalance > 0 && fBalance < 0.001) {
                return "0";
            }
            string res = fBalance.ToString("f1");
            return res.Replace(".0","");
        }
        /// <summary>
        /// The operator's cutrate is either one number, a percentage, or a list
        /// "rate,project,cut,project,cut"; an unknown operator gives "0".
        /// </summary>
        private string getCutRate() {
            DataTable dt = LoadConfig.LoadOperator(mysql);
            foreach (DataRow row in dt.Rows) {
                if(row["name"].ToString()==cbOperator.Text) {
                    return row["cutrate"].ToString();
                }
            }
            return "0";
        }

        public string getBellType() {
            return cbBell.Text;
        }

        /// <summary>
        /// Commission precedence: a member-type cut for this project, scaled by the clock multiple
        /// and returned at once; then an operator-specific cut for the project; then the project's
        /// mode. "比例" takes the operator's base rate percent of the price plus the bell percent for
        /// "点钟"; "固定" takes the project cut times the multiple. Depends on getPrice having run,
        /// since that sets strCutType, the project cuts and fMultipleClock.
        /// </summary>
        public string getCut() {
            bool bRes = false;
            if (strMemberTypeCut!="") {
                string[] strMTs = strMemberTypeCut.Split(',');
                try {
                    for (int i = 0; i < strMTs.Count(); i += 2) {
                        if (strMTs[i] == cbItem.Text) {
                            bRes = true;
                            float dRes = Utility.MulFloatStr(strMTs[i + 1], fMultipleClock.ToString());
                            return dRes.ToString();
                    }
                }
                } catch (Exception) {
                    ;
                }
            }

            string str = getCutRate();
            string[] strArray = str.TrimEnd(',').Split(',');
            // A cutrate that is not a single number is read as a list whose index 0 is the base
            // rate and whose odd indexes are project names.
            if (!Utility.isFloat(str)) {
                for (int i = 1; i < strArray.Count(); i += 2) {
                    try {
                        if (strArray[i] == cbItem.Text) {
                            fCashCut = fCut = fMultipleClock * float.Parse(strArray[i + 1]);
                            bRes = true;
                            break;
                        }
                    } catch (Exception) {
                        bRes = false;
                        break;
                    }
                }
            }

            // Example: operator rate "10", price 200, bell percent 5 and bell type "点钟" give 20 +
            // 10 = 30.
            if (strCutType == "比例" && !bRes) {
                str = strArray[0];
                fCashCut = fCut= Utility.MulFloatStr(getPrice(), str) / 100.0f;
                if (cbBell.Text == "点钟") {
                    fCut += Utility.MulFloatStr(getPrice(), fBell.ToString()) / 100.0f;
                    fCashCut += Utility.MulFloatStr(getPrice(), fCashBell.ToString()) / 100.0f;
                }
                bRes = true;
            } else if (strCutType == "固定" && !bRes) {
                fCut = fProjectCut * fMultipleClock;
                fCashCut = fProjectCashCut * fMultipleClock;
                bRes = true;
            }
            // For non-percentage modes "点钟" adds the bell amount per clock, e.g. fixed cut 40 at
            // multiple 1.5 gives 60, plus bell 10 × 1.5 = 75.
            if (cbBell.Text == "点钟" && strCutType != "比例") {
                if (!bCash) {
                    fCut += fBell * fMultipleClock;
                    return fCut.ToString();
                } else {
                    fCashCut += fCashBell * fMultipleClock;
                    return fCashCut.ToString();
                }
            }
            if (bCash) {
                return fCashCut.ToString();
            } else {
                return fCut.ToString();
            }
        }

        /// <summary>
        /// Multi mode needs at least one line, card mode needs a found member, and the price box
        /// must not be empty. A quick-swipe amount must equal getTotalPriceString as text, so "128"
        /// and "128.5" differ, as would formatting differences.
        /// </summary>
        private bool Check() {
            if (bMulti && lbRecord.Items.Count == 0) {
                Speaker.Speak("请添加消费项目");
                return false;
            }
            if (!bCash) {
                if ("" == strInfoID) {
                    Utility.ShowError("请先输入会员信息查找会员。");
                    return false;
                }
            }
            if ("" == tbPrice.Text) {
                Speaker.Speak("请输入价格");
                return false;
            }
            if (strQuickSWPrice != "" && strQuickSWPrice != getTotalPriceString()) {
                Speaker.Speak("消费金额与快捷刷卡金额不符，请重新选择消费项目");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Speaks the days left when the expiry is within 60 days of now; empty validity is
        /// skipped.
        /// </summary>
        private void RemindValidity() {
            if (strValidity == "") {
                return;
            }
            DateTime dt = DateTime.Parse(strValidity);
            DateTime dtNow = DateTime.Now;
            DateTime dtWeek = dtNow.AddDays(60);
            if (dtWeek>=dt) {
                TimeSpan time = dt - DateTime.Now;
                Speaker.Speak("您的卡即将于" + time.Days + "天后过期，请及时消费");
            }
        }

        /// <summary>
        /// Quick swipes and members without a password pass at once. Otherwise the prompt repeats
        /// until the member's password or the current "总经理" password is entered, and cancelling
        /// returns false.
        /// </summary>
        private bool CheckPD() {
            if (strQuickSWPrice != "") {
                return true;
            }
            string pass = "";
            if (strPD != "" && bCheckPD) {
                string bossPD = LoadConfig.getCurrentPD(mysql, "总经理");
                while (true) {
                    InputUserPD pdForm = new InputUserPD();
                    if (pdForm.ShowDialog() == DialogResult.OK) {
                        pass = pdForm.getPD();
                        if (strPD != pass && pass != bossPD) {
                            Speaker.PlayFailed();
                            Speaker.Speak("密码错误，请重新输入");
                        } else {
                            return true;
                        }
                    } else {
                        return false;
                    }
                }
            } else {
                return true;
            }
        }


        /// <summary>
        /// The member type's price column is a list "project,price,project,price"; e.g.
        /// "A,120,B,80" with project B gives "80". An unknown type, empty list, missing project or
        /// parse error gives "". Whenever the type matches, its cut column is also stored in the
        /// static strMemberTypeCut.
        /// </summary>
        public static string getProjectPrice(DataTable dt, string membertype, string project) {
            foreach (DataRow row in dt.Rows) {
                if (row["name"].ToString() == membertype) {
                    string s1="";
                    // 找到匹配的类型，使用此类型的价格
                    try {
                        s1 = row["price"].ToString();
                        strMemberTypeCut = row["cut"].ToString();
                        if (s1.Length == 0) {
                            return "";
                        }
                        string[] s = s1.Split(',');
                        for (int i = 0; i < s.Count(); i += 2) {
                            if (s[i] == project) {
                                return s[i + 1];
                            }
                        }
                        return "";
                    } catch (Exception) {
                        s1 = "";
                        return "";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Loads the commission fields from the project row; a non-numeric cut or bell value throws
        /// to the caller.
        /// </summary>
        private void getProjectCut(DataTable dt,string pro) {
            foreach (DataRow row in dt.Rows) {
                if (row["name"].ToString() == pro) {
                    strCutType = row["cuttype"].ToString();
                    fProjectCut = float.Parse(row["cut"].ToString());
                    fProjectCashCut = float.Parse(row["cashcut"].ToString());
                    fBell = float.Parse(row["bell"].ToString());
                    fCashBell = float.Parse(row["cashbell"].ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// Text listing the reductions applied; getPrice resets it, doTSD, doNMS and voucher use
        /// append, and doMCD overwrites it.
        /// </summary>
        string strSales = "";

        /// <summary>
        ///  获取项目金额，考虑折扣，钟数倍率
        /// </summary>
        private string getPrice(string pro) {
            string result = "0";
            strSales = "";
            // A member-type price for this project takes priority over the project's own price.
            string price = getProjectPrice(LoadConfig.LoadMemberType(mysql), strInfoType, pro);
            string opPrice = getOperatorPrice();
            string bellprice = "0";
            // 计算钟数倍数。
            float fClock = LoadConfig.getProjectClock(prodt, cbItem.Text);
            // A clock of "0" marks an untimed project and keeps the multiple at 1; otherwise e.g.
            // 1.5 entered over a standard 1 gives 1.5.
            if (tbClock.Text == "0") {
                fMultipleClock = 1;
            } else {
                fMultipleClock = Utility.DivFloatStr(tbClock.Text, fClock.ToString());
            }
            // Member-type price path: time-share and new-member rules apply, then the operator
            // surcharge and bell price are added and the sum is scaled by the multiple; the member
            // rate and RoundPrice are not used. E.g. 120 + 20 + 10 at 1.5 gives 225.
            if (price != "") {
                getProjectCut(prodt, pro);
                bellprice = getBellPrice(prodt);
                if (LoadConfig.GetConfigBool(mysql, "EnableTimeShareDiscount")) {
                    price = doTSD(cbItem.Text, strInfoType, price);
                }
                if (LoadConfig.GetConfigBool(mysql, "EnableNewMemberSales")) {
                    string strPrice = doNMS(price);
                    if (strPrice != price) {
                        price = strPrice;
                    }
                }
                float fprice = Utility.AddFloatStr(price, opPrice);
                price = fprice.ToString();
                float fbell = Utility.AddFloatStr(price, bellprice);
                price = fbell.ToString();
                float fresult = Utility.MulFloatStr(price, fMultipleClock.ToString());
                return fresult.ToString("0.##");
            }
            // Project price path: the cash price or list price, times the member rate percent when
            // the project's discount is "是", e.g. 200 at 80 gives 160.
            bool bdiscount = true;
            foreach (DataRow row in prodt.Rows) {
                if (row["name"].ToString() == pro) {
                    strCutType = row["cuttype"].ToString();
                    // The bell price applies only for "点钟", and an empty value counts as "0".
                    bellprice = cbBell.Text == "点钟" ? row["bellprice"].ToString() : "0";
                    bellprice = bellprice == "" ? "0" : bellprice;
                    fProjectCut = float.Parse(row["cut"].ToString());
                    fProjectCashCut = float.Parse(row["cashcut"].ToString());
                    fBell = float.Parse(row["bell"].ToString());
                    fCashBell = float.Parse(row["cashbell"].ToString());
                    if (bCash) {
                        result = getCashPrice(row);
                    } else {
                        result = row["price"].ToString();
                    }
                    bdiscount = row["discount"].ToString() != "是" ? false : true;
                    break;
                }
            }
            float fDiscount = 100;
            float dResult = float.Parse(result);
            if (bdiscount) {
                string discount = getRate();
                fDiscount = float.Parse(discount);
            }
            double price1 = dResult * (fDiscount / 100d);
            string s = price1.ToString("0.##");
            // Both the time-share and new-member results start from the undiscounted price and
            // replace the rate result when they change it, so the member rate is dropped when
            // either applies.
            if (LoadConfig.GetConfigBool(mysql, "EnableTimeShareDiscount")) {
                string strTSD = doTSD(cbItem.Text, strInfoType, result);
                if (strTSD!=result) {
                    s = strTSD;
                }
            }
            if (LoadConfig.GetConfigBool(mysql, "EnableNewMemberSales")) {
                string strSS = doNMS(result);
                if (strSS != result) {
                    float f = Utility.SubFloatStr(result, strSS);
                    strSales += "新客扣减" + f + "元,";
                    s = strSS;
                }
            }
            float fs = Utility.AddFloatStr(s, opPrice);
            s = fs.ToString();
            float fsb = Utility.AddFloatStr(s, bellprice);
            s = fsb.ToString();
            float fmulti = Utility.MulFloatStr(s, fMultipleClock.ToString());
            // RoundPrice "up", "down" or "round" (halves away from zero, 159.5 gives 160) rounds
            // to whole units; any other value keeps up to two decimals.
            if ("up" == LoadConfig.GetConfig(mysql, "RoundPrice")) {
                fmulti = (float)Math.Ceiling(fmulti);
            } else if ("down" == LoadConfig.GetConfig(mysql, "RoundPrice")) {
                fmulti = (float)Math.Floor(fmulti);
            } else if ("round" == LoadConfig.GetConfig(mysql, "RoundPrice")) {
                fmulti = (float)Math.Round(fmulti,0,MidpointRounding.AwayFromZero);
            }
            return fmulti.ToString("0.##");
        }

        /// <summary>
        /// The cashprice column is "default,type,price,type,price"; with Payment on, the entry
        /// matching the payment combo wins, e.g. "100,现金,95" with "现金" gives "95". Otherwise index
        /// 0 is used; errors give "0".
        /// </summary>
        private string getCashPrice(DataRow row) {
            try {
                string str = row["cashprice"].ToString();
                string s1 = str;
                string[] ary = s1.Split(',');
                if (LoadConfig.GetConfigBool(null, "Payment")) {
                    string strType = cbPayment.Text;
                    for (int i = 1; i < ary.Count(); i += 2) {
                        if (ary[i] == strType) {
                            return ary[i + 1];
                        }
                    }
                }
                return ary[0];
            } catch (Exception) {
                return "0";
            }
        }

        /// <summary>
        /// "排钟" adds nothing; the project's bellprice must parse as an integer, so a decimal or
        /// empty value gives "0".
        /// </summary>
        private string getBellPrice(DataTable dt) {
            if (cbBell.Text == "排钟") {
                return "0";
            }
            try {
                foreach (DataRow row in dt.Rows) {
                    if (row["name"].ToString() == cbItem.Text) {
                        return (int.Parse(row["bellprice"].ToString())).ToString();
                    }
                }
                return "0";
            } catch (Exception) {
                return "0";
            }
        }

        /// <summary>
        /// The operator's price column is "project,surcharge,…", where a surcharge may be
        /// "card;cash", e.g. "20;15" gives 20 by card and 15 in cash. A leading ';' is not split.
        /// </summary>
        private string getOperatorPrice() {
            if (cbItem.Text == "" || cbOperator.Text == "")
            {
                return "0";
            }
            string opPrice = "";
            try {
                foreach (DataRow row in dtOperator.Rows) {
                    if (row["name"].ToString() == cbOperator.Text) {
                        opPrice = row["price"].ToString();
                        break;
                    }
                }
                if (opPrice != "") {
                    string[] ary = opPrice.Split(',');
                    for (int i = 0; i < ary.Count(); i += 2) {
                        if (ary[i] == cbItem.Text) {
                            string strPrice = ary[i + 1];
                            int nSemi = strPrice.IndexOf(';');
                            if (nSemi > 0) {
                                if (bCash) {
                                    return strPrice.Substring(nSemi + 1);
                                }
                                return strPrice.Substring(0, nSemi);
                            } else {
                                return strPrice;
                            }
                        }
                    }
                }
                return "0";
            } catch (Exception) {
                return "0";
            }
        }

        /// <summary>
        /// Applies only while the member's join time plus NMSDays is still ahead and the type
        /// matches NMSMemberType or "所有会员类型". NMSSub is subtracted, then NMSDiscount is applied as
        /// a percent, e.g. 200 − 20 = 180, at 90 gives 162. A parse error returns the value as far
        /// as it got.
        /// </summary>
        private string doNMS(string strOriginal) {
            try {
                DateTime dt = DateTime.Parse(strInfoTime);
                string strRecord = LoadConfig.GetConfig(mysql, "NMSDays");
                if (dt.AddDays(int.Parse(strRecord))<DateTime.Now) {
                    return strOriginal;
                }
                string strType = LoadConfig.GetConfig(mysql, "NMSMemberType");
                if (strType != "所有会员类型" && strType != strInfoType) {
                    return strOriginal;
                }
                if (LoadConfig.GetConfigBool(mysql, "EnableNMSSub")) {
                    string strSub = LoadConfig.GetConfig(mysql, "NMSSub");
                    float f = Utility.SubFloatStr(strOriginal, strSub);
                    strOriginal = f.ToString();
                }
                if (LoadConfig.GetConfigBool(mysql, "EnableNMSDiscount")) {
                    string strDiscount = LoadConfig.GetConfig(mysql, "NMSDiscount");
                    strOriginal = (Utility.MulFloatStr(strOriginal, strDiscount) / 100.0f).ToString();
                }
            } catch (Exception) {
                ;
            }
            return strOriginal;
        }
        /// <summary>
        /// Returns the member type's rate percent; cash and unknown types give "100".
        /// </summary>
        private string getRate() {
            if (bCash) {
                return "100";
            }
            foreach (DataRow row in typedt.Rows) {
                if (strInfoType == row["name"].ToString()) {
                    return row["rate"].ToString();
                }
            }
            return "100";
        }

        /// <summary>
        /// Reprices and then resets the clock to the project's standard, which raises
        /// tbClock_TextChanged and prices again; an untimed project's clock becomes read-only. The
        /// referee fields show only when the project has a nonzero referee commission, and vouchers
        /// are reloaded for the new project.
        /// </summary>
        private void cbItem_SelectedIndexChanged(object sender, EventArgs e) {
            if (cbItem.Text == "") {
                return;
            }
            tbPrice.Text = getPrice(cbItem.Text).Replace(".00","");
            tbClock.Text = LoadConfig.getProjectClock(prodt, cbItem.Text).ToString();
            tbClock.ReadOnly = tbClock.Text == "0" ? true : false;
            // 处理项目推荐提成，是否需要选择推荐人。
            if (LoadConfig.GetConfigBool(mysql, "EnableOperatorProject")) {
                string rate = getProjectRefereeCut();
                cbRefereeOperator.Visible = rate != "0";
                laRefereeOperator.Visible = rate != "0";
            }
            if (LoadConfig.GetConfigBool(mysql, "EnableVoucher")) {
                PrepareVoucher(strInfoID);
            }
        }

        /// <summary>
        /// True when the name occurs at least once in the member rows from the given index onward.
        /// </summary>
        private bool CheckSameName(string name,int index) {
            int n = 0;
            for (int i = index; i < member.Rows.Count; i++) {
                DataRow row = member.Rows[i];
                if (row["name"].ToString() == name) {
                    n++;
                }
            }
            if (n >= 1) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The form previews keys, so these shortcuts work from any field: Esc cancels, Enter
        /// confirms, Ctrl+A or Ctrl+NumPad0 adds a line, Ctrl+B edits the comment, Ctrl+W binds an
        /// openid, F5 finds a member by scanned openid, and Ctrl+NumPad1–6 focus the entry fields.
        /// </summary>
        private void SwingCard_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                case Keys.Enter:
					btnOK_Click(null,null);
                    break;
                case Keys.A:
                    if (e.Control) {
                        btnAddRecord_Click(null, null);
                    }
                    break;
                case Keys.B:
                    if (e.Control) {
                        AddComment comment = new AddComment("");
                        if (comment.ShowDialog()==DialogResult.OK) {
                            strRecordComment = comment.getComment();
                        }
                    }
                    break;
                case Keys.W:
                    if (e.Control) {
                        if (strInfoID=="") {
                            Utility.ShowError("请先查找需要修改微信的会员。");
                            return;
                        }
                        // Rebinding a member who already has an openid needs an explicit Yes; No
                        // is the default button.
                        if (strInfoOpenID != "") {
                            if (MessageBox.Show("此会员已经绑定微信，是否重新绑定？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                                return;
                            }
                        }
                        BindWeixin b = new BindWeixin(mysql);
                        if (b.ShowDialog()==DialogResult.OK) {
                            strInfoOpenID = b.getOpenID();
                            string sql = "update member set openid = '" + EscapeSql(strInfoOpenID) + "' where memID = '" + EscapeSql(strInfoID) + "'";
                            int n = mysql.executeSQL(sql);
                            if (n == 0) {
                                Utility.ShowError("无法修改会员微信，请联系技术支持。");
                                return;
                            }
                            Form1.AddOpenID(strInfoOpenID, strInfoID, strInfoName, strInfoTel);
                        }
                    }
                    break;
                case Keys.F5:
                    if (bCash) {
                        break;
                    }
                    BindWeixin bind = new BindWeixin(mysql);
                    bind.SetTitle("请扫描二维码，获取微信号码");
                    if (bind.ShowDialog() == DialogResult.OK) {
                        string strID = bind.getOpenID();
                        // The password check is turned off before lookup. One match puts its memID
                        // in the keyword box, which runs the normal search; several fill the
                        // chooser from listTailNumber, and listPinyin is cleared so the chooser
                        // handler reads that list.
                        DataRow[] rows = member.Select("openid = '" + (strID ?? "").Replace("'", "''") + "'");
                        bCheckPD = false;
                        if (rows.Count()==1) {
                            DataRow row = rows[0];
                            tbKeyword.Text = row["memID"].ToString();
                        }
                        else if (rows.Count()>1) {
                            cbSelectMember.Visible = true;
                            listTailNumber.Clear();
                            listPinyin.Clear();
                            cbSelectMember.Items.Clear();
                            foreach (DataRow row in rows) {
                                listTailNumber.Add(row);
                                string str = row["tel"].ToString();

                                str = Utility.HideTel(str);
                                cbSelectMember.Items.Add(row["name"].ToString()+"," + row["type"]+"," + str);
                            }
                            // Selecting index 0 raises cbSelectMember_SelectedIndexChanged, which
                            // loads the first candidate.
                            cbSelectMember.SelectedIndex = 0;

                        }
                    }
                    break;
                case Keys.NumPad0:
                    if (e.Control) {
                        btnAddRecord_Click(null,null);
                    }
                    break;
                case Keys.NumPad1:
                    if (e.Control) {
                        cbItem.Focus();
                    }
                    break;
                case Keys.NumPad2:
                    if (e.Control) {
                        cbOperator.Focus();
                    }
                    break;
                case Keys.NumPad3:
                    if (e.Control) {
                        cbBell.Focus();
                    }
                    break;
                case Keys.NumPad4:
                    if (e.Control) {
                        tbPrice.Focus();
                    }
                    break;
                case Keys.NumPad5:
                    if (e.Control) {
                        tbClock.Focus();
                    }
                    break;
                case Keys.NumPad6:
                    if (e.Control) {
                        cbPayment.Focus();
                    }
                    break;
            }
        }

        /// <summary>
        /// In price-difference mode the tag is appended once, however many lines ask for it.
        /// </summary>
        public string getRecordComment() {
            if (bDifferential && !strRecordComment.EndsWith(":补差价消费")) {
                strRecordComment += ":补差价消费";
            }
            return strRecordComment;
        }

        bool bReady = true;

        /// <summary>
        /// A phone-like keyword searches tel, another number searches memID, and anything else, or
        /// an error, searches name.
        /// </summary>
        public static string GetColName(string str) {
            try {
                if (Utility.isTel(str)) {
                    return "tel";
                } else if (Utility.IsNumber(str)) {
                    return "memID";
                } else {
                    return "name";
                }
            } catch (Exception) {
                return "name";
            }
        }

        /// <summary>
        /// Loads a member chosen in the chooser: copies the row's fields, sets up score-card
        /// payment and times-card project, offers to abort an expired card, reprices, reloads
        /// vouchers and recalculates existing lines, then asks an early password when PrePassword
        /// is on.
        /// </summary>
        private void SetMemberInfo(DataRow row) {
            balance = row["balance"].ToString();
            try {
                float fBalance = float.Parse(balance);
                if (fBalance < 0) {
                    tbBalance.Text = "欠款" + (-fBalance) + "元";
                } else {
                    tbBalance.Text = fBalance + "元";
                }
            } catch (Exception) {
                tbBalance.Text = balance + "元";
            }
            score = row["score"].ToString();
            strInfoID = row["memID"].ToString();
            strInfoName = row["name"].ToString();
            strInfoNetRate = row["netrate"].ToString();
            strInfoOpenID = row["openid"].ToString();
            if (strInfoOpenID == "") {
                btnBind.Visible = true;
            } else {
                btnBind.Visible = false;
            }
            strInfoType = row["type"].ToString();
            strInfoTel = row["tel"].ToString();
            strInfoTime = row["time"].ToString();
            // Score cards pay by a chosen type, so the payment list is appended from PaymentType
            // and the dialog is requested at confirm time.
            if (isScoreCard()) {
                SetAskPaymentType(true);
			    string strType = LoadConfig.GetConfig(mysql, "PaymentType");
			    string[] sArray = strType.Split(',');
			    foreach (string s in sArray) {
				    cbPayment.Items.Add(s);
			    }
			    cbPayment.SelectedIndex=0;
            } else {
                laPayment.Visible = false;
                cbPayment.Visible = false;
            }
            string strProject = "";
            if (isTimesCard(out strProject)) {
                SelectProject(strProject);
                ConvertTimes(row["times"].ToString());
            }
            string strInfo = row["memID"].ToString() + "," + row["name"].ToString();
            string str = row["tel"].ToString();
            strInfo += "," + Utility.HideTel(str);
            strInfo += "," + row["type"].ToString();
            strPD = row["password"].ToString();
            tbInfo.Text = strInfo;

			strValidity = row["validity"].ToString();
			strValidityDays = row["validitydays"].ToString();
			// An expired card shows a prompt; Yes closes the form with Abort so the caller can go
			// to recharge, and No continues.
			if (CheckValidity().IndexOf("已经过期")>0 && DialogResult.Yes == MessageBox.Show("您的会员卡已经过期，无法完成本次消费。\n\n  点击【是】按钮,跳转到充值界面充值后继续消费；\n  点击【否】按钮,继续本次消费。", "", MessageBoxButtons.YesNo)) {
				DialogResult = DialogResult.Abort;
				Close();
				return;
			}
            Speaker.DingDong();
			string strClock = tbClock.Text;
			tbClock.Text = strClock;
			cbItem_SelectedIndexChanged(null, null);

            if (LoadConfig.GetConfigBool(mysql, "EnableVoucher")) {
                PrepareVoucher(strInfoID);
            }

            // Lines added before the member was chosen are repriced for this member.
            if (lbRecord.Items.Count > 0) {
                ReCalcRecord();
            }
            //  代理充值或者，component立即处理刷卡过程时，不需要密码验证。
            if (bCheckPD && strPD != "" && LoadConfig.GetConfigBool(mysql, "PrePassword")) {
                if (CheckPD()) {
                    strPD = "";
                } else {
                    tbKeyword.Text = "";
                }
            }
        }

        /// <summary>
        /// Selects the first project equal to the name; no match leaves the selection unchanged.
        /// </summary>
        private void SelectProject(string project) {
            int nIndex = 0;
            foreach (string s in cbItem.Items) {
                if (s == project) {
                    cbItem.SelectedIndex = nIndex;
                    break;
                }
                nIndex++;
            }
        }

        /// <summary>
        /// Candidate rows behind the chooser; its handler uses listPinyin when that is non-empty
        /// and listTailNumber otherwise, so item order must match list order.
        /// </summary>
        List<DataRow> listPinyin = new List<DataRow>();

        List<DataRow> listTailNumber = new List<DataRow>();

        /// <summary>
        /// Searches members as the keyword changes: letters match pinyin or initials, four digits
        /// match phone tails when TailNumber is on, and the column chosen by GetColName gets an
        /// exact match. One hit loads the member, several fill the chooser, none clears member
        /// state. Unchanged text returns early so reassigning the same text does not search again.
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e) {
            if (strLastKeyword == tbKeyword.Text) {
                return;
            }
            DataRow row = null;
            strLastKeyword = tbKeyword.Text;
            string str = Utility.ParseKeyword(tbKeyword.Text);
            // An empty parsed keyword clears the member fields and hides the comment and voucher
            // widgets.
            if (str == "") {
                tbBalance.Text = "";
                balance = "0";
                score = "0";
                strInfoID = "";
                tbInfo.Text = "";
                laComment.Visible = false;
                tbComment.Visible = false;
                laVoucher.Visible = false;
                cbVoucher.Visible = false;
                return;
            }
            cbSelectMember.Items.Clear();
            cbSelectMember.Visible = false;
            listTailNumber.Clear();
            listPinyin.Clear();
            // Matching is a case-insensitive prefix test against the full pinyin or the initials,
            // e.g. "zs" matches a name whose initials start with "ZS".
            if (Utility.IsEnCh(str)) {
                listPinyin.Clear();
                for (int i = 0; i < member.Rows.Count; i++) {
                    DataRow rowTemp = member.Rows[i];
                    string n = rowTemp["name"].ToString();
                    string s = Chinese2Spell.ConvertToPinyin(n);
                    string head = Chinese2Spell.getFirstChar(n);
                    if (s.ToUpper().IndexOf(str.ToUpper()) == 0||
                        head.IndexOf(str.ToUpper()) == 0) {
                        listPinyin.Add(rowTemp);
                    }
                }
                if (listPinyin.Count == 1) {
                    row = listPinyin[0];
                    cbSelectMember.Visible = false;
                } else if (listPinyin.Count == 0) {
                    cbSelectMember.Visible = false;
                    row = null;
                } else {
                    row = null;
                    cbSelectMember.Items.Clear();
                    cbSelectMember.Visible = true;
                    foreach (DataRow rowTemp in listPinyin) {
                        string ss = rowTemp["tel"].ToString();
                        ss = Utility.HideTel(ss);
                        cbSelectMember.Items.Add(rowTemp["name"].ToString() + "," + 
                            rowTemp["type"] + "," + ss);
                    }
                    cbSelectMember.SelectedIndex = 0;
                    return;
                }
            } else if(str.Length==4 && Utility.isInt(str) && LoadConfig.GetConfigBool(mysql, "TailNumber")) {
                listTailNumber.Clear();
                for (int i = 0; i < member.Rows.Count; i++) {
                    DataRow rowTemp = member.Rows[i];
                    string n = rowTemp["tel"].ToString();
                    if (n.Length==11 && n.LastIndexOf(str)==7) {
                        listTailNumber.Add(rowTemp);
                    }
                }
                if (listTailNumber.Count == 1) {
                    row = listTailNumber[0];
                    cbSelectMember.Visible = false;
                } else if (listTailNumber.Count == 0) {
                    cbSelectMember.Visible = false;
                    row = null;
                } else {
                    row = null;
                    cbSelectMember.Items.Clear();
                    cbSelectMember.Visible = true;
                    foreach (DataRow rowTemp in listTailNumber) {
                        string ss = rowTemp["tel"].ToString();
                        ss = Utility.HideTel(ss);
                        cbSelectMember.Items.Add(rowTemp["name"].ToString() + "," + 
                            rowTemp["type"] + "," + ss);
                    }
                    cbSelectMember.SelectedIndex = 0;
                }
            }
            string colName = GetColName(str);

            DataRow[] rows;
            rows = member.Select(colName + " = '" + str.Replace("'", "''") + "'");
            // An 11-digit keyword not found as a tel is retried as a memID.
            if (rows.Count()==0 && str.Length==11 && Utility.isInt(str)) {
                rows = member.Select("memID = '" + str.Replace("'", "''") + "'");
            }

            if (rows.Count() == 1) {
                row = rows[0];
                // With tail candidates already listed, a single exact match is appended to the
                // chooser instead of being loaded directly.
                if (listTailNumber.Count() > 0) {
                    listTailNumber.Add(row);
                    string ss = row["tel"].ToString();
                    ss = Utility.HideTel(ss);
                    cbSelectMember.Items.Add(row["name"].ToString() + "," +
                        row["type"] + "," + ss);
                    cbSelectMember.SelectedIndex = 0;
                    return;
                }
            } else if (rows.Count() > 1) {
                cbSelectMember.Visible = true;
                foreach (DataRow rowTemp in rows) {
                    listTailNumber.Add(rowTemp);
                    string ss = rowTemp["tel"].ToString();
                    ss = Utility.HideTel(ss);
                    cbSelectMember.Items.Add(rowTemp["name"].ToString() + "," + 
                        rowTemp["type"] + "," + ss);
                }
                cbSelectMember.SelectedIndex = 0;
                return;
            }
            if (row == null && cbSelectMember.Items.Count==0) {
                tbBalance.Text = "";
                balance = "0";
                score = "0";
                strInfoID = "";
                tbInfo.Text = "";
                laComment.Visible = false;
                tbComment.Visible = false;
                laVoucher.Visible = false;
                cbVoucher.Visible = false;
                return;
            }

            // When only tail candidates exist, the first is loaded now, matching the chooser's
            // index 0.
            if (row == null && listTailNumber.Count()>0) {
                row = listTailNumber[0];
            }

            Speaker.DingDong();

            strPD = row["password"].ToString();
            // With PrePassword on, a failed or cancelled password clears the keyword, which runs
            // the search again with empty text and clears the member.
            if (bCheckPD && strPD != "" && LoadConfig.GetConfigBool(mysql, "PrePassword")) {
                if (CheckPD()) {
                    strPD = "";
                } else {
                    tbKeyword.Text = "";
                    return;
                }
            }

            balance = row["balance"].ToString();

            laBalance.Text = "当前余额";
            tbBalance.AccessibleDescription = "当前余额";
            try {
                float fb = float.Parse(balance);
                if (fb < 0) {
                    tbBalance.Text = "欠款" + (-fb) + "元";
                } else {
                    tbBalance.Text = fb + "元";
                }
            } catch (Exception) {
                tbBalance.Text = balance + "元";
            }
            score = row["score"].ToString();
            strInfoID = row["memID"].ToString();
            strInfoName = row["name"].ToString();
            strInfoNetRate = row["netrate"].ToString();
            strInfoOpenID = row["openid"].ToString();
            if (strInfoOpenID == "") {
                btnBind.Visible = true;
            } else {
                btnBind.Visible = false;
            }
            strInfoTel = row["tel"].ToString();
            strInfoType = row["type"].ToString();
            strInfoLocation = row["location"].ToString();
            strInfoTime = row["time"].ToString();


            // Score cards show the score instead of the balance, and payment is chosen by type at
            // confirm time.
            if (isScoreCard()) {

                tbBalance.Text = row["score"].ToString();
                tbBalance.AccessibleDescription = "当前积分";
                laBalance.Text = "当前积分";
                laPayment.Visible = LoadConfig.GetConfigBool(mysql, "Payment");
                cbPayment.Visible = LoadConfig.GetConfigBool(mysql, "Payment");
                SetAskPaymentType(true);
                string strType = LoadConfig.GetConfig(mysql, "PaymentType");
                string[] sArray = strType.Split(',');
                foreach (string s in sArray) {
                    cbPayment.Items.Add(s);
                }
                cbPayment.SelectedIndex = 0;
            } else {
                laPayment.Visible = false;
                cbPayment.Visible = false;
            }

            string strProject = "";
            if (isTimesCard(out strProject)) {
                SelectProject(strProject);
            }
            // Appends the times count to the balance text only for times cards.
            ConvertTimes(row["times"].ToString());
            string strInfo = row["memID"].ToString() + "," + row["name"].ToString();
            string str1 = row["tel"].ToString();
            str1 = Utility.HideTel(str1);

            strInfo += "," + str1;
            strInfo += "," + row["type"].ToString();
            tbInfo.Text = strInfo;
            string strComment = row["comment"].ToString();
            if (strComment != "") {
                laComment.Visible = tbComment.Visible = true;
                tbComment.Text = strComment;
            } else {
                laComment.Visible = tbComment.Visible = false;
                tbComment.Text = "";
            }
            strValidity = row["validity"].ToString();
            strValidityDays = row["validitydays"].ToString();
            // The clock is saved, the project list filtered by member type and the project
            // repriced, which resets the clock; restoring it raises tbClock_TextChanged and prices
            // at the saved clock.
            string strClock = tbClock.Text;
            UpdateItemsByType(strInfoType);
            cbItem_SelectedIndexChanged(null, null);
            tbClock.Text = strClock;
            if (LoadConfig.GetConfigBool(mysql, "EnableVoucher")) {
                PrepareVoucher(strInfoID);
            }
            if (lbRecord.Items.Count > 0) {
                ReCalcRecord();
            }
            btnOK.Enabled = true;
            bReady = true;
        }

        DataRow preSetMember = null;
        /// <summary>
        /// Loads a preset member row handed in by setMember, following the same steps as a single
        /// search match: optional password, balance or score display, member fields, comment,
        /// project filtering, repricing, vouchers and line recalculation.
        /// </summary>
        private void PrepareMemberInfo(DataRow row) {
            Speaker.DingDong();
            strPD = row["password"].ToString();
            if (bCheckPD && strPD != "" && LoadConfig.GetConfigBool(mysql, "PrePassword")) {
                if (CheckPD()) {
                    strPD = "";
                } else {
                    tbKeyword.Text = "";
                    return;
                }
            }

            balance = row["balance"].ToString();

            laBalance.Text = "当前余额";
            tbBalance.AccessibleDescription = "当前余额";
            try {
                float fb = float.Parse(balance);
                if (fb < 0) {
                    tbBalance.Text = "欠款" + (-fb) + "元";
                } else {
                    tbBalance.Text = fb + "元";
                }
            } catch (Exception) {
                tbBalance.Text = balance + "元";
            }
            score = row["score"].ToString();
            strInfoID = row["memID"].ToString();
            strInfoName = row["name"].ToString();
            strInfoNetRate = row["netrate"].ToString();
            strInfoOpenID = row["openid"].ToString();
            if (strInfoOpenID == "") {
                btnBind.Visible = true;
            } else {
                btnBind.Visible = false;
            }
            strInfoTel = row["tel"].ToString();
            strInfoType = row["type"].ToString();
            strInfoLocation = row["location"].ToString();
            strInfoTime = row["time"].ToString();


            if (isScoreCard()) {

                tbBalance.Text = row["score"].ToString();
                tbBalance.AccessibleDescription = "当前积分";
                laBalance.Text = "当前积分";
                laPayment.Visible = LoadConfig.GetConfigBool(mysql, "Payment");
                cbPayment.Visible = LoadConfig.GetConfigBool(mysql, "Payment");
                SetAskPaymentType(true);
                string strType = LoadConfig.GetConfig(mysql, "PaymentType");
                string[] sArray = strType.Split(',');
                foreach (string s in sArray) {
                    cbPayment.Items.Add(s);
                }
                cbPayment.SelectedIndex = 0;
            } else {
                laPayment.Visible = false;
                cbPayment.Visible = false;
            }

            string strProject = "";
            if (isTimesCard(out strProject)) {
                SelectProject(strProject);
            }
            ConvertTimes(row["times"].ToString());
            string strInfo = row["memID"].ToString() + "," + row["name"].ToString();
            string str1 = row["tel"].ToString();
            str1 = Utility.HideTel(str1);

            strInfo += "," + str1;
            strInfo += "," + row["type"].ToString();
            tbInfo.Text = strInfo;
            string strComment = row["comment"].ToString();
            if (strComment != "") {
                laComment.Visible = tbComment.Visible = true;
                tbComment.Text = strComment;
            } else {
                laComment.Visible = tbComment.Visible = false;
                tbComment.Text = "";
            }
            strValidity = row["validity"].ToString();
            strValidityDays = row["validitydays"].ToString();
            string strClock = tbClock.Text;
            UpdateItemsByType(strInfoType);
            cbItem_SelectedIndexChanged(null, null);
            tbClock.Text = strClock;
            if (LoadConfig.GetConfigBool(mysql, "EnableVoucher")) {
                PrepareVoucher(strInfoID);
            }
            if (lbRecord.Items.Count > 0) {
                ReCalcRecord();
            }
            btnOK.Enabled = true;
            bReady = true;
        }

        private void UpdateItemsByMemberType() {
            ;
        }

        /// <summary>
        /// With a Location setting, the project list is replaced by that location's comma-separated
        /// projects, skipping empty names; a missing location, empty list or load error leaves the
        /// list unchanged.
        /// </summary>
        private void UpdateItemsByLocation() {
            string strLocation = Settings.getSettingString("Location");
            if (strLocation == "") {
                return;
            }
            string strProject = "";
            try {
                DataTable dt = LoadConfig.LoadLocation(mysql);
                foreach (DataRow row in dt.Rows) {
                    if (row["name"].ToString() == strLocation) {
                        strProject = row["project"].ToString();
                        break;
                    }
                }
            } catch (Exception) {
                strProject = "";
                return;
            }
            if (strProject == "") {
                return;
            }
            string[] strArray = strProject.Split(',');
            cbItem.Items.Clear();
            foreach (string s in strArray) {
                if (s != "") {
                    cbItem.Items.Add(s);
                }
            }
            return;
        }

        /// <summary>
        /// Removes projects whose member-type price parses as a negative integer; the loop runs
        /// backwards so removals do not shift indexes still to be visited, and non-integer or empty
        /// prices keep the project.
        /// </summary>
        private void UpdateItemsByType(string strInfoType) {
            DataTable dt = LoadConfig.LoadMemberType(mysql);
            for (int index = cbItem.Items.Count - 1; index >= 0; index--) {
                string s = getProjectPrice(dt, strInfoType, cbItem.Items[index].ToString());
                try {
                    int p = int.Parse(s);
                    if (p < 0) {
                        cbItem.Items.RemoveAt(index);
                    }
                } catch (Exception) {
                    ;
                }
            }
        }

        public string getMemberComment() {
            return tbComment.Text;
        }

        /// <summary>
        /// Returns "" when the Validity config is off, otherwise Form1's expiry text for the stored
        /// validity.
        /// </summary>
        public string CheckValidity() {
            if (!LoadConfig.GetConfigBool(mysql, "Validity")) {
                return "";
            }
            return Form1.CheckValidity(strValidity);
        }

        /// <summary>
        /// Each saved line is replayed through the project, operator, bell and clock fields, and
        /// AddRecordIntoListBox adds it silently, so price, commission, payment and balance are
        /// recomputed for the current member.
        /// </summary>
        private void ReCalcRecord() {
            lbRecord.BeginUpdate();
            lbRecord.Items.Clear();
            List<List<string>> ls = new List<List<string>>(lsRecord); 
            lsRecord.Clear();
            foreach (List<string> row in ls) {
                SetComboBox(cbItem, row[0]);
                SetComboBox(cbOperator, row[4]);
                SetComboBox(cbBell, row[5]);
                tbClock.Text = row[1];
                AddRecordIntoListBox(true);
            }
            lbRecord.EndUpdate();
        }

        private void SetComboBox(ComboBox combobox,string value) {
            int n = 0;
            foreach (string s in combobox.Items) {
                if (s == value) {
                    combobox.SelectedIndex = n;
                    break;
                }
                n++;
            }
        }

        /// <summary>
        /// Loads the member's vouchers for the current project or for any project (empty project)
        /// and keeps those whose validity is later than now. dtVoucher is replaced by the filtered
        /// rows so their indexes match the combo items; with none, the voucher widgets are hidden.
        /// </summary>
        private void PrepareVoucher(string strInfoID) {
            if (strInfoID == "") {
                return;
            }
            string sql = "select * from voucher where (memID = '" + EscapeSql(strInfoID) + "') and (project = '"+EscapeSql(cbItem.Text) +"' or project = '')";
            dtVoucher = mysql.getData(sql);
            DataRow[] rows = dtVoucher.Select("validity > '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (rows.Count() > 0) {
                dtVoucher = rows.CopyToDataTable();
                laVoucher.Visible = true;
                cbVoucher.Visible = true;
                Speaker.DingDong();
                Speaker.Speak("您有代金券可以使用。");
                cbVoucher.Items.Clear();
                foreach (DataRow row in rows) {
                    cbVoucher.Items.Add(row["name"].ToString());
                }
            } else {
                laVoucher.Visible = false;
                cbVoucher.Visible = false;
            }
        }

        /// <summary>
        /// Adds ",折N次" to the balance text for times cards only.
        /// </summary>
        public void ConvertTimes(string strTimes) {
            if (!isTimesCard()) {
                return;
            }
            tbBalance.Text = tbBalance.Text + ",折" + strTimes + "次";
        }


        /// <summary>
        /// The password field mutes speech while focused and raises the volume again when left.
        /// </summary>
        private void tbPD_Leave(object sender, EventArgs e) {
            Speaker.VolUp(this.Handle);
        }

        private void tbPD_Enter(object sender, EventArgs e) {
            Speaker.Mute(this.Handle);
        }

        /// <summary>
        /// A line needs a project, numeric price, operator and numeric clock, and a payment type
        /// when the payment combo is visible.
        /// </summary>
        private bool CheckRecordInfo() {
            if (cbItem.Text == "") {
                Speaker.Speak("请选择项目");
                return false;
            }
            if (!Utility.isFloat(tbPrice.Text)) {
                Speaker.Speak("请输入价格");
                return false;
            }
            if (cbOperator.Text == "") {
                Speaker.Speak("请选择技师");
                return false;
            }
            if (!Utility.isFloat(tbClock.Text)) {
                Speaker.Speak("请输入钟数");
                return false;
            }
            if (cbPayment.Visible && cbPayment.Text == "") {
                Utility.ShowError("请选择正确的支付方式。");
                return false;
            }
            return true;
        }


        /// <summary>
        /// OperatorProject config is "project,cut,project,cut"; a project not listed gives "0".
        /// </summary>
        string getProjectRefereeCut() {
            string cutData=LoadConfig.GetConfig(mysql, "OperatorProject");
            string[] cutArray = cutData.Split(',');
            for (int i = 0; i < cutArray.Count(); i += 2) {
                if (cbItem.Text == cutArray[i]) {
                    return cutArray[i+1];
                }
            }
            return "0";
        }

        /// <summary>
        /// Adds the current fields as a silent line only when MultiProject is on by GetConfigBool.
        /// </summary>
        public void AddRecord() {
            if (LoadConfig.GetConfigBool(mysql, "MultiProject")) {
                AddRecordIntoListBox(true);
            }
        }

        /// <summary>
        /// Validates the fields, applies a pending voucher, then adds one line plus a referee line
        /// when a referee is chosen, and shows the new total on the confirm button. Column 7 is the
        /// balance minus the previous total and this price, e.g. 500 − (200 + 150) = 150.
        /// </summary>
        void AddRecordIntoListBox(bool bMute = false) {
            if (!CheckRecordInfo()) {
                return;
            }
            List<string> tempRow = new List<string>();
            // The price is taken before the voucher branch restores the box to the pre-voucher
            // price, so this line keeps the reduced price and the next one starts from full.
            string strPrice = tbPrice.Text;
            if (nUsedVoucherIindex >= 0) {
                lsUsedVoucher.Add(strUsedVoucherId);
                strUsedVoucher = Utility.AddIntStr(strUsedVoucher,strVoucher).ToString();
                // Both removals use the same index so the combo and dtVoucher stay aligned. The
                // row goes first: removing the selected item may raise SelectedIndexChanged, which
                // resets the index.
                dtVoucher.Rows.RemoveAt(nUsedVoucherIindex);
                cbVoucher.Items.RemoveAt(nUsedVoucherIindex);
                nUsedVoucherIindex = -1;
                tbPrice.Text = strLastPrice;
            }
            string strBal = balance;
            float dTotalPrice = getTotalPrice();
            float dPrice = Utility.AddFloatStr(dTotalPrice.ToString(), strPrice);
            float dBalance = Utility.SubFloatStr(strBal, dPrice.ToString());
            string balanceResult = dBalance.ToString();
            tempRow.Add(cbItem.Text);
            tempRow.Add(tbClock.Text);
            tempRow.Add(strPrice);
            tempRow.Add(getCut());
            tempRow.Add(cbOperator.Text);
            tempRow.Add(cbBell.Text);
            if (cbPayment.Visible) {
                tempRow.Add(cbPayment.Text);
            } else if (bCash) {
                tempRow.Add("现金");
            } else { 
                tempRow.Add("刷卡");
            }
            tempRow.Add(balanceResult);
            tempRow.Add(getMulti());
            lsRecord.Add(tempRow);
            string strDisp = cbItem.Text + ",钟数：" + tbClock.Text + ",价格：" + strPrice + ",提成：" + getCut() + "," + cbOperator.Text + "," + cbBell.Text;
            if (cbPayment.Visible) {
                strDisp += "," + cbPayment.Text;
            } 
            lbRecord.Items.Add(strDisp);
            if (cbRefereeOperator.Text != "") {
                strDisp = "推荐项目提成,0,0," + getProjectRefereeCut() + "," + cbRefereeOperator.Text + "," + cbBell.Text+",";
                tempRow = new List<string>();
                tempRow.Add("推荐项目提成");
                tempRow.Add("0");
                tempRow.Add("0");
                tempRow.Add(getProjectRefereeCut());
                tempRow.Add(cbRefereeOperator.Text);
                tempRow.Add(cbBell.Text);
                tempRow.Add("");
                tempRow.Add("0");
                tempRow.Add("1");
                lsRecord.Add(tempRow);

                strDisp = "推荐项目提成,钟数：0,价格：0,提成：" + getProjectRefereeCut() + "," + cbRefereeOperator.Text + "," + cbBell.Text;
                lbRecord.Items.Add(strDisp);
                // The referee is cleared so the next line does not repeat the commission.
                cbRefereeOperator.SelectedIndex = -1;
            } 
            if (!bMute) {
                Speaker.PlayAction();
            }
            btnOK.Text = "确认消费" + getTotalPrice().ToString("0.##") + "元";
        }
        /// <summary>
        /// Entered clocks over the project's clocks formatted "#.#", e.g. 1.5 gives "1.5" and 2
        /// gives "2"; an unknown project gives "1".
        /// </summary>
        private string getMulti() {
            foreach(DataRow row in prodt.Rows) {
                if(cbItem.Text== row["name"].ToString()) {
                    string strClock = row["clock"].ToString();
                    float f = Utility.DivFloatStr(tbClock.Text, strClock);
                    return f.ToString("#.#");
                }
            }
            return "1";
        }

        private void btnAddRecord_Click(object sender, EventArgs e) {
            AddRecordIntoListBox();
        }

        /// <summary>
        /// Reads amount and Id from dtVoucher at the combo's selected index; no selection gives "0"
        /// with an empty id.
        /// </summary>
        private string getVoucher(out string id,out int index) {
            index = cbVoucher.SelectedIndex;
            id = "";
            if (index<0) {
                return "0";
            }

            string s = dtVoucher.Rows[index]["amount"].ToString();
            id = dtVoucher.Rows[index]["Id"].ToString();
            return s;
        }

        /// <summary>
        /// Removes the same index from the list box and lsRecord, which stay parallel, then
        /// recomputes every column-7 balance cumulatively, e.g. balance 500 with prices 100 and 50
        /// gives 400 and 350.
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e) {
            int n = lbRecord.SelectedIndex;
            if (n >= 0) {
                lbRecord.Items.RemoveAt(n);
                lsRecord.RemoveAt(n);
            }
            string str = balance;
            foreach (List<string> row in lsRecord) {
                str = Utility.SubFloatStr(str, row[2]).ToString();
                row[7] = str;
            }
            string strPrice = getTotalPriceString();
            btnOK.Text = "确认消费" + strPrice + "元";
        }

        /// <summary>
        /// Marks the clock custom when it differs from the project standard. A negative clock sets
        /// the price to "0", non-numeric text clears it, and otherwise the project is repriced at
        /// the new clock.
        /// </summary>
        private void tbClock_TextChanged(object sender, EventArgs e) {
            float fClock = LoadConfig.getProjectClock(prodt, cbItem.Text);
            string strProjectClock = fClock.ToString();
            if (strProjectClock == tbClock.Text) {
                bCustomClock = false;
            } else {
                bCustomClock = true;
            }
            try {
				// 保证必须是有效的数字。
				float f;
				try {
                    f = float.Parse(tbClock.Text);
                    if (f<0) {
                        Speaker.SpeakError("钟数不能小于零");
                        tbPrice.Text = "0";
                        return;
                    }
                } catch (Exception) {
                    Speaker.SpeakError("请输入一个数字作为钟数");
                    tbPrice.Text = "";
                    return;
                }
                tbPrice.Text = getPrice(cbItem.Text);
            } catch (Exception) {
				Speaker.PlayFailed();
                Speaker.Speak("价格计算错误，请手动输入");
            }
        }

		/// <summary>
		/// Among rows for this project whose member type matches or is blank and whose multiclock
		/// threshold is reached, the largest discount amount is subtracted, e.g. thresholds 2→10
		/// and 3→25 with 3 clocks take 25 off.
		/// </summary>
		private string doMCD(string strClock,string strPrice, string strProject,string strType) {
		    DataTable dt = LoadConfig.LoadMultiClockDiscount(mysql);
			string dDiscount = "0";
			foreach (DataRow row in dt.Rows)  {
				string strRowType = row["membertype"].ToString();
				if (strProject == row["project"].ToString()) {
					if (strType == strRowType || strRowType=="") {
						if (Utility.GreaterEqual(strClock,row["multiclock"].ToString())) {
							string strRowDiscount = row["discount"].ToString();
							dDiscount = Utility.GreaterEqual(strRowDiscount,dDiscount) ? strRowDiscount : dDiscount;
							strSales = "多钟打折扣减" + dDiscount + "元,";
						}
					}
				}
			}
			return Utility.SubFloatStr(strPrice, dDiscount).ToString("0.##");
		}
        // "分时段优惠"
        private string doTSD(string strProject,string strMemberType,string strPrice) {
            DataTable dt = LoadConfig.LoadTSD(mysql);
            if (dt == null) {
                return strPrice;
            }
            foreach (DataRow row in dt.Rows) {
                if (row["project"].ToString() == strProject || row["project"].ToString()=="所有项目") {
                    if (row["membertype"].ToString() == strMemberType || row["membertype"].ToString() == "所有会员类型") {
                        string week = row["week"].ToString();
                        string month = row["month"].ToString();
                        if (week == "" || week.IndexOf(Utility.getDayOfWeek()+"")>=0) {
                            if (month != "") {
                                if (month.IndexOf(DateTime.Now.Day+"")<0) {
                                    continue;
                                }
                            }
                            DateTime dtStart = DateTime.Parse(row["start"].ToString());
                            DateTime dtEnd = DateTime.Parse(row["end"].ToString());
                            if (DateTime.Now > dtStart && DateTime.Now < dtEnd) {
                                try {
                                    int n = int.Parse(row["discount"].ToString());
                                    if (n <= 0) {
                                        strSales += "优惠时段扣减" + (-n) + "元,";
                                        string s= Utility.AddFloatStr(strPrice, n.ToString()).ToString();
                                        return s;
                                    } 
                                    float fs = Utility.MulFloatStr(strPrice, n.ToString() )/100.0f;
                                    string s2 = fs.ToString();
                                    float fr = Utility.SubFloatStr(strPrice, s2);
                                    string s3=fr.ToString();
                                    strSales += "优惠时段扣减"+s3+"元,";
                                    return s2;
                                } catch (Exception) {
                                    MessageBox.Show("处理分时段优惠时出现错误，请检查分时段优惠设置。");
                                    return strPrice;
                                }
                            }
                        }
                    }
                }
            }
            return strPrice;
        }

        /// <summary>
        /// Up adds half a clock; Down subtracts half only when the result stays above zero. Both
        /// mark the key handled and the text change reprices.
        /// </summary>
        private void tbClock_KeyDown(object sender, KeyEventArgs e) {
            if (tbClock.ReadOnly) {
                return;
            }
            if (e.KeyCode == Keys.Up) {
                tbClock.Text = Utility.AddFloatStr(tbClock.Text, "0.5").ToString();
                Speaker.Speak("增加半个钟");
                e.Handled = true;
            } else if(e.KeyCode == Keys.Down) {
                float cl = Utility.SubFloatStr(tbClock.Text,"0.5");
                if (cl > 0) {
                    tbClock.Text = cl.ToString();
                    Speaker.Speak("减少半个钟");
                } else {
                    Speaker.SpeakError("钟数不能是小于零");
                }
                e.Handled = true;
            }
        }

        private void tbKeyword_KeyPress(object sender, KeyPressEventArgs e) {
        }

        /// <summary>
        /// Prompts for a card when the keyword box is entered, using a recorded voice when
        /// TrueVoice is on.
        /// </summary>
        private void tbKeyword_Enter(object sender, EventArgs e) {
            if (Settings.getSettingBool("TrueVoice")) {
                Speaker.PlayVoice("请刷卡或输入卡号", true);
            } else {
                Speaker.Speak("请刷卡或输入卡号");
            }
        }

        /// <summary>
        /// The pre-voucher price is captured on the first voucher change, then the chosen amount is
        /// subtracted with a floor of zero, e.g. 120 − 50 gives 70 and 30 − 50 gives 0.
        /// </summary>
        private void cbVoucher_SelectedIndexChanged(object sender, EventArgs e) {
            if (strLastPrice == "") {
                strLastPrice = tbPrice.Text;
            }
            if (cbVoucher.Visible) {
                strUsedVoucherId = "";
                strVoucher = getVoucher(out strUsedVoucherId, out nUsedVoucherIindex);
                if (strVoucher != "" && strVoucher != "0") {
                    float f = Utility.SubFloatStr(strLastPrice, strVoucher);
                    tbPrice.Text = f>0 ? f.ToString():"0";
                }
            }
        }

        internal bool isScoreCard() {
            return Utility.isScoreCard(strInfoType, typedt);
        }

        private void tbKeyword_KeyDown(object sender, KeyEventArgs e) {
		}

        private void SwingCard_Load(object sender, EventArgs e) {

        }

		/// <summary>
		/// Loads the candidate at the chooser's index from listPinyin, or from listTailNumber when
		/// listPinyin is empty.
		/// </summary>
		private void cbSelectMember_SelectedIndexChanged(object sender, EventArgs e) {
            List<DataRow> l = (listPinyin.Count()==0)? listTailNumber : listPinyin;
            SetMemberInfo(l[cbSelectMember.SelectedIndex]);
        }

        /// <summary>
        /// Reprices for the operator's surcharge unless the price or clock was edited by hand.
        /// </summary>
        private void cbOperator_SelectedIndexChanged(object sender, EventArgs e) {
            if (!bCustomPrice && !bCustomClock) {
                tbPrice.Text = getPrice(cbItem.Text);
            }
        }

        private void cbBell_SelectedIndexChanged(object sender, EventArgs e) {
            if (!bCustomPrice && !bCustomClock) {
                tbPrice.Text = getPrice(cbItem.Text);
            }
        }

		/// <summary>
		/// Any difference from the computed price marks the price custom; the flag is only set
		/// here, never cleared.
		/// </summary>
		private void tbPrice_TextChanged(object sender, EventArgs e) {
            string strTemp = getPrice(cbItem.Text);
            if (strTemp != tbPrice.Text) {
                bCustomPrice = true;
            }
        }

		/// <summary>
		/// Reprices for the payment type's cash price; a non-empty previous price that differs from
		/// the new one marks the price custom.
		/// </summary>
		private void cbPayment_SelectedIndexChanged(object sender, EventArgs e) {
            if (!bCustomPrice && !bCustomClock) {
                string s = tbPrice.Text;
                tbPrice.Text = getPrice(cbItem.Text);
                if (s != "") {
                    bCustomPrice = s != tbPrice.Text;
                }
            }
        }

        /// <summary>
        /// For a found member with an expired card, Yes closes with Abort and leaves bValidityCheck
        /// false; No sets it true and continues. It also warns when the member's location is set,
        /// not "未设置", and differs from this station's Location setting.
        /// </summary>
        public void tbKeyword_Leave(object sender, EventArgs e) {
            if (strInfoID != "" && CheckValidity().IndexOf("已经过期") > 0) {
				string s = "您的会员卡已经过期，无法完成本次消费。\n\n  点击【是】按钮,跳转到充值界面，充值延期后继续消费；\n  ";
				bReady = false;
				if (tbKeyword.Enabled) {
					s += "点击【否】按钮,继续本次消费。";
				} else {
					s += "点击【否】按钮,继续本次消费。";
				}
				if(DialogResult.Yes == MessageBox.Show(s, "会员卡过期提示", MessageBoxButtons.YesNo)) {
					DialogResult = DialogResult.Abort;
					Close();
					bValidityCheck = false;
					return;
				} else {
                    bValidityCheck = true;
                }
            }
            bValidityCheck = true;
            string strLocation = Settings.getSettingString("Location");
            if (strInfoLocation !="" && strInfoLocation!="未设置" 
                && strLocation!="" && strInfoLocation!=strLocation) {
                MessageBox.Show("此会员非本分店会员.\n\n所属分店:"+strInfoLocation, "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Page Down and Page Up move the project selection by five, clamped to the first and last
        /// items.
        /// </summary>
        private void cbItem_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode== Keys.Next) {
                int index = cbItem.SelectedIndex;
                try {
                    index += 5;
                    if (index >= cbItem.Items.Count) {
                        cbItem.SelectedIndex = cbItem.Items.Count - 1;
                    } else {
                        cbItem.SelectedIndex = index;
                    }
                } catch(Exception) {
                    ;
                }
            }
            if (e.KeyCode == Keys.Prior) {
                int index = cbItem.SelectedIndex;
                try {
                    index -= 5;
                    if (index < 0) {
                        cbItem.SelectedIndex = 0;
                    } else {
                        cbItem.SelectedIndex = index;
                    }
                } catch(Exception) {
                    ;
                }
            }

        }

        private void tbInfo_TextChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Binds an openid to the current member; only after the update changes a row are the local
        /// value and Form1's record updated and hasUpdateWeixin set.
        /// </summary>
        private void btnBind_Click(object sender, EventArgs e) {
            BindWeixin b = new BindWeixin(mysql);
            if (b.ShowDialog() == DialogResult.OK) {
                strInfoOpenID = b.getOpenID();
                string sql = "update member set openid = '" + EscapeSql(strInfoOpenID) + "' where memID = '" + EscapeSql(strInfoID) + "'";
                int n = mysql.executeSQL(sql);
                if (n == 0) {
                    Utility.ShowError("无法修改会员微信，请联系技术支持。");
                    return;
                }
                bHasUpdateWeixin = true;
                Form1.AddOpenID(strInfoOpenID, strInfoID, strInfoName, strInfoTel);
            }
        }

        internal bool hasUpdateWeixin() {
            return bHasUpdateWeixin;
        }

        /// <summary>
        /// Loads a row supplied by the caller and disables the keyword box so the member cannot be
        /// changed.
        /// </summary>
        internal void setMember(DataRow dataRow) {
            preSetMember = dataRow;
            tbKeyword.Enabled = false;
            PrepareMemberInfo(preSetMember);
        }
    }
}
