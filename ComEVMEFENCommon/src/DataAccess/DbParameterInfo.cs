using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// 封装数据库参数类
    /// </summary>
    public class DbParameterInfo
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        private string _parameterName = string.Empty;

        /// <summary>
        /// 参数名称
        /// </summary>
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        /// <summary>
        /// 参数值
        /// </summary>
        private object _parameterValue = null;

        /// <summary>
        /// 参数值
        /// </summary>
        public object ParameterValue
        {
            // Defaults to null when no value is given.
            get { return _parameterValue; }
            set { _parameterValue = value; }
        }

        /// <summary>
        /// 参数类型
        /// </summary>
        private DbType _parameterDbType = DbType.String;

        /// <summary>
        /// 参数类型
        /// </summary>
        public DbType ParameterDbType
        {
            // Defaults to DbType.String, also for constructors that take no type, so new
            // DbParameterInfo("Id", 5) is still tagged String.
            get { return _parameterDbType; }
            set { _parameterDbType = value; }
        }

        /// <summary>
        /// 参数长度
        /// </summary>
        private int? _parameterSize = null;

        /// <summary>
        /// 参数长度
        /// </summary>
        public int? ParameterSize
        {
            // Nullable: null means no size was given; every shorter constructor passes null.
            get { return _parameterSize; }
            set { _parameterSize = value; }
        }

        /// <summary>
        /// 初始化类的一个新的实例
        /// </summary>
        public DbParameterInfo()
        { }

        /// <summary>
        /// 初始化类的一个新的实例
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        public DbParameterInfo(string parameterName)
            : this(parameterName, null, DbType.String, null)
        { }

        /// <summary>
        /// 初始化类的一个新的实例
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        /// <param name="parameterValue">参数值</param>
        public DbParameterInfo(string parameterName, object parameterValue)
            : this(parameterName, parameterValue, DbType.String, null)
        { }

        /// <summary>
        /// 初始化类的一个新的实例
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        /// <param name="parameterValue">参数值</param>
        /// <param name="parameterDbType">参数类型</param>
        public DbParameterInfo(string parameterName, object parameterValue, DbType parameterDbType)
            : this(parameterName, parameterValue, parameterDbType, null)
        { }

        /// <summary>
        /// 初始化类的一个新的实例
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        /// <param name="parameterValue">参数值</param>
        /// <param name="parameterDbType">参数类型</param>
        /// <param name="parameterSize">参数长度</param>
        public DbParameterInfo(string parameterName, object parameterValue, DbType parameterDbType, int? parameterSize)
        {
            // All shorter constructors chain here, so this is the single place the fields are set.
            this._parameterName = parameterName;
            this._parameterValue = parameterValue;
            this._parameterDbType = parameterDbType;
            this._parameterSize = parameterSize;
        }
    }
}
