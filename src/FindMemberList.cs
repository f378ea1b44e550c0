using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 在会员列表中按卡号、姓名或电话查找，返回所选会员在列表中的序号，-1表示未选择
    /// </summary>
    public partial class FindMemberList : Form
    {
        DataTable dtMember;
        List<int> lsIndex = new List<int>();
        int nIndex = -1;

        public FindMemberList(DataTable dtDisplayMember)
        {
            InitializeComponent();
            dtMember = dtDisplayMember;
            Utility.SetFormLowSight(this, false);
        }

        public int getIndex()
        {
            return nIndex;
        }

        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
            lbMember.Items.Clear();
            lsIndex.Clear();
            string keyword = tbKeyword.Text.Trim();
            if (keyword == "" || dtMember == null)
            {
                return;
            }
            for (int i = 0; i < dtMember.Rows.Count; i++)
            {
                DataRow dr = dtMember.Rows[i];
                if (dr["memID"].ToString().IndexOf(keyword) >= 0 || dr["name"].ToString().IndexOf(keyword) >= 0
                    || dr["tel"].ToString().IndexOf(keyword) >= 0)
                {
                    lsIndex.Add(i);
                    lbMember.Items.Add(dr["memID"].ToString() + "," + dr["name"].ToString() + "," + dr["tel"].ToString());
                }
            }
            if (lbMember.Items.Count > 0)
            {
                lbMember.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lbMember.SelectedIndex < 0)
            {
                Speaker.Speak("请先选中需要查找的会员", false, true);
                return;
            }
            nIndex = lsIndex[lbMember.SelectedIndex];
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
