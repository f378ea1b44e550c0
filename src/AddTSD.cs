/*
 * Dialog that edits one time-slot discount rule. The constructor fills the project and member-type
 * lists with an "all" entry at index 0, followed by the supplied names. SetInfo can then preload
 * an existing rule. After btnOK validates the input, the caller reads each field back as a string
 * through the get methods. The sign of the discount carries its kind: getDiscount prefixes "-" for
 * a fixed reduction, and SetInfo reads zero or below back as a reduction.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 添加或修改一个分时段优惠
    /// </summary>
    public partial class AddTSD : Form
    {
        public AddTSD(DataTable projects, DataTable memberTypes)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            cbProject.Items.Add("所有项目");
            foreach (DataRow row in projects.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            cbMemberType.Items.Add("所有会员类型");
            foreach (DataRow row in memberTypes.Rows)
            {
                cbMemberType.Items.Add(row["name"].ToString());
            }
            cbProject.SelectedIndex = 0;
            cbMemberType.SelectedIndex = 0;
            // Only the time of day is read back, so the defaults span the whole day from 00:00:01
            // to 23:59:59.
            dtpStart.Value = DateTime.Today.AddSeconds(1);
            dtpEnd.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
            rbDiscount.Checked = true;
        }

        /// <summary>
        /// 修改时显示原来的设置。折扣小于等于0为立减金额，大于0为折扣百分比
        /// </summary>
        public void SetInfo(DataRow row)
        {
            dtpStart.Value = DateTime.Parse(row["start"].ToString());
            dtpEnd.Value = DateTime.Parse(row["end"].ToString());
            string week = row["week"].ToString();
            for (int i = 0; i < clbWeek.Items.Count; i++)
            {
                // Item i is checked when the digit i+1 appears anywhere in the stored text, so
                // "1,3,7" checks items 0, 2 and 6.
                clbWeek.SetItemChecked(i, week.IndexOf((i + 1).ToString()) >= 0);
            }
            tbMonth.Text = row["month"].ToString();
            // A name not in the list gives IndexOf -1, which Math.Max turns into index 0, the
            // "all" entry.
            cbProject.SelectedIndex = Math.Max(0, cbProject.Items.IndexOf(row["project"].ToString()));
            cbMemberType.SelectedIndex = Math.Max(0, cbMemberType.Items.IndexOf(row["membertype"].ToString()));
            int discount = int.Parse(row["discount"].ToString());
            rbSub.Checked = discount <= 0;
            rbDiscount.Checked = discount > 0;
            // The box always shows the magnitude: -20 selects the reduction button and shows 20,
            // 85 selects the percentage button and shows 85, and 0 counts as a reduction.
            tbDiscount.Text = Math.Abs(discount).ToString();
        }

        public string getStart() { return dtpStart.Value.ToString("HH:mm:ss"); }
        public string getEnd() { return dtpEnd.Value.ToString("HH:mm:ss"); }
        //每周几，1为周一，7为周日，空为每天
        public string getWeek()
        {
            string week = "";
            for (int i = 0; i < clbWeek.Items.Count; i++)
            {
                if (clbWeek.GetItemChecked(i))
                {
                    // Checked items 0 and 4 build "1,5,", and the trim leaves "1,5".
                    week += (i + 1) + ",";
                }
            }
            return week.TrimEnd(',');
        }
        public string getMonth() { return tbMonth.Text; }
        public string getProject() { return cbProject.Text; }
        public string getMemberType() { return cbMemberType.Text; }
        public string getDiscount()
        {
            return rbSub.Checked ? "-" + tbDiscount.Text : tbDiscount.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only times of day are compared, so a slot cannot run past midnight.
            if (dtpEnd.Value.TimeOfDay <= dtpStart.Value.TimeOfDay)
            {
                Speaker.SpeakError("结束时间必须晚于开始时间");
                return;
            }
            int discount = 0;
            // Any input must be a non-negative integer; a percentage must also lie between 1 and
            // 100, while a reduction may be 0.
            if (!int.TryParse(tbDiscount.Text, out discount) || discount < 0 || (rbDiscount.Checked && (discount == 0 || discount > 100)))
            {
                Speaker.SpeakError("请输入正确的折扣或立减金额");
                return;
            }
            // Setting DialogResult closes a form shown modally, so no Close call is needed here.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void AddTSD_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
