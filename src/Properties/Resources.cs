/*
 * Exposes named audio streams, each read from one embedded manifest resource in this assembly.
 * Every property calls getWav, so all names yield identical audio, and none is cached. Each get
 * opens a separate stream that only the caller holds and should dispose. If that resource name is
 * absent from the assembly, GetManifestResourceStream returns null, and so does every property.
 */
using System.IO;

namespace CYVADOR.Properties
{
    /// <summary>
    /// 语音资源。录音文件暂缺，每段语音都是同一段静音占位(silence.wav)。
    /// </summary>
    internal class Resources
    {
        // 每次返回新的流，各语音的播放位置互不影响
        private static UnmanagedMemoryStream getWav()
        {
            // The manifest name must match exactly, including case and the namespace prefix. The
            // cast throws InvalidCastException if the runtime returns a stream of another type.
            return (UnmanagedMemoryStream)typeof(Resources).Assembly.GetManifestResourceStream("CYVADOR.Properties.silence.wav");
        }

        /// <summary>
        /// Reading a property twice returns two streams, each starting at position zero. A caller
        /// that plays the same name again should get it again rather than reuse a stream it has
        /// already read to the end.
        /// </summary>
        internal static UnmanagedMemoryStream _0 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _1 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _2 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _3 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _4 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _5 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _6 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _7 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _8 { get { return getWav(); } }
        internal static UnmanagedMemoryStream _9 { get { return getWav(); } }
        /// <summary>
        /// Properties with ASCII names follow the same rule: one fresh getWav call per access, with
        /// nothing stored in a static field.
        /// </summary>
        internal static UnmanagedMemoryStream _operator { get { return getWav(); } }
        internal static UnmanagedMemoryStream action { get { return getWav(); } }
        internal static UnmanagedMemoryStream addmember { get { return getWav(); } }
        internal static UnmanagedMemoryStream backup { get { return getWav(); } }
        internal static UnmanagedMemoryStream dingdong { get { return getWav(); } }
        internal static UnmanagedMemoryStream failed { get { return getWav(); } }
        internal static UnmanagedMemoryStream login { get { return getWav(); } }
        internal static UnmanagedMemoryStream modifycustomer { get { return getWav(); } }
        internal static UnmanagedMemoryStream project { get { return getWav(); } }
        internal static UnmanagedMemoryStream recharge { get { return getWav(); } }
        internal static UnmanagedMemoryStream swingcard { get { return getWav(); } }
        /// <summary>
        /// Names made of Chinese characters are ordinary C# identifiers. They are called like any
        /// other property and return the same resource.
        /// </summary>
        internal static UnmanagedMemoryStream 万 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 元 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 充值 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 充值成功 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 刷卡失败 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 刷卡成功 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 加载数据完成 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 十 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 千 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 卡内余额 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 卡内余额不足 { get { return getWav(); } }
        /// <summary>
        /// Because no getter caches, code that reads many of these names in a loop opens one stream
        /// per access.
        /// </summary>
        internal static UnmanagedMemoryStream 卡内余额不足刷卡失败 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 卡号 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 咨询 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 开卡成功 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 新的消息 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 本次收费金额 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 本次消费 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 欠费 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 欢迎店长登录系统 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 欢迎总经理登录系统 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 点 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 百 { get { return getWav(); } }
        /// <summary>
        /// Each getter takes no argument and keeps no state, so calls from different threads never
        /// share a stream object.
        /// </summary>
        internal static UnmanagedMemoryStream 网络异常 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 请再次输入密码 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 请刷卡或输入卡号 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 请及时充值 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 请拨打 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 请稍后重试 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 请稍后重试或联系技术支持 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 请输入密码 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 谢谢光临欢迎下次惠顾 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 负 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 赠送 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 软件异常 { get { return getWav(); } }
        internal static UnmanagedMemoryStream 预约 { get { return getWav(); } }
        /// <summary>
        /// Adding a name means adding one more getter that calls getWav. This class keeps no other
        /// list of names, so nothing else here needs updating.
        /// </summary>
        internal static UnmanagedMemoryStream 预约提醒 { get { return getWav(); } }
    }
}
