/*
 * Wraps ADO.NET provider-factory access into one class. It runs SQL text, batches, transactions,
 * paged queries and stored procedures, and returns row counts, scalars, DataSets or filled
 * objects; two helpers turn a DataTable into JSON text. Every data method gets its connection from
 * one of three static builders: GetDbConnection reads a company code from the web session, the
 * ...Code methods take the code as an argument, and the ...CommonDb methods always use
 * DbHelper.DbConnectionString. Each call creates, opens and disposes its own connection, so no
 * connection, command or transaction is shared between calls, and the instance holds no state. The
 * static factory helpers resolve the provider from DbHelper.DbProviderName on every call.
 * Stored-procedure methods add an ErrorMsg output parameter and turn any non-empty value other
 * than "true" into an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
using System.Web;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// 所有数据访问层操作都从数据库工厂开始，工厂能够创建对数据源进行操作的连接、命令、参数和适配器等对象。
    /// 要使工厂能够创建特定数据源的具体操作对象，必须将特定数据访问的DLL加载到内存中。
    /// 实现：　　　
    /// 由工厂创建连接对象
    /// 由连接对象创建命令对象
    /// 由命令对象创建参数对象、数据适配器等
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// 得到封装数据访问实例的工厂对象
        /// </summary>
        /// <returns></returns>
        public static DbProviderFactory GetDbFactories()
        {
            // Looks up the provider factory anew on every call from the invariant name in
            // DbHelper.DbProviderName. Nothing is cached, so changing that value changes the
            // provider used by the next call. GetFactory throws when the name is not a registered
            // provider, and the catch passes that exception on.
            try
            {
                DbProviderFactory dbFactories = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                return dbFactories;
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object, so callers receive the original exception
                // type from GetFactory rather than a wrapper.
                throw ex;
            }
        }

        /// <summary>
        /// 获取数据库连接对象
        /// </summary>
        /// <returns></returns>
        public static DbConnection GetDbConnectionCommon()
        {
            // Builds a connection for the shared database only: the string is always
            // DbHelper.DbConnectionString, whatever company code the session or caller holds.
            // Every ...CommonDb method gets its connection here. The connection comes back
            // unopened and the caller owns it, so the caller must open and dispose it, as the
            // methods below do with using blocks.
            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                DbConnection connection = factory.CreateConnection();
                // Setting the string does not contact the server; a bad string only fails later at
                // Open.
                connection.ConnectionString = DbHelper.DbConnectionString;
                return connection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取数据库连接对象
        /// </summary>
        /// <returns></returns>
        public static DbConnection GetDbConnection()
        {
            // Chooses the database by company. A code in the web session wins, then
            // DbHelper.CompanyCode, and when both give nothing the shared
            // DbHelper.DbConnectionString is used. All the unsuffixed instance methods
            // (ExecuteNonQuery, ExecuteQuery, ExecuteProcedure and the rest) connect through here,
            // so the same call can reach different databases for different sessions.
            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                DbConnection connection = factory.CreateConnection();
                // HttpContext.Current is null outside a web request, for example on a background
                // thread, and Session is null when session state is off for the handler. Both
                // cases fall through to the configured code instead of throwing.
                object obj = HttpContext.Current == null || HttpContext.Current.Session == null ? null : HttpContext.Current.Session["CompanyCode"];
                // The session value is used through ToString, so any stored object type works. For
                // example, Session["CompanyCode"] = "A01" gives "A01" even when
                // DbHelper.CompanyCode is "B02".
                string companyCode = obj == null ? DbHelper.CompanyCode : obj.ToString();
                // Trace: code "A01" takes the string returned by
                // DbCorpMapConn.GetCompanyDbConnByCode("A01"); code null or "" takes
                // DbHelper.DbConnectionString. The lookup result is used as given, so whatever it
                // returns is what Open later tries to connect with.
                connection.ConnectionString = string.IsNullOrEmpty(companyCode) ? DbHelper.DbConnectionString : DbCorpMapConn.GetCompanyDbConnByCode(companyCode);
                return connection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取数据库连接对象
        /// </summary>
        /// <returns></returns>
        public static DbConnection GetDbConnection(string code)
        {
            // Same as the parameterless overload, but the company code comes only from the
            // argument; the web session and DbHelper.CompanyCode are ignored. Every ...Code method
            // connects through here.
            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                DbConnection connection = factory.CreateConnection();
                // Null or "" selects the shared DbHelper.DbConnectionString, so passing an empty
                // code to a ...Code method reaches the same database as the matching ...CommonDb
                // method.
                connection.ConnectionString = string.IsNullOrEmpty(code) ? DbHelper.DbConnectionString : DbCorpMapConn.GetCompanyDbConnByCode(code);
                return connection;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取数据库适配器对象
        /// </summary>
        /// <returns></returns>
        public static DbDataAdapter GetDbDataAdapter()
        {
            // Returns a fresh adapter with no commands. The query methods set SelectCommand
            // afterwards, and the adapter reaches the database through that command's Connection,
            // so the adapter itself needs no connection.
            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                DbDataAdapter dataAdapter = factory.CreateDataAdapter();
                return dataAdapter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取数据库命令对象
        /// </summary>
        /// <returns></returns>
        public static DbCommand GetDbCommand()
        {
            // Returns a command with no connection, text or transaction, and a caller must set all
            // three before executing it. The methods in this class use connection.CreateCommand
            // instead, which binds the connection at creation.
            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                DbCommand dbCommand = factory.CreateCommand();
                return dbCommand;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取参数对象
        /// </summary>
        /// <returns></returns>
        public static DbParameter GetDbParameter()
        {
            try
            {
                // The stored-procedure methods use this to build the ErrorMsg output parameter
                // from the same provider as the connection, so the parameter type matches the
                // command's parameter collection.
                DbProviderFactory factory = DbProviderFactories.GetFactory(DbHelper.DbProviderName);
                DbParameter dbParameter = factory.CreateParameter();
                return dbParameter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 存储过程在ErrorMsg中报告的失败作为异常抛出，与ExecuteProcedure相同
        /// </summary>
        internal static void ThrowProcedureErrorMsg(DbCommand dbCommand)
        {
            // Reads the ErrorMsg output parameter by its prefixed name, so the command must have
            // been built with that parameter, as the ExecuteProcedureQuery methods do; otherwise
            // the collection indexer throws. Convert.ToString turns DBNull and null into "", which
            // counts as success. Call this only after the result sets have been read, because
            // output parameter values are set once the command's results are consumed.
            string errorMsg = Convert.ToString(dbCommand.Parameters[DbHelper.ParameterPrefix + "ErrorMsg"].Value);
            // The comparison ignores case: "True", "TRUE" and "" all pass. A message such as
            // "Stock too low" becomes the text of a plain Exception.
            if (!string.IsNullOrEmpty(errorMsg) && errorMsg.ToLower() != "true")
                throw new Exception(errorMsg);
        }

        /// <summary>
        /// 将DataTable序列化为Json字符串
        /// </summary>
        /// <param name="dataTable">数据源</param>
        /// <returns>序列化后的Json字符串</returns>
        public static string SerializerTable(DataTable dataTable)
        {
            // Uses the row count as Total, so Total equals the number of row objects written. The
            // two-argument overload lets a paged caller supply the full count instead.
            return SerializerTable(dataTable, dataTable.Rows.Count);
        }

        /// <summary>
        /// 将DataTable序列化为Json字符串
        /// </summary>
        /// <param name="dataTable">数据源</param>
        /// <param name="totalRecord">记录总数</param>
        /// <returns>序列化后的Json字符串</returns>
        public static string SerializerTable(DataTable dataTable, int totalRecord)
        {
            // Builds JSON by hand in the shape
            // {"TableName":"T","Total":N,"Rows":[{"Col":"value",...},...]}. Every non-null value
            // is written as a JSON string, so numbers and dates arrive quoted.
            StringBuilder strJSON = new StringBuilder();
            // totalRecord is written as given and is not checked against the rows. For example, a
            // page of 10 rows with totalRecord 245 gives "Total":245 and ten row objects. The
            // table name is inserted as it is; only cell values go through JavaScriptStringEncode.
            strJSON.Append("{\"TableName\":\"" + dataTable.TableName + "\",\"Total\":")
                .Append(totalRecord)
                .Append(",\"Rows\":[");
            // Each row emits an object followed by a comma; the comma after the last object is
            // removed after the loop.
            foreach (DataRow dr in dataTable.Rows)
            {
                strJSON.Append("{");
                foreach (DataColumn dc in dataTable.Columns)
                {
                    // Column names are written as they are, without JavaScriptStringEncode; only
                    // cell values below are encoded.
                    strJSON.Append("\"")
                        .Append(dc.ColumnName)
                        .Append("\":");
                    // A database null becomes an empty string "" here, so the client cannot tell
                    // null from empty text. SerializerTableRows writes JSON null instead.
                    if (dr[dc.ColumnName] == DBNull.Value || dr[dc.ColumnName] == null)
                    {
                        strJSON.Append("\"\",");
                    }
                    else
                    {
                        // ToString formats numbers and dates with the current thread culture.
                        // JavaScriptStringEncode escapes quotes, backslashes and control
                        // characters but adds no surrounding quotes, which is why the quotes are
                        // appended separately. For example, He said "hi" becomes "He said \"hi\"".
                        strJSON.Append("\"")
                            .Append(HttpUtility.JavaScriptStringEncode(dr[dc.ColumnName].ToString()))
                            .Append("\",");
                    }
                }
                // Drops the comma written after the row's last column, so the object closes as
                // {...} rather than {...,}.
                strJSON.Remove(strJSON.Length - 1, 1);
                strJSON.Append("},");
            }
            // The builder ends with "}," only when at least one row was written; with zero rows
            // the last character is '[' and must stay. Trace for an empty table T:
            // {"TableName":"T","Total":0,"Rows":[]}. For one row with Id=1 and Name null:
            // {"TableName":"T","Total":1,"Rows":[{"Id":"1","Name":""}]}.
            if (dataTable.Rows.Count > 0)
            {
                strJSON.Remove(strJSON.Length - 1, 1);
            }
            // Closes the Rows array and the outer object; the builder then holds the whole JSON
            // text.
            strJSON.Append("]}");
            return strJSON.ToString();
        }

        /// <summary>
        /// 将DataTable的行序列化为Json字符串
        /// </summary>
        /// <param name="dataTable">数据源</param>
        /// <returns>序列化后的Json字符串</returns>
        public static string SerializerTableRows(DataTable dataTable)
        {
            // Writes only the rows, as {"Rows":[...]}, without TableName or Total, and keeps
            // database nulls as JSON null. Trace for one row with Id=1 and Name null:
            // {"Rows":[{"Id":"1","Name":null}]}. An empty table gives {"Rows":[]}.
            StringBuilder strJSON = new StringBuilder();
            strJSON.Append("{\"Rows\":[");
            foreach (DataRow dr in dataTable.Rows)
            {
                strJSON.Append("{");
                foreach (DataColumn dc in dataTable.Columns)
                {
                    strJSON.Append("\"")
                        .Append(dc.ColumnName)
                        .Append("\":");
                    if (dr[dc.ColumnName] == DBNull.Value || dr[dc.ColumnName] == null)
                    {
                        // Unlike SerializerTable, a null is written as the unquoted literal null.
                        // The comma after it is trimmed below when this is the row's last column.
                        strJSON.Append("null,");
                    }
                    else
                    {
                        // Non-null values are still always strings, so the number 5 is sent as
                        // "5".
                        strJSON.Append("\"")
                            .Append(HttpUtility.JavaScriptStringEncode(dr[dc.ColumnName].ToString()))
                            .Append("\",");
                    }
                }
                strJSON.Remove(strJSON.Length - 1, 1);
                strJSON.Append("},");
            }
            // Same rule as in SerializerTable: with no rows, the trailing '[' must not be removed.
            if (dataTable.Rows.Count > 0)
            {
                strJSON.Remove(strJSON.Length - 1, 1);
            }
            strJSON.Append("]}");
            return strJSON.ToString();
        }

        #region 数据库直接访问

        /// <summary>
        /// 执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(string strSql)
        {
            // Runs one SQL text on the session-selected database (see GetDbConnection) in
            // autocommit mode and returns the count the provider reports. A null or empty string
            // returns 0 without creating a connection.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                // The using block disposes the connection even when ExecuteNonQuery throws,
                // because the explicit Close below is then skipped.
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    // A connection fresh from the factory is closed, so this check opens it here;
                    // it only matters if a provider hands back an already open connection.
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    // The provider's count is returned as is. ADO.NET providers return -1 for
                    // statements that report no row count, so -1 can reach the caller.
                    result = dbCommand.ExecuteNonQuery();
                    // Close and Dispose are followed by the using block's own Dispose. Disposing
                    // an already disposed connection has no further effect.
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParam">Sql对象</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(DbSqlAndParam dbSqlAndParam)
        {
            // Same as the string overload, but the SQL text and parameters come from one
            // DbSqlAndParam. A null object returns 0 without connecting; SqlCommandText itself is
            // not checked here.
            try
            {
                if (dbSqlAndParam == null)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                    // Parameters are optional. When SqlParameters is null, the statement runs with
                    // no parameters, so its text must not rely on any.
                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }

                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParams">Sql对象数组</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(DbSqlAndParam[] dbSqlAndParams)
        {
            // Runs each statement in array order on one connection without a transaction. Each
            // statement commits as soon as it runs, so if the third of five fails, the first two
            // stay applied and the rest never run. The result is the sum of the counts; for
            // example, counts 2, 0 and 5 give 7. A null or empty array returns 0 without
            // connecting.
            try
            {
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    // A null element throws at SqlCommandText and ends the batch there, with the
                    // statements before it already committed.
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                    {
                        // A new command per statement keeps each statement's parameters apart, so
                        // two statements can use the same parameter name.
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        // The connection opens on the first statement and stays open for the rest,
                        // so all statements run on one session.
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        // A -1 from a statement that reports no count is added like any other
                        // value and lowers the total.
                        result += dbCommand.ExecuteNonQuery();
                    }
                    // Reached only when every statement succeeded; on failure, the using block
                    // closes and disposes the connection instead.
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行List对象中的SQL语句，返回受影响的记录数
        /// </summary>
        /// <param name="lstDbSqlAndParams">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(List<DbSqlAndParam> lstDbSqlAndParams)
        {
            // List form of the array overload: statements in list order, each committed on its
            // own, counts summed. A null or empty list returns 0 without connecting.
            try
            {
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    // Statements after a failing one never run, and those before it stay
                    // committed.
                    foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParamList">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(DbSqlAndParamList dbSqlAndParamList)
        {
            // DbSqlAndParamList form of the non-transactional batch. Only null is checked up
            // front. An empty list still creates a connection object but returns 0 without opening
            // it, because Open sits inside the loop.
            try
            {
                if (dbSqlAndParamList == null)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    // Statements run in the list's enumeration order, and each commits on its own.
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(string strSql, DbParameterInfoList dbParameterInfoList)
        {
            // Runs SQL text with an optional parameter list in autocommit mode. Empty text returns
            // 0 without connecting; a null list runs the text without parameters.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;

                    if (dbParameterInfoList != null)
                    {
                        // The list is converted by its ToDbParameters method and added in one
                        // call. The placeholders in strSql must match the names of the parameters
                        // it produces.
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTran(string strSql)
        {
            // Runs one SQL text inside an explicit transaction, so when execution or commit
            // throws, everything the text changed is rolled back. Empty text returns 0 without
            // connecting.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbTransaction dbTransaction = null;
                    // The inner try handles rollback and closing; the outer catch only passes the
                    // exception on.
                    try
                    {
                        // The connection must be open before BeginTransaction, which throws on a
                        // closed connection.
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        DbCommand dbCommand = dbConnection.CreateCommand();
                        dbTransaction = dbConnection.BeginTransaction();
                        // The command must carry the transaction. SqlClient, for one, refuses to
                        // execute a command on a connection with a pending transaction unless the
                        // command's Transaction is set to it.
                        dbCommand.Transaction = dbTransaction;
                        dbCommand.CommandText = strSql;

                        // The count reaches the caller only if the Commit below also succeeds.
                        result = dbCommand.ExecuteNonQuery();
                        // Commit makes the changes permanent. If Commit itself throws, the catch
                        // tries Rollback on the same transaction.
                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // dbTransaction is still null when Open or BeginTransaction failed, and
                        // then there is nothing to roll back.
                        if (dbTransaction != null)
                            dbTransaction.Rollback();
                        // Only an open connection is closed here; one that never opened needs only
                        // the disposal the using block performs.
                        if (dbConnection.State == ConnectionState.Open)
                        {
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }
                        // Rethrows after rollback, so the caller sees the original failure and
                        // gets no count.
                        throw ex;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParam">Sql对象</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTran(DbSqlAndParam dbSqlAndParam)
        {
            // Transactional run of one DbSqlAndParam. Unlike the string overload, opening the
            // connection, starting the transaction and adding parameters all happen before the
            // inner try, so a failure there skips the rollback block and reaches the outer catch.
            // The using block still disposes the connection, which ends any transaction already
            // begun without committing it.
            try
            {
                if (dbSqlAndParam == null)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbTransaction dbTransaction = null;

                    // Opening here, outside the inner try, means an Open failure never reaches the
                    // rollback code.
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbTransaction = dbConnection.BeginTransaction();
                    dbCommand.Transaction = dbTransaction;
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                    // Parameters are attached after the transaction starts; the provider needs
                    // only that both are in place before ExecuteNonQuery.
                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }

                    try
                    {
                        // Only execution, commit and closing are covered by the rollback handling
                        // below.
                        result = dbCommand.ExecuteNonQuery();
                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back everything the statement changed before the exception is
                        // rethrown.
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParams">Sql对象数组</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTran(DbSqlAndParam[] dbSqlAndParams)
        {
            // Runs all statements of the array in one transaction on one connection. Either all
            // commit, or on the first exception everything done so far is rolled back and the
            // exception goes to the caller. On success it returns the summed counts, e.g. 3 + 4 =
            // 7; if the second statement fails, nothing is returned and the first statement's
            // changes are undone. A null or empty array returns 0 without connecting.
            try
            {
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = null;
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        // One command object is created and reused for every statement; its text
                        // and parameters are replaced on each pass.
                        dbCommand = dbConnection.CreateCommand();
                        dbTransaction = dbConnection.BeginTransaction();
                        // The transaction is set once on the shared command and stays set for
                        // every statement in the loop.
                        dbCommand.Transaction = dbTransaction;
                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                        {
                            // Replacing CommandText keeps the transaction and, until they are
                            // cleared below, the previous statement's parameters.
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            // The collection is cleared only when the new statement brings
                            // parameters. A statement whose SqlParameters is null runs with
                            // whatever parameters the previous statement left on the command.
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                // Clearing first removes the previous statement's parameters, so a
                                // name reused by two statements is not added twice.
                                dbCommand.Parameters.Clear();
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }
                            // A failure here jumps to the catch, which rolls back every statement
                            // already run in this loop.
                            result += dbCommand.ExecuteNonQuery();
                        }
                        // Commit happens once, after the last statement, so other connections see
                        // the changes only from this point on, subject to the database's isolation
                        // level.
                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes all statements of the batch, and the summed count is
                        // discarded because the exception is rethrown.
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行List对象中的SQL语句，返回受影响的记录数
        /// </summary>
        /// <param name="lstDbSqlAndParams">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTran(List<DbSqlAndParam> lstDbSqlAndParams)
        {
            // List form of the transactional array batch: one reused command, one transaction,
            // statements in list order, all or nothing, summed counts. A null or empty list
            // returns 0 without connecting.
            try
            {
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = null;
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbCommand = dbConnection.CreateCommand();
                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                        {
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                // Same parameter handling as the array overload: the collection is
                                // cleared only when the new statement brings its own parameters.
                                dbCommand.Parameters.Clear();
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }
                            result += dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParamList">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTran(DbSqlAndParamList dbSqlAndParamList)
        {
            // DbSqlAndParamList form of the transactional batch. Only null is checked first, so an
            // empty list opens the connection, begins and commits an empty transaction, and
            // returns 0.
            try
            {
                if (dbSqlAndParamList == null)
                    return 0;

                int result = 0;
                // The transaction and command are declared outside the using block but are only
                // used inside it; nothing outlives the call.
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbCommand = dbConnection.CreateCommand();
                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                        {
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                // As in the other reused-command batches, a statement with null
                                // SqlParameters keeps the previous statement's parameters on the
                                // command.
                                dbCommand.Parameters.Clear();
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }
                            result += dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTran(string strSql, DbParameterInfoList dbParameterInfoList)
        {
            // Transactional run of SQL text with parameters. The command and its parameters are
            // built before the connection opens, which needs no open connection. A failure at that
            // stage happens while dbTransaction is still null, so the catch does no rollback.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = null;
                    try
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = strSql;
                        if (dbParameterInfoList != null)
                        {
                            dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                        }

                        // Opened just before BeginTransaction, which requires an open connection.
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        // The command was created before the transaction existed, so it must be
                        // enlisted here before it executes.
                        dbCommand.Transaction = dbTransaction;
                        result = dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQuery(string strSql)
        {
            // Shortcut that names the result table "tbl"; callers read it as result.Tables["tbl"].
            try
            {
                return ExecuteQuery(strSql, "tbl");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="tableName">映射的表名称</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQuery(string strSql, string tableName)
        {
            // Runs a query on the session-selected database and loads its rows into a new DataSet
            // under tableName. When the query returns several result sets, Fill names the extra
            // tables tableName1, tableName2 and so on.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection())
                {
                    // The command is created from the connection, so it already carries it; the
                    // adapter below uses this command's connection.
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    // The adapter comes from the same provider factory as the connection, because
                    // SelectCommand must be a command of the adapter's own provider.
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    // Fill opens the closed connection itself, reads every result set, and closes
                    // the connection again because it found it closed; no explicit Open is needed.
                    dbDataAdapter.Fill(result, tableName);
                    // Because Fill restores the closed state, this branch normally does not run,
                    // and the using block performs the disposal.
                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="tableName">映射的表名称</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQuery(string strSql, DbParameterInfoList dbParameterInfoList, string tableName)
        {
            // Same as ExecuteQuery(strSql, tableName) with an optional parameter list; a null list
            // runs the query without parameters.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    dbDataAdapter.Fill(result, tableName);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSqls">SQL语句</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQuery(string strSqls, string[] mappingTableNames)
        {
            // Runs SQL text that returns several result sets, such as two SELECTs separated by a
            // semicolon, and names the resulting tables from mappingTableNames in order. The array
            // must not be null, since its Length is read before the query runs.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    // The adapter names unmapped result sets "Table", "Table1", "Table2" and so
                    // on, so index 0 maps "Table" and index i maps "Table"+i. Trace:
                    // {"Head","Lines"} maps Table to Head and Table1 to Lines. A third result set
                    // keeps the name "Table2", and a name with no matching result set creates no
                    // table.
                    for (int i = 0; i < mappingTableNames.Length; i++)
                    {
                        // The first default name has no digit ("Table", not "Table0"), which is
                        // why index 0 is handled apart.
                        if (i == 0)
                        {
                            dbDataAdapter.TableMappings.Add("Table", mappingTableNames[i]);
                        }
                        else
                        {
                            dbDataAdapter.TableMappings.Add("Table" + i, mappingTableNames[i]);
                        }
                    }

                    // Fill is called without a table name so that it produces the default "Table",
                    // "Table1" names, which the TableMappings then rename.
                    dbDataAdapter.Fill(result);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSqls">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQuery(string strSqls, DbParameterInfoList dbParameterInfoList, string[] mappingTableNames)
        {
            // Parameterized form of the multi-result-set query; the names are mapped from "Table",
            // "Table1" and so on exactly as in the unparameterized overload.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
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

                    dbDataAdapter.Fill(result);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回结果集合和指定查询列表的查询结果总记录数
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="tableName">返回结果集名称</param>
        /// <param name="pageOrderField">排序字段</param>
        /// <param name="startIndex">开始行数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalRecord">总记录数(输出参数)</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteQuery(string strSql, string tableName, string pageOrderField, int startIndex, int pageSize, out int totalRecord)
        {
            // Passes a new empty parameter list, so the full paging overload can add its two
            // paging parameters without touching any caller object.
            try
            {
                DataSet result = ExecuteQuery(strSql, new DbParameterInfoList(), tableName, pageOrderField, startIndex, pageSize, out totalRecord);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回结果集合和指定查询列表的查询结果总记录数
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="tableName">返回结果集名称</param>
        /// <param name="pageOrderField">排序字段</param>
        /// <param name="startIndex">开始行数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalRecord">总记录数(输出参数)</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteQuery(string strSql, DbParameterInfoList dbParameterInfoList, string tableName,
            string pageOrderField, int startIndex, int pageSize, out int totalRecord)
        {

            // Wraps any query in a paged query. The caller's SQL becomes a derived table numbered
            // with ROW_NUMBER over pageOrderField, and one page of its rows is returned under
            // tableName. A second statement counts all rows of the same query into totalRecord.
            // startIndex is the number of rows to skip, so startIndex 0 with pageSize 20 returns
            // rows 1 to 20.
            try
            {
                totalRecord = 0;
                DataSet result = new DataSet();
                // A null list is replaced so the paging parameters always have somewhere to go. A
                // non-null list belongs to the caller and is changed here, so reusing that list
                // object for another call sends the paging parameters a second time.
                if (dbParameterInfoList == null)
                    dbParameterInfoList = new DbParameterInfoList();
                // Lower bound, exclusive: only rows with __rowIndex greater than startIndex are
                // kept. ROW_NUMBER starts at 1, so startIndex 0 keeps row 1.
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___rowIndex", startIndex);
                // Upper bound, inclusive, computed in C#: startIndex 20 and pageSize 10 give 30,
                // so the page holds rows 21 to 30. In C#'s default unchecked arithmetic, a sum
                // above int.MaxValue wraps to a negative bound and the page comes back empty.
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___pageSize", (startIndex + pageSize));
                // pageOrderField and strSql are inserted as text, so pageOrderField can be any
                // ORDER BY list, such as "CreateTime desc, Id", and strSql must be valid as a
                // derived table. The outer Select * adds a __rowIndex column to the page table.
                // strSql appears in both statements, so the page and the count see the same text
                // and parameters. With a prefix of "@", the filter reads __rowIndex>@p___rowIndex
                // and __rowIndex<=@p___pageSize.
                string strSqls = string.Format(
                    @"Select * From (Select *, ROW_NUMBER() OVER (order by {0}) as __rowIndex From ({1}) A ) A WHERE __rowIndex>{2}p___rowIndex and __rowIndex<={2}p___pageSize;
                        Select Count(*) From ({1}) A;", pageOrderField, strSql, DbHelper.ParameterPrefix);

                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;

                    // The page rows, which come from the first result set, go to tableName.
                    dbDataAdapter.TableMappings.Add("Table", tableName);
                    // The count, from the second result set, goes to a table named
                    // sys_tblTotalPagging, which stays in the returned DataSet next to the page
                    // table.
                    dbDataAdapter.TableMappings.Add("Table1", "sys_tblTotalPagging");

                    dbDataAdapter.Fill(result);


                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                // The count table always has exactly one row with one cell, since Count(*) returns
                // a single value even when nothing matches. For example, a query matching 245 rows
                // gives totalRecord 245 whichever page is requested.
                totalRecord = Convert.ToInt32(result.Tables["sys_tblTotalPagging"].Rows[0][0]);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回首行首列的值
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalar(string strSql)
        {
            // Returns the first column of the first row. ADO.NET ExecuteScalar returns null when
            // there is no row and DBNull.Value when that cell is a database null, so callers must
            // handle both before converting.
            try
            {
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    // Any further rows, columns or result sets are ignored.
                    object obj = dbCommand.ExecuteScalar();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    // Returning inside the using block still disposes the connection on the way
                    // out.
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回首行首列的值
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalar(string strSql, DbParameterInfoList dbParameterInfoList)
        {
            // Parameterized ExecuteScalar; a null list runs the text without parameters, and the
            // same null/DBNull results apply.
            try
            {
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    object obj = dbCommand.ExecuteScalar();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，将首行数据填充到实体对象
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="obj">实体对象</param>
        public void ExecuteReader(string strSql, DbParameterInfoList dbParameterInfoList, object obj)
        {
            // Copies the first row of the query into obj by matching public property names to
            // column names through reflection. Properties with no matching column, and columns
            // holding null, keep their current values. When the query returns no rows, obj is left
            // untouched and no error is raised. obj must not be null, since its type is read
            // before any connection is made.
            try
            {
                // GetProperties() works on obj's runtime type, so a subclass instance also gets
                // its added public properties filled.
                PropertyInfo[] pis = obj.GetType().GetProperties(); //实体属性列表
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    // The reader keeps the connection busy until it is closed below.
                    DbDataReader dbDataReader = dbCommand.ExecuteReader();
                    // The schema table has one row per result column, with the name in its
                    // ColumnName column; it is used to test which properties have a matching
                    // column.
                    DataTable dtSchema = dbDataReader.GetSchemaTable();  //数据集的所有列架构
                    // Read is called only once, so only the first row is used and later rows are
                    // left unread.
                    if (dbDataReader.Read())    //遍历数据集取值
                    {
                        foreach (PropertyInfo pi in pis)
                        {
                            // DataTable.Select compares strings case-insensitively by default, so
                            // a property named Name matches a column named NAME. The property name
                            // is placed inside quotes in a filter expression and matched as
                            // literal text.
                            if (dtSchema.Select(string.Format("ColumnName='{0}'", pi.Name)).Length == 0)    //如果不存在，则退出这次循环
                                continue;
                            // DBNull columns are skipped rather than assigned, so a nullable
                            // property keeps its earlier value instead of becoming null.
                            if (dbDataReader[pi.Name] == null || dbDataReader[pi.Name] == DBNull.Value) //如果数据库因为空，则退出这次循环
                                continue;
                            // SetValue does no conversion: the column's CLR type must be
                            // assignable to the property type. For example, an int column fills an
                            // int or object property, but filling a long or string property throws
                            // ArgumentException, which ends the copy and leaves the properties set
                            // before it in place. A property without a setter also throws.
                            pi.SetValue(obj, dbDataReader[pi.Name], new object[] { });
                        }
                    }
                    // The reader is closed before its connection, which completes the command on
                    // that connection.
                    dbDataReader.Close();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回执行结果。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <returns>执行成功返回"true"</returns>
        public string ExecuteProcedure(DbParameterInfoList dbParameterInfoList, string procedureName)
        {
            // Runs a stored procedure that reports its outcome through an ErrorMsg output
            // parameter. Returns "true" when that parameter is empty, null or "true" in any case;
            // any other text is thrown as a plain Exception carrying that text. For example,
            // ErrorMsg "Order not found" throws with that message, while "TRUE" returns "true".
            // The procedure must declare the ErrorMsg parameter, because it is always sent.
            try
            {
                string result;
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    // With CommandType.StoredProcedure, CommandText is only the procedure name,
                    // and the parameters are passed to the procedure by name.
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // The output parameter is named with DbHelper.ParameterPrefix, so the same
                    // name matches the procedure's parameter and the lookup after execution.
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    // Providers such as SqlClient require a Size for a variable-length output
                    // parameter; 256 characters is the room given to the message.
                    ErrorMsgParam.Size = 256;
                    // It is added before the caller's parameters, so a caller parameter with the
                    // same name would duplicate it.
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    // Output parameter values are set once ExecuteNonQuery has run through the
                    // procedure's results.
                    dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    // Output values stay on the parameter object after the connection closes, so
                    // reading them after Close still works.
                    result = Convert.ToString(dbCommand.Parameters[DbHelper.ParameterPrefix + "ErrorMsg"].Value);
                }
                // An empty or null ErrorMsg is also taken as success, so a procedure that never
                // sets the parameter counts as succeeding.
                if (string.IsNullOrEmpty(result) || result.ToLower() == "true")
                {
                    result = "true";
                }
                else
                {
                    // Thrown outside the using block, after the connection has already been closed
                    // and disposed.
                    throw new Exception(result);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回数据集合。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteProcedureQuery(DbParameterInfoList dbParameterInfoList, string procedureName)
        {
            // Runs a stored procedure and returns all its result sets in a DataSet, with the
            // tables named Table, Table1 and so on by the adapter. It then applies the same
            // ErrorMsg rule as ExecuteProcedure: any value other than empty or "true" throws, and
            // the loaded data is discarded.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;

                    // Fill opens and closes the connection itself and reads every result set.
                    dbDataAdapter.Fill(result);
                    // Must follow Fill: output parameters are set only after all result sets have
                    // been read, so an earlier check would always see an empty value.
                    ThrowProcedureErrorMsg(dbCommand);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回数据集合。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteProcedureQuery(DbParameterInfoList dbParameterInfoList, string procedureName, string[] mappingTableNames)
        {
            // Same as the two-argument ExecuteProcedureQuery, but with named result tables and a
            // 60-second command timeout. The longer timeout applies only to this overload and its
            // ...Code and ...CommonDb twins. mappingTableNames must not be null.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // Timeout in seconds for the whole procedure call; the other procedure methods
                    // keep the provider's default.
                    dbCommand.CommandTimeout = 60;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;

                    // Same mapping as in ExecuteQuery: index 0 maps "Table" and index i maps
                    // "Table"+i, so {"Orders","Items"} names the first two result sets.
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

                    dbDataAdapter.Fill(result);
                    // Checked after Fill for the same reason as in the unmapped overload; on an
                    // error message, the filled DataSet is not returned.
                    ThrowProcedureErrorMsg(dbCommand);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 按公司代码访问数据库

        /// <summary>
        /// 执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCode(string strSql, string code)
        {
            // Same as ExecuteNonQuery(string), but on the database chosen by code through
            // GetDbConnection(code); the web session plays no part. A null or empty code falls
            // back to DbHelper.DbConnectionString, and empty SQL returns 0 without connecting.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                // The code is resolved to a connection string on every call; nothing about the
                // company is remembered between calls.
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParam">Sql对象</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCode(DbSqlAndParam dbSqlAndParam, string code)
        {
            // DbSqlAndParam form for a given company code, in autocommit mode. A null object
            // returns 0, and null parameters run the text without any.
            try
            {
                if (dbSqlAndParam == null)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }

                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParams">Sql对象数组</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCode(DbSqlAndParam[] dbSqlAndParams, string code)
        {
            // Array batch for a given company code, without a transaction. Each statement commits
            // on its own, statements after a failing one are not run, and the counts are summed. A
            // null or empty array returns 0 without connecting.
            try
            {
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                    {
                        // A new command per statement, so parameters never carry over between
                        // statements.
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        // The connection opens on the first statement only and serves the rest of
                        // the batch.
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行List对象中的SQL语句，返回受影响的记录数
        /// </summary>
        /// <param name="lstDbSqlAndParams">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCode(List<DbSqlAndParam> lstDbSqlAndParams, string code)
        {
            // List form of the code-based non-transactional batch, with the same ordering,
            // autocommit and summing rules.
            try
            {
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParamList">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCode(DbSqlAndParamList dbSqlAndParamList, string code)
        {
            // DbSqlAndParamList form for a company code. Only null is checked, and an empty list
            // returns 0 without opening the connection, because Open is inside the loop.
            try
            {
                if (dbSqlAndParamList == null)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCode(string strSql, DbParameterInfoList dbParameterInfoList, string code)
        {
            // Parameterized SQL text on the code-selected database in autocommit mode; empty text
            // returns 0 without connecting.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;

                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCode(string strSql, string code)
        {
            // Transactional single SQL text on the code-selected database. The command is created
            // before the try, which needs no open connection; opening, beginning, executing and
            // committing are all covered by the rollback block.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        // Enlists the command created earlier, which predates the transaction and
                        // so must have it set here.
                        dbCommand.Transaction = dbTransaction;
                        result = dbCommand.ExecuteNonQuery();
                        dbTransaction.Commit();
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // Null when Open or BeginTransaction failed, in which case there is
                        // nothing to roll back.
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParam">Sql对象</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCode(DbSqlAndParam dbSqlAndParam, string code)
        {
            // Transactional DbSqlAndParam run for a company code. Text and parameters are attached
            // before the try, so a failure while adding them goes straight to the outer catch,
            // with the connection not yet opened.
            try
            {
                if (dbSqlAndParam == null)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }

                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        result = dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParams">Sql对象数组</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCode(DbSqlAndParam[] dbSqlAndParams, string code)
        {
            // Transactional batch for a company code. Unlike the unsuffixed ExecuteNonQueryTran
            // batches, each statement gets its own new command enlisted in the one shared
            // transaction, so no parameters carry over and no Clear is needed. Any exception rolls
            // back every statement of the batch; otherwise the summed count is returned after one
            // commit. A null or empty array returns 0 without connecting.
            try
            {
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                int result = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        // One transaction covers the whole loop and must exist before the first
                        // command executes.
                        dbTransaction = dbConnection.BeginTransaction();

                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                        {
                            // A command created from the connection does not pick up the pending
                            // transaction by itself, which is why each one is enlisted below.
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }

                            // Every command is enlisted in the same transaction, so commit and
                            // rollback cover all of them together.
                            dbCommand.Transaction = dbTransaction;
                            result += dbCommand.ExecuteNonQuery();
                        }
                        // Committed once, after the last statement; a failure before this line
                        // leaves nothing committed.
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行List对象中的SQL语句，返回受影响的记录数
        /// </summary>
        /// <param name="lstDbSqlAndParams">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCode(List<DbSqlAndParam> lstDbSqlAndParams, string code)
        {
            // List form of the code-based transactional batch: a new command per statement, one
            // transaction, all or nothing. A null or empty list returns 0 without connecting.
            try
            {
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int result = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();

                        foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }

                            dbCommand.Transaction = dbTransaction;
                            result += dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParamList">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCode(DbSqlAndParamList dbSqlAndParamList, string code)
        {
            // DbSqlAndParamList form for a company code. Only null is checked, so an empty list
            // opens the connection and commits an empty transaction before returning 0.
            try
            {
                if (dbSqlAndParamList == null)
                    return 0;

                int result = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }

                            dbCommand.Transaction = dbTransaction;
                            result += dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCode(string strSql, DbParameterInfoList dbParameterInfoList, string code)
        {
            // Transactional parameterized SQL text for a company code. Parameters are added before
            // the try, so a failure while converting them reaches the outer catch while no
            // transaction is open.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        result = dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCode(string strSql, string code)
        {
            // Names the table "tbl", as ExecuteQuery(string) does, but queries the code-selected
            // database.
            try
            {
                return ExecuteQueryCode(strSql, "tbl", code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="tableName">映射的表名称</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCode(string strSql, string tableName, string code)
        {
            // Single-table query for a company code. Fill opens and closes the connection itself,
            // and extra result sets become tableName1, tableName2 and so on.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    dbDataAdapter.Fill(result, tableName);
                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="tableName">映射的表名称</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCode(string strSql, DbParameterInfoList dbParameterInfoList, string tableName, string code)
        {
            // Parameterized single-table query for a company code; a null list runs the query
            // without parameters.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    dbDataAdapter.Fill(result, tableName);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSqls">SQL语句</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCode(string strSqls, string[] mappingTableNames, string code)
        {
            // Multi-result-set query for a company code, with table names taken from
            // mappingTableNames in order. The array must not be null.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    // Index 0 maps the default name "Table" and index i maps "Table"+i, so the
                    // third name maps "Table2".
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

                    dbDataAdapter.Fill(result);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSqls">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCode(string strSqls, DbParameterInfoList dbParameterInfoList, string[] mappingTableNames, string code)
        {
            // Parameterized multi-result-set query for a company code; names are mapped as in the
            // unparameterized overload.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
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

                    dbDataAdapter.Fill(result);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回结果集合和指定查询列表的查询结果总记录数
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="tableName">返回结果集名称</param>
        /// <param name="pageOrderField">排序字段</param>
        /// <param name="startIndex">开始行数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalRecord">总记录数(输出参数)</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteQueryCode(string strSql, string tableName, string pageOrderField, int startIndex, int pageSize, out int totalRecord, string code)
        {
            // Delegates with a new empty parameter list, so only the two paging parameters are
            // sent.
            try
            {
                DataSet result = ExecuteQueryCode(strSql, new DbParameterInfoList(), tableName, pageOrderField, startIndex, pageSize, out totalRecord, code);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回结果集合和指定查询列表的查询结果总记录数
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="tableName">返回结果集名称</param>
        /// <param name="pageOrderField">排序字段</param>
        /// <param name="startIndex">开始行数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalRecord">总记录数(输出参数)</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteQueryCode(string strSql, DbParameterInfoList dbParameterInfoList, string tableName,
            string pageOrderField, int startIndex, int pageSize, out int totalRecord, string code)
        {

            // Paged query for a company code, built exactly as in ExecuteQuery's paging overload:
            // rows startIndex+1 to startIndex+pageSize ordered by pageOrderField, plus a Count(*)
            // of the full query in sys_tblTotalPagging. For example, startIndex 40 and pageSize 20
            // return rows 41 to 60.
            try
            {
                totalRecord = 0;
                DataSet result = new DataSet();
                // A list passed by the caller gains the two paging parameters and keeps them after
                // the call.
                if (dbParameterInfoList == null)
                    dbParameterInfoList = new DbParameterInfoList();
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___rowIndex", startIndex);
                // Upper bound is startIndex + pageSize, e.g. 40 + 20 = 60, compared with <= so row
                // 60 is included.
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___pageSize", (startIndex + pageSize));
                // strSql appears in both statements, so its own parameters serve the page and the
                // count alike.
                string strSqls = string.Format(
                    @"Select * From (Select *, ROW_NUMBER() OVER (order by {0}) as __rowIndex From ({1}) A ) A WHERE __rowIndex>{2}p___rowIndex and __rowIndex<={2}p___pageSize;
                        Select Count(*) From ({1}) A;", pageOrderField, strSql, DbHelper.ParameterPrefix);

                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;

                    dbDataAdapter.TableMappings.Add("Table", tableName);
                    dbDataAdapter.TableMappings.Add("Table1", "sys_tblTotalPagging");

                    dbDataAdapter.Fill(result);


                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                // Reads the single count cell from the second result set.
                totalRecord = Convert.ToInt32(result.Tables["sys_tblTotalPagging"].Rows[0][0]);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回首行首列的值
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalarCode(string strSql, string code)
        {
            // Scalar query on the company code's database. Returns null when there is no row and
            // DBNull.Value when the first cell is null.
            try
            {
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    object obj = dbCommand.ExecuteScalar();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回首行首列的值
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalarCode(string strSql, DbParameterInfoList dbParameterInfoList, string code)
        {
            // Parameterized scalar for a company code; a null list sends no parameters.
            try
            {
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    object obj = dbCommand.ExecuteScalar();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，将首行数据填充到实体对象
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="obj">实体对象</param>
        public void ExecuteReaderCode(string strSql, DbParameterInfoList dbParameterInfoList, object obj, string code)
        {
            // Fills obj from the first row of a query on the company code's database, matching
            // property names to column names as ExecuteReader does. Unmatched properties and null
            // columns are left as they were, and a query with no rows leaves obj unchanged.
            try
            {
                PropertyInfo[] pis = obj.GetType().GetProperties(); //实体属性列表
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    DbDataReader dbDataReader = dbCommand.ExecuteReader();
                    DataTable dtSchema = dbDataReader.GetSchemaTable();  //数据集的所有列架构
                    if (dbDataReader.Read())    //遍历数据集取值
                    {
                        foreach (PropertyInfo pi in pis)
                        {
                            // Case-insensitive name match through the schema table's filter
                            // expression.
                            if (dtSchema.Select(string.Format("ColumnName='{0}'", pi.Name)).Length == 0)    //如果不存在，则退出这次循环
                                continue;
                            if (dbDataReader[pi.Name] == null || dbDataReader[pi.Name] == DBNull.Value) //如果数据库因为空，则退出这次循环
                                continue;
                            // The column value must be assignable to the property type without
                            // conversion, or SetValue throws.
                            pi.SetValue(obj, dbDataReader[pi.Name], new object[] { });
                        }
                    }
                    dbDataReader.Close();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回执行结果。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <returns>执行成功返回"true"</returns>
        public string ExecuteProcedureCode(DbParameterInfoList dbParameterInfoList, string procedureName, string code)
        {
            // Stored procedure with the ErrorMsg convention for a company code: returns "true"
            // when the message is empty or "true", and otherwise throws an Exception carrying the
            // message.
            try
            {
                string result;
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    // Sent first, so the procedure on that company's database must declare the
                    // ErrorMsg output parameter.
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    // Read after the connection closed; the output value remains on the parameter
                    // object.
                    result = Convert.ToString(dbCommand.Parameters[DbHelper.ParameterPrefix + "ErrorMsg"].Value);
                }
                // Case-insensitive, so "True" counts as success, just as an empty value does.
                if (string.IsNullOrEmpty(result) || result.ToLower() == "true")
                {
                    result = "true";
                }
                else
                {
                    throw new Exception(result);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回数据集合。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteProcedureQueryCode(DbParameterInfoList dbParameterInfoList, string procedureName, string code)
        {
            // Loads a stored procedure's result sets for a company code, then checks ErrorMsg.
            // When the procedure reports an error, the DataSet is discarded and the exception is
            // thrown instead.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;

                    dbDataAdapter.Fill(result);
                    // Must come after Fill, because output values are set only once every result
                    // set has been read.
                    ThrowProcedureErrorMsg(dbCommand);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回数据集合。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteProcedureQueryCode(DbParameterInfoList dbParameterInfoList, string procedureName, string[] mappingTableNames, string code)
        {
            // Named result sets and a 60-second timeout for a company code; the name array must
            // not be null.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnection(code))
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // Longer limit than the provider default, applied only to this overload and
                    // its twins.
                    dbCommand.CommandTimeout = 60;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;

                    // Same Table, Table1, Table2 mapping as the other multi-result methods.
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

                    dbDataAdapter.Fill(result);
                    // ErrorMsg check after all result sets are read; an error message discards the
                    // filled tables.
                    ThrowProcedureErrorMsg(dbCommand);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        } 


        #endregion

        #region 公共数据库访问

        /// <summary>
        /// 执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCommonDb(string strSql)
        {
            // Runs SQL text on the shared database from DbHelper.DbConnectionString, whatever
            // company code the session holds. Empty text returns 0 without connecting.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                // The shared connection string is used even inside a web request with a company in
                // the session.
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParam">Sql对象</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCommonDb(DbSqlAndParam dbSqlAndParam)
        {
            // DbSqlAndParam on the shared database in autocommit mode; a null object returns 0.
            try
            {
                if (dbSqlAndParam == null)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }

                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParams">Sql对象数组</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCommonDb(DbSqlAndParam[] dbSqlAndParams)
        {
            // Array batch on the shared database without a transaction: statements run in order,
            // each commits as it runs, and counts are summed. The batch stops at the first
            // failure, and the earlier statements stay applied.
            try
            {
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行List对象中的SQL语句，返回受影响的记录数
        /// </summary>
        /// <param name="lstDbSqlAndParams">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCommonDb(List<DbSqlAndParam> lstDbSqlAndParams)
        {
            // List form of the shared-database non-transactional batch; a null or empty list
            // returns 0 without connecting.
            try
            {
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParamList">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCommonDb(DbSqlAndParamList dbSqlAndParamList)
        {
            // DbSqlAndParamList form on the shared database; an empty list returns 0 without ever
            // opening the connection.
            try
            {
                if (dbSqlAndParamList == null)
                    return 0;

                int result = 0;
                DbCommand dbCommand;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                    {
                        dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = dbSqlAndParam.SqlCommandText;

                        if (dbSqlAndParam.SqlParameters != null)
                        {
                            dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                        }

                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        result += dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryCommonDb(string strSql, DbParameterInfoList dbParameterInfoList)
        {
            // Parameterized SQL text on the shared database in autocommit mode.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;

                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    result = dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCommonDb(string strSql)
        {
            // Single SQL text in a transaction on the shared database; the transaction is rolled
            // back when execution or commit throws.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        result = dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParam">Sql对象</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCommonDb(DbSqlAndParam dbSqlAndParam)
        {
            // Transactional DbSqlAndParam on the shared database. Parameters are attached before
            // the try, so a failure there reaches the outer catch before any transaction exists.
            try
            {
                if (dbSqlAndParam == null)
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                    if (dbSqlAndParam.SqlParameters != null)
                    {
                        dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                    }

                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        result = dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParams">Sql对象数组</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCommonDb(DbSqlAndParam[] dbSqlAndParams)
        {
            // Transactional batch on the shared database, built like the ...Code batches: a new
            // command per statement, each enlisted in the one transaction, so parameters never
            // carry over. Any exception rolls back all statements; success returns the summed
            // count, e.g. 1 + 1 + 0 = 2.
            try
            {
                if (dbSqlAndParams == null || dbSqlAndParams.Length == 0)
                    return 0;

                int result = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();

                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParams)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }

                            // Each command is new, so each has to be enlisted in the transaction
                            // before it executes.
                            dbCommand.Transaction = dbTransaction;
                            result += dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行List对象中的SQL语句，返回受影响的记录数
        /// </summary>
        /// <param name="lstDbSqlAndParams">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCommonDb(List<DbSqlAndParam> lstDbSqlAndParams)
        {
            // List form of the shared-database transactional batch, with the same all-or-nothing
            // rule.
            try
            {
                if (lstDbSqlAndParams == null || lstDbSqlAndParams.Count == 0)
                    return 0;

                int result = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();

                        foreach (DbSqlAndParam dbSqlAndParam in lstDbSqlAndParams)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }

                            dbCommand.Transaction = dbTransaction;
                            result += dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行多条Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="dbSqlAndParamList">Sql对象列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCommonDb(DbSqlAndParamList dbSqlAndParamList)
        {
            // DbSqlAndParamList form on the shared database. An empty list still opens the
            // connection and commits an empty transaction, returning 0.
            try
            {
                if (dbSqlAndParamList == null)
                    return 0;

                int result = 0;
                DbTransaction dbTransaction = null;
                DbCommand dbCommand = null;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        foreach (DbSqlAndParam dbSqlAndParam in dbSqlAndParamList)
                        {
                            dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = dbSqlAndParam.SqlCommandText;
                            if (dbSqlAndParam.SqlParameters != null)
                            {
                                dbCommand.Parameters.AddRange(dbSqlAndParam.SqlParameters.ToDbParameters());
                            }

                            dbCommand.Transaction = dbTransaction;
                            result += dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 开启事务执行Sql语句，返回受影响的记录数
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQueryTranCommonDb(string strSql, DbParameterInfoList dbParameterInfoList)
        {
            // Transactional parameterized text on the shared database; rollback covers opening,
            // execution and commit.
            try
            {
                if (string.IsNullOrEmpty(strSql))
                    return 0;

                int result = 0;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbTransaction dbTransaction = null;
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    try
                    {
                        if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                        dbTransaction = dbConnection.BeginTransaction();
                        dbCommand.Transaction = dbTransaction;
                        result = dbCommand.ExecuteNonQuery();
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
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCommonDb(string strSql)
        {
            // Names the single result table "tbl" on the shared database.
            try
            {
                return ExecuteQueryCommonDb(strSql, "tbl");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="tableName">映射的表名称</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCommonDb(string strSql, string tableName)
        {
            // Single-table query on the shared database; Fill manages opening and closing, and
            // extra result sets get numbered names after tableName.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    dbDataAdapter.Fill(result, tableName);
                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="tableName">映射的表名称</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCommonDb(string strSql, DbParameterInfoList dbParameterInfoList, string tableName)
        {
            // Parameterized single-table query on the shared database.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    dbDataAdapter.Fill(result, tableName);
                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSqls">SQL语句</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCommonDb(string strSqls, string[] mappingTableNames)
        {
            // Multi-result-set query on the shared database, with names from mappingTableNames in
            // order; the array must not be null.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
                    // Index 0 maps "Table" and each later index i maps "Table"+i.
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

                    dbDataAdapter.Fill(result);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行多条Sql语句，返回数据集合
        /// </summary>
        /// <param name="strSqls">SQL语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>返回带数据集合的DataSet</returns>
        public DataSet ExecuteQueryCommonDb(string strSqls, DbParameterInfoList dbParameterInfoList, string[] mappingTableNames)
        {
            // Parameterized multi-result-set query on the shared database, with the same mapping
            // rules.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;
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

                    dbDataAdapter.Fill(result);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回结果集合和指定查询列表的查询结果总记录数
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="tableName">返回结果集名称</param>
        /// <param name="pageOrderField">排序字段</param>
        /// <param name="startIndex">开始行数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalRecord">总记录数(输出参数)</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteQueryCommonDb(string strSql, string tableName, string pageOrderField, int startIndex, int pageSize, out int totalRecord)
        {
            // Delegates paging with a new parameter list, so no caller object is changed.
            try
            {
                DataSet result = ExecuteQueryCommonDb(strSql, new DbParameterInfoList(), tableName, pageOrderField, startIndex, pageSize, out totalRecord);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回结果集合和指定查询列表的查询结果总记录数
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <param name="dbParameterInfoList">参数列表</param>
        /// <param name="tableName">返回结果集名称</param>
        /// <param name="pageOrderField">排序字段</param>
        /// <param name="startIndex">开始行数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalRecord">总记录数(输出参数)</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteQueryCommonDb(string strSql, DbParameterInfoList dbParameterInfoList, string tableName,
            string pageOrderField, int startIndex, int pageSize, out int totalRecord)
        {

            // Paged query on the shared database with the same bounds as the other paging
            // overloads. For example, startIndex 0 and pageSize 15 return rows 1 to 15, and
            // totalRecord is the full count.
            try
            {
                totalRecord = 0;
                DataSet result = new DataSet();
                if (dbParameterInfoList == null)
                    dbParameterInfoList = new DbParameterInfoList();
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___rowIndex", startIndex);
                // The inclusive upper bound is startIndex + pageSize, computed before the query is
                // sent.
                dbParameterInfoList.AddParameter(DbHelper.ParameterPrefix + "p___pageSize", (startIndex + pageSize));
                string strSqls = string.Format(
                    @"Select * From (Select *, ROW_NUMBER() OVER (order by {0}) as __rowIndex From ({1}) A ) A WHERE __rowIndex>{2}p___rowIndex and __rowIndex<={2}p___pageSize;
                        Select Count(*) From ({1}) A;", pageOrderField, strSql, DbHelper.ParameterPrefix);

                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSqls;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;

                    dbDataAdapter.TableMappings.Add("Table", tableName);
                    dbDataAdapter.TableMappings.Add("Table1", "sys_tblTotalPagging");

                    dbDataAdapter.Fill(result);


                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                // The count comes from the single cell of the sys_tblTotalPagging table, which is
                // also left in the returned DataSet.
                totalRecord = Convert.ToInt32(result.Tables["sys_tblTotalPagging"].Rows[0][0]);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回首行首列的值
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalarCommonDb(string strSql)
        {
            // Scalar on the shared database. Returns null for no row and DBNull.Value for a null
            // cell.
            try
            {
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    object obj = dbCommand.ExecuteScalar();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，返回首行首列的值
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <returns>首行首列的值</returns>
        public object ExecuteScalarCommonDb(string strSql, DbParameterInfoList dbParameterInfoList)
        {
            // Parameterized scalar on the shared database.
            try
            {
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    object obj = dbCommand.ExecuteScalar();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    return obj;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql语句，将首行数据填充到实体对象
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="obj">实体对象</param>
        public void ExecuteReaderCommonDb(string strSql, DbParameterInfoList dbParameterInfoList, object obj)
        {
            // Fills obj's matching public properties from the first row of a query on the shared
            // database. Unmatched properties and null columns are left as they were.
            try
            {
                PropertyInfo[] pis = obj.GetType().GetProperties(); //实体属性列表
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = strSql;
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    DbDataReader dbDataReader = dbCommand.ExecuteReader();
                    DataTable dtSchema = dbDataReader.GetSchemaTable();  //数据集的所有列架构
                    if (dbDataReader.Read())    //遍历数据集取值
                    {
                        foreach (PropertyInfo pi in pis)
                        {
                            if (dtSchema.Select(string.Format("ColumnName='{0}'", pi.Name)).Length == 0)    //如果不存在，则退出这次循环
                                continue;
                            // Null columns are skipped, so properties keep their earlier values.
                            if (dbDataReader[pi.Name] == null || dbDataReader[pi.Name] == DBNull.Value) //如果数据库因为空，则退出这次循环
                                continue;
                            pi.SetValue(obj, dbDataReader[pi.Name], new object[] { });
                        }
                    }
                    dbDataReader.Close();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回执行结果。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <returns>执行成功返回"true"</returns>
        public string ExecuteProcedureCommonDb(DbParameterInfoList dbParameterInfoList, string procedureName)
        {
            // Stored procedure with the ErrorMsg convention on the shared database: "true" for an
            // empty or "true" message, and an Exception with the message otherwise.
            try
            {
                string result;
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    if (dbConnection.State != ConnectionState.Open) dbConnection.Open();
                    dbCommand.ExecuteNonQuery();
                    dbConnection.Close();
                    dbConnection.Dispose();
                    // Output value read after the connection has closed; it remains on the
                    // parameter.
                    result = Convert.ToString(dbCommand.Parameters[DbHelper.ParameterPrefix + "ErrorMsg"].Value);
                }
                if (string.IsNullOrEmpty(result) || result.ToLower() == "true")
                {
                    result = "true";
                }
                else
                {
                    throw new Exception(result);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回数据集合。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteProcedureQueryCommonDb(DbParameterInfoList dbParameterInfoList, string procedureName)
        {
            // Stored procedure result sets from the shared database, followed by the ErrorMsg
            // check, which discards the data when the procedure reports an error.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }

                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();
                    dbDataAdapter.SelectCommand = dbCommand;

                    dbDataAdapter.Fill(result);
                    // After Fill, because output parameters are set only once all result sets have
                    // been read.
                    ThrowProcedureErrorMsg(dbCommand);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行数据库存储过程，返回数据集合。
        /// </summary>
        /// <param name="dbParameterInfoList">参数列表对象</param>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="mappingTableNames">映射的表名称列表</param>
        /// <returns>结果数据集</returns>
        public DataSet ExecuteProcedureQueryCommonDb(DbParameterInfoList dbParameterInfoList, string procedureName, string[] mappingTableNames)
        {
            // Named result sets with a 60-second timeout on the shared database; mappingTableNames
            // must not be null.
            try
            {
                DataSet result = new DataSet();
                using (DbConnection dbConnection = GetDbConnectionCommon())
                {
                    DbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;
                    // Timeout in seconds, applied only to this overload and its twins.
                    dbCommand.CommandTimeout = 60;
                    DbParameter ErrorMsgParam = GetDbParameter();
                    ErrorMsgParam.ParameterName = DbHelper.ParameterPrefix + "ErrorMsg";
                    ErrorMsgParam.DbType = DbType.String;
                    ErrorMsgParam.Direction = ParameterDirection.Output;
                    ErrorMsgParam.Size = 256;
                    dbCommand.Parameters.Add(ErrorMsgParam);
                    if (dbParameterInfoList != null)
                    {
                        dbCommand.Parameters.AddRange(dbParameterInfoList.ToDbParameters());
                    }
                    DbDataAdapter dbDataAdapter = GetDbDataAdapter();

                    dbDataAdapter.SelectCommand = dbCommand;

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

                    dbDataAdapter.Fill(result);
                    // The same ErrorMsg check, placed after all result sets have been read into
                    // the DataSet.
                    ThrowProcedureErrorMsg(dbCommand);

                    if (dbConnection.State == ConnectionState.Open)
                    {
                        dbConnection.Close();
                        dbConnection.Dispose();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
