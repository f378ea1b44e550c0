/*
 * Login dialog: Init fills the user list from the pass table, then the OK handler checks the
 * chosen name and typed password against that table in a parameterized query. On a match it keeps
 * the name and the permission string and may run a database upgrade. It then closes with OK.
 * Callers read getName, isAdmin, Enable and isUpdateDB only after the dialog returns, since before
 * that the fields still hold their empty defaults.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 登录窗口，用户和密码保存在pass表，权限是分号结尾的功能名列表(见SetEnable)
    /// </summary>
    public partial class Login : Form
    {
        private MySqlHelper mysql;
        private string strName = "";
        private string strEnable = "";
        /// <summary>
        /// Set only when the OK handler ran the database upgrade, so the caller can react to it.
        /// </summary>
        private bool bUpdateDB = false;

        public Login(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// 读取用户列表
        /// </summary>
        public void Init()
        {
            DataTable dt = mysql.getData("select name from pass");
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    cbName.Items.Add(row["name"].ToString());
                }
            }
            // Preselects the first user so the combo is never blank when the list has entries.
            if (cbName.Items.Count > 0)
            {
                cbName.SelectedIndex = 0;
            }
        }

        public string getName()
        {
            return strName;
        }

        /// <summary>
        /// 总经理是管理员
        /// </summary>
        public bool isAdmin()
        {
            return strName == "总经理";
        }

        public bool Enable(string function)
        {
            // Plain substring search: with enable "修改会员信息;显示会员列表;" the call Enable("显示会员列表") finds
            // index 7 and returns true.
            return strEnable.IndexOf(function) >= 0;
        }

        public bool ShowMemberList()
        {
            return Enable("显示会员列表");
        }

        public bool isUpdateDB()
        {
            return bUpdateDB;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable dt = mysql.getData("select name, enable from pass where name = @name and pd = @pd",
                new MySqlParameter("@name", cbName.Text), new MySqlParameter("@pd", tbPD.Text));
            // No row means the name and password pair did not match; the password box is cleared
            // and the dialog stays open for another try.
            if (dt == null || dt.Rows.Count == 0)
            {
                Utility.ShowError("用户名或密码错误，请重新输入。");
                tbPD.Text = "";
                tbPD.Focus();
                return;
            }
            strName = dt.Rows[0]["name"].ToString();
            strEnable = dt.Rows[0]["enable"].ToString();

            //数据库里还没有版本号，先升级数据库
            if (!Settings.isLocalDB() && LoadConfig.GetConfig(mysql, "DBVer", true) == "")
            {
                // Runs only for a non-local database whose DBVer setting is empty, before the
                // dialog reports success.
                UpdateWizard update = new UpdateWizard();
                update.UpdateAliyunDB();
                bUpdateDB = true;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Login_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape and Enter first, so they act as Cancel and OK
            // from any control.
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(null, null);
            }
        }
    }
}
