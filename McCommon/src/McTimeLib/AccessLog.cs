/*
 * Writes lines to per-month log files in the application Log folder: the two service methods write
 * to "Recieve" files and the two IO methods write to "io" files. The Log variants add a timestamp,
 * while the Message variants write the text as given, so a caller can put untimed detail lines
 * between timestamped markers. Each public method catches any exception from writing and passes it
 * to the MyError trace log instead of rethrowing it.
 */
using System;
using System.IO;
using System.Text;

using McCommon;

namespace McTimeLib
{
    public class AccessLog
    {
        public static void WriteServiceLog(string i_message)
        {
            try
            {
                // With AddDate true, the line is written as "----yyyy/MM/dd HH:mm:ss message----".
                WriteLog("Recieve", i_message, true);
            }
            catch (Exception ex)
            {
                McCommon.MyError.WriteTraceLog(ex);
            }
        }

        public static void WriteIOLog(string i_message)
        {
            try
            {
                WriteLog("io", i_message, true);
            }
            catch (Exception ex)
            {
                McCommon.MyError.WriteTraceLog(ex);
            }
        }


        public static void WriteServiceMessage(string i_message)
        {
            try
            {
                // This writes to the same file as WriteServiceLog, but the text is written as
                // given, with no dashes or timestamp.
                WriteLog("Recieve", i_message, false);
            }
            catch (Exception ex)
            {
                McCommon.MyError.WriteTraceLog(ex);
            }
        }


        public static void WriteIOMessage(string i_message)
        {
            try
            {
                WriteLog("io", i_message, false);
            }
            catch (Exception ex)
            {
                McCommon.MyError.WriteTraceLog(ex);
            }
        }

        /// <summary>
        /// One file per name and month, such as io_202401.log. Appends UTF-8 under a named mutex
        /// keyed by the file name, so processes do not interleave.
        /// </summary>
        private static void WriteLog(string i_name, string i_message, bool AddDate)
        {
            // ログの出力先は実行ファイルの配置フォルダのログフォルダとする
            string folderPath = McConfig.GetAPPFolderPath() + @"/Log";

            // The Log folder is created before writing because a StreamWriter opened in append
            // mode does not create missing folders.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }


            // One Now value feeds both the file name and the timestamp, so a line written at a
            // month boundary goes into the file of the month shown in its stamp.
            DateTime today = DateTime.Now;

            // Month rollover opens a new file, and a different file name also means a different
            // lock.
            string fileName = i_name + "_" + today.ToString("yyyyMM") + ".log";
            string path = folderPath + "/" + fileName;
            // 排他開始
            using (new SessionLock(fileName))
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    if (AddDate)
                    {
                        sw.WriteLine("----" + today.ToString("yyyy/MM/dd HH:mm:ss") + " " + i_message + "----");
                    }
                    else
                    {
                        sw.WriteLine(i_message);
                    }
                    sw.Close();
                }
            }
        }





    }
}
