/*
 * Static helpers for a Windows Forms member-card program: they parse and format date and number
 * strings, look up rows in DataTables, call WeChat official-account APIs through Senparc and an
 * HTTP helper, create shortcuts and restyle forms for low vision. The WeChat helpers share one
 * path: getAccessToken downloads the token as plain text from a URL kept in config, and getQRcode,
 * SendWeixinGroupMessage, getOpenID and tagUser pass that token to the WeChat APIs. The database
 * helpers run their queries through a MySqlHelper supplied by the caller and leave its lifetime to
 * the caller; tagUser is the one exception and opens its own. Many parse helpers swallow
 * exceptions and return 0, "", false, null or the input unchanged, so callers cannot tell a
 * failure from a real result. The UI helpers play a sound through Speaker and then show a modal
 * box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using Newtonsoft.Json;
using SufeiUtil;
using System.Net;
using Senparc.Weixin.MP.AdvancedAPIs;
using Senparc.Weixin.MP.AdvancedAPIs.GroupMessage;
namespace CYVADOR
{
    /// <summary>
    /// A non-static class whose members are static, except SendTemplateMessage, which needs an
    /// instance.
    /// </summary>
    class Utility
    {

        /// <summary>
        /// P/Invoke into user32 keybd_event, which injects one keyboard event: bVk is the
        /// virtual-key code, and dwFlags is 0 for key down or 2 for key up, as CtrlM uses it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);


        /// <summary>
        /// 获取今天是一周的第几天
        /// </summary>
        /// <returns></returns>
        public static int getDayOfWeek()
        {
            // i stays 0 only if no case matches, and the seven names cover every DayOfWeek value.
            int i = 0;
            // The enum's name is compared as an English string, so culture does not matter. Monday
            // maps to 1 and Sunday to 7, unlike the enum's own numbering where Sunday is 0.
            switch (DateTime.Today.DayOfWeek.ToString())
            {
                case "Monday": i = 1; break;
                case "Tuesday": i = 2; break;
                case "Wednesday": i = 3; break;
                case "Thursday": i = 4; break;
                case "Friday": i = 5; break;
                case "Saturday": i = 6; break;
                case "Sunday": i = 7; break;
            }
            return i;
        }



        /// <summary>
        /// 识别并返回标准格式的时间
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MakeDateTime(string str)
        {
            try
            {
                // Every separator below becomes '.', so an input shaped like "Y,M,D H：m" becomes
                // "Y.M.D.H.m" before the split. A null str throws here, and the outer catch turns
                // that into "".
                str = str.Replace(",", ".");//英文逗号
                str = str.Replace("，", ".");//中文逗号
                str = str.Replace("。", ".");//句号
                str = str.Replace(" ", ".");//空格
                str = str.Replace("-", ".");//短横线
                str = str.Replace(":", ".");//冒号
                str = str.Replace("：", ".");//中文冒号

                // The part count decides the shape. Three parts are a date only, five add hours
                // and minutes, and six add seconds. Any other count leaves an empty string, which
                // DateTime.Parse rejects, so the call returns "".
                string[] strArray = str.Split('.');
                int iCount = strArray.Count();
                string strResult = "";
                if (iCount == 3)//只有日期
                {
                    // Midnight is appended so a date-only input still yields a full date-time
                    // string.
                    strResult = strArray[0] + "-" + strArray[1] + "-" + strArray[2] + " " + "00:00";
                }
                else if (iCount == 5)//日期+时间
                {
                    strResult = strArray[0] + "-" + strArray[1] + "-" + strArray[2] + " " + strArray[3] + ":" + strArray[4];
                }
                else if (iCount == 6)
                {
                    strResult = strArray[0] + "-" + strArray[1] + "-" + strArray[2] + " " + strArray[3] + ":" + strArray[4] + ":" + strArray[5];
                }
                else
                {
                    strResult = "";
                }

                try
                {
                    // DateTime.Parse uses the current culture and checks ranges, so a month of 13
                    // or a non-numeric part lands in the catch and returns "".
                    DateTime dt = DateTime.Parse(strResult);
                    // The output is zero-padded 24-hour text; for example, parts Y, 3, 7, 9, 5
                    // come out as "Y-03-07 09:05:00".
                    return dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch (Exception)
                {
                    return "";
                }
            }
            catch (Exception)
            {
                
            }
            return "";
        }


        /// <summary>
        /// Returns the row whose strCol equals strVal, using a DataTable.Select filter expression.
        /// It returns null when nothing matches or when the user cancels every candidate.
        /// </summary>
        public static DataRow FindRow(DataTable dt, string strCol, string strVal)
        {
            // Doubling single quotes keeps a value such as O'Brien from closing the quoted literal
            // early in the filter expression.
            string strFilterVal = strVal.Replace("'", "''");
            DataRow[] rows = dt.Select(strCol + " = '" + strFilterVal + "'");

            // An 11-character value with no hit is tried again against the memID column, so one
            // input can match either column. The memID, name and type columns must exist for these
            // paths.
            if (strVal.Length == 11 && rows.Count() == 0)//没找到，但是是手机号
            {
                rows = dt.Select("memID = '" + strFilterVal + "'");//从电话号码中再次查找卡号
            }

            DataRow row = null;
            // A single match is returned without asking the user.
            if (rows.Count() == 1)
            {
                row = rows[0];
            }
            else if (rows.Count() > 1)
            {
                // With several matches, each candidate is shown in turn in an OK/Cancel box. OK
                // picks that row and stops the loop, Cancel moves to the next, and cancelling all
                // of them leaves row null.
                foreach (DataRow rrow in rows)
                {

                    string strCaption = "符合查询条件的会员有多个，请选择";
                    string strText = "卡号：" + rrow["memID"].ToString() + "\n姓名：" + rrow["name"].ToString() + "\n会员类型：" + rrow["type"].ToString();
                    strText += "\n\n这个会员是你要找的吗？如果是，请点击[确定]，点击[取消]查找下一个会员。";
                    if (MessageBox.Show(strText, strCaption, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        row = rrow;
                        break;
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// 针对结账的同时扣点的会员卡打标签“结账”
        /// </summary>
        public static void tagUser()
        {
            // Puts tag 103 on every follower whose openid has no row in the openid table. The
            // token is fetched here once, and again for each BatchTagging call below.
            UserApi user = new UserApi();
            List<string> lstUser = user.GetUserList(getAccessToken(null));//获取全部关注者
            DataTable dt = null;
            // The using block closes this connection as soon as the openid table is read, before
            // any WeChat call is made.
            using (MySqlHelper mysql = new MySqlHelper("weixinmp", "weixinmp", "PASSWORD_PLACEHOLDER"))
            {

                string strSQL = "select * from openid";
                dt = mysql.getData(strSQL);
            }
            try
            {
                //从全部 关注者中依次删除不符合的条件
                foreach (DataRow row in dt.Rows)
                {
                    // For each stored openid, only the first equal entry in the follower list is
                    // removed before the inner loop stops, so a follower listed twice would keep
                    // its second copy.
                    for (int i = 0; i < lstUser.Count; i++)
                    {
                        if (row["openid"].ToString() == lstUser[i])//暂定条件：是会员
                        {
                            lstUser.RemoveAt(i);
                            break;
                        }
                    }
                }

                // What remains are the followers with no row in the openid table.
                if (lstUser.Count > 0)//开始打标签
                {
                    List<string> lstTemp = new List<string>();
                    for (int i = 0; i < lstUser.Count; i++)
                    {
                        lstTemp.Add(lstUser[i]);
                        // A batch is sent once it holds more than 10 ids, so full batches carry
                        // 11. For example, 25 ids go out as 11, then 11, then 3 in the call after
                        // the loop.
                        if (lstTemp.Count > 10)
                        {
                            Senparc.Weixin.MP.AdvancedAPIs.UserTagApi.BatchTagging(getAccessToken(null), 103, lstTemp);
                            lstTemp.Clear();
                        }
                    }
                    // Sends whatever is left. The list can be empty when the follower count is a
                    // multiple of 11.
                    Senparc.Weixin.MP.AdvancedAPIs.UserTagApi.BatchTagging(getAccessToken(null), 103, lstTemp);
                }

            }
            catch (Exception err)
            {
                // A failure in the removal or tagging step is reported in a message box, not
                // rethrown.
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// 模拟Ctrl+M按键
        /// </summary>
        public static void CtrlM()
        {

            // Ctrl must already be down when M goes down, so the target window receives Ctrl+M
            // rather than a plain M.
            keybd_event(17, 0, 0, 0);  //按下Ctrl键。17为Ctrl键的虚拟键码.
            keybd_event(77, 0, 0, 0);  //按下M键。77为M键的虚拟键码.
            keybd_event(17, 0, 2, 0);  //松开Ctrl键。
            keybd_event(77, 0, 2, 0);  //松开M键。
        }
        /// <summary>
        /// 判断输入是否是英文字母
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsEnCh(string input)
        {
            //验证是否全部是英文
            string pattern = @"^[A-Za-z]+$";
            // Both ends are anchored and + needs at least one letter, so "" returns false, as does
            // any digit, space or non-ASCII letter. A null input throws ArgumentNullException.
            Regex reg = new Regex(pattern);

            return reg.IsMatch(input);
        }

        /// <summary>
        /// Writes a .lnk file through the WSH COM object. The working directory is the target's own
        /// folder, and the icon falls back to the target itself when iconLocation is null or blank.
        /// </summary>
        public static void CreateShortcut(string directory, string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            // CreateDirectory also creates any missing parent folders, so Save below has somewhere
            // to write.
            if (!System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }

            // For example, shortcutName "App" gives App.lnk inside directory.
            string shortcutPath = System.IO.Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            // Nothing is written to disk until Save is called at the end.
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);//创建快捷方式对象
            shortcut.TargetPath = targetPath;//指定目标路径
            shortcut.WorkingDirectory = System.IO.Path.GetDirectoryName(targetPath);//设置起始位置
            shortcut.WindowStyle = 1;//设置运行方式，默认为常规窗口
            shortcut.Description = description;//设置备注 
            shortcut.IconLocation = string.IsNullOrWhiteSpace(iconLocation) ? targetPath : iconLocation;//设置图标路径
            shortcut.Save();//保存快捷方式
        }
        public static void CreateShortcutOnDesktop(string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            // Resolves the current user's desktop folder, then delegates all the work to
            // CreateShortcut.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);//获取桌面物理路径
            CreateShortcut(desktop, shortcutName, targetPath, description, iconLocation);
        }
        /// <summary>
        /// 获取微信动态二维码对应的图片
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Image getQRcode(MySqlHelper mysql, string code)
        {
            
            // Requests a temporary QR code whose scene string is code, then downloads its image. A
            // failure at any step falls back to the fixed image at config key QRcodeURL_PC, and
            // the method returns null if that download also fails.
            try
            {
                //发送api请求，获取ticket
                HttpHelper http = new HttpHelper();
                HttpItem item = new HttpItem();
                string strToken = getAccessToken(mysql);
                item.URL = Senparc.Weixin.Config.ApiMpHost + "/cgi-bin/qrcode/create?access_token=" + strToken;//URL     可选项 默认为Get                
                // expire_seconds 604800 is 7 days (604800 / 86400). QR_STR_SCENE makes the API
                // read the scene as a string.
                string postdata = "{\"expire_seconds\": 604800, \"action_name\": \"QR_STR_SCENE\", \"action_info\": {\"scene\": {\"scene_str\": \"test\"}}}";
                // The word test in the template is replaced by code, which is inserted without any
                // JSON escaping.
                postdata = postdata.Replace("test", code);
                item.Method = "POST";
                item.Postdata = postdata;
                HttpResult result = http.GetHtml(item);//请求 URL 的 HTML
                string ticket = "";
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    string strResult = result.Html;
                    // The ticket is cut out by text search, not JSON parsing. It starts after
                    // "ticket":" and ends at the first "," sequence anywhere in the response. If
                    // that sequence does not directly follow the ticket, Substring gets a wrong or
                    // negative length, and a throw lands in the fallback.
                    string leftTag = "\"ticket\":\"";
                    int index1 = strResult.IndexOf(leftTag) + leftTag.Length;
                    string rightTag = "\",\"";
                    int index2 = strResult.IndexOf(rightTag);
                    ticket = strResult.Substring(index1, index2 - index1);
                    //根据ticket获取图片
                    item.URL = getHost("WeixinMpHost", "https://mp.weixin.qq.com") + "/cgi-bin/showqrcode?ticket=" + ticket;
                    item.Method = "get";
                    // ResultType.Byte makes the helper fill ResultByte with the raw image bytes
                    // instead of decoding text.
                    item.ResultType = ResultType.Byte;//认返回编码为Html如果您需要返回Byte[]或者Stream 流。可以传入ResultType.Byte也可以传入ResultType.Stream  返回的对象在 ResultByte或者IStream中
                    result = http.GetHtml(item);
                    if (result.StatusCode == HttpStatusCode.OK)
                    {
                        // 内存流
                        MemoryStream ms = new MemoryStream(result.ResultByte);
                        // GDI+ needs the stream to stay open for the image's lifetime, so ms is
                        // not disposed here.
                        Image image = Image.FromStream(ms);
                        return image;
                    }
                    else
                    {
                        // A non-OK status becomes an exception, so the single catch below handles
                        // every failure path the same way.
                        throw new Exception("无法获取动态二维码。");
                    }
                }
                else
                {
                    throw new Exception("无法获取ticket");
                }
                
            }
            catch (Exception err)
            {
                // The error is spoken aloud before the fallback download is tried.
                Speaker.SpeakError("获取动态二维码的过程中发生错误。错误原因：" + err.ToString());
                HttpHelper http = new HttpHelper();
                HttpItem item = new HttpItem();
                // Same fallback as getQRcode(mysql): the fixed QR image URL stored in config.
                item.URL = LoadConfig.GetConfig(mysql, "QRcodeURL_PC", false);//URL     可选项 默认为Get                
                item.Method = "get";
                item.ResultType = ResultType.Byte;//认返回编码为Html如果您需要返回Byte[]或者Stream 流。可以传入ResultType.Byte也可以传入ResultType.Stream  返回的对象在 ResultByte或者IStream中
                HttpResult result = http.GetHtml(item);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    // 内存流
                    MemoryStream ms = new MemoryStream(result.ResultByte);
                    Image image = Image.FromStream(ms);
                    return image;
                }
                else
                {
                    return null;
                }
            }
            
        }
        /// <summary>
        /// 获取微信默认二维码对应的图片
        /// </summary>
        /// <returns></returns>
        public static Image getQRcode(MySqlHelper mysql)
        {
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem();
            // Downloads the fixed QR image from config key QRcodeURL_PC as raw bytes. It returns
            // null for a non-OK status.
            item.URL = LoadConfig.GetConfig(mysql, "QRcodeURL_PC", false);//URL     可选项 默认为Get                
            item.Method = "get";
            item.ResultType = ResultType.Byte;//认返回编码为Html如果您需要返回Byte[]或者Stream 流。可以传入ResultType.Byte也可以传入ResultType.Stream  返回的对象在 ResultByte或者IStream中
            HttpResult result = http.GetHtml(item);
            if (result.StatusCode == HttpStatusCode.OK)
            {
                // 内存流
                MemoryStream ms = new MemoryStream(result.ResultByte);
                Image image = Image.FromStream(ms);
                return image;
            }
            else
            {
                return null;
            }            
        }


        // 序列化
        public static string SerializeObject(object o)
        {
            // Uses Json.NET's default settings.
            string json = JsonConvert.SerializeObject(o);
            return json;
        }

        /// <summary>
        /// 反序列化json
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            // Reads json into typeof(T). The as cast yields null when the JSON is the literal
            // null.
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(T));
            T t = o as T;
            return t;
        }

        /// <summary>
        /// 向部分微信用户发送信息
        /// </summary>
        /// <param name="openids">微信openid列表</param>
        /// <param name="strText">消息内容</param>
        /// <returns></returns>
        public static bool SendWeixinGroupMessage(MySqlHelper mysql, string[] openids, string strText)
        {
            // Nothing is sent, and false is returned, unless the EnableWeixin config flag is on.
            if (!LoadConfig.GetConfigBool(mysql, "EnableWeixin", false))
            {
                return false;
            }
            string strToken = getAccessToken(mysql);            
            try
            {
                // Sends a text broadcast to the given openids only.
                SendResult r= Senparc.Weixin.MP.AdvancedAPIs.GroupMessageApi.SendGroupMessageByOpenId(strToken, GroupMessageType.text, strText, 10000, openids);
                // A non-zero errcode means the API rejected the send: a failure sound plays, a box
                // is shown and false is returned.
                if (r.errcode != 0)
                {
                    Speaker.PlayFailed();
                    MessageBox.Show("发送微信消息失败，请联系技术支持");
                    return false;
                }
                return true;
            }
            catch (WebException)
            {
                // A WebException counts as sent: true is returned and no message is shown.
                return true;
            }
            catch(Senparc.Weixin.Exceptions.ErrorJsonResultException err)
            {
                // Code 45002 gets a specific message about the length limit; any other API error
                // shows the full exception text.
                if(err.JsonResult.ErrorCodeValue == 45002)
                {
                    MessageBox.Show("群发微信错误，错误原因：群发内容超过字数限制(300个字)。\n\n请精简内容，或是拆分内容多次发送。");
                }
                else
                {
                    MessageBox.Show("群发微信错误，错误原因：" + err.ToString() + "。请联系技术支持");
                }
                return false;
            }
            catch (Exception err)
            {
                MessageBox.Show("群发微信错误，错误原因：" + err.ToString() + "。请联系技术支持");
                return false;
            }
        }

        /// <summary>
        /// 解析微信关键字，去特殊符号
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public static string ParseKeyword(string keyword)
        {
            // The lookahead limits matches to printable ASCII '!'..'~', and [^A-Za-z0-9] keeps
            // letters and digits, so all ASCII punctuation is removed. ASCII space lies outside
            // that range and stays; for example, "Hi, 你好！" becomes "Hi 你好" after the loop below.
            string keyword_str = Regex.Replace(keyword, @"((?=[!-~]+)[^A-Za-z0-9])", "");
            // Full-width Chinese punctuation is outside the ASCII range above, so these six marks
            // are stripped separately; other non-ASCII text is kept.
            string[] strRange = { "，", "？", "：", "。", "；", "！" };
            foreach (string str in strRange)
            {
                keyword_str = keyword_str.Replace(str, "");

            }
            return keyword_str;
        }

        public static string utf8_gb2312(string text)
        {
            Encoding utf8;
            Encoding gb2312;
            // Characters that gb2312 cannot represent come out as '?' through the default
            // replacement fallback of Encoding.Convert.
            utf8 = Encoding.GetEncoding("utf-8");
            gb2312 = Encoding.GetEncoding("gb2312");
            byte[] temp = utf8.GetBytes(text);
            byte[] temp1 = Encoding.Convert(utf8, gb2312, temp);
            return gb2312.GetString(temp1);
        }

        public static string EncodeBase64(string source)
        {
            string result = "";
            // Encoding.Default is the system ANSI code page on .NET Framework, so the Base64
            // output depends on the machine. DecodeBase64 uses the same encoding for the reverse
            // step.
            byte[] bt = Encoding.Default.GetBytes(source);
            try
            {
                result = Convert.ToBase64String(bt);
            }
            catch
            {
                result = source;
            }
            return result;
        }

        /// <summary>
        /// 判断会员卡类型是否有有效期
        /// </summary>
        /// <param name="dtType"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        public static bool hasValidity(DataTable dtType, string strType)
        {
            // The first row whose name equals strType decides the result: validity text that is
            // empty or "0" means no expiry. An unknown type returns false.
            foreach (DataRow dr in dtType.Rows)
            {
                if (strType == dr["name"].ToString())
                {
                    return !(dr["validity"].ToString() == "" || dr["validity"].ToString() == "0");
                }
            }
            return false;
        }


        public static string DecodeBase64(string result)
        {
            string decode = "";
            // FromBase64String sits outside the try, so invalid Base64 throws FormatException to
            // the caller. Only the byte-to-text step falls back to returning the input.
            byte[] bt = Convert.FromBase64String(result);
            try
            {
                decode = Encoding.Default.GetString(bt);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }
        /// <summary>
        /// 全角转换为半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToDBC(string input)
        {
            // Works on a char copy and returns a new string, so the input is untouched.
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is the ideographic space U+3000; it becomes ordinary space 32.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // 65281–65374 (U+FF01–U+FF5E) are full-width forms of ASCII 33–126. Subtracting
                // 65248 maps, for example, full-width A (65313) to 'A' (65). Other characters pass
                // through unchanged.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new String(c);
        }

        /// <summary>
        /// 获取当前系统时间的字符串
        /// </summary>
        /// <returns></returns>
        public static string getTimeString()
        {
            // Local time in 24-hour format.
            return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static bool isInt(string text)
        {
            try
            {
                Int64 i;
                // The default integer style allows surrounding whitespace and a leading sign.
                // Values beyond the Int64 range, empty text and null all return false through the
                // catch.
                i = Int64.Parse(text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool isFloat(string str)
        {
            try
            {
                float f;
                // Parses in the current culture, so the accepted decimal separator follows the
                // machine's settings.
                f = float.Parse(str);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsNumber(String input)
        {
            try
            {
                double d;
                // Same check as isFloat but at double range.
                d = double.Parse(input);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public static bool isTel(string text)
        {
            if (isInt(text))
            {
                // The regex then requires exactly 11 digits starting with 1; a value that passed
                // isInt only because of surrounding whitespace fails here.
                Regex regex = new Regex(@"^1\d{10}$");
                return regex.IsMatch(text);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 字符串编程float相减
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static float SubFloatStr(string a, string b)
        {
            try
            {
                float x, y;
                // Returns 0 when either string fails to parse, which cannot be told apart from a
                // true zero difference.
                x = float.Parse(a);
                y = float.Parse(b);
                return x - y;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 字符串编程float相乘
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static float MulFloatStr(string a, string b)
        {
            try
            {
                float x, y;
                x = float.Parse(a);
                y = float.Parse(b);
                return x * y;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 字符串编程float相除
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static float DivFloatStr(string a, string b)
        {
            try
            {
                float x, y;
                x = float.Parse(a);
                y = float.Parse(b);
                // Float division by zero does not throw: "5"/"0" gives Infinity and "0"/"0" gives
                // NaN. Only parse failures reach the catch.
                return x / y;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 字符串编程float相加
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static float AddFloatStr(string a, string b)
        {
            try
            {
                float x, y;
                x = float.Parse(a);
                y = float.Parse(b);
                return x + y;
            }
            catch (Exception)
            {
                return 0;
            }
        }


        public static int AddIntStr(string a, string b)
        {
            try
            {
                // Text outside the int range throws OverflowException inside Parse, which the
                // catch turns into 0.
                return int.Parse(a) + int.Parse(b);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int SubIntStr(string a, string b)
        {
            try
            {
                return int.Parse(a) - int.Parse(b);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static bool GreaterEqual(string a, string b)
        {
            try
            {
                // Identical strings return true without parsing. Otherwise the comparison is a
                // strict numeric >, so "1.0" against "1" returns false.
                if (a == b) return true;
                return float.Parse(a) > float.Parse(b);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string BuildTemplateSMS(MySqlHelper mysql, string template, Dictionary<string, string> dicKeyword)
        {

            // The template text is loaded by config key. Each key is replaced everywhere in
            // dictionary enumeration order, so a value that contains a later key gets replaced as
            // well.
            string strContent = LoadConfig.GetConfig(mysql, template, false);
            foreach (KeyValuePair<string, string> pair in dicKeyword)
            {
                strContent = strContent.Replace(pair.Key, pair.Value);
            }
            return strContent;
        }

        /// <summary>
        /// 重新定义时间，通过时间偏移设置，实际的时间开始和结束时间都会有一定的偏移量
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime OffsetTime(MySqlHelper mysql, DateTime dt)
        {
            // The date is cut to midnight and then shifted by TimeOffset hours; for example, an
            // offset of 6 gives 06:00 on dt's date, and -2 gives 22:00 on the day before.
            int offset = LoadConfig.GetConfigInt(mysql, "TimeOffset", false);
            // Formatting to a midnight string and parsing it back drops the time of day.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd 00:00:00")).AddHours(offset);
        }

        public static System.Data.DataTable SelectBetween(System.Data.DataTable dt, string strFrom, string strTo)
        {
            try
            {
                // Copy followed by clearing the rows keeps the columns and constraints with no
                // data. Rows are re-added through ItemArray because a DataRow cannot belong to two
                // tables.
                System.Data.DataTable resultTable = dt.Copy();
                resultTable.Rows.Clear();

                DateTime dtFrom = DateTime.Parse(strFrom);
                DateTime dtTo = DateTime.Parse(strTo);

                foreach (DataRow row in dt.Rows)
                {
                    // The range is inclusive at both ends. A bad strFrom or strTo, or any row
                    // whose time fails to parse, makes the whole call return null.
                    DateTime dt1 = DateTime.Parse(row["time"].ToString());

                    if (dt1 >= dtFrom && dt1 <= dtTo)
                    {
                        resultTable.Rows.Add(row.ItemArray);
                    }
                }
                return resultTable;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 隐藏一个手机号码
        /// </summary>
        /// <param name="strTel"></param>
        /// <returns></returns>
        public static string HideTel(string strTel)
        {
            try
            {
                // An 11-character number has indexes 3–6 masked, so "13812345678" becomes
                // "138****5678". Other lengths mask indexes 2–4, and input shorter than 5
                // characters or null hits the catch and comes back unchanged.
                char[] cc = strTel.ToArray();
                if (strTel.Length == 11)
                {
                    cc[3] = cc[4] = cc[5] = cc[6] = '*';
                }
                else
                {
                    cc[2] = cc[3] = cc[4] = '*';
                }
                return new string(cc);
            }
            catch (Exception)
            {
                return strTel;
            }
        }
        /// <summary>
        /// 字符串转换为浮点数（保留2位）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static float String2Float(string str)
        {
            try
            {
                // Math.Round works on the value widened to double and rounds halves to even by
                // default.
                return (float)Math.Round(float.Parse(str), 2);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 计算折换次数。算法：总余额÷（折换价值×折扣率）＝折换次数。
        /// </summary>
        /// <param name="sql">连接数据库的mysql对象。</param>
        /// <param name="strBalance">总余额。</param>
        /// <param name="strConvertPrice">折换价值。</param>
        /// <param name="strType">会员等级名称。</param>
        /// <returns></returns>
        public static string ConvertTimes(MySqlHelper sql, string strBalance, string strConvertPrice, string strType)
        {
            // The discount rate is a percentage. For example, price 10 at rate 80 gives 10 × 80 /
            // 100 = 8, and balance 100 ÷ 8 = 12.5 times.
            string strDiscountRate = SwingCard.getDiscountRate(sql, strType);
            float temp = Utility.MulFloatStr(strConvertPrice, strDiscountRate);
            temp /= 100;
            // The divisor passes through a string so it can reuse DivFloatStr's parsing.
            float result = Utility.DivFloatStr(strBalance, temp.ToString());
            //保留小数点后一位
            if (result < 0)
                return "0";
            // With one decimal place, ".0" only appears at the end, so "10.0" becomes "10" while
            // "12.5" stays.
            string resultStr = result.ToString("f1");
            return resultStr.Replace(".0", "");
        }

        public static bool CreateDesktopShortcut(string targetPath, string description, string iconLocation = null, string workingDirectory = null)
        {
            return true;
        }

        /// <summary>
        /// 替换最后一次出现的字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public static string ReplaceLast(string input, string oldValue, string newValue)
        {
            // Example: ReplaceLast("a.b.c", ".", "-") gives "a.b-c". When oldValue is not found,
            // the input is returned as is.
            int a = input.LastIndexOf(oldValue);
            if (a < 0)
                return input;
            // The capacity is preset to the exact length of the result.
            StringBuilder b = new StringBuilder(input.Length - oldValue.Length + newValue.Length);
            b.Append(input.Substring(0, a));
            b.Append(newValue);
            b.Append(input.Substring(a + oldValue.Length, input.Length - a - oldValue.Length));                  
            return b.ToString();
        }

        public static void ShowBox(string strMsg, string strTitle)
        {
            // Blocks until the custom ShowBox dialog closes.
            ShowBox showBox = new ShowBox(strMsg, strTitle);
            showBox.ShowDialog();
        }

        public static void SetFormLowSight(Form form, bool bAllWays = false)
        {
            // Applies only when forced by bAllWays or when the LowSight setting is on; otherwise
            // the form is left untouched.
            if (bAllWays || Settings.getSettingBool("LowSight"))
            {
                // The font size is chosen by the form's Name, with 15 for any form not listed.
                switch (form.Name)
                {
                    case "Form1":
                        form.Font = new Font("宋体", 10);
                        break;
                    case "FindCustomer":
                        form.Font = new Font("宋体", 12);
                        break;
                    case "SwingCard":
                        form.Font = new Font("宋体", 12);
                        break;
                    case "XMessageBox":
                        form.Font = new Font("宋体", 20);
                        break;
                    case "BindWeixin":
                        form.Font = new Font("宋体", 12);
                        break;
                    default:
                        form.Font = new Font("宋体", 15);
                        break;

                }
                string strMode = Settings.getSettingString("LowSightMode");
                // Any mode other than black or white keeps the form's current colors, and the
                // cursor below uses them.
                if (strMode == "black")
                {
                    form.ForeColor = Color.Yellow;
                    form.BackColor = Color.Black;
                }
                else if (strMode == "white")
                {
                    form.ForeColor = Color.Black;
                    form.BackColor = Color.White;
                }

                // Builds a 100×100 cursor with a triangle in the foreground color, with its
                // hotspot at pixel 0,0.
                using (Bitmap curImage = new Bitmap(100, 100))
                {
                    using (Graphics g = Graphics.FromImage(curImage))
                    {
                        Point[] points = { new Point(50, 50), new Point(90, 85), new Point(55, 100) };
                        g.FillPolygon(new SolidBrush(form.ForeColor), points);
                        form.Cursor = CursorHelper.CreateCursor(curImage, 0, 0);
                    }
                }

                // Only direct children of the form are restyled; controls nested in panels or
                // group boxes are not reached.
                foreach (Control c in form.Controls)
                {
                    if (c is Button)
                    {
                        Form1.SetButtonLowSight((Button)c, true);
                    }
                    else if (c is TextBox)
                    {
                        Form1.SetTextBoxLowSight((TextBox)c);
                    }
                    else if (c is ComboBox)
                    {
                        Form1.SetComboBoxLowSight((ComboBox)c);
                    }
                    else if(c is ListBox)
                    {
                        SetListBoxLowSight((ListBox)c);
                    }
                }

            }
        }

        private static void SetListBoxLowSight(ListBox listBox)
        {
            listBox.Font = new Font("宋体", 20);
            // Copies the parent's colors, which the steps above have just set when the parent is
            // the form.
            listBox.BackColor = listBox.Parent.BackColor;
            listBox.ForeColor = listBox.Parent.ForeColor;
        }

        public static string toChsDateTime(string strDateTime, string format = "yy年M月d日HH点mm分")
        {
            try
            {
                // Any parse failure returns the input text unchanged.
                DateTime dt = DateTime.Parse(strDateTime);
                return dt.ToString(format);
            }
            catch (Exception)
            {
                return strDateTime;
            }
        }

        internal static bool isDateTime(string p)
        {
            try
            {
                // Reports only whether DateTime.Parse accepts the text in the current culture.
                DateTime dt = DateTime.Parse(p);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool isScoreCard(string strType, DataTable dtType)
        {
            foreach (DataRow dr in dtType.Rows)
            {
                // A type counts as a score card when its row has name strType and min text exactly
                // "-1".
                if (strType == dr["name"].ToString() && dr["min"].ToString() == "-1")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 取小数后面的两位小数
        /// </summary>
        /// <param name="fValue"></param>
        /// <returns></returns>
        internal static float AfterPoint2(float fValue)
        {
            // Takes the two digits after the point of the 2-decimal text. For example, 3.14 gives
            // "3.14" and then 14, and 2 gives "2.00" and then 0.
            string strValue = fValue.ToString("f2");
            int iPointIndex = strValue.LastIndexOf(".");
            return float.Parse(strValue.Substring(iPointIndex + 1, 2));
        }

        /// <summary>
        /// 去除点后面的0
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        internal static string TrimFloat(float f)
        {
            // Keeps at most two decimals and drops trailing zeros: 2.50 gives "2.5", 3 gives "3"
            // and 1.236 gives "1.24".
            return f.ToString("0.##");
        }

        internal static void SetComboBox(ComboBox cb, string p)
        {
            int i = 0;
            // The string loop variable casts every item, so a non-string item throws
            // InvalidCastException. The last matching item wins, and with no match the selection
            // is left as it was.
            foreach (string str in cb.Items)
            {
                if (str == p)
                {
                    cb.SelectedIndex = i;
                }
                i++;
            }
        }

        /// <summary>
        /// 获取全部关注用户的 openid 数组
        /// </summary>
        /// <returns></returns>
        public static List<string> getOpenID(MySqlHelper mysql)
        {
            // Returns the openid list from UserApi.GetUserList using a freshly fetched token.
            string strToken = getAccessToken(mysql);
            IUserApi user = new UserApi();
            List<string> lstUser = user.GetUserList(strToken);//获取全部关注者
            return lstUser;
        }

        /// <summary>
        /// 获取微信AccessToken
        /// </summary>
        /// <returns></returns>
        public static string getAccessToken(MySqlHelper mysql)
        {
            // The token is not requested from the WeChat API here; it is downloaded as a text file
            // from a URL kept in config.
            string url = LoadConfig.GetConfig(mysql, "AccessTokenURL_PC", false);
            if (url.IndexOf("token.txt") < 0)
            {
                // A URL without "token.txt" in it, such as one ending in "/", gets "newtoken.txt"
                // appended.
                url += "newtoken.txt";
            }
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem();
            item.URL = url;
            HttpResult result = http.GetHtml(item);
            // The response body is returned as the token without trimming and without checking the
            // status.
            return result.Html;
        }

        /// <summary>
        /// 外部服务器地址：cyvador.setting中设置了就用设置的地址，否则用默认地址
        /// </summary>
        public static string getHost(string key, string strDefault)
        {
            // An empty or missing setting falls back to strDefault.
            string strHost = Settings.getSettingString(key);
            return string.IsNullOrEmpty(strHost) ? strDefault : strHost;
        }

        public static object Clone(object obj)
        {
            MemoryStream MStream = new MemoryStream();
            // Makes a deep copy by a BinaryFormatter round trip. Every type in the object graph
            // must be [Serializable], or Serialize throws.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            BFormatter.Serialize(MStream, obj);
            MStream.Position = 0;
            return BFormatter.Deserialize(MStream);
        }

      

        public OpenApiResult SendTemplateMessage(string token, TemplateModel model)
        {
            var url = string.Format(Senparc.Weixin.Config.ApiMpHost + "/cgi-bin/message/template/send?access_token={0}", token);

            try
            {
                // Posts model as JSON to the template-message endpoint. Any exception is turned
                // into a result with error_code -1 and the exception message.
                var result = Senparc.Weixin.MP.CommonAPIs.CommonJsonSend.Send<OpenApiResult>(token, url, model);
                return result;
            }
            catch(Exception err)
            {
                OpenApiResult result = new OpenApiResult();
                result.error_code = -1;
                result.error_msg = err.Message;
                return result;
            }
            
        }

        internal static void ShowError(string strText)
        {
            // The sound plays first because MessageBox.Show blocks until the user closes the box.
            Speaker.PlayFailed();
            MessageBox.Show(strText, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static void ShowInfo(string strText)
        {
            Speaker.PlayAction(true);
            MessageBox.Show(strText, "消息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);            
        }

        private static string EscapeSqlValue(string value)
        {
            // Both backslash and single quote act as escapes inside MySQL string literals, so both
            // are doubled. Null becomes an empty string.
            return value == null ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        internal static string getOpenIDbymemID(MySqlHelper mysql, string strMemID)
        {
            // An openid is returned only when exactly one member row matches; zero or several rows
            // give "".
            string strSQL = "select openid from member where memID = '" + EscapeSqlValue(strMemID) + "'";
            DataTable dt = mysql.getData(strSQL);
            
            if (dt != null && dt.Rows.Count == 1)
            {
                return dt.Rows[0]["openid"].ToString();
            }
            return "";
        }

        internal static string getBalance(MySqlHelper mysql, string strRecordmemID)
        {
            // A missing member, or several matching rows, gives "0".
            string strSQL = "select balance from member where memID = '" + EscapeSqlValue(strRecordmemID) + "'";
            DataTable dt = mysql.getData(strSQL);

            if (dt != null && dt.Rows.Count == 1)
            {
                return dt.Rows[0]["balance"].ToString();
            }
            return "0";
        }

        internal static string GetChineseTimeString()
        {
            // Local time with Chinese date and time unit characters.
            return DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分");
        }

        internal static string getShortTime(string time)
        {
            try
            {
                DateTime t = DateTime.Parse(time);                
                // Keeps only the day of month and the time; unparseable input gives "".
                return t.ToString("d日HH点mm分");
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 解析时间
        /// </summary>
        /// <param name="strTime"></param>
        /// <param name="strFormat"></param>
        /// <returns></returns>
        internal static string ParseTime(string strTime, string strFormat="yyyy-MM-dd HH:mm")
        {
            string strTimeResult;
            try
            {
                // Tries a direct parse first, so any text the current culture accepts skips the
                // fallback below.
                DateTime dt = DateTime.Parse(strTime);
                strTimeResult=dt.ToString(strFormat);
            }
            catch (Exception)
            {
                // The fallback maps these separators to ',' but leaves ':' alone.
                strTime = strTime.Replace(" ", ",");
                strTime = strTime.Replace("，", ",");
                strTime = strTime.Replace("。", ",");
                strTime = strTime.Replace("、", ",");
                strTime = strTime.Replace(".", ",");
                strTime = strTime.Replace("-", ",");

                string[] timeArray = strTime.Split(',');
                try
                {
                    // At least five parts are needed; fewer throw IndexOutOfRangeException and
                    // give "", and any extra parts are ignored.
                    strTime = timeArray[0] + "-" + timeArray[1] + "-" + timeArray[2] + " " + timeArray[3] + ":" + timeArray[4];
                    strTimeResult = DateTime.Parse(strTime).ToString(strFormat);
                }
                catch (Exception)
                {
                    strTimeResult = "";
                }
            };
            return strTimeResult;
        }
    }
}
