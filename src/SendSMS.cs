/*
 * Sends SMS messages through HTTP gateways and reports the remaining balance. The instance members
 * form a REST client: init, setAccount and setAppId come first, then SendText or SendTemplateSMS
 * check that state, sign the request with an MD5 of account, token and timestamp, POST an XML or
 * JSON body and turn the reply into a Dictionary with statusCode, statusMsg and data. The static
 * members read credentials from the configuration table through LoadConfig, build GET URLs for the
 * server chosen by SMSServer, and hand single or group sends to SendSMSThread on a new thread.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using System.Net.Security;
using System.Threading;
using System.Windows.Forms;

namespace CYVADOR
{
    public class SendSMS
    {
        #region 类成员(Class member)

        /// <summary>
        /// Used as a path segment in every REST URL, between the host and /Accounts, so changing it
        /// changes the API path that both send methods call.
        /// </summary>
        private const string softVer = "2013-12-26";

        private string m_restAddress;
        //REST服务器地址
        private string m_restPort;//REST服务器端口号

        //开发平台分配的主账号
        private string m_mainAccount;
        //开发平台分配的主账号令牌
        private string m_mainToken;

        //子账号
        private string m_subAccount;
        //子账号验证令牌
        private string m_subToken;

        //应用Id
        private string m_appId;
        
         
        //应答数据类型
        private EBodyType m_bodyType;

        #endregion

        #region 初始化REST函数及参数设置(Iinitialization function and parameter settings REST)

        /// <summary>
        /// 初始化REST服务器地址和端口
        /// </summary>
        /// <param name="restAddress">REST服务器 不用填https和端口出现地址为空</param>
        /// <returns>无</returns>
        public bool init(string restAddress,string restPort)
        {
            // Both values are stored before the checks, so a call that returns false still leaves
            // them set, and paramCheckRest later tests only for null.
            this.m_restAddress = restAddress;
            this.m_restPort = restPort;
            // The null tests come first, so the conversion never sees null. A port that is not a
            // number makes Convert.ToInt32 throw FormatException instead of returning false, and a
            // negative port such as -1 returns false.
            if (m_restAddress == null ||m_restAddress.Length < 0 ||m_restPort == null || m_restPort.Length < 0 || Convert.ToInt32(m_restPort) < 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 设置主帐号
        /// </summary>
        /// <param name="accountSid">主帐号Id String功能说明：开发者的主帐号Id</param>		
        /// <param name="accountToken">主账号Token String功能说明：开发者的主账号TokenSid</param>
        /// <returns>无</returns>
        public void setAccount(string accountSid, string accountToken)
        {
            // Nothing is checked here; when a send starts, paramCheckMainAccount returns code
            // 172006 for a null sid and 172007 for a null token.
            this.m_mainAccount = accountSid;
            this.m_mainToken = accountToken;
        }

        /// <summary>
        /// 设置应用ID
        /// </summary>
        /// <param name="appId"> 应用Id(即生产环境的AppId)</param>
        /// <returns>无</returns>
        /// 
        public void setAppId(string appId)
        {
            // A null appId makes both send methods return code 172012 through paramCheckAppId.
            this.m_appId = appId;
        }

        #endregion

        #region 校验参数是否合法

        /// <summary>
        /// 校检REST参数
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> paramCheckRest()
        {
            // Returns null when address and port are both non-null. Otherwise it returns a
            // dictionary shaped like a server reply, with statusCode as a string, so callers can
            // handle local and remote errors the same way. Only the first failing check is
            // reported.
            int statusCode = 0;
            string statusMsg = null;
            if (m_restAddress == null)
            {
                statusMsg = "IP空";
                statusCode = 172004;
            }
            else if (m_restPort == null)
            {
                statusMsg = "端口错误";
                statusCode = 172005;
            }
            if (statusCode != 0)
            {
                Dictionary<string, object> retData = new Dictionary<string, object>();
                retData.Add("statusCode", statusCode + "");
                retData.Add("statusMsg", statusMsg);
                retData.Add("data", null);
                return retData;
            }
            return null;
        }




        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="to"> 设置短信接收方的手机号码。</param>
        /// <param name="body"> 设置短信内容。</param>
        /// <returns>Dictionary数据。</returns>
        public Dictionary<string, object> SendText(string to, string body)
        {
            // The checks run in this order: REST endpoint, main account, appId. The first failure
            // comes back as a dictionary and nothing is sent. Null arguments are tested only after
            // these and throw instead of returning a dictionary.
            Dictionary<string, object> errInfo = paramCheckRest();
            if (errInfo != null)
            {
                return errInfo;
            }
            errInfo = paramCheckMainAccount();
            if (errInfo != null)
            {
                return errInfo;
            }
            errInfo = paramCheckAppId();
            if (errInfo != null)
            {
                return errInfo;
            }

            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            if (body == null)
            {
                throw new ArgumentNullException("body");
            }

            try
            {
                // One timestamp feeds both the sig query parameter and the Authorization header,
                // so the two come from the same value; the format gives 14 digits.
                DateTime d = DateTime.Now;
                string timestamp = d.ToString("yyyyMMddhhmmss");
                string signParam = m_mainAccount + m_mainToken + timestamp;
                // sig is the 32-character uppercase hex MD5 of account, token and timestamp joined
                // with no separators.
                string sig = MD5Encrypt(signParam);
                string url = Utility.getHost("SMSHostYTX", "https://" + m_restAddress + ":" + m_restPort) + "/" + softVer + "/Accounts/" + m_mainAccount + "/SMS/Messages?sig=" + sig;
                Uri myUri = new Uri(url);
                HttpWebRequest request = WebRequest.Create(myUri) as HttpWebRequest;

                //重点(Key)
                setCertificateValidationCallBack();//验证服务器证书回调

                request.Method = "POST";
                Encoding myEncoding = Encoding.GetEncoding("utf-8");
                // The header value is Base64 of the UTF-8 bytes of the account, a colon and the
                // 14-digit timestamp.
                byte[] authorization = myEncoding.GetBytes(m_mainAccount + ":" + timestamp);
                string auth = Convert.ToBase64String(authorization);


                request.Headers.Add("Authorization", auth);

                StringBuilder sBuilder = new StringBuilder();

                // Only TYPE_XML selects the XML body and XML reply parsing; any other m_bodyType
                // value uses JSON. to, body and m_appId go into the markup exactly as given.
                if (m_bodyType == EBodyType.TYPE_XML)
                {
                    request.Accept = "application/xml";
                    request.ContentType = "application/xml;charset=utf-8";
                    sBuilder.Append("<?xml version='1.0' encoding='utf-8'?><SMSMessage>");
                    sBuilder.Append("<to>").Append(to).Append("</to>");
                    sBuilder.Append("<body>").Append(body).Append("</body>");
                    sBuilder.Append("<appId>").Append(m_appId).Append("</appId>");
                    sBuilder.Append("</SMSMessage>");
                }
                else
                {
                    request.Accept = "application/json";
                    request.ContentType = "application/json;charset=utf-8";
                    sBuilder.Append("{");
                    sBuilder.Append("\"" + "to" + "\":").Append("\"" + to + "\"");
                    sBuilder.Append(",\"" + "body" + "\":").Append("\"" + body + "\"");
                    sBuilder.Append(",\"" + "appId" + "\":").Append("\"" + m_appId + "\"");
                    sBuilder.Append("}");
                }

                // The body is encoded as UTF-8 to match the charset declared in ContentType.
                byte[] data = Encoding.UTF8.GetBytes(sBuilder.ToString());

                // The request stream is written and disposed before GetResponse, which sends the
                // request and waits for the reply.
                using (Stream sendStream = request.GetRequestStream())
                {
                    sendStream.Write(data, 0, data.Length);//发送请求体
                }


                // GetResponse throws WebException for HTTP error statuses, and the catch rethrows
                // it, so only successful replies reach this block.
                using (HttpWebResponse respone = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader myReader = new StreamReader(respone.GetResponseStream());
                    string retValue = myReader.ReadToEnd();
                    // An empty body gives the local 172002 result below. A non-empty body starts
                    // from a success default of statusCode "0", which the parsed reply may
                    // overwrite.
                    if(retValue!=null && retValue.Length>0){
                    
                    Dictionary<string, object> retData = new Dictionary<string, object>();
                    retData.Add("statusCode", "0");
                    retData.Add("statusMsg", "成功");
                    retData.Add("data", null);

                    // The XML reply is read from the root Response element; without it
                    // SelectSingleNode returns null and the ChildNodes access throws. statusCode
                    // and statusMsg replace the defaults. An SMSMessage element becomes data = {
                    // SMSMessage: { childName: text } }, and a repeated child name makes msg.Add
                    // throw ArgumentException.
                    if (m_bodyType == EBodyType.TYPE_XML)
                    {
                        
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(retValue);
                        XmlNodeList xmlnodelist = xmldoc.SelectSingleNode("Response").ChildNodes;
                        foreach (XmlNode xn in xmlnodelist)
                        {
                            if (xn.Name == "statusCode")
                            {
                                retData["statusCode"] = xn.InnerText;
                            }
                            else if (xn.Name == "statusMsg")
                            {
                                retData["statusMsg"] = xn.InnerText;
                            }
                            else if (xn.Name == "SMSMessage")
                            {
                                Dictionary<string, object> msg = new Dictionary<string, object>();
                                foreach (XmlNode xn1 in xn.ChildNodes)
                                {
                                    msg.Add(xn1.Name, xn1.InnerText);
                                }
                                retData["data"] = new Dictionary<string, object> { { xn.Name, msg } };
                            }
                        }
                    }
                    else
                    {
                        // For JSON the defaults are dropped: the dictionary then holds only the
                        // raw reply under the key resposeBody, with no statusCode, so callers
                        // parse it themselves.
                        retData.Clear();
                        retData["resposeBody"] = retValue;
                    }
                    return retData;
                    }
                    else
                    {
                        Dictionary<string, object> retData = new Dictionary<string, object>();
                        // Here statusCode holds the int 172002, while the other paths store
                        // statusCode as a string.
                        retData.Add("statusCode", 172002);
                        retData.Add("statusMsg", "无返回");
                        retData.Add("data", null);
                        return retData;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows whatever the request or the parsing raised; no result dictionary is
                // built for exceptions.
                throw ex;
            }
        }

        /**
	     * 证书验证回调方法
	     */
        public void setCertificateValidationCallBack()
        {
            ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CertificateValidationResult);
        }

        /**
	     * 证书验证回调方法
	     *
	     * @param obj
	     * @param cer
	     * @param chain
	     * @param error
	     * @return
	     */
        public bool CertificateValidationResult(object obj, System.Security.Cryptography.X509Certificates.X509Certificate cer,
                System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors error)
        {
            // Accepts a certificate only when no SslPolicyErrors flag is set; a name mismatch, a
            // chain error or a missing certificate rejects the connection.
            return error == SslPolicyErrors.None;
        }


        /// <summary>
        /// 检查账户
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> paramCheckMainAccount()
        {
            // Same shape as paramCheckRest: returns null when sid and token are both set,
            // otherwise code 172006 or 172007 as a string, with the sid checked first.
            int statusCode = 0;
            string statusMsg = null;
            if (m_mainAccount == null)
            {
                statusMsg = "主帐号空";
                statusCode = 172006;
            }
            else if (m_mainToken == null)
            {
                statusMsg = "主帐号令牌空";
                statusCode = 172007;
            }
            if (statusCode != 0)
            {
                Dictionary<string, object> retData = new Dictionary<string, object>();
                retData.Add("statusCode", statusCode + "");
                retData.Add("statusMsg", statusMsg);
                retData.Add("data", null);
                return retData;
            }
            return null;
        }


        /// <summary>
        /// 检查子账户
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> paramCheckSunAccount()
        {
            // Same pattern for the sub-account fields, with codes 172008 and 172009.
            int statusCode = 0;
            string statusMsg = null;
            if (m_subAccount == null)
            {
                statusMsg = "子帐号空";
                statusCode = 172008;
            }
            else if (m_subToken == null)
            {
                statusMsg = "子帐号令牌空";
                statusCode = 172009;
            }
            if (statusCode != 0)
            {
                Dictionary<string, object> retData = new Dictionary<string, object>();
                retData.Add("statusCode", statusCode + "");
                retData.Add("statusMsg", statusMsg);
                retData.Add("data", null);
                return retData;
            }
            return null;
        }



        /// <summary>
        /// 检查应用ID
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> paramCheckAppId()
        {
            if (m_appId == null)
            {
                Dictionary<string, object> retData = new Dictionary<string, object>();
                retData.Add("statusCode", 172012 + "");
                retData.Add("statusMsg", "应用ID为空");
                retData.Add("data", null);
                return retData;
            }
            return null;
        }

        #endregion

        #region MD5加密(Md5 encryption)

        /// <summary>
        ///  MD5加密.
        /// </summary>
        /// <param name="source">待加密字符串 </param>
        /// <returns>加密后的字符串</returns>
        public static string MD5Encrypt(string source)
        {
            // Encoding.Default depends on the runtime; on .NET Framework it is the system ANSI
            // code page, so non-ASCII input can hash differently on machines with other code
            // pages.
            MD5 md5 = MD5.Create();
            //将字符串转换成字节数组
            byte[] byteOld = Encoding.Default.GetBytes(source);
            //调用加密方法
            byte[] byteNew = md5.ComputeHash(byteOld);
            //将加密结果转换为字符串
            StringBuilder sb = new StringBuilder();
            // Each of the 16 hash bytes becomes two uppercase hex digits (byte 10 gives "0A"), so
            // the result is always 32 characters.
            foreach (byte b in byteNew)
            {
                sb.Append(b.ToString("X2"));
            }
            //返回加密的字符串
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// 管理后台短信通知
        /// </summary>
        /// <param name="to"></param>
        /// <param name="templateId"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public Dictionary<string, object> SendTemplateSMS(string to, string templateId, string[] data)
        {
            // Same validation order and argument checks as SendText. data may be null or empty,
            // and then no datas element is sent.
            Dictionary<string, object> errInfo = paramCheckRest();
            if (errInfo != null)
            {
                return errInfo;
            }
            errInfo = paramCheckMainAccount();
            if (errInfo != null)
            {
                return errInfo;
            }
            errInfo = paramCheckAppId();
            if (errInfo != null)
            {
                return errInfo;
            }

            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            if (templateId == null)
            {
                throw new ArgumentNullException("templateId");
            }


            try
            {
                DateTime d = DateTime.Now;
                string timestamp = d.ToString("yyyyMMddhhmmss");
                string signParam = m_mainAccount + m_mainToken + timestamp;
                string sig = MD5Encrypt(signParam);
                // Differs from SendText only in the resource, SMS/TemplateSMS; host, softVer,
                // account and sig are built the same way.
                string url = Utility.getHost("SMSHostYTX", "https://" + m_restAddress + ":" + m_restPort) + "/" + softVer + "/" + "Accounts" + "/" + m_mainAccount + "/SMS/TemplateSMS?sig=" + sig;
                Uri myUri = new Uri(url);
                HttpWebRequest request = WebRequest.Create(myUri) as HttpWebRequest;

                //重点(Key)

                setCertificateValidationCallBack();//验证服务器证书回调

                request.Method = "POST";
                Encoding myEncoding = Encoding.GetEncoding("utf-8");
                byte[] authorization = myEncoding.GetBytes(m_mainAccount + ":" + timestamp);
                string auth = Convert.ToBase64String(authorization);

                request.Headers.Add("Authorization", auth);

                StringBuilder sBuilder = new StringBuilder();
                if (m_bodyType == EBodyType.TYPE_XML)
                {
                    request.Accept = "application/xml";
                    request.ContentType = "application/xml;charset=utf-8";


                    sBuilder.Append("<?xml version='1.0' encoding='utf-8'?><TemplateSMS>");
                    sBuilder.Append("<to>").Append(to).Append("</to>");
                    sBuilder.Append("<appId>").Append(m_appId).Append("</appId>");
                    sBuilder.Append("<templateId>").Append(templateId).Append("</templateId>");
                    // Each template value becomes its own data element, in array order.
                    if (data != null && data.Length > 0)
                    {
                        sBuilder.Append("<datas>");
                        foreach (string value in data)
                        {
                            sBuilder.Append("<data>").Append(value).Append("</data>");
                        }
                        sBuilder.Append("</datas>");
                    }
                    sBuilder.Append("</TemplateSMS>");

                }
                else
                {
                    request.Accept = "application/json";
                    request.ContentType = "application/json;charset=utf-8";

                    sBuilder.Append("{");
                    sBuilder.Append("\"" + "to" + "\":").Append("\"" + to + "\"");
                    sBuilder.Append(",\"" + "appId" + "\":").Append("\"" + m_appId + "\"");
                    sBuilder.Append(",\"" + "templateId" + "\":").Append("\"" + templateId + "\"");
                    if (data != null && data.Length > 0)
                    {
                        sBuilder.Append(",\"" + "datas" + "\":");
                        sBuilder.Append("[");
                        // count puts a comma before every value except the first, so the values a
                        // and b become ["a","b"].
                        int count = 0;
                        foreach (string value in data)
                        {
                            if (count == 0)
                            {
                                sBuilder.Append("\"" + value + "\"");
                            }
                            else
                            {
                                sBuilder.Append(",\"" + value + "\"");
                            }
                            count++;
                        }
                        sBuilder.Append("]");
                    }
                    sBuilder.Append("}");
                }

                byte[] data1 = Encoding.UTF8.GetBytes(sBuilder.ToString());

                using (Stream sendStream = request.GetRequestStream())
                {
                    sendStream.Write(data1, 0, data1.Length);
                }

                using (HttpWebResponse respone = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader myReader = new StreamReader(respone.GetResponseStream());
                    string retValue = myReader.ReadToEnd();
                    if (retValue != null && retValue.Length > 0)
                    {

                        Dictionary<string, object> retData = new Dictionary<string, object>();
                        retData.Add("statusCode", "0");
                        retData.Add("statusMsg", "成功");
                        retData.Add("data", null);

                        // Parsing matches SendText, except that the element collected into data is
                        // TemplateSMS.
                        if (m_bodyType == EBodyType.TYPE_XML)
                        {
                            XmlDocument xmldoc = new XmlDocument();
                            xmldoc.LoadXml(retValue);
                            XmlNodeList xmlnodelist = xmldoc.SelectSingleNode("Response").ChildNodes;
                            foreach (XmlNode xn in xmlnodelist)
                            {
                                if (xn.Name == "statusCode")
                                {
                                    retData["statusCode"] = xn.InnerText;
                                }
                                else if (xn.Name == "statusMsg")
                                {
                                    retData["statusMsg"] = xn.InnerText;
                                }
                                else if (xn.Name == "TemplateSMS")
                                {
                                    Dictionary<string, object> msg = new Dictionary<string, object>();
                                    foreach (XmlNode xn1 in xn.ChildNodes)
                                    {
                                        msg.Add(xn1.Name, xn1.InnerText);
                                    }
                                    retData["data"] = new Dictionary<string, object> { { xn.Name, msg } };
                                }
                            }
                        }
                        else
                        {
                            retData.Clear();
                            retData["resposeBody"] = retValue;
                        }
                        return retData;
                    }
                    else
                    {
                        Dictionary<string, object> retData = new Dictionary<string, object>();
                        retData.Add("statusCode", 172002);
                        retData.Add("statusMsg", "无返回");
                        retData.Add("data", null);
                        return retData;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns text unchanged; both queued send paths pass the message through it before
        /// SendSMSThread receives it.
        /// </summary>
        private static string PrepareText(string text)
        {
            return text;
        }


        /// <summary>
        /// Returns as soon as the thread starts. A new Thread is foreground by default, so the
        /// process waits for it on exit. SendSMSThread gets a null number with the list in its
        /// place, and the thread runs SendGroupSMSProc.
        /// </summary>
        public static void SendGroupSMS(MySqlHelper mysql, List<string> tels, string strText)
        {
            // An empty SMSUser setting stops the send with a spoken message instead of a dialog.
            string user = LoadConfig.GetConfig(mysql, "SMSUser");
            if (user.Length == 0)
            {
                Speaker.Speak("您尚未开通短信服务，无法发送短信。请联系技术支持微信100-000-00000,开通短信功能");
                return;
            }

            strText = PrepareText(strText);

            SendSMSThread sendsms = new SendSMSThread(mysql, null, tels, strText);
            Thread thread = new Thread(new ThreadStart(sendsms.SendGroupSMSProc));
            thread.Start();
        }


        /// <summary>
        /// Returns the balance reply as text, or "-1" on any exception. SMSServer picks the URL: LK
        /// sends SMSUser and SMSKey as CorpID and Pwd, and HD also adds SMSId and action=overage.
        /// Any other value leaves Url empty, so WebRequest.Create throws and the result is "-1".
        /// </summary>
        public static string GetSMSNum(MySqlHelper mysql)
        {
            string Url = "";
            string id = LoadConfig.GetConfig(mysql, "SMSId");
            string user = LoadConfig.GetConfig(mysql, "SMSUser");
            string key = LoadConfig.GetConfig(mysql, "SMSKey");
            string server = LoadConfig.GetConfig(mysql, "SMSServer");
            if (server == "LK")
            {
                Url = Utility.getHost("SMSHostLK", "https://sdk2.028lk.com") + "/sdk2/SelSum.aspx?";
                Url += "CorpID=" + user;
                Url += "&Pwd=" + key;
            }
            else if (server == "HD")
            {
                Url = Utility.getHost("SMSHostHD", "http://203.0.113.77:8088") + "/sms.aspx?";
                Url += "userid=" + id;
                Url += "&account=" + user;
                Url += "&password=" + key;
                Url += "&action=overage";
            }
            try
            {
                System.Net.HttpWebRequest webrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
                webrequest.Method = "GET";
                webrequest.Timeout = 30 * 60 * 1000; //超时30分钟
                System.Net.WebResponse webresponse = webrequest.GetResponse();
                System.IO.Stream stream = webresponse.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(stream, System.Text.Encoding.Default);

                // The LK reply is returned as it is, without parsing.
                if (server == "LK")
                {
                    return sr.ReadToEnd();
                }

                string str = sr.ReadToEnd();

                // Takes the text between the first <overage> and the next </overage>. For
                // <overage>120</overage>, leftPos is 0, the start is 0+9 and the length is 12-0-9
                // = 3, which gives "120". If the closing tag is missing, rightPos is -1, the
                // negative length makes Substring throw, and the catch returns "-1".
                string leftStr = "<overage>";
                int leftPos = str.IndexOf(leftStr);
                int rightPos = str.IndexOf("</overage>", leftPos + 1);
                return str.Substring(leftPos + leftStr.Length, rightPos - leftPos - leftStr.Length);
                
            }
            catch (Exception)
            {
                return "-1";
            }
        }


        /// <summary>
        /// Sends a GET to targeturl and parses the whole reply body as an int. A reply that is not
        /// a number, a network error and a timeout all return -1.
        /// </summary>
        private static int DoSendSMS(string targeturl)
        {
            try
            {
                System.Net.HttpWebRequest webrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(targeturl);
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
                webrequest.Method = "GET";
                // 30 * 60 * 1000 = 1,800,000 ms, and GetResponse can block the calling thread that
                // long.
                webrequest.Timeout = 30 * 60 * 1000; //超时30分钟
                System.Net.WebResponse webresponse = webrequest.GetResponse();
                System.IO.Stream stream = webresponse.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(stream, System.Text.Encoding.Default);
                string str = sr.ReadToEnd();
                return int.Parse(str);
            }
            catch (Exception e)
            {
                e.ToString();
                return -1;
            }



        }

        /// <summary>
        /// Sends a login code on the calling thread through the SMSHostLK BatchSend2 endpoint, with
        /// the number and text placed directly into the query string. Returns true for any result
        /// of zero or above. A negative result plays the failure sound, shows the code in a message
        /// box and returns false.
        /// </summary>
        public static bool SendCode(string strTel, string strCode)
        {
            string strText = "您的登录验证码是：" + strCode + "，请妥善保管，避免外泄。";

            string targeturl = Utility.getHost("SMSHostLK", "https://sdk2.028lk.com") + "/utf8/BatchSend2.aspx?";
            targeturl += "CorpID=YOUR_CORP_ID&Pwd=YOUR_PASSWORD&Mobile=" + strTel + "&Content=" + strText;
            targeturl = targeturl.Trim();
            int result = DoSendSMS(targeturl);
            if (result < 0)
            {
                Speaker.PlayFailed();
                System.Windows.Forms.MessageBox.Show("发送短信失败，错误原因:" + result + "，请联系技术支持");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The checks run in order: the SendSMS setting is bypassed only when bForce is true, an
        /// empty number returns silently, and a missing SMSUser shows an error. Only then does a
        /// thread start with the single number and a null list, running SendThreadProc. The method
        /// returns before the message goes out, so callers get no result.
        /// </summary>
        public static void Send(MySqlHelper mysql, string strNum, string strText, bool bForce = false)
        {

            if (!LoadConfig.GetConfigBool(mysql, "SendSMS") && !bForce)
            {
                return;
            }


            // Only the empty string stops here; a null number passes on to SendSMSThread.
            if ("" == strNum)
            {
                return;
            }

            string user = LoadConfig.GetConfig(mysql, "SMSUser");
            if (user.Length == 0)
            {
                Utility.ShowError("您尚未开通短信服务，无法发送短信。请联系技术支持电话或微信100-000-00000,开通短信功能。");
                return;
            }

            strText = PrepareText(strText);

            SendSMSThread sendsms = new SendSMSThread(mysql, strNum, null, strText);
            Thread thread = new Thread(new ThreadStart(sendsms.SendThreadProc));
            thread.Start();

        }
    }
}
