/*
 * Exercises the enterprise-information part of the main window: the completion dialogs a new
 * enterprise is led through, the enterprise menu's child forms, the member-unit supplement,
 * password change, a code and superior change through a centre, a sub-enterprise renaming itself,
 * and the ordered steps of CheckIntegrate. Enterprise writes frdwxx and cyhddwxx rows straight
 * into the database, so a test can start at a chosen completion step. Press clicks a toolbar item
 * only after asserting it is enabled. Fill drives each completion dialog with input it must
 * refuse, then with input it accepts. Most tests log in first and close Global.ConnTjbb at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace Enterprise.Tests
{
	public class EnterpriseInfoTests
	{
		/// <summary>
		/// Eighteen characters long; Credit.Substring(1) gives the 17-character value that the
		/// dialog and CheckIntegrate reject.
		/// </summary>
		const string Credit = "91320102MA1XXXXX0Y";

		// Writes the frdwxx row and the member units of the logged-in enterprise; null leaves a column empty.
		static void Enterprise(string qyxydm, string szjdbsc, int? cyhd, string sfzh, int units)
		{
			// Both tables are emptied first, so each call replaces earlier seeding;
			// CheckIntegrateAsksForWhatIsMissingInOrder calls this repeatedly on one database.
			Global.ConnTjbb.ExeSql("DELETE FROM frdwxx");
			Global.ConnTjbb.ExeSql("DELETE FROM cyhddwxx");
			// The condition matches no row, so only the schema is loaded, giving empty tables with
			// the right columns to add rows to.
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx");
			Global.ConnTjbb.AddTableToDataSet("SELECT * FROM cyhddwxx WHERE 1 = 2", "cyhddwxx", ds);
			DataRow fr = ds.Tables["frdwxx"].NewRow();
			fr["p_qydm"] = Global.gstrQydm; fr["qymc"] = "测试企业"; fr["zzlb_com"] = "01"; fr["zjlxm"] = "1";
			// Casting to object lets ?? fall back to DBNull.Value, so a null argument leaves
			// szjdbsc or sfzh empty, which is how a test makes that step incomplete.
			fr["qyxydm"] = qyxydm; fr["szjdbsc"] = (object)szjdbsc ?? DBNull.Value; fr["sfzh"] = (object)sfzh ?? DBNull.Value;
			// cyhd is the declared unit count, compared against the number of cyhddwxx rows; a
			// null leaves it empty.
			fr["cyhddw_cell"] = cyhd.HasValue ? (object)cyhd.Value : DBNull.Value;
			ds.Tables["frdwxx"].Rows.Add(fr);
			// Unit rows are numbered from 1 to units, and units of 0 adds none; the positional Add
			// relies on the column order of cyhddwxx.
			for (int i = 1; i <= units; i++)
				ds.Tables["cyhddwxx"].Rows.Add(Global.gstrQydm, i, "单位" + i);
			// frdwxx is written before cyhddwxx, each through the same empty-select query that
			// loaded its table.
			Global.ConnTjbb.Update("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx", ds);
			Global.ConnTjbb.Update("SELECT * FROM cyhddwxx WHERE 1 = 2", "cyhddwxx", ds);
		}

		static void Press(FrmMain main, string item)
		{
			BarItem b = (BarItem)Ui.Get(main, item);
			// A disabled item fails here with its name as the assertion message, rather than being
			// clicked without effect.
			Assert.True(b.Enabled, item);
			b.PerformClick();
		}

		/// <summary>
		/// Fill addresses these editors by index: 1, 3 and 8 on FrmFrjbxx, and 3 on FrmStatPerson.
		/// </summary>
		static TextEdit[] Edits(Form f) { return (TextEdit[])Ui.Get(f, "edits"); }

		// Fills in the completion dialog f as a user would, first with what it must refuse.
		static void Fill(Form f)
		{
			// Each branch saves twice, first with a gap and then complete, so the first test
			// expects its eight messages as four refusal and success pairs in dialog order.
			if (f is FrmQyjcxx)
			{
				((Control)Ui.Get(f, "txtQymc")).Text = "测试企业";
				((Control)Ui.Get(f, "cmbZzlb")).Text = "施工总承包";
				((Control)Ui.Get(f, "txtZjlxm")).Text = "1";
				((Control)Ui.Get(f, "txtQyxydm")).Text = Credit.Substring(1);
				// The 17-character code draws the 18-digit message; the full Credit on the next
				// save passes.
				Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
				((Control)Ui.Get(f, "txtQyxydm")).Text = Credit;
				Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
			}
			else if (f is FrmFrjbxx)
			{
				((FrmFrjbxx)f).Save(f, EventArgs.Empty);
				// The first Save above ran with this editor empty, drawing the street message.
				Edits(f)[1].Text = "玄武";
				// The declared unit count of 2, which the FrmCyhd branch must later match.
				Edits(f)[3].Text = "2";
				Edits(f)[8].Text = "是";
				((FrmFrjbxx)f).Save(f, EventArgs.Empty);
			}
			else if (f is FrmCyhd)
			{
				// The first pass adds one row and its save is refused, because one unit differs
				// from the declared 2; the second pass adds a second row and succeeds.
				DataTable dt = ((DataSet)Ui.Get(f, "dsCyhd")).Tables[0];
				for (int i = 0; i < 2; i++)
				{
					((FrmCyhd)f).Add(f, EventArgs.Empty);
					dt.Rows[i]["dwmc"] = "单位" + i;
					((FrmCyhd)f).Save(f, EventArgs.Empty);
				}
			}
			else if (f is FrmStatPerson)
			{
				// The first save runs without an identity number and is refused; the second runs
				// after editor 3 is filled.
				Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
				Edits(f)[3].Text = "320102198001010011";
				Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
			}
		}

		[Fact]
		public void ANewEnterpriseIsLedThroughTheFourDialogsAndThenTheMenusOpen()
		{
			Ui.Login(Ui.NewCode(), "00", "pw");
			// The callback sees the same form on many ticks; done.Add returns false after the
			// first time, so Fill runs once per dialog.
			HashSet<Form> done = new HashSet<Form>();
			List<string> shown = new List<string>();
			using (FrmMain main = new FrmMain())
			{
				List<string> messages = Ui.Run(() => main.Show(), f =>
				{
					// The main window, hidden forms and forms already handled are skipped.
					if (f is FrmMain || !f.Visible || !done.Add(f))
						return true;
					shown.Add(f.Name);
					// acted on after this tick, so that the timer closes the messages the dialog shows
					f.BeginInvoke(new Action(() => Fill(f)));
					return true;
				});
				Assert.Equal(new[] { "FrmQyjcxx", "FrmFrjbxx", "FrmCyhd", "FrmStatPerson" }, shown);
				Assert.Equal(new[] { "统一社会信用代码应该是18位！", "数据保存成功！", "所在街道（办事处）不能为空！", "数据保存成功！",
					"成员户单共1户，应该与法人基本信息中的产业活动单位数（2）一致！", "数据保存成功！", "填表人身份证号不能为空！", "数据保存成功！" }, messages);
				// Result 5 is the complete state, as in the last test, after which the operation
				// menu and upload button are enabled.
				Assert.Equal(5, Ui.Call(main, "CheckIntegrate"));
				Assert.Equal("1", Global.gstrSubEp);
				Assert.True(((BarItem)Ui.Get(main, "Menu_Operation")).Enabled);
				Assert.True(((BarItem)Ui.Get(main, "btnTranUp")).Enabled);
			}
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void TheEnterpriseMenuOpensChildrenThatSaveAndPrintFromTheToolbarAndTheTwoDialogs()
		{
			Ui.Login(Ui.NewCode(), "00", "pw");
			// Declared and actual unit counts are both 2, and every field is filled, so
			// CheckIntegrate would return 5 and the menus open as child forms.
			Enterprise(Credit, "玄武", 2, "320102198001010011", 2);
			List<string> shown = new List<string>();
			// Records and closes any visible modal form, so a print or menu dialog does not block
			// the run.
			Func<Form, bool> close = f => { if (f.Visible && f.Modal) { shown.Add(f.GetType().Name); f.Close(); } return true; };
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				Press(main, "Menu_EpInfo");
				Assert.Equal("FrmFrjbxx", main.ActiveMdiChild.Name);
				Assert.False(((BarItem)Ui.Get(main, "BtnAdd")).Enabled);
				Edits(main.ActiveMdiChild)[0].Text = "12345678-9";
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Press(main, "btnSave")));
				Assert.Equal("12345678-9", Global.ConnTjbb.ExeSqlForString("SELECT qyfrdm FROM frdwxx"));
				List<string> printed = Ui.Run(() => Press(main, "btnPrint"), close);
				// Printing must produce exactly one message or one modal form in total, and no
				// message starting with the template text.
				Assert.True(printed.Count + shown.Count == 1 && !printed.Exists(m => m.StartsWith("报表模板")), string.Join("|", printed));

				Press(main, "Menu_DwInfo");
				FrmCyhd cyhd = (FrmCyhd)main.ActiveMdiChild;
				// BtnAdd appends a third row at index 2, so the save compares 3 units with the
				// declared 2 and is refused; deleting the focused row then lets it save with 2.
				Press(main, "BtnAdd");
				((DataSet)Ui.Get(cyhd, "dsCyhd")).Tables[0].Rows[2]["dwmc"] = "单位3";
				Assert.Equal(new[] { "成员户单共3户，应该与法人基本信息中的产业活动单位数（2）一致！" }, Ui.Run(() => Press(main, "btnSave")));
				Press(main, "btnDelete");
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Press(main, "btnSave")));
				Assert.Equal("2", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM cyhddwxx"));

				// Cleared so only the dialogs opened by the next two menu items are compared.
				shown.Clear();
				Ui.Run(() => Press(main, "Menu_EpBaseInfo"), close);
				Ui.Run(() => Press(main, "menu_Tjryxx"), close);
				Assert.Equal(new[] { "FrmQyjcxx", "FrmStatPerson" }, shown);
			}
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void TheMemberUnitSupplementHasARowPerUnitAndSavesFromTheToolbar()
		{
			Ui.Login(Ui.NewCode(), "00", "pw");
			Enterprise(Credit, "玄武", 2, "320102198001010011", 2);
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				// The handler is called directly with a null argument, as in Amend.
				Ui.Call(main, "Menu_DwInfoFb_ItemClick", main, null);
				Form fj = main.ActiveMdiChild;
				Assert.Equal("FrmCyhdfjqk", fj.Name);
				// the menu shows the form before making it a child, so the toolbar follows it once it is activated again
				Ui.Call(main, "FrmMain_MdiChildActivate", main, EventArgs.Empty);
				DataView dv = (DataView)Ui.Get(fj, "dvCyhdfj");
				// One row per seeded unit, in their numbering order.
				Assert.Equal(new object[] { "单位1", "单位2" }, new[] { dv[0]["dwmc"], dv[1]["dwmc"] });
				dv[1]["cyrs"] = 35;
				Assert.Equal(new[] { "数据保存成功！" }, Ui.Run(() => Press(main, "btnSave")));
				Assert.True(((BarItem)Ui.Get(main, "btnExpToExcel")).Enabled);
			}
			// The rows are checked after the window is disposed: two rows are stored, and the unit
			// numbered 2 holds the edited 35.
			Assert.Equal("2", Global.ConnTjbb.ExeSqlForString("SELECT COUNT(*) FROM cyhdfjb"));
			Assert.Equal("35", Global.ConnTjbb.ExeSqlForString("SELECT cyrs FROM cyhdfjb WHERE xh = 2"));
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void APasswordChangeChecksTheOldOneAndTheRepeatAndIsUsedAtTheNextLogin()
		{
			string code = Ui.NewCode();
			Ui.Login(code, "00", "old");
			// The form is never shown; its OK handler is called directly with the three fields
			// filled.
			FrmXgmm form = new FrmXgmm();
			Func<string, string, string, List<string>> change = (o, n, n2) =>
			{
				((Control)Ui.Get(form, "txtOldPwd")).Text = o;
				((Control)Ui.Get(form, "txtNewPwd")).Text = n;
				((Control)Ui.Get(form, "txtNewPwd2")).Text = n2;
				return Ui.Run(() => Ui.Call(form, "btnOk_Click", form, EventArgs.Empty));
			};
			// Checked in this order: a wrong old password, then a mismatched repeat, then a valid
			// change.
			Assert.Equal(new[] { "原密码不正确！" }, change("bad", "new", "new"));
			Assert.Equal(new[] { "两次输入的新密码不一致！" }, change("old", "new", "nwe"));
			Assert.Equal(new[] { "密码修改成功！" }, change("old", "new", "new"));
			// Closed before logging in again, as every re-login in this file is preceded by a
			// close.
			Global.ConnTjbb.Close();
			Assert.Equal(new[] { "密码错误！" }, Ui.Login(code, "00", "old"));
			// No message at login with the new password, while the old one draws the password
			// error above.
			Assert.Empty(Ui.Login(code, "00", "new"));
			Global.ConnTjbb.Close();
		}

		// The user change as the centre job "amend": in its own process, whose settings point at the centre.
		// Prints what was shown, the title, the configuration database, and after a new login the superior codes.
		internal static void Amend(string code, string code2)
		{
			Ui.Login(code, "00", "pw");
			// Declared count 1 with no unit rows, which CheckIntegrate still treats as complete
			// (5).
			Enterprise(Credit, "玄武", 1, "320102198001010011", 0);
			// the configuration database of the new superior's area exists already
			File.Copy(Path.Combine(Application.StartupPath, "DB", "RptConfig.mdb"), Path.Combine(Application.StartupPath, "DB", "RptConfig320100.mdb"), true);
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				// The amend form is filled once; its Tag is set to itself so later ticks skip it.
				List<string> messages = Ui.Run(() => Ui.Call(main, "Menu_ModifyReg_ItemClick", main, null), f =>
				{
					if (f is EnterpriseInfoAmendForm && f.Visible && f.Tag == null)
					{
						f.Tag = f;
						((Control)Ui.Get(f, "txtQydm")).Text = code2;
						((Control)Ui.Get(f, "txtGldm")).Text = "320104000";
						((Control)Ui.Get(f, "cbBoxEdit_nd")).Text = "2024";
						((Control)Ui.Get(f, "cbBoxEdit_yf")).Text = "1";
						// Deferred so that OK runs after this callback returns, and the form is
						// closed after it.
						f.BeginInvoke(new Action(() => { Ui.Call(f, "btnOk_Click", f, EventArgs.Empty); f.Close(); }));
					}
					return true;
				});
				// First output line: the messages, the title from "V6" on, and the configuration
				// file name; backslashes become '/' so GetFileName finds the last part on any
				// platform.
				Console.WriteLine(string.Join(",", messages) + "|" + main.Text.Substring(main.Text.IndexOf("V6")) + "|" + Path.GetFileName(Global.gstrCnConfig.Replace('\\', '/')));
			}
			Global.ConnTjbb.Close();
			// Second output line: whether the old code's database file still exists, the messages
			// of a login with the new code, and three Global codes read after that login.
			Console.WriteLine(File.Exists(Ui.DbFile(code)) + "|" + string.Join(",", Ui.Login(code2, "00", "pw")) + "|" + Global.gstrTransC + "|" + Global.gstrRptDm + "|" + Global.gstrQxdm);
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void AHeadEnterpriseChangesItsCodeAndSuperiorThroughTheCentre()
		{
			string code = Ui.NewCode(), code2 = Ui.NewCode();
			using (Centre centre = new Centre())
			{
				centre.Exec("INSERT INTO users VALUES ('" + code + "', '00', '" + code + "', '', 'pw', 1, '320102000')");
				// The expected output reads: success message, a title carrying code2 with "00",
				// the copied RptConfig320100.mdb, the old database gone (False), a login with no
				// messages, then gstrTransC, gstrRptDm and gstrQxdm.
				Assert.Equal("企业信息修改成功！|V6.4（企业版） - " + code2 + "00|RptConfig320100.mdb\nFalse||320104000|320100|320104",
					centre.Run("amend " + code + " " + code2, Application.StartupPath, centre.Port));

				// the centre fails the calls (every request answered 503): the failure is shown, and the enterprise
				// keeps its code and its database
				HttpListener down = new HttpListener();
				int port = Centre.FreePort();
				down.Prefixes.Add("http://127.0.0.1:" + port + "/");
				down.Start();
				// Answers every request with 503 until Stop makes GetContext throw
				// HttpListenerException, which ends the background thread.
				new Thread(() => { try { while (true) { HttpListenerContext c = down.GetContext(); c.Response.StatusCode = 503; c.Response.Close(); } } catch (HttpListenerException) { } }) { IsBackground = true }.Start();
				string code3 = Ui.NewCode();
				// Points the job at the failing listener instead of the centre's port.
				string[] failed = centre.Run("amend " + code3 + " " + Ui.NewCode(), Application.StartupPath, port).Split('\n');
				down.Stop();
				Assert.StartsWith("企业信息修改出错：", failed[0]);
				// On failure the title keeps code3, and the configuration stays RptConfig.mdb.
				Assert.EndsWith("|V6.4（企业版） - " + code3 + "00|RptConfig.mdb", failed[0]);
				// True means the enterprise's database file is still there.
				Assert.StartsWith("True|", failed[1]);
			}
		}

		[Fact]
		public void ASubEnterpriseEditsItsName()
		{
			string code = Ui.NewCode();
			// Logs in with sub-code "01" instead of "00"; for this sub-enterprise, the same menu
			// opens EnterpriseEditForm.
			Ui.Login(code, "01", "pw");
			using (FrmMain main = new FrmMain())
			{
				Ui.Run(() => main.Show());
				List<string> messages = Ui.Run(() => Ui.Call(main, "Menu_ModifyReg_ItemClick", main, null), f =>
				{
					if (f is EnterpriseEditForm && f.Visible && f.Tag == null)
					{
						f.Tag = f;
						((Control)Ui.Get(f, "txtQymc")).Text = "分公司";
						f.BeginInvoke(new Action(() => { Ui.Call(f, "btnOk_Click", f, EventArgs.Empty); f.Close(); }));
					}
					return true;
				});
				Assert.Equal(new[] { "企业名称修改成功！" }, messages);
				// The status caption carries two trailing spaces after the name.
				Assert.Equal("分公司  ", ((BarStaticItem)Ui.Get(main, "lbQymc")).Caption);
			}
			Global.ConnTjbb.Close();
			// A fresh login reads the stored name, proving the rename was written and not only
			// displayed.
			Ui.Login(code, "01", "pw");
			Assert.Equal("分公司", Global.gstrQymc);
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void CheckIntegrateAsksForWhatIsMissingInOrder()
		{
			Ui.Login(Ui.NewCode(), "00", "pw");
			using (FrmMain main = new FrmMain())
			{
				Func<int> check = () => (int)Ui.Call(main, "CheckIntegrate");
				// An empty database fails at the first step.
				Assert.Equal(1, check());
				// A 17-character code counts as missing, so the result is still 1.
				Enterprise(Credit.Substring(1), "玄武", 2, "320102198001010011", 2);
				Assert.Equal(1, check());
				Enterprise(Credit, null, 2, "320102198001010011", 2);
				Assert.Equal(2, check());
				// One unit row against a declared 2 stops at step 3.
				Enterprise(Credit, "玄武", 2, "320102198001010011", 1);
				Assert.Equal(3, check());
				Enterprise(Credit, "玄武", 2, null, 2);
				Assert.Equal(4, check());
				Enterprise(Credit, "玄武", 2, "320102198001010011", 2);
				Assert.Equal(5, check());
				// A declared count of 1 needs no unit rows and is still complete.
				Enterprise(Credit, "玄武", 1, "320102198001010011", 0);
				Assert.Equal(5, check());
			}
			Global.ConnTjbb.Close();
		}
	}
}
