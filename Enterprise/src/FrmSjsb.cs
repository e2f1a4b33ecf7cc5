/*
 * Runs a set of key-indicator checks for one reporting period, shows the results in a read-only
 * grid, and on request uploads the period's local report data and file attachments through the
 * UserManage web service. The constructor stores the period and flags, then calls sjjyView.
 * sjjyView runs each rule's SQL against the local database, compares the result with the rule's
 * limits and counts failures in errorCount. btnTrans_Click reads errorCount to decide whether the
 * upload may run. It then sends the data, rebuilds the local a_MaxGcbh tables from the server and
 * records the transfer. Last, it calls UploadFjFun, which sends attachment bytes in slices through
 * UploadFjFile and UploadFileContent.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Enterprise
{
	public class FrmSjsb : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.GroupControl groupCtrl;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton btnTrans;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.ProgressBarControl progressCtr;
		private System.Windows.Forms.Label lblInfo;
		private DevExpress.XtraGrid.GridControl gridControlCheckData;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewCheckData;
		private DevExpress.XtraGrid.Columns.GridColumn modelName;
		private DevExpress.XtraGrid.Columns.GridColumn currentValue;
		private DevExpress.XtraGrid.Columns.GridColumn rationalRange;
		/// <summary>
		/// Period values. They are substituted into every check expression and sent with each
		/// service call.
		/// </summary>
		public int iYear;
		public int iMonth;
		/// <summary>
		/// bSC and bCW pick the attachment kinds UploadFjFun sends: bCW sends CWBB attachments and
		/// bSC sends GCBB attachments.
		/// </summary>
		public bool bSC;
		public bool bCW;
		/// <summary>
		/// When true, a successful upload sets DialogResult to OK before the form closes.
		/// </summary>
		public bool sfljsc; //是否在系统登录时上传
		public string p_RptCycle;
		public string strSfbb;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Incremented once for each failing rule in sjjyView. The constructor fills it, and
		/// btnTrans_Click only reads it.
		/// </summary>
		public int errorCount=0;
		//财务表、工程库附件上传

		public string _cwbbfjlx = "CWBB";
		/// <summary>
		/// These type values both filter FjData.Fjlx and are sent as fileType to the service.
		/// </summary>
		public string _gcbbfjlx = "GCBB";
		//财务表附件-临时存放文件夹
		public string desCwbbDirectory = Application.StartupPath + "\\DBBackup\\CWBB\\";
		//工程库附件-临时存放文件夹
		public string desGcbbDirectory = Application.StartupPath + "\\DBBackup\\GCBB\\";

		/// <summary>
		/// The fields must be assigned before sjjyView runs, because it reads iYear, iMonth, bSC,
		/// bCW and p_RptCycle. There is no catch here, so a service or SQL failure inside sjjyView
		/// propagates out of the constructor.
		/// </summary>
		public FrmSjsb(int p_iYear, int p_iMonth, bool p_bSC, bool p_bCW, string RptCycle, bool p_sfljsc,string p_strSfbb)
		{
			InitializeComponent();
			this.gridViewCheckData.OptionsView.RowAutoHeight = true;
			// Each column gets its own memo editor with LinesCount 0. Together with RowAutoHeight
			// this lets long text wrap inside cells. Editing ends switched off, so the grid stays
			// read-only.
			for(int i=0; i<this.gridViewCheckData.Columns.Count; i++)
			{
				this.gridViewCheckData.Columns[i].OptionsColumn.AllowEdit = true;
				DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit  memoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
				this.gridViewCheckData.Columns[i].ColumnEdit = memoEdit;
				memoEdit.LinesCount = 0;
				this.gridViewCheckData.Columns[i].OptionsColumn.AllowEdit = false;
			}

			iYear = p_iYear;
			iMonth = p_iMonth;
			bSC = p_bSC;
			bCW = p_bCW;
			p_RptCycle = RptCycle;
			this.sfljsc = p_sfljsc; //是否在系统登录时上传
			this.strSfbb = p_strSfbb;
			DataSet dsSjjy = sjjyView();
			// The grid columns bind by FieldName, and currentValue is the column that sjjyView
			// adds.
			this.gridControlCheckData.DataSource = dsSjjy.Tables["a_sjjyData"].DefaultView;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Enterprise.FrmSjsb));
			this.groupCtrl = new DevExpress.XtraEditors.GroupControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.gridControlCheckData = new DevExpress.XtraGrid.GridControl();
			this.gridViewCheckData = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.modelName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.currentValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rationalRange = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.btnTrans = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.progressCtr = new DevExpress.XtraEditors.ProgressBarControl();
			this.lblInfo = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).BeginInit();
			this.groupCtrl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlCheckData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCheckData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressCtr.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupCtrl
			// 
			this.groupCtrl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.panelControl1});
			this.groupCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupCtrl.Location = new System.Drawing.Point(0, 0);
			this.groupCtrl.Name = "groupCtrl";
			this.groupCtrl.Size = new System.Drawing.Size(656, 392);
			this.groupCtrl.TabIndex = 7;
			this.groupCtrl.Text = "关键指标校核";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.gridControlCheckData});
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(2, 21);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(652, 371);
			this.panelControl1.TabIndex = 0;
			this.panelControl1.Text = "panelControl1";
			// 
			// gridControlCheckData
			// 
			// 
			// gridControlCheckData.EmbeddedNavigator
			// 
			this.gridControlCheckData.EmbeddedNavigator.Name = "";
			this.gridControlCheckData.Location = new System.Drawing.Point(8, 8);
			this.gridControlCheckData.LookAndFeel.SkinName = "Liquid Sky";
			this.gridControlCheckData.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.gridControlCheckData.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlCheckData.LookAndFeel.UseWindowsXPTheme = false;
			this.gridControlCheckData.MainView = this.gridViewCheckData;
			this.gridControlCheckData.Name = "gridControlCheckData";
			this.gridControlCheckData.Size = new System.Drawing.Size(632, 360);
			this.gridControlCheckData.TabIndex = 3;
			this.gridControlCheckData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																												 this.gridViewCheckData});
			// 
			// gridViewCheckData
			// 
			this.gridViewCheckData.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.Empty.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.EvenRow.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(59)), ((System.Byte)(133)), ((System.Byte)(195)));
			this.gridViewCheckData.Appearance.FixedLine.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(38)), ((System.Byte)(109)), ((System.Byte)(189)));
			this.gridViewCheckData.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(59)), ((System.Byte)(139)), ((System.Byte)(206)));
			this.gridViewCheckData.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.FocusedRow.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.GroupButton.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(170)), ((System.Byte)(216)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.GroupRow.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.GroupRow.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(201)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(201)), ((System.Byte)(254)));
			this.gridViewCheckData.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(105)), ((System.Byte)(170)), ((System.Byte)(225)));
			this.gridViewCheckData.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(155)), ((System.Byte)(215)));
			this.gridViewCheckData.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.HideSelectionRow.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.OddRow.Options.UseBorderColor = true;
			this.gridViewCheckData.Appearance.OddRow.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
			this.gridViewCheckData.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(155)), ((System.Byte)(215)));
			this.gridViewCheckData.Appearance.Preview.Options.UseFont = true;
			this.gridViewCheckData.Appearance.Preview.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.Row.ForeColor = System.Drawing.Color.Black;
			this.gridViewCheckData.Appearance.Row.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.Row.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.RowSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(246)), ((System.Byte)(255)));
			this.gridViewCheckData.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(155)), ((System.Byte)(215)));
			this.gridViewCheckData.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridViewCheckData.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
			this.gridViewCheckData.Appearance.TopNewRow.Options.UseBackColor = true;
			this.gridViewCheckData.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(104)), ((System.Byte)(184)), ((System.Byte)(251)));
			this.gridViewCheckData.Appearance.VertLine.Options.UseBackColor = true;
			this.gridViewCheckData.ColumnPanelRowHeight = 60;
			this.gridViewCheckData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																									 this.modelName,
																									 this.currentValue,
																									 this.rationalRange});
			this.gridViewCheckData.GridControl = this.gridControlCheckData;
			this.gridViewCheckData.GroupPanelText = "数据校验信息";
			this.gridViewCheckData.IndicatorWidth = 30;
			this.gridViewCheckData.Name = "gridViewCheckData";
			this.gridViewCheckData.OptionsMenu.EnableColumnMenu = false;
			this.gridViewCheckData.OptionsMenu.EnableFooterMenu = false;
			this.gridViewCheckData.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewCheckData.OptionsView.ColumnAutoWidth = false;
			this.gridViewCheckData.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewCheckData.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewCheckData.OptionsView.RowAutoHeight = true;
			this.gridViewCheckData.OptionsView.ShowGroupPanel = false;
			this.gridViewCheckData.OptionsView.ShowIndicator = false;
			// 
			// modelName
			// 
			this.modelName.AppearanceHeader.Options.UseTextOptions = true;
			this.modelName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.modelName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.modelName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.modelName.Caption = "校核模型";
			this.modelName.FieldName = "modelName";
			this.modelName.Name = "modelName";
			this.modelName.OptionsColumn.AllowEdit = false;
			this.modelName.OptionsColumn.AllowMove = false;
			this.modelName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.modelName.OptionsColumn.FixedWidth = true;
			this.modelName.OptionsColumn.ReadOnly = true;
			this.modelName.OptionsFilter.AllowAutoFilter = false;
			this.modelName.OptionsFilter.AllowFilter = false;
			this.modelName.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.modelName.Visible = true;
			this.modelName.VisibleIndex = 0;
			this.modelName.Width = 200;
			// 
			// currentValue
			// 
			this.currentValue.AppearanceCell.Options.UseTextOptions = true;
			this.currentValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.currentValue.AppearanceHeader.Options.UseTextOptions = true;
			this.currentValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.currentValue.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.currentValue.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.currentValue.Caption = "当前值";
			this.currentValue.FieldName = "currentValue";
			this.currentValue.Name = "currentValue";
			this.currentValue.OptionsColumn.AllowEdit = false;
			this.currentValue.OptionsColumn.AllowMove = false;
			this.currentValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.currentValue.OptionsColumn.ReadOnly = true;
			this.currentValue.OptionsFilter.AllowAutoFilter = false;
			this.currentValue.OptionsFilter.AllowFilter = false;
			this.currentValue.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.currentValue.Visible = true;
			this.currentValue.VisibleIndex = 1;
			this.currentValue.Width = 100;
			// 
			// rationalRange
			// 
			this.rationalRange.AppearanceHeader.Options.UseTextOptions = true;
			this.rationalRange.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.rationalRange.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.rationalRange.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.rationalRange.Caption = "正常参考值";
			this.rationalRange.FieldName = "rationalRange";
			this.rationalRange.Name = "rationalRange";
			this.rationalRange.OptionsColumn.AllowEdit = false;
			this.rationalRange.OptionsColumn.AllowMove = false;
			this.rationalRange.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.rationalRange.OptionsColumn.ReadOnly = true;
			this.rationalRange.OptionsFilter.AllowAutoFilter = false;
			this.rationalRange.OptionsFilter.AllowFilter = false;
			this.rationalRange.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.rationalRange.Visible = true;
			this.rationalRange.VisibleIndex = 2;
			this.rationalRange.Width = 300;
			// 
			// panelControl3
			// 
			this.panelControl3.Location = new System.Drawing.Point(-16, 32);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(358, 1);
			this.panelControl3.TabIndex = 6;
			this.panelControl3.Text = "panelControl3";
			// 
			// btnTrans
			// 
			this.btnTrans.Location = new System.Drawing.Point(232, 440);
			this.btnTrans.Name = "btnTrans";
			this.btnTrans.Size = new System.Drawing.Size(66, 28);
			this.btnTrans.TabIndex = 8;
			this.btnTrans.Text = "继续上传";
			this.btnTrans.Click += new System.EventHandler(this.btnTrans_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(336, 440);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(66, 28);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "取消上传";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// progressCtr
			// 
			this.progressCtr.Location = new System.Drawing.Point(8, 480);
			this.progressCtr.Name = "progressCtr";
			this.progressCtr.Size = new System.Drawing.Size(160, 20);
			this.progressCtr.TabIndex = 10;
			this.progressCtr.TabStop = false;
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblInfo.ForeColor = System.Drawing.Color.Blue;
			this.lblInfo.Location = new System.Drawing.Point(190, 480);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(152, 20);
			this.lblInfo.TabIndex = 11;
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 400);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "(注：当前值为0的可能本期或上年同期相应指标没有数据）";
			// 
			// FrmSjsb
			// 
			this.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(250)), ((System.Byte)(253)), ((System.Byte)(255)));
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(656, 504);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.lblInfo,
																		  this.progressCtr,
																		  this.btnCancel,
																		  this.btnTrans,
																		  this.groupCtrl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSjsb";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "数据上传(请在联网的状态下进行)";
			((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).EndInit();
			this.groupCtrl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlCheckData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewCheckData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressCtr.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// 数据上传
		/// </summary>
		private void btnTrans_Click(object sender, System.EventArgs e)
		{		
			// The positions 2 to 7 set below mark the upload stages in order, ending at 7.
			this.Cursor = Cursors.WaitCursor;
			LocalFunc.SetProgressBar(progressCtr, 7, 1);

			EpWebReferences.UserManage tempUM = new Enterprise.EpWebReferences.UserManage();
			tempUM.Timeout = tempUM.TimeOut();

			// The upload proceeds when the service's SjjyIsControlTrans returns true, or when no
			// check failed. Otherwise only the failure count is shown.
			if (tempUM.SjjyIsControlTrans() || errorCount==0) 
			{
				try
				{
					// The local version string is sent with both ReturnSelect and UpData.
					string Version = Global.ConnTjbb.ExeSqlForString("SELECT Version FROM a_Version");
					
					progressCtr.Position = 2;
					progressCtr.Update();
					lblInfo.Text = "正在准备数据...";
					lblInfo.Refresh();
					
					// The service answers with rows of SelectSql and TableName that say which
					// local data to collect.
					System.Data.DataSet dsMessage = tempUM.ReturnSelect(Global.gstrQydm, Global.gstrEntpCode, Global.gstrQyzdm, Global.gstrLw, Global.gstrPwd, Global.gstrQxdm, Global.gstrDsdm, Global.gstrSjdm, iYear, iMonth, bSC, bCW, Version, Global.gstrTransC, this.p_RptCycle,this.strSfbb);
					System.Data.DataSet ds=null;
					// The first row creates the DataSet, and each later row adds one more table to
					// that same DataSet.
					if (dsMessage.Tables["table"].Rows.Count>0)
						ds = Global.ConnTjbb.ExeSqlForDataSet(dsMessage.Tables["table"].Rows[0]["SelectSql"].ToString(),dsMessage.Tables["table"].Rows[0]["TableName"].ToString());
					for(int r=1;r<dsMessage.Tables["table"].Rows.Count;r++)
					{
						Global.ConnTjbb.AddTableToDataSet(dsMessage.Tables["table"].Rows[r]["SelectSql"].ToString(),dsMessage.Tables["table"].Rows[r]["TableName"].ToString(),ds);
					}

					progressCtr.Position = 3;
					progressCtr.Update();
					lblInfo.Text = "正在上传数据...";
					lblInfo.Refresh();

					// A non-empty reply counts as a refusal. It is shown, and the handler returns
					// before any local tables or transfer records change, leaving the form open.
					string strMessage = tempUM.UpData(ds,Global.gstrRptDm,  Global.gstrQydm, Global.gstrEntpCode, Global.gstrQyzdm, Global.gstrLw, Global.gstrPwd, Global.gstrQxdm, Global.gstrDsdm, Global.gstrSjdm, iYear, iMonth, bSC, bCW, Version, Global.gstrTransC, this.p_RptCycle, this.strSfbb);
					if (strMessage.Length > 0)
					{
						this.Cursor = Cursors.Default;
						MessageBox.Show(strMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					progressCtr.Position = 4;
					progressCtr.Update();
					lblInfo.Text = "正在更新本地数据...";
					lblInfo.Refresh();

					// The local a_MaxGcbh rows are replaced with the server's rows. The rows are
					// copied into a clone through NewRow and Rows.Add so they are in the Added
					// state, which makes Update insert them. The "WHERE 1=2" select supplies only
					// the schema.
					DataSet dsMaxGcbh=GlobalDB.GetMaxGcbh(tempUM);
					DataSet dsTemp=dsMaxGcbh.Clone();
					Global.ConnTjbb.ExeSql("DELETE FROM a_MaxGcbh");
					for (int j=0; j<dsMaxGcbh.Tables["a_MaxGcbh"].Rows.Count; j++)
					{
						DataRow dr = dsTemp.Tables["a_MaxGcbh"].NewRow();
						dr.ItemArray = dsMaxGcbh.Tables["a_MaxGcbh"].Rows[j].ItemArray;
						dsTemp.Tables["a_MaxGcbh"].Rows.Add(dr);
					}
					Global.ConnTjbb.Update("SELECT * FROM a_MaxGcbh WHERE 1=2","a_MaxGcbh",dsTemp);

					// The same replacement is done for a_MaxGcbh_jw.
					dsMaxGcbh=GlobalDB.GetMaxGcbh_jw(tempUM);
					dsTemp=dsMaxGcbh.Clone();
					Global.ConnTjbb.ExeSql("DELETE FROM a_MaxGcbh_jw");
					for (int j=0; j<dsMaxGcbh.Tables["a_MaxGcbh_jw"].Rows.Count; j++)
					{
						DataRow dr = dsTemp.Tables["a_MaxGcbh_jw"].NewRow();
						dr.ItemArray = dsMaxGcbh.Tables["a_MaxGcbh_jw"].Rows[j].ItemArray;
						dsTemp.Tables["a_MaxGcbh_jw"].Rows.Add(dr);
					}
					Global.ConnTjbb.Update("SELECT * FROM a_MaxGcbh_jw WHERE 1=2","a_MaxGcbh_jw",dsTemp);


					progressCtr.Position = 5;
					progressCtr.Update();
					lblInfo.Text = "正在更新审核状态...";
					lblInfo.Refresh();
					// The transfer is recorded on the server only after the data upload and the
					// local refresh have succeeded.
					tempUM.SetTransRecord(Global.gstrQydm, Global.gstrEntpCode, iYear, iMonth, bSC, bCW, this.p_RptCycle,this.strSfbb);
			
					// Attachment errors are caught inside UploadFjFun and reported there, so this
					// handler still goes on to report success.
					progressCtr.Position = 6;
					progressCtr.Update();

					//财务表、工程库附件上传
					UploadFjFun(tempUM);

					progressCtr.Position = 7;
					progressCtr.Update();
					
					this.Cursor = Cursors.Default;
		
					lblInfo.Text = "数据上传成功...";
					MessageBox.Show("数据上传成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					if(sfljsc)//如果是从系统登录时弹出上传窗口，则在上传成功后返回OK
						this.DialogResult=DialogResult.OK;
					this.Close();
				}
				catch(Exception exp)
				{
					// Stages that finished before the exception are not undone. The form stays
					// open with the full exception text shown.
					this.Cursor = Cursors.Default;
					MessageBox.Show("网络连接失败，请稍候再试！" + exp.ToString(), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("有"+ errorCount +"条异常数据！\r若是生产表请修改工程库、附库一，报表计算后再上传\r若是财务表请修改相关报表再上传", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 附件上传
		/// </summary>
		private void UploadFjFun(Enterprise.EpWebReferences.UserManage tempUM)
		{
			// A single try covers both kinds of attachment. The first failed file throws, which
			// skips every remaining file, including all GCBB files if a CWBB file fails.
			try
			{
				//判断是否接受当前企业上传的财务表附件数据
				bool statusCwbb = tempUM.IsReceiveCWBB();
				//如果是财务表，则接受财务表附件
				if (this.bCW)
				{
					//如果接受
					if (statusCwbb)
					{
						// Only reached when bCW is set and the service accepts CWBB attachments.
						lblInfo.Text = "正在上传财务表附件...";
						lblInfo.Refresh();

						string desfilename = string.Empty;
						if (!System.IO.Directory.Exists(desCwbbDirectory))
						{
							System.IO.Directory.CreateDirectory(desCwbbDirectory);
						}

						//文件数据表ID
						string dm_ID = string.Empty;
						//文件名
						string dm_FjMc = string.Empty;
						//文件新名
						string dm_FjNewName = string.Empty;
						//文件上传日期
						string dm_UploadDate = string.Empty;
						// Only the first matching row is uploaded, even when several attachments
						// exist for the period.
						System.Data.DataTable dtFj = GetCwbbFileDataTable(
								_cwbbfjlx,
								Global.gstrQydm, iYear, iMonth,this.p_RptCycle);

						if (dtFj.Rows.Count > 0)
						{
							dm_ID = dtFj.Rows[0]["FjID"].ToString();
							dm_FjMc = dtFj.Rows[0]["Fjmc"].ToString();
							dm_FjNewName = dtFj.Rows[0]["FjNewName"].ToString();
							dm_UploadDate = dtFj.Rows[0]["UploadDate"].ToString();
							desfilename = desCwbbDirectory + dm_FjNewName;
							// A DBNull fileContent makes this cast throw, and the outer catch
							// handles it.
							byte[] pFileContent = (byte[]) dtFj.Rows[0]["fileContent"];
							System.IO.MemoryStream mStreamForWrite = BytesToMemoryStream(pFileContent);
							string destfileurl = desCwbbDirectory + dm_FjMc;//目标文件

							bool t_IsSuccessOnly = false;
							// For CWBB files the server subdirectory is the report year.
							UploadFjFile(iYear.ToString(), _cwbbfjlx, dm_FjMc, dm_FjNewName, mStreamForWrite, ref t_IsSuccessOnly);
							// The exception message is the file name, so the outer catch shows
							// which file failed.
							if (!t_IsSuccessOnly)
								throw new Exception(dm_FjMc);

							//上传记录表
							bool status = this.UploadFileTable(dm_ID, string.Empty, Global.gstrQydm, iYear, iMonth,this.p_RptCycle,_cwbbfjlx, string.Empty, dm_FjMc, dm_FjNewName, dm_UploadDate);
						}
					}
				}

				// IsReceiveGCBB is called even when bSC is false.
				bool statusGcbb = tempUM.IsReceiveGCBB();
				//是工程库上传
				if (this.bSC)
				{
					if (statusGcbb)
					{
						lblInfo.Text = "正在上传工程库附件...";
						lblInfo.Refresh();

						if (!System.IO.Directory.Exists(desGcbbDirectory))
						{
							System.IO.Directory.CreateDirectory(desGcbbDirectory);
						}

						//文件数据表ID
						string dm_ID =string.Empty;
						//文件名
						string dm_FjMc = string.Empty;

						//文件新名
						string dm_FjNewName = string.Empty;
						//年度
						int p_nd=0;
						//月份
						int p_yf=0;
						//工程编号
						string p_gcbh = string.Empty;
						//上传记录
						string dm_UploadDate = string.Empty;
						
						string desfilename = string.Empty;
						int i;
						// Returns every GCBB attachment whose project code starts with the
						// enterprise code and whose hidden completion year is at least iYear.
						System.Data.DataTable dtFj = GetGcbbFileDataTable(
								_gcbbfjlx,
								Global.gstrQydm, iYear);
					
						for(i=0; i< dtFj.Rows.Count; i++)
						{
							dm_ID = dtFj.Rows[i]["FjID"].ToString();
							dm_FjMc = dtFj.Rows[i]["Fjmc"].ToString();							
							dm_FjNewName = dtFj.Rows[i]["FjNewName"].ToString();						
							// Year and month come from the row itself, not from the form's period.
							// A value that is not numeric throws.
							p_nd = System.Convert.ToInt32(dtFj.Rows[i]["p_nd"].ToString());
							p_yf = System.Convert.ToInt32(dtFj.Rows[i]["p_yf"].ToString());
							p_gcbh = dtFj.Rows[i]["p_gcbh"].ToString();
							dm_UploadDate = dtFj.Rows[i]["UploadDate"].ToString();

							desfilename = desGcbbDirectory + dm_FjNewName ;
							byte[] pFileContent = (byte[]) dtFj.Rows[i]["fileContent"];
							System.IO.MemoryStream mStreamForWrite = BytesToMemoryStream(pFileContent);
							string destfileurl = desGcbbDirectory + dm_FjMc;//目标文件

							bool t_IsSuccessOnly = false;

							// The server subdirectory is the first four characters of gstrQydm
							// followed by "00". For example, a code starting "1234" gives
							// "123400". A code shorter than four characters makes Substring throw.
							UploadFjFile(Global.gstrQydm.Substring(0,4) + "00", _gcbbfjlx, dm_FjMc, dm_FjNewName, mStreamForWrite, ref t_IsSuccessOnly);
							if (!t_IsSuccessOnly)
								throw new Exception(dm_FjMc);
							//上传记录表							
							bool status = this.UploadFileTable(dm_ID,Global.gstrEntpCode.Substring(0,4) + "00",Global.gstrQydm,  p_nd, p_yf,string.Empty, _gcbbfjlx, p_gcbh,dm_FjMc,dm_FjNewName,dm_UploadDate);
						
						}


					}
				}
			}
			catch(Exception exp)
			{
				// The error is only shown and not rethrown, so the caller continues.
				MessageBox.Show("附件上传失败！" + exp.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 取消
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without setting DialogResult.
			this.Close();
		}

		/// <summary>
		/// 校核指标
		/// </summary>
		private System.Data.DataSet  sjjyView()
		{
			DataSet dset;
	
			EpWebReferences.UserManage tempUM = new Enterprise.EpWebReferences.UserManage();
			tempUM.Timeout = tempUM.TimeOut();
			// Each rule row supplies verifyExpress, verifySign, limitvalue1, limitvalue2 and unit.
			dset = tempUM.ReturnSjjyInfo(Global.gstrLw, bSC, bCW,p_RptCycle);

			//当前值
			if (dset.Tables["a_sjjyData"].Rows.Count > 0)
			{
				// The column is added only when rules exist.
				dset.Tables["a_sjjyData"].Columns.Add("currentValue", typeof(string));
				string verifyExpress = string.Empty;
				string currentValue = string.Empty;
				string resultSign = string.Empty;
				for (int i=0; i<dset.Tables["a_sjjyData"].Rows.Count; i++)
				{
					// @nd becomes the year and @lastYear the year minus one. @yf becomes the month
					// without padding, so month 3 gives "3". @qydm and @RptCycle are quoted and
					// passed through SqlText.
					verifyExpress = dset.Tables["a_sjjyData"].Rows[i]["verifyExpress"].ToString().Replace("@nd", iYear.ToString());
					verifyExpress = verifyExpress.Replace("@lastYear", (iYear - 1).ToString());
					verifyExpress = verifyExpress.Replace("@yf", iMonth.ToString());
					verifyExpress = verifyExpress.Replace("@qydm", "'" + SqlText(Global.gstrQydm) + "'");
					verifyExpress = verifyExpress.Replace("@RptCycle", "'"+ SqlText(this.p_RptCycle) +"'");
					// An empty result is shown as "0" with no unit and no check, so it never adds
					// to errorCount.
					currentValue = Global.ConnTjbb.ExeSqlForString(verifyExpress);
					if (currentValue == "")
						currentValue = "0";
					else
					{
						// Sign 1 flags a value above limitvalue1 and sign 2 a value below it. Sign
						// 3 flags a value strictly between the two limits, and sign 4 a value
						// outside them. Example: sign 4 with limits 10 and 20 and a result of "25"
						// gives "25" plus unit plus " ↑", and errorCount grows by one. Any other
						// sign gets neither a check nor a unit.
						switch( dset.Tables["a_sjjyData"].Rows[i]["verifySign"].ToString())
						{
							case "1":
								if (CheckNull(currentValue) > Convert.ToDouble(dset.Tables["a_sjjyData"].Rows[i]["limitvalue1"].ToString()))
								{
									resultSign = " ↑";
									errorCount++;
								}
								currentValue += dset.Tables["a_sjjyData"].Rows[i]["unit"].ToString();
								break;
							case "2":
								if (CheckNull(currentValue) < Convert.ToDouble(dset.Tables["a_sjjyData"].Rows[i]["limitvalue1"].ToString()))
								{
									resultSign = " ↓";
									errorCount++;
								}
								currentValue += dset.Tables["a_sjjyData"].Rows[i]["unit"].ToString();
								break;
							case "3":
								if (CheckNull(currentValue) > Convert.ToDouble(dset.Tables["a_sjjyData"].Rows[i]["limitvalue1"].ToString()) && CheckNull(currentValue) < Convert.ToDouble(dset.Tables["a_sjjyData"].Rows[i]["limitvalue2"].ToString()))
								{
									resultSign = " !";
									errorCount++;
								}
								currentValue += dset.Tables["a_sjjyData"].Rows[i]["unit"].ToString();
								break;
							case "4":
								if (CheckNull(currentValue) < Convert.ToDouble(dset.Tables["a_sjjyData"].Rows[i]["limitvalue1"].ToString()))
								{
									resultSign = " ↓";
									errorCount++;
								}
								else if (CheckNull(currentValue) > Convert.ToDouble(dset.Tables["a_sjjyData"].Rows[i]["limitvalue2"].ToString()))
								{
									resultSign = " ↑";
									errorCount++;
								}
								currentValue += dset.Tables["a_sjjyData"].Rows[i]["unit"].ToString();
								break;
							default:
								break;
						}
					}
					
					// resultSign is reset for each row so that a flag does not carry over to the
					// next rule.
					currentValue += resultSign;
					resultSign = string.Empty;

					dset.Tables["a_sjjyData"].Rows[i]["currentValue"] = currentValue;
				}
			}
			return dset;
		}
		private double CheckNull(string str)
		{
			double dl=0;
			if (str=="")
				return dl;
			else
				return System.Convert.ToDouble(str);
		}
		//SQL字符串中的单引号转义
		private static string SqlText(string value)
		{
			// Doubling single quotes keeps a value inside its SQL string literal. For example,
			// O'Neil becomes O''Neil.
			if (value == null)
				return string.Empty;
			return value.Replace("'", "''");
		}
		//获取相应的附件
		//获取财务报表附件
		public System.Data.DataTable GetCwbbFileDataTable(string fjlx,string p_qydm, int p_nd, int p_yf,string p_RptCycle)
		{
			// String values go through SqlText, while the integer year and month are appended
			// directly.
			string strSql = "SELECT *  FROM FjData "
				+ "WHERE Fjlx = '" + SqlText(fjlx) + "' and p_qydm ='" + SqlText(p_qydm) + "' and p_nd = " + p_nd + " and p_yf = " + p_yf+ " and p_RptCycle = '" + SqlText(p_RptCycle) + "' ";

			System.Data.DataSet ds = Global.ConnTjbb.ExeSqlForDataSet(strSql, "dtFjData");
			return ds.Tables["dtFjData"];
		}

		//获取工程库附件
		public System.Data.DataTable GetGcbbFileDataTable(string fjlx,string p_qydm, int p_nd)
		{
			string strSql = "SELECT FjData.* FROM gck,FjData "
				+ "WHERE FjData.Fjlx = '" + SqlText(fjlx) + "' and gck.p_gcbh = FjData.p_gcbh and LEFT(gck.p_gcbh, 9) = '" 
				+ SqlText(p_qydm)+ "' AND Year(gck.jgrq_hide) >= " + p_nd+ " ";

			System.Data.DataSet ds = Global.ConnTjbb.ExeSqlForDataSet(strSql, "dtFjData");
			return ds.Tables["dtFjData"];
		}
		//文件内容转为流
		public  System.IO.MemoryStream BytesToMemoryStream(byte[] bytes)
		{
			// new MemoryStream(null) throws, so a null array yields a null stream. UploadFjFile
			// then fails on mStream.Length, its catch runs, and it reports failure.
			System.IO.MemoryStream ms = null;

			try
			{
				ms = new System.IO.MemoryStream(bytes);
			}
			catch
			{
			}

			return ms;
		}

		//生成附件数据表
		public bool UploadFileTable(string fjID, string ssds_com, string p_qydm, int p_nd, int p_yf, string p_RptCycle, string fileType, string p_gcbh, string fileName, string newFileName, string uploadDate)
		{
			// Uses a fresh service proxy. Any exception is turned into a false result.
			bool status = false;
			try
			{
				EpWebReferences.UserManage tempUM = new Enterprise.EpWebReferences.UserManage();
				tempUM.Timeout = tempUM.TimeOut();
				status = tempUM.CreateFjTable(fjID, ssds_com, p_qydm, p_nd, p_yf, p_RptCycle, fileType, p_gcbh, fileName, newFileName, uploadDate);
			}
			catch (Exception)
			{
				status = false;
			}

			return status;
		}

        //上传附件文件
        private void UploadFjFile(string childDirectory, string fileType, string fileName, string newFileName, System.IO.MemoryStream mStream, ref bool isSuccessOnly)
        {
            // isSuccessOnly starts true and becomes false on an empty stream, a failed slice or
            // any exception. A failed slice does not stop the remaining slices.
            int t_Sum = 0;
            isSuccessOnly = true;
            try
            {
                long t_LgLength = mStream.Length;
                if (t_LgLength <= 0)
                {
                    isSuccessOnly = false;
                    return;
                }
                else
                {
                    // Example: a 2621440-byte file is sent as 1048576 bytes with isAppend false,
                    // then 1048576 and 524288 bytes with isAppend true.
                    int segmentLength = 1048576;//1M切片大小

                    //文件比较大，分段传送
                    if (mStream.Length > segmentLength)
                    {
                        // Only streams longer than one slice are split. A file of exactly 1048576
                        // bytes goes in one call.
                        int position = 0;
                        int alllen = System.Convert.ToInt32(mStream.Length);
                        int curlen;
                        while (alllen > 0)
                        {

                            // Pumps the message loop between slices so the window keeps
                            // repainting, which also lets other UI events run during the upload.
                            System.Windows.Forms.Application.DoEvents();

                            mStream.Position = position;
                            // The last, shorter slice is always appended.
                            if (alllen < segmentLength)//即最后一段并且长度小于segmentLength
                            {
                                byte[] buffer = new byte[alllen];
                                curlen = mStream.Read(buffer, 0, buffer.Length);
                                if (!UploadFileContent(childDirectory, fileType, newFileName, buffer, true))
                                {
                                    isSuccessOnly = false;
                                }
                                t_Sum = t_Sum + alllen;
                            }
                            else
                            {
                                byte[] buffer = new byte[segmentLength];
                                curlen = mStream.Read(buffer, 0, buffer.Length);
                                // Only the first slice is sent with isAppend false, so it starts
                                // the server file and later slices extend it.
                                if (position == 0)
                                {
                                    if (!UploadFileContent(childDirectory, fileType, newFileName, buffer, false))
                                    {
                                        isSuccessOnly = false;
                                    }
                                }
                                else
                                {
                                    if (!UploadFileContent(childDirectory, fileType, newFileName, buffer, true))
                                    {
                                        isSuccessOnly = false;
                                    }
                                }
                                t_Sum = t_Sum + segmentLength;
                            }

                            // Stops the loop if the stream returns no bytes, because position and
                            // alllen would otherwise never change.
                            if (curlen == 0)
                            {
                                break;
                            }

                            position = position + curlen;
                            alllen = alllen - curlen;
                        }

                    }
                    else
                    {

                        //文件相对小，可以一起传送
                        System.Windows.Forms.Application.DoEvents();

                        //从文件流中获取此流的字节列表
                        byte[] buffer = new byte[mStream.Length];
                        // A file of one slice or less is sent in a single call that starts a new
                        // server file.
                        mStream.Read(buffer, 0, buffer.Length);
                        if (!UploadFileContent(childDirectory, fileType, newFileName, buffer, false))
                        {
                            isSuccessOnly = false;
                        }
                        t_Sum = t_Sum + System.Convert.ToInt32(mStream.Length);
                    }

                    if (!(mStream == null))
                    {
                        mStream.Close();
                    }
                }
            }
            catch (Exception)
            {
                isSuccessOnly = false;
            }
        }

        //上传附件内容
        public bool UploadFileContent(string childDirectory, string fileType, string newFileName, byte[] pFileContent, bool isAppend)
        {
            // Sends one block of bytes with its own proxy. An exception counts as a failed block.
            bool status = false;
            try
            {
                EpWebReferences.UserManage tempUM = new Enterprise.EpWebReferences.UserManage();
                tempUM.Timeout = tempUM.TimeOut();
                status = tempUM.HttpUploadFile(childDirectory, fileType, newFileName, pFileContent, isAppend);
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }
	}
}
