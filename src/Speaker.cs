/*
 * Gives the application its audio feedback: synthesized speech through System.Speech, recorded
 * prompts from embedded WAV resources, user-chosen WAV files, and control of the wave-out and
 * system volume. Speak and InitSpeaker share one lazily built synthesizer whose rate and volume
 * come from persisted settings; the volume and rate step methods edit those settings, save them
 * and rebuild it. The Play helpers look up a prompt name in wavMap or a configured file path, set
 * the wave-out volume from the TrueVoiceVol setting and play on the caller's thread or a new one.
 * PlayNumberVoice and PlaySNVoice build amounts and serial numbers from per-digit prompts, and the
 * Mute and Confuse group speaks a password prompt on a worker thread and can tap the Insert key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using CYVADOR.Properties;
using System.Speech.Synthesis;
using DotNetSpeech;
using NAudio.Wave;

namespace CYVADOR
{
    internal class Speaker
    {
        /// <summary>
        /// Windows virtual-key codes for the media mute, volume-down and volume-up keys, in the
        /// form keybd_event takes.
        /// </summary>
        private const byte VK_VOLUME_MUTE = 173;
        private const byte VK_VOLUME_DOWN = 174;
        private const byte VK_VOLUME_UP = 175;
        /// <summary>
        /// keybd_event flag bits: 1 marks an extended key, 2 sends the key release instead of the
        /// press.
        /// </summary>
        private const uint KEYEVENTF_EXTENDEDKEY = 1;
        private const uint KEYEVENTF_KEYUP = 2;
        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);
        [DllImport("user32.dll")]
        static extern byte MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// WM_APPCOMMAND puts the command in the high word of lParam, so these are the command
        /// numbers 8, 10 and 9 already shifted left by 16.
        /// </summary>
        private const Int32 APPCOMMAND_VOLUME_MUTE = 0x80000;
        private const Int32 APPCOMMAND_VOLUME_UP = 0xA0000;
        private const Int32 APPCOMMAND_VOLUME_DOWN = 0x90000;
        private const Int32 WM_APPCOMMAND = 0x319;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessageW(IntPtr hWnd, Int32 Msg,
        IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Holds the worker thread started by Mute or MuteAgain so StopMix can abort it; it is
        /// replaced on every call.
        /// </summary>
        private static Thread tMixPassword = null;
        /// <summary>
        /// Shared synthesizer used by Speak and setVolume; it stays null until InitSpeaker first
        /// runs, and each InitSpeaker call replaces it with a new instance.
        /// </summary>
        public static System.Speech.Synthesis.SpeechSynthesizer speaker = null;
        public static DotNetSpeech.SpVoice voice = new DotNetSpeech.SpVoice();

        /// <summary>
        /// Maps prompt names to embedded WAV streams. The digit keys and the 十, 百, 千, 万 and 点 keys
        /// are the pieces PlayNumberVoice and PlaySNVoice put together. The streams are shared, so
        /// every player rewinds Position before loading one. A name that is missing throws
        /// KeyNotFoundException, which the PlayWAV paths catch and ignore.
        /// </summary>
        static Dictionary<string, UnmanagedMemoryStream> wavMap = new Dictionary<string, UnmanagedMemoryStream>() {

            {"欠费", Resources.欠费 },
            {"负", Resources.负 },
            {"0", Resources._0 },
            {"1", Resources._1 },
            {"2", Resources._2 },
            {"3", Resources._3 },
            {"4", Resources._4 },
            {"5", Resources._5 },
            {"6", Resources._6 },
            {"7", Resources._7 },
            {"8", Resources._8 },
            {"9", Resources._9 },
            {"十", Resources.十 },
            {"百", Resources.百 },
            {"千", Resources.千 },
            {"万", Resources.万 },
            {"点", Resources.点 },
            {"本次收费金额", Resources.本次收费金额},
            {"充值", Resources.充值 },
            {"充值成功", Resources.充值成功 },
            {"欢迎店长登录系统", Resources.欢迎店长登录系统 },
            {"欢迎总经理登录系统", Resources.欢迎总经理登录系统 },
            {"加载数据完成", Resources.加载数据完成 },
            {"卡号", Resources.卡号 },
            {"卡内余额", Resources.卡内余额 },
            {"卡内余额不足", Resources.卡内余额不足 },
            {"卡内余额不足刷卡失败", Resources.卡内余额不足刷卡失败 },
            {"开卡成功", Resources.开卡成功 },
            {"请拨打", Resources.请拨打 },
            {"请及时充值", Resources.请及时充值 },
            {"请稍后重试", Resources.请稍后重试 },
            {"请稍后重试或联系技术支持", Resources.请稍后重试或联系技术支持 },
            {"请再次输入密码", Resources.请再次输入密码 },
            {"请输入密码", Resources.请输入密码 },
            {"软件异常", Resources.软件异常 },
            {"刷卡成功", Resources.刷卡成功 },
            {"本次消费", Resources.本次消费 },
            {"刷卡失败", Resources.刷卡失败 },
            {"网络异常", Resources.网络异常 },
            {"谢谢光临欢迎下次惠顾", Resources.谢谢光临欢迎下次惠顾 },
            {"预约", Resources.预约 },
            {"元", Resources.元 },
            {"赠送", Resources.赠送 },
            {"咨询", Resources.咨询 },
            {"action", Resources.action },
            {"addmember", Resources.addmember },
            {"backup", Resources.backup },
            {"dingdong", Resources.dingdong },
            {"failed", Resources.failed },
            {"login", Resources.login },
            {"modifycustomer", Resources.modifycustomer },
            {"operator", Resources._operator },
            {"project", Resources.project },
            {"recharge", Resources.recharge },
            {"swingcard", Resources.swingcard },
            {"预约提醒", Resources.预约提醒 },
            {"新的消息", Resources.新的消息 },
            {"请刷卡或输入卡号", Resources.请刷卡或输入卡号 },
        };

        /// <summary>
        /// winmm volume for one wave-out device: a 32-bit value with one 16-bit level (0 to 65535)
        /// per stereo channel.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern long waveOutSetVolume(uint deviceID, uint Volume);
        [DllImport("winmm.dll")]
        public static extern long waveOutGetVolume(uint deviceID, out uint Volume);

        /// <summary>
        /// Plays the failure sound first (a file or embedded prompt, usually on its own thread),
        /// then speaks the text through Speak with its normal settings checks.
        /// </summary>
        public static void SpeakError(string strText)
        {
            PlayFailed();
            CYVADOR.Speaker.Speak(strText);
        }

        /// <summary>
        /// Returns at once; the synthesis and playback happen on a new thread in doSpeakLouder.
        /// </summary>
        public static void SpeakLouder(string strText)
        {
            Thread t = new Thread(doSpeakLouder);
            t.Start(strText);
        }

        /// <summary>
        /// Runs on the thread started by SpeakLouder. It renders the text to a temporary WAV file,
        /// then plays it through NAudio, boosted and at full device volume, so it sounds louder
        /// than Speak. On any failure it falls back to ordinary Speak.
        /// </summary>
        public static void doSpeakLouder(object obj)
        {
            string strText = obj as string;
            try
            {
                // Relative name, so the file lands in the process working directory and is deleted
                // after playback.
                string filenameVoice = "speak.wav";
                SpeechSynthesizer sp = new SpeechSynthesizer();
                sp.Rate = 0;
                sp.Volume = 100;
                sp.SetOutputToWaveFile(filenameVoice);
                sp.Speak(strText);
                //播放声音
                sp.SetOutputToNull();
                using (AudioFileReader af = new AudioFileReader(filenameVoice))
                {
                    using (WaveOutEvent spp = new WaveOutEvent())
                    {
                        // AudioFileReader.Volume multiplies each sample, so 150 amplifies the
                        // signal far beyond its rendered level; the output device volume is then
                        // set to its maximum of 1.
                        af.Volume = 150;
                        spp.Init(af);
                        spp.Volume = 1;
                        spp.Play();
                        // Polls once a second, so the thread and the file can outlive the playback
                        // by up to one second before the delete.
                        while (spp.PlaybackState == PlaybackState.Playing)
                        {
                            Thread.Sleep(1000);
                        }
                        af.Dispose();
                        spp.Dispose();
                        File.Delete(filenameVoice);
                    }
                }
            }
            catch (Exception ex)
            {
                CYVADOR.Speaker.Speak(strText);
            }
        }

        /// <summary>
        /// Makes a louder copy of a WAV file by multiplying raw bytes: from byte offset 1000 onward
        /// each byte is multiplied by 5 and capped at 255, so 40 becomes 200 and 60 becomes 255.
        /// The first 1000 bytes are copied unchanged, which keeps the header. The result goes to
        /// testnew.wav in the working directory, the source is left as it was, and any error is
        /// ignored.
        /// </summary>
        public static void UpWAV(string filename)
        {
            try
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    byte[] bt = new byte[fs.Length];
                    fs.Read(bt, 0, bt.Length);
                    for (int i = 1000; i < bt.Length; i++)
                    {
                        int m = bt[i] * 5;
                        if (m > 255) m = 255;
                        bt[i] = (byte)m;
                    }
                    fs.Close();
                    FileStream fsw = System.IO.File.OpenWrite("testnew.wav");
                    fsw.Write(bt, 0, bt.Length);
                    fsw.Close();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Speaks text through the shared synthesizer. Unless bForce is set, the MessageBoxTips
        /// setting also shows the text in a message box, and that box is modal, so it blocks until
        /// it is closed. Speech happens only when bForce is set or the Speaker setting is on.
        /// bAsync chooses between queueing the text and returning at once, or blocking until it has
        /// been spoken.
        /// </summary>
        public static void Speak(string strText, Boolean bForce = false, Boolean bAsync = true)
        {
            if (Settings.getSettingBool("MessageBoxTips") && !bForce)
            {
                MessageBox.Show(strText);
            }
            if (!(bForce || Settings.getSettingBool("Speaker")))
            {
                return;
            }
            try
            {
                try
                {
                    // Builds the synthesizer on first use. If InitSpeaker fails before assigning
                    // it, speaker stays null, and the call below throws and is swallowed.
                    if (speaker == null)
                    {
                        InitSpeaker();
                    }
                    if (bAsync)
                    {
                        speaker.SpeakAsync(strText);
                    }
                    else
                    {
                        speaker.Speak(strText);
                    }
                }
                catch (Exception e)
                {
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(strText);
            }
        }

        /// <summary>
        /// Creates a new synthesizer and applies rate and volume from settings. Out-of-range values
        /// are first rewritten and saved to cyvador.setting: rate above 10 becomes 9, rate below
        /// -10 becomes -9, and volume is clamped to 0 through 100. If SelectVoice throws, for
        /// example for a voice name that is not installed, the error is ignored and speaker keeps
        /// the rate and volume already applied.
        /// </summary>
        public static void InitSpeaker()
        {
            try
            {
                speaker = new System.Speech.Synthesis.SpeechSynthesizer();
                string objVoice = Settings.getSettingString("Voice");
                if (Settings.getSettingInt("VoiceRate") > 10)
                {
                    Settings.setSettingInt("VoiceRate", 9);
                }
                else if (Settings.getSettingInt("VoiceRate") < -10)
                {
                    Settings.setSettingInt("VoiceRate", -9);
                }
                if (Settings.getSettingInt("VoiceVolume") > 100)
                {
                    Settings.setSettingInt("VoiceVolume", 100);
                }
                else if (Settings.getSettingInt("VoiceVolume") < 0)
                {
                    Settings.setSettingInt("VoiceVolume", 0);
                }
                Settings.Save("cyvador.setting");
                speaker.Rate = Settings.getSettingInt("VoiceRate");
                speaker.Volume = Settings.getSettingInt("VoiceVolume");
                speaker.SelectVoice(objVoice);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Changes only the live synthesizer, not the saved VoiceVolume setting. It expects speaker
        /// to be built already by Speak or InitSpeaker, and the next InitSpeaker call replaces the
        /// value.
        /// </summary>
        public static void setVolume(Int32 vol)
        {
            speaker.Volume = vol;
        }

        /// <summary>
        /// Sets device 0's wave-out volume from a percentage, or from the TrueVoiceVol setting when
        /// no value is passed. For example, 50 gives 65535*50/100 = 32767, and both 16-bit halves
        /// receive it, giving 0x7FFF7FFF. A value that is not a number makes uint.Parse throw to
        /// the caller.
        /// </summary>
        static void SetVolume(string strVol="")
        {
            if (strVol == "")
            {
                strVol = Settings.getSettingString("TrueVoiceVol");
            }
            uint vol = ((65535 * uint.Parse(strVol)) / 100);
            uint LeftVol = vol;
            uint RightVol = vol;
            uint NewVol = ((RightVol) | (LeftVol << 16));
            waveOutSetVolume(0, NewVol);
        }

        /// <summary>
        /// Sets both channels of device 0 to zero, which silences the WAV prompts until SetVolume
        /// runs again.
        /// </summary>
        public static void Multi()
        {
            waveOutSetVolume(0, 0);
        }

        public static void PlayVoice(string str, bool bAsync = false)
        {
            PlayWAV(str, bAsync);
        }

        /// <summary>
        /// Plays one embedded prompt per character and waits for each to finish. Characters with no
        /// wavMap key, such as letters, are skipped silently.
        /// </summary>
        public static void PlaySNVoice(string str)
        {
            string s = str;
            for (int i = 0; i < s.Length; i++)
            {
                PlayVoice(s[i] + "", false);
            }
        }

        /// <summary>
        /// Reads an amount aloud with prompts, unit by unit. A negative value plays 欠费 first. The
        /// integer part is split into 万, 千, 百, 十 and units, and "0" is inserted between non-zero
        /// places. For example, 1005 plays 1 千 0 5, and 25000 plays 2 万 5 千. Values of 10000 and
        /// above recurse for the 万 count. The float-to-int cast drops the fraction, which is then
        /// read digit by digit after 点 from the original string.
        /// </summary>
        public static void PlayNumberVoice(string str)
        {

            Int32 i = (Int32)float.Parse(str);
            if (i < 0)
            {
                PlayVoice("欠费", false);
                i = -i;
            }
            Int32 wan = i / 10000;
            Int32 qian = i % 10000 / 1000;
            Int32 bai = i % 1000 / 100;
            Int32 shi = i % 100 / 10;
            Int32 ge = i % 10;
            if (wan != 0)
            {
                // Recursing lets counts of 万 above 9 be read with their own 十 and 百, for example
                // 100000 gives "1 十" followed by 万.
                PlayNumberVoice(wan.ToString());
                PlayVoice("万", false);
            }
            if (qian != 0)
            {
                PlayVoice(qian.ToString(), false);
                PlayVoice("千", false);
            }
            else if (wan != 0 && bai != 0)
            {
                PlayVoice("0", false);
            }
            if (bai != 0)
            {
                PlayVoice(bai.ToString(), false);
                PlayVoice("百", false);
            }
            else if (bai == 0)
            {
                if (wan != 0 || qian != 0)
                {
                    if (shi != 0)
                    {
                        PlayVoice("0", false);
                    }
                }
            }
            if (shi != 0)
            {
                PlayVoice(shi.ToString(), false);
                PlayVoice("十", false);
            }
            else if (shi == 0)
            {
                if (wan != 0 || qian != 0 || bai != 0)
                {
                    if (ge != 0)
                    {
                        PlayVoice("0", false);
                    }
                }
            }
            if (ge != 0)
            {
                PlayVoice(ge.ToString(), false);
            }
            // A value of exactly zero, or one whose integer part is zero, would otherwise play
            // nothing before any decimals, so a single "0" is played.
            if (wan == 0 && qian == 0 && bai == 0 && shi == 0 && ge == 0)
            {
                PlayVoice("0", false);
            }
            // 小数
            if (!Utility.isInt(str))
            {
                PlayVoice("点", false);
                int index = str.IndexOf(".");
                for (int j = index + 1; j < str.Length; j++)
                {
                    PlayVoice(str[j] + "", false);
                }
            }
        }

        /// <summary>
        /// Raises the saved synthesizer volume by 10 and rebuilds the synthesizer so the change is
        /// heard at once. From 95 the setting becomes 105, and InitSpeaker then clamps it to 100
        /// and saves that.
        /// </summary>
        public static void VolumeUp()
        {
            if (Settings.getSettingInt("VoiceVolume") >= 100)
            {
                Speak("音量不能再增加了");
                return;
            }
            Int32 v = Settings.getSettingInt("VoiceVolume");
            v += 10;
            Settings.setSettingInt("VoiceVolume", v);
            Settings.Save("cyvador.setting");
            InitSpeaker();
            Speak("音量增加了");
        }

        /// <summary>
        /// Lowers the saved volume by 10. From 5 it becomes -5, and InitSpeaker clamps it back to
        /// 0.
        /// </summary>
        public static void VolumeDown()
        {
            if (Settings.getSettingInt("VoiceVolume") <= 0)
            {
                Speak("音量不能再减小了");
                return;
            }
            Int32 v = Settings.getSettingInt("VoiceVolume");
            v -= 10;
            Settings.setSettingInt("VoiceVolume", v);
            Settings.Save("cyvador.setting");
            InitSpeaker();
            Speak("音量减少了");
        }

        /// <summary>
        /// Raises the saved speech rate by 1, from -10 up to 10. InitSpeaker rewrites values above
        /// 10 to 9 and values below -10 to -9.
        /// </summary>
        public static void RateUp()
        {
            if (Settings.getSettingInt("VoiceRate") >= 10)
            {
                Speak("语速不能再加快了");
                return;
            }
            Int32 v = Settings.getSettingInt("VoiceRate");
            v += 1;
            Settings.setSettingInt("VoiceRate", v);
            Settings.Save("cyvador.setting");
            InitSpeaker();
            Speak("语速加快了");
        }

        public static void RateDown()
        {
            if (Settings.getSettingInt("VoiceRate") <= -10)
            {
                Speak("语速不能再减慢了");
                return;
            }
            Int32 v = Settings.getSettingInt("VoiceRate");
            v -= 1;
            Settings.setSettingInt("VoiceRate", v);
            Settings.Save("cyvador.setting");
            InitSpeaker();
            Speak("语速减慢了");
        }

        /// <summary>
        /// Uses the configured wavrecharge file when that setting is non-empty; otherwise it plays
        /// the embedded recharge prompt on a new thread. The same pattern applies to the other Play
        /// methods that read a wav setting.
        /// </summary>
        public static void PlayRecharge()
        {
            string str = Settings.getSettingString("wavrecharge");
            if (str == "")
            {
                PlayWAV("recharge");
            }
            else
            {
                PlayFile(str);
            }
        }

        public static void PlaySwingCard()
        {
            string str = Settings.getSettingString("wavswingcard");
            if (str == "")
            {
                PlayWAV("swingcard");
            }
            else
            {
                PlayFile(str);
            }
        }

        /// <summary>
        /// bAsync applies only to the embedded prompt; a configured wavsuccess file always plays
        /// through PlayFile's asynchronous path.
        /// </summary>
        public static void PlayAction(bool bAsync=true)
        {
            string str = Settings.getSettingString("wavsuccess");
            if (str == "")
            {
                PlayWAV("action", bAsync);
            }
            else
            {
                PlayFile(str);
            }
        }

        public static void PlayFailed()
        {
            string str = Settings.getSettingString("wavfailed");
            if (str == "")
            {
                PlayWAV("failed");
            }
            else
            {
                PlayFile(str);
            }
        }

        public static void PlayBackup()
        {
            PlayWAV("backup");
        }

        public static void PlayAddMember()
        {
            string str = Settings.getSettingString("wavaddmember");
            if (str == "")
            {
                PlayWAV("addmember");
            }
            else
            {
                PlayFile(str);
            }
        }

        public static void PlayModifyCustomer()
        {
            PlayWAV("modifycustomer");
        }

        public static void PlayAddOperator()
        {
            PlayWAV("operator");
        }

        public static void PlayAddProject()
        {
            PlayWAV("project");
        }

        /// <summary>
        /// Plays a WAV file from disk after setting the wave-out volume from TrueVoiceVol, then
        /// puts back the level read by getVolume. In the blocking path the restore waits for
        /// playback to end. In the threaded path, PlayFileSync uses SoundPlayer.Play, which returns
        /// as soon as playback starts, so the old level is restored almost at once. Exceptions
        /// raised on the calling thread are reported through SpeakError.
        /// </summary>
        private static void PlayFile(string strPath, Boolean bAsync=true)
        {
            try
            {
                ThreadStart ts=null;
                int oldvol = getVolume();
                SetVolume("");
                if (!bAsync)
                {
                    SoundPlayer player = new SoundPlayer(strPath);
                    player.PlaySync();
                    SetVolume(oldvol.ToString());
                }
                else
                {
                    if (ts == null)
                    {
                        ts = delegate () { PlayFileSync(strPath, oldvol); };
                    }
                    Thread thr = new Thread(ts);
                    thr.Start();
                }
            }
            catch (System.Exception ex)
            {
                SpeakError("无法播放" + strPath + ",请检查文件是否存在或联系技术支持");
            }
        }

        private static void PlayFileSync(string strPath, int oldvol)
        {
            SoundPlayer player = new SoundPlayer(strPath);
            player.Play();
            SetVolume(oldvol.ToString());
        }

        /// <summary>
        /// Plays a named embedded prompt. With bAsync false it blocks the caller until the sound
        /// ends. Otherwise it starts a thread that calls PlaySync, which starts playback without
        /// waiting. A wrong name or a playback error is ignored in both paths.
        /// </summary>
        private static void PlayWAV(string strName, Boolean bAsync = true)
        {
            ThreadStart ts = null;
            try
            {
                if (!bAsync)
                {
                    UnmanagedMemoryStream ums = wavMap[strName];
                    SoundPlayer player = new SoundPlayer();
                    // The stream in wavMap is reused by every call, so it must be rewound before
                    // Load or the player would read from where the last playback stopped.
                    ums.Position = 0;
                    player.Stream = null;
                    player.Stream = ums;
                    player.Load();
                    // Applies TrueVoiceVol to the device; unlike PlayFile, nothing restores the
                    // earlier level afterwards.
                    SetVolume();
                    player.PlaySync();
                }
                else
                {
                    if (ts == null)
                    {
                        ts = delegate () { PlaySync(strName); };
                    }
                    Thread thr = new Thread(ts);
                    thr.Start();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Despite its name, this uses SoundPlayer.Play, so the worker thread only starts playback
        /// and ends; it does not wait for the sound to finish.
        /// </summary>
        private static void PlaySync(string strName)
        {
            try
            {
                UnmanagedMemoryStream ums = wavMap[strName];
                SoundPlayer player = new SoundPlayer();
                ums.Position = 0;
                player.Stream = null;
                player.Stream = ums;
                player.Load();
                SetVolume();
                player.Play();
            }
            catch (System.Exception ex)
            {
            }
        }

        public static void DingDong()
        {
            PlayWAV("dingdong");
        }

        /// <summary>
        /// Body of the thread MuteAgain starts. It asks for the password again with the recorded
        /// prompt when TrueVoice is on, or otherwise with synthesized speech. Either way it blocks
        /// until the prompt has been played, and Join in MuteAgain depends on that.
        /// </summary>
        private static void DoMuteOneMoreTime(object p)
        {
            if (Settings.getSettingBool("TrueVoice"))
                PlayVoice("请再次输入密码");
            else
                if (p == null)
                Speak("请再次输入密码", false, false);
            else
                Speak("请再次输入密码", false, false);
            if (Settings.getSettingBool("MutePassword"))
            {
               
            }
        }

        /// <summary>
        /// Same as DoMuteOneMoreTime, but with the first password prompt; it runs on the thread
        /// started by Mute.
        /// </summary>
        private static void DoMute(object p)
        {
            if (Settings.getSettingBool("TrueVoice"))
                PlayVoice("请输入密码");
            else
                if (p == null)
                Speak("请输入密码", false, false);
            else
                Speak("请输入密码", false, false);
            if (Settings.getSettingBool("MutePassword"))
            {
            }
        }

        /// <summary>
        /// Queues synthesized speech of random digits and letters without end; the loop never exits
        /// on its own, so it only stops when its thread is aborted. The empty string entry queues
        /// nothing audible.
        /// </summary>
        static void Mix()
        {
            string[] arrVoice = new string[]{
                "1","2","3","4","5","6","7","8","9","10","0","","a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t",
                "u","v","w","x","y","z","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"
            };
            Random rd = new Random();

            while (true)
            {
                Speak(arrVoice[rd.Next(0, arrVoice.Length)], false, true);
            }
        }

        /// <summary>
        /// Starts the re-prompt thread and immediately waits for it, so the caller blocks until the
        /// prompt has finished. The thread is kept in tMixPassword for StopMix.
        /// </summary>
        public static void MuteAgain(IntPtr pWnd)
        {
            tMixPassword = new Thread(new ParameterizedThreadStart(DoMuteOneMoreTime));
            tMixPassword.Start(pWnd);
            tMixPassword.Join();
        }

        static bool bMute = false;
        /// <summary>
        /// Aborts the thread stored by Mute or MuteAgain, if any, and clears the field so a second
        /// call does nothing.
        /// </summary>
        public static void StopMix()
        {
            if (tMixPassword != null)
            {
                tMixPassword.Abort();
                tMixPassword = null;
            }
        }

        public static void Mute(IntPtr pWnd)
        {
            try
            {
                tMixPassword = new Thread(new ParameterizedThreadStart(DoMute));
                tMixPassword.Start(pWnd);
                tMixPassword.Join();
            }
            catch(Exception e)
            {

            }
        }

        /// <summary>
        /// Reads device 0's wave-out level back as a percentage that SetVolume accepts. The two
        /// channel words are OR-ed together, scaled to 0 through 100 and increased by 1. For
        /// example, 0x7FFF7FFF gives 32767*100/65535 = 49, plus 1 = 50, which matches what
        /// SetVolume("50") wrote. A full-scale level reads back as 101.
        /// </summary>
        public static int getVolume()
        {
            uint DeviceID = 0;
            uint vol;
            waveOutGetVolume(DeviceID, out vol);
            uint lvol = (vol & 0x0000FFFF);
            uint rvol = (vol & 0xFFFF0000) >> 16;
            return (Int32.Parse(lvol.ToString()) | Int32.Parse(rvol.ToString())) * 100 / 65535 + 1;
        }

        /// <summary>
        /// Sends the system volume-down app command through the given window handle, which is
        /// passed both as the target and as the source window.
        /// </summary>
        public static void VolDown(IntPtr pWnd)
        {
            SendMessageW(pWnd, WM_APPCOMMAND, pWnd, (IntPtr)APPCOMMAND_VOLUME_DOWN);
        }
        /// <summary>
        /// Sends volume-up only when the MutePassword setting is on.
        /// </summary>
        public static void VolUp(IntPtr pWnd)
        {
            if (Settings.getSettingBool("MutePassword"))
            {
                SendMessageW(pWnd, WM_APPCOMMAND, pWnd, (IntPtr)APPCOMMAND_VOLUME_UP);
            }
        }

        public static void DoMueAgain()
        {
            if (Settings.getSettingBool("MutePassword"))
            {
            }
        }

        /// <summary>
        /// Thread body for Confuse. It plays the password prompt and blocks until it ends, then,
        /// when MutePassword is on, sends one full press and release of virtual key 45 (flag 2
        /// marks the release). Errors are ignored.
        /// </summary>
        static void doConfuse(object o)
        {
            try
            {
                PlayVoice("请输入密码");
                if (Settings.getSettingBool("MutePassword"))
                {
                    keybd_event(45, 0, 0, 0); //此为按住Insert值代码
                    keybd_event(45, 0, 2, 0);//此为按住Insert松开代码
                }
            }
            catch (Exception ex)
            { 
            }
        }

        /// <summary>
        /// Plays the embedded password prompt on the caller's thread at the TrueVoiceVol level and
        /// blocks until it ends. The level read into vol is not put back afterwards.
        /// </summary>
        static void PlayPassword()
        {
            int vol = getVolume();
            UnmanagedMemoryStream ums = wavMap["请输入密码"];
            SoundPlayer player = new SoundPlayer();
            ums.Position = 0;
            player.Stream = null;
            player.Stream = ums;
            player.Load();
            SetVolume();
            player.PlaySync();
        }

        /// <summary>
        /// Returns at once; the prompt and the key tap happen on a new thread. The message box
        /// appears only if creating or starting that thread throws, not for errors inside
        /// doConfuse.
        /// </summary>
        public static void Confuse()
        {
            try
            {
                Thread t = new Thread(new ParameterizedThreadStart(doConfuse));
                t.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show("输入密码时静音出现异常，请从技术支持QQ群：100000001，下载并安装发音引擎修复补丁。");
            }
            
        }

        /// <summary>
        /// Sends the same single Insert press and release that doConfuse sends, again only when
        /// MutePassword is on.
        /// </summary>
        public static void CancelConfuse()
        {
            if (Settings.getSettingBool("MutePassword"))
            {
                keybd_event(45, 0, 0, 0); //此为按住Insert值代码
                keybd_event(45, 0, 2, 0);//此为按住Insert松开代码
            }
        }
    }
}
