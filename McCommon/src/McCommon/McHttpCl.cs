/*
 * Sends a form-encoded POST to the configured HTTP endpoint and saves the returned CSV data to a
 * local file. makeParam builds the request body. PostToDownload sets up proxy and cookies, sends
 * the body and reads a fixed-width reply header: a two-character result code, then on success a
 * 14-character field whose first eight characters can become part of the file name. The rest of
 * the reply is appended to the CSV file, with its header line written only when the file is new.
 * Outcomes come back through the bool return and the PostResult out parameter, and failures are
 * logged through MyError.
 */
using System;
using System.Text;
using System.Net;
using System.Web;
using System.IO;
using System.Collections;
using System.Net.Security;

namespace McCommon
{
    public static class McHttpCl
    {
        /// <summary>
        /// Builds key=value&amp; pairs in Hashtable enumeration order, which is not defined, and
        /// leaves a trailing &amp;; for example {a:1} gives a=1&amp;. Values go in as they stand,
        /// without URL encoding. ASCII encoding turns any non-ASCII character into '?', and an
        /// empty table gives an empty body.
        /// </summary>
        private static byte[] makeParam(Hashtable paramList)
        {
            String result = "";

            foreach (String key in paramList.Keys)
            {
                result = result + string.Format("{0}={1}&", key, paramList[key]);
            }
            return Encoding.ASCII.GetBytes(result);
        }

        /// <summary>
        /// FileName and FileSize are set only on success. ErrMessage keeps its initial fatal-error
        /// text unless a server code replaces it, so it is meaningful only when ResultCode is not
        /// 00.
        /// </summary>
        public struct PostResult
        {
            public string ResultCode;
            public string FileName;
            public string FileSize;
            public string ErrMessage;
        }
        public static bool PostToDownload(Recieve i_settings, Hashtable paramList, string filePath, bool FileNameAddDateTime,CookieContainer i_cc , out PostResult ps)
        {
            // ResultCode 99 with the fatal message is the default, and every exception path leaves
            // it unchanged.
            ps = new PostResult();
            ps.ResultCode = "99";
            ps.ErrMessage = McTimeLib.Properties.Resources.HTTPCL_FATAL_ERROR;

            try
            {

                byte[] postDataBytes = makeParam(paramList);

                // ServicePointManager is process-wide, so this callback applies to every later
                // request in the process, not only this one.
                ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(i_settings.URL);
                //----------------------
                //POST送信の設定をする
                //----------------------
                //メソッドにPOSTを指定
                req.Method = "POST";
                //ContentTypeを"application/x-www-form-urlencoded"にする
                req.ContentType = "application/x-www-form-urlencoded";
                //POST送信するデータの長さを指定
                req.ContentLength = postDataBytes.Length;
                // A shared CookieContainer lets cookies from one call be sent on the next; when it
                // is null, no cookies are kept.
                if (i_cc != null)
                {
                    req.CookieContainer = i_cc;
                }
                // UseSystemProxy takes precedence over UseProxy. With neither set, the global
                // WebRequest.DefaultWebProxy is also cleared, which affects requests created later
                // elsewhere.
                if (i_settings.UseSystemProxy)
                {
                    req.Proxy = WebRequest.GetSystemWebProxy();//念のため
                }
                else if (i_settings.UseProxy)
                {
                    string proxyURL = "http://" + i_settings.ProxyServer + ":" + i_settings.ProxyPort;
                    req.Proxy = new WebProxy(proxyURL);
                }
                else
                {
                    WebRequest.DefaultWebProxy = null;
                    req.Proxy = null;
                }

                // Credentials are attached only when a proxy was chosen above, so
                // UseProxyAuthenticate alone has no effect.
                if (i_settings.UseProxyAuthenticate && req.Proxy != null)
                {
                    req.Proxy.Credentials = new NetworkCredential(i_settings.ProxyUser, i_settings.ProxyPassword);
                }

                //データをPOST送信するためのStreamを取得
                using (Stream reqStream = req.GetRequestStream())
                {
                    //送信するデータを書き込む
                    reqStream.Write(postDataBytes, 0, postDataBytes.Length);
                    reqStream.Close();
                }

                bool bDownloadOK = true;
                //----------------
                //サーバーからの応答を受信するためのHttpWebResponseの取得
                //----------------
                using (WebResponse res = req.GetResponse())
                {
                    Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                    //応答データを受信するためのStreamを取得
                    using (Stream resStream = res.GetResponseStream())
                    {
                        //文字コードを指定して、StreamReaderを作成（POSTで送信するときと同じ文字コードを指定する）
                        using (StreamReader sr = new StreamReader(resStream, enc))
                        {
                            //先頭の4文字を読み込み
                            char[] headBuff = new char[4];
                            char[] startDateTimeBuff = new char[14];
                            // Four characters are read but only the first two form the result
                            // code; the other two are discarded.
                            sr.Read(headBuff, 0, 4);
                            string resultCode = new string(headBuff).Substring(0, 2);
                            if (resultCode == "00")
                            {
                                // Example: a 14-character field ABCDEFGHIJKLMN with base path log
                                // gives log_ABCDEFGH.csv, or log.csv when FileNameAddDateTime is
                                // false.
                                sr.Read(startDateTimeBuff, 0, 14);
                                string startDateTime = new string(startDateTimeBuff).Substring(0, 8);
                                if (FileNameAddDateTime)
                                {
                                    filePath = filePath + "_" + startDateTime + ".csv";
                                }
                                else
                                {
                                    filePath = filePath + ".csv";
                                }

                                //書込み対象ファイルが存在するか確認
                                bool existHeader = false;
                                // An existing file means an earlier call already wrote the header,
                                // so this call only appends records.
                                if (System.IO.File.Exists(filePath))
                                {
                                    existHeader = true;
                                }

                                using (StreamWriter wsw = new StreamWriter(filePath, true, enc))
                                {

                                    //ヘッダー列読み込み
                                    string strDataLine = sr.ReadLine();
                                    //ヘッダ列をまだ書き込んでいなければ書き込む
                                    if (!existHeader)
                                    {
                                        // ReadLine returned the rest of the line after the 18
                                        // characters already consumed, and that text is treated as
                                        // the CSV header.
                                        wsw.WriteLine(strDataLine);
                                    }

                                    //残りのrecordをStreamReaderから読み込みファイルに書き込む
                                    char[] recordBuff = new char[1024];
                                    // The body is copied in 1024-character chunks until Read
                                    // returns 0, so it is never held in memory whole.
                                    int readLen = sr.Read(recordBuff, 0, 1024);

                                    while (readLen > 0)
                                    {
                                        wsw.Write(recordBuff, 0, readLen);
                                        readLen = sr.Read(recordBuff, 0, 1024);
                                    }
                                    //閉じる
                                    wsw.Close();

                                    //ファイルサイズをチェック
                                    ps.ResultCode = "00";
                                    ps.FileName = filePath;
                                    // Reports the length of the whole file after appending, not
                                    // just this download, using the current culture's group
                                    // separator; 12345 bytes gives 12,345 Bytes.
                                    ps.FileSize = string.Format("{0:#,0} Bytes", new FileInfo(filePath).Length);
                                }

                            }
                            else
                            {
                                bDownloadOK = false;
                                ps.ResultCode = resultCode;
                                // Codes 01 to 03 map to specific messages. Any other code,
                                // including one padded with null characters after a short read, is
                                // appended to the generic server-error text.
                                switch (resultCode)
                                {
                                    case "01":
                                        ps.ErrMessage = McTimeLib.Properties.Resources.HTTPCL_AUTH_ERROR;
                                        break;
                                    case "02":
                                        ps.ErrMessage = McTimeLib.Properties.Resources.HTTPCL_DATA_NOT_EXIST;
                                        break;
                                    case "03":
                                        ps.ErrMessage = McTimeLib.Properties.Resources.HTTPCL_TELG_ERROR;
                                        break;
                                    default:
                                        ps.ErrMessage = McTimeLib.Properties.Resources.HTTPCL_SERVER_ERROR + resultCode;
                                        break;

                                }
                                MyError.WriteTraceLog("WebService responded with an error message. : " + ps.ErrMessage);
                            }
                            //閉じる
                            sr.Close();
                        }
                        //閉じる
                        resStream.Close();
                    }
                }

                // True only on the 00 path; a server error code returns false with ResultCode set
                // to that code.
                return bDownloadOK;
            }
            catch (WebException ex)
            {
                // A ProtocolError carries the server's HTTP response, whose URI, status and
                // description are logged before it is closed; other WebException kinds are only
                // logged.
                MyError.WriteTraceLog(ex);
                //プロトコル エラーかどうか調べる
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    //HttpWebResponseを取得
                    HttpWebResponse errRes = (HttpWebResponse)ex.Response;
                    //ステータス コードを表示
                    MyError.WriteTraceLog("[" + errRes.ResponseUri.ToString() + "]" +
                        " status:" + errRes.StatusCode.ToString() +
                        " Description:" + errRes.StatusDescription);
                    errRes.Close();
                }
                return false;
            }
            catch (Exception ex)
            {
                MyError.WriteTraceLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Accepts the certificate only when the framework reports no SSL policy errors, so a name
        /// mismatch or chain problem rejects it.
        /// </summary>
        static bool OnRemoteCertificateValidationCallback(
                   Object sender,
                   System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                   System.Security.Cryptography.X509Certificates.X509Chain chain,
                   SslPolicyErrors sslPolicyErrors)
        {

            //有効性の検証
            return sslPolicyErrors == SslPolicyErrors.None;
        }

    }
}
