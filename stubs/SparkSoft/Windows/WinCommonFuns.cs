// Stands in for SparkSoft.Windows.WinCommonFuns, the maker's WinForms helpers: version comparison and
// filling a grid's in-cell combo lists from code tables.
using System;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SparkSoft.Data;

namespace SparkSoft.Windows
{
	public class WinCommonFuns
	{
		// Compares the first parts dot-separated numbers of two versions ("6.4.0.1" with "6.4.0.0"):
		// ">" when a is newer, "<" when older, "=" otherwise. A missing or non-numeric field counts 0.
		public static string CompareVersion(string a, string b, int parts)
		{
			string[] x = (a ?? "").Split('.'), y = (b ?? "").Split('.');
			for (int i = 0; i < parts; i++)
			{
				int m = Field(x, i), n = Field(y, i);
				if (m != n)
					return m > n ? ">" : "<";
			}
			return "=";
		}

		private static int Field(string[] v, int i)
		{
			int n;
			return i < v.Length && int.TryParse(v[i].Trim(), out n) ? n : 0;
		}

		// Each column whose Tag reads "lookupTable@codeColumn#required" (e.g. "d_gclb@gclb_com#1") and
		// whose editor is a combo box gets the values of its FieldName from the lookup table, in code order.
		public static void GetComboBoxItems(DBOperator conn, GridView view)
		{
			for (int i = 0; i < view.Columns.Count; i++)
			{
				GridColumn col = view.Columns[i];
				string tag = col.Tag as string;
				RepositoryItemComboBox combo = col.ColumnEdit as RepositoryItemComboBox;
				if (tag == null || tag.IndexOf('@') <= 0 || combo == null)
					continue;
				string table = tag.Substring(0, tag.IndexOf('@'));
				string code = tag.Substring(table.Length + 1).Split('#')[0];
				DataTable dt = conn.ExeSqlForDataSet("SELECT [" + col.FieldName + "] FROM [" + table + "] ORDER BY [" + code + "]",
					table).Tables[0];
				combo.Items.Clear();
				foreach (DataRow row in dt.Rows)
					combo.Items.Add(row[0].ToString());
			}
		}
	}
}
