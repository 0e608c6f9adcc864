/*
 * Checks that every service state has display words for MainForm, and runs the service through
 * HTTPManager against a Device: stop, start, wait for one scheduled download, then stop again.
 * Event log output goes to files in the work folder, so the batch task's start and end messages
 * can be checked.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using McCommon;
using McTimeManager;
using Xunit;

namespace McTimeTests
{
    public class ServiceTests
    {
        private const string CSV_RECORD = "2026/01/02 10:00,201,0311112222";

        [Fact]
        public void EveryServiceStatusHasItsWords()
        {
            foreach (ServiceControllerStatus status in Enum.GetValues(typeof(ServiceControllerStatus)))
            {
                // MainForm looks up the same SERVICE_STATUS_ key by enum name, so a missing entry
                // would leave its label empty.
                Assert.False(string.IsNullOrEmpty(McTimeManager.Properties.Resources.ResourceManager.GetString("SERVICE_STATUS_" + status)));
            }
            Assert.Equal("起動中", McTimeManager.Properties.Resources.SERVICE_STATUS_Running);
        }

        [Fact]
        public void HTTPManager_RestartsTheServiceThatDownloadsOnSchedule()
        {
            string events = Path.Combine(WorkFolder.Path, "events");
            // Set before StartService, so the service process inherits it and writes its event log
            // entries as files under events.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + events);
            try
            {
                using (Device device = new Device("pw", CSV_RECORD))
                {
                    Recieve recieve = Settings.PointAt(device.Port, "pw");
                    recieve.FileName = "Scheduled";
                    recieve.FileNameAddDateTime = false;
                    // Start time 0000 with Interval 1 gives a download slot every minute, so the
                    // loop below waits up to 90 seconds for the record.
                    recieve.StartTime = "0000";
                    recieve.Interval = 1;
                    McConfig.Flash();
                    string csv = Settings.LogFolder + @"\Scheduled.csv";

                    // 再起動と同じ順: 停止してから開始
                    Assert.True(HTTPManager.StopService(30));
                    Assert.True(HTTPManager.StartService());
                    Assert.True(McUtil.CheckRunnigService("LogDownloadService"));
                    Assert.Equal(ServiceControllerStatus.Running, HTTPManager.GetServiceStatus());

                    // Interval 1 なので次の分にダウンロードされる
                    for (int i = 0; i < 90 && !(File.Exists(csv) && File.ReadAllText(csv).Contains(CSV_RECORD)); i++)
                    {
                        Thread.Sleep(1000);
                    }

                    Assert.True(HTTPManager.StopService(30));
                    Assert.Equal(ServiceControllerStatus.Stopped, HTTPManager.GetServiceStatus());
                    // Only the header and the one record are expected, so repeated scheduled runs
                    // must not add the record twice.
                    Assert.Equal(new[] { Device.HEADER, CSV_RECORD }, File.ReadAllLines(csv));
                }

                string log = "";
                foreach (string file in Directory.GetFiles(events, "*.log", SearchOption.AllDirectories))
                {
                    log += File.ReadAllText(file);
                }
                Assert.Contains("Source: LogDownloadService", log);
                Assert.Contains("AUTO Batch Task has been started.", log);
                Assert.Contains("AUTO Batch Task has been terminated.", log);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                // Stops the service again in case an assertion failed while it was running.
                HTTPManager.StopService(30);
            }
        }
    }
}
