/*
 * Edits the new-member promotion settings stored through LoadConfig. The constructor reads each
 * key into its control and fills the member type list with a fixed first entry followed by the
 * names from LoadMemberType. OK validates the text fields, writes all seven keys back and closes
 * with DialogResult.OK. Cancel or Escape closes with DialogResult.Cancel and writes nothing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 新会员促销：开卡若干天内的会员消费时立减金额和打折
    /// </summary>
    public partial class NewMemberSales : Form
    {
        /// <summary>
        /// Supplied by the caller; every read and write in this form goes through it, and the form
        /// never creates or disposes it.
        /// </summary>
        MySqlHelper mysql;

        public NewMemberSales(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            cbEnable.Checked = LoadConfig.GetConfigBool(mysql, "EnableNewMemberSales", false);
            tbDays.Text = LoadConfig.GetConfig(mysql, "NMSDays", false);
            // Added before the loaded names, so it always sits at index 0.
            cbMemberType.Items.Add("所有会员类型");
            DataTable dtType = LoadConfig.LoadMemberType(mysql);
            foreach (DataRow row in dtType.Rows)
            {
                cbMemberType.Items.Add(row["name"].ToString());
            }
            // Selecting index 0 first means that a stored type which is empty, or not among the
            // loaded names, leaves the first entry selected.
            cbMemberType.SelectedIndex = 0;
            string strType = LoadConfig.GetConfig(mysql, "NMSMemberType", false);
            if (cbMemberType.Items.Contains(strType))
            {
                cbMemberType.SelectedItem = strType;
            }
            cbSub.Checked = LoadConfig.GetConfigBool(mysql, "EnableNMSSub", false);
            tbSub.Text = LoadConfig.GetConfig(mysql, "NMSSub", false);
            cbDiscount.Checked = LoadConfig.GetConfigBool(mysql, "EnableNMSDiscount", false);
            tbDiscount.Text = LoadConfig.GetConfig(mysql, "NMSDiscount", false);
            Utility.SetFormLowSight(this, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Utility.isInt(tbDays.Text))
            {
                Speaker.SpeakError("请输入一个整数作为天数");
                return;
            }
            // Amounts are checked only when their box is ticked, so an unticked field such as
            // "abc" is saved as typed. The day count is checked even when the promotion is off.
            if ((cbSub.Checked && !Utility.isFloat(tbSub.Text)) || (cbDiscount.Checked && !Utility.isFloat(tbDiscount.Text)))
            {
                Speaker.SpeakError("请输入一个数字作为立减金额或折扣");
                return;
            }
            LoadConfig.SetConfigBool(mysql, "EnableNewMemberSales", cbEnable.Checked);
            LoadConfig.SetConfig(mysql, "NMSDays", tbDays.Text);
            // With a DropDownList combo, Text is the selected item, so choosing the first entry
            // saves that entry's literal text.
            LoadConfig.SetConfig(mysql, "NMSMemberType", cbMemberType.Text);
            LoadConfig.SetConfigBool(mysql, "EnableNMSSub", cbSub.Checked);
            LoadConfig.SetConfig(mysql, "NMSSub", tbSub.Text);
            LoadConfig.SetConfigBool(mysql, "EnableNMSDiscount", cbDiscount.Checked);
            LoadConfig.SetConfig(mysql, "NMSDiscount", tbDiscount.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void NewMemberSales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
