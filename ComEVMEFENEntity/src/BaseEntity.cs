/*
 * Maps the public properties of derived entity classes onto a database table and builds INSERT,
 * UPDATE, DELETE and SELECT statements from them by reflection. The table name, field metadata and
 * key names come from three abstract setters, which the TableName, BaseFields and PrimaryKeys
 * getters call when their backing fields are empty. The many overloads only turn a field list
 * (comma text, array, include or exclude) into a List<string> and pass it to a few builders. Each
 * builder looks every property up in BaseFields and writes either a quoted literal or a named
 * parameter, chosen by column type. The execute wrappers hand the built DbSqlAndParam to a new
 * DataBase, and the serializer methods wrap a JSON row in a table envelope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// None of the fields declared in this class carries DataMember, so under DataContract
    /// serialization rules none of them is part of the contract.
    /// </summary>
    [DataContract]
    public abstract class BaseEntity
    {
        /// <summary>
        /// An empty value means the name is not set yet: TableName calls SetTableName whenever this
        /// is null or empty, so it calls it again on every read until an implementation assigns a
        /// non-empty name.
        /// </summary>
        protected string _tableName = string.Empty;
        /// <summary>
        /// Filled only by the derived SetBaseFields; the getter returns this field right after that
        /// call, so an implementation that does not assign it leaves BaseFields null and every
        /// builder fails on its first lookup.
        /// </summary>
        protected BaseFields _baseFields;
        /// <summary>
        /// A null or zero-length array both count as not set, and the PrimaryKeys getter calls
        /// SetPrimaryKeys again in either case.
        /// </summary>
        protected string[] _primaryKeys;
        /// <summary>
        /// Cached list of Field.FieldName values, built lazily by ListBaseFields; the getter hands
        /// out this same instance, so a caller who changes it changes the cache.
        /// </summary>
        private List<string> _listBaseFields = null;

        /// <summary>
        /// The three setters are never called from the constructor, only from the lazy getters, so
        /// an implementation must assign the matching protected field itself; the getters read it
        /// straight back after the call.
        /// </summary>
        public abstract void SetBaseFields();
        public abstract void SetTableName();
        public abstract void SetPrimaryKeys();

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseEntity(string tableName, string[] primaryKeys)
        {
            // A null or empty table name or key array is allowed here, since the getters then fall
            // back to SetTableName and SetPrimaryKeys on first use.
            _tableName = tableName;
            _primaryKeys = primaryKeys;
        }

        #region 基础属性
        /// <summary>
        /// 得到实体的基础数据库字段
        /// </summary>
        public BaseFields BaseFields
        {
            get
            {
                // Reading BaseFields is the only path that calls SetBaseFields, so all builders
                // below trigger it on first use rather than at construction.
                if (_baseFields == null)
                {
                    SetBaseFields();
                }
                return _baseFields;
            }
        }

        /// <summary>
        /// 得到实体的表名
        /// </summary>
        public string TableName
        {
            get
            {
                if (String.IsNullOrEmpty(_tableName))
                {
                    SetTableName();
                }
                return _tableName;
            }
        }

        /// <summary>
        /// 得到实体的Primary Keys
        /// </summary>
        public string[] PrimaryKeys
        {
            get
            {
                // An empty array counts as not set, just like null, so an entity with no keys
                // calls SetPrimaryKeys on every read.
                if (_primaryKeys == null || _primaryKeys.Length < 1)
                {
                    SetPrimaryKeys();
                }
                return _primaryKeys;
            }
        }


        /// <summary>
        /// 得到实体的基础数据库字段名集合
        /// </summary>
        public List<string> ListBaseFields
        {
            get
            {
                // The list is created once and then only refilled in place, so earlier callers
                // holding the reference see the new contents.
                if (_listBaseFields == null)
                {
                    _listBaseFields = new List<string>();
                }
                // The cache is rebuilt only when the number of names differs from
                // BaseFields.Count(), which enumerates the fields each time; a change that keeps
                // the count the same keeps the old names until ResetListFields runs.
                if (_listBaseFields.Count != BaseFields.Count())
                {
                    _listBaseFields.Clear();
                    // The cache holds Field.FieldName values, while the builders compare list
                    // entries with property names, so the default all-fields path relies on each
                    // property being named like its column.
                    foreach (Field field in BaseFields)
                    {
                        _listBaseFields.Add(field.FieldName);
                    }
                }
                return _listBaseFields;
            }
        }

        /// <summary>
        /// 重新加载以对刷列字段
        /// </summary>
        public void ResetListFields()
        {
            // A new list is assigned instead of clearing the old one, so a list already handed out
            // by ListBaseFields keeps its previous contents.
            _listBaseFields = new List<string>();
            foreach (Field field in BaseFields)
            {
                _listBaseFields.Add(field.FieldName);
            }
        }


        #endregion

        #region 反射

        /// <summary>
        /// 创建对象的实例
        /// </summary>
        public T CreateInstance<T>() where T : BaseEntity
        {
            // Looks the type up by full name in its own assembly and calls its public
            // parameterless constructor; BaseEntity only declares a two-argument constructor, so a
            // derived type without a parameterless one makes this call throw.
            Type t = typeof(T);
            return (T)t.Assembly.CreateInstance(t.FullName);
        }
        #endregion

        #region 基础方法
        #region Insert base method

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <returns>受影响行数</returns> 
        public int Insert()
        {
            try
            {
                // Passes the cached list itself; the builder only reads it, so the cache is not
                // changed by inserting.
                return Insert(ListBaseFields);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="fields">插入字段队列，用逗号分隔</param>
        /// <returns>受影响行数</returns> 
        public int Insert(string fields)
        {
            try
            {
                int recordCount = 0;
                // A null or empty string falls back to inserting every base field.
                if (string.IsNullOrEmpty(fields))
                {
                    recordCount = Insert();
                }
                else
                {
                    // Splits on commas and trims each name, so "Name, Age" becomes the two entries
                    // Name and Age; an empty piece such as the one after a trailing comma stays in
                    // the list but matches no property.
                    string[] strs = fields.Split(',');
                    List<string> insertFields = new List<string>();
                    foreach (string str in strs)
                    {
                        insertFields.Add(str.Trim());
                    }
                    recordCount = Insert(insertFields);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="fields">更新字段队列</param>
        /// <param name="IsIn">fields是否为插入字段，false为排除插入字段</param>
        /// <returns>受影响行数</returns>
        public int Insert(string fields, bool isIn)
        {
            try
            {
                int recordCount = 0;
                // An empty string ignores isIn entirely, so even an exclude request with no names
                // inserts every field.
                if (string.IsNullOrEmpty(fields))
                {
                    recordCount = Insert();
                }
                else
                {
                    string[] strs = fields.Split(',');
                    List<string> insertFields = new List<string>();
                    foreach (string str in strs)
                    {
                        insertFields.Add(str.Trim());
                    }
                    recordCount = Insert(insertFields, isIn);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="fields">插入字段队列</param>
        /// <returns>受影响行数</returns>
        public int Insert(string[] fields)
        {
            try
            {
                int recordCount = 0;
                // A null or empty array falls back to all fields; a null element in a non-empty
                // array throws on Trim.
                if (fields == null || fields.Length < 1)
                {
                    recordCount = Insert();
                }
                else
                {
                    List<string> insertFields = new List<string>();
                    foreach (string str in fields)
                    {
                        insertFields.Add(str.Trim());
                    }
                    recordCount = Insert(insertFields);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="fields">插入字段队列</param>
        /// <param name="IsIn">fields是否为插入字段，false为排除插入字段</param>
        /// <returns>受影响行数</returns>
        public int Insert(string[] fields, bool isIn)
        {
            try
            {
                int recordCount = 0;
                // Same normalization as the string overload, but the names come from an array;
                // each is trimmed before the isIn decision.
                if (fields == null || fields.Length < 1)
                {
                    recordCount = Insert();
                }
                else
                {
                    List<string> insertFields = new List<string>();
                    foreach (string str in fields)
                    {
                        insertFields.Add(str.Trim());
                    }
                    recordCount = Insert(insertFields, isIn);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="insertFields">插入字段集合</param>
        /// <returns>受影响行数</returns>
        public int Insert(List<string> insertFields, bool isIn)
        {
            try
            {
                int recordCount = 0;
                // Null or empty input inserts all fields, whatever isIn says.
                if (insertFields == null || insertFields.Count < 1)
                {
                    recordCount = Insert();
                }
                else
                {
                    if (isIn)
                    {
                        recordCount = Insert(insertFields);
                    }
                    else
                    {
                        // Copies ListBaseFields before removing names so the cached list is not
                        // changed; with base fields Id, Name, Age and exclusions Age, the final
                        // list is Id, Name.
                        List<string> finalInsertFields = new List<string>();
                        foreach (string baseField in ListBaseFields)
                        {
                            finalInsertFields.Add(baseField);
                        }
                        foreach (string field in insertFields)
                        {
                            // List.Remove drops only the first match and ignores names that are
                            // absent, so misspelt exclusions are skipped.
                            finalInsertFields.Remove(field.Trim());
                        }
                        // If every field was excluded the list is empty, and InsertToSql then
                        // replaces an empty list with all base fields, so the insert writes every
                        // column.
                        recordCount = Insert(finalInsertFields);
                    }
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="insertFields">插入字段集合</param>
        /// <returns>受影响行数</returns>
        public int Insert(List<string> insertFields)
        {
            try
            {
                // A new DataBase is created for every call; the returned number is whatever
                // ExecuteNonQuery reports for the built statement.
                DataBase db = new DataBase();
                return db.ExecuteNonQuery(InsertToSql(insertFields));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取插入语句和参数
        /// </summary>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam InsertToSql()
        {
            try
            {
                // The no-argument form builds the statement for every base field and executes
                // nothing.
                return InsertToSql(ListBaseFields);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取插入语句和参数
        /// </summary>
        /// <param name="fields">插入字段队列</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam InsertToSql(string insertFields)
        {
            try
            {
                DbSqlAndParam dbSql = null;
                // A null or empty string builds the statement for every base field; otherwise the
                // names are split on commas and trimmed, just as Insert(string) does.
                if (string.IsNullOrEmpty(insertFields))
                {
                    dbSql = InsertToSql(ListBaseFields);
                }
                else
                {
                    string[] strs = insertFields.Split(',');
                    List<string> fieldsList = new List<string>();
                    foreach (string str in strs)
                    {
                        fieldsList.Add(str.Trim());
                    }
                    dbSql = InsertToSql(fieldsList);
                }
                return dbSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取插入语句和参数
        /// </summary>
        /// <param name="insertFields">插入字段集合</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam InsertToSql(List<string> insertFields)
        {
            try
            {
                // Both null and an empty list mean all base fields; this is also where a fully
                // excluded list from the exclude overloads becomes a full insert.
                if (insertFields == null || insertFields.Count < 1)
                {
                    insertFields = ListBaseFields;
                }
                //遍历属性，为字段赋值 PropertyInfo为属性反射信息
                PropertyInfo[] properties = this.GetType().GetProperties();
                //用于拼接最终插入SQL
                StringBuilder insertSql = new StringBuilder();
                // Columns and values are built in two separate buffers in the same loop pass, so
                // the nth column always pairs with the nth value.
                StringBuilder Values = new StringBuilder();
                DbParameterInfoList dbParams = new DbParameterInfoList();
                // Columns appear in the order GetProperties returns the properties, not in the
                // order of insertFields, and every column comes from a property of this object.
                foreach (PropertyInfo propertyInfo in properties)
                {
                    // The list is matched against property names, so a name that matches no
                    // property is silently ignored.
                    if (!insertFields.Contains(propertyInfo.Name))
                    {
                        continue;
                    }
                    // A null lookup is treated as a property that is not a column, which skips the
                    // class's own properties such as TableName or ListBaseFields.
                    Field field = this.BaseFields[propertyInfo.Name];
                    if (field == null)
                    { continue; }
                    object value = propertyInfo.GetValue(this, null);
                    insertSql.Append("[").Append(field.FieldName).Append("],");
                    // A key property that is null gets a new value from Utils.GetNewGuid; either
                    // way its value is written back through SetValue as a string, so key
                    // properties must accept a string.
                    if (field.IsPrimaryKey)
                    {
                        if (value == null)
                        { value = Utils.GetNewGuid(); }
                        // After this the entity holds the key value that was inserted, so a caller
                        // can read the generated key straight after Insert.
                        propertyInfo.SetValue(this, value.ToString(), null);
                    }
                    // Null and DBNull become the SQL keyword Null without a parameter, for every
                    // column type.
                    if (value == null || value == System.DBNull.Value)
                    {
                        Values.Append("Null").Append(",");
                        continue;
                    }
                    //判断字段类型
                    string InsertValue = value.ToString().Trim().Replace("'", "''");
                    // The type names are compared exactly, so the Field metadata must give
                    // lower-case type names for any branch to match; other spellings fall through
                    // to the quoted-literal branch.
                    if (field.FieldType == "datetime" ||
                        field.FieldType == "smalldatetime")
                    {
                        // The string tests run first and stop at a match, so blank text never
                        // reaches Convert.ToDateTime; any other text that does not parse as a date
                        // throws a FormatException, and any date whose day is 0001-01-01 is stored
                        // as Null.
                        if (string.IsNullOrWhiteSpace(InsertValue) || InsertValue == "0001-1-1 0:00:00" || InsertValue == "0001/1/1 0:00:00"
                            || Convert.ToDateTime(InsertValue).ToString("yyyy-MM-dd") == "0001-01-01"
                            )
                        {
                            Values.Append("Null,");
                        }
                        else
                        {
                            // The value is parsed again and rewritten as yyyy-MM-dd HH:mm:ss in
                            // quotes, so fractions of a second are dropped.
                            Values.Append("'").Append(Convert.ToDateTime(InsertValue).ToString("yyyy-MM-dd HH:mm:ss")).Append("'").Append(",");
                        }
                        continue;
                    }
                    else if (field.FieldType == "bigint" ||
                       field.FieldType == "decimal" ||
                       field.FieldType == "float" ||
                       field.FieldType == "int" ||
                       field.FieldType == "money" ||
                       field.FieldType == "numeric" ||
                       field.FieldType == "real" ||
                       field.FieldType == "smallint" ||
                       field.FieldType == "smallmoney")
                    {
                        // The parameter name is the provider prefix plus "p_" plus the column
                        // name, so a column Age gives ParameterPrefix + "p_Age"; it goes into the
                        // VALUES list as a placeholder and is bound with its DbType and
                        // FieldLength.
                        string paramName = DbHelper.ParameterPrefix + "p_" + field.FieldName;
                        Values.Append(paramName).Append(",");
                        dbParams.AddParameter(paramName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        continue;
                    }
                    else if (field.FieldType == "binary" ||
                             field.FieldType == "bit" ||
                             field.FieldType == "image" ||
                             field.FieldType == "sql_variant" ||
                             field.FieldType == "tinyint" ||
                             field.FieldType == "uniqueidentifier" ||
                             field.FieldType == "varbinary")
                    {
                        // Binary, bit, GUID and similar types are bound as parameters in exactly
                        // the same way as the numeric types.
                        string paramName = DbHelper.ParameterPrefix + "p_" + field.FieldName;
                        Values.Append(paramName).Append(",");
                        dbParams.AddParameter(paramName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        continue;
                    }
                    else
                    {
                        // Every other type is written as a quoted literal; blank text or the exact
                        // words "null" and "Null" store SQL Null, so a text property holding
                        // "null" is not stored as that word.
                        if (string.IsNullOrWhiteSpace(InsertValue) || InsertValue == "null" || InsertValue == "Null")
                        {
                            Values.Append("Null,");
                        }
                        else
                            Values.Append("'").Append(InsertValue).Append("',");
                    }
                }
                // Drops the trailing comma from both buffers; if no property matched, both are
                // empty and Remove with index -1 throws ArgumentOutOfRangeException.
                insertSql.Remove(insertSql.Length - 1, 1);
                Values.Remove(Values.Length - 1, 1);
                // The template receives the table name, the column list and the value list in that
                // order, together with any parameters collected for numeric and binary columns.
                return new DbSqlAndParam(string.Format(DbHelper.InsertStatementTemplate, TableName, insertSql.ToString(), Values.ToString()), dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Update base method

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <returns>受影响行数</returns>
        public int Update()
        {
            try
            {
                // Updates every base field by the primary key values of this object.
                return Update(ListBaseFields);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="fields">更新字段队列</param>
        /// <returns>受影响行数</returns>
        public int Update(string fields)
        {
            try
            {
                int recordCount = 0;
                // A null or empty string updates every base field; otherwise the names are split
                // on commas and trimmed.
                if (string.IsNullOrEmpty(fields))
                {
                    recordCount = Update();
                }
                else
                {
                    string[] strs = fields.Split(',');
                    List<string> updateFields = new List<string>();
                    foreach (string str in strs)
                    {
                        updateFields.Add(str.Trim());
                    }
                    recordCount = Update(updateFields);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="fields">更新字段队列</param>
        /// <param name="isIn">fields是否为更新字段，false为排除更新字段</param>
        /// <returns>受影响行数</returns>
        public int Update(string fields, bool isIn)
        {
            try
            {
                int recordCount = 0;
                // An empty string ignores isIn, so it updates all fields even for an exclude
                // request.
                if (string.IsNullOrEmpty(fields))
                {
                    recordCount = Update();
                }
                else
                {
                    string[] strs = fields.Split(',');
                    List<string> updateFields = new List<string>();
                    foreach (string str in strs)
                    {
                        updateFields.Add(str.Trim());
                    }
                    recordCount = Update(updateFields, isIn);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="fields">更新字段队列</param>
        /// <returns>受影响行数</returns>
        public int Update(string[] fields)
        {
            try
            {
                int recordCount = 0;
                // A null or empty array means all fields; array elements are trimmed before use.
                if (fields == null || fields.Length < 1)
                {
                    recordCount = Update();
                }
                else
                {
                    List<string> updateFields = new List<string>();
                    foreach (string str in fields)
                    {
                        updateFields.Add(str.Trim());
                    }
                    recordCount = Update(updateFields);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="fields">更新字段队列</param>
        /// <param name="IsIn">fields是否为更新字段，false为排除更新字段</param>
        /// <returns>受影响行数</returns>
        public int Update(string[] fields, bool isIn)
        {
            try
            {
                int recordCount = 0;
                // Same as the string overload with isIn, but with the names taken from an array.
                if (fields == null || fields.Length < 1)
                {
                    recordCount = Update();
                }
                else
                {
                    List<string> updateFields = new List<string>();
                    foreach (string str in fields)
                    {
                        updateFields.Add(str.Trim());
                    }
                    recordCount = Update(updateFields, isIn);
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="updateFields">更新字段集合</param>
        /// <param name="IsIn">updateFields是否为更新字段，false为排除更新字段</param>
        /// <returns>受影响行数</returns>
        public int Update(List<string> updateFields, bool isIn)
        {
            try
            {
                int recordCount = 0;
                // Null or empty input updates all fields, whatever isIn says.
                if (updateFields == null || updateFields.Count < 1)
                {
                    recordCount = Update();
                }
                else
                {
                    if (isIn)
                    {
                        recordCount = Update(updateFields);
                    }
                    else
                    {
                        // The exclude branch copies the cached names so the cache is not changed;
                        // if every field is removed, UpdateToSql treats the empty list as all
                        // fields.
                        List<string> finalUpdateFields = new List<string>();
                        foreach (string baseField in ListBaseFields)
                        {
                            finalUpdateFields.Add(baseField);
                        }
                        foreach (string field in updateFields)
                        {
                            finalUpdateFields.Remove(field.Trim());
                        }
                        recordCount = Update(finalUpdateFields);
                    }
                }
                return recordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="updateFields">更新字段集合</param>
        /// <returns>受影响行数</returns> 
        public int Update(List<string> updateFields)
        {
            try
            {
                // Executes the key-based statement from UpdateToSql(List<string>), so it throws
                // before reaching the database when a key is empty or no column is left to set.
                DataBase db = new DataBase();
                return db.ExecuteNonQuery(UpdateToSql(updateFields));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="updateFields">更新字段</param>
        /// <param name="objVal">更新的值，判断是否为NULL值，如果为""、"null"、"Null"、"0001-01-01 00:00:00"、"0001/01/01 00:00:00"、DBNull.Value则认为是NULL值</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        public int Update(string updateFields, object[] objVal, DbFilter dbFilter)
        {
            try
            {
                // Column names and values come from the arguments, not from the entity's
                // properties; only the filter decides which rows change.
                DataBase db = new DataBase();
                return db.ExecuteNonQuery(UpdateToSql(updateFields, objVal, dbFilter));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql()
        {
            try
            {
                // Builds the key-based statement for all base fields and executes nothing.
                return UpdateToSql(ListBaseFields);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段队列</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(string updateFields)
        {
            try
            {
                DbSqlAndParam dbSql = null;
                // A null or empty string builds the statement for all base fields.
                if (string.IsNullOrEmpty(updateFields))
                {
                    dbSql = UpdateToSql(ListBaseFields);
                }
                else
                {
                    string[] strs = updateFields.Split(',');
                    List<string> fieldsList = new List<string>();
                    foreach (string str in strs)
                    {
                        fieldsList.Add(str.Trim());
                    }
                    dbSql = UpdateToSql(fieldsList);
                }
                return dbSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段队列</param>
        /// <param name="isIn">updateFields是否为更新字段，false为排除更新字段</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(string fields, bool isIn)
        {
            try
            {
                DbSqlAndParam dbSql = null;
                // An empty string ignores isIn and builds the statement for all fields.
                if (string.IsNullOrEmpty(fields))
                {
                    dbSql = UpdateToSql();
                }
                else
                {
                    string[] strs = fields.Split(',');
                    List<string> updateFields = new List<string>();
                    foreach (string str in strs)
                    {
                        updateFields.Add(str.Trim());
                    }
                    dbSql = UpdateToSql(updateFields, isIn);
                }
                return dbSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段队列</param>
        /// <param name="IsIn">updateFields是否为更新字段，false为排除更新字段</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(List<string> updateFields, bool isIn)
        {
            try
            {
                DbSqlAndParam dbSql = null;
                // Null or empty input means all base fields; otherwise isIn chooses between using
                // the names directly and using every other base field.
                if (updateFields == null || updateFields.Count < 1)
                {
                    dbSql = UpdateToSql();
                }
                else
                {
                    if (isIn)
                    {
                        dbSql = UpdateToSql(updateFields);
                    }
                    else
                    {
                        // Copies ListBaseFields before removing names, so the cached list keeps
                        // all names.
                        List<string> finalUpdateFields = new List<string>();
                        foreach (string baseField in ListBaseFields)
                        {
                            finalUpdateFields.Add(baseField);
                        }
                        foreach (string field in updateFields)
                        {
                            finalUpdateFields.Remove(field.Trim());
                        }
                        dbSql = UpdateToSql(finalUpdateFields);
                    }
                }
                return dbSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段集合</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(List<string> updateFields)
        {
            try
            {
                // Null or an empty list means every base field, which also catches a list emptied
                // by excluding every name.
                if (updateFields == null || updateFields.Count < 1)
                {
                    updateFields = ListBaseFields;
                }
                //遍历属性，为字段赋值 PropertyInfo为属性反射信息
                PropertyInfo[] properties = this.GetType().GetProperties();
                //用于拼接最终更新SQL
                StringBuilder updateSql = new StringBuilder();
                // The WHERE clause is built only from primary key properties of this object, so
                // the statement changes at most the row or rows with these key values.
                StringBuilder whereCondition = new StringBuilder();
                DbParameterInfoList dbParams = new DbParameterInfoList();
                foreach (PropertyInfo propertyInfo in properties)
                {
                    // The BaseFields lookup comes before the list test because a primary key must
                    // be handled even when it is not in updateFields.
                    Field field = this.BaseFields[propertyInfo.Name];
                    if (field == null)
                    { continue; }
                    // Key columns are always taken in, and never reach the SET list; they only go
                    // into the WHERE clause.
                    if (!(updateFields.Contains(propertyInfo.Name) || field.IsPrimaryKey))
                    {
                        continue;
                    }
                    object value = propertyInfo.GetValue(this, null);
                    if (field.IsPrimaryKey)
                    {
                        // Any key that is null, DBNull or blank stops the build, so a statement is
                        // only produced when every key has a value.
                        if (value == null || value == System.DBNull.Value || string.IsNullOrEmpty(value.ToString().Trim()))
                        {
                            throw new Exception("参数错误！原因：更新时，主键值可能为空！");
                        }
                        // Key values are written as quoted literals with quotes doubled, not as
                        // parameters; two keys give " [Id] = '5' And [Ver] = '2' And" before the
                        // trailing " And" is cut.
                        whereCondition.Append(" [").Append(field.FieldName).Append("] = '").Append(value.ToString().Replace("'", "''")).Append("' And");
                        continue;
                    }
                    // A null or DBNull property sets the column to SQL Null whatever its type.
                    if (value == null || value == System.DBNull.Value)
                    {
                        updateSql.Append("[").Append(field.FieldName).Append("]=Null,");
                        continue;
                    }
                    //判断字段类型
                    string updateValue = value.ToString().Trim().Replace("'", "''");
                    if (field.FieldType == "datetime" ||
                        field.FieldType == "smalldatetime")
                    {
                        // Blank text and the zero-date strings are checked first; other unparsable
                        // text makes Convert.ToDateTime throw, and any date whose day is
                        // 0001-01-01 is written as Null.
                        if (string.IsNullOrWhiteSpace(updateValue) || updateValue == "0001-1-1 0:00:00" || updateValue == "0001/1/1 0:00:00"
                            || Convert.ToDateTime(updateValue).ToString("yyyy-MM-dd") == "0001-01-01"
                            )
                        {
                            updateSql.Append("[").Append(field.FieldName).Append("]=Null,");
                        }
                        else
                        {
                            updateSql.Append("[").Append(field.FieldName).Append("]='").Append(Convert.ToDateTime(updateValue).ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
                        }
                        continue;
                    }
                    else if (field.FieldType == "bigint" ||
                       field.FieldType == "decimal" ||
                       field.FieldType == "float" ||
                       field.FieldType == "int" ||
                       field.FieldType == "money" ||
                       field.FieldType == "numeric" ||
                       field.FieldType == "real" ||
                       field.FieldType == "smallint" ||
                       field.FieldType == "smallmoney")
                    {
                        // Parameter names follow the same prefix plus "p_" plus column scheme as
                        // inserts, so each column gets exactly one parameter per statement.
                        string paramName = DbHelper.ParameterPrefix + "p_" + field.FieldName;
                        updateSql.Append("[").Append(field.FieldName).Append("]=").Append(paramName).Append(",");
                        //添加DBPrameter
                        dbParams.AddParameter(paramName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        continue;
                    }
                    else if (field.FieldType == "binary" ||
                         field.FieldType == "bit" ||
                         field.FieldType == "image" ||
                         field.FieldType == "sql_variant" ||
                         field.FieldType == "tinyint" ||
                         field.FieldType == "uniqueidentifier" ||
                         field.FieldType == "varbinary")
                    {
                        string paramName = DbHelper.ParameterPrefix + "p_" + field.FieldName;
                        updateSql.Append("[").Append(field.FieldName).Append("]=").Append(paramName).Append(",");
                        //添加DBPrameter
                        dbParams.AddParameter(paramName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        continue;
                    }
                    else
                    {
                        // Text columns store SQL Null for blank text and for the exact words
                        // "null" or "Null".
                        if (string.IsNullOrWhiteSpace(updateValue) || updateValue == "null" || updateValue == "Null")
                        {
                            updateSql.Append("[").Append(field.FieldName).Append("]=Null,");
                        }
                        else
                            updateSql.Append("[").Append(field.FieldName).Append("]='").Append(updateValue).Append("',");
                    }

                }
                // Thrown when nothing but key columns, or no column at all, matched the list,
                // since a SET clause cannot be empty.
                if (updateSql.Length == 0)
                {
                    throw new Exception("参数错误！原因：更新时，可能没有指定要更新的字段！");
                }
                // Thrown when BaseFields marks no property as a primary key, so there is no WHERE
                // clause to build.
                if (whereCondition.Length == 0)
                {
                    throw new Exception("参数错误！原因：更新时，可能没有指定要更新的过滤条件！");
                }
                updateSql.Remove(updateSql.Length - 1, 1);
                // Cuts the last four characters, " And", from the key conditions; the trailing
                // comma of the SET list was removed just before.
                whereCondition.Remove(whereCondition.Length - 4, 4);
                // The update template receives the table name, the SET list and the key conditions
                // in that order.
                return new DbSqlAndParam(string.Format(DbHelper.UpdateStatementTemplate, TableName, updateSql.ToString(), whereCondition.ToString()), dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="updateFields">更新字段集合，以“，”分隔</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        /// <returns>受影响行数</returns>
        public int Update(string updateFields, DbFilter dbFilter)
        {
            try
            {
                // Uses the caller's filter as the WHERE clause instead of this object's keys.
                DataBase db = new DataBase();
                return db.ExecuteNonQuery(UpdateToSql(updateFields, dbFilter));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新数据 
        /// </summary>
        /// <param name="updateFields">更新字段集合，以“，”分隔</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        /// <param name="isIn">updateFields是否为更新字段，false为排除更新字段</param>
        /// <returns>受影响行数</returns>
        public int Update(string updateFields, DbFilter dbFilter, bool isIn)
        {
            try
            {
                // Same as the filter overload above, with isIn choosing whether the names are the
                // columns to set or the columns to leave out.
                DataBase db = new DataBase();
                return db.ExecuteNonQuery(UpdateToSql(updateFields, dbFilter, isIn));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段集合，以“，”分隔</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(string updateFields, DbFilter dbFilter)
        {
            try
            {
                DbSqlAndParam dbSql = null;
                // A null or empty string sets every base field on the rows the filter matches.
                if (string.IsNullOrEmpty(updateFields))
                {
                    dbSql = UpdateToSql(ListBaseFields, dbFilter);
                }
                else
                {
                    string[] strs = updateFields.Split(',');
                    List<string> updates = new List<string>();
                    foreach (string str in strs)
                    {
                        updates.Add(str.Trim());
                    }
                    dbSql = UpdateToSql(updates, dbFilter);
                }
                return dbSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段集合，以“，”分隔</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        /// <param name="isIn">updateFields是否为更新字段，false为排除更新字段</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(string updateFields, DbFilter dbFilter, bool isIn)
        {
            try
            {
                DbSqlAndParam dbSql = null;
                // An empty string ignores isIn and sets every base field.
                if (string.IsNullOrEmpty(updateFields))
                {
                    dbSql = UpdateToSql(ListBaseFields, dbFilter);
                }
                else
                {
                    string[] strs = updateFields.Split(',');
                    List<string> updates = new List<string>();
                    foreach (string str in strs)
                    {
                        updates.Add(str.Trim());
                    }
                    dbSql = UpdateToSql(updates, dbFilter, isIn);
                }
                return dbSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段集合</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        /// <param name="isIn">updateFields是否为更新字段，false为排除更新字段</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(List<string> updateFields, DbFilter dbFilter, bool isIn)
        {
            try
            {
                DbSqlAndParam dbSql = null;
                // Null or empty input sets all base fields; otherwise isIn chooses between the
                // given names and all other base fields.
                if (updateFields == null || updateFields.Count < 1)
                {
                    dbSql = UpdateToSql(ListBaseFields, dbFilter);
                }
                else
                {
                    if (isIn)
                    {
                        dbSql = UpdateToSql(updateFields, dbFilter);
                    }
                    else
                    {
                        // Excluded names are removed from a copy of the cache; if none remain, the
                        // two-argument builder treats the empty list as all fields.
                        List<string> finalUpdateFields = new List<string>();
                        foreach (string baseField in ListBaseFields)
                        {
                            finalUpdateFields.Add(baseField);
                        }
                        foreach (string field in updateFields)
                        {
                            finalUpdateFields.Remove(field.Trim());
                        }
                        dbSql = UpdateToSql(finalUpdateFields, dbFilter);
                    }
                }
                return dbSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(List<string> updateFields, DbFilter dbFilter)
        {
            try
            {
                // Null or empty means all base fields; primary keys get no special handling here,
                // so a key in the list is written into SET like any other column.
                if (updateFields == null || updateFields.Count < 1)
                {
                    updateFields = ListBaseFields;
                }
                //遍历属性，为字段赋值 PropertyInfo为属性反射信息
                PropertyInfo[] properties = this.GetType().GetProperties();
                //用于拼接最终更新SQL
                StringBuilder updateSql = new StringBuilder();
                // Only properties named in updateFields and found in BaseFields are written, in
                // property order.
                foreach (PropertyInfo propertyInfo in properties)
                {
                    //如果是没有规定要更新的字段，跳过
                    if (!updateFields.Contains(propertyInfo.Name))
                    {
                        continue;
                    }
                    Field field = this.BaseFields[propertyInfo.Name];
                    if (field == null)
                    { continue; }
                    object value = propertyInfo.GetValue(this, null);
                    if (value == null || value == System.DBNull.Value)
                    {
                        updateSql.Append("[").Append(field.FieldName).Append("]=Null,");
                        continue;
                    }
                    //判断字段类型
                    string updateValue = value.ToString().Trim().Replace("'", "''");
                    if (field.FieldType == "datetime" ||
                        field.FieldType == "smalldatetime")
                    {
                        // Same date rules as the key-based builder: blank or zero dates become
                        // Null, other text must parse or Convert.ToDateTime throws.
                        if (string.IsNullOrWhiteSpace(updateValue) || updateValue == "0001-1-1 0:00:00" || updateValue == "0001/1/1 0:00:00"
                            || Convert.ToDateTime(updateValue).ToString("yyyy-MM-dd") == "0001-01-01"
                            )
                        {
                            updateSql.Append("[").Append(field.FieldName).Append("]=Null,");
                        }
                        else
                        {
                            updateSql.Append("[").Append(field.FieldName).Append("]='").Append(Convert.ToDateTime(updateValue).ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
                        }
                        continue;
                    }
                    else if (field.FieldType == "bigint" ||
                       field.FieldType == "decimal" ||
                       field.FieldType == "float" ||
                       field.FieldType == "int" ||
                       field.FieldType == "money" ||
                       field.FieldType == "numeric" ||
                       field.FieldType == "real" ||
                       field.FieldType == "smallint" ||
                       field.FieldType == "smallmoney")
                    {
                        string paramName = DbHelper.ParameterPrefix + "p_" + field.FieldName;
                        updateSql.Append("[").Append(field.FieldName).Append("]=").Append(paramName).Append(",");
                        //添加DBPrameter
                        dbFilter.AddDbParameter(paramName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        continue;
                    }
                    else if (field.FieldType == "binary" ||
                         field.FieldType == "bit" ||
                         field.FieldType == "image" ||
                         field.FieldType == "sql_variant" ||
                         field.FieldType == "tinyint" ||
                         field.FieldType == "uniqueidentifier" ||
                         field.FieldType == "varbinary")
                    {
                        string paramName = DbHelper.ParameterPrefix + "p_" + field.FieldName;
                        updateSql.Append("[").Append(field.FieldName).Append("]=").Append(paramName).Append(",");
                        //添加DBPrameter
                        dbFilter.AddDbParameter(paramName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        continue;
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(updateValue) || updateValue == "null" || updateValue == "Null")
                        {
                            updateSql.Append("[").Append(field.FieldName).Append("]=Null,");
                        }
                        else
                            updateSql.Append("[").Append(field.FieldName).Append("]='").Append(updateValue).Append("',");
                    }
                }
                // Checked before the filter, so an empty SET list is reported even when the filter
                // is also empty.
                if (updateSql.Length == 0)
                {
                    throw new Exception("参数错误！原因：更新时，可能没有指定要更新的字段！");
                }
                updateSql.Remove(updateSql.Length - 1, 1);
                // The filter text is used verbatim as the WHERE part; an empty text stops the
                // build before a statement is returned.
                string filterCondition = dbFilter.ToString();
                if (filterCondition.Length == 0)
                {
                    throw new Exception("参数错误！原因：更新时，可能没有指定要更新的过滤条件！");
                }
                // The template receives the table name, the SET list and the filter text; the
                // parameter list is the filter's own, now holding the SET parameters too.
                return new DbSqlAndParam(string.Format(DbHelper.UpdateStatementTemplate, TableName, updateSql.ToString(), filterCondition), dbFilter.DbParameterInfoList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateField">更新字段集合</param>
        /// <param name="objVal">更新的值，判断是否为NULL值，如果为""、"null"、"Null"、"0001-01-01 00:00:00"、"0001/01/01 00:00:00"、DBNull.Value则认为是NULL值</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(string updateField, object objVal, DbFilter dbFilter)
        {
            try
            {
                // Rejects a missing column name, then wraps the single value in an array of one so
                // the multi-value overload does the work.
                if (string.IsNullOrEmpty(updateField))
                {
                    throw new Exception("参数错误！原因：更新时，可能没有指定要更新的字段！");
                }
                return UpdateToSql(updateField, new object[] { objVal }, dbFilter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取更新语句和参数
        /// </summary>
        /// <param name="updateFields">更新字段集合</param>
        /// <param name="objVal">更新的值，判断是否为NULL值，如果为""、"null"、"Null"、"0001-01-01 00:00:00"、"0001/01/01 00:00:00"、DBNull.Value则认为是NULL值</param>
        /// <param name="dbFilter">更新对象过滤条件</param>
        /// <returns>得到Sql语句和参数</returns>
        public DbSqlAndParam UpdateToSql(string updateFields, object[] objVal, DbFilter dbFilter)
        {
            try
            {
                if (string.IsNullOrEmpty(updateFields))
                {
                    throw new Exception("参数错误！原因：更新时，可能没有指定要更新的字段！");
                }
                // Names are split on commas without trimming and are not checked against
                // BaseFields, so they are written as column names exactly as given.
                string[] strs = updateFields.Split(',');
                StringBuilder updateSql = new StringBuilder();
                // Each name is paired with the value at the same index; fewer values than names
                // throws IndexOutOfRangeException, and extra values are ignored.
                for (int i = 0; i < strs.Length; i++)
                {
                    string valueStr;
                    if (objVal[i] == null || objVal[i] == System.DBNull.Value)
                    {
                        valueStr = string.Empty;
                    }
                    else
                    {
                        // The text "null", "Null" and the two zero-date strings count as no value,
                        // as does an empty string; whitespace is not trimmed, so "  " is written
                        // as a literal.
                        valueStr = Convert.ToString(objVal[i]);
                        valueStr = (valueStr == "null" || valueStr == "Null" || valueStr == "0001-01-01 00:00:00" ||
                            valueStr == "0001/01/01 00:00:00") ? string.Empty : valueStr;
                    }
                    if (string.IsNullOrEmpty(valueStr))
                    {
                        updateSql.Append("[").Append(strs[i]).Append("]=Null,");
                    }
                    else
                    {
                        // Every non-null value is written as a quoted literal with quotes doubled,
                        // never as a parameter, so "Name,Age" with values x and null gives
                        // [Name]='x',[Age]=Null.
                        updateSql.Append("[").Append(strs[i]).Append("]='").Append(objVal[i].ToString().Replace("'", "''")).Append("',");
                    }
                }
                if (updateSql.Length == 0)
                {
                    throw new Exception("参数错误！原因：更新时，可能没有指定要更新的字段！");
                }
                updateSql.Remove(updateSql.Length - 1, 1);
                // The filter text becomes the WHERE part and its parameters are passed along
                // unchanged.
                return new DbSqlAndParam(string.Format(DbHelper.UpdateStatementTemplate, TableName, updateSql.ToString(), dbFilter.ToString()), dbFilter.DbParameterInfoList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Delete base method

        /// <summary>
        /// 删除当前对象
        /// </summary>
        public int Delete()
        {
            try
            {
                // Deletes by the primary key values of this object; DeleteToSql throws first if
                // any key is empty.
                return new DataBase().ExecuteNonQuery(DeleteToSql());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除符合条件记录
        /// </summary>
        /// <param name="dbFilter">删除对象过滤条件</param>
        public int Delete(DbFilter dbFilter)
        {
            try
            {
                // Deletes every row the filter matches.
                return new DataBase().ExecuteNonQuery(DeleteToSql(dbFilter));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取按主键删除当前对象的语句
        /// </summary>
        public DbSqlAndParam DeleteToSql()
        {
            try
            {
                //遍历属性，为字段赋值 PropertyInfo为属性反射信息
                PropertyInfo[] properties = this.GetType().GetProperties();
                //用于拼接删除条件
                StringBuilder whereCondition = new StringBuilder();
                foreach (PropertyInfo propertyInfo in properties)
                {
                    // Only properties that BaseFields marks as primary keys add to the WHERE
                    // clause.
                    Field field = this.BaseFields[propertyInfo.Name];
                    if (field == null || !field.IsPrimaryKey)
                    { continue; }
                    object value = propertyInfo.GetValue(this, null);
                    // DBNull.Value.ToString() is an empty string, so DBNull keys are rejected here
                    // too, together with null and blank values.
                    if (value == null || string.IsNullOrWhiteSpace(value.ToString().Trim()))
                    {
                        throw new Exception("参数错误！原因：删除时，主键值可能为空！");
                    }
                    // Key values are quoted literals with quotes doubled, joined by " And"; the
                    // last four characters are cut after the loop.
                    whereCondition.Append(" [").Append(field.FieldName).Append("] = '").Append(value.ToString().Replace("'", "''")).Append("' And");
                }
                // Thrown when no property is a primary key, so a delete without a WHERE clause is
                // never built.
                if (whereCondition.Length == 0)
                {
                    throw new Exception("参数错误！原因：删除时，主键值可能为空！");
                }
                whereCondition.Remove(whereCondition.Length - 4, 4);
                // The delete template receives the table name and the key conditions; no
                // parameters are needed because the values are inline.
                return new DbSqlAndParam(string.Format(DbHelper.DeleteStatementTemplate, TableName, whereCondition.ToString()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除符合条件记录
        /// </summary>
        /// <param name="dbFilter">删除对象过滤条件</param>
        public DbSqlAndParam DeleteToSql(DbFilter dbFilter)
        {
            try
            {
                // The filter's text and parameters are used unchanged as the WHERE part.
                return new DbSqlAndParam(string.Format(DbHelper.DeleteStatementTemplate, TableName, dbFilter.ToString()), dbFilter.DbParameterInfoList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Find base method

        /// <summary>
        /// 更具记录主键查询单个记录
        /// </summary>
        /// <param name="code">记录主键</param>
        public void Find(string code)
        {
            try
            {
                // Selects every base field into this object by the single key value code.
                Find(code, ListBaseFields);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 更具记录主键查询单个记录
        /// </summary>
        /// <param name="code">记录主键</param>
        /// <param name="listFields">返回的字段集合</param>
        public void Find(string code, List<string> listFields)
        {
            try
            {
                // A null or empty key stops the call before any SQL is built.
                if (string.IsNullOrEmpty(code))
                {
                    throw new Exception("参数错误！原因：删除时，主键值可能为空！");
                }
                //用于拼接查询字段
                StringBuilder strFields = new StringBuilder();
                // Each name is wrapped as " [Name]," and the last comma is cut, so Id and Name
                // give " [Id], [Name]"; a null list throws in the foreach.
                foreach (string str in listFields)
                {
                    strFields.Append(" [").Append(str).Append("],");
                }
                if (strFields.Length == 0)
                {
                    throw new Exception("参数错误！原因：查找时，可能没有指定要查找的字段！");
                }
                strFields.Remove(strFields.Length - 1, 1);
                Find(code, strFields.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 更具记录主键查询单个记录
        /// </summary>
        /// <param name="code">记录主键</param>
        /// <param name="strFields">返回的字段集合</param>
        public void Find(string code, string strFields)
        {
            try
            {
                // Same empty-key check as the list overload, since this overload can also be
                // called directly.
                if (string.IsNullOrEmpty(code))
                {
                    throw new Exception("参数错误！原因：删除时，主键值可能为空！");
                }
                //遍历属性，为字段赋值 PropertyInfo为属性反射信息
                StringBuilder whereCondition = new StringBuilder();
                DbParameterInfoList dbList = new DbParameterInfoList();
                PropertyInfo[] properties = this.GetType().GetProperties();
                foreach (PropertyInfo propertyInfo in properties)
                {
                    Field field = this.BaseFields[propertyInfo.Name];
                    if (field == null)
                    { continue; }
                    // Every primary key column is compared with the same code value, so for a
                    // composite key each key column is bound to that one value.
                    if (field.IsPrimaryKey)
                    {
                        // Find uses a "P_" parameter prefix, unlike the "p_" used by insert and
                        // update, and joins conditions with " and".
                        whereCondition.Append(" [").Append(field.FieldName).Append("] = ").Append(DbHelper.ParameterPrefix).Append("P_").Append(field.FieldName).Append(" and");
                        dbList.AddParameter(new DbParameterInfo(DbHelper.ParameterPrefix + "P_" + field.FieldName, code, DbHelper.GetDbType(field.FieldType), field.FieldLength));
                    }
                }
                if (whereCondition.Length == 0)
                {
                    throw new Exception("参数错误！原因：查找时，可能没有指定要查找的过滤条件！");
                }
                // Removes the final "and" (three characters), leaving the space before it in the
                // WHERE text.
                whereCondition.Remove(whereCondition.Length - 3, 3);
                // The select template receives the field list, the table name and the WHERE text;
                // the method returns nothing, so the row reaches the caller only through the
                // entity instance handed to ExecuteReader.
                new DataBase().ExecuteReader(string.Format(DbHelper.SelectStatementTemplate, strFields, TableName, whereCondition.ToString()), dbList, this);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 符合过滤条件的单个记录
        /// </summary>
        /// <param name="dbFilter">查询对象过滤条件</param>
        public void Find(DbFilter dbFilter)
        {
            try
            {
                // Selects every base field from the row the filter matches.
                Find(dbFilter, ListBaseFields);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 符合过滤条件的单个记录
        /// </summary>
        /// <param name="dbFilter">查询对象过滤条件</param>
        /// <param name="listFields">返回的字段集合</param>
        public void Find(DbFilter dbFilter, List<string> listFields)
        {
            try
            {
                //用于拼接查询字段
                StringBuilder strFields = new StringBuilder();
                // An empty list throws, and a null list throws in the foreach before any query
                // runs.
                foreach (string str in listFields)
                {
                    strFields.Append(" [").Append(str).Append("],");
                }
                if (strFields.Length == 0)
                {
                    throw new Exception("参数错误！原因：查找时，可能没有指定要查找的字段！");
                }
                strFields.Remove(strFields.Length - 1, 1);
                Find(dbFilter, strFields.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 符合过滤条件的单个记录
        /// </summary>
        /// <param name="dbFilter">查询对象过滤条件</param>
        /// <param name="strFields">返回的字段集合</param>
        public void Find(DbFilter dbFilter, string strFields)
        {
            try
            {
                // The field text is used verbatim, so a caller passing its own list must bracket
                // names itself.
                new DataBase().ExecuteReader(string.Format(DbHelper.SelectStatementTemplate, strFields, TableName, dbFilter.ToString()), dbFilter.DbParameterInfoList, this);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region FindSql base method

        /// <summary>
        /// 更具SQL语句和参数查询单个记录
        /// </summary>
        /// <param name="strSql">数据库查询SQL</param>
        public void FindSql(string strSql)
        {
            try
            {
                // Runs the SQL with no parameters.
                FindSql(strSql, null);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>/// 更具SQL语句和参数查询单个记录/// </summary>
        /// <param name="strSql">数据库查询SQL</param>
        /// <param name="paramList">参数列表</param>
        public void FindSql(string strSql, DbParameterInfoList paramList)
        {
            try
            {
                // The SQL text is run as given; only the parameter list and this entity go with
                // it.
                new DataBase().ExecuteReader(strSql, paramList, this);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region GetCount Base Method
        /// <summary>
        /// 取指定条件下记录数
        /// </summary>
        public int GetCount()
        {
            // The filter "1=1" gives the template a WHERE condition that matches every row, so
            // this counts the whole table.
            return GetCount(new DbFilter().Append("1=1"));
        }

        /// <summary>
        /// 取指定条件下记录数
        /// </summary>
        /// <param name="dbFilter">筛选条件</param>
        public int GetCount(DbFilter dbFilter)
        {
            // Count(*) goes into the field slot of the select template; the scalar result is
            // converted to int.
            return Convert.ToInt32(new DataBase().ExecuteScalar(string.Format(DbHelper.SelectStatementTemplate, "Count(*)", TableName, dbFilter.ToString()), dbFilter.DbParameterInfoList));
        }
        #endregion

        #region Get Base Method
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="code">记录主键</param>
        /// <param name="field">需要返回的字段</param>
        public object Get(string code, string field)
        {
            try
            {
                // A null or empty key is rejected before the query is built.
                if (string.IsNullOrEmpty(code))
                {
                    throw new Exception("参数错误！原因：删除时，主键值可能为空！");
                }
                //遍历属性，为字段赋值 PropertyInfo为属性反射信息
                StringBuilder whereCondition = new StringBuilder();
                DbParameterInfoList dbList = new DbParameterInfoList();
                PropertyInfo[] properties = this.GetType().GetProperties();
                foreach (PropertyInfo propertyInfo in properties)
                {
                    Field baseField = this.BaseFields[propertyInfo.Name];
                    if (baseField == null)
                    { continue; }
                    // As in Find, every key column is bound to the same code value with a "P_"
                    // parameter name.
                    if (baseField.IsPrimaryKey)
                    {
                        whereCondition.Append(" [").Append(baseField.FieldName).Append("] = ").Append(DbHelper.ParameterPrefix).Append("P_").Append(baseField.FieldName).Append(" and");
                        dbList.AddParameter(new DbParameterInfo(DbHelper.ParameterPrefix + "P_" + baseField.FieldName, code, DbHelper.GetDbType(baseField.FieldType), baseField.FieldLength));
                    }
                }
                if (whereCondition.Length == 0)
                {
                    throw new Exception("参数错误！原因：查找时，可能没有指定要查找的过滤条件！");
                }
                // Cuts the trailing "and" as Find does, then runs a scalar query for the one
                // column the caller named.
                whereCondition.Remove(whereCondition.Length - 3, 3);
                // Returns the raw scalar object, so the caller converts it and must handle a key
                // that matches no row.
                return new DataBase().ExecuteScalar(string.Format(DbHelper.SelectStatementTemplate, field, TableName, whereCondition.ToString()), dbList);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="dbFilter">筛选条件</param>
        /// <param name="field">需要返回的字段，字段用[ ]包起来避免关键字出现</param>
        public object Get(DbFilter dbFilter, string field)
        {
            // The field text and the filter text are both used verbatim; only the filter's
            // parameters are bound.
            return new DataBase().ExecuteScalar(string.Format(DbHelper.SelectStatementTemplate, field, TableName, dbFilter.ToString()), dbFilter.DbParameterInfoList);
        }

        #endregion

        #region Serializer
        /// <summary>
        /// 获取实体的主键JSON数组
        /// </summary>
        private string getPrimaryKeyJson()
        {
            try
            {
                StringBuilder sbJson = new StringBuilder();
                // Reading PrimaryKeys may call SetPrimaryKeys; zero keys give an empty JSON
                // string, "".
                if (PrimaryKeys.Length == 0)
                {
                    sbJson.Append("\"\"");
                }
                else if (PrimaryKeys.Length == 1)
                {
                    // One key is written as a plain JSON string, for example "Id", with no
                    // escaping of the name.
                    sbJson.Append("\"").Append(PrimaryKeys[0]).Append("\"");
                }
                else
                {
                    // Several keys become an array of one-property objects numbered from 0, for
                    // example [{"KeyName0":"Id"},{"KeyName1":"Ver"}]; the trailing comma is cut
                    // before the bracket closes.
                    sbJson.Append("[");
                    for (int i = 0; i < PrimaryKeys.Length; i++)
                    {
                        sbJson.Append("{\"KeyName").Append(i.ToString()).Append("\":\"").Append(PrimaryKeys[i]).Append("\"},");
                    }
                    sbJson.Remove(sbJson.Length - 1, 1);
                    sbJson.Append("]");
                }
                return sbJson.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 序列化成JSON
        /// </summary>
        public string Serializer()
        {
            try
            {
                // Wraps this object's JSON as the only element of Rows, with Total always 1; the
                // table name is written unescaped.
                return "{\"TableName\":\"" + TableName + "\",\"Total\":1,\"Rows\":[" + JsonExtends.ToJson(this) + "]}";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 序列化成JSON对象
        /// </summary>
        public string SerializerRow()
        {
            try
            {
                // Returns only the entity's own JSON, without the table envelope, which is the
                // form DeserializerRow can read directly.
                return JsonExtends.ToJson(this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same envelope as Serializer with the PrimaryKeys value from getPrimaryKeyJson added
        /// between TableName and Total.
        /// </summary>
        public string SerializerAll()
        {
            try
            {
                return "{\"TableName\":\"" + TableName + "\",\"PrimaryKeys\":" + getPrimaryKeyJson() + ",\"Total\":1,\"Rows\":[" + JsonExtends.ToJson(this) + "]}";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="jsonString">Json字符串</param>
        public static T Deserializer<T>(string jsonString) where T : class
        {
            // Parses the whole string as T; for an envelope made by Serializer, T would have to
            // match the envelope and not the entity.
            return JsonExtends.FromJson<T>(jsonString);
        }

        /// <summary>
        /// Reads one row either from an envelope made by Serializer or SerializerAll or from bare
        /// row JSON.
        /// </summary>
        public static T DeserializerRow<T>(string jsonString) where T : class
        {
            // The quotes around Rows are optional, Singleline lets the dot cross newlines, and the
            // greedy (.*) runs to the last ']' in the text, which for these envelopes is the one
            // closing Rows.
            Match rows = Regex.Match(jsonString, "\"?Rows\"?:\\[(.*)\\]", RegexOptions.Singleline);
            // With no match the whole text is parsed as T; with a match only the contents of Rows
            // are parsed, which is a single object only when Rows holds one row.
            if (rows.Success) jsonString = rows.Groups[1].Value;
            return JsonExtends.FromJson<T>(jsonString);
        }
        #endregion
        #endregion
    }
}
