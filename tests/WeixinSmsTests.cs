/*
 * Each test resets the database, starts a StandIn HTTP server on a free loopback port, and points
 * every WeChat and SMS host setting and URL config at it. It then drives the program's forms or
 * static methods and reads back what the server recorded at /_test/messages. Post seeds server
 * state (followers, tokens) through /_test routes, Messages fetches the recorded list, and Value
 * walks into its nested JSON. Ui.Run answers the dialogs a handler opens, and tests assert on the
 * message-box texts it returns. The "db" collection keeps these tests from running in parallel
 * with others sharing the database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using StandInServer;
using Xunit;

namespace CYVADOR.Tests
{
    // WeChat notices and SMS as the program sends them, received by the stand-in server (stubs/server).
    [Collection("db")]
    public class WeixinSmsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own server, and Dispose
        /// stops it.
        /// </summary>
        StandIn server;
        string strBase;

        public WeixinSmsTests()
        {
            TestDb.Reset();
            // Binding to port 0 makes the OS pick a free port, and the listener is stopped so
            // StandIn can bind that port itself.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new StandIn(port);
            server.Start();
            strBase = server.getBaseUrl();
            // All five hosts get the same base URL, so whichever WeChat host or SMS gateway the
            // code picks reaches the local server.
            foreach (string key in new[] { "WeixinHost", "WeixinMpHost", "SMSHostLK", "SMSHostHD", "SMSHostYTX" })
            {
                Settings.setSettingString(key, strBase);
            }
            TestDb.Config("AccessTokenURL_PC", strBase + "/weixin/");
            TestDb.Config("OpenIDURL_PC", strBase + "/weixin/");
            TestDb.Config("QRcodeURL_PC", strBase + "/weixin/qrcode_8cm.jpg");
            TestDb.Config("SMSUser", "shop");
            TestDb.Config("SMSKey", "shopkey");
            TestDb.Config("SMSId", "101");
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Sends an empty-body POST; WebClient throws a WebException on an error status, so a
        /// rejected seed call fails the test.
        /// </summary>
        void Post(string pathAndQuery)
        {
            using (WebClient wc = new WebClient())
            {
                wc.UploadString(strBase + pathAndQuery, "");
            }
        }

        // What the stand-in has received; waits up to 10 s for SMS sent from a thread.
        List<Dictionary<string, object>> Messages(int nAtLeast = 0)
        {
            // Each pass downloads the whole list. With the default nAtLeast of 0 the first pass
            // returns. With 1 it retries every 100 ms until something arrives. After 10 s it
            // returns the short list instead of throwing, so the caller's assertion reports the
            // mismatch.
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                using (WebClient wc = new WebClient())
                {
                    // UTF-8 is set explicitly so the Chinese message bodies decode intact and
                    // compare equal.
                    wc.Encoding = System.Text.Encoding.UTF8;
                    // JavaScriptSerializer yields object[] for a JSON array and Dictionary<string,
                    // object> for each object, so the response must be an array of objects.
                    foreach (object o in (object[])new JavaScriptSerializer().DeserializeObject(wc.DownloadString(strBase + "/_test/messages")))
                    {
                        list.Add((Dictionary<string, object>)o);
                    }
                }
                if (list.Count >= nAtLeast || sw.ElapsedMilliseconds > 10000)
                {
                    return list;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Walks a dotted path one dictionary level per segment: "data.template_id" reads
        /// m["data"]["template_id"]. A missing key throws KeyNotFoundException.
        /// </summary>
        static string Value(Dictionary<string, object> m, string path)
        {
            object o = m;
            foreach (string key in path.Split('.'))
            {
                o = ((Dictionary<string, object>)o)[key];
            }
            return o.ToString();
        }

        // The recharge dialog confirmed for card 1001, as btnRecharge_Click gets it back.
        static Recharge RechargeMember(MySqlHelper mysql, string amount)
        {
            // Enters card 1001 and the amount, then clicks button1_Click. Message boxes get the
            // default OK, and any other dialog is confirmed with OK by the onDialog lambda. The
            // asserted result is the Recharge form's own DialogResult.
            Recharge re = new Recharge(mysql, LoadConfig.LoadMember(mysql));
            Ui.Set(re, "tbKeyword", "1001");
            Ui.Set(re, "tbAmount", amount);
            Ui.Run(() => Ui.Click(re, "button1_Click"), dlg => { dlg.DialogResult = DialogResult.OK; return true; });
            Assert.Equal(DialogResult.OK, re.DialogResult);
            return re;
        }

        void AddFollowingMember()
        {
            // The member starts with balance 100 and openid oZhang, and the Post registers that
            // openid as a follower so the send has a recipient.
            TestDb.Exec("insert into member (memID, name, tel, openid, balance) values ('1001', '张三', '13800000001', 'oZhang', 100)");
            Post("/_test/follower?openid=oZhang&nickname=" + Uri.EscapeDataString("张三"));
            TestDb.Config("EnableWeixin", "是");
            // The LM template is blanked and TPL_RECHARGE set, so the notice the first test checks
            // carries template_id TPL_RECHARGE.
            TestDb.Config("WeixinTemplateRechargeLM", "");
            TestDb.Config("WeixinTemplateRechargeWithoutLargess", "TPL_RECHARGE");
        }

        [Fact]
        public void RechargeNoticeReachesTheMembersWeixin()
        {
            AddFollowingMember();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Recharge re = RechargeMember(mysql, "200");
                // bSent starts false, so Assert.True proves the call actually returned true.
                bool bSent = false;
                List<string> boxes = Ui.Run(() => bSent = Form1.SendWeixinRecharge(mysql, re));
                Assert.Empty(boxes);
                Assert.True(bSent);
            }
            // No minimum count is given, so this relies on the notice being recorded by the time
            // SendWeixinRecharge returns.
            Dictionary<string, object> m = Assert.Single(Messages());
            Assert.Equal("template", m["kind"]);
            Assert.Equal("oZhang", m["to"]);
            Assert.Equal("TPL_RECHARGE", Value(m, "data.template_id"));
            // keyword2 holds the amount. keyword3 is the new balance: 100 + 200 = 300, checked
            // with StartsWith because the value may continue past "300元".
            Assert.Equal("200元", Value(m, "data.data.keyword2.value"));
            Assert.StartsWith("300元", Value(m, "data.data.keyword3.value"));
        }

        // A token the WeChat side did not issue (a stale relay file) is refused with 40001; the notice
        // reports the failure and returns false, so btnRecharge_Click falls back to SMS.
        [Fact]
        public void StaleTokenIsRefusedAndTheNoticeFails()
        {
            AddFollowingMember();
            Post("/_test/token?value=stale-token");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Recharge re = RechargeMember(mysql, "200");
                // bSent starts true, so Assert.False proves the call returned false rather than
                // never assigning.
                bool bSent = true;
                List<string> boxes = Ui.Run(() => bSent = Form1.SendWeixinRecharge(mysql, re));
                Assert.False(bSent);
                string box = Assert.Single(boxes);
                Assert.StartsWith("微信通知发送失败", box);
                Assert.Contains("40001", box);
            }
            // The refused token leaves the server with nothing recorded.
            Assert.Empty(Messages());
        }

        // 微信消息 (Ctrl+Z) → 回复 → ReWeChat 发送: a custom text message to the sender's openid.
        [Fact]
        public void ReplyFromTheInboxReachesTheFollower()
        {
            Post("/_test/follower?openid=oLi&nickname=li");
            TestDb.Exec("insert into message (memID, openid, name, content, time, beread) values ('1002', 'oLi', '李四', '明天几点开门？', now(), '否')");
            WeChatList wcl = new WeChatList();
            // Selects the only message row so btnRe_Click has a message to reply to.
            Ui.Field<ListBox>(wcl, "lbWeChat").SelectedIndex = 0;
            // The handler fills the reply dialog and sends from inside it. Returning true stops
            // Ui.Run from cancelling the dialog and adding an unhandled-dialog entry.
            List<string> boxes = Ui.Run(() => Ui.Click(wcl, "btnRe_Click"), dlg =>
            {
                Ui.Set(dlg, "tbText", "早上十点开门");
                Ui.Click(dlg, "btnSend_Click");
                return true;
            });
            Assert.Empty(boxes);
            Dictionary<string, object> m = Assert.Single(Messages());
            Assert.Equal("custom", m["kind"]);
            Assert.Equal("oLi", m["to"]);
            Assert.Equal("早上十点开门", m["text"]);

            // Someone who has unfollowed is refused, and the code says so.
            TestDb.Exec("insert into message (memID, openid, name, content, time, beread) values ('1003', 'oGone', '王五', '在吗', now(), '否')");
            wcl = new WeChatList();
            Ui.Field<ListBox>(wcl, "lbWeChat").SelectedIndex = 0;
            boxes = Ui.Run(() => Ui.Click(wcl, "btnRe_Click"), dlg =>
            {
                Ui.Set(dlg, "tbText", "在的");
                Ui.Click(dlg, "btnSend_Click");
                return true;
            });
            Assert.Equal(new[] { "超过回复时间期限或是已经取消关注，请通过其他方式回复" }, boxes);
            // Still one message: the refused reply added nothing.
            Assert.Single(Messages());
        }

        // The member list's 微信 column: the follower list (user/get) tells bound members from those who left.
        [Fact]
        public void MemberListShowsWhoFollows()
        {
            Post("/_test/follower?openid=oZhang&nickname=z");
            Post("/_test/follower?openid=oOther&nickname=o");
            // The three openids cover the three states: one in the follower list, one not in it,
            // and one empty.
            TestDb.Exec("insert into member (memID, name, openid) values ('1001', '张三', 'oZhang'), ('1002', '李四', 'oGone'), ('1003', '王五', '')");
            Settings.setSettingString("MemberListDisplay", "卡号,姓名,微信");
            Settings.setSettingString("DisplayMemberType", "所有会员类型:");
            Settings.setSettingString("SortBy", "memID asc");
            // Static state on Form1 outlives each test instance, so lsUserList is cleared through
            // reflection before the list is loaded.
            Ui.SetField(typeof(Form1), "lsUserList", null);
            ListBox lb = new ListBox();
            using (MySqlHelper mysql = new MySqlHelper())
            {
                Form1.LoadDataToListBox(mysql, LoadConfig.LoadMember(mysql), lb);
            }
            Assert.Equal(3, lb.Items.Count);
            // Each column is followed by ",\t", the last one included.
            Assert.Equal("1001,\t张三,\t已绑定,\t", (string)lb.Items[0]);
            Assert.Equal("1002,\t李四,\t未关注,\t", (string)lb.Items[1]);
            Assert.Equal("1003,\t王五,\t未绑定,\t", (string)lb.Items[2]);
        }

        // 绑定微信: the QR code for the six-digit code comes from qrcode/create and showqrcode (the fallback
        // image is absent here); once the member scans it and sends the code, the poll gets the openid.
        [Fact]
        public void BindingGetsTheOpenidOfTheScan()
        {
            TestDb.Config("QRcodeURL_PC", strBase + "/weixin/none.txt");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                BindWeixin bw = null;
                // The constructor runs inside Ui.Run so any box it shows is captured; the empty
                // list proves none appeared.
                Assert.Empty(Ui.Run(() => bw = new BindWeixin(mysql)));
                Assert.NotNull(Ui.Field<PictureBox>(bw, "pbCR").Image);
                // The tick handler is called directly instead of waiting on the timer. Before any
                // scan, the openid is still empty.
                Ui.Click(bw, "timer1_Tick");
                Assert.Equal("", bw.getOpenID());

                string code = Ui.Field<TextBox>(bw, "tbRandomCode").Text;
                // The scene parameter carries the six-digit code from tbRandomCode, tying the new
                // follower to this binding.
                Post("/_test/follower?openid=oNew&nickname=new&scene=" + code);
                Ui.Click(bw, "timer1_Tick");
                Assert.Equal("oNew", bw.getOpenID());
                Assert.Equal(DialogResult.OK, bw.DialogResult);
            }
        }

        // 群发短信 to all members through the LK gateway, with the opt-out suffix.
        [Fact]
        public void GroupSmsReachesTheGateway()
        {
            TestDb.Config("SMSServer", "LK");
            // The member with an empty tel is expected to be left out of the recipient list.
            TestDb.Exec("insert into member (memID, name, tel) values ('1001', '张三', '13800000001'), ('1002', '李四', '13800000002'), ('1003', '王五', '')");
            using (MySqlHelper mysql = new MySqlHelper())
            {
                GroupSMS gs = new GroupSMS(mysql);
                // Set parses "true" into Checked for each check box.
                Ui.Set(gs, "cbSystem", "true");
                Ui.Set(gs, "cbAll", "true");
                Ui.Set(gs, "tbSMS", "本周六会员日全场八折");
                Assert.Empty(Ui.Run(() => Ui.Click(gs, "btnSend_Click")));
            }
            // Messages(1) waits because the SMS goes out from a thread and may arrive after
            // btnSend_Click returns.
            Dictionary<string, object> m = Assert.Single(Messages(1));
            Assert.Equal("LK", m["gateway"]);
            string[] tels = ((string)m["to"]).Split(',');
            // Sorting makes the comparison independent of the order in which the numbers were
            // sent.
            Array.Sort(tels);
            Assert.Equal(new[] { "13800000001", "13800000002" }, tels);
            Assert.Equal("本周六会员日全场八折，拒收请回复R", m["text"]);
        }
    }
}
