/*
 * Prints each command-line argument next to a converted form. Arguments that parse as a double are
 * shown in both the simplified and the traditional capital money forms; any other argument goes
 * through ChineseToNumber.ExcuteCharge with 0 as its second argument.
 */
using System;
using CYNEZA.Utility;

namespace UtilityExample
{
    //CYNEZA.Utility示例：金额打印简体、繁体大写，其余按汉字数字转为数字
    class Program
    {
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                double amount;
                if (double.TryParse(arg, out amount))
                {
                    Console.WriteLine(string.Format("{0} → {1} / {2}", arg,
                        NumberMoneyConvertJianTi.LowNumberToUpper(arg), NumberMoneyConvertFanTi.LowNumberToUpper(arg)));
                }
                else
                {
                    Console.WriteLine(string.Format("{0} → {1}", arg, ChineseToNumber.ExcuteCharge(arg, 0)));
                }
            }
        }
    }
}
