// 代替开发商对 FlexCell 表格的封装 SparkSoft.Windows.Forms.PowerFlexCell（按模板把 DataSet 填进表格）。
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace SparkSoft.Windows.Forms
{
	public class PowerFlexCell
	{
		private FlexCell.Grid grid = new FlexCell.Grid();

		// 未另外指定时用自带的表格（不放在窗体上，可打印、导出）
		public FlexCell.Grid Grid
		{
			get { return grid; }
			set { grid = value; }
		}

		/// <summary>
		/// 打开模板，把其中 {表名.字段} 换成 ds 中该表的值：一般取第 1 行；
		/// 模板 band 行1 行2 表名 所指各行取该表第 (行 - 行1 + 1) 行，band 首行的文字先抄到以下各行。
		/// 成功返回空串，否则返回错误信息。flag：调用处均为 false，含义不明，未用。
		/// </summary>
		public string LoadData(DataSet ds, string fileName, bool flag)
		{
			if (!grid.OpenFile(fileName))
				return "报表模板文件不存在：" + fileName;
			foreach (string[] b in grid.bands)
				for (int r = int.Parse(b[1]) + 1; r <= int.Parse(b[2]); r++)
					for (int c = 1; c < grid.Cols; c++)
						if (grid.Cell(r, c).Text.Length == 0)
							grid.Cell(r, c).Text = grid.Cell(int.Parse(b[1]), c).Text;
			for (int r = 1; r < grid.Rows; r++)
			{
				string[] band = grid.bands.Find(delegate(string[] b) { return r >= int.Parse(b[1]) && r <= int.Parse(b[2]); });
				for (int c = 1; c < grid.Cols; c++)
				{
					FlexCell.Cell cell = grid.Cell(r, c);
					cell.Text = Regex.Replace(cell.Text, @"\{(\w+)\.(\w+)\}", delegate(Match m)
					{
						string table = m.Groups[1].Value;
						int index = band != null && band[3] == table ? r - int.Parse(band[1]) : 0;
						if (ds == null || !ds.Tables.Contains(table) || !ds.Tables[table].Columns.Contains(m.Groups[2].Value)
							|| index >= ds.Tables[table].Rows.Count)
							return "";
						return ds.Tables[table].Rows[index][m.Groups[2].Value].ToString();
					});
				}
			}
			return string.Empty;
		}
	}
}
