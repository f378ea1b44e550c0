/*
 * Edits a commission string made of a mode word followed by clock and cut pairs. The constructor
 * splits the string into the radio buttons and list items. btnAdd_Click keeps the list sorted by
 * clock and replaces any pair with the same clock. getLadderCut joins the mode and the items back
 * into one string.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置技师阶梯式提成，格式为"统一计算|阶梯计算,钟数,每钟提成,钟数,每钟提成"，钟数从小到大
    /// </summary>
    public partial class SetLadderCut : Form
    {
        public SetLadderCut(string ladderCut)
        {
            InitializeComponent();
            // Unify is the default, so any first field other than 阶梯计算, including empty, keeps it.
            rbUnify.Checked = true;
            string[] strs = ladderCut.Split(',');
            if (strs[0] == "阶梯计算")
            {
                rbLadder.Checked = true;
            }
            // Pairs start at index 1 and an odd trailing field is ignored; "阶梯计算,10,5,20,6" gives
            // the items "10,5" and "20,6".
            for (int i = 1; i + 1 < strs.Length; i += 2)
            {
                lbLadder.Items.Add(strs[i] + "," + strs[i + 1]);
            }
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// 没有设置阶梯时返回空，按项目提成计算
        /// </summary>
        public string getLadderCut()
        {
            // An empty list returns "" whatever mode is chosen.
            if (lbLadder.Items.Count == 0)
            {
                return "";
            }
            string str = rbLadder.Checked ? "阶梯计算" : "统一计算";
            foreach (string ladder in lbLadder.Items)
            {
                str += "," + ladder;
            }
            return str;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int nClock;
            // Negative clocks are rejected; zero is allowed.
            if (!int.TryParse(tbClock.Text, out nClock) || nClock < 0)
            {
                Speaker.SpeakError("请输入一个整数作为钟数");
                return;
            }
            if (!Utility.isFloat(tbCut.Text))
            {
                Speaker.SpeakError("请输入一个数字作为每钟提成");
                return;
            }
            // 按钟数从小到大插入，同样的钟数替换原来的提成
            int index = 0;
            // With items 10 and 20, adding 15 stops at index 1 because 20 is greater, and is
            // inserted there. Adding 20 removes the old item at index 1 and puts the new one in
            // the same place.
            while (index < lbLadder.Items.Count)
            {
                int n = int.Parse(lbLadder.Items[index].ToString().Split(',')[0]);
                if (n == nClock)
                {
                    lbLadder.Items.RemoveAt(index);
                    break;
                }
                if (n > nClock)
                {
                    break;
                }
                index++;
            }
            // The cut is stored exactly as typed.
            lbLadder.Items.Insert(index, nClock + "," + tbCut.Text);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbLadder.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的阶梯");
                return;
            }
            // Deleting leaves the remaining items in their sorted order.
            lbLadder.Items.RemoveAt(index);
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

        private void SetLadderCut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
