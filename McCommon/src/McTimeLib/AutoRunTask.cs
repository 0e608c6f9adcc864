/*
 * Runs scheduled jobs on one background thread. Start puts the RecieveTimeStamp job in m_ExecList
 * only when its interval is non-zero, then starts TaskRun. End aborts and joins that thread and
 * then clears the list. TaskRun works out each job's NextTime with McUtil.CalcNextTime and then
 * wakes about once a second. It runs every job whose time has passed, then works out its next time
 * again from the current time.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using McCommon;

namespace McTimeLib
{
    /// <summary>
    /// スレッド起動クラス
    /// </summary>
    public class AutoRunTask
    {
        public System.Threading.ManualResetEvent AllDone;

        /// <summary>
        /// This stays null when nothing is scheduled, so End skips the abort and join.
        /// </summary>
        Thread thread;

        // タイマー対象リスト
        List<BaseAutoRun> m_ExecList;

        public AutoRunTask()
        {
        }

        /// <summary>
        /// Returns true even when no task is scheduled and no thread starts.
        /// </summary>
        public bool Start()
        {
            try
            {
                List<BaseAutoRun> execList = new List<BaseAutoRun>();

                // タイムスタンプファイルの取りに行くサービス呼び出しを作成
                RecieveTimeStamp recieveTimeStampService = new RecieveTimeStamp();
                // 間隔が0だったら起動しない
                if (recieveTimeStampService.m_Interval != 0)
                {
                    // A job with interval 0 has to stay out of the list, because CalcNextTime
                    // never finishes with an interval of 0.
                    execList.Add(recieveTimeStampService);
                }

                if (execList.Count > 0)
                {
                    // The list is assigned before thread.Start so that TaskRun reads the filled
                    // list.
                    m_ExecList = execList;
                    // 起動
                    thread = new Thread(new ThreadStart(TaskRun));
                    // As a background thread, it does not keep the process alive when the process
                    // shuts down.
                    thread.IsBackground = true;

                    thread.Start();

                    System.Diagnostics.Trace.WriteLine("スレッド開始");
                }

                return true;
            }
            catch (Exception ex)
            {
                McCommon.MyError.WriteTraceLog(ex);

                return false;
            }
        }

        public void End()
        {
            if (thread != null)
            {
                // Thread.Abort raises ThreadAbortException in TaskRun. It is caught there, and
                // Join waits for the exit.
                thread.Abort();
                thread.Join();

                System.Diagnostics.Trace.WriteLine("スレッド終了(1)");

                thread = null;
            }
            // The list is cleared only after Join, so TaskRun is no longer reading it.
            m_ExecList = null;
        }

        /// <summary>
        /// タスクの管理をするメソッド
        /// タスク実行可能か監視し、可能であれば対象のタスクを実行させる。
        /// 1秒間隔で実行
        /// </summary>
        private void TaskRun()
        {
            try
            {
                // 初回は起動時間と間隔をもとに次実行時刻を計算
                foreach (BaseAutoRun runClass in m_ExecList)
                {
                    // 次回実行時間算出
                    runClass.NextTime = McUtil.CalcNextTime(runClass.m_StartTime, runClass.m_Interval, DateTime.Now);

                }

                for (; ; )
                {
                    // リストへ登録してある実行時期になっているものを実行
                    foreach (BaseAutoRun runclass in m_ExecList)
                    {
                        // DoExec runs on this same thread, so a slow download delays checks for
                        // the other jobs. NextTime is then worked out from the time the job
                        // finished, which skips any slots that passed while it was running.
                        if (DateTime.Now > runclass.NextTime)
                        {

                            // 実行 (例外はログに残し、スケジューラーは止めずに次回も実行する)
                            try
                            {
                                runclass.DoExec();
                            }
                            catch (ThreadAbortException)
                            {
                                // The abort is rethrown so that it reaches the outer handler and
                                // stops the loop, instead of being logged as a job failure.
                                throw;
                            }
                            catch (Exception ex)
                            {
                                McCommon.MyError.WriteTraceLog(ex);
                            }

                            // 次回実行時間算出
                            runclass.NextTime = McUtil.CalcNextTime(runclass.m_StartTime, runclass.m_Interval, DateTime.Now);

                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (ThreadAbortException)
            {
                // 何もしない
            }
            catch (Exception ex)
            {
                // Any other exception ends the thread, and no job runs again until Start is called
                // again.
                McCommon.MyError.WriteTraceLog(ex);
            }
        }
    }
}
