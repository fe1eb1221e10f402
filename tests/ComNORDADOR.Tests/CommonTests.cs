/*
 * Checks the shared helpers without the UI: Security's text encryption with the default and with a
 * given key, its MD5, ConfigManager on a throwaway config file, the JSON of entities and
 * DataTables, and Logger's file output. Tests that touch files use a fresh temporary path and
 * delete it in finally, even when an assertion fails.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;
using Com.EVMEFEN.Entity;
using Xunit;

namespace ComNORDADOR.Tests
{
    public class CommonTests
    {
        // Security shares one cipher object; let DbHelper finish its own decrypting before these tests use it.
        static CommonTests() { Assert.NotEmpty(DbHelper.DbConnectionString); }

        [Fact]
        public void EncryptedTextDecryptsWithTheDefaultKey()
        {
            const string text = "Server=db;Password=密码1";
            string enc = Security.DataEncrypt(text);
            Assert.NotEqual(text, enc);
            Assert.Equal(text, Security.DataDecrypt(enc));
            Assert.EndsWith("︻︻", Security.DataEncrypt("x"));
        }

        [Fact]
        public void AppConfigValuesDecryptWithTheDefaultKey()
        {
            Assert.Equal("MySqlConnector", Security.DataDecrypt(ConfigurationManager.ConnectionStrings["ConnectionString"].ProviderName));
        }

        [Fact]
        public void TextEncryptedWithAGivenKeyNeedsThatKey()
        {
            const string text = "13800000000;短信";
            string enc = Security.DataEncrypt(text, "my own key");
            // The same text encrypts differently under a given key than under the default key.
            Assert.NotEqual(Security.DataEncrypt(text), enc);
            Assert.Equal(text, Security.DataDecrypt(enc, "my own key"));
            string back;
            // A wrong key either throws CryptographicException, counted as no result, or returns
            // other text; both pass.
            try { back = Security.DataDecrypt(enc, "another key"); }
            catch (CryptographicException) { back = null; }
            Assert.NotEqual(text, back);
            // Threads encrypting with other keys at the same time don't mix their keys up.
            System.Threading.Tasks.Parallel.For(0, 400, i =>
            {
                // 400 round trips in parallel, alternating two keys; if the shared cipher took one
                // thread's key while another encrypted, some text would come back wrong or throw.
                string key = i % 2 == 0 ? "my own key" : "another key";
                Assert.Equal(text + i, Security.DataDecrypt(Security.DataEncrypt(text + i, key), key));
            });
        }

        [Fact]
        public void Md5HashesTheUtf8BytesOfTheText()
        {
            // Compared as bytes with the framework's MD5 of the UTF-8 encoding.
            Assert.Equal(MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes("短信")), Security.GetMD5Data("短信"));
        }

        [Fact]
        public void ConfigValuesAreReadReplacedAndAdded()
        {
            string file = Path.GetTempFileName();
            // logPath appears twice, under a section named other and in appSettings; lookups
            // without a section read appSettings.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><configuration><other><add key=\"logPath\" value=\"x\" /></other><appSettings><add key=\"logPath\" value=\"log\" /></appSettings></configuration>");
            try
            {
                Assert.Equal("log", ConfigManager.GetConfigValue("logPath", file));
                // An existing key has its value replaced in place and an unknown key adds a new
                // add element to appSettings, so the file ends with three add elements.
                ConfigManager.SetConfigValue("logPath", "log2", file);
                ConfigManager.SetConfigValue("newKey", "v", file);
                Assert.Equal("log2", ConfigManager.GetConfigValue("logPath", file));
                Assert.Equal("v", ConfigManager.GetConfigValue("newKey", file, "appSettings"));
                // A missing key gives an empty string rather than null or an exception.
                Assert.Equal("", ConfigManager.GetConfigValue("missing", file));
                // The optional third argument names the section to read.
                Assert.Equal("x", ConfigManager.GetConfigValue("logPath", file, "other"));
                Assert.Equal(3, XDocument.Load(file).Descendants("add").Count());
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void EntityJsonShowsReadableDatesAndRoundTrips()
        {
            var c = new Sms_Customer { Code = "c1", Name = "张三", TypeCode = 3, CreateTime = new DateTime(2020, 5, 6, 7, 8, 9) };
            string json = c.ToJson();
            // Dates serialise as yyyy-MM-dd HH:mm:ss text; Mobile is left unset so the round trip
            // shows null stays null.
            Assert.Contains("\"CreateTime\":\"2020-05-06 07:08:09\"", json);
            var back = json.FromJson<Sms_Customer>();
            Assert.Equal(new object[] { "c1", "张三", 3, c.CreateTime, null }, new object[] { back.Code, back.Name, back.TypeCode, back.CreateTime, back.Mobile });
            // Serializer wraps the entity's JSON as a one-row table named after the type.
            Assert.Equal("{\"TableName\":\"Sms_Customer\",\"Total\":1,\"Rows\":[" + json + "]}", c.Serializer());
        }

        [Fact]
        public void FromJsonReadsShortDatesAndEncodesTags()
        {
            // A date alone parses as midnight, and angle brackets in strings come back
            // HTML-encoded, so FromJson changes string values on the way in.
            var c = "{\"Code\":\"<b>\",\"CreateTime\":\"2020-05-06\"}".FromJson<Sms_Customer>();
            Assert.Equal(new DateTime(2020, 5, 6), c.CreateTime);
            Assert.Equal("&lt;b&gt;", c.Code);
            // Hours and minutes without seconds parse too.
            Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 0), "{\"CreateTime\":\"2020-05-06 07:08\"}".FromJson<Sms_Customer>().CreateTime);
        }

        static DataTable Table()
        {
            var t = new DataTable("t");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Name", typeof(string));
            t.Rows.Add(1, "a");
            // The null Name shows how each serialiser writes a missing value.
            t.Rows.Add(2, null);
            return t;
        }

        [Fact]
        public void TablesSerialiseToJson()
        {
            DataTable t = Table();
            // Every value, the int Id too, is written as a quoted string and a null as an empty
            // string; an empty table still gives Total 0 and an empty Rows array.
            Assert.Equal("{\"TableName\":\"t\",\"Total\":2,\"Rows\":[{\"Id\":\"1\",\"Name\":\"a\"},{\"Id\":\"2\",\"Name\":\"\"}]}", DataBase.SerializerTable(t));
            Assert.Equal("{\"TableName\":\"t\",\"Total\":0,\"Rows\":[]}", DataBase.SerializerTable(t.Clone()));
            t.Rows[0]["Name"] = "say \"hi\"\r\nbye";
            // TableToJson takes Total from its argument (7 against 2 rows), leaves the Total and
            // Rows keys unquoted and drops the carriage return and line feed while escaping the
            // quotes; without the argument Total is left out.
            Assert.Equal("{Total:7,Rows:[{\"Id\":\"1\",\"Name\":\"say \\\"hi\\\"bye\"},{\"Id\":\"2\",\"Name\":\"\"}]}", t.TableToJson(7));
            Assert.Equal("{Rows:[]}", t.Clone().TableToJson());
        }

        [Fact]
        public void TableJsonEscapesQuotesBackslashesAndNewLines()
        {
            DataTable t = Table();
            t.Rows[0]["Name"] = "say \"hi\"\r\nC:\\";
            const string rows = "[{\"Id\":\"1\",\"Name\":\"say \\\"hi\\\"\\r\\nC:\\\\\"},{\"Id\":\"2\",";
            Assert.Equal("{\"TableName\":\"t\",\"Total\":2,\"Rows\":" + rows + "\"Name\":\"\"}]}", DataBase.SerializerTable(t));
            // SerializerTableRows writes only Rows and keeps a null as JSON null, unlike
            // SerializerTable's empty string, while both escape quotes, backslashes and line
            // breaks.
            Assert.Equal("{\"Rows\":" + rows + "\"Name\":null}]}", DataBase.SerializerTableRows(t));
            // DataBaseSite must give exactly the same output as DataBase.
            Assert.Equal(DataBase.SerializerTable(t), DataBaseSite.SerializerTable(t));
            Assert.Equal(DataBase.SerializerTableRows(t), DataBaseSite.SerializerTableRows(t));
        }

        [Fact]
        public void LogEntriesShowTheirTextAndAllAreKept()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                // Forty writes in parallel to a fresh directory must all land in one file; title
                // and message are HTML-encoded.
                System.Threading.Tasks.Parallel.For(0, 40, i => Logger.Writer(dir, "<u>", "M", "<b>" + i + "</b>"));
                string log = File.ReadAllText(Directory.GetFiles(dir).Single());
                Assert.Contains("[&lt;u&gt;]<br/>M--[", log);
                // The heading appears exactly once, so all forty entries share one heading in the
                // file.
                Assert.Equal(1, log.Split(new[] { "错误日志信息" }, StringSplitOptions.None).Length - 1);
                for (int i = 0; i < 40; i++) Assert.Contains("&lt;b&gt;" + i + "&lt;/b&gt;", log);
            }
            finally { if (Directory.Exists(dir)) Directory.Delete(dir, true); }
        }
    }
}
