-- ixlezo 数据库结构 (MariaDB/MySQL)。表结构与 UpdateWizard.getMySqlTables 一致，另有 config、timing。
SET NAMES utf8mb4;

CREATE TABLE IF NOT EXISTS `account` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `type` tinytext DEFAULT '',
  `amount` float DEFAULT 0,
  `payment` tinytext,
  `time` datetime DEFAULT '2004-06-18 00:00:00',
  `comment` tinytext DEFAULT '',
  `location` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `appointment` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `operator` tinytext DEFAULT '',
  `project` tinytext DEFAULT '',
  `time` datetime DEFAULT '2004-06-18 00:00:00',
  `location` tinytext DEFAULT '',
  `comment` tinytext DEFAULT '',
  `beread` tinytext DEFAULT '否',
  `accept` tinytext DEFAULT '是',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `changeshift` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `cashrecord` tinytext DEFAULT '',
  `rechargein` tinytext DEFAULT '',
  `accountin` tinytext DEFAULT '',
  `lastshift` tinytext DEFAULT '',
  `drawout` tinytext DEFAULT '',
  `accountout` tinytext DEFAULT '',
  `left` tinytext DEFAULT '',
  `timefrom` datetime DEFAULT '2004-06-18 00:00:00',
  `timeto` datetime DEFAULT '2004-06-18 00:00:00',
  `location` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `history` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `before` float DEFAULT 0,
  `amount` float DEFAULT 0,
  `current` float DEFAULT 0,
  `comment` tinytext DEFAULT '',
  `time` datetime DEFAULT '2004-06-18 00:00:00',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `largess` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `recharge` int DEFAULT 0,
  `largess` int DEFAULT 0,
  `membertype` tinytext DEFAULT '',
  `validitydays` int DEFAULT 0,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `location` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `name` tinytext DEFAULT '',
  `tel` tinytext DEFAULT '',
  `address` tinytext DEFAULT '',
  `project` tinytext DEFAULT '',
  `room` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `member` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `sex` tinytext DEFAULT '',
  `birthday` tinytext DEFAULT '',
  `password` tinytext DEFAULT '',
  `tel` tinytext DEFAULT '',
  `openid` tinytext DEFAULT '',
  `balance` float DEFAULT 0,
  `netrate` tinytext DEFAULT 1,
  `times` float DEFAULT 0,
  `score` int DEFAULT 0,
  `type` tinytext DEFAULT '',
  `time` datetime DEFAULT '2004-06-18 00:00:00',
  `location` tinytext DEFAULT '',
  `validity` datetime DEFAULT '2004-06-18 00:00:00',
  `validitydays` tinyint DEFAULT 0,
  `lasttime` datetime DEFAULT '2004-06-18 00:00:00',
  `comment` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `membertype` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `name` tinytext DEFAULT '',
  `rate` float DEFAULT 0,
  `largress` tinytext DEFAULT '',
  `price` tinytext DEFAULT '',
  `cut` tinytext DEFAULT '',
  `min` int DEFAULT 0,
  `timescard` tinytext,
  `standardproject` tinytext,
  `validity` int DEFAULT 0,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `message` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext,
  `openid` tinytext,
  `name` tinytext,
  `content` tinytext,
  `time` datetime DEFAULT '2004-06-18 00:00:00',
  `beread` tinytext,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `multidiscount` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `project` tinytext DEFAULT '',
  `multiclock` float DEFAULT 0,
  `discount` int DEFAULT 0,
  `membertype` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `operator` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `name` tinytext DEFAULT '',
  `tel` tinytext DEFAULT '',
  `openid` tinytext DEFAULT '',
  `cutrate` tinytext DEFAULT '',
  `location` tinytext DEFAULT '',
  `laddercut` tinytext DEFAULT '',
  `price` tinytext DEFAULT '',
  `weixinnotice` tinytext DEFAULT '否',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `operatorlist` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `operator` tinytext DEFAULT '',
  `round` tinytext DEFAULT '',
  `sequence` tinytext DEFAULT '',
  `status` tinytext DEFAULT '',
  `location` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `pass` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `name` tinytext DEFAULT '',
  `pd` tinytext DEFAULT 'cyvador',
  `enable` text DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `plan` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `operator` tinytext DEFAULT '',
  `round` tinytext DEFAULT '',
  `sequence` tinytext DEFAULT '',
  `project` tinytext DEFAULT '',
  `starttime` datetime DEFAULT '2004-06-18 00:00:00',
  `minutes` tinytext DEFAULT '',
  `location` tinytext DEFAULT '',
  `closed` tinytext DEFAULT '',
  `paid` tinytext DEFAULT '',
  `pause` tinytext DEFAULT '',
  `plantype` tinytext DEFAULT '',
  `room` tinytext DEFAULT '',
  `addclock` float DEFAULT 0,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `project` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `name` tinytext DEFAULT '',
  `clock` float DEFAULT 0,
  `minutes` tinytext DEFAULT '',
  `cuttype` tinytext DEFAULT '',
  `discount` tinytext DEFAULT '',
  `price` tinytext DEFAULT '',
  `bellprice` float DEFAULT 0,
  `cut` float DEFAULT 0,
  `bell` float DEFAULT 0,
  `cashprice` tinytext DEFAULT '',
  `cashcut` float DEFAULT 0,
  `cashbell` float DEFAULT 0,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `quicksw` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `price` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `recharge` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `before` float DEFAULT 0,
  `recharge` float DEFAULT 0,
  `largess` float DEFAULT 0,
  `after` float DEFAULT 0,
  `payment` tinytext,
  `time` datetime DEFAULT '2004-06-18 00:00:00',
  `location` tinytext DEFAULT '',
  `user` tinytext DEFAULT '',
  `times` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `record` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `project` tinytext DEFAULT '',
  `clock` float DEFAULT 0,
  `price` float DEFAULT 0,
  `netprice` tinytext,
  `afterbalance` tinytext DEFAULT '',
  `pay` tinytext DEFAULT '',
  `operator` tinytext DEFAULT '',
  `cut` float DEFAULT 0,
  `bell` tinytext DEFAULT '',
  `comment` tinytext DEFAULT '',
  `user` tinytext DEFAULT '',
  `time` datetime DEFAULT '2004-06-18 00:00:00',
  `location` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `timesharediscount` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `start` time DEFAULT '00:00:01',
  `end` time DEFAULT '23:59:59',
  `week` tinytext DEFAULT '',
  `month` tinytext DEFAULT '',
  `project` tinytext DEFAULT '',
  `membertype` tinytext DEFAULT '',
  `discount` int DEFAULT 0,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `voucher` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `amount` int DEFAULT 0,
  `project` tinytext DEFAULT '',
  `validity` datetime DEFAULT '2004-06-18 00:00:00',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- 系统配置 (LoadConfig)
CREATE TABLE IF NOT EXISTS `config` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `name` varchar(100) NOT NULL DEFAULT '',
  `content` text,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- 技师计时 (Timing)
CREATE TABLE IF NOT EXISTS `timing` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `name` tinytext DEFAULT '',
  `start` datetime DEFAULT '2004-06-18 00:00:00',
  `minutes` int DEFAULT 0,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- 登录用户：总经理和店长，默认密码cyvador，拥有全部权限
INSERT INTO `pass` (`name`,`pd`,`enable`) VALUES
('总经理','cyvador','办卡;充值;刷卡;设置;对钟;查询会员记录;修改撤销记录;查询现金记录;显示会员列表;查询会员信息;修改会员信息;查询技师;查询收支记录;查询项目;查询积分与兑换;查询本店经营情况;查询整体经营情况;设置快捷收费;'),
('店长','cyvador','办卡;充值;刷卡;设置;对钟;查询会员记录;修改撤销记录;查询现金记录;显示会员列表;查询会员信息;修改会员信息;查询技师;查询收支记录;查询项目;查询积分与兑换;查询本店经营情况;查询整体经营情况;设置快捷收费;');

-- 默认配置 (同 UpdateWizard.getDefaultConfig)
INSERT INTO `config` (`name`,`content`) VALUES
('title','ixlezo'),
('SMSComment','轻松推拿，健康生活！'),
('AddMemberComment',''),
('AppID',''),
('AppToken','AppToken'),
('SMSUser',''),
('SMSKey',''),
('SMSId',''),
('MultiProject','是'),
('EnablePriceDifference','否'),
('Debit','否'),
('AutoReminderSMS','否'),
('AutoReminderComment','温馨提示：您的余额已不足#余额#元，为了不影响您的下次消费，请及时充值。'),
('AutoReminderBalance','100'),
('Discount','否'),
('Largess','是'),
('Trial','否'),
('Validity','否'),
('About','销售热线（微信）：000-000-00000，QQ群：000-000-000。感谢以下朋友（包括但不限于）为本系统的开发提供了宝贵的意见和建议。他们是：张三，李四，王五，赵六，示例推拿等'),
('SMSTemplateAddMember','71604'),
('SMSTemplateSC','71606'),
('SMSTemplateRE','71605'),
('AdminPD','cyvador'),
('SMSServer','LK'),
('SMSNum','30'),
('SMSTemplateADLength','33'),
('SMSTemplateRELength','31'),
('SMSTemplateSWLength','38'),
('OperatorLimit','10'),
('SendSMS','否'),
('Address',''),
('Tel',''),
('ModifyBalance','是'),
('Notice',''),
('Convert','否'),
('StandardProject',''),
('BalanceYuan','是'),
('BalanceTimes','否'),
('ScoreBase','10'),
('ScoreRule',''),
('SMSAddMemberTemplate','为亲亲#姓名#开卡，卡号：#卡号#，会员类型：#会员类型#，当前余额：#余额#元。#备注#'),
('SMSRechargeTemplate','您此次充值#充值金额#元，赠送#赠送金额#元，当前余额#余额#元。#备注#'),
('SMSSwingCardTemplate','您本次做了#项目#，消费#消费金额#元，卡内余额#余额#元。#备注#'),
('TimeOffset','8'),
('TimeOffsetEnd','26'),
('LargressConvert','否'),
('DebitMax','100'),
('EnableReferee','否'),
('EnableRefereeBalance','否'),
('EnableRefereeScore','否'),
('RefereeBalance','50'),
('RefereeScore','100'),
('DBVer','2.1.171208'),
('EnableOperatorProject','否'),
('OperatorNewMember','10'),
('OperatorProject',''),
('EnableOperatorRecharge','否'),
('OperatorRecharge',''),
('BellMovePlan','否'),
('EnableLog','否'),
('ReloadOperator','Round'),
('PlanByRound','是'),
('PlanAddRecord','是'),
('EnableOperatorNewMember','否'),
('QuickSW',''),
('RemissionAmount',''),
('Remission','否'),
('Password','否'),
('EnableScore','是'),
('EnableTimeShareDiscount','否'),
('TimeShareDiscount',''),
('EnableMultiClockDiscount','否'),
('EnableVoucher','否'),
('LastShiftTime',''),
('LashShiftAmount',''),
('BalanceAfter','否'),
('EnablePlan','是'),
('EndAlarm','是'),
('EndAlarmA','是'),
('EnableMedicalRecord','否'),
('AutoType','否'),
('AccessTokenURL','https://wx.example/weixin/'),
('AccessTokenURL_PC','http://wx.example/weixin/'),
('EnableWeixin','是'),
('RefereeFriend','一次全身保健按摩，有效期10天'),
('EnableRefereeFriend','否'),
('ValidityNow','是'),
('Payment','否'),
('QRcodeURL','https://wx.example/weixin/qrcode_8cm.jpg'),
('OpenIDURL','https://wx.example/weixin/'),
('QRcodeURL_PC','http://wx.example/weixin/qrcode_8cm.jpg'),
('OpenIDURL_PC','http://wx.example/weixin/'),
('WeixinTemplateAddMember','TEMPLATE_ADD_MEMBER_ID'),
('WeixinTemplateRecharge','TEMPLATE_RECHARGE_ID'),
('WeixinTemplateSwingcard','TEMPLATE_SWINGCARD_ID'),
('WeixinTemplateSwingcardLM','TEMPLATE_SWINGCARD_LM_ID'),
('WeixinTemplateSwingcardTimesLM','TEMPLATE_SWINGCARD_TIMES_LM_ID'),
('WeixinTemplateSwingcardValidityLM','TEMPLATE_SWINGCARD_VALIDITY_LM_ID'),
('WeixinTemplateSwingcardValidityTimesLM','TEMPLATE_SWINGCARD_VALIDITY_TIMES_LM_ID'),
('WeixinTemplateCancelSwingcardLM','TEMPLATE_CANCEL_SWINGCARD_LM_ID'),
('WeixinTemplateRechargeWithOutLargessLM','TEMPLATE_RECHARGE_WITHOUT_LARGESS_LM_ID'),
('WeixinTemplateRechargeLM','TEMPLATE_RECHARGE_LM_ID'),
('WeixinTemplateAddMemberLM','TEMPLATE_ADD_MEMBER_LM_ID'),
('WeixinTemplateAppointmentLM','TEMPLATE_APPOINTMENT_LM_ID'),
('WeixinTemplateSwingcardTimes','TEMPLATE_SWINGCARD_TIMES_ID'),
('WeixinTemplateFindpassword','TEMPLATE_FINDPASSWORD_ID'),
('WeixinTemplateRechargeWithoutLargess','TEMPLATE_RECHARGE_WITHOUT_LARGESS_ID'),
('WeChat','否'),
('AutoMemID','否'),
('PaymentType','现金,微信,支付宝'),
('WeixinTemplateAppointment','TEMPLATE_APPOINTMENT_ID'),
('WeixinTemplateCancelApt','TEMPLATE_CANCEL_APT_ID'),
('WeixinTemplateCancelSwingcard','TEMPLATE_CANCEL_SWINGCARD_ID'),
('WeixinTemplateVerCode','TEMPLATE_VERCODE_ID'),
('WeixinTemplateOpenClock','TEMPLATE_OPEN_CLOCK_ID'),
('WeixinTemplateOpenClockLM','TEMPLATE_OPEN_CLOCK_LM_ID'),
('WeixinTemplateOperatorNoticeLM','TEMPLATE_OPERATOR_NOTICE_LM_ID'),
('WeixinTemplateCloseClock','TEMPLATE_CLOSE_CLOCK_ID'),
('OperatorTitle','技师'),
('EnableNewMemberSales','否'),
('NMSDays','30'),
('NMSMemberType','所有会员类型'),
('NMSDiscount','90'),
('EnableNMSDiscount','否'),
('NMSSub','10'),
('EnableNMSSub','否'),
('BirthdayNotice','否'),
('BirthdayTodayNotice','否'),
('BirthdayNoticeDays','7'),
('BirthdayNoticeLast',''),
('BirthdaySMS','在您生日到来之际，#店名#祝您生日快乐，身体健康，万事如意！'),
('Announcement',''),
('Phone',''),
('BellPrice','否'),
('ValidityNotice','NO'),
('RoundPrice','NO'),
('Room',''),
('DisplayLocationMember','否'),
('OperatorClockNotice','否'),
('TailNumber','是'),
('OnlineAppointment','否'),
('OnlineAptOpenID',''),
('OnlineAptAutoAccept','是'),
('OnlineAptComment','请准时到店，超时10分钟，即视为放弃预约。'),
('RechargeChangeType','否'),
('HiddenOperator','否'),
('OnlineResetpd','否'),
('PrePassword','否');
