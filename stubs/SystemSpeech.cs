// 替身：System.Speech.Synthesis（Mono 没有 System.Speech.dll）。
// 只有 Speaker.cs 用到的成员：要朗读的文字写到控制台；
// 输出到 wav 文件时改为写一个很短的静音 WAV，让 NAudio/SoundPlayer 能正常读取。
using System.IO;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer
    {
        private string strWaveFile = null;

        public int Rate { get; set; }

        public int Volume { get; set; }

        /// <summary>
        /// The name is ignored, while System.Speech throws ArgumentException when no installed
        /// voice matches it.
        /// </summary>
        public void SelectVoice(string name)
        {
        }

        public void SetOutputToWaveFile(string path)
        {
            strWaveFile = path;
        }

        public void SetOutputToNull()
        {
            strWaveFile = null;
        }

        public void Speak(string textToSpeak)
        {
            if (strWaveFile != null)
            {
                WriteSilentWave(strWaveFile);
            }
            else
            {
                Console.WriteLine("[语音] " + textToSpeak);
            }
        }

        public void SpeakAsync(string textToSpeak)
        {
            Speak(textToSpeak);
        }

        //0.1秒的静音：16kHz，16位，单声道
        private static void WriteSilentWave(string path)
        {
            int nDataLen = 3200;
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(new char[] { 'R', 'I', 'F', 'F' });
                bw.Write(36 + nDataLen);
                bw.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                bw.Write(16);
                bw.Write((short)1);
                bw.Write((short)1);
                bw.Write(16000);
                bw.Write(32000);
                bw.Write((short)2);
                bw.Write((short)16);
                bw.Write(new char[] { 'd', 'a', 't', 'a' });
                bw.Write(nDataLen);
                bw.Write(new byte[nDataLen]);
            }
        }
    }
}
