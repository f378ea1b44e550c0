/*
 * Defines the data shapes for a WeChat template message. TemplateModel holds the recipient,
 * template id, link, top color and a TemplateData of four text items, and each item is a TempItem
 * that pairs text with a color.
 */
using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization.Json;





namespace CYVADOR
{
	#region 微信消息
	public class TemplateModel
	{
		public string touser { get; set; } // 客户微信openid
		public string template_id { get; set; } // 微信推送模板id
		public string url { get; set; } // 点击消息类容跳转url
		public string topcolor { get; set; } // 模板顶部颜色设置
		public TemplateData data { get; set; } // 发送消息内容

		/// <summary>
		/// Fills only data from the four strings; touser, template_id, url and topcolor stay null
		/// until the caller sets them.
		/// </summary>
		public TemplateModel(string hello, string state, string reason, string last)
		{
			TemplateData ctapldata = new TemplateData();
			ctapldata.first = new TempItem(hello);
			ctapldata.keyword1 = new TempItem(state);
			ctapldata.keyword2 = new TempItem(reason);
			ctapldata.remark = new TempItem(last);

			data = ctapldata;
		}

	}

	public class TemplateData
	{
		public TempItem first { get; set; } // 推送的第一段文字
		public TempItem keyword1 { get; set; } // 推送文本关键字1
		public TempItem keyword2 { get; set; } // 推送文本关键字2
		public TempItem remark { get; set; } // 推送最后一段文字
	}

	public class TempItem
	{
		/// <summary>
		/// When no second argument is passed, every item gets the same default color.
		/// </summary>
		public TempItem(string v, string c = "#173177")
		{
			value = v;
			color = c;
		}
		public string value { get; set; } // 文本
		public string color { get; set; } // 颜色
	}

	#endregion
}
