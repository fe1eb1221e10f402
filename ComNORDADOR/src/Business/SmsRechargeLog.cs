/*
 * Lists one user's recharge records, newest first, using SmsSendBill.TimeRange for the optional
 * CreateTime bounds.
 */
using System;
using System.Data;
using Com.EVMEFEN.Common.DataAccess;

namespace Com.NORDADOR.Business
{
    /// <summary>
    /// 短信充值记录业务
    /// </summary>
    public class SmsRechargeLog
    {
        /// <summary>
        /// 用户在时间段内的充值记录
        /// </summary>
        /// <param name="startTime">开始时间，为空时不限</param>
        /// <param name="endTime">结束时间，为空时不限</param>
        /// <param name="userCode">用户编码</param>
        public DataTable GetSmsRechargeLog(string startTime, string endTime, int userCode)
        {
            string prefix = DbHelper.ParameterPrefix;
            DbParameterInfoList dbParams = new DbParameterInfoList();
            dbParams.AddParameter(prefix + "UserCode", userCode, DbType.Int32, null);
            // TimeRange adds its parameters to the same dbParams that already holds UserCode, so
            // its returned condition and this list must go to the same query. Order By is appended
            // afterwards so that the range conditions stay inside the Where clause.
            string strSql = "Select [Code],[CreateTime],[Num],[Numed],[Remark] From [Sms_RechargeLog] Where [UserCode]=" + prefix + "UserCode"
                + SmsSendBill.TimeRange(startTime, endTime, dbParams);
            return new DataBase().ExecuteQuery(strSql + " Order By [CreateTime] Desc", dbParams, "Sms_RechargeLog").Tables[0];
        }
    }
}
