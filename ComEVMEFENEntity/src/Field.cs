namespace Com.EVMEFEN.Entity
{
	/// <summary>
    /// 表字段
    /// </summary>
    public sealed class Field
    {
        #region 构造
		
		/// <summary>
		/// 实例化类
		/// </summary>
		/// <param name="fieldName">字段名称</param>
		/// <param name="fieldType">字段类型</param>
		/// <param name="fieldLength">字段长度</param>
		/// <param name="fieldPrecision">字段精度</param>
		/// <param name="fieldDefault">字段默认值</param>
		/// <param name="fieldDescription">字段描述</param>
		public Field(string fieldName, string fieldType, int? fieldLength, int? fieldPrecision, string fieldDefault, string fieldDescription)
		{
			// Fields built with this overload are never primary keys; use the seven-argument
			// overload to flag one.
			this._fieldName			= fieldName;
			this._fieldType 			= fieldType;
			this._fieldLength 			= fieldLength;
			this._fieldPrecision		= fieldPrecision;
            this._fieldDefault			= fieldDefault;
			this._fieldDescription	= fieldDescription;
			this._isPrimaryKey		= false;
		}
		
		/// <summary>
		/// 实例化类
		/// </summary>
		/// <param name="fieldName">字段名称</param>
		/// <param name="fieldType">字段类型</param>
		/// <param name="fieldLength">字段长度</param>
		/// <param name="fieldPrecision">字段精度</param>
		/// <param name="fieldDefault">字段默认值</param>
		/// <param name="fieldDescription">字段描述</param>
		/// <param name="isPrimaryKey">是否在存在于主键</param>
		public Field(string fieldName, string fieldType, int? fieldLength, int? fieldPrecision, string fieldDefault, string fieldDescription, bool isPrimaryKey)
		{
			// Identical to the six-argument overload apart from taking the key flag.
			this._fieldName			= fieldName;
			this._fieldType 			= fieldType;
			this._fieldLength 			= fieldLength;
			this._fieldPrecision		= fieldPrecision;
            this._fieldDefault			= fieldDefault;
			this._fieldDescription	= fieldDescription;
			this._isPrimaryKey		= isPrimaryKey;
		}

        #endregion 构造

        #region 属性
		
		/// <summary>
		/// The constructors always assign every field, so these initial values never show. A null
		/// argument stays null rather than becoming empty.
		/// </summary>
		private string _fieldName = string.Empty;
		/// <summary>
		/// 字段名称
		/// </summary>
		public string FieldName {
			get { return this._fieldName; }
		}
		
		private string _fieldType = string.Empty;
		/// <summary>
		/// 字段类型
		/// </summary>
		public string FieldType {
			get { return this._fieldType; }
		}
		
		/// <summary>
		/// Null where the type has no length, as for every int and datetime column in these tables.
		/// </summary>
		private int? _fieldLength = null;
		/// <summary>
		/// 字段长度
		/// </summary>
		public int? FieldLength {
			get { return this._fieldLength; }
		}
		
        /// <summary>
        /// No entity table sets a precision or default, so both stay null.
        /// </summary>
        private int? _fieldPrecision = null;
        /// <summary>
        /// 字段精度
        /// </summary>
        public int? FieldPrecision
        {
            get { return this._fieldPrecision; }
        }
		
		private string _fieldDefault = null;
		/// <summary>
		/// 字段默认值
		/// </summary>
		public string FieldDefault {
			get { return this._fieldDefault; }
		}
		
		private string _fieldDescription = string.Empty;
		/// <summary>
		/// 字段描述
		/// </summary>
		public string FieldDescription {
			get { return this._fieldDescription; }
		}
		
		/// <summary>
		/// There are no setters, so a Field cannot change after construction.
		/// </summary>
		private bool _isPrimaryKey = false;
		/// <summary>
		/// 是否存在与主键
		/// </summary>
		public bool IsPrimaryKey {
			get { return this._isPrimaryKey; }
		}
		
        #endregion 属性
    }

}
