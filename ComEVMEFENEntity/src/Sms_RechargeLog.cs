using System;
using System.Runtime.Serialization;
using Com.EVMEFEN.Common;
using System.Data.SqlClient;
using System.Data.Common;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// 编码、充值时间、充值数量、剩余数量、备注、用户编码实体类
    /// </summary>
    [DataContract]
    public class Sms_RechargeLog : BaseEntity
    {
        #region 构造

        /// <summary>
        /// Fixed table name and key here. The overload passes caller values on, and the Set
        /// overrides replace them whenever they run.
        /// </summary>
        public Sms_RechargeLog() : base("Sms_RechargeLog", new string[] { "Code" })
		{
		}
		
		public Sms_RechargeLog(string tableName, string[] primaryKeys) : base(tableName, primaryKeys)
		{
		}

        #endregion 构造

		#region 重写父类方法
		
        /// <summary>
        /// 设置表字段列表
        /// </summary>
        public override void SetBaseFields() {
			this._baseFields = new Sms_RechargeLog_Fields();
		}

        /// <summary>
        /// 设置表名
        /// </summary>
        public override void SetTableName() {
			this._tableName = "Sms_RechargeLog";
		}

        /// <summary>
        /// 设置主键列表
        /// </summary>
        public override void SetPrimaryKeys() {
			this._primaryKeys = new string[]{"Code"};
		}
		
		#endregion 重写父类方法

        #region 实体属性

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
		/// Left unset, this stays DateTime.MinValue and is omitted when serialized.
		/// </summary>
		private DateTime _createTime;
		/// <summary>
		/// 充值时间	[datetime	null]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public DateTime CreateTime {
			get { return this._createTime; }
			set { this._createTime = value; }
		}
		
		/// <summary>
		/// Num and Numed are separate counts. Nothing here keeps one in step with the other or
		/// stops either going negative.
		/// </summary>
		private int _num;
		/// <summary>
		/// 充值数量	[int	null]
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public int Num {
			get { return this._num; }
			set { this._num = value; }
		}
		
		/// <summary>
		/// Written even when 0, as for every int member here.
		/// </summary>
		private int _numed;
		/// <summary>
		/// 剩余数量	[int	null]
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public int Numed {
			get { return this._numed; }
			set { this._numed = value; }
		}
		
		/// <summary>
		/// Null remarks are omitted when serialized.
		/// </summary>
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
		/// Plain int, with no link to an Sms_User record enforced here.
		/// </summary>
		private int _userCode;
		/// <summary>
		/// 用户编码	[int	null]
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public int UserCode {
			get { return this._userCode; }
			set { this._userCode = value; }
		}
		
        #endregion 实体属性

        #region 字段名称
		
        /// <summary>
        /// Sms_RechargeLog表的字段名称结构体
        /// </summary>
        public struct FieldNames
        {
			/// <summary>
			/// 表的字段名 - Code 编码
			/// </summary>
			public const string Code = "Code";
			
			/// <summary>
			/// 表的字段名 - CreateTime 充值时间
			/// </summary>
			public const string CreateTime = "CreateTime";
			
			/// <summary>
			/// 表的字段名 - Num 充值数量
			/// </summary>
			public const string Num = "Num";
			
			/// <summary>
			/// 表的字段名 - Numed 剩余数量
			/// </summary>
			public const string Numed = "Numed";
			
			/// <summary>
			/// 表的字段名 - Remark 备注
			/// </summary>
			public const string Remark = "Remark";
			
			/// <summary>
			/// 表的字段名 - UserCode 用户编码
			/// </summary>
			public const string UserCode = "UserCode";
		}

        #endregion 字段名称

	}
}
