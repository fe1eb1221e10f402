/*
 * Authenticates a user by loading Sms_User by UserName through a DbFilter. It then rejects, in
 * this order, a missing user, a password whose web MD5 digest differs from the stored value, and a
 * State other than "1". Each rejection throws an exception whose message is meant for display. On
 * success, CreateTime is overwritten with the server time.
 */
using System;
using System.Data;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;
using Com.EVMEFEN.Entity;

namespace Com.NORDADOR.Business
{
    /// <summary>
    /// 短信用户业务
    /// </summary>
    public class SmsUser
    {
        /// <summary>
        /// 用户登录：校验用户名、密码(MD5)和状态，返回的用户CreateTime为服务器当前时间
        /// </summary>
        /// <param name="userName">用户名(工号)</param>
        /// <param name="password">密码</param>
        /// <param name="serverDate">服务器时间，无法识别时取数据库时间</param>
        /// <returns>登录用户</returns>
        public Sms_User UserLogon(string userName, string password, string serverDate)
        {
            DbFilter dbFilter = new DbFilter().Append("[UserName]=" + DbHelper.ParameterPrefix + "UserName");
            dbFilter.AddDbParameter(DbHelper.ParameterPrefix + "UserName", userName, DbType.String, 32);
            Sms_User user = new Sms_User();
            user.Find(dbFilter);
            // Code 0 after Find is treated as no matching user.
            if (user.Code == 0)
            {
                throw new Exception("工号不存在！");
            }
            if (user.Password != Security.GetMd5Data_Web(password))
            {
                throw new Exception("密码错误！");
            }
            if (user.State != "1")
            {
                throw new Exception("该工号已被禁用！");
            }
            DateTime serverTime;
            // serverDate is tried first; GETDATE() is queried from the database only when that
            // value cannot be parsed.
            if (!DateTime.TryParse(serverDate, out serverTime))
            {
                serverTime = Convert.ToDateTime(new DataBase().ExecuteScalar("Select GETDATE()"));
            }
            user.CreateTime = serverTime;
            return user;
        }
    }
}
