/*
 * Keeps local key=value settings in a static dictionary. The first access loads them from
 * cyvador.setting in the current directory unless Init was called first. Every read, write and
 * Save holds the same lock. Changes stay in memory until Save rewrites the whole file from the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CYVADOR
{
    /// <summary>
    /// 本地设置文件cyvador.setting，每行一个key=value，UTF-8编码。
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Null means nothing has been loaded yet; Load fills it on first use.
        /// </summary>
        private static Dictionary<string, string> dicSettings = null;
        private static object locker = new object();

        /// <summary>
        /// 读取设置文件。文件不存在时所有设置为空。
        /// </summary>
        public static void Init(string strFile)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (File.Exists(strFile))
            {
                foreach (string strLine in File.ReadAllLines(strFile, Encoding.UTF8))
                {
                    int nIndex = strLine.IndexOf('=');
                    // Lines with no '=' or with '=' first are skipped. The key is trimmed but the
                    // value is not, so "Tel = 1" gives key "Tel" and value " 1". A later duplicate
                    // key overwrites an earlier one.
                    if (nIndex <= 0)
                    {
                        continue;
                    }
                    dic[strLine.Substring(0, nIndex).Trim()] = strLine.Substring(nIndex + 1);
                }
            }
            // The new dictionary is built outside the lock and swapped in as a whole.
            lock (locker)
            {
                dicSettings = dic;
            }
        }

        public static void Save(string strFile)
        {
            StringBuilder sb = new StringBuilder();
            lock (locker)
            {
                // Loading first means a Save before any read still keeps the values that are
                // already in the file.
                Load();
                foreach (KeyValuePair<string, string> kvp in dicSettings)
                {
                    sb.Append(kvp.Key + "=" + kvp.Value + "\n");
                }
            }
            // Written without a BOM, after the lock is released.
            File.WriteAllText(strFile, sb.ToString(), new UTF8Encoding(false));
        }

        //未初始化时从当前目录读取
        private static void Load()
        {
            if (dicSettings == null)
            {
                Init("cyvador.setting");
            }
        }

        public static string getSettingString(string key)
        {
            lock (locker)
            {
                Load();
                string v;
                if (dicSettings.TryGetValue(key, out v))
                {
                    return v;
                }
                return "";
            }
        }

        public static bool getSettingBool(string key)
        {
            // Case and surrounding spaces are ignored, so " True" is true; a missing key gives ""
            // and so false.
            return getSettingString(key).Trim().ToLower() == "true";
        }

        public static int getSettingInt(string key)
        {
            int n;
            if (int.TryParse(getSettingString(key).Trim(), out n))
            {
                return n;
            }
            // A missing or non-numeric value gives 0.
            return 0;
        }

        public static void setSettingString(string key, string v)
        {
            lock (locker)
            {
                Load();
                // Line breaks are removed so that each value stays on one line of the file, and
                // null is stored as "".
                dicSettings[key] = (v == null) ? "" : v.Replace("\r", "").Replace("\n", "");
            }
        }

        public static void setSettingBool(string key, bool v)
        {
            setSettingString(key, v ? "true" : "false");
        }

        public static void setSettingInt(string key, int v)
        {
            setSettingString(key, v.ToString());
        }

        public static bool isLocalDB()
        {
            return getSettingBool("LocalDB");
        }
    }
}
