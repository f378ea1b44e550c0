/*
 * Windows Forms dialog that collects a new member's card details, or a migrated member's when the
 * constructor gets import set to true. The constructor loads the member and member-type tables
 * once; Init then shows or hides fields according to configuration flags. While the user types,
 * text-change handlers check the cached members for duplicate card numbers, names and phones and
 * look up a referee. Picking a member type fills the balance, validity, largess and times fields
 * through getMinRecharge, and each balance change recomputes largess from the rule table through
 * getLargess. The OK button runs CheckInput, then the optional confirmation, and closes with
 * DialogResult.OK; the caller then reads the values through the public getters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class AddMember : Form
    {
        // Cache These Data
        DataTable memdt;
        /// <summary>
        /// Member types, loaded once in the constructor; they fill cbType and serve getMinRecharge
        /// and hasValidity.
        /// </summary>
        DataTable typedt;
        /// <summary>
        /// Project table, loaded on first need by getMinRecharge when a times card's standard
        /// project has no price of its own.
        /// </summary>
        DataTable dtProject;
        MySqlHelper mysql;
        /// <summary>
        /// Largess rules for the current member type, reloaded by CalcLargress on every
        /// recalculation.
        /// </summary>
        DataTable dtRules;
        /// <summary>
        /// True for member migration: referee, payment and largess inputs are hidden and largess is
        /// forced to "0".
        /// </summary>
        private bool bImport;
        /// <summary>
        /// Set only when the password dialog returns OK; stays empty if the user never sets a
        /// password.
        /// </summary>
        private string strUserPassword = "";
        /// <summary>
        /// These five referee fields are filled by tbReferee_TextChanged from the first cached
        /// member matching the referee text.
        /// </summary>
        private string strRefereeID = "";
        private string strRefereeOpenID = "";
        private string strRefereeTel = "";
        private string strRefereeName = "";
        private string strRefereeBalance = "";
        private bool bReceiveNews = false;
        /// <summary>
        /// WeChat open ID from btnBindWeixin_Click, either reused from a member with the same phone
        /// or returned by the bind dialog.
        /// </summary>
        private string strOpenID = "";
        /// <summary>
        /// Per-visit price of a times card's standard project; tbTimes_TextChanged multiplies it by
        /// the visit count to get the balance.
        /// </summary>
        string strStandardPrice = "";

        /// <summary>
        /// InitializeComponent must run first because Init fills and toggles its controls, and both
        /// tables must be loaded before Init because AutoMemID and the type list read them.
        /// </summary>
        public AddMember( MySqlHelper sql,bool import = false)
        {
            InitializeComponent();
            mysql = sql;

            memdt = LoadConfig.LoadMember(mysql);
            typedt = LoadConfig.LoadMemberType(mysql);

            bImport = import;

            InitForm();

            Init();
        }


        private void InitForm()
        {
            Utility.SetFormLowSight(this, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Visibility decided here is later used as a switch: CheckInput validates payment, largess
        /// and validity only while their controls are visible.
        /// </summary>
        private void Init()
        {
            // Cache Member Type
            foreach (DataRow row in typedt.Rows)
            {
                cbType.Items.Add(row["name"]);
            }

            // Init Largess
            tbLargess.Enabled = tbLargess.Visible = LoadConfig.GetConfigBool(mysql, "Largess", false);
            // Enabled mirrors the Largess flag and is never changed again, while
            // cbType_SelectedIndexChanged later changes only Visible; getNetRate, ConfireInfo and
            // CalcLargress test Enabled.
            tbLargess.Text = "0";
            laLargess.Visible = LoadConfig.GetConfigBool(mysql, "Largess", false);

            // Init Validity
            laValidity.Visible = tbValidity.Visible = LoadConfig.GetConfigBool(mysql, "Validity", false);
            tbValidity.Text = "";

            // Init Score
            tbScore.Text = "0";


            // Times inputs stay hidden until a member type flagged as a times card is chosen.
            tbTimes.Visible = laTimes.Visible = false;
            tbTimes.Text = "0";

            // Init Import
            if (bImport)
            {
                // Import mode skips auto-numbering, payment, referee and medical fields, so those
                // keep their designer defaults.
                this.Text = "用户迁移";
                tbLargess.Visible = false;
                laReferee.Visible = tbReferee.Visible = false;
                laRefereeFriend.Visible = tbRefereeFriend.Visible = false;
                cbOperatorReferee.Visible = false;
                cbPayment.Visible = laPayment.Visible = false;
            }
            else
            {
                // Init Auto MemID
                if (LoadConfig.GetConfigBool(mysql, "AutoMemID", false))
                {
                    // Setting the text raises tbID_TextChanged; the generated number is one above
                    // the largest existing ID.
                    tbID.Text = AutoMemID();
                }

                // Init Payment
                laPayment.Visible = cbPayment.Visible = LoadConfig.GetConfigBool(mysql, "Payment", false);

                if (LoadConfig.GetConfigBool(mysql, "Payment", false))
                {
                    // PaymentType is a comma-separated list; each entry becomes one choice and the
                    // first is preselected.
                    string strTypes = LoadConfig.GetConfig(mysql, "PaymentType", false);
                    string[] strValues = strTypes.Split(',');
                    foreach (string strValue in strValues)
                    {
                        cbPayment.Items.Add(strValue);
                    }

                    cbPayment.SelectedIndex = 0;
                }

                // Init Referee
                laReferee.Visible = tbReferee.Visible = (LoadConfig.GetConfigBool(mysql, "EnableRefereeBalance", false) || LoadConfig.GetConfigBool(mysql, "EnableRefereeScore", false));

                // Init Referee Friend
                laRefereeFriend.Visible = tbRefereeFriend.Visible = LoadConfig.GetConfigBool(mysql, "EnableRefereeFriend", false);

                // Init Operator
                bool bEnableOperatorReferee = LoadConfig.GetConfigBool(mysql, "EnableOperatorNewMember", false);
                cbOperatorReferee.Visible = bEnableOperatorReferee;
                if (bEnableOperatorReferee)
                {
                    LoadOperator();
                }

                // Init Medical Record
                bool bMedicalRecord = LoadConfig.GetConfigBool(mysql, "EnableMedicalRecord", false);
                // Medical records turn on sex, birthday and comment together; BirthdayNotice alone
                // can still show the birthday field.
                laSex.Visible = cbSex.Visible = laBirthday.Visible = tbBirthday.Visible = bMedicalRecord;

                if (LoadConfig.GetConfigBool(mysql, "BirthdayNotice", false))
                {
                    laBirthday.Visible = tbBirthday.Visible = true;
                }

                laComment.Visible = tbComment.Visible = bMedicalRecord;

                // Selects the first entry of the designer's sex list, so getSex never returns
                // empty in this mode.
                cbSex.SelectedIndex = 0;

                btnBindWeixin.Visible = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            }

            // Score can be entered only when importing; otherwise it keeps "0".
            lbScore.Visible = tbScore.Visible = bImport;
        }

        /// <summary>
        /// Finds the largest numeric card ID and the longest ID length, then zero-pads ID+1 to that
        /// length. Example: IDs "0007" and "12" give max 12 and length 4, format "{0:D4}", result
        /// "0013". Padding never truncates, so 9999 gives "10000". An empty table yields "".
        /// </summary>
        string AutoMemID()
        {
            long memid = 0;
            int maxlength = 0;
            foreach (DataRow row in memdt.Rows)
            {
                string id = row["memID"].ToString();
                try
                {
                    long thisid = long.Parse(id);

                    memid = memid > thisid ? memid : thisid;

                    int length = id.Length;

                    maxlength = maxlength > length ? maxlength : length;

                }
                catch (Exception)
                {
                    // A single non-numeric or overflowing ID stops auto-numbering for the whole
                    // form; the empty result leaves the card number for manual input.
                    MessageBox.Show("自动产生卡号的过程中出现错误，请手动创建卡号。");
                    return "";                
                }

            }

            if (maxlength != 0)
            {
                string rule = "{0:D" + maxlength.ToString() + "}";

                return string.Format(rule, (memid + 1));
            }

            return "";
        }

        public List<string> getRefereeFriend()
        {
            // The full-width comma is turned into an ASCII comma so both separators split the
            // list; pieces that fail Utility.isTel, including empty ones, are dropped.
            string s = tbRefereeFriend.Text.Replace("，", ",");
            string[] tels = s.Split(',');

            List<string> list = new List<string>();
            foreach (string a in tels)
            {
                if (Utility.isTel(a))
                {
                    list.Add(a);
                }
            }

            return list;
        }
        void LoadOperator()
        {
            // Operator names fill the referee-operator list; getRefereeOperator returns the chosen
            // text, empty if none.
            DataTable dt = LoadConfig.LoadOperator(mysql, false);

            foreach (DataRow row in dt.Rows)
            {
                cbOperatorReferee.Items.Add(row["name"]);
            }
        }
        public string getRefereeOperator()
        {
            return cbOperatorReferee.Text;
        }

        public string getComment()
        {
            return (tbComment.Text);
        }

        public string getRefereeID()
        {
            return strRefereeID;
        }

        public string getRefereeOpenID()
        {
            return strRefereeOpenID;
        }

        public string getRefereeTel()
        {
            return strRefereeTel;
        }

        public string getRefereeName()
        {
            return strRefereeName;
        }

        public string getRefereeBalance()
        {
            return strRefereeBalance;
        }

        public string getID()
        {
            return tbID.Text;
        }

        public string GetUserPassword()
        {
            return strUserPassword;
        }

        public string getName()
        {
            return tbName.Text;
        }

        public string getMemberType()
        {
            return cbType.Text;
        }

        public string getLargess()
        {
            // Import mode
            if (bImport)
                return "0";

            // Outside import mode this is the raw text, which CalcLargress may have set from the
            // rules or the user may have typed.
            return tbLargess.Text;
        }

        public string getScore()
        {
            return tbScore.Text;
        }

        /// <summary>
        /// Share of the total that was actually paid, balance divided by balance plus largess.
        /// Example: balance 1000, largess 250, amount "1250", ratio 0.8, and "#.##" formats that as
        /// ".8".
        /// </summary>
        public string getNetRate()
        {
            if (tbLargess.Enabled)
            {
                string Total = getAmount();

                // A zero total, including the "0" getAmount returns on bad input, is reported as a
                // rate of 1 and never divided by.
                if (Total == "0")
                    return "1";

                return Utility.DivFloatStr(tbBalance.Text, Total).ToString("#.##");
            }

            return "1";
        }

        public string getAmount()
        {
            try
            {
                // Balance plus largess; a parse failure inside Utility.AddFloatStr is announced by
                // speech and gives "0".
                float t = Utility.AddFloatStr(tbBalance.Text, tbLargess.Text);
                return t.ToString();
            }
            catch (Exception)
            {
                Speaker.Speak("充值金额或赠送规则有错误，请检查输入或联系技术支持", false,true);
                return "0";
            }

        }

        public string getTimes()
        {
            return this.tbTimes.Text;
        }

        public string getBalance()
        {
            return tbBalance.Text;
        }

        // public for member infomation
        public string getUserPassword()
        {
            return strUserPassword;
        }

        public string getSex()
        {
            return cbSex.Text;
        }

        public string getBirthday()
        {
            return tbBirthday.Text;
        }

        public DateTime getValidityDateTime()
        {
            // Counts the days from the current moment; an empty or non-integer validity field
            // gives zero days, so today.
            return DateTime.Now.AddDays(getValidity());
        }

        public string getValidityString()
        {
            // Chinese-style year, month and day format without leading zeros.
            return getValidityDateTime().ToString("yyyy年M月d日");
        }

        public bool hasValidity()
        {
            // True only when the chosen type carries validity per Utility.hasValidity and the
            // entered day count is non-zero.
            return Utility.hasValidity(typedt, getMemberType())&& getValidity() != 0;
        }

        public int getValidity()
        {
            int nValidity = 0;
            try
            {
                // Any parse failure, including empty text or a number out of int range, becomes 0.
                nValidity = int.Parse(tbValidity.Text);
            }
            catch (Exception)
            {
                nValidity = 0;
            }

            return nValidity;
        }

        public string getPayment()
        {
            return cbPayment.Text;
        }

        public string getOpenID()
        {
            return strOpenID;
        }
        public string getTel()
        {
            return tbTel.Text;
        }

        /// <summary>
        /// Accepts only text that long.Parse takes, so empty text, decimals and values outside the
        /// long range return false.
        /// </summary>
        public bool IsNumber(string str)

        {
            try
            {
                long.Parse(str);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks run in this order and the first failure shows or speaks its own message and
        /// returns false, so the user fixes one problem at a time.
        /// </summary>
        private bool CheckInput()
        {
            if(!Utility.isInt(tbID.Text))
            {
                Speaker.Speak("请输入卡号",false,true);
                return false;
            }

            // From database version 10 on, card numbers must not start with 0.
            int ver = LoadConfig.GetConfigInt(mysql, "DBVer", false);

            if (ver >= 10 && tbID.Text.IndexOf("0") == 0)
            {
                Utility.ShowError("请勿使用数字0作为卡号的第一位数字。");
                return false;
            }

            // Uniqueness is checked against the member table cached when the form opened, not a
            // fresh query.
            if (!isOnly("memID", tbID.Text))
            {
                Speaker.Speak("已经存在卡号为" + tbID.Text + "的客人，请更换卡号",false,true);
                return false;
            }

            if(tbName.Text.Length == 0)
            {
                MessageBox.Show("请输入客人姓名");
                return false;
            }

            // Phone is optional, but a non-empty value must pass Utility.isTel.
            if(tbTel.Text !="")
            if (!Utility.isTel(tbTel.Text))
            {
                MessageBox.Show("请输入正确的手机号码");
                return false;
            }

            if (cbPayment.Visible && cbPayment.Text == "")
            {
                Utility.ShowError("请选择正确的支付方式。");
                return false;
            }

            if (tbBirthday.Text != "")
            { 
                try
                {
                    // Birthday is parsed with DateTime.Parse under the current culture; only
                    // parseability is checked, the value itself is discarded.
                    DateTime dt = DateTime.Parse(tbBirthday.Text);
                }
                catch (Exception)
                {
                    Speaker.SpeakError("请按照正确的格式输入客人出生日期");
                    return false;
                }
            }

            if (!Utility.isFloat(tbBalance.Text))
            {
                Speaker.Speak("请输入金额",false,true);
                return false;
            }

            // A negative balance is allowed only after the user confirms with OK.
            if (float.Parse(tbBalance.Text) < 0 &&
                MessageBox.Show("您输入的余额是负数，您确定要继续吗？", "", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false; 
            }

            if (tbLargess.Visible && !Utility.isFloat(tbLargess.Text))
            {
                Utility.ShowInfo("请输入正确的赠送金额。没有赠送，请输入数字0。");
                return false;
            }

            if (cbType.Text.Length == 0)
            {
                Speaker.Speak("请选择会员类型",false,true);
                return false;
            }

            // Validity must be an integer only while its field is visible, which depends on
            // configuration and the chosen member type.
            if (tbValidity.Visible && !Utility.isInt(tbValidity.Text))
            {
                Speaker.Speak("请输入有效期",false,true);
                return false;
            }            



            return true;
        }

        /// <summary>
        /// Linear scan of the cached members comparing the given column's text with strText
        /// exactly.
        /// </summary>
        private bool isOnly(string strCol,string strText)
        {
            foreach(DataRow row in memdt.Rows)
            {
                if(strText == row[strCol].ToString())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The dialog closes with OK only when both validation and confirmation pass; otherwise it
        /// stays open with the input intact.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckInput())
            {
                if (ConfireInfo())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Returns true at once when the ConfireMessage setting is off; otherwise builds a summary
        /// of name, ID, phone, type, amounts and validity and asks for approval in an XMessageBox.
        /// </summary>
        private bool ConfireInfo()
        {
            if (!Settings.getSettingBool("ConfireMessage"))
                return true;

            string confire = "为亲亲" + getName() + "开卡，卡号：" + getID() + ",电话：" + getTel() + ",会员类型："
                + getMemberType() + ",充值" + tbBalance.Text + "元";

            if (tbLargess.Enabled)
            {
                confire += ",赠送" +tbLargess.Text +"元,";
            }

            confire += "当前余额：" + getAmount()+"元,";

            if (tbValidity.Visible)
            {
                confire += "有效期：" + tbValidity.Text + "天" ;
            }

            confire += ",确认开卡吗?";
            XMessageBox confireMsgbox = new XMessageBox("请确认开卡信息", confire);
            DialogResult result = confireMsgbox.ShowDialog();
            
            if (result == DialogResult.OK)
                return true;


            return false;
        }

        /// <summary>
        /// Only a spoken warning on each matching keystroke; the duplicate is rejected later by
        /// CheckInput.
        /// </summary>
        private void tbID_TextChanged(object sender, EventArgs e)
        {
            foreach (DataRow row in memdt.Rows)
            {
                if (row["memID"].ToString() == tbID.Text)
                {
                    Speaker.PlayFailed();
                    Speaker.Speak("已经存在卡号为" + tbID.Text + "的客人，请更换卡号",false,true);
                    break;
                }
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees keys before the focused control; Escape
        /// closes with Cancel from any field.
        /// </summary>
        private void AddMember_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }

            if (e.KeyCode == Keys.C && e.Control)
            {
                this.btnAddComment_Click(null, null);
            }
        }

        /// <summary>
        /// Same-name members trigger a warning only; duplicate names are accepted.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            foreach (DataRow row in memdt.Rows)
            {
                if (row["name"].ToString() == tbName.Text)
                {
                    Speaker.PlayFailed();
                    Speaker.Speak("已经存在姓名为" + tbName.Text + "的同名客人",false,true);
                    break;
                }
            }
        }

        private void tbName_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A cancelled password dialog keeps any previously set password.
        /// </summary>
        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            SetUserPassword setDlg = new SetUserPassword();
            if (setDlg.ShowDialog() == DialogResult.OK)
            {
                strUserPassword = setDlg.GetPassword();
            }
        }

        /// <summary>
        /// Warns when the typed phone equals a cached member's phone; it does not block saving.
        /// </summary>
        private void tbTel_TextChanged(object sender, EventArgs e)
        {
            foreach (DataRow row in memdt.Rows)
            {
                if (row["tel"].ToString() == tbTel.Text)
                {
                    Speaker.PlayFailed();
                    Speaker.Speak("已经存在手机号码为" + tbTel.Text + "的客人。",false,true);
                    break;
                }
            }
        }

        /// <summary>
        /// Walks the rules in table order, remembering in lastRow the latest row whose recharge
        /// exceeds the amount. Example with rows 1000/200 then 500/80 and amount 600: row 1 becomes
        /// lastRow, row 2 is below the amount and returns "80"; with LargressConvert it scales
        /// lastRow instead, 600/1000*200 = "120".
        /// </summary>
        public static string getLargess(MySqlHelper sql,DataTable dt, float nAmount,out string strValidity)
        {
            DataRow lastRow = null;

            strValidity = "0";

            int nRecharge = 0;
            int nLargess = 0;
            foreach (DataRow row in dt.Rows)
            {
                nRecharge = int.Parse(row["recharge"].ToString());
                string strLargess = row["largess"].ToString();
                // The validity handed back is that of the row being examined when the loop
                // returns, even when the largess comes from lastRow.
                strValidity = row["validitydays"].ToString();

                // part of a level
                if (nAmount > nRecharge)
                {
                    if (LoadConfig.GetConfigBool(sql, "LargressConvert", false))
                    {
                        if (lastRow == null)
                        {
                            nLargess = int.Parse(strLargess);
                            float n = (float)nAmount / nRecharge * nLargess;
                            // Format "f1" then removing ".0" turns 120.0 into "120" while 62.5
                            // stays "62.5".
                            return n.ToString("f1").Replace(".0","");
                        }
                        else
                        {
                            nRecharge = int.Parse(lastRow["recharge"].ToString());
                            nLargess = int.Parse(lastRow["largess"].ToString());
                            float n = (float)nAmount / nRecharge * nLargess;
                            return n.ToString("f1").Replace(".0","");
                        }
                    }
                    else
                    {
                        return strLargess;
                    }
                }
                else if (nAmount == nRecharge)
                {
                    // An exact threshold match always returns that row's largess unscaled,
                    // whatever LargressConvert says.
                    return strLargess;
                }
                else
                {
                    lastRow = row;
                }
            }

            // Reached only when every rule's recharge exceeds the amount, or there are no rules.
            // With conversion, both largess and validity scale by amount/recharge of the last row:
            // amount 300 against 1000/200 gives 0.3, largess "60", validity days times 0.3.
            if (lastRow != null) // last floor and over this level
            {
                if (LoadConfig.GetConfigBool(sql, "LargressConvert", false))
                {
                    nRecharge = int.Parse(lastRow["recharge"].ToString());
                    nLargess = int.Parse(lastRow["largess"].ToString());
                    float n = (float)nAmount / nRecharge;


                    strValidity = lastRow["validitydays"].ToString();
                    strValidity = Utility.MulFloatStr(strValidity,n.ToString()).ToString();

                    return (n * nLargess).ToString("f1").Replace(".0", "");
                }
                else
                {
                    // An empty validity tells CalcLargress to keep the member type's own validity.
                    strValidity = "";
                    return "0";
                }
            }
            else
            {
                strValidity = "";
                return "0";
            }
        }



        /// <summary>
        /// Every edit of the balance, including those made in code by cbType_SelectedIndexChanged
        /// and tbTimes_TextChanged, recomputes the largess.
        /// </summary>
        private void tbBalance_TextChanged(object sender, EventArgs e)
        {
            CalcLargress();            
        }

        /// <summary>
        /// Reloads the member types from the database on each call; a type name not found,
        /// including an empty one, counts as allowing largess.
        /// </summary>
        public static bool getMemberTypeLargress(MySqlHelper sql, string strType)
        {
            DataTable dt = LoadConfig.LoadMemberType(sql);

            foreach (DataRow row in dt.Rows)
            {
                if (row["name"].ToString() == strType)
                {
                    if (row["largress"].ToString() == "是")
                        return true;
                    else
                        return false;
                }
            }

            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// CalcLargress first runs with the old balance; setting tbBalance.Text below raises
        /// TextChanged, which recomputes largess with the new amount.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalcLargress();

            string strValidity;
            bool bLargess;
            bool bTimescard;
            string strPrice;

            string strMin =getMinRecharge( out strValidity, out bLargess,out bTimescard,out strPrice);
            // A minimum of "-1" resets balance and largess to zero, and an empty result from an
            // unknown type leaves the balance unchanged.
            if (strMin == "-1")
            {
                tbBalance.Text="0";
                tbLargess.Text = "0";
            }
            else if (strMin != "")
            {
                tbBalance.Text = strMin;
            }

            // Validity is shown only when the type's validity value is an integer, and that value
            // is copied into the field.
            laValidity.Visible = tbValidity.Visible = Utility.isInt(strValidity);
            tbValidity.Text = strValidity;

            // Changes only visibility; tbLargess.Enabled keeps the configuration value from Init.
            tbLargess.Visible = laLargess.Visible = bLargess;

            tbTimes.Visible = laTimes.Visible = bTimescard;

            if (!bTimescard)
            {
                tbTimes.Text = "0";
                strStandardPrice = "";
            }
            else
            {
                strStandardPrice = strPrice;
            }

        }

        private void getStandardPrice(string strProject)
        {
            if (dtProject == null)
                dtProject = LoadConfig.LoadProject(mysql);

            foreach (DataRow row in dtProject.Rows)
            {
                if(row["name"].ToString() == strProject)
                {
                    
                }
            }
        }

        /// <summary>
        /// Returns the type's minimum recharge and, through out parameters, its validity, largess
        /// flag, times-card flag and standard-project price; an unknown type gives empty strings,
        /// largess true and times card false.
        /// </summary>
        private string getMinRecharge(out string strValidity,out bool bLargess,out bool bTimescard,out string strPrice)
        {
            strPrice = "";
            
            foreach (DataRow row in typedt.Rows)
            {
                if (row["name"].ToString() == cbType.Text)
                {
                    strValidity = row["validity"].ToString();
                    bLargess = row["largress"].ToString() == "是" ? true : false;
                    bTimescard = row["timescard"].ToString() == "是" ? true : false;

                    if (bTimescard)
                    {
                        string strProject = row["standardproject"].ToString();
                        // The price column holds name,price pairs with a trailing comma, e.g.
                        // "A,50,B,80," trimmed and split into four parts; stepping by two finds
                        // standard project "B" and takes "80".
                        string strPrices = row["price"].ToString().TrimEnd(',');

                        string[] strs = strPrices.Split(',');
                        for (int i = 0; i < strs.Count(); i +=2 )
                        {
                            if (strs[i] == strProject)
                            {
                                strPrice = strs[i + 1];
                                break;
                            }
                        }
                        // normal project
                        if (strPrice == "")
                        {
                            // With no price in the pair list, the project table's own price is
                            // used; if that project is missing too, strPrice stays empty.
                            if (dtProject == null)
                                dtProject = LoadConfig.LoadProject(mysql);

                            foreach (DataRow rowproject in dtProject.Rows)
                            {
                                if (rowproject["name"].ToString() == strProject)
                                {
                                    strPrice = rowproject["price"].ToString();

                                    break;
                                }
                            }
                        }
                    }

                    return row["min"].ToString();
                }
            }

            strValidity = "";
            bLargess = true;
            bTimescard = false;
            strPrice = "";
            return "";
        }

        /// <summary>
        /// Recomputes largess only outside import mode, with a non-empty balance, for a type that
        /// allows largess and while largess is enabled; the first two failed conditions reset
        /// largess to "0".
        /// </summary>
        private void CalcLargress()
        {
            if (bImport)
                return;
            if (tbBalance.Text == "")
            {
                tbLargess.Text = "0";
                return;
            }
            if (!getMemberTypeLargress(mysql, cbType.Text))
            {
                tbLargess.Text = "0";
                return;
            }

            if (tbLargess.Enabled)
            {
                try
                {
                    dtRules = getLargressRules(mysql, cbType.Text);

                    // A non-numeric balance, or an integer parse failure inside getLargess, ends
                    // in the spoken error and leaves the old largess text.
                    float n = float.Parse(tbBalance.Text);
                    string strValidity;
                    tbLargess.Text = getLargess(mysql, dtRules, n, out strValidity);
                    // 有匹配的赠送规则时才用规则的有效期，否则保留会员类型的有效期
                    if (strValidity != "")
                        tbValidity.Text = strValidity;
                }
                catch (Exception)
                {
                    Speaker.Speak("充值金额输入有误,请输入一个整数",false,true);
                }


            }
        }

        /// <summary>
        /// Copy followed by Clear keeps the rule table's columns but no rows; rules with an empty
        /// member type or the all-types marker apply to every type.
        /// </summary>
        public static DataTable getLargressRules(MySqlHelper mysql,string p)
        {
            DataTable dt = LoadConfig.LoadLargessRule(mysql);
            DataTable dtResult = dt.Copy();
            dtResult.Clear();
            foreach (DataRow row in dt.Rows)
            {
                string strMemType = row["membertype"].ToString();
                if (strMemType == "" || strMemType == p || strMemType == "所有会员类型")
                {
                    dtResult.Rows.Add(row.ItemArray);
                }
            }
            return dtResult;
        }

        /// <summary>
        /// SwingCard.GetColName picks which member column to match from the referee text; the first
        /// matching member supplies ID, open ID, phone, name and balance and a chime confirms the
        /// match.
        /// </summary>
        private void tbReferee_TextChanged(object sender, EventArgs e)
        {
            string strReferee = tbReferee.Text;
            string strcol = SwingCard.GetColName(strReferee);

            foreach (DataRow row in memdt.Rows)
            {
                if (row[strcol].ToString() == strReferee)
                {
                    this.strRefereeID = row["memID"].ToString();
                    this.strRefereeOpenID = row["openid"].ToString();
                    this.strRefereeTel = row["tel"].ToString();
                    this.strRefereeName = row["name"].ToString();
                    this.strRefereeBalance = row["balance"].ToString();
                    Speaker.DingDong();
                    return;
                }
            }

            // Without a match, the ID, phone, name and balance are cleared.
            this.strRefereeID = "";
            this.strRefereeTel = "";
            this.strRefereeName = "";
            this.strRefereeBalance = "";
        }

        /// <summary>
        /// Only digits and backspace (code 8) reach the box; all other characters are swallowed.
        /// Speech plays only for printable non-digits, so a space or a control character is dropped
        /// silently.
        /// </summary>
        private void tbID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && 8 != e.KeyChar)
            {
                if (e.KeyChar > '9' || e.KeyChar > ' ' && (e.KeyChar < '0'))
                {
                    Speaker.SpeakError("请输入数字作为卡号");
                }

                e.Handled = true;
            }
        }


        /// <summary>
        /// Prompts with a recorded voice when TrueVoice is on, otherwise with text-to-speech.
        /// </summary>
        private void tbID_Enter(object sender, EventArgs e)
        {
            if (Settings.getSettingBool("TrueVoice"))
            {
                Speaker.PlayVoice("请刷卡或输入卡号", true);
            }
            else
            {
                Speaker.Speak("请刷卡或输入卡号", false,true);
            }

        }


        private void btnAddComment_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// If the typed phone belongs to a cached member with an open ID, the user may reuse it and
        /// skip binding; answering No falls through to the bind dialog.
        /// </summary>
        private void btnBindWeixin_Click(object sender, EventArgs e)
        {
            if (Utility.isTel(this.tbTel.Text))
            {
                foreach (DataRow row in memdt.Rows)
                {
                    if (this.tbTel.Text == row["tel"].ToString())
                    {
                        if (row["openid"].ToString() != "")
                        {
                            if (MessageBox.Show("此手机号码已经绑定微信，是否直接使用之前已绑定的微信？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                this.strOpenID = row["openid"].ToString();
                                return;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }

            BindWeixin bw = new BindWeixin(mysql);
            // A cancelled bind dialog keeps any open ID obtained earlier.
            if (bw.ShowDialog() == DialogResult.OK)
            {
                this.strOpenID = bw.getOpenID();
            }
        }

        private void tbID_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void tbLargess_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Balance becomes visits times the standard price, e.g. "10" times "80" gives 800; "#.##"
        /// renders a product of 0 as an empty string.
        /// </summary>
        private void tbTimes_TextChanged(object sender, EventArgs e)
        {
            float fPrice = Utility.MulFloatStr(this.tbTimes.Text,strStandardPrice);
            tbBalance.Text = fPrice.ToString("#.##");
        }
    }
}
