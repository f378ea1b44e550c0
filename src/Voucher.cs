/*
 * Manages a member's vouchers through one form. The checkbox writes the EnableVoucher config flag,
 * and EnableControl reads it back to switch the other controls on or off. Typing in the keyword
 * box looks up a member in dtMember, which is loaded once at construction, and lists that member's
 * vouchers from the voucher table into lbVoucher. Modify and delete use the selected list index
 * directly as a row index into dtVoucher, then reload the list, so list entries and table rows
 * must stay in the same order.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    public partial class Voucher : Form
    {
        public Voucher(MySqlHelper sql)
        {
            // The CheckedChanged handler is wired here, before Init runs, so the Checked
            // assignment in EnableControl can already raise it.
            InitializeComponent();
            // mysql must be set before Init, because both the config read and LoadMember go
            // through it.
            mysql = sql;
            Init();
            Utility.SetFormLowSight(this, false);
        }   
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            EnableControl();                                         //初始化控件的显示
            dtMember = LoadConfig.LoadMember(mysql);
        }
        /// <summary>
        /// 控件是否可用，根据代金券是否可用决定
        /// </summary>
        private void EnableControl()
        {
            bool bVoucherEnabled = LoadConfig.GetConfigBool(mysql, "EnableVoucher", false);
            cbVoucher.Checked = bVoucherEnabled;

            // One chained assignment gives all five controls the same flag; btnCancel is left out
            // so the form can always be closed.
            this.tbKeyword.Enabled = this.lbVoucher.Enabled = 
                this.btnGrant.Enabled = this.btnModify.Enabled =
                this.btnDel.Enabled =
                bVoucherEnabled;
        }
        /// <summary>
        /// 使用键盘控制
        /// </summary>
        private void Voucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// 向会员发放代金券
        /// </summary>
        private void btnGrant_Click(object sender, EventArgs e)
        {
            GrantVoucher grant = new GrantVoucher(mysql);
            grant.ShowDialog();
        }
        private void cbVoucher_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "EnableVoucher", this.cbVoucher.Checked);
            // Setting Checked inside EnableControl to the value just saved changes nothing, so the
            // event does not fire again and this cannot recurse.
            EnableControl();
        }
        /// <summary>
        /// 根据输入的卡号或者姓名查找客人，加载代金券列表
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            string chkResult = Utility.ParseKeyword(tbKeyword.Text);
            // The column searched (card number, name or phone) comes from the form of the keyword,
            // and a row matches only when its value equals the whole text exactly.
            string colName = SwingCard.GetColName(chkResult);
            foreach (DataRow row in dtMember.Rows)
            {
                if (row[colName].ToString() == tbKeyword.Text)
                {
                    LoadVoucher(row["memID"].ToString());
                    break;
                }
                // This runs for every row that doesn't match, so if no row matches the list ends
                // up empty; a match breaks out first and LoadVoucher refills it. With no member
                // rows the list keeps its old items.
                lbVoucher.Items.Clear();
            }
        }

        /// <summary>
        /// 转义SQL字符串中的特殊字符
        /// </summary>
        private static string Escape(string value)
        {
            // Null is returned as is and never reaches EscapeString.
            if (value == null)
                return value;
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        private void LoadVoucher(string strMemID)
        {
            string sql = "select * from `voucher` where `memID` = '" + Escape(strMemID) + "'";
            dtVoucher = mysql.getData(sql);
            // On a null result the list keeps its previous entries, and dtVoucher no longer
            // matches them.
            if (dtVoucher != null)
            {
                this.lbVoucher.Items.Clear();
                foreach (DataRow row in dtVoucher.Rows)
                {
                    string strValidity = row["validity"].ToString();
                    // DateTime.Parse throws on text it cannot read; the date is shown with month
                    // and day only, without the year.
                    DateTime validity = DateTime.Parse(strValidity);
                    // Each entry reads name,amount,有效期：MM月dd日,project, in the same row order as
                    // dtVoucher.
                    string str = row["name"].ToString() + "," + row["amount"].ToString() 
                                + ",有效期："+validity.ToString("MM月dd日")+","+row["project"];
                    this.lbVoucher.Items.Add(str);
                }
            }
        }
        /// <summary>
        /// 修改代金券
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            int index = lbVoucher.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要修改的代金券");
                return;
            }
            // The index is valid only while lbVoucher was filled from the current dtVoucher in row
            // order.
            DataRow row = this.dtVoucher.Rows[index];
            ModifyVoucher modify = new ModifyVoucher(mysql);
            modify.SetInfo(row);
            if (modify.ShowDialog() == DialogResult.OK)
            {
                if (UpdateVoucher(row["Id"].ToString(), modify))
                {
                    // The list is reloaded for the member id chosen in the dialog, which may
                    // differ from the original owner.
                    LoadVoucher(modify.getMemID());
                    Speaker.PlayAction(true);
                }
                else
                {
                    Speaker.SpeakError("修改代金券失败，请联系技术支持");
                }
            }
        }
        private bool UpdateVoucher(string strID, ModifyVoucher modify)
        {
            string sql = "update voucher set name = '" + Escape(modify.getName()) + "',memID = '"
                         + Escape(modify.getMemID()) + "',amount = '" + Escape(modify.getAmount()) + "',project = '"
                         + Escape(modify.getProject()) + "',validity = '" + Escape(modify.getValidity())
                         + "' where Id = '" + Escape(strID) + "'";
            int res = mysql.executeSQL(sql);
            // Success means exactly one row changed; 0 rows (no such Id) counts as failure.
            return (res == 1) ? true : false;
        }
        /// <summary>
        /// 删除选中的代金券
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbVoucher.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的代金券");
                return;
            }
            DataRow row = this.dtVoucher.Rows[index];
            if (DelVoucher(row["Id"].ToString()))
            {
                // memID is read from a row of the old table; LoadVoucher replaces dtVoucher but
                // leaves that row readable.
                LoadVoucher(row["memID"].ToString());
                Speaker.PlayAction(true);
            }
            else
            {
                Speaker.SpeakError("删除代金券失败，请联系技术支持");
            }
        }
        /// <summary>
        /// 删除指定的代金券
        /// </summary>
        /// <param name="strID">代金券ID</param>
        /// <returns></returns>
        private bool DelVoucher(string strID)
        {
            string sql = "delete from voucher where Id = '" + Escape(strID) + "'";
            int res = mysql.executeSQL(sql);
            return (res == 1) ? true : false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu reuses the button handlers; they ignore sender and args, so null is passed.
            this.btnModify_Click(null, null);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.btnDel_Click(null, null);
        }
    }
}
