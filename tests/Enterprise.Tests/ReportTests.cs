/*
 * Drives the main window's report features through its own menu items and forms, for a freshly
 * logged-in enterprise whose statistics period is set through globals. Start creates the
 * enterprise and the window, and the helpers reach controls and private handlers by name. The
 * tests read back both grid cells and the rows saved in the database. Open selects a report in a
 * list form, calls its open handler and returns the last FrmPrintRpt among the MDI children. Close
 * disposes the window and closes the shared connection.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// The statistics period, the statistical reports (fill and save, query), the 房开 tables and the
	/// annual employment table, each reached from the main window as a user reaches it.
	/// </summary>
	public class ReportTests
	{
		// Logs a new, complete head enterprise in and opens the main window for the given period.
		static FrmMain Start(int month, string cycle)
		{
			// A new code for each call keeps tests from sharing a database; the frdwxx row below
			// fills the fields the main window needs, so that it opens asking for nothing more.
			string code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			// WHERE 1 = 2 yields no rows but the table's schema, so NewRow has every column and
			// Update inserts just this one row.
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx");
			DataRow fr = ds.Tables[0].NewRow();
			fr["p_qydm"] = code; fr["EntpCode"] = code; fr["qymc"] = "测试企业"; fr["zzlb_com"] = "01"; fr["zjlxm"] = "1";
			fr["qyxydm"] = "91320102MA1XXXXX0Y"; fr["szjdbsc"] = "1"; fr["sfzh"] = "320102198001010011"; fr["cyhddw_cell"] = 1;
			ds.Tables[0].Rows.Add(fr);
			Global.ConnTjbb.Update("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx", ds);
			// The period globals are set before FrmMain is built, so the window and its menus show
			// this month and cycle.
			Global.giStatYear = 2025;
			Global.giStatMonth = month;
			Global.gstrStatRptCycle = cycle;
			FrmMain main = new FrmMain();
			Ui.Run(() => main.Show());
			return main;
		}

		static void Click(FrmMain main, string item)
		{
			((BarItem)Ui.Get(main, item)).PerformClick();
		}

		/// <summary>
		/// Last returns the last child of type T in MdiChildren; the helpers call it right after an
		/// action has opened that form.
		/// </summary>
		static T Child<T>(FrmMain main) where T : Form
		{
			return main.MdiChildren.OfType<T>().Last();
		}

		static FlexCell.Grid Grid(Form f, string name)
		{
			return (FlexCell.Grid)Ui.Get(f, name);
		}

		// Calls a handler of the report list form (统计报表 or 报表查询); both are FrmRptList's.
		static void CallList(Form list, string name)
		{
			// The handler is private, so it is found by reflection on FrmRptList and invoked with
			// the list as sender and empty args, as the form's own event would call it.
			typeof(FrmRptList).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { list, EventArgs.Empty });
		}

		// Opens the named report from the report list form by its 填报/查询 button.
		static FrmPrintRpt Open(FrmMain main, Form list, string rptDm)
		{
			ListView lv = (ListView)Ui.Get(list, "lvRpt");
			// Single fails the test unless exactly one item carries rptDm.
			lv.Items.Cast<ListViewItem>().Single(i => i.Text == rptDm).Selected = true;
			CallList(list, "btnOpen_Click");
			return Child<FrmPrintRpt>(main);
		}

		static void Close(FrmMain main)
		{
			main.Dispose();
			// Global.ConnTjbb is static and stays open after Start's login, so it is closed here.
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void PeriodButtonOpensTheDialogAndTheStatusBarAndButtonsFollow()
		{
			FrmMain main = Start(11, "YB");
			// Under the monthly cycle at month 11 btn_Qyygqkb is hidden; it appears once the cycle
			// becomes annual below.
			Assert.Equal(BarItemVisibility.Never, ((BarItem)Ui.Get(main, "btn_Qyygqkb")).Visibility);
			bool shown = false;
			var messages = Ui.Run(() => Click(main, "btn_statYM"), f =>
			{
				// Acts once, on the first visible period dialog; any other form, or a later call,
				// returns false.
				if (!(f is StatisticsPeriodForm) || !f.Visible || shown)
					return false;
				shown = true;
				((RadioGroup)Ui.Get(f, "radioGroup_RptCycle")).EditValue = "NB";
				// BeginInvoke posts the OK click to the dialog's message loop, so it runs after
				// this callback has returned rather than inside it.
				f.BeginInvoke((Action)(() => Ui.Call(f, "btnOK_Click", f, EventArgs.Empty)));
				return true;
			});
			Assert.True(shown);
			Assert.Equal(new[] { "统计年月修改成功！" }, messages);
			// Annual offers only month 12 (see EachCycleOffersItsMonths), so starting from 11 and
			// choosing NB ends at 12.
			Assert.Equal(12, Global.giStatMonth);
			Assert.Equal("12 ", ((BarStaticItem)Ui.Get(main, "lbYf")).Caption);
			Assert.Equal("年报 ", ((BarStaticItem)Ui.Get(main, "lbRptCycle")).Caption);
			Assert.Equal(BarItemVisibility.Always, ((BarItem)Ui.Get(main, "btn_Qyygqkb")).Visibility);
			Assert.Equal(BarItemVisibility.Always, ((BarItem)Ui.Get(main, "bLBItem_fk2")).Visibility);
			Close(main);
		}

		[Fact]
		public void StatisticalReportIsFilledAndSavedThenQueriedWithoutSave()
		{
			FrmMain main = Start(12, "NB");
			Click(main, "btnCalRpt");
			FrmCalIndex cal = Child<FrmCalIndex>(main);
			Assert.Equal(new[] { "SC101", "SC103" }, ((ListView)Ui.Get(cal, "lvRpt")).Items.Cast<ListViewItem>().Select(i => i.Text));
			FrmPrintRpt rpt = Open(main, cal, "SC103");
			Assert.Equal("建筑业企业财务状况(SC103)", rpt.Text);
			// btnSave is enabled for a fill view; the query view below turns it off.
			Assert.True(((BarItem)Ui.Get(main, "btnSave")).Enabled);
			FlexCell.Grid grid = Grid(rpt, "gridRpt");
			// Rows 4 to the last are searched for this label in column 1; Single fails if the
			// label is missing or repeated, and row is reused for the query view.
			int row = Enumerable.Range(4, grid.Rows - 4).Single(r => grid.Cell(r, 1).Text == "从业人员平均人数");
			Assert.Equal("54", grid.Cell(row, 3).Text);
			grid.Cell(row, 4).Text = "35";
			Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Click(main, "btnSave")));
			// The 35 typed into that row is stored in column sc10354 of the period's RptData row.
			Assert.Equal("35", Global.ConnTjbb.ExeSqlForString("SELECT sc10354 FROM RptData WHERE p_nd = 2025 AND p_yf = 12 AND p_RptCycle = 'NB'"));

			// 报表查询: the same report, its saved value, no 保存 and a locked grid.
			Click(main, "btnQueryRpt");
			FrmPrintRpt shown = Open(main, Child<FrmDisplayRpt>(main), "SC103");
			Assert.Single(main.MdiChildren.OfType<FrmPrintRpt>());
			Assert.Equal("35", Grid(shown, "gridRpt").Cell(row, 4).Text);
			Assert.True(Grid(shown, "gridRpt").Locked);
			Assert.False(((BarItem)Ui.Get(main, "btnSave")).Enabled);
			Assert.True(((BarItem)Ui.Get(main, "btnPrint")).Enabled);
			Assert.True(((BarItem)Ui.Get(main, "btnExpToExcel")).Enabled);
			Close(main);
		}

		[Fact]
		public void SaveOverTheReportListDoesNothing()
		{
			FrmMain main = Start(12, "NB");
			Click(main, "btnCalRpt");
			FrmCalIndex cal = Child<FrmCalIndex>(main);
			// Opening and then closing the report leaves the list as the active child, and a save
			// there shows no message.
			Open(main, cal, "SC103").Close();
			Assert.Same(cal, main.ActiveMdiChild);
			Assert.Empty(Ui.Run(() => Click(main, "btnSave")));
			Close(main);
		}

		[Fact]
		public void GroupMemberReportAsksForLastYearsSC103First()
		{
			FrmMain main = Start(6, "JB");
			// In a quarterly June the member report refuses at first and leaves a report open; its
			// period cell names December of the year before.
			Assert.Equal(new[] { "请先完成SC103建筑业财务状况表之后再完成成员企业报表！" }, Ui.Run(() => Click(main, "bLBtnItem_cyqynb")));
			FrmPrintRpt rpt = Child<FrmPrintRpt>(main);
			Assert.Equal("报告期：2024年12月", Grid(rpt, "gridRpt").Cell(2, 3).Text);
			Grid(rpt, "gridRpt").Cell(10, 4).Text = "35";
			Ui.Run(() => Click(main, "btnSave"));
			Ui.Run(() => Click(main, "bLBtnItem_cyqynb"));
			Assert.Contains(main.MdiChildren, f => f.Name == "FrmJtbbcy");
			Close(main);
		}

		[Fact]
		public void OnlyTheMonthsReportsAreListed()
		{
			FrmMain main = Start(6, "JB");
			Click(main, "btnQueryRpt");
			FrmDisplayRpt list = Child<FrmDisplayRpt>(main);
			Assert.Equal(new[] { "SC101" }, ((ListView)Ui.Get(list, "lvRpt")).Items.Cast<ListViewItem>().Select(i => i.Text));
			// Changing the month and then calling the Activated handler reloads the list; month 5
			// lists nothing, so open only shows the prompt.
			Global.giStatMonth = 5;
			CallList(list, "FrmRptList_Activated");
			Assert.Empty(((ListView)Ui.Get(list, "lvRpt")).Items);
			Assert.Equal(new[] { "本期没有可查询的报表！" }, Ui.Run(() => CallList(list, "btnOpen_Click")));
			Close(main);
		}

		[Fact]
		public void HousingTablesKeepTheYearsRow()
		{
			FrmMain main = Start(12, "NB");
			Click(main, "btnFk1");
			FrmFk1 fk1 = Child<FrmFk1>(main);
			Grid(fk1, "gridDef").Cell(5, 3).Text = "1200";
			Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Click(main, "btnSave")));
			Click(main, "bLBItem_fk2");
			FrmFk2 fk2 = Child<FrmFk2>(main);
			Grid(fk2, "gridDef").Cell(8, 3).Text = "40";
			Ui.Run(() => Click(main, "btnSave"));
			// saved again: the row is updated, not added twice
			Grid(fk2, "gridDef").Cell(8, 3).Text = "41";
			Ui.Run(() => Click(main, "btnSave"));
			Assert.Equal("1200", Global.ConnTjbb.ExeSqlForString("SELECT fwsgmj FROM fk1 WHERE p_nd = 2025 AND p_qyzdm = '00'"));
			Assert.Equal("41", Global.ConnTjbb.ExeSqlForString("SELECT cyrs FROM fk2 WHERE p_nd = 2025"));
			// One row after two saves shows that the second save updated fk2's row for the year.
			Assert.Equal("1", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM fk2"));

			// another year shows empty, and back again shows the saved value
			ComboBoxEdit nd = (ComboBoxEdit)Ui.Get(fk1, "cmbBoxEdit_nd");
			nd.Text = "2024";
			Assert.Equal("", Grid(fk1, "gridDef").Cell(5, 3).Text);
			nd.Text = "2025";
			Assert.Equal("1200", Grid(fk1, "gridDef").Cell(5, 3).Text);
			Close(main);
		}

		// Fills one employment row (grid row r): 3 men, 2 women, 5 by age, 5 by household, 5 by education.
		static void Fill(FlexCell.Grid g, int r)
		{
			g.Cell(r, 4).Text = "3"; g.Cell(r, 5).Text = "2"; g.Cell(r, 7).Text = "5";
			g.Cell(r, 13).Text = "5"; g.Cell(r, 14).Text = "5"; g.Cell(r, 19).Text = "5";
		}

		[Fact]
		public void EmploymentTableTotalsChecksAndSave()
		{
			FrmMain main = Start(12, "NB");
			Click(main, "btn_Qyygqkb");
			FrmQyygqkb form = Child<FrmQyygqkb>(main);
			FlexCell.Grid g = Grid(form, "gridDef");
			Assert.Equal("2025年1-12月", g.Cell(2, 11).Text);
			Fill(g, 9);
			// The change handler is called directly, with g as sender and null args, to get row
			// 9's total into column 3.
			Ui.Call(form, "gridDef_CellChange", g, null);
			Assert.Equal("5", g.Cell(9, 3).Text);
			// row 8 (管理人员) below its sub-rows is refused, and nothing is written
			Assert.Equal(new[] { "管理人员相应项不能小于1，2，3，4，5，6，相应项之和！" }, Ui.Run(() => Click(main, "btnSave")));
			// Zero rows: the refused save wrote nothing.
			Assert.Equal("0", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM qyygqkb"));
			Fill(g, 8);
			// Row 8 is filled like row 9, then one of its 5s is lowered to 4, so its groups'
			// totals no longer agree.
			g.Cell(8, 7).Text = "4";
			Assert.Equal(new[] { "第7行“性别、年龄、户籍情况、学历的合计”项均要相等！" }, Ui.Run(() => Click(main, "btnSave")));
			g.Cell(8, 7).Text = "5";
			g.Cell(8, 15).Text = "1";
			Assert.Equal(new[] { "第7行“户籍情况的合计”项不能小于“本县、本市、本省外市、非江苏省”项之和！" }, Ui.Run(() => Click(main, "btnSave")));
			// Clearing column 15 removes the last conflict, and the save goes through.
			g.Cell(8, 15).Text = "";
			Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Click(main, "btnSave")));
			// A save writes 29 rows for the year; the loop below gives another enterprise the same
			// 29 for 2024.
			Assert.Equal("29", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM qyygqkb WHERE p_nd = 2025"));
			Assert.Equal("5", Global.ConnTjbb.ExeSqlForString("SELECT c1 FROM qyygqkb WHERE p_nd = 2025 AND p_rylx = 3"));
			// the last detail row (35) is checked like the others
			Fill(g, 32); Fill(g, 35);
			// Rows 32 and 35 are filled, then row 35 is broken the same way as row 8 above.
			g.Cell(35, 7).Text = "4";
			Assert.Equal(new[] { "第35行“性别、年龄、户籍情况、学历的合计”项均要相等！" }, Ui.Run(() => Click(main, "btnSave")));
			// another enterprise's rows of a year are neither shown nor overwritten
			for (int i = 1; i <= 29; i++)
				Global.ConnTjbb.ExeSql("INSERT INTO qyygqkb (p_qydm, p_nd, p_rylx, c2) VALUES ('320000009', 2024, ?, 3)", i);
			((ComboBoxEdit)Ui.Get(form, "cmbBoxEdit_nd")).Text = "2024";
			// The other enterprise's 2024 values do not reach this grid.
			Assert.Equal("", g.Cell(9, 4).Text);
			Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Click(main, "btnSave")));
			// All 29 of its rows still hold c2 = 3 after this enterprise has saved 2024.
			Assert.Equal("29", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM qyygqkb WHERE p_nd = 2024 AND p_qydm = '320000009' AND c2 = 3"));
			Close(main);
		}

		[Fact]
		public void EachCycleOffersItsMonths()
		{
			string code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			Global.giStatYear = 2025; Global.giStatMonth = 6; Global.gstrStatRptCycle = "JB"; Global.gstrLw = "0";
			using (StatisticsPeriodForm f = new StatisticsPeriodForm())
			{
				f.Show();
				RadioGroup cycle = (RadioGroup)Ui.Get(f, "radioGroup_RptCycle");
				ComboBoxEdit yf = (ComboBoxEdit)Ui.Get(f, "cmbYf");
				Assert.Equal("6", yf.Text);
				// 6 is not a YB month, so the switch clears the month, and OK is then refused,
				// leaving giStatMonth at 6.
				cycle.EditValue = "YB";
				Assert.Equal(new object[] { "4", "5", "7", "8", "10", "11" }, yf.Properties.Items.ToArray());
				Assert.Equal("", yf.Text);
				Assert.Equal(new[] { "统计月份不能为空！" }, Ui.Run(() => Ui.Call(f, "btnOK_Click", f, EventArgs.Empty)));
				Assert.Equal(6, Global.giStatMonth);
				cycle.EditValue = "NB";
				Assert.Equal(new object[] { "12" }, yf.Properties.Items.ToArray());
				Assert.Equal("12", yf.Text);
				cycle.EditValue = "JB";
				Assert.Equal(new object[] { "3", "6", "9", "12" }, yf.Properties.Items.ToArray());
			}

			// Networked: no monthly cycle, the configured months, the nearest configured month below the saved one,
			// and a saved quarterly cycle kept whatever the date.
			Global.gstrLw = "1"; Global.giStatMonth = 8;
			using (StatisticsPeriodForm f = new StatisticsPeriodForm())
			{
				f.Show();
				RadioGroup cycle = (RadioGroup)Ui.Get(f, "radioGroup_RptCycle");
				ComboBoxEdit yf = (ComboBoxEdit)Ui.Get(f, "cmbYf");
				Assert.Equal(2, cycle.Properties.Items.Count);
				Assert.Equal(new object[] { "3", "6", "9", "12" }, yf.Properties.Items.ToArray());
				// The saved 8 lies between 6 and 9, so 6 is shown.
				Assert.Equal("6", yf.Text);
				Assert.Equal("JB", cycle.EditValue);
			}
			// a monthly December turns annual only from 11 January to 10 March, otherwise quarterly
			Global.gstrStatRptCycle = "YB"; Global.giStatMonth = 12;
			DateTime now = DateTime.Now;
			// Computed from the clock, so the assertion holds on whatever day the test runs.
			bool annual = now.Month == 1 && now.Day > 10 || now.Month == 2 || now.Month == 3 && now.Day <= 10;
			using (StatisticsPeriodForm f = new StatisticsPeriodForm())
			{
				f.Show();
				Assert.Equal(annual ? "NB" : "JB", ((RadioGroup)Ui.Get(f, "radioGroup_RptCycle")).EditValue);
			}
			// gstrLw is set back to 0, since the global outlives this test.
			Global.gstrLw = "0";
			Global.ConnTjbb.Close();
			Global.ConnConfig.Close();
		}
	}
}
