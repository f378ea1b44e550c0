/*
 * Appends one line per call to cyvador.log in the current directory, holding a timestamp, the user
 * set by setUser and the text, tab separated, but only while the EnableLog setting is true.
 */
using System;
using System.IO;

namespace CYVADOR
{
    /// <summary>
    /// 操作者日志：config EnableLog为"是"时写入当前目录的cyvador.log
    /// </summary>
    public static class Log
    {
        private static string strUser = "";
        private static object locker = new object();

        public static void setUser(string user)
        {
            strUser = user;
        }

        public static void log(string text)
        {
            if (!LoadConfig.GetConfigBool(null, "EnableLog"))
            {
                return;
            }
            // The lock serialises appends from different threads; any write failure is swallowed,
            // so logging never throws to the caller.
            lock (locker)
            {
                try
                {
                    File.AppendAllText("cyvador.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + strUser + "\t" + text + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }
    }
}
