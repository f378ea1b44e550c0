/*
 * Fetches follower openids page by page over HTTP GET and appends each page's list. It follows
 * next_openid until a page reports count 0, has no data, or returns an empty next_openid. A
 * nonzero errcode throws, with the raw JSON as the message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace CYVADOR
{
    /// <summary>
    /// 微信用户管理接口
    /// </summary>
    public interface IUserApi
    {
        List<string> GetUserList(string accessToken, string nextOpenId = null);
    }

    public class UserApi : IUserApi
    {
        /// <summary>
        /// 获取关注者的openid列表，从nextOpenId之后开始，按next_openid一直取到最后；出错时抛出异常，内容为返回的JSON
        /// </summary>
        public List<string> GetUserList(string accessToken, string nextOpenId = null)
        {
            List<string> lstOpenID = new List<string>();
            JavaScriptSerializer jas = new JavaScriptSerializer();
            while (true)
            {
                // A null nextOpenId concatenates as an empty string, so the first request starts
                // from the beginning of the list.
                string url = Senparc.Weixin.Config.ApiMpHost + "/cgi-bin/user/get?access_token=" + accessToken + "&next_openid=" + nextOpenId;
                string strResult;
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    strResult = wc.DownloadString(url);
                }
                // JavaScriptSerializer turns a JSON object into Dictionary<string, object> and a
                // JSON array into object[], which the casts below rely on.
                Dictionary<string, object> result = (Dictionary<string, object>)jas.DeserializeObject(strResult);
                if (result.ContainsKey("errcode") && Convert.ToInt32(result["errcode"]) != 0)
                {
                    throw new Exception(strResult);
                }
                if (Convert.ToInt32(result["count"]) == 0 || !result.ContainsKey("data"))
                {
                    return lstOpenID;
                }
                foreach (object openid in (object[])((Dictionary<string, object>)result["data"])["openid"])
                {
                    lstOpenID.Add(openid.ToString());
                }
                // Every page's openids are already added before this check, so a final page with
                // an empty next_openid still contributes.
                nextOpenId = result["next_openid"].ToString();
                if (nextOpenId == "")
                {
                    return lstOpenID;
                }
            }
        }
    }
}
