/*
 * Converts text to pinyin initials by encoding each character on its own in code page 936 and
 * finding its two-byte code among the ascending boundaries of the table. Characters outside the
 * table's span are copied through unchanged.
 */
using System;
using System.Text;

namespace Com.EVMEFEN.Common
{
    /// <summary>
    /// 汉字拼音
    /// </summary>
    public static class ChinesePinYin
    {
        /// <summary>
        /// GB2312一级汉字(按拼音排序)中各声母首字的区位码
        /// </summary>
        private static readonly int[] _areaCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };

        /// <summary>
        /// 与区位码对应的首字母
        /// </summary>
        private const string _letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        private static readonly Encoding _gb2312 = Encoding.GetEncoding(936);

        /// <summary>
        /// 取文本中汉字的拼音首字母，其它字符保留，如：张三 -> ZS
        /// </summary>
        /// <param name="text">文本</param>
        /// <returns>拼音首字母</returns>
        public static string GetPinYinIndex(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                byte[] bytes = _gb2312.GetBytes(c.ToString());
                // The two bytes are combined high byte first. Any character that does not encode
                // to exactly two bytes gets code 0.
                int code = bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : 0;
                // The search starts at the second-to-last entry and steps down to the largest
                // boundary not above code, so i indexes the 23 letters and the 24th boundary only
                // caps the range. Code 0 drives i to -1, and so does any code below the first
                // boundary; either way the character is appended as is. A code at or beyond the
                // last boundary is also kept.
                int i = _areaCodes.Length - 2;
                while (i >= 0 && code < _areaCodes[i]) i--;
                sb.Append(i >= 0 && code < _areaCodes[_areaCodes.Length - 1] ? _letters[i] : c);
            }
            return sb.ToString();
        }
    }
}
