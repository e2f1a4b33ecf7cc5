/*
 * Exercises the group reports: the overview, member list, weighted summary, member report, package
 * export and import, and upload to a central service. Each test makes its own enterprise with
 * NewEnterprise and seeds jtcyqkb through Member, or builds SQLite package files with Package. It
 * then drives the forms' handlers and checks messages and stored rows, ending by closing the
 * enterprise connection. xUnit shares one Centre across the class; the upload test points the web
 * reference setting at its port for the test's duration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using ICSharpCode.SharpZipLib.Zip;
using Mono.Data.Sqlite;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>The group reports: overview, member list, summary, export, import, upload and member report.</summary>
	public class GroupTests : IClassFixture<Centre>
	{
		/// <summary>
		/// The class fixture instance that xUnit passes to every test of this class.
		/// </summary>
		readonly Centre centre;

		public GroupTests(Centre centre)
		{
			this.centre = centre;
		}

		// A new head enterprise, logged in, with complete base information; the year of the group reports is 2025.
		// With jtmgs ("1" the group's main enterprise, "0" a member) it is a group enterprise and logs in again.
		static string NewEnterprise(string qymc, string jtmgs = null)
		{
			string code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			// WHERE 1 = 2 returns no rows but does return the table's schema, so a new frdwxx row
			// can be built and written back with Update.
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx");
			DataRow fr = ds.Tables[0].NewRow();
			fr["p_qydm"] = code; fr["EntpCode"] = code; fr["qymc"] = qymc; fr["zzlb_com"] = "01"; fr["zjlxm"] = "1"; fr["dwfzr"] = "张三";
			fr["qyxydm"] = "91320102MA1XXXXX0Y"; fr["szjdbsc"] = "1"; fr["sfzh"] = "320102198001010011"; fr["cyhddw_cell"] = 1;
			if (jtmgs != null) { fr["sfjtqy_com"] = "1"; fr["sfjtmgs_com"] = jtmgs; }
			ds.Tables[0].Rows.Add(fr);
			Global.ConnTjbb.Update("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx", ds);
			if (jtmgs != null) Ui.Login(code, "00", "pw");
			// Set after any second login; 2025 is the year for which the summary tests seed
			// members.
			Global.giStatYear = 2025;
			Global.giStatMonth = 12;
			return code;
		}

		// A member's row in jtcyqkb of the group enterprise's database.
		static void Member(string qyid, int nd, object tzbl, double sc10231, double sc10231q)
		{
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM jtcyqkb WHERE 1 = 2", "jtcyqkb");
			DataRow r = ds.Tables[0].NewRow();
			// The row belongs to the logged-in enterprise through Global.gstrQydm. The name is 成员
			// plus the id, which the summary later shows.
			r["p_qydm"] = Global.gstrQydm; r["p_qyid"] = qyid; r["p_nd"] = nd; r["EntpCode"] = qyid; r["qymc"] = "成员" + qyid;
			r["tzbl"] = tzbl; r["sc10231"] = sc10231; r["sc10231q"] = sc10231q;
			ds.Tables[0].Rows.Add(r);
			Global.ConnTjbb.Update("SELECT * FROM jtcyqkb WHERE 1 = 2", "jtcyqkb", ds);
		}

		static string Tzbl(string qyid, int nd)
		{
			// Matches id and year in C#. A missing row returns null, while a null ratio returns
			// DBNull's empty string, which lets tests tell an unimported member from a cleared
			// ratio.
			DataTable t = Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qyid, p_nd, tzbl FROM jtcyqkb", "t").Tables[0];
			foreach (DataRow r in t.Rows)
				if (r["p_qyid"].ToString() == qyid && Convert.ToInt32(r["p_nd"]) == nd)
					return r["tzbl"].ToString();
			return null;
		}

		// A member's package database at path: its rows of jtcyqkb, one for each year.
		static string Package(string path, string member, params int[] years)
		{
			// Overwrites path with the JtbbExport.mdb template kept beside the program. It then
			// adds one row per year with ratio 50 and the member as both enterprise and member id.
			File.Copy(Path.Combine(Application.StartupPath, "DB", "JtbbExport.mdb"), path, true);
			using (SqliteConnection db = new SqliteConnection("Data Source=" + path))
			{
				db.Open();
				foreach (int nd in years)
					new SqliteCommand("INSERT INTO jtcyqkb (p_qydm, p_qyid, p_nd, EntpCode, qymc, tzbl) VALUES ('" + member + "', '" + member + "', " + nd + ", '" + member + "', '成员企业', 50)", db).ExecuteNonQuery();
			}
			return path;
		}

		// 导入成员企业数据 of the files picked in the dialog; the messages it shows.
		static List<string> Import(params string[] files)
		{
			using (FrmJtbbImp imp = new FrmJtbbImp())
			{
				Ui.Set(imp, "strFileName", files);
				return Ui.Run(() => Ui.Call(imp, "ImportAllData"));
			}
		}

		// The main enterprise opens 集团概况 from the group menu on an empty qyjtgk, then 集团成员情况; a member gets the member menu.
		[Fact]
		public void TheGroupsMainEnterpriseGetsTheGroupMenuAndAMemberTheMemberMenu()
		{
			string code = NewEnterprise("集团公司", "1");
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				Assert.Equal(BarItemVisibility.Always, ((BarItem)Ui.Get(main, "Menu_jtbb")).Visibility);
				Assert.Equal(BarItemVisibility.Never, ((BarItem)Ui.Get(main, "Menu_jtbbcy")).Visibility);
				bool filled = false;
				List<string> messages = Ui.Run(() => ((BarItem)Ui.Get(main, "bLBtnItem_jtgk")).PerformClick(), f =>
				{
					// Acts only on the first visible GroupOverviewForm, which on opening has
					// already made qyjtgk's row.
					if (!(f is GroupOverviewForm) || !f.Visible || filled) return true;
					filled = true;
					Assert.Equal(code, Global.ConnTjbb.ExeSqlForString("SELECT p_qydm FROM qyjtgk"));
					((Control)Ui.Get(f, "textEdit_xxmc")).Text = "某建设集团有限公司";
					((Control)Ui.Get(f, "textEdit_clnd")).Text = "2008";
					((Control)Ui.Get(f, "textEdit_clyf")).Text = "5";
					((Control)Ui.Get(f, "cmbBoxEdit_spbm")).Text = "其他";
					((Control)Ui.Get(f, "cmbBoxEdit_zyhylb")).Text = "房屋工程建筑";
					((Control)Ui.Get(f, "cmbBoxEdit_sfhbbb")).Text = "是";
					// saved after this tick, so that the timer closes the message
					f.BeginInvoke(new Action(() => Ui.Call(f, "splBtn_qd_Click", f, EventArgs.Empty)));
					return true;
				});
				Assert.Equal(new[] { "数据保存成功！" }, messages);
				Assert.Equal("某建设集团有限公司", Global.ConnTjbb.ExeSqlForString("SELECT xxmc FROM qyjtgk"));
				((BarItem)Ui.Get(main, "bLBtnItem_jtcyqk")).PerformClick();
				// The member list opens as the active MDI child.
				Assert.Equal("FrmJtcyqk", main.ActiveMdiChild.Name);
			}
			// Turning the enterprise into a member and logging in again swaps which group menu is
			// shown.
			Global.ConnTjbb.ExeSql("UPDATE frdwxx SET sfjtmgs_com = '0'");
			Ui.Login(code, "00", "pw");
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				Assert.Equal(BarItemVisibility.Never, ((BarItem)Ui.Get(main, "Menu_jtbb")).Visibility);
				Assert.Equal(BarItemVisibility.Always, ((BarItem)Ui.Get(main, "Menu_jtbbcy")).Visibility);
			}
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void OverviewRowIsMadeOnFirstOpenEditedAndSavedAndBadValuesAreRefused()
		{
			string code = NewEnterprise("集团公司");
			using (GroupOverviewForm f = new GroupOverviewForm())
			{
				// Opening shows no message and creates the qyjtgk row under the enterprise code.
				Assert.Empty(Ui.Run(() => f.Show()));
				Assert.Equal(code, Global.ConnTjbb.ExeSqlForString("SELECT p_qydm FROM qyjtgk"));

				((Control)Ui.Get(f, "textEdit_xxmc")).Text = "某建设集团有限公司";
				((Control)Ui.Get(f, "textEdit_clnd")).Text = "2008";
				((Control)Ui.Get(f, "textEdit_clyf")).Text = "";
				((Control)Ui.Get(f, "cmbBoxEdit_spbm")).Text = "其他";
				((Control)Ui.Get(f, "cmbBoxEdit_zyhylb")).Text = "房屋工程建筑";
				((Control)Ui.Get(f, "cmbBoxEdit_sfhbbb")).Text = "是";
				// An empty month, month 13 and year 1899 are each refused, and xxmc stays unsaved
				// until 2008 and 5 are given.
				Assert.Equal(new[] { "成立时间（月）不能为空！" }, Ui.Run(() => Ui.Call(f, "splBtn_qd_Click", f, EventArgs.Empty)));
				((Control)Ui.Get(f, "textEdit_clyf")).Text = "13";
				Assert.StartsWith("成立时间（月）格式不合法", Ui.Run(() => Ui.Call(f, "splBtn_qd_Click", f, EventArgs.Empty))[0]);
				((Control)Ui.Get(f, "textEdit_clyf")).Text = "5";
				((Control)Ui.Get(f, "textEdit_clnd")).Text = "1899";
				Assert.StartsWith("成立时间（年）格式不合法", Ui.Run(() => Ui.Call(f, "splBtn_qd_Click", f, EventArgs.Empty))[0]);
				Assert.Equal("", Global.ConnTjbb.ExeSqlForString("SELECT xxmc FROM qyjtgk"));

				((Control)Ui.Get(f, "textEdit_clnd")).Text = "2008";
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Ui.Call(f, "splBtn_qd_Click", f, EventArgs.Empty)));
			}
			DataRow r = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyjtgk", "qyjtgk").Tables[0].Rows[0];
			// Choices are stored as codes: 其他 as 9, 房屋工程建筑 as 4710 and 是 as 1. Year and month are
			// stored as numbers.
			Assert.Equal(new object[] { "某建设集团有限公司", 2008, 5, "9", "4710", "1" },
				new[] { r["xxmc"], r["clsjn"], r["clsjy"], r["spbm_com"], r["hylb_com"], r["sfhbbb_com"] });
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void MemberListShowsTheYearsMembersAndSavesTheirRatios()
		{
			NewEnterprise("集团公司");
			Member("320000001", 2024, 60.0, 0, 0);
			Member("320000002", 2024, DBNull.Value, 0, 0);
			Member("320000002", 2025, 10.0, 0, 0);
			using (FrmJtcyqk f = new FrmJtcyqk("2024"))
			{
				// Opened for 2024, the list holds only that year's two members, and saving 40.5
				// for the second leaves its 2025 ratio of 10 unchanged.
				Ui.Run(() => f.Show());
				GridView view = (GridView)Ui.Get(f, "gridViewJtcy");
				Assert.Equal(2, view.RowCount);
				Assert.Equal("320000002", view.GetRowCellValue(1, "EntpCode"));
				view.SetRowCellValue(1, "tzbl", 40.5);
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Ui.Call(f, "btnSave_Click", f, EventArgs.Empty)));
			}
			Assert.Equal("40.5", Tzbl("320000002", 2024));
			Assert.Equal("10", Tzbl("320000002", 2025));
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void AClearedRatioIsSavedAsNull()
		{
			NewEnterprise("集团公司");
			Member("320000001", 2024, 60.0, 0, 0);
			using (FrmJtcyqk f = new FrmJtcyqk("2024"))
			{
				Ui.Run(() => f.Show());
				// The emptied cell is stored as a null ratio, so Tzbl gives an empty string rather
				// than null for a missing row.
				Ui.Click(Ui.Get(f, "gridControlJtcy"), 0, "tzbl").EditingControl.Text = "";
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Ui.Call(f, "btnSave_Click", f, EventArgs.Empty)));
			}
			Assert.Equal("", Tzbl("320000001", 2024));
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void SummaryWeighsTheMembersByTheirRatiosAndTheMainWindowKeepsOneCopy()
		{
			NewEnterprise("集团公司");
			// Worked: 10 and 20 at 33.3% give 3.33 + 6.66 = 9.99, and 100 and 200 give 33.3 + 66.6
			// = 99.9. The 2024 member's 5000 is left out.
			Member("320000001", 2025, 33.3, 10, 100);
			Member("320000002", 2025, 33.3, 20, 200);
			Member("320000003", 2024, 100.0, 5000, 0);
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				Ui.Run(() => Ui.Call(main, "bLBtnItem_jtnbhz_ItemClick", main, null));
				// A second click must not open a second summary, and with it open, Print and
				// Export are enabled.
				Ui.Run(() => Ui.Call(main, "bLBtnItem_jtnbhz_ItemClick", main, null));
				Form[] sums = Array.FindAll(main.MdiChildren, c => c is GroupReportSummaryForm);
				Assert.Single(sums);
				Assert.True(((BarItem)Ui.Get(main, "btnPrint")).Enabled);
				Assert.True(((BarItem)Ui.Get(main, "btnExpToExcel")).Enabled);
				// 9.99 and 99.9 truncated after summing; the other year stays out
				FlexCell.Grid grid = (FlexCell.Grid)Ui.Get(sums[0], "gridDef");
				Assert.Equal("10231", grid.Cell(7, 2).Text);
				Assert.Equal("9", grid.Cell(7, 3).Text);
				Assert.Equal("99", grid.Cell(7, 4).Text);
				Assert.Equal("成员320000002", grid.Cell(35, 3).Text);
			}
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void SummaryWithAMissingRatioOpensTheMemberListOfThatYear()
		{
			NewEnterprise("集团公司");
			Member("320000001", 2025, 50.0, 10, 0);
			Member("320000002", 2025, DBNull.Value, 10, 0);
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				Assert.Equal(new[] { "集团成员企业的集团公司投资比例均必须填写！" },
					Ui.Run(() => Ui.Call(main, "bLBtnItem_jtnbhz_ItemClick", main, null)));
				Form list = Array.Find(main.MdiChildren, c => c.Name == "FrmJtcyqk");
				Assert.Equal("2025", ((Control)Ui.Get(list, "cmbBoxEdit_nd")).Text);
				Assert.Null(Array.Find(main.MdiChildren, c => c is GroupReportSummaryForm));
			}
			Global.ConnTjbb.Close();
		}

		// Another group's member with no ratio in the same database does not concern this group's summary.
		[Fact]
		public void AnotherGroupsMissingRatioDoesNotStopTheSummary()
		{
			NewEnterprise("集团公司");
			Member("320000001", 2025, 100.0, 10, 100);
			// This row carries another enterprise's p_qydm, so its empty ratio is expected not to
			// count for the logged-in group.
			Global.ConnTjbb.ExeSql("INSERT INTO jtcyqkb (p_qydm, p_qyid, p_nd, EntpCode) VALUES ('329999999', '320000009', 2025, '320000009')");
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				Assert.Empty(Ui.Run(() => Ui.Call(main, "bLBtnItem_jtnbhz_ItemClick", main, null)));
				Assert.NotNull(Array.Find(main.MdiChildren, c => c is GroupReportSummaryForm));
			}
			Global.ConnTjbb.Close();
		}

		// The member fills its report and exports it; the group imports the package.
		[Fact]
		public void MemberReportIsSavedExportedAndImportedByTheGroup()
		{
			string member = NewEnterprise("成员企业");
			// The package name is built from the year 2014, the member code and 00, under DBExport
			// beside the program.
			string zip = Path.Combine(Application.StartupPath, "DBExport", "Jtbb2014" + member + "00.zip");
			using (FrmJtbbExp exp = new FrmJtbbExp())
			{
				Ui.Run(() => exp.Show());
				((Control)Ui.Get(exp, "cmbNd")).Text = "2014";
				Assert.EndsWith("Jtbb2014" + member + "00.zip", ((Control)Ui.Get(exp, "btePath")).Text);
				// Export is refused until the year's member table has been filled.
				Assert.Equal(new[] { "请先完成集团成员情况表再导出！" }, Ui.Run(() => Ui.Call(exp, "splBtn_qd_Click", exp, EventArgs.Empty)));
			}

			Global.giStatYear = 2014;
			using (FrmJtbbcy f = new FrmJtbbcy())
			{
				FlexCell.Grid grid = (FlexCell.Grid)Ui.Get(f, "gridDef");
				// The report year is set to 2014 before FrmJtbbcy is built, and its grid shows the
				// member's code and name at rows 2 and 3.
				Assert.Equal(member, grid.Cell(2, 2).Text);
				Assert.Equal("成员企业", grid.Cell(3, 2).Text);
				grid.Cell(14, 2).Text = "51";
				grid.Cell(17, 3).Text = "abc";
				// Row 14, column 2 holds the ratio and row 17, column 3 the sc10231 value. A
				// non-numeric entry is refused with its row number.
				Assert.Equal(new[] { "第17行的“abc”不是数字！" }, Ui.Run(() => f.OnSaveClick(EventArgs.Empty)));
				grid.Cell(17, 3).Text = "1200";
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => f.OnSaveClick(EventArgs.Empty)));
			}
			Assert.Equal("51", Tzbl(member, 2014));

			// Removes any package already at the export path, so that the import reads the one
			// written next.
			File.Delete(zip);
			using (FrmJtbbExp exp = new FrmJtbbExp())
			{
				((Control)Ui.Get(exp, "cmbNd")).Text = "2014";
				Assert.StartsWith("数据导出成功", Ui.Run(() => Ui.Call(exp, "splBtn_qd_Click", exp, EventArgs.Empty))[0]);
			}
			Global.ConnTjbb.Close();

			string group = NewEnterprise("集团公司");
			using (FrmJtbbImp imp = new FrmJtbbImp())
			{
				// Gives the import dialog the package path through its private strFileName field.
				typeof(FrmJtbbImp).GetField("strFileName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(imp, new[] { zip });
				Assert.Equal(new[] { "数据导入成功" }, Ui.Run(() => Ui.Call(imp, "ImportAllData")));
			}
			DataTable t = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM jtcyqkb ORDER BY p_nd", "t").Tables[0];
			// The import yields rows for 2014 and 2015 under the group's code with the member's
			// name, and the 2014 row carries the ratio and value saved above.
			Assert.Equal(2, t.Rows.Count);
			Assert.Equal(new object[] { group, 2014, 51.0, 1200.0, "成员企业" }, new[] { t.Rows[0]["p_qydm"], t.Rows[0]["p_nd"], t.Rows[0]["tzbl"], t.Rows[0]["sc10231"], t.Rows[0]["qymc"] });
			Assert.Equal(new object[] { 2015, "成员企业", member }, new[] { t.Rows[1]["p_nd"], t.Rows[1]["qymc"], t.Rows[1]["EntpCode"] });
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void ImportTakesAnUpperCaseExtensionAndRefusesAZipWithoutDatabaseAndAPackageOfSeveralRows()
		{
			string group = NewEnterprise("集团公司");
			string dir = Path.Combine(Path.GetTempPath(), "jtbbimp" + group);
			Directory.CreateDirectory(dir);
			// An upper-case .MDB name is accepted, and the member's ratio of 50 arrives.
			Assert.Equal(new[] { "数据导入成功" }, Import(Package(Path.Combine(dir, "32000000100.MDB"), "320000001", 2025)));
			Assert.Equal("50", Tzbl("320000001", 2025));

			File.WriteAllText(Path.Combine(dir, "说明.txt"), "");
			// The zip holds only the .txt file and no database, and the single problem message
			// names the zip.
			new FastZip().CreateZip(Path.Combine(dir, "Jtbb2025x.zip"), dir, false, @"\.txt$");
			List<string> messages = Import(Path.Combine(dir, "Jtbb2025x.zip"));
			Assert.StartsWith("数据导入出现问题有：", Assert.Single(messages));
			Assert.Contains("Jtbb2025x,", messages[0]);

			// A package holding rows for two years is refused, and no 2025 row arrives.
			messages = Import(Package(Path.Combine(dir, "32000000200.mdb"), "320000002", 2024, 2025));
			Assert.StartsWith("数据导入出现问题有：", Assert.Single(messages));
			Assert.Null(Tzbl("320000002", 2025));
			Directory.Delete(dir, true);
			Global.ConnTjbb.Close();
		}

		// The dialog opens in DBImport: the packages kept there, picked or not, stay after the import.
		[Fact]
		public void ImportLeavesThePackagesInTheFolderTheDialogOpensIn()
		{
			string group = NewEnterprise("集团公司");
			// DBImport is the folder the dialog opens in. A zip and a loose .mdb are put there,
			// and both must still exist after import, with the .mdb unchanged in size.
			string dir = Path.Combine(Application.StartupPath, "DBImport"), tmp = Path.Combine(Path.GetTempPath(), "jtbbimp" + group);
			Directory.CreateDirectory(dir);
			Directory.CreateDirectory(tmp);
			Package(Path.Combine(tmp, "32000000100.mdb"), "320000001", 2025);
			string zip = Path.Combine(dir, "Jtbb202532000000100.zip"), mdb = Package(Path.Combine(dir, "32000000200.mdb"), "320000002", 2025);
			// The zip packs the first member's package from the temporary folder.
			new FastZip().CreateZip(zip, tmp, false, @"\.mdb$");
			long size = new FileInfo(mdb).Length;
			try
			{
				Assert.Equal(new[] { "数据导入成功" }, Import(zip));
				Assert.True(File.Exists(zip));
				Assert.True(File.Exists(mdb));
				Assert.Equal(new[] { "数据导入成功" }, Import(mdb));
				Assert.Equal(size, new FileInfo(mdb).Length);
				Assert.Equal(new[] { "50", "50" }, new[] { Tzbl("320000001", 2025), Tzbl("320000002", 2025) });
			}
			finally
			{
				File.Delete(zip);
				File.Delete(mdb);
				Directory.Delete(tmp, true);
			}
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void MemberReportWaitsForTheFinancialReport()
		{
			NewEnterprise("成员企业", "0");
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				Assert.Equal(new[] { "请先完成SC103建筑业财务状况表之后再完成成员企业报表！" },
					Ui.Run(() => Ui.Call(main, "bLBtnItem_cyqynb_ItemClick", main, null)));
				Assert.Equal("建筑业企业财务状况(SC103)", main.ActiveMdiChild.Text);

				// One NB row of RptData for 2025-12 is enough for the member report to open with
				// Save enabled.
				Global.ConnTjbb.ExeSql("INSERT INTO RptData (p_qydm, p_nd, p_yf, p_RptCycle, sc10354) VALUES ('" + Global.gstrQydm + "', 2025, 12, 'NB', 8)");
				Assert.Empty(Ui.Run(() => Ui.Call(main, "bLBtnItem_cyqynb_ItemClick", main, null)));
				Assert.Equal("FrmJtbbcy", main.ActiveMdiChild.Name);
				Assert.True(((BarItem)Ui.Get(main, "btnSave")).Enabled);
			}
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void UploadSendsTheGroupTablesAndShowsTheCentresRefusals()
		{
			string code = NewEnterprise("集团公司");
			Member("320000001", 2025, DBNull.Value, 10, 0);
			// Points the UserManage web reference at the Centre's port; finally restores the fixed
			// local address.
			Ui.Setting("Enterprise.EpWebReferences.UserManage", "http://127.0.0.1:" + centre.Port + "/WebCenter/UserManage.asmx");
			try
			{
				using (FrmJtbbTransData f = new FrmJtbbTransData())
				{
					Ui.Run(() => f.Show());
					// The missing ratio is counted before anything is sent. Once it is filled, an
					// unknown user is refused, and after the user is added to the centre's users
					// table, the upload succeeds.
					Assert.Equal(new[] { "以下数据未通过检查：\n集团成员投资比例未填：1条" }, Ui.Run(() => Ui.Call(f, "btnTrans_Click", f, EventArgs.Empty)));
					Global.ConnTjbb.ExeSql("UPDATE jtcyqkb SET tzbl = 100");
					Assert.Equal(new[] { "用户不存在！" }, Ui.Run(() => Ui.Call(f, "btnTrans_Click", f, EventArgs.Empty)));
					centre.Exec("INSERT INTO users VALUES ('" + code + "', '00', '" + code + "', '集团公司', 'pw', 1, '')");
					Assert.Equal(new[] { "数据上传成功！" }, Ui.Run(() => Ui.Call(f, "btnTrans_Click", f, EventArgs.Empty)));
				}
			}
			finally
			{
				Ui.Setting("Enterprise.EpWebReferences.UserManage", "http://127.0.0.1:8731/WebCenter/UserManage.asmx");
			}
			// Reads the uploaded ratio back from the file ent/<code>00.db under the centre's dir.
			using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine((string)Ui.Get(centre, "dir"), "ent", code + "00.db")))
			{
				db.Open();
				Assert.Equal(100.0, new SqliteCommand("SELECT tzbl FROM jtcyqkb WHERE p_qyid = '320000001'", db).ExecuteScalar());
			}
			Global.ConnTjbb.Close();
		}
	}
}
