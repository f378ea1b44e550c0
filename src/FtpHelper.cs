using System.IO;
using System.Net;

namespace CYVADOR
{
    public static class FtpHelper
    {
        /// <summary>
        /// 把本地文件上传到FTP目录，ftpDirUrl以/结尾。失败时抛出异常。
        /// </summary>
        public static void Upload(string user, string pwd, string localFile, string ftpDirUrl)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpDirUrl + Path.GetFileName(localFile));
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(user, pwd);
            request.UseBinary = true;
            using (FileStream fs = File.OpenRead(localFile))
            using (Stream rs = request.GetRequestStream())
            {
                fs.CopyTo(rs);
            }
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
            }
        }
    }
}
