/*
 * Edits the referral promotion settings: three on/off flags, each paired with a value. They are
 * read from LoadConfig when the form opens and written back on OK after validation. Cancel or
 * Escape closes without writing anything.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 老会员促销：老会员推荐新会员办卡时赠送余额、积分，以及推荐好友的短信优惠
    /// </summary>
    public partial class OldMemberSales : Form
    {
        MySqlHelper mysql;

        public OldMemberSales(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            cbRefereeBalance.Checked = LoadConfig.GetConfigBool(mysql, "EnableRefereeBalance", false);
            tbRefereeBalance.Text = LoadConfig.GetConfig(mysql, "RefereeBalance", false);
            cbRefereeScore.Checked = LoadConfig.GetConfigBool(mysql, "EnableRefereeScore", false);
            tbRefereeScore.Text = LoadConfig.GetConfig(mysql, "RefereeScore", false);
            cbRefereeFriend.Checked = LoadConfig.GetConfigBool(mysql, "EnableRefereeFriend", false);
            tbRefereeFriend.Text = LoadConfig.GetConfig(mysql, "RefereeFriend", false);
            Utility.SetFormLowSight(this, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 赠送余额为整数时按金额赠送，为小数时按新会员充值金额的比例赠送
            if (cbRefereeBalance.Checked && !Utility.isFloat(tbRefereeBalance.Text))
            {
                Speaker.SpeakError("请输入一个数字作为赠送余额");
                return;
            }
            // Score passes through isFloat, not an integer check, so a value such as 2.5 is
            // accepted and saved.
            if (cbRefereeScore.Checked && !Utility.isFloat(tbRefereeScore.Text))
            {
                Speaker.SpeakError("请输入一个数字作为赠送积分");
                return;
            }
            // Keys are written one at a time in this order. If a write throws, the keys already
            // written keep their new values.
            LoadConfig.SetConfigBool(mysql, "EnableRefereeBalance", cbRefereeBalance.Checked);
            LoadConfig.SetConfig(mysql, "RefereeBalance", tbRefereeBalance.Text);
            LoadConfig.SetConfigBool(mysql, "EnableRefereeScore", cbRefereeScore.Checked);
            LoadConfig.SetConfig(mysql, "RefereeScore", tbRefereeScore.Text);
            LoadConfig.SetConfigBool(mysql, "EnableRefereeFriend", cbRefereeFriend.Checked);
            // The friend text is never validated and may be saved empty, whether or not its box is
            // ticked.
            LoadConfig.SetConfig(mysql, "RefereeFriend", tbRefereeFriend.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OldMemberSales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape reaches this handler even with a text box focused, because the designer
                // sets KeyPreview. It reuses the Cancel path with null arguments, which that
                // handler ignores.
                btnCancel_Click(null, null);
            }
        }
    }
}
