/*
 * Builds a throwaway setup folder with an old-version backup folder and a live DB folder, both
 * seeded from the empty Data.mdb template, then fills them through Jet. It runs the updater form's
 * private CopyMdbFiles and Upgrade steps in order, with Ui.Run answering any message box. It then
 * reads the databases back to check which rows were carried over and which were dropped. The
 * temporary folder is removed even when an assertion fails.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SparkSoft.Data;
using Xunit;

namespace Enterprise.Tests
{
	// EnterpriseUpdate.exe: the 6.3 -> 6.4 upgrade of the enterprise databases.
	public class UpgradeTests
	{
		static DBOperator Open(string file)
		{
			// Opens an .mdb file through the Jet OLE DB provider; each caller closes the handle
			// itself.
			DBOperator db = DBOperatorFactory.GetDBOperator("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
			db.Open();
			return db;
		}

		static string Rows(DBOperator db, string sql)
		{
			DataTable dt = db.ExeSqlForDataSet(sql, "t").Tables[0];
			// Joins the first column of every row with commas, so three rows G1, G2, G3 give
			// "G1,G2,G3" and an empty result gives "".
			string s = "";
			foreach (DataRow r in dt.Rows)
				s += (s.Length > 0 ? "," : "") + r[0];
			return s;
		}

		[Fact]
		public void OldRowsArriveInTheNewDatabaseAndTheCleanUpRulesHold()
		{
			// A GUID in the folder name keeps runs from sharing files, and the finally block
			// deletes the whole tree.
			string dir = Path.Combine(Path.GetTempPath(), "upgrade" + Guid.NewGuid().ToString("N"));
			string oldDir = Path.Combine(dir, "备份"), newDir = Path.Combine(dir, "DB");
			Directory.CreateDirectory(oldDir);
			Directory.CreateDirectory(newDir);
			string template = Path.Combine(Application.StartupPath, "DB", "Data.mdb");
			string name = "32010200100.mdb";
			// Data.mdb sits in the DB folder so that the backup check can show it is not copied
			// with the 32* file.
			File.Copy(template, Path.Combine(newDir, "Data.mdb"));
			File.Copy(template, Path.Combine(oldDir, name));
			File.Copy(template, Path.Combine(newDir, name));
			try
			{
				// the live database of the setup folder: it is rebuilt from the empty template
				DBOperator live = Open(Path.Combine(newDir, name));
				live.ExeSql("INSERT INTO zqyk (p_qydm, p_qyzdm) VALUES ('320102001', '09')");
				live.Close();

				// the backup of the old version: a complete project, one without a unit, one without a subcategory
				DBOperator old = Open(Path.Combine(oldDir, name));
				old.ExeSql("INSERT INTO frdwxx (p_qydm, EntpCode, qymc, ssqx_com) VALUES ('320102001', '320102001', '旧企业', '320100')");
				old.ExeSql("INSERT INTO gck (p_gcbh, gcmc, gclb_com, gclbzx_com, jldw_com) VALUES ('G1', '完整工程', '01', '0101', '01')");
				old.ExeSql("INSERT INTO gck (p_gcbh, gcmc, gclb_com, gclbzx_com, jldw_com) VALUES ('G2', '无单位', '01', '0101', '')");
				old.ExeSql("INSERT INTO gck (p_gcbh, gcmc, gclb_com, gclbzx_com, jldw_com) VALUES ('G3', '无小类', '01', NULL, '01')");
				old.ExeSql("INSERT INTO gczyqk (p_gcbh, p_nd, p_yf, bycz) VALUES ('G1', 2024, 6, 100)");
				old.ExeSql("INSERT INTO gczyqk (p_gcbh, p_nd, p_yf, bycz) VALUES ('G2', 2024, 6, 200)");
				old.ExeSql("INSERT INTO gcjssr (p_gcbh, p_id, bcjs) VALUES ('G1', '1', 10)");
				old.ExeSql("INSERT INTO gcjssr (p_gcbh, p_id, bcjs) VALUES ('G3', '1', 30)");
				old.ExeSql("INSERT INTO RptData (p_qydm, p_nd, p_yf, p_RptCycle, sc10354) VALUES ('320102001', 2024, 6, 'YB', 7)");
				old.Close();

				// the backup step of Form1_Load copies the 32* databases of the setup folder
				string bakDir = Path.Combine(dir, "bak");
				Directory.CreateDirectory(bakDir);
				using (EnterpriseUpdate.Form1 form = new EnterpriseUpdate.Form1())
				{
					// Ui.Run returns the text of every message box shown, so Assert.Empty means
					// the step raised none.
					Assert.Empty(Ui.Run(() => Ui.Call(form, "CopyMdbFiles", newDir, bakDir + "\\")));
					Assert.Equal(new[] { name }, Array.ConvertAll(Directory.GetFiles(bakDir), Path.GetFileName));
					Assert.Empty(Ui.Run(() => Ui.Call(form, "Upgrade", oldDir + "\\", newDir + "\\")));
				}

				DBOperator db = Open(Path.Combine(newDir, name));
				try
				{
					// The old '320100' must arrive as '320102'.
					Assert.Equal("320102", Rows(db, "SELECT ssqx_com FROM frdwxx"));
					Assert.Equal("7", Rows(db, "SELECT sc10354 FROM RptData WHERE p_RptCycle = 'YB'"));
					// G2, with an empty unit, and G3, with a NULL subcategory, are dropped, and so
					// are G2's gczyqk row and G3's gcjssr row.
					Assert.Equal("G1", Rows(db, "SELECT p_gcbh FROM gck"));
					Assert.Equal("100", Rows(db, "SELECT bycz FROM gczyqk"));
					Assert.Equal("10", Rows(db, "SELECT bcjs FROM gcjssr"));
					// The zqyk row written to the live database before the upgrade is gone.
					Assert.Equal("", Rows(db, "SELECT p_qyzdm FROM zqyk"));
				}
				finally { db.Close(); }
				db = Open(Path.Combine(oldDir, name));
				// The backup still holds all three projects, so the upgrade leaves its source
				// unchanged.
				Assert.Equal("G1,G2,G3", Rows(db, "SELECT p_gcbh FROM gck ORDER BY p_gcbh"));
				db.Close();
			}
			finally { Directory.Delete(dir, true); }
		}
	}
}
