/*
 * Edits one table row for the current company and selected year, in a grid. A subclass supplies
 * the table name and its indicator columns. Load fills the year combo from d_nd and then sets the
 * current statistics year, which fires SelectedIndexChanged and so runs QueryData. QueryData
 * reopens the template, reloads the whole table and keeps the matching row in drFk, or null if
 * there is none. Save creates that row when drFk is still null, copies grid column 3 back into the
 * fields, and passes dsFk to the connection's Update.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Enterprise
{
	/// <summary>
	/// 房开1表、房开2表共用（MDI 子窗体；工具栏：保存、导出Excel）：本企业所选年度的 strTable 一行，
	/// 表样 Report\<strTable>.flx。子类给出表名和各指标列，并设自己的 Name 和 Text。
	/// </summary>
	public class FrmFk : FrmCommon
	{
		// 表样第 4 行起各指标行对应的列
		private string[] strFields;
		private string strTable;
		private DataSet dsFk;
		private DataRow drFk;
		private Label label1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_nd;
		private FlexCell.Grid gridDef;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The order of strFields fixes the grid rows: element 0 maps to row 4, element 1 to row 5,
		/// and so on.
		/// </summary>
		protected FrmFk(string strTable, string[] strFields)
		{
			InitializeComponent();
			this.strTable = strTable;
			this.strFields = strFields;
		}

		protected override void Dispose(bool disposing)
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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmbBoxEdit_nd = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gridDef = new FlexCell.Grid();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "年度：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbBoxEdit_nd
			// 
			this.cmbBoxEdit_nd.EditValue = "";
			this.cmbBoxEdit_nd.Location = new System.Drawing.Point(64, 8);
			this.cmbBoxEdit_nd.Name = "cmbBoxEdit_nd";
			this.cmbBoxEdit_nd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbBoxEdit_nd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_nd.Size = new System.Drawing.Size(75, 21);
			this.cmbBoxEdit_nd.TabIndex = 1;
			this.cmbBoxEdit_nd.SelectedIndexChanged += new System.EventHandler(this.cmbBoxEdit_nd_SelectedIndexChanged);
			// 
			// gridDef
			// 
			this.gridDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridDef.DefaultFont = new System.Drawing.Font("宋体", 9F);
			this.gridDef.Font = new System.Drawing.Font("宋体", 9F);
			this.gridDef.Location = new System.Drawing.Point(8, 32);
			this.gridDef.Name = "gridDef";
			this.gridDef.Size = new System.Drawing.Size(640, 304);
			this.gridDef.TabIndex = 2;
			// 
			// FrmFk
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(656, 342);
			this.Controls.Add(this.gridDef);
			this.Controls.Add(this.cmbBoxEdit_nd);
			this.Controls.Add(this.label1);
			this.LookAndFeel.SkinName = "Liquid Sky";
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = false;
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmFk_Load);
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void FrmFk_Load(object sender, System.EventArgs e)
		{
			DataSet dsNd = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd","nd");
			this.cmbBoxEdit_nd.Properties.Items.Clear();
			for(int i = 0;i<dsNd.Tables["nd"].Rows.Count;i++)
				this.cmbBoxEdit_nd.Properties.Items.Add(dsNd.Tables["nd"].Rows[i]["nd"].ToString());
			// 设年度即触发 SelectedIndexChanged 读出该年数据
			this.cmbBoxEdit_nd.Text = Global.giStatYear.ToString();
		}

		private void cmbBoxEdit_nd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.QueryData();
		}

		private void QueryData()
		{
			// Reopening the template on every query clears the values shown for the previous year
			// before the cells are refilled.
			this.gridDef.OpenFile(Application.StartupPath + "\\Report\\" + strTable + ".flx");
			int nd = Convert.ToInt32(this.cmbBoxEdit_nd.Text);
			// 本企业（含企业子代码）该年的一行；没有时保存再新增
			dsFk = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM " + strTable, strTable);
			// Resetting drFk means a year with no saved row leaves it null, so Save adds a new row
			// instead of overwriting the previous year's row.
			drFk = null;
			foreach (DataRow dr in dsFk.Tables[strTable].Rows)
				if (dr["p_qydm"].ToString() == Global.gstrQydm && dr["p_qyzdm"].ToString() == Global.gstrQyzdm && Convert.ToInt32(dr["p_nd"]) == nd)
				{
					drFk = dr;
					break;
				}
			this.gridDef.Cell(2,1).Text = "企业名称：" + Global.gstrQymc;
			this.gridDef.Cell(2,3).Text = nd + "年";
			for (int i = 0; i < strFields.Length; i++)
			{
				// 存的 0 显示为空
				if (drFk == null || drFk[strFields[i]].ToString() == "0")
					this.gridDef.Cell(i+4,3).Text = string.Empty;
				else
					this.gridDef.Cell(i+4,3).Text = drFk[strFields[i]].ToString();
			}
		}

		public override void Save(object sender, EventArgs e)
		{
			// drFk is null only when QueryData found no row; the new row takes its key columns
			// from the current company, its subcompany code and the selected year.
			if (drFk == null)
			{
				drFk = dsFk.Tables[strTable].NewRow();
				drFk["p_qydm"] = Global.gstrQydm;
				drFk["p_qyzdm"] = Global.gstrQyzdm;
				drFk["p_nd"] = Convert.ToInt32(this.cmbBoxEdit_nd.Text);
				dsFk.Tables[strTable].Rows.Add(drFk);
			}
			// IntegerValue 把空格子存为 0
			for (int i = 0; i < strFields.Length; i++)
				drFk[strFields[i]] = this.gridDef.Cell(i+4,3).IntegerValue;
			// The query text with WHERE 1 = 2 matches no rows; it goes to Update together with
			// dsFk, which holds the added or changed row.
			Global.ConnTjbb.Update("SELECT * FROM " + strTable + " WHERE 1 = 2", strTable, dsFk);
			MessageBox.Show("数据保存成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		public override void ImportToExcel(object sender, EventArgs e)
		{
			// The default file name is <year>-<form title>.xls, and the export runs only when a
			// non-null file name comes back.
			string strFile = LocalFunc.GetExcelFileName(this.cmbBoxEdit_nd.Text + "-" + this.Text + ".xls");
			if (strFile != null)
				LocalFunc.ExportToExcel(this.gridDef, strFile, "系统提示", MessageBoxIcon.Information);
		}
	}
}
