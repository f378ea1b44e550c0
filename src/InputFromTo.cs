using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 输入自定义的时间段，返回的时间格式为yyyy-MM-dd HH:mm:ss
    /// </summary>
    public partial class InputFromTo : Form
    {
        string strFrom = "";
        string strTo = "";

        public InputFromTo()
        {
            InitializeComponent();
            tbFrom.Text = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            tbTo.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Utility.SetFormLowSight(this, false);
        }

        public string getFrom()
        {
            return strFrom;
        }

        public string getTo()
        {
            return strTo;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DateTime dtFrom;
            DateTime dtTo;
            if (!DateTime.TryParse(tbFrom.Text, out dtFrom) || !DateTime.TryParse(tbTo.Text, out dtTo))
            {
                Utility.ShowError("请按照正确的格式输入时间，例如：2018-06-18 08:00:00");
                return;
            }
            if (dtFrom > dtTo)
            {
                Utility.ShowError("开始时间不能晚于结束时间。");
                return;
            }
            strFrom = dtFrom.ToString("yyyy-MM-dd HH:mm:ss");
            strTo = dtTo.ToString("yyyy-MM-dd HH:mm:ss");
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
