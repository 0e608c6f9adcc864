/*
 * Checks McUtil's HHMM parsing and next-slot calculation with fixed dates. It then runs
 * AutoRunTask's scheduler thread on two one-shot tasks to show that a task that throws does not
 * stop the next one. The scheduler is wired by reflection onto its private task list, thread field
 * and TaskRun method, so renaming any of those breaks the test at run time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using McCommon;
using McTimeLib;
using Xunit;

namespace McTimeTests
{
    public class TimeTests
    {
        [Fact]
        public void HHMMToTime_ReadsFourDigitsOnly()
        {
            Assert.Equal(new TimeSpan(9, 30, 0), McUtil.HHMMToTime("0930"));
            // A non-digit hour is expected to read as 0, and a string that is not four characters
            // long as zero time.
            Assert.Equal(new TimeSpan(0, 30, 0), McUtil.HHMMToTime("ab30"));
            Assert.Equal(TimeSpan.Zero, McUtil.HHMMToTime("930"));
        }

        [Fact]
        public void CalcNextTime_GivesFirstSlotAfterBase()
        {
            TimeSpan start = new TimeSpan(9, 0, 0);
            // 開始時刻以降
            Assert.Equal(new DateTime(2026, 1, 2, 11, 0, 0), McUtil.CalcNextTime(start, 60, new DateTime(2026, 1, 2, 10, 30, 0)));
            // ちょうど枠の時刻なら次の枠
            Assert.Equal(new DateTime(2026, 1, 2, 11, 0, 0), McUtil.CalcNextTime(start, 60, new DateTime(2026, 1, 2, 10, 0, 0)));
            // 開始時刻より前は前日の開始時刻から数える
            Assert.Equal(new DateTime(2026, 1, 2, 5, 0, 0), McUtil.CalcNextTime(start, 600, new DateTime(2026, 1, 2, 2, 0, 0)));
            // From 09:00 on Jan 1, 600-minute slots fall at 19:00 and then at 05:00 on Jan 2;
            // hourly slots reach 08:00 on Jan 2, which equals the base, so 09:00 is next.
            Assert.Equal(new DateTime(2026, 1, 2, 9, 0, 0), McUtil.CalcNextTime(start, 60, new DateTime(2026, 1, 2, 8, 0, 0)));
        }

        [Fact]
        public void CalcNextTime_RestartsAtStartTimeWhenNoSlotIsLeft()
        {
            // 00:00, 16:40 の次は枠外なので翌日の開始時刻
            Assert.Equal(new DateTime(2026, 1, 3), McUtil.CalcNextTime(TimeSpan.Zero, 1000, new DateTime(2026, 1, 2, 17, 0, 0)));
        }

        /// <summary>数秒後に一度だけ実行されるタスク。</summary>
        private sealed class OnceTask : BaseAutoRun
        {
            public int m_Count;
            private readonly bool m_Throw;

            public OnceTask(int i_seconds, bool i_throw)
            {
                m_StartTime = DateTime.Now.AddSeconds(i_seconds).TimeOfDay;
                // 24 * 60 minutes puts the next run a day later, so each task runs once during the
                // test.
                m_Interval = 24 * 60;
                m_Throw = i_throw;
            }

            public override void DoExec()
            {
                m_Count++;
                if (m_Throw)
                {
                    throw new InvalidOperationException("task failed");
                }
            }
        }

        [Fact]
        public void AutoRunTask_KeepsRunningTasksAfterOneThrows()
        {
            WorkFolder.Enter();
            OnceTask failing = new OnceTask(1, true);
            OnceTask later = new OnceTask(3, false);

            // Start と同じく、タスクの一覧を持たせてスケジューラーのスレッドを起こす
            AutoRunTask autoRun = new AutoRunTask();
            typeof(AutoRunTask).GetField("m_ExecList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(autoRun, new List<BaseAutoRun> { failing, later });
            MethodInfo taskRun = typeof(AutoRunTask).GetMethod("TaskRun", BindingFlags.NonPublic | BindingFlags.Instance);
            Thread thread = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), autoRun, taskRun));
            thread.IsBackground = true;
            typeof(AutoRunTask).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(autoRun, thread);
            thread.Start();

            // Polls for up to 6 seconds, 60 times 100 ms, until the task due at 3 seconds has run.
            for (int i = 0; i < 60 && later.m_Count == 0; i++)
            {
                Thread.Sleep(100);
            }
            autoRun.End();

            // A count of 1 for each shows the throwing task ran once and the later task still ran.
            Assert.Equal(1, failing.m_Count);
            Assert.Equal(1, later.m_Count);
        }
    }
}
