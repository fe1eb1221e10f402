/*
 * Builds the Sms_CustomerType column list that BaseFields indexes by position or name.
 */
namespace Com.EVMEFEN.Entity
{
	/// <summary>
    /// 表实体组装类
    /// </summary>
    public sealed class Sms_CustomerType_Fields : BaseFields
    {
		/// <summary>
		/// Sms_CustomerType表实体类构造函数
		/// </summary>
		public Sms_CustomerType_Fields()
		{
			// Only Code gets the primary-key flag, matching SetPrimaryKeys.
			Fields = new Field[]{new Field("Code","int",null,null,null,"编码",true),
			new Field("Name","varchar",32,null,null,"名称"),
			new Field("UserCode","int",null,null,null,"所属用户")};
		}
    }
}
