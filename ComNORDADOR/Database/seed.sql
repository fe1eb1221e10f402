-- One user who can sign in (user name 8001, password 123456, stored as its upper-case MD5 hex)
-- and a recharge of that user.
INSERT INTO Sms_User (UserName, Password, RealName, SpellName, Sex, SmsName, SmsNum, SmsRechargeNum, SmsSendNum, State, CreateTime)
VALUES ('8001', UPPER(MD5('123456')), '张三', 'ZS', '0', '【示例科技】', 1000, 1000, 0, '1', NOW());
INSERT INTO Sms_RechargeLog (CreateTime, Num, Numed, Remark, UserCode)
VALUES (NOW(), 1000, 1000, '开户充值', 1);
