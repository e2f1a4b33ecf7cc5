/*
 * A data-entry form built on FrmCommon. It declares its own DevExpress and WinForms controls:
 * panels, filter combo boxes, range text boxes, a FlexCell grid, an XtraGrid with its columns and
 * in-cell editors, and a bar manager for hints. It also declares the state fields its handlers
 * share. Both constructors build the controls first, hide the FlexCell grid, load the grid view's
 * combo items through Global.ConnTjbb, and rebuild three lists. They then pick a year, a month and
 * a category item. Dispose releases the designer's component container before handing off to the
 * base form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

using SparkSoft.Security;
using SparkSoft.Data;
using SparkSoft.Windows;

namespace Enterprise
{
	public partial class FrmGck_jw : FrmCommon
	{
		private DevExpress.XtraEditors.PanelControl panelCtrlMain;
		private System.Windows.Forms.Panel panelGck;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.ComboBoxEdit cmbGcfl;
		private DevExpress.XtraEditors.ComboBoxEdit cmbNd;
		private DevExpress.XtraEditors.ComboBoxEdit cmbLbzx;
		private System.Windows.Forms.Label label12;
		private DevExpress.XtraEditors.ComboBoxEdit cmbGclb;
		private System.Windows.Forms.Label label11;
		private DevExpress.XtraEditors.ComboBoxEdit cmbTzly;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.ComboBoxEdit cmbCbxs;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.TextEdit txtJsdw;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.TextEdit txtGcmc;
		private DevExpress.XtraEditors.ComboBoxEdit cmbQyzdm;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.GroupControl groupCtrl;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label13;
		private FlexCell.Grid gridGck;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarStaticItem txtHint;

		/// <summary>
		/// Starts null and stays null until something assigns a DataSet to it, so any reader must
		/// allow for null.
		/// </summary>
		private System.Data.DataSet dsGck = null;
		private int iFlag = 0;
		private bool FlagAdd = false;
		private bool CellChange = false;
		/// <summary>
		/// Unlike the other boolean flags here, FlagAsk starts true.
		/// </summary>
		private bool FlagAsk = true;
		private bool CheckFlg = false;
		private string strGcbh = string.Empty;
		private string strQyzdm = string.Empty;
		private string strSjkgrq = string.Empty;
		private string strSjjgrq = string.Empty;
		private int iBycz = 0;
		private int iLdsclrs = 0;
		private DevExpress.XtraBars.BarManager barHint;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
		private DevExpress.XtraGrid.GridControl GridCtrlGck;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewGck;
		private DevExpress.XtraGrid.Columns.GridColumn p_qyzdm;
		private DevExpress.XtraGrid.Columns.GridColumn p_gcbh;
		private DevExpress.XtraGrid.Columns.GridColumn gcmc;
		private DevExpress.XtraGrid.Columns.GridColumn jsdw;
		private DevExpress.XtraGrid.Columns.GridColumn gcszd;
		private DevExpress.XtraGrid.Columns.GridColumn sf;
		private DevExpress.XtraGrid.Columns.GridColumn cbxs;
		private DevExpress.XtraGrid.Columns.GridColumn tbfs;
		private DevExpress.XtraGrid.Columns.GridColumn tzly;
		private DevExpress.XtraGrid.Columns.GridColumn gclb;
		private DevExpress.XtraGrid.Columns.GridColumn gclbzx;
		private DevExpress.XtraGrid.Columns.GridColumn gcjgxs;
		private DevExpress.XtraGrid.Columns.GridColumn sl;
		private DevExpress.XtraGrid.Columns.GridColumn jldw;
		private DevExpress.XtraGrid.Columns.GridColumn gcds;
		private DevExpress.XtraGrid.Columns.GridColumn cs;
		private DevExpress.XtraGrid.Columns.GridColumn sjkgrq;
		private DevExpress.XtraGrid.Columns.GridColumn sjjgrq;
		private DevExpress.XtraGrid.Columns.GridColumn zzj;
		private DevExpress.XtraGrid.Columns.GridColumn fbhte;
		private DevExpress.XtraGrid.Columns.GridColumn azsbjz;
		private DevExpress.XtraGrid.Columns.GridColumn wnwcgzl;
		private DevExpress.XtraGrid.Columns.GridColumn tzje;
		private DevExpress.XtraGrid.Columns.GridColumn bycz;
		private DevExpress.XtraGrid.Columns.GridColumn ljcz;
		private DevExpress.XtraGrid.Columns.GridColumn zkgljcz;
		private DevExpress.XtraGrid.Columns.GridColumn ldsclrs;
		private DevExpress.XtraGrid.Columns.GridColumn ljldsclrs;
		private DevExpress.XtraGrid.Columns.GridColumn jzhte;
		private DevExpress.XtraGrid.Columns.GridColumn fjk;
		private DevExpress.XtraGrid.Columns.GridColumn zyqk;
		private DevExpress.XtraGrid.Columns.GridColumn jdk;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_qyzdm;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_gcszd;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_sf;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_cbxs;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_tbfs;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_tzly;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_gclb;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_gclbzx;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_gcjgxs;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_jldw;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonEdit_cs;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonEdit_fjk;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonEdit_zyqk;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonEdit_jdk;
		private DevExpress.XtraEditors.ComboBoxEdit cmbJzYf;
		private DevExpress.XtraEditors.ComboBoxEdit cmbJzNd;
		private DevExpress.XtraEditors.ComboBoxEdit cmbQsYf;
		private DevExpress.XtraEditors.ComboBoxEdit cmbQsNd;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menupaste;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private DevExpress.XtraEditors.TextEdit txtRsl;
		private DevExpress.XtraEditors.TextEdit txtLsl;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private DevExpress.XtraEditors.TextEdit txtRzzj;
		private DevExpress.XtraEditors.TextEdit txtLsjkgrq;
		private DevExpress.XtraEditors.TextEdit txtRsjkgrq;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private DevExpress.XtraEditors.TextEdit txtLsjjgrq;
		private DevExpress.XtraEditors.TextEdit txtRsjjgrq;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl panelCtrl_cx;
		private DevExpress.XtraEditors.ComboBoxEdit cmbYf;
		private DevExpress.XtraEditors.TextEdit txtLzzj;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraGrid.Columns.GridColumn gcszz;
		private DevExpress.XtraGrid.Columns.GridColumn gcszgj;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_gcszz;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_gcszgj;
		private DevExpress.XtraEditors.ComboBoxEdit cmbGcszz;
		private DevExpress.XtraEditors.ComboBoxEdit cmbGcszgj;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Null until assigned; no array is created in this class.
		/// </summary>
		private string[] strHint = null;
		/// <summary>
		/// Only the three-argument constructor sets this, so a form built with the parameterless
		/// constructor keeps 0 here.
		/// </summary>
		private int iFocusRowB = 0;
		private string strGclb = string.Empty;
		private string strGclbzx = string.Empty;
		/// <summary>
		/// Holds one DataRow reference and starts empty (null).
		/// </summary>
		private System.Data.DataRow drCopy = null;
		private bool bJump = false;
		private bool bFlagCompare = false;
		private bool bByczAndLdsclrs = false;
		/// <summary>
		/// The parameterless constructor leaves this true, but the three-argument one never touches
		/// it, so it stays false there.
		/// </summary>
		private bool bChange = false;
		private string strGsjb = string.Empty;
		
		
		/// <summary>
		/// Uses the global statistics year and month as the starting period.
		/// </summary>
		public  FrmGck_jw()
		{   
			
			// Lets Windows process messages already queued before the form spends time building
			// its controls.
			System.Windows.Forms.Application.DoEvents();
			
               // Must run before any line below, since those lines read gridGck, gridViewGck and
               // the combo boxes that this call creates.
               InitializeComponent();
            gridGck.Visible = false;
            // Hands the grid view and the Global.ConnTjbb connection to the shared helper, so the
            // grid's combo items are loaded after the view exists.
            SparkSoft.Windows.WinCommonFuns.GetComboBoxItems(Global.ConnTjbb, gridViewGck);
            // The three Rebuild calls run before any year, month or category text is set.
            RebuildGcszd();
            RebuildQyzdm();
			RebuildSf();

            // Holding bChange false while the year and month are written, then setting it true,
            // means the flag reads true once construction ends. For example, with a global year of
            // 2010 and month of 3, cmbNd shows "2010" and cmbYf shows "3" while the flag is false.
            bChange = false; 
            cmbNd.Text = Global.giStatYear.ToString();
            cmbYf.Text = Global.giStatMonth.ToString();
            bChange = true; 
            // Set after bChange is back to true. Items[0] assumes cmbGcfl's list has at least one
            // entry.
            cmbGcfl.Text = cmbGcfl.Properties.Items[0].ToString();
		}
		/// <summary>
		/// Opens on a caller-chosen year, month and focus row. For example, FrmGck_jw(5, 2010, 3)
		/// shows "2010" and "3" and stores 5 in iFocusRowB. Unlike the other constructor, it
		/// neither calls DoEvents nor brackets the year and month with bChange.
		/// </summary>
		public FrmGck_jw(int argFocusRow, int argNd, int argYf)
		{
		
			InitializeComponent();
			gridGck.Visible = false;
			SparkSoft.Windows.WinCommonFuns.GetComboBoxItems(Global.ConnTjbb, gridViewGck);
			RebuildGcszd();
			RebuildQyzdm();
			RebuildSf();

			// The numbers are written as text with ToString, so the combo boxes receive strings
			// such as "2010" rather than integers.
			cmbNd.Text = argNd.ToString();
			cmbYf.Text = argYf.ToString();

			// Picks the third category entry, so cmbGcfl needs at least three items here, where
			// the other constructor picks the first.
			cmbGcfl.Text = cmbGcfl.Properties.Items[2].ToString();
			// Stored last, after the combo boxes have been set.
			iFocusRowB = argFocusRow;
		}



		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true on an explicit Dispose call, and only then is the component
			// container released. On a finalizer call, only the base cleanup runs.
			if( disposing )
			{
				// components can be null when the designer code added nothing to the container.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs in both cases, so the base form always does its own cleanup after the
			// container.
			base.Dispose( disposing );
		}
	}
}
