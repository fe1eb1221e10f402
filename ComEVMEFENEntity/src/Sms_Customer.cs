using System;
using System.Runtime.Serialization;
using Com.EVMEFEN.Common;
using System.Data.SqlClient;
using System.Data.Common;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// 地址、生日、公司名称、公司拼音、邮箱、传真、手机、姓名、电话、QQ、备注、性别、姓名拼音实体类
    /// </summary>
    [DataContract]
    public class Sms_Customer : BaseEntity
    {
        #region 构造

        /// <summary>
        /// Passes the fixed table name and key to BaseEntity. The two-argument overload passes
        /// caller-given values through unchanged.
        /// </summary>
        public Sms_Customer() : base("Sms_Customer", new string[] { "Code" })
		{
		}
		
		public Sms_Customer(string tableName, string[] primaryKeys) : base(tableName, primaryKeys)
		{
		}

        #endregion 构造

		#region 重写父类方法
		
        /// <summary>
        /// 设置表字段列表
        /// </summary>
        public override void SetBaseFields() {
			// Each call builds a new field list, replacing any held before.
			this._baseFields = new Sms_Customer_Fields();
		}

        /// <summary>
        /// 设置表名
        /// </summary>
        public override void SetTableName() {
			// Sets the fixed name whenever it runs, whatever the two-argument constructor was
			// given. SetPrimaryKeys does the same for the key.
			this._tableName = "Sms_Customer";
		}

        /// <summary>
        /// 设置主键列表
        /// </summary>
        public override void SetPrimaryKeys() {
			this._primaryKeys = new string[]{"Code"};
		}
		
		#endregion 重写父类方法

        #region 实体属性

		/// <summary>
		/// Setters here store any value as is. Column lengths in the tags are not checked before
		/// saving.
		/// </summary>
		private string _address;
		/// <summary>
		/// 地址	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Address {
			get { return this._address; }
			set { this._address = value; }
		}
		
		/// <summary>
		/// Kept as text. Nothing here checks the five-character form shown.
		/// </summary>
		private string _birthday;
		/// <summary>
		/// 生日 01-01	[char	5]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Birthday {
			get { return this._birthday; }
			set { this._birthday = value; }
		}
		
		private string _birthdayFlag;
		/// <summary>
		/// 生日标记 0：公历 1：农历	[char	1]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string BirthdayFlag {
			get { return this._birthdayFlag; }
			set { this._birthdayFlag = value; }
		}
		
		/// <summary>
		/// The key is a string here, unlike the int Code of the other tables.
		/// </summary>
		private string _code;
		/// <summary>
		/// 编码	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Code {
			get { return this._code; }
			set { this._code = value; }
		}
		
		private string _corpName;
		/// <summary>
		/// 公司名称	[varchar	256]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string CorpName {
			get { return this._corpName; }
			set { this._corpName = value; }
		}
		
		private string _corpSpellName;
		/// <summary>
		/// 公司拼音	[varchar	256]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string CorpSpellName {
			get { return this._corpSpellName; }
			set { this._corpSpellName = value; }
		}
		
		/// <summary>
		/// An unset DateTime stays DateTime.MinValue, which EmitDefaultValue = false leaves out of
		/// serialized output. SQL Server datetime starts in 1753, so that value cannot be stored as
		/// is.
		/// </summary>
		private DateTime _createTime;
		/// <summary>
		/// 创建时间	[datetime	null]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public DateTime CreateTime {
			get { return this._createTime; }
			set { this._createTime = value; }
		}
		
		private string _email;
		/// <summary>
		/// 邮箱	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Email {
			get { return this._email; }
			set { this._email = value; }
		}
		
		private string _fax;
		/// <summary>
		/// 传真	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Fax {
			get { return this._fax; }
			set { this._fax = value; }
		}
		
		private string _mobile;
		/// <summary>
		/// 手机	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Mobile {
			get { return this._mobile; }
			set { this._mobile = value; }
		}
		
		private string _name;
		/// <summary>
		/// 姓名	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Name {
			get { return this._name; }
			set { this._name = value; }
		}
		
		private string _phone;
		/// <summary>
		/// 电话	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Phone {
			get { return this._phone; }
			set { this._phone = value; }
		}
		
		private string _qq;
		/// <summary>
		/// QQ	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string QQ {
			get { return this._qq; }
			set { this._qq = value; }
		}
		
		private string _remark;
		/// <summary>
		/// 备注	[varchar	256]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Remark {
			get { return this._remark; }
			set { this._remark = value; }
		}
		
		/// <summary>
		/// Text, not a number or enum. Any string is accepted, including values other than 0 and 1.
		/// </summary>
		private string _sex;
		/// <summary>
		/// 性别 0：男 1：女	[char	1]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Sex {
			get { return this._sex; }
			set { this._sex = value; }
		}
		
		private string _spellName;
		/// <summary>
		/// 姓名拼音	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string SpellName {
			get { return this._spellName; }
			set { this._spellName = value; }
		}
		
		/// <summary>
		/// EmitDefaultValue = true, so an int left at 0 is still written when serialized, unlike
		/// null strings.
		/// </summary>
		private int _typeCode;
		/// <summary>
		/// 所属分类	[int	null]
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public int TypeCode {
			get { return this._typeCode; }
			set { this._typeCode = value; }
		}
		
		private int _userCode;
		/// <summary>
		/// 所属用户	[int	null]
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public int UserCode {
			get { return this._userCode; }
			set { this._userCode = value; }
		}
		
        #endregion 实体属性

        #region 字段名称
		
        /// <summary>
        /// Sms_Customer表的字段名称结构体
        /// </summary>
        public struct FieldNames
        {
			// Names here must match the names in Sms_Customer_Fields, or the field
			// lookup by name returns null.
			/// <summary>
			/// 表的字段名 - Address 地址
			/// </summary>
			public const string Address = "Address";
			
			/// <summary>
			/// 表的字段名 - Birthday 生日 01-01
			/// </summary>
			public const string Birthday = "Birthday";
			
			/// <summary>
			/// 表的字段名 - BirthdayFlag 生日标记 0：公历 1：农历
			/// </summary>
			public const string BirthdayFlag = "BirthdayFlag";
			
			/// <summary>
			/// 表的字段名 - Code 编码
			/// </summary>
			public const string Code = "Code";
			
			/// <summary>
			/// 表的字段名 - CorpName 公司名称
			/// </summary>
			public const string CorpName = "CorpName";
			
			/// <summary>
			/// 表的字段名 - CorpSpellName 公司拼音
			/// </summary>
			public const string CorpSpellName = "CorpSpellName";
			
			/// <summary>
			/// 表的字段名 - CreateTime 创建时间
			/// </summary>
			public const string CreateTime = "CreateTime";
			
			/// <summary>
			/// 表的字段名 - Email 邮箱
			/// </summary>
			public const string Email = "Email";
			
			/// <summary>
			/// 表的字段名 - Fax 传真
			/// </summary>
			public const string Fax = "Fax";
			
			/// <summary>
			/// 表的字段名 - Mobile 手机
			/// </summary>
			public const string Mobile = "Mobile";
			
			/// <summary>
			/// 表的字段名 - Name 姓名
			/// </summary>
			public const string Name = "Name";
			
			/// <summary>
			/// 表的字段名 - Phone 电话
			/// </summary>
			public const string Phone = "Phone";
			
			/// <summary>
			/// 表的字段名 - QQ QQ
			/// </summary>
			public const string QQ = "QQ";
			
			/// <summary>
			/// 表的字段名 - Remark 备注
			/// </summary>
			public const string Remark = "Remark";
			
			/// <summary>
			/// 表的字段名 - Sex 性别 0：男 1：女
			/// </summary>
			public const string Sex = "Sex";
			
			/// <summary>
			/// 表的字段名 - SpellName 姓名拼音
			/// </summary>
			public const string SpellName = "SpellName";
			
			/// <summary>
			/// 表的字段名 - TypeCode 所属分类
			/// </summary>
			public const string TypeCode = "TypeCode";
			
			/// <summary>
			/// 表的字段名 - UserCode 所属用户
			/// </summary>
			public const string UserCode = "UserCode";
		}

        #endregion 字段名称

	}
}
