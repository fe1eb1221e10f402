/*
 * Checks input against anchored regular expressions. Null or empty input returns false before
 * matching, and the anchors reject any extra leading or trailing characters.
 */
using System;
using System.Text.RegularExpressions;

namespace Com.EVMEFEN.Common
{
    /// <summary>
    /// 数据格式验证
    /// </summary>
    public static class Validate
    {
        /// <summary>
        /// 是否手机号码：1开头的11位数字
        /// </summary>
        public static bool IsMobile(string mobile)
        {
            return !string.IsNullOrEmpty(mobile) && Regex.IsMatch(mobile, @"^1\d{10}$");
        }
    }
}
