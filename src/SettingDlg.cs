/*
 * Settings window that loads projects and users from MySQL into DataTables, lists them, and opens
 * the other settings dialogs with the shared MySqlHelper. Each list box is filled from its table
 * in row order, so a selected index is also the row index that the modify and delete handlers use
 * to find the Id. Project and user changes run parameterized SQL and count exactly one affected
 * row as success. After a success they reload the list, so the table and the box stay aligned.
 * Handlers whose changes affect the main window's member list set bUpdateData, which the caller
 * reads through isUpdateData after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;

namespace CYVADOR
{
    /// <summary>
    /// 设置窗口：打开各设置功能，并管理项目和用户
    /// </summary>
    public partial class SettingDlg : Form
    {
        /// <summary>
        /// Connection helper handed to the sub-dialogs and used for every query here; this form
        /// neither creates nor closes it.
        /// </summary>
        MySqlHelper mysql;
        /// <summary>
        /// Passed on only to the operator list dialog.
        /// </summary>
        Login lg;
        /// <summary>
        /// The function, member type and branch handlers set it, and nothing clears it, so once
        /// true it stays true for this form instance.
        /// </summary>
        bool bUpdateData = false;
        /// <summary>
        /// Rows are in the same order as the lbProject items. The table is replaced on every
        /// LoadProject, so an index must be read against the latest reload.
        /// </summary>
        DataTable dtProject;
        /// <summary>
        /// Rows are in the same order as the lbUser items, ordered by Id. The table is also the
        /// source of the existing names given to SetPassword.
        /// </summary>
        DataTable dtUser;

        public SettingDlg(MySqlHelper sql, Login login)
        {
            InitializeComponent();
            mysql = sql;
            lg = login;
            // Both lists are loaded before the form is shown, so the modify and delete handlers
            // always have a table to index.
            LoadProject();
            LoadUser();
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// 主窗口是否需要重新加载会员列表
        /// </summary>
        public bool isUpdateData()
        {
            // The caller reads this after ShowDialog returns; reading it does not reset the flag.
            return bUpdateData;
        }

        /// <summary>
        /// Rebuilds the list from a fresh table. For a row with name A, clock 1, price 100 and
        /// cashprice 90, the item reads A,钟数:1,刷卡价格:100,现金价格:90.
        /// </summary>
        private void LoadProject()
        {
            // Clearing first keeps new items from being appended after the old ones, which would
            // break the match between list index and table row.
            lbProject.Items.Clear();
            dtProject = LoadConfig.LoadProject(mysql);
            foreach (DataRow dr in dtProject.Rows)
            {
                lbProject.Items.Add(dr["name"].ToString() + ",钟数:" + dr["clock"].ToString() + ",刷卡价格:" + dr["price"].ToString()
                    + ",现金价格:" + dr["cashprice"].ToString());
            }
        }

        private void LoadUser()
        {
            lbUser.Items.Clear();
            // Ordering by Id keeps the list order stable from one reload to the next.
            dtUser = mysql.getData("select * from pass order by Id");
            foreach (DataRow dr in dtUser.Rows)
            {
                // Shows the name followed by the enable column value exactly as stored, with no
                // translation.
                lbUser.Items.Add(dr["name"].ToString() + "," + dr["enable"].ToString());
            }
        }

        private void btnFunction_Click(object sender, EventArgs e)
        {
            SetFunction dlg = new SetFunction(mysql);
            // 功能设置在修改时即已保存，余额显示方式等会影响会员列表
            if (dlg.ShowDialog() == DialogResult.OK || dlg.getUpdateMemberList())
            {
                bUpdateData = true;
            }
        }

        private void btnMemberType_Click(object sender, EventArgs e)
        {
            SetMemberType dlg = new SetMemberType(mysql);
            // The dialog result is ignored, and the flag is set every time, even if nothing was
            // renamed.
            dlg.ShowDialog();
            // 会员类型改名会同时修改会员的类型
            bUpdateData = true;
        }

        private void btnOperator_Click(object sender, EventArgs e)
        {
            ListOperator dlg = new ListOperator(mysql, lg);
            dlg.ShowDialog();
        }

        private void btnRechargeRule_Click(object sender, EventArgs e)
        {
            ListRechargeRule dlg = new ListRechargeRule(mysql);
            dlg.ShowDialog();
        }

        private void btnAddress_Click(object sender, EventArgs e)
        {
            AddressList dlg = new AddressList(mysql);
            // 选中的分店作为本机所在的分店
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A branch is stored only on an OK result. The three values go into the in-memory
                // settings, which strip line breaks, and Save then rewrites every setting to
                // cyvador.setting in the working directory.
                Settings.setSettingString("Location", dlg.getLocation());
                Settings.setSettingString("Tel", dlg.getTel());
                Settings.setSettingString("Address", dlg.getAddress());
                Settings.Save("cyvador.setting");
                bUpdateData = true;
            }
        }

        private void btnSalesTools_Click(object sender, EventArgs e)
        {
            SalesTools dlg = new SalesTools(mysql);
            dlg.ShowDialog();
        }

        private void btnTiming_Click(object sender, EventArgs e)
        {
            Timing dlg = new Timing(mysql);
            dlg.ShowDialog();
        }

        private void btnDBSetting_Click(object sender, EventArgs e)
        {
            // Nothing here reconnects; after OK the form only asks the user to restart.
            DBSetting dlg = new DBSetting();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Utility.ShowInfo("数据库设置已保存，请重启软件连接新的数据库。");
            }
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // The three config values are read at each click, so the dialog shows what the
            // database holds at that moment.
            About dlg = new About(LoadConfig.GetConfig(mysql, "About", false), LoadConfig.GetConfig(mysql, "ValidityDateTime", false),
                LoadConfig.GetConfig(mysql, "DBVer", false), mysql);
            dlg.ShowDialog();
        }

        /// <summary>
        /// 读取升级信息，有新版本时打开下载窗口
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            Version verRemote;
            string strURL = "";
            string strDesc = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load("http://www.vendor.example/software/update_pc.xml");
                XmlElement root = doc.DocumentElement;
                // A missing element makes Item(0) null, and a malformed version string makes the
                // Version constructor throw. Both end in the catch with the same message as a
                // failed download.
                verRemote = new Version(root.GetElementsByTagName("version").Item(0).InnerText);
                strURL = root.GetElementsByTagName("url").Item(0).InnerText;
                strDesc = root.GetElementsByTagName("desc").Item(0).InnerText;
            }
            catch (Exception)
            {
                MessageBox.Show("无法获取升级信息，请稍后重试或联系技术支持");
                return;
            }
            Version verLocal = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            if (verRemote <= verLocal)
            {
                MessageBox.Show("当前版本" + verLocal + "已经是最新版本。");
                return;
            }
            // 数据库升级在 关于->升级数据库 中完成，下载时不执行SQL
            DownloadNewVersion dlg = new DownloadNewVersion(strDesc, strURL, mysql, "");
            dlg.ShowDialog();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region 项目设置
        private MySqlParameter[] getProjectParameters(AddProject dlg)
        {
            return new MySqlParameter[] {
                new MySqlParameter("@name", dlg.strProjectName), new MySqlParameter("@clock", dlg.strClock),
                new MySqlParameter("@minutes", dlg.strMinutes), new MySqlParameter("@price", dlg.strPrice),
                new MySqlParameter("@bellprice", dlg.getBellPrice()), new MySqlParameter("@cut", dlg.strCut),
                new MySqlParameter("@bell", dlg.strBell), new MySqlParameter("@cashprice", dlg.getCashPrice()),
                new MySqlParameter("@cashcut", dlg.strCashCut), new MySqlParameter("@cashbell", dlg.strCashBell),
                new MySqlParameter("@cuttype", dlg.strCutType), new MySqlParameter("@discount", dlg.getDiscount()) };
        }

        private void btnAddProject_Click(object sender, EventArgs e)
        {
            AddProject dlg = new AddProject(mysql, dtProject);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strSQL = "insert into `project` (`name`,`clock`,`minutes`,`price`,`bellprice`,`cut`,`bell`,`cashprice`,`cashcut`,`cashbell`,`cuttype`,`discount`) "
                    + "VALUES (@name,@clock,@minutes,@price,@bellprice,@cut,@bell,@cashprice,@cashcut,@cashbell,@cuttype,@discount)";
                // Exactly one affected row counts as success. Any other count leaves the list
                // unchanged and speaks an error.
                if (mysql.executeSQL(strSQL, getProjectParameters(dlg)) == 1)
                {
                    Speaker.Speak("成功添加项目" + dlg.strProjectName, false, true);
                    Speaker.PlayAction(true);
                    LoadProject();
                }
                else
                {
                    Speaker.SpeakError("无法添加项目" + dlg.strProjectName + ",请检查数据库连接或联系技术支持");
                }
            }
        }

        private void btnModifyProject_Click(object sender, EventArgs e)
        {
            int index = lbProject.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要修改的项目");
                return;
            }
            AddProject dlg = new AddProject(mysql, dtProject);
            // SetInfo receives the list index, which is also the dtProject row index because the
            // list and the table come from the same load.
            dlg.SetInfo(index);
            dlg.Text = "修改项目";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                List<MySqlParameter> ps = new List<MySqlParameter>(getProjectParameters(dlg));
                // The Id comes from the cached row, so the update targets that record even if the
                // name was changed in the dialog.
                ps.Add(new MySqlParameter("@Id", dtProject.Rows[index]["Id"]));
                string strSQL = "update `project` set `name` = @name,`clock` = @clock,`minutes` = @minutes,`price` = @price,`bellprice` = @bellprice,"
                    + "`cut` = @cut,`bell` = @bell,`cashprice` = @cashprice,`cashcut` = @cashcut,`cashbell` = @cashbell,`cuttype` = @cuttype,"
                    + "`discount` = @discount where `Id` = @Id";
                if (mysql.executeSQL(strSQL, ps.ToArray()) == 1)
                {
                    Speaker.Speak("成功修改项目" + dlg.strProjectName, false, true);
                    Speaker.PlayAction(true);
                    LoadProject();
                }
                else
                {
                    Speaker.SpeakError("修改项目失败，请检查数据库连接或联系技术支持");
                }
            }
        }

        private void btnDelProject_Click(object sender, EventArgs e)
        {
            int index = lbProject.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的项目");
                return;
            }
            // The row is read from the cached table. If the record was removed elsewhere, the
            // delete affects zero rows and the error path runs.
            DataRow dr = dtProject.Rows[index];
            if (MessageBox.Show("您确定要删除项目" + dr["name"].ToString() + "吗?", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            if (mysql.executeSQL("delete from `project` where `Id` = @Id", new MySqlParameter("@Id", dr["Id"])) == 1)
            {
                Speaker.PlayAction(true);
                LoadProject();
            }
            else
            {
                Speaker.SpeakError("删除项目失败，请检查数据库连接或联系技术支持");
            }
        }
        #endregion

        #region 用户设置
        /// <summary>
        /// Lists the names in dtUser order; when modifying, this includes the selected user's own
        /// name.
        /// </summary>
        private List<string> getUserNames()
        {
            List<string> arrNames = new List<string>();
            foreach (DataRow dr in dtUser.Rows)
            {
                arrNames.Add(dr["name"].ToString());
            }
            return arrNames;
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            SetPassword dlg = new SetPassword(getUserNames());
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strSQL = "insert into `pass` (`name`,`pd`,`enable`) VALUES (@name,@pd,@enable)";
                if (mysql.executeSQL(strSQL, new MySqlParameter("@name", dlg.getUserName()), new MySqlParameter("@pd", dlg.getPassword()),
                    new MySqlParameter("@enable", dlg.getEnable())) == 1)
                {
                    Speaker.Speak("成功添加用户" + dlg.getUserName(), false, true);
                    Speaker.PlayAction(true);
                    LoadUser();
                }
                else
                {
                    Speaker.SpeakError("无法添加用户" + dlg.getUserName() + ",请检查数据库连接或联系技术支持");
                }
            }
        }

        private void btnModifyUser_Click(object sender, EventArgs e)
        {
            int index = lbUser.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要修改的用户");
                return;
            }
            // The same cached row is handed to the dialog and also supplies the Id used in the
            // where clause.
            DataRow dr = dtUser.Rows[index];
            SetPassword dlg = new SetPassword(dr, getUserNames());
            dlg.Text = "修改用户";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strSQL = "update `pass` set `name` = @name,`pd` = @pd,`enable` = @enable where `Id` = @Id";
                if (mysql.executeSQL(strSQL, new MySqlParameter("@name", dlg.getUserName()), new MySqlParameter("@pd", dlg.getPassword()),
                    new MySqlParameter("@enable", dlg.getEnable()), new MySqlParameter("@Id", dr["Id"])) == 1)
                {
                    Speaker.Speak("成功修改用户" + dlg.getUserName(), false, true);
                    Speaker.PlayAction(true);
                    // The reload replaces dtUser, so the next edit and the next name list see the
                    // change.
                    LoadUser();
                }
                else
                {
                    Speaker.SpeakError("修改用户失败，请检查数据库连接或联系技术支持");
                }
            }
        }

        private void btnDelUser_Click(object sender, EventArgs e)
        {
            int index = lbUser.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的用户");
                return;
            }
            DataRow dr = dtUser.Rows[index];
            // The confirmation shows the cached name, and nothing is deleted unless the user
            // chooses Yes.
            if (MessageBox.Show("您确定要删除用户" + dr["name"].ToString() + "吗?", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            if (mysql.executeSQL("delete from `pass` where `Id` = @Id", new MySqlParameter("@Id", dr["Id"])) == 1)
            {
                Speaker.PlayAction(true);
                LoadUser();
            }
            else
            {
                Speaker.SpeakError("删除用户失败，请检查数据库连接或联系技术支持");
            }
        }
        #endregion

        private void SettingDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form without touching bUpdateData, so flags set by earlier buttons
            // still reach the caller.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
