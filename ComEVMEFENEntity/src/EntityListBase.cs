/*
 * A DataTable base whose subclasses supply the field list, mapping table name and primary keys
 * through the abstract Set methods. The matching properties call those methods lazily on read, and
 * call them again while the backing field stays null or empty. ListBaseFields caches the field
 * names taken from BaseFields until ResetListFields rebuilds them.
 */
using System.Collections.Generic;
using System.Data;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// 实体的DataTable基类
    /// </summary>
    public abstract class EntityListBase : DataTable
    {

        /// <summary>
        /// Set by the subclass in SetBaseFields; the getter below calls that method again on every
        /// read while this stays null.
        /// </summary>
        protected BaseFields _baseFields;

        /// <summary>
        /// 获取基本信息字段列表
        /// </summary>
        public BaseFields BaseFields
        {
            get { if (_baseFields == null) SetBaseFields(); return _baseFields; }
        }

        /// <summary>
        /// 获取映射数据库表
        /// </summary>
        public string MappingTableName
        {
            // Each read copies the name into DataTable.TableName, so TableName matches the mapping
            // only after this property has been read once.
            get { if (string.IsNullOrEmpty(_mappingTableName)) { SetMappingTableName(); } TableName = _mappingTableName; return _mappingTableName; }
        }
        protected string _mappingTableName = string.Empty;
        protected string[] _primaryKeys;
        /// <summary>
        /// 主键
        /// </summary>
        public string[] PrimaryKeys
        {
            // A null or zero-length array makes every read call SetPrimaryKeys again.
            get { if (_primaryKeys == null || _primaryKeys.Length == 0) { SetPrimaryKeys(); } return _primaryKeys; }
        }
        private List<string> _listBaseFields = null;

        public abstract void SetBaseFields();
        public abstract void SetMappingTableName();
        public abstract void SetPrimaryKeys();

        /// <summary>
        /// 返回属性列（主要协助写print的js代码）
        /// </summary>
        public List<string> ListBaseFields
        {
            get {
                // The list is built once, so later changes to BaseFields stay hidden until
                // ResetListFields runs.
                if (_listBaseFields == null) {
                    _listBaseFields = new List<string>();
                    foreach (var field in BaseFields) {
                        _listBaseFields.Add(field.FieldName);
                    }
                }
                return _listBaseFields; }
        }

        /// <summary>
        /// Kept apart from Rows.Count; only the setter changes it.
        /// </summary>
        private int _total = 0;

        /// <summary>
        /// 排序总计（查询语句中使用OVER函数取总行数）
        /// </summary>
        public int Total
        {
            get
            {
                return _total;
            }
            set
            {
                _total = value;
            }
        }

        public void ResetListFields()
        {
            _listBaseFields = new List<string>();
            foreach (var field in BaseFields)
            {
                _listBaseFields.Add(field.FieldName);
            }
        }

        /// <summary>
        /// 设置指定数据行指定字段的值（能做到在多属性的情况下只使用一个方法实现）
        /// </summary>
        /// <param name="index">行号</param>
        /// <param name="name">字段名</param>
        /// <param name="value">值</param>
        public abstract void SetValue(int index, string name, object value);
        /// <summary>
        /// 获取指定数据行指定字段的值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public abstract object GetValue(int index, string name);
    }
}
