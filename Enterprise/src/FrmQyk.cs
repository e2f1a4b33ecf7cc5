/*
 * Lists the sub-enterprises of the current enterprise from zqyk in a DevExpress grid bound to the
 * table's default view, so grid edits go straight into dsQyk. Add, Delete and cell edits change
 * only the in-memory table. Save checks every row that is not deleted for an empty code or name,
 * then writes all pending changes in one call. Export copies the same view into a hidden FlexCell
 * grid, which LocalFunc.ExportToExcel takes as its source.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Enterprise
{
	/// <summary>
	/// 企业库：总公司的子企业列表 zqyk（MDI 子窗体；工具栏：新增、删除、保存、导出Excel）。
	/// </summary>
	public class FrmQyk : FrmCommon
	{
		private DevExpress.XtraGrid.GridControl gridControlQyk;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewQyk;
		private DevExpress.XtraGrid.Columns.GridColumn p_qyzdm;
		private DevExpress.XtraGrid.Columns.GridColumn zqymc;
		private FlexCell.Grid gridQyk;
		private DataSet dsQyk = null;
		private System.ComponentModel.Container components = null;

		public FrmQyk()
		{
			InitializeComponent();
			// Only rows of this enterprise are loaded; Global.gstrQydm fills the ? placeholder.
			dsQyk = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM zqyk WHERE p_qydm = ? ORDER BY p_qyzdm", "zqyk", Global.gstrQydm);
			gridControlQyk.DataSource = dsQyk.Tables["zqyk"].DefaultView;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.gridControlQyk = new DevExpress.XtraGrid.GridControl();
			this.gridViewQyk = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.p_qyzdm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.zqymc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridQyk = new FlexCell.Grid();
			((System.ComponentModel.ISupportInitialize)(this.gridControlQyk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewQyk)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControlQyk
			// 
			this.gridControlQyk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlQyk.Location = new System.Drawing.Point(0, 0);
			this.gridControlQyk.MainView = this.gridViewQyk;
			this.gridControlQyk.Name = "gridControlQyk";
			this.gridControlQyk.Size = new System.Drawing.Size(568, 366);
			this.gridControlQyk.TabIndex = 1;
			this.gridControlQyk.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										  this.gridViewQyk});
			// 
			// gridViewQyk
			// 
			this.gridViewQyk.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							   this.p_qyzdm,
																							   this.zqymc});
			this.gridViewQyk.GridControl = this.gridControlQyk;
			this.gridViewQyk.GroupPanelText = "子企业";
			this.gridViewQyk.Name = "gridViewQyk";
			this.gridViewQyk.OptionsMenu.EnableColumnMenu = false;
			this.gridViewQyk.OptionsView.ColumnAutoWidth = false;
			// 
			// p_qyzdm
			// 
			this.p_qyzdm.Caption = "子企业代码";
			this.p_qyzdm.FieldName = "p_qyzdm";
			this.p_qyzdm.Name = "p_qyzdm";
			this.p_qyzdm.Visible = true;
			this.p_qyzdm.VisibleIndex = 0;
			this.p_qyzdm.Width = 100;
			// 
			// zqymc
			// 
			this.zqymc.Caption = "子企业名称";
			this.zqymc.FieldName = "zqymc";
			this.zqymc.Name = "zqymc";
			this.zqymc.Visible = true;
			this.zqymc.VisibleIndex = 1;
			this.zqymc.Width = 300;
			// 
			// gridQyk（导出 Excel 用，不显示）
			// 
			this.gridQyk.Name = "gridQyk";
			this.gridQyk.Visible = false;
			// 
			// FrmQyk
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(568, 366);
			this.Controls.Add(this.gridControlQyk);
			this.Controls.Add(this.gridQyk);
			this.LookAndFeel.SkinName = "Liquid Sky";
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = false;
			this.Name = "FrmQyk";
			this.ShowInTaskbar = false;
			this.Text = "企业库";
			((System.ComponentModel.ISupportInitialize)(this.gridControlQyk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewQyk)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public override void Add(object sender, EventArgs e)
		{
			// The new row gets the parent code and sfjs here; Save rejects it until the user fills
			// in the code and name.
			DataRow drNew = dsQyk.Tables["zqyk"].NewRow();
			drNew["p_qydm"] = Global.gstrQydm;
			// 新子企业与数据导入登记的一样，sfjs 为 "1"
			drNew["sfjs"] = "1";
			dsQyk.Tables["zqyk"].Rows.Add(drNew);
			// Focus goes to the last row and its code column so typing starts on the new entry.
			gridViewQyk.MoveLast();
			gridViewQyk.FocusedColumn = p_qyzdm;
		}

		public override void Delete(object sender, EventArgs e)
		{
			// A negative handle means no data row is focused, for example when the list is empty.
			if(gridViewQyk.FocusedRowHandle < 0)
			{
				MessageBox.Show("没有选中要删除的数据或者没有数据可删除","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(MessageBox.Show("是否删除当前的行？","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
				gridViewQyk.DeleteRow(gridViewQyk.FocusedRowHandle);
		}

		public override void Save(object sender, EventArgs e)
		{
			// Commits a cell still being edited so the checks below see its value.
			gridViewQyk.CloseEditor();
			foreach(DataRow dr in dsQyk.Tables["zqyk"].Rows)
			{
				// Deleted rows are skipped because reading their fields would throw.
				if(dr.RowState == DataRowState.Deleted)
					continue;
				if(dr["p_qyzdm"].ToString().Trim() == string.Empty || dr["zqymc"].ToString().Trim() == string.Empty)
				{
					MessageBox.Show("子企业代码和子企业名称不能为空！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
			}
			// 失败时（例如子企业代码重复）提示原因
			if(!LocalFunc.SaveTable(dsQyk, "zqyk"))
				return;
			MessageBox.Show("数据保存成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		public override void ImportToExcel(object sender, EventArgs e)
		{
			string strFile = LocalFunc.GetExcelFileName("企业库.xls");
			if(strFile != null)
				ExportToExcel(strFile);
		}

		/// <summary>
		/// 把列表（标题行与各子企业）填入隐藏的表格，再导出为 Excel 文件
		/// </summary>
		private void ExportToExcel(string strFile)
		{
			gridViewQyk.CloseEditor();
			DataView dv = dsQyk.Tables["zqyk"].DefaultView;
			gridQyk.Cols = 3;
			// One header row plus one row per entry in the view; 3 sub-enterprises give Rows = 5,
			// with data in rows 2 to 4.
			gridQyk.Rows = dv.Count + 2;
			gridQyk.Cell(1,1).Text = p_qyzdm.Caption;
			gridQyk.Cell(1,2).Text = zqymc.Caption;
			for(int i = 0; i < dv.Count; i++)
			{
				gridQyk.Cell(i + 2,1).Text = dv[i]["p_qyzdm"].ToString();
				gridQyk.Cell(i + 2,2).Text = dv[i]["zqymc"].ToString();
			}
			LocalFunc.ExportToExcel(gridQyk, strFile, "提示", MessageBoxIcon.Stop);
		}
	}
}
