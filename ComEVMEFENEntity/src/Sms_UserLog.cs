/*
 * Defines a serializable log record mapped to the table "Sms_UserLog", keyed by the column "Code",
 * on top of BaseEntity. The table name and key reach the base class both through the default
 * constructor and through the SetTableName and SetPrimaryKeys overrides. The nested FieldNames
 * struct repeats each property name as a string constant.
 */
using System.Runtime.Serialization;
namespace Com.EVMEFEN.Entity
{
      /// <summary>
	/// Sms_UserLog : 实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[DataContract]
	public class Sms_UserLog : BaseEntity
	{
		/// <summary>
		/// Passes the same table name and key that SetTableName and SetPrimaryKeys assign, so keep
		/// these in step when renaming.
		/// </summary>
		public Sms_UserLog() : base("Sms_UserLog", new string[]{"Code"})
		{
		}
		public Sms_UserLog(string tableName, string[] primaryKeys) : base(tableName, primaryKeys)
		{
		}
		public     override   void  SetBaseFields()
		{
                 _baseFields = new Sms_UserLog_Fields();
		}

		public     override   void    SetTableName()
        {
            _tableName ="Sms_UserLog";
        }
        public     override   void    SetPrimaryKeys()
        {
			   _primaryKeys =new string[]{"Code"};
        }

        #region 公共属性

		#region 公共属性

		/// <summary>
		/// Int members use EmitDefaultValue=true, so a zero Code or UserCode is still serialized.
		/// String members are left out when null.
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
 		private string _LogonIp ;
 		/// <summary>
		/// LogonIp
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string LogonIp
		{ 
		 get{ return _LogonIp;}
		 set{ _LogonIp=value;}
		}
 		/// <summary>
 		/// An unset LogonTime, default(DateTime), is left out of serialized output because
 		/// EmitDefaultValue is false.
 		/// </summary>
 		private System.DateTime _LogonTime ;
 		/// <summary>
		/// LogonTime
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public System.DateTime LogonTime
		{ 
		 get{ return _LogonTime;}
		 set{ _LogonTime=value;}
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
 		private int _UserCode ;
 		/// <summary>
		/// UserCode
		/// </summary>
		[DataMember(EmitDefaultValue=true)]
		public int UserCode
		{ 
		 get{ return _UserCode;}
		 set{ _UserCode=value;}
		}
		#endregion

		#endregion

		#region 字段
		/// <summary>
		/// Each constant equals its property's name, so it must change whenever a property is
		/// renamed.
		/// </summary>
		public  struct FieldNames
		{

			 /// <summary>
			/// Code
			/// </summary>
			public const string Code="Code";
			 /// <summary>
			/// LogonIp
			/// </summary>
			public const string LogonIp="LogonIp";
			 /// <summary>
			/// LogonTime
			/// </summary>
			public const string LogonTime="LogonTime";
			 /// <summary>
			/// Remark
			/// </summary>
			public const string Remark="Remark";
			 /// <summary>
			/// UserCode
			/// </summary>
			public const string UserCode="UserCode";

		}
		#endregion
	}
}
