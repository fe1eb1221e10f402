/*
 * Exercises the entity layer against the database. Sms_Customer covers single-row insert, find,
 * partial update, get, count and delete, and InsertToSql statements run together in one
 * transaction. EntityList covers queries, saves and JSON round trips. Every test that writes
 * stamps its rows with a fresh GUID in Remark and reads them back by filtering on that mark
 * through ByRemark or QueryList. It then removes them by the same mark in a finally block, so rows
 * left by a failed assertion do not reach other tests. The last few tests build lists with new
 * EntityList(true), add entities in memory and never query a table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;
using Com.EVMEFEN.Entity;
using Xunit;

namespace ComNORDADOR.Tests
{
    /// <summary>
    /// xUnit does not run test classes that share this collection name in parallel with one
    /// another.
    /// </summary>
    [Collection("Sms_Customer rows")]
    public class EntityTests
    {
        static DbFilter ByRemark(string mark)
        {
            var f = new DbFilter().Append("[Remark]=@m");
            f.AddDbParameter("@m", mark, DbType.String, null);
            return f;
        }

        [Fact]
        public void CustomerCrudThroughBaseEntity()
        {
            string mark = Utils.GetNewGuidCs();
            var c = new Sms_Customer { Code = Utils.GetNewGuidCs(), Name = "赵六", Mobile = "13800000000", TypeCode = 2, Remark = mark, CreateTime = new DateTime(2021, 3, 4, 5, 6, 7) };
            try
            {
                // Insert returns the affected row count, which is one for a single new row.
                Assert.Equal(1, c.Insert());
                var found = new Sms_Customer();
                found.Find(c.Code);
                Assert.Equal("赵六", found.Name);
                Assert.Equal(2, found.TypeCode);
                Assert.Equal(c.CreateTime, found.CreateTime);

                found.Name = "钱七";
                found.Mobile = "13900000000";
                found.Phone = "not listed";
                // Only the listed fields are written, and the space after the comma in the list is
                // tolerated. Phone was set on the object, yet the row still holds DBNull for it,
                // as the Get calls below show.
                Assert.Equal(1, found.Update("Name, Mobile"));
                Assert.Equal("钱七", c.Get(c.Code, "Name"));
                Assert.Equal("13900000000", c.Get(c.Code, "Mobile"));
                Assert.Equal(DBNull.Value, c.Get(c.Code, "Phone"));

                Assert.Equal(1, c.GetCount(ByRemark(mark)));
                Assert.Equal(1, c.Delete());
                Assert.Equal(0, c.GetCount(ByRemark(mark)));
                // After the delete, Get finds no row and returns null. This differs from a column
                // that exists but is empty, which gives DBNull.Value.
                Assert.Null(c.Get(c.Code, "Name"));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void InsertStoresNullsForEmptyValuesAndKeepsQuotes()
        {
            string mark = Utils.GetNewGuidCs();
            var c = new Sms_Customer { Code = Utils.GetNewGuidCs(), Name = "O'Neil", Phone = " ", Mobile = "13800000000", Remark = mark };
            try
            {
                // The assertions below expect Mobile to come back NULL although it was set on the
                // object. The one-space Phone and the unset CreateTime are also stored as NULL.
                // The apostrophe in the name survives as written, and the unset TypeCode is stored
                // as 0.
                Assert.Equal(1, c.Insert("Mobile", false));
                DataRow row = TestDb.Db.ExecuteQuery("Select * From Sms_Customer Where Code=@c", TestDb.P("@c", c.Code), "t").Tables[0].Rows[0];
                Assert.Equal("O'Neil", row["Name"]);
                Assert.Equal(DBNull.Value, row["Phone"]);
                Assert.Equal(DBNull.Value, row["CreateTime"]);
                Assert.Equal(DBNull.Value, row["Mobile"]);
                Assert.Equal(0, row["TypeCode"]);
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void InsertStatementsOfSeveralEntitiesRunInOneTransaction()
        {
            string mark = Utils.GetNewGuidCs();
            var a = new Sms_Customer { Code = Utils.GetNewGuidCs(), Name = "x1", Remark = mark };
            var b = new Sms_Customer { Code = Utils.GetNewGuidCs(), Name = "x2", Remark = mark };
            try
            {
                // InsertToSql writes nothing itself. The two statements run together in
                // ExecuteNonQueryTran, whose result of 2 is the rows affected across both.
                Assert.Equal(2, TestDb.Db.ExecuteNonQueryTran(new List<DbSqlAndParam> { a.InsertToSql("Remark, Code, Name"), b.InsertToSql("Remark, Code, Name") }));
                Assert.Equal(new[] { "x1", "x2" }, TestDb.NamesOf(mark));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void FindByFilterAndUpdateByFilter()
        {
            string mark = Utils.GetNewGuidCs();
            string[] codes = TestDb.AddCustomers(mark, "f1");
            try
            {
                var c = new Sms_Customer();
                // Find with a filter loads the matching row into this object, so its Code becomes
                // the one AddCustomers created.
                c.Find(ByRemark(mark));
                Assert.Equal(codes[0], c.Code);

                c.Name = "f2";
                c.TypeCode = 9;
                // This field list has no space after the comma. The update reaches every row the
                // filter matches, which here is exactly one.
                Assert.Equal(1, c.Update("Name,TypeCode", ByRemark(mark)));
                Assert.Equal(9, c.Get(ByRemark(mark), "TypeCode"));
                Assert.Equal(new[] { "f2" }, TestDb.NamesOf(mark));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void CallsWithoutAKeyOrFieldAreRefused()
        {
            // Each call below must throw before anything is written. A key that is unset, an empty
            // string or null gives the empty-key message. Once a key is set, a field list naming
            // no real column gives the no-field message.
            var c = new Sms_Customer { Name = "no key" };
            Assert.Contains("主键值可能为空", Assert.ThrowsAny<Exception>(() => c.Update("Name")).Message);
            Assert.Contains("主键值可能为空", Assert.ThrowsAny<Exception>(() => c.Delete()).Message);
            Assert.Contains("主键值可能为空", Assert.ThrowsAny<Exception>(() => c.Find("")).Message);
            Assert.Contains("主键值可能为空", Assert.ThrowsAny<Exception>(() => c.Get((string)null, "Name")).Message);
            c.Code = "some code";
            Assert.Contains("没有指定要更新的字段", Assert.ThrowsAny<Exception>(() => c.Update("NoSuchField")).Message);
        }

        /// <summary>
        /// Orders by Name so callers can rely on row positions; the parameter is attached to the
        /// list's own SqlDbFilter before Query runs.
        /// </summary>
        static EntityList<Sms_Customer> QueryList(string mark)
        {
            var list = new EntityList<Sms_Customer>();
            list.SqlDbFilter.Append("[Remark]=@m").AddDbParameter("@m", mark, DbType.String, null);
            list.OrderFields = "[Name]";
            list.Query();
            return list;
        }

        [Fact]
        public void ListQueryLoadsTheRowsMatchingTheFilter()
        {
            string mark = Utils.GetNewGuidCs();
            string[] codes = TestDb.AddCustomers(mark, "l2", "l1");
            try
            {
                var list = QueryList(mark);
                Assert.Equal(new[] { "l1", "l2" }, list.GetEntitys().Select(e => e.Name));
                Assert.Equal("Code", list.PrimaryKey.Single().ColumnName);
                // codes[0] is the key of the first name passed, l2, which the Name-ordered list
                // holds second. So this indexer looks up by key, not by position.
                Assert.Equal("l2", list[new object[] { codes[0] }].Name);
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void ListSaveWritesAddedChangedAndRemovedRows()
        {
            string mark = Utils.GetNewGuidCs();
            TestDb.AddCustomers(mark, "s1", "s2");
            try
            {
                var list = QueryList(mark);
                // Row 0 is s1 and row 1 is s2 because QueryList orders by Name. Together with the
                // added row, this makes three pending changes, so Save reports 3.
                list.SetValue(0, "Name", "s1 changed");
                list.Rows[1].Delete();
                DataRow added = list.NewRow();
                added["Code"] = Utils.GetNewGuidCs();
                added["Name"] = "s3";
                added["Remark"] = mark;
                added["TypeCode"] = 5;
                list.Rows.Add(added);

                Assert.Equal(3, list.Save());
                Assert.Equal(new[] { "s1 changed", "s3" }, TestDb.NamesOf(mark));
                // The TypeCode of 5 from the new row must have reached the table, read back
                // through the generated key.
                Assert.Equal(5, new Sms_Customer().Get((string)added["Code"], "TypeCode"));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void ListSaveThatFailsKeepsThePendingRows()
        {
            string mark = Utils.GetNewGuidCs(), other = Utils.GetNewGuidCs();
            // Reuses the code of an existing row under another mark, so the first Save below must
            // fail when it tries to insert it again.
            string taken = TestDb.AddCustomers(other, "o1")[0];
            TestDb.AddCustomers(mark, "s1");
            try
            {
                var list = QueryList(mark);
                list.SetValue(0, "Name", "s1 changed");
                DataRow added = list.NewRow();
                added["Code"] = taken;
                added["Name"] = "s2";
                added["Remark"] = mark;
                added["TypeCode"] = 1;
                list.Rows.Add(added);

                Assert.ThrowsAny<Exception>(() => list.Save());
                added["Code"] = Utils.GetNewGuidCs();
                // The second Save still writes both the name change and the insert, 2 in all, so
                // the failed attempt left both pending rows in place. Afterwards GetChanges is
                // null because nothing is pending.
                Assert.Equal(2, list.Save());
                Assert.Null(list.GetChanges());
                Assert.Equal(new[] { "s1 changed", "s2" }, TestDb.NamesOf(mark));
            }
            finally { TestDb.RemoveCustomers(mark); TestDb.RemoveCustomers(other); }
        }

        [Fact]
        public void NestedLoopsOverFieldsAndListsSeeEveryItem()
        {
            BaseFields fields = new Sms_Customer().BaseFields;
            // Each inner enumeration must start afresh while the outer one is running. So n fields
            // give n*n pairs, and two entities give four.
            Assert.Equal(fields.Fields.Length * fields.Fields.Length, fields.SelectMany(f => fields).Count());
            var list = new EntityList<Sms_Customer>(true);
            list.AddEntity(new Sms_Customer { Code = "a" });
            list.AddEntity(new Sms_Customer { Code = "b" });
            Assert.Equal(4, list.SelectMany(e => list).Count());
        }

        [Fact]
        public void AddedEntitiesWithoutAnIntKeyGetAnUnusedOne()
        {
            var list = new EntityList<Sms_CustomerType>(true);
            for (int i = 0; i < 3; i++) list.AddEntity(new Sms_CustomerType { Name = "t" + i });
            // After this removal the codes left are 1 and 3. The entity added next gets 4 rather
            // than reusing the freed 2.
            list.RemoveEntity(2);
            list.AddEntity(new Sms_CustomerType { Name = "t3" });
            Assert.Equal(new[] { 1, 3, 4 }, list.GetEntitys().Select(e => e.Code));
        }

        [Fact]
        public void SerializedJsonIsReadBackByDeserializerRow()
        {
            // The ] inside the name checks that both the entity and the list round trip keep
            // bracket characters inside a value.
            var c = new Sms_Customer { Code = "c1", Name = "a]b", TypeCode = 3 };
            var back = BaseEntity.DeserializerRow<Sms_Customer>(c.Serializer());
            Assert.Equal(new object[] { "c1", "a]b", 3 }, new object[] { back.Code, back.Name, back.TypeCode });

            var list = new EntityList<Sms_Customer>(true);
            list.AddEntity(c);
            var copy = new EntityList<Sms_Customer>(true);
            copy.DeserializerRow(list.SerializerRows());
            Assert.Equal("a]b", copy.GetEntitys().Single().Name);
        }

        [Fact]
        public void CellJsonEscapesBackslashesQuotesAndLineBreaks()
        {
            var list = new EntityList<Sms_Customer>(true);
            list.AddEntity(new Sms_Customer { Code = "c1", Name = @"C:\dir\", Remark = "say \"hi\"\nbye" });
            // The expected text is a verbatim string: the value C:\dir\ must appear with each
            // backslash doubled. Likewise the quotes and line break in Remark must appear as \"
            // and \n.
            Assert.Contains(@"""Name"":""C:\\dir\\""", list.Rows[0].RowToJson());
            string table = list.SerializerTable();
            Assert.Contains(@"""Name"":""C:\\dir\\""", table);
            Assert.Contains(@"""Remark"":""say \""hi\""\nbye""", table);
        }
    }
}
