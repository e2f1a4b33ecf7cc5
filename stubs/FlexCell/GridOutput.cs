// 代替 FlexCell.Grid 的打印预览（用 WinForms 的 PrintDocument、PrintPreviewDialog）
// 与导出 Excel（用 NPOI 写 .xls）。固定行列不打印。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace FlexCell
{
	public partial class Grid
	{
		public void PrintPreview()
		{
			EndEdit(true);
			PrintDocument doc = new PrintDocument();
			if (!doc.PrinterSettings.IsValid)
			{
				System.Windows.Forms.MessageBox.Show("未安装打印机，无法打印预览！", "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				return;
			}
			int next = 1;
			// 表宽超过纵向纸面时横向打印，仍超宽则缩小到纸宽
			doc.DefaultPageSettings.Landscape = Span(widths, 1, Cols) > doc.DefaultPageSettings.Bounds.Width - 200;
			doc.DefaultPageSettings.Color = !PageSetup.BlackAndWhite;
			doc.BeginPrint += delegate { next = 1; };
			doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
			{
				// Mono 不转横向页面（页面仍是纵向大小）：自己转 90 度
				if (e.PageSettings.Landscape && e.PageBounds.Width < e.PageBounds.Height)
				{
					e.Graphics.TranslateTransform(e.PageBounds.Width, 0);
					e.Graphics.RotateTransform(90);
				}
				next = PrintPage(e.Graphics, e.MarginBounds, next);
				e.HasMorePages = next < Rows;
			};
			using (System.Windows.Forms.PrintPreviewDialog dlg = new System.Windows.Forms.PrintPreviewDialog())
			{
				dlg.Document = doc;
				dlg.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				dlg.ShowDialog();
			}
		}

		// 从 first 行起打印一页，返回下一页的首行
		private int PrintPage(Graphics g, Rectangle bounds, int first)
		{
			float scale = Math.Min(1f, bounds.Width / (float)Math.Max(1, Span(widths, 1, Cols)));
			int last = first;
			while (last + 1 < Rows && Span(heights, first, last + 2) * scale <= bounds.Height)
				last++;
			g.TranslateTransform(bounds.Left, bounds.Top);
			g.ScaleTransform(scale, scale);
			for (int r = first; r <= last; r++)
				for (int c = 1; c < Cols; c++)
				{
					int[] m = MergeAt(r, c) ?? new int[] { r, c, r, c };
					if (r != Math.Max(m[0], first) || c != m[1])
						continue;
					Rectangle rc = new Rectangle(Span(widths, 1, c), Span(heights, first, r),
						Span(widths, c, m[3] + 1), Span(heights, r, Math.Min(m[2], last) + 1));
					DrawCell(g, rc, cells[r][c], true);
				}
			return last + 1;
		}

		// 导出为 .xls；两个参数决定是否带出固定行、固定列
		public void ExportToExcel(string fileName, bool exportFixedRow, bool exportFixedCol)
		{
			EndEdit(true);
			HSSFWorkbook book = new HSSFWorkbook();
			ISheet sheet = book.CreateSheet("Sheet1");
			Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
			int r0 = exportFixedRow ? 0 : 1, c0 = exportFixedCol ? 0 : 1;
			for (int c = c0; c < Cols; c++)
				sheet.SetColumnWidth(c - c0, Math.Min(255 * 256, widths[c] * 256 / 7));
			for (int r = r0; r < Rows; r++)
			{
				IRow row = sheet.CreateRow(r - r0);
				row.HeightInPoints = heights[r] * 0.75f;
				for (int c = c0; c < Cols; c++)
				{
					CellData d = cells[r][c];
					string text = r == 0 || c == 0 ? FixedText(r, c) : d.Text;
					ICell cell = row.CreateCell(c - c0);
					double v;
					// 原样可还原的数字写成数值，其余（如 "01"）写成文字
					if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && v.ToString(CultureInfo.InvariantCulture) == text)
						cell.SetCellValue(v);
					else
						cell.SetCellValue(text);
					cell.CellStyle = ExcelStyle(book, styles, d);
				}
			}
			foreach (int[] m in merges)
				if (m[0] >= r0 && m[1] >= c0)
					sheet.AddMergedRegion(new CellRangeAddress(m[0] - r0, m[2] - r0, m[1] - c0, m[3] - c0));
			using (FileStream fs = File.Create(fileName))
				book.Write(fs);
		}

		private ICellStyle ExcelStyle(HSSFWorkbook book, Dictionary<string, ICellStyle> styles, CellData d)
		{
			Font f = d.Font ?? defaultFont;
			string key = d.Border + "|" + d.Align + "|" + f.Size + "|" + f.Bold;
			ICellStyle style;
			if (styles.TryGetValue(key, out style))
				return style;
			style = book.CreateCellStyle();
			if (d.Border)
				style.BorderTop = style.BorderBottom = style.BorderLeft = style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
			style.Alignment = d.Align == 'C' ? HorizontalAlignment.Center : d.Align == 'R' ? HorizontalAlignment.Right
				: d.Align == 'L' ? HorizontalAlignment.Left : HorizontalAlignment.General;
			style.VerticalAlignment = VerticalAlignment.Center;
			style.WrapText = true;
			IFont font = book.CreateFont();
			font.FontName = f.Name;
			font.FontHeightInPoints = f.Size;
			font.IsBold = f.Bold;
			style.SetFont(font);
			styles[key] = style;
			return style;
		}
	}
}
