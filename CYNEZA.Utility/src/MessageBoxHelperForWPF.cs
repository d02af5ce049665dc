/*
 * Wraps the WPF MessageBox in static calls that each show a message with a fixed caption, icon and
 * button set. The tips and warning calls return nothing, while the yes/no call hands the clicked
 * button back to the caller.
 */
using System.Windows;

namespace CYNEZA.Utility
{
    //WPF消息框帮助类
    public class MessageBoxHelperForWPF
    {
        /// <summary>
        /// 提示消息框
        /// </summary>
        public static void ShowTips(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// 警告消息框
        /// </summary>
        public static void ShowWarning(string msg)
        {
            MessageBox.Show(msg, "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// 是/否提示框，返回用户的选择
        /// </summary>
        public static MessageBoxResult ShowYesNoAndTips(string msg)
        {
            // The caller checks the result against MessageBoxResult.Yes or No.
            return MessageBox.Show(msg, "提示", MessageBoxButton.YesNo, MessageBoxImage.Information);
        }
    }
}
