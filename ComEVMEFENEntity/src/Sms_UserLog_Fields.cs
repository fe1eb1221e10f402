/*
 * Describes the five Sms_UserLog columns as Field entries for BaseFields.
 */
namespace Com.EVMEFEN.Entity
{
	/// <summary>
    /// 表实体组装类
    /// </summary>
    public sealed class Sms_UserLog_Fields : BaseFields
    {
		/// <summary>
		/// Sms_UserLog表实体类构造函数
		/// </summary>
		public Sms_UserLog_Fields()
		{
			// Code is the only key. Looking up an unlisted name through the string indexer returns
			// null rather than throwing.
			Fields = new Field[]{new Field("Code","int",null,null,null,"编码",true),
			new Field("LogonIp","varchar",32,null,null,"登录IP"),
			new Field("LogonTime","datetime",null,null,null,"登录时间"),
			new Field("Remark","varchar",256,null,null,"备注"),
			new Field("UserCode","int",null,null,null,"用户编码")};
		}
    }
}
