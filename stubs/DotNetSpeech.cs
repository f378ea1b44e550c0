// 替身：DotNetSpeech（SAPI 的 COM 互操作库 Interop.DotNetSpeech）。
// Mono 下没有 COM；Speaker 只创建一个 SpVoice，不调用它的成员。
namespace DotNetSpeech
{
    public class SpVoice
    {
    }
}
