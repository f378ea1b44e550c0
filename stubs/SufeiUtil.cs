// 替身：SufeiUtil（苏飞 HttpHelper），NuGet 上没有。
// 只有 Utility.cs 和 BindWeixin.cs 用到的成员，基于 HttpWebRequest。
// 和原库一样不抛异常：出错的应答也返回状态码和内容，连不上时 Html 为错误信息。
using System;
using System.IO;
using System.Net;
using System.Text;

namespace SufeiUtil
{
    public enum ResultType
    {
        String,
        Byte
    }

    /// <summary>
    /// The SufeiUtil library's HttpItem also has settings such as Encoding, Timeout, ContentType,
    /// Cookie and Header. None of them exist here, so each request keeps the HttpWebRequest
    /// defaults, and the reply text is decoded only by the charset in its Content-Type.
    /// </summary>
    public class HttpItem
    {
        public string URL { get; set; }
        public string Method { get; set; } = "GET";
        public string Postdata { get; set; }
        public ResultType ResultType { get; set; } = ResultType.String;
    }

    public class HttpResult
    {
        public HttpStatusCode StatusCode { get; set; }
        public string Html { get; set; }
        public byte[] ResultByte { get; set; }
    }

    public class HttpHelper
    {
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = item.Method.ToUpper();
                if (request.Method == "POST" && item.Postdata != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(item.Postdata);
                    request.ContentLength = data.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(data, 0, data.Length);
                    }
                }
                try
                {
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        GetData(item, response, result);
                    }
                }
                catch (WebException ex)
                {
                    if (ex.Response == null)
                    {
                        throw;
                    }
                    using (HttpWebResponse response = (HttpWebResponse)ex.Response)
                    {
                        GetData(item, response, result);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Html = ex.Message;
            }
            return result;
        }

        private static void GetData(HttpItem item, HttpWebResponse response, HttpResult result)
        {
            result.StatusCode = response.StatusCode;
            MemoryStream ms = new MemoryStream();
            using (Stream s = response.GetResponseStream())
            {
                s.CopyTo(ms);
            }
            byte[] bytes = ms.ToArray();
            //应答头没有给出 charset 时按 UTF-8
            Encoding encoding = Encoding.UTF8;
            string strType = response.ContentType ?? "";
            int nIndex = strType.ToLower().IndexOf("charset=");
            if (nIndex >= 0)
            {
                try
                {
                    encoding = Encoding.GetEncoding(strType.Substring(nIndex + 8).Split(';')[0].Trim('"', ' '));
                }
                catch (ArgumentException)
                {
                }
            }
            result.Html = encoding.GetString(bytes);
            if (item.ResultType == ResultType.Byte)
            {
                result.ResultByte = bytes;
            }
        }
    }
}
