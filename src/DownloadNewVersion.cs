/*
 * Dialog that shows release notes and installs an update. Download backs up the database, fetches
 * the new executable from the given URL while a background thread repeats a spoken wait message,
 * starts a hidden batch file that swaps the executables, runs the SQL passed in and exits the
 * process. Installs using the local database are refused before any of these steps.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.IO;

namespace CYVADOR
{
    public partial class DownloadNewVersion : Form
    {
        string strURL = "";
        string strSQLString = "";
        public DownloadNewVersion(string desc, string url, MySqlHelper sql, string sqlstring)
        {
            InitializeComponent();
            CYVADOR.Utility.SetFormLowSight(this, false);
            strURL = url;
            mysql = sql;
            strSQLString = sqlstring;
            // Literal "/n" sequences become real line breaks, e.g. "a/nb" shows as two lines.
            tbUpdateNotes.Text = desc.Replace("/n", System.Environment.NewLine);
        }

        MySqlHelper mysql;

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (Settings.getSettingBool("LocalDB"))
            {
                Speaker.PlayFailed();
                MessageBox.Show("本地版不支持在线升级，请访问QQ群123456789询问下载新版本");
                return;
            }
            // The backup runs before the download, so it happens even when the download fails.
            Form1.BackupDB(null);
            if (this.DownloadFile())
            {
                // The batch file is started here, before UpdateDB and the confirmation box, and
                // runs alongside this process, which exits only after the box is dismissed.
                this.DelOldExeFile();
                UpdateDB();
                MessageBox.Show("更新下载完成，请点击确定重启软件");
                System.Environment.Exit(0);
            }
            else
            {
                Speaker.SpeakError("自动更新过程出错，请手动下载更新");
            }
        }

        /// <summary>
        /// Runs each semicolon-separated statement in order; the first exception skips the rest and
        /// shows the whole script. An empty string does nothing.
        /// </summary>
        void UpdateDB()
        {
            if (strSQLString == "")
                return;

            try
            {
                string[] ss = strSQLString.Split(';');
                foreach (string s in ss)
                {
                    mysql.executeSQL(s);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("更新数据库失败，请联系技术支持。错误语句：" + strSQLString);
            }
        }

        /// <summary>
        /// Copies the response into "xlznewversion.exe", a path relative to the current directory,
        /// in 1024-byte chunks until Read returns 0. Any exception returns false after stopping the
        /// voice thread if it was started.
        /// </summary>
        private bool DownloadFile()
        {
            Thread th = null;
            try
            {
                HttpWebRequest httpWebRequest = HttpWebRequest.Create(strURL) as HttpWebRequest;
                HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                Stream responseStream = httpWebResponse.GetResponseStream();
                Stream stream = new FileStream("xlznewversion.exe", System.IO.FileMode.Create);
                th = new Thread(doVoice);
                th.Start();

                byte[] buffer = new byte[1024];
                int length = responseStream.Read(buffer, 0, buffer.Length);
                while (length > 0)
                {
                    stream.Write(buffer, 0, length);
                    length = responseStream.Read(buffer, 0, buffer.Length);
                }
                stream.Close();
                responseStream.Close();
                th.Abort();
                return true;
            }
            catch (Exception e)
            {
                e.ToString();
                if (th != null)
                    th.Abort();
                return false;
            }
        }

        /// <summary>
        /// Loops until DownloadFile aborts the thread, speaking every two seconds.
        /// </summary>
        void doVoice()
        {
            while (true)
            {
                Speaker.Speak("正在下载，请稍候", false, true);
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Writes remove.bat in the application directory and starts it hidden. The script deletes
        /// the running executable, renames the downloaded file to the old file name, runs it, then
        /// deletes the downloaded path; for an executable named cy.exe, xlznewversion.exe becomes
        /// cy.exe.
        /// </summary>
        void DelOldExeFile()
        {
            string strPath = AppDomain.CurrentDomain.BaseDirectory + "remove.bat";
            StreamWriter sw = new StreamWriter(strPath, false, Encoding.Default);
            string strOld = Application.ExecutablePath;
            sw.WriteLine("cd ..");
            sw.WriteLine("ping -n 1 -w 5000 192.168.1.1");
            sw.WriteLine(string.Format("del \"{0}\" /q", strOld));
            // Only the file name is kept because rename takes a bare new name, not a path.
            string newName = strOld.Substring(strOld.LastIndexOf("\\") + 1);
            string strNew = AppDomain.CurrentDomain.BaseDirectory + "xlznewversion.exe";
            sw.WriteLine(string.Format("rename \"{0}\" \"{1}\"", strNew, newName));
            sw.WriteLine(string.Format("cd \"{0}\"", AppDomain.CurrentDomain.BaseDirectory));
            sw.WriteLine(string.Format("\"{0}\"", Application.ExecutablePath));
            sw.WriteLine(string.Format("del \"{0}\"", strNew));
            sw.Close();

            System.Diagnostics.ProcessStartInfo StartInfo = new System.Diagnostics.ProcessStartInfo(strPath);
            StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            System.Diagnostics.Process.Start(StartInfo);
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Escape closes; Enter takes the same path as the download button.
        /// </summary>
        private void DownloadNewVersion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.btnDownload_Click(null, null);
            }
        }
    }
}
