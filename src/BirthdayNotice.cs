/*
 * Shows members whose birthday falls within a configured number of days from today and offers
 * actions on them: sending greeting SMS to selected members and extra numbers, copying numbers,
 * granting vouchers, and editing the related settings. The constructor's Init filters the member
 * table into dtTarget, sorts it, and fills lbMember and lsTel in that same order, so a list index
 * maps straight to a dtTarget row. Members whose birthday is today are collected in lsTelToday for
 * sendBirthdayNotice. Settings are read and written through LoadConfig with the shared
 * MySqlHelper. When nothing matches, the window closes itself unless bAlways is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public class BirthDayNotice : Form
    {
        /// <summary>
        /// Stays true until the first deactivation or until btnAddTel runs, so
        /// BirthdayNotice_Deactivate pulls the window back to the front only once.
        /// </summary>
        private Boolean bFirstRun = true;
        /// <summary>
        /// Phone numbers of the matched members, in lbMember order; the copy button uses it, and
        /// Init checks its count to decide whether to close.
        /// </summary>
        List<string> lsTel = new List<string>();
        /// <summary>
        /// Extra numbers entered through btnAddTel; each is 11 characters long and gets the raw
        /// template with no placeholder substitution.
        /// </summary>
        List<string> lsTelAdd = new List<string>();

        /// <summary>
        /// Members whose month and day equal today's, gathered by Init for sendBirthdayNotice.
        /// </summary>
        List<TodayMember> lsTelToday = new List<TodayMember>();
        /// <summary>
        /// Stays true while Init sets the checkboxes, so cbBirthdayNotice_CheckedChanged doesn't
        /// write the loaded value back; only that handler checks it.
        /// </summary>
        Boolean bInit = true;

        /// <summary>
        /// Name, number and birthday text of one member with a birthday today; strBirthday holds
        /// the year-2000 date as produced by DateTime.ToString.
        /// </summary>
        class TodayMember
        {
            public string strName = "";
            public string strTel = "";
            public string strBirthday = "";

            public TodayMember(string name, string tel, string day)
            {
                strName = name;
                strTel = tel;
                strBirthday = day;
            }
        }

        private DataTable dtMember = null;
        private MySqlHelper mysql;
        private DataTable dtTarget;

        public BirthDayNotice(MySqlHelper sql, DataTable dt, bool bAlways = false)
        {
            InitializeComponent();
            dtMember = dt;
            // Clone copies only the schema, so dtTarget starts as an empty table with the member
            // columns and Init appends the matched rows.
            dtTarget = dtMember.Clone();
            dtTarget.Rows.Clear();
            mysql = sql;
            Init(bAlways);
            Utility.SetFormLowSight(this, false);
            
        }
        private void Init(bool bAlways)
        {

            cbBirthdayNotice.Checked = LoadConfig.GetConfigBool(mysql, "BirthdayNotice", false);
            cbTodayNotice.Checked = LoadConfig.GetConfigBool(mysql, "BirthdayTodayNotice", false);
            tbPreDays.Text = LoadConfig.GetConfig(mysql, "BirthdayNoticeDays", false);
            bInit = false;
            // Read as an int for the date window; the text read above only fills the box.
            int iBirthdayNoticeDays = LoadConfig.GetConfigInt(mysql, "BirthdayNoticeDays", false);

            foreach (DataRow row in dtMember.Rows)
            {
                string strBirth = row["birthday"].ToString();
                if (strBirth == "")
                    continue;
                // Only rows with an empty birthday are skipped before this; any other text that
                // isn't a date makes DateTime.Parse throw, and Init has no catch.
                DateTime birth = DateTime.Parse(strBirth);
                /* 转化成2000年的日期 */
                birth = DateTime.Parse("2000-" + birth.ToString("MM-dd"));
                // Both sides use year 2000, so only month and day are compared; 2000 is a leap
                // year, so a 29 February birthday parses. Example: today 03-10 with 5 days gives
                // the window 2000-03-10 to 2000-03-15, and a birthday of 1985-03-12 becomes
                // 2000-03-12 and matches.
                string strNow = "2000-" + DateTime.Now.ToString("MM-dd");
                DateTime dt1 = DateTime.Parse(strNow);
                DateTime dt2 = dt1.AddDays(iBirthdayNoticeDays);

                if (birth >= dt1 && birth <= dt2)
                {
                    // The copy gets the 2000 date, so the "birthday asc" sort below orders by
                    // month and day, not by birth year.
                    DataRow target = dtTarget.Rows.Add(row.ItemArray);
                    target["birthday"] = birth.ToString();

                    /* 今日过生日的 */
                    if (birth == dt1)
                    {
                        lsTelToday.Add(new TodayMember(row["name"].ToString(), row["tel"].ToString(), target["birthday"].ToString()));
                    }
                }
            }


            // With no matches, the list and lsTel stay empty, and the check at the end closes the
            // form unless bAlways is true.
            if (dtTarget.Rows.Count == 0)
            {
                lsTel.Clear();
                lbMember.Items.Clear();
            }
            else
            {
                DataView dv = dtTarget.DefaultView;
                dv.Sort = "birthday asc";
                // ToTable fixes the sorted order, and the loop adds list items in that same order;
                // btnGroupSMS_Click relies on this when it indexes dtTarget by list position.
                dtTarget = dv.ToTable();
                foreach (DataRow row in dtTarget.Rows)
                {
                    lsTel.Add(row["tel"].ToString());

                    string birthday = row["birthday"].ToString();

                    DateTime dt = DateTime.Parse(birthday);
                    birthday = dt.ToString("MM月dd日");

                    string s = birthday + ":" + row["name"].ToString() + "(" + row["tel"].ToString() + ")";
                    lbMember.Items.Add(s);
                }
            }

            // bAlways keeps the window open even when no member matched.
            if (!bAlways && lsTel.Count() == 0)
            {
                this.Close();
                return;
            }
            return;
        }
        // ==================
        // 方法
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BirthdayNotice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Sends the template to each member in lsTelToday, but only if the today-notice setting is
        /// on when this is called. The birthday placeholder is filled with month and day; if the
        /// stored date text won't parse, the exception is swallowed and the placeholder stays in
        /// the message.
        /// </summary>
        public void sendBirthdayNotice()
        {
            if(!LoadConfig.GetConfigBool(mysql, "BirthdayTodayNotice", false))
                return;
            string strContent = LoadConfig.GetConfig(null, "BirthdaySMS", false);
            foreach (TodayMember member in lsTelToday)
            {
                string s = strContent.Replace("#姓名#", member.strName);
                try
                {
                    DateTime dt = DateTime.Parse(member.strBirthday);
                    string birth = dt.ToString("M月d日");
                    s = s.Replace("#生日日期#", birth);
                }
                catch (Exception)
                {
                }
                SendSMS.Send(null, member.strTel, s, true);
            }
        }
        /// <summary>
        /// Sends to every selected list entry plus every number in lsTelAdd. Each selected index
        /// reads dtTarget directly, which works because lbMember was filled from dtTarget in the
        /// same order. The count in the final message is selections plus extra numbers, e.g. 3
        /// selected and 2 added reports 5.
        /// </summary>
        private void btnGroupSMS_Click(object sender, EventArgs e)
        {
            
            ListBox.SelectedIndexCollection seleted = lbMember.SelectedIndices;
            if (seleted.Count == 0 && lsTelAdd.Count() == 0)
            {
                Utility.ShowInfo("没有目标号码可以发送短信。");
                return;
            }
            string strContent = LoadConfig.GetConfig(null, "BirthdaySMS", false);

            //发送祝福消息
            foreach (int i in seleted)
            {
                DataRow row = dtTarget.Rows[i];

                string s = strContent.Replace("#姓名#", row["name"].ToString());
                try
                {
                    DateTime dt = DateTime.Parse(row["birthday"].ToString());
                    string birth = dt.ToString("M月d日");
                    s = s.Replace("#生日日期#", birth);
                }
                catch (Exception)
                {
                }
                SendSMS.Send(null, row["tel"].ToString(), s, true);
            }
            foreach (var s in lsTelAdd)
            {
                SendSMS.Send(null, s, strContent, true);
            }
            //显示成功消息
            Utility.ShowInfo("成功为" + (seleted.Count + lsTelAdd.Count()).ToString() + "个号码发送生日祝福短信。");
            
        }

        /// <summary>
        /// Fires once, two seconds after the first deactivation, brings the window forward again,
        /// then stops itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.Activate();
            this.Focus();
            this.timer1.Stop();
        }

        private void BirthdayNotice_Deactivate(object sender, EventArgs e)
        {
            if (bFirstRun)
            {
                this.timer1.Start();
                this.Activate();
                this.Focus();
                bFirstRun = false;
            }
        }

        /// <summary>
        /// Puts the matched numbers on the clipboard, each followed by a newline.
        /// </summary>
        private void btnCopyTel_Click(object sender, EventArgs e)
        {
            if (lsTel.Count() == 0)
            {
                Utility.ShowError("目前没有即将过生日的会员");
                return;
            }
            string str = "";
            foreach (string s in lsTel)
            {
                str += s + Environment.NewLine;
            }
            Clipboard.SetDataObject(str);
        }

        private void cbBirthdayNotice_CheckedChanged(object sender, EventArgs e)
        {
            if (!bInit)
            {
                string s = cbBirthdayNotice.Checked ? "是" : "否";
                LoadConfig.SetConfig(mysql, "BirthdayNotice", s);
            }
        }

        /// <summary>
        /// Passes the sorted dtTarget, whose birthday column holds the year-2000 dates set in Init.
        /// </summary>
        private void btnGrantVoucher_Click(object sender, EventArgs e)
        {

            GrantVoucher dlg = new GrantVoucher(mysql, dtTarget);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Empty text is ignored so the field can be cleared while typing; a non-integer shows an
        /// error and isn't saved. Only Init reads the saved value, so a change applies the next
        /// time the form is built.
        /// </summary>
        private void tbPreDays_TextChanged(object sender, EventArgs e)
        {
            string s = tbPreDays.Text;
            if (s == "") return;
            if (!Utility.isInt(s))
            {
                Utility.ShowError("请输入一个整数作为提前提醒的天数。");
            }
            else
            {
                LoadConfig.SetConfig(mysql, "BirthdayNoticeDays", s);
            }

        }

        /// <summary>
        /// Edits the template that both the today notice and the group send read; it is saved only
        /// when the dialog returns OK.
        /// </summary>
        private void btnSetSMS_Click(object sender, EventArgs e)
        {
            string old = LoadConfig.GetConfig(null, "BirthdaySMS", false);
            AddComment dlg = new AddComment(old);
            dlg.setTitle("设置祝福短信内容");
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                old = dlg.getComment();
                LoadConfig.SetConfig(mysql, "BirthdaySMS", old);

            }
        }

        /// <summary>
        /// Prefills the dialog with the current extra numbers joined by commas, then replaces
        /// lsTelAdd with the new entry. Full-width commas become commas and line breaks are removed
        /// before splitting, and only 11-character pieces are kept, so "12345678901, 12345678901"
        /// keeps just the first, since the second piece starts with a space and has 12 characters.
        /// </summary>
        private void btnAddTel_Click(object sender, EventArgs e)
        {
            // Stopping the timer here keeps it from reactivating this form over the dialog opened
            // below.
            bFirstRun = false;
            timer1.Stop();
            String s = "";
            foreach (var items in lsTelAdd)
            {
                s += items + ",";
            }
            ;
            s = s.TrimEnd(new char[] { ',' });
            {
                AddComment dlg = new AddComment();
                dlg.setTels(s);
                dlg.setTitle("添加号码");
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string s2 = dlg.getComment();
                    s2 = s2.Replace("，", ",");
                    s2 = s2.Replace("\r\n", "");
                    string[] lss = s2.Split(new char[] { ',' });
                    lsTelAdd.Clear();
                    foreach (string items in lss)
                    {
                        if (items.Length == 11)
                        {
                            lsTelAdd.Add(items);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Writes the setting on every change, including the one made when Init loads the checkbox.
        /// </summary>
        private void cbTodayNotice_CheckedChanged(object sender, EventArgs e)
        {
            string s = cbTodayNotice.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "BirthdayTodayNotice", s);
        }

        private IContainer components = null;
        private Button btnGroupSMS;
        private Button btnCopyTel;
        private Button btnOK;
        private Timer timer1;
        private CheckBox cbBirthdayNotice;
        private Button btnGrantVoucher;
        private TextBox tbPreDays;
        private Label label3;
        private Label label4;
        private Button btnSetSMS;
        private Button btnAddTel;
        private ListBox lbMember;
        private CheckBox cbTodayNotice;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; lbMember uses MultiSimple selection so several members can be
        /// picked for the group send, and timer1 has a 2000 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnGroupSMS = new Button();
            this.btnCopyTel = new Button();
            this.btnOK = new Button();
            this.timer1 = new Timer(this.components);
            this.cbBirthdayNotice = new CheckBox();
            this.btnGrantVoucher = new Button();
            this.tbPreDays = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btnSetSMS = new Button();
            this.btnAddTel = new Button();
            this.lbMember = new ListBox();
            this.cbTodayNotice = new CheckBox();
            this.SuspendLayout();
            // 
            // btnGroupSMS
            // 
            this.btnGroupSMS.Location = new Point(229, 311);
            this.btnGroupSMS.Name = "btnGroupSMS";
            this.btnGroupSMS.Size = new Size(176, 37);
            this.btnGroupSMS.TabIndex = 5;
            this.btnGroupSMS.Text = "发送祝福短信";
            this.btnGroupSMS.UseVisualStyleBackColor = true;
            this.btnGroupSMS.Click += new EventHandler(this.btnGroupSMS_Click);
            // 
            // btnCopyTel
            // 
            this.btnCopyTel.AccessibleDescription = "复制电话号码到剪切板";
            this.btnCopyTel.Location = new Point(229, 358);
            this.btnCopyTel.Name = "btnCopyTel";
            this.btnCopyTel.Size = new Size(176, 37);
            this.btnCopyTel.TabIndex = 8;
            this.btnCopyTel.Text = "复制会员电话号码";
            this.btnCopyTel.UseVisualStyleBackColor = true;
            this.btnCopyTel.Click += new EventHandler(this.btnCopyTel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(432, 358);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(61, 37);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // cbBirthdayNotice
            // 
            this.cbBirthdayNotice.AutoSize = true;
            this.cbBirthdayNotice.Location = new Point(19, 10);
            this.cbBirthdayNotice.Name = "cbBirthdayNotice";
            this.cbBirthdayNotice.Size = new Size(141, 22);
            this.cbBirthdayNotice.TabIndex = 0;
            this.cbBirthdayNotice.Text = "会员生日提醒";
            this.cbBirthdayNotice.UseVisualStyleBackColor = true;
            this.cbBirthdayNotice.CheckedChanged += new EventHandler(this.cbBirthdayNotice_CheckedChanged);
            // 
            // btnGrantVoucher
            // 
            this.btnGrantVoucher.AccessibleDescription = "";
            this.btnGrantVoucher.Location = new Point(35, 354);
            this.btnGrantVoucher.Name = "btnGrantVoucher";
            this.btnGrantVoucher.Size = new Size(171, 37);
            this.btnGrantVoucher.TabIndex = 7;
            this.btnGrantVoucher.Text = "发送代金券";
            this.btnGrantVoucher.UseVisualStyleBackColor = true;
            this.btnGrantVoucher.Click += new EventHandler(this.btnGrantVoucher_Click);
            // 
            // tbPreDays
            // 
            this.tbPreDays.Location = new Point(239, 6);
            this.tbPreDays.Name = "tbPreDays";
            this.tbPreDays.Size = new Size(47, 28);
            this.tbPreDays.TabIndex = 1;
            this.tbPreDays.TextChanged += new EventHandler(this.tbPreDays_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(194, 11);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 18);
            this.label3.TabIndex = 10;
            this.label3.Text = "提前";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(292, 14);
            this.label4.Name = "label4";
            this.label4.Size = new Size(62, 18);
            this.label4.TabIndex = 11;
            this.label4.Text = "天提醒";
            // 
            // btnSetSMS
            // 
            this.btnSetSMS.Location = new Point(35, 311);
            this.btnSetSMS.Name = "btnSetSMS";
            this.btnSetSMS.Size = new Size(171, 37);
            this.btnSetSMS.TabIndex = 4;
            this.btnSetSMS.Text = "设置祝福短信内容";
            this.btnSetSMS.UseVisualStyleBackColor = true;
            this.btnSetSMS.Click += new EventHandler(this.btnSetSMS_Click);
            // 
            // btnAddTel
            // 
            this.btnAddTel.Location = new Point(422, 311);
            this.btnAddTel.Name = "btnAddTel";
            this.btnAddTel.Size = new Size(92, 37);
            this.btnAddTel.TabIndex = 6;
            this.btnAddTel.Text = "添加号码";
            this.btnAddTel.UseVisualStyleBackColor = true;
            this.btnAddTel.Click += new EventHandler(this.btnAddTel_Click);
            // 
            // lbMember
            // 
            this.lbMember.AccessibleDescription = "即将过生日的会员列表";
            this.lbMember.FormattingEnabled = true;
            this.lbMember.HorizontalScrollbar = true;
            this.lbMember.ItemHeight = 18;
            this.lbMember.Location = new Point(8, 74);
            this.lbMember.Name = "lbMember";
            this.lbMember.SelectionMode = SelectionMode.MultiSimple;
            this.lbMember.Size = new Size(515, 220);
            this.lbMember.TabIndex = 3;
            // 
            // cbTodayNotice
            // 
            this.cbTodayNotice.AutoSize = true;
            this.cbTodayNotice.Location = new Point(20, 39);
            this.cbTodayNotice.Name = "cbTodayNotice";
            this.cbTodayNotice.Size = new Size(249, 22);
            this.cbTodayNotice.TabIndex = 2;
            this.cbTodayNotice.Text = "自动发送当日生日祝福短信";
            this.cbTodayNotice.UseVisualStyleBackColor = true;
            this.cbTodayNotice.CheckedChanged += new EventHandler(this.cbTodayNotice_CheckedChanged);
            // 
            // BirthDayNotice
            // 
            this.AccessibleDescription = "";
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(537, 407);
            this.Controls.Add(this.cbTodayNotice);
            this.Controls.Add(this.lbMember);
            this.Controls.Add(this.btnAddTel);
            this.Controls.Add(this.btnSetSMS);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbPreDays);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnGrantVoucher);
            this.Controls.Add(this.cbBirthdayNotice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCopyTel);
            this.Controls.Add(this.btnGroupSMS);
            this.KeyPreview = true;
            this.Name = "BirthDayNotice";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "会员生日提醒";
            this.Deactivate += new EventHandler(this.BirthdayNotice_Deactivate);
            this.KeyDown += new KeyEventHandler(this.BirthdayNotice_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
