using System.Runtime.Serialization;
using Com.EVMEFEN.Common;
using System.Data.SqlClient;
using System.Data.Common;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// 编码、名称、所属用户实体类
    /// </summary>
    [DataContract]
    public class Sms_CustomerType : BaseEntity
    {
        #region 构造

        /// <summary>
        /// Same pattern as Sms_Customer: fixed name and key here, caller values in the overload.
        /// The Set overrides always reassign the fixed ones.
        /// </summary>
        public Sms_CustomerType() : base("Sms_CustomerType", new string[] { "Code" })
		{
		}
		
		public Sms_CustomerType(string tableName, string[] primaryKeys) : base(tableName, primaryKeys)
		{
		}

        #endregion 构造

		#region 重写父类方法
		
        /// <summary>
        /// 设置表字段列表
        /// </summary>
        public override void SetBaseFields() {
			this._baseFields = new Sms_CustomerType_Fields();
		}

        /// <summary>
        /// 设置表名
        /// </summary>
        public override void SetTableName() {
			this._tableName = "Sms_CustomerType";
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
		/// Int key, so an unset Code is 0 and, with EmitDefaultValue = true, still serialized.
		/// </summary>
		private int _code;
		/// <summary>
		/// 编码	[int	null]
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public int Code {
			get { return this._code; }
			set { this._code = value; }
		}
		
		/// <summary>
		/// Null names are left out when serialized. Length 32 is not checked here.
		/// </summary>
		private string _name;
		/// <summary>
		/// 名称	[varchar	32]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Name {
			get { return this._name; }
			set { this._name = value; }
		}
		
		/// <summary>
		/// An unset owning user reads as 0 and is still serialized.
		/// </summary>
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
        /// Sms_CustomerType表的字段名称结构体
        /// </summary>
        public struct FieldNames
        {
			/// <summary>
			/// 表的字段名 - Code 编码
			/// </summary>
			public const string Code = "Code";
			
			/// <summary>
			/// 表的字段名 - Name 名称
			/// </summary>
			public const string Name = "Name";
			
			/// <summary>
			/// 表的字段名 - UserCode 所属用户
			/// </summary>
			public const string UserCode = "UserCode";
		}

        #endregion 字段名称

	}
}
