/*
 * Converts a Chinese numeral built from the digits 零 to 九 and the units in strCHup, such as
 * "三万二千", into a long. ExcuteCharge splits the text at the largest unit it finds and recurses on
 * the part after it. AddNum reads a digit with the unit after it and recurses on the rest. Both
 * rely on strCHup running from the largest unit to the smallest, because each stops at the first
 * unit it finds.
 */
using System;

namespace CYNEZA.Utility
{
    //汉字转数字
    public class ChineseToNumber
    {
        /// <summary>
        /// Each unit's index here matches its multiplier in the switch statements of both methods:
        /// index 0 is 100000000 and index 4 is 10.
        /// </summary>
        static string[] strCHup = { "亿", "万", "千", "百", "十" };

        /// <summary>
        /// Example: "三万二千" splits at 万 into AddNum("三") × 10000 + ExcuteCharge("二千", 0). That call
        /// finds 千 as the last character and returns AddNum("二") × 1000, so the result is 32000.
        /// </summary>
        public static long ExcuteCharge(string str, int start)
        {
            long result = 0;
            int index = -1;
            int j = 0;
            int i;

            for (i = start; i < strCHup.Length; i++)
            {
                index = str.IndexOf(strCHup[i]);
                if (index != -1)
                {
                    j = i;
                    switch (i)
                    {
                        case 0:
                            result = 100000000;
                            break;
                        case 1:
                            result = 10000;
                            break;
                        case 2:
                            result = 1000;
                            break;
                        case 3:
                            result = 100;
                            break;
                        case 4:
                            result = 10;
                            break;
                    }
                    break;
                }
            }

            // No unit was found from start onward, so AddNum reads the whole text.
            if (index == -1)
            {
                return AddNum(str);
            }
            else if (str.Length == index + 1)
            {
                if (str.Length == 1)
                {
                    return result;
                }
                else
                {
                    // The unit ends the text, so the part before it is its multiplier: "三百" gives
                    // 3 × 100.
                    return AddNum(str.Substring(0, str.Length - 1)) * result;
                }
            }
            else if (str.Length == index + 2 && j == 4)
            {
                // When one character follows "十", as in "三十五", AddNum handles it: 3 × 10 + 5 = 35.
                // A larger unit goes to the split below, as AddNum reads only one digit before it
                // ("十二万三" gives 12 × 10000 + 3).
                return AddNum(str);
            }
            else
            {
                string[] strTemp = str.Split(new string[] { strCHup[j] }, StringSplitOptions.RemoveEmptyEntries);
                return AddNum(strTemp[0]) * result + ExcuteCharge(strTemp[1], 0);
            }

        }


        /// <summary>
        /// Each call takes the largest unit in str and the digit just before it, then adds the
        /// value of the text after that unit. With no unit left it returns the digit itself, and an
        /// empty string gives 0. For example, "三十五" gives 3 × 10 + AddNum("五") = 35.
        /// </summary>
        private static long AddNum(string str)
        {
            long result = 0;
            int temp = 0;
            int index=-1;

            for (int i = 0; i < strCHup.Length; i++)
            {
                index = str.IndexOf(strCHup[i]);
                char tempChar = ' ';
                if (index != -1)
                {
                    switch (i)
                    {
                        case 0:
                            result = 100000000;
                            break;
                        case 1:
                            result = 10000;
                            break;
                        case 2:
                            result = 1000;
                            break;
                        case 3:
                            result = 100;
                            break;
                        case 4:
                            result = 10;
                            break;
                    }

                    // This tests the first character of the whole string, so a leading 十 counts as
                    // one ten: "十五" gives 1 × 10 + 5.
                    if (str.ToCharArray()[0] == '十')
                    {
                        temp = 1;
                    }
                    else
                    {
                        tempChar = str.ToCharArray()[index - 1];
                    }
                }

                // This runs on every pass, so a one-character string yields its own digit even
                // when no unit matched. The next branch reads "零五" as 5.
                if (str.Length == 1)
                {
                    tempChar = str.ToCharArray()[0];
                }
                else if (str.Length == 2 && str.ToCharArray()[0] == '零')
                {
                    tempChar = str.ToCharArray()[1];
                }

                switch (tempChar)
                {
                    case '一':
                        temp = 1;
                        break;

                    case '二':
                        temp = 2;
                        break;

                    case '三':
                        temp = 3;
                        break;

                    case '四':
                        temp = 4;
                        break;

                    case '五':
                        temp = 5;
                        break;

                    case '六':
                        temp = 6;
                        break;

                    case '七':
                        temp = 7;
                        break;

                    case '八':
                        temp = 8;
                        break;

                    case '九':
                        temp = 9;
                        break;

                    case '零':
                        temp = 0;
                        break;
                }
                // Stop at the first unit, which is the largest, so index and result stay set for
                // the recursion below.
                if (index != -1)
                {
                    break;
                }
            }

            if (index == -1)
            {
                return temp;
            }
            else
            {
                string tempStr = str.Substring(index + 1);
                return temp * result+AddNum(tempStr);
            }

        }
    }

}
