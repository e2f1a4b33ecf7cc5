-- 子企业导出包模板（DB\DBExport.mdb）：导出记录与工程库各表，列序同统计库
.read Gc.inc
CREATE TABLE DBExportLog(p_qydm TEXT, p_qyzdm TEXT, p_nd INT, zqymc TEXT);
