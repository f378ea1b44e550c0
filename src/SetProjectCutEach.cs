/*
 * Edits a technician's per-project commission overrides as alternating project and commission
 * values. Project names come from the "name" column of LoadConfig.LoadProject. Items are parsed
 * from, and rebuilt into, the comma-separated string, and adding a project that is already listed
 * removes the first entry for that project before appending the new one.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 设置技师的特殊项目提成，格式为"项目,提成,项目,提成,"，接在技师提成比例之后
    /// </summary>
    public partial class SetProjectCutEach : Form
    {
        public SetProjectCutEach(MySqlHelper sql, string cutEach)
        {
            InitializeComponent();
            DataTable dtProject = LoadConfig.LoadProject(sql);
            foreach (DataRow row in dtProject.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            // The trailing comma is trimmed before splitting so it does not produce an empty last
            // element; "足疗,10,推拿,15," becomes the two items "足疗,10" and "推拿,15".
            string[] strs = cutEach.TrimEnd(',').Split(',');
            for (int i = 0; i + 1 < strs.Length; i += 2)
            {
                lbCuts.Items.Add(strs[i] + "," + strs[i + 1]);
            }
            Utility.SetFormLowSight(this, false);
        }

        public string getCuts()
        {
            string str = "";
            foreach (string cut in lbCuts.Items)
            {
                str += cut + ",";
            }
            // Unlike getPayment and getPrice, the trailing comma is kept, so those two items
            // return "足疗,10,推拿,15," and an empty list returns an empty string.
            return str;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cbProject.Text == "")
            {
                Speaker.SpeakError("请先选择项目");
                return;
            }
            if (!Utility.isFloat(tbCut.Text))
            {
                Speaker.SpeakError("请输入一个数字作为项目提成");
                return;
            }
            // Matching compares only the project part of each item; the old entry is removed and
            // the new one appended at the end of the list.
            for (int i = 0; i < lbCuts.Items.Count; i++)
            {
                if (lbCuts.Items[i].ToString().Split(',')[0] == cbProject.Text)
                {
                    lbCuts.Items.RemoveAt(i);
                    break;
                }
            }
            lbCuts.Items.Add(cbProject.Text + "," + tbCut.Text);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = lbCuts.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请在列表中先选中需要删除的项目");
                return;
            }
            lbCuts.Items.RemoveAt(index);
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

        private void SetProjectCutEach_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
