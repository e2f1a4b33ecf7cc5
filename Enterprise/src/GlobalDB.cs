/*
 * Opens the two shared connections kept in Global, each time closing and replacing any earlier
 * one. It also runs statements on the statistics connection and downloads whole tables from the
 * reporting-centre service.
 */
using System.Data;
using DevExpress.XtraEditors;
using SparkSoft.Data;

namespace Enterprise
{
	/// <summary>
	/// 数据库连接的打开和公用的数据库操作
	/// </summary>
	public static class GlobalDB
	{
		//统计库：关闭原连接，打开 connStr（不改 Global.gstrConnTjbb）
		public static void DBOpen(string connStr)
		{
			if (Global.ConnTjbb != null)
				Global.ConnTjbb.Close();
			Global.ConnTjbb = DBOperatorFactory.GetDBOperator(connStr);
			Global.ConnTjbb.Open();
		}

		//配置库
		public static void DBConfigOpen(string connStr)
		{
			if (Global.ConnConfig != null)
				Global.ConnConfig.Close();
			Global.ConnConfig = DBOperatorFactory.GetDBOperator(connStr);
			Global.ConnConfig.Open();
		}

		public static void DBUpdate(string sql)
		{
			Global.ConnTjbb.ExeSql(sql);
		}

		//逐条执行导入语句，包中缺少的表跳过
		public static void InsertDB(string[] sqls, ProgressBarControl bar)
		{
			// The catch swallows each failure, so one failing statement does not stop the rest.
			// bar.Update only repaints the control and does not advance Position.
			foreach (string sql in sqls)
			{
				try
				{
					Global.ConnTjbb.ExeSql(sql);
				}
				catch
				{
				}
				bar.Update();
			}
		}

		//上报中心的工程编号计数
		public static DataSet GetMaxGcbh(EpWebReferences.UserManage um)
		{
			return DownTable(um, "a_MaxGcbh");
		}

		public static DataSet GetMaxGcbh_jw(EpWebReferences.UserManage um)
		{
			return DownTable(um, "a_MaxGcbh_jw");
		}

		//从上报中心取回本企业的整张表
		private static DataSet DownTable(EpWebReferences.UserManage um, string table)
		{
			// The enterprise code, sub-code, password, SQL text and table name are all
			// DES-encrypted with the same key by LocalFunc.DesEncrypt_JS before the call, and flag
			// is passed as 1.
			string key = "CHANGEME";
			return um.DownData_Gold(LocalFunc.DesEncrypt_JS(Global.gstrEntpCode, key), LocalFunc.DesEncrypt_JS(Global.gstrQyzdm, key),
				LocalFunc.DesEncrypt_JS(Global.gstrPwd, key), LocalFunc.DesEncrypt_JS("SELECT * FROM " + table, key), LocalFunc.DesEncrypt_JS(table, key), 1);
		}
	}
}
