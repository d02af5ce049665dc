/*
 * Writes a money amount given as text in the capital numerals of unums, with 元 after the integer
 * part and 角 and 分 for the decimals. LowNumberToUpper appends each integer digit with a place unit
 * from GetUnit, and adds 萬, 億 or 兆 at group boundaries. After each digit it trims unwanted 零 and
 * units from the growing string. The steps match NumberMoneyConvertJianTi, and only the numeral
 * and group-word tables differ.
 */
using System;
using System.Collections.Generic;

namespace CYNEZA.Utility
{
    //繁体版
    public class NumberMoneyConvertFanTi
    {
        #region 变量

        ///大小写数字
        private static string[] unums = new string[] { "零", "壹", "贰", "参", "肆", "伍", "陆", "柒", "捌", "玖" };
        ///进制
        private static string[] pos = new string[] { "拾", "佰", "仟", "萬", "億", "兆" };
        ///单位
        private static string[] units = new string[] { "元", "角", "分" };

        #endregion

        #region 成员方法

        /// <summary>
        /// 金额转换
        /// </summary>
        public static string LowNumberToUpper(string input)
        {
            // low receives the integer digits and point the decimal digits; point stays empty when
            // the text has no decimal part.
            string low = string.Empty;
            string point = string.Empty;
            try
            {
                // Uses the same two-decimal form, 角 and 分, as the simplified version. On a parse
                // failure the raw text is split instead.
                input = Convert.ToDouble(input).ToString("#0.00");
            }
            catch
            {

            }
            //拆分 整数 和 小数
            int index = input.IndexOf('.');
            // Only text that failed to parse reaches the first and last branches: a trailing
            // point, or no point after the first character.
            if (index == input.Length - 1)
            {
                low = input.Substring(0, index);
            }
            else if (index > 0 && index < input.Length)
            {
                low = input.Substring(0, index);
                point = input.Substring(index + 1);
            }
            else
            {
                low = input;
            }
            //整数部分编码
            int len = low.Length;
            // length is 1 after a plain digit and 2 when a group word was added. This tells the
            // zero step whether to remove the unit or the zero itself.
            int length = 0;
            string up = string.Empty;
            foreach (var c in low)
            {
                // Every character must be a digit, as it indexes unums. len counts the digits from
                // this one to the end, so the last digit has len 1.
                up += unums[Convert.ToInt32(c.ToString())];
                length = 1;
                // Digits fall into four-digit groups counted from the right: len 13 and up is the
                // 兆 group, 9 to 12 is 億, and 5 to 8 is 萬. In "1234567" the first digit has len 7,
                // place 3, and becomes "壹佰". The digit at len 5 has place 1, so it gets no unit
                // and is followed by 萬.
                if (len >= 13)
                {
                    up += GetUnit(len - 12);
                    if (len == 13)
                    {
                        up += pos[5];
                        length++;
                    }
                }
                else if (len >= 9)
                {
                    up += GetUnit(len - 8);
                    if (len == 9)
                    {
                        up += pos[4];
                        length++;
                    }
                }
                else if (len >= 5)
                {
                    up += GetUnit(len - 4);
                    if (len == 5)
                    {
                        up += pos[3];
                        length++;
                    }
                }
                else if (len < 5)
                {
                    up += GetUnit(len);
                }

                if (c == '0' && len == 0)
                {
                    up = up.Remove(up.Length - 1);
                }

                if (c == '0' && len != 0 && up.Length - 2 >= 0 && up.Substring(up.Length - 2, 1) == unums[0])
                {
                    // A zero removes the unit after it. When a group word follows (length 2), the
                    // zero is removed and 萬, 億 or 兆 stays. If a "零" still stands before it, a group
                    // of only zeros loses its group word ("100000000" gives "壹億元"), any other
                    // group loses that "零" ("1000050" gives "壹佰萬零伍拾元").
                    up = up.Remove(up.Length - length, 1);
                    if (length == 2 && up.Length - 3 >= 0 && up.Substring(up.Length - 2, 1) == unums[0])
                    {
                        if (Array.IndexOf(pos, up.Substring(up.Length - 3, 1)) >= 3)
                        {
                            up = up.Remove(up.Length - 1);
                        }
                        else
                        {
                            up = up.Remove(up.Length - 2, 1);
                        }
                    }
                }

                // Collapses a doubled last character, which here comes from a run of 零: "壹佰萬零零"
                // becomes "壹佰萬零".
                if (len != 0 && up.Length - 2 >= 0 && (up.Length - 1) >= 0)
                {
                    if (up.Substring(up.Length - 2, 1) == up.Substring(up.Length - 1))
                    {
                        up = up.Remove(up.Length - 1);
                    }
                }
                len--;
            }

            // A 零 left by trailing zeros is dropped before 元: "10" gives "壹拾元".
            if (up.Substring(up.Length - 1) == unums[0])
            {
                up = up.Remove(up.Length - 1);
            }
            up += units[0];

            // 小数部分编码
            len = point.Length;
            string dw = string.Empty;
            foreach (var c in point)
            {
                // Decimal zeros produce no text: "3.05" gives "参元伍分".
                if (c != '0')
                {
                    dw += unums[Convert.ToInt32(c.ToString())];
                    // With the two normalized decimal digits, the first gets 角 (len 2) and the
                    // second gets 分 (len 1).
                    if (len >= 2)
                    {
                        dw += units[1];
                    }
                    else if (len >= 1)
                    {
                        dw += units[2];
                    }
                }
                len--;
            }
            return up + dw;
        }

        /// <summary>
        /// 获取进制单位
        /// </summary>
        private static string GetUnit(int wei)
        {
            // wei is the digit's place inside its group, counted from the right: 4 gives 仟, 3
            // gives 佰, 2 gives 拾, and 1 gives nothing because 元 or a group word follows that
            // digit. A place of 5 or more, reached only above 16 digits, gives 萬.
            string result = string.Empty;
            if (wei >= 5)
            {
                result = pos[3];
            }
            else if (wei >= 4)
            {
                result = pos[2];
            }
            else if (wei >= 3)
            {
                result = pos[1];
            }
            else if (wei >= 2)
            {
                result = pos[0];
            }
            return result;
        }

        #endregion
    }
}
