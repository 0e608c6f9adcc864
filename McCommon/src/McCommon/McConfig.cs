/*
 * Loads and saves the application's XML settings with XmlSerializer and caches them in static
 * fields. GetHttpSettings is the entry point. It reads the environment file from the common
 * application data folder to learn DataPath, then reads the HTTP settings file under DataPath,
 * fills in defaults and writes the result straight back. Each file read or write runs inside a
 * SessionLock named after that file, and Flash writes the cached HTTP settings again after the
 * application changes them.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;

namespace McCommon
{
    public class McEnvironment
    {
        private string _DataPath = @"C:\QuaneRix\Beyond EC";
        /// <summary>
        /// 設定ファイルの保存先
        /// </summary>
        public string DataPath
        {
            // Forward slashes become backslashes on every read, so C:/data comes back as C:\data;
            // the field itself keeps whatever was set.
            get { return _DataPath.Replace('/', '\\'); }
            set { _DataPath = value; }
        }
    }
    /// <summary>
    /// Serialized as two flags under the element names CopyFiles and InitialDB.
    /// </summary>
    public class InitialStatus
    {
        private bool _CopyFiles;
        [XmlElement("CopyFiles")]
        public bool CopyFiles
        {
            get { return _CopyFiles; }
            set { _CopyFiles = value; }
        }
        private bool _InitialDB;
        [XmlElement("InitialDB")]
        public bool InitialDB
        {
            get { return _InitialDB; }
            set { _InitialDB = value; }
        }
    }

    public class McConfig
    {
        private const string ENV_FILE_NAME = "McDLEnvironment.xml";
        private const string SETTINGS_FILE_NAME = "McProperties.xml";
        private const string HTTP_SETTINGS_FILE_NAME = "McHttpProperties.xml";

        //CommonAppData\QuaneRix\McTimeServer\McDLEnvironment.xml
        private static McEnvironment _env = null;
        /// <summary>
        /// Both caches are filled once by GetHttpSettings and then reused for the life of the
        /// process; nothing here resets them.
        /// </summary>
        private static McHttpSettings _McHttpSettings = null;

        public static McHttpSettings GetHttpSettings()
        {
            // _env must exist first because every path helper reads _env.DataPath. It is read
            // from the environment file when there is one, else the built-in DataPath is used.
            // GetAPPFolderPath and the other helpers need GetHttpSettings to have run.
            if (_env == null)
            {
                _env = File.Exists(GetEnvPath()) ? LoadEnvironment() : new McEnvironment();
            }
            if (_McHttpSettings == null)
            {
                if (File.Exists(GetHttpSettingPath()))
                {
                    _McHttpSettings = LoadHttpSettings();
                }
                else
                {
                    _McHttpSettings = new McHttpSettings();
                }
                // A file with no recieve element deserializes with m_receive still null, so a
                // default Recieve is put in before saving.
                if (_McHttpSettings.m_receive == null)
                {
                    _McHttpSettings.m_receive = new Recieve();

                }
                // Saving right after loading creates the file with defaults on first run and
                // rewrites an existing file in the serializer's current format.
                SaveHttpSettings(_McHttpSettings);
            }
            return _McHttpSettings;
        }

        //アプリケーションによる変更を書き込みする
        public static void Flash()
        {
            // Precondition: GetHttpSettings must already have run. Otherwise _env is null, and
            // building the path throws NullReferenceException before anything is written.
            SaveHttpSettings(_McHttpSettings);
        }

        private static McEnvironment LoadEnvironment()
        {
            string strPath = GetEnvPath();
            // The lock is held across the whole read. A malformed file makes Deserialize throw,
            // and that exception propagates out of GetHttpSettings.
            using (new SessionLock(ENV_FILE_NAME))
            {
                using (StreamReader reader = new StreamReader(strPath, new System.Text.UTF8Encoding(false)))
                {
                    XmlSerializer serializer
                        = new XmlSerializer(typeof(McEnvironment));
                    object obj = serializer.Deserialize(reader);
                    reader.Close();

                    return (McEnvironment)obj;
                }
            }
        }
        private static void SaveEnvironment(McEnvironment obj)
        {
            string strPath = GetEnvPath();
            using (new SessionLock(ENV_FILE_NAME))
            {
                // Append is false, so the file is overwritten. UTF8Encoding(false) writes no byte
                // order mark, which matches the encoding the readers use.
                using (StreamWriter writer = new StreamWriter(strPath, false, new UTF8Encoding(false)))
                {
                    XmlSerializer serializer
                        = new XmlSerializer(typeof(McEnvironment));
                    serializer.Serialize(writer, obj);
                    writer.Close();
                }
            }
        }

        private static string GetEnvPath()//CommonAppData\\QuaneRix\\McTimeServer\\McDLEnvironment.xml
        {
            // The environment file lives under CommonApplicationData\QuaneRix\McTimeServer, while
            // the other two files live under DataPath.
            String folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                  @"QuaneRix\McTimeServer");
            McUtil.CheckDirectory(folderPath);
            return folderPath + @"\" + ENV_FILE_NAME;
        }

        private static McHttpSettings LoadHttpSettings()
        {
            string strPath = GetHttpSettingPath();
            using (new SessionLock(HTTP_SETTINGS_FILE_NAME))
            {
                using (StreamReader reader = new StreamReader(strPath, new System.Text.UTF8Encoding(false)))
                {
                    XmlSerializer serializer
                        = new XmlSerializer(typeof(McHttpSettings));
                    object obj = serializer.Deserialize(reader);
                    reader.Close();
                    return (McHttpSettings)obj;
                }
            }
        }
        private static void SaveHttpSettings(McHttpSettings obj)
        {
            string strPath = GetHttpSettingPath();
            using (new SessionLock(HTTP_SETTINGS_FILE_NAME))
            {
                using (StreamWriter writer = new StreamWriter(strPath, false, new UTF8Encoding(false)))
                {
                    XmlSerializer serializer
                        = new XmlSerializer(typeof(McHttpSettings));
                    serializer.Serialize(writer, obj);
                    writer.Close();
                }
            }
        }

        private static string GetSettingPath()
        {
            // Each DataPath helper passes the folder to McUtil.CheckDirectory on every call and
            // then appends the file name after a literal backslash.
            String folderPath = _env.DataPath;
            McUtil.CheckDirectory(folderPath);
            return folderPath + @"\" + SETTINGS_FILE_NAME;
        }
        private static string GetHttpSettingPath()
        {
            String folderPath = _env.DataPath;
            McUtil.CheckDirectory(folderPath);
            return folderPath + @"\" + HTTP_SETTINGS_FILE_NAME;
        }
        public static string GetAPPFolderPath()
        {
            String folderPath = _env.DataPath;
            McUtil.CheckDirectory(folderPath);
            return folderPath;
        }
    }
}
