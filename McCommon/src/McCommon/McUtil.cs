/*
 * Provides Shift_JIS byte-length string helpers, a quote-aware field splitter, schedule
 * arithmetic, and Windows path and file helpers. Byte counts use Shift_JIS, so a double-byte
 * character counts as two. GetStringB is the cutter that avoids splitting such a character, and
 * CutStringB and AdjustLength rely on it. Split calls DoubleQuotDecord repeatedly; each call
 * consumes one field and its delimiter from the front of a string passed by ref. File helpers
 * first build missing folders with CheckDirectory. The timed open and rename retry once a second
 * on IOException and log through MyError when time runs out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Web;
using System.Xml.Serialization;

using System.ServiceProcess;



namespace McCommon
{
    public static class McUtil
    {
        // 自前LenB（byte数取得）
        public static int LenB(string value)
        {
            // Counts bytes the way Shift_JIS encodes the string, so "aあ" gives 3.
            return Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
        }

        // 指定バイト数で文字列取得
        public static string GetStringB(string value, int size)
        {
            // Returns at most size bytes from the start, decoded back to a string. It returns one
            // byte less when the byte at size-1 would lead a double-byte character. Example: "aあb"
            // with size 2 has four bytes. The loop stops at iPos 1, that byte leads あ, so only "a"
            // is returned. A non-empty value with size 0 skips the loop and gives "".
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            if (enc.GetByteCount(value) <= size)
            {
                // 指定バイト数より小さい場合はそのまま返す
                return value;
            }

            byte[] fullByte = enc.GetBytes(value);
            char b1;
            // Walks the characters from the start to find where the last kept byte stands. Only
            // when a character starts at that byte and its lead byte falls in the ranges tested
            // below would keeping it split a double-byte character, so one byte less is returned.
            // A trailing byte is never taken for a lead byte, even when its value is in a range.
            // The ranges are closed (0x81 to 0x9F and 0xE0 to 0xEF, both ends included).
            int iPos = 0;
            while (iPos < size - 1)
            {
                b1 = (char)fullByte[iPos];
                iPos += (b1 >= 0x81 && b1 <= 0x9F || b1 >= 0xE0 && b1 <= 0xEF) ? 2 : 1;
            }
            // iPos equal to size means a double-byte character ends exactly at the cut, so b1
            // becomes 0 and all size bytes are kept.
            b1 = (iPos == size - 1) ? (char)fullByte[iPos] : (char)0;

            if (b1 >= 0x81 && b1 <= 0x9F || b1 >= 0xE0 && b1 <= 0xEF)
            {
                // 全角文字
                return enc.GetString(fullByte, 0, size - 1);
            }
            else
            {
                // 半角文字
                return enc.GetString(fullByte, 0, size);
            }
        }

        // 指定バイト数で文字列を切り出し、残りを value に返す
        public static string CutStringB(ref string value, int size)
        {
            // Returns a head of at most size Shift_JIS bytes and writes the rest back into value.
            // A value that already fits is returned whole, and value becomes "". Example: "aあb"
            // with size 2 returns "a" and leaves "あb".
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            int iReadLen = enc.GetByteCount(value);
            if (iReadLen <= size)
            {
                // 指定バイト数より小さい場合はそのまま返す
                string ret = value;
                value = "";
                return ret;
            }

            byte[] fullByte = enc.GetBytes(value);
            // Cuts where GetStringB does, so a double-byte character is never split between the
            // two pieces: it stays whole in the rest.
            size = enc.GetByteCount(GetStringB(value, size));
            // The rest is decoded from the same byte array at the adjusted cut, so the head and
            // the rest together hold every original byte.
            value = enc.GetString(fullByte, size, (iReadLen - size));
            return enc.GetString(fullByte, 0, size);
        }

        // 検索値の右から何バイト目にあたるかを返す
        public static int SerchRigthLenB(string i_value, string i_target)
        {
            // Scans from the end for the first byte of i_target only. Returns its 1-based position
            // counted from the start, or 0 when it is absent (index -1 plus one). Example:
            // C:\App\x.exe has its last backslash at index 6, so 7 is returned.
            int iLen = LenB(i_value);

            byte[] bytVal = Encoding.GetEncoding("shift_jis").GetBytes(i_value);
            byte[] bytTarget = Encoding.GetEncoding("shift_jis").GetBytes(i_target);

            int iMaxCnt = iLen - 1;
            for (; (-1 < iMaxCnt); iMaxCnt--)
            {
                if (bytVal[iMaxCnt] == bytTarget[0])
                {
                    break;
                }
            }

            iMaxCnt = iMaxCnt + 1;

            return iMaxCnt;
        }

        // 検索値の右から何バイト目にあたるかを返す
        public static int SerchRigthLen(string i_value, string i_target)
        {

            // Same search over chars instead of bytes, so the result counts chars, not Shift_JIS
            // bytes.
            int iMaxCnt = i_value.Length - 1;
            for (; (-1 < iMaxCnt); iMaxCnt--)
            {
                if (i_value[iMaxCnt] == i_target[0])
                {
                    break;
                }
            }


            iMaxCnt = iMaxCnt + 1;

            return iMaxCnt;
        }
        // 指定された文字列のデータをリストで返す
        public static List<string> Split(string i_Data, string i_delimiter, bool i_delDoubleQuotation)
        {
            // Removes quotes, skips unquoted spaces and drops empty fields.
            return Split(i_Data, i_delimiter, i_delDoubleQuotation, true, true);
        }

        public static List<string> SplitValue(string i_Data, string i_delimiter)
        {
            // Keeps quotes, spaces and empty fields; because spaces are not cut, DoubleQuotDecord
            // trims each field instead.
            return Split(i_Data, i_delimiter, false, false, false);
        }

        /// <summary>
        /// Each pass takes one field off the front of i_Data. A trailing delimiter leaves nothing
        /// behind it, so with i_CutNodata false "a,,b" gives "a", "", "b", while "a," gives only
        /// "a".
        /// </summary>
        public static List<string> Split(string i_Data, string i_delimiter, bool i_delDoubleQuotation, bool i_cutspace, bool i_CutNodata)
        {
            List<string> retList = new List<string>();
            while (true)
            {
                if (i_Data == "")
                {
                    break;
                }

                // "で囲まれた部分の処理をする
                string val = DoubleQuotDecord(ref i_Data, i_delimiter, i_delDoubleQuotation, i_cutspace);
                if (val == "")
                {
                    if (i_CutNodata)
                    {
                        // Skipping does not stall the loop, because the call above has already
                        // consumed the empty field.
                        continue;
                    }
                }
                retList.Add(val);
            }
            return retList;
        }



        // "で囲われたデータを分解する
        public static string DoubleQuotDecord(string i_Data)
        {
            string buf = i_Data;
            // The empty delimiter never equals a one-character string, so the whole input is read
            // as a single field.
            return DoubleQuotDecord(ref buf, "", true, true);

        }

        // "で囲われたデータを分解する
        public static string DoubleQuotDecord(ref string io_Data, string i_delimiter, bool i_delDoubleQuotation, bool i_cutSpace)
        {
            // 返却用の文字列
            string retString = "";

            // すでに"で囲われた部分処理中か

            bool doubleQuotSection = false;

            // 区切り文字が見つかったか
            bool delimiterFound = false;

            // データ長
            int dlen = io_Data.Length;

            // cnt ends just past the delimiter or at the end, and the unread remainder is written
            // back to io_Data. Only a one-character delimiter can match, and only outside quotes.
            // Example with "," and quotes removed: a quoted a,b followed by " , c" returns "a,b"
            // and leaves " c", which the next call returns as "c".
            int cnt = 0;

            for (; cnt < dlen; cnt++)
            {
                // 対象文字
                char t = io_Data[cnt];


                if (doubleQuotSection)
                {
                    // ダブルクォートで囲まれた部分の処理中の場合

                    switch (t)
                    {
                        case '\\': // 特殊文字の判断
                            if (cnt + 1 < dlen)
                            {
                                //次の文字へ
                                cnt++;


                                // With quotes removed, \t, \r, \n, \\ and \" become the real
                                // characters, and any other escaped character is dropped together
                                // with its backslash. With quotes kept, the pair is copied as is.
                                if (i_delDoubleQuotation)
                                {
                                    switch (io_Data[cnt])
                                    {
                                        case 't':
                                            retString = retString + "\t";
                                            break;
                                        case 'r':
                                            retString = retString + "\r";
                                            break;
                                        case 'n':
                                            retString = retString + "\n";
                                            break;
                                        case '\\':
                                            retString = retString + "\\";
                                            break;
                                        case '"':
                                            retString = retString + "\"";
                                            break;
                                    }
                                }
                                else
                                {
                                    retString = retString + "\\" + io_Data[cnt];
                                }
                            }
                            else
                            {
                                // もうないので処理終了
                                retString = retString + t;
                            }
                            break;

                        case '"': //ダブルクォートの判断
                            // Closing the quote does not end the field; text after it up to the
                            // delimiter joins the same value.
                            doubleQuotSection = false;

                            if (!i_delDoubleQuotation)
                            {
                                retString = retString + t;
                            }
                            break;

                        default:
                            retString = retString + t;
                            break;

                    }

                }
                else
                {
                    // ダブルクォートで囲まれていない部分の処理中

                    if (i_cutSpace && t == ' ')
                    {
                        // スペースだったら何もしない
                    }
                    else if (t == '\t' || t == '\r' || t == '\n')
                    {
                        // タブ、改行だったら何もしない
                    }
                    else
                    {
                        // Reached only for characters outside quotes that survived the space and
                        // line-break filters above; tabs and line breaks there are always dropped.
                        switch (t)
                        {

                            case '"':
                                doubleQuotSection = true;

                                if (!i_delDoubleQuotation)
                                {
                                    retString = retString + t;
                                }
                                break;

                            default:

                                if (t.ToString() == i_delimiter)
                                {
                                    // The break below also skips the for loop's own increment, so
                                    // cnt is moved past the delimiter here; otherwise the
                                    // remainder would start with it.
                                    cnt++;
                                    delimiterFound = true;
                                    break;
                                }
                                retString = retString + t;

                                break;
                        }


                    }
                }

                if (delimiterFound)
                {
                    break;
                }
            }

            // When the delimiter was the last character, cnt equals dlen and the remainder is
            // empty, which ends Split's loop without an extra empty field.
            if (cnt < dlen)
            {
                io_Data = io_Data.Substring(cnt, dlen - cnt);
            }
            else
            {
                io_Data = "";
            }


            if (!i_cutSpace)
            {
                // Trimming runs only when spaces were kept. It also removes edge spaces that came
                // from inside quotes once the quotes were removed.
                retString = retString.Trim();
            }
            return retString;
        }

        // 文字列の正味を指定の長さへ調整する。長さ不足分は、指定文字を挿入する。
        public static string AdjustLength(string i_data, int i_len, char i_inString, bool i_inEnd)
        {
            // Pads with one i_inString per missing Shift_JIS byte, at the end when i_inEnd is true
            // and at the start otherwise. Example: "AB" to 5 with '0' at the start gives "000AB".
            // A longer string is cut by GetStringB, so it can come back one byte short of i_len.
            int iLen = McUtil.LenB(i_data);

            if (iLen < i_len)
            {
                string str = "";
                for (int i = 0; i < i_len - iLen; i++)
                {
                    str = str + i_inString;
                }

                // 挿入文字列
                if (i_inEnd)
                {
                    return i_data + str;
                }
                else
                {
                    return str + i_data;
                }
            }
            else
            {
                return McUtil.GetStringB(i_data, i_len);
            }
        }

        public static TimeSpan HHMMToTime(string i_HHMM)
        {
            // Only a four-character value is read, and any other length gives zero. A part that
            // fails to parse counts as 0, so "0930" gives 9:30 and "09xx" gives 9:00.
            if (i_HHMM.Length == 4)
            {
                int hh = 0;
                int mm = 0;
                Int32.TryParse(i_HHMM.Substring(0, 2), out hh);
                Int32.TryParse(i_HHMM.Substring(2, 2), out mm);
                return new TimeSpan(hh, mm, 0);
            }
            else
            {
                return new TimeSpan(0, 0, 0);
            }
        }

        public static DateTime CalcNextTime(TimeSpan i_startTime, int i_interval, DateTime i_baseDateTime)
        {
            // Returns the first point of i_startTime + k × i_interval minutes that is later than
            // the base. It searches one day-long window starting at the latest occurrence of the
            // start time. Example: start 09:00, interval 60, base 10:30 checks 09:00, 10:00, 11:00
            // and returns 11:00. i_interval must be positive, since each step adds it to
            // checkTime.
            DateTime baseDate = i_baseDateTime.Date;

            DateTime startTime;
            DateTime rangeEnd;

            // 開始時刻が現在時刻より大きいかどうか
            if (i_startTime > i_baseDateTime.TimeOfDay)
            {
                // 大きかったら前日の開始時刻から当日の開始時刻までを確認する
                startTime = baseDate.AddDays(-1) + i_startTime;
                rangeEnd = baseDate + i_startTime;
            }
            else
            {
                // 小さかったら当日の開始時刻から翌日の開始時刻までを確認する
                startTime = baseDate + i_startTime;
                rangeEnd = baseDate.AddDays(1) + i_startTime;
            }

            for (DateTime checkTime = startTime; checkTime < rangeEnd; checkTime = checkTime.AddMinutes(i_interval))
            {
                // 基準日時より大きい時刻で一番最初の時刻が、次回起動時刻
                if (checkTime > i_baseDateTime)
                {
                    return checkTime;
                }
            }

            // Reached when the base lies after the window's last point. Example: start 09:00, base
            // 08:00: every point from yesterday 09:00 to today 08:00 is not later, so 09:00 today
            // is returned.
            return rangeEnd;
        }

        // 指定されたフォルダパスの有無を確認し、なかったら新規に作成する
        public static void CheckDirectory(string i_path)
        {
            // Creates each missing level below the drive or UNC share found by SeparateDrive.
            // Example: D:/a/b creates D:\a\ and then D:\a\b\ if they are absent. Folder names are
            // trimmed, and a path naming an existing file is left alone.
            i_path = i_path.Replace('/', '\\');
            if (System.IO.File.Exists(i_path) == false)
            {
                string drive;
                string subFolder;
                McUtil.SeparateDrive(i_path, out drive, out subFolder);
                if (subFolder != "")
                {
                    string[] folderName = subFolder.Split('\\');

                    string checkFolderPath = drive + "\\";
                    for (int i = 0; i < folderName.Length; i++)
                    {
                        checkFolderPath = checkFolderPath + folderName[i].Trim() + "\\";
                        if (Directory.Exists(checkFolderPath) == false)
                        {
                            Directory.CreateDirectory(checkFolderPath);
                        }
                    }
                }
            }
        }

        // サーバーとドライブの分離
        private static void SeparateDrive(string i_path, out string o_Drive, out string o_SubFolder)
        {


            // Expects at least two characters. For \\srv\share\x\y the second backslash after the
            // prefix is at index 11, so the drive is \\srv\share and the sub-folder is x\y.
            // Otherwise the first two characters, such as D:, are the drive, and the sub-folder
            // starts after D:\.
            if (i_path.Substring(0, 2) == @"\\")
            {
                // サーバー指定あり（サーバー名と共有名までをドライブとする）
                int findPos = 2;
                bool foundServer = false;
                for (; findPos < i_path.Length; findPos++)
                {
                    if (i_path.Substring(findPos, 1) == @"\")
                    {
                        if (foundServer)
                        {
                            break;
                        }
                        foundServer = true;
                    }
                }

                o_Drive = i_path.Substring(0, findPos);
                if (i_path.Length > findPos + 1)
                {
                    o_SubFolder = i_path.Substring(findPos + 1, (i_path.Length - (findPos + 1)));
                }
                else
                {
                    o_SubFolder = "";
                }
                return;
            }

            // ドライブの指定
            o_Drive = i_path.Substring(0, 2);
            if (i_path.Length > 3)
            {
                o_SubFolder = i_path.Substring(3, (i_path.Length - 3));
            }
            else
            {
                o_SubFolder = "";
            }
        }

        // 指定フォルダ、ファイルの存在を確認
        static public bool ExistsFile(string i_folderPath, string i_fileName)
        {

            return File.Exists(i_folderPath + @"\" + i_fileName);
        }

        // ファイルストリームを取得する。
        static public FileStream OpenFileWithTimeout(string i_folder, string i_fileName, FileMode i_mode, FileAccess i_access, FileShare i_share, int i_timeout, out long o_FileSize)
        {
            // The caller must dispose the returned stream. Null comes back on timeout, on any
            // other exception (which is logged), or at once for a missing file opened with
            // FileMode.Open. o_FileSize is the size before opening and stays 0 for a missing file.
            o_FileSize = 0;
            try
            {
                // ファイルパスのフォルダが存在するか確認
                McUtil.CheckDirectory(i_folder);

                string path = i_folder + @"\" + i_fileName;
                if (ExistsFile(i_folder, i_fileName))
                {
                    FileInfo fi = new FileInfo(path);
                    o_FileSize = fi.Length;
                }
                else
                {
                    if (i_mode == FileMode.Open)
                    {
                        return null;
                    }
                }

                // ロックを取得出来るまで待機する
                DateTime timeout = DateTime.Now + TimeSpan.FromSeconds(i_timeout);
                while (true)
                {
                    try
                    {
                        return File.Open(path, i_mode, i_access, i_share);
                    }
                    catch (System.IO.IOException)
                    {
                        if (DateTime.Now > timeout)
                        {
                            // 想定外エラー。排他ロック待ちのタイムアウトが発生しました。
                            MyError.WriteTraceLog("「" + i_fileName + "」ファイルオープンで排他待ちのタイムアウトが発生しました。");
                            return null;
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                // 想定外エラー。
                MyError.WriteTraceLog(ex);
                return null;
            }
        }


        // ファイル名を変更する。ロック中はタイムアウトまで待機する。
        static public bool RenameFileWithTimeout(string i_basePath, string i_renamePath, int i_timeout)
        {

            // Retries once a second on IOException for up to i_timeout seconds. File.Move also
            // throws IOException when the target exists, so that case is retried the same way
            // until the timeout, then false is returned.
            try
            {
                // ロックを取得出来るまで待機する
                DateTime timeout = DateTime.Now + TimeSpan.FromSeconds(i_timeout);
                while (true)
                {
                    try
                    {
                        File.Move(i_basePath, i_renamePath);
                        return true;
                    }
                    catch (System.IO.IOException)
                    {
                        if (DateTime.Now > timeout)
                        {
                            // 想定外エラー。排他ロック待ちのタイムアウトが発生しました。
                            MyError.WriteTraceLog("「" + i_basePath + "」ファイルオープンで排他待ちのタイムアウトが発生しました。");
                            return false;
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                // 想定外エラー。
                MyError.WriteTraceLog(ex);
                return false;
            }
        }


        public static void CopyFile(string i_sourceFolder, string i_copyFolder, string i_FileName)
        {
            McUtil.CheckDirectory(i_copyFolder);

            // File.Copy here does not overwrite, so an existing target throws to the caller;
            // CopyFileWhenNothing checks first.
            System.IO.File.Copy(i_sourceFolder + @"\" + i_FileName, i_copyFolder + @"\" + i_FileName);
        }

        public static void CopyFileWhenNothing(string i_sourceFolder, string i_copyFolder, string i_FileName)
        {
            // ファイルが存在しなかったらコピー
            if (McUtil.ExistsFile(i_copyFolder, i_FileName) == false)
            {
                McUtil.CopyFile(i_sourceFolder, i_copyFolder, i_FileName);
            }

        }

        // 指定されたフォルダとファイルを合わせた絶対パスを返します
        static public string GetDirectPath(string i_basePath, string i_relativePath)
        {
            // Example: base C:\app with .\log or with log gives C:\app\log. D:\x or \x is returned
            // unchanged. Forms such as ..\x are only appended to the base, not resolved.
            i_basePath = i_basePath.Replace('/', '\\');
            i_relativePath = i_relativePath.Replace('/', '\\');

            // 絶対パスが指定された場合は・・・
            if (i_relativePath.StartsWith(@"\")
                || (i_relativePath.Length > 1 && i_relativePath.Substring(1, 1) == ":"))
            {
                return i_relativePath;
            }
            else if (i_relativePath.StartsWith(@".\"))
            {
                // .\が指定された場合は・・・
                return i_basePath + i_relativePath.Substring(1, (i_relativePath.Length - 1));
            }
            else
            {
                // 絶対パスが指定されていない場合はフォルダやファイル名を合わせて返す
                return i_basePath + @"\" + i_relativePath;
            }
        }

        // 指定されたファイルパスをフォルダとファイル名に分割します
        static public string SplitFilePath(string i_basePath, out string o_folder)
        {
            // Example: C:\a\b.txt returns b.txt with o_folder C:\a\. A trailing backslash gives an
            // empty name, and a path without one gives an empty folder and the whole path as the
            // name.
            i_basePath = i_basePath.Replace('/', '\\');
            for (int i = i_basePath.Length - 1; i >= 0; i--)
            {
                if (i_basePath[i] == '\\')
                {
                    o_folder = i_basePath.Substring(0, i + 1);

                    if (i == i_basePath.Length - 1)
                    {
                        return "";
                    }
                    return i_basePath.Substring(i + 1, (i_basePath.Length - i - 1));
                }
            }
            o_folder = "";
            return i_basePath;
        }

        /// <summary>
        /// 指定されたファイルパスからバイトデータを読み取る
        /// </summary>
        /// <param name="i_filePath">ファイルパス</param>
        /// <returns>バイトデータ</returns>
        static public byte[] ReadFileBytes(string i_filePath)
        {
            byte[] data = null;

            using (FileStream stream =
                new FileStream(
                    i_filePath,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.Read))
            {
                data = new byte[stream.Length];
                int size = (int)stream.Length;
                int offset = 0;
                // Read may return fewer bytes than asked, so reading continues from offset. If
                // Read returns 0 early, the rest of the array stays zero.
                while (size > 0)
                {
                    int readSize = stream.Read(data, offset, size);
                    if (readSize == 0)
                    {
                        break;
                    }
                    offset += readSize;
                    size -= readSize;
                }
            }

            return data;
        }

        // 受信ファイル名にトランザクションID追加(拡張子対応)
        public static string EditFileName(string i_filename)
        {
            string str_filename = "";

            DateTime dt = DateTime.Now;
            // The local-time stamp yyyyMMdd_HHmmss goes before the first dot with no separator. So
            // "data.csv" becomes "data" + stamp + ".csv", "a.b.csv" gets it after "a", and a name
            // starting with a dot gets it in front.
            string str_transactionID = dt.ToString("yyyyMMdd") + "_" + dt.ToString("HHmmss");

            int max = i_filename.Length;

            int pos = i_filename.IndexOf(".");
            // 拡張子部分が無いファイル名
            if (pos < 0)
            {
                str_filename = i_filename + str_transactionID;
            }
            // 拡張子部分が先頭にある
            else if (pos == 0)
            {
                str_filename = str_transactionID + i_filename;

            }
            // 拡張子部分の前に挿入
            else
            {
                str_filename = i_filename.Substring(0, pos) + str_transactionID + i_filename.Substring(pos, max - pos);
            }


            return str_filename;
        }


        // レスポンスを作成する
        public static byte[] CreateGNResponse(string i_body)
        {
            // The header counts only the body's Shift_JIS bytes: body "OK" yields "Reply-Length:
            // 2\r\nOK\r\n".
            int iSendLen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(i_body);
            string writeDate = "Reply-Length: " + iSendLen + "\r\n" + i_body + "\r\n";
            byte[] values = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(writeDate);
            return values;
        }



        static public string UrlDecode(string i_data)
        {
            // Percent-encoded bytes are read as Shift_JIS, so a double-byte character sent as two
            // escapes decodes to one character.
            return System.Web.HttpUtility.UrlDecode(i_data, System.Text.Encoding.GetEncoding("Shift_JIS"));
        }

        // 起動サービスの存在チェックをする。
        static public bool CheckRunnigService(string i_serviceName)
        {
            using (ServiceController sc = new ServiceController(i_serviceName))
            {

                // i counts waited milliseconds. Polling runs every 500 ms, and false comes once i
                // passes 10000, after 21 waits (about 10.5 s). A service that is not installed
                // makes Refresh or Status throw InvalidOperationException, which returns false at
                // once.
                long i = 0;
                while (true)
                {
                    try
                    {
                        sc.Refresh();
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            return true;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // サービスがインストールされていない
                        return false;
                    }

                    if (i > 1000 * 10)
                    {
                        return false;
                    }
                    System.Threading.Thread.Sleep(1000 / 2);
                    i = i + 500;
                }
            }
        }
    }
}
