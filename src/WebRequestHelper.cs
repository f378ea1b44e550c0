/*
 * Sends postData as a UTF-8, form-encoded POST to posturl and returns the response body as text.
 * Any exception is caught and turned into a JSON-shaped string with errcode -2 and the exception
 * message as errmsg, so callers receive a string instead of an exception.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web.Script.Serialization;

namespace CYVADOR
{
    public class WebRequestHelper
    {
        public static string WebRequestPostOrGet(string posturl, string postData)
        {

            Stream outstream = null;

            Stream instream = null;

            StreamReader sr = null;

            HttpWebResponse response = null;

            HttpWebRequest request = null;

            Encoding encoding = System.Text.Encoding.UTF8;

            // The body is encoded before the request is built, so ContentLength counts bytes
            // rather than characters; for example, one Chinese character is three bytes in UTF-8.
            byte[] data = encoding.GetBytes(postData);



            // 准备请求...

            try
            {
                // 设置参数

                request = WebRequest.Create(posturl) as HttpWebRequest;

                // A new cookie container is made for each call, so no cookies carry over between
                // calls.
                CookieContainer cookieContainer = new CookieContainer();

                request.CookieContainer = cookieContainer;

                request.AllowAutoRedirect = true;

                request.Method = "POST";

                request.ContentType = "application/x-www-form-urlencoded";

                request.ContentLength = data.Length;

                outstream = request.GetRequestStream();

                outstream.Write(data, 0, data.Length);

                outstream.Close();
                //发送请求并获取相应回应数据

                response = request.GetResponse() as HttpWebResponse;

                //直到request.GetResponse()程序才开始向目标网页发送Post请求

                instream = response.GetResponseStream();

                sr = new StreamReader(instream, encoding);

                //返回结果网页（html）代码

                string content = sr.ReadToEnd();

                return content;

            }
            catch (Exception ex)
            {
                string err = ex.Message;

                // The doubled braces are literal braces in string.Format; a message "timeout"
                // gives {"errcode":-2,"errmsg":"timeout"}.
                return string.Format("{{\"errcode\":-2,\"errmsg\":\"{0}\"}}",err);
            }
        }
    }
}
