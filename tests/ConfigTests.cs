/*
 * Checks how McConfig reads, creates and saves the HTTP settings file, using Settings.Reload so
 * the next GetHttpSettings reads the file as a new process would. xUnit builds a new instance for
 * each test, so each test enters the work folder first.
 */
using System.IO;
using System.Reflection;
using McCommon;
using Xunit;

namespace McTimeTests
{
    public class ConfigTests
    {
        public ConfigTests()
        {
            WorkFolder.Enter();
        }

        [Fact]
        public void GetHttpSettings_CreatesMissingFileWithDefaults()
        {
            // Deleting the file before Reload makes GetHttpSettings hit the missing-file case,
            // which the test expects to write defaults such as FileName CallLog and Interval 30.
            File.Delete(Settings.FILE_PATH);
            Settings.Reload();

            Recieve recieve = McConfig.GetHttpSettings().m_receive;

            Assert.True(File.Exists(Settings.FILE_PATH));
            Assert.Equal("CallLog", recieve.FileName);
            Assert.Contains("<Interval>30</Interval>", File.ReadAllText(Settings.FILE_PATH));
        }

        [Fact]
        public void Flash_SavesChangesThatTheNextLoadReads()
        {
            McConfig.GetHttpSettings().m_receive.StartTime = "0915";
            McConfig.Flash();
            string xml = File.ReadAllText(Settings.FILE_PATH);
            Assert.Contains("<StartTime>0915</StartTime>", xml);

            // Editing the saved text and reloading proves the value comes from the file and not
            // from the cached object that still holds 0915.
            File.WriteAllText(Settings.FILE_PATH, xml.Replace("0915", "1230"));
            Settings.Reload();

            Assert.Equal("1230", McConfig.GetHttpSettings().m_receive.StartTime);
            Assert.Equal("http://" + McConfig.GetHttpSettings().m_receive.IPAddress + "/get/calllog", McConfig.GetHttpSettings().m_receive.URL);
        }

        [Fact]
        public void GetHttpSettings_UsesDataPathOfEnvironmentFile()
        {
            FieldInfo env = typeof(McConfig).GetField("_env", BindingFlags.NonPublic | BindingFlags.Static);
            string envPath = (string)typeof(McConfig).GetMethod("GetEnvPath", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            File.WriteAllText(envPath, "<McEnvironment><DataPath>D:/Custom</DataPath></McEnvironment>");
            try
            {
                // Clearing _env makes the next read go to the environment file just written; the
                // finally block restores a fresh McEnvironment and reloads, so later tests don't
                // see D:\Custom.
                env.SetValue(null, null);
                Settings.Reload();

                McConfig.GetHttpSettings();

                Assert.Equal(@"D:\Custom", McConfig.GetAPPFolderPath());
                Assert.True(File.Exists(@"D:\Custom\McHttpProperties.xml"));
            }
            finally
            {
                File.Delete(envPath);
                env.SetValue(null, new McEnvironment());
                Settings.Reload();
            }
        }
    }
}
