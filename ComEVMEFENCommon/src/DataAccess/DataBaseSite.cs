/*
 * Runs SQL text, parameterised batches and stored procedures against a database whose provider
 * comes from DbHelper.DbProviderName, choosing the connection string per call from the code
 * argument: an empty code uses DbHelper.DbConnectionString, any other value asks DbCorpMapConn for
 * that code's connection string. Every Execute method builds its own connection, command and,
 * where needed, adapter from the static factory helpers, runs the work, and closes the connection
 * before returning, so no state is kept between calls. The NonQuery methods come in plain and
 * transactional sets, and the query methods fill DataSets that SerializerTable or
 * SerializerTableRows can turn into JSON text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;
using System.Web;
 
namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// 数据库操作公共类(支持主备站点切换)
    /// </summary>
    public class DataBaseSite
    {
        #region 1.0 公共方法

        /// <summary>
        /// 获取data base数据库访问提供者工厂
        /// </summary>
        /// <returns></returns>
        public static DbProviderFactory GetDbFactories()
        {
            // Resolves the provider factory on every call, with no caching;
            // DbProviderFactories.GetFactory throws when the invariant name in
            // DbHelper.DbProviderName is not registered, and that exception reaches the caller.
            try
            {
                //a.实例化,通过工厂获取一个数据提供者DataProvider
                DbProviderFactory dbFactory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                return dbFactory;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取DbConnection连接对象
        /// </summary>
        /// <returns></returns>
        public static DbConnection GetDbConnection(string code)
        {
            // Builds a connection for one code but never opens it; every caller below opens it
            // itself, or leaves that to DbDataAdapter.Fill, which opens a closed connection and
            // closes it again afterwards.
            try
            {
                //a.实例化,通过工厂获取一个数据提供者DataProvider
                DbProviderFactory dbFactory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                //1.创建一个链接对象
                DbConnection dbConnection = dbFactory.CreateConnection();
                // Null and empty code both fall back to the default connection string; any other
                // code, including one of only spaces, is passed to DbCorpMapConn unchanged.
                dbConnection.ConnectionString = string.IsNullOrEmpty(code) ? DbHelper.DbConnectionString : DbCorpMapConn.GetCompanyDbConnSiteByCode(code);
                return dbConnection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取DbDataAdapter适配对象
        /// </summary>
        /// <returns></returns>
        public static DbDataAdapter GetDbDataAdapter()
        {
            // The adapter carries no connection of its own; callers set SelectCommand to a command
            // already made from their connection, and that is where Fill takes the connection
            // from.
            try
            {
                //a.实例化,通过工厂获取一个数据提供者DataProvider
                DbProviderFactory dbFactory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                //1.创建一个DataAdapter对象
                DbDataAdapter dbDataAdapter = dbFactory.CreateDataAdapter();
                return dbDataAdapter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取DbCommand命令对象
        /// </summary>
        /// <returns></returns>
        public static DbCommand GetDbCommand()
        {
            // The command returned here is bound to no connection or transaction, unlike the
            // commands the Execute methods make with dbConnection.CreateCommand.
            try
            {
                //a.实例化,通过工厂获取一个数据提供者DataProvider
                DbProviderFactory dbFactory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                //1.创建一个DbCommand对象
                DbCommand dbCommand = dbFactory.CreateCommand();
                return dbCommand;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取一个新的DbParameter参数对象
        /// </summary>
        /// <returns></returns>
        public static DbParameter GetDbParameter()
        {
            // Gives a blank provider-specific parameter; the procedure methods below use it to
            // build the ErrorMsg output parameter.
            try
            {
                //a.实例化,通过工厂获取一个数据提供者DataProvider
                DbProviderFactory dbFactory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                //1.创建一个DbParameter对象
                DbParameter dbParameter = dbFactory.CreateParameter();
                return dbParameter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 序列化数据表
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static string SerializerTable(DataTable dataTable)
        {
            // Reports the table's own row count as Total, so Total always equals the number of
            // entries in Rows.
            return SerializerTable(dataTable, dataTable.Rows.Count);
        }

        /// <summary>
        /// 序列化数据表
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static string SerializerTable(DataTable dataTable, int totalRecord)
        {
            // Writes the table as JSON text by hand, e.g. a table named T with columns A and B and
            // one row (1, DBNull) gives {"TableName":"T","Total":1,"Rows":[{"A":"1","B":""}]}.
            // totalRecord is written as given, so a paging caller can report the full count while
            // Rows holds one page.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"{""TableName"":""" + dataTable.TableName + @""",""Total"":").Append(totalRecord).Append(@",""Rows"":[");


            // Each row becomes one object keyed by column name, in the table's column order.
            foreach (DataRow dr in dataTable.Rows)
            {
                sb.Append("{");
                foreach (DataColumn dc in dataTable.Columns)
                {
                    sb.Append(@"""").Append(dc.ColumnName).Append(@""":");
                    // Null and DBNull both become an empty string here, so a consumer cannot tell
                    // a missing value from a real empty string.
                    if (dr[dc.ColumnName] == System.DBNull.Value || dr[dc.ColumnName] == null)
                    {
                        sb.Append(@""""",");
                    }
                    else
                    {
                        // Every value is turned into a quoted string with ToString, so numbers,
                        // booleans and dates also arrive as JSON strings; JavaScriptStringEncode
                        // escapes quotes, backslashes and control characters inside the value.
                        sb.Append(@"""").Append(HttpUtility.JavaScriptStringEncode(dr[dc.ColumnName].ToString())).Append(@""",");
                    }
                }
                // Drops the comma left after the row's last value before closing the object.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("},");
            }

            // With no rows the last character is still the opening bracket, so the trailing comma
            // is removed only when at least one row was written; an empty table gives "Rows":[].
            if (dataTable.Rows.Count > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            // Closes the Rows array and the outer object.
            sb.Append(@"]}");

            return sb.ToString();

        }

        /// <summary>
        /// 序列化数据表记录
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static string SerializerTableRows(DataTable dataTable)
        {
            // Same row-by-row writing as SerializerTable, but the output holds only the Rows
            // array, with no TableName or Total.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"{""Rows"":[");


            foreach (DataRow dr in dataTable.Rows)
            {
                sb.Append("{");
                foreach (DataColumn dc in dataTable.Columns)
                {
                    sb.Append(@"""").Append(dc.ColumnName).Append(@""":");
                    if (dr[dc.ColumnName] == System.DBNull.Value || dr[dc.ColumnName] == null)
                    {
                        // Unlike SerializerTable, a null or DBNull value is written as the JSON
                        // literal null instead of an empty string.
                        sb.Append("null,");
                    }
                    else
                    {
                        sb.Append(@"""").Append(HttpUtility.JavaScriptStringEncode(dr[dc.ColumnName].ToString())).Append(@""",");
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append("},");
            }

            // Removes the comma after the last row object only when rows exist, so an empty table
            // gives {"Rows":[]}.
            if (dataTable.Rows.Count > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append(@"]}");

            return sb.ToString();

        }


        #endregion

        #region 2.0 ExecuteNonQuery执行在数据库上返回再执行没有返回结果的命令 a.非事务,code


        #region 执行增删改返回受影响行数1

        /// <summary>
        /// 执行增删改返回受影响行数
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public int ExecuteNonQueryCode(string strSql, string code)
        {
            // Runs one statement with no parameters and no transaction; the result is the
            // provider's affected-row count, which ADO.NET reports as -1 for statements other than
            // insert, update and delete.
            try
            {
                // Null or empty SQL returns 0 without ever building a connection.
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                // The using block still disposes the connection if ExecuteNonQuery throws and the
                // explicit Close below is skipped.
                using (dbConnection)
                {
                    //c.创建Db命令对象
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = strSql;
                    //e.打开数据链接
                    if (dbConnection.State != ConnectionState.Open)
                        dbConnection.Open();
                    //f.执行命令
                    intRowAffect = dbCommand.ExecuteNonQuery();
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    dbConnection.Close();
                    // Closing before returning keeps the connection from staying open longer than
                    // the single statement.
                    dbConnection.Dispose();
                }
                //g.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs one SQL text with its parameter list; a null dbSqlAndParam returns 0 before any
        /// connection is made.
        /// </summary>
        public int ExecuteNonQueryCode(DbSqlAndParam dbSqlAndParam, string code)
        {
            try
            {
                // Only the wrapper object is checked; a wrapper whose SqlCommandText is empty
                // still reaches the database.
                if (dbSqlAndParam == null)
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    //c.创建Db命令对象
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                    //e.给Db命令对象添加参数值对象
                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        // Parameters are converted with ToDbParameters and must be added before
                        // execution; a null SqlParameters sends the text with no parameters.
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }
                    //f.打开数据链接
                    if(dbConnection.State!=ConnectionState.Open)
                        dbConnection.Open();
                    //g.执行命令
                    intRowAffect = dbCommand.ExecuteNonQuery();
                    //h.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                //i.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs each item in array order over one shared connection, without a transaction, and
        /// returns the sum of their affected-row counts; e.g. three statements affecting 2, 0 and 5
        /// rows return 7.
        /// </summary>
        public int ExecuteNonQueryCode(DbSqlAndParam[] dbSqlAndParams, string code)
        {
            try
            {
                // Null or zero-length input returns 0 without opening a connection.
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                // Running total of affected rows across all items; an item that reports -1 lowers
                // it.
                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    // A null item in the array throws on its SqlCommandText, and the items already
                    // run before it stay applied because no transaction wraps the loop.
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                    {
                        //c.创建Db命令对象
                        DbCommand dbCommand = dbConnection.CreateCommand();
                        //d.初始化Db命令
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                        //e.给Db命令对象添加参数值对象
                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            // Each item gets a fresh command, so parameters from one item never
                            // carry over to the next.
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }
                        //f.打开数据链接
                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();
                        //g.执行命令
                        intRowAffect += dbCommand.ExecuteNonQuery();
                    }
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    dbConnection.Close();
                    // Reached only when every item succeeded; on an exception the using block
                    // disposes the connection instead.
                    dbConnection.Dispose();
                }
                //h.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same loop as the array overload, taking a List: items run in list order on one
        /// connection, without a transaction, and their affected-row counts are summed.
        /// </summary>
        public int ExecuteNonQueryCode(List<DbSqlAndParam> lstDbSqlAndParams, string code)
        {
            try
            {
                // Null or empty list returns 0 before any connection is made.
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                    {
                        //c.创建Db命令对象
                        DbCommand dbCommand = dbConnection.CreateCommand();
                        //d.初始化Db命令
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                        //e.给Db命令对象添加参数值对象
                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }
                        //f.打开数据链接
                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();
                        //g.执行命令
                        intRowAffect += dbCommand.ExecuteNonQuery();
                    }
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                //h.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same loop for a DbSqlAndParamList; only null is checked first, so an empty list builds a
        /// connection but never opens it and returns 0.
        /// </summary>
        public int ExecuteNonQueryCode(DbSqlAndParamList dbSqlAndParamList, string code)
        {
            try
            {
                if (dbSqlAndParamList == null)
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    // Items run in the list's enumeration order; a failing item stops the loop and
                    // leaves earlier items applied.
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                    {
                        //c.创建Db命令对象
                        DbCommand dbCommand = dbConnection.CreateCommand();
                        //d.初始化Db命令
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                        //e.给Db命令对象添加参数值对象
                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }
                        //f.打开数据链接
                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();
                        //g.执行命令
                        intRowAffect += dbCommand.ExecuteNonQuery();
                    }
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                //h.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs one SQL text with a separate parameter list, no transaction; empty SQL returns 0
        /// and a null list sends the text without parameters.
        /// </summary>
        public int ExecuteNonQueryCode(string strSql, DbParameterInfoList dbParameterInfoList, string code)
        {
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    //c.创建Db命令对象
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = strSql;
                    //e.给Db命令对象添加参数值对象
                    if (dbParameterInfoList != null)
                    {
                        // ToDbParameters turns the list into provider parameters that are added to
                        // this command in one call.
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    //f.打开数据链接
                    if (dbConnection.State != ConnectionState.Open)
                        dbConnection.Open();
                    //g.执行命令
                    intRowAffect = dbCommand.ExecuteNonQuery();
                    //h.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                //i.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 执行增删改返回受影响行数2

        /// <summary>
        /// 执行增删改返回受影响行数
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public int ExecuteNonQueryTranCode(string strSql, string code)
        {
            // Runs one statement inside its own transaction, so a failure rolls it back; empty SQL
            // returns 0 without connecting.
            try
            {
                // The check happens before any connection or transaction exists, so nothing needs
                // rolling back on this path.
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    // Kept null until BeginTransaction succeeds, so the catch below rolls back
                    // only a transaction that really started.
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    // Opening, starting the transaction, executing and committing all sit in this
                    // try so any failing step reaches the rollback handling.
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();

                        // The transaction can only begin after the connection is open.
                        dbTransaction = dbConnection.BeginTransaction();
                        // The command must be tied to the transaction explicitly; providers such
                        // as SqlClient refuse to run a command on a connection with a pending
                        // transaction unless its Transaction is set.
                        dbCommand.Transaction = dbTransaction;
                        intRowAffect = dbCommand.ExecuteNonQuery();

                        // Commit comes before Close, since closing with an uncommitted transaction
                        // would discard the work.
                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Rollback runs before the connection is closed, while the transaction is
                        // still live.
                        if (dbTransaction != null)
                            dbTransaction.Rollback();
                        // Closes only a connection that is still open; the outer using disposes it
                        // in every case.
                        if (dbConnection.State == ConnectionState.Open)
                        {
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }

                        // The exception is passed on after cleanup, so callers see the original
                        // failure and the method returns no count.
                        throw ex;
                    }
                }
                //g.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Single parameterised statement inside its own transaction; a null dbSqlAndParam returns
        /// 0 before connecting.
        /// </summary>
        public int ExecuteNonQueryTranCode(DbSqlAndParam dbSqlAndParam, string code)
        {
            try
            {
                if (dbSqlAndParam == null)
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                    //e.给Db命令对象添加参数值对象
                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        // Parameters are attached before the try, so a failure while converting
                        // them happens before any transaction exists and needs no rollback.
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }
                    // Same open, begin, execute, commit order as the plain-text version, with
                    // rollback on any failure.
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();

                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        intRowAffect = dbCommand.ExecuteNonQuery();

                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (dbTransaction != null)
                            dbTransaction.Rollback();
                        if (dbConnection.State == ConnectionState.Open)
                        {
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }

                        throw ex;
                    }
                }
                //i.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs every item in one transaction over one connection: either all items commit together
        /// or, on any failure, all are rolled back; the result is the sum of their affected-row
        /// counts.
        /// </summary>
        public int ExecuteNonQueryTranCode(DbSqlAndParam[] dbSqlAndParams, string code)
        {
            try
            {
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                int intRowAffect = 0;
                // Declared outside the inner try so the catch can see whether a transaction was
                // started.
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    try
                    {

                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();

                        // One transaction is opened before the loop and shared by every command
                        // inside it.
                        dbTransaction = dbConnection.BeginTransaction();

                        // Items run in array order; a null item throws inside the try and so
                        // triggers a rollback of the items already run.
                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            //e.给Db命令对象添加参数值对象
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }
                            // Each new command is enlisted in the shared transaction before it
                            // runs; a command left without it would not run on this connection.
                            dbCommand.Transaction = dbTransaction;
                            intRowAffect += dbCommand.ExecuteNonQuery();
                        }

                        // Commit happens only after the whole loop, so no item is kept unless all
                        // succeeded.
                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes every item that ran before the failure, e.g. if the
                        // third of five items throws, the first two are undone as well.
                        if (dbTransaction != null)
                            dbTransaction.Rollback();
                        if (dbConnection.State == ConnectionState.Open)
                        {
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }

                        throw ex;
                    }
                }
                //h.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// List version of the all-or-nothing batch: items run in list order inside one transaction
        /// and their counts are summed after a single commit.
        /// </summary>
        public int ExecuteNonQueryTranCode(List<DbSqlAndParam> lstDbSqlAndParams, string code)
        {
            try
            {
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int intRowAffect = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    try
                    {

                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();

                        dbTransaction = dbConnection.BeginTransaction();

                        foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            //e.给Db命令对象添加参数值对象
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }
                            dbCommand.Transaction = dbTransaction;
                            intRowAffect += dbCommand.ExecuteNonQuery();
                        }

                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (dbTransaction != null)
                            dbTransaction.Rollback();
                        if (dbConnection.State == ConnectionState.Open)
                        {
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }

                        throw ex;
                    }
                }
                //h.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DbSqlAndParamList version of the all-or-nothing batch; an empty list still opens the
        /// connection, begins and commits an empty transaction, and returns 0.
        /// </summary>
        public int ExecuteNonQueryTranCode(DbSqlAndParamList dbSqlAndParamList, string code)
        {
            try
            {
                // Only null is turned away here, unlike the array and List overloads, which also
                // return early when empty.
                if (dbSqlAndParamList == null)
                    return 0;

                int intRowAffect = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    try
                    {

                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();

                        dbTransaction = dbConnection.BeginTransaction();

                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            //e.给Db命令对象添加参数值对象
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }
                            dbCommand.Transaction = dbTransaction;
                            intRowAffect += dbCommand.ExecuteNonQuery();
                        }

                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (dbTransaction != null)
                            dbTransaction.Rollback();
                        if (dbConnection.State == ConnectionState.Open)
                        {
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }

                        throw ex;
                    }
                }
                //h.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs one SQL text with a separate parameter list inside its own transaction; empty SQL
        /// returns 0 and a null list sends no parameters.
        /// </summary>
        public int ExecuteNonQueryTranCode(string strSql, DbParameterInfoList dbParameterInfoList, string code)
        {
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int intRowAffect = 0;
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                DbConnection dbConnection = GetDbConnection(code);
                using (dbConnection)
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        // Added before the try, so a conversion failure leaves no transaction to
                        // roll back.
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open)
                            dbConnection.Open();

                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        intRowAffect = dbCommand.ExecuteNonQuery();

                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (dbTransaction != null)
                            dbTransaction.Rollback();
                        if (dbConnection.State == ConnectionState.Open)
                        {
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }

                        throw ex;
                    }
                }
                //g.返回受影响的行数
                return intRowAffect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion

        #region 3.0  ExecuteQuery 返回行记录结果集 a.非事务

        #region 获取DataSet 非参数化 非事务 CODE

        /// <summary>
        /// 获取DataSet 非参数化
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataSet ExecuteQueryCode(string strSql, string code)
        {
            try
            {
                // Fills a DataSet with the result under the fixed table name "tbl"; further result
                // sets from the same SQL follow the adapter's default naming from that name.
                return ExecuteQueryCode(strSql, "tbl", code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 获取DataSet
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataSet ExecuteQueryCode(string strSql, string tableName, string code)
        {
            try
            {
                // A new DataSet per call; nothing is shared between calls.
                DataSet ds = new DataSet();
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象和适配对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = strSql;
                    // A separate adapter from the factory; it reaches the database only through
                    // the command's connection.
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    // The command was made from objConnection, so Fill opens that connection
                    // itself if closed and closes it again when done.
                    dbDataAdapter.SelectCommand = dbCommand;
                    //e.填充数据
                    dbDataAdapter.Fill(ds, tableName);
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    if (objConnection.State == ConnectionState.Open)
                    {
                        // Fill leaves a connection closed when it found it closed, so this branch
                        // normally does not run; the using block disposes the connection either
                        // way.
                        objConnection.Close();
                        objConnection.Dispose();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parameterised query filled into a DataSet under the given table name; a null list sends
        /// the SQL without parameters.
        /// </summary>
        public DataSet ExecuteQueryCode(string strSql, DbParameterInfoList dbParameterInfoList, string tableName, string code)
        {
            try
            {
                DataSet ds = new DataSet();
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象和适配对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        // Parameters must be on the command before Fill runs it.
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    //e.填充数据
                    dbDataAdapter.Fill(ds, tableName);
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    if (objConnection.State == ConnectionState.Open)
                    {
                        objConnection.Close();
                        objConnection.Dispose();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs SQL that returns several result sets and names each table from mappingTableNames by
        /// position; result sets beyond the array keep the adapter's default names, and a null
        /// array throws before Fill runs.
        /// </summary>
        public DataSet ExecuteQueryCode(string strSqls, string[] mappingTableNames, string code)
        {
            try
            {
                DataSet ds = new DataSet();
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象和适配对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = strSqls;
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;
                    // The adapter names result sets Table, Table1, Table2 and so on, so mapping
                    // index i to that source name renames the i-th result set.
                    for (int i = 0; i < mappingTableNames.Length; i++)
                    {
                        if (i == 0)
                        {
                            // The first result set's source name has no number, so index 0 is
                            // mapped from plain "Table".
                            dbDataAdapter.TableMappings.Add("Table", mappingTableNames[i]);
                        }
                        else
                        {
                            // From the second result set on the source name carries the index,
                            // e.g. names ["Head","Detail"] map Table to Head and Table1 to Detail.
                            dbDataAdapter.TableMappings.Add("Table" + i, mappingTableNames[i]);
                        }
                    }
                    //e.填充数据
                    dbDataAdapter.Fill(ds);
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    if (objConnection.State == ConnectionState.Open)
                    {
                        objConnection.Close();
                        objConnection.Dispose();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parameterised multi-result query, mapping each result set to a name from
        /// mappingTableNames by position as in the overload above.
        /// </summary>
        public DataSet ExecuteQueryCode(string strSqls, DbParameterInfoList dbParameterInfoList, string[] mappingTableNames, string code)
        {
            try
            {
                DataSet ds = new DataSet();
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象和适配对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = strSqls;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;
                    // Same Table, Table1, Table2 mapping by position; mappings are added before
                    // Fill so they apply as the tables are created.
                    for (int i = 0; i < mappingTableNames.Length; i++)
                    {
                        if (i == 0)
                        {
                            dbDataAdapter.TableMappings.Add("Table", mappingTableNames[i]);
                        }
                        else
                        {
                            dbDataAdapter.TableMappings.Add("Table" + i, mappingTableNames[i]);
                        }
                    }
                    //e.填充数据
                    dbDataAdapter.Fill(ds);
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    if (objConnection.State == ConnectionState.Open)
                    {
                        objConnection.Close();
                        objConnection.Dispose();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion

        #region 4.0 ExecuteScalar 执行查询，并返回查询结果集中第一行第一个DataColumn对应的值 a.非事务

        #region 获取执行查询，并返回查询结果集中第一行第一个DataColumn对应的值 非参数化 非事务 CODE

        /// <summary>
        /// 获取执行查询，并返回查询结果集中第一行第一个DataColumn对应的值 非参数化
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public object ExecuteScalarCode(string strSql, string code)
        {
            // Returns the first column of the first row; ADO.NET gives null when there are no rows
            // and DBNull.Value when that cell is null, so callers must handle both.
            try
            {
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象
                    DbCommand objCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    objCommand.CommandText = strSql;
                    //e.打开数据链接
                    if (objConnection.State != ConnectionState.Open)
                        objConnection.Open();
                    //f.调用ExecuteScalar方法
                    object objReturn = objCommand.ExecuteScalar();
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    objConnection.Close();
                    // The value is already held in objReturn, so closing the connection before
                    // returning loses nothing.
                    objConnection.Dispose();
                    //g.返回结果
                    return objReturn;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parameterised version of the scalar query; a null list sends the SQL without parameters.
        /// </summary>
        public object ExecuteScalarCode(string strSql, DbParameterInfoList dbParameterInfoList, string code)
        {
            try
            {
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象
                    DbCommand objCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    objCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        objCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    //e.打开数据链接
                    if (objConnection.State != ConnectionState.Open)
                        objConnection.Open();
                    //f.调用ExecuteScalar方法
                    object objReturn = objCommand.ExecuteScalar();
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    objConnection.Close();
                    objConnection.Dispose();
                    //g.返回结果
                    return objReturn;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion

        #region 5.0 Procedures 存储过程 ExecuteNonQuery

        /// <summary>
        /// Runs a stored procedure that reports failure through an ErrorMsg output parameter;
        /// returns "true" when that value is empty or "true", and otherwise throws an Exception
        /// whose message is the procedure's text.
        /// </summary>
        public string ExecuteProcedureCode(DbParameterInfoList dbParameterInfoList, string procedureName, string code)
        {
            try
            {
                string returnValue;

                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = procedureName;
                    // With StoredProcedure type the command text is taken as a procedure name, and
                    // parameters are bound by name.
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    //返回标记
                    DbParameter dbReturn = GetDbParameter();
                    // The output parameter name uses the same provider prefix as the other
                    // parameters, so the procedure must declare a parameter named ErrorMsg.
                    dbReturn.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    dbReturn.DbType = DbType.String;
                    dbReturn.Direction = ParameterDirection.Output;
                    // Output string parameters need a size; a message longer than 256 characters
                    // is not returned whole.
                    dbReturn.Size = 256;
                    dbCommand.Parameters.Add(dbReturn);
                    
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    //e.打开数据链接
                    if (objConnection.State != ConnectionState.Open)
                        objConnection.Open();
                    //f.执行
                    dbCommand.ExecuteNonQuery();
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    objConnection.Close();
                    objConnection.Dispose();

                    // Output values are filled in once ExecuteNonQuery has finished, so reading
                    // after Close still works; Convert.ToString turns DBNull or null into an empty
                    // string.
                    returnValue = Convert.ToString(dbCommand.Parameters[DbHelper.ParameterPrefix + "ErrorMsg"].Value);
                }

                // ToLower makes the check case-insensitive, so "TRUE" or "True" also count as
                // success.
                if (string.IsNullOrEmpty(returnValue) || returnValue.ToLower() == "true")
                {
                    returnValue = "true";
                }
                else
                {
                    // Any other text, e.g. a procedure that sets ErrorMsg to a validation message,
                    // becomes the message of the exception thrown here.
                    throw new Exception(returnValue);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 6.0 Procedures 存储过程 ExecuteQuery

        /// <summary>
        /// Runs a stored procedure and fills its result sets into a DataSet, with the same ErrorMsg
        /// output parameter added first.
        /// </summary>
        public DataSet ExecuteProcedureQueryCode(DbParameterInfoList dbParameterInfoList, string procedureName, string code)
        {
            try
            {
                DataSet ds = new DataSet();
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    //返回标记
                    DbParameter dbReturn = GetDbParameter();
                    dbReturn.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    dbReturn.DbType = DbType.String;
                    dbReturn.Direction = ParameterDirection.Output;
                    dbReturn.Size = 256;
                    dbCommand.Parameters.Add(dbReturn);

                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    //e.填充数据
                    dbDataAdapter.Fill(ds);
                    // Called after Fill, when the reader is closed and the ErrorMsg output value
                    // has been set; if it throws, the DataSet is never returned.
                    DataBase.ThrowProcedureErrorMsg(dbCommand);
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    if (objConnection.State == ConnectionState.Open)
                    {
                        objConnection.Close();
                        objConnection.Dispose();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stored procedure version of the multi-result query: result sets are named by position
        /// from mappingTableNames and the ErrorMsg output is checked after Fill.
        /// </summary>
        public DataSet ExecuteProcedureQueryCode(DbParameterInfoList dbParameterInfoList, string procedureName,
            string[] mappingTableNames, string code)
        {
            try
            {
                DataSet ds = new DataSet();
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // CommandTimeout is in seconds; this overload alone sets 60, the others keep
                    // the provider's default.
                    dbCommand.CommandTimeout = 60; //时间要延长，特别是对轧账，汇算的过程
                    
                    //返回标记
                    DbParameter dbReturn = GetDbParameter();
                    dbReturn.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    dbReturn.DbType = DbType.String;
                    dbReturn.Direction = ParameterDirection.Output;
                    dbReturn.Size = 256;
                    dbCommand.Parameters.Add(dbReturn);

                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand; 
                    // Same position mapping as the plain multi-result query: index 0 maps from
                    // Table, later indexes from Table1, Table2 and so on.
                    for (int i = 0; i < mappingTableNames.Length; i++)
                    {
                        if (i == 0)
                        {
                            dbDataAdapter.TableMappings.Add("Table", mappingTableNames[i]);
                        }
                        else
                        {
                            dbDataAdapter.TableMappings.Add("Table" + i, mappingTableNames[i]);
                        }
                    }
                    //e.填充数据
                    dbDataAdapter.Fill(ds);
                    DataBase.ThrowProcedureErrorMsg(dbCommand);
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    if (objConnection.State == ConnectionState.Open)
                    {
                        objConnection.Close();
                        objConnection.Dispose();
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        #region 7.0 ExecutePager 分页查询

        /// <summary>
        /// Paging without parameters: passes an empty parameter list so the paging parameters added
        /// by the main overload have a list to go into.
        /// </summary>
        public DataSet ExecuteQueryCode(string strSql, string tableName, string pageOrderField, int startIndex, int pageSize, out int totalRecord, string code)
        {
            try
            {
                // totalRecord is filled by the overload it calls.
                DataSet ds = ExecuteQueryCode(strSql, new DbParameterInfoList(), tableName, pageOrderField, startIndex, pageSize, out totalRecord, code);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wraps strSql in a ROW_NUMBER query that returns one page plus a second statement that
        /// counts all rows, fills both in one round trip, and reports the count through
        /// totalRecord.
        /// </summary>
        public DataSet ExecuteQueryCode(string strSql, DbParameterInfoList dbParameterInfoList, string tableName, string pageOrderField, int startIndex, int pageSize, out int totalRecord, string code)
        {
            try
            {
                // Assigned before anything else can fail so the out value is always set on a
                // normal return.
                totalRecord = 0;
                DataSet ds = new DataSet();             

                if (dbParameterInfoList == null)
                    dbParameterInfoList = new DbParameterInfoList();
                // These two parameters are appended to the caller's list itself, so that list
                // still holds them after the call returns.
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___rowIndex", startIndex);
                // Despite its name this parameter holds the upper row bound, startIndex +
                // pageSize; e.g. startIndex 20 and pageSize 10 give 30.
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___pageSize", startIndex + pageSize);

                // Rows whose __rowIndex is above startIndex and at most startIndex + pageSize are
                // returned, so startIndex is the number of rows to skip; e.g. 20 and 10 give rows
                // 21 to 30. The page rows carry the extra __rowIndex column, and strSql appears
                // twice so the count covers the same rows.
                string strSqlPagger = string.Format(
                    @"Select * From (Select *, ROW_NUMBER() OVER (order by {0}) as __rowIndex From ({1}) A ) A WHERE __rowIndex>{2}p___rowIndex and __rowIndex<={2}p___pageSize;
                        Select Count(*) From ({1}) A;", pageOrderField, strSql, DbHelper.ParameterPrefix);


                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象和适配对象
                    DbCommand dbCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    dbCommand.CommandText = strSqlPagger;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;
                    // The first result set, the page rows, takes the caller's table name.
                    dbDataAdapter.TableMappings.Add("Table", tableName);
                    // The second result set, the count, goes to a fixed table so it can be looked
                    // up by name below.
                    dbDataAdapter.TableMappings.Add("Table1", "sys_tblTotalPagging");
                    //e.填充数据
                    dbDataAdapter.Fill(ds);
                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    if (objConnection.State == ConnectionState.Open)
                    {
                        objConnection.Close();
                        objConnection.Dispose();
                    }
                }

                // The count statement returns one row with one cell, read here as the total of all
                // rows before paging.
                totalRecord = Convert.ToInt32(ds.Tables["sys_tblTotalPagging"].Rows[0][0]);

                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        #region 8.0 ExecuteReader 获取一个对象

        /// <summary>
        /// Runs a query and copies the first row's columns onto the matching public properties of
        /// obj by exact name; columns without a property and properties without a column are
        /// skipped, and no row leaves obj unchanged.
        /// </summary>
        public void ExecuteReaderCode(string strSql, DbParameterInfoList dbParameterInfoList, object obj, string code)
        {
            // obj is read for its properties before a connection is made, so a null obj throws
            // first.
            try
            {
                //b.创建Db数据链接对象(此句不能放在using,因为code query需要动态生成数据库连接对象,否则数据不能解析)
                PropertyInfo[] props = obj.GetType().GetProperties();
                // The connection is disposed at the end of this block even if the reader or a
                // property assignment throws.
                using (DbConnection objConnection = GetDbConnection(code))
                {
                    //c.创建Db命令对象
                    DbCommand objCommand = objConnection.CreateCommand();
                    //d.初始化Db命令
                    objCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        objCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    //e.打开数据链接
                    if (objConnection.State != ConnectionState.Open)
                        objConnection.Open();

                    // The reader holds the connection busy until it is closed below.
                    DbDataReader dsr = objCommand.ExecuteReader();

                    // The schema table has one row per result column with a ColumnName field,
                    // which the filter below searches by property name.
                    DataTable table = dsr.GetSchemaTable();
                    //读取对象
                    if (dsr.Read())
                    {
                        //遍历属性
                        foreach (PropertyInfo pi in props)
                        {
                            //不接受赋值
                            if (table.Select(string.Format("ColumnName='{0}'", pi.Name)).Length == 0)
                            { continue; }
                            //设置值
                            if (dsr[pi.Name] == null || dsr[pi.Name] == DBNull.Value)
                            {
                                // A null or DBNull cell is skipped, so the property keeps the
                                // value it had before the call.
                                continue;
                            }
                            // SetValue does not convert types, so the column's runtime type must
                            // be assignable to the property type or an ArgumentException is
                            // thrown; a matching property with no setter throws too.
                            pi.SetValue(obj, dsr[pi.Name], new object[] { });
                        }
                    }

                    // The reader is closed before the connection; only the first row was read and
                    // any further rows are discarded.
                    dsr.Close();

                    //最后.关闭并释放资源链接(如果不关闭,然后再释放链接资源,那么这样会一直保持许多打开状态的链接)
                    objConnection.Close();
                    objConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


    }
}
