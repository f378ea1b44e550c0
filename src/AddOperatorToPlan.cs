/*
 * A dialog that picks technicians for the scheduling queue, either every operator loaded at
 * construction or the single one chosen in the combo. Both add buttons refill lsOperator, set bAll
 * and close with OK. Cancel or Escape closes without touching the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVADOR
{
    public partial class AddOperatorToPlan : Form
    {
        MySqlHelper mysql;
        /// <summary>
        /// Loaded once in the constructor, where it fills the combo, and reused by btnAddAll.
        /// </summary>
        System.Data.DataTable dtOperator;
        bool bAll = false;
        List<string> lsOperator = new List<string>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sql"></param>
        public AddOperatorToPlan(MySqlHelper sql)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            mysql = sql;
            //初始化技师
            dtOperator = LoadConfig.LoadOperator(mysql, false);
            foreach (System.Data.DataRow row in dtOperator.Rows)
            {
                cbOperator.Items.Add(row["name"].ToString());
            }
        }
        //响应键盘事件
        private void AddOperatorToPlan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        //取消返回
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        //添加所有技师
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            bAll = true;
            // The list is cleared first, so it holds only the current choice, in table order.
            lsOperator.Clear();
            foreach (System.Data.DataRow row in dtOperator.Rows)
            {
                lsOperator.Add(row["name"].ToString());
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 取得排钟技师
        /// </summary>
        /// <returns></returns>
        public List<string> getOperators()
        {
            return lsOperator;
        }
        /// <summary>
        /// 是否添加整组技师，而不是仅仅单个
        /// </summary>
        /// <returns></returns>
        public bool isAll()
        {
            return bAll;
        }
        //添加一个技师
        private void btnAddOne_Click(object sender, EventArgs e)
        {
            bAll = false;
            // A DropDownList with no selection has empty text. The error is spoken and the dialog
            // stays open.
            if (cbOperator.Text == "")
            {
                Speaker.SpeakError("请先选中想要添加的技师");
                return;
            }
            lsOperator.Clear();
            lsOperator.Add(cbOperator.Text);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
