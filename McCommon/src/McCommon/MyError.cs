/*
 * Appends timestamped messages to a log file in the application's Log folder. Writes from any
 * thread or process are serialised by a named SessionLock.
 */
using System;
using System.Text;
using System.IO;

using System.Diagnostics;

namespace McCommon
{
    public static class MyError
    {
        private const string LOG_FILE_NAME = "McError.Log";

        /// <summary>
        /// エラーログをトレースファイルへ書き込む。
        /// テスト、動作確認元などのログ出力用
        /// </summary>
        public static string WriteTraceLog(Exception i_ex)
        {
            // ToString sends type and stack trace to the log, while only Message is returned.
            WriteTraceLog(i_ex.ToString());

            return i_ex.Message;
        }

        public static void WriteTraceLog(string i_message)
        {
            // サービス用ログはアプリケーションの配置フォルダのログフォルダに出力する

            // パス取得
            string folderPath;
            try
            {
                // If the configured folder cannot be read, a fixed folder is used so logging still
                // happens.
                folderPath = McConfig.GetAPPFolderPath() + "/Log";
            }
            catch
            {
                folderPath = @"C:/QuaneRix/Beyond EC/Log";
            }

            // フォルダないなったら作る
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // 出力するファイルパス
            string path = folderPath + "/" + LOG_FILE_NAME;

            DateTime today = DateTime.Now;

            string mess = today.ToString("yyyy/MM/dd HH:mm:ss") + "\r\n";
            mess = mess + i_message + "\r\n\r\n";



            // The mutex is named after the log file, so every writer of this file waits its turn.
            using (new SessionLock(LOG_FILE_NAME))
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    sw.WriteLine(mess);
                    sw.Close();
                }
            }
        }


        private static string GetProcessName()
        {
            return System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
        }
    }
}
