/*
 * Edits the current enterprise's rows of cyhddwxx in a grid. The constructor loads the whole table
 * ordered by xh, removes other enterprises' rows and binds the grid to the default view. Add,
 * Delete, Save and Print are reached from the toolbar through FrmCommon, or from the button panel
 * in dialog mode. The static Column and LoadReport helpers are shared with FrmCyhdfjqk.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Enterprise
{
	/// <summary>
	/// 成员户单（cyhddwxx，每个产业活动单位一行，行数应等于 frdwxx.cyhddw_cell）。
	/// true：MDI 编辑（工具栏：新增、删除、保存、打印）；false：补填对话框，保存成功置 bFlagOK 并关闭。
	/// </summary>
	public class FrmCyhd : FrmCommon
	{
		public bool bFlagOK = false;
		private bool bMdi;

		private DataSet dsCyhd;
		private PanelControl panelControl1;
		private SimpleButton btnAdd;
		private SimpleButton btnDelete;
		private SimpleButton btnSave;
		private SimpleButton btnClose;
		private GridControl gridControlCyhd;
		private GridView gridViewCyhd;

		public FrmCyhd(bool bMdi)
		{
			InitializeComponent();
			this.bMdi = bMdi;
			panelControl1.Visible = !bMdi;
			dsCyhd = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM cyhddwxx ORDER BY xh", "cyhddwxx");
			DataTable dt = dsCyhd.Tables["cyhddwxx"];
			// Counting down keeps the index of each unchecked row valid after a RemoveAt.
			for (int i = dt.Rows.Count - 1; i >= 0; i--)
				if (dt.Rows[i]["p_qydm"].ToString() != Global.gstrQydm)
					dt.Rows.RemoveAt(i);
			dt.AcceptChanges();
			gridControlCyhd.DataSource = dt.DefaultView;
		}

		private void InitializeComponent()
		{
			this.panelControl1 = new PanelControl();
			this.btnAdd = new SimpleButton();
			this.btnDelete = new SimpleButton();
			this.btnSave = new SimpleButton();
			this.btnClose = new SimpleButton();
			this.gridControlCyhd = new GridControl();
			this.gridViewCyhd = new GridView();
			((System.ComponentModel.ISupportInitialize)(this.gridControlCyhd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCyhd)).BeginInit();
			this.SuspendLayout();
			this.panelControl1.Controls.Add(this.btnAdd);
			this.panelControl1.Controls.Add(this.btnDelete);
			this.panelControl1.Controls.Add(this.btnSave);
			this.panelControl1.Controls.Add(this.btnClose);
			this.panelControl1.Dock = DockStyle.Top;
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(620, 48);
			this.btnAdd.Location = new System.Drawing.Point(12, 12);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 25);
			this.btnAdd.Text = "增加";
			this.btnAdd.Click += new EventHandler(this.Add);
			this.btnDelete.Location = new System.Drawing.Point(102, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 25);
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new EventHandler(this.Delete);
			this.btnSave.Location = new System.Drawing.Point(192, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 25);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new EventHandler(this.Save);
			this.btnClose.Location = new System.Drawing.Point(282, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.gridControlCyhd.Dock = DockStyle.Fill;
			this.gridControlCyhd.MainView = this.gridViewCyhd;
			this.gridControlCyhd.Name = "gridControlCyhd";
			this.gridControlCyhd.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewCyhd });
			this.gridViewCyhd.Columns.AddRange(new GridColumn[] {
				Column("xh", "序号", 50, false), Column("dwmc", "单位名称", 200, true), Column("dwdz", "单位地址", 200, true),
				Column("fzr", "负责人", 80, true), Column("lxdh", "联系电话", 100, true) });
			this.gridViewCyhd.GridControl = this.gridControlCyhd;
			this.gridViewCyhd.GroupPanelText = "成员户单";
			this.gridViewCyhd.Name = "gridViewCyhd";
			this.gridViewCyhd.OptionsView.ColumnAutoWidth = false;
			this.ClientSize = new System.Drawing.Size(660, 400);
			this.Controls.Add(this.gridControlCyhd);
			this.Controls.Add(this.panelControl1);
			this.Name = "FrmCyhd";
			this.Text = "成员户单";
			((System.ComponentModel.ISupportInitialize)(this.gridControlCyhd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCyhd)).EndInit();
			this.ResumeLayout(false);
		}

		internal static GridColumn Column(string strField, string strCaption, int iWidth, bool bEdit)
		{
			GridColumn col = new GridColumn();
			col.Caption = strCaption;
			col.FieldName = strField;
			col.Name = strField;
			col.Width = iWidth;
			col.OptionsColumn.AllowEdit = bEdit;
			col.Visible = true;
			return col;
		}

		/// <summary>
		/// 按 Report\ 下的模板填数：模板第 iFirst 到 iLast 行是明细行，只留 iCount 行。模板打不开时提示并返回 null。
		/// </summary>
		internal static SparkSoft.Windows.Forms.PowerFlexCell LoadReport(DataSet ds, string strFile, int iFirst, int iLast, int iCount)
		{
			SparkSoft.Windows.Forms.PowerFlexCell grid = new SparkSoft.Windows.Forms.PowerFlexCell();
			string strRetMsg = grid.LoadData(ds, Application.StartupPath + "\\Report\\" + strFile, false);
			if (strRetMsg != String.Empty)
			{
				MessageBox.Show(strRetMsg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			// Example: iFirst 4, iLast 103 and iCount 3 delete template rows 7 to 103, leaving
			// detail rows 4 to 6; iCount 99 deletes only row 103; iCount 100 or more deletes
			// nothing.
			if (iFirst + iCount <= iLast)
				grid.Grid.Range(iFirst + iCount, 1, iLast, 1).DeleteByRow();
			return grid;
		}

		public override void Add(object sender, EventArgs e)
		{
			DataTable dt = dsCyhd.Tables["cyhddwxx"];
			// The new xh is one past the highest xh among live rows, so numbers freed by deletions
			// are not reused; with no rows it starts at 1. Deleted rows are skipped first because
			// their fields cannot be read.
			int iXh = 0;
			foreach (DataRow dr in dt.Rows)
				if (dr.RowState != DataRowState.Deleted && dr["xh"] != DBNull.Value && (int)dr["xh"] > iXh)
					iXh = (int)dr["xh"];
			DataRow drNew = dt.NewRow();
			drNew["p_qydm"] = Global.gstrQydm;
			drNew["xh"] = iXh + 1;
			dt.Rows.Add(drNew);
			gridViewCyhd.MoveLast();
		}

		public override void Delete(object sender, EventArgs e)
		{
			DataRow dr = gridViewCyhd.GetFocusedDataRow();
			if (dr != null)
				dr.Delete();
		}

		public override void Save(object sender, EventArgs e)
		{
			// CloseEditor commits a cell still being edited into its row before validation reads
			// it.
			gridViewCyhd.CloseEditor();
			DataTable dt = dsCyhd.Tables["cyhddwxx"];
			int iCount = 0;
			foreach (DataRow dr in dt.Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
					continue;
				iCount++;
				if (dr["dwmc"].ToString().Trim().Length == 0)
				{
					MessageBox.Show("第" + iCount + "行的单位名称不能为空！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			DataSet dsFr = Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qydm, cyhddw_cell FROM frdwxx", "frdwxx");
			DataRow drFr = FrmLogin.FindRow(dsFr.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			// A missing frdwxx row or a null cyhddw_cell counts as 0. The count check applies only
			// when cyhddw_cell exceeds 1: a value of 3 requires exactly three live rows.
			int iCyhd = drFr == null || drFr["cyhddw_cell"] == DBNull.Value ? 0 : (int)drFr["cyhddw_cell"];
			if (iCyhd > 1 && iCount != iCyhd)
			{
				MessageBox.Show("成员户单共" + iCount + "户，应该与法人基本信息中的产业活动单位数（" + iCyhd + "）一致！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (!LocalFunc.SaveTable(dsCyhd, "cyhddwxx"))
				return;
			bFlagOK = true;
			MessageBox.Show("数据保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			if (!bMdi)
				this.Close();
		}

		// 按 Report\cyhd.flx 打印（明细第 4 到 103 行）
		public override void Print(object sender, EventArgs e)
		{
			gridViewCyhd.CloseEditor();
			DataSet ds = new DataSet();
			// ToTable copies only the view's current, non-deleted rows in view order, so unsaved
			// edits are printed too.
			ds.Tables.Add(dsCyhd.Tables["cyhddwxx"].DefaultView.ToTable("cyhddwxx"));
			// The template also reads a one-row frdwxx table holding only qymc, filled from Global
			// rather than from the database.
			DataTable dt = ds.Tables.Add("frdwxx");
			dt.Columns.Add("qymc");
			dt.Rows.Add(Global.gstrQymc);
			SparkSoft.Windows.Forms.PowerFlexCell grid = LoadReport(ds, "cyhd.flx", 4, 103, ds.Tables["cyhddwxx"].Rows.Count);
			if (grid != null)
				grid.Grid.PrintPreview();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
