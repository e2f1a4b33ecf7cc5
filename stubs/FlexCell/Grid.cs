// 代替第三方表格报表控件 FlexCell.Grid：自绘的 WinForms 单元格表格（第 0 行、第 0 列为固定表头），
// 可读写单元格、合并区域、列宽行高、锁定，读取本项目自定的文本模板（.flx，格式见 OpenFile）。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace FlexCell
{
	// 单元格内容与格式
	internal class CellData
	{
		public string Text = "";
		public bool Locked;
		public bool Border;
		public char Align;		// L/C/R，空为自动（数字靠右，其余靠左）
		public Font Font;
	}

	public partial class Grid : Control
	{
		public delegate void KeyDownEventHandler(object Sender, KeyEventArgs e);
		public delegate void CellChangeEventHandler(object Sender, CellChangeEventArgs e);
		public class CellChangeEventArgs : EventArgs
		{
		}

		// 按键事件（先于表格自己的光标移动；Handled 为 true 时表格不再处理）
		public new event KeyDownEventHandler KeyDown;
		// 用户编辑改变单元格内容后触发（代码赋值不触发）
		public event CellChangeEventHandler CellChange;

		internal List<CellData[]> cells = new List<CellData[]>();
		internal List<int> heights = new List<int>();
		internal List<int> widths = new List<int>();
		internal List<int[]> merges = new List<int[]>();	// {行1, 列1, 行2, 列2}
		internal List<string[]> bands = new List<string[]>();	// 模板的 band 行，供 PowerFlexCell 填数
		private int selRow1 = 1, selCol1 = 1, selRow2 = 1, selCol2 = 1;
		private int topRow = 1, leftCol = 1;
		private VScrollBar vScroll = new VScrollBar();
		private HScrollBar hScroll = new HScrollBar();
		private TextBox editor = new TextBox();
		private int editRow = -1, editCol;
		private Font defaultFont = new Font("宋体", 9F);
		private PageSetup pageSetup = new PageSetup();

		public Grid()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
			EnableTabKey = true;
			vScroll.Dock = DockStyle.Right;
			hScroll.Dock = DockStyle.Bottom;
			vScroll.ValueChanged += delegate { EndEdit(true); topRow = vScroll.Value; Invalidate(); };
			hScroll.ValueChanged += delegate { EndEdit(true); leftCol = hScroll.Value; Invalidate(); };
			editor.BorderStyle = BorderStyle.None;
			editor.Visible = false;
			editor.KeyDown += new KeyEventHandler(editor_KeyDown);
			editor.Leave += delegate { EndEdit(true); };
			Controls.Add(editor);
			Controls.Add(vScroll);
			Controls.Add(hScroll);
			SetSize(10, 5);
		}

		public Bitmap CheckedImage { get; set; }
		public Bitmap UncheckedImage { get; set; }
		public bool EnableTabKey { get; set; }
		// 整表只读
		public bool Locked { get; set; }
		public PageSetup PageSetup { get { return pageSetup; } }

		public new Font DefaultFont
		{
			get { return defaultFont; }
			set { defaultFont = value; Invalidate(); }
		}

		public int Rows
		{
			get { return cells.Count; }
			set { SetSize(value, Cols); }
		}

		public int Cols
		{
			get { return widths.Count; }
			set { SetSize(Rows, value); }
		}

		// 首个可见的非固定行
		public int TopRow
		{
			get { return topRow; }
			set { vScroll.Value = Math.Max(vScroll.Minimum, Math.Min(vScroll.Maximum, value)); }
		}

		public Cell Cell(int row, int col)
		{
			return new Cell(this, row, col);
		}

		public Range Range(int firstRow, int firstCol, int lastRow, int lastCol)
		{
			return new Range(this, firstRow, firstCol, lastRow, lastCol);
		}

		public Range Selection
		{
			get { return new Range(this, selRow1, selCol1, selRow2, selCol2); }
		}

		internal CellData Data(int row, int col)
		{
			if (row < 0 || col < 0 || row >= Rows || col >= Cols)
				return null;
			return cells[row][col];
		}

		internal int[] MergeAt(int row, int col)
		{
			foreach (int[] m in merges)
				if (row >= m[0] && row <= m[2] && col >= m[1] && col <= m[3])
					return m;
			return null;
		}

		private void SetSize(int rows, int cols)
		{
			rows = Math.Max(rows, 1);
			cols = Math.Max(cols, 1);
			while (widths.Count < cols)
				widths.Add(widths.Count == 0 ? 36 : 72);
			widths.RemoveRange(cols, widths.Count - cols);
			if (cells.Count > rows)
			{
				cells.RemoveRange(rows, cells.Count - rows);
				heights.RemoveRange(rows, heights.Count - rows);
			}
			while (cells.Count < rows)
			{
				cells.Add(new CellData[0]);
				heights.Add(20);
			}
			for (int r = 0; r < rows; r++)
			{
				CellData[] row = cells[r];
				int n = row.Length;
				Array.Resize(ref row, cols);
				for (int c = n; c < cols; c++)
					row[c] = new CellData();
				cells[r] = row;
			}
			merges.RemoveAll(delegate(int[] m) { return m[2] >= rows || m[3] >= cols; });
			AfterChange();
		}

		// 行列数变化后：修正选区、滚动条，重画
		private void AfterChange()
		{
			selRow1 = selRow2 = Math.Max(1, Math.Min(selRow1, Rows - 1));
			selCol1 = selCol2 = Math.Max(1, Math.Min(selCol1, Cols - 1));
			vScroll.Minimum = hScroll.Minimum = 1;
			vScroll.Maximum = Math.Max(1, Rows - 1);
			hScroll.Maximum = Math.Max(1, Cols - 1);
			vScroll.LargeChange = hScroll.LargeChange = 1;
			topRow = vScroll.Value;
			leftCol = hScroll.Value;
			Invalidate();
		}

		// 删除若干整行，其下合并区域随之上移
		internal void DeleteRows(int first, int last)
		{
			first = Math.Max(first, 1);
			last = Math.Min(last, Rows - 1);
			if (first > last)
				return;
			EndEdit(false);
			int n = last - first + 1;
			cells.RemoveRange(first, n);
			heights.RemoveRange(first, n);
			merges.RemoveAll(delegate(int[] m) { return m[2] >= first && m[0] <= last; });
			foreach (int[] m in merges)
				if (m[0] > last)
				{
					m[0] -= n;
					m[2] -= n;
				}
			AfterChange();
		}

		/// <summary>
		/// 读取文本模板（UTF-8，每行以 Tab 分隔，# 开头为注释）：
		/// size 行数 列数 / width 列 像素 / height 行 像素 / merge 行1 列1 行2 列2 /
		/// lock、border 行1 列1 行2 列2 / align 行1 列1 行2 列2 L|C|R / font 行1 列1 行2 列2 字号 [B] /
		/// band 行1 行2 表名（PowerFlexCell 填数用）/ 行 列 文字。行列数含第 0 行、第 0 列固定表头。
		/// </summary>
		public bool OpenFile(string fileName)
		{
			if (!File.Exists(fileName))
				return false;
			EndEdit(false);
			cells.Clear();
			heights.Clear();
			widths.Clear();
			merges.Clear();
			bands.Clear();
			selRow1 = selCol1 = 1;
			SetSize(10, 5);
			foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
					continue;
				string[] p = line.Split('\t');
				switch (p[0])
				{
					case "size":
						SetSize(int.Parse(p[1]), int.Parse(p[2]));
						break;
					case "width":
						widths[int.Parse(p[1])] = int.Parse(p[2]);
						break;
					case "height":
						heights[int.Parse(p[1])] = int.Parse(p[2]);
						break;
					case "band":
						bands.Add(p);
						break;
					case "merge":
					case "lock":
					case "border":
					case "align":
					case "font":
						int r1 = int.Parse(p[1]), c1 = int.Parse(p[2]), r2 = int.Parse(p[3]), c2 = int.Parse(p[4]);
						if (p[0] == "merge")
						{
							merges.Add(new int[] { r1, c1, r2, c2 });
							break;
						}
						Font font = p[0] == "font" ? new Font(defaultFont.FontFamily, float.Parse(p[5]), p.Length > 6 && p[6] == "B" ? FontStyle.Bold : FontStyle.Regular) : null;
						for (int r = r1; r <= r2; r++)
							for (int c = c1; c <= c2; c++)
							{
								CellData d = Data(r, c);
								if (p[0] == "lock")
									d.Locked = true;
								else if (p[0] == "border")
									d.Border = true;
								else if (p[0] == "align")
									d.Align = p[5][0];
								else
									d.Font = font;
							}
						break;
					default:
						Data(int.Parse(p[0]), int.Parse(p[1])).Text = p.Length > 2 ? p[2].Replace("\\n", "\n") : "";
						break;
				}
			}
			AfterChange();
			return true;
		}

		#region 绘制

		internal static int Span(List<int> sizes, int from, int to)
		{
			int s = 0;
			for (int i = from; i < to; i++)
				s += sizes[i];
			return s;
		}

		// 屏幕坐标：固定行列不随滚动
		private int Pos(List<int> sizes, int first, int i)
		{
			if (i == 0)
				return 0;
			return sizes[0] + (i >= first ? Span(sizes, first, i) : -Span(sizes, i, first));
		}

		private Rectangle CellRect(int row, int col)
		{
			int[] m = row > 0 && col > 0 ? MergeAt(row, col) : null;
			if (m == null)
				m = new int[] { row, col, row, col };
			return new Rectangle(Pos(widths, leftCol, m[1]), Pos(heights, topRow, m[0]),
				Span(widths, m[1], m[3] + 1), Span(heights, m[0], m[2] + 1));
		}

		private static string ColName(int col)
		{
			string s = "";
			for (; col > 0; col = (col - 1) / 26)
				s = (char)('A' + (col - 1) % 26) + s;
			return s;
		}

		// 固定表头文字：第 0 行为列字母，第 0 列为行号
		internal static string FixedText(int row, int col)
		{
			return row == 0 ? ColName(col) : col == 0 ? row.ToString() : "";
		}

		internal void DrawCell(Graphics g, Rectangle rc, CellData d, bool print)
		{
			// 相邻单元格共用边线
			if (!print)
				g.DrawRectangle(Pens.LightGray, rc);
			if (d.Border)
				g.DrawRectangle(Pens.Black, rc);
			if (d.Text.Length == 0)
				return;
			double v;
			char align = d.Align != '\0' ? d.Align : double.TryParse(d.Text, out v) ? 'R' : 'L';
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = align == 'C' ? StringAlignment.Center : align == 'R' ? StringAlignment.Far : StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				rc.Inflate(-2, 0);
				g.DrawString(d.Text, d.Font ?? defaultFont, Brushes.Black, rc, sf);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int w = ClientSize.Width - vScroll.Width, h = ClientSize.Height - hScroll.Height;
			g.SetClip(new Rectangle(widths[0], heights[0], Math.Max(0, w - widths[0]), Math.Max(0, h - heights[0])));
			for (int r = topRow; r < Rows && Pos(heights, topRow, r) < h; r++)
				for (int c = leftCol; c < Cols && Pos(widths, leftCol, c) < w; c++)
				{
					int[] m = MergeAt(r, c);
					// 合并区域只在其首个可见单元格处画一次
					if (m != null && (r != Math.Max(m[0], topRow) || c != Math.Max(m[1], leftCol)))
						continue;
					Rectangle rc = CellRect(r, c);
					if (r >= selRow1 && r <= selRow2 && c >= selCol1 && c <= selCol2)
						using (Brush b = new SolidBrush(Color.FromArgb(204, 232, 255)))
							g.FillRectangle(b, rc);
					DrawCell(g, rc, cells[r][c], false);
				}
			if (selRow1 >= topRow && selCol1 >= leftCol)
				using (Pen pen = new Pen(Color.RoyalBlue, 2))
					g.DrawRectangle(pen, CellRect(selRow1, selCol1));
			g.ResetClip();
			for (int c = leftCol; c < Cols && Pos(widths, leftCol, c) < w; c++)
				DrawFixed(g, 0, c);
			for (int r = topRow; r < Rows && Pos(heights, topRow, r) < h; r++)
				DrawFixed(g, r, 0);
			DrawFixed(g, 0, 0);
		}

		private void DrawFixed(Graphics g, int row, int col)
		{
			Rectangle rc = new Rectangle(Pos(widths, leftCol, col), Pos(heights, topRow, row), widths[col], heights[row]);
			g.FillRectangle(SystemBrushes.Control, rc);
			g.DrawRectangle(SystemPens.ControlDark, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = sf.LineAlignment = StringAlignment.Center;
				g.DrawString(FixedText(row, col), Font, SystemBrushes.ControlText, rc, sf);
			}
		}

		#endregion

		#region 选择与编辑

		// 选中单元格（合并区域选中整块），并滚动到可见
		internal void Select(int row, int col)
		{
			EndEdit(true);
			row = Math.Max(1, Math.Min(row, Rows - 1));
			col = Math.Max(1, Math.Min(col, Cols - 1));
			int[] m = MergeAt(row, col) ?? new int[] { row, col, row, col };
			selRow1 = m[0];
			selCol1 = m[1];
			selRow2 = m[2];
			selCol2 = m[3];
			int h = ClientSize.Height - hScroll.Height, w = ClientSize.Width - vScroll.Width;
			if (selRow1 < topRow)
				TopRow = selRow1;
			while (topRow < selRow1 && Pos(heights, topRow, selRow1 + 1) > h)
				TopRow = topRow + 1;
			if (selCol1 < leftCol)
				hScroll.Value = selCol1;
			while (leftCol < selCol1 && Pos(widths, leftCol, selCol1 + 1) > w)
				hScroll.Value = leftCol + 1;
			Invalidate();
		}

		internal void SelectRange(int r1, int c1, int r2, int c2)
		{
			Select(r1, c1);
			selRow2 = Math.Max(selRow2, Math.Min(r2, Rows - 1));
			selCol2 = Math.Max(selCol2, Math.Min(c2, Cols - 1));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int r = topRow, c = leftCol;
			while (r < Rows && Pos(heights, topRow, r + 1) <= e.Y)
				r++;
			while (c < Cols && Pos(widths, leftCol, c + 1) <= e.X)
				c++;
			if (e.Y >= heights[0] && e.X >= widths[0] && r < Rows && c < Cols)
				Select(r, c);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			BeginEdit(null);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			TopRow = topRow - e.Delta / 40;
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Enter:
					return true;
				case Keys.Tab:
					return EnableTabKey;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (KeyDown != null)
				KeyDown(this, e);
			if (e.Handled)
				return;
			switch (e.KeyCode)
			{
				case Keys.Up:
					Select(selRow1 - 1, selCol1);
					break;
				case Keys.Down:
				case Keys.Enter:
					Select(selRow2 + 1, selCol1);
					break;
				case Keys.Left:
					Select(selRow1, selCol1 - 1);
					break;
				case Keys.Right:
				case Keys.Tab:
					Select(selRow1, selCol2 + 1);
					break;
				case Keys.F2:
					BeginEdit(null);
					break;
				case Keys.Delete:
					if (CanEdit())
						SetByUser(selRow1, selCol1, "");
					break;
				default:
					return;
			}
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!char.IsControl(e.KeyChar))
			{
				BeginEdit(e.KeyChar.ToString());
				e.Handled = true;
			}
		}

		private bool CanEdit()
		{
			return !Locked && !cells[selRow1][selCol1].Locked;
		}

		private void SetByUser(int row, int col, string text)
		{
			if (cells[row][col].Text == text)
				return;
			cells[row][col].Text = text;
			Invalidate();
			if (CellChange != null)
				CellChange(this, new CellChangeEventArgs());
		}

		// 开始编辑当前单元格；text 为键入的首字符，null 表示保留原内容
		private void BeginEdit(string text)
		{
			if (!CanEdit())
				return;
			editRow = selRow1;
			editCol = selCol1;
			Rectangle rc = CellRect(editRow, editCol);
			rc.Inflate(-2, -2);
			editor.Font = cells[editRow][editCol].Font ?? defaultFont;
			editor.Bounds = rc;
			editor.Text = text ?? cells[editRow][editCol].Text;
			editor.Visible = true;
			editor.Focus();
			editor.SelectionStart = editor.Text.Length;
		}

		private void EndEdit(bool commit)
		{
			if (editRow < 0)
				return;
			int row = editRow, col = editCol;
			editRow = -1;
			bool focused = editor.Focused;
			editor.Visible = false;
			if (focused)
				Focus();
			if (commit && row < Rows && col < Cols)
				SetByUser(row, col, editor.Text);
		}

		private void editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				EndEdit(false);
			else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				EndEdit(true);
				OnKeyDown(e);
			}
			else
				return;
			e.Handled = true;
			e.SuppressKeyPress = true;
		}

		#endregion
	}
}
