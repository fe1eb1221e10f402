using System;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// 封装Sql语句及其参数
    /// </summary>
    public class DbSqlAndParam
    {
        /// <summary>
        /// Sql语句
        /// </summary>
        public string SqlCommandText { get; set; }

        /// <summary>
        /// 参数列表
        /// </summary>
        public DbParameterInfoList SqlParameters { get; set; }

        /// <summary>
        /// 初始化类的一个新的实例
        /// </summary>
        /// <param name="sqlCommandText">Sql语句</param>
        public DbSqlAndParam(string sqlCommandText)
            : this(sqlCommandText, null)
        { }

        /// <summary>
        /// 初始化类的一个新的实例
        /// </summary>
        /// <param name="sqlCommandText">Sql语句</param>
        /// <param name="sqlParameters">参数列表</param>
        public DbSqlAndParam(string sqlCommandText, DbParameterInfoList sqlParameters)
        {
            this.SqlCommandText = sqlCommandText;
            this.SqlParameters = sqlParameters;
        }
    }
}
