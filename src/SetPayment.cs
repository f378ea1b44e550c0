/*
 * Edits a comma-separated list of payment method names in a modal dialog. The constructor splits
 * the incoming string into list items, the add and delete buttons change the list, and getPayment
 * joins the items back into the same format. The caller reads getPayment after the dialog closes
 * with OK, which btnOK_Click only allows while at least one method remains.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置支付方式，以逗号分隔，如"现金,微信,支付宝"
    /// </summary>
    public partial class SetPayment : Form
    {
        public SetPayment(string payment)
        {
            InitializeComponent();
            // Empty pieces are skipped, so "现金,,微信," yields two items and an empty string yields
            // none.
            foreach (string str in payment.Split(','))
            {
                if (str != "")
                {
                    lbPayment.Items.Add(str);
                }
            }
            Utility.SetFormLowSight(this, false);
        }

        public string getPayment()
        {
            string str = "";
            foreach (string payment in lbPayment.Items)
            {
                str += payment + ",";
            }
            // Each item is followed by a comma and the last one is trimmed, so items 现金 and 微信
            // give "现金,微信"; an empty list gives an empty string.
            return str.TrimEnd(',');
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string str = tbPayment.Text.Trim();
            // A comma inside a name would split it into two entries when the string is parsed
            // again.
            if (str == "" || str.IndexOf(',') >= 0)
            {
                Speaker.SpeakError("请输入支付方式名称，不能包含逗号");
                return;
            }
            if (lbPayment.Items.Contains(str))
            {
                Speaker.SpeakError("已经存在支付方式" + str);
                return;
            }
            lbPayment.Items.Add(str);
            tbPayment.Text = "";
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbPayment.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的支付方式");
                return;
            }
            lbPayment.Items.RemoveAt(index);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lbPayment.Items.Count == 0)
            {
                Speaker.SpeakError("请至少设置一种支付方式");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
