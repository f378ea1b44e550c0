/*
 * Settable pair of error code and message, defaulting to 0 and null.
 */
namespace CYVADOR
{
    /// <summary>
    /// 微信接口的返回结果
    /// </summary>
    public class OpenApiResult
    {
        public int error_code { get; set; }
        public string error_msg { get; set; }
    }
}
