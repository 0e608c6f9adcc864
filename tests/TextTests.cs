/*
 * Checks McUtil's Shift_JIS-aware string helpers, where a full-width character counts as two bytes
 * and a half-width one as one byte, along with splitting, quote decoding and response framing.
 */
using System.Collections.Generic;
using System.Text;
using McCommon;
using Xunit;

namespace McTimeTests
{
    public class TextTests
    {
        [Fact]
        public void LenB_CountsShiftJisBytes()
        {
            Assert.Equal(3, McUtil.LenB("aア"));
        }

        [Fact]
        public void GetStringB_NeverCutsADoubleByteCharacter()
        {
            Assert.Equal("aアイ", McUtil.GetStringB("aアイ", 10));
            Assert.Equal("aア", McUtil.GetStringB("aアイ", 3));
            // With 2 bytes, ア would need bytes 2 and 3, so only a fits and the character is not
            // split.
            Assert.Equal("a", McUtil.GetStringB("aアイ", 2));
            // 先頭バイトが範囲の端 (0x81) の文字
            Assert.Equal("ア", McUtil.GetStringB("アー", 3));
            Assert.Equal("a", McUtil.GetStringB("a、b", 2));
            // 2バイト目が先頭バイトの範囲の値の文字 (メ = 0x83 0x81)
            Assert.Equal("メ", McUtil.GetStringB("メモ", 2));
        }

        [Fact]
        public void CutStringB_ReturnsHeadAndLeavesRest()
        {
            string value = "abcdef";
            Assert.Equal("abcd", McUtil.CutStringB(ref value, 4));
            Assert.Equal("ef", value);
            Assert.Equal("ef", McUtil.CutStringB(ref value, 4));
            Assert.Equal("", value);
            // 全角文字は分けずに残りへ回す
            value = "aメ";
            Assert.Equal("a", McUtil.CutStringB(ref value, 2));
            Assert.Equal("メ", value);
        }

        [Fact]
        public void SerchRigth_GivesOneBasedPositionOfLastMatch()
        {
            // ア takes bytes 1 and 2 and a takes byte 3, so the backslash is byte 4 but character
            // 3; no match gives 0.
            Assert.Equal(4, McUtil.SerchRigthLenB(@"アa\b", @"\"));
            Assert.Equal(3, McUtil.SerchRigthLen(@"アa\b", @"\"));
            Assert.Equal(0, McUtil.SerchRigthLenB("abc", @"\"));
            Assert.Equal(0, McUtil.SerchRigthLen("abc", @"\"));
        }

        [Fact]
        public void AdjustLength_PadsOrTruncatesToByteLength()
        {
            Assert.Equal("ab000", McUtil.AdjustLength("ab", 5, '0', true));
            Assert.Equal("000ab", McUtil.AdjustLength("ab", 5, '0', false));
            // aア is 3 bytes and adding イ would make 5, so the result is expected one byte short of
            // 4 with no padding added.
            Assert.Equal("aア", McUtil.AdjustLength("aアイ", 4, ' ', true));
        }

        [Fact]
        public void Split_DropsSpacesAndEmptyFieldsAndKeepsQuotedDelimiters()
        {
            // Spaces around fields are trimmed, the empty field between the commas is dropped, and
            // the quotes are removed while the comma inside them is kept.
            Assert.Equal(new List<string> { "a", "b,c", "d" }, McUtil.Split(" a , \"b,c\" ,,d", ",", true));
        }

        [Fact]
        public void SplitValue_KeepsEmptyFieldsAndQuotes()
        {
            Assert.Equal(new List<string> { "a", "b c", "", "\"x\"" }, McUtil.SplitValue("a, b c ,,\"x\"", ","));
        }

        [Fact]
        public void DoubleQuotDecord_DecodesEscapesInsideQuotes()
        {
            // \t, \" and \\ are expected to become a tab, a quote and a backslash; \q vanishes,
            // and the e after the closing quote follows without its space.
            Assert.Equal("a\tb\"c\\de", McUtil.DoubleQuotDecord("\"a\\tb\\\"c\\\\d\\q\" e"));
            string data = "\"a\\tb\";rest";
            // With these flags, the quoted field comes back undecoded with its quotes, and data
            // keeps what follows the ; delimiter.
            Assert.Equal("\"a\\tb\"", McUtil.DoubleQuotDecord(ref data, ";", false, true));
            Assert.Equal("rest", data);
        }

        [Fact]
        public void CreateGNResponse_PrefixesShiftJisByteLength()
        {
            Assert.Equal(Encoding.GetEncoding("Shift_JIS").GetBytes("Reply-Length: 3\r\nアa\r\n"), McUtil.CreateGNResponse("アa"));
        }

        [Fact]
        public void UrlDecode_ReadsShiftJis()
        {
            // %83 and A give the two Shift_JIS bytes of ア, and + gives a space.
            Assert.Equal("ア b", McUtil.UrlDecode("%83A+b"));
        }
    }
}
