/*
 * Holds process-wide client state: the logged-in user, that user's customer groups, a fixed
 * two-row sex lookup table and the SMS segment lengths. The groups are loaded on first read.
 * Setting User clears the cached groups, so the next read of TblCustomerType queries for the new
 * user. Reading the groups while User is null fails when User.Code is evaluated.
 */
using System;
using System.Data;
using Com.EVMEFEN.Entity;
using Com.NORDADOR.Business;

namespace Com.NORDADOR.Global
{
    /// <summary>
    /// 客户端缓存
    /// </summary>
    public static class Cache
    {
        /// <summary>
        /// 第一条短信的内容长度
        /// </summary>
        public const int FIRST_SMS_CONTENT_LEN = 70;

        /// <summary>
        /// 长短信每条的内容长度
        /// </summary>
        public const double MORE_SMS_CONTENT_LEN = 65;

        private static Sms_User _user = null;

        /// <summary>
        /// 当前登录用户(更换用户时分组重新加载)
        /// </summary>
        public static Sms_User User
        {
            get { return _user; }
            set
            {
                _user = value;
                // Clearing here ties the group cache to the current user; without it, a second
                // login would see the previous user's groups.
                _tblCustomerType = null;
            }
        }

        private static DataTable _tblCustomerType = null;

        /// <summary>
        /// 当前用户的客户分组(首次读取时加载)
        /// </summary>
        public static DataTable TblCustomerType
        {
            get
            {
                if (_tblCustomerType == null)
                {
                    _tblCustomerType = new SmsCustomerType().GetCustomerType(User.Code);
                }
                return _tblCustomerType;
            }
            set { _tblCustomerType = value; }
        }

        private static DataTable _tblSex = null;

        /// <summary>
        /// 性别
        /// </summary>
        public static DataTable TblSex
        {
            get
            {
                if (_tblSex == null)
                {
                    // Built once and reused afterwards. Like the customer groups, it has Code and
                    // Name columns, with string codes "0" and "1".
                    _tblSex = new DataTable("TblSex");
                    _tblSex.Columns.Add("Code", typeof(string));
                    _tblSex.Columns.Add("Name", typeof(string));
                    _tblSex.Rows.Add("0", "男");
                    _tblSex.Rows.Add("1", "女");
                }
                return _tblSex;
            }
        }
    }
}
