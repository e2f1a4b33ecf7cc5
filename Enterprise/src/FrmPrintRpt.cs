/*
 * Shows one report of the current period in a grid. The shared template is loaded, then each
 * configured item of the report fills one row with its name, unit, item number and stored value
 * for this enterprise, year, month and cycle. QueryData builds the grid and keeps the item table
 * and the matched RptData row in fields. Save writes the grid's fourth column back into that row,
 * adding the row first if none matched, so QueryData must have run before Save. PeriodRpts and
 * OpenRpt are static helpers the report lists use to pick and open a report, and the static
 * bRptSaveFlag decides whether the grid can be edited.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Enterprise
{
	/// <summary>
	/// 报表查询打印（MDI 子窗体；工具栏：查询、打印、导出Excel，bRptSaveFlag 为 true 时加保存）。
	/// 标题为“报表名称(报表代码)”，主窗体按标题查找。表样为配置库 a_EpRptItem 中该表的指标
	/// （通用模板 Report\rpt.flx），数值存于 RptData 中本企业、本期的一行。
	/// </summary>
	public class FrmPrintRpt : FrmCommon
	{
		// 统计报表（FrmCalIndex）打开报表时置 true，报表查询（FrmDisplayRpt）打开时置 false
		public static bool bRptSaveFlag = true;

		private string strRptDm;
		private string strRptMc;
		private int iNd;
		private int iYf;
		private string strRptCycle;
		/// <summary>
		/// Whole RptData table as loaded by QueryData; Save adds to it and writes it back.
		/// </summary>
		private DataSet dsRpt;
		/// <summary>
		/// RptData row matching all four keys; it stays null until such a row is found or Save
		/// creates one.
		/// </summary>
		private DataRow drRpt;
		/// <summary>
		/// Items of this report ordered by p_Field; row i of this table is grid row i+4 in both
		/// QueryData and Save.
		/// </summary>
		private DataTable dtItem;
		private FlexCell.Grid gridRpt;
		private System.ComponentModel.Container components = null;

		public FrmPrintRpt(string strRptDm, string strRptMc, int iNd, int iYf, int[] iYfs, string strRptFile, string strRptCycle)
		{
			InitializeComponent();
			this.strRptDm = strRptDm;
			this.strRptMc = strRptMc;
			this.iNd = iNd;
			this.iYf = iYf;
			this.strRptCycle = strRptCycle;
			// OpenRpt builds the same caption to find and close an open copy, so the two formats
			// must stay in step.
			this.Text = strRptMc + "(" + strRptDm + ")";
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
			this.gridRpt = new FlexCell.Grid();
			this.SuspendLayout();
			// 
			// gridRpt
			// 
			this.gridRpt.DefaultFont = new System.Drawing.Font("宋体", 9F);
			this.gridRpt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridRpt.Font = new System.Drawing.Font("宋体", 9F);
			this.gridRpt.Location = new System.Drawing.Point(0, 0);
			this.gridRpt.Name = "gridRpt";
			this.gridRpt.Size = new System.Drawing.Size(656, 342);
			this.gridRpt.TabIndex = 0;
			// 
			// FrmPrintRpt
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(656, 342);
			this.Controls.Add(this.gridRpt);
			this.LookAndFeel.SkinName = "Liquid Sky";
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = false;
			this.Name = "FrmPrintRpt";
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmPrintRpt_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 本期（统计年月）要报的表：配置库中报送月份为统计月份的表，按报表代码排列。
		/// </summary>
		internal static DataTable PeriodRpts()
		{
			// DISTINCT applies to all three columns, so a code stored with two names for the same
			// month is listed twice.
			DataTable dtAll = Global.ConnConfig.ExeSqlForDataSet("SELECT DISTINCT p_RptDm, p_RptMc, p_Month FROM a_EpRptSortInfo ORDER BY p_RptDm", "a_EpRptSortInfo").Tables["a_EpRptSortInfo"];
			// Clone copies only the columns, so when no report matches the month an empty table
			// comes back rather than null.
			DataTable dtRpt = dtAll.Clone();
			foreach (DataRow dr in dtAll.Rows)
				if (Convert.ToInt32(dr["p_Month"]) == Global.giStatMonth)
					dtRpt.ImportRow(dr);
			return dtRpt;
		}

		/// <summary>
		/// 在 frmOwner 所在的主窗体中打开本期的一张报表；同名的报表窗体先关闭，新窗体按 bSave 决定能否保存。
		/// </summary>
		internal static FrmPrintRpt OpenRpt(Form frmOwner, string strDm, string strMc, bool bSave)
		{
			// The flag is static and QueryData reads it during Load, so it must be set before
			// Show; it also stays set for whichever report opens next.
			bRptSaveFlag = bSave;
			Form frmMain = frmOwner.MdiParent;
			if (frmMain != null)
			{
				// A window already showing this report is closed, so the new one reloads data
				// under the current save mode.
				foreach (Form frm in frmMain.MdiChildren)
					if (frm.Text == strMc + "(" + strDm + ")")
						frm.Close();
			}
			// Year, month and cycle come from the global statistics period at the moment of the
			// call, not from the list.
			FrmPrintRpt frmPrintRpt = new FrmPrintRpt(strDm, strMc, Global.giStatYear, Global.giStatMonth,
				new int[]{Global.giStatMonth}, strDm, Global.gstrStatRptCycle);
			frmPrintRpt.MdiParent = frmMain;
			frmPrintRpt.Show();
			return frmPrintRpt;
		}

		private void QueryData()
		{
			this.gridRpt.OpenFile(Application.StartupPath + "\\Report\\rpt.flx");
			DataTable dtAll = Global.ConnConfig.ExeSqlForDataSet("SELECT p_RptDm, p_Field, p_ItemMc, p_Dw FROM a_EpRptItem ORDER BY p_Field", "a_EpRptItem").Tables["a_EpRptItem"];
			dtItem = dtAll.Clone();
			foreach (DataRow dr in dtAll.Rows)
				if (dr["p_RptDm"].ToString() == strRptDm)
					dtItem.ImportRow(dr);

			// 本企业本期的一行；没有时保存再新增
			dsRpt = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM RptData", "RptData");
			// Reset so a repeated query cannot keep a row from the earlier data set; the first row
			// matching all four keys is used.
			drRpt = null;
			foreach (DataRow dr in dsRpt.Tables["RptData"].Rows)
				if (dr["p_qydm"].ToString() == Global.gstrQydm && Convert.ToInt32(dr["p_nd"]) == iNd
					&& Convert.ToInt32(dr["p_yf"]) == iYf && dr["p_RptCycle"].ToString() == strRptCycle)
				{
					drRpt = dr;
					break;
				}

			// Rows 1 to 3 are left above the items and item i goes to row i+4; for example, 5
			// items give Rows = 9 and item rows 4 to 8.
			this.gridRpt.Rows = 4 + dtItem.Rows.Count;
			this.gridRpt.Cell(1,1).Text = strRptMc + "(" + strRptDm + ")";
			this.gridRpt.Cell(2,1).Text = "填报单位：" + Global.gstrQymc;
			this.gridRpt.Cell(2,3).Text = "报告期：" + iNd + "年" + iYf + "月";
			for (int i = 0; i < dtItem.Rows.Count; i++)
			{
				string strField = dtItem.Rows[i]["p_Field"].ToString();
				this.gridRpt.Cell(i+4,1).Text = dtItem.Rows[i]["p_ItemMc"].ToString();
				this.gridRpt.Cell(i+4,2).Text = dtItem.Rows[i]["p_Dw"].ToString();
				// Column 3 drops the report-code prefix, e.g. field A1010 of report A10 shows 10,
				// so each field name must start with the report code.
				this.gridRpt.Cell(i+4,3).Text = strField.Substring(strRptDm.Length);
				// 与用工情况表一样，存的 0 显示为空
				if (drRpt == null || drRpt[strField].ToString() == "0")
					this.gridRpt.Cell(i+4,4).Text = string.Empty;
				else
					this.gridRpt.Cell(i+4,4).Text = drRpt[strField].ToString();
			}
			// 报表查询打开的报表只能看、打印、导出
			this.gridRpt.Locked = !bRptSaveFlag;
		}

		private void FrmPrintRpt_Load(object sender, System.EventArgs e)
		{
			this.QueryData();
		}

		public override void Query(object sender, EventArgs e)
		{
			this.QueryData();
		}

		public override void Save(object sender, EventArgs e)
		{
			// A new row gets only the four key columns here; the loop below sets every item
			// column.
			if (drRpt == null)
			{
				drRpt = dsRpt.Tables["RptData"].NewRow();
				drRpt["p_qydm"] = Global.gstrQydm;
				drRpt["p_nd"] = iNd;
				drRpt["p_yf"] = iYf;
				drRpt["p_RptCycle"] = strRptCycle;
				dsRpt.Tables["RptData"].Rows.Add(drRpt);
			}
			// IntegerValue 把空格子存为 0
			for (int i = 0; i < dtItem.Rows.Count; i++)
				drRpt[dtItem.Rows[i]["p_Field"].ToString()] = this.gridRpt.Cell(i+4,4).IntegerValue;
			Global.ConnTjbb.Update("SELECT * FROM RptData WHERE 1 = 2", "RptData", dsRpt);
			MessageBox.Show("数据保存成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		public override void Print(object sender, EventArgs e)
		{
			this.gridRpt.PageSetup.BlackAndWhite = true;
			this.gridRpt.PrintPreview();
		}

		public override void ImportToExcel(object sender, EventArgs e)
		{
			// The suggested name is year-month-name.xls, e.g. month 3 gives "<year>-3-<name>.xls";
			// nothing is exported when no file name comes back.
			string strFile = LocalFunc.GetExcelFileName(iNd + "-" + iYf + "-" + strRptMc + ".xls");
			if (strFile != null)
				LocalFunc.ExportToExcel(this.gridRpt, strFile, "系统提示", MessageBoxIcon.Information);
		}
	}
}
