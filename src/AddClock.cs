/*
 * Modal dialog that collects an add-clock request: operator, optional project, clock count and
 * bell type. The caller passes the project table and idle operator names, shows the dialog, and
 * reads the getters only after DialogResult.OK. With no project, the typed clock count is
 * converted to minutes. With a project, the count comes from LoadConfig and the minutes from the
 * project's row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 加钟对话框：选择加钟技师(第一位是当前技师)，加项目或只加钟数
    /// </summary>
    public partial class AddClock : Form
    {
        /// <summary>
        /// Must have "name" and "minutes" columns; it fills the project list and is searched for
        /// minutes.
        /// </summary>
        private DataTable dtProject;
        private string strOperator = "";
        /// <summary>
        /// These results keep their defaults unless btnOK_Click passes validation.
        /// </summary>
        private string strProject = "";     //空为只加钟
        private float fClock = 0;
        private int nMinutes = 0;
        private string strBellType = "排钟";

        public AddClock(DataTable project, List<string> idleOperators)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            dtProject = project;
            foreach (string name in idleOperators)
            {
                cbOperator.Items.Add(name);
            }
            // With no idle operators nothing is selected, so btnOK_Click rejects the empty
            // operator text.
            if (cbOperator.Items.Count > 0)
            {
                cbOperator.SelectedIndex = 0;
            }
            //第一项为空，表示不加项目只加钟
            cbProject.Items.Add("");
            foreach (DataRow row in dtProject.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            cbProject.SelectedIndex = 0;
            cbBell.SelectedIndex = 0;
        }

        /// <summary>
        /// Values are meaningful only after the dialog returned OK.
        /// </summary>
        public string getOperator() { return strOperator; }
        public string GetProject() { return strProject; }
        public int getMinutes() { return nMinutes; }
        public float getClock() { return fClock; }
        public string getBellTyep() { return strBellType; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbOperator.Text == "")
            {
                Speaker.SpeakError("请选择加钟技师");
                return;
            }
            strProject = cbProject.Text;
            if (strProject == "")
            {
                // Minutes are truncated by the int cast: 1.5 clocks gives 90 minutes, 0.01 gives
                // 0.
                if (!float.TryParse(tbClock.Text, out fClock) || fClock <= 0)
                {
                    Speaker.SpeakError("请输入正确的加钟钟数");
                    return;
                }
                //只加钟时每个钟按60分钟
                nMinutes = (int)(fClock * 60);
            }
            else
            {
                fClock = LoadConfig.getProjectClock(dtProject, strProject);
                // Reset to 0 so a missing row or unparsable minutes value leaves 0; the first row
                // with a matching name wins.
                nMinutes = 0;
                foreach (DataRow row in dtProject.Rows)
                {
                    if (row["name"].ToString() == strProject)
                    {
                        int.TryParse(row["minutes"].ToString(), out nMinutes);
                        break;
                    }
                }
            }
            strOperator = cbOperator.Text;
            strBellType = cbBell.Text;
            // Operator and bell type are stored only after validation; setting DialogResult ends
            // the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void AddClock_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is caught through KeyPreview because this form has no CancelButton.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
