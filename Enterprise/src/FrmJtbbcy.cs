/*
 * Fills and saves this enterprise's group-member report row for one year, shown in a FlexCell
 * template grid. The constructor fixes the year and calls QueryData. QueryData loads jtcyqkb and
 * finds this enterprise's row for that year, or builds a new one from frdwxx and the RptData
 * annual reports. It then swaps each placeholder cell in the template for that row's value. The
 * cell positions and field names are kept in two parallel lists. Save reads the same cells back
 * through those lists and writes the whole DataSet. Print and ImportToExcel act on the filled
 * grid.
 */
namespace Enterprise
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// 集团成员报表（MDI 子窗体；工具栏：保存、打印、导出Excel）。
	/// 填写本企业该年度的集团成员情况表（jtcyqkb 中 p_qyid 为本企业的一行），集团报表导出即导出此行。
	/// </summary>
	public class FrmJtbbcy : FrmCommon
	{
		private FlexCell.Grid gridDef;
		private DataSet dsJtcy;
		private DataRow drJtcy;					//本企业该年度的一行
		private int iYear;
		/// <summary>
		/// Index k of lstCell and index k of lstField describe the same template cell. QueryData
		/// rebuilds both lists and Save reads them, so their lengths always match.
		/// </summary>
		private List<int[]> lstCell = new List<int[]>();		//模板中填数单元格的行、列
		private List<string> lstField = new List<string>();	//与 lstCell 对应的字段名

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmJtbbcy()
		{
			InitializeComponent();
			// 与主窗体检查 SC103 的年度相同：12 月之前为上一年度
			if(Global.giStatMonth < 12)
				this.iYear = Global.giStatYear - 1;
			else
				this.iYear = Global.giStatYear;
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
			this.gridDef = new FlexCell.Grid();
			this.SuspendLayout();
			// 
			// gridDef
			// 
			this.gridDef.DefaultFont = new System.Drawing.Font("宋体", 9F);
			this.gridDef.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDef.Font = new System.Drawing.Font("宋体", 9F);
			this.gridDef.Location = new System.Drawing.Point(5, 5);
			this.gridDef.Name = "gridDef";
			this.gridDef.Size = new System.Drawing.Size(736, 396);
			this.gridDef.TabIndex = 0;
			// 
			// FrmJtbbcy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(746, 406);
			this.Controls.Add(this.gridDef);
			this.DockPadding.All = 5;
			this.Name = "FrmJtbbcy";
			this.Text = "集团成员报表";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		//取本企业该年度的一行（没有则新建，先带入法人单位信息和财务报表的数），填入模板
		private void QueryData()
		{
			this.dsJtcy = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM jtcyqkb","jtcyqkb");
			DataTable dt = this.dsJtcy.Tables["jtcyqkb"];
			this.drJtcy = null;
			// The scan does not stop at a match, so if several rows share the enterprise and year,
			// the last one is used.
			foreach(DataRow dr in dt.Rows)
				if(dr["p_qyid"].ToString() == Global.gstrQydm && Convert.ToInt32(dr["p_nd"]) == this.iYear)
					this.drJtcy = dr;
			if(this.drJtcy == null)
			{
				// The new row joins the table only after seeding. It reaches the database only
				// when Save calls Update.
				this.drJtcy = dt.NewRow();
				this.drJtcy["p_qydm"] = Global.gstrQydm;
				this.drJtcy["p_qyid"] = Global.gstrQydm;
				this.drJtcy["p_nd"] = this.iYear;
				this.drJtcy["EntpCode"] = Global.gstrEntpCode;
				DataTable dtFr = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx","frdwxx").Tables["frdwxx"];
				foreach(DataRow dr in dtFr.Rows)
					if(dr["p_qydm"].ToString() == Global.gstrQydm)
						foreach(string s in new string[]{"qymc","qyfrdm","ssqx_com","zjlxm","dwfzr","tjfzr","tbr","tbrdh"})
							this.drJtcy[s] = dr[s];
				// 财务指标取 SC103 年报（RptData）中同名的数，上年数取上一年度的年报
				DataTable dtRpt = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM RptData","RptData").Tables["RptData"];
				foreach(DataRow dr in dtRpt.Rows)
				{
					// Only this enterprise's December rows with cycle "NB" (the annual report)
					// feed the new row.
					if(dr["p_qydm"].ToString() != Global.gstrQydm || Convert.ToInt32(dr["p_yf"]) != 12 || dr["p_RptCycle"].ToString() != "NB")
						continue;
					int iNd = Convert.ToInt32(dr["p_nd"]);
					foreach(DataColumn dc in dt.Columns)
					{
						string s = dc.ColumnName;
						// A column named like sc101 takes sc101 from the current year's report. A
						// column like sc101q takes sc101 from the prior year's report. Non-sc
						// columns are left alone.
						if(iNd == this.iYear && s.StartsWith("sc") && dtRpt.Columns.Contains(s))
							this.drJtcy[s] = dr[s];
						else if(iNd == this.iYear - 1 && s.StartsWith("sc") && s.EndsWith("q") && dtRpt.Columns.Contains(s.TrimEnd('q')))
							this.drJtcy[s] = dr[s.TrimEnd('q')];
					}
				}
				dt.Rows.Add(this.drJtcy);
			}

			this.gridDef.OpenFile(Application.StartupPath + "\\Report\\jtbbcy.flx");
			this.lstCell.Clear();
			this.lstField.Clear();
			// Row 0 and column 0 are never scanned for placeholders.
			for(int i = 1;i < this.gridDef.Rows;i++)
			{
				for(int j = 1;j < this.gridDef.Cols;j++)
				{
					// The whole cell text must be the placeholder. "{jtcyqkb.sc101}" binds field
					// sc101, but text around it stops the match.
					Match m = Regex.Match(this.gridDef.Cell(i,j).Text, @"^\{jtcyqkb\.(\w+)\}$");
					if(!m.Success)
						continue;
					this.lstCell.Add(new int[]{i,j});
					this.lstField.Add(m.Groups[1].Value);
					// The placeholder text is replaced by the value, and DBNull shows as an empty
					// cell.
					this.gridDef.Cell(i,j).Text = this.drJtcy[m.Groups[1].Value].ToString();
				}
			}
		}

		public override void Save(object sender, EventArgs e)
		{
			for(int k = 0;k < this.lstCell.Count;k++)
			{
				FlexCell.Cell cell = this.gridDef.Cell(this.lstCell[k][0],this.lstCell[k][1]);
				// Locked cells are skipped, so their fields keep the values loaded or seeded in
				// QueryData.
				if(cell.Locked)
					continue;
				string strText = cell.Text.Trim();
				// A non-string column accepts an empty cell, stored as DBNull, or text that
				// double.TryParse reads. Anything else stops the save.
				if(this.dsJtcy.Tables["jtcyqkb"].Columns[this.lstField[k]].DataType != typeof(string))
				{
					double dValue;
					if(strText.Length > 0 && !double.TryParse(strText, out dValue))
					{
						MessageBox.Show("第" + this.lstCell[k][0] + "行的“" + strText + "”不是数字！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						cell.SetFocus();
						// Fields written into drJtcy before this cell stay changed in memory, but
						// nothing is sent to the database.
						return;
					}
				}
				this.drJtcy[this.lstField[k]] = strText.Length == 0 ? (object)DBNull.Value : strText;
			}
			try
			{
				Global.ConnTjbb.Update("SELECT * FROM jtcyqkb WHERE 1 = 2","jtcyqkb",this.dsJtcy);
			}
			catch(Exception err)
			{
				MessageBox.Show("数据保存失败！" + err.Message,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			// AcceptChanges clears the row's Added or Modified state, so the next Save starts from
			// the stored values.
			this.dsJtcy.AcceptChanges();
			MessageBox.Show("数据保存成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		public override void Print(object sender, EventArgs e)
		{
			this.gridDef.PageSetup.BlackAndWhite = true;
			this.gridDef.PrintPreview();
		}

		public override void ImportToExcel(object sender, EventArgs e)
		{
			// A null file name means no export happens.
			string strFile = LocalFunc.GetExcelFileName(this.iYear + "-集团成员企业报表.xls");
			if(strFile != null)
				LocalFunc.ExportToExcel(this.gridDef, strFile, "提示", MessageBoxIcon.Stop);
		}
	}
}
