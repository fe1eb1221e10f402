/*
 * Keeps a list of TEntity records as rows of the inherited in-memory table and copies values
 * between rows and entity objects by reflection, matching public property names to column names.
 * Columns come from the entity's field metadata through InitColumns, or from the result columns
 * that Query adds. Reading builds a Select from SqlFields, SelectTableName, SqlDbFilter,
 * GroupFields and OrderFields and merges the result into the rows. Writing walks the rows, builds
 * one parameterised Insert, Update or Delete per row, and sends the whole list to
 * DataBase.ExecuteNonQueryTran. The row state that AddEntity sets decides which statement
 * SaveToSql builds, and InsertToSql and UpdateToSql reset every row state, so a later SaveToSql
 * finds nothing pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;

using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// The list is both a sequence (GetEnumerator yields a fresh position per loop) and an
    /// enumerator (Current, MoveNext and Reset share the single _index field). TEntity must be
    /// creatable by full name from its own assembly with a public parameterless constructor,
    /// because every conversion from a row goes through GetEntityInstance.
    /// </summary>
    [DataContract]
    public class EntityList<TEntity> : EntityListBase, IEnumerator<TEntity>, IEnumerable<TEntity> where TEntity : BaseEntity
    {
        /// <summary>
        /// Passing false builds no columns. Columns and a primary key then exist only after
        /// InitColumns or Query, and AddEntity and the indexers see no matching columns until then.
        /// </summary>
        public EntityList()
            : this(false)
        { }

        /// <summary>
        /// Empty means "use MappingTableName". The getter stores that fallback on first read, and
        /// setting an empty value brings the fallback back.
        /// </summary>
        private string _selectTableName = string.Empty;
        /// <summary>
        /// Computed once from ListBaseFieldsToString and never empty afterwards, so it is fixed for
        /// the life of the list. InsertToSql, UpdateToSql and SaveToSql use it as their default
        /// field list.
        /// </summary>
        private string _sqlDbFields = string.Empty;
        /// <summary>
        /// Select list for Query and QueryNoPrimaryKey. It starts as the same bracketed list as
        /// SqlDbFields but can be replaced, and setting it to empty restores the default on the
        /// next read.
        /// </summary>
        private string _sqlFields = string.Empty;
        /// <summary>
        /// 群组字段
        /// </summary>
        private string _groupFields = string.Empty;
        /// <summary>
        /// 排序字段
        /// </summary>
        private string _orderFields = string.Empty;
        /// <summary>
        /// 过滤条件对象
        /// </summary>
        private DbFilter _sqlDbFilter = null;
        /// <summary>
        /// Sample instance whose BaseFields, TableName and PrimaryKeys feed SetBaseFields,
        /// SetMappingTableName and SetPrimaryKeys.
        /// </summary>
        private TEntity _schemaEntity = default(TEntity);

        /// <summary>
        /// 索引中间变量
        /// </summary>
        private int _index = -1;

        /// <summary>
        /// With isNew true the columns and primary key are built at once from the entity's field
        /// metadata, so rows can be added and found by key straight away.
        /// </summary>
        public EntityList(bool isNew)
        {
            if (isNew)
            {
                InitColumns();
            }
        }

        /// <summary>
        /// 得到TEntity实例
        /// </summary>
        /// <returns></returns>
        public TEntity GetEntityInstance()
        {
            Type type = typeof(TEntity);
            // Assembly.CreateInstance returns null when no type of that full name is found in the
            // assembly, and it throws when the type has no public parameterless constructor.
            return (TEntity)type.Assembly.CreateInstance(type.FullName);
        }

        /// <summary>
        /// Select表名  不填默认使用MappingTableName
        /// </summary>
        public string SelectTableName
        {
            get
            {
                // The first read stores MappingTableName in the field, so a later change to
                // MappingTableName is not picked up unless this is first set to empty.
                if (string.IsNullOrEmpty(_selectTableName))
                {
                    _selectTableName = MappingTableName;
                }
                return _selectTableName;
            }
            set
            {
                _selectTableName = value;
            }
        }

        /// <summary>
        /// 数据库字段拼接
        /// </summary>
        public string SqlDbFields
        {
            get
            {
                // ListBaseFieldsToString never returns an empty string, so once filled this value
                // is never recomputed and has no setter to change it.
                if (string.IsNullOrEmpty(_sqlDbFields))
                {
                    _sqlDbFields = ListBaseFieldsToString();
                }
                return _sqlDbFields;
            }
        }

        /// <summary>
        /// 字段拼接
        /// </summary>
        public string SqlFields
        {
            get
            {
                // The setter lets Query select a different column list, for example expressions or
                // aliases, while the write methods keep using SqlDbFields.
                if (string.IsNullOrEmpty(_sqlFields))
                {
                    _sqlFields = ListBaseFieldsToString();
                }
                return _sqlFields;
            }
            set { _sqlFields = value; }
        }

        /// <summary>
        /// 群组字段
        /// </summary>
        public string GroupFields
        {
            // Inserted verbatim after "Group By" in the Query methods; an empty value leaves the
            // clause out.
            get { return _groupFields; }
            set { _groupFields = value; }
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        public string OrderFields
        {
            // Inserted verbatim after "Order By" in the Query methods; an empty value leaves the
            // clause out.
            get { return _orderFields; }
            set { _orderFields = value; }
        }

        /// <summary>
        /// 过滤条件对象
        /// </summary>
        public DbFilter SqlDbFilter
        {
            get
            {
                // Reading this property creates an empty DbFilter when none is set, so the getter
                // never returns null.
                if (_sqlDbFilter == null) _sqlDbFilter = new DbFilter();
                return _sqlDbFilter;
            }
            // Setting null is allowed, and the next read then replaces it with a fresh empty
            // filter.
            set { _sqlDbFilter = value; }
        }

        /// <summary>
        ///  初始化内存表结构
        /// </summary>
        public void InitColumns()
        {
            try
            {
                // The table takes the entity's mapped table name, which the Serializer methods
                // later emit as "TableName".
                TableName = MappingTableName;
                // Clearing first lets InitColumns be called again to rebuild the schema instead of
                // adding duplicate columns.
                Columns.Clear();
                DataColumn dc = null;

                // The array is sized by PrimaryKeys.Length but filled in BaseFields order from
                // fields flagged IsPrimaryKey. More flagged fields than PrimaryKeys entries would
                // index past the end, and fewer leave trailing null entries.
                DataColumn[] primaryKeyArray = new DataColumn[PrimaryKeys.Length];
                int index = -1;

                foreach (Field field in BaseFields)
                {
                    // Each column's .NET type is mapped from the field's database type name by
                    // DbHelper.GetNetType.
                    dc = new DataColumn(field.FieldName, DbHelper.GetNetType(field.FieldType));

                    if (field.IsPrimaryKey)
                    {
                        index++;
                        primaryKeyArray[index] = dc;
                    }

                    Columns.Add(dc);
                }
                // Setting the key makes Rows.Find work, which the object[] indexer, RemoveEntity
                // and ReloadEntity rely on. It also makes Merge in Query match incoming rows to
                // existing ones.
                PrimaryKey = primaryKeyArray;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将字段拼接成"[Id],[Name],[Code]"的格式
        /// </summary>
        /// <returns></returns>
        public string ListBaseFieldsToString()
        {
            // Each name becomes " [name]," and the last comma is then removed. For ListBaseFields
            // Id and Name this gives " [Id], [Name]". With no fields it appends " *  " and the
            // removal leaves " * ", so the result is never empty.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string tmpString in ListBaseFields)
            {
                stringBuilder.Append(" [").Append(tmpString).Append("],");
            }
            if (stringBuilder.Length == 0)
            {
                stringBuilder.Append(" *  ");
            }
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 将字段拼接成"[Id],[Name],[Code]"的格式
        /// </summary>
        /// <returns></returns>
        public string PrimaryKeysToString()
        {
            // Same bracketed format as ListBaseFieldsToString, but with no keys the removal is
            // skipped and the result is an empty string.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string tmpString in PrimaryKeys)
            {
                stringBuilder.Append(" [").Append(tmpString).Append("],");
            }
            if (stringBuilder.Length > 0) stringBuilder.Remove(stringBuilder.Length - 1, 1);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 实体集合增加一条新记录
        /// </summary>
        /// <returns></returns>
        public TEntity New()
        {
            try
            {
                // The new entity is not added to the rows; the caller passes it to AddEntity to
                // store it.
                TEntity entity = GetEntityInstance();
                PropertyInfo[] properties = entity.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    foreach (string primaryKey in PrimaryKeys)
                    {
                        if (property.Name == primaryKey)
                        {
                            // Every public property named like a primary key gets
                            // Utils.GetNewGuid(). The property type must accept that value,
                            // otherwise PropertyInfo.SetValue throws.
                            property.SetValue(entity, Utils.GetNewGuid(), null);
                        }
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置基础字段
        /// </summary>
        public override void SetBaseFields()
        {
            // Reading SchemaEntity creates the sample instance if needed, so these three setters
            // work without any prior setup.
            this._baseFields = SchemaEntity.BaseFields;
        }

        /// <summary>
        /// 设置数据库映射表名
        /// </summary>
        public override void SetMappingTableName()
        {
            this._mappingTableName = SchemaEntity.TableName;
        }

        /// <summary>
        /// 设置主键
        /// </summary>
        public override void SetPrimaryKeys()
        {
            this._primaryKeys = SchemaEntity.PrimaryKeys;
        }

        /// <summary>
        /// 设置某个值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public override void SetValue(int index, string name, object value)
        {
            Rows[index].BeginEdit();
            // A null value, or one whose ToString() is empty (such as an empty string), is stored
            // as DBNull. BeginEdit and EndEdit group the change as one edit of the row.
            Rows[index][name] = (value == null || string.IsNullOrEmpty(value.ToString())) ? DBNull.Value : value;
            Rows[index].EndEdit();
        }

        /// <summary>
        /// 获得某个值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public override object GetValue(int index, string name)
        {
            // Returns the raw cell, so a missing value comes back as DBNull.Value, unlike the
            // indexers, which turn it into null.
            return Rows[index][name];
        }

        /// <summary>
        /// 实体示例
        /// </summary>
        public TEntity SchemaEntity
        {
            get
            {
                // Created lazily through GetEntityInstance; the setter can supply a pre-built
                // instance instead before any Set* method reads it.
                if (_schemaEntity == null)
                {
                    _schemaEntity = GetEntityInstance();
                }
                return _schemaEntity;
            }
            set { _schemaEntity = value; }
        }

        /// <summary>
        /// 集合索引器
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TEntity this[int index]
        {
            get
            {
                //根据行获得实体
                DataRow rw = Rows[index];
                // A new entity is built on every access, so changing the returned object does not
                // change the row. Write back through SetValue or ReloadEntity.
                TEntity entity = GetEntityInstance();
                PropertyInfo[] properties = entity.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    // Only properties backed by a column of the same name are copied, and the rest
                    // keep the values the constructor gave them. A DBNull cell is passed to the
                    // property as null.
                    if (!Columns.Contains(property.Name)) { continue; };
                    property.SetValue(entity, rw[property.Name] == DBNull.Value ? null : rw[property.Name], null);
                }

                return entity;
            }
        }

        /// <summary>
        /// 集合索引器
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public TEntity this[object[] code]
        {
            get
            {
                // Find needs the table's PrimaryKey, set by InitColumns or Query, and without one
                // it throws. The values must follow PrimaryKey column order, and a key that
                // matches no row returns null.
                DataRow rw = Rows.Find(code);
                if (rw == null) return null;

                //根据行获得实体
                TEntity entity = GetEntityInstance();
                PropertyInfo[] properties = entity.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    if (!Columns.Contains(property.Name)) { continue; };
                    property.SetValue(entity, rw[property.Name] == DBNull.Value ? null : rw[property.Name], null);
                }

                return entity;
            }
        }

        /// <summary>
        /// 集合增加一个新实例
        /// </summary>
        /// <param name="entity"></param>
        public void AddEntity(TEntity entity)
        {
            // Properties without a same-named column are ignored, and null property values are
            // stored as DBNull.
            DataRow dr = NewRow();
            PropertyInfo[] properties = entity.GetType().GetProperties();
            object value = null;

            foreach (PropertyInfo property in properties)
            {
                if (!Columns.Contains(property.Name)) { continue; }
                value = property.GetValue(entity, null);
                dr[property.Name] = (value == null) ? DBNull.Value : value;
            }

            bool isnewpk = false;

            foreach (string pk in PrimaryKeys)
            {
                if (!Columns.Contains(pk))
                    continue;

                // A key counts as missing when it is null, DBNull or renders as "0", so an int key
                // left at its default 0 is also replaced.
                if (dr[pk] == null || dr[pk] == DBNull.Value || Convert.ToString(dr[pk]) == "0")
                {
                    if (Columns[pk].DataType.ToString().ToLower() == "system.int32")
                    {
                        // The next int key is the largest value among the rows currently in this
                        // list plus one. An empty list gives DBNull and so 1, and rows holding 3
                        // and 7 give 8. Rows held only in the database are not counted.
                        object max = Compute("Max([" + pk + "])", "");
                        dr[pk] = (max == DBNull.Value ? 0 : Convert.ToInt32(max)) + 1;
                    }
                    else
                    {
                        // Any key column that is not Int32 receives Utils.GetNewGuid().
                        dr[pk] = Utils.GetNewGuid();
                    }
                    isnewpk = true;
                }
            }

            // With a primary key set, adding a row whose key is already present throws a
            // constraint exception and the row is not added.
            Rows.Add(dr);

            if (isnewpk)
            {
                // SetAdded and SetModified only work on an Unchanged row, so AcceptChanges runs
                // first. A row that needed a generated key becomes Added and SaveToSql will insert
                // it. A row that arrived with its key becomes Modified and SaveToSql will update
                // it by that key.
                Rows[Rows.Count - 1].AcceptChanges();
                Rows[Rows.Count - 1].SetAdded();
            }
            else
            {
                Rows[Rows.Count - 1].AcceptChanges();
                Rows[Rows.Count - 1].SetModified();
            }
        }

        /// <summary>
        /// 重新加载实体集合中的某行数据
        /// </summary>
        /// <param name="entity"></param>
        public void ReloadEntity(TEntity entity)
        {
            // Key values are gathered in property order into a comma-joined string, then split
            // again for RemoveEntity. That order must match the PrimaryKey column order, a key
            // value must not be null because ToString() is called on it, and a key value must not
            // contain a comma.
            StringBuilder primaryKeyArray = new StringBuilder();
            DataRow dr = NewRow();
            PropertyInfo[] properties = entity.GetType().GetProperties();
            object value = null;

            foreach (PropertyInfo property in properties)
            {
                if (!Columns.Contains(property.Name)) { continue; }
                value = property.GetValue(entity, null);

                foreach (string pk in PrimaryKeys)
                {
                    if (pk == property.Name)
                    {
                        primaryKeyArray.Append(value.ToString()).Append(",");
                    }
                }
                dr[property.Name] = (value == null) ? DBNull.Value : value;
            }

            //先删除，再添加
            if (primaryKeyArray.Length > 0)
            {
                primaryKeyArray.Remove(primaryKeyArray.Length - 1, 1);
                string[] pkarray = primaryKeyArray.ToString().Split(',');
                // The old row, if any, is removed outright before the new one is added. The
                // replacement row is left in Added state, so SaveToSql would build an Insert for
                // it, not an Update.
                RemoveEntity(pkarray);
            }

            Rows.Add(dr);
        }

        /// <summary>
        /// 删除某条数据根据主键
        /// </summary>
        /// <param name="id"></param>
        public void RemoveEntity(object id)
        {
            // Wraps a single key for a one-column primary key.
            RemoveEntity(new object[] { id });
        }


        /// <summary>
        ///  删除某条数据根据主键
        /// </summary>
        /// <param name="ids"></param>
        public void RemoveEntity(object[] ids)
        {
            // A key with no matching row is ignored. Rows.Remove takes the row out of the
            // collection altogether, so SaveToSql, which walks Rows, emits no Delete for it.
            DataRow dr = Rows.Find(ids);
            if (dr != null)
                Rows.Remove(dr);
        }

        /// <summary>
        /// 返回一个实体集合对象数组
        /// </summary>
        /// <returns></returns>
        public TEntity[] GetEntitys()
        {
            // Each element is built through the int indexer, so it is a detached copy of its row
            // in row order.
            TEntity[] result = new TEntity[Rows.Count];
            for (int i = 0; i < Rows.Count; i++)
            {
                result[i] = this[i];
            }
            return result;
        }

        /// <summary>
        /// 实现接口成员Current(实体集合循环时使用)
        /// </summary>
        public TEntity Current
        {
            // Valid only after MoveNext has returned true. Before the first MoveNext _index is -1
            // and Rows[-1] throws.
            get { return this[_index]; }
        }

        /// <summary>
        /// 实现接口成员Dispose
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 实现接口成员Current(实体集合循环时使用)
        /// </summary>
        object IEnumerator.Current
        {
            get { return this[_index]; }
        }

        /// <summary>
        /// 实现接口方法MoveNext
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Keeps counting past the end; only Reset moves the position back.
            _index = _index + 1;
            return _index < Rows.Count;
        }

        /// <summary>
        /// 实现接口成员Reset
        /// </summary>
        public void Reset()
        {
            // Sets the position back to before the first row, so the next MoveNext moves to row 0.
            _index = -1;
        }

        /// <summary>
        /// 实现接口成员GetEnumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<TEntity> GetEnumerator()
        {
            // Each loop gets its own position, so nested or repeated loops don't share _index.
            for (int i = 0; i < Rows.Count; i++) yield return this[i];
        }

        /// <summary>
        /// 实现接口成员GetEnumerator
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form shares the generic iterator, so each call also gets its own
            // position.
            return GetEnumerator();
        }
        #region Json相关
        /// <summary>
        /// 获得字段描述Json显示
        /// </summary>
        /// <returns></returns>
        private string getPrimaryKeyJson()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // No keys gives the JSON string "", one key "Id" gives "Id" in quotes, and keys Id and
            // Code give [{"KeyName0":"Id"},{"KeyName1":"Code"}].
            if (PrimaryKeys.Length == 0)
            {
                stringBuilder.Append("\"\"");
            }
            else if (PrimaryKeys.Length == 1)
            {
                stringBuilder.Append("\"").Append(PrimaryKeys[0]).Append("\"");
            }
            else
            {
                stringBuilder.Append("[");
                for (int i = 0; i < PrimaryKeys.Length; i++)
                {
                    stringBuilder.Append("{\"KeyName").Append(i.ToString()).Append("\":\"").Append(PrimaryKeys[i]).Append("\"},");
                }
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
                stringBuilder.Append("]");
            }

            return stringBuilder.ToString();
        }
        #region json序列化，反序列化
        /// <summary>
        /// 序列化实体集合成Json字符串
        /// </summary>
        /// <returns></returns>
        public string Serializer()
        {
            try
            {
                // A nonzero Total is reported as it is; when it is 0 the count of loaded rows is
                // used. Rows are serialised through GetEntitys, so the JSON carries entity
                // properties, not raw columns.
                return "{\"TableName\":\"" + TableName + "\",\"Total\":" + (Total == 0 ? Rows.Count : Total).ToString() + ",\"Rows\":" + GetEntitys().ToJson() + "}";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 序列化实体集合成Json字符串
        /// </summary>
        /// <returns></returns>
        public string SerializerRows()
        {
            try
            {
                // Emits only the entity array under "Rows", with no table name or count.
                return "{\"Rows\":" + GetEntitys().ToJson() + "}";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 序列化实体集合成Json字符串
        /// </summary>
        /// <returns></returns>
        public string SerializerAll()
        {
            try
            {
                // Same as Serializer, plus the key names in the shape that getPrimaryKeyJson
                // builds.
                return "{\"TableName\":\"" + TableName + "\",\"PrimaryKeys\":" + getPrimaryKeyJson() + ",\"Total\":" + (Total == 0 ? Rows.Count : Total) + ",\"Rows\":" + GetEntitys().ToJson() + "}";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 反序列化实体集合成Json
        /// </summary>
        /// <param name="jsonString"></param>
        public void Deserializer(string jsonString)
        {
            // Expects a bare JSON array of entities. Each one goes through AddEntity, so missing
            // keys are generated and row states are set, and the rows are appended to any that
            // exist.
            TEntity[] entitys = jsonString.FromJson<TEntity[]>();
            foreach (TEntity entity in entitys)
            {
                AddEntity(entity);
            }
        }

        /// <summary>
        /// 反序列化实体集合成Json
        /// </summary>
        /// <param name="jsonString"></param>
        public void DeserializerRow(string jsonString)
        {
            // Accepts either a bare array or an object holding "Rows" or Rows. The greedy,
            // single-line match runs from the first '[' after Rows: to the last ']' in the text.
            // Without a match the whole text is parsed as the array.
            Match rows = Regex.Match(jsonString, "\"?Rows\"?:(\\[.*\\])", RegexOptions.Singleline);
            if (rows.Success) jsonString = rows.Groups[1].Value;
            TEntity[] entitys = jsonString.FromJson<TEntity[]>();
            foreach (TEntity entity in entitys)
            {
                AddEntity(entity);
            }
        }
        #endregion
        #region 自己实现的序列化，反序列化
        /// <summary>
        ///  序列化实体集合成Json字符串
        /// </summary>
        /// <returns></returns>
        public string SerializerTable()
        {
            // Built from the columns, not the entity properties. "Total" here is always the loaded
            // row count, and every non-null value is written as an escaped JSON string. A row with
            // Id 1 and a null Name gives {"Id":"1","Name":null}.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{\"TableName\":\"" + TableName + "\",\"Total\":").Append(Rows.Count).Append(",\"Rows\":[");
            foreach (DataRow row in Rows)
            {
                stringBuilder.Append("{");
                foreach (DataColumn col in Columns)
                {
                    stringBuilder.Append("\"").Append(col.ColumnName).Append("\":");
                    if (row[col.ColumnName] == DBNull.Value || row[col.ColumnName] == null)
                    {
                        stringBuilder.Append("null,");
                    }
                    else
                    {
                        stringBuilder.Append("\"").Append(HttpUtility.JavaScriptStringEncode(row[col.ColumnName].ToString())).Append("\",");
                    }

                }
                // Drops the comma after the last value of the row, then closes the object with
                // "},".
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
                stringBuilder.Append("},");
            }
            if (Rows.Count > 0)
            {
                // Drops the comma after the last row object. It is skipped when there are no rows,
                // so the output ends "Rows":[]}.
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }
            stringBuilder.Append("]}");
            return stringBuilder.ToString();
        }
        #endregion
        #endregion

        #region 数据操作
        #region protetced costs
        /// <summary>
        /// 填充数据
        /// </summary>
        public void Query()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // For SqlFields " [Id], [Name]", SelectTableName T, filter text F and OrderFields
                // Name, the text becomes "Select  [Id], [Name] From T Where F Order By Name". The
                // filter text is added only when it is not blank, and its parameters travel
                // separately in DbParameterInfoList.
                sb.Append("Select ").Append(SqlFields).Append(" From ").Append(SelectTableName);

                DataTable dt;

                if (SqlDbFilter != null && !string.IsNullOrEmpty(SqlDbFilter.ToString().Trim()))
                {
                    sb.Append(" Where ").Append(SqlDbFilter.ToString());
                }

                if (!string.IsNullOrEmpty(GroupFields))
                {
                    sb.Append(" Group By ").Append(GroupFields);
                }
                if (!string.IsNullOrEmpty(OrderFields))
                {
                    sb.Append(" Order By ").Append(OrderFields);
                }

                if (SqlDbFilter == null)
                {
                    dt = new DataBase().ExecuteQuery(sb.ToString(), MappingTableName).Tables[0];
                }
                else
                {
                    // The query result is named after MappingTableName, and only its first table
                    // is used.
                    dt = new DataBase().ExecuteQuery(sb.ToString(), SqlDbFilter.DbParameterInfoList, MappingTableName).Tables[0];
                }

                List<DataColumn> keys = new List<DataColumn>();
                DataColumn tmpDataColumn;

                foreach (DataColumn dataColumn in dt.Columns)
                {
                    // Result columns already in the list are kept as they are; only new ones are
                    // added, using the result's data type.
                    if (Columns.Contains(dataColumn.ColumnName))
                    {
                        continue;
                    }

                    tmpDataColumn = new DataColumn(dataColumn.ColumnName, dataColumn.DataType);
                    Columns.Add(tmpDataColumn);


                    // A newly added result column whose name is a primary key is collected for the
                    // table's PrimaryKey.
                    foreach (String columnKey in this.PrimaryKeys)
                    {
                        if (dataColumn.ColumnName == columnKey)
                        {
                            keys.Add(tmpDataColumn);
                            break;
                        }
                    }
                }


                // PrimaryKey is replaced only when key columns were added here. When InitColumns
                // already built them, no key column is new and the existing key stays.
                if (keys.Count > 0)
                {
                    DataColumn[] dcs = new DataColumn[keys.Count];
                    for (int i = 0; i < keys.Count; i++)
                    {
                        dcs[i] = keys[i];
                    }
                    this.PrimaryKey = dcs;
                }

                // With a primary key set, Merge matches incoming rows to existing rows by key and
                // updates them; without one the incoming rows are appended.
                this.Merge(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 带条件填充并且没有主键
        /// </summary>
        public void QueryNoPrimaryKey()
        {
            // Same query and column handling as Query, but never assigns PrimaryKey. A key already
            // set by InitColumns or an earlier Query still governs how Merge matches rows.
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select ").Append(SqlFields).Append(" From ").Append(SelectTableName);

                DataTable dt;

                if (SqlDbFilter != null && !string.IsNullOrEmpty(SqlDbFilter.ToString().Trim()))
                {
                    sb.Append(" Where ").Append(SqlDbFilter.ToString());
                }

                if (!string.IsNullOrEmpty(GroupFields))
                {
                    sb.Append(" Group By ").Append(GroupFields);
                }
                if (!string.IsNullOrEmpty(OrderFields))
                {
                    sb.Append(" Order By ").Append(OrderFields);
                }

                if (SqlDbFilter == null)
                {
                    dt = new DataBase().ExecuteQuery(sb.ToString(), MappingTableName).Tables[0];
                }
                else
                {
                    dt = new DataBase().ExecuteQuery(sb.ToString(), SqlDbFilter.DbParameterInfoList, MappingTableName).Tables[0];
                }

                DataColumn tmpDataColumn;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (Columns.Contains(dc.ColumnName))
                    {
                        continue;
                    }

                    tmpDataColumn = new DataColumn(dc.ColumnName, dc.DataType);
                    Columns.Add(tmpDataColumn);
                }

                this.Merge(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        private string AddValueParameter(DbParameterInfoList param, string prefix, Field field, int row, object value)
        {
            // For prefix p_, field Price and row 3 the name is DbHelper.ParameterPrefix +
            // "p_Price_3". The p_ and k_ prefixes keep a value parameter and a key parameter for
            // the same field apart in one statement.
            string paraName = DbHelper.ParameterPrefix + prefix + field.FieldName + "_" + row.ToString();
            param.AddParameter(paraName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
            return paraName;
        }

        /// <summary>
        /// 修改为Sql
        /// </summary>
        /// <returns></returns>
        public List<DbSqlAndParam> InsertToSql()
        {

            try
            {
                if (Rows.Count == 0) return null;
                // With no rows this returns null without building anything. Otherwise it inserts
                // every field in SqlDbFields.
                return InsertToSql(SqlDbFields);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改为Sql
        /// </summary>
        /// <returns></returns>
        public List<DbSqlAndParam> InsertToSql(string insertFields)
        {
            try
            {
                if (Rows.Count == 0) return null;

                List<DbSqlAndParam> insert_param = new List<DbSqlAndParam>();

                // Field names are split on commas and stripped of spaces and brackets, so " [Id],
                // [Name]" becomes Id and Name.
                string[] insert = insertFields.Split(',');
                for (int i = 0; i < insert.Length; i++)
                {
                    insert[i] = insert[i].Trim().Replace("[", "").Replace("]", "");
                }

                Field field = null;
                StringBuilder insertColumns = new StringBuilder();
                foreach (string property in insert)
                {
                    // The column list and the value list both skip names that BaseFields does not
                    // resolve, so the two stay the same length.
                    if (this.BaseFields[property] == null) { continue; }
                    insertColumns.Append(" [").Append(property).Append("],");
                }
                if (insertColumns.Length > 0) insertColumns.Remove(insertColumns.Length - 1, 1);

                int rowCount = Rows.Count;
                for (int j = 0; j < rowCount; j++)
                {
                    // Every row not in Deleted state gets an Insert, whatever its state, including
                    // Unchanged and Modified rows.
                    if (Rows[j].RowState == DataRowState.Deleted) { continue; }

                    StringBuilder sb = new StringBuilder();
                    DbParameterInfoList param = new DbParameterInfoList();

                    sb.Append("Insert Into ").Append(MappingTableName).Append(" (").Append(insertColumns.ToString()).Append(") Values ( ");

                    foreach (string property in insert)
                    {
                        field = this.BaseFields[property];
                        if (field == null) { continue; }
                        object value = Rows[j][property];

                        // Null, DBNull and values that are empty after trimming are all written as
                        // a SQL Null.
                        string strValue = value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();

                        if (string.IsNullOrEmpty(strValue))
                        {
                            sb.Append("Null").Append(",");
                            continue;
                        }

                        if (field.FieldType == "datetime" || field.FieldType == "smalldatetime")
                        {
                            // Date values are written as quoted 'yyyy-MM-dd HH:mm:ss' text instead
                            // of parameters. The minimum DateTime date becomes Null, and text that
                            // Convert.ToDateTime cannot parse throws and ends the whole call.
                            if (string.IsNullOrEmpty(strValue) || strValue == "0001-1-1 0:00:00" || strValue == "0001/1/1 0:00:00" || Convert.ToDateTime(strValue).ToString("yyyy-MM-dd") == "0001-01-01")
                            {
                                sb.Append("Null").Append(",");
                                continue;
                            }
                            sb.Append("'").Append(Convert.ToDateTime(strValue).ToString("yyyy-MM-dd HH:mm:ss")).Append("'").Append(",");
                        }
                        else if (field.FieldType == "bigint" || field.FieldType == "decimal" || field.FieldType == "float" || field.FieldType == "int" || field.FieldType == "money" || field.FieldType == "numeric" || field.FieldType == "real" || field.FieldType == "smallint" || field.FieldType == "smallmoney")
                        {
                            // Numeric types are bound as typed parameters with the original,
                            // untrimmed value object.
                            sb.Append(AddValueParameter(param, "p_", field, j, value)).Append(",");
                        }
                        else if (field.FieldType == "binary" || field.FieldType == "bit" || field.FieldType == "image" || field.FieldType == "sql_variant" || field.FieldType == "tinyint" || field.FieldType == "uniqueidentifier" || field.FieldType == "varbinary")
                        {
                            // Binary, bit, GUID and similar types are bound with the original
                            // value object, using the same naming as AddValueParameter.
                            string paraName = DbHelper.ParameterPrefix + "p_" + field.FieldName + "_" + j.ToString();
                            sb.Append(paraName).Append(",");
                            param.AddParameter(paraName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        }
                        else
                        {
                            // All other types, such as text, are bound as the trimmed string, so
                            // leading and trailing whitespace is dropped.
                            sb.Append(AddValueParameter(param, "p_", field, j, strValue)).Append(",");
                        }
                    }

                    // Drops the comma after the last value before closing the Values list.
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append(")");
                    insert_param.Add(new DbSqlAndParam(sb.ToString(), param));
                }
                // Row states are reset here, before any statement has run, so every row becomes
                // Unchanged and a later SaveToSql sees nothing pending.
                AcceptChanges();
                return insert_param;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public int Insert()
        {
            try
            {
                // Builds the statements and runs them together in one ExecuteNonQueryTran call.
                return new DataBase().ExecuteNonQueryTran(InsertToSql());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public int Insert(string insertFields)
        {
            try
            {
                // Same as Insert, limited to the given comma-separated field list.
                return new DataBase().ExecuteNonQueryTran(InsertToSql(insertFields));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 把修改的行生成Sql语句
        /// </summary>
        /// <returns></returns>
        public List<DbSqlAndParam> UpdateToSql(string updateFields)
        {
            try
            {
                // With no rows this returns null without building anything.
                if (Rows.Count == 0) return null;

                List<DbSqlAndParam> update_param = new List<DbSqlAndParam>();

                string[] update = updateFields.Split(',');
                for (int i = 0; i < update.Length; i++)
                {
                    update[i] = update[i].Trim().Replace("[", "").Replace("]", "");
                }

                Field field = null;
                int rowCount = Rows.Count;
                for (int j = 0; j < rowCount; j++)
                {
                    // Every row not in Deleted state gets an Update, whatever its state.
                    if (Rows[j].RowState == DataRowState.Deleted) { continue; }


                    DbParameterInfoList param = new DbParameterInfoList();
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Update ").Append(MappingTableName).Append(" Set ");

                    foreach (string property in update)
                    {
                        field = this.BaseFields[property];
                        // Primary key fields are left out of the Set list; they only appear in the
                        // Where clause.
                        if (field == null || field.IsPrimaryKey) { continue; }
                        object value = Rows[j][property];

                        // Unlike InsertToSql, only null and DBNull become Null here; an empty or
                        // blank text value is bound as an empty string.
                        if (value == null || value == DBNull.Value)
                        {
                            sb.Append("[").Append(property).Append("]=Null,");
                            continue;
                        }

                        string strValue = value.ToString().Trim();

                        if (field.FieldType == "datetime" || field.FieldType == "smalldatetime")
                        {
                            // Date rules match InsertToSql: the minimum date or a blank value
                            // gives Null, anything else becomes a quoted literal, and unparsable
                            // text throws.
                            if (string.IsNullOrEmpty(strValue) || strValue == "0001-1-1 0:00:00" || strValue == "0001/1/1 0:00:00" || Convert.ToDateTime(strValue).ToString("yyyy-MM-dd") == "0001-01-01")
                            {
                                sb.Append("[").Append(property).Append("]=Null,");
                                continue;
                            }
                            sb.Append("[").Append(property).Append("]='").Append(Convert.ToDateTime(strValue).ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
                        }
                        else if (field.FieldType == "bigint" || field.FieldType == "decimal" || field.FieldType == "float" || field.FieldType == "int" || field.FieldType == "money" || field.FieldType == "numeric" || field.FieldType == "real" || field.FieldType == "smallint" || field.FieldType == "smallmoney")
                        {
                            // Numeric fields are bound with their original value object, the same
                            // as in InsertToSql.
                            sb.Append("[").Append(property).Append("]=").Append(AddValueParameter(param, "p_", field, j, value)).Append(",");
                        }
                        else if (field.FieldType == "binary" || field.FieldType == "bit" || field.FieldType == "image" || field.FieldType == "sql_variant" || field.FieldType == "tinyint" || field.FieldType == "uniqueidentifier" || field.FieldType == "varbinary")
                        {
                            string paraName = DbHelper.ParameterPrefix + "p_" + field.FieldName + "_" + j.ToString();
                            sb.Append("[").Append(property).Append("]=").Append(paraName).Append(",");
                            param.AddParameter(paraName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                        }
                        else
                        {
                            // Text and other types are bound as the trimmed string, the same as in
                            // InsertToSql.
                            sb.Append("[").Append(property).Append("]=").Append(AddValueParameter(param, "p_", field, j, strValue)).Append(",");
                        }
                    }

                    // Drops the comma after the last assignment before the Where clause is added.
                    sb.Remove(sb.Length - 1, 1);

                    // Keys Id and Code in row 2 give "[Id]=<prefix>k_Id_2 And
                    // [Code]=<prefix>k_Code_2". Removing four characters drops the trailing "
                    // And".
                    StringBuilder sbpk = new StringBuilder();
                    foreach (string key in PrimaryKeys)
                    {
                        field = this.BaseFields[key];
                        if (field == null) { continue; }
                        object value = Rows[j][key];
                        // A null key is bound as an empty string, which still produces a condition
                        // instead of leaving it out.
                        object keyValue = value == null || value == DBNull.Value ? "" : value;
                        sbpk.Append("[").Append(key).Append("]=").Append(AddValueParameter(param, "k_", field, j, keyValue)).Append(" And");
                    }
                    // With no resolvable key the condition is 1<>1, so the statement matches no
                    // rows instead of all of them.
                    if (sbpk.Length > 0) sbpk.Remove(sbpk.Length - 4, 4);
                    else sbpk.Append("1<>1");

                    sb.Append(" Where ").Append(sbpk.ToString());

                    update_param.Add(new DbSqlAndParam(sb.ToString(), param));
                }
                // As in InsertToSql, every row is marked Unchanged before the statements are run.
                AcceptChanges();
                return update_param;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 把修改的行生成Sql语句
        /// </summary>
        /// <returns></returns>
        public List<DbSqlAndParam> UpdateToSql()
        {
            try
            {
                if (Rows.Count == 0) return null;
                // The default field list is SqlDbFields, so every base field except the keys is
                // written.
                return UpdateToSql(SqlDbFields);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public int Update(string updateFields)
        {
            try
            {
                // Builds the statements for the given fields and runs them together in one
                // ExecuteNonQueryTran call.
                return new DataBase().ExecuteNonQueryTran(UpdateToSql(updateFields));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public int Update()
        {
            try
            {
                // Same as Update(string) but uses SqlDbFields for the field list.
                return new DataBase().ExecuteNonQueryTran(UpdateToSql());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 把修改的行生成Sql语句
        /// </summary>
        /// <returns></returns>
        public List<DbSqlAndParam> SaveToSql()
        {
            try
            {
                if (Rows.Count == 0) return null;

                List<DbSqlAndParam> update_param = new List<DbSqlAndParam>();

                // Uses the bracketed SqlDbFields list for all three kinds of statement.
                string[] save = SqlDbFields.Split(',');
                for (int i = 0; i < save.Length; i++)
                {
                    save[i] = save[i].Trim().Replace("[", "").Replace("]", "");
                }

                Field field = null;
                int rowCount = Rows.Count;
                for (int j = 0; j < rowCount; j++)
                {
                    StringBuilder sb = new StringBuilder();
                    // Added rows become Inserts, Modified rows Updates, and Deleted rows Deletes;
                    // Unchanged rows produce nothing.
                    if (Rows[j].RowState == DataRowState.Added)
                    {
                        DbParameterInfoList param = new DbParameterInfoList();

                        // The column list is the raw SqlDbFields text, while the values skip names
                        // that BaseFields does not resolve. Every name in SqlDbFields must
                        // therefore resolve, or the counts differ.
                        sb.Append("Insert into ").Append(MappingTableName).Append("(").Append(SqlDbFields).Append(") Values ( ");

                        foreach (string property in save)
                        {
                            field = this.BaseFields[property];
                            if (field == null) { continue; }
                            object value = Rows[j][property];

                            // Only null and DBNull become Null here; a blank string is bound as an
                            // empty string, unlike InsertToSql.
                            if (value == null || value == DBNull.Value)
                            {
                                sb.Append("Null").Append(",");
                                continue;
                            }

                            string strValue =  value.ToString().Trim();


                            if (field.FieldType == "datetime" || field.FieldType == "smalldatetime")
                            {
                                if (string.IsNullOrEmpty(strValue) || strValue == "0001-1-1 0:00:00" || strValue == "0001/1/1 0:00:00" || Convert.ToDateTime(strValue).ToString("yyyy-MM-dd") == "0001-01-01")
                                {
                                    sb.Append("Null").Append(",");
                                    continue;
                                }
                                // Non-minimum dates go in as quoted 'yyyy-MM-dd HH:mm:ss'
                                // literals, the same as in InsertToSql.
                                sb.Append("'").Append(Convert.ToDateTime(strValue).ToString("yyyy-MM-dd HH:mm:ss")).Append("'").Append(",");
                            }
                            else if (field.FieldType == "bigint" || field.FieldType == "decimal" || field.FieldType == "float" || field.FieldType == "int" || field.FieldType == "money" || field.FieldType == "numeric" || field.FieldType == "real" || field.FieldType == "smallint" || field.FieldType == "smallmoney")
                            {
                                sb.Append(AddValueParameter(param, "p_", field, j, value)).Append(",");
                            }
                            else if (field.FieldType == "binary" || field.FieldType == "bit" || field.FieldType == "image" || field.FieldType == "sql_variant" || field.FieldType == "tinyint" || field.FieldType == "uniqueidentifier" || field.FieldType == "varbinary")
                            {
                                string paraName = DbHelper.ParameterPrefix + "p_" + field.FieldName + "_" + j.ToString();
                                sb.Append(paraName).Append(",");
                                param.AddParameter(paraName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                            }
                            else
                            {
                                // Text and other types are bound as the trimmed string.
                                sb.Append(AddValueParameter(param, "p_", field, j, strValue)).Append(",");
                            }
                        }

                        // Drops the comma after the last value before closing the Values list.
                        sb.Remove(sb.Length - 1, 1);
                        sb.Append(")");
                        update_param.Add(new DbSqlAndParam(sb.ToString(), param));
                    }
                    else if (Rows[j].RowState == DataRowState.Modified)
                    {
                        DbParameterInfoList param = new DbParameterInfoList();
                        // The Modified branch builds the same Set list and key Where clause as
                        // UpdateToSql.
                        sb.Append("Update ").Append(MappingTableName).Append(" Set ");

                        foreach (string property in save)
                        {
                            field = this.BaseFields[property];
                            if (field == null || field.IsPrimaryKey) { continue; }
                            object value = Rows[j][property];

                            if (value == null || value == DBNull.Value)
                            {
                                sb.Append("[").Append(property).Append("]=Null,");
                                continue;
                            }

                            string strValue =value.ToString().Trim();

                            if (field.FieldType == "datetime" || field.FieldType == "smalldatetime")
                            {
                                if (string.IsNullOrEmpty(strValue) || strValue == "0001-1-1 0:00:00" || strValue == "0001/1/1 0:00:00" || Convert.ToDateTime(strValue).ToString("yyyy-MM-dd") == "0001-01-01")
                                {
                                    sb.Append("[").Append(property).Append("]=Null,");
                                    continue;
                                }
                                sb.Append("[").Append(property).Append("]='").Append(Convert.ToDateTime(strValue).ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
                            }
                            else if (field.FieldType == "bigint" || field.FieldType == "decimal" || field.FieldType == "float" || field.FieldType == "int" || field.FieldType == "money" || field.FieldType == "numeric" || field.FieldType == "real" || field.FieldType == "smallint" || field.FieldType == "smallmoney")
                            {
                                sb.Append("[").Append(property).Append("]=").Append(AddValueParameter(param, "p_", field, j, value)).Append(",");
                            }
                            else if (field.FieldType == "binary" || field.FieldType == "bit" || field.FieldType == "image" || field.FieldType == "sql_variant" || field.FieldType == "tinyint" || field.FieldType == "uniqueidentifier" || field.FieldType == "varbinary")
                            {
                                string paraName = DbHelper.ParameterPrefix + "p_" + field.FieldName + "_" + j.ToString();
                                sb.Append("[").Append(property).Append("]=").Append(paraName).Append(",");
                                param.AddParameter(paraName, value, DbHelper.GetDbType(field.FieldType), field.FieldLength);
                            }
                            else
                            {
                                sb.Append("[").Append(property).Append("]=").Append(AddValueParameter(param, "p_", field, j, strValue)).Append(",");
                            }
                        }

                        sb.Remove(sb.Length - 1, 1);

                        StringBuilder sbpk = new StringBuilder();
                        foreach (string key in PrimaryKeys)
                        {
                            field = this.BaseFields[key];
                            if (field == null) { continue; }
                            object value = Rows[j][key];
                            object keyValue = value == null || value == DBNull.Value ? "" : value;
                            sbpk.Append("[").Append(key).Append("]=").Append(AddValueParameter(param, "k_", field, j, keyValue)).Append(" And");
                        }
                        // With no resolvable key the condition is 1<>1, so no rows are touched.
                        if (sbpk.Length > 0) sbpk.Remove(sbpk.Length - 4, 4);
                        else sbpk.Append("1<>1");

                        sb.Append(" Where ").Append(sbpk.ToString());

                        update_param.Add(new DbSqlAndParam(sb.ToString(), param));
                    }
                    else if (Rows[j].RowState == DataRowState.Deleted || Rows[j].RowState == DataRowState.Detached)
                    {
                        DbParameterInfoList param = new DbParameterInfoList();
                        sb.Append("Delete From ").Append(MappingTableName).Append(" Where ");

                        StringBuilder sbpk = new StringBuilder();
                        foreach (string key in PrimaryKeys)
                        {
                            field = this.BaseFields[key];
                            if (field == null) { continue; }
                            // A Deleted row's current values cannot be read, so the key comes from
                            // the Original version that the row had before deletion.
                            object value = Rows[j][key, DataRowVersion.Original];
                            object keyValue = value == null || value == DBNull.Value ? "" : value;
                            sbpk.Append("[").Append(key).Append("]=").Append(AddValueParameter(param, "k_", field, j, keyValue)).Append(" And");
                        }
                        if (sbpk.Length > 0) sbpk.Remove(sbpk.Length - 4, 4);
                        else sbpk.Append("1<>1");

                        // The Delete's only condition is the key match; a 1<>1 fallback deletes
                        // nothing.
                        sb.Append(sbpk.ToString());

                        update_param.Add(new DbSqlAndParam(sb.ToString(), param));
                    }
                    else
                    {
                        continue;
                    }

                }
                // Row states are left as they are, so calling this again builds the same list;
                // Save accepts the changes only after running them.
                return update_param;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 把修改的行生成Sql语句
        /// </summary>
        /// <returns></returns>
        public int Save()
        {
            try
            {
                // All Insert, Update and Delete statements go to one ExecuteNonQueryTran call.
                int result = new DataBase().ExecuteNonQueryTran(SaveToSql());
                // Accepted only once the statements have run, so a failed save keeps the pending rows.
                AcceptChanges();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #region other cost

        public void Deserializer(string jsonString, bool isUpdate)
        {
            // True clears all rows first, so the JSON replaces the contents; false appends to
            // them. Rows cleared this way produce no Delete statements in SaveToSql.
            if (isUpdate)
            {
                Clear();
            }
            Deserializer(jsonString);
        }

        #endregion
        #endregion
    }
}
