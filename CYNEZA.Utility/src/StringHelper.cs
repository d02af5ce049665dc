/*
 * Pulls out the text between two marker strings, looking for the end marker only after the start
 * marker.
 */
namespace CYNEZA.Utility
{
    //字符串帮助类
    public class StringHelper
    {
        /// <summary>
        /// 取str中第一个start之后、其后第一个end之前的文本，找不到start或end时返回null
        /// </summary>
        public static string GetStrCentreByIndexOf(string str, string start, string end)
        {
            int startIndex = str.IndexOf(start);
            if (startIndex == -1)
            {
                return null;
            }
            startIndex += start.Length;
            int endIndex = str.IndexOf(end, startIndex);
            if (endIndex == -1)
            {
                return null;
            }
            // For str "a[bc]d", start "[" and end "]": startIndex is 1+1=2, endIndex is 4, and the
            // result is "bc".
            return str.Substring(startIndex, endIndex - startIndex);
        }
    }
}
