/*
 * Settings dialog for referral commissions: it loads five config values through LoadConfig when
 * built, lets the user edit them, and writes all five back on OK. The two percentages are plain
 * text boxes. The project commission has only an on/off flag here, and its details are opened in a
 * separate SetProjectRefereeCut dialog.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 推荐制度：技师推荐办卡、充值和项目的提成
    /// </summary>
    public partial class EnableFunction : Form
    {
        MySqlHelper mysql;

        public EnableFunction(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            cbOperatorNewMember.Checked = LoadConfig.GetConfigBool(mysql, "EnableOperatorNewMember", false);
            tbOperatorNewMember.Text = LoadConfig.GetConfig(mysql, "OperatorNewMember", false);
            cbOperatorRecharge.Checked = LoadConfig.GetConfigBool(mysql, "EnableOperatorRecharge", false);
            tbOperatorRecharge.Text = LoadConfig.GetConfig(mysql, "OperatorRecharge", false);
            cbOperatorProject.Checked = LoadConfig.GetConfigBool(mysql, "EnableOperatorProject", false);
            Utility.SetFormLowSight(this, false);
        }

        private void btnProjectCut_Click(object sender, EventArgs e)
        {
            // Shown modally with the same MySqlHelper; nothing from it is read back into this
            // form.
            SetProjectRefereeCut dlg = new SetProjectRefereeCut(mysql);
            dlg.ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 提成为办卡或充值金额的百分比
            if ((cbOperatorNewMember.Checked && !Utility.isFloat(tbOperatorNewMember.Text))
                || (cbOperatorRecharge.Checked && !Utility.isFloat(tbOperatorRecharge.Text)))
            {
                // A percentage is validated only when its box is ticked; an unticked box saves its
                // text as it is, even if it is not a number.
                Speaker.SpeakError("请输入一个数字作为提成百分比");
                return;
            }
            // Each setting is written by its own call in this order; nothing is saved when the
            // validation above fails.
            LoadConfig.SetConfigBool(mysql, "EnableOperatorNewMember", cbOperatorNewMember.Checked);
            LoadConfig.SetConfig(mysql, "OperatorNewMember", tbOperatorNewMember.Text);
            LoadConfig.SetConfigBool(mysql, "EnableOperatorRecharge", cbOperatorRecharge.Checked);
            LoadConfig.SetConfig(mysql, "OperatorRecharge", tbOperatorRecharge.Text);
            LoadConfig.SetConfigBool(mysql, "EnableOperatorProject", cbOperatorProject.Checked);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void EnableFunction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
