// 替身：Senparc.Weixin（微信公众号 SDK），NuGet 上没有。
// 只有代码调用的命名空间、类型和成员。每个接口按公众平台文档发出真实的请求（POST JSON），
// 地址前缀是 Config.ApiMpHost；应答的 errcode 不为 0 时和原 SDK 一样抛出 ErrorJsonResultException。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Senparc.Weixin.Entities;
using Senparc.Weixin.Exceptions;
using Senparc.Weixin.MP.AdvancedAPIs.GroupMessage;
using Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
using Senparc.Weixin.MP.CommonAPIs;

namespace Senparc.Weixin
{
    /// <summary>
    /// Only the success code is a named member here, while Senparc's ReturnCode names many error
    /// codes as members; any other errcode read from a reply becomes a value of this enum with no
    /// member name.
    /// </summary>
    public enum ReturnCode
    {
        请求成功 = 0
    }

    public static class Config
    {
        public const int TIME_OUT = 10000;

        /// <summary>
        /// 微信接口地址，末尾没有斜杠。设置 WeixinHost 不为空时用它。
        /// </summary>
        public static string ApiMpHost
        {
            get
            {
                string strHost = CYVADOR.Settings.getSettingString("WeixinHost");
                return string.IsNullOrEmpty(strHost) ? "https://api.weixin.qq.com" : strHost;
            }
        }
    }
}

namespace Senparc.Weixin.Entities
{
    public abstract class BaseJsonResult
    {
        public string errmsg { get; set; }

        public abstract int ErrorCodeValue { get; }
    }

    public class WxJsonResult : BaseJsonResult
    {
        public ReturnCode errcode { get; set; }

        public override int ErrorCodeValue
        {
            get { return (int)errcode; }
        }
    }
}

namespace Senparc.Weixin.Exceptions
{
    public class ErrorJsonResultException : Exception
    {
        public WxJsonResult JsonResult { get; set; }

        public ErrorJsonResultException(string message, WxJsonResult jsonResult) : base(message)
        {
            JsonResult = jsonResult;
        }
    }
}

namespace Senparc.Weixin.MP.CommonAPIs
{
    public static class CommonJsonSend
    {
        /// <summary>
        /// 把 data 以 JSON POST 到 urlFormat（{0} 换成 accessToken），应答解析为 T。
        /// </summary>
        public static T Send<T>(string accessToken, string urlFormat, object data, int timeOut = Config.TIME_OUT)
        {
            string url = string.IsNullOrEmpty(accessToken) ? urlFormat : string.Format(urlFormat, Uri.EscapeDataString(accessToken));
            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data, setting));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = timeOut;
            request.ContentLength = body.Length;
            using (Stream s = request.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }
            string strResult;
            using (WebResponse response = request.GetResponse())
            {
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    strResult = sr.ReadToEnd();
                }
            }

            if (strResult.Contains("errcode"))
            {
                WxJsonResult result = JsonConvert.DeserializeObject<WxJsonResult>(strResult);
                if (result.errcode != ReturnCode.请求成功)
                {
                    throw new ErrorJsonResultException(string.Format("微信请求发生错误！错误代码：{0}，说明：{1}", (int)result.errcode, result.errmsg), result);
                }
            }
            return JsonConvert.DeserializeObject<T>(strResult);
        }
    }
}

namespace Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage
{
    public class TemplateDataItem
    {
        public string value { get; set; }
        public string color { get; set; }

        public TemplateDataItem(string v, string c)
        {
            value = v;
            color = c;
        }
    }

    public class SendTemplateMessageResult : WxJsonResult
    {
    }
}

namespace Senparc.Weixin.MP.AdvancedAPIs.GroupMessage
{
    /// <summary>
    /// Only text is defined here, while Senparc's GroupMessageType also has kinds such as image,
    /// voice, video and mpnews; SendGroupMessageByOpenId always builds a text object, whatever the
    /// type.
    /// </summary>
    public enum GroupMessageType
    {
        text
    }

    public class SendResult : WxJsonResult
    {
    }
}

namespace Senparc.Weixin.MP.AdvancedAPIs
{
    public static class TemplateApi
    {
        //模板消息，data 的每个属性是一个 TemplateDataItem
        public static SendTemplateMessageResult SendTemplateMessage(string accessToken, string openId, string templateId, string url, object data, object miniProgram = null, int timeOut = Config.TIME_OUT)
        {
            var msg = new { touser = openId, template_id = templateId, url = url, miniprogram = miniProgram, data = data };
            return CommonJsonSend.Send<SendTemplateMessageResult>(accessToken, Config.ApiMpHost + "/cgi-bin/message/template/send?access_token={0}", msg, timeOut);
        }
    }

    public static class UserTagApi
    {
        //给一批用户打标签
        public static WxJsonResult BatchTagging(string accessToken, int tagId, List<string> openIds, int timeOut = Config.TIME_OUT)
        {
            var msg = new { openid_list = openIds, tagid = tagId };
            return CommonJsonSend.Send<WxJsonResult>(accessToken, Config.ApiMpHost + "/cgi-bin/tags/members/batchtagging?access_token={0}", msg, timeOut);
        }
    }

    public static class GroupMessageApi
    {
        //按 openid 列表群发，只有文本消息
        public static SendResult SendGroupMessageByOpenId(string accessToken, GroupMessageType type, string value, int timeOut = Config.TIME_OUT, params string[] openIds)
        {
            var msg = new { touser = openIds, msgtype = type.ToString(), text = new { content = value } };
            return CommonJsonSend.Send<SendResult>(accessToken, Config.ApiMpHost + "/cgi-bin/message/mass/send?access_token={0}", msg, timeOut);
        }
    }

    public static class CustomApi
    {
        //客服文本消息
        public static WxJsonResult SendText(string accessToken, string openId, string content, int timeOut = Config.TIME_OUT)
        {
            var msg = new { touser = openId, msgtype = "text", text = new { content = content } };
            return CommonJsonSend.Send<WxJsonResult>(accessToken, Config.ApiMpHost + "/cgi-bin/message/custom/send?access_token={0}", msg, timeOut);
        }
    }
}
