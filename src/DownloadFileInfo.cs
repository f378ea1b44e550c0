/*
 * Describes one file to download: its URL, full name, version string and size. The constructor
 * fixes every value, and only LastVer can be reassigned afterwards.
 */
using System.IO;

namespace CYVADOR
{
    public class DownloadFileInfo
    {
        private string downloadUrl = "";
        private string fileName = "";
        private string lastver = "";
        private int size;

        public string DownloadUrl
        {
            get { return this.downloadUrl; }
        }

        public string FileFullName
        {
            get { return this.fileName; }
        }

        public string FileName
        {
            // Strips the directory from the full name with Path.GetFileName; for example,
            // updates\app.exe gives app.exe.
            get { return System.IO.Path.GetFileName(this.FileFullName); }
        }

        public string LastVer
        {
            get { return this.lastver; }
            set { this.lastver = value; }
        }

        public int Size
        {
            get { return this.size; }
        }

        public DownloadFileInfo(string url, string name, string ver, int size)
        {
            this.downloadUrl = url;
            this.fileName = name;
            this.lastver = ver;
            this.size = size;
        }
    }
}
