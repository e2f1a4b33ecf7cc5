/*
 * Runs the upload, backup, restore and remote recovery forms against the Centre fixture. Each test
 * builds its own enterprise, both in a local database and in the centre's users table. Work that
 * talks to the centre starts through centre.Run, which names a Job case and a code. Its console
 * text comes back as messages joined by '|', and for the sjsb, checks and recover cases a '#' and
 * a status follow at the end. Tests then check the files the centre keeps under its temporary
 * UploadFile directory through Stored, and the local database through Local, which logs in, reads
 * one value and closes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// 数据上传、数据备份、数据还原、远程数据恢复. The jobs that reach the reporting centre run in a process
	/// of their own (Jobs in CentreTests.cs hands them to Job below).
	/// </summary>
	public class TransferTests : IClassFixture<Centre>
	{
		/// <summary>
		/// One Centre per test class, shared by all its tests through IClassFixture.
		/// </summary>
		readonly Centre centre;

		public TransferTests(Centre centre)
		{
			this.centre = centre;
			// xUnit builds this class anew for each test, so every test starts with ControlTrans
			// at 0 and with no sjjy checks left by another test.
			centre.Exec("UPDATE settings SET Value = '0' WHERE Name = 'ControlTrans'");
			centre.Exec("DELETE FROM sjjy");
		}

		/// <summary>
		/// Bytes seeds Random with n, so the job process and the assertions regenerate identical
		/// content for the same size; Big is longer than two 1048576-byte chunks.
		/// </summary>
		static readonly byte[] Big = Bytes(2621440), Small = Bytes(1000);

		static byte[] Bytes(int n)
		{
			byte[] b = new byte[n];
			new Random(n).NextBytes(b);
			return b;
		}

		// A head enterprise known to the centre (password pw), with a project, a report row for the
		// period, a counter and one attachment of each kind; the connection is left closed.
		string Enterprise()
		{
			string code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			centre.Exec("INSERT INTO users VALUES ('" + code + "', '00', '" + code + "', '测试企业', 'pw', 1, '320102000')");
			int nd = Global.giStatYear, yf = Global.giStatMonth;
			Global.ConnTjbb.ExeSql("INSERT INTO gck (p_gcbh, p_qyzdm, gcmc, jgrq_hide) VALUES ('" + code + "0001', '00', '工程', '" + nd + "-12-31')");
			// The report row carries sc10354 = 500, which the checks and the recovery tests read
			// back.
			Global.ConnTjbb.ExeSql("INSERT INTO RptData (p_qydm, p_nd, p_yf, p_RptCycle, sc10354) VALUES (?, ?, ?, ?, 500)", code, nd, yf, Global.gstrStatRptCycle);
			Global.ConnTjbb.ExeSql("INSERT INTO a_MaxGcbh VALUES ('" + code + "', '0005')");
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM FjData WHERE 1 = 2", "FjData");
			// Values follow FjData's column order: the GCBB file is tied to project code+0001, the
			// CWBB one to the period's cycle.
			ds.Tables[0].Rows.Add("00000001", "GCBB", "合同.pdf", code + "g.pdf", code, nd, yf, "", code + "0001", Big, "2026-01-02", "1");
			ds.Tables[0].Rows.Add("00000002", "CWBB", "财务.xls", code + "c.xls", code, nd, yf, Global.gstrStatRptCycle, "", Small, "2026-01-02", "1");
			Global.ConnTjbb.Update("SELECT * FROM FjData WHERE 1 = 2", "FjData", ds);
			Global.ConnTjbb.Close();
			return code;
		}

		// The enterprise's code changed to one of another city (the database keeps p_qydm); returns the new code.
		string Renamed(string code)
		{
			// For example, 320102001 becomes 329902001: only the first four characters change.
			string renamed = "3299" + code.Substring(4);
			Ui.Login(code, "00", "pw");
			Global.ConnTjbb.ExeSql("UPDATE qyyhb1 SET EntpCode = '" + renamed + "'");
			Global.ConnTjbb.Close();
			// The file moves with the new code, while p_qydm inside the database still holds the
			// old one.
			File.Move(Ui.DbFile(code), Ui.DbFile(renamed));
			centre.Exec("UPDATE users SET EntpCode = '" + renamed + "' WHERE EntpCode = '" + code + "'");
			return renamed;
		}

		static string Local(string code, string sql)
		{
			Ui.Login(code, "00", "pw");
			try { return Global.ConnTjbb.ExeSqlForString(sql); }
			finally { Global.ConnTjbb.Close(); }
		}

		string Stored(string path)
		{
			// Base64 lets Assert.Equal compare the bytes as one string; a missing file gives null.
			string file = Path.Combine(Path.GetTempPath(), "centre" + centre.Port, "UploadFile", path);
			return File.Exists(file) ? Convert.ToBase64String(File.ReadAllBytes(file)) : null;
		}

		[Fact]
		public void UploadFromTheToolbarSendsTheDataAndAttachmentsThenBacksUp()
		{
			string code = Enterprise();
			string[] shown = centre.Run("upload " + code, Application.StartupPath, centre.Port).Split('|');

			Assert.Equal("数据上传成功！", shown[0]);
			Assert.StartsWith("数据备份成功", shown[1]);
			// The backup message's text after its first newline is the zip path, with backslashes
			// turned into '/'.
			string zip = shown[1].Substring(shown[1].IndexOf('\n') + 1).Replace('\\', '/');
			using (ZipFile z = new ZipFile(zip))
				Assert.Equal(code + "00.mdb", z[0].Name);
			File.Delete(zip);
			// the attachments are kept where recovery fetches them: the project library's under the city of p_qydm
			Assert.Equal(Convert.ToBase64String(Big), Stored("GCBB/" + code.Substring(0, 4) + "00/" + code + "g.pdf"));
			Assert.Equal(Convert.ToBase64String(Small), Stored("CWBB/" + Global.giStatYear + "/" + code + "c.xls"));
			// The local counter in a_MaxGcbh is still 0005 after the upload and the backup.
			Assert.Equal("0005", Local(code, "SELECT maxgcbh FROM a_MaxGcbh"));
		}

		[Fact]
		public void TheCentreRefusesAWrongPasswordOrFailedChecksAndNothingIsStored()
		{
			string code = Enterprise();
			centre.Exec("UPDATE users SET Pwd = 'other' WHERE EntpCode = '" + code + "'");
			// The refusal leaves the form's DialogResult at None.
			Assert.Equal("本地密码与网上密码不一致！#None", centre.Run("sjsb " + code, Application.StartupPath, centre.Port));

			centre.Exec("UPDATE users SET Pwd = 'pw' WHERE EntpCode = '" + code + "'");
			// This check's query sums sc10354, giving 500 against limit 100 with sign 1, so one
			// row is abnormal and the upload stops before the attachment or the centre's copy of
			// the database is stored.
			centre.Exec("INSERT INTO sjjy VALUES ('SC', '', '产值', '≤100', 'SELECT SUM(sc10354) FROM RptData WHERE p_nd = @nd AND p_yf = @yf', '1', '100', '', '万元')");
			Assert.StartsWith("有1条异常数据！", centre.Run("sjsb " + code, Application.StartupPath, centre.Port));
			Assert.Null(Stored("GCBB/" + code.Substring(0, 4) + "00/" + code + "g.pdf"));
			Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "centre" + centre.Port, "ent", code + "00.db")));
		}

		[Fact]
		public void CheckMarksFollowTheSignAndLimits()
		{
			string code = Enterprise();
			// Sign 1 with limit 100: a at 150 gets ↑ and its unit, while b at exactly 100 gets no
			// mark. Sign 2: c at 50 gets ↓. Sign 3 with 10 to 100: d at 50 gets !, and e at 10
			// gets nothing.
			centre.Exec("INSERT INTO sjjy VALUES ('', '', 'a', '', 'SELECT 150', '1', '100', '', '万元'), ('', '', 'b', '', 'SELECT 100', '1', '100', '', ''),"
				+ " ('', '', 'c', '', 'SELECT 50', '2', '100', '', '%'), ('', '', 'd', '', 'SELECT 50', '3', '10', '100', ''), ('', '', 'e', '', 'SELECT 10', '3', '10', '100', ''),"
				+ " ('', '', 'f', '', 'SELECT 5', '4', '10', '100', ''), ('', '', 'g', '', 'SELECT 500', '4', '10', '100', ''), ('', '', 'h', '', 'SELECT 50', '4', '10', '100', ''),"
				+ " ('', '', 'i', '', 'SELECT NULL', '1', '-1', '', '个'), ('', '', 'j', '', 'SELECT @nd - @lastYear + @yf', '1', '100', '', '')");
			// Sign 4 with 10 to 100: f at 5 gets ↓, g at 500 gets ↑ and h at 50 nothing. i's NULL
			// shows as 0, and j works out to 1 + month, so @nd - @lastYear is 1. Five marks, on a,
			// c, d, f and g, give the count after #.
			Assert.Equal("150万元 ↑|100|50% ↓|50 !|10|5 ↓|500 ↑|50|0|" + (1 + Global.giStatMonth) + "#5", centre.Run("checks " + code, Application.StartupPath, centre.Port));
		}

		[Fact]
		public void AttachmentsAreSentInWholeMegabyteChunks()
		{
			string code = Enterprise();
			Assert.Equal("", centre.Run("chunks " + code, Application.StartupPath, centre.Port));
			// Sizes of exactly one, exactly two and two whole megabytes plus one byte all arrive
			// intact.
			foreach (int n in new[] { 1048576, 2097152, 2097153 })
				Assert.Equal(Convert.ToBase64String(Bytes(n)), Stored("GCBB/t/" + n));
			Assert.Null(Stored("GCBB/t/0"));
		}

		[Fact]
		public void RemoteRecoveryPutsBackTheUploadedDataAndAttachments()
		{
			string code = Enterprise(), login = Renamed(code);
			Assert.Equal("数据上传成功！#OK", centre.Run("sjsb " + login, Application.StartupPath, centre.Port));
			Ui.Login(login, "00", "pw");
			// Local projects and attachments are wiped and a marker attachment 00000009 is added,
			// so a refused recovery can be seen to change nothing.
			Global.ConnTjbb.ExeSql("DELETE FROM gck");
			Global.ConnTjbb.ExeSql("DELETE FROM FjData");
			Global.ConnTjbb.ExeSql("INSERT INTO FjData (FjID, Fjlx) VALUES ('00000009', 'CWBB')");
			Global.ConnTjbb.Close();

			centre.Exec("UPDATE users SET Pwd = 'other' WHERE EntpCode = '" + login + "'");
			// The second '|' part is the recovery's message; the value after # is gbFlagYcsjhf.
			Assert.Equal("本地密码与网上密码不一致！#False", centre.Run("recover " + login, Application.StartupPath, centre.Port).Split('|')[1]);
			Assert.Equal("00000009", Local(login, "SELECT FjID FROM FjData"));

			centre.Exec("UPDATE users SET Pwd = 'pw' WHERE EntpCode = '" + login + "'");
			// data the local database refuses (a project twice): the deletes are rolled back with the writes
			string ent = "Data Source=" + Path.Combine(Path.GetTempPath(), "centre" + centre.Port, "ent", code + "00.db");
			Sql(ent, "INSERT INTO gck SELECT * FROM gck");
			Assert.StartsWith("数据写入失败！", centre.Run("recover " + login, Application.StartupPath, centre.Port).Split('|')[1]);
			// sc10354 still being 500 shows that the local rows deleted before the failed write
			// are back.
			Assert.Equal("500", Local(login, "SELECT sc10354 FROM RptData"));
			// Keeps only the gck row with the lowest rowid, removing the duplicate so the next
			// recovery can succeed.
			Sql(ent, "DELETE FROM gck WHERE rowid > (SELECT MIN(rowid) FROM gck)");

			Assert.Equal("数据下载成功！#True", centre.Run("recover " + login, Application.StartupPath, centre.Port).Split('|')[1]);
			Assert.Equal(code + "0001", Local(login, "SELECT p_gcbh FROM gck"));
			// Both uploaded attachments are back, and the marker 00000009 is gone.
			Assert.Equal("00000001,00000002", Local(login, "SELECT group_concat(FjID) FROM (SELECT FjID FROM FjData ORDER BY FjID)"));
			Ui.Login(login, "00", "pw");
			Assert.Equal(Big, (byte[])Global.ConnTjbb.ExeSqlForDataSet("SELECT FileContent FROM FjData WHERE Fjlx = 'GCBB'", "f").Tables[0].Rows[0][0]);
			Global.ConnTjbb.Close();

			// an attachment the centre no longer has: the recovery is not reported as done
			string pdf = Path.Combine(Path.GetTempPath(), "centre" + centre.Port, "UploadFile", "GCBB", code.Substring(0, 4) + "00", code + "g.pdf");
			// Moved aside only for this run and moved back right after it, before the asserts.
			File.Move(pdf, pdf + ".x");
			string shown = centre.Run("recover " + login, Application.StartupPath, centre.Port);
			File.Move(pdf + ".x", pdf);
			Assert.StartsWith("附件信息下载遇到错误下载失败", shown.Split('|')[1]);
			Assert.EndsWith("#False", shown);
		}

		[Fact]
		public void ABackupIsRestoredKeepingTheCountersAndOtherFilesAreRefused()
		{
			string code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			// The live connection string, used at the end to reopen the enterprise database after
			// the restore.
			string live = Global.gstrConnTjbb;
			Global.ConnTjbb.ExeSql("INSERT INTO gck (p_gcbh) VALUES ('" + code + "0001')");
			Global.ConnTjbb.ExeSql("INSERT INTO a_MaxGcbh VALUES ('" + code + "', '0003')");
			string zip;
			using (DatabaseBackupForm backup = new DatabaseBackupForm())
			{
				Assert.StartsWith("数据备份成功", Ui.Run(() => Ui.Call(backup, "btnOk_Click", backup, EventArgs.Empty)).Single());
				zip = ((Control)Ui.Get(backup, "txtPath")).Text;
			}
			// The backup is renamed to an upper-case .ZIP, which the restore still accepts below;
			// other is a scratch file for the refused cases.
			string upper = Path.Combine(Path.GetTempPath(), code + ".ZIP"), other = Path.Combine(Path.GetTempPath(), code + ".mdb");
			File.Move(zip.Replace('\\', '/'), upper);
			Global.ConnTjbb.ExeSql("DELETE FROM gck");
			// After the backup, which holds the gck row and counter 0003, the live data changes to
			// no gck row and counter 0007.
			Global.ConnTjbb.ExeSql("UPDATE a_MaxGcbh SET maxgcbh = '0007'");

			using (RestoreDatabaseForm restore = new RestoreDatabaseForm())
			{
				// a database of no enterprise, one of another version, a file that is no database: refused, the program stays on the live database
				File.Copy(Path.Combine(Application.StartupPath, "DB", "Data.mdb"), other, true);
				Assert.Equal(new[] { "所选数据库不是本企业的数据库！" }, Pick(restore, other));
				File.Copy(Ui.DbFile(code), other, true);
				Sql("Data Source=" + other, "UPDATE a_Version SET Version = '6.3.0.0'");
				Assert.Equal(new[] { "所选数据库的版本不正确！" }, Pick(restore, other));
				File.WriteAllText(other, "no database");
				Assert.Equal(new[] { "所选的数据库不正确！" }, Pick(restore, other));
				Assert.False(((Control)Ui.Get(restore, "btnOk")).Enabled);
				Assert.Equal("", Global.ConnTjbb.ExeSqlForString("SELECT p_gcbh FROM gck"));
				// a zip that holds no database is refused the same way
				string empty = Path.Combine(Path.GetTempPath(), code + "x.zip");
				using (ZipOutputStream z = new ZipOutputStream(File.Create(empty)))
					z.PutNextEntry(new ZipEntry("readme.txt"));
				Assert.Equal(new[] { "所选的数据库不正确！" }, Pick(restore, empty));
				Assert.False(((Control)Ui.Get(restore, "btnOk")).Enabled);
				File.Delete(empty);

				// a backup that passes the checks but fails while restored: its temp copy is gone, so 确认 is disabled
				File.Copy(Ui.DbFile(code), other, true);
				// Without frdwxx the copy passes the pick checks, but the restore itself fails.
				Sql("Data Source=" + other, "DROP TABLE frdwxx");
				Assert.Empty(Pick(restore, other));
				Assert.Equal(new[] { "数据库还原失败！" }, Ui.Run(() => Ui.Call(restore, "btnOk_Click", restore, EventArgs.Empty)));
				Assert.False(((Control)Ui.Get(restore, "btnOk")).Enabled);

				Assert.Empty(Pick(restore, upper));
				Assert.True(((Control)Ui.Get(restore, "btnOk")).Enabled);
				Assert.Equal("0007", Global.ConnTjbb.ExeSqlForString("SELECT maxgcbh FROM a_MaxGcbh"));
				Assert.Equal(new[] { "数据库还原成功！" }, Ui.Run(() => Ui.Call(restore, "btnOk_Click", restore, EventArgs.Empty)));
				Assert.Equal(DialogResult.OK, restore.DialogResult);
			}
			// gbFlagHy is static and set by the successful restore, so it is reset here.
			Assert.True(Global.gbFlagHy);
			Global.gbFlagHy = false;
			File.Delete(upper);
			File.Delete(other);
			GlobalDB.DBOpen(live);
			// The restored database has the backed-up gck row, yet the counter stays at 0007
			// rather than the backup's 0003.
			Assert.Equal(code + "0001", Global.ConnTjbb.ExeSqlForString("SELECT p_gcbh FROM gck"));
			Assert.Equal("0007", Global.ConnTjbb.ExeSqlForString("SELECT maxgcbh FROM a_MaxGcbh"));
			Global.ConnTjbb.Close();
		}

		// Runs sql on the SQLite file of connStr.
		static void Sql(string connStr, string sql)
		{
			using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection(connStr))
			{
				c.Open();
				new Mono.Data.Sqlite.SqliteCommand(sql, c).ExecuteNonQuery();
			}
		}

		// Picks file in the restore form's file dialog.
		static System.Collections.Generic.List<string> Pick(RestoreDatabaseForm restore, string file)
		{
			// The callback waits for a visible form whose type is named DialogForm, reaches the
			// FileDialog through its owner field and types the path into fileNameComboBox. It then
			// invokes the private OnClickOpenSaveButton as the Open button would, and the messages
			// come back to the caller.
			return Ui.Run(() => Ui.Call(restore, "bteHy_Properties_ButtonClick", null, null), f =>
			{
				if (f.GetType().Name != "DialogForm" || !f.Visible)
					return false;
				object dialog = Ui.Get(f, "owner");
				((ComboBox)Ui.Get(dialog, "fileNameComboBox")).Text = file;
				typeof(FileDialog).GetMethod("OnClickOpenSaveButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(dialog, new object[] { null, EventArgs.Empty });
				return true;
			});
		}

		// The jobs of this class, each in a process of its own: args[1] is the enterprise code (password pw).
		public static void Job(string[] args)
		{
			// Every job first logs in with the code in args[1] and password pw.
			Ui.Login(args[1], "00", "pw");
			switch (args[0])
			{
				case "upload":	// 数据上传 from the toolbar: choose, check, 继续上传, then the backup
					FrmMain main = new FrmMain();
					Console.Write(string.Join("|", Ui.Run(() => Ui.Call(main, "btnTranUp_ItemClick", null, null), f =>
					{
						// Presses the action button of the transfer, upload or backup form once,
						// marked by Tag, and returns true for every form.
						string button = f is FrmTransData ? "btnTrans_Click" : f is FrmSjsb ? "btnTrans_Click" : f is DatabaseBackupForm ? "btnOk_Click" : null;
						if (button != null && f.Visible && f.Tag == null)
						{
							f.Tag = "pressed";
							// Posted so the click runs after this callback, from the form's
							// message loop.
							f.BeginInvoke((MethodInvoker)delegate { Ui.Call(f, button, f, EventArgs.Empty); });
						}
						return true;
					})));
					break;
				case "sjsb":	// the upload of the period's data with its checks
				case "checks":
				case "chunks":
					FrmSjsb sjsb = new FrmSjsb(Global.giStatYear, Global.giStatMonth, true, true, Global.gstrStatRptCycle, true, "0");
					// checks writes the grid's values; chunks uploads content of sizes 0 to
					// 2097153 from Bytes(n), each named by its size so the test can look it up as
					// GCBB/t/n.
					if (args[0] == "checks")
					{
						DataView view = (DataView)((DevExpress.XtraGrid.GridControl)Ui.Get(sjsb, "gridControlCheckData")).DataSource;
						// Each check row's currentValue joined by '|', then '#' and the error
						// count, as CheckMarksFollowTheSignAndLimits expects.
						Console.Write(string.Join("|", view.Cast<DataRowView>().Select(r => r["currentValue"])) + "#" + sjsb.errorCount);
					}
					else if (args[0] == "chunks")
						foreach (int n in new[] { 0, 1048576, 2097152, 2097153 })
							Ui.Call(sjsb, "UploadFjFile", "t", "GCBB", "x", n.ToString(), new MemoryStream(Bytes(n)), false);
					else
					{
						sjsb.Show();
						Console.Write(string.Join("|", Ui.Run(() => Ui.Call(sjsb, "btnTrans_Click", sjsb, EventArgs.Empty))) + "#" + sjsb.DialogResult);
					}
					break;
				case "recover":	// 远程数据恢复 of the statistics period: confirm, then wait for the download
					RemoteDataRecoveryForm recovery = new RemoteDataRecoveryForm();
					Console.Write(string.Join("|", Ui.Run(() => recovery.ShowDialog(), f =>
					{
						if (f != recovery || !f.Visible)
							return false;
						if (f.Tag == null)
						{
							f.Tag = "pressed";
							// Confirms, then closes the form, so ShowDialog returns and the
							// messages and gbFlagYcsjhf can be written.
							f.BeginInvoke((MethodInvoker)delegate { Ui.Call(f, "splBtn_qd_Click", f, EventArgs.Empty); f.Close(); });
						}
						return true;
					})) + "#" + Global.gbFlagYcsjhf);
					break;
			}
		}
	}
}
