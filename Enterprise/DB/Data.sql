-- 空统计库：各企业统计库 DB\<EntpCode><Qyzdm>.mdb 的模板
-- 年、月为 INT（SQL 中不加引号比较）；INT 列读出为 Int32，DOUBLE 列为 Double
.read Gc.inc
.read Jtcyqkb.inc
CREATE TABLE a_Version(Version TEXT);
INSERT INTO a_Version VALUES('6.4.0.0');
-- 企业用户：登录身份，lw 为联网标志 '1'/'0'
CREATE TABLE qyyhb1(p_qydm TEXT, p_qyzdm TEXT, EntpCode TEXT, passwd TEXT, qymc TEXT, lw TEXT, PRIMARY KEY(p_qydm, p_qyzdm));
-- 法人单位信息
CREATE TABLE frdwxx(p_qydm TEXT PRIMARY KEY, EntpCode TEXT, qymc TEXT, qyxydm TEXT, qyfrdm TEXT, ssqx_com TEXT,
	zjlxm TEXT, sfzh TEXT, dwfzr TEXT, tjfzr TEXT, tbr TEXT, tbrdh TEXT, yddh TEXT, clsjn INT, szjdbsc TEXT, cyhddw_cell INT,
	sfyzqy_com TEXT, jgjb_com TEXT, kgqk_com TEXT, sfjtqy_com TEXT, sfjtmgs_com TEXT, sfzx2006qykjzz TEXT, dwgm_com TEXT, sfUpdateZzzs_com TEXT,
	zzlb_com TEXT, zzdj_com TEXT, xhydm2017_com TEXT, pflsmy TEXT, cyy TEXT);
-- 产业活动单位（成员户单，xh 序号）及其附加表
CREATE TABLE cyhddwxx(p_qydm TEXT, xh INT, dwmc TEXT, dwdz TEXT, fzr TEXT, lxdh TEXT, PRIMARY KEY(p_qydm, xh));
CREATE TABLE cyhdfjb(p_qydm TEXT, xh INT, cyrs INT, yysr DOUBLE, zcze DOUBLE, PRIMARY KEY(p_qydm, xh));
-- 子企业库：sfjs '1' 为验收完成
CREATE TABLE zqyk(p_qydm TEXT, p_qyzdm TEXT, zqymc TEXT, sfjs TEXT, PRIMARY KEY(p_qydm, p_qyzdm));
-- 企业主管部门：区县、地市、省代码（前四列按位置复制），gldm 上级管理代码
CREATE TABLE qyzgbm(p_qydm TEXT, qxdm TEXT, dsdm TEXT, sjdm TEXT, p_nd INT, p_yf INT, gldm TEXT);
-- 企业用工情况年度汇总表：29 类人员 p_rylx，c1..c28 为各栏人数
CREATE TABLE qyygqkb(p_qydm TEXT, p_nd INT, p_rylx INT,
	c1 INT, c2 INT, c3 INT, c4 INT, c5 INT, c6 INT, c7 INT, c8 INT, c9 INT, c10 INT, c11 INT, c12 INT, c13 INT, c14 INT,
	c15 INT, c16 INT, c17 INT, c18 INT, c19 INT, c20 INT, c21 INT, c22 INT, c23 INT, c24 INT, c25 INT, c26 INT, c27 INT, c28 INT,
	PRIMARY KEY(p_qydm, p_nd, p_rylx));
-- 集团概况（一行）
CREATE TABLE qyjtgk(p_qydm TEXT PRIMARY KEY, xxmc TEXT, clsjn INT, clsjy INT, spbm_com TEXT, hylb_com TEXT, sfhbbb_com TEXT);
-- 报表数据：p_RptCycle 为 'NB' 年报、'JB' 季报、'YB' 月报
-- 指标列名为报表代码加指标号（如 sc10354），指标名称见配置库 a_EpRptItem
CREATE TABLE RptData(p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT, sc10101 INT, sc10102 INT, sc10103 INT,
	sc10301 INT, sc10302 INT, sc10303 INT, sc10304 INT, sc10305 INT, sc10306 INT, sc10354 INT, PRIMARY KEY(p_qydm, p_nd, p_yf, p_RptCycle));
CREATE TABLE UserRptData(p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT);
CREATE TABLE UserRptData2(p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT);
CREATE TABLE SC106(p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT);
CREATE TABLE SC202_1(p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT);
CREATE TABLE NyxfRptData(p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT);
CREATE TABLE EcoRpt(p_qydm TEXT, p_nd INT, p_yf INT, p_RptCycle TEXT);
-- 附件：Fjlx 'CWBB' 财务报表、'GCBB' 工程库；列序按 INSERT INTO FjData VALUES (...)
CREATE TABLE FjData(FjID TEXT PRIMARY KEY, Fjlx TEXT, Fjmc TEXT, FjNewName TEXT, p_qydm TEXT, p_nd INT, p_yf INT,
	p_RptCycle TEXT, p_gcbh TEXT, FileContent BLOB, UploadDate TEXT, DataState TEXT);
-- 中心下发的最大工程编号（整表替换）
CREATE TABLE a_MaxGcbh(p_qydm TEXT, maxgcbh TEXT);
CREATE TABLE a_MaxGcbh_jw(p_qydm TEXT, maxgcbh TEXT);

-- 代码表：d_x(x 名称, x_com 代码)
CREATE TABLE d_nd(nd INT PRIMARY KEY);
INSERT INTO d_nd WITH RECURSIVE n(nd) AS (SELECT 2000 UNION ALL SELECT nd + 1 FROM n WHERE nd < 2030) SELECT nd FROM n;
CREATE TABLE d_sf(sf TEXT, sf_com TEXT PRIMARY KEY);
INSERT INTO d_sf VALUES('是', '1'), ('否', '0');
CREATE TABLE d_sfzpsjz(sfzpsjz TEXT, sfzpsjz_com TEXT PRIMARY KEY);
INSERT INTO d_sfzpsjz VALUES('是', '1'), ('否', '0');
CREATE TABLE d_sfBIM(sfBIM TEXT, sfBIM_com TEXT PRIMARY KEY);
INSERT INTO d_sfBIM VALUES('是', '1'), ('否', '0');
CREATE TABLE d_sfIM(sfIM TEXT, sfIM_com TEXT PRIMARY KEY);
INSERT INTO d_sfIM VALUES('是', '1'), ('否', '0');
CREATE TABLE d_gcszd(gcszd TEXT, gcszd_com TEXT PRIMARY KEY);
INSERT INTO d_gcszd VALUES('北京市', '110000'), ('天津市', '120000'), ('上海市', '310000'), ('江苏省', '320000'), ('浙江省', '330000'),
	('山东省', '370000'), ('广东省', '440000'), ('四川省', '510000');
CREATE TABLE d_gcszz(gcszz TEXT, gcszz_com TEXT PRIMARY KEY);
INSERT INTO d_gcszz VALUES('亚洲', '1'), ('非洲', '2'), ('欧洲', '3'), ('北美洲', '4'), ('南美洲', '5'), ('大洋洲', '6');
CREATE TABLE d_gcszgj(gcszgj TEXT, gcszgj_com TEXT PRIMARY KEY, gcszz_com TEXT);
INSERT INTO d_gcszgj VALUES('巴基斯坦', '586', '1'), ('印度尼西亚', '360', '1'), ('沙特阿拉伯', '682', '1'), ('阿尔及利亚', '012', '2'),
	('埃塞俄比亚', '231', '2'), ('肯尼亚', '404', '2'), ('俄罗斯', '643', '3'), ('塞尔维亚', '688', '3'), ('美国', '840', '4'),
	('巴西', '076', '5'), ('澳大利亚', '036', '6');
CREATE TABLE d_cbxs(cbxs TEXT, cbxs_com TEXT PRIMARY KEY);
INSERT INTO d_cbxs VALUES('施工总承包', '1'), ('专业承包', '2'), ('劳务分包', '3'), ('其他', '9');
CREATE TABLE d_tbfs(tbfs TEXT, tbfs_com TEXT PRIMARY KEY);
INSERT INTO d_tbfs VALUES('公开招标', '1'), ('邀请招标', '2'), ('直接发包', '3');
CREATE TABLE d_tzly(tzly TEXT, tzly_com TEXT PRIMARY KEY);
INSERT INTO d_tzly VALUES('国有投资', '1'), ('集体投资', '2'), ('个体私营投资', '3'), ('港澳台投资', '4'), ('外商投资', '5'), ('其他投资', '9');
CREATE TABLE d_gclb(gclb TEXT, gclb_com TEXT PRIMARY KEY);
INSERT INTO d_gclb VALUES('房屋建筑工程', '01'), ('铁路工程', '02'), ('公路工程', '03'), ('水利水电工程', '04'), ('市政公用工程', '05'),
	('电力工程', '06'), ('其他土木工程', '09');
CREATE TABLE d_gclbzx(gclbzx TEXT, gclbzx_com TEXT PRIMARY KEY, gclb_com TEXT);
INSERT INTO d_gclbzx VALUES('住宅', '0101', '01'), ('办公用房', '0102', '01'), ('商业及服务用房', '0103', '01'), ('厂房及建筑物', '0104', '01'),
	('其他房屋', '0109', '01'), ('铁路', '0201', '02'), ('高速公路', '0301', '03'), ('普通公路', '0302', '03'), ('水利水电', '0401', '04'),
	('城市道路', '0501', '05'), ('城市桥梁', '0502', '05'), ('给排水管网', '0503', '05'), ('输变电', '0601', '06'), ('其他', '0901', '09');
CREATE TABLE d_gcjgxs(gcjgxs TEXT, gcjgxs_com TEXT PRIMARY KEY);
INSERT INTO d_gcjgxs VALUES('钢结构', '1'), ('钢筋混凝土结构', '2'), ('砖混结构', '3'), ('木结构', '4'), ('其他结构', '9');
CREATE TABLE d_jldw(jldw TEXT, jldw_com TEXT PRIMARY KEY);
INSERT INTO d_jldw VALUES('平方米', '01'), ('米', '02'), ('公里', '03'), ('立方米', '04'), ('吨', '05'), ('座', '06'), ('个', '07');
CREATE TABLE d_spbm(spbm TEXT, spbm_com TEXT PRIMARY KEY);
INSERT INTO d_spbm VALUES('国务院', '1'), ('国务院有关部门', '2'), ('省级人民政府', '3'), ('省级有关部门', '4'), ('其他', '9');
CREATE TABLE d_zzdj(zzdj TEXT, zzdj_com TEXT PRIMARY KEY);
INSERT INTO d_zzdj VALUES('特级', '01'), ('一级', '02'), ('二级', '03'), ('三级', '04');
CREATE TABLE d_kgqk(kgqk TEXT, kgqk_com TEXT PRIMARY KEY);
INSERT INTO d_kgqk VALUES('国有控股', '1'), ('集体控股', '2'), ('私人控股', '3'), ('港澳台商控股', '4'), ('外商控股', '5'), ('其他', '9');
CREATE TABLE d_dwgm(dwgm TEXT, dwgm_com TEXT PRIMARY KEY);
INSERT INTO d_dwgm VALUES('大型', '1'), ('中型', '2'), ('小型', '3'), ('微型', '4');
-- 主营行业：《国民经济行业分类》建筑业小类
CREATE TABLE d_zzlb(zzlb TEXT, zzlb_com TEXT PRIMARY KEY);
INSERT INTO d_zzlb VALUES('施工总承包', '01'), ('专业承包', '02'), ('施工劳务', '03');
CREATE TABLE d_xhydm(xhydm TEXT, xhydm_com TEXT PRIMARY KEY);
INSERT INTO d_xhydm VALUES('房屋工程建筑', '4710'), ('铁路、道路、隧道和桥梁工程建筑', '4721'), ('水利和港口工程建筑', '4722'),
	('工矿工程建筑', '4723'), ('架线和管道工程建筑', '4724'), ('建筑安装业', '4800'), ('建筑装饰业', '4900'), ('其他建筑业', '5090');
