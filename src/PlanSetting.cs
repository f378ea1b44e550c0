/*
 * Settings dialog for the plan features that saves each change as soon as a control changes, so
 * closing the form has nothing left to apply. Shared options are read and written through
 * LoadConfig with the MySqlHelper passed in. The touch-form and announcement options go to the
 * local Settings store and are saved to file on every change. InitControl loads the stored values
 * into the controls, and toggling the enable box reruns it so the dependent controls are enabled
 * or disabled to match.
 */
using System;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class PlanSetting : Form
    {
        /// <summary>
        /// Connection supplied by the caller; every LoadConfig read and write in this form uses it.
        /// </summary>
        MySqlHelper mysql;

        public PlanSetting(MySqlHelper sql)
        {
            InitializeComponent();
            this.mysql = sql;
            Utility.SetFormLowSight(this, false);
            // InitControl has to run after mysql is assigned, because it loads its values through
            // it.
            InitControl();
        }

        private void InitControl()
        {
            cbEnablePlan.Checked = LoadConfig.GetConfigBool(mysql, "EnablePlan", false);
            // Only these controls follow the enable box; the other options stay editable whatever
            // it holds.
            gpMove.Enabled = rbtnMove.Enabled = rbtnNotMove.Enabled = cbEndAlarm.Enabled = cbEnablePlan.Checked;
            btnSetRoom.Enabled = cbEnablePlan.Checked;

            rbtnMove.Checked = LoadConfig.GetConfigBool(mysql, "BellMovePlan", false);
            // Both buttons read the same key, so exactly one of the pair ends up checked.
            rbtnNotMove.Checked = !LoadConfig.GetConfigBool(mysql, "BellMovePlan", false);
            string reloadOperator = LoadConfig.GetConfig(mysql, "ReloadOperator", false);
            // A stored value other than "Round" or "LastClock" leaves both sorting buttons
            // unchecked.
            rbRound.Checked = (reloadOperator == "Round");
            rbLastClock.Checked = (reloadOperator == "LastClock");
            cbEndAlarm.Checked = LoadConfig.GetConfigBool(mysql, "EndAlarm", false);
            // These two options come from the local Settings store rather than the database.
            cbTouchForm.Checked = Settings.getSettingBool("PlanTouchForm");
            cbSpeakOpenClock.Checked = Settings.getSettingBool("SpeakOpenClock");
            cbPlanByRound.Checked = LoadConfig.GetConfigBool(mysql, "PlanByRound", false);
        }

        private void PlanSetting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void cbEnablePlan_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "EnablePlan", cbEnablePlan.Checked);
            // Rerunning InitControl reapplies the enabled state of the dependent controls after
            // the new value is stored.
            InitControl();
        }

        private void rbtnNotMove_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons write the same key: checking "not move" stores false and checking
            // "move" stores true.
            LoadConfig.SetConfigBool(mysql, "BellMovePlan", !rbtnNotMove.Checked);
        }

        private void rbtnMove_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "BellMovePlan", rbtnMove.Checked);
        }

        private void cbEndAlarm_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfigBool(mysql, "EndAlarm", cbEndAlarm.Checked);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSetRoom_Click(object sender, EventArgs e)
        {
            // The current room value is handed to SetRoom and is replaced only if that dialog
            // returns OK, so cancelling keeps the stored value.
            string room=LoadConfig.GetConfig(mysql, "Room", false);
            SetRoom onAddOrDel = new SetRoom(room);
            if (onAddOrDel.ShowDialog() == DialogResult.OK)
            {
                room = onAddOrDel.getRoom();
                LoadConfig.SetConfig(mysql, "Room", room);
            }
        }

        private void cbTouchForm_CheckedChanged(object sender, EventArgs e)
        {
            Settings.setSettingBool("PlanTouchForm", cbTouchForm.Checked);
            // Saving straight away writes the option to cyvador.setting so it survives a restart.
            Settings.Save("cyvador.setting");
        }

        private void cbSpeakOpenClock_CheckedChanged(object sender, EventArgs e)
        {
            Settings.setSettingBool("SpeakOpenClock", cbSpeakOpenClock.Checked);
            Settings.Save("cyvador.setting");
        }

        private void cbPlanByRound_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as the text "是" or "否" through SetConfig, while InitControl reads it back
            // with GetConfigBool.
            LoadConfig.SetConfig(mysql, "PlanByRound", cbPlanByRound.Checked?"是":"否");
        }

        private void rbRound_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfig(mysql, "ReloadOperator", "Round");
        }

        private void rbLastClock_CheckedChanged(object sender, EventArgs e)
        {
            LoadConfig.SetConfig(mysql, "ReloadOperator", "LastClock");
        }
    }
}
