/*
 * Edits cyhdfjb rows for the current enterprise, one per cyhddwxx unit, shown next to the unit
 * name. The constructor keeps this enterprise's cyhdfjb rows and adds an unsaved row for each unit
 * that lacks one. It also fills a display-only dwmc column, and the view then hides rows whose
 * dwmc stayed null. Save writes cyhdfjb, while Print and ImportToExcel both build the report from
 * the filtered view.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Enterprise
{
	/// <summary>
	/// 成员户单附加情况（cyhdfjb，每个成员户单一行，按序号 xh 对应 cyhddwxx）。
	/// MDI 子窗体，保持常规大小；工具栏：保存、打印、导出 Excel。
	/// </summary>
	public class FrmCyhdfjqk : FrmCommon
	{
		private DataSet dsCyhdfj;
		private DataView dvCyhdfj;
		private GridControl gridControlCyhdfj;
		private GridView gridViewCyhdfj;

		public FrmCyhdfjqk()
		{
			InitializeComponent();
			dsCyhdfj = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM cyhdfjb", "cyhdfjb");
			DataTable dt = dsCyhdfj.Tables["cyhdfjb"];
			for (int i = dt.Rows.Count - 1; i >= 0; i--)
				if (dt.Rows[i]["p_qydm"].ToString() != Global.gstrQydm)
					dt.Rows.RemoveAt(i);
			dt.AcceptChanges();
			dt.Columns.Add("dwmc");
			// 每个成员户单一行：没有附加情况的新增一行；成员户单已删除的不显示
			foreach (DataRow drDw in Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qydm, xh, dwmc FROM cyhddwxx", "cyhddwxx").Tables["cyhddwxx"].Rows)
			{
				if (drDw["p_qydm"].ToString() != Global.gstrQydm)
					continue;
				// The match uses xh alone, which is enough because other enterprises' rows have
				// already been removed.
				DataRow drFj = FrmLogin.FindRow(dt, "xh", drDw["xh"].ToString());
				if (drFj == null)
				{
					drFj = dt.NewRow();
					drFj["p_qydm"] = Global.gstrQydm;
					drFj["xh"] = drDw["xh"];
					dt.Rows.Add(drFj);
				}
				drFj["dwmc"] = drDw["dwmc"];
			}
			// Rows whose xh has no unit in cyhddwxx never get a dwmc, so the filter hides them,
			// but they stay in the table.
			dvCyhdfj = new DataView(dt, "dwmc IS NOT NULL", "xh", DataViewRowState.CurrentRows);
			gridControlCyhdfj.DataSource = dvCyhdfj;
		}

		private void InitializeComponent()
		{
			this.gridControlCyhdfj = new GridControl();
			this.gridViewCyhdfj = new GridView();
			((System.ComponentModel.ISupportInitialize)(this.gridControlCyhdfj)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCyhdfj)).BeginInit();
			this.SuspendLayout();
			this.gridControlCyhdfj.Dock = DockStyle.Fill;
			this.gridControlCyhdfj.MainView = this.gridViewCyhdfj;
			this.gridControlCyhdfj.Name = "gridControlCyhdfj";
			this.gridControlCyhdfj.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewCyhdfj });
			this.gridViewCyhdfj.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				FrmCyhd.Column("xh", "序号", 50, false), FrmCyhd.Column("dwmc", "单位名称", 200, false),
				FrmCyhd.Column("cyrs", "从业人员（人）", 110, true), FrmCyhd.Column("yysr", "营业收入（千元）", 120, true),
				FrmCyhd.Column("zcze", "资产总计（千元）", 120, true) });
			this.gridViewCyhdfj.GridControl = this.gridControlCyhdfj;
			this.gridViewCyhdfj.GroupPanelText = "成员户单附加情况";
			this.gridViewCyhdfj.Name = "gridViewCyhdfj";
			this.gridViewCyhdfj.OptionsView.ColumnAutoWidth = false;
			this.ClientSize = new System.Drawing.Size(660, 400);
			this.Controls.Add(this.gridControlCyhdfj);
			this.Name = "FrmCyhdfjqk";
			this.Text = "成员户单附加情况";
			((System.ComponentModel.ISupportInitialize)(this.gridControlCyhdfj)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCyhdfj)).EndInit();
			this.ResumeLayout(false);
		}

		public override void Save(object sender, EventArgs e)
		{
			gridViewCyhdfj.CloseEditor();
			if (!LocalFunc.SaveTable(dsCyhdfj, "cyhdfjb"))
				return;
			MessageBox.Show("数据保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// 按 Report\cyhdfj.flx 填数（明细第 4 到 103 行）
		private SparkSoft.Windows.Forms.PowerFlexCell LoadReport()
		{
			gridViewCyhdfj.CloseEditor();
			DataSet ds = new DataSet();
			ds.Tables.Add(dvCyhdfj.ToTable("cyhdfjb"));
			DataTable dt = ds.Tables.Add("frdwxx");
			dt.Columns.Add("qymc");
			dt.Rows.Add(Global.gstrQymc);
			// The detail count comes from the filtered view, matching the rows copied into the
			// report table.
			return FrmCyhd.LoadReport(ds, "cyhdfj.flx", 4, 103, dvCyhdfj.Count);
		}

		public override void Print(object sender, EventArgs e)
		{
			SparkSoft.Windows.Forms.PowerFlexCell grid = LoadReport();
			if (grid != null)
				grid.Grid.PrintPreview();
		}

		public override void ImportToExcel(object sender, EventArgs e)
		{
			// A null file name means nothing is exported.
			string strFile = LocalFunc.GetExcelFileName("成员户单附加情况.xls");
			if (strFile == null)
				return;
			SparkSoft.Windows.Forms.PowerFlexCell grid = LoadReport();
			if (grid != null)
				LocalFunc.ExportToExcel(grid.Grid, strFile, "提示", MessageBoxIcon.Stop);
		}
	}
}
