/*
 * Returns new random Guid strings in two formats: the default hyphenated form of 36 characters,
 * and the "N" form of 32 hex digits with no separators.
 */
using System;

namespace Com.EVMEFEN.Common
{
    /// <summary>
    /// 常用工具方法
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 新的Guid字符串(带分隔符,36位)
        /// </summary>
        public static string GetNewGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 新的Guid字符串(不带分隔符,32位)
        /// </summary>
        public static string GetNewGuidCs()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
