/*
 * Builds a group summary report for the year picked in the year combo box. On Load, and on each
 * selection change after construction, Query first checks that every member row in jtcyqkb for
 * that year and company has a tzbl share. If any share is missing, it opens FrmJtcyqk for that
 * year and closes this form. Otherwise IntializeData assembles a DataSet of company details, group
 * overview, member list and share-weighted totals, which PowerFlexCell renders into gridDef
 * through the SC108.flx template. Print and ImportToExcel then work from that DataSet and grid.
 */
namespace Enterprise
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	public class GroupReportSummaryForm : FrmCommon
	{
		private System.Windows.Forms.Label label_nd;
		private System.Windows.Forms.Label label_yf;
		private SparkSoft.Windows.Forms.PowerFlexCell powerFlexCell;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_nd;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_yf;
		/// <summary>
		/// Set only in the success branch of Query. Print reads it, so it stays null if every query
		/// so far took the missing-share branch.
		/// </summary>
		private System.Data.DataSet dsJtbbHz;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private FlexCell.Grid gridDef;
		/// <summary>
		/// Stays false while the constructor fills both combo boxes, so a SelectedIndexChanged
		/// raised during that filling does not run Query before the form is shown.
		/// </summary>
		private bool bChang = false;			//是否发生改变

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GroupReportSummaryForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Wraps the designer's gridDef. Query loads the report into it and ImportToExcel
			// exports from it.
			this.powerFlexCell = new SparkSoft.Windows.Forms.PowerFlexCell();
			this.powerFlexCell.Grid = this.gridDef;
			// The combos are filled before bChang turns true, so the first real query comes from
			// Load rather than from this setup.
			this.IntializeYF();
			this.IntializeNd();
			this.bChang = true;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GroupReportSummaryForm));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.gridDef = new FlexCell.Grid();
			this.cmbBoxEdit_yf = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label_yf = new System.Windows.Forms.Label();
			this.cmbBoxEdit_nd = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label_nd = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_yf.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.gridDef);
			this.panelControl1.Controls.Add(this.cmbBoxEdit_yf);
			this.panelControl1.Controls.Add(this.label_yf);
			this.panelControl1.Controls.Add(this.cmbBoxEdit_nd);
			this.panelControl1.Controls.Add(this.label_nd);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.DockPadding.All = 5;
			this.panelControl1.Location = new System.Drawing.Point(5, 5);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(806, 348);
			this.panelControl1.TabIndex = 1;
			this.panelControl1.Text = "panelControl1";
			// 
			// gridDef
			// 
			this.gridDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridDef.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridDef.CheckedImage")));
			this.gridDef.Cols = 9;
			this.gridDef.DefaultFont = new System.Drawing.Font("宋体", 9F);
			this.gridDef.Font = new System.Drawing.Font("宋体", 9F);
			this.gridDef.Location = new System.Drawing.Point(4, 36);
			this.gridDef.Name = "gridDef";
			this.gridDef.Rows = 21;
			this.gridDef.Size = new System.Drawing.Size(800, 307);
			this.gridDef.TabIndex = 6;
			this.gridDef.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridDef.UncheckedImage")));
			// 
			// cmbBoxEdit_yf
			// 
			this.cmbBoxEdit_yf.EditValue = "";
			this.cmbBoxEdit_yf.Location = new System.Drawing.Point(176, 11);
			this.cmbBoxEdit_yf.Name = "cmbBoxEdit_yf";
			this.cmbBoxEdit_yf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbBoxEdit_yf.Properties.DropDownRows = 9;
			this.cmbBoxEdit_yf.Properties.Items.AddRange(new object[] {
																		  "3",
																		  "4",
																		  "5",
																		  "6",
																		  "7",
																		  "8",
																		  "9",
																		  "10",
																		  "11"});
			this.cmbBoxEdit_yf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_yf.Size = new System.Drawing.Size(75, 21);
			this.cmbBoxEdit_yf.TabIndex = 5;
			this.cmbBoxEdit_yf.Visible = false;
			this.cmbBoxEdit_yf.SelectedIndexChanged += new System.EventHandler(this.cmbBoxEdit_SelectedIndexChanged);
			// 
			// label_yf
			// 
			this.label_yf.AutoSize = true;
			this.label_yf.Location = new System.Drawing.Point(137, 14);
			this.label_yf.Name = "label_yf";
			this.label_yf.Size = new System.Drawing.Size(36, 17);
			this.label_yf.TabIndex = 4;
			this.label_yf.Text = "月份:";
			this.label_yf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_yf.Visible = false;
			// 
			// cmbBoxEdit_nd
			// 
			this.cmbBoxEdit_nd.EditValue = "";
			this.cmbBoxEdit_nd.Location = new System.Drawing.Point(51, 11);
			this.cmbBoxEdit_nd.Name = "cmbBoxEdit_nd";
			this.cmbBoxEdit_nd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbBoxEdit_nd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_nd.Size = new System.Drawing.Size(80, 21);
			this.cmbBoxEdit_nd.TabIndex = 3;
			this.cmbBoxEdit_nd.SelectedIndexChanged += new System.EventHandler(this.cmbBoxEdit_SelectedIndexChanged);
			// 
			// label_nd
			// 
			this.label_nd.AutoSize = true;
			this.label_nd.Location = new System.Drawing.Point(16, 13);
			this.label_nd.Name = "label_nd";
			this.label_nd.Size = new System.Drawing.Size(36, 17);
			this.label_nd.TabIndex = 2;
			this.label_nd.Text = "年度:";
			this.label_nd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// GroupReportSummaryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(816, 358);
			this.Controls.Add(this.panelControl1);
			this.DockPadding.All = 5;
			this.Name = "GroupReportSummaryForm";
			this.Text = "集团报表汇总";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.GroupReportSummaryForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_yf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override void Print(object sender, System.EventArgs e)
		{
			// A separate PowerFlexCell reloads the template from the DataSet, so the preview is
			// unaffected by the rows Query deleted and the lock it set on the displayed grid.
			SparkSoft.Windows.Forms.PowerFlexCell grid = new SparkSoft.Windows.Forms.PowerFlexCell();
			string strRetMsg;

			this.Cursor = Cursors.WaitCursor;
			// The template path is the startup folder plus "EntpReport", Global.gstrRptDm and
			// SC108.flx. An empty return string means the load succeeded.
			strRetMsg = grid.LoadData(this.dsJtbbHz,Application.StartupPath + "\\EntpReport" + Global.gstrRptDm + "\\SC108.flx",false);
			if(strRetMsg != String.Empty)
				MessageBox.Show(strRetMsg);
			this.Cursor = Cursors.Default;

			grid.Grid.PrintPreview();
		}

		public override void ImportToExcel(object sender, System.EventArgs e)
		{
			SaveFileDialog sfdSaveToExcel = new SaveFileDialog();

			sfdSaveToExcel.InitialDirectory = Application.StartupPath + "\\Excel\\";
			sfdSaveToExcel.Filter = "excel files (*.xls)|*.xls";
			sfdSaveToExcel.FilterIndex = 2;
			sfdSaveToExcel.RestoreDirectory = true;
			sfdSaveToExcel.Title = "将Excel保存到";
			sfdSaveToExcel.CheckPathExists = true;
			// The default file name is prefixed with the selected year text.
			sfdSaveToExcel.FileName = this.cmbBoxEdit_nd.Text + "-建筑业企业集团汇总表.xls";
			if(sfdSaveToExcel.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Exports the displayed grid, including Query's row deletion. Any exception
					// from the export is reported only as a generic failure message.
					this.powerFlexCell.Grid.ExportToExcel(sfdSaveToExcel.FileName,false,false);
					MessageBox.Show("文件导出成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				catch
				{
					MessageBox.Show("文件导出失败！","提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
		}

		public override void Query(object sender, System.EventArgs e)
		{
			string strSql,strErrMessage;

			// Any row of this group's members for the year with an empty or null tzbl blocks the
			// summary. A non-empty result means at least one share is missing.
			strSql = "SELECT p_qydm FROM jtcyqkb WHERE p_nd = " + this.GetSqlYear() 
				+ " AND p_qydm = ? AND (LEN(tzbl) = 0 OR tzbl IS Null)";
			if(Global.ConnTjbb.ExeSqlForString(strSql,Global.gstrQydm) != string.Empty)
			{
				MessageBox.Show("集团成员企业的集团公司投资比例均必须填写！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// Closes any open FrmJtcyqk child so the new one opens on the selected year. The
				// MdiParent check ends the loop at once when this form is not an MDI child.
				for(int i = 0;this.MdiParent != null && i < this.MdiParent.MdiChildren.Length;i++)
				{
					if(this.MdiParent.MdiChildren[i].Name == "FrmJtcyqk")
						this.MdiParent.MdiChildren[i].Close();
				}

				FrmJtcyqk frmJtcyqk = new FrmJtcyqk(this.cmbBoxEdit_nd.Text);
				frmJtcyqk.Show();
				frmJtcyqk.MdiParent = this.MdiParent;
				// The user fills in the missing shares in FrmJtcyqk; this report form is not kept
				// open.
				this.Close();
			}
			else
			{
				// The grid is hidden while it is reloaded and reshaped, then shown again once it
				// is locked.
				this.powerFlexCell.Grid.Visible = false;
				this.Cursor = Cursors.WaitCursor;
				this.dsJtbbHz = this.IntializeData();
				strErrMessage = this.powerFlexCell.LoadData(this.dsJtbbHz,Application.StartupPath + "\\EntpReport" + Global.gstrRptDm + "\\SC108.flx",false);
				if(strErrMessage != string.Empty)
					MessageBox.Show(strErrMessage);

				// Selects rows 50 to 65 (16 rows) of the loaded template and removes them whole.
				// Columns 1 and 2 only serve to define the selection.
				this.powerFlexCell.Grid.Range(50,1,65,2).SelectCells();
				this.powerFlexCell.Grid.Selection.DeleteByRow();
				// Locking makes the report read-only, and TopRow 0 scrolls back to the first row.
				this.powerFlexCell.Grid.Locked = true;
				this.powerFlexCell.Grid.Visible = true;
				this.powerFlexCell.Grid.TopRow = 0;
				this.Cursor = Cursors.Default;
			}
		}

		//初始化月份
		private void IntializeYF()
		{
			this.cmbBoxEdit_yf.Properties.Items.Clear();
			// Replaces the designer's items 3 to 11 with the single value 12. The month combo and
			// its label stay hidden, and no query shown here reads the month.
			this.cmbBoxEdit_yf.Properties.Items.Add(12);
			this.cmbBoxEdit_yf.Text = "12";
		}

		//初始化年度
		private void IntializeNd()
		{
			DataSet dsData = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd","nd");

			this.cmbBoxEdit_nd.Properties.Items.Clear();
			for(int i = 0;i < dsData.Tables["nd"].Rows.Count;i++)
			{
				this.cmbBoxEdit_nd.Properties.Items.Add(dsData.Tables["nd"].Rows[i]["nd"].ToString());
			}
			// Before month 12 of the statistics year the default is the previous year. For
			// example, year Y with month 11 selects Y−1.
			if(Global.giStatMonth < 12)
				this.cmbBoxEdit_nd.Text = Convert.ToString(Global.giStatYear - 1);
			else
				this.cmbBoxEdit_nd.Text = Global.giStatYear.ToString();
		}

		//取年度的数值形式，用于拼接SQL
		private string GetSqlYear()
		{
			int year;
			// Returns the year as a bare integer so it can be concatenated into SQL unquoted.
			// Empty or non-numeric text gives "0".
			if(int.TryParse(this.cmbBoxEdit_nd.Text, out year))
				return year.ToString();
			return "0";
		}

		//转义SQL字符串中的单引号
		private static string EscapeSql(string value)
		{
			// Doubling single quotes keeps the value inside a quoted SQL literal. Null becomes an
			// empty string.
			return value == null ? string.Empty : value.Replace("'", "''");
		}

		//为数据集添加数据表
		private DataSet IntializeData()
		{
			string strSql;
			DataSet dsData;

			#region 添加表框架

			// The company's own frdwxx row, with a bcrq column from the first 10 characters of
			// DATE() and the selected year added as nd.
			strSql = "SELECT frdwxx.*, LEFT(DATE(), 10) AS bcrq, " + this.GetSqlYear() 
				+ " AS nd FROM frdwxx WHERE p_qydm = '" + EscapeSql(Global.gstrQydm) + "'";
			dsData = Global.ConnTjbb.ExeSqlForDataSet(strSql,"frdwxx");
			
			// Reads every qyjtgk row with no company filter, builds clsj as year text + 年 + month
			// text + 月, and takes sfhbbb from d_sf through the sfhbbb_com code.
			strSql = "SELECT qyjtgk.*, clsjn + '年' + clsjy + '月' AS clsj, d_sf.sf AS sfhbbb FROM qyjtgk "
				+ " LEFT JOIN d_sf ON qyjtgk.sfhbbb_com = d_sf.sf_com";
			Global.ConnTjbb.AddTableToDataSet(strSql,"qyjtgk",dsData);
			
			strSql = "SELECT * FROM jtcyqkb WHERE p_nd = " + this.GetSqlYear() + " AND p_qydm = '" 
				+ EscapeSql(Global.gstrQydm) + "' ORDER BY EntpCode";
			Global.ConnTjbb.AddTableToDataSet(strSql,"jtcyqkb",dsData);
			// RecID numbers members from 1 in EntpCode order. For example, three members get 1, 2
			// and 3.
			dsData.Tables["jtcyqkb"].Columns.Add("RecID");
			for(int i = 0;i < dsData.Tables["jtcyqkb"].Rows.Count;i++)
			{
				dsData.Tables["jtcyqkb"].Rows[i]["RecID"] = i + 1;
			}
			#endregion

			// tzbl is a percentage, so each member's value is weighted by tzbl/100, summed, and
			// truncated by INT. For example, tzbl 60 on sc10231 = 1000 gives 600, and tzbl 50 on
			// 301 gives 150.5; the total 750.5 becomes 750. The outer SELECT only renames each sum
			// back to its source column name, giving JtbbHz one row.
			strSql = @"SELECT temptable.sumsc10231 AS sc10231, temptable.sumsc10231q AS sc10231q, 
				temptable.sumsc10308 AS sc10308, temptable.sumsc10308q AS sc10308q, 
				temptable.sumsc10310 AS sc10310, temptable.sumsc10310q AS sc10310q, 
				temptable.sumsc10311 AS sc10311, temptable.sumsc10311q AS sc10311q, 
				temptable.sumsc10316 AS sc10316, temptable.sumsc10316q AS sc10316q, 
				temptable.sumsc10323 AS sc10323, temptable.sumsc10323q AS sc10323q, 
				temptable.sumsc10324 AS sc10324, temptable.sumsc10324q AS sc10324q, 
				temptable.sumsc10325 AS sc10325, temptable.sumsc10325q AS sc10325q, 
				temptable.sumsc10335 AS sc10335, temptable.sumsc10335q AS sc10335q, 
				temptable.sumsc10337 AS sc10337, temptable.sumsc10337q AS sc10337q, 
				temptable.sumsc10341 AS sc10341, temptable.sumsc10341q AS sc10341q, 
				temptable.sumsc10342 AS sc10342, temptable.sumsc10342q AS sc10342q, 
				temptable.sumsc10344 AS sc10344, temptable.sumsc10344q AS sc10344q, 
				temptable.sumsc10345 AS sc10345, temptable.sumsc10345q AS sc10345q, 
				temptable.sumsc10346 AS sc10346, temptable.sumsc10346q AS sc10346q, 
				temptable.sumsc10348 AS sc10348, temptable.sumsc10348q AS sc10348q, 
				temptable.sumsc10351 AS sc10351, temptable.sumsc10351q AS sc10351q, 
				temptable.sumsc10360 AS sc10360, temptable.sumsc10360q AS sc10360q, 
				temptable.sumsc10362 AS sc10362, temptable.sumsc10362q AS sc10362q, 
				temptable.sumsc10802 AS sc10802, temptable.sumsc10802q AS sc10802q, 
				temptable.sumsc10804 AS sc10804, temptable.sumsc10804q AS sc10804q, 
				temptable.sumsc10806 AS sc10806, temptable.sumsc10806q AS sc10806q, 
				temptable.sumsc10815 AS sc10815, temptable.sumsc10815q AS sc10815q, 
				temptable.sumsc10820 AS sc10820, temptable.sumsc10820q AS sc10820q, 
				temptable.sumsc10821 AS sc10821, temptable.sumsc10821q AS sc10821q FROM (SELECT 
				INT(SUM(tzbl/100*sc10231)) AS sumsc10231, INT(SUM(tzbl/100*sc10231q)) AS sumsc10231q, 
				INT(SUM(tzbl/100*sc10308)) AS sumsc10308, INT(SUM(tzbl/100*sc10308q)) AS sumsc10308q, 
				INT(SUM(tzbl/100*sc10310)) AS sumsc10310, INT(SUM(tzbl/100*sc10310q)) AS sumsc10310q, 
				INT(SUM(tzbl/100*sc10311)) AS sumsc10311, INT(SUM(tzbl/100*sc10311q)) AS sumsc10311q, 
				INT(SUM(tzbl/100*sc10316)) AS sumsc10316, INT(SUM(tzbl/100*sc10316q)) AS sumsc10316q, 
				INT(SUM(tzbl/100*sc10323)) AS sumsc10323, INT(SUM(tzbl/100*sc10323q)) AS sumsc10323q, 
				INT(SUM(tzbl/100*sc10324)) AS sumsc10324, INT(SUM(tzbl/100*sc10324q)) AS sumsc10324q, 
				INT(SUM(tzbl/100*sc10325)) AS sumsc10325, INT(SUM(tzbl/100*sc10325q)) AS sumsc10325q, 
				INT(SUM(tzbl/100*sc10335)) AS sumsc10335, INT(SUM(tzbl/100*sc10335q)) AS sumsc10335q, 
				INT(SUM(tzbl/100*sc10337)) AS sumsc10337, INT(SUM(tzbl/100*sc10337q)) AS sumsc10337q, 
				INT(SUM(tzbl/100*sc10341)) AS sumsc10341, INT(SUM(tzbl/100*sc10341q)) AS sumsc10341q, 
				INT(SUM(tzbl/100*sc10342)) AS sumsc10342, INT(SUM(tzbl/100*sc10342q)) AS sumsc10342q, 
				INT(SUM(tzbl/100*sc10344)) AS sumsc10344, INT(SUM(tzbl/100*sc10344q)) AS sumsc10344q, 
				INT(SUM(tzbl/100*sc10345)) AS sumsc10345, INT(SUM(tzbl/100*sc10345q)) AS sumsc10345q, 
				INT(SUM(tzbl/100*sc10346)) AS sumsc10346, INT(SUM(tzbl/100*sc10346q)) AS sumsc10346q, 
				INT(SUM(tzbl/100*sc10348)) AS sumsc10348, INT(SUM(tzbl/100*sc10348q)) AS sumsc10348q, 
				INT(SUM(tzbl/100*sc10351)) AS sumsc10351, INT(SUM(tzbl/100*sc10351q)) AS sumsc10351q, 
				INT(SUM(tzbl/100*sc10360)) AS sumsc10360, INT(SUM(tzbl/100*sc10360q)) AS sumsc10360q, 
				INT(SUM(tzbl/100*sc10362)) AS sumsc10362, INT(SUM(tzbl/100*sc10362q)) AS sumsc10362q, 
				INT(SUM(tzbl/100*sc10802)) AS sumsc10802, INT(SUM(tzbl/100*sc10802q)) AS sumsc10802q, 
				INT(SUM(tzbl/100*sc10804)) AS sumsc10804, INT(SUM(tzbl/100*sc10804q)) AS sumsc10804q, 
				INT(SUM(tzbl/100*sc10806)) AS sumsc10806, INT(SUM(tzbl/100*sc10806q)) AS sumsc10806q, 
				INT(SUM(tzbl/100*sc10815)) AS sumsc10815, INT(SUM(tzbl/100*sc10815q)) AS sumsc10815q, 
				INT(SUM(tzbl/100*sc10820)) AS sumsc10820, INT(SUM(tzbl/100*sc10820q)) AS sumsc10820q, 
				INT(SUM(tzbl/100*sc10821)) AS sumsc10821, 
				INT(SUM(tzbl/100*sc10821q)) AS sumsc10821q FROM jtcyqkb WHERE p_nd = " + this.GetSqlYear() 
				+ " AND p_qydm = '" + EscapeSql(Global.gstrQydm) + "') AS temptable";
			Global.ConnTjbb.AddTableToDataSet(strSql,"JtbbHz",dsData);

			return dsData;
		}

		private void cmbBoxEdit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores selection changes raised during construction.
			if(this.bChang == true)
				this.Query(sender,e);
		}

		private void GroupReportSummaryForm_Load(object sender, System.EventArgs e)
		{
			// Runs the first query once the form has loaded.
			this.Query(sender, e);
		}
	}
}
