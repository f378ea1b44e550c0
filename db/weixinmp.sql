-- weixinmp 数据库：微信绑定 (openid) 与取消订阅 (unsub)
SET NAMES utf8mb4;

CREATE TABLE IF NOT EXISTS `openid` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `openid` tinytext DEFAULT '',
  `memID` tinytext DEFAULT '',
  `name` tinytext DEFAULT '',
  `username` tinytext DEFAULT '',
  `password` tinytext DEFAULT '',
  `tel` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `unsub` (
  `Id` int(11) NOT NULL AUTO_INCREMENT,
  `username` tinytext DEFAULT '',
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
