/*
 * Edits one consumption record in a dialog. The constructor fills the project and operator lists
 * from the name column of the given tables, builds the payment list, and preloads every field from
 * the passed strings. The OK handler validates the input, and only when it passes does it store
 * the normalized time and close with DialogResult.OK. Callers read the values through the getters
 * after that.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 修改一条消费记录的项目、技师、钟数、价格、提成、时间、支付方式和排钟方式
    /// </summary>
    public partial class ModifyRecord : Form
    {
        /// <summary>
        /// Holds the time as reformatted by btnOK_Click. It stays empty until OK succeeds, so
        /// getTime returns an empty string after Cancel.
        /// </summary>
        string strTime = "";

        public ModifyRecord(string title, DataTable projects, DataTable operators, string project, string op,
            string clock, string price, string cut, string time, string payment, string bell)
        {
            InitializeComponent();
            this.Text = title;
            foreach (DataRow row in projects.Rows)
            {
                cbProject.Items.Add(row["name"].ToString());
            }
            foreach (DataRow row in operators.Rows)
            {
                cbOperator.Items.Add(row["name"].ToString());
            }
            // The fixed entry goes first, followed by the types in the comma-separated PaymentType
            // setting. Empty pieces and repeats are skipped, so a setting of "A,,A" adds A only
            // once.
            cbPayment.Items.Add("刷卡");
            foreach (string s in LoadConfig.GetConfig(null, "PaymentType", false).Split(','))
            {
                if (s != "" && !cbPayment.Items.Contains(s))
                {
                    cbPayment.Items.Add(s);
                }
            }
            cbProject.Text = project;
            cbOperator.Text = op;
            tbClock.Text = clock;
            tbPrice.Text = price;
            tbCut.Text = cut;
            tbTime.Text = time;
            cbPayment.Text = payment;
            cbBell.Text = bell;
            Utility.SetFormLowSight(this, false);
        }

        public string getProject()
        {
            return cbProject.Text;
        }

        public string getOperator()
        {
            return cbOperator.Text;
        }

        public string getClock()
        {
            return tbClock.Text;
        }

        public string getPrice()
        {
            return tbPrice.Text;
        }

        public string getCut()
        {
            return tbCut.Text;
        }

        public string getTime()
        {
            return strTime;
        }

        public string getPayment()
        {
            return cbPayment.Text;
        }

        public string getBell()
        {
            return cbBell.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbProject.Text == "")
            {
                Utility.ShowError("请选择消费项目。");
                return;
            }
            // Clock, price and cut must all pass Utility.isFloat. Their getters still return the
            // text as typed, without converting it.
            if (!Utility.isFloat(tbClock.Text) || !Utility.isFloat(tbPrice.Text) || !Utility.isFloat(tbCut.Text))
            {
                Utility.ShowError("请输入正确的钟数、价格和提成。");
                return;
            }
            DateTime dt;
            if (!DateTime.TryParse(tbTime.Text, out dt))
            {
                Utility.ShowError("请按照正确的格式输入消费时间，例如：2018-06-18 08:00");
                return;
            }
            // Whatever layout DateTime.TryParse accepted is rewritten as year-month-day
            // hour:minute:second, so a typed time of 8:05 is returned as 08:05:00.
            strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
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
