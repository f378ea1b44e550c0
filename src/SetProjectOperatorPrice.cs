/*
 * Edits one operator's per-project surcharge list. The constructor fills the drop-down from
 * LoadConfig.LoadProject and splits the incoming string into "project,surcharge" rows. Add and
 * Delete then edit those rows. The list box rows are the only state, and getPrice rebuilds the
 * string from them for the caller after OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置技师的特殊项目加价，格式为"项目,加价,项目,加价"；刷卡与现金加价不同时写作"刷卡;现金"，如"20;15"
    /// </summary>
    public partial class SetProjectOperatorPrice : Form
    {
        public SetProjectOperatorPrice(MySqlHelper sql, string price)
        {
            InitializeComponent();
            DataTable dtProject = LoadConfig.LoadProject(sql);
            foreach (DataRow row in dtProject.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            // Trailing commas are trimmed before splitting, so "A,20;15,B,10," yields rows
            // "A,20;15" and "B,10". An odd leftover part is dropped by the loop bound, and an
            // empty string gives no rows.
            string[] strs = price.TrimEnd(',').Split(',');
            for (int i = 0; i + 1 < strs.Length; i += 2)
            {
                lbPrice.Items.Add(strs[i] + "," + strs[i + 1]);
            }
            Utility.SetFormLowSight(this, false);
        }

        public string getPrice()
        {
            string str = "";
            foreach (string price in lbPrice.Items)
            {
                str += price + ",";
            }
            // The final separator is trimmed, so those rows return "A,20;15,B,10", and an empty
            // list returns an empty string.
            return str.TrimEnd(',');
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cbProject.Text == "")
            {
                Speaker.SpeakError("请先选择项目");
                return;
            }
            // The cash part is appended only when filled in, and both numbers are checked before
            // the row is used.
            string strPrice = tbPrice.Text;
            if (tbCashPrice.Text != "")
            {
                strPrice += ";" + tbCashPrice.Text;
            }
            if (!Utility.isFloat(tbPrice.Text) || (tbCashPrice.Text != "" && !Utility.isFloat(tbCashPrice.Text)))
            {
                Speaker.SpeakError("请输入一个数字作为加价");
                return;
            }
            // Only the first row whose project part matches is removed, so each project keeps one
            // row and a re-added project moves to the end.
            for (int i = 0; i < lbPrice.Items.Count; i++)
            {
                if (lbPrice.Items[i].ToString().Split(',')[0] == cbProject.Text)
                {
                    lbPrice.Items.RemoveAt(i);
                    break;
                }
            }
            lbPrice.Items.Add(cbProject.Text + "," + strPrice);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbPrice.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请在列表中先选中需要删除的项目");
                return;
            }
            lbPrice.Items.RemoveAt(index);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetProjectOperatorPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
