// 替身：IWshRuntimeLibrary（COM "Windows Script Host Object Model"），Mono 下没有 COM。
// 只有 Utility.CreateShortcut 用到的成员；Save 把快捷方式写成一个小文本文件。
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private string strPath;

        public WshShortcut(string path)
        {
            strPath = path;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public int WindowStyle { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }

        /// <summary>
        /// In this stub, Save writes key=value text lines to the path, unlike Windows Script Host,
        /// which writes a binary shell link file.
        /// </summary>
        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("TargetPath=" + TargetPath + "\n");
            sb.Append("WorkingDirectory=" + WorkingDirectory + "\n");
            sb.Append("WindowStyle=" + WindowStyle + "\n");
            sb.Append("Description=" + Description + "\n");
            sb.Append("IconLocation=" + IconLocation + "\n");
            File.WriteAllText(strPath, sb.ToString(), new UTF8Encoding(false));
        }
    }
}
