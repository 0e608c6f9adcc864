/*
 * Controls one Windows service through ServiceController: stopping it and waiting for it to stop,
 * starting it without waiting, and reading its status. Each method opens and disposes its own
 * controller, so no state is kept between calls. Stop and start log failures to the trace log and
 * return false; the status query logs and rethrows.
 */
using System;
using System.ServiceProcess;
using McCommon;

namespace McTimeManager
{
    /// <summary>
    /// 通信管理クラス
    /// 各サービスを制御する。
    /// </summary>
    static class HTTPManager
    {
        private const string SERVICE_NAME = "LogDownloadService";

        /// <param name="i_waitTime">発生までの待ち時間（秒）</param>
        public static bool StopService(int i_waitTime)
        {
            try
            {

                using (ServiceController sc = new ServiceController(SERVICE_NAME))
                {
                    // Any other status, including pending states, skips the stop and returns true.
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        sc.Stop();

                        try
                        {
                            // The wait is i_waitTime seconds, so 30 gives a 30-second timeout. On
                            // timeout the stop request has already been sent, but the method still
                            // reports false.
                            sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, i_waitTime));

                        }
                        catch (System.ServiceProcess.TimeoutException)
                        {
                            MyError.WriteTraceLog("サービス停止処理後の停止待ちでタイムアウトが発生しました。");
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MyError.WriteTraceLog(e);
                return false;
            }

            return true;
        }



        public static bool StartService()
        {
            try
            {

                using (ServiceController sc = new ServiceController(SERVICE_NAME))
                {
                    if (sc.Status != ServiceControllerStatus.Running)
                    {
                        // This returns without waiting for the service to reach Running.
                        sc.Start();
                    }
                }
            }
            catch (Exception e)
            {
                MyError.WriteTraceLog(e);
                return false;
            }

            return true;
        }


        public static ServiceControllerStatus GetServiceStatus()
        {
            try
            {
                using (ServiceController sc = new ServiceController(SERVICE_NAME))
                {
                    return sc.Status;
                }
            }
            catch (Exception e)
            {
                MyError.WriteTraceLog(e);
                // The caller receives the exception.
                throw (e);
            }

        }


    }
}
