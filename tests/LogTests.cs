/*
 * Checks the error log, the monthly io and service logs and the session lock, after the
 * constructor has loaded the settings that fix the log folder. A fresh GUID in each message limits
 * the assertions to lines from this run, since the log files are read whole.
 */
using System;
using System.IO;
using System.Threading;
using McCommon;
using McTimeLib;
using Xunit;

namespace McTimeTests
{
    public class LogTests
    {
        public LogTests()
        {
            // ログの出力先は設定の読み込み後に決まる
            WorkFolder.Enter();
            McConfig.GetHttpSettings();
        }

        [Fact]
        public void WriteTraceLog_AppendsMessagesAndExceptions()
        {
            string id = Guid.NewGuid().ToString();
            MyError.WriteTraceLog("trace " + id);
            // For an exception, the call is expected to return its message and to write the type
            // name before it.
            Assert.Equal("boom " + id, MyError.WriteTraceLog(new InvalidOperationException("boom " + id)));

            string log = File.ReadAllText(Settings.LogFolder + "/McError.Log");
            Assert.Contains("trace " + id + "\r\n", log);
            Assert.Contains("System.InvalidOperationException: boom " + id, log);
        }

        [Fact]
        public void AccessLog_WritesMonthlyFilesWithAndWithoutDate()
        {
            string id = Guid.NewGuid().ToString();
            AccessLog.WriteIOLog("io " + id);
            AccessLog.WriteIOMessage("plain " + id);
            AccessLog.WriteServiceLog("svc " + id);
            AccessLog.WriteServiceMessage("svcplain " + id);

            string month = DateTime.Now.ToString("yyyyMM");
            string io = File.ReadAllText(Settings.LogFolder + "/io_" + month + ".log");
            // WriteIOLog is expected to frame the text with ---- and a yyyy/MM/dd HH:mm:ss time,
            // while WriteIOMessage writes the bare text at the start of a line.
            Assert.Matches(@"----\d{4}/\d\d/\d\d \d\d:\d\d:\d\d io " + id + "----", io);
            Assert.Contains("\nplain " + id, io);
            string service = File.ReadAllText(Settings.LogFolder + "/Recieve_" + month + ".log");
            Assert.Contains(" svc " + id + "----", service);
            Assert.Contains("\nsvcplain " + id, service);
        }

        [Fact]
        public void SessionLock_BlocksAnotherHolderUntilDisposed()
        {
            Thread other = new Thread(() => { using (new SessionLock("test.log")) { } });
            using (new SessionLock("test.log"))
            {
                other.Start();
                // Join returning false after 300 ms shows the other thread is still waiting for
                // the lock held here.
                Assert.False(other.Join(300));
            }
            Assert.True(other.Join(5000));
        }
    }
}
