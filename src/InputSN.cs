using System;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 输入网络版数据库账号，本地版升级为网络版
    /// </summary>
    public partial class InputSN : Form
    {
        MySqlHelper mysqlNet = null;

        public InputSN()
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
        }

        public string getDBName()
        {
            return tbDBName.Text;
        }

        public string getUserName()
        {
            return tbUserName.Text;
        }

        public string getPD()
        {
            return tbPD.Text;
        }

        /// <summary>
        /// 已连接的网络版数据库
        /// </summary>
        public MySqlHelper getMySQL()
        {
            return mysqlNet;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbDBName.Text == "" || tbUserName.Text == "" || tbPD.Text == "")
            {
                Speaker.SpeakError("请输入完整的网络版账号信息");
                return;
            }
            MySqlHelper sql = new MySqlHelper(tbDBName.Text, tbUserName.Text, tbPD.Text);
            if (!sql.isOpen())
            {
                sql.Close();
                Utility.ShowError("无法连接网络版数据库，请检查输入的账号信息或联系技术支持。");
                return;
            }
            mysqlNet = sql;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InputSN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
