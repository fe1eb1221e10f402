/*
 * Holds provider-neutral parameter descriptions and turns them into provider parameters when a
 * command runs. The AddParameter overloads only append, so adding the same name twice keeps both
 * entries. ToDbParameters builds one provider object per entry, in list order, through
 * DataBase.GetDbParameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// 数据库参数列表
    /// </summary>
    public class DbParameterInfoList : List<DbParameterInfo>
    {
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="dbParameterInfo">参数</param>
        public void AddParameter(DbParameterInfo dbParameterInfo)
        {
            this.Add(dbParameterInfo);
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        /// <param name="parameterValue">参数值</param>
        public void AddParameter(string parameterName, object parameterValue)
        {
            this.Add(new DbParameterInfo(parameterName, parameterValue));
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        /// <param name="parameterValue">参数值</param>
        /// <param name="parameterDbType">参数类型</param>
        /// <param name="parameterSize">参数长度</param>
        public void AddParameter(string parameterName, object parameterValue, DbType parameterDbType, int? parameterSize)
        {
            this.Add(new DbParameterInfo(parameterName, parameterValue, parameterDbType, parameterSize));
        }

        /// <summary>
        /// 转换为数据提供程序的参数数组
        /// </summary>
        /// <returns>参数数组</returns>
        public DbParameter[] ToDbParameters()
        {
            // The array has one slot per entry, so an empty list yields an empty array.
            DbParameter[] dbParameters = new DbParameter[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                DbParameter dbParameter = DataBase.GetDbParameter();
                dbParameter.ParameterName = this[i].ParameterName;
                dbParameter.DbType = this[i].ParameterDbType;
                // ADO.NET represents a database NULL with DBNull.Value rather than null, so a null
                // value is swapped for it here.
                dbParameter.Value = this[i].ParameterValue ?? DBNull.Value;
                // Size is assigned only when one was supplied; otherwise the provider's default
                // stays in place.
                if (this[i].ParameterSize.HasValue)
                    dbParameter.Size = this[i].ParameterSize.Value;
                dbParameters[i] = dbParameter;
            }
            return dbParameters;
        }
    }
}
