/*
 * Writes a money amount given as text in the capital numerals of unums, ending the integer part
 * with 元 and writing the decimals as 角 and 分. LowNumberToUpper splits the normalized text at the
 * point and writes each integer digit with its place unit from GetUnit. It adds 万, 亿 or 兆 at group
 * boundaries and removes extra 零 and units after each digit, then appends 元 and the decimals.
 * NumberMoneyConvertFanTi follows the same steps with other tables.
 */
using System;
using System.Collections.Generic;

namespace CYNEZA.Utility
{
    //简体版 低位币
    public class NumberMoneyConvertJianTi
    {
        #region 变量

        ///大小写数字
        private static string[] unums = new string[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        ///进制
        private static string[] pos = new string[] { "拾", "佰", "仟", "万", "亿", "兆" };
        ///单位
        private static string[] units = new string[] { "元", "角", "分" };

        #endregion

        #region 成员方法

        /// <summary>
        /// 金额转换
        /// </summary>
        public static string LowNumberToUpper(string input)
        {
            // The integer digits go to low and the decimal digits to point, which stays empty when
            // there is no decimal part.
            string low = string.Empty;
            string point = string.Empty;
            try
            {
                // Normalizes to two decimals, 角 and 分, for example "12.5" becomes "12.50". Input
                // that fails to parse is kept as given.
                input = Convert.ToDouble(input).ToString("#0.00");
            }
            catch
            {

            }
            //拆分 整数 和 小数
            int index = input.IndexOf('.');
            // A parsed amount always takes the middle branch. The first and last branches see only
            // unparsed text with a trailing point, or with no point after the first character.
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
            // Set to 2 only when a group word follows the digit; the zero step then removes the
            // zero instead of the last character.
            int length = 0;
            string up = string.Empty;
            foreach (var c in low)
            {
                // Each character must be a digit, since it indexes unums. len is the count of
                // digits still to write, this one included.
                up += unums[Convert.ToInt32(c.ToString())];
                length = 1;
                // The place within a four-digit group is len minus 12, 8 or 4. For "123456789",
                // the first digit has len 9 and place 1, so it gets no place unit and 亿 follows
                // ("壹亿"). The next digit has len 8 and place 4, so it gets 仟.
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

                // A zero drops the unit written after it. At a group boundary (length 2) the zero
                // itself is dropped instead, so the group word is kept. If a "零" still stands before
                // the group word, a group of only zeros loses its group word ("100000000" gives
                // "壹亿元"), any other group loses that "零" ("1000050" gives "壹佰万零伍拾元").
                if (c == '0' && len != 0 && up.Length - 2 >= 0 && up.Substring(up.Length - 2, 1) == unums[0])
                {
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

                // A run of zeros leaves a doubled 零, which this collapses: "壹佰万零零" becomes "壹佰万零".
                if (len != 0 && up.Length - 2 >= 0 && (up.Length - 1) >= 0)
                {
                    if (up.Substring(up.Length - 2, 1) == up.Substring(up.Length - 1))
                    {
                        up = up.Remove(up.Length - 1);
                    }
                }
                len--;
            }
            // Trailing zeros leave a final 零, which is removed before 元 is added: "100" gives
            // "壹佰元".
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
                // Zero decimal digits are skipped, so "12.50" gives "壹拾贰元伍角".
                if (c != '0')
                {
                    dw += unums[Convert.ToInt32(c.ToString())];
                    // After normalization there are two decimal digits: len 2 means 角 and len 1
                    // means 分.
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
            // wei counts the digit's place in its four-digit group from the right. Places 4, 3 and
            // 2 give 仟, 佰 and 拾, while 1 gives no unit because 元 or a group word comes next.
            // Places of 5 and up occur only above 16 digits and give 万.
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
