/*
 * Edits a user's permission string, a run of permission names each followed by a semicolon. The
 * constructor takes the current string, and Init ticks each checkbox whose name occurs in it. On
 * OK, scanEnables discards the old string and rebuilds it from the ticked boxes in a fixed order;
 * the caller reads the result through getEnable. Cancel and Escape leave the string as it was
 * passed in.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class SetEnable : Form
    {
        /// <summary>
        /// Holds the incoming string until OK is pressed, and the rebuilt string after that.
        /// </summary>
        string strEnable = "";
        public SetEnable(string enable)
        {
            InitializeComponent();
            strEnable = enable;
            Init();

            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Before OK this returns the constructor argument unchanged, so reading it after Cancel
        /// gives back the original permissions.
        /// </summary>
        public string getEnable()
        {
            return strEnable;
        }

        private void Init()
        {
            cbAddMember.Checked = checkEnable("办卡") ;
            cbRecharge.Checked = checkEnable("充值");
            cbSwingCard.Checked = checkEnable("刷卡");
            cbSetting.Checked = checkEnable("设置");
            cbCheckWork.Checked = checkEnable("对钟");
            cbFindRecord.Checked = checkEnable("查询会员记录");
            cbModifyRecord.Checked = checkEnable("修改撤销记录");
            cbFindCashRecord.Checked = checkEnable("查询现金记录");
            cbFindMember.Checked = checkEnable("查询会员信息");
            cbModifyMember.Checked = checkEnable("修改会员信息");
            // The stored name for this box is 显示会员列表, not its caption 查看会员列表; scanEnables writes
            // the same name, so the two must stay in step.
            cbShowMemberList.Checked = checkEnable("显示会员列表");
            cbFindOperator.Checked = checkEnable("查询技师");
            cbFindProject.Checked = checkEnable("查询项目");
            cbFindAccount.Checked = checkEnable("查询收支记录");
            cbScore.Checked = checkEnable("查询积分与兑换");
            cbFindLocalManagement.Checked = checkEnable("查询本店经营情况");
            cbFindAllManagement.Checked=checkEnable("查询整体经营情况");
        }

        /// <summary>
        /// A plain substring search: a name counts as granted wherever it appears in the string,
        /// with or without its trailing semicolon.
        /// </summary>
        private bool checkEnable(string func)
        {
            if (strEnable.IndexOf(func) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts from an empty string, so any names in the old string that no checkbox covers are
        /// dropped. With only 办卡 and 刷卡 ticked the result is "办卡;刷卡;"; the call order here, not the
        /// order of clicks, fixes the order in the string.
        /// </summary>
        private string scanEnables()
        {
            strEnable = "";

            AddOrRemoveFunc("办卡", cbAddMember.Checked);
            AddOrRemoveFunc("充值", cbRecharge.Checked);
            AddOrRemoveFunc("刷卡", cbSwingCard.Checked);
            AddOrRemoveFunc("设置", cbSetting.Checked);
            AddOrRemoveFunc("对钟", cbCheckWork.Checked);
            AddOrRemoveFunc("查询会员记录",cbFindRecord.Checked);
            AddOrRemoveFunc("修改撤销记录",cbModifyRecord.Checked);
            AddOrRemoveFunc("查询现金记录",cbFindCashRecord.Checked);
            
            AddOrRemoveFunc("显示会员列表", cbShowMemberList.Checked);
            AddOrRemoveFunc("查询会员信息",cbFindMember.Checked);
            AddOrRemoveFunc("修改会员信息", cbModifyMember.Checked);
            AddOrRemoveFunc("查询技师",cbFindOperator.Checked);
            AddOrRemoveFunc("查询收支记录",cbFindAccount.Checked);
            AddOrRemoveFunc("查询项目",cbFindProject.Checked);
            AddOrRemoveFunc("查询积分与兑换",cbScore.Checked);
            AddOrRemoveFunc("查询本店经营情况",cbFindLocalManagement.Checked);
            AddOrRemoveFunc("查询整体经营情况",cbFindAllManagement.Checked);

            return strEnable;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The return value is not used; the rebuilt string stays in strEnable, where getEnable
            // reads it.
            scanEnables();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Only appends; unticked names are left out because scanEnables has already cleared the
        /// string.
        /// </summary>
        private void AddOrRemoveFunc(string func, bool add)
        {
            if (add)
            {
                strEnable += (func + ";");
            }
        }

        /// <summary>
        /// This handler, the other CheckedChanged handlers and SetEnable_Load are empty; checkbox
        /// states are read only by scanEnables.
        /// </summary>
        private void cbAddMember_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbRecharge_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbSwingCard_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbSetting_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbCheckWork_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void SetEnable_Load(object sender, EventArgs e)
        {

        }

        private void cbFindRecord_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbModifyRecord_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbFindCashRecord_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbFindMember_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbModifyMember_CheckedChanged(object sender, EventArgs e)
        {

        }


        private void cbFindOperator_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbFindAccount_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbFindProject_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbFindLocalManagement_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbFindAllManagement_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Handles only Escape, with the same effect as the cancel button; Enter has no mapping
        /// here.
        /// </summary>
        private void SetEnable_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void cbScore_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbShowMemberList_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
