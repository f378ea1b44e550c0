/*
 * Builds a statistics window that turns DataTables of service records, already loaded by the
 * caller, into text lines in one list box. The four-argument constructor gives a per-project
 * summary of count, income, clock and commission. The ten-argument constructor calls Init, which
 * gives either one operator's report followed by a customer ranking or, when the operator name is
 * empty, a manager report. The manager report adds recharge, member, ledger and balance totals.
 * Each report only sets the title and appends strings to lbTotal; the buttons then text those
 * lines to a phone, copy them to the clipboard, or close the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYVADOR
{
    public class TotalOperator : System.Windows.Forms.Form
    {
        private System.Data.DataTable dtRecord;
        private System.Data.DataTable dtRecharge;
        private System.Data.DataTable dtAccount;
        private System.Data.DataTable dtProject;
        private System.Data.DataTable dtMember;
        /// <summary>
        /// Only set by the ten-argument constructor; InitManage queries members through it and
        /// btnSendTotal passes it to SendSMS.Send.
        /// </summary>
        private MySqlHelper mysql;
        /// <summary>
        /// strFrom and strTo are only used to build the window title.
        /// </summary>
        private string strFrom = "";
        private string strTo = "";
        /// <summary>
        /// Stays empty under the four-argument constructor, so the send handler returns at once in
        /// that mode.
        /// </summary>
        private string strTel = "";
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lbTotal;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnSendTotal;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Record rows need project, price, clock and cut columns; a price or cut that float.Parse
        /// cannot read throws out of this constructor, because InitProject catches only clock
        /// errors.
        /// </summary>
        public TotalOperator(DataTable project, DataTable record,string from,string to )
        {
            InitializeComponent();
            dtRecord = record;
            dtProject = project;
            strFrom = from;
            strTo = to;
            // This mode stores no phone number, so the send button is hidden.
            btnSendTotal.Visible = false;
            InitProject();
            Utility.SetFormLowSight(this, false);

        }
        /// <summary>
        /// 统计每个顾客的流水
        /// </summary>
        private void InitFans()
        {
            // Keys come from each record's name column, so a customer's count is their number of
            // rows; three rows named A and one named B give A:3 and B:1.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (DataRow dr in dtRecord.Rows)
            {
                string name = dr["name"].ToString();
                if (dic.ContainsKey(name))
                {
                    dic[name]++;
                }
                else
                {
                    dic.Add(name, 1);
                }
            }
            List<KeyValuePair<string, int>> ss = new List<KeyValuePair<string, int>>();
            foreach(KeyValuePair<string,int> d in dic)
            {
                ss.Add(d);
            }
            // Sorts by count in descending order, so the most frequent customers are listed first.
            ss.Sort((pair1, pair2) => { return pair2.Value.CompareTo(pair1.Value); });
            lbTotal.Items.Add("<----------------------------->");
            lbTotal.Items.Add("您的粉丝如下：");
            foreach (KeyValuePair<string, int> d in ss)
            {
                string mp = d.Key + ",\t次数:" + d.Value;
                lbTotal.Items.Add(mp);
            }
        }
        private void InitProject()
        {
            this.Text = "从" + strFrom + "到" + strTo + "的项目统计";
                // One Info per project: the first row creates it with times set to 1, and later
                // rows add to its totals.
                Dictionary<string, Info> _project = new Dictionary<string, Info>();
                foreach (DataRow dr in dtRecord.Rows)
                {
                    string strProject = dr["project"].ToString();
                    float fm = float.Parse(dr["price"].ToString());
                    float fclock = 0;
                    // A clock value that cannot be parsed counts as 0 instead of ending the
                    // report.
                    try
                    {
                        fclock = float.Parse(dr["clock"].ToString());
                    }
                    catch (Exception)
                    { 
                    }
                    float fcut = float.Parse(dr["cut"].ToString());
                    if (_project.ContainsKey(strProject))
                    {
                        _project[strProject].times++;
                        _project[strProject].fPrice += fm;
                        _project[strProject].fClock += fclock;
                        _project[strProject].fCut += fcut;
                    }
                    else
                    {
                        _project.Add(strProject, new Info(fm, fclock, fcut));
                    }
                }
                // fTotal sums income over all projects; projects with 300 and 150 give 总收入:450元.
                float fTotal = 0;
                foreach (KeyValuePair<string, Info> valuePair in _project)
                {
                    Info dItem = valuePair.Value;
                    fTotal += dItem.fPrice;
                    string strRecord = valuePair.Key + ": 次数: " + dItem.times + "次,总收入:" + dItem.fPrice + "元,总钟数:" + dItem.fClock+",总提成:"+dItem.fCut+"元";
                    lbTotal.Items.Add(strRecord);
                }
                lbTotal.Items.Add("总收入:" + fTotal+"元");
        }
        public TotalOperator(MySqlHelper sql, string from, string to, DataTable dtR, DataTable dtP, string strOperator, string tel, DataTable dtRe, DataTable dtAcc, DataTable dtMem)
        {
            InitializeComponent();
            mysql = sql;
            dtRecord = dtR;
            dtRecharge = dtRe;
            dtAccount = dtAcc;
            dtProject = dtP;
            dtMember = dtMem;
            strTel = tel;
            strFrom = from;
            strTo = to;
            // Init runs after all fields are set, because every report reads them.
            Init(strOperator);
            Utility.SetFormLowSight(this, false);
        }
        /// <summary>
        /// 得到某项目的时长
        /// </summary>
        /// <param name="strProjectName"></param>
        /// <returns></returns>
        private float getClock(string strProjectName)
        {
            // Returns the clock of the first project row whose name matches exactly, and 0 when no
            // row matches.
            foreach (DataRow dr in dtProject.Rows)
            {
                if (dr["name"].ToString() == strProjectName)
                {
                    return Utility.String2Float(dr["clock"].ToString());
                }
            }
            return 0;
        }
        private void Init(string strName)
        {
            try
            {
                // A non-empty operator name selects the personal report plus customer ranking; an
                // empty name selects the manager report.
                if (strName != "")
                {
                    InitOperator(strName);
                    InitFans();
                }
                else
                {
                    InitManage();
                }
            }
            catch (Exception)
            {
                // Any parse failure or missing column ends the report here with a spoken message;
                // lines already added stay in the list.
                Speaker.Speak("项目或姓名资料不符，无法统计", false, true);
            }
        }
        /// <summary>
        /// 单个操作人统计
        /// </summary>
        private void InitOperator(string strName)
        {

                this.Text = strName + "的按摩统计，从" + strFrom + "到" + strTo;
                getBell();
                Dictionary<string, float> dic = new Dictionary<string, float>();
                Dictionary<string, int> dCount = new Dictionary<string, int>();
                Dictionary<string, float> dicTimes = new Dictionary<string, float>();
                // Rows whose bell is exactly 排钟 count as cheekBell; every other value, including
                // an empty one, counts as nonBell.
                int nonBell = 0;/*点钟*/
                int cheekBell = 0;/*排钟*/
                float fTotalCash = 0;
                foreach (DataRow dr in dtRecord.Rows)
                {
                    string strProject = dr["project"].ToString();
                    float cut = float.Parse(dr["cut"].ToString());
                    float fClock = 0;
                    // Price and cut use float.Parse, so an unreadable value throws to Init's
                    // catch; only clock failures fall back to 0.
                    fTotalCash += float.Parse(dr["price"].ToString());
                    try
                    {
                        fClock = Utility.String2Float( dr["clock"].ToString());
                    }
                    catch (Exception)
                    {
                        fClock = 0;
                    }
                    string strBell = dr["bell"].ToString();
                    if (strBell == "排钟")
                    {
                        cheekBell++;
                    }
                    else
                    {
                        nonBell++;
                    }
                    // The three dictionaries always gain a key together, so dCount and dicTimes
                    // can be indexed by any key of dic. For example, rows for A with cuts 30 and
                    // 40 and clocks 1 and 1.5 give "A,次数：2,钟数：2.5，提成:70元".
                    if (!dic.ContainsKey(strProject))
                    {
                        dic.Add(strProject, cut);
                        dCount.Add(strProject, 1);
                        dicTimes.Add(strProject, fClock);
                    }
                    else
                    {
                        dic[strProject] += cut;
                        dicTimes[strProject] += fClock;
                        dCount[strProject]++;
                    }
                }
                float total = 0;
                float fTotalClock = 0;
                foreach (KeyValuePair<string, float> valuePair in dic)
                {
                    total += valuePair.Value;
                    fTotalClock += dicTimes[valuePair.Key];
                    string strRecord = valuePair.Key + ",次数：" + dCount[valuePair.Key] + ",钟数：" + dicTimes[valuePair.Key] + "，提成:" + valuePair.Value+"元";
                    lbTotal.Items.Add(strRecord);
                }
                lbTotal.Items.Add("点钟"+nonBell+"个");
                lbTotal.Items.Add("排钟"+cheekBell+"个");
                lbTotal.Items.Add("总流水收入: " +fTotalCash+"元");
                lbTotal.Items.Add("总钟数: " + fTotalClock+",共提成"+total+"元");
        }

        /// <summary>
        /// 按摩师的钟数给工资
        /// </summary>
        /// <param name="fTotal"></param>
        /// <returns></returns>
        private float GetSalary(float fTotal)
        {
            // Splits the clock total into tiers: up to 120 at 20, from 120 to 150 at 22, above 150
            // at 25, with a floor of 2500. For 160, f5=10, f4=30 and f3=120, so the salary is
            // 2400+660+250=3310. For 100 the result is 2000, which is raised to 2500.
            float f5 = fTotal - 150;
            f5 = f5 > 0 ? f5 : 0;
            float f4 = fTotal - f5-120;
            f4 = f4 > 0 ? f4 : 0;
            float f3 = fTotal - f5 - f4;
            float salary = f3 * 20 + f4 * 22 + f5 * 25;
            salary = salary < 2500 ? 2500 : salary;
            return salary;
        }
        /// <summary>
        /// 经理统计
        /// </summary>
        private void InitManage()
        {
            this.Text = "经营状况统计，从" + strFrom + "到" + strTo ;
            // Sending is hidden in the manager report.
            btnSendTotal.Visible = false;
            Dictionary<string, float> dic = new Dictionary<string, float>();
            Dictionary<string, int> dicCount = new Dictionary<string, int>();
            float fCashTotal = 0;
            float fICTotal = 0;
            float fInerTotal = 0;
            foreach (DataRow dr in dtRecord.Rows)
            {
                string strProject = dr["project"].ToString();
                // udClock holds the row's price, not its clock; it feeds per-project income and,
                // for cash rows, the cash total.
                float udClock = Utility.String2Float(dr["price"].ToString());
                fICTotal += Utility.String2Float(dr["cut"].ToString());
                fInerTotal += Utility.String2Float(dr["clock"].ToString());
                if (!dic.ContainsKey(strProject))
                {
                    dic.Add(strProject, udClock);
                    dicCount.Add(strProject, 1);
                }
                else
                {
                    dic[strProject] += udClock;
                    dicCount[strProject]++;
                }
                // Only rows whose pay is exactly 现金 count as cash.
                if (dr["pay"].ToString() == "现金")
                {
                    fCashTotal += udClock;
                }
            }
            // total sums every record's price, cash rows included; the cash share is listed
            // separately after it.
            float total = 0;
            foreach (KeyValuePair<string, float> valuePair in dic)
            {
                total += valuePair.Value;
                string strRecord = valuePair.Key + "，次数:" + dicCount[valuePair.Key] + ",收入" + valuePair.Value+"元";
                lbTotal.Items.Add(strRecord);
            }
            lbTotal.Items.Add("一共刷卡收入:" + total+"元");
            lbTotal.Items.Add("总钟数:"+fInerTotal);
            lbTotal.Items.Add("技师提成:" + fICTotal+"元");
            lbTotal.Items.Add("其中现金支付"+fCashTotal+"元");
            float fRechargeTotal = 0;
            float fGiveTotal = 0;
            int nCount = 0;
            foreach (DataRow dr in dtRecharge.Rows)
            {
                // nCount is the number of recharge rows; a largess or recharge value that
                // float.Parse rejects throws to Init's catch and ends the report.
                nCount++;
                fGiveTotal += float.Parse(dr["largess"].ToString());
                fRechargeTotal += float.Parse(dr["recharge"].ToString());
            }
            lbTotal.Items.Add("一共充值" + nCount.ToString() + "次，");
            lbTotal.Items.Add("充值金额" + fRechargeTotal.ToString("f1") + "元");
            lbTotal.Items.Add("赠送金额" + fGiveTotal.ToString("f1") + "元");
            try
            {
                // Paid money as a share of all money credited: 1000 recharged with 250 given gives
                // 1000/1250*100 = 80.00.
                float f = fRechargeTotal / (fRechargeTotal + fGiveTotal) * 100;
                lbTotal.Items.Add("折价率百分之" + f.ToString("f2"));
            }
            catch (Exception)
            {
            }
            // The member table passed in is only counted here, as new card openings.
            lbTotal.Items.Add("一共有"+dtMember.Rows.Count+"位新客人开卡");
            // 统计流水杂账
            float fIn = 0;
            float fOut = 0;
            foreach (DataRow dr in dtAccount.Rows)
            {
                try
                {
                    float fAccount = float.Parse(dr["amount"].ToString());
                    // Type 支出 counts as expense and every other type as income; a row with an
                    // unreadable amount is announced and skipped, and the loop goes on.
                    if (dr["type"].ToString() == "支出")
                    {
                        fOut += fAccount;
                    }
                    else
                    {
                        fIn += fAccount;
                    }
                }
                catch
                {
                    Speaker.Speak("流水账统计出错",false,true);
                }
            }
            lbTotal.Items.Add("其他流水收入" + fIn + "元,支出" + fOut + "元，结余" + (fIn - fOut)+"元");
            // Cash income is recharge plus cash payments plus ledger income; the balance then
            // subtracts commission and the given amount. For example, 1000+300+200=1500, and 1500
            // minus 400 and 250 gives 850.
            float inTotal = fRechargeTotal + fIn + fCashTotal;
            lbTotal.Items.Add("总现金收入(充值("+fRechargeTotal+") 加 现金收费("+fCashTotal+") 加 杂项收入("+fIn+")) 等于"+inTotal+"元");
            lbTotal.Items.Add("总结余(总现金收入(" + inTotal + ") 减 技师提成(" + fICTotal + ") 减 充值赠送(" + fGiveTotal + ")) 等于" + (inTotal - fICTotal-fGiveTotal) + "元");
            // Reads every member from the database again, separately from dtMember.
            string strSelect = "select * from member";
            DataTable dtTemp = mysql.getData(strSelect);
            float fBalanceTotal = 0;
            int blanceCount = 0;
            foreach (DataRow dr in dtTemp.Rows)
            {
                try
                {
                    // The counter rises before parsing, so a member whose balance fails to parse
                    // is still counted but adds nothing to the sum.
                    blanceCount++;
                    fBalanceTotal += float.Parse(dr["balance"].ToString());
                }
                catch
                {
                    Speaker.Speak("统计余额出错，请联系技术支持",false,true);
                }
                
            }
            lbTotal.Items.Add("系统中一共有"+blanceCount+"位客人");
            lbTotal.Items.Add("未消费的余额总值:" + fBalanceTotal.ToString("f1")+"元");
        }

        /// <summary>
        /// 得到按摩师的提成表
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, float> getCut()
        {
            // Maps project name to cut; a later row with the same name overwrites an earlier one,
            // and an unreadable cut becomes 0.
            Dictionary<string, float> dic = new Dictionary<string, float>();
            foreach (DataRow dr in dtProject.Rows)
            {
                // 如果这里解析错了，算0提成
                try
                {
                    dic[dr["name"].ToString()] = Convert.ToSingle(dr["cut"].ToString());
                }
                catch (Exception)
                {
                    dic[dr["name"].ToString()] = 0;
                }
            }
            return dic;
        }
        /// <summary>
        /// 得到每个项目的排钟值
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, float> getBell()
        {
            // Same shape as getCut, but reads the bell column.
            Dictionary<string, float> dic = new Dictionary<string, float>();
            foreach (DataRow dr in dtProject.Rows)
            {
                try
                {
                    dic[dr["name"].ToString()] = Convert.ToSingle(dr["bell"].ToString());
                }
                catch (Exception)
                {
                    dic[dr["name"].ToString()] = 0;
                }
            }
            return dic;
        }
        /// <summary>
        /// 得到每个项目的价格
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> getPrice()
        {
            // Maps name to price with int.Parse, so a non-integer price throws to the caller
            // instead of becoming 0.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (DataRow dr in dtProject.Rows)
            {
                dic[dr["name"].ToString()] = int.Parse(dr["price"].ToString());
            }
            return dic;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TotalOperator_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in InitializeComponent, lets the form see Escape even when a button
            // has focus.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnSendTotal_Click(object sender, EventArgs e)
        {
            // Without a phone number nothing is sent.
            if (strTel == "")
            {
                return;
            }
            // Joins the title and every list line with no separator between lines, then sends the
            // whole string to strTel through the SQL helper.
            string strRecord = this.Text + ":";
            foreach (string s in lbTotal.Items)
            {
                strRecord += s;
            }
            SendSMS.Send(mysql, strTel, strRecord, false);
            Speaker.PlayAction(true);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Ends each list line with a newline and puts the joined text on the clipboard.
            string strRecord = "";
            foreach (string s in lbTotal.Items)
            {
                strRecord += s + "\n";
            }
            Clipboard.SetDataObject(strRecord);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list box and three buttons; the send button starts visible, and only the
        /// first constructor or InitManage hides it.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbTotal = new System.Windows.Forms.ListBox();
            this.btnSendTotal = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(485, 271);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 41);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbTotal
            // 
            this.lbTotal.FormattingEnabled = true;
            this.lbTotal.ItemHeight = 18;
            this.lbTotal.Location = new System.Drawing.Point(12, 38);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.ScrollAlwaysVisible = true;
            this.lbTotal.Size = new System.Drawing.Size(704, 220);
            this.lbTotal.TabIndex = 0;
            // 
            // btnSendTotal
            // 
            this.btnSendTotal.Location = new System.Drawing.Point(262, 275);
            this.btnSendTotal.Name = "btnSendTotal";
            this.btnSendTotal.Size = new System.Drawing.Size(161, 35);
            this.btnSendTotal.TabIndex = 2;
            this.btnSendTotal.Text = "发送短信给按摩师";
            this.btnSendTotal.UseVisualStyleBackColor = true;
            this.btnSendTotal.Click += new System.EventHandler(this.btnSendTotal_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(96, 275);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(160, 35);
            this.button1.TabIndex = 1;
            this.button1.Text = "复制结果到剪切板";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // TotalOperator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 333);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSendTotal);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "TotalOperator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按技师统计";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TotalOperator_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion
    }
    // 统计DataRow
    public class Info
    {
        /// <summary>
        /// Starts at 1 because an Info is created when the first row of its project is read.
        /// </summary>
        public int times;
        public float fPrice;
        public float fClock;
        public float fCut;
        public Info(float price, float clock, float cut)
        {
            times = 1;
            fPrice = price;
            fClock = clock;
            fCut = cut;
        }
    }


}
