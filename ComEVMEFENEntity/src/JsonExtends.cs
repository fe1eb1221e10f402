/*
 * Converts objects and DataTables to and from JSON text, rewriting dates on the way. ToJson
 * serializes with DataContractJsonSerializer and replaces each \/Date(ms+offset)\/ with local
 * yyyy-MM-dd HH:mm:ss text through GetDatetimeString, while FromJson turns date text into
 * \/Date(ms-0700)\/ with GetDatetimeJson, passes the result through Security.GetEncodeData and
 * then deserializes. The Table and Row methods build JSON by string concatenation: one object per
 * DataRow, objects joined by commas with the last comma trimmed, and Total, Rows and OtherInfo
 * written as unquoted names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Json;
using System.Data;
using Com.EVMEFEN.Common;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// Json序列化追加方法
    /// </summary>
    public static class JsonExtends
    {

        #region 序列化和反序列化
        //将DateTime类型转为(\/Date(ticks)\/)=>\/转为"/"
        //\/Date(1445833873410)\/
        /// <summary>
        /// 格式化JSON日期 生成 Date( yyyy-MM-dd
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private static string GetDatetimeString_YMD(Match m)
        {
            // Group 1 holds milliseconds since 1970-01-01, and the base DateTime has unspecified
            // kind, which ToLocalTime treats as UTC. So 86400000 prints as 1970-01-02 in a UTC
            // zone and in a UTC+8 zone alike, but as 1970-01-01 in UTC-5.
            string result = "";
            try
            {
                DateTime starttime = new DateTime(1970, 1, 1);
                starttime = starttime.AddMilliseconds(long.Parse(m.Groups[1].Value));
                starttime = starttime.ToLocalTime();
                result = starttime.ToString("yyyy-MM-dd");
            }
            catch (Exception ex) { throw ex; }
            return result;
        }

        /// <summary>
        /// 格式化JSON日期 生成 Date( yyyy-MM-dd HH:mm
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private static string GetDatetimeString_YMD_HM(Match m)
        {
            // Same conversion as GetDatetimeString_YMD with minutes kept: 86400000 gives
            // 1970-01-02 08:00 on a UTC+8 machine, and seconds and milliseconds are dropped.
            string result = "";
            try
            {
                DateTime starttime = new DateTime(1970, 1, 1);
                starttime = starttime.AddMilliseconds(long.Parse(m.Groups[1].Value));
                starttime = starttime.ToLocalTime();
                result = starttime.ToString("yyyy-MM-dd HH:mm");
            }
            catch (Exception ex) { throw ex; }
            return result;
        }

        /// <summary>
        /// 格式化JSON日期 生成 Date( yyyy-MM-dd HH:mm:ss
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private static string GetDatetimeString(Match m)
        {
            // This is the evaluator ToJson uses; a group 1 too large for long.Parse or
            // AddMilliseconds throws, and the exception leaves the Replace call.
            string result = "";
            try
            {
                DateTime starttime = new DateTime(1970, 1, 1);
                starttime = starttime.AddMilliseconds(long.Parse(m.Groups[1].Value));
                starttime = starttime.ToLocalTime();
                result = starttime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception ex) { throw ex; }
            return result;
        }

        /// <summary>
        /// 格式化为JSON日期
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private static string GetDatetimeJson(Match m)
        {
            // Convert.ToDateTime parses group 1 with the current culture and yields an unspecified
            // kind, which ToUniversalTime treats as local. The fixed 1970-01-01 is subtracted
            // without regard to kind, so the count is UTC milliseconds. On a UTC+8 machine,
            // 2015-10-26 12:00:00 becomes 04:00 UTC and \/Date(1445832000000-0700)\/; the -0700
            // text is the same whatever the machine's zone.
            string result = "";
            try
            {
                ///生成/Date(1445937143756-0700)/
                DateTime dateTime = Convert.ToDateTime(m.Groups[1].Value);
                dateTime = dateTime.ToUniversalTime();
                var sinceEpoch = dateTime - DateTime.Parse("1970-01-01");
                // \\/ in the C# literal emits backslash-slash, which inside a JSON string is the
                // escaped slash form that DataContractJsonSerializer expects around Date(...).
                result = string.Format("\\/Date({0}-0700)\\/", sinceEpoch.TotalMilliseconds);
            }
            catch (Exception ex) { throw ex; }
            return result;
        }
        /// <summary>
        /// 序列化JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToJson<T>(this T obj) where T : class
        {
            // The serializer is built from obj.GetType(), so the runtime type's data contract is
            // used rather than T's; a null obj throws NullReferenceException there.
            try
            {
                ///此方法为便于解析日期转换，因此要转换为字符串\/Date(1445833873410)\/，：兼容日期,不通过SerializeFunction
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
                //序列化
                string szJson = string.Empty;
                using (MemoryStream ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, obj);
                    // WriteObject emits UTF-8, so the bytes are decoded the same way before the
                    // date rewrite.
                    szJson = Encoding.UTF8.GetString(ms.ToArray());
                    ms.Close();
                }
                ///\\/Date\((\d+)\+\d+\)\\/=>转后\/Date(1445833873410)\/这样来的
                string pattern = @"\\/Date\((\d+)\+\d+\)\\/";
                // The pattern matches the one literal backslash before each '/' of \/Date(...)\/.
                // Group 1 takes the digits before '+' and the offset digits are dropped, so this
                // machine's local zone alone decides the printed yyyy-MM-dd HH:mm:ss.
                MatchEvaluator matchEvaluator = new MatchEvaluator(GetDatetimeString);
                Regex reg = new Regex(pattern);
                szJson = reg.Replace(szJson, matchEvaluator);
                return szJson;
            }
            catch (Exception ex) { throw ex; }
        }
        
        /// <summary>
        /// 反序列化JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static T FromJson<T>(this string jsonString) where T : class
        { 
            // Date text is rewritten in three passes, longest pattern first; running the date-only
            // pattern first would turn the date part of 2015-10-26 12:00:00 into \/Date(...)\/ and
            // leave the time behind. Once a full value is replaced it no longer matches the
            // shorter patterns. The patterns are not anchored to quotes, so any matching substring
            // anywhere in the text, even inside a longer string value, is rewritten.
            T obj = null;
            try
            {
                string pattern = @"(\d{4}-\d{2}-\d{2}\s\d{2}:\d{2}:\d{2})";
            MatchEvaluator matchEvaluator = new MatchEvaluator(GetDatetimeJson);
            Regex reg = new Regex(pattern);
            string replaceString = reg.Replace(jsonString, matchEvaluator);
            ///处理日期带有小时分钟的
            reg = new Regex(@"(\d{4}-\d{2}-\d{2}\s\d{2}:\d{2})");
            replaceString = reg.Replace(replaceString, matchEvaluator);
            reg = new Regex(@"(\d{4}-\d{2}-\d{2})");
            replaceString = reg.Replace(replaceString, matchEvaluator);
            // Deserialization reads the result of Security.GetEncodeData, not the date-rewritten
            // text itself.
            replaceString = Security.GetEncodeData(replaceString);

                //反序列化
                DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(replaceString)))
                {
                    obj = (T)deserializer.ReadObject(ms);
                }
                return obj;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region Json的添加方法追加

        /// <summary>
        /// 替换指定的Spa或Div集合为空的json数据格式"{Total:0,Rows:[]}"
        /// </summary>
        public static string NullRows
        {
            // Matches what TableToJson(dataTable, 0) produces for a table with no rows.
            get { return "{Total:0,Rows:[]}"; }
        }

        /// <summary>
        /// 将DataTable转换为Json数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static string TableToJson(this DataTable dataTable)
        {
            // Each row is appended with a trailing comma, and the last one is trimmed only when
            // rows exist, so an empty table yields {Rows:[]}.
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            jsonBuilder.Append("Rows:");
            jsonBuilder.Append("[");
            foreach (DataRow row in dataTable.Rows)
            {
                jsonBuilder.Append(string.Format("{0},", RowToJson(row)));
            }
            if (dataTable.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]}");
            return jsonBuilder.ToString();
        }


        /// <summary>
        /// 将DataTable转换为"Rows:[{},{},{}]"Json数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static string TableToJsonRows(this DataTable dataTable)
        {
            // Returns a fragment without outer braces, Rows:[...], for the caller to place inside
            // a larger object; rows go through RowToJsonRows, so numbers and dates are converted,
            // unlike in TableToJson.
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("Rows:");
            jsonBuilder.Append("[");
            foreach (DataRow row in dataTable.Rows)
            {
                jsonBuilder.Append(string.Format("{0},", RowToJsonRows(row)));
            }
            if (dataTable.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]");
            return jsonBuilder.ToString();
        }

        /// <summary>
        /// 将DataTable转换为Json数据
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public static string RowToJson(this DataRow dataRow)
        {
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            foreach (DataColumn column in dataRow.Table.Columns)
            {
                // DBNull and null both become an empty string. Line breaks are removed rather than
                // escaped, and backslashes and double quotes get a backslash. Every value, numbers
                // included, is written as a JSON string.
                var value = (dataRow[column] != DBNull.Value && dataRow[column] != null)
                          ? dataRow[column].ToString()
                                 .Replace("\r\n", "")
                                 .Replace("\r", "")
                                 .Replace("\n", "")
                                 .Replace("\\", "\\\\")
                                 .Replace("\"", "\\\"")
                          : "";
                // Column names are inserted as they are, without escaping.
                jsonBuilder.Append(string.Format("\"{0}\":\"{1}\",", column.ColumnName, value));
            }
            // Drops the comma after the last pair; a table with no columns gives {}.
            if (dataRow.Table.Columns.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }

        /// <summary>
        /// 将DataTable转换为Json数据
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public static string RowToJsonRows(this DataRow dataRow)
        {
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            foreach (DataColumn column in dataRow.Table.Columns)
            {
                var value = (dataRow[column] != DBNull.Value && dataRow[column] != null)
                          ? dataRow[column].ToString()
                                 .Replace("\r\n", "")
                                 .Replace("\r", "")
                                 .Replace("\n", "")
                                 .Replace("\\", "\\\\")
                                 .Replace("\"", "\\\"")
                          : "";

                // The switch keys on the CLR type name, so only Decimal, Int32, Single and Double
                // count as numeric here; Int64, Int16 and others take the default branch.
                var dataType = column.DataType.Name;
                switch (dataType)
                {
                    case "Decimal":
                    case "Int32":
                    case "Single":
                    case "Double":
                        // An empty value (from DBNull) becomes 0; otherwise the value is reparsed
                        // and printed with up to four decimals and no trailing zeros, so 12.50
                        // gives 12.5 and 3.141592 gives 3.1416. The result is still written as a
                        // quoted string.
                        value = value == "" ? "0" : (Convert.ToDecimal(value).ToString("0.####"));
                        jsonBuilder.Append(string.Format("\"{0}\":\"{1}\",", column.ColumnName, value == "" ? "0" : value));
                        break;
                    // An empty DateTime writes no pair at all, so the column is missing from that
                    // row's object instead of holding an empty string.
                    case "DateTime":
                        //转换为Date
                        if (value != "")
                        {
                            // The value went through ToString first, so it is reparsed with the
                            // current culture and fractional seconds are lost before the same UTC
                            // conversion as GetDatetimeJson.
                            DateTime dateTime = Convert.ToDateTime(value).ToUniversalTime();
                            var sinceEpoch = dateTime - DateTime.Parse("1970-01-01");
                            value = string.Format("\\/Date({0}-0700)\\/", sinceEpoch.TotalMilliseconds);
                            jsonBuilder.Append(string.Format("\"{0}\":\"{1}\",", column.ColumnName, value));
                        }
                        break;
                    default:
                        jsonBuilder.Append(string.Format("\"{0}\":\"{1}\",", column.ColumnName, value));
                        break;
                }
            }
            if (dataRow.Table.Columns.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("}");
            return jsonBuilder.ToString();
        }


        /// <summary>
        /// 转换为EasyUI的分页Json数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static string TableToJson(this DataTable dataTable,int total)
        {
            // Total is written as passed, not from Rows.Count, so a caller can give the full count
            // across pages while the table holds one page.
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            jsonBuilder.Append(string.Format("Total:{0},", total));
            jsonBuilder.Append("Rows:");
            jsonBuilder.Append("[");
            foreach (DataRow row in dataTable.Rows)
            {
                jsonBuilder.Append(string.Format("{0},", RowToJson(row)));
            }
            if (dataTable.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]}");
            return jsonBuilder.ToString();
        }

        /// <summary>
        /// 返回查询额外的string值
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static string TableToJson(this DataTable dataTable, int total,string otherInfo)
        {
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            jsonBuilder.Append(string.Format("Total:{0},", total));
            // otherInfo goes between double quotes as is, without the escaping RowToJson applies
            // to values.
            jsonBuilder.Append(string.Format("OtherInfo:{0},","\""+otherInfo + "\""));
            jsonBuilder.Append("Rows:");
            jsonBuilder.Append("[");
            foreach (DataRow row in dataTable.Rows)
            {
                jsonBuilder.Append(string.Format("{0},", RowToJson(row)));
            }
            if (dataTable.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]}");
            return jsonBuilder.ToString();
        }

        /// <summary>
        /// 转换为EasyUI的分页Json数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static string TableToJson(this DataTable dataTable, decimal total)
        {
            StringBuilder jsonBuilder = new StringBuilder();
            jsonBuilder.Append("{");
            // The decimal is printed with its scale, so 10.00m gives Total:10.00 where the culture
            // uses a period separator.
            jsonBuilder.Append(string.Format("Total:{0},", total));
            jsonBuilder.Append("Rows:");
            jsonBuilder.Append("[");
            foreach (DataRow row in dataTable.Rows)
            {
                jsonBuilder.Append(string.Format("{0},", RowToJson(row)));
            }
            if (dataTable.Rows.Count > 0)
            {
                jsonBuilder.Remove(jsonBuilder.Length - 1, 1);
            }
            jsonBuilder.Append("]}");
            return jsonBuilder.ToString();
        }
        #endregion

    }
}
