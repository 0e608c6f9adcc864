/*
 * Helpers that point the saved settings at a local Device and force McConfig to read its file
 * again, plus the log folder path under the app folder.
 */
using System.IO;
using System.Reflection;
using McCommon;

namespace McTimeTests
{
    /// <summary>
    /// 設定ファイルを書いてからサービスやダウンロードを始めるための補助。
    /// </summary>
    internal static class Settings
    {
        // Mono では作業フォルダ内のこの名前のファイルになる
        public const string FILE_PATH = @"C:\QuaneRix\Beyond EC\McHttpProperties.xml";

        /// <summary>
        /// McConfig のキャッシュと共有の Recieve を捨て、次の GetHttpSettings で新しいプロセスと
        /// 同じようにファイルを読み直させる。
        /// </summary>
        public static void Reload()
        {
            new McHttpSettings().m_receive = null;
            // GetField finds the private static by name, so renaming it in McConfig gives null
            // here and a NullReferenceException at run time.
            typeof(McConfig).GetField("_McHttpSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>接続先をこのマシンの指定ポートにした設定を保存して返す。</summary>
        public static Recieve PointAt(int i_port, string i_password)
        {
            WorkFolder.Enter();
            Recieve recieve = McConfig.GetHttpSettings().m_receive;
            recieve.IPAddress = "127.0.0.1:" + i_port;
            recieve.User = "user";
            recieve.Password = i_password;
            recieve.Folder = "";
            recieve.FileName = "CallLog";
            recieve.FileNameAddDateTime = true;
            recieve.AutoDownload = true;
            McConfig.Flash();
            // The same Recieve is returned, so callers can change more fields and call
            // McConfig.Flash again.
            return recieve;
        }

        public static string LogFolder
        {
            get { return McConfig.GetAPPFolderPath() + "/Log"; }
        }
    }
}
