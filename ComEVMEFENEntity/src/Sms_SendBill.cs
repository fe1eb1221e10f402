using System;
using System.Runtime.Serialization;
using Com.EVMEFEN.Common;
using System.Data.SqlClient;
using System.Data.Common;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// 编码、发送时间、手机号码、备注、短信内容、短信数量、所属用户实体类
    /// </summary>
    [DataContract]
    public class Sms_SendBill : BaseEntity
    {
        #region 构造

        /// <summary>
        /// Fixed table name and key here. The overload's caller-given name and keys are replaced
        /// whenever the Set overrides run.
        /// </summary>
        public Sms_SendBill() : base("Sms_SendBill", new string[] { "Code" })
		{
		}
		
		public Sms_SendBill(string tableName, string[] primaryKeys) : base(tableName, primaryKeys)
		{
		}

        #endregion 构造

		#region 重写父类方法
		
        /// <summary>
        /// 设置表字段列表
        /// </summary>
        public override void SetBaseFields() {
			this._baseFields = new Sms_SendBill_Fields();
		}

        /// <summary>
        /// 设置表名
        /// </summary>
        public override void SetTableName() {
			this._tableName = "Sms_SendBill";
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
		/// An unset send time stays DateTime.MinValue and is left out when serialized.
		/// </summary>
		private DateTime _createTime;
		/// <summary>
		/// 发送时间	[datetime	null]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public DateTime CreateTime {
			get { return this._createTime; }
			set { this._createTime = value; }
		}
		
		/// <summary>
		/// Stored in a char 11 column, so SQL Server pads shorter numbers with trailing spaces, and
		/// they come back padded. Longer text is not cut here.
		/// </summary>
		private string _mobile;
		/// <summary>
		/// 手机号码	[char	11]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string Mobile {
			get { return this._mobile; }
			set { this._mobile = value; }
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
		/// Up to 1024 characters in the column. The property itself accepts any length.
		/// </summary>
		private string _smsContent;
		/// <summary>
		/// 短信内容	[varchar	1024]
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string SmsContent {
			get { return this._smsContent; }
			set { this._smsContent = value; }
		}
		
		/// <summary>
		/// An int count kept apart from SmsContent. Nothing here derives it from the content
		/// length.
		/// </summary>
		private int _smsNum;
		/// <summary>
		/// 短信数量	[int	null]
		/// </summary>
		[DataMember(EmitDefaultValue = true)]
		public int SmsNum {
			get { return this._smsNum; }
			set { this._smsNum = value; }
		}
		
		/// <summary>
		/// Written even when 0, as EmitDefaultValue is true for ints.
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
        /// Sms_SendBill表的字段名称结构体
        /// </summary>
        public struct FieldNames
        {
			/// <summary>
			/// 表的字段名 - Code 编码
			/// </summary>
			public const string Code = "Code";
			
			/// <summary>
			/// 表的字段名 - CreateTime 发送时间
			/// </summary>
			public const string CreateTime = "CreateTime";
			
			/// <summary>
			/// 表的字段名 - Mobile 手机号码
			/// </summary>
			public const string Mobile = "Mobile";
			
			/// <summary>
			/// 表的字段名 - Remark 备注
			/// </summary>
			public const string Remark = "Remark";
			
			/// <summary>
			/// 表的字段名 - SmsContent 短信内容
			/// </summary>
			public const string SmsContent = "SmsContent";
			
			/// <summary>
			/// 表的字段名 - SmsNum 短信数量
			/// </summary>
			public const string SmsNum = "SmsNum";
			
			/// <summary>
			/// 表的字段名 - UserCode 所属用户
			/// </summary>
			public const string UserCode = "UserCode";
		}

        #endregion 字段名称

	}
}
