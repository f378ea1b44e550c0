/*
 * Edits per-payment-method prices stored as a flat comma-separated list of alternating name and
 * price values. The constructor offers the given payment methods in the drop-down and turns each
 * name,price pair of the stored string into one list item. btnAdd_Click keeps at most one item per
 * method, and getPrice joins the items back into the flat form for the caller to read after OK.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置项目按支付方式的现金价格，格式为"支付方式,价格,支付方式,价格"
    /// </summary>
    public partial class SetPaymentPrice : Form
    {
        public SetPaymentPrice(string paymentTypes, string paymentPrice)
        {
            InitializeComponent();
            foreach (string str in paymentTypes.Split(','))
            {
                if (str != "")
                {
                    cbPayment.Items.Add(str);
                }
            }
            string[] strs = paymentPrice.TrimEnd(',').Split(',');
            // Pairs are read two at a time and a trailing unpaired value is dropped: "现金,30,微信"
            // gives only "现金,30", and an empty string gives no items.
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
            return str.TrimEnd(',');
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cbPayment.Text == "")
            {
                Speaker.SpeakError("请先选择支付方式");
                return;
            }
            // Once Utility.isFloat accepts it, the price text is stored exactly as typed.
            if (!Utility.isFloat(tbPrice.Text))
            {
                Speaker.SpeakError("请输入一个数字作为价格");
                return;
            }
            // 同一支付方式只保留一个价格
            for (int i = 0; i < lbPrice.Items.Count; i++)
            {
                // Only the part before the first comma is compared; the first matching item is
                // removed so the new pair, appended at the end, takes its place.
                if (lbPrice.Items[i].ToString().Split(',')[0] == cbPayment.Text)
                {
                    lbPrice.Items.RemoveAt(i);
                    break;
                }
            }
            lbPrice.Items.Add(cbPayment.Text + "," + tbPrice.Text);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbPrice.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的价格");
                return;
            }
            lbPrice.Items.RemoveAt(index);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // No minimum is enforced here; with an empty list getPrice returns an empty string.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetPaymentPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
