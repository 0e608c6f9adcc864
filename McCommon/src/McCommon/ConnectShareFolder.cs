/*
 * Opens an authenticated Windows network connection to a shared folder and closes it again. The
 * constructor cuts a UNC path down to its \\server\share root and stores the credentials. Connect
 * first drops any remembered connection to that root, then adds a new one with those credentials.
 * DisConnect and Dispose cancel the connection. The Win32 networking functions are reached through
 * P/Invoke using the NETRESOURCE structure declared here, and callers are expected to construct,
 * call Connect and check its result, then dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace McCommon
{
    public class ConnectShareFolder : IDisposable
    {
        /// <summary>
        /// Set only after WNetAddConnection2 succeeds and cleared in DisConnect, which is the only
        /// place that reads it.
        /// </summary>
        private bool _isConnect = false;
        private string _path = "";
        private string _usr = "";
        private string _psw = "";
        /// <summary>
        /// The path must have at least two characters: Substring(0, 2) throws
        /// ArgumentOutOfRangeException on a shorter string, and a null path throws
        /// NullReferenceException.
        /// </summary>
        public ConnectShareFolder(string path, string username, string password)
        {
            //  UNCパスの場合、\\サーバー名\共有名 までを接続先とする
            if (path.Substring(0, 2) == @"\\")
            {
                //  ネットワークパス
                int findPos = 0;
                bool foundServer = false;
                // The scan starts after the leading \\. The first backslash ends the server name
                // and the second ends the share name, which stops the loop. If there is no second
                // backslash, findPos reaches path.Length and the whole path is kept.
                for (findPos = 2; findPos < path.Length; findPos++)
                {
                    if (path.Substring(findPos, 1) == @"\")
                    {
                        if (foundServer)
                        {
                            break;
                        }
                        foundServer = true;
                    }
                }
                // Example: for \\srv\share\dir\a.txt the server-ending backslash is at index 5 and
                // the share-ending one at index 11, so _path becomes \\srv\share.
                this._path = path.Substring(0, findPos);
                _usr = username;
                _psw = password;
            }
            else
            {
                // A path not starting with \\ is kept whole; Connect then makes no network call
                // for it and simply returns true.
                this._path = path;
                _usr = username;
                _psw = password;
            }
        }
        /// <summary>
        /// 共有フォルダに接続 / シャットダウンするときは DisConnect
        /// </summary>
        public bool Connect()
        {
            // Only lpRemoteName carries data. An empty lpLocalName asks for a connection with no
            // drive letter, and dwType 1 is RESOURCETYPE_DISK in the Win32 API.
            NETRESOURCE nr = new NETRESOURCE();
            nr.dwScope = 0;
            nr.dwType = 1;
            nr.dwDisplayType = 0;
            nr.dwUsage = 0;
            nr.lpLocalName = "";
            nr.lpRemoteName = _path;
            nr.lpProvider = "";

            //  ネットワークパスのとき。
            //  ネットワーク接続が切られていても以前の状態を保持していることがある。
            //  その場合、新規に認証を行わない。
            //  切断、接続を行う。
            if (_path.Substring(0, 2) == @"\\")
            {
                // The cancel uses fForce true and its return value is ignored, so a missing
                // earlier connection does not matter. The add passes the password before the user
                // name, following the Win32 parameter order.
                try
                {
                    //  切断
                    WNetCancelConnection2(_path, 0, true);
                    //  接続
                    int ret = WNetAddConnection2(ref nr, _psw, _usr, 0);
                    if (ret == (int)NET_API_STATUS.NO_ERROR)
                    {
                        this._isConnect = true;
                        return true;
                    }
                    // A non-zero code becomes an exception whose message carries the code; the
                    // catch below logs it and turns it into false, so a failed connection is
                    // reported by the return value rather than thrown.
                    MyError.WriteTraceLog("");
                    throw new ApplicationException("共有フォルダアクセスエラー(ErrCode:" + ret.ToString() + ")");
                }
                catch (Exception ex)
                {
                    MyError.WriteTraceLog(ex);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 共有フォルダへの接続を解除する
        /// </summary>
        public void DisConnect()
        {
            try
            {
                if (this._isConnect)
                {
                    this._isConnect = false;
                }
                // The cancel runs whether or not Connect succeeded, and also for a local path,
                // with fForce false and its result ignored; any exception is only logged.
                WNetCancelConnection2(_path, 0, false);
            }
            catch (Exception ex)
            {
                MyError.WriteTraceLog(ex);
            }
        }
        #region IDisposable メンバ
        /// <summary>
        /// Dispose only delegates to DisConnect, so each Dispose call issues another cancel.
        /// </summary>
        public void Dispose()
        {
            DisConnect();
        }
        #endregion
        #region ネットワークAPIの戻り値

        /// <summary>
        /// ネットワークAPIの戻り値を表します。
        /// </summary>
        public enum NET_API_STATUS : uint
        {
            /// <summary>
            /// エラーなし
            /// </summary>
            NO_ERROR = 0,

            /// <summary>
            /// Win32 error codes WNetAddConnection2 can return; in this class only NO_ERROR is
            /// compared, after being cast to int.
            /// </summary>
            ERROR_BAD_NETPATH = 53,
            ERROR_NETNAME_DELETED = 64,
            ERROR_INVALID_PASSWORD = 86,
            ERROR_LOGON_FAILURE = 1326,
            ERROR_ACCESS_DENIED = 5,
            ERROR_ALREADY_ASSIGNED = 85,
            ERROR_BAD_DEV_TYPE = 66,
            ERROR_BAD_DEVICE = 1200,
            ERROR_BAD_NET_NAME = 67,
            ERROR_BAD_PROFILE = 1206,
            ERROR_BAD_PROVIDER = 1204,
            ERROR_BUSY = 170,
            ERROR_CANCELLED = 1223,
            ERROR_CANNOT_OPEN_PROFILE = 1205,
            ERROR_DEVICE_ALREADY_REMEMBERED = 1202,
            ERROR_EXTENDED_ERROR = 1208,
            ERROR_NO_NET_OR_BAD_PATH = 1203,
            ERROR_NO_NETWORK = 1222 
        }
        #endregion
        #region 構造体 NETRESOURCE
        /// <summary>
        /// 共有リソース接続情報を保持する構造体
        /// </summary>
        internal struct NETRESOURCE
        {
            /// <summary>
            /// Field order and the LPWStr strings follow the Win32 NETRESOURCEW layout used by the
            /// Unicode imports; Connect leaves lpComment null.
            /// </summary>
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLocalName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpRemoteName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpComment;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpProvider;
        }

        #endregion
        #region インポート
        /// <summary>
        /// 共有リソースへの接続を解除する
        /// </summary>
        /// <param name="lpName">解除する共有リソース名</param>
        /// <param name="dwFlags"></param>
        /// <param name="fForce"></param>
        /// <returns>NO_ERRORが返れば正常終了</returns>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(
            string lpName,
            int dwFlags,
            bool fForce);
        /// <summary>
        /// 共有リソースに接続する
        /// </summary>
        /// <param name="lpNetResource">接続する共有リソース</param>
        /// <param name="lpPassword">接続時に使用するパスワード</param>
        /// <param name="lpUsername">接続時に使用するユーザ名</param>
        /// <param name="dwFlags">接続オプション</param>
        /// <returns>NO_ERRORが返れば正常終了</returns>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(
            ref NETRESOURCE lpNetResource,
            string lpPassword,
            string lpUsername,
            int dwFlags);
        #endregion
    }
}
