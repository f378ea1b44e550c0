/*
 * Backs a settings window in which each checkbox, text box and combo writes its value as soon as
 * it changes. Values go either to the shared config reached through LoadConfig and the MySqlHelper
 * passed in, or to the local Settings store saved as cyvador.setting. The constructor builds the
 * controls and then Init loads every stored value into them. The change handlers are already
 * attached at that point, so loading a value that differs from a control's default fires its
 * handler and writes the same value back. Buttons open child dialogs for further settings, and a
 * separate weixinmp database holds the article subscription opt-out that cbSub reads and changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;
using System.Security.Cryptography;

namespace CYVADOR
{
    public partial class SetFunction : Form
    {
        /// <summary>
        /// Connection for the main config and member data; every child dialog opened from here is
        /// handed the same helper.
        /// </summary>
        private MySqlHelper mysql;
        /// <summary>
        /// Set when a child dialog reports that the member list display changed; the caller reads
        /// it through getUpdateMemberList after this form closes.
        /// </summary>
        private bool bUpdateMemberList;
        /// <summary>
        /// Stays true until Init has loaded the subscription state, so cbSub_CheckedChanged does
        /// not turn that load into a database write.
        /// </summary>
        private bool bInit = true;

        public SetFunction(MySqlHelper sql)
        {
            // Controls must exist before Init fills them, and mysql must be assigned before Init
            // reads config through it.
            InitializeComponent();
            mysql = sql;
            Init();

            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal: backslashes are doubled, then single
        /// quotes, and null becomes an empty string. For example a'b\c becomes a''b\\c.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        public void Init()
        {
            cbDebit.Checked = LoadConfig.GetConfigBool(mysql, "Debit", false);
            // The maximum is loaded only when debit is on; otherwise the box keeps its designer
            // text and stays disabled. Setting Text runs tbDebitMax_TextChanged, which stores the
            // same value again.
            if (cbDebit.Checked)
            {
                tbDebitMax.Enabled = true;
                tbDebitMax.Text = LoadConfig.GetConfig(mysql, "DebitMax", false);
            }
            else
            {
                tbDebitMax.Enabled = false;
            }


            bool r = LoadConfig.GetConfigBool(mysql, "AutoReminderSMS", false);
            cbAutoSMS.Checked = r;

            cbDiffPrice.Checked = LoadConfig.GetConfigBool(mysql, "EnablePriceDifference", false);

            // Assigning the text runs tbScoreBase_TextChanged, so the stored value is saved again,
            // and a stored "0" triggers the spoken warning while the form opens.
            tbScoreBase.Text = LoadConfig.GetConfig(mysql, "ScoreBase", false);
            cbBellPrice.Checked = LoadConfig.GetConfigBool(mysql, "BellPrice", false);
            cbAutoMemID.Checked = LoadConfig.GetConfigBool(mysql, "AutoMemID", false);
            cbDiscount.Checked = LoadConfig.GetConfigBool(mysql, "Discount", false);
            cbLargess.Checked = LoadConfig.GetConfigBool(mysql, "Largess", false);
            cbValidity.Checked = LoadConfig.GetConfigBool(mysql, "Validity", false);
            // These options come from the local Settings store, not through LoadConfig.
            cbMutePaddword.Checked = Settings.getSettingBool("MutePassword");
            cbLowSight.Checked = Settings.getSettingBool("LowSight");
            btnSetLowSightMode.Visible = cbLowSight.Checked;
            cbPrintNote.Checked = Settings.getSettingBool("PrintNote");

            // The copy count is editable only while receipt printing is on, matching what
            // cbPrintNote_CheckedChanged does later.
            tbPrintNum.Enabled = Settings.getSettingBool("PrintNote");
            tbPrintNum.Text = Settings.getSettingString("PrintNoteNum");

            cbDisplayBalance.Checked = Settings.getSettingBool("DisplayBalance");
            // This is a chained assignment, so the combo is enabled exactly when balance-as-times
            // is on.
            cbStandardProject.Enabled = cbBalanceTimes.Checked = LoadConfig.GetConfigBool(mysql, "BalanceTimes", false);

            cbBalanceYuan.Checked = LoadConfig.GetConfigBool(mysql, "BalanceYuan", false);
            // Selecting the stored project here fires cbStandardProject_SelectedIndexChanged,
            // which writes the same name back.
            InitStandardProject();

            cbConfireMessage.Checked = Settings.getSettingBool("ConfireMessage");
            cbMedicalRecird.Checked = LoadConfig.GetConfigBool(mysql, "EnableMedicalRecord", false);

            cbWeixin.Checked = LoadConfig.GetConfigBool(mysql, "EnableWeixin", false);
            cbWeChat.Checked = LoadConfig.GetConfigBool(mysql, "WeChat", false);
            cbPayment.Checked = LoadConfig.GetConfigBool(mysql, "Payment", false);
            // The payment-type button is shown only while payment recording is on;
            // cbPayment_CheckedChanged keeps the two in step.
            btnSetPayment.Visible = cbPayment.Checked;
            cbTailNumber.Checked = LoadConfig.GetConfigBool(mysql, "TailNumber", false);
            cbRechargeChangeType.Checked
                   = LoadConfig.GetConfigBool(mysql, "RechargeChangeType", false);

            cbLog.Checked = LoadConfig.GetConfigBool(mysql, "EnableLog", false);
            using (MySqlHelper weixinMysql = new MySqlHelper("weixinmp", "weixinmp", "PASSWORD_PLACEHOLDER"))
            {
                string username = Settings.getSettingString("DBUser");
                // A row for this user in unsub means the user opted out, so the box is unchecked.
                // No row, or a null result, leaves it checked.
                string sql = "select * from  unsub where username = '" + EscapeSql(username) + "'";
                DataTable dt = weixinMysql.getData(sql);
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    cbSub.Checked = false;
                }
                else
                {
                    cbSub.Checked = true;
                }
                // Cleared only after cbSub holds its loaded value, so later clicks reach the
                // database.
                bInit = false;
            }



        }

        private void InitStandardProject()
        {
            // Project names are added to whatever items the combo already holds; the list is not
            // cleared first.
            DataTable dt = LoadConfig.LoadProject(mysql);
            foreach (DataRow dr in dt.Rows)
            {
                cbStandardProject.Items.Add(dr["name"].ToString());
            }

            string selectedItem = LoadConfig.GetConfig(mysql, "StandardProject", false);
            int i = 0;
            // Selects the entry whose text equals the stored name. With duplicates the last match
            // wins, and with no match nothing is selected.
            foreach (string option in cbStandardProject.Items)
            {
                if (selectedItem == option)
                {
                    cbStandardProject.SelectedIndex = i;
                }
                i++;
            }
        }

        private void cbDebit_CheckedChanged(object sender, EventArgs e)
        {
            string enbaled;
            // Boolean options in the shared config are stored as the strings 是 and 否.
            enbaled = cbDebit.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "Debit", enbaled);

            // This state also decides whether CheckInput validates the maximum.
            tbDebitMax.Enabled = cbDebit.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The form closes only when input is valid; otherwise CheckInput has already spoken
            // the error.
            if (CheckInput())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        bool CheckInput()
        {
            // When debit is disabled the check is skipped, so any text in the maximum box is
            // accepted.
            if (cbDebit.Checked && !Utility.isFloat(tbDebitMax.Text))
            {
                Speaker.SpeakError("最大欠单值必须是一个数字");
                return false;
            }

            return true;
        }

        private void SetFunction_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape arrives here from any focused control and acts like the
            // OK button, validation included.
            if (e.KeyCode == Keys.Escape)
            {
                if (CheckInput())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void cbAutoSMS_CheckedChanged(object sender, EventArgs e)
        {
            btnAutoReminder.Visible = cbAutoSMS.Checked;
            LoadConfig.SetConfig(mysql, "AutoReminderSMS", cbAutoSMS.Checked ? "是" : "否");

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            string enabled = cbDiscount.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "Discount", enabled);
        }

        private void cbLargess_CheckedChanged(object sender, EventArgs e)
        {
            string enabled = cbLargess.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "Largess", enabled);
        }

        private void cbValidity_CheckedChanged(object sender, EventArgs e)
        {
            string enabled = cbValidity.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "Validity", enabled);
        }

        /// <summary>
        /// True after a child dialog changed how members are listed, and the caller uses it to
        /// decide whether to reload the list.
        /// </summary>
        public bool getUpdateMemberList()
        {
            return bUpdateMemberList;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Saved to the local settings file at once, on every toggle.
            if (cbMutePaddword.Checked)
            {
                Settings.setSettingBool("MutePassword", true);
            }
            else
            {
                Settings.setSettingBool("MutePassword", false);
            }
            Settings.Save("cyvador.setting");

        }

        private void cbSendSMS_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbLowSight_CheckedChanged(object sender, EventArgs e)
        {
            btnSetLowSightMode.Visible = cbLowSight.Checked;
            Settings.setSettingBool("LowSight", cbLowSight.Checked);
            Settings.Save("cyvador.setting");

        }

        private void cbPrintNote_CheckedChanged(object sender, EventArgs e)
        {
            Settings.setSettingBool("PrintNote", cbPrintNote.Checked);
            Settings.Save("cyvador.setting");
            tbPrintNum.Enabled = cbPrintNote.Checked;
        }

        private void tbBalanceLimit_TextChanged(object sender, EventArgs e)
        {
        }

        private void cbDisplayBalance_CheckedChanged(object sender, EventArgs e)
        {
            Settings.setSettingBool("DisplayBalance", cbDisplayBalance.Checked);
            Settings.Save("cyvador.setting");
        }

        private void cbConvert_CheckedChanged(object sender, EventArgs e)
        {
            string enabled = cbBalanceTimes.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "BalanceTimes", enabled);
            // The standard project combo is enabled only while the balance is shown as times.
            cbStandardProject.Enabled = cbBalanceTimes.Checked;
        }

        private void cbConfireMessage_CheckedChanged(object sender, EventArgs e)
        {
            Settings.setSettingBool("ConfireMessage", cbConfireMessage.Checked);
            Settings.Save("cyvador.setting");
        }

        private void cbBalanceYuan_CheckedChanged(object sender, EventArgs e)
        {
            string enabled = cbBalanceYuan.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "BalanceYuan", enabled);
        }

        private void tbScoreBase_TextChanged(object sender, EventArgs e)
        {
            string input = tbScoreBase.Text;
            // Empty text is ignored so the box can be cleared while typing without a warning.
            if (input == "")
            {
                return;
            }

            // Only the exact text "0" is refused here. Any other text goes to Utility.isFloat and
            // is saved only if that accepts it.
            if (input == "0")
            {
                Speaker.PlayFailed();
                Speaker.Speak("请输入一个非零数字", false, true);
                return;

            }
            if (Utility.isFloat(input))
            {
                LoadConfig.SetConfig(mysql, "ScoreBase", input);
            }
            else
            {
                Speaker.Speak("请输入一个非零数字", false, true);
            }
        }

        private void btnDisplaySetting_Click(object sender, EventArgs e)
        {
            SetDisplay sd = new SetDisplay(mysql);
            // Only an OK result marks the member list for refresh.
            if (sd.ShowDialog() == DialogResult.OK)
            {
                bUpdateMemberList = true;
            }
        }

        private void btnClearDB_Click(object sender, EventArgs e)
        {
            ClearDB cdb = new ClearDB(mysql);
            cdb.ShowDialog();
        }

        private void tbDebitMax_TextChanged(object sender, EventArgs e)
        {
            string input = tbDebitMax.Text;
            if (input == "")
            {
                return;
            }

            // The value is saved on every keystroke that leaves a valid number, so typing 150
            // writes 1, then 15, then 150.
            if (Utility.isFloat(input))
            {
                LoadConfig.SetConfig(mysql, "DebitMax", input);
            }
            else
            {
                Speaker.PlayFailed();
                Speaker.Speak("请输入一个整数", false, true);
            }
        }

        private void btnEnableFunction_Click(object sender, EventArgs e)
        {
            EnableFunction ef = new EnableFunction(mysql);
            ef.ShowDialog();
        }

        private void cbStandardProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text is empty when nothing is selected. Nothing is written in that case, so the
            // stored project is kept.
            if (cbStandardProject.Text != "")
            {
                LoadConfig.SetConfig(mysql, "StandardProject", cbStandardProject.Text);
            }
        }

        private void btnTimeShareDiscount_Click(object sender, EventArgs e)
        {
            if (!Settings.getSettingBool("LocalDB"))
            {
                TimeShareDiscount dlg = new TimeShareDiscount(mysql);
                dlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("此功能为网络版增强功能，请拨打400-000-0000按0转人工联系购买");
            }
        }

        private void btnSalesTool_Click(object sender, EventArgs e)
        {
        }

        private void btnPlanSetting_Click(object sender, EventArgs e)
        {
            // With a local database this shows a notice and opens no dialog.
            if (Settings.isLocalDB())
            {
                Utility.ShowInfo("本地版不支持排钟系统。\n\n如果您需要排钟系统，请联系技术支持手机或微信:130-000-00000，升级购买网络版。");
                return;
            }

            PlanSetting ps = new PlanSetting(mysql);
            if (ps.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // After the dialog returns OK, config is reloaded from the database through
                // LoadConfigDB.
                LoadConfig.LoadConfigDB(mysql, true);
            }
        }

        private void cbMedicalRecird_CheckedChanged(object sender, EventArgs e)
        {
            // SetConfigBool takes the bool directly, unlike the 是/否 strings written by the other
            // handlers.
            LoadConfig.SetConfigBool(mysql, "EnableMedicalRecord", cbMedicalRecird.Checked);
        }

        private void cbWeixin_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "EnableWeixin", cbWeixin.Checked);
        }

        private void cbWeChat_CheckedChanged(object sender, EventArgs e)
        {
            // With a local database the change is not saved, but the box keeps its new check state
            // on screen.
            if (Settings.isLocalDB())
            {
                MessageBox.Show("此功能为网络版功能，请联系微信130-000-00000购买网络版。");
                return;
            }
            LoadConfig.SetConfigBool(mysql, "WeChat", cbWeChat.Checked);
        }

        private void cbPayment_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "Payment", cbPayment.Checked);
            btnSetPayment.Visible = cbPayment.Checked;
        }

        private void btnScore_Click(object sender, EventArgs e)
        {
            if (Settings.isLocalDB())
            {
                MessageBox.Show("此功能为网络版功能，请联系微信130-000-00000购买网络版。");
                return;
            }
            Score dlg = new Score(mysql);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                bUpdateMemberList = dlg.needUpdate();
            }
        }

        private void cbAutoMemID_CheckedChanged(object sender, EventArgs e)
        {
            string enabled = cbAutoMemID.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "AutoMemID", enabled);
        }

        private void btnSetPayment_Click(object sender, EventArgs e)
        {
            // The stored payment list is handed to the dialog and replaced only when the dialog
            // returns OK.
            string payment = LoadConfig.GetConfig(mysql, "PaymentType", false);
            SetPayment dlg = new SetPayment(payment);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadConfig.SetConfig(mysql, "PaymentType", dlg.getPayment());
            }
        }

        private void cbBellPrice_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnClearScore_Click(object sender, EventArgs e)
        {
            // After a Yes, one update resets every member's score.
            if (MessageBox.Show("您确定要清空所有会员的积分吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string sql = "update member set score = 0";
                int ret = mysql.executeSQL(sql);
                // A negative return from executeSQL is taken as failure, and no message is shown
                // in that case.
                if (ret >= 0)
                {
                    MessageBox.Show("所有会员的积分已经成功清空。");
                }
            }
        }

        private void cbBellPrice_CheckedChanged_1(object sender, EventArgs e)
        {
            string Enabled = cbBellPrice.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "BellPrice", Enabled);
        }

        private void btnAutoReminder_Click(object sender, EventArgs e)
        {
            AutoReminder ar = new AutoReminder(mysql);
            ar.ShowDialog();
        }

        private void cbTailNumber_CheckedChanged(object sender, EventArgs e)
        {
            string Enabled = cbTailNumber.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "TailNumber", Enabled);
        }

        private void cbOnlineApt_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnAptWeixin_Click(object sender, EventArgs e)
        {
            SetOnlineApt dlg = new SetOnlineApt(mysql);
            dlg.ShowDialog();
        }

        private void cbRechargeChangeType_CheckedChanged(object sender, EventArgs e)
        {
            string Enabled = cbRechargeChangeType.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "RechargeChangeType", Enabled);
        }

        private void tbPrintNum_TextChanged(object sender, EventArgs e)
        {
            string input = tbPrintNum.Text;
            if (input == "")
            {
                return;
            }

            // The copy count is saved only if it passes Utility.isInt. Rejected text shows an
            // error but stays in the box.
            if (Utility.isInt(input))
            {
                Settings.setSettingString("PrintNoteNum", input);
                Settings.Save("cyvador.setting");

            }
            else
            {
                Utility.ShowError("请输入一个正整数作为打印小票的张数.");
            }
        }

        private void cbSub_CheckedChanged(object sender, EventArgs e)
        {
            // Skips writes while Init is setting the loaded value.
            if (bInit)
            {
                return;
            }

            using (MySqlHelper weixinMysql = new MySqlHelper("weixinmp", "weixinmp", "PASSWORD_PLACEHOLDER"))
            {
                string username = Settings.getSettingString("DBUser");
                string sql = "";
                // Checked means subscribed, so the user's opt-out row is deleted; unchecking
                // inserts one. These two states mirror the lookup in Init.
                if(cbSub.Checked)
                {
                    sql = "delete from unsub where username = '" + EscapeSql(username) + "'";
                }
                else
                {
                    sql = "insert into unsub (username) values ('" + EscapeSql(username) + "')";
                }
                weixinMysql.executeSQL(sql);
            }
        }

        private void btnSetLowSightMode_Click(object sender, EventArgs e)
        {
            // Yes selects a black background with yellow text, and No selects a white background
            // with black text.
            if (MessageBox.Show("请选择您需要的背景颜色。\n\n  点击【是】，使用黑色背景黄色文字。\n  选择【否】，使用白色背景黑色文字", "请选择颜色模式", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Settings.setSettingString("LowSightMode", "black");
            }
            else
            {
                Settings.setSettingString("LowSightMode", "white");
            }
            // Either choice is written to the local settings file straight away.
            Settings.Save("cyvador.setting");

        }

        private void cbDiffPrice_CheckedChanged(object sender, EventArgs e)
        {
            string Enabled = cbDiffPrice.Checked ? "是" : "否";
            LoadConfig.SetConfig(mysql, "EnablePriceDifference", Enabled);
        }

        private void cbLog_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "EnableLog", cbLog.Checked);
        }
    }
}
