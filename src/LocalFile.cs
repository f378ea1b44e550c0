/*
 * Records a file already on disk: its path, version string and size. The values sit in settable
 * properties that XmlSerializer writes as the attributes path, lastver and size.
 */
using System.Xml.Serialization;

namespace CYVADOR
{
    public class LocalFile
    {
        private string path = "";
        private string lastver = "";
        private int size;
        [XmlAttribute("path")]
        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        [XmlAttribute("lastver")]
        public string LastVer
        {
            get
            {
                return this.lastver;
            }
            set
            {
                this.lastver = value;
            }
        }

        [XmlAttribute("size")]
        public int Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        public LocalFile(string path, string ver, int size)
        {
            this.path = path;
            this.lastver = ver;
            this.size = size;
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when it reads
        /// them back; it then fills each attribute through the setters.
        /// </summary>
        public LocalFile()
        {
        }
    }
}
