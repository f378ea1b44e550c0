// 外部服务替身：在本机 127.0.0.1 上代替程序所连接的外部服务器，供测试和试运行使用。
//  - 微信公众号接口 api.weixin.qq.com / mp.weixin.qq.com（设置 WeixinHost、WeixinMpHost 指向本机）：
//    /cgi-bin/token、message/template/send、message/custom/send、message/mass/send、
//    tags/members/batchtagging、user/get、user/info、qrcode/create、showqrcode
//  - 厂商中转服务器（配置 AccessTokenURL_PC、QRcodeURL_PC、OpenIDURL_PC、NoteQRCode 指向本机任意目录）：
//    newtoken.txt / token.txt（access token）、*.jpg / *.png（二维码图片）、yyyy-MM-dd-验证码.txt（绑定时的 openid）
//  - 短信平台（设置 SMSHostLK、SMSHostHD、SMSHostYTX 指向本机）：
//    凌凯 LK BatchSend2.aspx / SelSum.aspx，HD sms.aspx（send / overage），容联云通讯 YTX /2013-12-26/Accounts/{sid}/SMS/TemplateSMS
// 它只按自己保存的数据回答：只认自己发出的 access token（否则 errcode 40001），保存关注者、收到的每条消息和短信。
// 账号：微信 appid wxstandin / secret standinsecret，标签 100、103；
//       LK CorpID shop / Pwd shopkey（另有代码中的 YOUR_CORP_ID / YOUR_PASSWORD）；HD userid 101 / account shop / password shopkey；
//       YTX 主账号 YOUR_ACCOUNT_SID / YOUR_ACCOUNT_TOKEN，应用 standinapp。每个短信平台余额 1000 条。
// 检查与预置：GET /_test/messages（收到的全部消息和短信，JSON）；
//       POST /_test/follower?openid=..&nickname=..[&scene=验证码]（加关注者；带 scene 即扫码绑定，生成当天的绑定文件）；
//       POST /_test/token?value=..（中转服务器上的 token 文件改为给定内容，如过期的 token）。
// 启动：mono StandInServer.exe [端口，默认 18080]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;

namespace StandInServer
{
    public class StandIn
    {
        private const string strAppId = "wxstandin";
        private const string strAppSecret = "standinsecret";
        private const string strYTXSid = "YOUR_ACCOUNT_SID";
        private const string strYTXToken = "YOUR_ACCOUNT_TOKEN";
        private const string strYTXApp = "standinapp";
        private const int nPageSize = 10000;

        private class Follower
        {
            public string openid;
            public string nickname;
            public long subscribe_time;
            public List<int> tags = new List<int>();
        }

        private HttpListener listener;
        private int nPort;
        private object locker = new object();
        private string strToken;
        private string strRelayToken;
        private long nMsgId = 1000;
        private List<Follower> followers = new List<Follower>();
        /// <summary>
        /// The tag set is fixed, so only 100 and 103 pass BatchTagging. WeChat lets an account
        /// create and delete tags through its tags API, which this server does not offer.
        /// </summary>
        private List<int> tags = new List<int> { 100, 103 };
        private Dictionary<string, string> tickets = new Dictionary<string, string>();
        private Dictionary<string, string> bindings = new Dictionary<string, string>();
        private List<Dictionary<string, object>> messages = new List<Dictionary<string, object>>();
        private Dictionary<string, string> lkAccounts = new Dictionary<string, string> { { "shop", "shopkey" }, { "YOUR_CORP_ID", "YOUR_PASSWORD" } };
        private Dictionary<string, int> balances = new Dictionary<string, int> { { "LK", 1000 }, { "HD", 1000 }, { "YTX", 1000 } };
        private JavaScriptSerializer json = new JavaScriptSerializer();

        public StandIn(int port)
        {
            nPort = port;
            strToken = strRelayToken = NewId(64);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            new StandIn(port).Start();
            Console.WriteLine("stand-in server on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public string getBaseUrl()
        {
            return "http://127.0.0.1:" + nPort;
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(getBaseUrl() + "/");
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(o => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                string raw = ctx.Request.RawUrl;
                int q = raw.IndexOf('?');
                NameValueCollection query = HttpUtility.ParseQueryString(q < 0 ? "" : raw.Substring(q + 1), Encoding.UTF8);
                string path = ctx.Request.Url.AbsolutePath;
                string body;
                using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    body = sr.ReadToEnd();
                }
                string name = path.Substring(path.LastIndexOf('/') + 1);
                lock (locker)
                {
                    if (path.StartsWith("/_test/"))
                    {
                        TestApi(ctx, name, query);
                    }
                    else if (path.StartsWith("/cgi-bin/"))
                    {
                        Weixin(ctx, path.Substring(9), query, body);
                    }
                    else if (path.EndsWith("/SMS/TemplateSMS"))
                    {
                        SendYTX(ctx, path, query, body);
                    }
                    else if (name == "BatchSend2.aspx" || name == "SelSum.aspx")
                    {
                        SendLK(ctx, name, query);
                    }
                    else if (name == "sms.aspx")
                    {
                        SendHD(ctx, query);
                    }
                    else if (name == "newtoken.txt" || name == "token.txt")
                    {
                        Reply(ctx, 200, "text/plain", strRelayToken);
                    }
                    else if (name.EndsWith(".jpg") || name.EndsWith(".png"))
                    {
                        ReplyImage(ctx);
                    }
                    else if (name.EndsWith(".txt") && bindings.ContainsKey(name.Substring(0, name.Length - 4)))
                    {
                        // 绑定：扫码并发送验证码后，中转服务器写出 日期-验证码.txt，内容为 openid
                        Reply(ctx, 200, "text/plain", bindings[name.Substring(0, name.Length - 4)]);
                    }
                    else
                    {
                        Reply(ctx, 404, "text/plain", "404 Not Found");
                    }
                }
            }
            catch (Exception err)
            {
                try
                {
                    Reply(ctx, 500, "text/plain", err.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        #region 检查与预置

        private void TestApi(HttpListenerContext ctx, string name, NameValueCollection query)
        {
            if (name == "messages")
            {
                Reply(ctx, 200, "application/json", json.Serialize(messages));
            }
            else if (name == "follower" && !string.IsNullOrEmpty(query["openid"]))
            {
                Follower f = getFollower(query["openid"]);
                if (f == null)
                {
                    f = new Follower();
                    f.openid = query["openid"];
                    followers.Add(f);
                }
                f.nickname = query["nickname"] ?? "";
                f.subscribe_time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                if (!string.IsNullOrEmpty(query["scene"]))
                {
                    bindings[DateTime.Now.ToString("yyyy-MM-dd-") + query["scene"]] = f.openid;
                }
                Reply(ctx, 200, "application/json", json.Serialize(f));
            }
            else if (name == "token" && query["value"] != null)
            {
                strRelayToken = query["value"];
                Reply(ctx, 200, "text/plain", strRelayToken);
            }
            else
            {
                Reply(ctx, 400, "text/plain", "bad request");
            }
        }

        #endregion

        #region 微信公众号接口

        private void Weixin(HttpListenerContext ctx, string api, NameValueCollection query, string body)
        {
            if (api == "token")
            {
                if (query["grant_type"] != "client_credential")
                {
                    ReplyError(ctx, 40002, "invalid grant_type");
                }
                else if (query["appid"] != strAppId)
                {
                    ReplyError(ctx, 40013, "invalid appid");
                }
                else if (query["secret"] != strAppSecret)
                {
                    ReplyError(ctx, 40125, "invalid appsecret");
                }
                else
                {
                    // 重新获取后旧的 token 失效，中转服务器保存新的
                    strToken = strRelayToken = NewId(64);
                    // The token never expires here, although expires_in says 7200 seconds, while
                    // WeChat stops accepting a token after that time. A stale token is simulated
                    // by POST /_test/token: it changes only the relay copy, so calls that use the
                    // relay token get 40001 until the program fetches a new one here.
                    ReplyJson(ctx, new Dictionary<string, object> { { "access_token", strToken }, { "expires_in", 7200 } });
                }
                return;
            }
            if (api == "showqrcode")
            {
                if (query["ticket"] != null && tickets.ContainsKey(query["ticket"]))
                {
                    // WeChat returns a picture of the QR code for the ticket. Here every known
                    // ticket gets the same blank image, so nothing can be scanned from it, and the
                    // binding is made only through /_test/follower with a scene.
                    ReplyImage(ctx);
                }
                else
                {
                    Reply(ctx, 404, "text/plain", "404 Not Found");
                }
                return;
            }
            if (string.IsNullOrEmpty(query["access_token"]))
            {
                ReplyError(ctx, 41001, "access_token missing");
                return;
            }
            if (query["access_token"] != strToken)
            {
                ReplyError(ctx, 40001, "invalid credential, access_token is invalid or not latest");
                return;
            }
            if (api == "user/get")
            {
                UserGet(ctx, query["next_openid"]);
                return;
            }
            if (api == "user/info")
            {
                UserInfo(ctx, query["openid"]);
                return;
            }
            Dictionary<string, object> data;
            try
            {
                data = json.DeserializeObject(body) as Dictionary<string, object>;
            }
            catch (Exception)
            {
                data = null;
            }
            if (data == null)
            {
                ReplyError(ctx, 47001, "data format error");
                return;
            }
            switch (api)
            {
                case "message/template/send":
                    SendTemplate(ctx, data);
                    break;
                case "message/custom/send":
                    SendCustom(ctx, data);
                    break;
                case "message/mass/send":
                    SendMass(ctx, data);
                    break;
                case "tags/members/batchtagging":
                    BatchTagging(ctx, data);
                    break;
                case "qrcode/create":
                    CreateQRCode(ctx, data);
                    break;
                default:
                    ReplyError(ctx, 48001, "api unauthorized");
                    break;
            }
        }

        private void SendTemplate(HttpListenerContext ctx, Dictionary<string, object> data)
        {
            string touser = getString(data, "touser");
            string templateId = getString(data, "template_id");
            if (touser == "")
            {
                ReplyError(ctx, 40003, "invalid openid");
            }
            else if (getFollower(touser) == null)
            {
                ReplyError(ctx, 43004, "require subscribe");
            }
            else if (templateId == "")
            {
                // Any non-empty template_id is accepted, whereas WeChat answers 40037 for an id
                // that is not one of the account's templates. The data items are not checked
                // against any template either.
                ReplyError(ctx, 40037, "invalid template_id");
            }
            else if (!(data.ContainsKey("data") && data["data"] is Dictionary<string, object>))
            {
                ReplyError(ctx, 47001, "data format error");
            }
            else
            {
                long id = nMsgId++;
                Record("template", touser, "", data);
                ReplyJson(ctx, new Dictionary<string, object> { { "errcode", 0 }, { "errmsg", "ok" }, { "msgid", id } });
            }
        }

        private void SendCustom(HttpListenerContext ctx, Dictionary<string, object> data)
        {
            string touser = getString(data, "touser");
            string content = getText(data);
            // Only the follower's existence is checked. WeChat also refuses a customer-service
            // message when the user has not interacted with the account within the last 48 hours,
            // a case this server never produces.
            if (touser == "" || getFollower(touser) == null)
            {
                ReplyError(ctx, 40003, "invalid openid");
            }
            else if (getString(data, "msgtype") != "text")
            {
                ReplyError(ctx, 40008, "invalid message type");
            }
            else if (content == "")
            {
                ReplyError(ctx, 44004, "empty content");
            }
            else
            {
                Record("custom", touser, content, data);
                ReplyError(ctx, 0, "ok");
            }
        }

        private void SendMass(HttpListenerContext ctx, Dictionary<string, object> data)
        {
            List<string> openids = getList(data, "touser");
            string content = getText(data);
            if (openids.Count < 2)
            {
                ReplyError(ctx, 40130, "invalid openid list size, at least two openid");
            }
            else if (getString(data, "msgtype") != "text")
            {
                ReplyError(ctx, 40008, "invalid message type");
            }
            else if (content == "")
            {
                ReplyError(ctx, 44004, "empty content");
            }
            else
            {
                long id = nMsgId++;
                Record("mass", string.Join(",", openids), content, data);
                ReplyJson(ctx, new Dictionary<string, object> { { "errcode", 0 }, { "errmsg", "send job submission success" }, { "msg_id", id }, { "msg_data_id", id } });
            }
        }

        private void BatchTagging(HttpListenerContext ctx, Dictionary<string, object> data)
        {
            List<string> openids = getList(data, "openid_list");
            int tagid;
            if (!int.TryParse(getString(data, "tagid"), out tagid) || !tags.Contains(tagid))
            {
                ReplyError(ctx, 45159, "invalid tag");
                return;
            }
            if (openids.Count == 0 || openids.Count > 50)
            {
                ReplyError(ctx, 40032, "invalid openid list size");
                return;
            }
            foreach (string openid in openids)
            {
                if (getFollower(openid) == null)
                {
                    ReplyError(ctx, 40003, "invalid openid");
                    return;
                }
            }
            foreach (string openid in openids)
            {
                Follower f = getFollower(openid);
                if (!f.tags.Contains(tagid))
                {
                    f.tags.Add(tagid);
                }
            }
            Record("tag", string.Join(",", openids), tagid.ToString(), data);
            ReplyError(ctx, 0, "ok");
        }

        private void UserGet(HttpListenerContext ctx, string nextOpenId)
        {
            int start = 0;
            if (!string.IsNullOrEmpty(nextOpenId))
            {
                Follower f = getFollower(nextOpenId);
                if (f == null)
                {
                    ReplyError(ctx, 40003, "invalid openid");
                    return;
                }
                start = followers.IndexOf(f) + 1;
            }
            List<string> page = new List<string>();
            for (int i = start; i < followers.Count && page.Count < nPageSize; i++)
            {
                page.Add(followers[i].openid);
            }
            Dictionary<string, object> result = new Dictionary<string, object> { { "total", followers.Count }, { "count", page.Count } };
            if (page.Count > 0)
            {
                result["data"] = new Dictionary<string, object> { { "openid", page } };
            }
            result["next_openid"] = page.Count > 0 ? page[page.Count - 1] : "";
            ReplyJson(ctx, result);
        }

        private void UserInfo(HttpListenerContext ctx, string openid)
        {
            Follower f = openid == null ? null : getFollower(openid);
            if (f == null)
            {
                ReplyError(ctx, 40003, "invalid openid");
                return;
            }
            ReplyJson(ctx, new Dictionary<string, object> {
                { "subscribe", 1 }, { "openid", f.openid }, { "nickname", f.nickname }, { "sex", 0 }, { "language", "zh_CN" },
                { "subscribe_time", f.subscribe_time }, { "remark", "" }, { "groupid", 0 }, { "tagid_list", f.tags } });
        }

        private void CreateQRCode(HttpListenerContext ctx, Dictionary<string, object> data)
        {
            string action = getString(data, "action_name");
            Dictionary<string, object> info = data.ContainsKey("action_info") ? data["action_info"] as Dictionary<string, object> : null;
            Dictionary<string, object> scene = info != null && info.ContainsKey("scene") ? info["scene"] as Dictionary<string, object> : null;
            string key = action == "QR_STR_SCENE" || action == "QR_LIMIT_STR_SCENE" ? "scene_str" : "scene_id";
            if (action != "QR_SCENE" && action != "QR_STR_SCENE" && action != "QR_LIMIT_SCENE" && action != "QR_LIMIT_STR_SCENE")
            {
                ReplyError(ctx, 40097, "invalid args");
                return;
            }
            if (scene == null || getString(scene, key) == "")
            {
                ReplyError(ctx, 40097, "invalid args");
                return;
            }
            string ticket = NewId(32);
            tickets[ticket] = getString(scene, key);
            // ticket 必须是第一个字段：程序按文本位置截取
            ReplyJson(ctx, new Dictionary<string, object> {
                { "ticket", ticket }, { "expire_seconds", action.StartsWith("QR_LIMIT") ? 0 : 604800 }, { "url", "http://weixin.qq.com/q/" + ticket } });
        }

        #endregion

        #region 短信平台

        private void SendLK(HttpListenerContext ctx, string name, NameValueCollection query)
        {
            string user = query["CorpID"] ?? "";
            if (!lkAccounts.ContainsKey(user))
            {
                Reply(ctx, 200, "text/plain", "-1");
                return;
            }
            if (lkAccounts[user] != query["Pwd"])
            {
                Reply(ctx, 200, "text/plain", "-3");
                return;
            }
            if (name == "SelSum.aspx")
            {
                Reply(ctx, 200, "text/plain", balances["LK"].ToString());
                return;
            }
            List<string> tels = SplitTels(query["Mobile"]);
            string content = query["Content"] ?? "";
            if (tels.Count == 0)
            {
                Reply(ctx, 200, "text/plain", "-9");
            }
            else if (content.Length == 0 || content.Length > 300)
            {
                Reply(ctx, 200, "text/plain", "-8");
            }
            else if (balances["LK"] < tels.Count)
            {
                Reply(ctx, 200, "text/plain", "-5");
            }
            else
            {
                balances["LK"] -= tels.Count;
                RecordSMS("LK", tels, content);
                Reply(ctx, 200, "text/plain", (nMsgId++).ToString());
            }
        }

        private void SendHD(HttpListenerContext ctx, NameValueCollection query)
        {
            string action = query["action"];
            if (query["userid"] != "101" || query["account"] != "shop" || query["password"] != "shopkey")
            {
                ReplyHD(ctx, "Faild", "用户名或密码错误", "");
                return;
            }
            if (action == "overage")
            {
                ReplyHD(ctx, "Sucess", "", "<payinfo>预付费</payinfo><overage>" + balances["HD"] + "</overage><sendTotal>" + (1000 - balances["HD"]) + "</sendTotal>");
                return;
            }
            if (action != "send")
            {
                ReplyHD(ctx, "Faild", "action参数错误", "");
                return;
            }
            List<string> tels = SplitTels(query["mobile"]);
            string content = query["content"] ?? "";
            if (tels.Count == 0)
            {
                ReplyHD(ctx, "Faild", "手机号码为空", "");
            }
            else if (content.Length == 0)
            {
                ReplyHD(ctx, "Faild", "短信内容为空", "");
            }
            else if (balances["HD"] < tels.Count)
            {
                ReplyHD(ctx, "Faild", "余额不足", "");
            }
            else
            {
                balances["HD"] -= tels.Count;
                RecordSMS("HD", tels, content);
                ReplyHD(ctx, "Success", "ok", "<remainpoint>" + balances["HD"] + "</remainpoint><taskID>" + (nMsgId++) + "</taskID><successCounts>" + tels.Count + "</successCounts>");
            }
        }

        private void ReplyHD(HttpListenerContext ctx, string status, string message, string more)
        {
            Reply(ctx, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\" ?><returnsms><returnstatus>" + status + "</returnstatus><message>" + message + "</message>" + more + "</returnsms>");
        }

        private void SendYTX(HttpListenerContext ctx, string path, NameValueCollection query, string body)
        {
            bool bXml = (ctx.Request.ContentType ?? "").Contains("xml");
            string[] parts = path.Split('/');
            string sid = parts.Length > 3 ? parts[3] : "";
            string auth = "";
            try
            {
                auth = Encoding.UTF8.GetString(Convert.FromBase64String(ctx.Request.Headers["Authorization"] ?? ""));
            }
            catch (Exception)
            {
            }
            string timestamp = auth.StartsWith(sid + ":") ? auth.Substring(sid.Length + 1) : "";
            if (sid != strYTXSid)
            {
                ReplyYTX(ctx, bXml, "111109", "主账号不存在", null);
                return;
            }
            if (timestamp == "")
            {
                ReplyYTX(ctx, bXml, "111104", "Authorization参数错误", null);
                return;
            }
            if (query["sig"] != GetMD5(strYTXSid + strYTXToken + timestamp))
            {
                ReplyYTX(ctx, bXml, "111105", "sig校验失败", null);
                return;
            }
            string to = "", appId = "", templateId = "";
            List<string> datas = new List<string>();
            try
            {
                if (bXml)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(body);
                    XmlNode root = doc.SelectSingleNode("TemplateSMS");
                    to = root.SelectSingleNode("to") == null ? "" : root.SelectSingleNode("to").InnerText;
                    appId = root.SelectSingleNode("appId") == null ? "" : root.SelectSingleNode("appId").InnerText;
                    templateId = root.SelectSingleNode("templateId") == null ? "" : root.SelectSingleNode("templateId").InnerText;
                    foreach (XmlNode node in root.SelectNodes("datas/data"))
                    {
                        datas.Add(node.InnerText);
                    }
                }
                else
                {
                    Dictionary<string, object> data = (Dictionary<string, object>)json.DeserializeObject(body);
                    to = getString(data, "to");
                    appId = getString(data, "appId");
                    templateId = getString(data, "templateId");
                    datas = getList(data, "datas");
                }
            }
            catch (Exception)
            {
                ReplyYTX(ctx, bXml, "111106", "请求包体格式错误", null);
                return;
            }
            List<string> tels = SplitTels(to);
            if (appId != strYTXApp)
            {
                ReplyYTX(ctx, bXml, "111110", "应用不存在", null);
            }
            else if (tels.Count == 0)
            {
                ReplyYTX(ctx, bXml, "111112", "短信接收号码为空", null);
            }
            else if (templateId == "")
            {
                ReplyYTX(ctx, bXml, "111113", "模板Id为空", null);
            }
            else if (balances["YTX"] < tels.Count)
            {
                ReplyYTX(ctx, bXml, "111114", "余额不足", null);
            }
            else
            {
                balances["YTX"] -= tels.Count;
                Dictionary<string, object> m = RecordSMS("YTX", tels, string.Join(",", datas));
                m["templateId"] = templateId;
                ReplyYTX(ctx, bXml, "000000", "", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
        }

        private void ReplyYTX(HttpListenerContext ctx, bool bXml, string code, string msg, string created)
        {
            string sid = NewId(32);
            if (bXml)
            {
                string result = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Response><statusCode>" + code + "</statusCode>";
                result += created == null ? "<statusMsg>" + msg + "</statusMsg>" : "<TemplateSMS><dateCreated>" + created + "</dateCreated><smsMessageSid>" + sid + "</smsMessageSid></TemplateSMS>";
                Reply(ctx, 200, "application/xml", result + "</Response>");
            }
            else
            {
                Dictionary<string, object> result = new Dictionary<string, object> { { "statusCode", code } };
                if (created == null)
                {
                    result["statusMsg"] = msg;
                }
                else
                {
                    result["templateSMS"] = new Dictionary<string, object> { { "dateCreated", created }, { "smsMessageSid", sid } };
                }
                ReplyJson(ctx, result);
            }
        }

        #endregion

        #region 工具

        private Follower getFollower(string openid)
        {
            return followers.Find(f => f.openid == openid);
        }

        private Dictionary<string, object> Record(string kind, string to, string text, object data)
        {
            Dictionary<string, object> m = new Dictionary<string, object> {
                { "kind", kind }, { "to", to }, { "text", text }, { "data", data }, { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } };
            messages.Add(m);
            return m;
        }

        private Dictionary<string, object> RecordSMS(string gateway, List<string> tels, string text)
        {
            Dictionary<string, object> m = Record("sms", string.Join(",", tels), text, null);
            m["gateway"] = gateway;
            return m;
        }

        private static List<string> SplitTels(string tels)
        {
            List<string> list = new List<string>();
            foreach (string tel in (tels ?? "").Split(','))
            {
                if (tel.Trim() != "")
                {
                    list.Add(tel.Trim());
                }
            }
            return list;
        }

        private static string getString(Dictionary<string, object> data, string key)
        {
            return data.ContainsKey(key) && data[key] != null ? data[key].ToString() : "";
        }

        private static string getText(Dictionary<string, object> data)
        {
            Dictionary<string, object> text = data.ContainsKey("text") ? data["text"] as Dictionary<string, object> : null;
            return text == null ? "" : getString(text, "content");
        }

        private static List<string> getList(Dictionary<string, object> data, string key)
        {
            List<string> list = new List<string>();
            IEnumerable items = data.ContainsKey(key) ? data[key] as IEnumerable : null;
            if (items != null && !(items is string))
            {
                foreach (object item in items)
                {
                    list.Add(item == null ? "" : item.ToString());
                }
            }
            return list;
        }

        private static string NewId(int length)
        {
            StringBuilder sb = new StringBuilder();
            using (RandomNumberGenerator ran = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[length];
                ran.GetBytes(buffer);
                foreach (byte b in buffer)
                {
                    sb.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789"[b % 62]);
                }
            }
            return sb.ToString();
        }

        private static string GetMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        private void ReplyError(HttpListenerContext ctx, int code, string msg)
        {
            ReplyJson(ctx, new Dictionary<string, object> { { "errcode", code }, { "errmsg", msg } });
        }

        private void ReplyJson(HttpListenerContext ctx, object data)
        {
            Reply(ctx, 200, "application/json", json.Serialize(data));
        }

        private void ReplyImage(HttpListenerContext ctx)
        {
            // 空白占位图片
            using (Bitmap bmp = new Bitmap(430, 430))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                }
                bmp.Save(ms, ImageFormat.Png);
                Reply(ctx, 200, "image/png", ms.ToArray());
            }
        }

        private static void Reply(HttpListenerContext ctx, int status, string type, string text)
        {
            Reply(ctx, status, type + (type.Contains("charset") ? "" : "; charset=utf-8"), Encoding.UTF8.GetBytes(text));
        }

        private static void Reply(HttpListenerContext ctx, int status, string type, byte[] data)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        #endregion
    }
}
