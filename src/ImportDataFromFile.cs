/*
 * Writes member records, and for backups every listed table, into the database reached through the
 * injected MySqlHelper, from a file whose source type the user picks in the combo box.
 * btnImport_Click checks the path and type, asks for confirmation, dispatches on the combo box
 * text to one Import* method, and then offers to restart the application. Spreadsheet sources go
 * through ReadExcelToTable and a per-row Insert* method that builds one INSERT string each. Text
 * dumps go through ReadFile and comma splitting, and backup files are opened as a second
 * MySqlHelper and copied table by table. Most values pass through SqlLiteral, whose escaping
 * depends on the LocalDB setting, and most paths delete the target table before inserting.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Threading;

namespace CYVADOR
{
    public partial class ImportDataFromFile : Form
    {

        /// <summary>
        /// Set only by the file dialog or by setFilePath. btnImport_Click checks this field rather
        /// than tbPath.Text, so a path only typed into the box counts as empty. ImportYiguanjia and
        /// ImportCYVADORLocalDB read this field, while the spreadsheet importers read tbPath.Text.
        /// </summary>
        private string strFilePath = "";//要导入的文件路径
        /// <summary>
        /// Holds the whole text of the dump loaded by ImportYiguanjia, with its line breaks already
        /// removed by ReadFile.
        /// </summary>
        private string strContent = "";
        /// <summary>
        /// Comma-terminated list of names or card numbers whose insert affected no rows. The
        /// Insert*Member methods append to it and nothing here clears it, so a second import in the
        /// same form instance repeats earlier entries in its summary.
        /// </summary>
        private string strError = "";
        /// <summary>
        /// Connection to the live target database. Every INSERT, UPDATE and DELETE below goes
        /// through it, while backup files get their own MySqlHelper.
        /// </summary>
        private MySqlHelper mysql;

        
        public ImportDataFromFile(MySqlHelper sql)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            mysql = sql;
            tbPath.Text = strFilePath;
        }
        //通过指定path和type来调用导入数据
        private void btnSelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Title = "请选择" + cbType.Text + "文件";
            // The filter depends on the combo text at click time, so picking the type after the
            // file does not change the extension offered. Types without a branch get an all-files
            // filter.
            if (cbType.Text == "雪莲子本地版备份数据")
            {
                dialog.Filter = "雪莲子备份文件(*.mdb)|*.mdb|所有文件(*.*)|*.*";
            }
            else if (cbType.Text == "点明数据")
            {
                dialog.Filter = "点明数据文件(*.xls)|*.xls|所有文件(*.*)|*.*";
            }
            else if (cbType.Text == "易管家数据")
            {
                dialog.Filter = "易管家数据文件(*.sql)|*.sql|所有文件(*.*)|*.*";
            }
            else
            {
                dialog.Filter = "所有文件(*.*)|*.*";
            }
            // Only a confirmed choice updates both the field and the box; cancelling keeps the
            // previous path.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                strFilePath = dialog.FileName;
                tbPath.Text = strFilePath;
            }
        }
        //通过直接设置路径和类型来访问
        public void setFilePath(string strPath)
        {
            // Lets outside code supply the path without the dialog, setting the same field that
            // btnImport_Click and the backup import read.
            strFilePath = strPath;
            tbPath.Text = strFilePath;
        }
        //通过直接设置索引类型来访问
        public void setDataType(int index)
        {
            // The index follows the order of the combo box items; an index outside that range
            // makes the ComboBox throw.
            cbType.SelectedIndex = index;
        }
        //简化方法，直接调用导入本地数据库
        public void doImport()
        {
            // Runs the backup import directly, ignoring the selected type and skipping the checks,
            // confirmation and restart prompt of btnImport_Click, so strFilePath must already be
            // set through setFilePath.
            ImportCYVADORLocalDB();
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (strFilePath.Length == 0)//请先选中一个文件
            {
                Speaker.Speak("请先选择需要导入的数据文件", false, true);
                Speaker.PlayFailed();
                return;
            }
            // The type list is a DropDownList, so empty text here means no item has been selected
            // yet.
            if (cbType.Text == "")
            {
                Speaker.Speak("请先选择数据类型", false, true);
                Speaker.PlayFailed();
                return;
            }
            //建议备份
            DialogResult dr = MessageBox.Show("导入数据会删除现有的数据，请做好备份工作后再进行导入。现在就开始导入吗？", "数据安全提示", MessageBoxButtons.YesNo);
            if (dr != DialogResult.Yes)
            {
                return;
            }
            // Cases must match the combo box item strings exactly; text that matches none falls
            // through without any message.
            switch (cbType.Text)
            {
                case "易管家数据":
                    ImportYiguanjia();
                    break;
                case "朗明数据":
                    ImportLangming();
                    break;
                case "点明数据":
                    ImportDianming();
                    break;
                case "雪莲子本地版备份数据":
                    ImportCYVADORLocalDB();
                    break;
                case "美萍保健按摩管理系统":
                    ImportMeiping();
                    break;
                case "自定义的特殊数据":
                    ImportCustomData();
                    break;
            }
            //导入结束，询问是否重启
            dr = MessageBox.Show("是否现在重启软件加载数据？", "重启提示", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                // The one-second pause runs on the UI thread before Application.Restart relaunches
                // the process.
                Thread.Sleep(1000);
                Application.Restart();
            }
        }
        //导入美萍数据 - 2018-12-9
        private void ImportMeiping()
        {
            try
            {
                string strPath = tbPath.Text;
                DataTable mt = ReadExcelToTable(strPath, "会员基本信息$");
                // Null means ReadExcelToTable has already shown the error, so returning here
                // leaves the member table untouched.
                if (mt == null)
                {
                    return;
                }
                EmptyTarget("member");//清空会员数据库
                int iResult = 0;
                // Starts at 1 because the sheet is read with HDR=NO, so row 0 holds the header
                // text.
                for (int i = 1; i < mt.Rows.Count; i++)
                {
                    iResult += InsertMeipingMember(mt.Rows[i]);
                }
                string strInfo = "成功导入" + iResult + "条会员记录。";
                if (strError != "")
                {
                    strInfo += "在导入" + strError + "的时候出现错误，请手动导入。";
                }
                Speaker.PlayAction(true);
                MessageBox.Show(strInfo);
            }
            catch (Exception ex)
            {
                string strEx = ex.ToString();
                // Any exception while reading or inserting ends the import with a spoken error and
                // no summary; rows already inserted stay.
                Speaker.SpeakError("导入美萍数据出错，请联系技术支持");
            }
        }
        /// <summary>
        /// Returns 1 for an inserted row and 0 for a skipped or failed one, so the caller's sum is
        /// the count of imported members.
        /// </summary>
        private int InsertMeipingMember(DataRow row)
        {
            DateTime dt = DateTime.Now;
            string strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");

            string strID = row[0].ToString();//会员号
            string strName = row[1].ToString();//会员名
            string strBir = row[9].ToString();//生日
            string strTel = row[2].ToString();//电话
            string strType = row[8].ToString() + " 00:00:00";//开户日期
            string strYuE = row[5].ToString();
            string strValidity = row[10].ToString();//有效期
            string strPassword = "9999-06-18 00:00:00";
            string strLocation = row[4].ToString();//会员折扣率
            string strValidityDays = row[6].ToString();
            // A row with an empty first column returns 0 and is neither inserted nor added to
            // strError.
            if (strID == "")
            {
                return 0;
            }
            // Values are matched to the column list by position, not by variable name. memID gets
            // strID, name strName, sex strTel, birthday strType, tel strBir, balance strLocation,
            // score strValidityDays, type strYuE, time strValidity, validity strPassword and
            // lasttime the current time. password and location are empty, and times and
            // validitydays are '0'.
            string sql = "INSERT INTO `member` " +
                "(`memID`, `name`,`sex`,`birthday`,`password`,`tel`,`balance`, `times`,`score`, `type`,`time`,`location`,`validity`,`validitydays`,`lasttime`) VALUES ('"
                + SqlLiteral(strID) + "', '" + SqlLiteral(strName) + "', '" + SqlLiteral(strTel) + "', '"
                + SqlLiteral(strType) + "', '', '"
                + SqlLiteral(strBir) + "', '"
                + SqlLiteral(strLocation) + "','0','"
                + SqlLiteral(strValidityDays) + "','"
                + SqlLiteral(strYuE) + "','"
                + SqlLiteral(strValidity) + "','','"
                + strPassword + "','0','"
                + strTime
                + "')";
            // A result of 0 is treated as a failed row: its name is recorded and it adds nothing
            // to the caller's total.
            int i = mysql.executeSQL(sql);
            if (i == 0)
            {
                strError += strName + ",";
                return 0;
            }
            return 1;
        }
        //导入客户自定义excel数据值有1列：名字 - 2018-08-20
        private void ImportCustomData()
        {
            // Unlike the other spreadsheet sources, every row is imported, including row 0, and
            // member is not emptied first.
            DataTable dt = ReadExcelToTable(tbPath.Text, "Sheet1$");
            if (dt == null)
            {
                return;
            }
            int numMemID = 0;
            foreach (DataRow row in dt.Rows)
            {
                // Incremented before the empty-name check, so numbers follow row position: the
                // third row gets 0000003 even when the second row was skipped.
                numMemID += 1;

                DateTime dt2 = DateTime.Now;
                string strTime = dt2.ToString("yyyy-MM-dd HH:mm:ss");
                string strName = row[0].ToString();
                if (strName == "")
                {
                    continue;
                }
                // Requires the sheet to have at least a second column.
                string strTel = row[1].ToString();
                // memID is the counter padded to seven digits by the 0000000 format, so 42 becomes
                // 0000042.
                string sql = "INSERT INTO `member` " +
                    "(`memID`, `name`,`sex`,`birthday`,`password`,`tel`,`balance`, `times`,`score`, `type`,`time`,`location`,`validity`,`validitydays`,`lasttime`) VALUES ('"
                    + numMemID.ToString("0000000") + "', '" + SqlLiteral(strName) + "', '未设置', '', '', '" + SqlLiteral(strTel) + "', '0','0','0','','" + strTime + "','','9999-06-18 00:00:00','0','" + strTime
                    + "')";
                // The first failed insert stops the loop, and rows inserted before it stay.
                int i = mysql.executeSQL(sql);
                if (i == 0)
                {
                    MessageBox.Show("导入过程中出错，请联系技术支持");
                    return;
                }
            }
        }
        //导入朗明数据
        private void ImportLangming()
        {
            try
            {
                // Must run first: it empties membertype, loads it from MemberType.xls and returns
                // the index-to-name map that InsertLangmingMember looks up.
                Dictionary<string, string> dicType = ImportLMType();//先获取会员类型数据
                // Only the chosen file's folder is used; both workbooks are expected under fixed
                // names beside it.
                string strPath = Path.GetDirectoryName(tbPath.Text) + "\\Member.xls";
                DataTable mt = ReadExcelToTable(strPath, "会员信息$");
                // Runs before mt is used, so a failed read (mt null) still empties member, and the
                // loop then throws into the catch below.
                EmptyTarget("member");//清空会员数据库
                int iResult = 0;
                for (int i = 1; i < mt.Rows.Count; i++)
                {
                    iResult += InsertLangmingMember(mt.Rows[i], dicType);
                }
                string strInfo = "成功导入" + iResult + "条会员记录。";
                if (strError != "")
                {
                    strInfo += "在导入" + strError + "的时候出现错误，请手动导入。";
                }
                Speaker.PlayAction(true);
                MessageBox.Show(strInfo);
            }
            catch (Exception ex)
            {
                string strEx = ex.ToString();
                Speaker.SpeakError("导入点明数据出错，请联系技术支持");
            }
        }
        //插入朗明数据的曾强记录
        private int InsertLangmingMember(DataRow row, Dictionary<string, string> dicType)
        {
            DateTime dt = DateTime.Now;
            string strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
            string strID = row[0].ToString();//会员id-0
            string strCardno = row[2].ToString();//卡号-2
            string strName = row[3].ToString();//名字-3
            string strTel = row[5].ToString();//联系电话-5
            // Column 11 holds a type's row number in MemberType.xls, so '2' maps to the name in
            // that sheet's third row. A number missing from dicType throws KeyNotFoundException,
            // which ends the whole import in ImportLangming's catch.
            string strType = dicType[row[11].ToString()];//类型-11
            string strBir = row[18].ToString();//出生日期-18
            string strYe = row[17].ToString();//余额-17
            // Values are matched to columns by position. memID gets column 0, name the card
            // number, sex the name, birthday the phone, password column 1, tel column 15, balance
            // column 13, times and score '0', type the mapped name, time column 18, location
            // column 27, validity column 17, validitydays '0' and lasttime the current time.
            string sql = "INSERT INTO `member` " +
                "(`memID`, `name`,`sex`,`birthday`,`password`,`tel`,`balance`, `times`,`score`, `type`,`time`,`location`,`validity`,`validitydays`,`lasttime`) VALUES ('"
                + SqlLiteral(strID) + "', '" + SqlLiteral(strCardno) + "', '" + SqlLiteral(strName) + "', '" + SqlLiteral(strTel) + "', '"
                + SqlLiteral(row[1].ToString()) + "', '"
                + SqlLiteral(row[15].ToString()) + "', '"//积分
                + SqlLiteral(row[13].ToString()) + "','0','0','"
                + SqlLiteral(strType) + "','"
                + SqlLiteral(row[18].ToString()) + "','"
                + SqlLiteral(row[27].ToString()) + "','"//备注 行号27
                + SqlLiteral(strYe) + "','0','"
                + strTime
                + "')";
            int i = mysql.executeSQL(sql);
            if (i == 0)
            {
                // Failures are recorded by card number rather than by name.
                strError += strCardno + ",";
                return 0;
            }
            return 1;
        }
        //导入朗明数据的类型数据
        private Dictionary<string, string> ImportLMType()
        {
            //先清空数据库
            EmptyTarget("membertype");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //先获取会员类型
            string strPath = Path.GetDirectoryName(tbPath.Text) + "\\MemberType.xls";
            // mt is not null-checked: after a failed read, mt.Rows throws into ImportLangming's
            // catch, with membertype already emptied.
            DataTable mt = ReadExcelToTable(strPath, "会员类型$");

            for (int i = 1; i < mt.Rows.Count; i++)
            {
                // Keys are the row index as text, starting at 1 because row 0 is the header. The
                // insert result is ignored, so a type row that failed to insert still gets a key.
                dic.Add(i.ToString(), mt.Rows[i][0].ToString());
                InsertLangmingType(mt.Rows[i]);
            }
            return dic;
        }
        //插入朗明类型数据的一条记录
        private int InsertLangmingType(DataRow row)
        {
            //会员类型	会员折扣率	支出消费   是否大客户	充值前多少而成为大客户	最小余额
            string sql = "INSERT INTO `membertype` " +
                "(`name`,`rate`,`largress`,`price`,`min`) VALUES ('"
                + SqlLiteral(row[0].ToString()) + "','"
                + SqlLiteral(row[1].ToString()) + "','是','','"
                + SqlLiteral(row[6].ToString()) + "')";
            // Fills name, rate, largress, price and min in that order from sheet column 0, sheet
            // column 1, a fixed value, an empty string and sheet column 6. Returns the
            // affected-row count.
            return mysql.executeSQL(sql);
        }
        //转义SQL字符串值中的特殊字符
        private string SqlLiteral(string value)
        {
            string s = value;
            // Backslashes are doubled only when LocalDB is off, which ImportDataTable maps to the
            // MySQL target, where a backslash starts an escape in string literals. Single quotes
            // are doubled in both cases, so with LocalDB off, a'b\c becomes a''b\\c.
            if (!Settings.getSettingBool("LocalDB"))
            {
                s = s.Replace("\\", "\\\\");
            }
            return s.Replace("'", "''");
        }
        //转义SQL列名中的反引号
        private static string SqlName(string name)
        {
            // Doubles backticks so a column name stays inside the backticks it is wrapped in: a`b
            // becomes a``b.
            return name.Replace("`", "``");
        }
        //将Excel数据文件读入DataTable类型中
        public static DataTable ReadExcelToTable(string path, string strSheetName)
        {
            try
            {
                // Opens the workbook as legacy .xls through the ACE OLE DB provider. HDR=NO makes
                // the first row ordinary data, which is why most callers start at row 1, and
                // IMEX=1 reads mixed-type columns as text.
                string connstring = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                                "Data Source=" + path + ";" +
                                "Extended Properties='Excel 8.0;HDR=NO;IMEX=1';";
                using (OleDbConnection conn = new OleDbConnection(connstring))
                {
                    conn.Open();
                    DataTable sheetsName = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    string firstSheetName = strSheetName;
                    // strSheetName goes into the brackets as given and must include the trailing $
                    // the provider uses for worksheet names.
                    string sql = string.Format("SELECT * FROM [{0}]", firstSheetName);
                    // The adapter is built from the connection string, so Fill uses its own
                    // connection rather than conn.
                    OleDbDataAdapter ada = new OleDbDataAdapter(sql, connstring);
                    DataSet set = new DataSet();
                    ada.Fill(set);
                    // Returns the first table of the DataSet, which is the one this single SELECT
                    // fills.
                    return set.Tables[0];
                }
            }
            catch (Exception e)
            {
                string strE = e.ToString();
                // Any failure is shown with the full exception text and reported to the caller as
                // null.
                MessageBox.Show("无法读取源数据，导入错误。\n\n原因：" + strE);
                return null;
            }
        }
        //导入点明数据
        private void ImportDianming()
        {
            try
            {
                //先清空数据库
                EmptyTarget("member");
                // member is emptied before this read and mt is not null-checked, so a failed read
                // leaves member empty and the loop throws into the catch.
                DataTable mt = ReadExcelToTable(tbPath.Text, "会员$");
                int iResult = 0;
                for (int i = 1; i < mt.Rows.Count; i++)
                {
                    iResult += InsertDianmingMember(mt.Rows[i]);
                }
                string strInfo = "成功导入" + iResult + "条会员记录。";
                if (strError != "")
                {
                    strInfo += "在导入" + strError + "的时候出现错误，请手动导入。";
                }
                Speaker.PlayAction(true);
                MessageBox.Show(strInfo);
            }catch(Exception e)
            {
                string strE = e.ToString();
                Speaker.SpeakError("导入点明数据出错，请联系技术支持");
            }
        }
        //导入点名的一个记录
        private int InsertDianmingMember(DataRow row)
        {
            DateTime dt = DateTime.Now;
            string strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
            // Only the two exact sex strings are shortened; anything else, including a blank cell,
            // becomes the fixed unset value.
            string strSex = row[5].ToString();
            if (strSex == "男性")
            {
                strSex = "男";
            }
            else if (strSex == "女性")
            {
                strSex = "女";
            }
            else
            {
                strSex = "未设置";
            }
            string strID = row[4].ToString();
            string strName = row[1].ToString();
            string strType = row[10].ToString();
            string strBalance = "0";
            try
            {
                // Balance is Utility.AddFloatStr applied to columns 11 and 12. Any exception there
                // falls back to 0 instead of failing the row.
                strBalance = Utility.AddFloatStr(row[11].ToString(), row[12].ToString()).ToString();
            }
            catch (Exception e)
            {
                strBalance = "0";
            }
            // Values are matched to columns by position. memID gets column 4, name column 1, tel
            // column 2 and type column 3. birthday, location and validity are fixed literals,
            // password is empty, times and score are '0', and time and lasttime are the current
            // time.
            string sql = "INSERT INTO `member` " +
                "(`memID`, `name`,`sex`,`birthday`,`password`,`tel`,`balance`, `times`,`score`, `type`,`time`,`location`,`validity`,`validitydays`,`lasttime`) VALUES ('"
                + SqlLiteral(strID) + "', '" + SqlLiteral(strName) + "', '" + strSex + "', '2004-6-18 00:00:00', '', '"
                + SqlLiteral(row[2].ToString()) + "', '" + SqlLiteral(strBalance) + "','0','0','"//积分和充值次数初始为0
                + SqlLiteral(row[3].ToString()) + "','"
                + strTime + "','未设置','9999-12-31 00:00:00','0','"
                + strTime
                + "')";
            int iTemp = mysql.executeSQL(sql);
            if (iTemp == 0)
            {
                strError += strName + ",";
                return 0;
            }
            return 1;
        }
        //从本地数据库表里读取数据
        private DataTable getDataTableFromCYVADORLocalDB(MySqlHelper sql, string strTable)
        {
            // The table name is concatenated as given, and callers here pass only fixed names.
            // Fill opens the backup connection if it is closed, and any error, such as a table
            // missing from the backup, yields null.
            string strSql = "select * from " + strTable;
            OleDbDataAdapter ada = new OleDbDataAdapter();
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(strSql, sql.getMDBConn());
            ada.SelectCommand = cmd;
            DataTable dt = new DataTable();
            try
            {
                ada.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        //获取列名
        private List<string> getCols(DataTable dt)
        {
            // Names come in the DataTable's column order, which fixes the order of both the column
            // list and the values in each generated INSERT.
            List<string> cols = new List<string>();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                cols.Add(dt.Columns[i].ColumnName);
            }
            return cols;
        }
        //导入雪莲子本地版备份数据
        private void ImportCYVADORLocalDB()
        {
            //这里执行导入工作
            MySqlHelper sql = new MySqlHelper(strFilePath);
            // Each call empties the target table and refills it from the backup. b is overwritten
            // each time, so a failed earlier table does not stop later ones, and only the last
            // call (pass) decides which message is spoken.
            bool b = ImportDataTable(sql, "member");
            b = ImportDataTable(sql, "project");
            b = ImportDataTable(sql, "operator");
            b = ImportDataTable(sql, "membertype");
            b = ImportDataTable(sql, "largess");
            b = ImportDataTable(sql, "history");
            b = ImportDataTable(sql, "account");
            b = ImportDataTable(sql, "quicksw");
            b = ImportDataTable(sql, "recharge");
            b = ImportDataTable(sql, "record");

            //特殊表 - 这里要修改表名
            b = UpdateDataTable(sql, "config", "content");
            // config and pass are updated row by row instead of emptied, so entries the backup
            // lacks keep their current values.
            b = UpdateDataTable(sql, "pass", "pd");
            //关闭本地文件连接
            sql.Close();
            if (b)
            {
                Speaker.Speak("成功导入雪莲子本地版备份数据文件", false, true);
                Speaker.PlayAction(true);
            }
            else
            {
                Speaker.Speak("读取本地数据文件错误，请联系技术支持", false, true);
                Speaker.PlayFailed();
            }
        }
        //更新config表contentt和pass表pd - 特殊表 2018-07-27
        private bool UpdateDataTable(MySqlHelper sql, string table, string col)
        {
            // The live table is read only to confirm that both reads succeed; its rows are never
            // compared.
            DataTable dtLocal = getDataTableFromCYVADORLocalDB(sql, table);
            string strSql = "select * from " + table;
            DataTable dt = mysql.getData(strSql);
            if (dtLocal == null || dt == null)
            {
                return false;
            }
            //过滤名字，更新已有数据的contentt
            foreach (DataRow row in dtLocal.Rows)
            {
                string strName = row["name"].ToString();
                // Rows whose name contains WeixinTemplate are skipped and keep their current live
                // value.
                if (strName.IndexOf("WeixinTemplate")>=0)
                {
                    continue;
                }
                // Looks the name up again in dtLocal, so if a name appears twice, every copy
                // writes the first match's content.
                string strContent = getContent(dtLocal, col, strName);
                strSql = "UPDATE `" + table + "` SET `"
                    +col+"` = '"
                    + SqlLiteral(strContent) + "' WHERE `name` = '" + SqlLiteral(strName) + "'";
                // UPDATE changes only names already present in the live table; names found only in
                // the backup are not added, and the affected-row count is not checked.
                mysql.executeSQL(strSql);
            }

            // true means both tables were read, not that any row changed.
            return true;
        }
        //获取对应名字的contentt
        private string getContent(DataTable dt, string col, string name)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row["name"].ToString() == name)
                {
                    string strC = row[col].ToString();
                    // NUL characters are removed before the text is written back; a name with no
                    // match yields an empty string.
                    return strC.Replace("\0", "");
                }
            }
            return "";
        }
        //导入数据表
        private bool ImportDataTable(MySqlHelper sql, string table)
        {
            // With LocalDB on, rows go through ImprotDataTableToMDB with its defaults and per-row
            // prompts. With it off, ImportDataTableToMySQL stops at the first failed row.
            if (Settings.getSettingBool("LocalDB"))
            {
                return ImprotDataTableToMDB(sql, table);
            }
            else
            {
                return ImportDataTableToMySQL(sql, table);
            }
        }
        //清空目标
        private bool EmptyTarget(string table)
        {
            try
            {
                // Deletes every row. Returns false only when executeSQL throws; the affected-row
                // count is not checked.
                string strSql = "delete from `" + table + "`";
                mysql.executeSQL(strSql);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        //导入数据表到mdb数据库
        private bool ImprotDataTableToMDB(MySqlHelper sql, string table)
        {
            // The target is emptied before the backup is read, so a failed read still leaves the
            // table empty.
            if (!EmptyTarget(table))
            {
                return false;
            }
            DataTable dt = getDataTableFromCYVADORLocalDB(sql, table);
            if (dt == null)
            {
                return false;
            }
            //获取列名
            List<string> cols = getCols(dt);
            // Each name is appended followed by a closing backtick, a comma and an opening
            // backtick, and Substring then cuts the trailing comma and backtick. With columns a
            // and b, the text (`a`,`b`,` becomes (`a`,`b`.
            string s1 = "INSERT INTO `" + table + "` (`";
            foreach (string col in cols)
            {
                s1 += SqlName(col) + "`,`";
            }
            s1 = s1.Substring(0, s1.Length - 2);
            s1 += ") VALUES (";
            foreach (DataRow row in dt.Rows)
            {
                string sqlStr = s1;
                foreach (string col in cols)
                {
                    // Every value is sent as a quoted string, including numbers and DBNull, whose
                    // ToString is empty.
                    string strValue = row[col].ToString();
                    if (strValue=="")
                    {
                        // Empty time and lasttime get a fixed timestamp literal and an empty min
                        // gets 0, so those columns never receive an empty string.
                        if (col== "lasttime"||col=="time")
                        {
                            strValue = "2004-6-18 00:00:00";
                        }
                    }
                    if (strValue == "" && col == "min")
                    {
                        strValue = "0";
                    }
                    sqlStr += "'" + SqlLiteral(strValue) + "',";
                }
                // Drops the trailing comma left by the value loop.
                sqlStr = sqlStr.Substring(0, sqlStr.Length - 1);
                sqlStr += ")";
                //执行
                try
                {
                    // A row fails if executeSQL reports anything but one row, or throws. Answering
                    // Yes skips it and goes on; No returns false and leaves the rows inserted so
                    // far in place.
                    int i = mysql.executeSQL(sqlStr);
                    if (i != 1)
                    {
                        DialogResult dr1 = MessageBox.Show("产生一个导入错误,错误语句:" + sqlStr+",是否继续导入？", "提示", MessageBoxButtons.YesNo);
                        if (dr1 == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }catch(Exception e)
                {
                    DialogResult dr1 = MessageBox.Show("产生一个导入错误,错误语句:" + sqlStr + ",是否继续导入？", "提示", MessageBoxButtons.YesNo);
                    if (dr1 == DialogResult.No)
                    {
                        return false;
                    }
                }
            } 
            return true;
        }
        //导入数据表到MySQL数据库
        private bool ImportDataTableToMySQL(MySqlHelper sql, string table)
        {
            if (!EmptyTarget(table))
            {
                return false;
            }
            DataTable dt = getDataTableFromCYVADORLocalDB(sql, table);
            if (dt == null)
            {
                return false;
            }
            //获取列名
            List<string> cols = getCols(dt);
            // Each name is wrapped in backticks and followed by a comma, and Substring drops only
            // the final comma, so columns a and b give (`a`,`b`.
            string s1 = "INSERT INTO `" + table + "` (";
            foreach (string col in cols)
            {
                s1 += "`" + SqlName(col) + "`,";
            }
            s1 = s1.Substring(0, s1.Length - 1);
            s1 += ") VALUES (";
            foreach (DataRow row in dt.Rows)
            {
                string sqlStr = s1;
                foreach (string col in cols)
                {
                    // Unlike ImprotDataTableToMDB, no defaults are applied here; empty cells are
                    // sent as empty strings.
                    sqlStr += "'" + SqlLiteral(row[col].ToString()) + "',";
                }
                sqlStr = sqlStr.Substring(0, sqlStr.Length - 1);
                sqlStr += ")";
                //执行
                {
                    // Not wrapped in try, so an exception from executeSQL propagates. Any result
                    // other than 1 ends the table with false, leaving earlier rows inserted.
                    int i = mysql.executeSQL(sqlStr);
                    if (i != 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        //获取有效日期
        private string getValidity(string[] arr, string strID)
        {
            // arr is the flat comma split of the member_acc statement. The first element equal to
            // strID anywhere in it is taken as the ID, and the element two places later as the
            // date, so for [..., "17", "x", "D", ...] and ID 17 the result is "D 00:00:00". An ID
            // that is not found gets the fixed default below.
            int index = 0;
            foreach (string str in arr)
            {
                if (str == strID)
                {

                    return arr[index + 2] + " 00:00:00";
                }
                index += 1;
            }
            return "2004-06-18 00:00:00";
        }
        //和易管家数据管理进行导入
        private void ImportYiguanjia()
        {
            //先读取数据文件
            strContent = ReadFile(strFilePath);
            //分离出会员信息
            string strBegin = "INSERT INTO `member` VALUES";
            string strEnd = "UNLOCK TABLES;";
            // Each section runs from its INSERT prefix to the next UNLOCK TABLES. If a prefix is
            // missing, IndexOf returns -1 and the following IndexOf throws, and nothing in this
            // method catches that.
            int iIndex = strContent.IndexOf(strBegin);
            int iEnd = strContent.IndexOf(strEnd, iIndex);
            string strOne = strContent.Substring(iIndex, iEnd - iIndex);
            // With quotes removed, splitting on commas relies on no value containing a comma; one
            // that does shifts every later offset.
            strOne = strOne.Replace("\'", "");
            string[] arrTemp = strOne.Split(',');

            //分离出有效期
            strBegin = "INSERT INTO `member_acc";
            strEnd = "UNLOCK TABLES;";
            iIndex = strContent.IndexOf(strBegin);
            iEnd = strContent.IndexOf(strEnd, iIndex);
            string strTwo = strContent.Substring(iIndex, iEnd - iIndex);
            strTwo = strTwo.Replace("\'", "");
            string[] arrTime = strTwo.Split(',');

            //开始循环导入数据
            int iCount = 0;
            // Records are taken as 40 pieces apart, and piece 0 starts with the statement text
            // itself, so the ID sits at offset 1. The i + 30 bound ensures the balance offset
            // exists; the second record, for example, reads pieces 41, 42, 52, 57, 64 and 70.
            for (int i = 0; i + 30 < arrTemp.Count(); i += 40)
            {
                string strID = arrTemp[i + 1];
                string strName = arrTemp[i + 2];
                string strTel = arrTemp[i + 12];
                string strType = arrTemp[i + 17];
                // A stored 888888 is imported as an empty password.
                string strPassword = arrTemp[i + 24] == "888888" ? "" : arrTemp[i + 24];
                string strBalance = arrTemp[i + 30];
                //有效期
                string strValidity = getValidity(arrTime, strID);
                // member is not emptied beforehand, so these rows are added to what is already
                // there.
                int iResult = InsertMember(strID, strName, strTel, strType, strPassword, strBalance, strValidity);
                // The first insert that does not affect exactly one row stops the loop; earlier
                // members stay, and the spoken count covers only them.
                if (iResult != 1)
                {
                    Speaker.Speak("导入数据出现错误，请联系技术支持", false, true);
                    Speaker.PlayFailed();
                    break;
                }
                ++iCount;
            }
            Speaker.Speak("成功导入" + iCount + "位客人数据", false, true);
            Speaker.PlayAction(true);
        }
        //导入一个会员信息
        private int InsertMember(string strID, string strName, string strTel, string strType, string strPassword, string strBalance, string strValidity)
        {
            // Only these ten columns are set, and the rest are left to the database. time comes
            // from Utility.getTimeString, and score and validitydays are '0'.
            string strSql = "INSERT INTO `member` " +
                "(`memID`, `name`,`password`,`tel`,`balance`, `score`, `type`,`time`,`validity`,`validitydays`) VALUES ('" +
                SqlLiteral(strID) + "', '" + SqlLiteral(strName) + "', '" + SqlLiteral(strPassword) + "', '" + SqlLiteral(strTel) + "', '" + SqlLiteral(strBalance) + "','0','" + SqlLiteral(strType) + "','" + Utility.getTimeString() + "','" + SqlLiteral(strValidity) + "','0')";
            return mysql.executeSQL(strSql);
        }
        //读取文件文本
        private string ReadFile(string path)
        {
            string strLine = "";
            string strRet = "";
            //用UTF-8读取
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            // Lines are joined without their line breaks, so the section searches in
            // ImportYiguanjia see one continuous string.
            while ((strLine = sr.ReadLine()) != null)
            {
                strRet += strLine;
            }
            return strRet;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ImportDataFromFile_KeyDown(object sender, KeyEventArgs e)
        {
            // The form sees this key before the focused control because the designer sets
            // KeyPreview. Esc closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
                return;
            }
            if (e.KeyCode == Keys.Enter)
            {
                // Enter takes the same path as the Import button, including its checks and
                // confirmation; the handler never reads its null arguments.
                btnImport_Click(null, null);
                return;
            }
        }
    }
}
