/*
 * Covers login. A first login with a new code creates the enterprise database and a qyyhb1 row
 * holding the given codes and password. Once a complete frdwxx row is added, the main window opens
 * without messages, showing the codes in its title and status bar with the non-networked menu
 * state. A wrong password and an empty code are refused and leave gbLogin false, and the empty
 * code creates no database file.
 */
using System.Data;
using System.IO;
using DevExpress.XtraBars;
using Xunit;

namespace Enterprise.Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstLoginCreatesTheDatabaseAndTheMainWindowOpens()
		{
			string code = Ui.NewCode();
			Assert.Empty(Ui.Login(code, "00", "pw1"));
			Assert.True(Global.gbLogin);
			Assert.True(File.Exists(Ui.DbFile(code)));
			DataRow user = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyyhb1", "qyyhb1").Tables[0].Rows[0];
			// passwd is compared with the same plain text that was given to Login.
			Assert.Equal(new object[] { code, code, "00", "pw1" }, new[] { user["EntpCode"], user["p_qydm"], user["p_qyzdm"], user["passwd"] });

			// A complete enterprise, so that the main window asks for nothing more.
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx");
			DataRow fr = ds.Tables[0].NewRow();
			fr["p_qydm"] = code; fr["EntpCode"] = code; fr["qymc"] = "测试企业"; fr["zzlb_com"] = "01"; fr["zjlxm"] = "1";
			fr["qyxydm"] = "91320102MA1XXXXX0Y"; fr["szjdbsc"] = "1"; fr["sfzh"] = "320102198001010011"; fr["cyhddw_cell"] = 1;
			ds.Tables[0].Rows.Add(fr);
			Global.ConnTjbb.Update("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx", ds);

			using (FrmMain main = new FrmMain())
			{
				Assert.Empty(Ui.Run(() => main.Show()));
				// The title ends with the code followed by 00, the qyzdm passed to Login.
				Assert.EndsWith("V6.4（企业版） - " + code + "00", main.Text);
				Assert.Equal(code + " ", ((BarStaticItem)Ui.Get(main, "lbQydm")).Caption);
				Assert.Equal("00 ", ((BarStaticItem)Ui.Get(main, "lbQyzdm")).Caption);
				Assert.Equal("否 ", ((BarStaticItem)Ui.Get(main, "lbLw")).Caption);
				Assert.Equal(BarItemVisibility.Never, ((BarItem)Ui.Get(main, "Menu_Import")).Visibility);
				Assert.Equal(BarItemVisibility.Always, ((BarItem)Ui.Get(main, "barSubItem_EpInfo")).Visibility);
				Assert.Equal(BarItemVisibility.Never, ((BarItem)Ui.Get(main, "Menu_Export")).Visibility);
				Assert.True(((BarItem)Ui.Get(main, "Menu_Operation")).Enabled);
				Assert.True(((BarItem)Ui.Get(main, "btnGck")).Enabled);
			}
			Global.ConnTjbb.Close();
		}

		[Fact]
		public void WrongPasswordAndEmptyCodeAreRefused()
		{
			string code = Ui.NewCode();
			Ui.Login(code, "00", "pw1");
			// Closed so that the next Login reopens the existing database and checks the password
			// against it.
			Global.ConnTjbb.Close();

			Assert.Equal(new[] { "密码错误！" }, Ui.Login(code, "00", "bad"));
			Assert.False(Global.gbLogin);

			Assert.Single(Ui.Login("", "00", "pw1"));
			Assert.False(Global.gbLogin);
			Assert.False(File.Exists(Ui.DbFile("")));
		}
	}
}
