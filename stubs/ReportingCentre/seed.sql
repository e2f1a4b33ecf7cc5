-- 上报中心替身的初始数据：首次启动时在数据目录建 centre.db 并执行本文件，之后用 sqlite3 <数据目录>/centre.db 修改。

-- 企业用户（EntpCode + Qyzdm 登录，Qydm 为客户端库里的企业键），Approved 1 = 已审核，TransC 上级管理代码
CREATE TABLE users (EntpCode TEXT, Qyzdm TEXT, Qydm TEXT, Qymc TEXT, Pwd TEXT, Approved INT, TransC TEXT);
-- 上级管理单位：变更上级时取其区县、地市、省代码
CREATE TABLE gldw (TransC TEXT, Mc TEXT, qxdm TEXT, dsdm TEXT, sjdm TEXT);
-- 版本：Name 为程序名（Enterprise）是程序版本；Rpt 是报表模板版本，Rpt<报表代码> 只对该地区
CREATE TABLE versions (Name TEXT, Version TEXT, DbVersion TEXT, Notes TEXT);
-- 提醒（Kind RPT）和通知（Kind TZ），Qydm 为空的发给所有企业
CREATE TABLE notices (Kind TEXT, Qydm TEXT, Text TEXT);
-- 开关（Value 1 = 是）：ControlTrans 有异常数据也可上传，ReceiveCWBB、ReceiveGCBB 接收财务表、工程库附件
CREATE TABLE settings (Name TEXT, Value TEXT);
-- 上传的表。Kind：空 = 每次上传，SC 生产表，CW 财务表，JT 集团报表，JTCHK 集团数据检查（查出的行即问题，TableName 为说明）。
-- SelectSql 在客户端库上执行；上传的表须写成 SELECT * FROM 表 [WHERE 条件]，条件在 Jet 和 SQLite 都能执行
-- （服务端按同一条件替换旧数据，远程恢复时按它取回和删除）。占位符：@nd @lastYear @yf @qydm @qyzdm @RptCycle
CREATE TABLE uptables (Kind TEXT, TableName TEXT, SelectSql TEXT);
-- 上传前的关键指标校核，Kind 为空、SC 或 CW，RptCycle 为空即各周期；verifyExpress 是客户端库上的取数查询
CREATE TABLE sjjy (Kind TEXT, RptCycle TEXT, modelName TEXT, rationalRange TEXT, verifyExpress TEXT, verifySign TEXT, limitvalue1 TEXT, limitvalue2 TEXT, unit TEXT);
-- 上报记录
CREATE TABLE trans (Qydm TEXT, EntpCode TEXT, Nd INT, Yf INT, SC INT, CW INT, RptCycle TEXT, Sfbb TEXT, TransTime TEXT);
-- 附件记录，文件在 UploadFile/<Fjlx>/<年度或 ssds_com>/<FjNewName>
CREATE TABLE fj (FjID TEXT, Fjlx TEXT, Fjmc TEXT, FjNewName TEXT, p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT, p_gcbh TEXT, UploadDate TEXT, DataState TEXT, ssds_com TEXT);

INSERT INTO users VALUES ('320102001', '00', '320102001', '示例建筑企业', '123456', 1, '320102000');
INSERT INTO gldw VALUES ('320102000', '玄武区建筑业管理处', '320102', '320100', '320000');
INSERT INTO gldw VALUES ('320104000', '秦淮区建筑业管理处', '320104', '320100', '320000');
INSERT INTO versions VALUES ('Enterprise', '6.4.0.0', '6.4.0.0', '');
INSERT INTO versions VALUES ('Rpt', '6.4.0.0', '', '');
INSERT INTO settings VALUES ('ControlTrans', '0');
INSERT INTO settings VALUES ('ReceiveCWBB', '1');
INSERT INTO settings VALUES ('ReceiveGCBB', '1');
INSERT INTO uptables VALUES ('', 'frdwxx', 'SELECT * FROM frdwxx');
INSERT INTO uptables VALUES ('', 'cyhddwxx', 'SELECT * FROM cyhddwxx');
INSERT INTO uptables VALUES ('', 'RptData', 'SELECT * FROM RptData WHERE p_nd = @nd AND p_yf = @yf AND p_RptCycle = @RptCycle');
INSERT INTO uptables VALUES ('', 'a_MaxGcbh', 'SELECT * FROM a_MaxGcbh');
INSERT INTO uptables VALUES ('', 'a_MaxGcbh_jw', 'SELECT * FROM a_MaxGcbh_jw');
INSERT INTO uptables VALUES ('SC', 'gck', 'SELECT * FROM gck');
INSERT INTO uptables VALUES ('SC', 'gcjssr', 'SELECT * FROM gcjssr');
INSERT INTO uptables VALUES ('SC', 'gczyqk', 'SELECT * FROM gczyqk');
INSERT INTO uptables VALUES ('SC', 'gck_jw', 'SELECT * FROM gck_jw');
INSERT INTO uptables VALUES ('SC', 'gcjssr_jw', 'SELECT * FROM gcjssr_jw');
INSERT INTO uptables VALUES ('SC', 'gczyqk_jw', 'SELECT * FROM gczyqk_jw');
INSERT INTO uptables VALUES ('SC', 'fk1', 'SELECT * FROM fk1 WHERE p_nd = @nd');
INSERT INTO uptables VALUES ('SC', 'fk2', 'SELECT * FROM fk2 WHERE p_nd = @nd');
INSERT INTO uptables VALUES ('JT', 'qyjtgk', 'SELECT * FROM qyjtgk');
INSERT INTO uptables VALUES ('JT', 'jtcyqkb', 'SELECT * FROM jtcyqkb WHERE p_nd = @nd');
INSERT INTO uptables VALUES ('JTCHK', '集团成员投资比例未填', 'SELECT p_qydm FROM jtcyqkb WHERE p_nd = @nd AND (tzbl IS NULL OR LEN(tzbl) = 0)');
-- 例：INSERT INTO notices VALUES ('TZ', '', '请于本月10日前上报月报。');
-- 例：INSERT INTO sjjy VALUES ('SC', '', '本年新签合同额', '≥0', 'SELECT SUM(sc10354) FROM RptData WHERE p_nd = @nd AND p_yf = @yf', '2', '0', '', '万元');
