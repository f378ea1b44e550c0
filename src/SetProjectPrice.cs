/*
 * Edits the per-project price list for one member type, or the per-project commission list after
 * setCutTitle. The constructor fills the drop-down from the caller's project names and splits the
 * current string into "project,value" rows. Add and Delete edit those rows. getPriceString or
 * getCutString rebuilds the string after OK. setCutTitle only changes captions, so the row format
 * is the same either way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置会员类型的项目价格或项目提成，格式为"项目,价格,项目,价格,"
    /// </summary>
    public partial class SetProjectPrice : Form
    {
        /// <summary>
        /// Kept so setCutTitle can rebuild the title with the member type name.
        /// </summary>
        string strMemberType = "";

        public SetProjectPrice(string memberTypeName, List<string> projects, string current)
        {
            InitializeComponent();
            strMemberType = memberTypeName;
            Text = "设置会员类型" + strMemberType + "的项目价格";
            foreach (string project in projects)
            {
                cbProject.Items.Add(project);
            }
            // Parts are read in pairs, so "A,30,B,25," gives rows "A,30" and "B,25", and an empty
            // string gives none.
            string[] strs = current.TrimEnd(',').Split(',');
            for (int i = 0; i + 1 < strs.Length; i += 2)
            {
                lbPrice.Items.Add(strs[i] + "," + strs[i + 1]);
            }
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// 用于设置项目提成
        /// </summary>
        public void setCutTitle()
        {
            Text = "设置会员类型" + strMemberType + "的项目提成";
            laPrice.Text = "提成";
        }

        public string getPriceString()
        {
            string str = "";
            foreach (string price in lbPrice.Items)
            {
                str += price + ",";
            }
            // Unlike the operator surcharge dialog, the trailing comma is kept. Rows "A,30" and
            // "B,25" return "A,30,B,25,", and an empty list returns an empty string.
            return str;
        }

        public string getCutString()
        {
            // Commission rows share the price format, so the same string is returned.
            return getPriceString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cbProject.Text == "")
            {
                Speaker.SpeakError("请先选择项目");
                return;
            }
            if (!Utility.isFloat(tbPrice.Text))
            {
                Speaker.SpeakError("请输入一个数字");
                return;
            }
            // 同一项目只保留一个值
            for (int i = 0; i < lbPrice.Items.Count; i++)
            {
                // Matching compares only the part before the first comma with the selected
                // project.
                if (lbPrice.Items[i].ToString().Split(',')[0] == cbProject.Text)
                {
                    lbPrice.Items.RemoveAt(i);
                    break;
                }
            }
            lbPrice.Items.Add(cbProject.Text + "," + tbPrice.Text);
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

        private void SetProjectPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
