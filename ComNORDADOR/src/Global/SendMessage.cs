/*
 * Sends SMS messages through the Message gateway while keeping a per-user count in the Sms_User
 * table. Send works out how many messages a request costs and deducts that count with
 * ValidateSmsNum before calling the gateway. If the result is anything other than "OK", it adds
 * the count back with ValidateSmsNumError and throws. Both helpers run the same UPDATE with
 * opposite signs, so a failed send is balanced only when they are paired.
 */
using System;

using Com.NORDADOR.Sms;
using Com.NORDADOR.ModalOrm;
using Com.EVMEFEN.Common.DataAccess;

namespace Com.NORDADOR.Global
{
    public static class SendMessage
    {
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="mobiles">电话号码(用英文逗号分开,批量发送 一次最多1000个)</param>
        /// <param name="smsContent">短信内容</param>
        /// <param name="ext">扩展号(发送特例，需要则填，否则为空)</param>
        /// <param name="fixedTime">定时发送(需要则填，否则为空)</param>
        /// <returns></returns>
        public static string Send(string mobiles, string smsContent, string ext, string fixedTime, string userCode)
        {
            //发送短信返回结果
            string sendRes = "NO";
            //短信内容所占字符数
            int smsContentLen = smsContent.Length;
            //短信内容所占短信条数
            int howManySms = smsContentLen <= Cache.FIRST_SMS_CONTENT_LEN ? 1 : Convert.ToInt32(Math.Ceiling(smsContentLen / Cache.MORE_SMS_CONTENT_LEN));
            //发送短信总数
            int smsSum = mobiles.Split(',').Length * howManySms;
            //验证可发短信数量是否大于发送短信数量
            bool res = ValidateSmsNum(userCode, smsSum);
            // The cost is recipients times messages per recipient: "a,b,c" with content no longer
            // than FIRST_SMS_CONTENT_LEN costs 3. An empty mobiles string still splits into one
            // element and costs one.
            if (res)
            {
                try
                {
                    sendRes = new Message().SendMessage(Common.SysSmsComUser, Common.SysSmsComPwd, mobiles, smsContent, ext, fixedTime, "OK");
                }
                catch (Exception ex)
                {
                    // A gateway exception becomes the result text, so it follows the same
                    // refund-and-throw path as a failed result code.
                    sendRes = ex.Message;
                }
            }
            else
            {
                sendRes = "短信数量不足！";
            }
            //返回结果为"OK"表示短信提交成功，否则表示失败(具体查看“错误码”)
            if (sendRes == "OK")
            {
                return sendRes;
            }
            else
            {
                //验证短信发送失败返回扣取的短信数量
                if (res)
                {
                    // Refunds only when the deduction ran; otherwise nothing was taken.
                    ValidateSmsNumError(userCode, smsSum);
                }
                throw new Exception(sendRes);
            }
        }

        /// <summary>
        /// 验证发送短信数量
        /// </summary>
        /// <param name="userCode">发送人Code</param>
        /// <param name="smsLen">发送短信数量</param>
        /// <returns></returns>
        public static bool ValidateSmsNum(string userCode, int smsLen)
        {
            try
            {
                long code;
                // A userCode that is not a whole number gives false without touching the database;
                // true only means the UPDATE raised no exception.
                if (!long.TryParse(userCode, out code))
                {
                    return false;
                }
                DataBase db = new DataBase();
                db.ExecuteNonQuery(string.Format("Update Sms_User Set SmsNum=SmsNum - {0},SmsSendNum=SmsSendNum + {0} Where Code={1}", smsLen, code));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 短信发送失败返回扣取的短信数量
        /// </summary>
        /// <param name="userCode">发送人Code</param>
        /// <param name="smsLen">发送失败短信数量</param>
        /// <returns></returns>
        public static bool ValidateSmsNumError(string userCode, int smsLen)
        {
            try
            {
                long code;
                if (!long.TryParse(userCode, out code))
                {
                    return false;
                }
                // Reverses the deduction ValidateSmsNum made, for the same user and count.
                DataBase db = new DataBase();
                db.ExecuteNonQuery(string.Format("Update Sms_User Set SmsNum=SmsNum + {0},SmsSendNum=SmsSendNum - {0} Where Code={1}", smsLen, code));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
