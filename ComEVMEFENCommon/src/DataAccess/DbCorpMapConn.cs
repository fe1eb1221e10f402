using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// Caches Com_CorpMap rows in static dictionaries shared by the process's threads. Entries are only
    /// added, never refreshed or removed, so table changes are not seen until the process restarts.
    /// </summary>
    public static class DbCorpMapConn
    {
        private static ConcurrentDictionary<string, string> _dictCompanyCodeAndDbConn = new ConcurrentDictionary<string, string>();
        private static ConcurrentDictionary<string, string> _dictCompanyCodeAndDbConnSite = new ConcurrentDictionary<string, string>();
        private static ConcurrentDictionary<string, string> _dictCompanyCodeAndArea = new ConcurrentDictionary<string, string>();
        private static ConcurrentDictionary<string, string> _dictCompanyTwoDnsAndCode = new ConcurrentDictionary<string, string>();
        private static ConcurrentDictionary<string, string> _dictUrlMap = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 通过 CompanyCode 获取企业对应的数据库连接
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string SetCompanyDbConnByCode(string code)
        {
            // Null or empty input returns empty without querying.
            if (string.IsNullOrEmpty(code))
                return string.Empty;
            // A hit in the connection map stands for all four maps, which are always filled
            // together.
            if (_dictCompanyCodeAndDbConn.ContainsKey(code))
            {
                return code;
            }
            else
            {
                // Single quotes are doubled so the code can sit inside a SQL string literal. Only
                // the first row is used.
                DataTable dt = new DataBase().ExecuteQueryCommonDb(string.Format("Select TwoDns,DbConn,DbConnSite,Area From Com_CorpMap Where Code='{0}'", code.Replace("'", "''")), "tbl").Tables[0];
                if (dt.Rows.Count == 0)
                {
                    // Unknown codes are not cached, so each later call queries again.
                    return string.Empty;
                }
                _dictCompanyCodeAndDbConn.TryAdd(code, dt.Rows[0]["DbConn"].ToString());
                _dictCompanyCodeAndDbConnSite.TryAdd(code, dt.Rows[0]["DbConnSite"].ToString());
                _dictCompanyCodeAndArea.TryAdd(code, dt.Rows[0]["Area"].ToString());
                // TryAdd keeps what is there: a request that looked the same code up at the same time,
                // or an earlier code with this TwoDns value.
                _dictCompanyTwoDnsAndCode.TryAdd(dt.Rows[0]["TwoDns"].ToString(), code);
                return code;
            }
        }

        /// <summary>
        /// 通过 TwoDns 获取企业对应的数据库连接
        /// </summary>
        /// <param name="twoDns"></param>
        /// <returns></returns>
        public static string SetCompanyDbConnByTwoDns(string twoDns)
        {
            if (string.IsNullOrEmpty(twoDns))
                return string.Empty;
            if (_dictCompanyTwoDnsAndCode.ContainsKey(twoDns))
            {
                return _dictCompanyTwoDnsAndCode[twoDns];
            }
            else
            {
                DataTable dt = new DataBase().ExecuteQueryCommonDb(string.Format("Select Code,DbConn,DbConnSite,Area From Com_CorpMap Where TwoDns='{0}'", twoDns.Replace("'", "''")), "tbl").Tables[0];
                if (dt.Rows.Count == 0)
                {
                    return string.Empty;
                }

                string code = dt.Rows[0]["Code"].ToString();
                // TryAdd keeps the entries of a code cached earlier, or by a request running at the
                // same time.
                _dictCompanyCodeAndDbConn.TryAdd(code, dt.Rows[0]["DbConn"].ToString());
                _dictCompanyCodeAndDbConnSite.TryAdd(code, dt.Rows[0]["DbConnSite"].ToString());
                _dictCompanyCodeAndArea.TryAdd(code, dt.Rows[0]["Area"].ToString());
                _dictCompanyTwoDnsAndCode.TryAdd(twoDns, code);
                return code;
            }
        }

        /// <summary>
        /// 通过 企业代码 获取企业对应的数据库连接
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetCompanyDbConnByCode(string code)
        {
            // Fills the cache first. Empty or unknown codes fall back to the main DbHelper
            // connection.
            SetCompanyDbConnByCode(code);

            if (!string.IsNullOrEmpty(code) && _dictCompanyCodeAndDbConn.ContainsKey(code))
            {
                return _dictCompanyCodeAndDbConn[code];
            }

            return DbHelper.DbConnectionString;
        }

        /// <summary>
        /// 通过 企业代码 获取企业对应的主站连接
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetCompanyDbConnSiteByCode(string code)
        {
            SetCompanyDbConnByCode(code);

            if (!string.IsNullOrEmpty(code) && _dictCompanyCodeAndDbConnSite.ContainsKey(code))
            {
                return _dictCompanyCodeAndDbConnSite[code];
            }

            // Unknown codes fall back to the main connection, not to a site connection.
            return DbHelper.DbConnectionString;
        }

        /// <summary>
        /// 通过 企业代码 获取企业对应的所在区域
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetCompanyAreaByCode(string code)
        {
            SetCompanyDbConnByCode(code);

            if (!string.IsNullOrEmpty(code) && _dictCompanyCodeAndArea.ContainsKey(code))
            {
                return _dictCompanyCodeAndArea[code];
            }

            // Unknown or empty codes report "China".
            return "China";
        }

        /// <summary>
        /// 通过 TwoDns 获取企业代码
        /// </summary>
        /// <param name="twoDns"></param>
        /// <returns></returns>
        public static string GetCompanyCodeByTwoDns(string twoDns)
        {
            SetCompanyDbConnByTwoDns(twoDns);

            if (!string.IsNullOrEmpty(twoDns) && _dictCompanyTwoDnsAndCode.ContainsKey(twoDns))
            {
                return _dictCompanyTwoDnsAndCode[twoDns];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 通过 企业代码 获取TwoDns
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetCompanyTwoDnsByCode(string code)
        {
            SetCompanyDbConnByCode(code);

            if (!string.IsNullOrEmpty(code))
            {
                string twoDnsTmp = "";
                // Linear scan of the reverse map, taking the first TwoDns that maps to the code;
                // "" if none does.
                foreach (string twoDns in _dictCompanyTwoDnsAndCode.Keys)
                {
                    if (_dictCompanyTwoDnsAndCode[twoDns] == code)
                    {
                        twoDnsTmp = twoDns;
                        break;
                    }
                }
                return twoDnsTmp;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 通过 Url 获取企业代码
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetUrlMap(string url)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;
            if (_dictUrlMap.ContainsKey(url))
            {
                return _dictUrlMap[url];
            }
            else
            {
                object val = new DataBase().ExecuteScalarCommonDb(string.Format("Select CompanyCode From Com_UrlMap Where Url='{0}'", url.Replace("'", "''")));

                // ExecuteScalar gives null when no row matches and DBNull for a NULL column; both
                // return empty and are not cached.
                if (val == System.DBNull.Value || val == null)
                {
                    return string.Empty;
                }

                _dictUrlMap.TryAdd(url, Convert.ToString(val));
                return _dictUrlMap[url];
            }
        }
    }
}
