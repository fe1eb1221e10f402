/*
 * Describes the eighteen Sms_User columns, in name order from Address to UserName, as Field
 * entries that BaseFields indexes by position or finds by a linear name scan.
 */
namespace Com.EVMEFEN.Entity
{
	/// <summary>
    /// 表实体组装类
    /// </summary>
    public sealed class Sms_User_Fields : BaseFields
    {
		/// <summary>
		/// Sms_User表实体类构造函数
		/// </summary>
		public Sms_User_Fields()
		{
			// Code, at index 1, is the sole key. The counters SmsNum, SmsRechargeNum and
			// SmsSendNum are int with null length, while State and Sex are single chars whose
			// descriptions give their codes.
			Fields = new Field[]{new Field("Address","varchar",256,null,null,"地址"),
			new Field("Code","int",null,null,null,"编码",true),
			new Field("CreateTime","datetime",null,null,null,"注册时间"),
			new Field("Email","varchar",256,null,null,"邮箱"),
			new Field("Mobile","varchar",256,null,null,"手机"),
			new Field("Password","varchar",32,null,null,"密码"),
			new Field("Phone","varchar",256,null,null,"电话"),
			new Field("QQ","varchar",256,null,null,"QQ"),
			new Field("RealName","varchar",32,null,null,"真实姓名"),
			new Field("Remark","varchar",256,null,null,"备注"),
			new Field("Sex","char",1,null,null,"性别 0：男 1：女"),
			new Field("SmsName","varchar",32,null,null,"短信签名"),
			new Field("SmsNum","int",null,null,null,"短信数量"),
			new Field("SmsRechargeNum","int",null,null,null,"累积充值数量"),
			new Field("SmsSendNum","int",null,null,null,"累积发送数量"),
			new Field("SpellName","varchar",32,null,null,"姓名拼音"),
			new Field("State","char",1,null,null,"状态 0：禁用 1：正常"),
			new Field("UserName","varchar",32,null,null,"用户名")};
		}
    }
}
