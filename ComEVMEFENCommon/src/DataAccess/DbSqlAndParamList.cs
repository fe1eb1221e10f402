using System;
using System.Collections.Generic;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// Sql语句及其参数的列表
    /// </summary>
    public class DbSqlAndParamList : List<DbSqlAndParam>
    {
    }
}
