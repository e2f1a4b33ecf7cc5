/*
 * Lists the jtcyqkb rows for one chosen year in an editable grid and saves the edits. The
 * constructor fills the year list from d_nd and picks the default year. Only then does it enable
 * the bChang guard and query. The overload with a year sets that year with the guard off, then
 * queries itself. Each query reloads the whole table and filters by year in the view only.
 * btnSave_Click commits the open cell editor before writing the DataSet.
 */
namespace Enterprise
{
	using System;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// 集团成员情况（jtcyqkb，含集团公司投资比例 tzbl），可指定年度（MDI 子窗体，保持常规大小）。
	/// 列出该年度导入的成员企业，编辑后保存。
	/// </summary>
	public class FrmJtcyqk : FrmCommon
	{
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Label label_nd;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_nd;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraGrid.GridControl gridControlJtcy;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewJtcy;
		private DevExpress.XtraGrid.Columns.GridColumn EntpCode;
		private DevExpress.XtraGrid.Columns.GridColumn qymc;
		private DevExpress.XtraGrid.Columns.GridColumn dwfzr;
		private DevExpress.XtraGrid.Columns.GridColumn dh;
		private DevExpress.XtraGrid.Columns.GridColumn jrjtnf;
		private DevExpress.XtraGrid.Columns.GridColumn tzbl;
		private DataSet dsJtcy = null;
		private bool bChang = false;			//年度列表填好后才随年度变化重新查询

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmJtcyqk()
		{
			InitializeComponent();

			DataSet dsNd = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd","nd");
			this.cmbBoxEdit_nd.Properties.Items.Clear();
			for(int i = 0;i < dsNd.Tables["nd"].Rows.Count;i++)
				this.cmbBoxEdit_nd.Properties.Items.Add(dsNd.Tables["nd"].Rows[i]["nd"].ToString());
			// 12 月之前默认上一年度（同集团报表汇总）
			if(Global.giStatMonth < 12)
				this.cmbBoxEdit_nd.Text = Convert.ToString(Global.giStatYear - 1);
			else
				this.cmbBoxEdit_nd.Text = Global.giStatYear.ToString();
			// bChang goes true only after the default text is set, so that change does not query.
			// The explicit call below loads the year once.
			this.bChang = true;
			this.QueryData();
		}

		// 集团报表汇总发现投资比例未填时按其年度打开
		public FrmJtcyqk(string strNd) : this()
		{
			// The guard is off while the year text changes, so the handler does not query. The
			// call below loads the requested year instead.
			this.bChang = false;
			this.cmbBoxEdit_nd.Text = strNd;
			this.bChang = true;
			this.QueryData();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.label_nd = new System.Windows.Forms.Label();
			this.cmbBoxEdit_nd = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.gridControlJtcy = new DevExpress.XtraGrid.GridControl();
			this.gridViewJtcy = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.EntpCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.qymc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.dwfzr = new DevExpress.XtraGrid.Columns.GridColumn();
			this.dh = new DevExpress.XtraGrid.Columns.GridColumn();
			this.jrjtnf = new DevExpress.XtraGrid.Columns.GridColumn();
			this.tzbl = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlJtcy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewJtcy)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnSave);
			this.panelControl1.Controls.Add(this.cmbBoxEdit_nd);
			this.panelControl1.Controls.Add(this.label_nd);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(640, 44);
			this.panelControl1.TabIndex = 0;
			this.panelControl1.Text = "panelControl1";
			// 
			// label_nd
			// 
			this.label_nd.AutoSize = true;
			this.label_nd.Location = new System.Drawing.Point(16, 15);
			this.label_nd.Name = "label_nd";
			this.label_nd.Size = new System.Drawing.Size(36, 17);
			this.label_nd.TabIndex = 0;
			this.label_nd.Text = "年度:";
			// 
			// cmbBoxEdit_nd
			// 
			this.cmbBoxEdit_nd.EditValue = "";
			this.cmbBoxEdit_nd.Location = new System.Drawing.Point(56, 12);
			this.cmbBoxEdit_nd.Name = "cmbBoxEdit_nd";
			this.cmbBoxEdit_nd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbBoxEdit_nd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_nd.Size = new System.Drawing.Size(80, 21);
			this.cmbBoxEdit_nd.TabIndex = 1;
			this.cmbBoxEdit_nd.SelectedIndexChanged += new System.EventHandler(this.cmbBoxEdit_nd_SelectedIndexChanged);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(160, 10);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 25);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// gridControlJtcy
			// 
			this.gridControlJtcy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlJtcy.Location = new System.Drawing.Point(0, 44);
			this.gridControlJtcy.MainView = this.gridViewJtcy;
			this.gridControlJtcy.Name = "gridControlJtcy";
			this.gridControlJtcy.Size = new System.Drawing.Size(640, 322);
			this.gridControlJtcy.TabIndex = 3;
			this.gridControlJtcy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										   this.gridViewJtcy});
			// 
			// gridViewJtcy
			// 
			this.gridViewJtcy.ColumnPanelRowHeight = 30;
			this.gridViewJtcy.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																								this.EntpCode,
																								this.qymc,
																								this.dwfzr,
																								this.dh,
																								this.jrjtnf,
																								this.tzbl});
			this.gridViewJtcy.GridControl = this.gridControlJtcy;
			this.gridViewJtcy.GroupPanelText = "集团成员情况";
			this.gridViewJtcy.Name = "gridViewJtcy";
			this.gridViewJtcy.OptionsMenu.EnableColumnMenu = false;
			this.gridViewJtcy.OptionsView.ColumnAutoWidth = false;
			// 
			// EntpCode
			// 
			this.EntpCode.Caption = "企业代码";
			this.EntpCode.FieldName = "EntpCode";
			this.EntpCode.Name = "EntpCode";
			this.EntpCode.OptionsColumn.AllowEdit = false;
			this.EntpCode.OptionsColumn.ReadOnly = true;
			this.EntpCode.Visible = true;
			this.EntpCode.VisibleIndex = 0;
			this.EntpCode.Width = 90;
			// 
			// qymc
			// 
			this.qymc.Caption = "企业名称";
			this.qymc.FieldName = "qymc";
			this.qymc.Name = "qymc";
			this.qymc.Visible = true;
			this.qymc.VisibleIndex = 1;
			this.qymc.Width = 200;
			// 
			// dwfzr
			// 
			this.dwfzr.Caption = "单位负责人";
			this.dwfzr.FieldName = "dwfzr";
			this.dwfzr.Name = "dwfzr";
			this.dwfzr.Visible = true;
			this.dwfzr.VisibleIndex = 2;
			this.dwfzr.Width = 80;
			// 
			// dh
			// 
			this.dh.Caption = "联系电话";
			this.dh.FieldName = "dh";
			this.dh.Name = "dh";
			this.dh.Visible = true;
			this.dh.VisibleIndex = 3;
			this.dh.Width = 100;
			// 
			// jrjtnf
			// 
			this.jrjtnf.Caption = "加入集团年份";
			this.jrjtnf.FieldName = "jrjtnf";
			this.jrjtnf.Name = "jrjtnf";
			this.jrjtnf.Visible = true;
			this.jrjtnf.VisibleIndex = 4;
			this.jrjtnf.Width = 80;
			// 
			// tzbl
			// 
			this.tzbl.Caption = "集团公司投资比例(%)";
			this.tzbl.FieldName = "tzbl";
			this.tzbl.Name = "tzbl";
			this.tzbl.Visible = true;
			this.tzbl.VisibleIndex = 5;
			this.tzbl.Width = 120;
			// 
			// FrmJtcyqk
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(640, 366);
			this.Controls.Add(this.gridControlJtcy);
			this.Controls.Add(this.panelControl1);
			this.Name = "FrmJtcyqk";
			this.Text = "集团成员情况";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlJtcy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewJtcy)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//列出所选年度的成员企业
		private void QueryData()
		{
			int iNd;
			// If the text is not a number, iNd stays 0 and the filter becomes "p_nd = 0".
			int.TryParse(this.cmbBoxEdit_nd.Text, out iNd);
			// 与集团报表汇总检查投资比例的条件一致：该年度的全部成员（年度在读出后筛选，不拼入 SQL）
			this.dsJtcy = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM jtcyqkb ORDER BY EntpCode","jtcyqkb");
			// Only the view is filtered. dsJtcy still holds every year's rows, and Update sends
			// whatever the grid changed.
			this.dsJtcy.Tables["jtcyqkb"].DefaultView.RowFilter = "p_nd = " + iNd;
			this.gridControlJtcy.DataSource = this.dsJtcy.Tables["jtcyqkb"].DefaultView;
		}

		private void cmbBoxEdit_nd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.bChang)
				this.QueryData();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// CloseEditor posts the value in the active cell into its row. Without it, the last
			// typed value would be missed by Update.
			this.gridViewJtcy.CloseEditor();
			try
			{
				Global.ConnTjbb.Update("SELECT * FROM jtcyqkb WHERE 1 = 2","jtcyqkb",this.dsJtcy);
			}
			catch(Exception err)
			{
				MessageBox.Show("数据保存失败！" + err.Message,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			MessageBox.Show("数据保存成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
