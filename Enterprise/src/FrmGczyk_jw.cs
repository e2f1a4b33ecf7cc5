/*
 * Lets the user view and edit one project's twelve monthly rows of output and average headcount
 * for a chosen year, stored in gczyqk_jw. The constructor reads the project's opening and closing
 * dates from gck_jw. Those dates limit the years the combo box accepts and the months the grid
 * lets the user focus and shades. Editing an output or headcount cell makes CalculateData rewrite
 * the running total or running average from that month to December, and leaving a filled row saves
 * the dataset. A year change or a close with unsaved edits first forces that save and is cancelled
 * if the save does not happen.
 */
namespace Enterprise
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.Data.OleDb;
using FlexCell;
using SparkSoft.Data;
using ICSharpCode.SharpZipLib.Zip;

	/// <summary>
	/// FrmGczyk_jw 的摘要说明。
	/// </summary>
	public class FrmGczyk_jw : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Label lbNf;
		private DevExpress.XtraEditors.ComboBoxEdit cmb_Nf;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraGrid.GridControl gridControlGczyk;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewGczyk;
		private DevExpress.XtraGrid.Columns.GridColumn p_qydm;
		private DevExpress.XtraGrid.Columns.GridColumn p_gcbh;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_gcbh;
		private DevExpress.XtraGrid.Columns.GridColumn p_nd;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_nd;
		private DevExpress.XtraGrid.Columns.GridColumn p_yf;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_yf;
		private DevExpress.XtraGrid.Columns.GridColumn p_qyzdm;
		private DevExpress.XtraGrid.Columns.GridColumn bycz;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_bycz;
		private DevExpress.XtraGrid.Columns.GridColumn ljcz;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_ljcz;
		private DevExpress.XtraGrid.Columns.GridColumn ldsclrs;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_ldsclrs;
		private DevExpress.XtraGrid.Columns.GridColumn ljldsclrs;
		private DevExpress.XtraGrid.Columns.GridColumn xxjd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.TextEdit txtQdhte;
		private DevExpress.XtraEditors.TextEdit txtZkgljcz;
		private DevExpress.XtraEditors.TextEdit txtJzhte;
		private DevExpress.XtraEditors.TextEdit txtHtJgrq;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.TextEdit txtTzje;
		private DevExpress.XtraEditors.TextEdit txtWnwcgzl;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.TextEdit txtAzsbjz;
		private DevExpress.XtraEditors.TextEdit txtFbhte;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Set along with CellChangeZyk on each cell edit, and forced true before a year change or
		/// a close. It allows one "incomplete row" prompt, and FocusedRowChanged clears it when it
		/// shows that prompt.
		/// </summary>
		public bool ChangeRow = false;
		/// <summary>
		/// Set to true each time a year's rows are loaded into the grid.
		/// </summary>
		public bool ChangePage = false;
		/// <summary>
		/// Holds the current year's rows as bound to the grid. Grid edits land here, and the whole
		/// set is passed to Update when saving.
		/// </summary>
		DataSet dsGczyqk = null;
		int iYear = 0;	//财务年度
		int iYearOpen = 0;	//开工年度
		int iMonthOpen = 0;	//开工月份
		int iYearClosed = 0;	//竣工年度
		int iMonthClosed = 0;	//竣工月份
		int iTzje = 0;
		int iQdhte = 0;
		String strGcbh = String.Empty;
		private String strSjkgrq=String.Empty;	//实际开工日期
		/// <summary>
		/// True while the grid holds edits not yet written to the database. It gates the save on
		/// row change, the year change and the close prompt.
		/// </summary>
		private bool CellChangeZyk = false;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// argJe is read at indexes 0 to 6, so it must hold at least seven amounts.
		/// </summary>
		public FrmGczyk_jw(String argGcbh, int argNd, int argYf, int[] argJe, string argHtjgrq)
		{
			InitializeComponent();
			
			strGcbh = argGcbh;
			// Both the opening date and the closing date must convert to dates. An empty or
			// malformed value throws here, before the form is shown.
			strSjkgrq = Global.ConnTjbb.ExeSqlForString("SELECT sjkgrq FROM gck_jw WHERE p_gcbh = '"+EscapeSql(strGcbh)+"'");
			DateTime sjkgrq = Convert.ToDateTime(strSjkgrq);
			iYearOpen = sjkgrq.Year;
			iMonthOpen = sjkgrq.Month;
			String strJgrq = Global.ConnTjbb.ExeSqlForString("SELECT jgrq_hide FROM gck_jw WHERE p_gcbh = '"+EscapeSql(strGcbh)+"'");
			DateTime jgrq = Convert.ToDateTime(strJgrq);
			iYearClosed = jgrq.Year;
			iMonthClosed = jgrq.Month;
			if(iYearClosed!=9999)
			{
				for(int i=iYearOpen;i<=iYearClosed;i++)
					cmb_Nf.Properties.Items.Add(i);
			}
			else
			{
				for(int i=iYearOpen;i<=2010;i++)
					cmb_Nf.Properties.Items.Add(i);
			}
			// Holds this value only until the year selection below runs cmb_Nf_EditValueChanged,
			// which sets iYear from the combo box text.
			iYear = iYearOpen;
			// Assigning Text raises the combo box's change events. EditValueChanged then loads the
			// year's grid through FormatGridView, or resets Text when argNd lies outside the
			// opening-to-closing range.
			cmb_Nf.Text = argNd.ToString();
			// The caller's month is 1-based, while grid rows are 0-based.
			gridViewGczyk.FocusedRowHandle = argYf - 1;
			// If the focus change above raised FocusedRowChanged, ReWriteTxtEdit has already
			// filled txtZkgljcz and txtJzhte while iQdhte and iTzje were still 0. The caller's
			// figures assigned here replace that text.
			txtQdhte.Text = argJe[0].ToString();
			txtZkgljcz.Text = argJe[1].ToString();
			txtJzhte.Text = argJe[2].ToString();
			txtTzje.Text = argJe[3].ToString();
			// The signed amount and the adjustment are kept as ints because ReWriteTxtEdit
			// recomputes the carried-over amount from them on every row change.
			iQdhte = argJe[0];
			iTzje = argJe[3];
			txtWnwcgzl.Text = argJe[4].ToString();
			txtHtJgrq.Text = argHtjgrq;	//合同竣工日期
			txtFbhte.Text=argJe[5].ToString();		//分包合同额
			txtAzsbjz.Text=argJe[6].ToString();
			// InitNd clears the year list built above and refills it from table d_nd, so the
			// choices shown are that table's rows. EditValueChanged still rejects years outside
			// the project's range.
			this.InitNd();
			this.label9.Text="特别提示：跨年工程请录入1、2月份的产值与人数！否则只录入3月份本月平均人数的话，3月份累计平均人数变成了本月人数除以3，全年累计平均人数变成了10个月的平均人数之和除以12！";
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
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
			ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmGczyk_jw));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.label9 = new System.Windows.Forms.Label();
			this.cmb_Nf = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lbNf = new System.Windows.Forms.Label();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.txtAzsbjz = new DevExpress.XtraEditors.TextEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.txtFbhte = new DevExpress.XtraEditors.TextEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.txtWnwcgzl = new DevExpress.XtraEditors.TextEdit();
			this.txtTzje = new DevExpress.XtraEditors.TextEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtHtJgrq = new DevExpress.XtraEditors.TextEdit();
			this.txtJzhte = new DevExpress.XtraEditors.TextEdit();
			this.txtZkgljcz = new DevExpress.XtraEditors.TextEdit();
			this.txtQdhte = new DevExpress.XtraEditors.TextEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.gridControlGczyk = new DevExpress.XtraGrid.GridControl();
			this.gridViewGczyk = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.p_qydm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.p_gcbh = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TextEdit_gcbh = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.p_nd = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TextEdit_nd = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.p_yf = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TextEdit_yf = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.p_qyzdm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.bycz = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TextEdit_bycz = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.ljcz = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TextEdit_ljcz = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.ldsclrs = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TextEdit_ldsclrs = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.ljldsclrs = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xxjd = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmb_Nf.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAzsbjz.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFbhte.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWnwcgzl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTzje.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHtJgrq.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtJzhte.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtZkgljcz.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtQdhte.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlGczyk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewGczyk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_gcbh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_nd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_yf)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_bycz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_ljcz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_ldsclrs)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.label9);
			this.panelControl1.Controls.Add(this.cmb_Nf);
			this.panelControl1.Controls.Add(this.lbNf);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.LookAndFeel.SkinName = "Liquid Sky";
			this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControl1.LookAndFeel.UseWindowsXPTheme = false;
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(622, 44);
			this.panelControl1.TabIndex = 8;
			this.panelControl1.Text = "panelControl1";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F);
			this.label9.ForeColor = System.Drawing.Color.Red;
			this.label9.Location = new System.Drawing.Point(104, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(512, 32);
			this.label9.TabIndex = 11;
			this.label9.Text = "label9";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmb_Nf
			// 
			this.cmb_Nf.EditValue = "";
			this.cmb_Nf.Location = new System.Drawing.Point(39, 10);
			this.cmb_Nf.Name = "cmb_Nf";
			this.cmb_Nf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmb_Nf.Properties.Items.AddRange(new object[] {
																   "2001",
																   "2002",
																   "2003",
																   "2004",
																   "2005",
																   "2006",
																   "2007",
																   "2008",
																   "2009",
																   "2010"});
			this.cmb_Nf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmb_Nf.Size = new System.Drawing.Size(57, 21);
			this.cmb_Nf.TabIndex = 10;
			this.cmb_Nf.EditValueChanged += new System.EventHandler(this.cmb_Nf_EditValueChanged);
			this.cmb_Nf.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cmb_Nf_EditValueChanging);
			// 
			// lbNf
			// 
			this.lbNf.Location = new System.Drawing.Point(5, 12);
			this.lbNf.Name = "lbNf";
			this.lbNf.Size = new System.Drawing.Size(36, 18);
			this.lbNf.TabIndex = 9;
			this.lbNf.Text = "年份";
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.txtAzsbjz);
			this.panelControl2.Controls.Add(this.label7);
			this.panelControl2.Controls.Add(this.txtFbhte);
			this.panelControl2.Controls.Add(this.label8);
			this.panelControl2.Controls.Add(this.txtWnwcgzl);
			this.panelControl2.Controls.Add(this.txtTzje);
			this.panelControl2.Controls.Add(this.label6);
			this.panelControl2.Controls.Add(this.label5);
			this.panelControl2.Controls.Add(this.txtHtJgrq);
			this.panelControl2.Controls.Add(this.txtJzhte);
			this.panelControl2.Controls.Add(this.txtZkgljcz);
			this.panelControl2.Controls.Add(this.txtQdhte);
			this.panelControl2.Controls.Add(this.label4);
			this.panelControl2.Controls.Add(this.label3);
			this.panelControl2.Controls.Add(this.label2);
			this.panelControl2.Controls.Add(this.label1);
			this.panelControl2.Location = new System.Drawing.Point(0, 352);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(622, 112);
			this.panelControl2.TabIndex = 9;
			this.panelControl2.Text = "panelControl2";
			// 
			// txtAzsbjz
			// 
			this.txtAzsbjz.EditValue = "";
			this.txtAzsbjz.Location = new System.Drawing.Point(458, 37);
			this.txtAzsbjz.Name = "txtAzsbjz";
			this.txtAzsbjz.Properties.Enabled = false;
			this.txtAzsbjz.Size = new System.Drawing.Size(157, 21);
			this.txtAzsbjz.TabIndex = 15;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(318, 41);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(140, 16);
			this.label7.TabIndex = 14;
			this.label7.Text = "机电设备价值（千美元）";
			// 
			// txtFbhte
			// 
			this.txtFbhte.EditValue = "";
			this.txtFbhte.Location = new System.Drawing.Point(159, 37);
			this.txtFbhte.Name = "txtFbhte";
			this.txtFbhte.Properties.Enabled = false;
			this.txtFbhte.Size = new System.Drawing.Size(157, 21);
			this.txtFbhte.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 41);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(132, 16);
			this.label8.TabIndex = 12;
			this.label8.Text = "分包合同额（千美元）";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtWnwcgzl
			// 
			this.txtWnwcgzl.EditValue = "";
			this.txtWnwcgzl.Location = new System.Drawing.Point(159, 63);
			this.txtWnwcgzl.Name = "txtWnwcgzl";
			this.txtWnwcgzl.Properties.Enabled = false;
			this.txtWnwcgzl.Size = new System.Drawing.Size(157, 21);
			this.txtWnwcgzl.TabIndex = 11;
			// 
			// txtTzje
			// 
			this.txtTzje.EditValue = "";
			this.txtTzje.Location = new System.Drawing.Point(458, 12);
			this.txtTzje.Name = "txtTzje";
			this.txtTzje.Properties.Enabled = false;
			this.txtTzje.Size = new System.Drawing.Size(157, 21);
			this.txtTzje.TabIndex = 10;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(318, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(140, 16);
			this.label6.TabIndex = 9;
			this.label6.Text = "调 整 金 额（千美元）";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(4, 67);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(156, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "往年完成工作量（千美元）";
			// 
			// txtHtJgrq
			// 
			this.txtHtJgrq.EditValue = "";
			this.txtHtJgrq.Location = new System.Drawing.Point(458, 87);
			this.txtHtJgrq.Name = "txtHtJgrq";
			this.txtHtJgrq.Properties.Enabled = false;
			this.txtHtJgrq.Size = new System.Drawing.Size(157, 21);
			this.txtHtJgrq.TabIndex = 7;
			// 
			// txtJzhte
			// 
			this.txtJzhte.EditValue = "";
			this.txtJzhte.Location = new System.Drawing.Point(159, 87);
			this.txtJzhte.Name = "txtJzhte";
			this.txtJzhte.Properties.Enabled = false;
			this.txtJzhte.Size = new System.Drawing.Size(157, 21);
			this.txtJzhte.TabIndex = 6;
			// 
			// txtZkgljcz
			// 
			this.txtZkgljcz.EditValue = "";
			this.txtZkgljcz.Location = new System.Drawing.Point(458, 63);
			this.txtZkgljcz.Name = "txtZkgljcz";
			this.txtZkgljcz.Properties.Enabled = false;
			this.txtZkgljcz.Size = new System.Drawing.Size(157, 21);
			this.txtZkgljcz.TabIndex = 5;
			// 
			// txtQdhte
			// 
			this.txtQdhte.EditValue = "";
			this.txtQdhte.Location = new System.Drawing.Point(159, 12);
			this.txtQdhte.Name = "txtQdhte";
			this.txtQdhte.Properties.Enabled = false;
			this.txtQdhte.Size = new System.Drawing.Size(157, 21);
			this.txtQdhte.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(318, 91);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(140, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "合 同 竣 工 日 期";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 91);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "当月结转合同额(千美元)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(318, 67);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(140, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "自开工累计产值(千美元)";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(132, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "签订合同额（千美元）";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelControl3
			// 
			this.panelControl3.Controls.Add(this.gridControlGczyk);
			this.panelControl3.Location = new System.Drawing.Point(0, 44);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(622, 308);
			this.panelControl3.TabIndex = 10;
			this.panelControl3.Text = "panelControl3";
			// 
			// gridControlGczyk
			// 
			this.gridControlGczyk.EmbeddedNavigator.Name = "";
			this.gridControlGczyk.Location = new System.Drawing.Point(2, 4);
			this.gridControlGczyk.LookAndFeel.SkinName = "Liquid Sky";
			this.gridControlGczyk.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.gridControlGczyk.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlGczyk.LookAndFeel.UseWindowsXPTheme = false;
			this.gridControlGczyk.MainView = this.gridViewGczyk;
			this.gridControlGczyk.Name = "gridControlGczyk";
			this.gridControlGczyk.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																													 this.TextEdit_gcbh,
																													 this.TextEdit_nd,
																													 this.TextEdit_yf,
																													 this.TextEdit_ljcz,
																													 this.TextEdit_bycz,
																													 this.TextEdit_ldsclrs});
			this.gridControlGczyk.Size = new System.Drawing.Size(618, 308);
			this.gridControlGczyk.TabIndex = 1;
			this.gridControlGczyk.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																											this.gridViewGczyk});
			// 
			// gridViewGczyk
			// 
			this.gridViewGczyk.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.Empty.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.EvenRow.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(59)), ((System.Byte)(133)), ((System.Byte)(195)));
			this.gridViewGczyk.Appearance.FixedLine.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(38)), ((System.Byte)(109)), ((System.Byte)(189)));
			this.gridViewGczyk.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(59)), ((System.Byte)(139)), ((System.Byte)(206)));
			this.gridViewGczyk.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.FocusedRow.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.GroupButton.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.GroupRow.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.GroupRow.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(201)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(201)), ((System.Byte)(254)));
			this.gridViewGczyk.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(105)), ((System.Byte)(170)), ((System.Byte)(225)));
			this.gridViewGczyk.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(155)), ((System.Byte)(215)));
			this.gridViewGczyk.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.HideSelectionRow.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.OddRow.Options.UseBorderColor = true;
			this.gridViewGczyk.Appearance.OddRow.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
			this.gridViewGczyk.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(155)), ((System.Byte)(215)));
			this.gridViewGczyk.Appearance.Preview.Options.UseFont = true;
			this.gridViewGczyk.Appearance.Preview.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.Row.ForeColor = System.Drawing.Color.Black;
			this.gridViewGczyk.Appearance.Row.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.Row.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.RowSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewGczyk.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(155)), ((System.Byte)(215)));
			this.gridViewGczyk.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridViewGczyk.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
			this.gridViewGczyk.Appearance.TopNewRow.Options.UseBackColor = true;
			this.gridViewGczyk.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewGczyk.Appearance.VertLine.Options.UseBackColor = true;
			this.gridViewGczyk.ColumnPanelRowHeight = 60;
			this.gridViewGczyk.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																								 this.p_qydm,
																								 this.p_gcbh,
																								 this.p_nd,
																								 this.p_yf,
																								 this.p_qyzdm,
																								 this.bycz,
																								 this.ljcz,
																								 this.ldsclrs,
																								 this.ljldsclrs,
																								 this.xxjd});
			this.gridViewGczyk.GridControl = this.gridControlGczyk;
			this.gridViewGczyk.GroupPanelText = "工程逐月库";
			this.gridViewGczyk.HorzScrollStep = 2;
			this.gridViewGczyk.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			this.gridViewGczyk.IndicatorWidth = 30;
			this.gridViewGczyk.Name = "gridViewGczyk";
			this.gridViewGczyk.OptionsMenu.EnableColumnMenu = false;
			this.gridViewGczyk.OptionsMenu.EnableFooterMenu = false;
			this.gridViewGczyk.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewGczyk.OptionsView.ColumnAutoWidth = false;
			this.gridViewGczyk.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewGczyk.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewGczyk.OptionsView.ShowGroupPanel = false;
			this.gridViewGczyk.OptionsView.ShowIndicator = false;
			this.gridViewGczyk.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			this.gridViewGczyk.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewGczyk_CellValueChanged);
			this.gridViewGczyk.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewGczyk_FocusedRowChanged);
			this.gridViewGczyk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewGczyk_KeyDown);
			this.gridViewGczyk.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewGczyk_CustomDrawCell);
			// 
			// p_qydm
			// 
			this.p_qydm.Caption = "gridColumn1";
			this.p_qydm.FieldName = "p_qydm";
			this.p_qydm.Name = "p_qydm";
			this.p_qydm.OptionsColumn.AllowMove = false;
			this.p_qydm.OptionsColumn.AllowSize = false;
			// 
			// p_gcbh
			// 
			this.p_gcbh.Caption = "工程编号";
			this.p_gcbh.ColumnEdit = this.TextEdit_gcbh;
			this.p_gcbh.FieldName = "p_gcbh";
			this.p_gcbh.Name = "p_gcbh";
			this.p_gcbh.OptionsColumn.AllowMove = false;
			this.p_gcbh.OptionsColumn.AllowSize = false;
			this.p_gcbh.OptionsFilter.AllowAutoFilter = false;
			this.p_gcbh.OptionsFilter.AllowFilter = false;
			this.p_gcbh.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.p_gcbh.Width = 100;
			// 
			// TextEdit_gcbh
			// 
			this.TextEdit_gcbh.AutoHeight = false;
			this.TextEdit_gcbh.Enabled = false;
			this.TextEdit_gcbh.Name = "TextEdit_gcbh";
			this.TextEdit_gcbh.ReadOnly = true;
			// 
			// p_nd
			// 
			this.p_nd.Caption = "年度";
			this.p_nd.ColumnEdit = this.TextEdit_nd;
			this.p_nd.FieldName = "p_nd";
			this.p_nd.Name = "p_nd";
			this.p_nd.OptionsColumn.AllowEdit = false;
			this.p_nd.OptionsColumn.AllowMove = false;
			this.p_nd.OptionsColumn.AllowSize = false;
			this.p_nd.OptionsColumn.ReadOnly = true;
			this.p_nd.OptionsFilter.AllowAutoFilter = false;
			this.p_nd.OptionsFilter.AllowFilter = false;
			this.p_nd.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.p_nd.Width = 60;
			// 
			// TextEdit_nd
			// 
			this.TextEdit_nd.AutoHeight = false;
			this.TextEdit_nd.Enabled = false;
			this.TextEdit_nd.Name = "TextEdit_nd";
			// 
			// p_yf
			// 
			this.p_yf.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
			this.p_yf.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
			this.p_yf.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
			this.p_yf.AppearanceCell.Options.UseBackColor = true;
			this.p_yf.AppearanceCell.Options.UseBorderColor = true;
			this.p_yf.AppearanceHeader.Options.UseTextOptions = true;
			this.p_yf.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.p_yf.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.p_yf.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.p_yf.Caption = "月份";
			this.p_yf.ColumnEdit = this.TextEdit_yf;
			this.p_yf.FieldName = "p_yf";
			this.p_yf.Name = "p_yf";
			this.p_yf.OptionsColumn.AllowEdit = false;
			this.p_yf.OptionsColumn.AllowFocus = false;
			this.p_yf.OptionsColumn.AllowMove = false;
			this.p_yf.OptionsColumn.AllowSize = false;
			this.p_yf.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.p_yf.OptionsColumn.ReadOnly = true;
			this.p_yf.OptionsFilter.AllowAutoFilter = false;
			this.p_yf.OptionsFilter.AllowFilter = false;
			this.p_yf.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.p_yf.Visible = true;
			this.p_yf.VisibleIndex = 0;
			this.p_yf.Width = 40;
			// 
			// TextEdit_yf
			// 
			this.TextEdit_yf.AutoHeight = false;
			this.TextEdit_yf.Enabled = false;
			this.TextEdit_yf.Name = "TextEdit_yf";
			// 
			// p_qyzdm
			// 
			this.p_qyzdm.Caption = "企业子代码";
			this.p_qyzdm.FieldName = "p_qyzdm";
			this.p_qyzdm.Name = "p_qyzdm";
			this.p_qyzdm.OptionsColumn.AllowMove = false;
			this.p_qyzdm.OptionsColumn.AllowSize = false;
			// 
			// bycz
			// 
			this.bycz.AppearanceHeader.Options.UseTextOptions = true;
			this.bycz.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bycz.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.bycz.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.bycz.Caption = "本月产值        （千美元）";
			this.bycz.ColumnEdit = this.TextEdit_bycz;
			this.bycz.FieldName = "bycz";
			this.bycz.Name = "bycz";
			this.bycz.OptionsColumn.AllowMove = false;
			this.bycz.OptionsColumn.AllowSize = false;
			this.bycz.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.bycz.OptionsFilter.AllowAutoFilter = false;
			this.bycz.OptionsFilter.AllowFilter = false;
			this.bycz.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.bycz.Visible = true;
			this.bycz.VisibleIndex = 1;
			this.bycz.Width = 127;
			// 
			// TextEdit_bycz
			// 
			this.TextEdit_bycz.AutoHeight = false;
			this.TextEdit_bycz.Name = "TextEdit_bycz";
			// 
			// ljcz
			// 
			this.ljcz.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
			this.ljcz.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
			this.ljcz.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
			this.ljcz.AppearanceCell.Options.UseBackColor = true;
			this.ljcz.AppearanceCell.Options.UseBorderColor = true;
			this.ljcz.AppearanceHeader.Options.UseTextOptions = true;
			this.ljcz.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ljcz.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ljcz.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.ljcz.Caption = "自年初累计产值    （千美元）";
			this.ljcz.ColumnEdit = this.TextEdit_ljcz;
			this.ljcz.FieldName = "ljcz";
			this.ljcz.Name = "ljcz";
			this.ljcz.OptionsColumn.AllowEdit = false;
			this.ljcz.OptionsColumn.AllowFocus = false;
			this.ljcz.OptionsColumn.AllowMove = false;
			this.ljcz.OptionsColumn.AllowSize = false;
			this.ljcz.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.ljcz.OptionsColumn.ReadOnly = true;
			this.ljcz.OptionsFilter.AllowAutoFilter = false;
			this.ljcz.OptionsFilter.AllowFilter = false;
			this.ljcz.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.ljcz.Visible = true;
			this.ljcz.VisibleIndex = 2;
			this.ljcz.Width = 125;
			// 
			// TextEdit_ljcz
			// 
			this.TextEdit_ljcz.AutoHeight = false;
			this.TextEdit_ljcz.Enabled = false;
			this.TextEdit_ljcz.Name = "TextEdit_ljcz";
			this.TextEdit_ljcz.ReadOnly = true;
			// 
			// ldsclrs
			// 
			this.ldsclrs.AppearanceHeader.Options.UseTextOptions = true;
			this.ldsclrs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ldsclrs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ldsclrs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.ldsclrs.Caption = "建筑业劳动生产率平均人数        （人）";
			this.ldsclrs.ColumnEdit = this.TextEdit_ldsclrs;
			this.ldsclrs.FieldName = "ldsclrs";
			this.ldsclrs.Name = "ldsclrs";
			this.ldsclrs.OptionsColumn.AllowMove = false;
			this.ldsclrs.OptionsColumn.AllowSize = false;
			this.ldsclrs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.ldsclrs.OptionsFilter.AllowAutoFilter = false;
			this.ldsclrs.OptionsFilter.AllowFilter = false;
			this.ldsclrs.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.ldsclrs.Visible = true;
			this.ldsclrs.VisibleIndex = 3;
			this.ldsclrs.Width = 117;
			// 
			// TextEdit_ldsclrs
			// 
			this.TextEdit_ldsclrs.AutoHeight = false;
			this.TextEdit_ldsclrs.Name = "TextEdit_ldsclrs";
			// 
			// ljldsclrs
			// 
			this.ljldsclrs.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
			this.ljldsclrs.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
			this.ljldsclrs.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
			this.ljldsclrs.AppearanceCell.Options.UseBackColor = true;
			this.ljldsclrs.AppearanceCell.Options.UseBorderColor = true;
			this.ljldsclrs.AppearanceHeader.Options.UseTextOptions = true;
			this.ljldsclrs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ljldsclrs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ljldsclrs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.ljldsclrs.Caption = "累计建筑业劳动生产率平均人数（人）";
			this.ljldsclrs.FieldName = "ljldsclrs";
			this.ljldsclrs.Name = "ljldsclrs";
			this.ljldsclrs.OptionsColumn.AllowEdit = false;
			this.ljldsclrs.OptionsColumn.AllowFocus = false;
			this.ljldsclrs.OptionsColumn.AllowMove = false;
			this.ljldsclrs.OptionsColumn.AllowSize = false;
			this.ljldsclrs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.ljldsclrs.OptionsColumn.ReadOnly = true;
			this.ljldsclrs.OptionsFilter.AllowAutoFilter = false;
			this.ljldsclrs.OptionsFilter.AllowFilter = false;
			this.ljldsclrs.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.ljldsclrs.Visible = true;
			this.ljldsclrs.VisibleIndex = 4;
			this.ljldsclrs.Width = 100;
			// 
			// xxjd
			// 
			this.xxjd.AppearanceHeader.Options.UseTextOptions = true;
			this.xxjd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.xxjd.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.xxjd.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.xxjd.Caption = "形象进度";
			this.xxjd.FieldName = "xxjd";
			this.xxjd.Name = "xxjd";
			this.xxjd.OptionsColumn.AllowMove = false;
			this.xxjd.OptionsColumn.AllowSize = false;
			this.xxjd.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.xxjd.OptionsFilter.AllowAutoFilter = false;
			this.xxjd.OptionsFilter.AllowFilter = false;
			this.xxjd.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.xxjd.Visible = true;
			this.xxjd.VisibleIndex = 5;
			this.xxjd.Width = 100;
			// 
			// FrmGczyk_jw
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(622, 464);
			this.Controls.Add(this.panelControl3);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LookAndFeel.SkinName = "Liquid Sky";
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmGczyk_jw";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "工程逐月情況";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmGczyk_Closing);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmb_Nf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAzsbjz.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFbhte.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWnwcgzl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTzje.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHtJgrq.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtJzhte.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtZkgljcz.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtQdhte.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlGczyk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewGczyk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_gcbh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_nd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_yf)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_bycz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_ljcz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_ldsclrs)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region 自定义函数
		//转义SQL字符串中的单引号
		private static string EscapeSql(string argValue)
		{
			if(argValue == null)
				return string.Empty;
			// Doubling single quotes keeps a value inside its quoted SQL literal. A null value
			// becomes an empty literal.
			return argValue.Replace("'", "''");
		}

		//加载年度列表
		private void InitNd()
		{
			// Each row's first column is added as a string. Other code reads the choice back
			// through Convert.ToInt32(cmb_Nf.Text), so the values must be plain year numbers.
			DataSet dsNd = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd","d_nd");
			cmb_Nf.Properties.Items.Clear();
			for(int i = 0;i<dsNd.Tables["d_nd"].Rows.Count;i++)
				cmb_Nf.Properties.Items.Add(dsNd.Tables["d_nd"].Rows[i][0].ToString());
		}
		//格式化逐月产值情况表
		private void FormatGridView(int argYear)
		{			
			// iYear is set before the rows load, because FocusedRowChanged and CustomDrawCell
			// compare it with the opening and closing years.
			iYear = argYear;
			String strSql;
			strSql = "SELECT gczyqk_jw.* ,gck_jw.sjkgrq, jgrq_hide  FROM gczyqk_jw, gck_jw WHERE  gczyqk_jw.p_gcbh = '"+EscapeSql(strGcbh)+"'"
				+ "AND  gczyqk_jw.p_nd = "+iYear+" AND gczyqk_jw.p_gcbh = gck_jw.p_gcbh ORDER BY gczyqk_jw.p_yf ";
			dsGczyqk = Global.ConnTjbb.ExeSqlForDataSet(strSql ,"gczyqk_jw");
			//自动创建12个月份的记录
			if(dsGczyqk.Tables["gczyqk_jw"].Rows.Count==0)
			{
				// A year with no stored rows gets twelve empty months, one for each p_yf from 1 to
				// 12. They are saved at once, so later saves only ever update existing rows.
				for(int i=0 ;i<12;i++)
				{
					DataRow dr = dsGczyqk.Tables["gczyqk_jw"].NewRow();
					dr["p_gcbh"] = strGcbh;
					dr["p_nd"] = iYear ;
					dr["p_yf"] = i+1 ;
					dsGczyqk.Tables["gczyqk_jw"].Rows.Add(dr);
				}
				Global.ConnTjbb.Update("SELECT * FROM gczyqk_jw WHERE 1 = 2","gczyqk_jw" , dsGczyqk);
			}
			// With ORDER BY p_yf, row handle n is month n+1. Every other method relies on this
			// when it maps FocusedRowHandle to a month and loops over rows 0 to 11.
			gridControlGczyk.DataSource = dsGczyqk.Tables["gczyqk_jw"].DefaultView;
            // The initial focus is placed on the opening month in the opening year, or on January
            // in the closing year. In a year that is both, January wins.
            if (iYearOpen == iYear && iMonthOpen >= 1)
                gridViewGczyk.FocusedRowHandle = iMonthOpen - 1;
			if(iYearClosed == iYear)
                gridViewGczyk.FocusedRowHandle = 0;
		}

		//计算产值数据
		private void CalculateData(String argGcbh , int argCurrentRow , int argThisYear
			, String argFieldSub , String argFieldMain )
		{
			//计算gczyqk_jw表中的数据
			//计算方法
			//1、如果本月开工，那么本月以后的月份“自年初累计”和“累计劳动生产率平均人数”不为null的将参加计算
			//2、如果本年不是开工年份，那么所有月份的记录将参加计算
			String strSql;
			DataSet dsTemp;
			strSql = "SELECT * FROM gczyqk_jw WHERE p_gcbh = '"+EscapeSql(argGcbh)+"' AND p_nd = "+argThisYear;
			dsTemp = Global.ConnTjbb.ExeSqlForDataSet(strSql ,"gczyqk_jw");
			// Only the opening year and later years are handled. An edit to a month before the
			// opening month in the opening year, or to any month of an earlier year, leaves the
			// totals as they are.
			if(argThisYear == iYearOpen)	//如果是开工年
			{
				if(argCurrentRow == iMonthOpen-1)		//如果本月是开工月
				{
					//构造gczyqk_jw表
					if(argFieldMain == "ljcz")
					{
						// The opening month starts the running total from its own output value, so
						// months before the opening never feed into ljcz.
						gridViewGczyk.SetRowCellValue(argCurrentRow , gridViewGczyk.Columns[argFieldMain] , Convert.ToInt32(gridViewGczyk.GetRowCellValue(argCurrentRow , gridViewGczyk.Columns[argFieldSub])));
						// Every later month is rebuilt from its predecessor, so one edit ripples
						// down to December. Empty cells count as 0.
						for(int i = argCurrentRow+1; i<12; i++)
						{
							// Example with April as the opening month: an April output of 100
							// gives an April total of 100, May's 50 gives 150, and an empty June
							// keeps 150.
							String strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
							if(strPre.Equals(""))	strPre = "0";
							String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
							if(strCur.Equals(""))	strCur = "0";
							gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljcz"] , Convert.ToString(Convert.ToInt32(strPre)+Convert.ToInt32(strCur)));
						}
					}
					else if(argFieldMain == "ljldsclrs")
					{
						//月勞動生產累計平均人員=(當月建築業勞動生產率平均人數÷累計月數)
						int iFirstAvg = Convert.ToInt32(gridViewGczyk.GetRowCellValue(argCurrentRow,gridViewGczyk.Columns[argFieldSub]))/(argCurrentRow+1);
						gridViewGczyk.SetRowCellValue(argCurrentRow,gridViewGczyk.Columns[argFieldMain],Convert.ToString(iFirstAvg));
						for(int i = argCurrentRow+1; i<12; i++)
						{
							String strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
							if(strPre == string.Empty)	strPre = "0";
							Decimal dPreSum = Convert.ToDecimal(strPre)*i;
							String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
							if(strCur == String.Empty)	strCur = "0";
							Decimal dCur = Convert.ToDecimal(strCur);
							// Running average of headcount: the previous month's cumulative
							// average is multiplied back by the months already counted, this month
							// is added, and the sum is divided by the new month count. If March's
							// average is 30, then April's 45 gives (30*3 + 45)/4 = 33.75, which is
							// then passed to GetInt.
							int iAvg = LocalFunc.GetInt((dPreSum + dCur)/(i+1));
							gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljldsclrs"] , Convert.ToString(iAvg));
						}
					}
				}
				else if(argCurrentRow>iMonthOpen-1)	//如果本月之后的月份，并且是开工年
				{
					if(argFieldMain == "ljcz")
					{
						// This starts at the edited row and reads row i-1 as already correct. That
						// holds because the earlier months were filled in by previous edits.
						for(int i=argCurrentRow ;i<12; i++)
						{
							String strPre = string.Empty;
							if(i>=1)strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
							if(strPre == string.Empty)	strPre = "0";
							String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
							if(strCur.Equals(""))	strCur = "0";
							// Past the opening month the sums use decimal, while the opening-month
							// branch above converts to int.
							gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljcz"] , Convert.ToString(Convert.ToDecimal(strPre)+Convert.ToDecimal(strCur)));
						}
					}
					else if(argFieldMain == "ljldsclrs")
					{
						// Here too the divisor i+1 counts months from January. With March as the
						// opening month, April's average divides by 4 even though only two months
						// were worked.
						for(int i=argCurrentRow ;i<12; i++)
						{
								String strPre = string.Empty;
								if(i>=1)strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
								if(strPre == string.Empty)	strPre = "0";
								decimal dPreSum = Convert.ToDecimal(strPre)*i;
								String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
								if(strCur == string.Empty)	strCur = "0";
								decimal dCur = Convert.ToDecimal(strCur);
								int iAvg = LocalFunc.GetInt((dPreSum + dCur)/(i+1));
								gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljldsclrs"] , Convert.ToString(iAvg));
							
						}
					}
				}
			}
			else if(argThisYear>iYearOpen)	//如果不是开工年
			{
				// In a year after the opening year, January starts both totals afresh. Nothing is
				// carried over from the previous December.
				if(argCurrentRow == 0)	//如果是1月份
				{
					if(argFieldMain == "ljcz")
					{
						// January copies the output cell as it stands, without the int conversion
						// the opening-year branch applies.
						gridViewGczyk.SetRowCellValue(argCurrentRow , gridViewGczyk.Columns[argFieldMain] , gridViewGczyk.GetRowCellValue(argCurrentRow , gridViewGczyk.Columns[argFieldSub]));
						for(int i = argCurrentRow+1; i<12; i++)
						{
							String strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
							if(strPre.Equals(""))	strPre = "0";
							String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
							if(strCur.Equals(""))	strCur = "0";
							gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljcz"] , Convert.ToString(Convert.ToDecimal(strPre)+Convert.ToDecimal(strCur)));
						}
					}
					else if(argFieldMain == "ljldsclrs")
					{
						// January is month 1, so the division leaves the entered headcount
						// unchanged.
						int iFirstAvg = Convert.ToInt32(gridViewGczyk.GetRowCellValue(argCurrentRow , gridViewGczyk.Columns[argFieldSub]))/(argCurrentRow+1);
						gridViewGczyk.SetRowCellValue(argCurrentRow , gridViewGczyk.Columns[argFieldMain] , Convert.ToString(iFirstAvg));
						for(int i = argCurrentRow+1; i<12; i++)
						{
							String strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
							if(strPre == string.Empty)	strPre = "0";
							Decimal dPreSum = Convert.ToDecimal(strPre)*i;
							String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
							if(strCur == string.Empty)	strCur = "0";
							Decimal dCur = Convert.ToDecimal(strCur);
							int iAvg = LocalFunc.GetInt((dPreSum + dCur)/(i+1));
							gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljldsclrs"] , Convert.ToString(iAvg));
						}
					}
				}
				else if(argCurrentRow>0)	//如果是2月之后的月份
				{
					if(argFieldMain == "ljcz")
					{
						// argCurrentRow is at least 1 here, so row i-1 always exists.
						for(int i=argCurrentRow ;i<12; i++)
						{
							String strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
							if(strPre == string.Empty)	strPre = "0";
							String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
							if(strCur == string.Empty)	strCur = "0";
							gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljcz"] , Convert.ToString(Convert.ToDecimal(strPre)+Convert.ToDecimal(strCur)));
						}
					}
					else if(argFieldMain == "ljldsclrs")
					{
						for(int i=argCurrentRow ;i<12; i++)
						{
							String strPre = gridViewGczyk.GetRowCellValue(i-1 , gridViewGczyk.Columns[argFieldMain]).ToString();
							if(strPre == string.Empty)	strPre = "0";
							decimal dPreSum = Convert.ToDecimal(strPre)*i;
							String strCur = gridViewGczyk.GetRowCellValue(i , gridViewGczyk.Columns[argFieldSub]).ToString();
							if(strCur == string.Empty)	strCur = "0";
							decimal dCur = Convert.ToDecimal(strCur);
							int iAvg = LocalFunc.GetInt((dPreSum + dCur)/(i+1));
							gridViewGczyk.SetRowCellValue(i , gridViewGczyk.Columns["ljldsclrs"] , Convert.ToString(iAvg));
						}
					}
				}
			}
			dsTemp.Dispose();
		}

		//检查用户输入的数字是否合法
		private bool CheckNum(int argCurrentRow , string strField)
		{
			// Columns other than bycz and ldsclrs pass without a check.
			if(strField.Equals("bycz") || strField.Equals("ldsclrs"))
			{
				try
				{
					if(strField.Equals("bycz"))
					{
						// Output must parse as a whole number. A value like "12.5" is rejected
						// with a message even though later sums use decimal.
						int.Parse(gridViewGczyk.GetRowCellValue(argCurrentRow , gridViewGczyk.Columns[strField]).ToString());
					}
					if(strField.Equals("ldsclrs"))
					{
						// A cleared cell reads as an empty string, fails to parse and brings up
						// the message. CalculateData is then skipped, and the totals keep their
						// old values.
						int.Parse(gridViewGczyk.GetRowCellValue(argCurrentRow , gridViewGczyk.Columns[strField]).ToString());
					}
				}
				catch
				{
					MessageBox.Show("请输入合法数字！" , "提示" , MessageBoxButtons.OK  , MessageBoxIcon.Information);
					return false;
				}
			}
			return true;
		}

		//改变编辑框的值
		private void ReWriteTxtEdit(int argNd , int argYf)
		{
			// Builds the project's cumulative output up to the focused month. The result feeds
			// both txtZkgljcz and the carried-over amount.
			int iQdFk = 0;
			if(argNd>iYearOpen)
			{
				// The project total is built from each earlier year's December year-to-date output
				// plus this year's monthly output up to the focused month. For example, 700 from
				// earlier years plus 150 this year gives 850.
				String strSql = "SELECT SUM(ljcz) FROM gczyqk_jw WHERE p_gcbh = '"+EscapeSql(strGcbh)
					+"' AND p_nd <"+argNd+" AND p_yf = 12";
				String strQdFk = Global.ConnTjbb.ExeSqlForString(strSql);
				// SUM over no rows can come back empty. In that case the total stays 0 rather than
				// failing in the conversion.
				if(strQdFk!=string.Empty)
					iQdFk = Convert.ToInt32(strQdFk);
			}
			// Month argYf is included, so focusing March sums January to March of argNd.
			String strBdFk = Global.ConnTjbb.ExeSqlForString("SELECT SUM(bycz) FROM gczyqk_jw WHERE p_gcbh = '"+EscapeSql(strGcbh)
				+"' AND p_nd ="+argNd+" AND p_yf <= "+argYf );
			if(strBdFk!=string.Empty)
				iQdFk += Convert.ToInt32(strBdFk);
			txtZkgljcz.Text = iQdFk.ToString(); 
			// The carried-over contract amount is the signed amount plus the adjustment minus the
			// cumulative output. With 1000 + 200 - 850, the result is 350. It can go negative.
			txtJzhte.Text =Convert.ToString(iQdhte + iTzje - iQdFk);
		}
		#endregion

		#region 事件响应
		//在格子中写字
		private void gridViewGczyk_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// CalculateData runs only for the two input columns and only once the value parses.
			// CellChangeZyk is still set when the value does not parse, so a close will still
			// offer to save.
			if(e.Column.FieldName.Equals("bycz")&&this.CheckNum(e.RowHandle , "bycz"))
				this.CalculateData(strGcbh , e.RowHandle , Convert.ToInt32(cmb_Nf.Text) , "bycz" ,"ljcz");
			if(e.Column.FieldName.Equals("ldsclrs")&&this.CheckNum(e.RowHandle , "ldsclrs"))
				this.CalculateData(strGcbh , e.RowHandle , Convert.ToInt32(cmb_Nf.Text) , "ldsclrs" ,"ljldsclrs");
			// The SetRowCellValue calls inside CalculateData raise this event again for ljcz and
			// ljldsclrs. Those columns match neither test above, so the nested calls only set the
			// flags.
			this.CellChangeZyk = true;
			// ChangeRow mirrors CellChangeZyk. FocusedRowChanged clears it after a single
			// "incomplete row" prompt.
			this.ChangeRow = this.CellChangeZyk;
		}

		//行发生变化
		private void gridViewGczyk_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// A month is written to the database only once focus leaves it and both the output and
			// headcount cells are filled in. A half-filled row sends focus back to it instead.
			if(e.PrevFocusedRowHandle>-1 && this.CellChangeZyk)
			{
				// Both cells are read as text, and a DBNull value gives an empty string. A month
				// with either cell blank therefore counts as incomplete.
				if(gridViewGczyk.GetRowCellValue(e.PrevFocusedRowHandle ,gridViewGczyk.Columns["bycz"]).ToString()!=string.Empty
					&& gridViewGczyk.GetRowCellValue(e.PrevFocusedRowHandle , gridViewGczyk.Columns["ldsclrs"]).ToString()!=string.Empty)
				{
					try
					{
						// The whole dataset is passed, so edits to any month of the year go in the
						// same call, not only those in the row just left.
						Global.ConnTjbb.Update("SELECT * FROM gczyqk_jw WHERE 1 = 2" , "gczyqk_jw" , dsGczyqk);
						this.CellChangeZyk = false;
					}
					catch
					{
						MessageBox.Show("保存失败" , "注意！" , MessageBoxButtons.OK);
						// When the save fails, focus returns to the row, so the edits stay in
						// dsGczyqk and the save is tried again on the next row change or the
						// close; the refocus itself does not try it.
						this.CellChangeZyk = false;
						gridViewGczyk.FocusedRowHandle = e.PrevFocusedRowHandle;
						this.CellChangeZyk = true;
					}
					gridControlGczyk.DataSource = dsGczyqk.Tables["gczyqk_jw"].DefaultView;
				}
				else if(this.ChangeRow)
				{
					// ChangeRow is cleared before the message box so that refocusing the previous
					// row does not show the prompt a second time.
					this.ChangeRow = false;
					MessageBox.Show("把数据填写完整了" , "提示！" , MessageBoxButtons.OK);
					// This refocus raises the event again. Because ChangeRow is now false, the
					// nested pass shows no prompt.
					gridViewGczyk.FocusedRowHandle = e.PrevFocusedRowHandle;
				}
			}
			// Months before the opening month can't be selected in the opening year; focus jumps
			// to the opening month.
			if(e.FocusedRowHandle <= iMonthOpen-1&&iYearOpen == iYear)
				gridViewGczyk.FocusedRowHandle = iMonthOpen-1;
			// Months after the closing month can't be selected in the closing year; focus jumps
			// back to January.
			if(e.FocusedRowHandle >iMonthClosed -1 && iYearClosed == iYear)
				gridViewGczyk.FocusedRowHandle = 0;
			// The bottom text boxes always follow the focused month, which is taken after any jump
			// above.
			ReWriteTxtEdit(Convert.ToInt32(cmb_Nf.Text) , gridViewGczyk.FocusedRowHandle+1);
		}

		//格式化网格
		private void gridViewGczyk_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// The same month ranges blocked in FocusedRowChanged are shaded here, so the user can
			// see which months accept no input.
			if(e.RowHandle <iMonthOpen-1 && iYearOpen == iYear)
				e.Graphics.FillRectangle(Brushes.LightSkyBlue,e.Bounds);
			if(e.RowHandle>iMonthClosed -1 && iYearClosed == iYear)
				e.Graphics.FillRectangle(Brushes.LightSkyBlue,e.Bounds);
		}

		//按下回车键时的处理
		private void gridViewGczyk_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter is turned into a Tab keystroke, so pressing it moves on the way Tab does
			// instead of acting as Enter in the grid.
			if(e.KeyCode == System.Windows.Forms.Keys.Enter)
				System.Windows.Forms.SendKeys.Send("{Tab}");
		}

		//换年份前保存本年未保存的修改：离开该行即保存；行不完整或保存失败时不换年份
		private void cmb_Nf_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			if(this.CellChangeZyk)
			{
				// The focus change below runs FocusedRowChanged with ChangeRow set, which saves a
				// complete row or prompts for an incomplete one.
				this.ChangeRow = true;
				// Row 11 is December and has no next row, so focus steps back to November instead.
				if(gridViewGczyk.FocusedRowHandle == 11)
					gridViewGczyk.FocusedRowHandle = 10;
				else
					gridViewGczyk.FocusedRowHandle = gridViewGczyk.FocusedRowHandle + 1;
				// CellChangeZyk is false only if the save succeeded. The year switch is therefore
				// cancelled when the row was incomplete or the save failed.
				e.Cancel = this.CellChangeZyk;
			}
		}

		//选择年份，表格显示相应的数据
		private void cmb_Nf_EditValueChanged(object sender, System.EventArgs e)
		{
			// The combo box text is parsed as an int before the range check, so the chosen item
			// must be a plain year number.
			iYear = Convert.ToInt32(cmb_Nf.Text);
			// Resetting Text to a bound year raises this handler again, and that second pass loads
			// the grid.
			if(iYearOpen > iYear)
			{
				MessageBox.Show("所选择的年份不对，请重新选择！" , "提示！" , MessageBoxButtons.OK);
				cmb_Nf.Text = iYearOpen.ToString();
			}
			else if(iYearClosed <iYear)
			{
				MessageBox.Show("所选择的年份不对，请重新选择！" , "提示！" , MessageBoxButtons.OK);
				cmb_Nf.Text = iYearClosed.ToString();
			}
			else
			{
				ChangePage = true;
				FormatGridView(iYear);
			}
		}
		#endregion
		#region 窗口关闭方法
		private void FrmGczyk_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Focus is moved off the grid first so that a pending cell edit is committed before
			// the save check.
			cmb_Nf.Focus();
			if(this.CellChangeZyk)
			{
				// Choosing No lets the form close, and the edits held in dsGczyqk are not written.
				DialogResult result = MessageBox.Show("是否要保存所修改和填写的数据" , "系统提示!" , MessageBoxButtons.YesNo );
				if(result == DialogResult.Yes)
				{
					// Leaving the row saves it; an incomplete row is named again and, like a
					// failed save, keeps the form open.
					this.ChangeRow = true;
					if(gridViewGczyk.FocusedRowHandle == 11)
						gridViewGczyk.FocusedRowHandle = 10;
					else
						gridViewGczyk.FocusedRowHandle = gridViewGczyk.FocusedRowHandle + 1;
					// The form stays open unless the forced row change cleared CellChangeZyk by
					// saving.
					e.Cancel = this.CellChangeZyk;
				}
			}
		}
		#endregion
	}
}
