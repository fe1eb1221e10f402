/*
 * Gathers a condition fragment and its parameters in one object. Append concatenates text and
 * returns the same instance so calls can be chained. AddDbParameter records a value in the shared
 * list, and ToString hands back the accumulated text so a caller can run it together with
 * DbParameterInfoList.
 */
using System;
using System.Data;
using System.Text;

namespace Com.EVMEFEN.Common.DataAccess
{
    /// <summary>
    /// 查询过滤条件及其参数
    /// </summary>
    public class DbFilter
    {
        private StringBuilder _condition = new StringBuilder();

        private DbParameterInfoList _dbParameterInfoList = new DbParameterInfoList();

        /// <summary>
        /// 条件中的参数列表
        /// </summary>
        public DbParameterInfoList DbParameterInfoList
        {
            get { return _dbParameterInfoList; }
        }

        /// <summary>
        /// 追加条件
        /// </summary>
        /// <param name="condition">条件语句</param>
        /// <returns>当前过滤条件</returns>
        public DbFilter Append(string condition)
        {
            // Fragments are joined exactly as given, so callers must supply their own spaces and
            // And/Or keywords between them.
            _condition.Append(condition);
            return this;
        }

        /// <summary>
        /// 添加条件参数
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        /// <param name="parameterValue">参数值</param>
        /// <param name="parameterDbType">参数类型</param>
        /// <param name="parameterSize">参数长度</param>
        public void AddDbParameter(string parameterName, object parameterValue, DbType parameterDbType, int? parameterSize)
        {
            _dbParameterInfoList.AddParameter(parameterName, parameterValue, parameterDbType, parameterSize);
        }

        /// <summary>
        /// 条件语句
        /// </summary>
        public override string ToString()
        {
            return _condition.ToString();
        }
    }
}
