// 代替 FlexCell 的 Cell（单元格）、Range（区域）、PageSetup（页面设置）对象。
using System;

namespace FlexCell
{
	public class Cell
	{
		private Grid grid;
		private int row, col;

		internal Cell(Grid grid, int row, int col)
		{
			this.grid = grid;
			this.row = row;
			this.col = col;
		}

		// 超出表格范围的单元格读为空、写入无效
		public string Text
		{
			get
			{
				CellData d = grid.Data(row, col);
				return d == null ? "" : d.Text;
			}
			set
			{
				CellData d = grid.Data(row, col);
				if (d != null)
				{
					d.Text = value ?? "";
					grid.Invalidate();
				}
			}
		}

		// 空或非数字为 0，小数取整
		public int IntegerValue
		{
			get
			{
				double v;
				double.TryParse(Text, out v);
				return (int)v;
			}
		}

		public bool Locked
		{
			get
			{
				CellData d = grid.Data(row, col);
				return d != null && d.Locked;
			}
		}

		public void SetFocus()
		{
			grid.Select(row, col);
			grid.Focus();
		}
	}

	public class Range
	{
		private Grid grid;
		private int firstRow, firstCol, lastRow, lastCol;

		internal Range(Grid grid, int row1, int col1, int row2, int col2)
		{
			this.grid = grid;
			firstRow = Math.Min(row1, row2);
			lastRow = Math.Max(row1, row2);
			firstCol = Math.Min(col1, col2);
			lastCol = Math.Max(col1, col2);
		}

		public int FirstRow
		{
			get { return firstRow; }
		}

		public int FirstCol
		{
			get { return firstCol; }
		}

		public void SelectCells()
		{
			grid.SelectRange(firstRow, firstCol, lastRow, lastCol);
		}

		// 删除区域所在的整行
		public void DeleteByRow()
		{
			grid.DeleteRows(firstRow, lastRow);
		}
	}

	public class PageSetup
	{
		// 黑白打印
		public bool BlackAndWhite { get; set; }
	}
}
