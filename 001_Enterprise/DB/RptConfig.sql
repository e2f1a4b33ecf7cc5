-- 报表配置库（DB\RptConfig.mdb，按报表代码复制为 RptConfig<RptDm>.mdb）
-- Version 为报表模板版本，与中心的版本比较
CREATE TABLE a_Version(Version TEXT);
INSERT INTO a_Version VALUES('6.4.0.0');
-- 各类企业在哪些月份报哪些表（p_EntpType '1' 为联网直报企业）
CREATE TABLE a_EpRptSortInfo(p_RptDm TEXT, p_RptMc TEXT, p_Month INT, p_EntpType TEXT, PRIMARY KEY(p_RptDm, p_Month, p_EntpType));
INSERT INTO a_EpRptSortInfo VALUES('SC101', '建筑业企业生产情况', 3, '1'), ('SC101', '建筑业企业生产情况', 6, '1'),
	('SC101', '建筑业企业生产情况', 9, '1'), ('SC101', '建筑业企业生产情况', 12, '1'), ('SC103', '建筑业企业财务状况', 12, '1');
