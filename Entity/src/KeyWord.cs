/*
 * Carries three settable string properties for a keyword, accepting any value, including null.
 */
using System;

namespace Entity
{
    /// <summary>
    /// 关键字类
    /// </summary>
    public class KeyWord
    {
        public string Key { get; set; }
        public string Index { get; set; }
        public string Quote { get; set; }
    }
}
