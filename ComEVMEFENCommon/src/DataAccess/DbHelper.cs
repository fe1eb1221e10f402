/*
 * Holds the process-wide database settings and helpers used by data-access code. The settings are
 * a company code that any caller can set, plus the connection string and provider name, which are
 * read once from the application configuration. It also holds a parameter prefix derived from the
 * provider and SQL statement format strings, and offers two lookups that map SQL Server column
 * type names to .NET types and to DbType values. All state is static, so every thread and request
 * in the process sees the same values. The readonly fields are filled by the type initializer on
 * first use of the class, in the order they are declared.
 */
using System;
using System.Data;
using System.Configuration;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// 辅助数据访问的管理类
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// 公司代码
        /// </summary>
        private static string _companyCode = string.Empty;

        /// <summary>
        /// 公司代码
        /// </summary>
        public static string CompanyCode
        {
            // One static value is shared by all threads, so setting it for one request changes
            // what every other caller reads until it is set again.
            get { return DbHelper._companyCode; }
            set { DbHelper._companyCode = value; }
        }

        /// <summary>
        /// 数据库连接
        /// </summary>
        private readonly static string _dbConnectionString = Security.DataDecrypt(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);

        /// <summary>
        /// 数据库连接
        /// </summary>
        public static string DbConnectionString
        {
            // This is read from the configuration entry named ConnectionString and passed through
            // Security.DataDecrypt once, when the class is first used. If that entry is missing,
            // the initialization throws, and every later use of DbHelper fails with
            // TypeInitializationException.
            get { return DbHelper._dbConnectionString; }
        }

        /// <summary>
        /// 数据库提供程序名称（数据引擎）
        /// </summary>
        private readonly static string _dbProviderName = Security.DataDecrypt(ConfigurationManager.ConnectionStrings["ConnectionString"].ProviderName);

        /// <summary>
        /// 数据库提供程序名称（数据引擎）
        /// </summary>
        public static string DbProviderName
        {
            // Comes from the ProviderName of the same configuration entry, also passed through
            // Security.DataDecrypt. ParameterPrefix is derived from this field, which works only
            // because static initializers run in declaration order and this field is declared
            // before it.
            get { return DbHelper._dbProviderName; }
        }

        /// <summary>
        /// 数据库参数前缀
        /// </summary>
        private readonly static string _parameterPrefix = DbHelper._dbProviderName.ToLower() == "system.data.sqlclient" ? "@" : DbHelper._dbProviderName.ToLower() == "system.data.oracleclient" ? ":" : "@";

        /// <summary>
        /// 数据库参数前缀
        /// </summary>
        public static string ParameterPrefix
        {
            // Chosen by a case-insensitive comparison of the provider name:
            // System.Data.OracleClient gives ":", while System.Data.SqlClient and any other
            // provider give "@". A parameter named Code is therefore written as @Code or :Code in
            // SQL text.
            get { return DbHelper._parameterPrefix; }
        }

        /// <summary>
        /// 查询SQL语句模拟器：Select {0} From {1} Where {2} 
        /// </summary>
        private readonly static string _selectStatementTemplate = "Select {0} From {1} Where {2}";

        /// <summary>
        /// 查询SQL语句模拟器：Select {0} From {1} Where {2} 
        /// </summary>
        public static string SelectStatementTemplate
        {
            // A composite format string for string.Format, with the column list, table and
            // condition as {0}, {1} and {2}. For example, "Code", "Com_CorpMap" and "Area='China'"
            // give Select Code From Com_CorpMap Where Area='China'. Arguments are inserted
            // verbatim, so any quoting must already be done by the caller.
            get { return DbHelper._selectStatementTemplate; }
        }

        /// <summary>
        /// 创建SQL语句模拟器：Insert Into {0}({1}) Values ({2}) 
        /// </summary>
        private readonly static string _insertStatementTemplate = "Insert Into {0}({1}) Values ({2}) ";

        /// <summary>
        /// 创建SQL语句模拟器：Insert Into {0}({1}) Values ({2}) 
        /// </summary>
        public static string InsertStatementTemplate
        {
            // Arguments are the table, the column list and the value list; the result ends with a
            // space, so a further clause can be appended directly.
            get { return DbHelper._insertStatementTemplate; }
        }

        /// <summary>
        /// 更新SQL语句模拟器：Update {0} Set {1} Where {2} 
        /// </summary>
        private readonly static string _updateStatementTemplate = "Update {0} Set {1} Where {2}";

        /// <summary>
        /// 更新SQL语句模拟器：Update {0} Set {1} Where {2} 
        /// </summary>
        public static string UpdateStatementTemplate
        {
            // Arguments are the table, the Set assignments such as Name='x', Area='y', and the
            // condition; this one has no trailing space.
            get { return DbHelper._updateStatementTemplate; }
        }

        /// <summary>
        /// 删除SQL语句模拟器：Delete From {0} Where {1} 
        /// </summary>
        private readonly static string _deleteStatementTemplate = "Delete From {0} Where {1} ";

        /// <summary>
        /// 删除SQL语句模拟器：Delete From {0} Where {1} 
        /// </summary>
        public static string DeleteStatementTemplate
        {
            // Takes only two arguments, the table and the condition; an empty condition leaves a
            // bare Where, which the database rejects.
            get { return DbHelper._deleteStatementTemplate; }
        }

        /// <summary>
        /// 针对数据表的列，返回对应的.Net类型
        /// </summary>
        /// <param name="dbType">数据表的列类型</param>
        /// <returns>返回.Net类型</returns>
        public static Type GetNetType(string dbType)
        {
            try
            {
                // string is also the result for any name not listed, including a name with
                // surrounding spaces such as "int ".
                Type netType = typeof(string);
                // Lower-casing makes the match case-insensitive, so "BigInt" and "BIGINT" both
                // give Int64; a null name throws NullReferenceException here, and the catch
                // rethrows it.
                switch (dbType.ToLower())
                {
                    case "bigint":
                        netType = typeof(Int64);
                        break;
                    case "binary":
                        netType = typeof(byte[]);
                        break;
                    case "bit":
                        netType = typeof(bool);
                        break;
                    case "char":
                        netType = typeof(string);
                        break;
                    case "datetime":
                        netType = typeof(DateTime);
                        break;
                    case "decimal":
                        netType = typeof(decimal);
                        break;
                    case "float":
                        netType = typeof(double);
                        break;
                    case "image":
                        netType = typeof(byte[]);
                        break;
                    case "int":
                        netType = typeof(Int32);
                        break;
                    case "money":
                        netType = typeof(decimal);
                        break;
                    case "nchar":
                        netType = typeof(string);
                        break;
                    case "ntext":
                        netType = typeof(string);
                        break;
                    case "numeric":
                        netType = typeof(decimal);
                        break;
                    case "nvarchar":
                        netType = typeof(string);
                        break;
                    // real is SQL Server's 4-byte floating type, so it maps to float (Single),
                    // while float is 8-byte by default and maps to double.
                    case "real":
                        netType = typeof(float);
                        break;
                    case "smalldatetime":
                        netType = typeof(DateTime);
                        break;
                    case "smallint":
                        netType = typeof(Int16);
                        break;
                    case "smallmoney":
                        netType = typeof(decimal);
                        break;
                    case "sql_variant":
                        netType = typeof(string);
                        break;
                    case "text":
                        netType = typeof(string);
                        break;
                    case "tinyint":
                        netType = typeof(byte);
                        break;
                    case "uniqueidentifier":
                        netType = typeof(string);
                        break;
                    case "varbinary":
                        netType = typeof(byte[]);
                        break;
                    case "varchar":
                        netType = typeof(string);
                        break;
                    // Names not listed, such as date, time, xml or timestamp, fall through to
                    // string instead of raising an error.
                    default:
                        netType = typeof(string);
                        break;
                }
                return netType;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 针对数据表的列，返回对应的通用数据库类型
        /// </summary>
        /// <param name="fieldType">数据表的列类型</param>
        /// <returns>返回数据库类型</returns>
        public static DbType GetDbType(string fieldType)
        {
            try
            {
                DbType dbType;
                // Matches the same lower-cased names as GetNetType; a null fieldType throws here,
                // and the catch below rethrows it.
                switch (fieldType.ToLower())
                {
                    case "bigint":
                        dbType = DbType.Int64;
                        break;
                    case "binary":
                        dbType = DbType.Binary;
                        break;
                    case "bit":
                        dbType = DbType.Boolean;
                        break;
                    case "char":
                        dbType = DbType.String;
                        break;
                    case "datetime":
                        dbType = DbType.DateTime;
                        break;
                    case "decimal":
                        dbType = DbType.Decimal;
                        break;
                    case "float":
                        dbType = DbType.Double;
                        break;
                    case "image":
                        dbType = DbType.Binary;
                        break;
                    case "int":
                        dbType = DbType.Int32;
                        break;
                    case "money":
                        dbType = DbType.Decimal;
                        break;
                    case "nchar":
                        dbType = DbType.String;
                        break;
                    case "ntext":
                        dbType = DbType.String;
                        break;
                    case "numeric":
                        dbType = DbType.Decimal;
                        break;
                    case "nvarchar":
                        dbType = DbType.String;
                        break;
                    case "real":
                        dbType = DbType.Double;
                        break;
                    case "smalldatetime":
                        dbType = DbType.DateTime;
                        break;
                    case "smallint":
                        dbType = DbType.Int16;
                        break;
                    case "smallmoney":
                        dbType = DbType.Decimal;
                        break;
                    // sql_variant maps to DbType.Object, the general DbType for values of no fixed
                    // type.
                    case "sql_variant":
                        dbType = DbType.Object;
                        break;
                    case "text":
                        dbType = DbType.String;
                        break;
                    case "tinyint":
                        dbType = DbType.Byte;
                        break;
                    case "uniqueidentifier":
                        dbType = DbType.Guid;
                        break;
                    case "varbinary":
                        dbType = DbType.Binary;
                        break;
                    case "varchar":
                        dbType = DbType.String;
                        break;
                    // Unlisted names such as xml or date default to DbType.String, just as
                    // GetNetType defaults to string.
                    default:
                        dbType = DbType.String;
                        break;
                }
                return dbType;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
