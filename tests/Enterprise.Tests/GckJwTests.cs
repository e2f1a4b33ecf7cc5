/*
 * Tests FrmGck_jw, the overseas project list, and the FrmGczyk_jw month dialog and
 * ProgressPaymentForm settlement dialog it opens. Open logs in with a new code, sets the
 * statistics year and month, inserts two projects straight into gck_jw, then shows the list;
 * project numbers are that code plus a six-digit sequence. The list shows continent, country and
 * category names but stores codes, and several tests check both sides. Close declines any save
 * prompt, disposes the form and closes the connection, so every list test ends with the same
 * cleanup.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Enterprise.Tests
{
	// 境外工程库 FrmGck_jw 与它打开的逐月信息 FrmGczyk_jw、结算信息 ProgressPaymentForm
	public class GckJwTests
	{
		/// <summary>
		/// Set by Open or OpenPayment; Months and Stored build project numbers from it, so they
		/// work only after one of those has run.
		/// </summary>
		string code;

		// 新企业的库，统计期 2026 年 5 月，并放入两个已有工程：非洲/肯尼亚、亚洲/巴基斯坦
		FrmGck_jw Open()
		{
			code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			// Set after login and before the form is built; the form opens its year and month
			// selectors on these values.
			Global.giStatYear = 2026;
			Global.giStatMonth = 5;
			// Continent "2" shows as 非洲 and "1" as 亚洲; only the second project starts in the
			// statistics year, which the new-start filter relies on.
			Project(code + "000001", "内罗毕公路", "2", "404", "2025-06-01", 1000);
			Project(code + "000002", "卡拉奇电站", "1", "586", "2026-02-01", 500);
			FrmGck_jw frm = new FrmGck_jw();
			Ui.Run(() => frm.Show());
			return frm;
		}

		static void Project(string gcbh, string gcmc, string zz, string gj, string kg, int zzj)
		{
			// The parameters bind in order to gcmc, gcszz_com, gcszgj_com, sjkgrq and zzj; every
			// other column is fixed.
			Global.ConnTjbb.ExeSql("INSERT INTO gck_jw (p_gcbh, p_qyzdm, gcmc, jsdw, gcszz_com, gcszgj_com, cbxs_com, tbfs_com, tzly_com, gclb_com, gclbzx_com,"
				+ " sjkgrq, jgrq_hide, zzj) VALUES (?, '00', ?, '业主', ?, ?, '1', '1', '1', '03', '0301', ?, '9999-12-31', ?)", gcbh, gcmc, zz, gj, kg, zzj);
		}

		static void Close(FrmGck_jw frm)
		{
			// Passes DialogResult.No, which ClosingWithUnsavedEditsAsksWhetherToSave shows is the
			// answer to the save prompt, so leftover edits are dropped.
			Ui.Run(() => frm.Close(), null, DialogResult.No);
			frm.Dispose();
			Global.ConnTjbb.Close();
		}

		static GridView View(FrmGck_jw frm) { return (GridView)Ui.Get(frm, "gridViewGck"); }
		static T Ctl<T>(FrmGck_jw frm, string name) { return (T)Ui.Get(frm, name); }

		[Fact]
		public void OpensEmptyOnTheStatisticsPeriodWithItsListsFilled()
		{
			FrmGck_jw frm = Open();
			// No dataset exists until the first query.
			Assert.Null(Ui.Get(frm, "dsGck"));
			Assert.Equal("2026", Ctl<ComboBoxEdit>(frm, "cmbNd").Text);
			Assert.Equal("5", Ctl<ComboBoxEdit>(frm, "cmbYf").Text);
			Assert.Equal("在建工程", Ctl<ComboBoxEdit>(frm, "cmbGcfl").Text);
			Assert.Contains("2026", Ctl<ComboBoxEdit>(frm, "cmbNd").Properties.Items);
			// The leading empty item means no continent filter.
			Assert.Equal(new object[] { "", "亚洲", "非洲", "欧洲", "北美洲", "南美洲", "大洋洲" }, Ctl<ComboBoxEdit>(frm, "cmbGcszz").Properties.Items.ToArray());
			Assert.Contains("00", Ctl<RepositoryItemComboBox>(frm, "ComboBox_qyzdm").Items);
			Assert.False(Ctl<ComboBoxEdit>(frm, "cmbLbzx").Properties.Enabled);
			Close(frm);
		}

		[Fact]
		public void QueryByPeriodClassificationContinentAndCountry()
		{
			FrmGck_jw frm = Open();
			// An unfiltered query gives no message and both projects, the Kenyan one first, with
			// codes shown as names.
			Assert.Empty(Ui.Run(() => frm.Query(frm, EventArgs.Empty)));
			GridView view = View(frm);
			Assert.Equal(2, view.RowCount);
			Assert.Equal("非洲", view.GetRowCellValue(0, "gcszz"));
			Assert.Equal("肯尼亚", view.GetRowCellValue(0, "gcszgj"));
			Assert.Equal("公路工程", view.GetRowCellValue(0, "gclb"));

			// 选了洲，国家或地区只列该洲的；按国家查询
			Ctl<ComboBoxEdit>(frm, "cmbGcszz").Text = "亚洲";
			// After a continent is chosen, the country list holds only that continent's entries,
			// plus an empty entry.
			Assert.Equal(new object[] { "", "印度尼西亚", "巴基斯坦", "沙特阿拉伯" }, Ctl<ComboBoxEdit>(frm, "cmbGcszgj").Properties.Items.ToArray());
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			Assert.Equal(1, view.RowCount);
			Assert.Equal("卡拉奇电站", view.GetRowCellValue(0, "gcmc"));
			Ctl<ComboBoxEdit>(frm, "cmbGcszz").Text = "";
			Ctl<ComboBoxEdit>(frm, "cmbGcszgj").Text = "肯尼亚";
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			Assert.Equal("内罗毕公路", view.GetRowCellValue(0, "gcmc"));
			Assert.Equal(1, view.RowCount);

			// 新开工工程：本年开工的；金额下限
			Ctl<ComboBoxEdit>(frm, "cmbGcszgj").Text = "";
			// Changing the classification requeries without calling Query; only the project that
			// starts in the statistics year remains.
			Ui.Run(() => Ctl<ComboBoxEdit>(frm, "cmbGcfl").Text = "新开工工程");
			Assert.Equal("卡拉奇电站", view.GetRowCellValue(0, "gcmc"));
			Assert.Equal(1, view.RowCount);
			Ui.Run(() => Ctl<ComboBoxEdit>(frm, "cmbGcfl").Text = "全部工程");
			// A lower bound of 800 on zzj keeps the 1000 project and drops the 500 one.
			Ctl<TextEdit>(frm, "txtLzzj").Text = "800";
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			Assert.Equal("内罗毕公路", view.GetRowCellValue(0, "gcmc"));
			Assert.Equal(1, view.RowCount);
			Close(frm);
		}

		[Fact]
		public void AddEditAndSaveStoreCodesAndCheckRequiredColumns()
		{
			FrmGck_jw frm = Open();
			Ui.Run(() => frm.Add(frm, EventArgs.Empty));
			GridView view = View(frm);
			int row = view.FocusedRowHandle;
			Assert.Equal(3, view.RowCount);
			// The next number follows the two seeded projects: 000003.
			Assert.Equal(code + "000003", view.GetRowCellValue(row, "p_gcbh"));
			// Saving is refused while gcmc is empty, before any other column is checked.
			Assert.Equal(new[] { "请填写“工程名称”！" }, Ui.Run(() => frm.Save(frm, EventArgs.Empty)));

			view.SetRowCellValue(row, "gcmc", "雅加达地铁");
			view.SetRowCellValue(row, "jsdw", "业主");
			view.SetRowCellValue(row, "gcszz", "非洲");
			view.SetRowCellValue(row, "gcszgj", "肯尼亚");
			// 换了洲：国家或地区只列新洲的，原来的选择清掉
			view.SetRowCellValue(row, "gcszz", "亚洲");
			Assert.Equal(new object[] { "印度尼西亚", "巴基斯坦", "沙特阿拉伯" }, Ctl<RepositoryItemComboBox>(frm, "ComboBox_gcszgj").Items.ToArray());
			Assert.Equal(DBNull.Value, view.GetRowCellValue(row, "gcszgj"));
			view.SetRowCellValue(row, "gcszgj", "印度尼西亚");
			foreach (string[] v in new[] { new[] { "cbxs", "施工总承包" }, new[] { "tbfs", "公开招标" }, new[] { "tzly", "国有投资" },
				new[] { "gclb", "铁路工程" }, new[] { "gclbzx", "铁路" }, new[] { "sjkgrq", "2026-04-01" }, new[] { "zzj", "300" }, new[] { "bycz", "40" } })
				view.SetRowCellValue(row, v[0], v[1]);
			Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => frm.Save(frm, EventArgs.Empty)));

			DataRow saved = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM gck_jw WHERE p_gcbh = ?", "gck_jw", code + "000003").Tables[0].Rows[0];
			// Names are stored as codes: 亚洲 as "1", 印度尼西亚 as "360", 铁路工程 as "02" and 铁路 as "0201";
			// jgrq_hide gets the same fixed value that Project inserts.
			Assert.Equal(new object[] { "1", "360", "02", "0201", "9999-12-31" },
				new[] { saved["gcszz_com"], saved["gcszgj_com"], saved["gclb_com"], saved["gclbzx_com"], saved["jgrq_hide"] });
			// bycz is written to the month table for the statistics month, where ljcz equals it
			// because no earlier month holds output.
			Assert.Equal("40", Global.ConnTjbb.ExeSqlForString("SELECT ljcz FROM gczyqk_jw WHERE p_gcbh = ? AND p_nd = 2026 AND p_yf = 5", code + "000003"));
			// jzhte is zzj minus the cumulative output: 300 − 40 = 260.
			Assert.Equal(260, view.GetRowCellValue(row, "jzhte"));
			Close(frm);
		}

		[Fact]
		public void DeleteRemovesTheProjectWithItsMonthAndSettlementRowsAfterConfirmation()
		{
			FrmGck_jw frm = Open();
			string gcbh = code + "000001";
			// Month and settlement rows give the delete something to cascade to.
			Global.ConnTjbb.ExeSql("INSERT INTO gczyqk_jw (p_gcbh, p_nd, p_yf, bycz) VALUES (?, 2026, 1, 10)", gcbh);
			Global.ConnTjbb.ExeSql("INSERT INTO gcjssr_jw (p_gcbh, p_id, jssj, bcjs, ljjs) VALUES (?, '0001', '2026-01-31', 5, 5)", gcbh);
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			GridView view = View(frm);

			// Answering No keeps both rows; Yes removes the project and its rows in all three
			// tables.
			Assert.Equal(new[] { "是否删除当前的行？" }, Ui.Run(() => frm.Delete(frm, EventArgs.Empty), null, DialogResult.No));
			Assert.Equal(2, view.RowCount);
			Ui.Run(() => frm.Delete(frm, EventArgs.Empty), null, DialogResult.Yes);
			Assert.Equal(1, view.RowCount);
			foreach (string table in new[] { "gck_jw", "gczyqk_jw", "gcjssr_jw" })
				Assert.Equal("0", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM " + table + " WHERE p_gcbh = ?", gcbh));
			Close(frm);
		}

		[Fact]
		public void DeleteDropsTheOpenCellEditorUnwritten()
		{
			FrmGck_jw frm = Open();
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			object grid = Ui.Get(frm, "GridCtrlGck");
			// Types 9 into the open editor of row 0's sl cell without committing it.
			Ui.Click(grid, 0, "sl").EditingControl.Text = "9";
			Ui.Run(() => frm.Delete(frm, EventArgs.Empty), null, DialogResult.Yes);
			Assert.Empty(Ui.Run(() => Ui.Click(grid, 0, "gcmc")));
			// After the delete, the remaining project is row 0, and the uncommitted 9 landed
			// neither in its sl cell nor in CellChange.
			Assert.Equal("卡拉奇电站", View(frm).GetRowCellValue(0, "gcmc"));
			Assert.Equal(DBNull.Value, View(frm).GetRowCellValue(0, "sl"));
			Assert.False((bool)Ui.Get(frm, "CellChange"));
			Close(frm);
		}

		[Fact]
		public void CopyAndPasteMakeANewProjectWithoutMonthValues()
		{
			FrmGck_jw frm = Open();
			// Gives the source a month value, so the copy can be shown to leave it behind.
			Global.ConnTjbb.ExeSql("INSERT INTO gczyqk_jw (p_gcbh, p_nd, p_yf, bycz, ljcz) VALUES (?, 2026, 5, 10, 10)", code + "000001");
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			GridView view = View(frm);
			Assert.Empty(Ui.Run(() => Ui.Call(frm, "menuCopy_Click", frm, EventArgs.Empty)));
			Assert.Empty(Ui.Run(() => Ui.Call(frm, "menupaste_Click", frm, EventArgs.Empty)));
			int row = view.FocusedRowHandle;
			// The pasted row is the third one, handle 2, with the next number; name and country
			// are copied, and bycz is not.
			Assert.Equal(2, row);
			Assert.Equal(code + "000003", view.GetRowCellValue(row, "p_gcbh"));
			Assert.Equal("内罗毕公路", view.GetRowCellValue(row, "gcmc"));
			Assert.Equal("肯尼亚", view.GetRowCellValue(row, "gcszgj"));
			Assert.Equal(DBNull.Value, view.GetRowCellValue(row, "bycz"));
			// A second paste is refused while the pasted row is still unsaved.
			Assert.Equal(new[] { "正在进行编辑不能新增" }, Ui.Run(() => Ui.Call(frm, "menupaste_Click", frm, EventArgs.Empty)));
			Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => frm.Save(frm, EventArgs.Empty)));
			// The pasted country is stored under the same code as the source's.
			Assert.Equal("404", Global.ConnTjbb.ExeSqlForString("SELECT gcszgj_com FROM gck_jw WHERE p_gcbh = ?", code + "000003"));
			Close(frm);
		}

		// 逐月信息对话框：内罗毕公路 2026 年，焦点在 5 月（第 4 行），各月尚无数据
		FrmGczyk_jw Months()
		{
			FrmGczyk_jw frm = null;
			// The constructor runs inside the same call that shows the form.
			Ui.Run(() => { frm = new FrmGczyk_jw(code + "000001", 2026, 5, new int[7], ""); frm.Show(); });
			return frm;
		}

		string Stored(int yf)
		{
			// bycz of the first project for the given month, read back as a string.
			return Global.ConnTjbb.ExeSqlForString("SELECT bycz FROM gczyqk_jw WHERE p_gcbh = ? AND p_nd = 2026 AND p_yf = ?", code + "000001", yf);
		}

		// 某月保存失败：只提示一次，焦点留在该月，修改仍待保存，关闭时仍问是否保存并保存
		[Fact]
		public void MonthDialogKeepsAMonthWhoseSaveFailed()
		{
			FrmGck_jw list = Open();
			using (FrmGczyk_jw frm = Months())
			{
				GridView month = (GridView)Ui.Get(frm, "gridViewGczyk");
				// Aborts any update on gczyqk_jw, which is enough to make the month's save fail.
				Global.ConnTjbb.ExeSql("CREATE TRIGGER gczyqk_jw_ro BEFORE UPDATE ON gczyqk_jw BEGIN SELECT RAISE(ABORT, 'read only'); END");
				month.SetRowCellValue(4, "bycz", "70");
				month.SetRowCellValue(4, "ldsclrs", "8");
				// Moving to the next month saves month 5 first; the save fails once, and focus
				// goes back to row 4.
				Assert.Equal(new[] { "保存失败" }, Ui.Run(() => month.FocusedRowHandle = 5));
				Assert.Equal(4, month.FocusedRowHandle);
				// Dropped so that the save offered on close can succeed.
				Global.ConnTjbb.ExeSql("DROP TRIGGER gczyqk_jw_ro");
				Assert.Equal(new[] { "是否要保存所修改和填写的数据" }, Ui.Run(() => frm.Close(), null, DialogResult.Yes));
				Assert.Equal("70", Stored(5));
			}
			Close(list);
		}

		// 换年份前先保存本年修改过的月份
		[Fact]
		public void MonthDialogSavesTheYearBeforeShowingAnother()
		{
			FrmGck_jw list = Open();
			using (FrmGczyk_jw frm = Months())
			{
				GridView month = (GridView)Ui.Get(frm, "gridViewGczyk");
				month.SetRowCellValue(4, "bycz", "70");
				month.SetRowCellValue(4, "ldsclrs", "8");
				// Choosing another year saves the edited month without any message, then loads
				// that year's rows.
				Assert.Empty(Ui.Run(() => ((ComboBoxEdit)Ui.Get(frm, "cmb_Nf")).Text = "2025"));
				Assert.Equal(2025, Convert.ToInt32(month.GetRowCellValue(0, "p_nd")));
				Assert.Equal("70", Stored(5));
			}
			Close(list);
		}

		// 关闭时选“是”而该月不完整：提示把数据填写完整，窗体不关；填完后关闭即保存
		[Fact]
		public void MonthDialogStaysOpenWhileClosingCannotSave()
		{
			FrmGck_jw list = Open();
			using (FrmGczyk_jw frm = Months())
			{
				GridView month = (GridView)Ui.Get(frm, "gridViewGczyk");
				month.SetRowCellValue(4, "bycz", "70");
				// With only bycz filled, answering Yes draws the completeness message, and the
				// form stays open.
				Assert.Equal(new[] { "是否要保存所修改和填写的数据", "把数据填写完整了" }, Ui.Run(() => frm.Close(), null, DialogResult.Yes));
				Assert.False(frm.IsDisposed);
				month.SetRowCellValue(4, "ldsclrs", "8");
				// Now complete, the same answer saves and closes the form.
				Ui.Run(() => frm.Close(), null, DialogResult.Yes);
				Assert.True(frm.IsDisposed);
				Assert.Equal("70", Stored(5));
			}
			Close(list);
		}

		[Fact]
		public void CellButtonsOpenTheMonthAndSettlementDialogsOnTheSavedProject()
		{
			FrmGck_jw frm = Open();
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			GridView view = View(frm);
			string shown = null;
			// 逐月信息：在对话框里填 5 月的本月产值和人数，离开该月即保存；关闭后表格显示保存的值
			Ui.Run(() => Ui.Call(frm, "ButtonEdit_zyqk_ButtonClick", frm, null), f =>
			{
				// Returns false for other forms; shown also stops the dialog from being handled
				// twice.
				if (!(f is FrmGczyk_jw) || !f.Visible || shown != null)
					return false;
				GridView month = (GridView)Ui.Get(f, "gridViewGczyk");
				// Title followed by the focused row: row 4 is month 5.
				shown = f.Text + month.FocusedRowHandle;
				month.SetRowCellValue(4, "bycz", "70");
				month.SetRowCellValue(4, "ldsclrs", "8");
				// Leaving month 5 saves it.
				month.FocusedRowHandle = 5;
				f.BeginInvoke(new MethodInvoker(f.Close));
				return true;
			});
			Assert.Equal("工程逐月情況4", shown);
			Assert.Equal(70, view.GetRowCellValue(0, "bycz"));
			Assert.Equal(70, view.GetRowCellValue(0, "zkgljcz"));
			// The list row takes the saved month: bycz and the cumulative are 70, and jzhte is
			// 1000 − 70 = 930.
			Assert.Equal(930, view.GetRowCellValue(0, "jzhte"));

			string gcbh = null;
			Ui.Run(() => Ui.Call(frm, "ButtonEdit_jdk_ButtonClick", frm, null), f =>
			{
				if (!(f is ProgressPaymentForm) || !f.Visible || gcbh != null)
					return false;
				// The settlement dialog was opened on the focused project's number.
				gcbh = (string)Ui.Get(f, "strGcbh");
				f.BeginInvoke(new MethodInvoker(f.Close));
				return true;
			});
			Assert.Equal(code + "000001", gcbh);

			// 未保存的工程不能打开
			view.SetRowCellValue(0, "gcmc", "改名");
			// With row 0 edited but unsaved, the button refuses to open the dialog.
			Assert.Equal(new[] { "请先保存工程数据！" }, Ui.Run(() => Ui.Call(frm, "ButtonEdit_jdk_ButtonClick", frm, null)));
			Close(frm);
		}

		// 新企业的库里第一个工程的结算信息，可先放入两次结算：200、70
		ProgressPaymentForm OpenPayment(bool withTwo)
		{
			code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			if (withTwo)
				Global.ConnTjbb.ExeSql("INSERT INTO gcjssr_jw VALUES (?, '0001', '2025-08-31', 200, 200), (?, '0002', '2026-01-31', 70, 270)", code + "000001", code + "000001");
			ProgressPaymentForm frm = new ProgressPaymentForm(code + "000001");
			Ui.Run(() => frm.Show());
			return frm;
		}

		// 累计结算是结算金额的累加，清空的金额不加
		[Fact]
		public void SettlementCountsAnEmptyFirstAmountAsNothing()
		{
			ProgressPaymentForm frm = OpenPayment(true);
			GridView view = (GridView)Ui.Get(frm, "gridViewJdk");
			// Clearing the first amount recomputes the running totals: 0 for the first row, then 0
			// + 70 = 70.
			view.SetRowCellValue(0, "bcjs", "");
			Assert.Equal(new object[] { 0, 70 }, new[] { view.GetRowCellValue(0, "ljjs"), view.GetRowCellValue(1, "ljjs") });
			frm.Dispose();
			Global.ConnTjbb.Close();
		}

		// 数据库拒绝的保存要报失败，行留着待再存
		[Fact]
		public void SettlementSaveThatTheDatabaseRefusesIsReportedAndKept()
		{
			ProgressPaymentForm frm = OpenPayment(false);
			GridView view = (GridView)Ui.Get(frm, "gridViewJdk");
			Ui.Run(() => Ui.Call(frm, "btnAdd_Click", frm, EventArgs.Empty));
			view.SetRowCellValue(0, "jssj", "2026-03-31");
			view.SetRowCellValue(0, "bcjs", "80");
			// Aborts any insert, so saving the new row fails.
			Global.ConnTjbb.ExeSql("CREATE TRIGGER refuse BEFORE INSERT ON gcjssr_jw BEGIN SELECT RAISE(ABORT, 'refused'); END");
			Assert.Equal(new[] { "数据保存失败！" }, Ui.Run(() => Ui.Call(frm, "btnSave_Click", frm, EventArgs.Empty)));
			Assert.Equal(1, view.RowCount);
			// The refused row and its amount are still in the grid.
			Assert.Equal(80, view.GetRowCellValue(0, "bcjs"));
			Global.ConnTjbb.ExeSql("DROP TRIGGER refuse");
			Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Ui.Call(frm, "btnSave_Click", frm, EventArgs.Empty)));
			// With a single row, the cumulative equals its amount, 80.
			Assert.Equal("80", Global.ConnTjbb.ExeSqlForString("SELECT ljjs FROM gcjssr_jw WHERE p_gcbh = ?", code + "000001"));
			frm.Dispose();
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void ToolbarMovesTheFocusAndPrintFillsThePrintGrid()
		{
			FrmGck_jw frm = Open();
			// Printing before a query is refused.
			Assert.Equal(new[] { "没有数据，请先查询！" }, Ui.Run(() => frm.Print(frm, EventArgs.Empty)));
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			GridView view = View(frm);
			// With two rows, Last focuses handle 1; Prev goes to 0, and First returns to 0 after
			// Next.
			frm.Last(frm, EventArgs.Empty);
			Assert.Equal(1, view.FocusedRowHandle);
			frm.Prev(frm, EventArgs.Empty);
			Assert.Equal(0, view.FocusedRowHandle);
			frm.Next(frm, EventArgs.Empty);
			frm.First(frm, EventArgs.Empty);
			Assert.Equal(0, view.FocusedRowHandle);

			// Closes the preview so the print call can return.
			Ui.Run(() => frm.Print(frm, EventArgs.Empty), f => { if (f is PrintPreviewDialog) f.Close(); return true; });
			FlexCell.Grid grid = Ctl<FlexCell.Grid>(frm, "gridGck");
			// Four grid rows, with the second project's name at row 3, column 2.
			Assert.Equal(4, grid.Rows);
			Assert.Equal("企业子代码 (0)", grid.Cell(1, 1).Text);
			Assert.Equal("卡拉奇电站", grid.Cell(3, 2).Text);
			Close(frm);
		}

		[Fact]
		public void ClosingWithUnsavedEditsAsksWhetherToSave()
		{
			FrmGck_jw frm = Open();
			Ui.Run(() => frm.Query(frm, EventArgs.Empty));
			View(frm).SetRowCellValue(0, "gcmc", "内罗毕快速路");
			// Answering Yes on close writes the renamed gcmc.
			Assert.Equal(new[] { "是否要保存所修改和填写的数据" }, Ui.Run(() => frm.Close(), null, DialogResult.Yes));
			Assert.Equal("内罗毕快速路", Global.ConnTjbb.ExeSqlForString("SELECT gcmc FROM gck_jw WHERE p_gcbh = ?", code + "000001"));
			// Disposed directly, since the form is already closed and the Close helper would close
			// it again.
			frm.Dispose();
			Global.ConnTjbb.Close();
		}
	}
}
