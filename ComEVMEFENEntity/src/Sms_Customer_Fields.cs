/*
 * Builds the eighteen-column description of the Sms_Customer table, which
 * Sms_Customer.SetBaseFields installs as its field list. BaseFields then resolves each column by
 * array position or by a linear name search that returns the first match.
 */
using System;

namespace Com.EVMEFEN.Entity
{
	/// <summary>
    /// 表实体组装类
    /// </summary>
    public sealed class Sms_Customer_Fields : BaseFields
    {
		/// <summary>
		/// Sms_Customer表实体类构造函数
		/// </summary>
		public Sms_Customer_Fields()
		{
			// Array order fixes the integer index, so Address is 0 and Code is 3. Only Code, a
			// varchar of 32, is marked as the key.
			Fields = new Field[]{new Field("Address","varchar",32,null,null,"地址"),
			new Field("Birthday","char",5,null,null,"生日 01-01"),
			new Field("BirthdayFlag","char",1,null,null,"生日标记 0：公历 1：农历"),
			new Field("Code","varchar",32,null,null,"编码",true),
			new Field("CorpName","varchar",256,null,null,"公司名称"),
			new Field("CorpSpellName","varchar",256,null,null,"公司拼音"),
			new Field("CreateTime","datetime",null,null,null,"创建时间"),
			new Field("Email","varchar",32,null,null,"邮箱"),
			new Field("Fax","varchar",32,null,null,"传真"),
			new Field("Mobile","varchar",32,null,null,"手机"),
			new Field("Name","varchar",32,null,null,"姓名"),
			new Field("Phone","varchar",32,null,null,"电话"),
			new Field("QQ","varchar",32,null,null,"QQ"),
			new Field("Remark","varchar",256,null,null,"备注"),
			new Field("Sex","char",1,null,null,"性别 0：男 1：女"),
			new Field("SpellName","varchar",32,null,null,"姓名拼音"),
			new Field("TypeCode","int",null,null,null,"所属分类"),
			new Field("UserCode","int",null,null,null,"所属用户")};
		}
    }
}
