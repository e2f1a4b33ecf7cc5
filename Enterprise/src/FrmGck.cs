/*
 * Declares the controls and form-level state for a project statistics form (工程统计). The form has a
 * filter panel of combo boxes and text edits above a DevExpress grid, whose columns use repository
 * combo boxes and button edits, alongside a FlexCell grid, a hint bar, a copy/paste context menu
 * and a timer. Both constructors build the designer controls, hide the FlexCell grid, pass
 * Global.ConnTjbb and the grid view to WinCommonFuns.GetComboBoxItems and run five Rebuild calls,
 * then set the year, month and project-type combos. They differ in the starting period, the
 * project-type item chosen and whether bChange ends true. Dispose releases the component container
 * before the base form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SparkSoft.Windows;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace Enterprise
{
    /// <summary>
    /// 工程统计，打开界面时为空数据表
    /// </summary>
    public partial class FrmGck : Enterprise.FrmCommon
    {
        private DevExpress.XtraEditors.PanelControl panelCtrlMain;
        private System.Windows.Forms.Panel panelGck;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        //项目列表工程类型
        private DevExpress.XtraEditors.ComboBoxEdit cmbGcfl;
        //年度
        private DevExpress.XtraEditors.ComboBoxEdit cmbNd;
        //领报装项目
        private DevExpress.XtraEditors.ComboBoxEdit cmbLbzx;
        private System.Windows.Forms.Label label12;
        //工程类别
        private DevExpress.XtraEditors.ComboBoxEdit cmbGclb;
        private System.Windows.Forms.Label label11;
        //报销市外市内方式
        private DevExpress.XtraEditors.ComboBoxEdit cmbBxsf;
        //投资来源
        private DevExpress.XtraEditors.ComboBoxEdit cmbTzly;
        private System.Windows.Forms.Label label10;
        //新扩迁标志
        private DevExpress.XtraEditors.ComboBoxEdit cmbCbxs;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ComboBoxEdit cmbGcszd;
        private DevExpress.XtraEditors.TextEdit txtJsdw;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.TextEdit txtGcmc;
        //企业组织
        private DevExpress.XtraEditors.ComboBoxEdit cmbQyzdm;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.GroupControl groupCtrl;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// FlexCell grid next to the DevExpress GridCtrlGck; both constructors hide it right after
        /// InitializeComponent, so it is not visible when the form first opens.
        /// </summary>
        private FlexCell.Grid gridGck;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarStaticItem txtHint;
        private DevExpress.XtraBars.BarManager barHint;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        /// <summary>
        /// GridCtrlGck hosts gridViewGck, the view that both constructors hand to
        /// WinCommonFuns.GetComboBoxItems together with Global.ConnTjbb.
        /// </summary>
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
        private DevExpress.XtraGrid.Columns.GridColumn sfzpsjz;
        private DevExpress.XtraGrid.Columns.GridColumn zpsjzbl;
        private DevExpress.XtraGrid.Columns.GridColumn sfBIM;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_sfzpsjz;
        private DevExpress.XtraEditors.TextEdit txtZpsjzbl;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_sfBIM;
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
        /// <summary>
        /// Month combo; both constructors write the month into it as plain integer text right after
        /// the year goes into cmbNd, so month 3 appears as "3", not "03".
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbYf;
        private DevExpress.XtraEditors.TextEdit txtLzzj;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraGrid.Columns.GridColumn jsdwxydm;
        private DevExpress.XtraGrid.Columns.GridColumn sfIM;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_sfIM;
        /// <summary>
        /// Container released by Dispose; Dispose checks it for null before disposing it, so a form
        /// whose designer code never creates it still disposes cleanly.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts null, and neither constructor body assigns it.
        /// </summary>
        private DataSet dsGck = null;
        private int iFlag = 0;
        private bool FlagAdd = false;
        private bool CellChange = false;//是否更新单元格
        private bool FlagAsk = true;	//是否提示本月继续录入
        private bool CheckFlg = false;
        private String strGcbh = String.Empty;
        private String strQyzdm = String.Empty;
        private String strSjkgrq = String.Empty;
        private String strSjjgrq = String.Empty;
        private int iBycz = 0;
        private int iLdsclrs = 0;
        private String[] strHint = null;
        /// <summary>
        /// Set only by the three-argument constructor from argFocusRow; the default constructor
        /// leaves it at 0, so that path always records row 0.
        /// </summary>
        private int iFocusRowB = 0;//焦点行号，前连接
        private string strGclb = string.Empty;
        private string strGclbzx = string.Empty;
        //复制的DataRow
        private System.Data.DataRow drCopy = null;
        private bool bJump = false;
        private bool bFlagCompare = false;	//是否与上月迁移对比
        private bool bByczAndLdsclrs = false;  //修改年月标志
        /// <summary>
        /// The default constructor drops this to false while writing the year and month, then
        /// raises it to true, so those two writes happen with it false and the form ends
        /// construction with it true.
        /// </summary>
        private bool bChange = false; //绑定年月标志
        private string strGsjb = "";
        /// <summary>
        /// 系统状态下构造函数
        /// </summary>
        public FrmGck()
        {
            // Processes Windows messages already waiting in the queue before control creation
            // starts; the three-argument constructor skips this step.
            System.Windows.Forms.Application.DoEvents();
            InitializeComponent();
            // Hidden immediately after the designer builds it, so the FlexCell grid stays out of
            // view whichever constructor runs.
            this.gridGck.Visible = false;
            // Reads through the shared Global.ConnTjbb connection while the form is being
            // constructed; any exception thrown here escapes the constructor and no form is
            // created.
            WinCommonFuns.GetComboBoxItems(Global.ConnTjbb, this.gridViewGck);
            // The five Rebuild calls run after GetComboBoxItems and before any combo Text is set,
            // so the year, month and project-type assignments below come last.
            RebuildGcszd();
            RebuildQyzdm();
            RebuildSf();
            RebuildSfzpsjz();
            RebuildSfBIM();

            bChange = false;
            // The default period comes from Global.giStatYear and Global.giStatMonth; for example,
            // year 2020 and month 5 become the texts "2020" and "5".
            this.cmbNd.Text = Global.giStatYear.ToString();
            this.cmbYf.Text = Global.giStatMonth.ToString();
            bChange = true;

            // Picks the first project-type entry. cmbGcfl must already hold at least one item at
            // this point, or the indexer throws and construction fails.
            this.cmbGcfl.Text = this.cmbGcfl.Properties.Items[0].ToString();
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="argFocusRow">焦点行</param>
        /// <param name="argNd">年</param>
        /// <param name="argYf">月</param>
        public FrmGck(int argFocusRow, int argNd, int argYf)
        {
            // Opens on a chosen period and row. Unlike the default constructor it skips DoEvents
            // and never sets bChange, which keeps its initial false: change handlers ignore these
            // year and month settings, and FrmGck_Load, finding it false, queries and moves to
            // the row.
            InitializeComponent();
            this.gridGck.Visible = false;
            WinCommonFuns.GetComboBoxItems(Global.ConnTjbb, this.gridViewGck);
            // Same lookup rebuilds, in the same order, as the default constructor, so both paths
            // start from identical combo contents.
            RebuildGcszd();
            RebuildQyzdm();
            RebuildSf();
            RebuildSfzpsjz();
            RebuildSfBIM();

            // Year and month come from the caller instead of Global; for example, argNd 2019 and
            // argYf 12 set the texts "2019" and "12".
            this.cmbNd.Text = argNd.ToString();
            this.cmbYf.Text = argYf.ToString();
            // Picks the third project-type entry, where the default constructor picks the first;
            // cmbGcfl needs at least three items here, or the indexer throws.
            this.cmbGcfl.Text = this.cmbGcfl.Properties.Items[2].ToString();
            // Keeps the caller's row; the value is only stored in the constructor and is not
            // range-checked against any grid.
            this.iFocusRowB = argFocusRow;
        }

        /// <summary>
        /// Follows the standard dispose pattern: the component container is released only when
        /// disposing is true, meaning Dispose() was called explicitly rather than from a finalizer,
        /// and base.Dispose runs in both cases.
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
            // Runs after the container is released, so the base form tears down its own resources
            // last.
            base.Dispose( disposing );
        }
    }
}
