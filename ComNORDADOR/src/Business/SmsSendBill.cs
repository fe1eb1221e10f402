/*
 * Builds paged queries over a user's sent-message records and provides the CreateTime range helper
 * shared with the recharge log. GetSmsSendBill assembles the Where clause from three parts: the
 * user, the optional time range and an optional substring filter on an allowed column.
 * DataBase.ExecuteQuery then pages the result in a fixed newest-first order and reports the total
 * row count through count.
 */
using System;
using System.Data;
using Com.EVMEFEN.Common.DataAccess;

namespace Com.NORDADOR.Business
{
    /// <summary>
    /// 短信发送记录业务
    /// </summary>
    public class SmsSendBill
    {
        /// <summary>
        /// 可按其查询发送记录的字段
        /// </summary>
        private static readonly string[] _queryFields = { "Mobile", "SmsContent", "Remark" };

        /// <summary>
        /// 用户在时间段内的发送记录(分页，新的在前)
        /// </summary>
        /// <param name="fieldName">字段名，为空时不筛选</param>
        /// <param name="fieldVal">字段包含的值</param>
        /// <param name="userCode">用户编码</param>
        /// <param name="startTime">开始时间，为空时不限</param>
        /// <param name="endTime">结束时间，为空时不限</param>
        /// <param name="startIndex">开始行数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="count">总记录数</param>
        public DataTable GetSmsSendBill(string fieldName, string fieldVal, int userCode, string startTime, string endTime, int startIndex, int pageSize, out int count)
        {
            string prefix = DbHelper.ParameterPrefix;
            DbParameterInfoList dbParams = new DbParameterInfoList();
            dbParams.AddParameter(prefix + "UserCode", userCode, DbType.Int32, null);
            string strSql = "Select [Code],[CreateTime],[Mobile],[SmsContent],[SmsNum],[Remark] From [Sms_SendBill] Where [UserCode]=" + prefix + "UserCode"
                + TimeRange(startTime, endTime, dbParams);
            // Only column names listed in _queryFields reach the SQL text; any other name,
            // including empty, skips the filter.
            if (Array.IndexOf(_queryFields, fieldName) >= 0)
            {
                strSql += " And [" + fieldName + "] Like Concat('%'," + prefix + "FieldVal,'%')";
                dbParams.AddParameter(prefix + "FieldVal", fieldVal);
            }
            // The sort ends with Code Desc so rows sharing a CreateTime keep one order from page
            // to page. The result table is then read by its name.
            return new DataBase().ExecuteQuery(strSql, dbParams, "Sms_SendBill", "[CreateTime] Desc,[Code] Desc", startIndex, pageSize, out count).Tables["Sms_SendBill"];
        }

        /// <summary>
        /// 创建时间在时间段内的条件，空的一端不限
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="dbParams">条件的参数加入此列表</param>
        internal static string TimeRange(string startTime, string endTime, DbParameterInfoList dbParams)
        {
            string condition = "";
            // Each bound is added only when non-empty, and both bounds are inclusive. With both
            // empty, the result is an empty string and no parameters are added. The parameter
            // names StartTime and EndTime are fixed, so each parameter list should go through this
            // method only once.
            if (!string.IsNullOrEmpty(startTime))
            {
                condition += " And [CreateTime]>=" + DbHelper.ParameterPrefix + "StartTime";
                dbParams.AddParameter(DbHelper.ParameterPrefix + "StartTime", startTime);
            }
            if (!string.IsNullOrEmpty(endTime))
            {
                condition += " And [CreateTime]<=" + DbHelper.ParameterPrefix + "EndTime";
                dbParams.AddParameter(DbHelper.ParameterPrefix + "EndTime", endTime);
            }
            return condition;
        }
    }
}
