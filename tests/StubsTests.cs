/*
 * Calls Speaker and Utility.CreateShortcut as the program does under Mono. It checks that the
 * speech text reaches the console and that the shortcut is written as key=value text. It then
 * sends a Weixin group message to a local HttpListener that answers a token request and an error
 * code, recording each request so the exact POST can be matched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace CYVADOR.Tests
{
    // The stand-ins in stubs/ as the program reaches them under Mono.
    [Collection("db")]
    public class StubsTests
    {
        static readonly Type SpeakerType = Type.GetType("CYVADOR.Speaker, CYVADOR");

        [Fact]
        public void SpeakerAndShortcutRunUnderMono()
        {
            TestDb.Reset();
            // Console.Out is swapped for a StringWriter and restored in finally, so a throwing
            // call cannot leave later output redirected.
            TextWriter old = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                Ui.Call(SpeakerType, "Speak", "欢迎光临", true, false);
                Ui.Call(SpeakerType, "setVolume", 50);
                // winmm through the dllmap to libwinapi.so
                Ui.Call(SpeakerType, "getVolume");
            }
            finally
            {
                Console.SetOut(old);
            }
            Assert.Contains("欢迎光临", sw.ToString());

            string dir = Path.Combine(Path.GetTempPath(), "cyvador-shortcut");
            // The file is written as ixlezo.lnk inside dir, and its WorkingDirectory is the folder
            // of the target path.
            Utility.CreateShortcut(dir, "ixlezo", "/opt/ixlezo/CYVADOR.exe", "会员管理");
            string lnk = File.ReadAllText(Path.Combine(dir, "ixlezo.lnk"));
            Assert.Contains("TargetPath=/opt/ixlezo/CYVADOR.exe", lnk);
            Assert.Contains("WorkingDirectory=/opt/ixlezo", lnk);
            Assert.Contains("Description=会员管理", lnk);
        }

        [Fact]
        public void GroupMessageErrorCodeReachesCaller()
        {
            TestDb.Reset();
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // for the HttpListener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string host = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            List<string> requests = new List<string>();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(host + "/");
            listener.Start();
            Thread th = new Thread(() =>
            {
                try
                {
                    // Requests are served one at a time until listener.Stop makes GetContext
                    // throw. The empty catch absorbs that to end the thread, and IsBackground
                    // keeps the thread from holding the process open.
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        requests.Add(c.Request.HttpMethod + " " + c.Request.RawUrl + " " + body);
                        // /token.txt answers with TESTTOKEN; every other path gets errcode 45002.
                        string answer = c.Request.RawUrl == "/token.txt" ? "TESTTOKEN"
                            : "{\"errcode\":45002,\"errmsg\":\"content size out of limit\"}";
                        byte[] b = Encoding.UTF8.GetBytes(answer);
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            });
            th.IsBackground = true;
            th.Start();
            try
            {
                Settings.setSettingString("WeixinHost", host);
                TestDb.Config("EnableWeixin", "是");
                TestDb.Config("AccessTokenURL_PC", host + "/token.txt");
                // ok starts true, so Assert.False shows the call itself returned false.
                bool ok = true;
                List<string> boxes;
                using (MySqlHelper mysql = new MySqlHelper())
                {
                    boxes = Ui.Run(() => ok = Utility.SendWeixinGroupMessage(mysql, new string[] { "o1", "o2" }, "本周会员日"));
                }
                Assert.False(ok);
                // Errcode 45002 must yield exactly one collected string containing 超过字数限制. The
                // send must be a POST with the fetched token in the query and both openids in
                // touser.
                Assert.Single(boxes);
                Assert.Contains("超过字数限制", boxes[0]);
                Assert.Contains("POST /cgi-bin/message/mass/send?access_token=TESTTOKEN {\"touser\":[\"o1\",\"o2\"],\"msgtype\":\"text\",\"text\":{\"content\":\"本周会员日\"}}", requests);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
