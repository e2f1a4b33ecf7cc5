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
		readonly string code;

		public GckTests()
		{
			code = Ui.NewCode();
			Ui.Login(code, "00", "pw");
			Global.giStatYear = 2024;
			Global.giStatMonth = 5;
			// a project in progress since 2023-03 and one completed in 2023-10
			AddProject(code + "0001", "在建大楼", "2023-03-10", "", "01");
			AddProject(code + "0002", "竣工道路", "2022-04-01", "2023-10-20", "03");
			Global.ConnTjbb.ExeSql("INSERT INTO gczyqk (p_gcbh, p_nd, p_yf, bycz, ljcz, ldsclrs, ljldsclrs) VALUES (?, 2023, 12, 50, 700, 10, 10)", code + "0001");
			Global.ConnTjbb.ExeSql("INSERT INTO gczyqk (p_gcbh, p_nd, p_yf, bycz, ljcz, ldsclrs, ljldsclrs) VALUES (?, 2024, 5, 30, 30, 8, 8)", code + "0001");
		}

		public void Dispose()
		{
			Global.ConnTjbb.Close();
		}

		void AddProject(string gcbh, string gcmc, string kg, string jg, string gclb)
		{
			Global.ConnTjbb.ExeSql("INSERT INTO gck (p_gcbh, p_qyzdm, gcmc, jsdwxydm, jsdw, gcszd_com, sf_com, cbxs_com, tbfs_com, tzly_com, gclb_com, gclbzx_com,"
				+ " sjkgrq, sjjgrq, jgrq_hide, zzj, tzje) VALUES (?, '00', ?, '91320000XXXXXXXXXX', '建设方', '320000', '1', '1', '1', '1', ?, ?, ?, ?, ?, 5000, 200)",
				gcbh, gcmc, gclb, gclb + "01", kg, jg, jg.Length > 0 ? jg : "9999-12-31");
		}

		static FrmGck Open()
		{
			FrmGck frm = new FrmGck();
			Ui.Run(() => frm.Show());
			return frm;
		}

		static GridView View(FrmGck frm) { return (GridView)Ui.Get(frm, "gridViewGck"); }
		static ComboBoxEdit Combo(FrmGck frm, string name) { return (ComboBoxEdit)Ui.Get(frm, name); }

		[Fact]
		public void OpensEmptyOnThePeriodWithItsListsFilled()
		{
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
				Assert.Equal(new object[] { "", "00" }, Combo(frm, "cmbQyzdm").Properties.Items.ToArray());
				Assert.False(((Control)Ui.Get(frm, "panelCtrl_cx")).Visible);
			}
		}

		[Fact]
		public void QueryListsTheClassificationWithTheMonthsValues()
		{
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

				Ui.Run(() => Combo(frm, "cmbGcfl").Text = "全部工程");
				Assert.Equal(2, view.RowCount);
				Ui.Run(() => Combo(frm, "cmbGcfl").Text = "竣工工程");
				Assert.Equal(0, view.RowCount);
				Combo(frm, "cmbQsNd").Text = "2023";
				Ui.Run(() => frm.OnQueryClick(EventArgs.Empty));
				Assert.Equal("竣工道路", view.GetDataRow(0)["gcmc"]);
			}
		}
	}
}
