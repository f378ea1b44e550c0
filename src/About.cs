/*
 * Shows the About dialog and carries out four maintenance actions from its buttons. The first
 * checks a remote XML file for a newer version, downloads an updater program and hands control to
 * it. The second copies the WeChat openid bindings of members and technicians into a separate
 * `weixinmp` database. The third switches from the local database to a network one and imports the
 * local data. The fourth runs a database upgrade and restarts the program. The `LocalDB` setting
 * decides which text and buttons are offered and which actions go ahead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Xml;

namespace CYVADOR
{
    public partial class About : System.Windows.Forms.Form
    {
        /// <summary>
        /// The remote version, updater URL and release notes are set by getRemoteInfo. They stay
        /// empty until that call succeeds, and NeedUpdate, Update and DownloadFileCompleted read
        /// them afterwards.
        /// </summary>
        private string strRemoteVer = "";
        private string strRemoteURL = "";
        private string strRemoteDesc = "";
        private string strSQL = "";
        /// <summary>
        /// The connection passed in by the caller; btnUpdateOpenID_Click uses it to load members
        /// and technicians.
        /// </summary>
        private MySqlHelper mysql;

        public About(string strAbout, string strValidity, string strDBVer, MySqlHelper sql)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);

            // The "upgrade to network version" button only makes sense while the program still
            // runs on the local database.
            btnUpdateLocalDB.Visible = Settings.getSettingBool("LocalDB");

            string strCaption = "ixlezo " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                Environment.NewLine;
            strCaption += "数据库版本：" + strDBVer + Environment.NewLine;
 
            // In local mode the validity is shown as permanent. Otherwise the expiry date is shown
            // along with the `OperatorLimit` value, which is read through the `sql` argument
            // directly because `mysql` is only assigned at the end of the constructor.
            if (Settings.getSettingBool("LocalDB"))
                strCaption += "有效期：永久有效" + Environment.NewLine;
            else
                strCaption += "有效期至：" + strValidity + "，支持的技师人数:" + 
                    LoadConfig.GetConfig(sql, "OperatorLimit", false) + Environment.NewLine;

            tbAbout.Text = strCaption + strAbout;
            mysql = sql;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool NeedUpdate(string strLocal, string strRemote)
        {
            // An empty URL means getRemoteInfo has not yet filled the fields, so no update is
            // reported.
            if (strRemoteURL == "")
                return false;

            string[] aLocal = strLocal.Split('.');
            string[] aRemote = strRemote.Split('.');

            for (int i = 0; i < 4; i++)
            {
                int itemp = int.Parse(aLocal[i]);
                int itemp1 = int.Parse(aRemote[i]);

                if (itemp < itemp1)
                    return true;
                else if (itemp > itemp1)
                    return false;
            }

            // 版本相同
            return false;
        }

        private XmlDocument getRemoteXML(string URL)
        {
            try
            {
                WebRequest request = WebRequest.Create(URL);
                WebResponse response = request.GetResponse();
                System.IO.Stream resStream = response.GetResponseStream();

                XmlDocument doc = new XmlDocument();
                // With no resolver set, the parser does not fetch DTDs or other external resources
                // that the downloaded XML refers to.
                doc.XmlResolver = null;
                doc.Load(resStream);

                return doc;
            }
            catch (Exception)
            {
            }

            return null;
        }

        private bool getRemoteInfo()
        {
            // Only the first `version`, `url` and `desc` elements under the root are used. If one
            // of them is missing, `Item(0)` is null and the call throws here, outside the try in
            // getRemoteXML.
            XmlDocument doc = getRemoteXML("http://www.vendor.example/software/update_pc.xml");
            if (doc != null)
            {
                XmlElement root = doc.DocumentElement;
                strRemoteVer = root.GetElementsByTagName("version").Item(0).InnerText;
                strRemoteURL = root.GetElementsByTagName("url").Item(0).InnerText;
                strRemoteDesc = root.GetElementsByTagName("desc").Item(0).InnerText;

                return true;
            }
            return false;
        }

        // 启动要执行的文件
        public void ProcessStart(string fileName, string arguments)
        {
            System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
            processStartInfo.FileName = fileName;
            processStartInfo.Arguments = arguments;
            processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

            System.Diagnostics.Process.Start(processStartInfo);
        }

        /// <summary>
        /// The sender and event arguments are not read; Update calls this directly with nulls.
        /// </summary>
        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            string strTempDir = Application.StartupPath + @"\temp\";
            if (!System.IO.Directory.Exists(strTempDir))
                System.IO.Directory.CreateDirectory(strTempDir);

            string strUpdateFile = Application.StartupPath + @"\CYVADORUpdate.exe";
            if (System.IO.File.Exists(strUpdateFile))
            {
                // The remote URL from the update XML is passed to the updater as its command-line
                // argument. The updater can only be started if the download in Update saved it
                // next to the executable.
                ProcessStart(strUpdateFile, strRemoteURL);
                // The flag is cleared before exiting, so the program shuts down straight away
                // while the updater takes over.
                Form1.bExitAsk = false;
                Application.Exit();
            }
            else
            {
                MessageBox.Show("升级程序不存在，无法完成升级。请联系技术支持。");
            }
        }

        /// <summary>
        /// Runs the whole update check: it fetches the remote info, compares versions, asks the
        /// user, downloads the updater, then launches it through DownloadFileCompleted.
        /// </summary>
        private void Update()
        {
            // The running assembly's version always has four parts, which NeedUpdate needs.
            string strLocalVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            if (!getRemoteInfo())
            {
                MessageBox.Show("无法获取升级信息，请稍后重试或联系技术支持");
                return;
            }

            if (NeedUpdate(strLocalVer, strRemoteVer))
            {
                string strMsg = "发现新版本：" + strRemoteVer;
                strMsg += Environment.NewLine;
                strMsg += Environment.NewLine;
                strMsg += strRemoteDesc;
                strMsg += Environment.NewLine;
                strMsg += Environment.NewLine;
                strMsg += "立刻升级，请点击【是】按钮。取消升级，请点击【否】按钮。";
                strMsg = strMsg.Replace("n", Environment.NewLine);

                if (DialogResult.Yes == MessageBox.Show(strMsg, "升级提示", MessageBoxButtons.YesNo))
                {
                    string strURL = "https://app.vendor.example/software/CYVADORUpdate.exe";
                    string strFileSave = Application.StartupPath + @"\CYVADORUpdate.exe";

                    using (WebClient myDown = new WebClient())
                    {
                        try
                        {
                            // An older copy of the updater is removed first, so a file left over
                            // from earlier is not mistaken for a new download.
                            if (System.IO.File.Exists(strFileSave))
                                System.IO.File.Delete(strFileSave);
                            myDown.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadFileCompleted);
                            // DownloadFile is synchronous and does not raise
                            // DownloadFileCompleted, which only the async download raises. The
                            // direct call on the next line is what starts the updater.
                            myDown.DownloadFile(new Uri(strURL), strFileSave);
                            DownloadFileCompleted(null, null);
                        }
                        catch (WebException ex)
                        {
                            MessageBox.Show(ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("当前版本" + strLocalVer + "已经是最新版本。");
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Update();
        }

        private void About_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// Doubles backslashes and single quotes so a value can sit inside a single-quoted SQL
        /// literal. For example, `O'Brien` becomes `O''Brien` and `a\b` becomes `a\\b`. A null or
        /// empty value is returned as it is.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private void btnUpdateOpenID_Click(object sender, EventArgs e)
        {
            // The binding table lives on the network server, so local mode stops here.
            if (Settings.getSettingBool("LocalDB"))
            {
                MessageBox.Show("本地版不支持此功能，请添加微信100-000-00000，联系升级网络版，享受更多的服务");
                return;
            }
            DataTable dtMem = LoadConfig.LoadMember(mysql);
            DataTable dtOp = LoadConfig.LoadOperator(mysql, false);

            if (dtMem == null || dtOp == null)
            {
                MessageBox.Show("获取会员或者技师发生错误，请联系技术支持。");
                return;
            }

            // A second connection, to the `weixinmp` database, is opened for the writes. It is
            // disposed when the loops finish or the method returns early.
            using (MySqlHelper msql = new MySqlHelper("weixinmp", "weixinmp", "PASSWORD_PLACEHOLDER"))
            {
                // Only members with a non-empty openid are written. A member whose openid already
                // exists is left unchanged; only new ones are inserted.
                foreach (DataRow row in dtMem.Rows)
                {
                    string openid = row["openid"].ToString();
                    if (openid != "")
                    {
                        string sql = "select COUNT(*) from `openid` where `openid` = '" + EscapeSql(openid) + "'";
                        DataTable dtSelect = msql.getData(sql);
                        // Assumes the count query always returns one row. The count is compared as
                        // text, so "0" means no binding exists yet.
                        string strRet = dtSelect.Rows[0]["COUNT(*)"].ToString();
                        if (strRet == "0")    // Insert
                        {
                            sql = "INSERT INTO `openid` (`openid`, `memID`, `name`, `username`, `password`, `tel`) VALUES ('"
                            + EscapeSql(openid) + "','"
                            + EscapeSql(row["memID"].ToString()) + "','"
                            + EscapeSql(row["name"].ToString()) + "','"
                            + EscapeSql(Settings.getSettingString("DBUser")) + "','"
                            + EscapeSql(Utility.DecodeBase64(Settings.getSettingString("DBPassword"))) + "','"
                            + EscapeSql(row["tel"].ToString()) + "')";

                            try
                            {
                                int iRet2 = msql.executeSQL(sql);
                                // For members, an affected-row count other than 1 ends the whole
                                // run, and the final "done" message is not shown. An exception, by
                                // contrast, only skips to the next member.
                                if (iRet2 != 1)
                                {
                                    MessageBox.Show("更新会员" + row["name"].ToString() + "时发生错误，请联系技术支持。");
                                    return;
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("添加会员" + row["name"].ToString() + "时发生错误，请联系技术支持。");
                                continue;
                            }
                        }
                    }

                }

                // Technicians differ from members in three ways: `memID` is written as empty, no
                // phone is stored, and an existing openid row is updated rather than skipped.
                foreach (DataRow row in dtOp.Rows)
                {
                    string openid = row["openid"].ToString();
                    if (openid != "")
                    {
                        string sql = "select COUNT(*) from `openid` where `openid` = '" + EscapeSql(openid) + "'";
                        DataTable dtSelect = msql.getData(sql);
                        string strRet = dtSelect.Rows[0]["COUNT(*)"].ToString();
                        if (strRet == "0")    // Insert
                        {
                            sql = "INSERT INTO `openid` (`openid`, `memID`, `name`, `username`, `password`) VALUES ('"
                            + EscapeSql(openid) + "',"
                            + "'',"
                            + "'" + EscapeSql(row["name"].ToString()) + "'," 
                            + "'" + EscapeSql(Settings.getSettingString("DBUser")) + "',"
                            + "'" + EscapeSql(Utility.DecodeBase64(Settings.getSettingString("DBPassword"))) + "'"
                            +")";

                            try
                            {
                                int iRet2 = msql.executeSQL(sql);
                                if (iRet2 != 1)
                                {
                                    MessageBox.Show("添加技师" + row["name"].ToString() + "时发生错误，请联系技术支持。");
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("添加技师" + row["name"].ToString() + "时发生错误，请联系技术支持。");
                                continue;
                            }
                        }
                        else                   // Update
                        {
                            // The update refreshes only the name and credentials of the row
                            // matching this openid.
                            sql = "update `openid` set `name` = '" + EscapeSql(row["name"].ToString()) + "', " + 
                                "`username` = '" + EscapeSql(Settings.getSettingString("DBUser")) + "', " + 
                                "`password` = '" + EscapeSql(Utility.DecodeBase64(Settings.getSettingString("DBPassword"))) + 
                                "' where openid = '" + EscapeSql(openid) + "'";
                            try
                            {
                                int iRet2 = msql.executeSQL(sql);
                                if (iRet2 != 1)
                                {
                                    MessageBox.Show("更新技师" + row["name"].ToString() + "时发生错误，请联系技术支持。");
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("更新技师" + row["name"].ToString() + "时发生错误，请联系技术支持。");
                                continue;
                            }
                        }
                    }

                }

                MessageBox.Show("更新完成");
            }
        }

        private void btnUpdateLocalDB_Click(object sender, EventArgs e)
        {
            InputSN sn = new InputSN();
            if (sn.ShowDialog() == DialogResult.OK)
            {
                // The switch happens only after the serial dialog returns OK. The password is
                // stored Base64-encoded, matching the DecodeBase64 calls that read it back.
                Settings.setSettingBool("LocalDB", false);
                Settings.setSettingString("DBName", sn.getDBName());
                Settings.setSettingString("DBUser", sn.getUserName());
                Settings.setSettingString("DBPassword", Utility.EncodeBase64(sn.getPD()));
                // Settings are saved before the import, so the network mode and credentials
                // persist even if the import does not finish.
                Settings.Save("cyvador.setting");

                // Copies the contents of the local `cyvador.mdb` file into the MySQL connection
                // supplied by the serial dialog.
                ImportDataFromFile importData = new ImportDataFromFile(sn.getMySQL());
                importData.setFilePath(Application.StartupPath + @"\cyvador.mdb");
                importData.setDataType(0);
                importData.doImport();
            }
        }

        private void btnUpdateDB_Click(object sender, EventArgs e)
        {
            UpdateWizard wz = new UpdateWizard();
            wz.UpdateAliyunDB();

            MessageBox.Show("更新数据库完成。\n\n请点击【确定】按钮，重启软件，重新加载数据。");
            // The restart reloads the data against the upgraded schema. It runs after the message
            // box is closed, whether or not the upgrade call worked.
            Application.Restart();
        }
    }
}
