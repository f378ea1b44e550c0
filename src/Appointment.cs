/*
 * Dialog that collects one booking. The constructor loads members, operators and projects through
 * LoadConfig and keeps the plan table it is given. Typing in the keyword box matches a member and
 * fills in the name and phone, and btnOK checks the booking against the plan before the caller
 * reads the result through the get methods. The member id and openid stay empty for a guest who
 * matched no member. The operator openid is set only in btnOK, so it holds a value only after the
 * dialog returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 添加预约对话框。输入卡号、姓名或手机号码可带出会员，非会员直接填写姓名和电话
    /// </summary>
    public partial class Appointment : Form
    {
        /// <summary>
        /// Current service records used to check for operator conflicts; only btnOK reads them.
        /// </summary>
        private DataTable dtPlan;
        private DataTable dtMember;
        private DataTable dtOperator;
        private string strMemID = "";
        private string strOpenID = "";
        private string strOperatorOpenID = "";

        public Appointment(MySqlHelper mysql, DataTable plan)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            dtPlan = plan;
            dtMember = LoadConfig.LoadMember(mysql);
            dtOperator = LoadConfig.LoadOperator(mysql, false);
            foreach (DataRow row in dtOperator.Rows)
            {
                cbOperator.Items.Add(row["name"].ToString());
            }
            foreach (DataRow row in LoadConfig.LoadProject(mysql).Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            // Defaults to one hour ahead, so btnOK's past-time check passes unless the user moves
            // the time back.
            dtpTime.Value = DateTime.Now.AddHours(1);
        }

        public string getmemID() { return strMemID; }
        public string getName() { return tbName.Text; }
        public string getTel() { return tbTel.Text; }
        public string getOperator() { return cbOperator.Text; }
        public string getProject() { return cbProject.Text; }
        public DateTime getTime() { return dtpTime.Value; }
        public string getComment() { return tbComment.Text; }
        public string getOpenID() { return strOpenID; }
        public string getOperatorOpenID() { return strOperatorOpenID; }

        //根据卡号、姓名或手机号码查找会员
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            // Cleared on every keystroke so ids from an earlier match never outlive a changed
            // keyword; the name and phone boxes keep whatever they already held.
            strMemID = strOpenID = "";
            string colName = SwingCard.GetColName(Utility.ParseKeyword(tbKeyword.Text));
            foreach (DataRow row in dtMember.Rows)
            {
                // The first member whose chosen column equals the whole keyword wins; partial text
                // matches nothing.
                if (row[colName].ToString() == tbKeyword.Text)
                {
                    strMemID = row["memID"].ToString();
                    strOpenID = row["openid"].ToString();
                    tbName.Text = row["name"].ToString();
                    tbTel.Text = row["tel"].ToString();
                    break;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbName.Text == "")
            {
                Speaker.SpeakError("请输入预约客人的姓名");
                return;
            }
            if (dtpTime.Value < DateTime.Now)
            {
                Speaker.SpeakError("预约时间不能早于当前时间");
                return;
            }
            //预约时间技师仍在上钟则不能预约
            foreach (DataRow row in dtPlan.Rows)
            {
                // Only open records (closed not "是") belonging to the selected operator can block
                // the booking.
                if (row["operator"].ToString() != cbOperator.Text || row["closed"].ToString() == "是")
                    continue;
                int minutes = 0;
                // A duration that cannot be parsed counts as 0, so that record ends at its start
                // time.
                int.TryParse(row["minutes"].ToString(), out minutes);
                DateTime dtEnd = Convert.ToDateTime(row["starttime"]).AddMinutes(minutes);
                // Example: a start of 14:00 with 90 minutes gives 15:30, so a booking at 15:00 is
                // refused and one at 15:30 passes.
                if (dtpTime.Value < dtEnd)
                {
                    Utility.ShowError(cbOperator.Text + "正在上钟，" + dtEnd.ToString("HH:mm") + "才能下钟，请修改预约时间或技师。");
                    return;
                }
            }
            // Left empty when the chosen operator has notices turned off or no row matches the
            // name.
            strOperatorOpenID = "";
            foreach (DataRow row in dtOperator.Rows)
            {
                if (row["name"].ToString() == cbOperator.Text && row["weixinnotice"].ToString() == "是")
                {
                    strOperatorOpenID = row["openid"].ToString();
                    break;
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Appointment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
