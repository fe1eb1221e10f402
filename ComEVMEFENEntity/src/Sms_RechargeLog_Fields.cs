/*
 * Describes the six Sms_RechargeLog columns that Sms_RechargeLog.SetBaseFields installs.
 */
namespace Com.EVMEFEN.Entity
{
	/// <summary>
    /// 表实体组装类
    /// </summary>
    public sealed class Sms_RechargeLog_Fields : BaseFields
    {
		/// <summary>
		/// Sms_RechargeLog表实体类构造函数
		/// </summary>
		public Sms_RechargeLog_Fields()
		{
			// int and datetime columns pass a null length, so Remark's 256 is the only length
			// here. Code alone is flagged as key.
			Fields = new Field[]{new Field("Code","int",null,null,null,"编码",true),
			new Field("CreateTime","datetime",null,null,null,"充值时间"),
			new Field("Num","int",null,null,null,"充值数量"),
			new Field("Numed","int",null,null,null,"剩余数量"),
			new Field("Remark","varchar",256,null,null,"备注"),
			new Field("UserCode","int",null,null,null,"用户编码")};
		}
    }
}
