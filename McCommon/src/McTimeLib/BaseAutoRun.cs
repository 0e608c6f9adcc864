/*
 * Abstract base for scheduled jobs: subclasses set the start time and interval, NextTime holds the
 * next due time, and DoExec does the work.
 */
using System;
using McCommon;

namespace McTimeLib
{
    public abstract class BaseAutoRun
    {
        public TimeSpan m_StartTime;
        public int m_Interval;

        /// <summary>
        /// 次実行予定時刻
        /// </summary>
        public DateTime NextTime;

        /// <summary>
        /// 実行するメソッド
        /// </summary>
        public abstract void DoExec();
    }
}
