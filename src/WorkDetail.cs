/*
 * Shows a maximized list of detail lines. When it is built with daily entries and setMode is given
 * THISMONTH or LASTMONTH, pressing Enter on a selected line opens a nested WorkDetail listing that
 * day's detail. The nested form is built with lines only, so it has no daily list behind it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class WorkDetail : Form
    {
        private List<string> lsDetail;                  //员工明细的列表    
        /// <summary>
        /// Parallel to lsDetail: the list shows lsDetail, and a selected index is used unchanged to
        /// pick from lsDaily.
        /// </summary>
        private List<WorkResult.WorkDaily> lsDaily;     //天数列表，lsDaily[i]和lsDetail[i]一一对应
        private CheckMode mode;                              //查询模式

        /// <summary>
        /// This constructor leaves lsDaily null, so ShowDetail can work only on forms built with
        /// the two-list constructor.
        /// </summary>
        public WorkDetail(List<string> lsdetail)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);

            WindowState = FormWindowState.Maximized;
            // Binding keeps the list order, so SelectedIndex equals the index into the source
            // list.
            lbDetail.DataSource = lsdetail;
        }

        public void setMode(CheckMode m)
        {
            this.mode = m;
        }

        public WorkDetail(List<string> lsDetail, List<WorkResult.WorkDaily> lsDaily)
        {
            this.lsDetail = lsDetail;
            this.lsDaily = lsDaily;
            InitializeComponent();
            Utility.SetFormLowSight(this, false);

            WindowState = FormWindowState.Maximized;
            lbDetail.DataSource = lsDetail;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        


        private void WorkDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                ShowDetail();
            }
        }

        private void ShowDetail()
        {
            // Enter does nothing outside the two month modes.
            if (mode != CheckMode.THISMONTH && mode != CheckMode.LASTMONTH)
                return;
            int index = this.lbDetail.SelectedIndex;
            if (index < 0)
            {
                Utility.ShowInfo("请先选中需要查看详情的日期");
                return;
            }
            WorkResult.WorkDaily daily = lsDaily[index];
            // Each day's lines open in a new modal WorkDetail, which does not have its mode set.
            List<string> lsDaliy_detail = daily.getDetail();                    //该员工每天的明细
            WorkDetail wdetail = new WorkDetail(lsDaliy_detail);
            wdetail.ShowDialog();
        }



        private void lbDetail_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
