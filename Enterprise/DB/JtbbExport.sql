-- 集团导出包模板（DB\JtbbExport.mdb）：集团成员情况表，列序同统计库
.read Jtcyqkb.inc
