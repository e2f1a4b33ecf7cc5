/*
 * Helpers used around remote restore: a reachability check against the reporting server and a
 * table-by-table copy of rows between two DataSets.
 */
using System.Data;

namespace Enterprise
{
	/// <summary>
	/// 远程恢复用的检查和数据转换
	/// </summary>
	public static class Check
	{
		//检查上报中心能否连接，失败时提示
		public static bool CheckConnectServer()
		{
			return LocalFunc.CheckConnectServer(new EpWebReferences.UserManage());
		}

		//把 src 各表的行作为新增行复制到 dst（dst 为 src.Clone()）
		public static void DataSetTrans(DataSet src, DataSet dst)
		{
			foreach (DataTable table in src.Tables)
			{
				// Tables are matched by name, so dst needs a table named like each src table; the
				// indexer gives null for a missing name.
				DataTable target = dst.Tables[table.TableName];
				foreach (DataRow row in table.Rows)
					target.Rows.Add(row.ItemArray);
			}
		}
	}
}
