/*
 * Loads a user's customer groups ordered by Code. The user code is passed as an Int32 parameter
 * whose name is built from DbHelper.ParameterPrefix, so the same name appears in both the SQL text
 * and the parameter list.
 */
using System;
using System.Data;
using Com.EVMEFEN.Common.DataAccess;

namespace Com.NORDADOR.Business
{
    /// <summary>
    /// 客户分组业务
    /// </summary>
    public class SmsCustomerType
    {
        /// <summary>
        /// 用户的客户分组
        /// </summary>
        /// <param name="userCode">用户编码</param>
        /// <returns>分组(Code,Name)</returns>
        public DataTable GetCustomerType(int userCode)
        {
            DbParameterInfoList dbParams = new DbParameterInfoList();
            dbParams.AddParameter(DbHelper.ParameterPrefix + "UserCode", userCode, DbType.Int32, null);
            return new DataBase().ExecuteQuery("Select [Code],[Name] From [Sms_CustomerType] Where [UserCode]=" + DbHelper.ParameterPrefix + "UserCode Order By [Code]", dbParams, "Sms_CustomerType").Tables[0];
        }
    }
}
