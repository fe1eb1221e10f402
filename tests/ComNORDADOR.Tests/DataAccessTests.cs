using System;
using System.Data;
using Com.EVMEFEN.Common;
using Com.EVMEFEN.Common.DataAccess;
using Xunit;

namespace ComNORDADOR.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void ScalarReadsTheSeedUser()
        {
            DbParameterInfoList p = new DbParameterInfoList();
            p.AddParameter("@UserName", "8001");
            Assert.Equal("张三", new DataBase().ExecuteScalar("Select RealName From Sms_User Where UserName=@UserName", p));
        }
    }
}
