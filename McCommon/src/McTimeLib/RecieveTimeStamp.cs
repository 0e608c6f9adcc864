/*
 * A scheduled job that downloads a call data file from a server and logs the outcome. The
 * constructor reads the receive settings once and turns StartTime and Interval into the schedule
 * fields, or zero when auto download is off. DoExec writes start and end markers around
 * DownloadFile. DownloadFile prepares the output folder and passes the credentials and target path
 * to McHttpCl.PostToDownload.
 */
using System;
using System.Collections;

using McCommon;

namespace McTimeLib
{
    public class RecieveTimeStamp : BaseAutoRun
    {
        Recieve m_Recieve;

#region 初期化部
        public RecieveTimeStamp()
        {
            // 設定ファイル読み込み
            var setting = McConfig.GetHttpSettings();
            m_Recieve = setting.m_receive;

            // 起動間隔と開始時刻をDtoSpanに変換し格納
            if (m_Recieve.AutoDownload)
            {
                // A start time that is not four characters long becomes midnight.
                m_StartTime = McUtil.HHMMToTime(m_Recieve.StartTime);
                m_Interval = m_Recieve.Interval;
            }
            else
            {
                m_StartTime = McUtil.HHMMToTime("0000");
                m_Interval = 0;
            }

        }

#endregion

        /// <summary>
        /// このクラスのメイン処理
        /// スレッドから呼び出し(一定時間毎に呼び出される
        /// </summary>
        public override void DoExec()
        {
            AccessLog.WriteIOLog("【START】");

            McHttpCl.PostResult ps;
            if (DownloadFile(out ps))
            {
                AccessLog.WriteIOMessage("  The call data file has been successfully downloaded.");
                AccessLog.WriteIOMessage("  File Name ：" + ps.FileName);
                AccessLog.WriteIOMessage("  File Size ：" + ps.FileSize);
            }
            else
            {
                AccessLog.WriteIOMessage("  The file could not be downloaded.");
            }

            AccessLog.WriteIOLog("【END】");
            AccessLog.WriteIOMessage("");

        }

        /// <summary>
        /// サーバから通話データファイルをダウンロードし、指定フォルダへ出力する。
        /// 戻り値	true時 => ダウンロード成功
        ///         false時  => psにエラー内容を設定
        /// </summary>
        public bool DownloadFile(out McHttpCl.PostResult ps)
        {
            // 設定ファイルデータ取得
            string DownLoadFolder = m_Recieve.Folder;
            // An empty folder setting falls back to the Log folder under the application folder.
            if (DownLoadFolder.Length == 0)
            {
                DownLoadFolder = McConfig.GetAPPFolderPath() + @"/Log";
            }

            try
            {
                // 出力フォルダの存在チェック
                McUtil.CheckDirectory(DownLoadFolder);

            }
            catch (Exception ex)
            {
                string message = "The specified file output folder is invalid. ";
                McCommon.MyError.WriteTraceLog(message + "(Error details below).");
                McCommon.MyError.WriteTraceLog(ex);

                // ps must be assigned before returning. Code 98 marks an invalid output folder;
                // the exception details go only to the trace log.
                ps = default(McHttpCl.PostResult);
                ps.ResultCode = "98";
                ps.ErrMessage = message;

                return false;

            }


            // 出力するファイルのパス作成
            string filePath = DownLoadFolder + @"\" + m_Recieve.FileName;

            // 通信で引き継ぐクッキー情報
            System.Net.CookieContainer posCookie = new System.Net.CookieContainer();

            // 送信データの編集
            Hashtable ht = new Hashtable();
            // Credentials go under the keys user and passwd. A new cookie container each call
            // means no session carries over between runs.
            ht.Add("user", m_Recieve.User);
            ht.Add("passwd", m_Recieve.Password);


            // こちらで指定されたフォルダ以下へファイルを作成
            return McHttpCl.PostToDownload(m_Recieve, ht, filePath, m_Recieve.FileNameAddDateTime, posCookie, out ps);
        }
    }
}
