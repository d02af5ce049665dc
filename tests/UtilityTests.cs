/*
 * Checks the CYNEZA.Utility helpers with fixed inputs and expected outputs: Chinese numerals to
 * numbers, amounts to simplified and traditional capital money text, and reading the text between
 * two markers.
 */
using CYNEZA.Utility;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ChineseToNumberReadsNumerals()
        {
            Assert.Equal(35000, ChineseToNumber.ExcuteCharge("三万五千", 0));
            Assert.Equal(105, ChineseToNumber.ExcuteCharge("一百零五", 0));
            Assert.Equal(15, ChineseToNumber.ExcuteCharge("十五", 0));
            // The trailing 三 after 万 is read as 3, not 3000, so the result is 120003.
            Assert.Equal(120003, ChineseToNumber.ExcuteCharge("十二万三", 0));
            // 两 is not read as a numeral, so the result is 0.
            Assert.Equal(0, ChineseToNumber.ExcuteCharge("两", 0));
        }

        [Fact]
        public void MoneyConvertersWriteCapitals()
        {
            Assert.Equal("壹拾贰元伍角", NumberMoneyConvertJianTi.LowNumberToUpper("12.5"));
            Assert.Equal("壹拾贰元伍角", NumberMoneyConvertFanTi.LowNumberToUpper("12.5"));
            Assert.Equal("壹拾万元", NumberMoneyConvertJianTi.LowNumberToUpper("100000"));
            // The traditional form differs only in the unit character, 萬 here and 億 below, with
            // the same digits before it.
            Assert.Equal("壹拾萬元", NumberMoneyConvertFanTi.LowNumberToUpper("100000"));
            // For 3.05 the zero jiao is left out with no 零.
            Assert.Equal("叁元伍分", NumberMoneyConvertJianTi.LowNumberToUpper("3.05"));
            // The traditional output writes 参 where the simplified one writes 叁.
            Assert.Equal("参元伍分", NumberMoneyConvertFanTi.LowNumberToUpper("3.05"));
            Assert.Equal("壹亿元", NumberMoneyConvertJianTi.LowNumberToUpper("100000000"));
            Assert.Equal("壹億元", NumberMoneyConvertFanTi.LowNumberToUpper("100000000"));
            // In 1000050, the run of zeros between 万 and 伍拾 becomes a single 零.
            Assert.Equal("壹佰万零伍拾元", NumberMoneyConvertJianTi.LowNumberToUpper("1000050"));
            // Zero gives only the unit 元, with no digit.
            Assert.Equal("元", NumberMoneyConvertJianTi.LowNumberToUpper("0"));
            Assert.Equal("元", NumberMoneyConvertFanTi.LowNumberToUpper("0"));
        }

        [Fact]
        public void GetStrCentreByIndexOfReadsUpdateFile()
        {
            string xml = "<update><version>1.2.0.0</version><url>http://update.example/setup.exe</url></update>";
            Assert.Equal("1.2.0.0", StringHelper.GetStrCentreByIndexOf(xml, "<version>", "</version>"));
            Assert.Null(StringHelper.GetStrCentreByIndexOf(xml, "<notes>", "</notes>"));
            // Null is returned both when the start marker is absent and when no end marker follows
            // it.
            Assert.Null(StringHelper.GetStrCentreByIndexOf("<version>1.2.0.0", "<version>", "</version>"));
        }
    }
}
