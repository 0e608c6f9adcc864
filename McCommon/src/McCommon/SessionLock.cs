/*
 * Holds a system-wide named mutex for the life of a using block: the constructor waits with no
 * timeout, and Dispose releases and closes it.
 */
using System;
using System.Threading;

namespace McCommon
{
    public class SessionLock : IDisposable
    {
        // スレッドをロックするためのクラス
        Mutex m_mutex;
        public SessionLock(string mutexName)
        {
            m_mutex = new Mutex(false, "MC.HandyWebService.WSCommon." + mutexName);

            // 対象ファイルの排他ロック取得
            m_mutex.WaitOne();
        }

        /// <summary>
        /// ReleaseMutex throws on a thread that does not own the mutex; such errors are swallowed
        /// here.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_mutex != null)
                {
                    // 対象ファイルの排他ロックを解放
                    m_mutex.ReleaseMutex();

                    m_mutex.Close();
                    m_mutex = null;
                }
            }
            catch
            {
                //何もしない
            }
        }
    }
}
