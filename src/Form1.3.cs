/*
 * Builds the plain-text receipts for opening a card, recharging and card swipes, and writes
 * member, recharge, consumption and balance-history rows with SQL strings whose values pass
 * through EscapeSql. SwingCard drives a swipe. After its modal dialog returns OK, SubBalance
 * updates the member row and adds a history row. AddRecord then stores one record row per consumed
 * item and may notify the operator over WeChat. Finally the member gets a WeChat template message
 * or an SMS, and a receipt is printed. getRemission picks a discount by counting this month's
 * record rows, so running SubBalance before AddRecord decides which tier a swipe gets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using System.IO;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
using Senparc.Weixin.MP.AdvancedAPIs;
using System.Web.Script.Serialization;

namespace CYVADOR
{
public partial class Form1 : Form
{
    /// <summary>
    /// Doubles backslashes and single quotes so the text can sit inside a single-quoted MySQL
    /// literal; for example O'Brien\x becomes O''Brien\\x. Non-string values are escaped through
    /// their ToString text. Null returns null, which string concatenation turns into nothing, so
    /// the column gets the literal ''.
    /// </summary>
    private static string EscapeSql(object value)
    {
        if (value == null) return null;
        return value.ToString().Replace("\\", "\\\\").Replace("'", "''");
    }

    /// <summary>
    /// Builds the receipt text for a new card. Lines are appended in print order, and the layout
    /// matches getRechargeNote and getSwingCardNote.
    /// </summary>
    private string getAddMemberNote(MySqlHelper mysql, AddMember ad)
    {
        string title = LoadConfig.GetConfig(mysql, "title");
        string Address = Settings.getSettingString("Address");
        string Tel = Settings.getSettingString("Tel");
        StringBuilder sb = new StringBuilder();
        // Pads the title toward the middle of a line about 24 characters wide, using integer
        // division. A title of 8 or 9 characters gets 12 - 4 = 8 spaces, and a title of 24 or more
        // characters gets no padding.
        for (int i = 0; i < 12 - title.Length / 2; i++)
            sb.Append(" ");
        sb.Append(title + "\n");

        sb.AppendLine("-----------------------------------------------------------------");
        sb.AppendLine("日期:" + getDateTimeString());
        sb.AppendLine("-----------------------------------------------------------------");
        sb.AppendLine("为亲亲" + ad.getName() + "开卡：");
        sb.AppendLine("卡号:" + ad.getID());
        sb.AppendLine("会员类型:" + ad.getMemberType());
        sb.AppendLine( "卡内余额:" + ad.getAmount() + "元");
        // The converted-times line appears only when the BalanceTimes config flag is on. The
        // validity line below needs both the Validity flag and a non-zero day count, the same rule
        // AddMember uses to decide whether the card has an end time.
        if (LoadConfig.GetConfigBool(mysql, "BalanceTimes"))
        {        //积分卡就不显示次数了
            sb.AppendLine("折算次数:" + ad.getTimes() + "次");
        }
        if (LoadConfig.GetConfigBool(mysql, "Validity"))
        {
            int validity = ad.getValidity();
            if(validity != 0)
                sb.AppendLine("有效期:" + validity + "天");
        }
        sb.AppendLine("-----------------------------------------------------------------");
        int line = 1;
        // Breaks the address every 12 characters so it fits the receipt width. Unlike
        // getSwingCardNote, this receipt does not turn the returned line count into a print
        // offset.
        Address = swapLine(Address, 12, out line);
        sb.AppendLine("地址:" + Address);
        sb.AppendLine("电话:" + Tel);
        sb.AppendLine("    祝您健康！");
        return sb.ToString();
    }

    /// <summary>
    /// Builds the recharge receipt with the same header, divider and footer layout as the new-card
    /// receipt. It is static, so callers need no Form1 instance.
    /// </summary>
    public static string getRechargeNote(MySqlHelper mysql, Recharge re)
    {
        string title = LoadConfig.GetConfig(mysql, "title");
        string Address = Settings.getSettingString("Address");
        string Tel = Settings.getSettingString("Tel");
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < 12 - title.Length / 2; i++)
            sb.Append(" ");
        sb.Append(title + "\n");

        sb.AppendLine("-----------------------------------------------------------------");
        sb.AppendLine("日期:" + getDateTimeString());
        sb.AppendLine("-----------------------------------------------------------------");
        sb.AppendLine("亲亲" + re.getName() + "充值成功！");
        sb.AppendLine("卡号:" + re.getID());
        sb.AppendLine("充值金额:" + re.getAmount() + "元");
        // The balance shown is whatever the Recharge object reports. This method does no
        // arithmetic of its own.
        sb.AppendLine("卡内余额:" + re.getNewBalance() + "元");
        if (LoadConfig.GetConfigBool(mysql, "BalanceTimes"))
        {         //积分卡就不显示次数了
            sb.AppendLine("折算次数:" + re.getTimes() + "次");
        }
        sb.AppendLine("-----------------------------------------------------------------");
        int line = 0;
        Address = swapLine(Address, 12, out line);
        sb.AppendLine("地址:" + Address);
        sb.AppendLine("电话:" + Tel);
        sb.AppendLine("    祝您健康！");
        return sb.ToString();
    }

    /// <summary>
    /// Uses the same 24-hour yyyy-MM-dd HH:mm:ss form that AddRecord writes into the time column.
    /// </summary>
    private static string getDateTimeString()
    {
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Returns str with Environment.NewLine inserted every length characters, and reports through
    /// line how many printed lines the result takes.
    /// </summary>
    private static string swapLine(string str, int length, out int line)
    {
        line = 1;
        // The index steps over the string as it grows, so positions after the first break also
        // count the inserted newline characters. line ends as 1 plus the number of breaks. With
        // length 12, a 20-character string gets one break after its 12th character and line = 2. A
        // string of 12 or fewer characters, including an empty one, comes back unchanged with line
        // = 1.
        for (int i = length; i < str.Length; i += length)
        {
            str = str.Insert(i, System.Environment.NewLine);
            ++line;
        }
        return str;
    }

    //小票输出项目和消费记录    nOffset是计算设备位置的,单位毫米
    private static string getSwingCardNote(MySqlHelper mysql, SwingCard sw, out int nOffset)
    {
        // nOffset starts at 0 and grows by 15 for every printed line of the project list and of
        // the address. The caller uses it to shift other printed content by that many millimetres.
        nOffset = 0;
        string title = LoadConfig.GetConfig(mysql, "title");
        string Address = Settings.getSettingString("Address");
        string Tel = Settings.getSettingString("Tel");
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < 12 - title.Length / 2; i++)
            sb.Append(" ");
        sb.Append(title + "\n");

        sb.AppendLine("-----------------------------------------------------------------");
        sb.AppendLine("日期:" + getDateTimeString());
        sb.AppendLine("-----------------------------------------------------------------");
        sb.AppendLine("亲亲" + sw.getName() + "在本店做了:");
        string strProject = sw.getTotalProjectNote();
        // A project note without commas is treated as one item and wrapped at 13 characters.
        // Otherwise each comma-separated item gets its own bullet and its own wrapped lines.
        if (strProject.IndexOf(",") < 0)
        {        //针对没有多选的情形
            int line = 1;
            // Example: a 20-character single project wraps once at 13, so line = 2 and nOffset
            // becomes 30.
            string tmp = swapLine(strProject, 13, out line);
            sb.AppendLine("项    目:" + System.Environment.NewLine + "•" + tmp);
            nOffset = 15 * line;//15是右边单价所占的行数，第一行与之同行不占用，故为15*line
        }
        else
        {//针对多选的情形
            string[] arr = strProject.Split(',');
            sb.AppendLine("项    目:");
            for (int i = 0; i < arr.Count(); i++)
            {
                int line = 1;       //每一项所占的打印行数
                sb.AppendLine("•" + swapLine(arr[i], 13, out line));
                // Offsets add up item by item. Items that wrap to 1 and 2 lines add 15 + 30 = 45.
                nOffset += 15 * line;
            }
        }

        sb.AppendLine("消费金额:" + sw.getTotalPrice() + "元");
        sb.AppendLine("卡内余额:" + sw.getNewBalance() + "元");
        if (LoadConfig.GetConfigBool(mysql, "BalanceTimes"))
        {
            sb.AppendLine("折算次数:" + sw.getTimes(false) + "次");
        }
        // The score line depends on the separate EnableScore flag, independently of BalanceTimes.
        if (LoadConfig.GetConfigBool(mysql, "EnableScore"))
        {
            sb.AppendLine("积  分:" + sw.getScore());
        }
        sb.AppendLine("-----------------------------------------------------------------");
        int line2 = 0;
        Address = swapLine(Address, 12, out line2);
        sb.AppendLine("地址:" + Address);
        // Only this receipt adds the address lines to the offset. A 20-character address wraps
        // into 2 lines and adds 30.
        nOffset += 15 * line2;
        sb.AppendLine("电话:" + Tel);
        sb.AppendLine("    祝您健康！");
        return sb.ToString();
    }

    //暂时弃用
    private void SendSMSAddMember(MySqlHelper mysql, AddMember ad)
    {
        if (!LoadConfig.GetConfigBool(mysql, "SendSMS"))
            return;
        string SMSComment = LoadConfig.GetConfig(mysql, "SMSComment");
        if (LoadConfig.GetConfig(mysql, "SMSServer") == "YTX")
        {        //赢天下会单个发送，所以在闸机中做去掉，改为统一发送，一发一条
            return;
        }
        Dictionary<string, string> replace = new Dictionary<string, string>();
        replace["#姓名#"] = ad.getName();
        replace["#性别#"] = ad.getSex();
        replace["#出生日期#"] = ad.getBirthday();
        replace["#卡号#"] = ad.getID();
        replace["#余额#"] = ad.getAmount();
        replace["#次数#"] = ad.getTimes();
        replace["#备注#"] = SMSComment;
        replace["#时间#"] = Utility.getTimeString();
        replace["#会员类型#"] = ad.getMemberType();
        replace["#充值金额#"] = ad.getBalance();
        replace["#赠送金额#"] = ad.getLargess();
        replace["#有效期#"] = ad.getValidityString();
        string strSend = Utility.BuildTemplateSMS(mysql, "SMSAddMemberTemplate", replace);
        SendSMS.Send(mysql, ad.getTel(), strSend, false);
    }


    /// <summary>
    /// Sums the character lengths of every string in info. An empty array gives 0.
    /// </summary>
    private static int GetInfoLength(string[] info)
    {
        int total = 0;
        foreach (string str1 in info)
            total += str1.Length;
        return total;
    }

    //开卡，成功返回true
    public static bool AddMember(MySqlHelper mysql, AddMember ad, bool bImport = false)
    {
        // The far-future end time is kept when the Validity flag is off or the member's validity
        // is 0 days. In that case validitydays is written as 0.
        string endTime = "9999-06-18 12:00:00";
        int vd = 0;
        if (LoadConfig.GetConfigBool(mysql, "Validity"))
        {
            vd = ad.getValidity();
            if (vd != 0)
            {       //不等于0则开启有效期
                DateTime dtNow = DateTime.Now;
                // Example: a validity of 30 days sets the end time to the current moment plus 30
                // days, to the second.
                DateTime endDT = dtNow.AddDays(vd);
                endTime = endDT.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        // The password is escaped once here because the same escaped text is needed again below to
        // mask it in the log.
        string password = EscapeSql(ad.getUserPassword());
        string str = "INSERT INTO `member` (`memID`, `name`,`sex`,`birthday`,`password`,`tel`,`openid`,`balance`,`netrate`, `times`,`score`, `type`,`time`,`location`,`validity`,`validitydays`,`lasttime`,`comment`) VALUES ('"
            + EscapeSql(ad.getID()) + "', '"
            + EscapeSql(ad.getName()) + "', '"
            + EscapeSql(ad.getSex()) + "', '"
            + EscapeSql(ad.getBirthday()) + "', '"
            + password + "', '"
            + EscapeSql(ad.getTel()) + "', '"
            + EscapeSql(ad.getOpenID()) + "', '"
            + EscapeSql(ad.getAmount()) + "','"
            + EscapeSql(ad.getNetRate()) + "','"
            + EscapeSql(ad.getTimes()) + "','"
            + EscapeSql(ad.getScore()) + "','"
            + EscapeSql(ad.getMemberType()) + "','"
            + Utility.getTimeString() + "','"
            + Settings.getSettingString("Location") + "','"
            + endTime + "','"
            + vd + "','"        //有效时长
            + Utility.getTimeString() + "','"
            + EscapeSql(ad.getComment()) + "')";
        int ret = mysql.executeSQL(str);
        if (ret == 1)
        {
            string strLog = str;
            // Masks the password in the logged statement by replacing the exact quoted segment
            // around it with asterisks. An empty password leaves the statement as it is.
            if (!string.IsNullOrEmpty(password))
                strLog = str.Replace("', '" + password + "', '", "', '******', '");
            Log.log("办卡:" + strLog);

            //如果是迁卡流程，直接退出，不需要发充值短信、上账和记录
            if (bImport)
            {
                // The import path only announces the migrated card by speech and returns; it
                // starts no ReportAddMember thread.
                string hisInfo = "迁卡成功。姓名：" + ad.getName() + "，卡号" + ad.getID() + "，会员类型" + ad.getMemberType() + ",当前余额" + ad.getAmount() + "元。";
                Speaker.Speak(hisInfo, false, true);
                return true;
            }

            // AddMember returns true right after starting this thread, without waiting for the
            // report to finish.
            ReportAddMember report = new ReportAddMember(ad);
            Thread p = new Thread(report.ThreadProc);
            p.Start();
            return true;
        }
        // Any result other than 1 shows an error and returns false. Nothing is logged in that
        // case.
        Utility.ShowError("开卡失败，请检查输入和网络连接,或联系技术支持");
        return false;
    }

    //添加充值记录，成功返回1
    public static int AddRecharge(MySqlHelper mysql, string ID, string name, string balance,
        string amount, string times, string largess, string strPayment, string comment = "")
    {
        // float.Parse throws on non-numeric amount, largess or balance, so nothing is written when
        // parsing fails. Example: balance 100, amount 200 and largess 50 give fNewLarg 250 and
        // fNew 350, stored in after as 350.00.
        float fNewLarg = float.Parse(amount) + float.Parse(largess);
        float fNew = float.Parse(balance) + fNewLarg;
        string str = "INSERT INTO `recharge` (`memID`, `name`, `before`, `recharge`,`times`,  `largess`, `after`, `payment`, `time`,`location`,`user`) VALUES ('"
            + EscapeSql(ID) + "', '"
            + EscapeSql(name) + "', '"
            + EscapeSql(balance) + "', '"
            + EscapeSql(amount) + "', '"
            + EscapeSql(times) + "', '"
            + EscapeSql(largess) + "', '"
            + fNew.ToString("f2") + "', '"
            + EscapeSql(strPayment) + "', '"
            + Utility.getTimeString() + "','"
            + Settings.getSettingString("Location") + "','"
            + strRole + "')";
        int ret = mysql.executeSQL(str);
        // The statement is logged whether or not the insert succeeded. The history row below is
        // added only when executeSQL returns 1.
        Log.log("充值:" + str);
        if (ret == 1)
        {
            //充值一次多加一次历史记录
            str = "INSERT INTO `history` (`memID`, `name`, `before`, `amount`, `current`, `comment`, `time`) VALUES ('"
                + EscapeSql(ID) + "', '"           // ID会在view_history里替换成卡号
                + EscapeSql(name) + "', '"
                + EscapeSql(balance) + "', '"
                + fNewLarg + "', '"
                + fNew.ToString("f2") + "', '"
                + strRole + "操作充值:"
                + EscapeSql(comment) + "', '"
                + Utility.getTimeString() + "')";
            ret = mysql.executeSQL(str);
            if (ret != 1)
                Utility.ShowError("添加余额变动记录失败，请检查网络或联系技术支持");
        }
        else
            Utility.ShowError("添加充值记录失败，请联系技术支持");
        // When the recharge row was written, this returns the history insert's result; otherwise
        // it returns the recharge insert's result. So 1 means both rows were added.
        return ret;
    }

    //迁卡成功之后，调用此函数，增加充值记录，不打印小票，不发送赠送短信
    private void AddRecharge(MySqlHelper mysql, AddMember ad)
    {
        // Passes 0 as the before balance and getBalance, not getAmount, as the recharge amount, so
        // after equals recharge plus largess. The comment stays empty.
        AddRecharge(mysql, ad.getID(), ad.getName(), "0", ad.getBalance(), ad.getTimes(), ad.getLargess(), ad.getPayment());
    }

    private static string GetLocation()
    {
        return Settings.getSettingString("Location");
    }

    //添加消费记录
    public static int AddRecord(MySqlHelper sql, string ID, string name, string item,
        string clock, string price, string netprice, string pay,
        string cut, string op, string bell, string afterbalance, string strComment ="", bool bSendNotice = true)
    {
        // Inserts one consumption row per call. It stores afterbalance as given and the current
        // time of the call.
        string content = GetLocation();
        //afterbalance进入record的db，用于第三方上报
        string str = "INSERT INTO `record` (`memID`, `name`, `project`,`clock`,`price`,`netprice`,`afterbalance`,`pay`,`cut`,`operator`, `time`, `location`,`bell`,`comment`,`user`) VALUES ('"
            + EscapeSql(ID) + "', '"
            + EscapeSql(name) + "', '"
            + EscapeSql(item) + "', '"
            + EscapeSql(clock) + "', '"
            + EscapeSql(price) + "', '"
            + EscapeSql(netprice) + "', '"
            + EscapeSql(afterbalance) + "', '"
            + EscapeSql(pay) + "', '"
            + EscapeSql(cut) + "', '"
            + EscapeSql(op) + "', '"
            + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '"
        + content + "','"
        + EscapeSql(bell) + "','"
        + EscapeSql(strComment) + "','"
        + strRole + "')";
        int ret = sql.executeSQL(str);
        // Only a result of 0 plays the failure sound and shows the error. The statement is still
        // logged, the operator notice may still go out, and ret is returned unchanged.
        if (ret == 0)
        {
            Speaker.PlayFailed();
            Utility.ShowError("添加消费记录失败，请联系技术支持（微信或手机:000-0000-0000）。");
        }
        Log.log("添加消费记录:" + str);
        if (bSendNotice)
        {
            // cut is the amount shown to the operator in the notice.
            doSendWeixinOperatorNotice(sql, op, item, clock, cut);
        }
        return ret;
    }

    //发送微信给出单操作员
    public static bool doSendWeixinOperatorNotice(MySqlHelper mysql, string op, string project, string clock, string cut)
    {
        if (!LoadConfig.GetConfigBool(mysql, "EnableWeixin")) return false;
        //本地端模式下，不会存储操作员的openID或者wxid。故此处不做任何发送
        if (Settings.isLocalDB()) return false;
        string openid = "";
        DataTable dt = LoadConfig.LoadOperator(mysql, false);
        foreach (DataRow dr1 in dt.Rows)
        {
            if (op == dr1["name"].ToString())
            {        //找到操作员名字
                // Notices go out only when the weixinnotice column holds exactly 是.
                if (dr1["weixinnotice"].ToString()!="是")
                    return false;
                openid = dr1["openid"].ToString();
                if (openid == "")
                {
                    return false;
                }
                break;
            }
        }
        string AccessToken = Utility.getAccessToken(mysql);
        string TempleteId = "";
        // A non-empty WeixinTemplateOperatorNoticeLM selects the newer template with fields such
        // as time9 and thing19; otherwise the older first/keyword/remark template is used. The
        // same test is repeated inside the try block to build the data object that matches the
        // chosen template.
        string SwingcardTemplateLM = LoadConfig.GetConfig(mysql, "WeixinTemplateOperatorNoticeLM");
        if (SwingcardTemplateLM != "")
        {        //切换到新的模板消息
            TempleteId = SwingcardTemplateLM;
        }
        else
        {        // 用老的模板消息
            TempleteId = LoadConfig.GetConfig(mysql, "WeixinTemplateOperatorNotice");
        }
        string redirectUrl = "";
        string remark = "感谢您的精湛技艺和热忱服务!\n\n如有疑问，请联系店内管理人员。";
        string tmpl = "您在" + LoadConfig.GetConfig(mysql, "title") + Settings.getSettingString("Location") + "完成了一次服务。";
        try
        {
            SendTemplateMessageResult result;
            if (SwingcardTemplateLM != "")
            {        //新的模板消息逻辑
                TemplateDataOperatorNoticeLM templateData = new TemplateDataOperatorNoticeLM
                {
                    time9 = new TemplateDataItem(DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "#000000"),
                    thing19 = new TemplateDataItem(project, "#000000"),
                    thing16 = new TemplateDataItem(op, "#000000"),
                    character_string28 = new TemplateDataItem(clock, "#000000"),
                    amount4 = new TemplateDataItem(cut + "元", "#ff0000"),
                };
                result = TemplateApi.SendTemplateMessage(AccessToken, openid, TempleteId, redirectUrl, templateData);
            }
            else
            {
                TemplateDataSwingCard templateData = new TemplateDataSwingCard
                {
                    first = new TemplateDataItem(tmpl, "#000000"),
                    keyword1 = new TemplateDataItem(DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分"), "#000000"),
                    keyword2 = new TemplateDataItem(project, "#000000"),
                    keyword3 = new TemplateDataItem(clock, "#000000"),
                    keyword4 = new TemplateDataItem(cut + "元", "#ff0000"),
                    remark = new TemplateDataItem(remark, "#000000"),
                };
                result = TemplateApi.SendTemplateMessage(AccessToken, openid, TempleteId, redirectUrl, templateData);
            }
            // A non-zero errcode counts as failure and is announced by speech. Exceptions from the
            // call instead show a message box with the full exception text. Both cases return
            // false.
            if (result.errcode != 0)
            {
                Speaker.SpeakError("发送微信通知失败，请联系技术支持");
                return false;
            }
        }
        catch (Exception e1)
        {
            MessageBox.Show("微信通知发送失败！诊断信息：" + e1.ToString());
            return false;
        }
        return true;
    }

    //仅减少余额,times和score保持不变
    public static bool SubBalance(MySqlHelper mysql, string ID, string strName, float balance, string times, int score, string price, string project, string comment, bool bScoreCard = false)
    {
        float f1 = float.Parse(price);
        //用小数计算余额，加上本月消费返还的余额
        float fNewBalance = balance - f1 + getRemission(mysql, ID);
        if(bScoreCard)
        {        //积分卡不需要更新余额
            // For a score card, the balance column is written as 0 and the history row shows a
            // current balance of 0.
            fNewBalance = 0;
        }

        int nNewScore = 0;
        //更新积分
        try
        {
            float scorebase = float.Parse(LoadConfig.GetConfig(mysql, "ScoreBase"));
            // The new score adds price divided by ScoreBase, truncated toward zero. Example: score
            // 10, price 30 and ScoreBase 10 give 13.
            nNewScore = (int)((float)score + f1 / scorebase);
        }
        catch (Exception)
        {
        }
        // times and comment are overwritten with the values passed in, not computed here.
        string str = "UPDATE `member` SET `balance`= '"
            + fNewBalance.ToString("f2") + "',`score` = '" + nNewScore.ToString()
            + "',`times` = '" + EscapeSql(times)
            + "',`comment` = '" + EscapeSql(comment)
            + "',`lasttime` = '" + Utility.getTimeString()
            + "' WHERE `memID` = '" + EscapeSql(ID) + "'";
        int ret = mysql.executeSQL(str);
        if (1 == ret)
        {
            Log.log("刷卡:" + str);
            if (!Settings.getSettingBool("TrueVoice"))
                Speaker.PlaySwingCard();           //播放刷卡硬件声音
            // The spoken balance drops a .00 suffix, so 75.00 becomes 75 while 75.50 stays as it
            // is.
            ReportResult report = new ReportResult(price, fNewBalance.ToString("f2").Replace(".00", ""), false);
            Thread p = new Thread(SpeakResult);
            p.Start(report);
            //运行到此处表示刷卡成功
            str = "INSERT INTO `history` (`memID`, `name`, `before`, `amount`, `current`, `comment`, `time`) VALUES ('"
                + EscapeSql(ID) + "', '"
                + EscapeSql(strName) + "', '"
                + balance + "', '"
                + (-1.0f * float.Parse(price)) + "', '"
                + fNewBalance + "', '消费:"
                + EscapeSql(project);
            str = str + "', '" + Utility.getTimeString() + "')";
            ret = mysql.executeSQL(str);
            if (ret != 1)
                Utility.ShowError("添加余额变动记录失败，请检查网络或联系技术支持");
            return true;
        }
        else
        {
            Utility.ShowError("刷卡失败，请检查输入，网络或联系技术支持");
        }
        return false;
    }

    //获取优惠金额
    public static float getRemission(MySqlHelper sql, string ID, int start = 0)
    {
        if (!LoadConfig.GetConfigBool(sql, "Remission"))
            return 0;
        string amounts = LoadConfig.GetConfig(sql, "RemissionAmount");
        string[] remissions = amounts.Split(',');
        try
        {
            int times = getRecordTimes(sql, ID) + start;
            int max = remissions.Count();
            if (times >= max)
                return float.Parse(remissions[max - 1]);
            return float.Parse(remissions[times]);
        }
        catch (Exception)
        {
            return 0;
        }
    }

    //会员本月刷卡次数
    public static int getRecordTimes(MySqlHelper mysql, string strID)
    {
        //当前月的1号
        DateTime now = DateTime.Now;
        DateTime beginTime = now.Date;
        // Example: on the 17th, AddDays(1 - 17) steps back 16 days to midnight of the 1st.
        DateTime currBegin = beginTime.AddDays(1 - beginTime.Day);
        currBegin = Utility.OffsetTime(mysql, currBegin);   //OffsetTime //到本月第一天0时之间可能会相差时间，特此纠正

        string strBegin = currBegin.ToString("yyyy-MM-dd HH:mm:ss");
        string strCurrent = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        // Counts every record row between the corrected month start and now. A swipe with several
        // items writes one row per item, so it counts several times. A null result counts as 0.
        string strCmd = "select * from record where memID = '" + EscapeSql(strID) + "' and time between '" + strBegin + "' and '" + strCurrent + "'";
        DataTable dt = mysql.getData(strCmd);
        if (dt != null)
            return dt.Rows.Count;
        return 0;

    }

    /// <summary>
    /// Cash variant that announces only the charged amount, with no balance.
    /// </summary>
    private void PlaySound(string strPrice)
    {
        PlaySound(strPrice, "", true);
    }

    /// <summary>
    /// Announces the amount with recorded clips when TrueVoice is on, otherwise with the action
    /// sound and text-to-speech. It then shows the same text in a blocking message box. An empty
    /// strBalance skips every balance part.
    /// </summary>
    private static void PlaySound(string strPrice, string strBalance, bool bCash)
    {//播放语音并显示小窗口  
        bool bTrueVoice = Settings.getSettingBool("TrueVoice");

        if (!bCash)
        {
            if (bTrueVoice)
                Speaker.PlayVoice("本次消费", false);
            else
            {
                Speaker.PlayAction(true);
                Speaker.Speak("刷卡成功，本次消费", false, true);
            }

        }
        else
        {
            if (bTrueVoice)
                Speaker.PlayVoice("本次收费金额", false);
            else
            {
                Speaker.PlayAction(true);
                Speaker.Speak("本次收费金额", false, true);
            }
        }
        if (bTrueVoice)
        {
            Speaker.PlayNumberVoice(strPrice);
            Speaker.PlayVoice("元", false);
            if (strBalance != "")
            {
                Speaker.PlayVoice("卡内余额", false);
                Speaker.PlayNumberVoice(strBalance);
                Speaker.PlayVoice("元", false);
            }
        }
        else
        {
            Speaker.Speak(strPrice + "元", false, true);
            if (strBalance != "")
                Speaker.Speak("卡内余额" + strBalance + "元", false, true);
        }
        if (bTrueVoice)
            Speaker.PlayVoice("谢谢光临欢迎下次惠顾", false);
        else
            Speaker.Speak("谢谢光临欢迎下次惠顾", false, true);
        // The message box text always starts with 本次消费, even on the cash path where the speech
        // says 本次收费金额.
        string strTmp = "本次消费" + strPrice + "元，";
        if (strBalance.Length != 0)
            strTmp = strTmp + "卡内余额" + strBalance + "元。";
        strTmp = strTmp + "欢迎下次惠顾";
        MessageBox.Show(strTmp);
    }

    //刷卡操作     包含打印机小票过程和发送短信过程
    public static bool SwingCard(MySqlHelper mysql, SwingCard sc)
    {
        if (sc == null) return false;
        // The dialog is modal, so nothing below runs until the operator closes it. Any result
        // other than OK returns false without touching the database.
        sc.ShowDialog();
        if (sc.DialogResult == DialogResult.OK)
        {
            // The balance is deducted first. Item records, notices, receipt printing and backup
            // follow only when SubBalance succeeds.
            if (SubBalance(mysql, sc.getID(), sc.getName(), sc.getBalance(), sc.getTimes(false), sc.getScore(), sc.getTotalPriceString(), sc.getTotalProject(true), sc.getMemberComment(), sc.isScoreCard()))
            {        //结账成功后写数据库
                // Each entry is a list of strings read by position: 0 item, 1 clock, 2 price, 3
                // cut, 4 operator, 5 bell, 6 pay, 7 balance after.
                List<List<string>> t = sc.getRecord();
                foreach (List<string> sp in t)
                {
                    string tmp = sp[2];
                    string rate = sc.getNetRate();
                    // netprice is the price scaled by the member's net rate unless the rate text
                    // is exactly 1. Example: rate 0.8 and price 100 give 80.
                    if (rate == "1")
                    {
                        tmp = sp[2];
                    }
                    else
                    {
                        tmp = Utility.MulFloatStr(rate, sp[2]).ToString("#.##");
                    }
                    // bSendNotice keeps its default here, so each item row can also trigger an
                    // operator WeChat notice.
                    AddRecord(mysql, sc.getID(), sc.getName(), sp[0], sp[1], sp[2],
                        tmp, sp[6], sp[3], sp[4], sp[5], sp[7], sc.getRecordComment());
                }
                #region send offcial account notes...
                if(sc.getSendNotes())
                {        //如果设置发送短信
                    //有公众号ID则优先发送公众号模板消息
                    bool bOK = false;
                    if (sc.getOpenID() != "")
                    {
                        // Times cards read a separate config key. Whichever key applies, a
                        // non-empty value routes to the newer template sender.
                        string SwingcardTemplateLM = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardLM");
                        //次卡
                        if (sc.isTimesCard())
                        {
                            SwingcardTemplateLM = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcardTimesLM");
                        }

                        if (SwingcardTemplateLM != "")
                        {    //如果设置了新的模板消息
                            bOK = SendWeixinSwingcardLM(mysql, sc);
                        }
                        else
                        {
                            bOK = SendWeixinSwingcard(mysql, sc);
                        }
                        if (!bOK)
                        {//不支持则重发短信；
                            SendSMSSwingCard(mysql, sc);
                        }
                    }
                    else
                    {       //没关注公众号也要触发这个动作
                        SendSMSSwingCard(mysql, sc);
                    }
                    // The receipt is printed only when sending notes is enabled, after the WeChat
                    // or SMS attempt.
                    PrintSwingCardNote(mysql, sc);
                }
                #endregion
                // The backup action runs after every successful swipe, whether or not notes were
                // sent.
                ActionBackup(mysql, "刷卡操作：" + sc.getName());
                return true;
            }
        }
        return false;
    }

    //发送微信消费小票的方式
    public static bool SendWeixinSwingcard(MySqlHelper mysql, string strOpenID, string strRecordComment, string strNewBalance, string strTimes, string strValidity,
        string strProject, string strPrice, string strTime)
    {
        if (!LoadConfig.GetConfigBool(mysql, "EnableWeixin")) return false;
        string openID = strOpenID;
        if (openID == "") return false;
        string AccessToken = Utility.getAccessToken(mysql);
        string TempleteId = LoadConfig.GetConfig(mysql, "WeixinTemplateSwingcard");
        string redirectUrl = "";
        string comment = strRecordComment + "\n" + LoadConfig.GetConfig(mysql, "SMSComment");
        //余额--次数--有效期计算
        string newbalance = strNewBalance + "元";
        // Example: with BalanceTimes on, balance 75 and 3 times give 75元(3次). With Validity on and
        // a non-empty validity text, ,  有效期: and that text are appended.
        if (LoadConfig.GetConfigBool(mysql, "BalanceTimes"))
        {
            newbalance += "(" + strTimes + "次)";
        }
        if (LoadConfig.GetConfigBool(mysql, "Validity") && strValidity != "")
        {
            newbalance += ",  有效期: " + strValidity;
        }

        TemplateDataSwingCard templateData = new TemplateDataSwingCard
        {
            first = new TemplateDataItem("您在" + LoadConfig.GetConfig(mysql, "title") + Settings.getSettingString("Location") + "刷卡消费成功！", "#000000"),
            keyword1 = new TemplateDataItem(strTime, "#000000"),
            keyword2 = new TemplateDataItem(strProject, "#000000"),
            keyword3 = new TemplateDataItem(strPrice + "元", "#000000"),
            keyword4 = new TemplateDataItem(newbalance, "#ff0000"),       //余额变动将显示为红色字体
            remark = new TemplateDataItem(comment, "#000000"),
        };

        SendTemplateMessageResult result = null;
        try
        {
            result = TemplateApi.SendTemplateMessage(AccessToken, openID, TempleteId, redirectUrl, templateData);
            if (result.errcode != 0)
            {
                Speaker.SpeakError("发送微信通知失败，请联系技术支持");
                return false;
            }
            return true;
        }
        catch (Exception e1)
        {
            // The check matches 43004 anywhere in the exception text except at its very first
            // character.
            if (e1.ToString().IndexOf("43004") > 0)
            {//用户取消了关注，发消息时，服务器会报错，这是故意设置的逻辑，这样普通用户可以看到那些用户取消了关注。
                MessageBox.Show("会员取消了对公众号的关注，导致微信通知发送失败。请会员重新关注公众号即可恢复正常。");
            }
            else
                MessageBox.Show("微信通知发送失败！诊断信息：" + e1.ToString());
            return false;
        }
    }

    #region 自己封装的微信接口消息发送
    /// <summary> 
    /// 发送微信模板消息 
    /// <param name="token">微信access_token</param>
    /// <param name="openid">微信openid</param>       
    /// <param name="templateid">微信消息模板ID</param>    
    /// <param name="data">发送的微信消息模板详情内容</param>  
    /// </summary>  
    public static bool SendTemplateMessage(string token, string openid, string templateid, TemplateDataSwingCard data)
    {
        string strResult = string.Empty;
        try
        {
            string out_url = Senparc.Weixin.Config.ApiMpHost + "/cgi-bin/message/template/send?access_token=" + token;
            string strOut = "{\"touser\": \"" + openid + "\",\"template_id\": \"" + templateid + "\", \"topcolor\": \"#FF0000\", " +
            "\"data\": {\"first\": {\"value\": \"您好，您有一条回款通知信息\"}," +
            "\"keyword1\": { \"value\": \"单位名称\"}," +
            "\"keyword2\": { \"value\": \"日期\"}," +
            "\"keyword3\": { \"value\": \"金额\"}," +
            "\"keyword4\": { \"value\": \"业务员\"}," +
            "\"remark\": {\"value\": \"\" }}}";
            GetResponseData(strOut, out_url);
        }
        catch (Exception ex)
        {
            string Error = ex.Message;
        }
        return true;
    }
    /// <summary>
    /// 获取接口返回结果
    /// </summary>   
    /// <param name="JSONData">消息body</param>
    /// <param name="Url">接口地址</param>
    public static string GetResponseData(string JSONData, string Url)
    {
        // Posts JSONData as UTF-8 bytes to Url and returns the whole response body decoded as
        // UTF-8. Network and HTTP errors surface as exceptions from GetRequestStream or
        // GetResponse.
        byte[] dataArray = Encoding.UTF8.GetBytes(JSONData);
        HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(Url);
        Request.Method = "POST";
        // ContentLength must equal the byte count, not the character count, because UTF-8 uses
        // several bytes for each Chinese character.
        Request.ContentLength = dataArray.Length;
        Request.ContentType = "json";
        Stream dataStream = Request.GetRequestStream();
        dataStream.Write(dataArray, 0, dataArray.Length);
        Request.Timeout = 90000;
        Request.Headers.Set("Pragma", "no-cache");
        HttpWebResponse serverResponse = (HttpWebResponse)Request.GetResponse();
        Stream streamReceive = serverResponse.GetResponseStream();
        Encoding encoding = Encoding.UTF8;
        StreamReader streamReader = new StreamReader(streamReceive, encoding);
        string strResult = streamReader.ReadToEnd();
        streamReceive.Dispose();
        streamReader.Dispose();
        return strResult;
    }
    #endregion
}
}
