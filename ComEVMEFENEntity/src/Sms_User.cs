using System.Runtime.Serialization;
namespace Com.EVMEFEN.Entity
{
      /// <summary>
	/// Sms_User : 实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[DataContract]
	public class Sms_User : BaseEntity
	{
		/// <summary>
		/// Binds this entity to table "Sms_User" keyed by "Code". SetTableName and SetPrimaryKeys
		/// write the same values, so change all three together.
		/// </summary>
		public Sms_User() : base("Sms_User", new string[]{"Code"})
		{
		}
		/// <summary>
		/// Lets callers give another table name or key set. The Set overrides below still write
		/// "Sms_User" and "Code", so calling them replaces what was passed here.
		/// </summary>
		public Sms_User(string tableName, string[] primaryKeys) : base(tableName, primaryKeys)
		{
		}
		public     override   void  SetBaseFields()
		{
                 // Each call replaces _baseFields with a new instance.
                 _baseFields = new Sms_User_Fields();
		}

		public     override   void    SetTableName()
        {
            _tableName ="Sms_User";
        }
        public     override   void    SetPrimaryKeys()
        {
			   // A new array on each call, so editing one entity's key list leaves others
			   // unchanged.
			   _primaryKeys =new string[]{"Code"};
        }

        #region 公共属性

		#region 公共属性

		private string _Address ;
 		/// <summary>
		/// Address
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Address
		{ 
		 get{ return _Address;}
		 set{ _Address=value;}
		}
 		/// <summary>
 		/// EmitDefaultValue is true here, so a Code of 0 is still serialized. String and DateTime
 		/// members set it false and are omitted while null or at DateTime's default value.
 		/// </summary>
 		private int _Code ;
 		/// <summary>
		/// Code
		/// </summary>
		[DataMember(EmitDefaultValue=true)]
		public int Code
		{ 
		 get{ return _Code;}
		 set{ _Code=value;}
		}
 		/// <summary>
 		/// An unset CreateTime holds DateTime's default value, so it is left out of serialized
 		/// output.
 		/// </summary>
 		private System.DateTime _CreateTime ;
 		/// <summary>
		/// CreateTime
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public System.DateTime CreateTime
		{ 
		 get{ return _CreateTime;}
		 set{ _CreateTime=value;}
		}
 		private string _Email ;
 		/// <summary>
		/// Email
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Email
		{ 
		 get{ return _Email;}
		 set{ _Email=value;}
		}
 		private string _Mobile ;
 		/// <summary>
		/// Mobile
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Mobile
		{ 
		 get{ return _Mobile;}
		 set{ _Mobile=value;}
		}
 		private string _Password ;
 		/// <summary>
		/// Password
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Password
		{ 
		 get{ return _Password;}
		 set{ _Password=value;}
		}
 		private string _Phone ;
 		/// <summary>
		/// Phone
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Phone
		{ 
		 get{ return _Phone;}
		 set{ _Phone=value;}
		}
 		private string _QQ ;
 		/// <summary>
		/// QQ
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string QQ
		{ 
		 get{ return _QQ;}
		 set{ _QQ=value;}
		}
 		private string _RealName ;
 		/// <summary>
		/// RealName
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string RealName
		{ 
		 get{ return _RealName;}
		 set{ _RealName=value;}
		}
 		private string _Remark ;
 		/// <summary>
		/// Remark
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Remark
		{ 
		 get{ return _Remark;}
		 set{ _Remark=value;}
		}
 		private string _Sex ;
 		/// <summary>
		/// Sex
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Sex
		{ 
		 get{ return _Sex;}
		 set{ _Sex=value;}
		}
 		private string _SmsName ;
 		/// <summary>
		/// SmsName
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string SmsName
		{ 
		 get{ return _SmsName;}
		 set{ _SmsName=value;}
		}
 		/// <summary>
 		/// The three counters are plain ints with no check between them, and each is serialized
 		/// even when 0.
 		/// </summary>
 		private int _SmsNum ;
 		/// <summary>
		/// SmsNum
		/// </summary>
		[DataMember(EmitDefaultValue=true)]
		public int SmsNum
		{ 
		 get{ return _SmsNum;}
		 set{ _SmsNum=value;}
		}
 		private int _SmsRechargeNum ;
 		/// <summary>
		/// SmsRechargeNum
		/// </summary>
		[DataMember(EmitDefaultValue=true)]
		public int SmsRechargeNum
		{ 
		 get{ return _SmsRechargeNum;}
		 set{ _SmsRechargeNum=value;}
		}
 		private int _SmsSendNum ;
 		/// <summary>
		/// SmsSendNum
		/// </summary>
		[DataMember(EmitDefaultValue=true)]
		public int SmsSendNum
		{ 
		 get{ return _SmsSendNum;}
		 set{ _SmsSendNum=value;}
		}
 		private string _SpellName ;
 		/// <summary>
		/// SpellName
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string SpellName
		{ 
		 get{ return _SpellName;}
		 set{ _SpellName=value;}
		}
 		private string _State ;
 		/// <summary>
		/// State
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string State
		{ 
		 get{ return _State;}
		 set{ _State=value;}
		}
 		private string _UserName ;
 		/// <summary>
		/// UserName
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string UserName
		{ 
		 get{ return _UserName;}
		 set{ _UserName=value;}
		}
		#endregion

		#endregion

		#region 字段
		/// <summary>
		/// Each constant is spelled exactly like its property. Rename both together so lookups by
		/// name still match.
		/// </summary>
		public  struct FieldNames
		{

			 /// <summary>
			/// Address
			/// </summary>
			public const string Address="Address";
			 /// <summary>
			/// Code
			/// </summary>
			public const string Code="Code";
			 /// <summary>
			/// CreateTime
			/// </summary>
			public const string CreateTime="CreateTime";
			 /// <summary>
			/// Email
			/// </summary>
			public const string Email="Email";
			 /// <summary>
			/// Mobile
			/// </summary>
			public const string Mobile="Mobile";
			 /// <summary>
			/// Password
			/// </summary>
			public const string Password="Password";
			 /// <summary>
			/// Phone
			/// </summary>
			public const string Phone="Phone";
			 /// <summary>
			/// QQ
			/// </summary>
			public const string QQ="QQ";
			 /// <summary>
			/// RealName
			/// </summary>
			public const string RealName="RealName";
			 /// <summary>
			/// Remark
			/// </summary>
			public const string Remark="Remark";
			 /// <summary>
			/// Sex
			/// </summary>
			public const string Sex="Sex";
			 /// <summary>
			/// SmsName
			/// </summary>
			public const string SmsName="SmsName";
			 /// <summary>
			/// SmsNum
			/// </summary>
			public const string SmsNum="SmsNum";
			 /// <summary>
			/// SmsRechargeNum
			/// </summary>
			public const string SmsRechargeNum="SmsRechargeNum";
			 /// <summary>
			/// SmsSendNum
			/// </summary>
			public const string SmsSendNum="SmsSendNum";
			 /// <summary>
			/// SpellName
			/// </summary>
			public const string SpellName="SpellName";
			 /// <summary>
			/// State
			/// </summary>
			public const string State="State";
			 /// <summary>
			/// UserName
			/// </summary>
			public const string UserName="UserName";

		}
		#endregion
	}
}
