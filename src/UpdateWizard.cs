/*
 * Offers two install modes and, for an upgrade, carries an older installation's data into the
 * current one. The fresh-install button closes the form with OK at once. The import button asks
 * for the old program's executable and keeps its folder in strBasePath. It then runs doUpdate,
 * which restores a backed-up settings file, loads the settings, and takes one of two paths. The
 * local path imports cyvador.mdb from that folder. The MySQL path adds missing tables and columns
 * from getMySqlTables and missing config rows from getDefaultConfig. Because strBasePath is
 * shared, it must be set before doUpdate takes the local path or before delSourceDir is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace CYVADOR {
    public partial class UpdateWizard : Form {
        /// <summary>
        /// Folder of the old installation, with no trailing separator. It stays "" until
        /// setBasePath or the file dialog in btnUpdate_Click sets it. UpdateLoacalDB builds the
        /// cyvador.mdb path from it and delSourceDir deletes it.
        /// </summary>
        private string strBasePath = "";
        /// <summary>
        /// InitializeComponent has to run first, because it creates the two buttons and wires their
        /// Click handlers and the KeyDown handler that the form depends on.
        /// </summary>
        public UpdateWizard() {
            InitializeComponent();

            Init();
        }

        void Init() {

        }

        /// <summary>
        /// KeyPreview is enabled on the form, so Escape reaches this handler even while a button
        /// has focus. The form then closes with Cancel, which is the only way in this class to
        /// close with a result other than OK.
        /// </summary>
        private void UpdateWizard_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// A fresh install does no data work here. It only closes the form with OK, so a caller
        /// that checks DialogResult alone gets the same result as after a finished import.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region 数据转换

        /// <summary>
        /// Lets a caller set the old installation folder and then call doUpdate or delSourceDir
        /// without the file dialog. btnUpdate_Click overwrites this value with whatever the dialog
        /// returns.
        /// </summary>
        public void setBasePath(string strPath) {
            this.strBasePath = strPath;
        }

        /// <summary>
        /// The import runs in order: choose the old folder, run doUpdate, then close with OK. If
        /// the user cancels the dialog, the form stays open and the user can try again or press
        /// Escape.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e) {
            //选择旧版本的安装目录
            strBasePath = getBasePath();
            // getBasePath returns "" only when the dialog is not confirmed, so "" here means the
            // user cancelled. The method returns before doUpdate, and DialogResult stays unset.
            if (strBasePath == "") {
                Speaker.SpeakError("请选择正确的原始安装目录");
                return;
            }

            // The bool from doUpdate is not checked. Any exception raised during the upgrade
            // escapes this handler before the form gets its OK result.
            doUpdate();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Deletes the old installation folder and everything under it. Every exception is
        /// swallowed, so the call never throws. A missing folder, a file in use, or an empty
        /// strBasePath, which makes Directory.Delete throw, all leave the folder untouched without
        /// any sign to the caller.
        /// </summary>
        public void delSourceDir() {
            try {
                Directory.Delete(strBasePath, true);
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Runs the whole upgrade and returns true on every path that finishes. Failures surface
        /// only as exceptions or as message boxes raised further down. The local-database branch
        /// reads strBasePath, so that field must be set before this call.
        /// </summary>
        public bool doUpdate() {
            // The settings backup in the temp folder overwrites cyvador.setting before
            // Settings.Init reads it. Swapping these steps would load the settings that were about
            // to be replaced. If no backup exists, the current cyvador.setting is used as is.
            string strSettingBak = Application.StartupPath + @"\temp\cyvador.setting";
            if (File.Exists(strSettingBak)) {
                File.Copy(strSettingBak, Application.StartupPath + @"\cyvador.setting", true);
            }

            string strSettingFile = Application.StartupPath + @"\cyvador.setting";
            // From here on, Settings holds the restored or current settings, and both isLocalDB
            // and the database helpers read from it.
            Settings.Init(strSettingFile);

            // The stored settings decide the branch. A local setup imports the old cyvador.mdb
            // file into the database, and any other setup migrates the schema and config rows of
            // the MySQL database in place.
            if (Settings.isLocalDB()) {
                UpdateLoacalDB();
            } else {
                UpdateAliyunDB();
            }

            Speaker.PlayAction(true);
            // The version in the message comes from the running assembly, so it names the program
            // doing the upgrade, not the old installation that was chosen.
            MessageBox.Show("ixlezo已经成功升级至" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + ",请点击【确定】按钮后重新启动ixlezo。");

            return true;
        }

        /// <summary>
        /// 更新配置文件
        /// </summary>
        private void UpdateSettings(Dictionary<string, string> dic, string strPath) {
            // Writes each pair into Settings and then saves once to strPath. Keys that are already
            // present get new values, and the pairs are applied in dictionary order. An empty
            // dictionary still saves the current settings to strPath.
            foreach (KeyValuePair<string, string> kvp in dic) {
                Settings.setSettingString(kvp.Key, kvp.Value);
            }

            Settings.Save(strPath);
        }

        private string getBasePath() {
            // Asks for a file, not a folder, so the user points at the old program's executable
            // and the folder is taken from that path. FilterIndex is 1-based, so 1 preselects the
            // *.exe filter.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "雪莲子可执行文件(*.exe)|*.exe|所有文件(*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = "请选择旧版本的ixlezo";

            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                // This returns only the folder part of the chosen path. For example, choosing
                // D:\old\prog.exe gives D:\old, which UpdateLoacalDB then extends to
                // D:\old\cyvador.mdb.
                return Path.GetDirectoryName(openFileDialog.FileName);
            } else {
                return "";
            }
        }

        #endregion

        #region update aliyun db
        /// <summary>
        /// Brings the MySQL schema up to the table list from getMySqlTables. Missing tables are
        /// created, and existing tables gain any listed column they lack. Columns are only added,
        /// never dropped or retyped, except for the two project columns changed at the end. After
        /// that, missing config rows are inserted.
        /// </summary>
        public void UpdateAliyunDB() {
            //遍历表并修正表结构和数据结构
            List<MySqlTable> tables = getMySqlTables();

            // A single helper instance is used for every statement of the migration, including the
            // config and column steps at the end.
            MySqlHelper usermysql = new MySqlHelper();
            foreach (MySqlTable table in tables) {
                // Fetching at most one row is enough, because only the column names of the result
                // are inspected. An existing empty table still returns its columns.
                string sql = "select * from " + table.getName() + " limit 0,1";

                DataTable dt = usermysql.getData(sql);

                // A null result from getData is taken to mean the table does not exist yet, so the
                // else branch builds a CREATE TABLE for it.
                if (dt != null) {
                    List<MySqlField> lstFields = table.getFields();
                    foreach (MySqlField field in lstFields) {
                        // The check uses only the column name. A column that exists with a
                        // different type is left as it is.
                        if (!(dt.Columns.Contains(field.name))) {
                            string strSql = "";
                            // When altering, the default clause is dropped for an empty default
                            // and for every tinytext field. For example, account.type (tinytext,
                            // '') becomes "alter table account add `type` tinytext", while
                            // account.amount becomes "alter table account add `amount` float
                            // default 0".
                            if (field.defaultvalue == "" || field.type == "tinytext") {
                                strSql = "alter table " + table.getName() + " add `" + field.name + "` " + field.type;
                            } else {
                                strSql = "alter table " + table.getName() + " add `" + field.name + "` " + field.type + " default " + field.defaultvalue;
                            }
                            usermysql.executeSQL(strSql);
                        }
                    }
                } else {
                    // Every created table starts with an auto-increment Id column as its primary
                    // key. Id is not part of any field list, and the ALTER path never checks it.
                    string createsql = "create table " + table.getName() + " ( `Id` int(11) NOT NULL AUTO_INCREMENT,";
                    List<MySqlField> lstFields = table.getFields();
                    foreach (MySqlField field in lstFields) {
                        // Unlike the ALTER path, this path keeps defaults on tinytext fields and
                        // omits them only when the default is empty. For example, member.netrate
                        // becomes "`netrate` tinytext default 1," here, but plain "tinytext" if
                        // the column is added later.
                        if (field.defaultvalue == "") {
                            createsql = createsql + "`" + field.name + "` " + field.type + ",";
                        } else {
                            createsql = createsql + "`" + field.name + "` " + field.type + " default " + field.defaultvalue + ",";
                        }
                    }
                    // Each field adds a trailing comma, so the primary key clause has to come
                    // last. That way the column list never ends with a bare comma.
                    createsql = createsql + "PRIMARY KEY (`Id`) ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";

                    // Only table creation is guarded. On failure, the full statement is shown and
                    // the loop goes on with the next table, while a failing ALTER above is not
                    // caught here.
                    try {
                        usermysql.executeSQL(createsql);
                    } catch (Exception) {
                        MessageBox.Show("升级过程中出现错误，错误语句：" + createsql + "。请联系技术支持");
                    }
                }
            }

            // This step must follow the loop, because the config table it reads and writes may
            // have just been created there.
            UpdateMySqlConfig(usermysql);

            // This runs on every MySQL upgrade. Right after the loop has created or added
            // project.cashprice and project.price as float, this step turns them into tinytext.
            UpdateMySqlTableColumn(usermysql);
        }

        private void UpdateMySqlTableColumn(MySqlHelper mysql) {
            // The alters have no existence check. They rely on the project table and these columns
            // being present, which the loop above provides.
            string strSql = "alter table project modify column cashprice tinytext";
            mysql.executeSQL(strSql);

            strSql = "alter table project modify column price tinytext";
            mysql.executeSQL(strSql);
        }

        private void UpdateMySqlPass(MySqlHelper mysql) {
        }

        /// <summary>
        /// Inserts each default config entry whose name is missing from the config table. Rows that
        /// already exist keep their values. The whole table is read once into dt, and each default
        /// key is looked up in that snapshot.
        /// </summary>
        void UpdateMySqlConfig(MySqlHelper mysql) {
            Dictionary<string, string> dicConfigDefault = getDefaultConfig();

            string strSql = "select * from config";
            // Rows inserted in the loop below are not added to this snapshot. That has no effect,
            // because the dictionary keys are unique.
            DataTable dt = mysql.getData(strSql);

            bool lm = false;

            string strAccessTokenURL = LoadConfig.GetConfig(mysql, "AccessTokenURL", false);
            if (strAccessTokenURL.Count(i => i == '/') > 4) {
                lm = true;
            }

            foreach (KeyValuePair<string, string> kvp in dicConfigDefault) {
                if (!(IsInConfig(dt, kvp.Key))) {
                    // When lm is false, every missing key is inserted. When lm is true, a key is
                    // skipped only if "LM" occurs after its first character, as in
                    // WeixinTemplateSwingcardLM. Keys without "LM" give -1 and are still inserted.
                    if ((!lm) || (kvp.Key.IndexOf("LM") <= 0)) {
                        // Single quotes are doubled so that values containing an apostrophe stay
                        // inside the SQL string literals.
                        strSql = "insert into config (name,content) VALUES ('" + kvp.Key.Replace("'", "''") + "','" + kvp.Value.Replace("'", "''") + "')";
                        int iResult = mysql.executeSQL(strSql);
                        // Any insert that does not report exactly one affected row ends the
                        // method. Keys that come later in the dictionary stay missing until the
                        // next upgrade run.
                        if (iResult != 1) {
                            Utility.ShowError("升级数据库过程中发生错误，请联系技术支持。");
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites every config row whose content equals old, whatever its name. Rows are matched
        /// by value, not by key, so several names that share the same old value all change
        /// together.
        /// </summary>
        void updateTemplate(MySqlHelper mysql, string old, string content) {
            string strSql = "update config set content = '" + content.Replace("'", "''") + "' where content = '" + old.Replace("'", "''") + "'";
            mysql.executeSQL(strSql);
        }

        /// <summary>
        /// The rewrites run only while WeixinTemplateAddMember still holds its default placeholder.
        /// The ADD_MEMBER mapping in the list also rewrites that row itself, since updateTemplate
        /// matches on content.
        /// </summary>
        void updateWeixinTemplate(MySqlHelper usermysql) {
            string content = LoadConfig.GetConfig(usermysql, "WeixinTemplateAddMember", true);
            // An exact, case-sensitive comparison is used, so a customised template ID leaves
            // every stored template untouched.
            if (content == "TEMPLATE_ADD_MEMBER_ID") {
                updateTemplate(usermysql, "TEMPLATE_APPOINTMENT_ID", "TEMPLATE_APPOINTMENT_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_RECHARGE_WITHOUT_LARGESS_ID", "TEMPLATE_RECHARGE_WITHOUT_LARGESS_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_JOIN_CLUB_ID", "TEMPLATE_JOIN_CLUB_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_FINDPASSWORD_ID", "TEMPLATE_FINDPASSWORD_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_CLOSE_CLOCK_ID", "TEMPLATE_CLOSE_CLOCK_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_SWINGCARD_TIMES_ID", "TEMPLATE_SWINGCARD_TIMES_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_OPEN_CLOCK_ID", "TEMPLATE_OPEN_CLOCK_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_ADD_MEMBER_ID", "TEMPLATE_ADD_MEMBER_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_SWINGCARD_ID", "TEMPLATE_SWINGCARD_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_CANCEL_SWINGCARD_ID", "TEMPLATE_CANCEL_SWINGCARD_NEW_ID");
                updateTemplate(usermysql, "TEMPLATE_RECHARGE_ID", "TEMPLATE_RECHARGE_NEW_ID");
            }
        }

        /// <summary>
        /// A linear scan over the name column with an exact, case-sensitive match. It is called
        /// once per default key, so the cost grows with the number of keys times the number of
        /// rows. An empty table returns false for every key.
        /// </summary>
        bool IsInConfig(DataTable dt, string p) {
            foreach (DataRow dr in dt.Rows) {
                if (dr["name"].ToString() == p) {
                    return true;
                }
            }
            return false;
        }
 #endregion

        /// <summary>
        /// Holds the full default config, which UpdateMySqlConfig uses only to fill in rows that
        /// are missing. Dictionary.Add throws on a repeated key, so each name may appear only once
        /// in this list.
        /// </summary>
        Dictionary<string, string> getDefaultConfig() {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("title", "ixlezo");
            dic.Add("SMSComment", "轻松推拿，健康生活！");
            dic.Add("AddMemberComment", "");
            dic.Add("AppID", "");
            dic.Add("AppToken", "AppToken");
            dic.Add("SMSUser", "");
            dic.Add("SMSKey", "");
            dic.Add("SMSId", "");
            dic.Add("MultiProject", "是");
            dic.Add("EnablePriceDifference", "否");
            dic.Add("Debit", "否");
            dic.Add("AutoReminderSMS", "否");
            dic.Add("AutoReminderComment", "温馨提示：您的余额已不足#余额#元，为了不影响您的下次消费，请及时充值。");
            dic.Add("AutoReminderBalance", "100");
            dic.Add("Discount", "否");
            dic.Add("Largess", "是");
            dic.Add("Trial", "否");
            dic.Add("Validity", "否");
            dic.Add("About", "销售热线（微信）：000-000-00000，QQ群：000-000-000。感谢以下朋友（包括但不限于）为本系统的开发提供了宝贵的意见和建议。他们是：张三，李四，王五，赵六，示例推拿等");
            dic.Add("SMSTemplateAddMember", "71604");
            dic.Add("SMSTemplateSC", "71606");
            dic.Add("SMSTemplateRE", "71605");
            dic.Add("AdminPD", "cyvador");
            dic.Add("SMSServer", "LK");
            dic.Add("SMSNum", "30");
            dic.Add("SMSTemplateADLength", "33");
            dic.Add("SMSTemplateRELength", "31");
            dic.Add("SMSTemplateSWLength", "38");
            dic.Add("OperatorLimit", "10");
            dic.Add("SendSMS", "否");
            dic.Add("Address", "");
            dic.Add("Tel", "");
            dic.Add("ModifyBalance", "是");
            dic.Add("Notice", "");
            dic.Add("Convert", "否");
            dic.Add("StandardProject", "");
            dic.Add("BalanceYuan", "是");
            dic.Add("BalanceTimes", "否");
            dic.Add("ScoreBase", "10");
            dic.Add("ScoreRule", "");
            dic.Add("SMSAddMemberTemplate", "为亲亲#姓名#开卡，卡号：#卡号#，会员类型：#会员类型#，当前余额：#余额#元。#备注#");
            dic.Add("SMSRechargeTemplate", "您此次充值#充值金额#元，赠送#赠送金额#元，当前余额#余额#元。#备注#");
            dic.Add("SMSSwingCardTemplate", "您本次做了#项目#，消费#消费金额#元，卡内余额#余额#元。#备注#");
            dic.Add("TimeOffset", "8");
            dic.Add("TimeOffsetEnd", "26");
            dic.Add("LargressConvert", "否");
            dic.Add("DebitMax", "100");
            dic.Add("EnableReferee", "否");
            dic.Add("EnableRefereeBalance", "否");
            dic.Add("EnableRefereeScore", "否");
            dic.Add("RefereeBalance", "50");
            dic.Add("RefereeScore", "100");
            dic.Add("DBVer", "2.1.171208");
            dic.Add("EnableOperatorProject", "否");
            dic.Add("OperatorNewMember", "10");
            dic.Add("OperatorProject", "");
            dic.Add("EnableOperatorRecharge", "否");
            dic.Add("OperatorRecharge", "");
            dic.Add("BellMovePlan", "否");
            dic.Add("EnableLog", "否");
            dic.Add("ReloadOperator", "Round");
            dic.Add("PlanByRound", "是");
            dic.Add("PlanAddRecord", "是");
            dic.Add("EnableOperatorNewMember", "否");
            dic.Add("QuickSW", "");
            dic.Add("RemissionAmount", "");
            dic.Add("Remission", "否");
            dic.Add("Password", "否");
            dic.Add("EnableScore", "是");
            dic.Add("EnableTimeShareDiscount", "否");
            dic.Add("TimeShareDiscount", "");
            dic.Add("EnableMultiClockDiscount", "否");
            dic.Add("EnableVoucher", "否");
            dic.Add("LastShiftTime", "");
            dic.Add("LashShiftAmount", "");
            dic.Add("BalanceAfter", "否");
            dic.Add("EnablePlan", "是");
            dic.Add("EndAlarm", "是");
            dic.Add("EndAlarmA", "是");
            dic.Add("EnableMedicalRecord", "否");
            dic.Add("AutoType", "否");
            dic.Add("AccessTokenURL", "https://wx.example/weixin/");
            dic.Add("AccessTokenURL_PC", "http://wx.example/weixin/");
            dic.Add("EnableWeixin", "是");
            dic.Add("RefereeFriend", "一次全身保健按摩，有效期10天");
            dic.Add("EnableRefereeFriend", "否");
            dic.Add("ValidityNow", "是");
            dic.Add("Payment", "否");
            dic.Add("QRcodeURL", "https://wx.example/weixin/qrcode_8cm.jpg");
            dic.Add("OpenIDURL", "https://wx.example/weixin/");
            dic.Add("QRcodeURL_PC", "http://wx.example/weixin/qrcode_8cm.jpg");
            dic.Add("OpenIDURL_PC", "http://wx.example/weixin/");
            dic.Add("WeixinTemplateAddMember", "TEMPLATE_ADD_MEMBER_ID");
            dic.Add("WeixinTemplateRecharge", "TEMPLATE_RECHARGE_ID");
            dic.Add("WeixinTemplateSwingcard", "TEMPLATE_SWINGCARD_ID");
            dic.Add("WeixinTemplateSwingcardLM", "TEMPLATE_SWINGCARD_LM_ID");
            dic.Add("WeixinTemplateSwingcardTimesLM", "TEMPLATE_SWINGCARD_TIMES_LM_ID");
            dic.Add("WeixinTemplateSwingcardValidityLM", "TEMPLATE_SWINGCARD_VALIDITY_LM_ID");
            dic.Add("WeixinTemplateSwingcardValidityTimesLM", "TEMPLATE_SWINGCARD_VALIDITY_TIMES_LM_ID");
            dic.Add("WeixinTemplateCancelSwingcardLM", "TEMPLATE_CANCEL_SWINGCARD_LM_ID");
            dic.Add("WeixinTemplateRechargeWithOutLargessLM", "TEMPLATE_RECHARGE_WITHOUT_LARGESS_LM_ID");
            dic.Add("WeixinTemplateRechargeLM", "TEMPLATE_RECHARGE_LM_ID");
            dic.Add("WeixinTemplateAddMemberLM", "TEMPLATE_ADD_MEMBER_LM_ID");
            dic.Add("WeixinTemplateAppointmentLM", "TEMPLATE_APPOINTMENT_LM_ID");
            dic.Add("WeixinTemplateSwingcardTimes", "TEMPLATE_SWINGCARD_TIMES_ID");
            dic.Add("WeixinTemplateFindpassword", "TEMPLATE_FINDPASSWORD_ID");
            dic.Add("WeixinTemplateRechargeWithoutLargess", "TEMPLATE_RECHARGE_WITHOUT_LARGESS_ID");
            dic.Add("WeChat", "否");
            dic.Add("AutoMemID", "否");
            dic.Add("PaymentType", "现金,微信,支付宝");
            dic.Add("WeixinTemplateAppointment", "TEMPLATE_APPOINTMENT_ID");
            dic.Add("WeixinTemplateCancelApt", "TEMPLATE_CANCEL_APT_ID");
            dic.Add("WeixinTemplateCancelSwingcard", "TEMPLATE_CANCEL_SWINGCARD_ID");
            dic.Add("WeixinTemplateVerCode", "TEMPLATE_VERCODE_ID");
            dic.Add("WeixinTemplateOpenClock", "TEMPLATE_OPEN_CLOCK_ID");
            dic.Add("WeixinTemplateOpenClockLM", "TEMPLATE_OPEN_CLOCK_LM_ID");
            dic.Add("WeixinTemplateOperatorNoticeLM", "TEMPLATE_OPERATOR_NOTICE_LM_ID");
            dic.Add("WeixinTemplateCloseClock", "TEMPLATE_CLOSE_CLOCK_ID");
            dic.Add("OperatorTitle", "技师");
            dic.Add("EnableNewMemberSales", "否");
            dic.Add("NMSDays", "30");
            dic.Add("NMSMemberType", "所有会员类型");
            dic.Add("NMSDiscount", "90");
            dic.Add("EnableNMSDiscount", "否");
            dic.Add("NMSSub", "10");
            dic.Add("EnableNMSSub", "否");
            dic.Add("BirthdayNotice", "否");
            dic.Add("BirthdayTodayNotice", "否");
            dic.Add("BirthdayNoticeDays", "7");
            dic.Add("BirthdayNoticeLast", "");
            dic.Add("BirthdaySMS", "在您生日到来之际，#店名#祝您生日快乐，身体健康，万事如意！");
            dic.Add("Announcement", "");
            dic.Add("Phone", "");
            dic.Add("BellPrice", "否");
            dic.Add("ValidityNotice", "NO");
            dic.Add("RoundPrice", "NO");
            dic.Add("Room", "");
            dic.Add("DisplayLocationMember", "否");
            dic.Add("OperatorClockNotice", "否");
            dic.Add("TailNumber", "是");
            dic.Add("OnlineAppointment", "否");
            dic.Add("OnlineAptOpenID", "");
            dic.Add("OnlineAptAutoAccept", "是");
            dic.Add("OnlineAptComment", "请准时到店，超时10分钟，即视为放弃预约。");
            dic.Add("RechargeChangeType", "否");
            dic.Add("HiddenOperator", "否");
            dic.Add("OnlineResetpd", "否");
            dic.Add("PrePassword", "否");
            return dic;
        }

        /// <summary>
        /// Describes the expected MySQL schema table by table, and UpdateAliyunDB creates or
        /// extends the tables in this order. The third AddField argument is spliced verbatim after
        /// "default". String defaults therefore carry their own quotes, numbers do not, and an
        /// empty text means no default clause.
        /// </summary>
        List<MySqlTable> getMySqlTables() {
            List<MySqlTable> tables = new List<MySqlTable>();

            // Field names are back-quoted in the SQL, so reserved words such as left and before
            // are accepted.
            MySqlTable table = new MySqlTable("account");
            // '' here is the SQL literal for an empty string, so the default clause reads "default
            // ''". An empty C# string, as for payment below, leaves the clause out entirely.
            table.AddField("type", "tinytext", "''");
            table.AddField("amount", "float", "0");
            table.AddField("payment", "tinytext", "");
            table.AddField("time", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("comment", "tinytext", "''");
            table.AddField("location", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("appointment");
            table.AddField("memID", "tinytext", "''");
            table.AddField("name", "tinytext", "''");
            table.AddField("operator", "tinytext", "''");
            table.AddField("project", "tinytext", "''");
            table.AddField("time", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("location", "tinytext", "''");
            table.AddField("comment", "tinytext", "''");
            table.AddField("beread", "tinytext", "'否'");
            table.AddField("accept", "tinytext", "'是'");
            tables.Add(table);
            
            table = new MySqlTable("changeshift");
            table.AddField("cashrecord", "tinytext", "''");
            table.AddField("rechargein", "tinytext", "''");
            table.AddField("accountin", "tinytext", "''");
            table.AddField("lastshift", "tinytext", "''");
            table.AddField("drawout", "tinytext", "''");
            table.AddField("accountout", "tinytext", "''");
            table.AddField("left", "tinytext", "''");
            table.AddField("timefrom", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("timeto", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("location", "tinytext", "''");
            tables.Add(table);
            
            // The config table must be in this list, because UpdateMySqlConfig selects from it and
            // inserts into it right after the table loop.
            table = new MySqlTable("config");
            table.AddField("name", "tinytext", "''");
            table.AddField("content", "text", "");
            tables.Add(table);
            
            table = new MySqlTable("history");
            table.AddField("memID", "tinytext", "''");
            table.AddField("name", "tinytext", "''");
            table.AddField("before", "float", "0");
            table.AddField("amount", "float", "0");
            table.AddField("current", "float", "0");
            table.AddField("comment", "tinytext", "''");
            table.AddField("time", "datetime", "'2004-06-18 00:00:00'");
            tables.Add(table);
            
            table = new MySqlTable("largess");
            table.AddField("recharge", "int", "0");
            table.AddField("largess", "int", "0");
            table.AddField("membertype", "tinytext", "''");
            table.AddField("validitydays", "int", "0");
            tables.Add(table);
            
            table = new MySqlTable("location");
            table.AddField("name", "tinytext", "''");
            table.AddField("tel", "tinytext", "''");
            table.AddField("address", "tinytext", "''");
            table.AddField("project", "tinytext", "''");
            table.AddField("room", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("member");
            table.AddField("memID", "tinytext", "''");
            table.AddField("name", "tinytext", "''");
            table.AddField("sex", "tinytext", "''");
            table.AddField("birthday", "tinytext", "''");
            table.AddField("password", "tinytext", "''");
            table.AddField("tel", "tinytext", "''");
            table.AddField("openid", "tinytext", "''");
            table.AddField("balance", "float", "0");
            table.AddField("netrate", "tinytext", "1");
            table.AddField("times", "float", "0");
            table.AddField("score", "int", "0");
            table.AddField("type", "tinytext", "''");
            table.AddField("time", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("location", "tinytext", "''");
            table.AddField("validity", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("validitydays", "tinyint", "0");
            table.AddField("lasttime", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("comment", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("membertype");
            table.AddField("name", "tinytext", "''");
            table.AddField("rate", "float", "0");
            table.AddField("largress", "tinytext", "''");
            table.AddField("price", "tinytext", "''");
            table.AddField("cut", "tinytext", "''");
            table.AddField("min", "int", "0");
            table.AddField("timescard", "tinytext", "");
            table.AddField("standardproject", "tinytext", "");
            table.AddField("validity", "int", "0");
            tables.Add(table);
            
            table = new MySqlTable("message");
            table.AddField("memID", "tinytext", "");
            table.AddField("openid", "tinytext", "");
            table.AddField("name", "tinytext", "");
            table.AddField("content", "tinytext", "");
            table.AddField("time", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("beread", "tinytext", "");
            tables.Add(table);
            
            table = new MySqlTable("multidiscount");
            table.AddField("project", "tinytext", "''");
            table.AddField("multiclock", "float", "0");
            table.AddField("discount", "int", "0");
            table.AddField("membertype", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("operator");
            table.AddField("name", "tinytext", "''");
            table.AddField("tel", "tinytext", "''");
            table.AddField("openid", "tinytext", "''");
            table.AddField("cutrate", "tinytext", "''");
            table.AddField("location", "tinytext", "''");
            table.AddField("laddercut", "tinytext", "''");
            table.AddField("price", "tinytext", "''");
            table.AddField("weixinnotice", "tinytext", "'否'");
            tables.Add(table);
            
            table = new MySqlTable("operatorlist");
            table.AddField("operator", "tinytext", "''");
            table.AddField("round", "tinytext", "''");
            table.AddField("sequence", "tinytext", "''");
            table.AddField("status", "tinytext", "''");
            table.AddField("location", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("pass");
            table.AddField("name", "tinytext", "''");
            table.AddField("pd", "tinytext", "'cyvador'");
            table.AddField("enable", "text", "''");
            tables.Add(table);
            
            table = new MySqlTable("plan");
            table.AddField("operator", "tinytext", "''");
            table.AddField("round", "tinytext", "''");
            table.AddField("sequence", "tinytext", "''");
            table.AddField("project", "tinytext", "''");
            table.AddField("starttime", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("minutes", "tinytext", "''");
            table.AddField("location", "tinytext", "''");
            table.AddField("closed", "tinytext", "''");
            table.AddField("paid", "tinytext", "''");
            table.AddField("pause", "tinytext", "''");
            table.AddField("plantype", "tinytext", "''");
            table.AddField("room", "tinytext", "''");
            table.AddField("addclock", "float", "0");
            tables.Add(table);
            
            // price and cashprice are declared as float so that creation and column adding
            // succeed. UpdateMySqlTableColumn then retypes both to tinytext on every MySQL
            // upgrade.
            table = new MySqlTable("project");
            table.AddField("name", "tinytext", "''");
            table.AddField("clock", "float", "0");
            table.AddField("minutes", "tinytext", "''");
            table.AddField("cuttype", "tinytext", "''");
            table.AddField("discount", "tinytext", "''");
            table.AddField("price", "float", "0");
            table.AddField("bellprice", "float", "0");
            table.AddField("cut", "float", "0");
            table.AddField("bell", "float", "0");
            table.AddField("cashprice", "float", "0");
            table.AddField("cashcut", "float", "0");
            table.AddField("cashbell", "float", "0");
            tables.Add(table);
            
            table = new MySqlTable("quicksw");
            table.AddField("memID", "tinytext", "''");
            table.AddField("name", "tinytext", "''");
            table.AddField("price", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("recharge");
            table.AddField("memID", "tinytext", "''");
            table.AddField("name", "tinytext", "''");
            table.AddField("before", "float", "0");
            table.AddField("recharge", "float", "0");
            table.AddField("largess", "float", "0");
            table.AddField("after", "float", "0");
            table.AddField("payment", "tinytext", "");
            table.AddField("time", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("location", "tinytext", "''");
            table.AddField("user", "tinytext", "''");
            table.AddField("times", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("record");
            table.AddField("memID", "tinytext", "''");
            table.AddField("name", "tinytext", "''");
            table.AddField("project", "tinytext", "''");
            table.AddField("clock", "float", "0");
            table.AddField("price", "float", "0");
            table.AddField("netprice", "tinytext", "");
            table.AddField("afterbalance", "tinytext", "''");
            table.AddField("pay", "tinytext", "''");
            table.AddField("operator", "tinytext", "''");
            table.AddField("cut", "float", "0");
            table.AddField("bell", "tinytext", "''");
            table.AddField("comment", "tinytext", "''");
            table.AddField("user", "tinytext", "''");
            table.AddField("time", "datetime", "'2004-06-18 00:00:00'");
            table.AddField("location", "tinytext", "''");
            tables.Add(table);
            
            table = new MySqlTable("timesharediscount");
            table.AddField("start", "time", "'00:00:01'");
            table.AddField("end", "time", "'23:59:59'");
            table.AddField("week", "tinytext", "''");
            table.AddField("month", "tinytext", "''");
            table.AddField("project", "tinytext", "''");
            table.AddField("membertype", "tinytext", "''");
            table.AddField("discount", "int", "0");
            tables.Add(table);
            
            table = new MySqlTable("voucher");
            table.AddField("memID", "tinytext", "''");
            table.AddField("name", "tinytext", "''");
            table.AddField("amount", "int", "0");
            table.AddField("project", "tinytext", "''");
            table.AddField("validity", "datetime", "'2004-06-18 00:00:00'");
            tables.Add(table);
         
            return tables;
        }

        #region 升级本地数据库
        /// <summary>
        /// Imports the old local data file into the database through ImportDataFromFile, which gets
        /// this method's helper. strBasePath must already hold the old folder, because an empty
        /// value makes the path resolve to \cyvador.mdb.
        /// </summary>
        private void UpdateLoacalDB() {
            MySqlHelper mysql = new MySqlHelper();
            ImportDataFromFile iFile = new ImportDataFromFile(mysql);
            iFile.setDataType(0);
            // The file name is fixed: the old data must sit as cyvador.mdb directly in the chosen
            // folder.
            iFile.setFilePath(strBasePath + @"\cyvador.mdb");

            // The import runs on the calling UI thread, so the form stays unresponsive until it
            // returns.
            iFile.doImport();

            // The helper is closed here, after the import has finished with it.
            mysql.Close();
        }
        #endregion
    }
}
