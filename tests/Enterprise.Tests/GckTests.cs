/*
 * Drives FrmGck, its monthly dialog FrmGczyk and its settlement dialog FrmJdk end to end against a
 * freshly logged-in enterprise. xUnit builds a new instance for each test, so before every test
 * the constructor seeds two projects and twenty-four monthly gczyqk rows for the first one, and
 * Dispose closes the connection afterwards. Tests open forms through Open, Months or OpenJdk, and
 * act through click handlers, grid cells or filter boxes. They then check the expected messages,
 * the grid contents and the rows stored in gck, gczyqk and gcjssr.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Enterprise.Tests
{
	// 工程库 (FrmGck) and the monthly dialog it opens, on a fresh enterprise database.
	public class GckTests : IDisposable
	{
		/// <summary>
		/// Project codes are this code plus a six-digit serial, so after the two seeded projects a
		/// new row is expected to get 000003.
		/// </summary>
		readonly string code;

		public GckTests()
		{
			// The statistics period 2024-05 set below is what the form's year and month boxes open
			// on, and the month whose values the query shows.
			code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			Global.giStatYear = 2024;
			Global.giStatMonth = 5;
			// a project in progress since 2023-03 and one completed in 2023-10
			AddProject(code + "000001", "在建大楼", "2023-03-10", "", "01");
			// The road is class 03 and was completed in 2023, so the default query leaves it out
			// until an earlier start year is chosen.
			AddProject(code + "000002", "竣工道路", "2022-04-01", "2023-10-20", "03");
			// its twelve months of 2023 and 2024: 700 done by December 2023, 30 in May 2024
			for (int yf = 1; yf <= 12; yf++)
				foreach (int nd in new[] { 2023, 2024 })
					Global.ConnTjbb.ExeSql("INSERT INTO gczyqk (p_gcbh, p_nd, p_yf) VALUES (?, ?, ?)", code + "000001", nd, yf);
			// No p_gcbh filter is needed: at this point only the first project has gczyqk rows, so
			// both updates touch only its rows.
			Global.ConnTjbb.ExeSql("UPDATE gczyqk SET ljcz = 700 WHERE p_nd = 2023 AND p_yf = 12");
			// May 2024 gets bycz 30, so the cumulative value the query shows is December 2023's
			// 700 plus 30 = 730.
			Global.ConnTjbb.ExeSql("UPDATE gczyqk SET bycz = 30, ljcz = 30, ldsclrs = 8, ljldsclrs = 8 WHERE p_nd = 2024 AND p_yf = 5");
		}

		public void Dispose()
		{
			// Runs after each test, because xUnit disposes the instance that ran it.
			Global.ConnTjbb.Close();
		}

		void AddProject(string gcbh, string gcmc, string kg, string jg, string gclb)
		{
			// Uses enterprise 00, total 5000 and tzje 200. The subtype code is the class plus 01,
			// so class 01 gives 0101, and an empty completion date stores 9999-12-31 in jgrq_hide.
			Global.ConnTjbb.ExeSql("INSERT INTO gck (p_gcbh, p_qyzdm, gcmc, jsdwxydm, jsdw, gcszd_com, sf_com, cbxs_com, tbfs_com, tzly_com, gclb_com, gclbzx_com,"
				+ " sjkgrq, sjjgrq, jgrq_hide, zzj, tzje) VALUES (?, '00', ?, '91320000XXXXXXXXXX', '建设方', '320000', '1', '1', '1', '1', ?, ?, ?, ?, ?, 5000, 200)",
				gcbh, gcmc, gclb, gclb + "01", kg, jg, jg.Length > 0 ? jg : "9999-12-31");
		}

		static FrmGck Open()
		{
			// Callers own the form and dispose it with using, except ClosingWithUnsavedEditsAsks,
			// which expects Close to dispose it.
			FrmGck frm = new FrmGck();
			Ui.Run(() => frm.Show());
			return frm;
		}

		/// <summary>
		/// Both look a control up by its field name and cast it, so a control of another type fails
		/// the cast here.
		/// </summary>
		static GridView View(FrmGck frm) { return (GridView)Ui.Get(frm, "gridViewGck"); }
		static ComboBoxEdit Combo(FrmGck frm, string name) { return (ComboBoxEdit)Ui.Get(frm, name); }

		[Fact]
		public void OpensEmptyOnThePeriodWithItsListsFilled()
		{
			// Before any query the form holds no dataset, and the query panel starts hidden.
			using (FrmGck frm = Open())
			{
				Assert.Null(Ui.Get(frm, "dsGck"));
				Assert.Equal("2024", Combo(frm, "cmbNd").Text);
				Assert.Equal("5", Combo(frm, "cmbYf").Text);
				Assert.Equal("在建工程", Combo(frm, "cmbGcfl").Text);
				Assert.Contains("2024", Combo(frm, "cmbNd").Properties.Items);
				Assert.Contains("房屋建筑工程", Combo(frm, "cmbGclb").Properties.Items);
				Assert.Contains("北京市", Combo(frm, "cmbGcszd").Properties.Items);
				Assert.Equal(new object[] { "", "是", "否" }, Combo(frm, "cmbBxsf").Properties.Items.ToArray());
				// The list holds an empty choice plus 00, the code passed to Ui.Login.
				Assert.Equal(new object[] { "", "00" }, Combo(frm, "cmbQyzdm").Properties.Items.ToArray());
				Assert.False(((Control)Ui.Get(frm, "panelCtrl_cx")).Visible);
			}
		}

		[Fact]
		public void QueryListsTheClassificationWithTheMonthsValues()
		{
			// Worked values for the in-progress project: wnwcgzl is December 2023's ljcz, 700.
			// zkgljcz adds May 2024's 30 to give 730, and jzhte is zzj plus tzje less that: 5000 +
			// 200 - 730 = 4470.
			using (FrmGck frm = Open())
			{
				Assert.Empty(Ui.Run(() => frm.OnQueryClick(EventArgs.Empty)));
				GridView view = View(frm);
				Assert.Equal(1, view.RowCount);
				DataRow dr = view.GetDataRow(0);
				Assert.Equal("在建大楼", dr["gcmc"]);
				Assert.Equal("房屋建筑工程", dr["gclb"]);
				Assert.Equal("住宅", dr["gclbzx"]);
				Assert.Equal(30, Convert.ToInt32(dr["bycz"]));
				Assert.Equal(700, dr["wnwcgzl"]);
				Assert.Equal(730, dr["zkgljcz"]);
				Assert.Equal(5000 + 200 - 730, dr["jzhte"]);

				// Changing the classification re-filters the loaded rows without a new query. 全部工程
				// shows both projects, while 竣工工程 shows none until the start year reaches back to
				// the road's completion in 2023.
				Ui.Run(() => Combo(frm, "cmbGcfl").Text = "全部工程");
				Assert.Equal(2, view.RowCount);
				Ui.Run(() => Combo(frm, "cmbGcfl").Text = "竣工工程");
				Assert.Equal(0, view.RowCount);
				Combo(frm, "cmbQsNd").Text = "2023";
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				Assert.Equal("竣工道路", view.GetDataRow(0)["gcmc"]);
			}
		}
		static void Fill(GridView view, int row, string[] fields, object[] values)
		{
			// Pairs fields and values by index, so values must be at least as long as fields.
			for (int i = 0; i < fields.Length; i++)
				view.SetRowCellValue(row, fields[i], values[i]);
		}

		/// <summary>
		/// gcmc is not among these, so a row filled from them alone still lacks its name; the start
		/// date falls in February 2024.
		/// </summary>
		static readonly string[] Required = { "p_qyzdm", "jsdwxydm", "jsdw", "gcszd", "sf", "cbxs", "tbfs", "tzly", "gclb", "gclbzx", "sjkgrq", "zzj" };
		static readonly object[] RequiredValues = { "00", "91320000YYYYYYYYYY", "业主", "江苏省", "是", "专业承包", "公开招标", "国有投资", "公路工程", "高速公路", "2024-02-15", 800 };

		[Fact]
		public void AddedProjectIsCheckedAndSavedWithCodes()
		{
			using (FrmGck frm = Open())
			{
				GridView view = View(frm);
				Ui.Run(() => frm.OnAddClick(EventArgs.Empty));
				int row = view.FocusedRowHandle;
				Assert.Equal(code + "000003", view.GetDataRow(row)["p_gcbh"]);
				Fill(view, row, Required, RequiredValues);
				// ljcz in May becomes 120, since no earlier month has a value. ljldsclrs is
				// averaged over the five months from January: 40 / 5 = 8.
				view.SetRowCellValue(row, "bycz", 120);
				view.SetRowCellValue(row, "ldsclrs", 40);

				// 工程名称 is required: the row stays, unsaved, with its message
				Assert.Equal(new[] { "“工程名称”不能为空！" }, Ui.Run(() => frm.OnSaveClick(EventArgs.Empty)));
				// Both the database check and the Added row state show that the refused save left
				// the row pending.
				Assert.Equal("", Global.ConnTjbb.ExeSqlForString("SELECT gcmc FROM gck WHERE p_gcbh = ?", code + "000003"));
				Assert.Equal(DataRowState.Added, view.GetDataRow(row).RowState);

				view.SetRowCellValue(row, "gcmc", "新公路");
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => frm.OnSaveClick(EventArgs.Empty)));
				DataRow db = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM gck WHERE p_gcbh = ?", "gck", code + "000003").Tables[0].Rows[0];
				// Display texts are stored as codes: 江苏省 as 320000, 是 as 1, 专业承包 as 2, 公路工程 as 03
				// and 高速公路 as 0301. The empty completion date becomes 9999-12-31.
				Assert.Equal(new object[] { "新公路", "320000", "1", "2", "03", "0301", "9999-12-31" },
					new[] { db["gcmc"], db["gcszd_com"], db["sf_com"], db["cbxs_com"], db["gclb_com"], db["gclbzx_com"], db["jgrq_hide"] });
				// the month's values go to gczyqk, from the opening month (February) on
				Assert.Equal("120", Global.ConnTjbb.ExeSqlForString("SELECT ljcz FROM gczyqk WHERE p_gcbh = ? AND p_nd = 2024 AND p_yf = 5", code + "000003"));
				Assert.Equal("8", Global.ConnTjbb.ExeSqlForString("SELECT ljldsclrs FROM gczyqk WHERE p_gcbh = ? AND p_nd = 2024 AND p_yf = 5", code + "000003"));
				// The form's change flag is expected to be cleared once the row is saved.
				Assert.False((bool)Ui.Get(frm, "CellChange"));
			}
		}

		[Fact]
		public void RowChecksRefuseBadDatesAndCompletionBeforeStart()
		{
			using (FrmGck frm = Open())
			{
				Ui.Run(() => frm.OnAddClick(EventArgs.Empty));
				GridView view = View(frm);
				view.CloseEditor();  // the cell editor that the new row opens on 工程名称
				int row = view.FocusedRowHandle;
				Fill(view, row, Required, RequiredValues);
				view.SetRowCellValue(row, "gcmc", "日期工程");
				view.SetRowCellValue(row, "sjkgrq", "2024/2/15");
				// A slash-separated date is refused with a message showing the dash format, and a
				// completion date earlier than the start date is also refused.
				Assert.Contains("例如：‘2006-06-02’", Ui.Run(() => frm.OnSaveClick(EventArgs.Empty))[0]);
				view.SetRowCellValue(row, "sjkgrq", "2024-02-15");
				view.SetRowCellValue(row, "sjjgrq", "2024-01-31");
				Assert.Equal(new[] { "实际竣工日期不能早于实际开工日期！" }, Ui.Run(() => frm.OnSaveClick(EventArgs.Empty)));
				// leaving the refused row keeps the focus on it
				Ui.Run(() => view.FocusedRowHandle = 0, null, DialogResult.Yes);
				// Answering Yes tries the save again, and it still fails, so the focus does not
				// move.
				Assert.Equal(row, view.FocusedRowHandle);
			}
		}

		[Fact]
		public void LeavingAnEditedRowByMouseAsksAndSavesOrDrops()
		{
			using (FrmGck frm = Open())
			{
				// Edits are typed into the grid's editing control. Yes stores project 000001's new
				// name, while No drops the edit of the road, moves the focus to row 0 and keeps
				// the road's old name.
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				Ui.Run(() => Combo(frm, "cmbGcfl").Text = "全部工程");
				object grid = Ui.Get(frm, "GridCtrlGck");
				Ui.Click(grid, 0, "gcmc").EditingControl.Text = "改名";
				Assert.Equal(new[] { "是否保存数据？" }, Ui.Run(() => Ui.Click(grid, 1, "gcmc"), null, DialogResult.Yes));
				Assert.Equal("改名", Global.ConnTjbb.ExeSqlForString("SELECT gcmc FROM gck WHERE p_gcbh = ?", code + "000001"));
				Ui.Click(grid, 1, "gcmc").EditingControl.Text = "丢弃";
				Assert.Equal(new[] { "是否保存数据？" }, Ui.Run(() => Ui.Click(grid, 0, "gcmc"), null, DialogResult.No));
				Assert.Equal(0, View(frm).FocusedRowHandle);
				Assert.Equal("竣工道路", View(frm).GetRowCellValue(1, "gcmc"));
			}
		}

		[Fact]
		public void DeleteRemovesTheProjectWithItsMonthsAfterConfirmation()
		{
			using (FrmGck frm = Open())
			{
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				// No keeps the row. Yes removes it from the grid, the project from gck and all its
				// months from gczyqk.
				Assert.Equal(new[] { "是否删除当前的行？" }, Ui.Run(() => frm.OnDeleteClick(EventArgs.Empty), null, DialogResult.No));
				Assert.Equal(1, View(frm).RowCount);
				Ui.Run(() => frm.OnDeleteClick(EventArgs.Empty), null, DialogResult.Yes);
				Assert.Equal(0, View(frm).RowCount);
				Assert.Equal("0", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM gck WHERE p_gcbh = ?", code + "000001"));
				Assert.Equal("0", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM gczyqk WHERE p_gcbh = ?", code + "000001"));
			}
		}

		[Fact]
		public void CopiedProjectIsPastedAsANewOne()
		{
			using (FrmGck frm = Open())
			{
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				GridView view = View(frm);
				// The copy and paste go through the private menu handlers. The pasted row takes
				// the next code, the name and the subtype, but not the monthly bycz, and it saves
				// with the source's subtype code 0101.
				Ui.Call(frm, "menuCopy_Click", frm, EventArgs.Empty);
				Ui.Call(frm, "menupaste_Click", frm, EventArgs.Empty);
				Assert.Equal(2, view.RowCount);
				DataRow dr = view.GetDataRow(view.FocusedRowHandle);
				Assert.Equal(new object[] { code + "000003", "在建大楼", "住宅", DBNull.Value }, new[] { dr["p_gcbh"], dr["gcmc"], dr["gclbzx"], dr["bycz"] });
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => frm.OnSaveClick(EventArgs.Empty)));
				Assert.Equal("0101", Global.ConnTjbb.ExeSqlForString("SELECT gclbzx_com FROM gck WHERE p_gcbh = ?", code + "000003"));
			}
		}

		[Fact]
		public void MonthlyAndSettlementDialogsOpenOnTheFocusedProject()
		{
			using (FrmGck frm = Open())
			{
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				GridView view = View(frm);
				// done makes each callback act only on the first visible dialog of the expected
				// type; other forms pass through untouched.
				bool done = false;
				Ui.Run(() => Ui.Call(frm, "ButtonEdit_zyqk_ButtonClick", frm, null), f =>
				{
					if (done || !(f is FrmGczyk) || !f.Visible) return false;
					done = true;
					GridView month = (GridView)Ui.Get(f, "gridViewGczyk");
					// Row 4 is May, the statistics month, and txtZkgljcz shows 700 + 30 = 730.
					Assert.Equal(4, month.FocusedRowHandle);
					Assert.Equal("730", ((Control)Ui.Get(f, "txtZkgljcz")).Text);
					month.SetRowCellValue(4, month.Columns["bycz"], "45");
					// Moving to June commits the changed May value before closing. The register's
					// row then shows bycz 45 and zkgljcz 700 + 45 = 745.
					month.FocusedRowHandle = 5;
					f.Close();
					return true;
				});
				Assert.True(done);
				Assert.Equal(45, Convert.ToInt32(view.GetDataRow(view.FocusedRowHandle)["bycz"]));
				Assert.Equal(745, view.GetDataRow(view.FocusedRowHandle)["zkgljcz"]);

				done = false;
				Ui.Run(() => Ui.Call(frm, "ButtonEdit_jdk_ButtonClick", frm, null), f =>
				{
					if (done || !(f is FrmJdk) || !f.Visible) return false;
					done = true;
					// The settlement dialog is built for the focused project, 000001.
					Assert.Equal(code + "000001", Ui.Get(f, "strGcbh"));
					f.Close();
					return true;
				});
				Assert.True(done);
			}
		}

		static FrmJdk OpenJdk(string gcbh)
		{
			FrmJdk frm = new FrmJdk(gcbh);
			Ui.Run(() => frm.Show());
			return frm;
		}

		// FrmJdk keeps ljjs as the running sum of bcjs; an emptied amount adds nothing
		[Fact]
		public void SettlementDialogCountsAnEmptyFirstAmountAsNothing()
		{
			// The two settlements have running totals of 100 and 100 + 50 = 150. Emptying the
			// first amount recomputes them as 0 and 50.
			Global.ConnTjbb.ExeSql("INSERT INTO gcjssr VALUES (?, '0001', '2024-01-10', 100, 100), (?, '0002', '2024-03-10', 50, 150)", code + "000001", code + "000001");
			using (FrmJdk frm = OpenJdk(code + "000001"))
			{
				GridView view = (GridView)Ui.Get(frm, "gridViewJdk");
				view.SetRowCellValue(0, "bcjs", "");
				Assert.Equal(new object[] { 0, 50 }, new[] { view.GetRowCellValue(0, "ljjs"), view.GetRowCellValue(1, "ljjs") });
			}
		}

		// a save that the database refuses is reported, and the row stays unsaved for a later save
		[Fact]
		public void SettlementSaveThatTheDatabaseRefusesIsReportedAndKept()
		{
			using (FrmJdk frm = OpenJdk(code + "000001"))
			{
				GridView view = (GridView)Ui.Get(frm, "gridViewJdk");
				Ui.Run(() => Ui.Call(frm, "btnAdd_Click", frm, EventArgs.Empty));
				view.SetRowCellValue(0, "jssj", "2024-04-01");
				view.SetRowCellValue(0, "bcjs", "100");
				// This SQLite trigger aborts each insert into gcjssr, so the save fails inside the
				// database.
				Global.ConnTjbb.ExeSql("CREATE TRIGGER refuse BEFORE INSERT ON gcjssr BEGIN SELECT RAISE(ABORT, 'refused'); END");
				Assert.Equal(new[] { "数据保存失败！" }, Ui.Run(() => Ui.Call(frm, "btnSave_Click", frm, EventArgs.Empty)));
				Assert.Equal(1, view.RowCount);
				Assert.Equal(100, view.GetRowCellValue(0, "bcjs"));
				Global.ConnTjbb.ExeSql("DROP TRIGGER refuse");
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Ui.Call(frm, "btnSave_Click", frm, EventArgs.Empty)));
				// Once the trigger is dropped, the same pending row saves, and its running total
				// is 100.
				Assert.Equal("100", Global.ConnTjbb.ExeSqlForString("SELECT ljjs FROM gcjssr WHERE p_gcbh = ?", code + "000001"));

				// leaving an edited row with 是 to 是否保存数据？
				Ui.Run(() => Ui.Call(frm, "btnAdd_Click", frm, EventArgs.Empty));
				view.SetRowCellValue(1, "jssj", "2024-05-01");
				view.SetRowCellValue(1, "bcjs", "20");
				Global.ConnTjbb.ExeSql("CREATE TRIGGER refuse BEFORE INSERT ON gcjssr BEGIN SELECT RAISE(ABORT, 'refused'); END");
				// With the trigger back, leaving the second row with Yes asks, attempts the save
				// and reports the failure, so gcjssr still holds only one row for the project.
				Assert.Equal(new[] { "是否保存数据？", "数据保存失败！" }, Ui.Run(() => view.FocusedRowHandle = 0, null, DialogResult.Yes));
				Assert.Equal("1", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM gcjssr WHERE p_gcbh = ?", code + "000001"));
			}
		}

		[Fact]
		public void ToolbarMovesPrintsAndExports()
		{
			// A third in-progress project gives the toolbar moves rows 0 to 2.
			AddProject(code + "000003", "第三个", "2024-01-01", "", "01");
			using (FrmGck frm = Open())
			{
				Ui.Run(() => Combo(frm, "cmbGcfl").Text = "全部工程");
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				GridView view = View(frm);
				// Last goes to row 2 and Prev to row 1; First followed by Next lands on row 1
				// again.
				frm.OnLastClick(EventArgs.Empty);
				Assert.Equal(2, view.FocusedRowHandle);
				frm.OnPrevClick(EventArgs.Empty);
				Assert.Equal(1, view.FocusedRowHandle);
				frm.OnFirstClick(EventArgs.Empty);
				frm.OnNextClick(EventArgs.Empty);
				Assert.Equal(1, view.FocusedRowHandle);

				// Printing fills gridGck: with three projects it has five rows, with the column
				// titles on row 1 and the third project on row 4.
				Ui.Run(() => frm.OnPrintClick(EventArgs.Empty), f => { if (f is PrintPreviewDialog) f.Close(); return true; });
				FlexCell.Grid grid = (FlexCell.Grid)Ui.Get(frm, "gridGck");
				Assert.Equal(5, grid.Rows);
				Assert.Equal("工程名称", grid.Cell(1, 2).Text);
				Assert.Equal("第三个", grid.Cell(4, 2).Text);

				string file = System.IO.Path.GetTempFileName() + ".xls";
				Assert.Equal(new[] { "文件导出成功！" }, Ui.Run(() => Ui.Call(frm, "ExportExcel", file)));
				Assert.True(new System.IO.FileInfo(file).Length > 0);
				System.IO.File.Delete(file);
			}
		}

		[Fact]
		public void ClosingWithUnsavedEditsAsks()
		{
			// Not wrapped in using, since the second Close is expected to dispose the form.
			FrmGck frm = Open();
			Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
			View(frm).SetRowCellValue(0, "gcmc", "改名");
			// Cancel keeps the form open with its edit. Yes saves the new name and closes the
			// form.
			Assert.Equal(new[] { "是否要保存所修改和填写的数据" }, Ui.Run(() => frm.Close(), null, DialogResult.Cancel));
			Assert.False(frm.IsDisposed);
			Ui.Run(() => frm.Close(), null, DialogResult.Yes);
			Assert.True(frm.IsDisposed);
			Assert.Equal("改名", Global.ConnTjbb.ExeSqlForString("SELECT gcmc FROM gck WHERE p_gcbh = ?", code + "000001"));
		}

		[Fact]
		public void FilterBoxesCheckWhatIsTypedAndNarrowTheQuery()
		{
			using (FrmGck frm = Open())
			{
				// Invalid text is reported when the box is left, and the box is then cleared. The
				// date must be zero-padded, so 2023-3-1 is refused.
				TextEdit zzj = (TextEdit)Ui.Get(frm, "txtRzzj"), kg = (TextEdit)Ui.Get(frm, "txtLsjkgrq");
				zzj.Text = "12a";
				Assert.Equal(new[] { "请输入合法数字！" }, Ui.Run(() => Ui.Call(frm, "txtRzzj_Leave", frm, EventArgs.Empty)));
				Assert.Equal("", zzj.Text);
				kg.Text = "2023-3-1";
				Assert.Contains("例如：‘2006-06-02’", Ui.Run(() => Ui.Call(frm, "txtLsjkgrq_Leave", frm, EventArgs.Empty))[0]);
				Assert.Equal("", kg.Text);

				Ui.Run(() => Combo(frm, "cmbGcfl").Text = "全部工程");
				// A start date of 2023-01-01 keeps the project started on 2023-03-10 and drops the
				// road started on 2022-04-01.
				kg.Text = "2023-01-01";
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				Assert.Equal(1, View(frm).RowCount);
				Assert.Equal("在建大楼", View(frm).GetDataRow(0)["gcmc"]);
				kg.Text = "";
				// Picking a class fills the subtype list, and the query then finds the road, which
				// was seeded as class 03.
				Combo(frm, "cmbGclb").Text = "公路工程";
				Assert.Contains("高速公路", Combo(frm, "cmbLbzx").Properties.Items);
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				Assert.Equal("竣工道路", View(frm).GetDataRow(0)["gcmc"]);
				// With the class filter still set, 4999 leaves no match for the road, whose zzj is
				// 5000.
				zzj.Text = "4999";
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				Assert.Equal(0, View(frm).RowCount);
			}
		}

		// FrmGczyk keeps ljcz as the running sum of bycz and ljldsclrs as the running average of
		// ldsclrs, counted from January (the opening month's divisor is its month number).
		[Fact]
		public void MonthlyDialogKeepsRunningTotals()
		{
			FrmGczyk frm = null;
			// Row index is month minus one, so rows 2 to 4 are March to May 2023. Worked: ljcz
			// runs 100, then 100 + 50 = 150, then 150. ljldsclrs runs 30 / 3 = 10, then (30 + 22)
			// / 4 = 13, then 52 / 5 = 10.4, shown as 10.
			Ui.Run(() => { frm = new FrmGczyk(code + "000001", 2023, 3, new int[7], ""); frm.Show(); });
			using (frm)
			{
				GridView view = (GridView)Ui.Get(frm, "gridViewGczyk");
				Ui.Run(() =>
				{
					view.SetRowCellValue(2, view.Columns["bycz"], "100");
					view.SetRowCellValue(2, view.Columns["ldsclrs"], "30");
					view.SetRowCellValue(3, view.Columns["bycz"], "50");
					view.SetRowCellValue(3, view.Columns["ldsclrs"], "22");
				});
				Assert.Equal(new[] { "100", "150", "150" }, new[] { view.GetRowCellValue(2, view.Columns["ljcz"]).ToString(), view.GetRowCellValue(3, view.Columns["ljcz"]).ToString(), view.GetRowCellValue(4, view.Columns["ljcz"]).ToString() });
				Assert.Equal(new[] { "10", "13", "10" }, new[] { view.GetRowCellValue(2, view.Columns["ljldsclrs"]).ToString(), view.GetRowCellValue(3, view.Columns["ljldsclrs"]).ToString(), view.GetRowCellValue(4, view.Columns["ljldsclrs"]).ToString() });
			}
		}

		// FrmGczyk on the project in progress, May 2024 focused (row 4: 30 and 8 people stored)
		FrmGczyk Months()
		{
			FrmGczyk frm = null;
			Ui.Run(() => { frm = new FrmGczyk(code + "000001", 2024, 5, new int[7], ""); frm.Show(); });
			return frm;
		}

		string Stored(int nd, int yf)
		{
			// Returns the first project's stored bycz as text.
			return Global.ConnTjbb.ExeSqlForString("SELECT bycz FROM gczyqk WHERE p_gcbh = ? AND p_nd = ? AND p_yf = ?", code + "000001", nd, yf);
		}

		// a month whose save fails stays pending with the focus on it, and the next row change saves it
		[Fact]
		public void MonthlyDialogKeepsAMonthWhoseSaveFailed()
		{
			using (FrmGczyk frm = Months())
			{
				GridView view = (GridView)Ui.Get(frm, "gridViewGczyk");
				// This trigger aborts each update of gczyqk, so saving the edited May row fails
				// when the focus leaves it.
				Global.ConnTjbb.ExeSql("CREATE TRIGGER gczyqk_ro BEFORE UPDATE ON gczyqk BEGIN SELECT RAISE(ABORT, 'read only'); END");
				view.SetRowCellValue(4, view.Columns["bycz"], "45");
				Assert.Equal(new[] { "保存失败" }, Ui.Run(() => view.FocusedRowHandle = 5));
				Assert.Equal(4, view.FocusedRowHandle);
				// Without the trigger, the same move saves May's 45 and shows no message.
				Global.ConnTjbb.ExeSql("DROP TRIGGER gczyqk_ro");
				Assert.Empty(Ui.Run(() => view.FocusedRowHandle = 5));
				Assert.Equal("45", Stored(2024, 5));
			}
		}

		// picking another year first saves the shown year's edited month, and the new year's
		// months keep their own values (June 2024 holds 7, June 2023 nothing)
		[Fact]
		public void MonthlyDialogSavesTheYearBeforeShowingAnother()
		{
			// June 2024 holds 7, so an empty June row in the 2023 view shows that the other year's
			// rows were loaded.
			Global.ConnTjbb.ExeSql("UPDATE gczyqk SET bycz = 7, ldsclrs = 5 WHERE p_nd = 2024 AND p_yf = 6");
			using (FrmGczyk frm = Months())
			{
				GridView view = (GridView)Ui.Get(frm, "gridViewGczyk");
				Ui.Click(Ui.Get(frm, "gridControlGczyk"), 4, "bycz").EditingControl.Text = "45";
				ComboBoxEdit year = (ComboBoxEdit)Ui.Get(frm, "cmb_Nf");
				year.Focus();
				Assert.Empty(Ui.Run(() => year.Text = "2023"));
				Assert.Equal(2023, Convert.ToInt32(view.GetRowCellValue(0, view.Columns["p_nd"])));
				Assert.Equal(DBNull.Value, view.GetRowCellValue(5, view.Columns["bycz"]));
				Assert.Equal("45", Stored(2024, 5));
			}
		}

		// closing with 是 on an incomplete month names it and keeps the form open until it is complete
		[Fact]
		public void MonthlyDialogStaysOpenWhileClosingCannotSave()
		{
			using (FrmGczyk frm = Months())
			{
				GridView view = (GridView)Ui.Get(frm, "gridViewGczyk");
				// June gets bycz but no ldsclrs, so closing with Yes reports the incomplete month
				// and keeps the form open. After ldsclrs 9 is added, closing saves 20.
				view.FocusedRowHandle = 5;
				view.SetRowCellValue(5, view.Columns["bycz"], "20");
				Assert.Equal(new[] { "是否要保存所修改和填写的数据", "把数据填写完整了" }, Ui.Run(() => frm.Close(), null, DialogResult.Yes));
				Assert.False(frm.IsDisposed);
				view.SetRowCellValue(5, view.Columns["ldsclrs"], "9");
				Ui.Run(() => frm.Close(), null, DialogResult.Yes);
				Assert.True(frm.IsDisposed);
				Assert.Equal("20", Stored(2024, 6));
			}
		}
	}
}
