/*
 * Drives RecieveTimeStamp against a running Device and checks the downloaded CSV, the monthly io
 * log and the result codes reported for failed requests. Each test calls Settings.PointAt before
 * downloading; that call also enters the work folder and saves the port and password.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using McCommon;
using McTimeLib;
using Xunit;

namespace McTimeTests
{
    public class DownloadTests
    {
        private static string LastIOLog()
        {
            string log = File.ReadAllText(Settings.LogFolder + "/io_" + DateTime.Now.ToString("yyyyMM") + ".log");
            // Only the text from the last 【START】 marker onward is returned, so assertions see the
            // latest DoExec run and not earlier runs in the same monthly file.
            return log.Substring(log.LastIndexOf("【START】"));
        }

        [Fact]
        public void DoExec_AppendsHeaderOnceAndOnlyNewRecords()
        {
            using (Device device = new Device("pw", "2026/01/02 10:00,201,0311112222", "2026/01/02 10:05,202,0322223333"))
            {
                Settings.PointAt(device.Port, "pw");
                RecieveTimeStamp task = new RecieveTimeStamp();

                task.DoExec();
                string io = LastIOLog();
                Assert.Contains("The call data file has been successfully downloaded.", io);
                Assert.Contains("【END】", io);
                string csv = Regex.Match(io, "File Name ：(.*)\r?\n").Groups[1].Value;
                // FileNameAddDateTime is true from PointAt, so the expected name is CallLog_
                // followed by eight digits.
                Assert.Matches(@"\\CallLog_\d{8}\.csv$", csv);
                Assert.Equal(new[] { Device.HEADER, "2026/01/02 10:00,201,0311112222", "2026/01/02 10:05,202,0322223333" }, File.ReadAllLines(csv));
                Assert.Contains("File Size ：" + new FileInfo(csv).Length + " Bytes", io);

                device.Append("2026/01/02 10:10,203,0333334444");
                // On the second run after one appended record, the test expects the header to stay
                // single and only the 10:10 record to be added.
                task.DoExec();
                Assert.Equal(new[] { Device.HEADER, "2026/01/02 10:00,201,0311112222", "2026/01/02 10:05,202,0322223333", "2026/01/02 10:10,203,0333334444" }, File.ReadAllLines(csv));

                // 日付なしのファイル名
                McConfig.GetHttpSettings().m_receive.FileNameAddDateTime = false;
                device.Append("2026/01/02 10:15,204,0344445555");
                // The change is made on the shared Recieve without Flash; the undated file is
                // expected to get the header and only the 10:15 record, not the three taken
                // before.
                task.DoExec();
                Assert.Equal(new[] { Device.HEADER, "2026/01/02 10:15,204,0344445555" }, File.ReadAllLines(Settings.LogFolder + @"\CallLog.csv"));
            }
        }

        [Fact]
        public void DownloadFile_ReportsDeviceErrorCodes()
        {
            using (Device device = new Device("pw"))
            {
                Settings.PointAt(device.Port, "wrong");
                McHttpCl.PostResult ps;
                // A wrong password is expected to give result code 01 with the auth error text,
                // which is also written to McError.Log.
                Assert.False(new RecieveTimeStamp().DownloadFile(out ps));
                Assert.Equal("01", ps.ResultCode);
                Assert.Equal(McTimeLib.Properties.Resources.HTTPCL_AUTH_ERROR, ps.ErrMessage);
                Assert.Contains("WebService responded with an error message. : " + ps.ErrMessage, File.ReadAllText(Settings.LogFolder + "/McError.Log"));

                new RecieveTimeStamp().DoExec();
                Assert.Contains("The file could not be downloaded.", LastIOLog());

                Recieve recieve = Settings.PointAt(device.Port, "pw");
                // The Device was created with no records, so the right password gives 02 with the
                // no-data text.
                Assert.False(new RecieveTimeStamp().DownloadFile(out ps));
                Assert.Equal("02", ps.ResultCode);
                Assert.Equal(McTimeLib.Properties.Resources.HTTPCL_DATA_NOT_EXIST, ps.ErrMessage);

                Hashtable noPassword = new Hashtable();
                noPassword.Add("user", "user");
                // Posting parameters with no password entry is expected to give 03 with the
                // HTTPCL_TELG_ERROR text.
                Assert.False(McHttpCl.PostToDownload(recieve, noPassword, "unused", true, null, out ps));
                Assert.Equal("03", ps.ResultCode);
                Assert.Equal(McTimeLib.Properties.Resources.HTTPCL_TELG_ERROR, ps.ErrMessage);
            }
        }

        [Fact]
        public void DownloadFile_WithoutAnswerGivesFatalError()
        {
            // A port taken from FreePort has no listener, so the connection fails and code 99 with
            // the fatal error text is expected.
            Settings.PointAt(Device.FreePort(), "pw");
            McHttpCl.PostResult ps;
            Assert.False(new RecieveTimeStamp().DownloadFile(out ps));
            Assert.Equal("99", ps.ResultCode);
            Assert.Equal(McTimeLib.Properties.Resources.HTTPCL_FATAL_ERROR, ps.ErrMessage);
        }
    }
}
