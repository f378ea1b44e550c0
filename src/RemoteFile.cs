/*
 * Describes one file listed in a remote XML manifest, read once from a single node's path, url,
 * lastver, size and needRestart attributes and exposed read-only.
 */
using System;
using System.Xml;

namespace CYVADOR
{
    public class RemoteFile
    {
        private string path = "";
        private string url = "";
        private string lastver = "";
        private int size;
        private bool needRestart;

        public string Path
        {
            get { return this.path; }
        }

        public string Url
        {
            get { return this.url; }
        }

        public string LastVer
        {
            get { return this.lastver; }
        }

        public int Size
        {
            get { return this.size; }
        }

        public bool NeedRestart
        {
            get { return this.needRestart; }
        }

        /// <summary>
        /// All five attributes must be present, because a missing one makes .Value throw. size must
        /// parse as an Int32, and needRestart must be true or false in any letter case, or Convert
        /// throws a FormatException.
        /// </summary>
        public RemoteFile(XmlNode node)
        {
            this.path = node.Attributes["path"].Value;
            this.url = node.Attributes["url"].Value;
            this.lastver = node.Attributes["lastver"].Value;
            this.size = Convert.ToInt32(node.Attributes["size"].Value);
            this.needRestart = Convert.ToBoolean(node.Attributes["needRestart"].Value);
        }
    }
}
