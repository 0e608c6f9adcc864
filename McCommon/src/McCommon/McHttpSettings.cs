/*
 * Declares the XML shape of the HTTP settings file that McConfig reads and writes. McHttpSettings
 * is the root and holds one Recieve under the element name recieve. Recieve carries the download
 * target, file naming, scheduling values, login and proxy options, each with a default. McHttpCl
 * reads the URL and proxy values from it when it posts a request.
 */
using System.Xml.Serialization;
using System.IO;

namespace McCommon
{
    [XmlRoot("McHttpSettings")]
    public class McHttpSettings
    {

        /// <summary>
        /// The backing field is static, so every McHttpSettings instance shares one Recieve, and
        /// deserializing a file replaces it for the whole process.
        /// </summary>
        private static Recieve _recieve;
        [XmlElement("recieve")]
        public Recieve m_receive
        {
            get { return _recieve; }
            set { _recieve = value; }
        }
    }

    public class Recieve
    {
        /// <summary>
        /// These defaults are what a new settings file gets, because McConfig saves a fresh object
        /// when no file exists.
        /// </summary>
        private string _Folder = "";
        [XmlElement("Folder")]
        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        private string _FileName = "CallLog";
        [XmlElement("FileName")]
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        private bool _FileNameAddDateTime = true;
        [XmlElement("FileNameAddDateTime")]
        public bool FileNameAddDateTime
        {
            get { return _FileNameAddDateTime; }
            set { _FileNameAddDateTime = value; }
        }
        private bool _AutoDownload = true;
        [XmlElement("AutoDownload")]
        public bool AutoDownload
        {
            get { return _AutoDownload; }
            set { _AutoDownload = value; }
        }
        /// <summary>
        /// Kept as a four-character string rather than a time value; nothing in this class checks
        /// its format.
        /// </summary>
        private string _StartTime = "0000";
        [XmlElement("StartTime")]
        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        private int _Interval = 30;
        [XmlElement("Interval")]
        public int Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }
        private string _IPAddress = "172.16.1.10";
        [XmlElement("IPAddress")]
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }
        private string _Path = "/get/calllog";
        [XmlElement("Path")]
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
        public string URL
        {
            get { return "http://" + _IPAddress + _Path; }
        }
        private string _User = "user";
        [XmlElement("User")]
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        private string _Password = "";
        [XmlElement("Password")]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        //以下プロキシ設定関連
        private bool _UseProxy = false;
        [XmlElement("UseProxy")]
        public bool UseProxy
        {
            get { return _UseProxy; }
            set { _UseProxy = value; }
        }

        /// <summary>
        /// When true, McHttpCl uses the system proxy and ignores UseProxy, ProxyServer and
        /// ProxyPort.
        /// </summary>
        private bool _UseSystemProxy = false;
        [XmlElement("UseSystemProxy")]
        public bool UseSystemProxy
        {
            get { return _UseSystemProxy; }
            set { _UseSystemProxy = value; }
        }

        private string _ProxyServer = "192.168.1.0";
        [XmlElement("ProxyServer")]
        public string ProxyServer
        {
            get { return _ProxyServer; }
            set { _ProxyServer = value; }
        }
        /// <summary>
        /// A string that McHttpCl concatenates into the proxy URL as it stands.
        /// </summary>
        private string _ProxyPort = "8080";
        [XmlElement("ProxyPort")]
        public string ProxyPort
        {
            get { return _ProxyPort; }
            set { _ProxyPort = value; }
        }

        /// <summary>
        /// McHttpCl sends ProxyUser and ProxyPassword only when a proxy is in use, whether system
        /// or explicit.
        /// </summary>
        private bool _UseProxyAuthenticate = false;
        [XmlElement("UseProxyAuthenticate")]
        public bool UseProxyAuthenticate
        {
            get { return _UseProxyAuthenticate; }
            set { _UseProxyAuthenticate = value; }
        }

        private string _ProxyUser = "";
        [XmlElement("ProxyUser")]
        public string ProxyUser
        {
            get { return _ProxyUser; }
            set { _ProxyUser = value; }
        }

        private string _ProxyPassword = "";
        [XmlElement("ProxyPassword")]
        public string ProxyPassword
        {
            get { return _ProxyPassword; }
            set { _ProxyPassword = value; }
        }
    }
}
