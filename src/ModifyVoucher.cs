/*
 * Edits one voucher in a dialog. The constructor lists the projects loaded through
 * LoadConfig.LoadProject behind an empty first entry, SetInfo copies a voucher row into the
 * fields, and the getters hand the edited values back as strings after the dialog returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 修改一张代金券
    /// </summary>
    public partial class ModifyVoucher : Form
    {
        public ModifyVoucher(MySqlHelper mysql)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            //空项目表示所有项目都可使用
            cbProject.Items.Add("");
            foreach (DataRow row in LoadConfig.LoadProject(mysql).Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
        }

        public void SetInfo(DataRow row)
        {
            tbName.Text = row["name"].ToString();
            tbMemID.Text = row["memID"].ToString();
            tbAmount.Text = row["amount"].ToString();
            // A project missing from the list makes IndexOf return -1, which Math.Max turns into
            // 0, the empty entry.
            cbProject.SelectedIndex = Math.Max(0, cbProject.Items.IndexOf(row["project"].ToString()));
            dtpValidity.Value = DateTime.Parse(row["validity"].ToString());
        }

        public string getName() { return tbName.Text; }
        public string getMemID() { return tbMemID.Text; }
        public string getAmount() { return tbAmount.Text; }
        public string getProject() { return cbProject.Text; }
        /// <summary>
        /// The returned string keeps the time part of the picker's value, even though the picker
        /// shows only the date.
        /// </summary>
        public string getValidity() { return dtpValidity.Value.ToString("yyyy-MM-dd HH:mm:ss"); }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int amount = 0;
            // Only a positive whole number passes: "50" is accepted, while "0", "-5" or "12.5"
            // keep the dialog open.
            if (!int.TryParse(tbAmount.Text, out amount) || amount <= 0)
            {
                Speaker.SpeakError("请输入正确的代金券金额");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ModifyVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
