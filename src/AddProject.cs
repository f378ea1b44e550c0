/*
 * Presents a modal form for entering or editing one service project: its name, clock count,
 * minutes, card and cash prices, cuts, bell add-ons, bell price, discount flag and cut type. For
 * editing, SetInfo copies row n of the DataTable given to the constructor into the controls and
 * remembers n, so the duplicate-name check skips that row. On OK, GetInfo copies the text boxes
 * into the public string fields, and CheckInfo then validates them. The form closes with
 * DialogResult.OK only if every check passes; otherwise an error is spoken. The cash price and the
 * per-payment prices are kept as one comma-joined string, which SetInfo splits and getCashPrice
 * joins again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYVADOR
{
    public class AddProject : Form
    {
        /// <summary>
        /// Existing projects, read by SetInfo and scanned by CheckSame for name clashes; when null,
        /// CheckSame accepts any name.
        /// </summary>
        private DataTable dtProject;
        private MySqlHelper mysql;
        private IContainer components = null;
        private TextBox tbPrice;
        private TextBox tbCut;
        private TextBox tbBell;
        private TextBox tbCashBell;
        private TextBox tbCashCut;
        private TextBox tbCashPrice;
        private Button btnOK;
        private Button btnCancle;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private CheckBox cbDiscount;
        private RadioButton rbCutRate;
        private RadioButton rbCutPrice;

        /// <summary>
        /// Filled by GetInfo from the text boxes when OK is pressed; CheckInfo may then replace an
        /// empty strMinutes with "0".
        /// </summary>
        public string strProjectName = "";
        public string strClock = "";
        public string strMinutes = "";
        public string strPrice = "";
        public string strCut = "";
        public string strBell = "";
        public string strCashPrice = "";
        public string strCashCut = "";
        public string strCashBell = "";
        /// <summary>
        /// Cut type code: "固定" for a fixed amount, "比例" for a rate, "设置" for the hidden
        /// per-operator option. The radio-button handlers set it, so the constructor checking
        /// rbCutPrice replaces this initial value.
        /// </summary>
        public string strCutType = "比例";
        /// <summary>
        /// Index of the row being edited, or -1 for a new project; CheckSame skips this row.
        /// </summary>
        private int nCheck = -1;
        private RadioButton rbOperatorCutSetting;
        private TextBox tbName;
        private Label label1;
        private Label label8;
        private TextBox tbClock;
        private Label laMinutes;
        private TextBox tbMinutes;
        private Label laBellPrice;
        private TextBox tbBellPrice;
        private Button btnPaymentPrice;
        /// <summary>
        /// The part of the stored cashprice after the first comma; empty when there is none.
        /// </summary>
        public string strPaymentPrice = "";

        public AddProject(MySqlHelper sql, DataTable dt)
        {
            this.InitializeComponent();
            this.mysql = sql;
            // The bell price box and its label are shown only when the BellPrice config flag is
            // true, but the box is still validated when hidden.
            tbBellPrice.Visible = laBellPrice.Visible = LoadConfig.GetConfigBool(mysql, "BellPrice", false);
            // This fires rbCutPrice_CheckedChanged, which InitializeComponent has already wired,
            // so strCutType starts as the fixed type and both cut boxes are enabled.
            this.rbCutPrice.Checked = true;
            this.tbCut.Enabled = this.tbCashCut.Enabled = true;
            this.dtProject = dt;
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Loads row n into the controls and returns the project name. If any step throws, for
        /// example when n is out of range or a column is missing, it returns an empty string, and
        /// controls filled before the failure keep their new values.
        /// </summary>
        public string SetInfo(int n)
        {
            try
            {
                DataRow dataRow = this.dtProject.Rows[n];
                this.nCheck = n;
                this.tbName.Text = dataRow["name"].ToString();
                this.tbClock.Text = dataRow["clock"].ToString();
                this.tbMinutes.Text = dataRow["minutes"].ToString();
                this.tbPrice.Text = dataRow["price"].ToString();
                this.tbBellPrice.Text = dataRow["bellprice"].ToString();
                this.tbCut.Text = dataRow["cut"].ToString();
                this.tbBell.Text = dataRow["bell"].ToString();
                this.tbCashCut.Text = dataRow["cashcut"].ToString();
                this.tbCashBell.Text = dataRow["cashbell"].ToString();
                // cashprice holds the cash price, optionally followed by a comma and the
                // per-payment price text. For "80,x=70" the comma is at 2, giving "80" and "x=70".
                // A comma at index 0 fails i > 0, so the whole string stays as the cash price.
                string strPrice = dataRow["cashprice"].ToString();
                int i=strPrice.IndexOf(',');
                if (i > 0)
                {
                    strCashPrice = strPrice.Substring(0, i);
                    strPaymentPrice = strPrice.Substring(i + 1, strPrice.Length - 1 - i);
                }
                else
                {
                    strCashPrice = strPrice;
                    strPaymentPrice = "";
                }
                this.tbCashPrice.Text = strCashPrice;
                // Any cuttype other than the fixed one, including the per-operator code, selects
                // the rate button. Checking it unchecks rbCutPrice, whose handler then disables
                // the cut boxes.
                if (dataRow["cuttype"].ToString() == "固定")
                {
                    this.rbCutPrice.Checked = true;
                }
                else
                {
                    this.rbCutRate.Checked = true;
                }
                // Discount is stored as "是" or "否", the same strings getDiscount returns.
                this.cbDiscount.Checked = (dataRow["discount"].ToString() == "是");
                return this.tbName.Text;
            }
            catch (Exception)
            {
            }
            return "";
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // GetInfo must run first because CheckInfo validates the string fields it fills.
            this.GetInfo();
            if (this.CheckInfo())
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }
            Speaker.PlayFailed();
            Speaker.Speak("项目信息不正确，请完善项目信息", false, true);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure. Empty optional boxes are rewritten to
        /// "0" in the controls, although GetInfo has already defaulted strBell and strCashBell. The
        /// cut boxes are tested from their text rather than from strCut, so an empty cut is tested
        /// as empty text, not as GetInfo's "-1". In rate mode the cut boxes are not checked at all.
        /// </summary>
        private bool CheckInfo()
        {
            if (this.strProjectName.Length == 0 || this.strPrice.Length == 0 || this.strClock.Length == 0 || this.strCashPrice.Length == 0)
            {
                Speaker.SpeakError("项目信息不完整，请补全项目信息");
                return false;
            }
            if (strMinutes == "")
            {
                strMinutes = "0";
            }
            else if (!Utility.isInt(strMinutes))
            {
                Speaker.SpeakError("请输入一个整数字作为项目服务时长分钟数");
                return false;
            }
            if (this.rbCutPrice.Checked && (!Utility.isFloat(this.tbCut.Text) || !Utility.isFloat(this.tbCashCut.Text)))
            {
                Speaker.SpeakError("请输入一个数字作为项目提成");
                return false;
            }
            if (this.tbBell.Text == "")
            {
                this.tbBell.Text = "0";
            }
            else if (!Utility.isFloat(this.tbBell.Text))
            {
                Speaker.SpeakError("请输入一个数字作为项目点钟附加提成");
                return false;
            }
            if (this.tbCashBell.Text == "")
            {
                this.tbCashBell.Text = "0";
            }
            else if (!Utility.isFloat(this.tbCashBell.Text))
            {
                Speaker.SpeakError("请输入一个数字作为项目现金点钟附加提成");
                return false;
            }
            if (this.tbBellPrice.Text == "")
            {
                this.tbBellPrice.Text = "0";
            }
            else if (!Utility.isFloat(this.tbBellPrice.Text))
            {
                Speaker.SpeakError("请输入一个数字作为项目点钟加价");
                return false;
            }
            // The name check comes last, so a duplicate is reported only after all other fields
            // pass.
            if (!this.CheckSame())
            {
                Speaker.SpeakError("已经存在名为" + this.tbName.Text + "的项目");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the box text, which CheckInfo has set to "0" if it was empty.
        /// </summary>
        public string getBellPrice()
        {
            return this.tbBellPrice.Text;
        }

        /// <summary>
        /// Returns false if any row other than nCheck has exactly the same name, compared as
        /// ordinal string equality. num is incremented on both branches so that it stays equal to
        /// the current row index.
        /// </summary>
        private bool CheckSame()
        {
            if (this.dtProject == null)
            {
                return true;
            }
            int num = 0;
            foreach (DataRow dataRow in dtProject.Rows)
            {
                if (num == this.nCheck)
                {
                    num++;
                }
                else
                {
                    num++;
                    if (dataRow["name"].ToString() == this.tbName.Text)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void GetInfo()
        {
            this.strProjectName = this.tbName.Text;
            this.strClock = this.tbClock.Text;
            this.strMinutes = this.tbMinutes.Text;
            this.strPrice = this.tbPrice.Text;
            this.strCut = this.tbCut.Text;
            // An empty cut becomes "-1", while empty bell values become "0".
            if (this.strCut == "")
            {
                this.strCut = "-1";
            }
            this.strBell = this.tbBell.Text;
            if (this.strBell == "")
            {
                this.strBell = "0";
            }
            this.strCashPrice = this.tbCashPrice.Text;
            this.strCashCut = this.tbCashCut.Text;
            if (this.strCashCut == "")
            {
                this.strCashCut = "-1";
            }
            this.strCashBell = this.tbCashBell.Text;
            if (this.strCashBell == "")
            {
                this.strCashBell = "0";
            }
        }

        public string getDiscount()
        {
            if (!this.cbDiscount.Checked)
            {
                return "否";
            }
            return "是";
        }

        private void rbCutRate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbCutRate.Checked)
            {
                this.strCutType = "比例";
            }
        }

        private void rbCutPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbCutPrice.Checked)
            {
                this.strCutType = "固定";
            }
            // The cut boxes are editable only in fixed-amount mode. This line runs on both check
            // and uncheck, so selecting another button disables them.
            this.tbCut.Enabled = this.tbCashCut.Enabled = this.rbCutPrice.Checked;
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches this handler even when a text box has focus.
        /// </summary>
        private void AddProject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbOperatorCutSetting.Checked)
            {
                this.strCutType = "设置";
            }
        }

        /// <summary>
        /// Needs a non-empty PaymentType config value, which is passed to SetPaymentPrice along
        /// with the current per-payment text; cancelling that dialog keeps the old value.
        /// </summary>
        private void btnPaymentPrice_Click(object sender, EventArgs e)
        {
            string strPayment = LoadConfig.GetConfig(mysql, "PaymentType", false);
            if (strPayment == "")
            {
                Utility.ShowError("请先设置支付方式");
                return;
            }
            SetPaymentPrice frm = new SetPaymentPrice(strPayment,this.strPaymentPrice);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.strPaymentPrice = frm.getPrice();
            }
        }

        /// <summary>
        /// Rebuilds the cashprice format that SetInfo splits: "80" and "x=70" give "80,x=70". With
        /// no per-payment text, only the cash price is returned.
        /// </summary>
        internal string getCashPrice()
        {
            if (this.strPaymentPrice == "")
            {
                return this.strCashPrice;
            }
            return this.strCashPrice +","+ this.strPaymentPrice;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the controls; rbOperatorCutSetting is created hidden and
        /// cbDiscount starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPrice = new TextBox();
            this.tbCut = new TextBox();
            this.tbBell = new TextBox();
            this.tbCashBell = new TextBox();
            this.tbCashCut = new TextBox();
            this.tbCashPrice = new TextBox();
            this.btnOK = new Button();
            this.btnCancle = new Button();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.cbDiscount = new CheckBox();
            this.rbCutRate = new RadioButton();
            this.rbCutPrice = new RadioButton();
            this.rbOperatorCutSetting = new RadioButton();
            this.tbName = new TextBox();
            this.label1 = new Label();
            this.label8 = new Label();
            this.tbClock = new TextBox();
            this.laMinutes = new Label();
            this.tbMinutes = new TextBox();
            this.laBellPrice = new Label();
            this.tbBellPrice = new TextBox();
            this.btnPaymentPrice = new Button();
            base.SuspendLayout();
            this.tbPrice.AccessibleDescription = "请输入刷卡项目价格";
            this.tbPrice.Location = new Point(84, 152);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new Size(60, 28);
            this.tbPrice.TabIndex = 7;
            this.tbCut.AccessibleDescription = "请输入刷卡项目提成";
            this.tbCut.Location = new Point(208, 152);
            this.tbCut.Name = "tbCut";
            this.tbCut.Size = new Size(60, 28);
            this.tbCut.TabIndex = 8;
            this.tbBell.AccessibleDescription = "请输入刷卡点钟附加提成金额或比例";
            this.tbBell.Location = new Point(310, 152);
            this.tbBell.Name = "tbBell";
            this.tbBell.Size = new Size(60, 28);
            this.tbBell.TabIndex = 9;
            this.tbCashBell.AccessibleDescription = "请输入现金点钟附加提成金额或比例";
            this.tbCashBell.Location = new Point(314, 222);
            this.tbCashBell.Name = "tbCashBell";
            this.tbCashBell.Size = new Size(60, 28);
            this.tbCashBell.TabIndex = 13;
            this.tbCashCut.AccessibleDescription = "请输入现金项目提成";
            this.tbCashCut.Location = new Point(212, 222);
            this.tbCashCut.Name = "tbCashCut";
            this.tbCashCut.Size = new Size(60, 28);
            this.tbCashCut.TabIndex = 12;
            this.tbCashPrice.AccessibleDescription = "请输入现金项目价格";
            this.tbCashPrice.Location = new Point(88, 222);
            this.tbCashPrice.Name = "tbCashPrice";
            this.tbCashPrice.Size = new Size(60, 28);
            this.tbCashPrice.TabIndex = 10;
            this.btnOK.Location = new Point(189, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(86, 32);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancle.Location = new Point(307, 334);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(68, 29);
            this.btnCancle.TabIndex = 16;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new EventHandler(btnCancle_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(81, 131);
            this.label2.Name = "label2";
            this.label2.Size = new Size(89, 18);
            this.label2.TabIndex = 20;
            this.label2.Text = "*刷卡价格";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(205, 131);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 18);
            this.label3.TabIndex = 21;
            this.label3.Text = "*提成";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(307, 131);
            this.label4.Name = "label4";
            this.label4.Size = new Size(116, 18);
            this.label4.TabIndex = 22;
            this.label4.Text = "点钟附加提成";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(307, 202);
            this.label5.Name = "label5";
            this.label5.Size = new Size(116, 18);
            this.label5.TabIndex = 25;
            this.label5.Text = "点钟附加提成";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(205, 202);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 18);
            this.label6.TabIndex = 24;
            this.label6.Text = "*提成";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(81, 202);
            this.label7.Name = "label7";
            this.label7.Size = new Size(89, 18);
            this.label7.TabIndex = 23;
            this.label7.Text = "*现金价格";
            this.cbDiscount.AutoSize = true;
            this.cbDiscount.Checked = true;
            this.cbDiscount.CheckState = CheckState.Checked;
            this.cbDiscount.Location = new Point(350, 52);
            this.cbDiscount.Name = "cbDiscount";
            this.cbDiscount.Size = new Size(141, 22);
            this.cbDiscount.TabIndex = 3;
            this.cbDiscount.Text = "是否参与打折";
            this.cbDiscount.UseVisualStyleBackColor = true;
            this.rbCutRate.AutoSize = true;
            this.rbCutRate.Location = new Point(224, 91);
            this.rbCutRate.Name = "rbCutRate";
            this.rbCutRate.Size = new Size(158, 22);
            this.rbCutRate.TabIndex = 5;
            this.rbCutRate.TabStop = true;
            this.rbCutRate.Text = "按技师比例提成";
            this.rbCutRate.UseVisualStyleBackColor = true;
            this.rbCutRate.CheckedChanged += new EventHandler(rbCutRate_CheckedChanged);
            this.rbCutPrice.AutoSize = true;
            this.rbCutPrice.Location = new Point(60, 91);
            this.rbCutPrice.Name = "rbCutPrice";
            this.rbCutPrice.Size = new Size(158, 22);
            this.rbCutPrice.TabIndex = 4;
            this.rbCutPrice.TabStop = true;
            this.rbCutPrice.Text = "按固定金额提成";
            this.rbCutPrice.UseVisualStyleBackColor = true;
            this.rbCutPrice.CheckedChanged += new EventHandler(rbCutPrice_CheckedChanged);
            this.rbOperatorCutSetting.AutoSize = true;
            this.rbOperatorCutSetting.Location = new Point(403, 91);
            this.rbOperatorCutSetting.Name = "rbOperatorCutSetting";
            this.rbOperatorCutSetting.Size = new Size(158, 22);
            this.rbOperatorCutSetting.TabIndex = 6;
            this.rbOperatorCutSetting.TabStop = true;
            this.rbOperatorCutSetting.Text = "按技师设置提成";
            this.rbOperatorCutSetting.UseVisualStyleBackColor = true;
            this.rbOperatorCutSetting.Visible = false;
            this.rbOperatorCutSetting.CheckedChanged += new EventHandler(radioButton1_CheckedChanged);
            this.tbName.AccessibleDescription = "请输入项目名称";
            this.tbName.Location = new Point(74, 46);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(119, 28);
            this.tbName.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(71, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 18);
            this.label1.TabIndex = 17;
            this.label1.Text = "*项目名称";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(198, 17);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 18);
            this.label8.TabIndex = 18;
            this.label8.Text = "*钟数";
            this.tbClock.AccessibleDescription = "请输入项目的钟数，小时为单位";
            this.tbClock.Location = new Point(201, 46);
            this.tbClock.Name = "tbClock";
            this.tbClock.Size = new Size(55, 28);
            this.tbClock.TabIndex = 1;
            this.laMinutes.AutoSize = true;
            this.laMinutes.Location = new Point(277, 17);
            this.laMinutes.Name = "laMinutes";
            this.laMinutes.Size = new Size(89, 18);
            this.laMinutes.TabIndex = 19;
            this.laMinutes.Text = "*服务时长";
            this.tbMinutes.AccessibleDescription = "请输入项目的服务时长，分钟为单位";
            this.tbMinutes.Location = new Point(280, 46);
            this.tbMinutes.Name = "tbMinutes";
            this.tbMinutes.Size = new Size(55, 28);
            this.tbMinutes.TabIndex = 2;
            this.laBellPrice.AutoSize = true;
            this.laBellPrice.Location = new Point(98, 279);
            this.laBellPrice.Name = "laBellPrice";
            this.laBellPrice.Size = new Size(80, 18);
            this.laBellPrice.TabIndex = 26;
            this.laBellPrice.Text = "点钟加价";
            this.tbBellPrice.AccessibleDescription = "请输入点钟增加的价格";
            this.tbBellPrice.Location = new Point(192, 274);
            this.tbBellPrice.Name = "tbBellPrice";
            this.tbBellPrice.Size = new Size(60, 28);
            this.tbBellPrice.TabIndex = 14;
            this.btnPaymentPrice.AccessibleDescription = "按照支付方式设置现金价格";
            this.btnPaymentPrice.Location = new Point(156, 221);
            this.btnPaymentPrice.Name = "btnPaymentPrice";
            this.btnPaymentPrice.Size = new Size(42, 29);
            this.btnPaymentPrice.TabIndex = 11;
            this.btnPaymentPrice.Text = ">>";
            this.btnPaymentPrice.UseVisualStyleBackColor = true;
            this.btnPaymentPrice.Click += new EventHandler(btnPaymentPrice_Click);
            base.AutoScaleDimensions = new SizeF(9f, 18f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(591, 396);
            base.Controls.Add(this.btnPaymentPrice);
            base.Controls.Add(this.laBellPrice);
            base.Controls.Add(this.tbBellPrice);
            base.Controls.Add(this.laMinutes);
            base.Controls.Add(this.tbMinutes);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.tbClock);
            base.Controls.Add(this.rbOperatorCutSetting);
            base.Controls.Add(this.rbCutPrice);
            base.Controls.Add(this.rbCutRate);
            base.Controls.Add(this.cbDiscount);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnCancle);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.tbCashBell);
            base.Controls.Add(this.tbCashCut);
            base.Controls.Add(this.tbCashPrice);
            base.Controls.Add(this.tbBell);
            base.Controls.Add(this.tbCut);
            base.Controls.Add(this.tbPrice);
            base.Controls.Add(this.tbName);
            base.KeyPreview = true;
            base.Name = "AddProject";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "添加项目";
            base.KeyDown += new KeyEventHandler(AddProject_KeyDown);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
