/*
 * Exercises the data-access layer (DataBase, DataBaseSite and DbCorpMapConn) against a MySQL
 * database. It uses plain statements, named result tables, paging, transactions, stored
 * procedures, and routing by company code. TestDb builds parameter lists and tags inserted
 * customers with a fresh GUID mark in Remark, so each test finds and removes only its own rows, by
 * key, in a finally block. The company tests add a Com_CorpMap row pointing at a second database,
 * sms_corp. They check that a known code reaches that database and that an unknown code falls back
 * to the main database, "sms".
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
    /// <summary>Shared by the test classes: parameter lists, and customers tagged with a mark in Remark for clean-up.</summary>
    internal static class TestDb
    {
        /// <summary>
        /// One shared instance serves every test class.
        /// </summary>
        public static readonly DataBase Db = new DataBase();

        public static DbParameterInfoList P(params object[] nameValues)
        {
            var p = new DbParameterInfoList();
            // Names sit at even positions and values at odd ones; for example, P("@c", code, "@n",
            // name) gives two parameters.
            for (int i = 0; i < nameValues.Length; i += 2) p.AddParameter((string)nameValues[i], nameValues[i + 1]);
            return p;
        }

        public static DbSqlAndParam InsertCustomer(string code, string name, string mark)
        {
            return new DbSqlAndParam("Insert Into Sms_Customer (Code, Name, Remark) Values (@c, @n, @m)", P("@c", code, "@n", name, "@m", mark));
        }

        public static string[] AddCustomers(string mark, params string[] names)
        {
            // Each name gets its own new GUID code.
            string[] codes = names.Select(n => Utils.GetNewGuidCs()).ToArray();
            for (int i = 0; i < names.Length; i++) Db.ExecuteNonQuery(InsertCustomer(codes[i], names[i], mark));
            return codes;
        }

        public static string[] NamesOf(string mark)
        {
            // Ordering by Name gives the assertions a fixed order.
            return Db.ExecuteQuery("Select Name From Sms_Customer Where Remark=@m Order By Name", P("@m", mark), "t")
                .Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
        }

        // Deletes by key: a delete by the unindexed Remark would lock the whole table and deadlock with other tests.
        public static void RemoveCustomers(string mark)
        {
            // The keys are read first, and then each row is deleted on its own.
            foreach (DataRow r in Db.ExecuteQuery("Select Code From Sms_Customer Where Remark=@m", P("@m", mark), "t").Tables[0].Rows)
                Db.ExecuteNonQuery("Delete From Sms_Customer Where Code=@c", P("@c", r[0]));
        }
    }

    [Collection("Sms_Customer rows")]
    public class DataAccessTests
    {
        static readonly DataBase Db = TestDb.Db;
        static DbParameterInfoList P(params object[] nv) { return TestDb.P(nv); }

        [Fact]
        public void ScalarReadsTheSeedUser()
        {
            DbParameterInfoList p = new DbParameterInfoList();
            p.AddParameter("@UserName", "8001");
            // Relies on the seeded user 8001, whose RealName is 张三.
            Assert.Equal("张三", new DataBase().ExecuteScalar("Select RealName From Sms_User Where UserName=@UserName", p));
        }

        [Fact]
        public void NonQueryReportsTheRowsItChanged()
        {
            string mark = Utils.GetNewGuidCs(), code = Utils.GetNewGuidCs();
            try
            {
                // An empty statement reports 0 rows rather than throwing.
                Assert.Equal(0, Db.ExecuteNonQuery(""));
                Assert.Equal(1, Db.ExecuteNonQuery(TestDb.InsertCustomer(code, "李四", mark)));
                Assert.Equal(1, Db.ExecuteNonQuery("Update Sms_Customer Set Name=@n Where Code=@c", P("@n", "王五", "@c", code)));
                Assert.Equal(new[] { "王五" }, TestDb.NamesOf(mark));
                // A literal statement with no parameter list also reports its row count.
                Assert.Equal(1, Db.ExecuteNonQuery("Delete From Sms_Customer Where Code='" + code + "'"));
                Assert.Empty(TestDb.NamesOf(mark));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void QueryFillsTheNamedTables()
        {
            string mark = Utils.GetNewGuidCs();
            TestDb.AddCustomers(mark, "甲", "乙");
            try
            {
                DataSet one = Db.ExecuteQuery("Select Name From Sms_Customer Where Remark=@m", P("@m", mark), "cust");
                Assert.Equal(2, one.Tables["cust"].Rows.Count);
                // Each result set of a multi-statement query is filled into the table name at the
                // same position.
                DataSet two = Db.ExecuteQuery("Select 1; Select 2", new[] { "first", "second" });
                Assert.Equal(2, Convert.ToInt32(two.Tables["second"].Rows[0][0]));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void ReaderFillsAnEntityFromTheFirstRowAndSkipsNulls()
        {
            var user = new Sms_User { Address = "kept" };
            // The Address column is NULL, so the Address property keeps its earlier value.
            Db.ExecuteReader("Select Code, UserName, RealName, NULL As Address From Sms_User Where UserName=@u", P("@u", "8001"), user);
            Assert.Equal(1, user.Code);
            Assert.Equal("张三", user.RealName);
            Assert.Equal("kept", user.Address);

            var none = new Sms_User { RealName = "kept" };
            // When no row is returned, the entity is left untouched.
            Db.ExecuteReader("Select * From Sms_User Where UserName=@u", P("@u", "no such user"), none);
            Assert.Equal("kept", none.RealName);
        }

        [Fact]
        public void PagedQueryReturnsOnePageAndTheTotal()
        {
            string mark = Utils.GetNewGuidCs();
            TestDb.AddCustomers(mark, "a1", "a2", "a3", "a4", "a5");
            try
            {
                int total;
                // The two numbers are a row offset and a page size: five names ordered by Name,
                // from offset 2, take 2, give a3 and a4.
                DataTable page = Db.ExecuteQuery("Select Name From Sms_Customer Where Remark='" + mark + "'", "pg", "Name", 2, 2, out total).Tables["pg"];
                Assert.Equal(5, total);
                Assert.Equal(new[] { "a3", "a4" }, page.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));

                // In descending order a5…a1, offset 4 leaves only a1.
                page = Db.ExecuteQuery("Select Name From Sms_Customer Where Remark=@m", P("@m", mark), "pg", "Name Desc", 4, 2, out total).Tables["pg"];
                Assert.Equal(5, total);
                Assert.Equal(new[] { "a1" }, page.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));

                // Without a parameter list the paging parameters are still sent.
                string sql = "Select Name From Sms_Customer Where Remark='" + mark + "'";
                page = Db.ExecuteQuery(sql, null, "pg", "Name", 0, 2, out total).Tables["pg"];
                Assert.Equal(new[] { "a1", "a2" }, page.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
                // DataBaseSite with an empty company code pages over the main database.
                page = new DataBaseSite().ExecuteQueryCode(sql, null, "pg", "Name", 0, 2, out total, "").Tables["pg"];
                Assert.Equal(5, total);
                Assert.Equal(new[] { "a1", "a2" }, page.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void TransactionKeepsAllStatementsOrNone()
        {
            string mark = Utils.GetNewGuidCs();
            string c1 = Utils.GetNewGuidCs(), c2 = Utils.GetNewGuidCs(), c3 = Utils.GetNewGuidCs();
            try
            {
                // The result is the total number of rows changed by both statements.
                Assert.Equal(2, Db.ExecuteNonQueryTran(new List<DbSqlAndParam> { TestDb.InsertCustomer(c1, "t1", mark), TestDb.InsertCustomer(c2, "t2", mark) }));
                Assert.Equal(new[] { "t1", "t2" }, TestDb.NamesOf(mark));

                var failing = new List<DbSqlAndParam>
                {
                    new DbSqlAndParam("Update Sms_Customer Set Name='changed' Where Code=@c", P("@c", c1)),
                    TestDb.InsertCustomer(c3, "t3", mark),
                    TestDb.InsertCustomer(c2, "duplicate key", mark),
                };
                // The third statement reuses c2's key, so the whole batch fails.
                Assert.ThrowsAny<Exception>(() => Db.ExecuteNonQueryTran(failing));
                // The update to c1 and the insert of c3 are both rolled back.
                Assert.Equal(new[] { "t1", "t2" }, TestDb.NamesOf(mark));
            }
            finally { TestDb.RemoveCustomers(mark); }
        }

        [Fact]
        public void ProcedureGivesTrueOrThrowsItsErrorMsg()
        {
            string proc = "tp_" + Utils.GetNewGuidCs();
            // The procedure reports failure through its OUT ErrorMsg, which stays empty on
            // success.
            Db.ExecuteNonQuery("Create Procedure " + proc + " (IN p INT, OUT ErrorMsg VARCHAR(256)) BEGIN "
                + "IF p < 0 THEN SET ErrorMsg = 'p is negative'; ELSE SET ErrorMsg = ''; END IF; SELECT p; END");
            try
            {
                // Success comes back as the string "true".
                Assert.Equal("true", Db.ExecuteProcedure(P("@p", 1), proc));
                Assert.Equal("p is negative", Assert.ThrowsAny<Exception>(() => Db.ExecuteProcedure(P("@p", -1), proc)).Message);
                // The queries return the procedure's rows, or throw the failure it reports.
                Assert.Equal(1, Convert.ToInt32(Db.ExecuteProcedureQuery(P("@p", 1), proc).Tables[0].Rows[0][0]));
                Assert.Equal("p is negative", Assert.ThrowsAny<Exception>(() => Db.ExecuteProcedureQuery(P("@p", -1), proc)).Message);
                Assert.Equal("p is negative", Assert.ThrowsAny<Exception>(() => new DataBaseSite().ExecuteProcedureQueryCode(P("@p", -1), proc, "")).Message);
            }
            finally { Db.ExecuteNonQuery("Drop Procedure " + proc); }
        }

        /// <summary>Adds a Com_CorpMap row pointing at sms_corp, which alone has table CorpOnly.</summary>
        static string AddCorp(out string twoDns, out string conn, out string site)
        {
            // Creating the database and table and seeding the single 'corp' row are repeatable, so
            // repeated runs keep exactly one row.
            Db.ExecuteNonQuery("Create Database If Not Exists sms_corp");
            Db.ExecuteNonQuery("Create Table If Not Exists sms_corp.CorpOnly (Name VARCHAR(32))");
            Db.ExecuteNonQuery("Insert Into sms_corp.CorpOnly Select 'corp' From DUAL Where Not Exists (Select 1 From sms_corp.CorpOnly)");
            // Copies the main connection string with only the database switched to sms_corp.
            var b = DataBase.GetDbFactories().CreateConnectionStringBuilder();
            b.ConnectionString = DbHelper.DbConnectionString;
            b["Database"] = "sms_corp";
            conn = b.ConnectionString;
            // The site string differs by Pooling=false, so the two lookups can be told apart.
            site = conn + ";Pooling=false";
            string code = "t" + Utils.GetNewGuidCs().Substring(0, 20);
            twoDns = code + ".dns";
            // The area 'Mars' differs from the fallback area 'China'.
            Db.ExecuteNonQuery("Insert Into Com_CorpMap (Code, TwoDns, DbConn, DbConnSite, Area) Values (@c, @t, @d, @s, 'Mars')",
                P("@c", code, "@t", twoDns, "@d", conn, "@s", site));
            return code;
        }

        static void RemoveCorp(string code)
        {
            Db.ExecuteNonQuery("Delete From Com_CorpMap Where Code=@c", P("@c", code));
            // Also removes any Com_UrlMap rows the test added for this code.
            Db.ExecuteNonQuery("Delete From Com_UrlMap Where CompanyCode=@c", P("@c", code));
        }

        [Fact]
        public void CompanyCodeReachesTheMappedDatabase()
        {
            string twoDns, conn, site, code = AddCorp(out twoDns, out conn, out site);
            try
            {
                // Requests looking the new code up at the same time all get its connection.
                System.Threading.Tasks.Parallel.For(0, 8, i => Assert.Equal(conn, DbCorpMapConn.GetCompanyDbConnByCode(code)));
                Db.ExecuteNonQuery("Insert Into Com_UrlMap (Url, CompanyCode) Values (@u, @c)", P("@u", twoDns, "@c", code));
                System.Threading.Tasks.Parallel.For(0, 8, i => Assert.Equal(code, DbCorpMapConn.GetUrlMap(twoDns)));
                // CorpOnly exists only in sms_corp, so reading it proves the query went to the
                // mapped database.
                Assert.Equal("corp", Db.ExecuteScalarCode("Select Name From CorpOnly", code));
                Assert.Equal("corp", new DataBaseSite().ExecuteQueryCode("Select Name From CorpOnly", code).Tables["tbl"].Rows[0][0]);
                Assert.Equal(conn, DbCorpMapConn.GetCompanyDbConnByCode(code));
                Assert.Equal(site, DbCorpMapConn.GetCompanyDbConnSiteByCode(code));
                Assert.Equal("Mars", DbCorpMapConn.GetCompanyAreaByCode(code));
                Assert.Equal(twoDns, DbCorpMapConn.GetCompanyTwoDnsByCode(code));
                Assert.Equal(code, DbCorpMapConn.GetCompanyCodeByTwoDns(twoDns));
            }
            finally { RemoveCorp(code); }
        }

        [Fact]
        public void CompanyFoundByTwoDnsIsCachedForItsCode()
        {
            string twoDns, conn, site, code = AddCorp(out twoDns, out conn, out site);
            // Once the TwoDns lookup has run, the map row is deleted, yet the later queries still
            // reach sms_corp through the cache.
            try { Assert.Equal(code, DbCorpMapConn.GetCompanyCodeByTwoDns(twoDns)); }
            finally { RemoveCorp(code); }
            int total;
            DataSet ds = new DataBaseSite().ExecuteQueryCode("Select Name From CorpOnly", "pg", "Name", 0, 10, out total, code);
            Assert.Equal(1, total);
            Assert.Equal("corp", ds.Tables["pg"].Rows[0][0]);
            Assert.Equal("sms_corp", Db.ExecuteScalarCode("Select DATABASE()", code));
        }

        [Fact]
        public void UnknownCompanyCodeFallsBackToTheMainDatabase()
        {
            // The quote in the code must not break the lookup.
            string unknown = "no'" + Utils.GetNewGuidCs().Substring(0, 20);
            Assert.Equal("sms", Db.ExecuteScalarCode("Select DATABASE()", unknown));
            Assert.Equal("sms", new DataBaseSite().ExecuteScalarCode("Select DATABASE()", unknown));
            Assert.Equal("sms", Db.ExecuteScalarCode("Select DATABASE()", ""));
            // An unknown code falls back to the main connection string, area "China", and an empty
            // TwoDns match.
            Assert.Equal(DbHelper.DbConnectionString, DbCorpMapConn.GetCompanyDbConnSiteByCode(unknown));
            Assert.Equal("China", DbCorpMapConn.GetCompanyAreaByCode(unknown));
            Assert.Equal("", DbCorpMapConn.GetCompanyCodeByTwoDns(unknown));
        }
    }
}
