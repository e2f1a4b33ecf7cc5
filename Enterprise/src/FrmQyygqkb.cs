/*
 * A yearly staffing summary grid for the current enterprise (Global.gstrQydm), loaded from and
 * saved to table qyygqkb. On load the year list is filled, and picking a year runs Query, which
 * reloads the grid template and copies stored values into rows 7–35, columns 3–30. Every cell edit
 * recomputes the total columns and total row through DataAccount. Save recomputes, validates with
 * CheckData, copies the grid into dsTemp and writes it back. dsTemp is the shared state: QueryData
 * fills or creates its rows, and Save only writes into rows already there.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
namespace Enterprise
{
	public class FrmQyygqkb : FrmCommon
	{
		/// <summary>
		/// Rows of qyygqkb for the chosen year and enterprise; DataTable row k matches grid row k +
		/// 7, and column cN matches grid column N + 2.
		/// </summary>
		private DataSet dsTemp;
		private Label label1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_nd;
		private FlexCell.Grid gridDef;
		private System.ComponentModel.Container components = null;
		public FrmQyygqkb()
		{
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmQyygqkb));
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
			this.cmbBoxEdit_nd.SelectedIndexChanged += new System.EventHandler(this.Query);
			// 
			// gridDef
			// 
			this.gridDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridDef.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridDef.CheckedImage")));
			this.gridDef.DefaultFont = new System.Drawing.Font("宋体", 9F);
			this.gridDef.EnableTabKey = false;
			this.gridDef.Font = new System.Drawing.Font("宋体", 9F);
			this.gridDef.Location = new System.Drawing.Point(8, 32);
			this.gridDef.Name = "gridDef";
			this.gridDef.Rows = 20;
			this.gridDef.Size = new System.Drawing.Size(640, 304);
			this.gridDef.TabIndex = 2;
			this.gridDef.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridDef.UncheckedImage")));
			this.gridDef.KeyDown += new FlexCell.Grid.KeyDownEventHandler(this.gridDef_KeyDown);
			this.gridDef.CellChange += new FlexCell.Grid.CellChangeEventHandler(this.gridDef_CellChange);
			// 
			// FrmQyygqkb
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
			this.Name = "FrmQyygqkb";
			this.ShowInTaskbar = false;
			this.Text = "企业用工情况年度汇总表";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmQyygqkb_Load);
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Adds each nd value from d_nd to the list, then picks the default year: a stat month
		/// below 11 selects giStatYear − 1, and month 11 or 12 selects giStatYear itself.
		/// </summary>
		private void IntializeNd()
		{
			DataSet dsNd;
            dsNd = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd","nd");
            this.cmbBoxEdit_nd.Properties.Items.Clear();
			for(int i = 0;i<dsNd.Tables["nd"].Rows.Count;i++)
			{
				this.cmbBoxEdit_nd.Properties.Items.Add(dsNd.Tables["nd"].Rows[i]["nd"].ToString());
			}
			if(Global.giStatMonth<11)
				this.cmbBoxEdit_nd.Text = Convert.ToString(Global.giStatYear -1);
			else
				this.cmbBoxEdit_nd.Text = Global.giStatYear.ToString();
		}

		private bool CheckData()
		{
			// Each of rows 7 to 35 must have its gender total (col 3) equal to the age total (col
			// 6), the household total (col 13) and the education total (col 18). For example, 10 /
			// 10 / 10 / 9 fails at col 18.
			for(int i=0;i<29;i++)
			{
				// These three equality checks compare cell Text, so two totals that DataAccount
				// blanked for being zero count as equal.
				if(this.gridDef.Cell(i+7,3).Text != this.gridDef.Cell(i+7,6).Text)
				{
					MessageBox.Show("第"+Convert.ToString(i+7)+"行“性别、年龄、户籍情况、学历的合计”项均要相等！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.gridDef.Cell(i+7,7).SetFocus();
					return false;
				}
				if(this.gridDef.Cell(i+7,3).Text != this.gridDef.Cell(i+7,13).Text)
				{
					MessageBox.Show("第"+Convert.ToString(i+7)+"行“性别、年龄、户籍情况、学历的合计”项均要相等！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.gridDef.Cell(i+7,13).SetFocus();
					return false;
				}
				if(this.gridDef.Cell(i+7,3).Text != this.gridDef.Cell(i+7,18).Text)
				{
					MessageBox.Show("第"+Convert.ToString(i+7)+"行“性别、年龄、户籍情况、学历的合计”项均要相等！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.gridDef.Cell(i+7,19).SetFocus();
					return false;
				}
				// Household total may exceed, but not fall below, the sum of columns 14–17, e.g.
				// 10 against 4+3+2+2 = 11 fails.
				if(this.gridDef.Cell(i+7,13).IntegerValue <this.gridDef.Cell(i+7,14).IntegerValue+this.gridDef.Cell(i+7,15).IntegerValue+this.gridDef.Cell(i+7,16).IntegerValue+this.gridDef.Cell(i+7,17).IntegerValue)
				{
					MessageBox.Show("第"+Convert.ToString(i+7)+"行“户籍情况的合计”项不能小于“本县、本市、本省外市、非江苏省”项之和！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.gridDef.Cell(i+7,13).SetFocus();
					return false;
				}
				// The title total in column 26 must not exceed the gender total in column 3.
				if(this.gridDef.Cell(i+7,3).IntegerValue <this.gridDef.Cell(i+7,26).IntegerValue)
				{
					MessageBox.Show("第"+Convert.ToString(i+7)+"行“职称合计”不能大于同行“性别合计”！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.gridDef.Cell(i+7,26).SetFocus();
					return false;
				}
				// Column 29 must be at least column 30 in the same row.
				if(this.gridDef.Cell(i+7,29).IntegerValue <this.gridDef.Cell(i+7,30).IntegerValue)
				{
					MessageBox.Show("第"+Convert.ToString(i+7)+"行“职称（高级）”不能小于“职称（高级→其中：正高级）”！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.gridDef.Cell(i+7,29).SetFocus();
					return false;
				}
			}
			// Past the per-row loop, these checks compare column-3 totals of fixed rows, where a
			// parent row must be at least the sum of its child rows, e.g. row 10 ≥ row 11 + row
			// 12.
			if(this.gridDef.Cell(10,3).IntegerValue <this.gridDef.Cell(11,3).IntegerValue+this.gridDef.Cell(12,3).IntegerValue)
			{
				MessageBox.Show("工程技术人员合计不能小于\n一级建造师合计与二级建造师合计之和！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(10,3).SetFocus();
				return false;
			}
			if(this.gridDef.Cell(13,3).IntegerValue <this.gridDef.Cell(14,3).IntegerValue+this.gridDef.Cell(15,3).IntegerValue+this.gridDef.Cell(16,3).IntegerValue)
			{
				MessageBox.Show("会计人员合计不能小于高级会计师合计、\n会计师合计、助理会计师合计之和！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(13,3).SetFocus();
				return false;
			}
			if(this.gridDef.Cell(13,3).IntegerValue <this.gridDef.Cell(17,3).IntegerValue)
			{
				MessageBox.Show("会计人员合计不能小于注册会计师合计！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(13,3).SetFocus();
				return false;
			}
			if(this.gridDef.Cell(18,3).IntegerValue <this.gridDef.Cell(19,3).IntegerValue+this.gridDef.Cell(20,3).IntegerValue+this.gridDef.Cell(21,3).IntegerValue)
			{
				MessageBox.Show("统计人员合计不能小于高级统计师合计、统计师合计、\n助理统计师合计之和！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(18,3).SetFocus();
				return false;
			}
			if(this.gridDef.Cell(25,3).IntegerValue <this.gridDef.Cell(26,3).IntegerValue)
			{
				MessageBox.Show("本企业聘用合计不能小于持证上岗合计！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(25,3).SetFocus();
				return false;
			}
			if(this.gridDef.Cell(26,3).IntegerValue <this.gridDef.Cell(27,3).IntegerValue+this.gridDef.Cell(28,3).IntegerValue+this.gridDef.Cell(29,3).IntegerValue)
			{
				MessageBox.Show("持证上岗合计不能小于技师合计、高级技工合计、\n中级技工合计之和！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(26,3).SetFocus();
				return false;
			}
			if(this.gridDef.Cell(30,3).IntegerValue <this.gridDef.Cell(31,3).IntegerValue)
			{
				MessageBox.Show("专用分包企业聘用合计不能小于其中：持证上岗合计！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(30,3).SetFocus();
				return false;
			}
			if(this.gridDef.Cell(32,3).IntegerValue <this.gridDef.Cell(33,3).IntegerValue+this.gridDef.Cell(34,3).IntegerValue+this.gridDef.Cell(35,3).IntegerValue)
			{
				MessageBox.Show("使用劳务企业劳务人员合计不能小于持证上岗合计、\n高级技工合计、中级技工合计之和！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.gridDef.Cell(32,3).SetFocus();
				return false;
			}
			// For each column 3–30, row 8 must be at least the sum of rows 9, 10, 13, 18, 22 and
			// 23.
			for(int i=3;i<31;i++)
			{
				if(this.gridDef.Cell(8,i).IntegerValue <this.gridDef.Cell(9,i).IntegerValue+this.gridDef.Cell(10,i).IntegerValue+this.gridDef.Cell(13,i).IntegerValue+this.gridDef.Cell(18,i).IntegerValue+this.gridDef.Cell(22,i).IntegerValue+this.gridDef.Cell(23,i).IntegerValue)
				{
					MessageBox.Show("管理人员相应项不能小于1，2，3，4，5，6，相应项之和！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.gridDef.Cell(8,i).SetFocus();
					return false;
				}
			}
			// Reached only when every check passed; the first failing check shows its message,
			// focuses a cell and returns false.
			return true;
		}


		/// <summary>
		/// For rows 8–35, column 3 = cols 4+5, column 6 = cols 7–12, column 18 = cols 19–25 and
		/// column 26 = cols 27–29; a zero sum is written as empty text, e.g. 6 and 4 give "10", 0
		/// and 0 give "". Column 13 is not computed here.
		/// </summary>
		private void DataAccount()
		{
			for(int i = 8;i<36;i++)
			{
				if(this.gridDef.Cell(i,4).IntegerValue+this.gridDef.Cell(i,5).IntegerValue == 0)
					this.gridDef.Cell(i,3).Text = string.Empty;
				else
            		this.gridDef.Cell(i,3).Text = Convert.ToString(this.gridDef.Cell(i,4).IntegerValue+this.gridDef.Cell(i,5).IntegerValue);
				if(this.gridDef.Cell(i,7).IntegerValue+this.gridDef.Cell(i,8).IntegerValue+this.gridDef.Cell(i,9).IntegerValue+this.gridDef.Cell(i,10).IntegerValue+this.gridDef.Cell(i,11).IntegerValue+this.gridDef.Cell(i,12).IntegerValue == 0)
					this.gridDef.Cell(i,6).Text = string.Empty;
				else
				    this.gridDef.Cell(i,6).Text = Convert.ToString(this.gridDef.Cell(i,7).IntegerValue+this.gridDef.Cell(i,8).IntegerValue+this.gridDef.Cell(i,9).IntegerValue+this.gridDef.Cell(i,10).IntegerValue+this.gridDef.Cell(i,11).IntegerValue+this.gridDef.Cell(i,12).IntegerValue);
				if(this.gridDef.Cell(i,19).IntegerValue+this.gridDef.Cell(i,20).IntegerValue+this.gridDef.Cell(i,21).IntegerValue+this.gridDef.Cell(i,22).IntegerValue+this.gridDef.Cell(i,23).IntegerValue+this.gridDef.Cell(i,24).IntegerValue+this.gridDef.Cell(i,25).IntegerValue == 0)
					this.gridDef.Cell(i,18).Text = string.Empty;
				else
					this.gridDef.Cell(i,18).Text = Convert.ToString(this.gridDef.Cell(i,19).IntegerValue+this.gridDef.Cell(i,20).IntegerValue+this.gridDef.Cell(i,21).IntegerValue+this.gridDef.Cell(i,22).IntegerValue+this.gridDef.Cell(i,23).IntegerValue+this.gridDef.Cell(i,24).IntegerValue+this.gridDef.Cell(i,25).IntegerValue);
				if(this.gridDef.Cell(i,27).IntegerValue+this.gridDef.Cell(i,28).IntegerValue+this.gridDef.Cell(i,29).IntegerValue == 0)
					this.gridDef.Cell(i,26).Text = string.Empty;
				else
				    this.gridDef.Cell(i,26).Text = Convert.ToString(this.gridDef.Cell(i,27).IntegerValue+this.gridDef.Cell(i,28).IntegerValue+this.gridDef.Cell(i,29).IntegerValue);
			}
			// Row 7 for columns 3–30 is row 8 + row 24; this runs after the row loop so it adds
			// the freshly computed row totals.
			for(int i = 3; i < 31;i++)
			{
				if(this.gridDef.Cell(8,i).IntegerValue+this.gridDef.Cell(24,i).IntegerValue == 0)
					this.gridDef.Cell(7,i).Text = string.Empty;
				else
					this.gridDef.Cell(7,i).Text = Convert.ToString(this.gridDef.Cell(8,i).IntegerValue+this.gridDef.Cell(24,i).IntegerValue);
			}
		}

		private void QueryData()
		{
			// Reloads the layout from the template file before filling, so the grid does not mix
			// in values from the previously shown year.
			this.gridDef.OpenFile(Application.StartupPath+"\\Report\\qyygqkb.flx");
			string sFeildName;
			int nd;
			// If the combo text is not a number, nd stays 0.
			int.TryParse(cmbBoxEdit_nd.Text, out nd);
            // Only this enterprise's rows; ordering by p_rylx ties each category to a fixed grid
            // row: DataTable row k is shown in grid row k + 7.
            dsTemp = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyygqkb WHERE p_nd = " + nd.ToString() +" AND p_qydm = ? ORDER BY p_rylx","qyygqkb", Global.gstrQydm);
			if(dsTemp.Tables["qyygqkb"].Rows.Count>0)
			{
                // Reads Rows[0] to Rows[28], so 29 stored rows are expected whenever any exist.
                for (int i = 7; i <= 35; i++)
                {
                    for (int j = 3; j <= 30; j++)
                    {
                        // Grid column j maps to field c(j−2): column 3 is c1 and column 30 is c28.
                        sFeildName = "c" + Convert.ToString(j - 2);
                        // A stored "0" is shown as an empty cell, matching DataAccount's
                        // zero-as-empty display.
                        if (dsTemp.Tables["qyygqkb"].Rows[i - 7][sFeildName].ToString() == "0")
                            this.gridDef.Cell(i, j).Text = string.Empty;
                        else
                            this.gridDef.Cell(i, j).Text = dsTemp.Tables["qyygqkb"].Rows[i - 7][sFeildName].ToString();
                    }
                }
			}
            else if (dsTemp.Tables["qyygqkb"].Rows.Count == 0) 
            {
                // With no stored rows, 29 new rows with p_rylx 1 to 29 are added to dsTemp so Save
                // has rows to fill; the grid keeps the template's contents.
                for (int i = 0; i < 29; i++)
                {
                    DataRow rw = dsTemp.Tables["qyygqkb"].NewRow();
                    // Convert.ToInt32 throws a FormatException if the combo text is not numeric.
                    rw["p_nd"] = Convert.ToInt32(cmbBoxEdit_nd.Text);
                    rw["p_qydm"] = Global.gstrQydm;
                    rw["p_rylx"] = i + 1;
                    dsTemp.Tables["qyygqkb"].Rows.Add(rw);
                }
            }
			RptTW();
		}

		/// <summary>
		/// Fills the header and footer: company name, responsible person, filler and phone from the
		/// first frdwxx row if one exists, then the period text and today's date.
		/// </summary>
		private void RptTW()
		{
            DataSet dsFrdwxx = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx WHERE p_qydm = '" + (Global.gstrQydm ?? string.Empty).Replace("'", "''") + "' ","frdwxx");
			if(dsFrdwxx.Tables["frdwxx"].Rows.Count>0)
			{
				this.gridDef.Cell(2,2).Text = dsFrdwxx.Tables["frdwxx"].Rows[0]["qymc"].ToString();
				this.gridDef.Cell(37,2).Text = dsFrdwxx.Tables["frdwxx"].Rows[0]["dwfzr"].ToString();
				this.gridDef.Cell(37,9).Text = dsFrdwxx.Tables["frdwxx"].Rows[0]["tbr"].ToString();
				this.gridDef.Cell(37,18).Text = dsFrdwxx.Tables["frdwxx"].Rows[0]["tbrdh"].ToString();
			}
			// For year text Y this writes "Y年1-12月", the whole year.
			this.gridDef.Cell(2,11).Text = cmbBoxEdit_nd.Text+"年1-12月";
			// Month and day are not zero-padded, e.g. month 3 day 7 ends in "-3-7".
			this.gridDef.Cell(37,26).Text = System.DateTime.Now.Date.Year+"-"+System.DateTime.Now.Date.Month+"-"+System.DateTime.Now.Date.Day;
		}


		/// <summary>
		/// Also runs when the year combo's selection changes, through the handler set in
		/// InitializeComponent.
		/// </summary>
		public override void Query(object sender, EventArgs e)
		{
			this.QueryData();
		}

		public override void Print(object sender, EventArgs e)
		{
			this.gridDef.PageSetup.BlackAndWhite = true;
			this.gridDef.PrintPreview();
		}

		public override void Save(object sender, EventArgs e)
		{
			// Totals are recomputed first so CheckData validates the sums that will be stored.
			this.DataAccount();
			if(!this.CheckData())
				return;
            string sFeildName;
            for (int i = 7; i <= 35; i++)
            {
                for (int j = 3; j <= 30; j++)
                {
                    sFeildName = "c" + Convert.ToString(j - 2);
                    // Every cell of rows 7–35, columns 3–30 is written as its IntegerValue,
                    // including the computed totals.
                    dsTemp.Tables["qyygqkb"].Rows[i - 7][sFeildName] = this.gridDef.Cell(i, j).IntegerValue;
                }
            }
            // The WHERE 1 = 2 select matches no rows in SQL; the rows written come from dsTemp.
            Global.ConnTjbb.Update("SELECT * FROM qyygqkb WHERE 1 = 2", "qyygqkb", dsTemp);
			MessageBox.Show("数据保存成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void FrmQyygqkb_Load(object sender, System.EventArgs e)
		{
			this.IntializeNd();
		}

		private void gridDef_CellChange(object Sender, FlexCell.Grid.CellChangeEventArgs e)
		{
			// Any single cell change recomputes all totals in the grid.
			this.DataAccount();
		}

		/// <summary>
		/// Enter moves focus through the data cells: past column 30 to column 4 of the next row,
		/// rightwards inside rows 8–35, from below row 35 to row 8 of the next column, and from
		/// (35,30) back to (8,4).
		/// </summary>
		private void gridDef_KeyDown(object Sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter) 
			{   
				int row;
				int col;
				row=this.gridDef.Selection.FirstRow;
				col=this.gridDef.Selection.FirstCol; 
				if(col>=30&&row<35)
				{
					row=row+1;
					col=4;
				}
				else if(col<30&&row<=35&&row>=8)
					col++;
				else if(col<30&&row>35)
				{
					row=8;
					col=col+1;
				}
				else if(col==30&&row==35)
				{
					row=8;
					col=4;
				}
				// Skips locked cells to the right, wrapping past column 30 to column 4 of the next
				// row, e.g. from (8,30) to (9,4), then to (9,5) if (9,4) is locked. A row outside
				// 8–35 restarts at row 8, column 3 + 1 = 4.
				while(this.gridDef.Cell(row,col).Locked)
				{
					if(row>35||row<8)
					{
						row=8;
						col=3;
					}
					col++;
					if(col>30)   
					{
						row=row+1;
						col=4;
					}
				}
				this.gridDef.Cell(row,col).SetFocus();
				// Marks the key as handled so the grid's own Enter behaviour does not also run.
				e.Handled=true;
			}
		}
	}
}
