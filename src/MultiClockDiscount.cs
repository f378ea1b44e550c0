/*
 * Maintains the multi-clock discount rules. The form lists the rows of the multidiscount table and
 * inserts a new rule from the project, clock-count, amount and member-type inputs. It deletes the
 * selected rule by its Id and stores a global on/off switch in config under
 * EnableMultiClockDiscount. After every successful insert or delete, LoadDiscount re-reads the
 * table, so dtDiscount and the list box hold the same rows in the same order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 多钟打折：同一项目消费满若干钟时立减金额(multidiscount表)，会员类型为空表示所有会员类型
    /// </summary>
    public partial class MultiClockDiscount : Form
    {
        MySqlHelper mysql;
        /// <summary>
        /// Rows behind lbDiscount; row i is shown as list item i, which btnDel_Click relies on to
        /// find the Id to delete.
        /// </summary>
        DataTable dtDiscount;

        public MultiClockDiscount(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            DataTable dtProject = LoadConfig.LoadProject(mysql);
            foreach (DataRow row in dtProject.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            // Index 0 is the all-member-types entry; btnAdd_Click stores an empty membertype for
            // it, and LoadDiscount shows an empty value back as this entry.
            cbMemberType.Items.Add("所有会员类型");
            DataTable dtType = LoadConfig.LoadMemberType(mysql);
            foreach (DataRow row in dtType.Rows)
            {
                cbMemberType.Items.Add(row["name"].ToString());
            }
            cbMemberType.SelectedIndex = 0;
            cbEnable.Checked = LoadConfig.GetConfigBool(mysql, "EnableMultiClockDiscount", false);
            LoadDiscount();
            Utility.SetFormLowSight(this, false);
        }

        private void LoadDiscount()
        {
            lbDiscount.Items.Clear();
            dtDiscount = LoadConfig.LoadMultiClockDiscount(mysql);
            foreach (DataRow row in dtDiscount.Rows)
            {
                // For example, a row with project 足疗, multiclock 2, discount 10 and an empty
                // membertype is listed as "足疗,满2个钟,立减10元,所有会员类型".
                string strType = row["membertype"].ToString();
                lbDiscount.Items.Add(row["project"].ToString() + ",满" + row["multiclock"].ToString() + "个钟,立减"
                    + row["discount"].ToString() + "元," + (strType == "" ? "所有会员类型" : strType));
            }
        }

        private void cbEnable_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "EnableMultiClockDiscount", cbEnable.Checked);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cbProject.Text == "")
            {
                Speaker.SpeakError("请先选择项目");
                return;
            }
            // The clock count may be fractional (e.g. 1.5) while the discount must be an integer;
            // both are passed to the insert as the raw text.
            if (!Utility.isFloat(tbClock.Text))
            {
                Speaker.SpeakError("请输入一个数字作为钟数");
                return;
            }
            if (!Utility.isInt(tbDiscount.Text))
            {
                Speaker.SpeakError("请输入一个整数作为立减金额");
                return;
            }
            string strType = cbMemberType.SelectedIndex > 0 ? cbMemberType.Text : "";
            string strSQL = "insert into `multidiscount` (`project`,`multiclock`,`discount`,`membertype`) VALUES (@project,@multiclock,@discount,@membertype)";
            // The rule counts as added only when exactly one row is reported affected; only then
            // is the list reloaded.
            if (mysql.executeSQL(strSQL, new MySqlParameter("@project", cbProject.Text), new MySqlParameter("@multiclock", tbClock.Text),
                new MySqlParameter("@discount", tbDiscount.Text), new MySqlParameter("@membertype", strType)) == 1)
            {
                Speaker.PlayAction(true);
                LoadDiscount();
            }
            else
            {
                Speaker.SpeakError("添加多钟打折失败，请联系技术支持");
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbDiscount.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的多钟打折");
                return;
            }
            // The selected list index maps straight to the dtDiscount row at the same position, so
            // the delete targets that row's Id.
            if (mysql.executeSQL("delete from `multidiscount` where `Id` = @Id", new MySqlParameter("@Id", dtDiscount.Rows[index]["Id"])) == 1)
            {
                Speaker.PlayAction(true);
                LoadDiscount();
            }
            else
            {
                Speaker.SpeakError("删除多钟打折失败，请联系技术支持");
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MultiClockDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
