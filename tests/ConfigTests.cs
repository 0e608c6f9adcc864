using System.IO;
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

            File.WriteAllText(Settings.FILE_PATH, xml.Replace("0915", "1230"));
            Settings.Reload();

            Assert.Equal("1230", McConfig.GetHttpSettings().m_receive.StartTime);
            Assert.Equal("http://" + McConfig.GetHttpSettings().m_receive.IPAddress + "/get/calllog", McConfig.GetHttpSettings().m_receive.URL);
        }
    }
}
