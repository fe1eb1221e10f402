/*
 * Reads one user's customers from Sms_Customer, optionally narrowed by a substring match on one
 * allowed column and sorted by a caller-chosen order. The SQL is built by concatenation, while the
 * values travel as parameters in a DbParameterInfoList that DataBase.ExecuteQuery receives
 * together with the text.
 */
using System;
using System.Data;
using Com.EVMEFEN.Common.DataAccess;

namespace Com.NORDADOR.Business
{
    /// <summary>
    /// 客户业务
    /// </summary>
    public class SmsCustomer
    {
        /// <summary>
        /// 可按其查询客户的字段
        /// </summary>
        private static readonly string[] _queryFields = { "Name", "Mobile", "Phone", "Fax", "CorpName", "Remark" };

        /// <summary>
        /// 用户的全部客户
        /// </summary>
        /// <param name="userCode">用户编码</param>
        public DataTable GetCustomer(int userCode)
        {
            return GetCustomer(userCode, "", "", "");
        }

        /// <summary>
        /// 用户的客户，字段fieldName包含fieldVal；没有字段时不筛选
        /// </summary>
        /// <param name="userCode">用户编码</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldVal">字段值</param>
        /// <param name="orderFields">排序字段，为空时按创建时间</param>
        public DataTable GetCustomer(int userCode, string fieldName, string fieldVal, string orderFields)
        {
            DbParameterInfoList dbParams = new DbParameterInfoList();
            dbParams.AddParameter(DbHelper.ParameterPrefix + "UserCode", userCode, DbType.Int32, null);
            string strSql = "Select [Code],[CreateTime],[TypeCode],[Name],[SpellName],[Sex],[Mobile],[Phone],[Fax],[CorpName],[CorpSpellName],[Remark] From [Sms_Customer] Where [UserCode]=" + DbHelper.ParameterPrefix + "UserCode";
            // The column name is placed in the SQL text itself, so it is used only when listed in
            // _queryFields. An empty or unknown name, as passed by the one-argument overload, adds
            // no filter, and fieldVal is then ignored.
            if (Array.IndexOf(_queryFields, fieldName) >= 0)
            {
                strSql += " And [" + fieldName + "] Like Concat('%'," + DbHelper.ParameterPrefix + "FieldVal,'%')";
                dbParams.AddParameter(DbHelper.ParameterPrefix + "FieldVal", fieldVal);
            }
            // orderFields is inserted verbatim. When it is null or empty, rows sort by creation
            // time and then Code, which keeps ties in a fixed order.
            strSql += " Order By " + (string.IsNullOrEmpty(orderFields) ? "[CreateTime],[Code]" : orderFields);
            return new DataBase().ExecuteQuery(strSql, dbParams, "Sms_Customer").Tables[0];
        }
    }
}
