/*
 * Looks up a member in a preloaded table as the keyword text changes, shows their balance and
 * type, and works out any bonus and the new validity. On confirm it parses the amount and bonus,
 * may show a confirmation, and closes with DialogResult.OK; the caller then reads the outcome
 * through the get methods. A match in tbKeyword_TextChanged must fill the member fields before
 * button1_Click accepts anything, and nAmount and nLargess are only set in button1_Click, so
 * balance getters mean little before OK. ReportAddMember announces a newly opened card by recorded
 * voice or speech.
 */
namespace CYVADOR
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Recharge : Form
    {
        /// <summary>
        /// Rows searched by tbKeyword_TextChanged; columns memID, name, netrate, tel, openid,
        /// comment, balance, validity, type, times and validitydays are read from the matched row.
        /// </summary>
        private DataTable member;//会员信息
        private DataTable dtMemberType;
        /// <summary>
        /// Loaded here only when the bonus box is shown, then replaced with the member type's own
        /// rules by CalcLargress.
        /// </summary>
        private DataTable dtRules = null;
        /// <summary>
        /// Loaded on first need in ConvertTimes and kept for the life of the form.
        /// </summary>
        private DataTable dtProject = null;
        private float balance;//当前余额
        private float nAmount;//充值金额
        private float nLargess;//赠送金额
        /// <summary>
        /// Days added by getValidity; 0 means the far-future date is returned. Set from the member
        /// type, then possibly overwritten by a bonus rule in CalcLargress or a new type in
        /// ConfireInfo.
        /// </summary>
        private int nValidityDays = 0;//有效天数

        private MySqlHelper mysql;
        /// <summary>
        /// Price of one use on a times card, set by ConvertTimes and multiplied by the times box in
        /// tbTimes_TextChanged.
        /// </summary>
        private string strStandardPrice = "";

        private string strInfoID = "";
        private string strInfoOpenID = "";
        private string strInfoComment = "";
        private string strInfoName = "";
        private string strInfoBalance = "";
        /// <summary>
        /// Defaults to "1" so getNetRate has a factor even before a member is matched.
        /// </summary>
        private string strInfoNetRate = "1";
        private string strInfoTel = "";
        /// <summary>
        /// Stored expiry of the matched member; getValidity extends from it when it lies in the
        /// future.
        /// </summary>
        private string strOldValidity = "";
        private string strOldValidityDays = "0";
        /// <summary>
        /// Compared with "0" in hasValidity.
        /// </summary>
        private string strValidityDays = "";//会员原先计划截止日期
        private string strMemberType = "";
        private string strLatestTimes = "";//最后消费时间
        private string strComment = "";//充值带的说明，仅用于显示

        /// <summary>
        /// Set only after the new openid is written to the database.
        /// </summary>
        private bool bHasUpdateWeixin = false;


        /// <summary>
        /// dt is the member table to search. With bShortCut the keyword box is disabled, so the
        /// caller must supply the card through SetKeyword.
        /// </summary>
        public Recharge(MySqlHelper sql,DataTable dt,bool bShortCut = false)
        {
            this.mysql = sql;
            this.member = dt;
            this.dtMemberType = LoadConfig.LoadMemberType(this.mysql);
            InitializeComponent();
            tbKeyword.Enabled = !bShortCut;//捷径按钮打开充值时卡号一定输入
            this.laBalance.Visible = this.tbBalance.Visible = Settings.getSettingBool("DisplayBalance");
            this.laLargess.Visible = this.tbLargess.Visible = LoadConfig.GetConfigBool(this.mysql, "Largess", false);
            this.laPayment.Visible = this.cbPayment.Visible = LoadConfig.GetConfigBool(this.mysql, "Payment", false);
            // Payment types come as a comma list; an empty setting gives one blank item, which
            // button1_Click then rejects as no payment chosen.
            if (LoadConfig.GetConfigBool(mysql, "Payment", false))
            {
                string types = LoadConfig.GetConfig(mysql, "PaymentType", false);
                string[] arr = types.Split(',');
                foreach (string s in arr)
                {
                    this.cbPayment.Items.Add(s);
                }
                this.cbPayment.SelectedIndex = 0;
            }
            this.tbLargess.Text = "0";
            this.laRefereeFriend.Visible = this.tbRefereeFriend.Visible = LoadConfig.GetConfigBool(mysql, "EnableRefereeFriend", false);
            // Bonus rules are fetched only when the bonus box is shown by config.
            if (this.tbLargess.Visible)
            {
                this.dtRules = LoadConfig.LoadLargessRule(sql);
            }
            bool enableRecommendRecharge = LoadConfig.GetConfigBool(mysql, "EnableOperatorRecharge", false);
            this.laReferee.Visible = enableRecommendRecharge;
            this.cbRefereeOperator.Visible = enableRecommendRecharge;
            if (enableRecommendRecharge)
            {
                DataTable operators = LoadConfig.LoadOperator(mysql, false);
                foreach (DataRow row in operators.Rows)
                {
                    this.cbRefereeOperator.Items.Add(row["name"]);
                }
            }
            // With RechargeChangeType the cashier picks the new type from the list; otherwise the
            // list is hidden and getMemberType decides.
            if (LoadConfig.GetConfigBool(mysql, "RechargeChangeType", false))
            {
                DataTable types = LoadConfig.LoadMemberType(mysql);
                foreach (DataRow row in types.Rows)
                {
                    string name = row["name"].ToString();
                    this.cbMemberType.Items.Add(name);
                }
            }else
            {
                this.laMemberType.Visible = this.cbMemberType.Visible = false;
            }
            InitForm();
        }

        /// <summary>
        /// The times box stays hidden and at "0" until ConvertTimes finds a times card.
        /// </summary>
        private void InitForm()
        {
            Utility.SetFormLowSight(this, false);
            this.tbTimes.Text = "0";
            this.tbTimes.Visible = this.laTimes.Visible = false;
        }

        public void SetKeyword(string keyword)
        {
            this.tbKeyword.Text = keyword;
        }

        public string getPayment()
        {
            return this.cbPayment.Text;
        }

        public string getID()
        {
            return this.strInfoID;
        }

        public string getName()
        {
            return this.strInfoName;
        }

        public string getOpenID()
        {
            return this.strInfoOpenID;
        }

        public string getRefereeOperator()
        {
            return this.cbRefereeOperator.Text;
        }

        public string getTel()
        {
            return this.strInfoTel;
        }

        public float getBalance()
        {
            return this.balance;
        }

        //充值后的余额
        public float getNewBalance()
        {
            return this.balance + this.nAmount+this.nLargess;
        }

        //充值后的折扣
        public string getNetRate()
        {
            float newBalance = Utility.MulFloatStr(this.strInfoBalance, this.strInfoNetRate);
            newBalance = newBalance + this.nAmount;
            return Utility.DivFloatStr(newBalance.ToString(),this.getNewBalance().ToString()).ToString();
        }

        //赠送金额
        public float getLargess()
        {
            return this.nLargess;
        }

        //充值金额
        public float getAmount()
        {
            return this.nAmount;
        }

        /// <summary>
        /// True only when the type carries a validity per Utility.hasValidity and the member's
        /// validitydays is not "0".
        /// </summary>
        public bool hasValidity()
        {
            return Utility.hasValidity(this.dtMemberType, this.strMemberType) && this.strValidityDays != "0";
        }

        public string getValidityString()
        {
            return this.getValidityDateTime().ToString("yyyy年M月d日");
        }

        /// <summary>
        /// An unparseable string from getValidity falls back to now.
        /// </summary>
        public DateTime getValidityDateTime()
        {
            try
            {
                return DateTime.Parse(this.getValidity());
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Unless ValidityNow is set, days are added to the later of now and the old expiry.
        /// Example: old expiry 10 days ahead and 30 days gives now plus 40; with ValidityNow it
        /// gives now plus 30. An unparseable old expiry lands in the catch and returns now.
        /// </summary>
        public string getValidity()
        {
            try
            {
                DateTime dt = DateTime.Now;
                if (this.nValidityDays == 0)
                {
                    // Zero days means no limit, so a fixed far-future date is returned.
                    return "9999-06-18 00:00:00";
                }
                DateTime old = DateTime.Parse(this.strOldValidity);
                dt = DateTime.Now;

                if (!LoadConfig.GetConfigBool(this.mysql, "ValidityNow", false))
                {
                    dt = old > dt ? old : dt;
                }

                dt = dt.AddDays(this.nValidityDays);
                return dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {

            }
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public string getComment()
        {
            return this.strComment;
        }

        public string getTimes()
        {
            return this.tbTimes.Text;
        }

        public string getMemberComment()
        {
            return this.strInfoComment;
        }

        /// <summary>
        /// Three modes: the picked type with RechargeChangeType, the current type when AutoType is
        /// off, or else the highest tier whose min the typed amount reaches. Score or times cards
        /// keep their type on both sides of the change.
        /// </summary>
        public string getMemberType()
        {
            if (LoadConfig.GetConfigBool(this.mysql, "RechargeChangeType", false))
            {
                //指定
                return this.cbMemberType.Text;
            }
            if (!LoadConfig.GetConfigBool(this.mysql, "AutoType",false))
            {
                //不变
                return this.strMemberType;
            }
            //改变
            DataTable types = LoadConfig.LoadMemberType(this.mysql);
            //判断旧会员是不是计次卡或积分卡，如果是计次卡或积分卡，类型不换
            if (Utility.isScoreCard(this.strMemberType,types))
            {
                return this.strMemberType;
            }
            // Sorting by min descending makes the first match the highest tier reached. Example:
            // mins 1000, 500, 0 and amount 600 skip 1000 and pick the 500 row.
            DataView dv = types.DefaultView;
            dv.Sort = "min desc";
            types = dv.ToTable();
            //查看是否有配置会员类型
            bool hasDigit = false;
            // If every min is "0" or "-1" no tiers are configured and the type is left as is.
            foreach (DataRow row in types.Rows)
            {
                if ("0"!=row["min"].ToString() && "-1"!=row["min"].ToString())
                {
                    hasDigit = true;
                    break;
                }
            }
            if (!hasDigit)
            {
                return this.strMemberType;
            }
            string mType = this.strMemberType;
            foreach (DataRow row in types.Rows)
            {
                string min = row["min"].ToString();
                // Reads the amount box text, not nAmount.
                if (Utility.GreaterEqual(this.tbAmount.Text, min))
                {
                    mType = row["name"].ToString();
                    break;
                }
            }
            //新会员类型如果是积分卡、计次卡的话，就取消自动转换
            if (Utility.isScoreCard(mType, types))
            {
                return this.strMemberType;
            }
            return mType;
        }

        public float getAddBalance()
        {
            return this.nAmount + this.nLargess;
        }

        /// <summary>
        /// Checks run in order: payment chosen, score-card warning, a matched member,
        /// negative-amount confirmation, parsing, then ConfireInfo. Any failure returns with the
        /// form still open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (cbPayment.Visible && cbPayment.Text == "")
            {
                Utility.ShowError("请选择正确的支付方式。");
                return;
            }
            //判断积分卡充值
            DataTable dtMemberType = LoadConfig.LoadMemberType(this.mysql);
            if (Utility.isScoreCard(this.strMemberType, dtMemberType))
            {
                Speaker.PlayFailed();
                if (System.Windows.Forms.MessageBox.Show("此会员的会员类型是积分卡，您确定要为他充值吗？\n\n 点击【是】,继续充值;\n 点击【否】取消充值。", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            if (this.strInfoID == "")
            {
                Speaker.Speak("数据不能为空，请输入充值数据",false,true);
                return;
            }
            try
            {
                // An empty or non-numeric amount or bonus throws here or below and is reported by
                // the catch.
                if (float.Parse(this.tbAmount.Text) < 0 &&
                    System.Windows.Forms.MessageBox.Show("您输入的充值金额是负数，您确定要继续吗？", "", System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK
                    )
                {
                    return;
                }
                // Parsed before ConfireInfo so its message and the getters see these values.
                this.nAmount = float.Parse(this.tbAmount.Text);
                this.nLargess = float.Parse(this.tbLargess.Text);
                if (this.ConfireInfo())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception)
            {
                Speaker.Speak("输入数据有误,请重新输入",false,true);
                return;
            }
        }

        /// <summary>
        /// Builds the summary text and applies a type change before any dialog, so strComment and
        /// nValidityDays are already updated even when the cashier then cancels.
        /// </summary>
        private bool ConfireInfo()
        {
            string s = this.getName() + "本次充值" + this.nAmount + "元";
            if (this.tbLargess.Visible)
            {
                s = s + ",赠送" + this.nLargess+"元";
            }
            
            string type = this.getMemberType();
            if (type != this.strMemberType)
            {
                this.strComment = "会员类型变更为:" + type;
                // A type change replaces any validity set by a bonus rule with the new type's
                // days.
                this.nValidityDays = this.getValidityDays(this.dtMemberType, type);
                s = s + ",会员类型变更为" + type;
            }
            // With ConfireMessage off no dialog is shown and the recharge goes ahead.
            if (!Settings.getSettingBool("ConfireMessage"))
            {
                return true;
            }

            s += ",确认充值吗?";
            XMessageBox xb = new XMessageBox("请确认充值信息", s);
            DialogResult dr = xb.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            // Cancel keeps the form open for edits; any other result closes the form without
            // setting OK.
            if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }
            this.Close();
            return false;
        }

        /// <summary>
        /// Receives keys before the focused control because KeyPreview is on. Ctrl+B edits the
        /// member comment that getMemberComment hands back.
        /// </summary>
        private void Recharge_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.B && e.Control)
            {
                AddComment dl = new AddComment(this.strInfoComment);
                if (dl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.strInfoComment = dl.getComment();
                }
            }
        }

        /// <summary>
        /// Runs on every change of the text, so each keystroke re-searches; the column is chosen
        /// from the keyword by SwingCard.GetColName.
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            string keyword = Utility.ParseKeyword(this.tbKeyword.Text);
            string colname = SwingCard.GetColName(keyword);
            DataRow dr = Utility.FindRow(this.member, colname, keyword);
            if (dr != null)
            {
                this.strInfoID = dr["memID"].ToString();
                this.strInfoName = dr["name"].ToString();
                this.strInfoNetRate = dr["netrate"].ToString();
                this.strInfoTel = dr["tel"].ToString();
                this.strInfoOpenID = dr["openid"].ToString();
                if (this.strInfoOpenID == "")
                {
                    this.btnBind.Visible = true;
                }
                this.strInfoComment = dr["comment"].ToString();
                this.strInfoBalance = dr["balance"].ToString();
                this.balance = float.Parse(dr["balance"].ToString());
                // Negative balances read as debt, for example -30 shows as 欠款30元.
                if (this.balance < 0)
                {
                    this.tbBalance.Text = "欠款" + (-this.balance) + "元";
                }
                else
                {
                    this.tbBalance.Text = this.balance + "元";
                }
                
                this.strOldValidity = dr["validity"].ToString();
                // strMemberType must be set before getValidityDays, ConvertTimes and CalcLargress,
                // which all read it.
                this.strMemberType = dr["type"].ToString();
                this.nValidityDays = this.getValidityDays(this.dtMemberType, this.strMemberType);
                // Appends to the balance text, so it must follow the balance display above.
                this.ConvertTimes(dr["balance"].ToString(), dr["times"].ToString());
                string display = dr["memID"].ToString();
                display = display + "," + dr["name"].ToString();
                this.strValidityDays = dr["validitydays"].ToString();
                display = display + "," + Utility.HideTel(this.strInfoTel);
                display = display + "," + dr["type"].ToString();
                
                this.tbInfo.Text = display;


                this.CalcLargress();

                selectMemberType(dr["type"].ToString());
                Speaker.DingDong();
                return;
            }
            // With no match the ID is cleared, which makes button1_Click refuse the recharge.
            this.tbBalance.Text = "";
            this.tbInfo.Text = "";
            this.strInfoID = "";
            this.strMemberType = "";
        }

        /// <summary>
        /// Selects the member's current type in the list; an unknown type leaves the selection
        /// unchanged.
        /// </summary>
        private void selectMemberType(string type)
        {
            int i = 0;
            foreach (string s in this.cbMemberType.Items)
            {
                if (s == type)
                {
                    this.cbMemberType.SelectedIndex = i;
                    break;
                }
                i++;
            }
        }

        /// <summary>
        /// A missing type or an unparseable validity gives 0, read by getValidity as no limit.
        /// </summary>
        private int getValidityDays(DataTable dtMemberType, string strMemberType)
        {
            foreach (DataRow dr in dtMemberType.Rows)
            {
                if (strMemberType == dr["name"].ToString())
                {
                    try
                    {
                        return int.Parse(dr["validity"].ToString());
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// A type is a times card when its timescard column is "是". The per-use price comes from
        /// balance divided by remaining times, else the type's package price list, else the project
        /// table.
        /// </summary>
        private void ConvertTimes(string strBalance, string strTimes)
        {
            bool bTimesCard = false;
            foreach (DataRow dr in this.dtMemberType.Rows)
            {
                if (dr["name"].ToString() == this.strMemberType)
                {
                    bTimesCard = (dr["timescard"].ToString()=="是"?true:false);
                    if (!bTimesCard)
                    {
                        break;
                    }
                    string strProject = "";
                    if (strTimes != "0")
                    {
                        // Example: balance "300" over times "10" gives "30".
                        this.strStandardPrice = Utility.DivFloatStr(strBalance, strTimes).ToString("#.##");
                        break;
                    }
                    string strStandardProject = dr["standardproject"].ToString();
                    //先用项目套餐里的单价

                    string temp = dr["price"].ToString();
                    // The price column holds name,price pairs; for "A,30,B,50" and project B the
                    // price is "50".
                    string[] arr = temp.Split(',');
                    for (int i = 0; i < arr.Count(); i += 2)
                    {
                        if (arr[i] == strStandardProject)
                        {
                            strProject = arr[i + 1];
                            break;
                        }
                    }
                    
                    if (strProject == "")
                    {
                        //项目套餐没有设置单价，就找项目设计里的单价
                        if (this.dtProject == null)
                        {
                            dtProject = LoadConfig.LoadProject(mysql);
                        }
                        foreach (DataRow dr1 in this.dtProject.Rows)
                        {
                            if (dr1["name"].ToString() == strStandardProject)
                            {
                                strProject = dr1["price"].ToString();
                                break;
                            }
                        }
                    }
                    this.strStandardPrice = strProject;
                    break;
                }
            }
            if (bTimesCard)
            {
                this.tbTimes.Visible = this.laTimes.Visible = true;
                // Shows the remaining times next to the balance, for example 300元,折10次.
                this.tbBalance.Text = this.tbBalance.Text + ",折" + strTimes + "次";
            }
            else
            {
                this.tbTimes.Visible = this.laTimes.Visible = false;
                this.tbTimes.Text = "0";
            }
        }

        /// <summary>
        /// Runs on each member match and each amount change. A type without bonus hides the box and
        /// forces "0"; otherwise the bonus comes from that type's rules for the typed amount.
        /// </summary>
        private void CalcLargress()
        {
            if (!AddMember.getMemberTypeLargress(this.mysql, this.strMemberType))
            {
                this.laLargess.Visible = this.tbLargess.Visible = false;
                this.tbLargess.Text = "0";
                return;
            }
            //增加赠送显示
            this.laLargess.Visible = this.tbLargess.Visible = LoadConfig.GetConfigBool(this.mysql, "Largess", false);
            this.tbLargess.Text = "0";
            if (this.tbLargess.Visible)
            {
                try
                {
                    // No amount means no bonus, so rule lookup is skipped.
                    if (this.tbAmount.Text == "" || this.tbAmount.Text == "0")
                    {
                        this.tbLargess.Text = "0";
                        return;
                    }
                    float d = float.Parse(this.tbAmount.Text);
                    this.dtRules = AddMember.getLargressRules(mysql, this.strMemberType);
                    string strValidity = "0";
                    this.tbLargess.Text = AddMember.getLargess(this.mysql, this.dtRules, d, out strValidity);
                    // A rule that returns a validity replaces the days taken from the member type.
                    if (strValidity != "")
                    {
                        this.nValidityDays = (int)float.Parse(strValidity);
                    }
                }
                catch (Exception ex)
                {
                    Speaker.Speak("充值金额计算有误,请联系技术支持。错误原因："+ex.ToString(), false, true);
                }
            }
        }

        /// <summary>
        /// CalcLargress rewrites the bonus text first, so the label sums the fresh values; amount
        /// 200 and bonus 50 show 确认充值250元.
        /// </summary>
        private void tbAmount_TextChanged(object sender, EventArgs e)
        {
            CalcLargress();
            this.btnOK.Text = "确认充值" + Utility.AddFloatStr(this.tbAmount.Text, this.tbLargess.Text) + "元";
        }

        internal string getLatestTimes()
        {
            return this.strLatestTimes;
        }

        private void tbKeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void tbLargess_TextChanged(object sender, EventArgs e)
        {
            this.btnOK.Text = "确认充值" + Utility.AddFloatStr(this.tbAmount.Text, this.tbLargess.Text) + "元";
        }

        /// <summary>
        /// Full-width commas are turned into ASCII commas before splitting; only parts accepted by
        /// Utility.isTel are kept, so an empty box gives an empty list.
        /// </summary>
        public List<string> getRefereeFriend()
        {
            string s = this.tbRefereeFriend.Text;
            s = s.Replace('，', ',');
            string[] arr = s.Split(',');
            List<string> l = new List<string>();
            foreach (string t in arr)
            {
                if (Utility.isTel(t))
                {
                    l.Add(t);
                }
            }
            return l;
        }

        /// <summary>
        /// Prompts for the card by recorded voice or by speech, depending on the TrueVoice setting.
        /// </summary>
        private void tbKeyword_Enter(object sender, EventArgs e)
        {
            if (Settings.getSettingBool("TrueVoice"))
            {
                Speaker.PlayVoice("请刷卡或输入卡号", true);
            }
            else
            {
                Speaker.Speak("请刷卡或输入卡号",false,true);
            }
        }

        /// <summary>
        /// Times multiplied by the per-use price fill the amount, which sets off the bonus
        /// recalculation. Example: 5 times at "30" gives "150"; a zero result formats as an empty
        /// string, which CalcLargress treats as no amount.
        /// </summary>
        private void tbTimes_TextChanged(object sender, EventArgs e)
        {
            float amount = Utility.MulFloatStr(this.tbTimes.Text, this.strStandardPrice);
            this.tbAmount.Text = amount.ToString("#.##");
        }

        /// <summary>
        /// Backslashes are doubled first, so the backslashes added before quotes are not doubled
        /// again; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Writes the chosen openid to the member row; if zero rows change, an error is shown and
        /// the flag stays false. On success Form1.AddOpenID also gets the new binding.
        /// </summary>
        private void btnBind_Click(object sender, EventArgs e)
        {
            BindWeixin bind = new BindWeixin(this.mysql);
            if (bind.ShowDialog() == DialogResult.OK)
            {
                this.strInfoOpenID = bind.getOpenID();
                string sql = "update member set openid = '" + EscapeSql(this.strInfoOpenID) + "' where memID = '" + EscapeSql(this.strInfoID) + "'";
                int iRet = this.mysql.executeSQL(sql);
                if (iRet == 0)
                {
                    Utility.ShowError("无法修改会员微信，请联系技术支持。");
                    return;
                }
                Form1.AddOpenID(strInfoOpenID, strInfoID, this.strInfoName, this.strInfoTel);
                this.bHasUpdateWeixin = true;
            }
        }

        internal bool hasUpdateWeixin()
        {
            return this.bHasUpdateWeixin;
        }
    }

    /// <summary>
    /// Speaks an announcement for a new card from an AddMember form, either as recorded clips
    /// (result, card number, balance) or as one spoken sentence with the type and balance.
    /// </summary>
    class ReportAddMember
    {
        private AddMember ad;
        public ReportAddMember(AddMember a)
        {
            this.ad = a;
        }
        public void ThreadProc()
        {
            if (Settings.getSettingBool("TrueVoice"))
            {
                Speaker.PlayVoice("开卡成功", false);
                Speaker.PlayVoice("卡号", false);
                Speaker.PlaySNVoice(this.ad.getID());
                Speaker.PlayVoice("卡内余额", false);
                Speaker.PlayNumberVoice(this.ad.getAmount());
                Speaker.PlayVoice("元", false);
            }
            else
            {
                string s = "开卡成功， 会员类型：" + this.ad.getMemberType() + ",卡内余额" + this.ad.getAmount() + "元。";
                Speaker.Speak(s,false,true);
            }
            
        }
    }
}
