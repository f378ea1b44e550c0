/*
 * A dialog for adding a member type, or editing one when built from an existing DataRow, whose
 * public get methods return the entered values as strings. Yes/no flags come back as "是" or "否",
 * an empty minimum comes back as "0", and the validity comes back empty when unchecked. The
 * project price and cut strings live in two fields: the edit constructor fills them from the row,
 * and they are replaced only when the SetProjectPrice dialog returns OK. btnOK closes with OK only
 * after Check passes. The Discount, Validity and Largess settings decide which controls are shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace CYVADOR
{
    /// <summary>
    /// 添加会员类型对话框
    /// </summary>
    public partial class AddMemberType : Form
    {
        /// <summary>
        /// Connection helper passed in by the caller and reused for every settings, project and
        /// member type lookup made by this form.
        /// </summary>
        MySqlHelper mysql;
        /// <summary>
        /// 当前是修改，而不是添加
        /// </summary>
        bool bModify;
        /// <summary>
        /// Held as an opaque string: it comes from the row or from getPriceString and is passed
        /// back to SetProjectPrice as its starting value, but this form never parses it.
        /// </summary>
        string strProjectPrice = "";
        /// <summary>
        /// Same handling as strProjectPrice, but filled through getCutString.
        /// </summary>
        string strProjectCut = "";
        /// <summary>
        /// 添加构造函数
        /// </summary>
        /// <param name="sql"></param>
        public AddMemberType(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            //如果不允许设置折扣类型
            if (!LoadConfig.GetConfigBool(mysql, "Discount", false))
            {
                // With discounts switched off, the rate box is hidden and fixed at "100", so
                // getRate still returns a value and Check skips rate validation.
                tbRate.Visible = laRate.Visible = false;
                tbRate.Text = "100";
            }
            //如果不允许设置有效期
            if (!LoadConfig.GetConfigBool(mysql, "Validity", false))
            {
                cbValidity.Visible = false;
                tbValidityDays.Visible = false;
                laValidityDays.Visible = false;
            }
            // The times card starts unchecked, so the standard project picker stays hidden until
            // cbTimesCard_CheckedChanged shows it.
            cbTimesCard.Checked = false;
            laStandardProject.Visible = cbStandardProject.Visible = false;
            //取出所有项目
            DataTable project = LoadConfig.LoadProject(mysql);

            // Project names are added in table order, so combo index i matches row i.
            foreach (DataRow row in project.Rows)
            {
                cbStandardProject.Items.Add(row["name"].ToString());
            }
            // The days box stays disabled until cbValidity is checked; cbValidity_CheckedChanged
            // keeps the two in step.
            tbValidityDays.Enabled = false;
            cbLargress.Visible = LoadConfig.GetConfigBool(mysql, "Largess", false);
            Utility.SetFormLowSight(this, false);
        }
        /// <summary>
        /// 修改构造函数
        /// </summary>
        /// <param name="mysql"></param>
        /// <param name="row"></param>
        public AddMemberType(MySqlHelper mysql, DataRow row)
        {
            InitializeComponent();
            bModify = true;
            this.mysql = mysql;
            // The stored row is copied into the controls; largress is compared to "是", the same
            // string getLargress writes.
            tbName.Text = row["name"].ToString();
            tbRate.Text = row["rate"].ToString();
            cbLargress.Checked = (row["largress"].ToString() == "是");
            strProjectPrice = row["price"].ToString();
            strProjectCut = row["cut"].ToString();
            tbMin.Text = row["min"].ToString();
            //如果不允许设置折扣类型
            if (!LoadConfig.GetConfigBool(mysql, "Discount", false))
            {
                tbRate.Visible = laRate.Visible = false;
                // In edit mode too, a stored rate is overwritten with "100" when discounts are
                // off.
                tbRate.Text = "100";
            }
            //如果允许设置有效期
            if (LoadConfig.GetConfigBool(mysql, "Validity", false))
            {
                // The validity column holds either a day count or something that fails isInt. For
                // example, "30" checks the box and shows 30, while any non-integer leaves it
                // unchecked and the box disabled.
                string str = row["validity"].ToString();
                cbValidity.Checked = Utility.isInt(str);
                if (cbValidity.Checked) tbValidityDays.Text = str;
                else tbValidityDays.Enabled = false;                
            }
            else
            {
                cbValidity.Visible = tbValidityDays.Visible = laValidityDays.Visible = false;
            }
            cbTimesCard.Checked = (row["timescard"].ToString() == "是");
            laStandardProject.Visible = cbStandardProject.Visible = cbTimesCard.Checked;
            string standardproject = row["standardproject"].ToString();
            //取出所有项目
            DataTable project = LoadConfig.LoadProject(mysql);
            // index remembers where the stored standard project sits among the loaded names. If
            // the name is not found it stays -1 and nothing is selected, so Check rejects a times
            // card until one is chosen.
            int i = 0;
            int index = -1;
            foreach (DataRow rowTemp in project.Rows)
            {
                string strProjectName = rowTemp["name"].ToString();
                cbStandardProject.Items.Add(strProjectName);
                if (standardproject == strProjectName) index = i;
                i++;
            }
            if (index >= 0) cbStandardProject.SelectedIndex = index;
            this.Text = "修改会员类型";
            Utility.SetFormLowSight(this, false);
        }
        //响应键盘事件
        private void AddMemberType_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape reaches this handler even while a child
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        /// <summary>
        /// 读取最低充值
        /// </summary>
        /// <returns></returns>
        public string getMin()
        {
            // An empty minimum means no limit and is reported as "0". Any other text is returned
            // as typed, and Check has already verified it with isFloat.
            if (tbMin.Text == "")
            {
                return "0";
            }
            return tbMin.Text;
        }
        /// <summary>
        /// 取得折算项目
        /// </summary>
        /// <returns></returns>
        public string getStandardProject()
        {
            // With a DropDownList style this is the selected name, or empty when nothing is
            // selected.
            return cbStandardProject.Text;
        }
        public string getTimesCard()
        {
            if (!cbTimesCard.Checked)
            {
                return "否";
            }
            return "是";
        }        
        //确定
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If Check fails it has already reported the problem, and the dialog stays open for
            // correction.
            if (!Check()) return;
            DialogResult = DialogResult.OK;
            Close();
        }
        public string getValidity()
        {
            // An unchecked box gives an empty string whatever is typed in the days box.
            if (cbValidity.Checked)
            {
                return tbValidityDays.Text;
            }
            return "";
        }
        public string getName()
        {
            return tbName.Text;
        }
        public string getRate()
        {
            // The rate is returned as typed; it is "100" whenever discounts are disabled.
            return tbRate.Text;
        }
        public string getLargress()
        {
            if (!cbLargress.Checked)
            {
                return "否";
            }
            return "是";
        }
        public string getProjectPrice()
        {
            return strProjectPrice;
        }
        public string getProjectCut()
        {
            return strProjectCut;
        }
        //检查数据输入
        private bool Check()
        {
            //如果会员类型为空
            if (tbName.Text == "")
            {
                // The checks run in order and stop at the first failure, so only one message is
                // given per OK press.
                Speaker.Speak("请输入会员类型名字", false, true);
                Speaker.PlayFailed();
                return false;
            }
            //如果存在相同的会员类型名字
            if (!CheckSameName())
            {
                Speaker.SpeakError("会员类型不能使用相同的名字");
                return false;
            }
            //如果充值限额有错误
            if (tbMin.Text != "" && !Utility.isFloat(tbMin.Text))
            {
                Speaker.SpeakError("请输入一个数字作为充值最低限额");
                return false;
            }
            //如果没有选择折算项目
            if (cbTimesCard.Checked && cbStandardProject.Text == "")
            {
                // This is the only check that shows an error instead of speaking it.
                Utility.ShowError("请为次卡会员类型选择折算项目");
                return false;
            }
            //如果有效期输入不正确
            if (cbValidity.Checked && !Utility.isInt(tbValidityDays.Text))
            {
                Speaker.SpeakError("请输入正确的有效期天数");
                return false;
            }
            //如果允许设置折扣
            if (LoadConfig.GetConfigBool(mysql, "Discount", false))
            {
                //如果没有输入会员折扣率
                if (!Utility.isFloat(tbRate.Text))
                {
                    Speaker.Speak("请输入折扣率,百分之前面的数字", false, true);
                    Speaker.PlayFailed();
                    return false;
                }
                //如果折扣率为0
                float rate = float.Parse(tbRate.Text);
                // Values within 1e-06 of zero, such as "0" or "0.0000001", are treated as zero and
                // rejected.
                if(Math.Abs(rate) < 1e-06)
                {
                    Speaker.Speak("折扣率不能为0", false, true);
                    Speaker.PlayFailed();
                    return false;
                }
            }                        
            return true;
        }
        /// <summary>
        /// 检查是否具有同样的会员名字
        /// </summary>
        /// <returns></returns>
        private bool CheckSameName()
        {
            //如果是修改会员类型，就不用检查重名了
            if (bModify) return true;
            // In add mode the typed name is compared by exact string equality against every
            // existing member type name.
            DataTable dtMemberType = LoadConfig.LoadMemberType(mysql);
            foreach (DataRow row in dtMemberType.Rows)
            {

                if (tbName.Text == row["name"].ToString())
                {
                    return false;
                }
            }
            return true;
        }
        private void btnSetProjectPrice_Click(object sender, EventArgs e)
        {
            DataTable project = LoadConfig.LoadProject(mysql);
            List<string> lsProject = new List<string>();
            foreach (DataRow row in project.Rows)
            {
                lsProject.Add(row["name"].ToString());
            }
            // The dialog gets the current type name, every project name and the current price
            // string. Cancelling it keeps the previous string.
            SetProjectPrice form = new SetProjectPrice(tbName.Text, lsProject, strProjectPrice);
            if (form.ShowDialog() == DialogResult.OK)
            {
                strProjectPrice = form.getPriceString();
            }
        }
        //按下取消键
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        //使能disable输入框
        private void cbValidity_CheckedChanged(object sender, EventArgs e)
        {
            tbValidityDays.Enabled = cbValidity.Checked;
        }
        //设置项目提成
        private void btnSetProjectCut_Click(object sender, EventArgs e)
        {
            DataTable project = LoadConfig.LoadProject(mysql);
            List<string> lsProject = new List<string>();
            foreach (DataRow row in project.Rows)
            {
                lsProject.Add(row["name"].ToString());
            }
            SetProjectPrice form = new SetProjectPrice(tbName.Text, lsProject, strProjectCut);
            // The same dialog is reused for cuts: setCutTitle switches its title, and getCutString
            // reads its result.
            form.setCutTitle();
            if (form.ShowDialog() == DialogResult.OK)
            {
                strProjectCut = form.getCutString();
            }
        }

        private void cbTimesCard_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the label and picker together only while the times card is checked.
            laStandardProject.Visible = cbStandardProject.Visible = cbTimesCard.Checked;
        }
    }
}
