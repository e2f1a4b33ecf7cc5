/*
 * Helpers for the project-library forms, with every table name that differs given by the caller.
 * Query combos get a blank first item, and their code tables are read from control Tag strings
 * through GckTag. Grid columns use their Tag the same way to map names to codes and back, and
 * StoreCodes writes the codes into a row before it is saved. NewGcbh derives the next project
 * number from three sources of used numbers. Attach keeps one GCBB attachment per project in
 * FjData, and FillPrintGrid copies a grid view into a FlexCell grid. All database calls go through
 * Global.ConnTjbb, which GlobalDB.DBOpen sets up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Enterprise
{
	/// <summary>
	/// 工程库（FrmGck）与境外工程库（FrmGck_jw）共用的部分：查询条件的列表与检查、名称与代码互查、
	/// 一行的日期检查、新工程编号、附件、打印与导出用的 FlexCell 表。两者不同的表名由调用方给出。
	/// </summary>
	internal static class GckCommon
	{
		/// <summary>
		/// Shown by CheckDateBox and returned by CheckDates whenever LocalFunc.ChkDate rejects a
		/// date.
		/// </summary>
		public const string DateFormatMessage = "时间格式为：\n  4位数字 +‘-’+ 2位数字+ ‘-’2位数字,\n  例如：‘2006-06-02’";

		#region 查询条件
		//年份列表：所选年份与起止年份（起止年份首项空白表示不限）
		public static void FillYears(ComboBoxEdit argNd, ComboBoxEdit argQsNd, ComboBoxEdit argJzNd)
		{
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd ORDER BY nd", "nd");
			// Clearing all three lists first lets the method run again without duplicating years.
			argNd.Properties.Items.Clear();
			argQsNd.Properties.Items.Clear();
			argJzNd.Properties.Items.Clear();
			argQsNd.Properties.Items.Add("");
			argJzNd.Properties.Items.Add("");
			foreach (DataRow dr in ds.Tables["nd"].Rows)
			{
				argNd.Properties.Items.Add(dr["nd"].ToString());
				argQsNd.Properties.Items.Add(dr["nd"].ToString());
				argJzNd.Properties.Items.Add(dr["nd"].ToString());
			}
		}

		//查询框的列表：首项空白表示不限
		public static void FillQueryCombo(ComboBoxEdit argCombo, IEnumerable argItems)
		{
			argCombo.Properties.Items.Clear();
			argCombo.Properties.Items.Add("");
			foreach (object o in argItems)
				argCombo.Properties.Items.Add(o.ToString());
			// Clearing Text after refilling leaves the box on the blank item rather than on a
			// value that may no longer be listed.
			argCombo.Text = "";
		}

		//查询框的列表取自 Tag 中的代码表，如 "d_tzly#tzly*tzly_com" 取 d_tzly.tzly
		public static void FillQueryCombo(ComboBoxEdit argCombo)
		{
			// The Tag must be in the query form, because Parse returns null otherwise and t is
			// used unchecked. t.Field is the listed column and t.Column is the sort column, so
			// "d_tzly#tzly*tzly_com" runs SELECT tzly FROM d_tzly ORDER BY tzly_com.
			GckTag t = GckTag.Parse(argCombo.Tag);
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT " + t.Field + " FROM " + t.Table + " ORDER BY " + t.Column, t.Table);
			ArrayList items = new ArrayList();
			foreach (DataRow dr in ds.Tables[0].Rows)
				items.Add(dr[0].ToString());
			FillQueryCombo(argCombo, items);
		}

		//下级代码表（类别子项、国家或地区）中属于上级代码的名称；上级列为 null 时为全部
		public static object[] ChildNames(string argTable, string argField, string argParentCol, string argParentCode)
		{
			// Both queries sort by argField + "_com", so argTable needs that column: for argField
			// "x" the order is by x_com. With a parent column, the filter value is bound to the ?
			// parameter instead of being written into the SQL.
			DataTable dt = argParentCol == null
				? Global.ConnTjbb.ExeSqlForDataSet("SELECT " + argField + " FROM " + argTable + " ORDER BY " + argField + "_com", argTable).Tables[0]
				: Global.ConnTjbb.ExeSqlForDataSet("SELECT " + argField + " FROM " + argTable + " WHERE " + argParentCol + " = ? ORDER BY " + argField + "_com", argTable, argParentCode).Tables[0];
			List<object> names = new List<object>();
			foreach (DataRow dr in dt.Rows)
				names.Add(dr[0].ToString());
			return names.ToArray();
		}

		//数字框：空或数字；不是时提示并清空（argFocus 时回到该框）
		public static bool CheckNumBox(TextEdit argBox, bool argFocus)
		{
			double d;
			// The text is trimmed first, so a box holding only spaces counts as empty and passes.
			// "12.5" passes, while "12a" is shown the message and cleared.
			if (argBox.Text.Trim().Length == 0 || double.TryParse(argBox.Text.Trim(), out d))
				return true;
			MessageBox.Show("请输入合法数字！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			argBox.Text = "";
			if (argFocus)
				argBox.Focus();
			return false;
		}

		//日期框：空或 yyyy-MM-dd；不是时提示并清空（argFocus 时回到该框）
		public static bool CheckDateBox(TextEdit argBox, bool argFocus)
		{
			// Same flow as CheckNumBox. "2006-6-2" fails because ChkDate needs two-digit month and
			// day, and "2006-02-30" fails because the date does not exist.
			if (argBox.Text.Trim().Length == 0 || LocalFunc.ChkDate(argBox.Text.Trim()))
				return true;
			MessageBox.Show(DateFormatMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			argBox.Text = "";
			if (argFocus)
				argBox.Focus();
			return false;
		}
		#endregion

		#region 表格列
		//列标题去掉“*”与列号，如 "*工程名称   (1)" 为 "工程名称"
		public static string ColumnTitle(GridColumn argCol)
		{
			string s = argCol.Caption.Replace("*", "");
			// Only text from the last '(' onward is removed, so a title with its own parentheses
			// keeps them when a column number follows. A '(' at index 0 is left alone.
			if (s.LastIndexOf('(') > 0)
				s = s.Substring(0, s.LastIndexOf('('));
			return s.Trim();
		}

		//名称 → 代码（代码表由列的 Tag 给出），找不到时为 DBNull
		public static object CodeOf(GridColumn argCol, object argName)
		{
			// The grid value is matched against the lookup table's column of the same name as
			// FieldName. For a column gclb tagged "d_gclb@gclb_com#1", this runs SELECT gclb_com
			// FROM d_gclb WHERE gclb = ?.
			return Lookup(argCol, argCol.FieldName, GckTag.CodeColumn(argCol.Tag), argName);
		}

		//代码 → 名称，找不到时为 DBNull
		public static object NameOf(GridColumn argCol, object argCode)
		{
			return Lookup(argCol, GckTag.CodeColumn(argCol.Tag), argCol.FieldName, argCode);
		}

		private static object Lookup(GridColumn argCol, string argFind, string argGet, object argValue)
		{
			string strTable = GckTag.LookupTable(argCol.Tag);
			// A column without a code table, or an empty value, returns DBNull without querying;
			// an empty query result is mapped to DBNull as well, so the saved field gets NULL
			// rather than "".
			if (strTable.Length == 0 || argValue == null || argValue.ToString().Length == 0)
				return DBNull.Value;
			string s = Global.ConnTjbb.ExeSqlForString("SELECT " + argGet + " FROM " + strTable + " WHERE " + argFind + " = ?", argValue.ToString());
			return s.Length == 0 ? (object)DBNull.Value : s;
		}

		//保存前把一行的各名称列换成库中的代码列
		public static void StoreCodes(GridView argView, DataRow argRow)
		{
			foreach (GridColumn col in argView.Columns)
			{
				string strCode = GckTag.CodeColumn(col.Tag);
				// A column whose code column equals its FieldName is skipped, since the lookup
				// would overwrite the value it reads.
				if (strCode.Length > 0 && strCode != col.FieldName)
					argRow[strCode] = CodeOf(col, argRow[col.FieldName]);
			}
		}

		//一行的实际开工、竣工日期：格式，竣工不早于开工；通过时为空串，否则为提示
		public static string CheckDates(string argKg, string argJg)
		{
			// The start date must be present, because an empty string fails ChkDate, while an
			// empty completion date is allowed. Ordinal comparison of yyyy-MM-dd strings follows
			// date order: "2006-06-02" sorts before "2006-11-01".
			if (!LocalFunc.ChkDate(argKg) || (argJg.Length > 0 && !LocalFunc.ChkDate(argJg)))
				return DateFormatMessage;
			if (argJg.Length > 0 && string.CompareOrdinal(argJg, argKg) < 0)
				return "实际竣工日期不能早于实际开工日期！";
			return string.Empty;
		}
		#endregion

		#region 新工程与附件
		//新工程编号：企业代码 + 子企业代码 + 顺序号（至少 4 位），接着本企业已用的（argTable）、上报中心下发的（argMaxTable）
		//和表格中尚未保存的（argRows，可为 null）同一前缀的最大编号；总企业与子企业的编号因此不会重复
		public static string NewGcbh(string argTable, string argMaxTable, DataTable argRows)
		{
			long max = 0, n;
			string prefix = Global.gstrQydm + Global.gstrQyzdm;
			List<string> used = new List<string>();
			// This query keeps numbers whose first nine characters equal Global.gstrQydm; the
			// prefix test below narrows them to the current sub-enterprise.
			foreach (DataRow dr in Global.ConnTjbb.ExeSqlForDataSet("SELECT p_gcbh FROM " + argTable + " WHERE LEFT(p_gcbh, 9) = ?", argTable, Global.gstrQydm).Tables[0].Rows)
				used.Add(dr[0].ToString());
			foreach (DataRow dr in Global.ConnTjbb.ExeSqlForDataSet("SELECT maxgcbh FROM " + argMaxTable + " WHERE p_qydm = ?", argMaxTable, Global.gstrQydm).Tables[0].Rows)
				used.Add(dr[0].ToString());
			if (argRows != null)
				foreach (DataRow dr in argRows.Rows)
					if (dr.RowState != DataRowState.Deleted)
						used.Add(dr["p_gcbh"].ToString());
			foreach (string s in used)
				if (s.Length > prefix.Length && s.StartsWith(prefix) && long.TryParse(s.Substring(prefix.Length), out n) && n > max)
					max = n;
			// With used numbers "ABC0007", "ABC0012" and an unsaved "ABC0013", max is 13 and the
			// result is "ABC0014". With none, it is "ABC0001". PadLeft only pads, so 9999 is
			// followed by "ABC10000".
			return prefix + (max + 1).ToString().PadLeft(4, '0');
		}

		//附加信息：工程的附件存入 FjData（附件类型 GCBB），上报时一并上传；已有附件时问是否替换
		public static void Attach(string argGcbh, int argNd, int argYf)
		{
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM FjData WHERE Fjlx = 'GCBB' AND p_gcbh = ?", "FjData", argGcbh);
			DataTable dt = ds.Tables["FjData"];
			// The question comes before the file dialog, so declining leaves the existing
			// attachment untouched.
			if (dt.Rows.Count > 0 && MessageBox.Show("本工程已有附件“" + dt.Rows[0]["Fjmc"] + "”，是否替换？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title = "选择工程附件";
			if (ofd.ShowDialog() != DialogResult.OK)
				return;
			// Every existing GCBB row for the project is deleted, even though only the first one's
			// name was shown.
			foreach (DataRow old in dt.Rows)
				old.Delete();
			int iId;
			// TryParse leaves iId at 0 when the table is empty or the result is not a number, so
			// the first id is 1.
			int.TryParse(Global.ConnTjbb.ExeSqlForString("SELECT MAX(FjID) FROM FjData"), out iId);
			DataRow dr = dt.NewRow();
			dr["FjID"] = (iId + 1).ToString();
			dr["Fjlx"] = "GCBB";
			dr["Fjmc"] = Path.GetFileName(ofd.FileName);
			// For project "G1", id 8 and "a.pdf", this gives "G1_8.pdf".
			dr["FjNewName"] = argGcbh + "_" + dr["FjID"] + Path.GetExtension(ofd.FileName);
			dr["p_qydm"] = Global.gstrQydm;
			dr["p_nd"] = argNd;
			dr["p_yf"] = argYf;
			dr["p_RptCycle"] = string.Empty;
			dr["p_gcbh"] = argGcbh;
			dr["FileContent"] = File.ReadAllBytes(ofd.FileName);
			dr["UploadDate"] = DateTime.Now.ToString("yyyy-MM-dd");
			dr["DataState"] = "0";
			dt.Rows.Add(dr);
			// The deletions and the new row go through a single Update. Exceptions from reading
			// the file or from saving are not caught here.
			Global.ConnTjbb.Update("SELECT * FROM FjData WHERE 1 = 2", "FjData", ds);
			MessageBox.Show("附件保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region 打印与导出
		//把表格的可见列（按钮列除外）与各行抄到隐藏的 FlexCell 表，供打印与导出；
		//列标题去掉“*”，argShortTitle 时也去掉列号
		public static void FillPrintGrid(GridView argView, FlexCell.Grid argGrid, bool argShortTitle)
		{
			List<GridColumn> cols = new List<GridColumn>();
			foreach (GridColumn col in argView.VisibleColumns)
				if (col.FieldName.Length > 0)
					cols.Add(col);
			// Row 1 holds the titles and data starts at row 2; row 0 and column 0 are not written.
			// Three columns and ten rows give a 12 × 4 grid.
			argGrid.Rows = argView.RowCount + 2;
			argGrid.Cols = cols.Count + 1;
			for (int c = 0; c < cols.Count; c++)
			{
				// Without argShortTitle, only leading '*' characters are removed, so a trailing
				// "(1)" stays.
				argGrid.Cell(1, c + 1).Text = argShortTitle ? ColumnTitle(cols[c]) : cols[c].Caption.TrimStart('*').Trim();
				for (int r = 0; r < argView.RowCount; r++)
				{
					object v = argView.GetRowCellValue(r, cols[c]);
					argGrid.Cell(r + 2, c + 1).Text = v == null ? string.Empty : v.ToString();
				}
			}
		}
		#endregion
	}
}
