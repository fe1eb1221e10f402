/*
 * Describes the seven Sms_SendBill columns for Sms_SendBill.SetBaseFields.
 */
namespace Com.EVMEFEN.Entity
{
	/// <summary>
    /// 表实体组装类
    /// </summary>
    public sealed class Sms_SendBill_Fields : BaseFields
    {
		/// <summary>
		/// Sms_SendBill表实体类构造函数
		/// </summary>
		public Sms_SendBill_Fields()
		{
			// Mobile is char(11), SmsContent varchar(1024), and Code the only key. Names must
			// equal Sms_SendBill.FieldNames for name lookups to succeed.
			Fields = new Field[]{new Field("Code","int",null,null,null,"编码",true),
			new Field("CreateTime","datetime",null,null,null,"发送时间"),
			new Field("Mobile","char",11,null,null,"手机号码"),
			new Field("Remark","varchar",256,null,null,"备注"),
			new Field("SmsContent","varchar",1024,null,null,"短信内容"),
			new Field("SmsNum","int",null,null,null,"短信数量"),
			new Field("UserCode","int",null,null,null,"所属用户")};
		}
    }
}
