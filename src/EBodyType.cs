/*
 * Members take the default underlying values: 0 for XML, 1 for JSON.
 */
namespace CYVADOR
{
    /// <summary>
    /// 短信接口的应答数据类型，SendSMS默认用XML
    /// </summary>
    public enum EBodyType
    {
        TYPE_XML,
        TYPE_JSON
    }
}
