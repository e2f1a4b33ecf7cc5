-- 报表配置库（DB\RptConfig.mdb，按报表代码复制为 RptConfig<RptDm>.mdb）
-- Version 为报表模板版本，与中心的版本比较
CREATE TABLE a_Version(Version TEXT);
INSERT INTO a_Version VALUES('6.4.0.0');
-- 各类企业在哪些月份报哪些表（p_EntpType '1' 为联网直报企业）
CREATE TABLE a_EpRptSortInfo(p_RptDm TEXT, p_RptMc TEXT, p_Month INT, p_EntpType TEXT, PRIMARY KEY(p_RptDm, p_Month, p_EntpType));
INSERT INTO a_EpRptSortInfo VALUES('SC101', '建筑业企业生产情况', 3, '1'), ('SC101', '建筑业企业生产情况', 6, '1'),
	('SC101', '建筑业企业生产情况', 9, '1'), ('SC101', '建筑业企业生产情况', 12, '1'), ('SC103', '建筑业企业财务状况', 12, '1');
-- 各表的指标：p_Field 为 RptData 的列名，按 p_Field 排列
CREATE TABLE a_EpRptItem(p_RptDm TEXT, p_Field TEXT, p_ItemMc TEXT, p_Dw TEXT, PRIMARY KEY(p_RptDm, p_Field));
INSERT INTO a_EpRptItem VALUES('SC101', 'sc10101', '建筑业总产值', '千元'), ('SC101', 'sc10102', '其中：建筑工程产值', '千元'),
	('SC101', 'sc10103', '房屋建筑施工面积', '平方米'), ('SC103', 'sc10301', '资产总计', '千元'), ('SC103', 'sc10302', '负债合计', '千元'),
	('SC103', 'sc10303', '所有者权益合计', '千元'), ('SC103', 'sc10304', '营业收入', '千元'), ('SC103', 'sc10305', '营业成本', '千元'),
	('SC103', 'sc10306', '利润总额', '千元'), ('SC103', 'sc10354', '从业人员平均人数', '人');
