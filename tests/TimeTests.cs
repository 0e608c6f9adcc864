using System;
using McCommon;
using Xunit;

namespace McTimeTests
{
    public class TimeTests
    {
        [Fact]
        public void HHMMToTime_ReadsFourDigitsOnly()
        {
            Assert.Equal(new TimeSpan(9, 30, 0), McUtil.HHMMToTime("0930"));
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
            Assert.Equal(new DateTime(2026, 1, 2, 9, 0, 0), McUtil.CalcNextTime(start, 60, new DateTime(2026, 1, 2, 8, 0, 0)));
        }

        [Fact]
        public void CalcNextTime_RestartsAtStartTimeWhenNoSlotIsLeft()
        {
            // 00:00, 16:40 の次は枠外なので翌日の開始時刻
            Assert.Equal(new DateTime(2026, 1, 3), McUtil.CalcNextTime(TimeSpan.Zero, 1000, new DateTime(2026, 1, 2, 17, 0, 0)));
        }
    }
}
