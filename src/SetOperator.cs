/*
 * Dialog for adding or editing one technician record: name, phone, branch, commission mode,
 * per-project cuts, ladder cut, per-project price, WeChat open ID and a notice flag. The add
 * constructor starts blank. The edit constructor parses a comma-joined summary string and reads
 * the other fields from the row at the given index of the shared operator table. Sub-dialogs
 * replace their string fields only when they return OK. btnOK_Click closes with OK only after
 * Check passes, so callers read the getters once ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CYVADOR
{
    public class SetOperator : Form
    {
        /// <summary>
        /// Per-project cut segments, each followed by a comma, which getCutRate appends after the
        /// base rate; empty when none were set.
        /// </summary>
        string strCutEach = "";
        /// <summary>
        /// Name the record had when the dialog opened; stays empty when adding.
        /// </summary>
        string strLastName = "";
        string strOpenID = "";
        /// <summary>
        /// Row index in dtOperator being edited, or -1 when adding; CheckSame skips this row so a
        /// record may keep its own name.
        /// </summary>
        int nModify =-1;
        string strLadderCut = "";
        string strPrice="";
        /// <summary>
        /// Notice flag stored as the text "是" or "否", kept in step with cbWeixinNotice by its
        /// CheckedChanged handler.
        /// </summary>
        string strWeixinNotice = "否";
        DataTable dtOperator;
        MySqlHelper mysql;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbCutRate;
        private System.Windows.Forms.RadioButton rbProjectSame;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbCutRate;
        private System.Windows.Forms.Label laLocation;
        private System.Windows.Forms.Button btnSetProjectEach;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cbLocation;
        private System.Windows.Forms.Button tbBindWeixin;
        private System.Windows.Forms.Button btnLadderCut;
        private System.Windows.Forms.Button btnSetProjectPrice;
        private System.Windows.Forms.CheckBox cbWeixinNotice;

        public SetOperator(MySqlHelper sql, DataTable dtop)
        {
            InitializeComponent();
            mysql = sql;
            dtOperator = dtop;
            tbCutRate.Enabled = false;
            tbCutRate.Text = "0";
            InitLocation(Settings.getSettingString("Location"));
            Utility.SetFormLowSight(this, false);
         }
        /// <summary>
        /// Item 0 is the designer's all-branches entry, so loaded branch names start at index 1 and
        /// nIndex tracks that offset. If no name equals strLocation, the selection stays at 0. In
        /// local database mode the branch controls are hidden and index 0 is chosen without a
        /// query.
        /// </summary>
        private void InitLocation(string strLocation)
        {
            if(Settings.isLocalDB())
            {
                laLocation.Visible = false;
                cbLocation.Visible = false;
                cbLocation.SelectedIndex = 0;
                return ;
            }
            DataTable dt = LoadConfig.LoadLocation(mysql);
            int nIndex = 1;
            cbLocation.SelectedIndex = 0;
            foreach (DataRow row in dt.Rows)
            {
                cbLocation.Items.Add(row["name"].ToString());
                if(strLocation == row["name"].ToString())
                {
                    cbLocation.SelectedIndex = nIndex;
                }

                nIndex++;
            }
        }
        public SetOperator(MySqlHelper sql, DataTable dtop,string str,int nIndex)
        {
            InitializeComponent();
            mysql = sql;
            dtOperator = dtop;
            nModify = nIndex;
            DataRow dr = dtOperator.Rows[nIndex];
            // Setting Checked to true fires cbWeixinNotice_CheckedChanged, which sets
            // strWeixinNotice to "是"; when false, the default "否" already matches.
            cbWeixinNotice.Checked = dr["weixinnotice"].ToString()=="是"?true:false;
            // str is read as name, phone, branch and base rate, then any per-project cut segments;
            // with fewer than four fields, data[3] throws IndexOutOfRangeException.
            string[] data = str.Split(',');
            tbName.Text = data[0];
            strLastName = data[0];
            tbTel.Text = data[1];
            InitLocation(data[2]);
            strLadderCut = dtop.Rows[nIndex]["laddercut"].ToString();
            strPrice = dtop.Rows[nIndex]["price"].ToString();
           
            strOpenID = dtop.Rows[nIndex]["openid"].ToString();
          
            string  str2= data[3];
            // Everything after the base rate is rejoined with a trailing comma: for
            // "n,t,l,10,a,b", str2 is "10" and strCutEach becomes "a,b,".
            for (int i = 4; i < data.Count(); i++)
            {
                strCutEach += data[i]+",";
                    
             }
            // A base rate of "0" means uniform per-project commission, so the rate box is locked
            // at 0; any other value selects proportional mode and shows the rate.
            if(str2 =="0")
            {
                rbProjectSame.Checked = true;
                tbCutRate.Enabled = false;
                tbCutRate.Text = "0";
            }
            else
            {
                rbCutRate.Checked = true;
                tbCutRate.Text = str2;
                tbCutRate.Enabled = true;
            }
            Utility.SetFormLowSight(this, false);
        }

        public string getLastName()
        {
            return strLastName;
        }

        public string getName()
        {
            return tbName.Text;
        }

        public string getTel()
        {
            return tbTel.Text;
        }
        public string getLocation()
        {
            return cbLocation.Text;
        }
        
        public string getOpenID()
        {
            return strOpenID;
        }
        public string getLadderCut()
        {
            return strLadderCut;
        }

        /// <summary>
        /// Returns the base rate alone, or the rate joined to the per-project segments; continuing
        /// the example above, this gives "10,a,b,". In uniform mode the rate part is "0".
        /// </summary>
        public string getCutRate()
        {
            if(strCutEach != "")
            {
                return tbCutRate.Text + "," + strCutEach;
            }

            return tbCutRate.Text;
        }

        /// <summary>
        /// Name and phone failures are spoken through Speaker, while a duplicate name is shown in a
        /// message box; btnOK_Click then plays the failure sound.
        /// </summary>
        private bool Check()
        {
            if(tbName.Text == "")
            {
                Speaker.Speak("技师的名字不能为空",false,true);
                return false;
            }

            if(!Utility.isTel(tbTel.Text))
            {
                Speaker.Speak("请输入正确的手机号码",false,true);
                return false;
            }

            if (!CheckSame())
            {
                MessageBox.Show("已经存在名为" + tbName.Text + "的技师,请修改技师名字");
                return false;
            }

          
            return true;
        }

        /// <summary>
        /// Matches rows by position rather than by key, so nModify must agree with the row order of
        /// dtOperator as passed in.
        /// </summary>
        private bool CheckSame()
        {
            int index=0;
            foreach(DataRow row in dtOperator.Rows)
            {
                if(index == nModify)
                {
                    index++;
                    continue;
                }
                index++;
                if (row["name"].ToString() == tbName.Text)
                {
                    return false;

                }
            }

            return true;
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Escape closes without setting DialogResult, which a modal form reports as Cancel;
        /// KeyPreview lets the form see the key before the focused control does.
        /// </summary>
        private void SetOperator_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void rbCutRate_CheckedChanged(object sender, EventArgs e)
        {
            tbCutRate.Enabled=rbCutRate.Checked;
        }

        /// <summary>
        /// Only resets the rate text; enabling and disabling the box is left to
        /// rbCutRate_CheckedChanged, which fires when the radio pair switches.
        /// </summary>
        private void rbProjectCut_CheckedChanged(object sender, EventArgs e)
        {
            if(rbProjectSame.Checked)
            {
                tbCutRate.Text = "0";
            }
        }

        /// <summary>
        /// Cancelling the sub-dialog keeps the previous segments; the same holds for the ladder
        /// cut, price and open ID dialogs below.
        /// </summary>
        private void btnSetProjectEach_Click(object sender, EventArgs e)
        {
            SetProjectCutEach form = new SetProjectCutEach(mysql,strCutEach);
            if (form.ShowDialog() == DialogResult.OK)
            {
                strCutEach= form.getCuts();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if(!Check())
            {
                Speaker.PlayFailed();
                return ;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void tbBindWeixin_Click(object sender, EventArgs e)
        {
            BindWeixin bind = new BindWeixin(mysql);
            if (bind.ShowDialog() == DialogResult.OK)
            {
                strOpenID = bind.getOpenID();
            }
        }

        private void btnLadderCut_Click(object sender, EventArgs e)
        {
            SetLadderCut form = new SetLadderCut(strLadderCut);
            if (form.ShowDialog() == DialogResult.OK)
            {
                strLadderCut = form.getLadderCut();
            }
        }

        public string getPrice()
        {

            return strPrice;
        }
        private void btnSetProjectPrice_Click(object sender, EventArgs e)
        {
            // Per-project prices are unavailable with a local database; the message is shown and
            // strPrice is left unchanged.
            if (Settings.isLocalDB())
            {
                Utility.ShowInfo("此功能为网络版高级功能，本地版无法使用。如需使用此功能，请联系技术支持手机或微信100-000-00000升级网络版。");
                return;
            }

            SetProjectOperatorPrice form = new SetProjectOperatorPrice(mysql,strPrice);

            if (form.ShowDialog() == DialogResult.OK)
            {
                strPrice = form.getPrice();
            }
        }

        public string getWeixinNotice()
        {

            return strWeixinNotice;
        }

        private void cbWeixinNotice_CheckedChanged(object sender, EventArgs e)
        {
            strWeixinNotice = cbWeixinNotice.Checked ? "是" : "否";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnReturn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.rbCutRate = new System.Windows.Forms.RadioButton();
            this.rbProjectSame = new System.Windows.Forms.RadioButton();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCutRate = new System.Windows.Forms.TextBox();
            this.laLocation = new System.Windows.Forms.Label();
            this.btnSetProjectEach = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbLocation = new System.Windows.Forms.ComboBox();
            this.tbBindWeixin = new System.Windows.Forms.Button();
            this.btnLadderCut = new System.Windows.Forms.Button();
            this.btnSetProjectPrice = new System.Windows.Forms.Button();
            this.cbWeixinNotice = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请输入技师姓名";
            this.tbName.AccessibleName = "";
            this.tbName.Location = new System.Drawing.Point(59, 17);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(86, 28);
            this.tbName.TabIndex = 0;
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(190, 377);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(93, 37);
            this.btnReturn.TabIndex = 11;
            this.btnReturn.Text = "取消";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 18);
            this.label1.TabIndex = 12;
            this.label1.Text = "姓名";
            // 
            // rbCutRate
            // 
            this.rbCutRate.AccessibleDescription = "根据项目价格，按照提成比例计算";
            this.rbCutRate.AutoSize = true;
            this.rbCutRate.Location = new System.Drawing.Point(12, 233);
            this.rbCutRate.Name = "rbCutRate";
            this.rbCutRate.Size = new System.Drawing.Size(122, 22);
            this.rbCutRate.TabIndex = 5;
            this.rbCutRate.TabStop = true;
            this.rbCutRate.Text = "按比例提成";
            this.rbCutRate.UseVisualStyleBackColor = true;
            this.rbCutRate.CheckedChanged += new System.EventHandler(this.rbCutRate_CheckedChanged);
            // 
            // rbProjectSame
            // 
            this.rbProjectSame.AccessibleDescription = "每位技师按照项目的提成设置统一提成";
            this.rbProjectSame.AutoSize = true;
            this.rbProjectSame.Checked = true;
            this.rbProjectSame.Location = new System.Drawing.Point(12, 194);
            this.rbProjectSame.Name = "rbProjectSame";
            this.rbProjectSame.Size = new System.Drawing.Size(158, 22);
            this.rbProjectSame.TabIndex = 4;
            this.rbProjectSame.TabStop = true;
            this.rbProjectSame.Text = "按项目统一提成";
            this.rbProjectSame.UseVisualStyleBackColor = true;
            this.rbProjectSame.CheckedChanged += new System.EventHandler(this.rbProjectCut_CheckedChanged);
            // 
            // tbTel
            // 
            this.tbTel.AccessibleDescription = "请输入技师电话";
            this.tbTel.AccessibleName = "";
            this.tbTel.Location = new System.Drawing.Point(61, 111);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(180, 28);
            this.tbTel.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 18);
            this.label2.TabIndex = 13;
            this.label2.Text = "电话";
            // 
            // tbCutRate
            // 
            this.tbCutRate.AccessibleDescription = "提成比例，请输入百分之前面的数字";
            this.tbCutRate.Location = new System.Drawing.Point(134, 229);
            this.tbCutRate.Name = "tbCutRate";
            this.tbCutRate.Size = new System.Drawing.Size(43, 28);
            this.tbCutRate.TabIndex = 6;
            this.tbCutRate.Text = "0";
            // 
            // laLocation
            // 
            this.laLocation.AutoSize = true;
            this.laLocation.Location = new System.Drawing.Point(16, 153);
            this.laLocation.Name = "laLocation";
            this.laLocation.Size = new System.Drawing.Size(80, 18);
            this.laLocation.TabIndex = 14;
            this.laLocation.Text = "工作分店";
            // 
            // btnSetProjectEach
            // 
            this.btnSetProjectEach.AccessibleDescription = "设置各个项目的特殊提成";
            this.btnSetProjectEach.Location = new System.Drawing.Point(19, 280);
            this.btnSetProjectEach.Name = "btnSetProjectEach";
            this.btnSetProjectEach.Size = new System.Drawing.Size(163, 36);
            this.btnSetProjectEach.TabIndex = 7;
            this.btnSetProjectEach.Text = "设置特殊项目提成";
            this.btnSetProjectEach.UseVisualStyleBackColor = true;
            this.btnSetProjectEach.Click += new System.EventHandler(this.btnSetProjectEach_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(89, 377);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 37);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbLocation
            // 
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Items.AddRange(new object[] {
            "所有分店"});
            this.cbLocation.Location = new System.Drawing.Point(102, 145);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(181, 26);
            this.cbLocation.TabIndex = 3;
            // 
            // tbBindWeixin
            // 
            this.tbBindWeixin.Location = new System.Drawing.Point(61, 63);
            this.tbBindWeixin.Name = "tbBindWeixin";
            this.tbBindWeixin.Size = new System.Drawing.Size(93, 28);
            this.tbBindWeixin.TabIndex = 2;
            this.tbBindWeixin.Text = "绑定微信";
            this.tbBindWeixin.UseVisualStyleBackColor = true;
            this.tbBindWeixin.Click += new System.EventHandler(this.tbBindWeixin_Click);
            // 
            // btnLadderCut
            // 
            this.btnLadderCut.AccessibleDescription = "设置技师的阶梯提成方式";
            this.btnLadderCut.Location = new System.Drawing.Point(188, 280);
            this.btnLadderCut.Name = "btnLadderCut";
            this.btnLadderCut.Size = new System.Drawing.Size(163, 36);
            this.btnLadderCut.TabIndex = 9;
            this.btnLadderCut.Text = "设置阶梯式提成";
            this.btnLadderCut.UseVisualStyleBackColor = true;
            this.btnLadderCut.Click += new System.EventHandler(this.btnLadderCut_Click);
            // 
            // btnSetProjectPrice
            // 
            this.btnSetProjectPrice.AccessibleDescription = "设置各个项目的特殊价格";
            this.btnSetProjectPrice.Location = new System.Drawing.Point(19, 322);
            this.btnSetProjectPrice.Name = "btnSetProjectPrice";
            this.btnSetProjectPrice.Size = new System.Drawing.Size(163, 36);
            this.btnSetProjectPrice.TabIndex = 8;
            this.btnSetProjectPrice.Text = "设置特殊项目价格";
            this.btnSetProjectPrice.UseVisualStyleBackColor = true;
            this.btnSetProjectPrice.Click += new System.EventHandler(this.btnSetProjectPrice_Click);
            // 
            // cbWeixinNotice
            // 
            this.cbWeixinNotice.AutoSize = true;
            this.cbWeixinNotice.Location = new System.Drawing.Point(173, 67);
            this.cbWeixinNotice.Name = "cbWeixinNotice";
            this.cbWeixinNotice.Size = new System.Drawing.Size(177, 22);
            this.cbWeixinNotice.TabIndex = 15;
            this.cbWeixinNotice.Text = "是否接收微信通知";
            this.cbWeixinNotice.UseVisualStyleBackColor = true;
            this.cbWeixinNotice.CheckedChanged += new System.EventHandler(this.cbWeixinNotice_CheckedChanged);
            // 
            // SetOperator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 425);
            this.Controls.Add(this.cbWeixinNotice);
            this.Controls.Add(this.btnSetProjectPrice);
            this.Controls.Add(this.btnLadderCut);
            this.Controls.Add(this.tbBindWeixin);
            this.Controls.Add(this.cbLocation);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSetProjectEach);
            this.Controls.Add(this.laLocation);
            this.Controls.Add(this.tbCutRate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.rbProjectSame);
            this.Controls.Add(this.rbCutRate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.tbName);
            this.KeyPreview = true;
            this.Name = "SetOperator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "增加技师";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetOperator_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
