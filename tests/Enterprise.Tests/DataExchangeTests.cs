/*
 * Drives the sub-enterprise export form, the head enterprise's import form and the sub-enterprise
 * grid form in process, each test under a new enterprise code from Ui.NewCode. LoginSub logs in as
 * sub-enterprise 01 and seeds its database once. Export and SubPackage then produce the zip
 * package, and the head enterprise logs in as 00 and feeds packages to Import. Counts checks the
 * eight Tables at once. Global.ConnTjbb and the Global fields set at login are shared, so each
 * step closes the connection before the test logs in as another member.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ICSharpCode.SharpZipLib.Zip;
using SparkSoft.Data;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>数据导出 (a sub-enterprise's package), 数据导入 (the head enterprise reads it) and 设置企业库 (zqyk).</summary>
	public class DataExchangeTests
	{
		/// <summary>
		/// Counts follows this order, so an expected array such as {2,1,1,1,0,1,1,1} reads gck,
		/// gcjssr, gczyqk, fk1, fk2, gck_jw, gcjssr_jw, gczyqk_jw.
		/// </summary>
		static readonly string[] Tables = { "gck", "gcjssr", "gczyqk", "fk1", "fk2", "gck_jw", "gcjssr_jw", "gczyqk_jw" };

		// Logs in sub-enterprise 01 of code (named as frdwxx would name it) and, the first time, gives it
		// a project under way and one finished in 2000, at home and abroad, with month and settlement
		// rows, and fk1 for the export year and the year before. Returns the export year.
		static int LoginSub(string code)
		{
			// Checked before Ui.Login, so calling LoginSub again for the same code (as the
			// reimport test does) finds the database and skips the inserts that would double every
			// count.
			bool fresh = !File.Exists(Path.Combine(Application.StartupPath, "DB", code + "01.mdb"));
			Assert.Empty(Ui.Login(code, "01", "pw"));
			// This name is what the package's DBExportLog and the head's zqyk are later expected
			// to carry.
			Global.gstrQymc = "一分公司";
			// The export year: a statistics month of 1 to 11 gives the year before, month 12 the
			// statistics year itself, e.g. year Y month 5 gives Y-1.
			int nd = Global.giStatMonth < 12 ? Global.giStatYear - 1 : Global.giStatYear;
			if (fresh)
			{
				foreach (string jw in new[] { "", "_jw" })
				{
					// This first number is kept for the month and settlement rows; the finished
					// project inserted next gets none.
					string gcbh = NewGcbh(jw);
					// jgrq_hide '9999-12-31' marks a project still under way, while the 2000-06-30
					// one is finished and is expected to be left out of the export.
					Global.ConnTjbb.ExeSql("INSERT INTO gck" + jw + " (p_gcbh, p_qyzdm, gcmc, jgrq_hide) VALUES (?, '01', '在建', '9999-12-31')", gcbh);
					Global.ConnTjbb.ExeSql("INSERT INTO gck" + jw + " (p_gcbh, p_qyzdm, gcmc, jgrq_hide) VALUES (?, '01', '已竣工', '2000-06-30')", NewGcbh(jw));
					Global.ConnTjbb.ExeSql("INSERT INTO gczyqk" + jw + " (p_qydm, p_gcbh, p_nd, p_yf, p_qyzdm, bycz) VALUES (?, ?, ?, 1, '01', 10)", code, gcbh, nd);
					Global.ConnTjbb.ExeSql("INSERT INTO gcjssr" + jw + " (p_gcbh, p_id, bcjs) VALUES (?, '0001', 5)", gcbh);
				}
				// Two fk1 rows, for nd and nd-1; the package is expected to hold only the one for
				// nd.
				Global.ConnTjbb.ExeSql("INSERT INTO fk1 (p_qydm, p_qyzdm, p_nd) VALUES (?, '01', ?)", code, nd);
				Global.ConnTjbb.ExeSql("INSERT INTO fk1 (p_qydm, p_qyzdm, p_nd) VALUES (?, '01', ?)", code, nd - 1);
			}
			return nd;
		}

		// The number 工程库 (jw "") or 境外工程库 (jw "_jw") gives a new project.
		static string NewGcbh(string jw)
		{
			// Reflection call into GckCommon.NewGcbh with the table and its a_MaxGcbh counter
			// name; the first abroad project of code is later expected to number code + "01" +
			// "0001".
			return (string)Ui.Call(typeof(FrmGck).Assembly.GetType("Enterprise.GckCommon"), "NewGcbh", "gck" + jw, "a_MaxGcbh" + jw, null);
		}

		// Presses 确定 in 数据导出 for its default year (agreeing to overwrite if asked); the messages, and the package in zip.
		static List<string> Export(out string zip, bool overwrite = false)
		{
			using (FrmDataExp exp = new FrmDataExp())
			{
				// The path is read from the form before pressing, so the caller knows where the
				// zip will be written.
				zip = ((Control)Ui.Get(exp, "btePath")).Text;
				Action ok = () => Ui.Call(exp, "splBtn_qd_Click", exp, EventArgs.Empty);
				// The third argument is the answer given to the message boxes raised while the
				// click runs: Yes only when an overwrite is wanted.
				return Ui.Run(ok, null, overwrite ? DialogResult.Yes : DialogResult.OK);
			}
		}

		// The package of sub-enterprise 01 of code.
		static string SubPackage(string code)
		{
			LoginSub(code);
			string zip;
			List<string> messages = Export(out zip);
			// Exactly one message, the success one naming the same path the form showed.
			Assert.Equal(new[] { "数据导出成功，路径是 ：\n" + zip }, messages);
			// Closed so the caller can log in as the head enterprise next.
			Global.ConnTjbb.Close();
			return zip;
		}

		// Picks the files in 数据导入 (as its file dialog does) and presses 确认.
		static List<string> Import(params string[] files)
		{
			using (FrmDataImp imp = new FrmDataImp())
			{
				// Setting the private file list directly stands in for the file dialog, which a
				// test cannot answer.
				Ui.Set(imp, "strFileName", files);
				return Ui.Run(() => Ui.Call(imp, "btnOK_Click", imp, EventArgs.Empty));
			}
		}

		static int Count(DBOperator db, string table)
		{
			// ExeSqlForString returns text, so the count is parsed back to int.
			return int.Parse(db.ExeSqlForString("SELECT COUNT(*) FROM " + table));
		}

		static int[] Counts(DBOperator db)
		{
			return Array.ConvertAll(Tables, t => Count(db, t));
		}

		[Fact]
		public void SubEnterpriseExportsTheYearsProjectsAndLogInAZip()
		{
			string code = Ui.NewCode();
			int nd = LoginSub(code);
			string zip;
			List<string> messages = Export(out zip);
			Assert.Equal(new[] { "数据导出成功，路径是 ：\n" + zip }, messages);
			Global.ConnTjbb.Close();
			// The package is named year + code + "01" + ".zip".
			Assert.EndsWith(nd + code + "01.zip", zip);

			string dir = Path.Combine(Path.GetTempPath(), "dataexp" + code);
			new FastZip().ExtractZip(zip, dir, null);
			// The zip holds only the sub-enterprise's database file.
			Assert.Equal(new[] { code + "01.mdb" }, Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName));
			DBOperator pkg = DBOperatorFactory.GetDBOperator("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(dir, code + "01.mdb"));
			DataRow log = pkg.ExeSqlForDataSet("SELECT * FROM DBExportLog", "DBExportLog").Tables[0].Rows[0];
			// The single export log row carries code, sub code, year and the name set in LoginSub.
			Assert.Equal(new object[] { code, "01", nd, "一分公司" }, log.ItemArray);
			// the project still under way with its rows, not the one finished in 2000; fk1 of the year only
			Assert.Equal(new[] { 1, 1, 1, 1, 0, 1, 1, 1 }, Counts(pkg));
			Assert.Equal(code + "010001", pkg.ExeSqlForString("SELECT p_gcbh FROM gck_jw"));
			Assert.Equal(nd.ToString(), pkg.ExeSqlForString("SELECT p_nd FROM fk1"));
			pkg.Close();
			Directory.Delete(dir, true);
		}

		[Fact]
		public void HeadEnterpriseImportsAPackageAndRegistersTheSubEnterprise()
		{
			string code = Ui.NewCode();
			string zip = SubPackage(code);

			Ui.Login(code, "00", "pw");
			// the head's own project stays beside the sub-enterprise's
			string own = NewGcbh("");
			Global.ConnTjbb.ExeSql("INSERT INTO gck (p_gcbh, p_qyzdm, gcmc, jgrq_hide) VALUES (?, '00', '总部工程', '9999-12-31')", own);
			Assert.Equal(new[] { "数据导入成功" }, Import(zip));
			// gck counts 2 because the head's own project survives the import beside the imported
			// one.
			Assert.Equal(new[] { 2, 1, 1, 1, 0, 1, 1, 1 }, Counts(Global.ConnTjbb));
			Assert.Equal("总部工程", Global.ConnTjbb.ExeSqlForString("SELECT gcmc FROM gck WHERE p_gcbh = ?", own));
			DataRow zqyk = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM zqyk", "zqyk").Tables[0].Rows[0];
			// The sub-enterprise is registered in zqyk with sfjs "1".
			Assert.Equal(new object[] { code, "01", "一分公司", "1" }, zqyk.ItemArray);
			// Import leaves nothing behind in its temporary extraction folder.
			Assert.Empty(Directory.GetFiles(Path.Combine(Application.StartupPath, "DBImport", "Temp")));
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void ReimportReplacesTheSubEnterprisesRowsWithoutDuplicates()
		{
			string code = Ui.NewCode();
			string zip = SubPackage(code);
			Ui.Login(code, "00", "pw");
			Import(zip);
			// A second import of the same package must succeed and leave the counts asserted next
			// unchanged.
			Assert.Equal(new[] { "数据导入成功" }, Import(zip));
			Assert.Equal(new[] { 1, 1, 1, 1, 0, 1, 1, 1 }, Counts(Global.ConnTjbb));
			Global.ConnTjbb.Close();

			// the sub-enterprise corrects its month values at home and abroad and sends them again
			LoginSub(code);
			Global.ConnTjbb.ExeSql("UPDATE gczyqk SET bycz = 20");
			Global.ConnTjbb.ExeSql("UPDATE gczyqk_jw SET bycz = 30");
			// The zip from the first export is still there, so the overwrite question comes first;
			// Export answers it with Yes.
			Assert.Equal(new[] { "导出文件已经存在，是否覆盖?", "数据导出成功，路径是 ：\n" + zip }, Export(out zip, true));
			Global.ConnTjbb.Close();
			Ui.Login(code, "00", "pw");
			Assert.Equal(new[] { "数据导入成功" }, Import(zip));
			Assert.Equal(new[] { 1, 1, 1, 1, 0, 1, 1, 1 }, Counts(Global.ConnTjbb));
			// The corrected values replace the imported ones rather than being added beside them.
			Assert.Equal("20", Global.ConnTjbb.ExeSqlForString("SELECT bycz FROM gczyqk"));
			Assert.Equal("30", Global.ConnTjbb.ExeSqlForString("SELECT bycz FROM gczyqk_jw"));
			Assert.Equal("1", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM zqyk"));
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void PackageOfAnotherEnterpriseIsListedAsFailed()
		{
			string code = Ui.NewCode(), other = Ui.NewCode();
			string zip = SubPackage(code), foreign = SubPackage(other);

			Ui.Login(code, "00", "pw");
			List<string> messages = Import(foreign, zip);
			// Failures of several packages are reported together in one message.
			Assert.Single(messages);
			Assert.StartsWith("数据导入出现问题有：\n", messages[0]);
			// The foreign package is named by its code + "01" followed by a comma; this
			// enterprise's package does not appear.
			Assert.Contains(other + "01,", messages[0]);
			Assert.DoesNotContain(code + "01,", messages[0]);
			// the package of this enterprise beside it is imported all the same
			Assert.Equal(new[] { 1, 1, 1, 1, 0, 1, 1, 1 }, Counts(Global.ConnTjbb));
			Assert.Equal("0", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM gck WHERE p_gcbh LIKE '" + other + "%'"));
			Assert.Equal(code, Global.ConnTjbb.ExeSqlForString("SELECT p_qydm FROM zqyk"));
			Global.ConnTjbb.Close();
		}

		// The package's database, extracted into dir.
		static string PackageMdb(string zip, string dir, string code)
		{
			new FastZip().ExtractZip(zip, dir, null);
			return Path.Combine(dir, code + "01.mdb");
		}

		[Fact]
		public void PackagePickedInTheImportFolderIsImported()
		{
			string code = Ui.NewCode();
			// The package is extracted into DBImport, so the .mdb is picked from the folder that
			// import itself uses.
			string mdb = PackageMdb(SubPackage(code), Path.Combine(Application.StartupPath, "DBImport"), code);
			Ui.Login(code, "00", "pw");
			Assert.Equal(new[] { "数据导入成功" }, Import(mdb));
			Assert.Equal(new[] { 1, 1, 1, 1, 0, 1, 1, 1 }, Counts(Global.ConnTjbb));
			// the picked package stays where the user keeps it
			Assert.True(File.Exists(mdb));
			File.Delete(mdb);
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void PackageWithAnUpperCaseExtensionIsImported()
		{
			string code = Ui.NewCode();
			string zip = SubPackage(code), upper = Path.ChangeExtension(zip, ".ZIP");
			// Only the extension's case changes.
			File.Move(zip, upper);
			Ui.Login(code, "00", "pw");
			Assert.Equal(new[] { "数据导入成功" }, Import(upper));
			Assert.Equal(new[] { 1, 1, 1, 1, 0, 1, 1, 1 }, Counts(Global.ConnTjbb));
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void PackageWithSeveralExportLogRowsIsListedAsFailed()
		{
			string code = Ui.NewCode();
			string dir = Path.Combine(Path.GetTempPath(), "dataimp" + code);
			string mdb = PackageMdb(SubPackage(code), dir, code);
			DBOperator pkg = DBOperatorFactory.GetDBOperator("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdb);
			// A second log row makes the package invalid.
			pkg.ExeSql("INSERT INTO DBExportLog (p_qydm, p_qyzdm, p_nd, zqymc) VALUES (?, '02', 2000, '二分公司')", code);
			pkg.Close();

			Ui.Login(code, "00", "pw");
			List<string> messages = Import(mdb);
			Assert.Single(messages);
			Assert.StartsWith("数据导入出现问题有：\n", messages[0]);
			Assert.Contains(code + "01,", messages[0]);
			// Nothing of the invalid package is imported.
			Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 0 }, Counts(Global.ConnTjbb));
			Assert.Equal("0", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM zqyk WHERE p_qyzdm <> '00'"));
			Global.ConnTjbb.Close();
			Directory.Delete(dir, true);
		}

		// A value entered into the focused row (the cell's own editor, open since the row got the focus, is closed first).
		static void Enter(GridView view, string field, string value)
		{
			view.CloseEditor();
			view.SetFocusedRowCellValue(field, value);
		}

		[Fact]
		public void HeadEnterpriseAddsEditsDeletesAndExportsSubEnterprises()
		{
			string code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			string xls = Path.Combine(Path.GetTempPath(), "qyk" + code + ".xls");
			using (FrmQyk qyk = new FrmQyk())
			{
				GridView view = (GridView)Ui.Get(qyk, "gridViewQyk");
				Ui.Run(() => qyk.Show());

				qyk.OnAddClick(EventArgs.Empty);
				Enter(view, "p_qyzdm", "02");
				// Saving is refused while the new row has a code but no name.
				Assert.Equal(new[] { "子企业代码和子企业名称不能为空！" }, Ui.Run(() => qyk.OnSaveClick(EventArgs.Empty)));
				Enter(view, "zqymc", "二分公司");
				qyk.OnAddClick(EventArgs.Empty);
				Enter(view, "p_qyzdm", "03");
				Enter(view, "zqymc", "三分公司");
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => qyk.OnSaveClick(EventArgs.Empty)));
				// Both new sub-enterprises are saved with sfjs '1'.
				Assert.Equal("2", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM zqyk WHERE p_qydm = '" + code + "' AND sfjs = '1'"));

				view.FocusedRowHandle = 0;
				Enter(view, "zqymc", "第二分公司");
				// Without a Yes answer the delete is declined, so both rows stay.
				Assert.Equal(new[] { "是否删除当前的行？" }, Ui.Run(() => qyk.OnDeleteClick(EventArgs.Empty)));
				Assert.Equal(2, view.RowCount);
				view.FocusedRowHandle = 1;
				// Answered Yes, the focused second row (03) goes; the following save leaves only
				// 02 with its edited name.
				Assert.Equal(new[] { "是否删除当前的行？" }, Ui.Run(() => qyk.OnDeleteClick(EventArgs.Empty), null, DialogResult.Yes));
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => qyk.OnSaveClick(EventArgs.Empty)));
				DataTable zqyk = Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qyzdm, zqymc FROM zqyk", "zqyk").Tables[0];
				Assert.Equal(new object[] { "02", "第二分公司" }, ((DataRow)Assert.Single(zqyk.Rows)).ItemArray);

				Assert.Equal(new[] { "文件导出成功！" }, Ui.Run(() => Ui.Call(qyk, "ExportToExcel", xls)));
			}
			byte[] b = File.ReadAllBytes(xls);
			// The bytes are decoded as UTF-16 both from offset 0 and from offset 1, so the text is
			// found whether it starts at an even or an odd position in the file.
			string text = Encoding.Unicode.GetString(b) + Encoding.Unicode.GetString(b, 1, b.Length - 1);
			Assert.Contains("子企业名称", text);
			Assert.Contains("第二分公司", text);
			File.Delete(xls);
			Global.ConnTjbb.Close();
		}
	}
}
