using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ICSharpCode.SharpZipLib.Zip;
using SparkSoft.Data;
using SparkSoft.Windows;

namespace Enterprise
{
	/// <summary> 
	/// 国际工程库
	/// </summary>
	public partial class FrmGck_jw : FrmCommon
	{
		/// <summary>
		/// Designer-built layout; control Tag strings such as "gck_jw#gcmc*gcmc" are parsed
		/// elsewhere, so edit them together with that parsing code.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmGck_jw));
            this.panelCtrlMain = new DevExpress.XtraEditors.PanelControl();
            this.cmbJzYf = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbJzNd = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbQsYf = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbQsNd = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbGcfl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbNd = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.groupCtrl = new DevExpress.XtraEditors.GroupControl();
            this.panelCtrl_cx = new DevExpress.XtraEditors.PanelControl();
            this.txtLzzj = new DevExpress.XtraEditors.TextEdit();
            this.txtRsjjgrq = new DevExpress.XtraEditors.TextEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.txtRsjkgrq = new DevExpress.XtraEditors.TextEdit();
            this.txtLsjkgrq = new DevExpress.XtraEditors.TextEdit();
            this.txtRzzj = new DevExpress.XtraEditors.TextEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtRsl = new DevExpress.XtraEditors.TextEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbLbzx = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbGclb = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtLsl = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtLsjjgrq = new DevExpress.XtraEditors.TextEdit();
            this.label21 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbGcszgj = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbTzly = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbCbxs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbGcszz = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtJsdw = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.txtGcmc = new DevExpress.XtraEditors.TextEdit();
            this.cmbQyzdm = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cmbYf = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelGck = new System.Windows.Forms.Panel();
            this.GridCtrlGck = new DevExpress.XtraGrid.GridControl();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuCopy = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menupaste = new System.Windows.Forms.MenuItem();
            this.gridViewGck = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.p_qyzdm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_qyzdm = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.p_gcbh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcmc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.jsdw = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcszz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_gcszz = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gcszgj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_gcszgj = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gcszd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_gcszd = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.sf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_sf = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbxs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_cbxs = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tbfs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_tbfs = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tzly = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_tzly = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gclb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_gclb = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gclbzx = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_gclbzx = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gcjgxs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_gcjgxs = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.sl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.jldw = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_jldw = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gcds = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ButtonEdit_cs = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.sjkgrq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sjjgrq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fjk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ButtonEdit_fjk = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.zzj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fbhte = new DevExpress.XtraGrid.Columns.GridColumn();
            this.azsbjz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.wnwcgzl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tzje = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bycz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ljcz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.zkgljcz = new DevExpress.XtraGrid.Columns.GridColumn();
            this.jzhte = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ldsclrs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ljldsclrs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.zyqk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ButtonEdit_zyqk = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.jdk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ButtonEdit_jdk = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridGck = new FlexCell.Grid();
            this.barHint = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.txtHint = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelCtrlMain)).BeginInit();
            this.cmbJzYf.Properties.BeginInit();
            this.cmbJzNd.Properties.BeginInit();
            this.cmbQsYf.Properties.BeginInit();
            this.cmbQsNd.Properties.BeginInit();
            this.cmbGcfl.Properties.BeginInit();
            this.cmbNd.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).BeginInit();
            this.groupCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCtrl_cx)).BeginInit();
            this.panelCtrl_cx.SuspendLayout();
            this.txtLzzj.Properties.BeginInit();
            this.txtRsjjgrq.Properties.BeginInit();
            this.txtRsjkgrq.Properties.BeginInit();
            this.txtLsjkgrq.Properties.BeginInit();
            this.txtRzzj.Properties.BeginInit();
            this.txtRsl.Properties.BeginInit();
            this.cmbLbzx.Properties.BeginInit();
            this.cmbGclb.Properties.BeginInit();
            this.txtLsl.Properties.BeginInit();
            this.txtLsjjgrq.Properties.BeginInit();
            this.cmbGcszgj.Properties.BeginInit();
            this.cmbTzly.Properties.BeginInit();
            this.cmbCbxs.Properties.BeginInit();
            this.cmbGcszz.Properties.BeginInit();
            this.txtJsdw.Properties.BeginInit();
            this.txtGcmc.Properties.BeginInit();
            this.cmbQyzdm.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.cmbYf.Properties.BeginInit();
            this.panelGck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCtrlGck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_qyzdm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcszz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcszgj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcszd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_sf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_cbxs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_tbfs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_tzly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gclb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gclbzx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcjgxs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_jldw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_cs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_fjk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_zyqk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_jdk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCtrlMain
            // 
            this.panelCtrlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCtrlMain.Location = new System.Drawing.Point(0, 0);
            this.panelCtrlMain.Name = "panelCtrlMain";
            this.panelCtrlMain.Size = new System.Drawing.Size(982, 344);
            this.panelCtrlMain.TabIndex = 1;
            // 
            // cmbJzYf
            // 
            this.cmbJzYf.EditValue = "";
            this.cmbJzYf.Location = new System.Drawing.Point(772, 8);
            this.cmbJzYf.Name = "cmbJzYf";
            this.cmbJzYf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbJzYf.Properties.DropDownRows = 12;
            this.cmbJzYf.Properties.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbJzYf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbJzYf.Size = new System.Drawing.Size(44, 21);
            this.cmbJzYf.TabIndex = 7;
            // 
            // cmbJzNd
            // 
            this.cmbJzNd.EditValue = "";
            this.cmbJzNd.Location = new System.Drawing.Point(712, 8);
            this.cmbJzNd.Name = "cmbJzNd";
            this.cmbJzNd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbJzNd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbJzNd.Size = new System.Drawing.Size(56, 21);
            this.cmbJzNd.TabIndex = 6;
            // 
            // cmbQsYf
            // 
            this.cmbQsYf.EditValue = "";
            this.cmbQsYf.Location = new System.Drawing.Point(592, 8);
            this.cmbQsYf.Name = "cmbQsYf";
            this.cmbQsYf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbQsYf.Properties.DropDownRows = 12;
            this.cmbQsYf.Properties.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbQsYf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbQsYf.Size = new System.Drawing.Size(44, 21);
            this.cmbQsYf.TabIndex = 5;
            // 
            // cmbQsNd
            // 
            this.cmbQsNd.EditValue = "";
            this.cmbQsNd.Location = new System.Drawing.Point(532, 8);
            this.cmbQsNd.Name = "cmbQsNd";
            this.cmbQsNd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbQsNd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbQsNd.Size = new System.Drawing.Size(56, 21);
            this.cmbQsNd.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(644, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 16);
            this.label13.TabIndex = 8;
            this.label13.Text = "截止年月";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(472, 12);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 16);
            this.label15.TabIndex = 7;
            this.label15.Text = "起始年月";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGcfl
            // 
            this.cmbGcfl.EditValue = "";
            this.cmbGcfl.Location = new System.Drawing.Point(340, 8);
            this.cmbGcfl.Name = "cmbGcfl";
            this.cmbGcfl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGcfl.Properties.Items.AddRange(new object[] {
            "在建工程",
            "竣工工程",
            "本年工程",
            "全部工程",
            "获奖工程",
            "规模工程",
            "新开工工程"});
            this.cmbGcfl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbGcfl.Size = new System.Drawing.Size(112, 21);
            this.cmbGcfl.TabIndex = 3;
            this.cmbGcfl.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cmbGcfl_EditValueChanging);
            this.cmbGcfl.SelectedIndexChanged += new System.EventHandler(this.cmbGcfl_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(264, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "工程分类：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(136, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "月份：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbNd
            // 
            this.cmbNd.EditValue = "";
            this.cmbNd.Location = new System.Drawing.Point(52, 8);
            this.cmbNd.Name = "cmbNd";
            this.cmbNd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbNd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbNd.Size = new System.Drawing.Size(77, 21);
            this.cmbNd.TabIndex = 1;
            this.cmbNd.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cmbGcfl_EditValueChanging);
            this.cmbNd.SelectedIndexChanged += new System.EventHandler(this.cmbNd_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "年份：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupCtrl
            // 
            this.groupCtrl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.groupCtrl.Appearance.Options.UseForeColor = true;
            this.groupCtrl.AppearanceCaption.ForeColor = System.Drawing.Color.Blue;
            this.groupCtrl.AppearanceCaption.Options.UseForeColor = true;
            this.groupCtrl.Controls.Add(this.panelCtrl_cx);
            this.groupCtrl.Controls.Add(this.panelControl2);
            this.groupCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupCtrl.Location = new System.Drawing.Point(0, 0);
            this.groupCtrl.Name = "groupCtrl";
            this.groupCtrl.Size = new System.Drawing.Size(982, 144);
            this.groupCtrl.TabIndex = 0;
            this.groupCtrl.Text = "+详细查询条件设置（仅用于查询）";
            this.groupCtrl.Click += new System.EventHandler(this.groupCtrl_Click);
            // 
            // panelCtrl_cx
            // 
            this.panelCtrl_cx.Controls.Add(this.txtLzzj);
            this.panelCtrl_cx.Controls.Add(this.txtRsjjgrq);
            this.panelCtrl_cx.Controls.Add(this.label20);
            this.panelCtrl_cx.Controls.Add(this.txtRsjkgrq);
            this.panelCtrl_cx.Controls.Add(this.txtLsjkgrq);
            this.panelCtrl_cx.Controls.Add(this.txtRzzj);
            this.panelCtrl_cx.Controls.Add(this.label19);
            this.panelCtrl_cx.Controls.Add(this.label17);
            this.panelCtrl_cx.Controls.Add(this.txtRsl);
            this.panelCtrl_cx.Controls.Add(this.label16);
            this.panelCtrl_cx.Controls.Add(this.label18);
            this.panelCtrl_cx.Controls.Add(this.cmbLbzx);
            this.panelCtrl_cx.Controls.Add(this.label12);
            this.panelCtrl_cx.Controls.Add(this.cmbGclb);
            this.panelCtrl_cx.Controls.Add(this.txtLsl);
            this.panelCtrl_cx.Controls.Add(this.label14);
            this.panelCtrl_cx.Controls.Add(this.label22);
            this.panelCtrl_cx.Controls.Add(this.txtLsjjgrq);
            this.panelCtrl_cx.Controls.Add(this.label21);
            this.panelCtrl_cx.Controls.Add(this.label11);
            this.panelCtrl_cx.Controls.Add(this.cmbGcszgj);
            this.panelCtrl_cx.Controls.Add(this.cmbTzly);
            this.panelCtrl_cx.Controls.Add(this.label10);
            this.panelCtrl_cx.Controls.Add(this.cmbCbxs);
            this.panelCtrl_cx.Controls.Add(this.label9);
            this.panelCtrl_cx.Controls.Add(this.cmbGcszz);
            this.panelCtrl_cx.Controls.Add(this.txtJsdw);
            this.panelCtrl_cx.Controls.Add(this.label8);
            this.panelCtrl_cx.Controls.Add(this.txtGcmc);
            this.panelCtrl_cx.Controls.Add(this.cmbQyzdm);
            this.panelCtrl_cx.Controls.Add(this.label7);
            this.panelCtrl_cx.Controls.Add(this.label6);
            this.panelCtrl_cx.Controls.Add(this.label5);
            this.panelCtrl_cx.Controls.Add(this.label4);
            this.panelCtrl_cx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCtrl_cx.Location = new System.Drawing.Point(2, 57);
            this.panelCtrl_cx.Name = "panelCtrl_cx";
            this.panelCtrl_cx.Size = new System.Drawing.Size(978, 85);
            this.panelCtrl_cx.TabIndex = 9;
            this.panelCtrl_cx.Text = "panelControl1";
            // 
            // txtLzzj
            // 
            this.txtLzzj.EditValue = "";
            this.txtLzzj.EnterMoveNextControl = true;
            this.txtLzzj.Location = new System.Drawing.Point(80, 56);
            this.txtLzzj.Name = "txtLzzj";
            this.txtLzzj.Size = new System.Drawing.Size(64, 21);
            this.txtLzzj.TabIndex = 50;
            this.txtLzzj.Tag = ">gck_jw#zzj*zzj";
            // 
            // txtRsjjgrq
            // 
            this.txtRsjjgrq.EditValue = "";
            this.txtRsjjgrq.EnterMoveNextControl = true;
            this.txtRsjjgrq.Location = new System.Drawing.Point(856, 56);
            this.txtRsjjgrq.Name = "txtRsjjgrq";
            this.txtRsjjgrq.Size = new System.Drawing.Size(72, 21);
            this.txtRsjjgrq.TabIndex = 24;
            this.txtRsjjgrq.Tag = "<gck_jw#jgrq_hide%";
            this.txtRsjjgrq.Leave += new System.EventHandler(this.txtRsjjgrq_Leave);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(588, 60);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(16, 16);
            this.label20.TabIndex = 44;
            this.label20.Text = "至";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRsjkgrq
            // 
            this.txtRsjkgrq.EditValue = "";
            this.txtRsjkgrq.EnterMoveNextControl = true;
            this.txtRsjkgrq.Location = new System.Drawing.Point(604, 56);
            this.txtRsjkgrq.Name = "txtRsjkgrq";
            this.txtRsjkgrq.Size = new System.Drawing.Size(72, 21);
            this.txtRsjkgrq.TabIndex = 22;
            this.txtRsjkgrq.Tag = "<gck_jw#sjkgrq%";
            this.txtRsjkgrq.Leave += new System.EventHandler(this.txtRsjkgrq_Leave);
            // 
            // txtLsjkgrq
            // 
            this.txtLsjkgrq.EditValue = "";
            this.txtLsjkgrq.EnterMoveNextControl = true;
            this.txtLsjkgrq.Location = new System.Drawing.Point(516, 56);
            this.txtLsjkgrq.Name = "txtLsjkgrq";
            this.txtLsjkgrq.Size = new System.Drawing.Size(72, 21);
            this.txtLsjkgrq.TabIndex = 21;
            this.txtLsjkgrq.Tag = ">gck_jw#sjkgrq%";
            this.txtLsjkgrq.Leave += new System.EventHandler(this.txtLsjkgrq_Leave);
            // 
            // txtRzzj
            // 
            this.txtRzzj.EditValue = "";
            this.txtRzzj.EnterMoveNextControl = true;
            this.txtRzzj.Location = new System.Drawing.Point(160, 56);
            this.txtRzzj.Name = "txtRzzj";
            this.txtRzzj.Size = new System.Drawing.Size(64, 21);
            this.txtRzzj.TabIndex = 18;
            this.txtRzzj.Tag = "<gck_jw#zzj*zzj";
            this.txtRzzj.Leave += new System.EventHandler(this.txtRzzj_Leave);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(432, 56);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 23);
            this.label19.TabIndex = 43;
            this.label19.Text = "实际开工日期";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(4, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(88, 23);
            this.label17.TabIndex = 39;
            this.label17.Text = "签订合同额：";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRsl
            // 
            this.txtRsl.EditValue = "";
            this.txtRsl.EnterMoveNextControl = true;
            this.txtRsl.Location = new System.Drawing.Point(356, 56);
            this.txtRsl.Name = "txtRsl";
            this.txtRsl.Size = new System.Drawing.Size(68, 21);
            this.txtRsl.TabIndex = 20;
            this.txtRsl.Tag = "<gck_jw#sl*sl";
            this.txtRsl.Leave += new System.EventHandler(this.txtRsl_Leave);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(336, 60);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 16);
            this.label16.TabIndex = 37;
            this.label16.Text = "至";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(144, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(16, 16);
            this.label18.TabIndex = 41;
            this.label18.Text = "至";
            // 
            // cmbLbzx
            // 
            this.cmbLbzx.EditValue = "";
            this.cmbLbzx.EnterMoveNextControl = true;
            this.cmbLbzx.Location = new System.Drawing.Point(660, 32);
            this.cmbLbzx.Name = "cmbLbzx";
            this.cmbLbzx.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbLbzx.Properties.Enabled = false;
            this.cmbLbzx.Size = new System.Drawing.Size(120, 21);
            this.cmbLbzx.TabIndex = 16;
            this.cmbLbzx.Tag = "%d_gclbzx#gclbzx*gclbzx_com";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(592, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 16);
            this.label12.TabIndex = 34;
            this.label12.Text = "类别子项：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGclb
            // 
            this.cmbGclb.EditValue = "";
            this.cmbGclb.EnterMoveNextControl = true;
            this.cmbGclb.Location = new System.Drawing.Point(436, 32);
            this.cmbGclb.Name = "cmbGclb";
            this.cmbGclb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGclb.Size = new System.Drawing.Size(138, 21);
            this.cmbGclb.TabIndex = 15;
            this.cmbGclb.Tag = "d_gclb#gclb*gclb_com";
            this.cmbGclb.SelectedIndexChanged += new System.EventHandler(this.cmbGclb_SelectedIndexChanged);
            // 
            // txtLsl
            // 
            this.txtLsl.EditValue = "";
            this.txtLsl.EnterMoveNextControl = true;
            this.txtLsl.Location = new System.Drawing.Point(268, 56);
            this.txtLsl.Name = "txtLsl";
            this.txtLsl.Size = new System.Drawing.Size(68, 21);
            this.txtLsl.TabIndex = 19;
            this.txtLsl.Tag = ">gck_jw#sl*sl";
            this.txtLsl.Leave += new System.EventHandler(this.txtLsl_Leave);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(228, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 23);
            this.label14.TabIndex = 35;
            this.label14.Text = "数量：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(836, 60);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(32, 16);
            this.label22.TabIndex = 49;
            this.label22.Text = "至";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLsjjgrq
            // 
            this.txtLsjjgrq.EditValue = "";
            this.txtLsjjgrq.EnterMoveNextControl = true;
            this.txtLsjjgrq.Location = new System.Drawing.Point(764, 56);
            this.txtLsjjgrq.Name = "txtLsjjgrq";
            this.txtLsjjgrq.Size = new System.Drawing.Size(72, 21);
            this.txtLsjjgrq.TabIndex = 23;
            this.txtLsjjgrq.Tag = ">gck_jw#jgrq_hide%";
            this.txtLsjjgrq.Leave += new System.EventHandler(this.txtLsjjgrq_Leave);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(684, 56);
            this.label21.Name = "label21";
            this.label21.TabIndex = 47;
            this.label21.Text = "实际竣工日期";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(372, 36);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 16);
            this.label11.TabIndex = 33;
            this.label11.Text = "工程类别：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGcszgj
            // 
            this.cmbGcszgj.EditValue = "";
            this.cmbGcszgj.EnterMoveNextControl = true;
            this.cmbGcszgj.Location = new System.Drawing.Point(886, 8);
            this.cmbGcszgj.Name = "cmbGcszgj";
            this.cmbGcszgj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGcszgj.Size = new System.Drawing.Size(68, 21);
            this.cmbGcszgj.TabIndex = 12;
            this.cmbGcszgj.Tag = "d_gcszgj#gcszgj*gcszgj_com";
            // 
            // cmbTzly
            // 
            this.cmbTzly.EditValue = "";
            this.cmbTzly.EnterMoveNextControl = true;
            this.cmbTzly.Location = new System.Drawing.Point(228, 32);
            this.cmbTzly.Name = "cmbTzly";
            this.cmbTzly.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTzly.Size = new System.Drawing.Size(138, 21);
            this.cmbTzly.TabIndex = 14;
            this.cmbTzly.Tag = "d_tzly#tzly*tzly_com";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(160, 36);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 16);
            this.label10.TabIndex = 31;
            this.label10.Text = "投资来源：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCbxs
            // 
            this.cmbCbxs.EditValue = "";
            this.cmbCbxs.EnterMoveNextControl = true;
            this.cmbCbxs.Location = new System.Drawing.Point(80, 32);
            this.cmbCbxs.Name = "cmbCbxs";
            this.cmbCbxs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCbxs.Size = new System.Drawing.Size(76, 21);
            this.cmbCbxs.TabIndex = 13;
            this.cmbCbxs.Tag = "d_cbxs#cbxs*cbxs_com";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 36);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 28;
            this.label9.Text = "承包形式：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGcszz
            // 
            this.cmbGcszz.EditValue = "";
            this.cmbGcszz.EnterMoveNextControl = true;
            this.cmbGcszz.Location = new System.Drawing.Point(660, 8);
            this.cmbGcszz.Name = "cmbGcszz";
            this.cmbGcszz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGcszz.Size = new System.Drawing.Size(120, 21);
            this.cmbGcszz.TabIndex = 11;
            this.cmbGcszz.Tag = "d_gcszz#gcszz*gcszz_com";
            this.cmbGcszz.SelectedIndexChanged += new System.EventHandler(this.cmbGcszz_SelectedIndexChanged);
            // 
            // txtJsdw
            // 
            this.txtJsdw.EditValue = "";
            this.txtJsdw.EnterMoveNextControl = true;
            this.txtJsdw.Location = new System.Drawing.Point(436, 8);
            this.txtJsdw.Name = "txtJsdw";
            this.txtJsdw.Size = new System.Drawing.Size(137, 21);
            this.txtJsdw.TabIndex = 10;
            this.txtJsdw.Tag = "gck_jw#jsdw*jsdw";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(372, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 16);
            this.label8.TabIndex = 24;
            this.label8.Text = "建设单位：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGcmc
            // 
            this.txtGcmc.EditValue = "";
            this.txtGcmc.EnterMoveNextControl = true;
            this.txtGcmc.Location = new System.Drawing.Point(228, 8);
            this.txtGcmc.Name = "txtGcmc";
            this.txtGcmc.Size = new System.Drawing.Size(137, 21);
            this.txtGcmc.TabIndex = 9;
            this.txtGcmc.Tag = "gck_jw#gcmc*gcmc";
            // 
            // cmbQyzdm
            // 
            this.cmbQyzdm.EditValue = "";
            this.cmbQyzdm.EnterMoveNextControl = true;
            this.cmbQyzdm.Location = new System.Drawing.Point(80, 8);
            this.cmbQyzdm.Name = "cmbQyzdm";
            this.cmbQyzdm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbQyzdm.Size = new System.Drawing.Size(76, 21);
            this.cmbQyzdm.TabIndex = 8;
            this.cmbQyzdm.Tag = "zqyk#p_qyzdm*p_qyzdm";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(160, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 20;
            this.label7.Text = "工程名称：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(786, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 17);
            this.label6.TabIndex = 19;
            this.label6.Text = "所在国家或地区：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(580, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.TabIndex = 18;
            this.label5.Text = "工程所在洲：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 17;
            this.label4.Text = "企业子代码：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.cmbYf);
            this.panelControl2.Controls.Add(this.cmbNd);
            this.panelControl2.Controls.Add(this.label2);
            this.panelControl2.Controls.Add(this.cmbJzYf);
            this.panelControl2.Controls.Add(this.cmbJzNd);
            this.panelControl2.Controls.Add(this.cmbQsYf);
            this.panelControl2.Controls.Add(this.cmbQsNd);
            this.panelControl2.Controls.Add(this.label13);
            this.panelControl2.Controls.Add(this.label15);
            this.panelControl2.Controls.Add(this.cmbGcfl);
            this.panelControl2.Controls.Add(this.label3);
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(2, 21);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(978, 36);
            this.panelControl2.TabIndex = 6;
            this.panelControl2.Text = "panelControl2";
            // 
            // cmbYf
            // 
            this.cmbYf.EditValue = "";
            this.cmbYf.Location = new System.Drawing.Point(176, 8);
            this.cmbYf.Name = "cmbYf";
            this.cmbYf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbYf.Properties.DropDownRows = 12;
            this.cmbYf.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbYf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbYf.Size = new System.Drawing.Size(77, 21);
            this.cmbYf.TabIndex = 9;
            this.cmbYf.SelectedIndexChanged += new System.EventHandler(this.cmbYf_SelectedIndexChanged);
            // 
            // panelGck
            // 
            this.panelGck.Controls.Add(this.GridCtrlGck);
            this.panelGck.Controls.Add(this.gridGck);
            this.panelGck.Controls.Add(this.groupCtrl);
            this.panelGck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGck.Location = new System.Drawing.Point(0, 0);
            this.panelGck.Name = "panelGck";
            this.panelGck.Size = new System.Drawing.Size(982, 344);
            this.panelGck.TabIndex = 3;
            // 
            // GridCtrlGck
            // 
            this.GridCtrlGck.ContextMenu = this.contextMenu;
            this.GridCtrlGck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridCtrlGck.EmbeddedNavigator.Name = "";
            this.GridCtrlGck.Location = new System.Drawing.Point(0, 144);
            this.GridCtrlGck.MainView = this.gridViewGck;
            this.GridCtrlGck.Name = "GridCtrlGck";
            this.GridCtrlGck.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ComboBox_qyzdm,
            this.ComboBox_gcszd,
            this.ComboBox_sf,
            this.ComboBox_cbxs,
            this.ComboBox_tbfs,
            this.ComboBox_tzly,
            this.ComboBox_gclb,
            this.ComboBox_gclbzx,
            this.ComboBox_gcjgxs,
            this.ComboBox_jldw,
            this.ButtonEdit_cs,
            this.ButtonEdit_fjk,
            this.ButtonEdit_zyqk,
            this.ButtonEdit_jdk,
            this.ComboBox_gcszz,
            this.ComboBox_gcszgj});
            this.GridCtrlGck.Size = new System.Drawing.Size(982, 200);
            this.GridCtrlGck.TabIndex = 5;
            this.GridCtrlGck.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGck});
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCopy,
            this.menuItem2,
            this.menupaste});
            // 
            // menuCopy
            // 
            this.menuCopy.Index = 0;
            this.menuCopy.Text = "复制工程";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // menupaste
            // 
            this.menupaste.Index = 2;
            this.menupaste.Text = "粘贴工程";
            this.menupaste.Click += new System.EventHandler(this.menupaste_Click);
            // 
            // gridViewGck
            // 
            this.gridViewGck.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.White;
            this.gridViewGck.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewGck.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewGck.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(216)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(216)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewGck.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewGck.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            this.gridViewGck.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewGck.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewGck.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewGck.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.White;
            this.gridViewGck.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewGck.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewGck.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridViewGck.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewGck.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewGck.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(133)))), ((int)(((byte)(195)))));
            this.gridViewGck.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewGck.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gridViewGck.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewGck.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewGck.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(109)))), ((int)(((byte)(189)))));
            this.gridViewGck.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(139)))), ((int)(((byte)(206)))));
            this.gridViewGck.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewGck.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewGck.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewGck.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridViewGck.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Blue;
            this.gridViewGck.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewGck.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.FooterPanel.Options.UseFont = true;
            this.gridViewGck.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewGck.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridViewGck.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridViewGck.Appearance.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewGck.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewGck.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewGck.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(216)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(216)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewGck.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewGck.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.gridViewGck.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewGck.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewGck.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(216)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(216)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewGck.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewGck.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(201)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(201)))), ((int)(((byte)(254)))));
            this.gridViewGck.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewGck.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewGck.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(170)))), ((int)(((byte)(225)))));
            this.gridViewGck.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(155)))), ((int)(((byte)(215)))));
            this.gridViewGck.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewGck.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewGck.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewGck.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewGck.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewGck.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewGck.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.gridViewGck.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(155)))), ((int)(((byte)(215)))));
            this.gridViewGck.Appearance.Preview.Options.UseFont = true;
            this.gridViewGck.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewGck.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gridViewGck.Appearance.Row.Options.UseBackColor = true;
            this.gridViewGck.Appearance.Row.Options.UseForeColor = true;
            this.gridViewGck.Appearance.RowSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.gridViewGck.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            this.gridViewGck.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewGck.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(155)))), ((int)(((byte)(215)))));
            this.gridViewGck.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewGck.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewGck.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewGck.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
            this.gridViewGck.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gridViewGck.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.gridViewGck.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewGck.ColumnPanelRowHeight = 60;
            this.gridViewGck.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.p_qyzdm,
            this.p_gcbh,
            this.gcmc,
            this.jsdw,
            this.gcszz,
            this.gcszgj,
            this.gcszd,
            this.sf,
            this.cbxs,
            this.tbfs,
            this.tzly,
            this.gclb,
            this.gclbzx,
            this.gcjgxs,
            this.sl,
            this.jldw,
            this.gcds,
            this.cs,
            this.sjkgrq,
            this.sjjgrq,
            this.fjk,
            this.zzj,
            this.fbhte,
            this.azsbjz,
            this.wnwcgzl,
            this.tzje,
            this.bycz,
            this.ljcz,
            this.zkgljcz,
            this.jzhte,
            this.ldsclrs,
            this.ljldsclrs,
            this.zyqk,
            this.jdk});
            this.gridViewGck.FooterPanelHeight = 1;
            this.gridViewGck.GridControl = this.GridCtrlGck;
            this.gridViewGck.GroupPanelText = "企业工程库";
            this.gridViewGck.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "sl", this.sl, "SUM(sl)")});
            this.gridViewGck.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridViewGck.IndicatorWidth = 40;
            this.gridViewGck.Name = "gridViewGck";
            this.gridViewGck.OptionsMenu.EnableColumnMenu = false;
            this.gridViewGck.OptionsMenu.EnableFooterMenu = false;
            this.gridViewGck.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewGck.OptionsView.ColumnAutoWidth = false;
            this.gridViewGck.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewGck.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewGck.OptionsView.ShowFooter = true;
            this.gridViewGck.OptionsView.ShowGroupPanel = false;
            this.gridViewGck.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewGck_FocusedColumnChanged);
            this.gridViewGck.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewGck_CellValueChanged);
            this.gridViewGck.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridViewGck_CustomDrawRowIndicator);
            this.gridViewGck.DoubleClick += new System.EventHandler(this.gridViewGck_DoubleClick);
            this.gridViewGck.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewGck_FocusedRowChanged);
            this.gridViewGck.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewGck_KeyDown);
            // 
            // p_qyzdm
            // 
            this.p_qyzdm.AppearanceHeader.Options.UseTextOptions = true;
            this.p_qyzdm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.p_qyzdm.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.p_qyzdm.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.p_qyzdm.Caption = "*企业子代码 (0)";
            this.p_qyzdm.ColumnEdit = this.ComboBox_qyzdm;
            this.p_qyzdm.FieldName = "p_qyzdm";
            this.p_qyzdm.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.p_qyzdm.Name = "p_qyzdm";
            this.p_qyzdm.OptionsColumn.AllowMove = false;
            this.p_qyzdm.OptionsColumn.FixedWidth = true;
            this.p_qyzdm.OptionsFilter.AllowAutoFilter = false;
            this.p_qyzdm.OptionsFilter.AllowFilter = false;
            this.p_qyzdm.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.p_qyzdm.SummaryItem.DisplayFormat = "计 {0}";
            this.p_qyzdm.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.p_qyzdm.Tag = "zqyk@p_qyzdm#1";
            this.p_qyzdm.Visible = true;
            this.p_qyzdm.VisibleIndex = 0;
            this.p_qyzdm.Width = 52;
            // 
            // ComboBox_qyzdm
            // 
            this.ComboBox_qyzdm.AutoHeight = false;
            this.ComboBox_qyzdm.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_qyzdm.Name = "ComboBox_qyzdm";
            this.ComboBox_qyzdm.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // p_gcbh
            // 
            this.p_gcbh.AppearanceHeader.Options.UseTextOptions = true;
            this.p_gcbh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.p_gcbh.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.p_gcbh.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.p_gcbh.Caption = "gridColumn2";
            this.p_gcbh.FieldName = "p_gcbh";
            this.p_gcbh.Name = "p_gcbh";
            this.p_gcbh.OptionsColumn.AllowMove = false;
            this.p_gcbh.OptionsColumn.FixedWidth = true;
            this.p_gcbh.OptionsFilter.AllowAutoFilter = false;
            this.p_gcbh.OptionsFilter.AllowFilter = false;
            this.p_gcbh.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.p_gcbh.Tag = "#0";
            // 
            // gcmc
            // 
            this.gcmc.AppearanceHeader.Options.UseTextOptions = true;
            this.gcmc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcmc.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcmc.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gcmc.Caption = "*工程名称           (1)";
            this.gcmc.FieldName = "gcmc";
            this.gcmc.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gcmc.Name = "gcmc";
            this.gcmc.OptionsColumn.AllowMove = false;
            this.gcmc.OptionsColumn.FixedWidth = true;
            this.gcmc.OptionsFilter.AllowAutoFilter = false;
            this.gcmc.OptionsFilter.AllowFilter = false;
            this.gcmc.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gcmc.Tag = "#1";
            this.gcmc.Visible = true;
            this.gcmc.VisibleIndex = 1;
            this.gcmc.Width = 120;
            // 
            // jsdw
            // 
            this.jsdw.AppearanceHeader.Options.UseTextOptions = true;
            this.jsdw.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.jsdw.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.jsdw.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.jsdw.Caption = "*建设单位                    (2)";
            this.jsdw.FieldName = "jsdw";
            this.jsdw.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.jsdw.Name = "jsdw";
            this.jsdw.OptionsColumn.AllowMove = false;
            this.jsdw.OptionsColumn.FixedWidth = true;
            this.jsdw.OptionsFilter.AllowAutoFilter = false;
            this.jsdw.OptionsFilter.AllowFilter = false;
            this.jsdw.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.jsdw.Tag = "#1";
            this.jsdw.Visible = true;
            this.jsdw.VisibleIndex = 2;
            this.jsdw.Width = 120;
            // 
            // gcszz
            // 
            this.gcszz.AppearanceHeader.Options.UseTextOptions = true;
            this.gcszz.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcszz.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcszz.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gcszz.Caption = "*工程所在洲(3)";
            this.gcszz.ColumnEdit = this.ComboBox_gcszz;
            this.gcszz.FieldName = "gcszz";
            this.gcszz.Name = "gcszz";
            this.gcszz.OptionsColumn.AllowMove = false;
            this.gcszz.OptionsColumn.FixedWidth = true;
            this.gcszz.OptionsFilter.AllowAutoFilter = false;
            this.gcszz.OptionsFilter.AllowFilter = false;
            this.gcszz.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gcszz.Tag = "d_gcszz@gcszz_com#1";
            this.gcszz.Visible = true;
            this.gcszz.VisibleIndex = 3;
            this.gcszz.Width = 78;
            // 
            // ComboBox_gcszz
            // 
            this.ComboBox_gcszz.AutoHeight = false;
            this.ComboBox_gcszz.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_gcszz.Name = "ComboBox_gcszz";
            this.ComboBox_gcszz.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ComboBox_gcszz.SelectedIndexChanged += new System.EventHandler(this.ComboBox_gcszz_SelectedIndexChanged);
            // 
            // gcszgj
            // 
            this.gcszgj.AppearanceHeader.Options.UseTextOptions = true;
            this.gcszgj.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcszgj.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcszgj.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gcszgj.Caption = "*工程所在国家或地区(4)";
            this.gcszgj.ColumnEdit = this.ComboBox_gcszgj;
            this.gcszgj.FieldName = "gcszgj";
            this.gcszgj.Name = "gcszgj";
            this.gcszgj.OptionsColumn.AllowMove = false;
            this.gcszgj.OptionsColumn.FixedWidth = true;
            this.gcszgj.OptionsFilter.AllowAutoFilter = false;
            this.gcszgj.OptionsFilter.AllowFilter = false;
            this.gcszgj.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gcszgj.Tag = "d_gcszgj@gcszgj_com#1";
            this.gcszgj.Visible = true;
            this.gcszgj.VisibleIndex = 4;
            this.gcszgj.Width = 70;
            // 
            // ComboBox_gcszgj
            // 
            this.ComboBox_gcszgj.AutoHeight = false;
            this.ComboBox_gcszgj.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_gcszgj.Name = "ComboBox_gcszgj";
            this.ComboBox_gcszgj.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gcszd
            // 
            this.gcszd.AppearanceHeader.Options.UseTextOptions = true;
            this.gcszd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcszd.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcszd.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gcszd.Caption = "*工程所在地          (3)";
            this.gcszd.ColumnEdit = this.ComboBox_gcszd;
            this.gcszd.FieldName = "gcszd";
            this.gcszd.Name = "gcszd";
            this.gcszd.OptionsColumn.AllowMove = false;
            this.gcszd.OptionsColumn.FixedWidth = true;
            this.gcszd.OptionsFilter.AllowAutoFilter = false;
            this.gcszd.OptionsFilter.AllowFilter = false;
            this.gcszd.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gcszd.Tag = "d_gcszd@gcszd_com#0";
            // 
            // ComboBox_gcszd
            // 
            this.ComboBox_gcszd.AutoHeight = false;
            this.ComboBox_gcszd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_gcszd.Name = "ComboBox_gcszd";
            this.ComboBox_gcszd.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // sf
            // 
            this.sf.AppearanceHeader.Options.UseTextOptions = true;
            this.sf.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sf.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sf.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.sf.Caption = "*是否本地区 (4)";
            this.sf.ColumnEdit = this.ComboBox_sf;
            this.sf.FieldName = "sf";
            this.sf.Name = "sf";
            this.sf.OptionsColumn.AllowMove = false;
            this.sf.OptionsColumn.FixedWidth = true;
            this.sf.OptionsFilter.AllowAutoFilter = false;
            this.sf.OptionsFilter.AllowFilter = false;
            this.sf.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.sf.Tag = "d_sf@sf_com#0";
            this.sf.Width = 40;
            // 
            // ComboBox_sf
            // 
            this.ComboBox_sf.AutoHeight = false;
            this.ComboBox_sf.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_sf.Name = "ComboBox_sf";
            this.ComboBox_sf.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbxs
            // 
            this.cbxs.AppearanceHeader.Options.UseTextOptions = true;
            this.cbxs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cbxs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cbxs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cbxs.Caption = "*承包形式 (5)";
            this.cbxs.ColumnEdit = this.ComboBox_cbxs;
            this.cbxs.FieldName = "cbxs";
            this.cbxs.Name = "cbxs";
            this.cbxs.OptionsColumn.AllowMove = false;
            this.cbxs.OptionsColumn.FixedWidth = true;
            this.cbxs.OptionsFilter.AllowAutoFilter = false;
            this.cbxs.OptionsFilter.AllowFilter = false;
            this.cbxs.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.cbxs.Tag = "d_cbxs@cbxs_com#1";
            this.cbxs.Visible = true;
            this.cbxs.VisibleIndex = 5;
            this.cbxs.Width = 42;
            // 
            // ComboBox_cbxs
            // 
            this.ComboBox_cbxs.AutoHeight = false;
            this.ComboBox_cbxs.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_cbxs.Name = "ComboBox_cbxs";
            this.ComboBox_cbxs.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // tbfs
            // 
            this.tbfs.AppearanceHeader.Options.UseTextOptions = true;
            this.tbfs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbfs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tbfs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tbfs.Caption = "*投标方式 (6)";
            this.tbfs.ColumnEdit = this.ComboBox_tbfs;
            this.tbfs.FieldName = "tbfs";
            this.tbfs.Name = "tbfs";
            this.tbfs.OptionsColumn.AllowMove = false;
            this.tbfs.OptionsColumn.FixedWidth = true;
            this.tbfs.OptionsFilter.AllowAutoFilter = false;
            this.tbfs.OptionsFilter.AllowFilter = false;
            this.tbfs.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.tbfs.Tag = "d_tbfs@tbfs_com#1";
            this.tbfs.Visible = true;
            this.tbfs.VisibleIndex = 6;
            this.tbfs.Width = 44;
            // 
            // ComboBox_tbfs
            // 
            this.ComboBox_tbfs.AutoHeight = false;
            this.ComboBox_tbfs.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_tbfs.Name = "ComboBox_tbfs";
            this.ComboBox_tbfs.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // tzly
            // 
            this.tzly.AppearanceHeader.Options.UseTextOptions = true;
            this.tzly.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tzly.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tzly.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tzly.Caption = "*投资来源        (7)";
            this.tzly.ColumnEdit = this.ComboBox_tzly;
            this.tzly.FieldName = "tzly";
            this.tzly.Name = "tzly";
            this.tzly.OptionsColumn.AllowMove = false;
            this.tzly.OptionsColumn.FixedWidth = true;
            this.tzly.OptionsFilter.AllowAutoFilter = false;
            this.tzly.OptionsFilter.AllowFilter = false;
            this.tzly.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.tzly.Tag = "d_tzly@tzly_com#1";
            this.tzly.Visible = true;
            this.tzly.VisibleIndex = 7;
            this.tzly.Width = 60;
            // 
            // ComboBox_tzly
            // 
            this.ComboBox_tzly.AutoHeight = false;
            this.ComboBox_tzly.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_tzly.Name = "ComboBox_tzly";
            this.ComboBox_tzly.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gclb
            // 
            this.gclb.AppearanceHeader.Options.UseTextOptions = true;
            this.gclb.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gclb.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gclb.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gclb.Caption = "*工程类别        (8)";
            this.gclb.ColumnEdit = this.ComboBox_gclb;
            this.gclb.FieldName = "gclb";
            this.gclb.Name = "gclb";
            this.gclb.OptionsColumn.AllowMove = false;
            this.gclb.OptionsColumn.FixedWidth = true;
            this.gclb.OptionsFilter.AllowAutoFilter = false;
            this.gclb.OptionsFilter.AllowFilter = false;
            this.gclb.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gclb.Tag = "d_gclb@gclb_com#1";
            this.gclb.Visible = true;
            this.gclb.VisibleIndex = 8;
            this.gclb.Width = 100;
            // 
            // ComboBox_gclb
            // 
            this.ComboBox_gclb.AutoHeight = false;
            this.ComboBox_gclb.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_gclb.Name = "ComboBox_gclb";
            this.ComboBox_gclb.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gclbzx
            // 
            this.gclbzx.AppearanceHeader.Options.UseTextOptions = true;
            this.gclbzx.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gclbzx.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gclbzx.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gclbzx.Caption = "*类别子项          (9)";
            this.gclbzx.ColumnEdit = this.ComboBox_gclbzx;
            this.gclbzx.FieldName = "gclbzx";
            this.gclbzx.Name = "gclbzx";
            this.gclbzx.OptionsColumn.AllowMove = false;
            this.gclbzx.OptionsColumn.FixedWidth = true;
            this.gclbzx.OptionsFilter.AllowAutoFilter = false;
            this.gclbzx.OptionsFilter.AllowFilter = false;
            this.gclbzx.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gclbzx.Tag = "d_gclbzx@gclbzx_com#1";
            this.gclbzx.Visible = true;
            this.gclbzx.VisibleIndex = 9;
            this.gclbzx.Width = 115;
            // 
            // ComboBox_gclbzx
            // 
            this.ComboBox_gclbzx.AutoHeight = false;
            this.ComboBox_gclbzx.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_gclbzx.Name = "ComboBox_gclbzx";
            this.ComboBox_gclbzx.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gcjgxs
            // 
            this.gcjgxs.AppearanceHeader.Options.UseTextOptions = true;
            this.gcjgxs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcjgxs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcjgxs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gcjgxs.Caption = "工程结构形式 (10)";
            this.gcjgxs.ColumnEdit = this.ComboBox_gcjgxs;
            this.gcjgxs.FieldName = "gcjgxs";
            this.gcjgxs.Name = "gcjgxs";
            this.gcjgxs.OptionsColumn.AllowMove = false;
            this.gcjgxs.OptionsColumn.FixedWidth = true;
            this.gcjgxs.OptionsFilter.AllowAutoFilter = false;
            this.gcjgxs.OptionsFilter.AllowFilter = false;
            this.gcjgxs.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gcjgxs.Tag = "d_gcjgxs@gcjgxs_com#0";
            this.gcjgxs.Visible = true;
            this.gcjgxs.VisibleIndex = 10;
            this.gcjgxs.Width = 51;
            // 
            // ComboBox_gcjgxs
            // 
            this.ComboBox_gcjgxs.AutoHeight = false;
            this.ComboBox_gcjgxs.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_gcjgxs.Name = "ComboBox_gcjgxs";
            this.ComboBox_gcjgxs.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // sl
            // 
            this.sl.AppearanceHeader.Options.UseTextOptions = true;
            this.sl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sl.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.sl.Caption = "数量         (11)";
            this.sl.FieldName = "sl";
            this.sl.Name = "sl";
            this.sl.OptionsColumn.AllowMove = false;
            this.sl.OptionsColumn.FixedWidth = true;
            this.sl.OptionsFilter.AllowAutoFilter = false;
            this.sl.OptionsFilter.AllowFilter = false;
            this.sl.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.sl.SummaryItem.DisplayFormat = "{0}";
            this.sl.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.sl.Tag = "#0";
            this.sl.Visible = true;
            this.sl.VisibleIndex = 11;
            this.sl.Width = 80;
            // 
            // jldw
            // 
            this.jldw.AppearanceHeader.Options.UseTextOptions = true;
            this.jldw.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.jldw.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.jldw.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.jldw.Caption = "计量单位       (12)";
            this.jldw.ColumnEdit = this.ComboBox_jldw;
            this.jldw.FieldName = "jldw";
            this.jldw.Name = "jldw";
            this.jldw.OptionsColumn.AllowMove = false;
            this.jldw.OptionsColumn.FixedWidth = true;
            this.jldw.OptionsFilter.AllowAutoFilter = false;
            this.jldw.OptionsFilter.AllowFilter = false;
            this.jldw.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.jldw.Tag = "d_jldw@jldw_com#0";
            this.jldw.Visible = true;
            this.jldw.VisibleIndex = 12;
            this.jldw.Width = 51;
            // 
            // ComboBox_jldw
            // 
            this.ComboBox_jldw.AutoHeight = false;
            this.ComboBox_jldw.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_jldw.Name = "ComboBox_jldw";
            this.ComboBox_jldw.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gcds
            // 
            this.gcds.AppearanceHeader.Options.UseTextOptions = true;
            this.gcds.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcds.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcds.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gcds.Caption = "栋数 (13)";
            this.gcds.FieldName = "gcds";
            this.gcds.Name = "gcds";
            this.gcds.OptionsColumn.AllowMove = false;
            this.gcds.OptionsColumn.FixedWidth = true;
            this.gcds.OptionsFilter.AllowAutoFilter = false;
            this.gcds.OptionsFilter.AllowFilter = false;
            this.gcds.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gcds.SummaryItem.DisplayFormat = "{0}";
            this.gcds.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.gcds.Tag = "#0";
            this.gcds.Visible = true;
            this.gcds.VisibleIndex = 13;
            this.gcds.Width = 40;
            // 
            // cs
            // 
            this.cs.AppearanceHeader.Options.UseTextOptions = true;
            this.cs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cs.Caption = "层数 (14)";
            this.cs.ColumnEdit = this.ButtonEdit_cs;
            this.cs.FieldName = "cs";
            this.cs.Name = "cs";
            this.cs.OptionsColumn.AllowMove = false;
            this.cs.OptionsColumn.FixedWidth = true;
            this.cs.OptionsColumn.ReadOnly = true;
            this.cs.OptionsFilter.AllowAutoFilter = false;
            this.cs.OptionsFilter.AllowFilter = false;
            this.cs.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.cs.SummaryItem.DisplayFormat = "{0}";
            this.cs.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.cs.Tag = "#0";
            this.cs.Visible = true;
            this.cs.VisibleIndex = 14;
            this.cs.Width = 46;
            // 
            // ButtonEdit_cs
            // 
            this.ButtonEdit_cs.AutoHeight = false;
            this.ButtonEdit_cs.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ButtonEdit_cs.Name = "ButtonEdit_cs";
            this.ButtonEdit_cs.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEdit_cs_ButtonClick);
            // 
            // sjkgrq
            // 
            this.sjkgrq.AppearanceHeader.Options.UseTextOptions = true;
            this.sjkgrq.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sjkgrq.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sjkgrq.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.sjkgrq.Caption = "*实际开工日期     (15)";
            this.sjkgrq.FieldName = "sjkgrq";
            this.sjkgrq.Name = "sjkgrq";
            this.sjkgrq.OptionsColumn.AllowMove = false;
            this.sjkgrq.OptionsColumn.FixedWidth = true;
            this.sjkgrq.OptionsFilter.AllowAutoFilter = false;
            this.sjkgrq.OptionsFilter.AllowFilter = false;
            this.sjkgrq.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.sjkgrq.Tag = "#1";
            this.sjkgrq.Visible = true;
            this.sjkgrq.VisibleIndex = 15;
            // 
            // sjjgrq
            // 
            this.sjjgrq.AppearanceHeader.Options.UseTextOptions = true;
            this.sjjgrq.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sjjgrq.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sjjgrq.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.sjjgrq.Caption = "实际竣工日期          (16)";
            this.sjjgrq.FieldName = "sjjgrq";
            this.sjjgrq.Name = "sjjgrq";
            this.sjjgrq.OptionsColumn.AllowMove = false;
            this.sjjgrq.OptionsColumn.FixedWidth = true;
            this.sjjgrq.OptionsFilter.AllowAutoFilter = false;
            this.sjjgrq.OptionsFilter.AllowFilter = false;
            this.sjjgrq.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.sjjgrq.Tag = "#0";
            this.sjjgrq.Visible = true;
            this.sjjgrq.VisibleIndex = 16;
            this.sjjgrq.Width = 73;
            // 
            // fjk
            // 
            this.fjk.AppearanceHeader.Options.UseTextOptions = true;
            this.fjk.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fjk.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fjk.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.fjk.Caption = "*附加信息(17)";
            this.fjk.ColumnEdit = this.ButtonEdit_fjk;
            this.fjk.Name = "fjk";
            this.fjk.OptionsColumn.AllowMove = false;
            this.fjk.OptionsColumn.FixedWidth = true;
            this.fjk.OptionsColumn.ReadOnly = true;
            this.fjk.OptionsFilter.AllowAutoFilter = false;
            this.fjk.OptionsFilter.AllowFilter = false;
            this.fjk.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.fjk.Visible = true;
            this.fjk.VisibleIndex = 17;
            this.fjk.Width = 55;
            // 
            // ButtonEdit_fjk
            // 
            this.ButtonEdit_fjk.AutoHeight = false;
            this.ButtonEdit_fjk.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ButtonEdit_fjk.Name = "ButtonEdit_fjk";
            this.ButtonEdit_fjk.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEdit_fjk_ButtonClick);
            // 
            // zzj
            // 
            this.zzj.AppearanceHeader.Options.UseTextOptions = true;
            this.zzj.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zzj.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.zzj.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.zzj.Caption = "*签订合同额(千美元) (18)";
            this.zzj.FieldName = "zzj";
            this.zzj.Name = "zzj";
            this.zzj.OptionsColumn.AllowMove = false;
            this.zzj.OptionsColumn.FixedWidth = true;
            this.zzj.OptionsFilter.AllowAutoFilter = false;
            this.zzj.OptionsFilter.AllowFilter = false;
            this.zzj.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.zzj.SummaryItem.DisplayFormat = "{0}";
            this.zzj.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.zzj.Tag = "#1";
            this.zzj.Visible = true;
            this.zzj.VisibleIndex = 18;
            this.zzj.Width = 65;
            // 
            // fbhte
            // 
            this.fbhte.AppearanceHeader.Options.UseTextOptions = true;
            this.fbhte.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fbhte.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fbhte.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.fbhte.Caption = "分包出去合同额 (千美元) (19)";
            this.fbhte.FieldName = "fbhte";
            this.fbhte.Name = "fbhte";
            this.fbhte.OptionsColumn.AllowMove = false;
            this.fbhte.OptionsColumn.FixedWidth = true;
            this.fbhte.OptionsFilter.AllowAutoFilter = false;
            this.fbhte.OptionsFilter.AllowFilter = false;
            this.fbhte.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.fbhte.SummaryItem.DisplayFormat = "{0}";
            this.fbhte.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.fbhte.Tag = "#0";
            this.fbhte.Visible = true;
            this.fbhte.VisibleIndex = 19;
            this.fbhte.Width = 65;
            // 
            // azsbjz
            // 
            this.azsbjz.AppearanceHeader.Options.UseTextOptions = true;
            this.azsbjz.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.azsbjz.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.azsbjz.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.azsbjz.Caption = "其中机电设备价值 (千美元) (20)";
            this.azsbjz.FieldName = "azsbjz";
            this.azsbjz.Name = "azsbjz";
            this.azsbjz.OptionsColumn.AllowMove = false;
            this.azsbjz.OptionsColumn.FixedWidth = true;
            this.azsbjz.OptionsFilter.AllowAutoFilter = false;
            this.azsbjz.OptionsFilter.AllowFilter = false;
            this.azsbjz.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.azsbjz.SummaryItem.DisplayFormat = "{0}";
            this.azsbjz.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.azsbjz.Tag = "#0";
            this.azsbjz.Visible = true;
            this.azsbjz.VisibleIndex = 20;
            this.azsbjz.Width = 65;
            // 
            // wnwcgzl
            // 
            this.wnwcgzl.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
            this.wnwcgzl.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
            this.wnwcgzl.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
            this.wnwcgzl.AppearanceCell.Options.UseBackColor = true;
            this.wnwcgzl.AppearanceCell.Options.UseBorderColor = true;
            this.wnwcgzl.AppearanceCell.Options.UseTextOptions = true;
            this.wnwcgzl.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.wnwcgzl.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.wnwcgzl.AppearanceHeader.Options.UseTextOptions = true;
            this.wnwcgzl.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.wnwcgzl.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.wnwcgzl.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.wnwcgzl.Caption = "往年完成工作量 (千美元)  (21)";
            this.wnwcgzl.FieldName = "wnwcgzl";
            this.wnwcgzl.Name = "wnwcgzl";
            this.wnwcgzl.OptionsColumn.AllowEdit = false;
            this.wnwcgzl.OptionsColumn.AllowFocus = false;
            this.wnwcgzl.OptionsColumn.AllowMove = false;
            this.wnwcgzl.OptionsColumn.FixedWidth = true;
            this.wnwcgzl.OptionsColumn.ReadOnly = true;
            this.wnwcgzl.OptionsFilter.AllowAutoFilter = false;
            this.wnwcgzl.OptionsFilter.AllowFilter = false;
            this.wnwcgzl.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.wnwcgzl.SummaryItem.DisplayFormat = "{0}";
            this.wnwcgzl.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.wnwcgzl.Tag = "#0";
            this.wnwcgzl.Visible = true;
            this.wnwcgzl.VisibleIndex = 21;
            this.wnwcgzl.Width = 65;
            // 
            // tzje
            // 
            this.tzje.AppearanceHeader.Options.UseTextOptions = true;
            this.tzje.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tzje.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tzje.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tzje.Caption = "调整金额(千美元) (22)";
            this.tzje.FieldName = "tzje";
            this.tzje.Name = "tzje";
            this.tzje.OptionsColumn.AllowMove = false;
            this.tzje.OptionsColumn.FixedWidth = true;
            this.tzje.OptionsFilter.AllowAutoFilter = false;
            this.tzje.OptionsFilter.AllowFilter = false;
            this.tzje.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.tzje.SummaryItem.DisplayFormat = "{0}";
            this.tzje.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.tzje.Tag = "#0";
            this.tzje.Visible = true;
            this.tzje.VisibleIndex = 22;
            this.tzje.Width = 60;
            // 
            // bycz
            // 
            this.bycz.AppearanceCell.Options.UseTextOptions = true;
            this.bycz.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bycz.AppearanceHeader.Options.UseTextOptions = true;
            this.bycz.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bycz.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bycz.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bycz.Caption = "本月产值 (千美元) (23)";
            this.bycz.FieldName = "bycz";
            this.bycz.Name = "bycz";
            this.bycz.OptionsColumn.AllowMove = false;
            this.bycz.OptionsColumn.FixedWidth = true;
            this.bycz.OptionsFilter.AllowAutoFilter = false;
            this.bycz.OptionsFilter.AllowFilter = false;
            this.bycz.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bycz.SummaryItem.DisplayFormat = "{0}";
            this.bycz.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.bycz.Tag = "#0";
            this.bycz.Visible = true;
            this.bycz.VisibleIndex = 23;
            this.bycz.Width = 65;
            // 
            // ljcz
            // 
            this.ljcz.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ljcz.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
            this.ljcz.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
            this.ljcz.AppearanceCell.Options.UseBackColor = true;
            this.ljcz.AppearanceCell.Options.UseBorderColor = true;
            this.ljcz.AppearanceCell.Options.UseTextOptions = true;
            this.ljcz.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ljcz.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ljcz.AppearanceHeader.Options.UseTextOptions = true;
            this.ljcz.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ljcz.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ljcz.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ljcz.Caption = "自年初累计产值 (千美元) (24)";
            this.ljcz.FieldName = "ljcz";
            this.ljcz.Name = "ljcz";
            this.ljcz.OptionsColumn.AllowEdit = false;
            this.ljcz.OptionsColumn.AllowFocus = false;
            this.ljcz.OptionsColumn.AllowMove = false;
            this.ljcz.OptionsColumn.FixedWidth = true;
            this.ljcz.OptionsColumn.ReadOnly = true;
            this.ljcz.OptionsFilter.AllowAutoFilter = false;
            this.ljcz.OptionsFilter.AllowFilter = false;
            this.ljcz.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.ljcz.SummaryItem.DisplayFormat = "{0}";
            this.ljcz.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.ljcz.Tag = "#0";
            this.ljcz.Visible = true;
            this.ljcz.VisibleIndex = 24;
            this.ljcz.Width = 65;
            // 
            // zkgljcz
            // 
            this.zkgljcz.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
            this.zkgljcz.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
            this.zkgljcz.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
            this.zkgljcz.AppearanceCell.Options.UseBackColor = true;
            this.zkgljcz.AppearanceCell.Options.UseBorderColor = true;
            this.zkgljcz.AppearanceCell.Options.UseTextOptions = true;
            this.zkgljcz.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.zkgljcz.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.zkgljcz.AppearanceHeader.Options.UseTextOptions = true;
            this.zkgljcz.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zkgljcz.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.zkgljcz.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.zkgljcz.Caption = "自开工累计产值 (千美元) (25)";
            this.zkgljcz.FieldName = "zkgljcz";
            this.zkgljcz.Name = "zkgljcz";
            this.zkgljcz.OptionsColumn.AllowEdit = false;
            this.zkgljcz.OptionsColumn.AllowFocus = false;
            this.zkgljcz.OptionsColumn.AllowMove = false;
            this.zkgljcz.OptionsColumn.FixedWidth = true;
            this.zkgljcz.OptionsColumn.ReadOnly = true;
            this.zkgljcz.OptionsFilter.AllowAutoFilter = false;
            this.zkgljcz.OptionsFilter.AllowFilter = false;
            this.zkgljcz.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.zkgljcz.SummaryItem.DisplayFormat = "{0}";
            this.zkgljcz.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.zkgljcz.Tag = "#0";
            this.zkgljcz.Visible = true;
            this.zkgljcz.VisibleIndex = 25;
            this.zkgljcz.Width = 65;
            // 
            // jzhte
            // 
            this.jzhte.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
            this.jzhte.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
            this.jzhte.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
            this.jzhte.AppearanceCell.Options.UseBackColor = true;
            this.jzhte.AppearanceCell.Options.UseBorderColor = true;
            this.jzhte.AppearanceCell.Options.UseTextOptions = true;
            this.jzhte.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.jzhte.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.jzhte.AppearanceHeader.Options.UseTextOptions = true;
            this.jzhte.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.jzhte.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.jzhte.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.jzhte.Caption = "本月结转合同额 (千美元) (26)";
            this.jzhte.FieldName = "jzhte";
            this.jzhte.Name = "jzhte";
            this.jzhte.OptionsColumn.AllowEdit = false;
            this.jzhte.OptionsColumn.AllowFocus = false;
            this.jzhte.OptionsColumn.AllowMove = false;
            this.jzhte.OptionsColumn.FixedWidth = true;
            this.jzhte.OptionsColumn.ReadOnly = true;
            this.jzhte.OptionsFilter.AllowAutoFilter = false;
            this.jzhte.OptionsFilter.AllowFilter = false;
            this.jzhte.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.jzhte.SummaryItem.DisplayFormat = "{0}";
            this.jzhte.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.jzhte.Tag = "#0";
            this.jzhte.Visible = true;
            this.jzhte.VisibleIndex = 26;
            this.jzhte.Width = 65;
            // 
            // ldsclrs
            // 
            this.ldsclrs.AppearanceCell.Options.UseTextOptions = true;
            this.ldsclrs.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ldsclrs.AppearanceHeader.Options.UseTextOptions = true;
            this.ldsclrs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ldsclrs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ldsclrs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ldsclrs.Caption = "劳动生产率平均人数     (27)";
            this.ldsclrs.FieldName = "ldsclrs";
            this.ldsclrs.Name = "ldsclrs";
            this.ldsclrs.OptionsColumn.AllowMove = false;
            this.ldsclrs.OptionsColumn.FixedWidth = true;
            this.ldsclrs.OptionsFilter.AllowAutoFilter = false;
            this.ldsclrs.OptionsFilter.AllowFilter = false;
            this.ldsclrs.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.ldsclrs.SummaryItem.DisplayFormat = "{0}";
            this.ldsclrs.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.ldsclrs.Tag = "#0";
            this.ldsclrs.Visible = true;
            this.ldsclrs.VisibleIndex = 27;
            this.ldsclrs.Width = 65;
            // 
            // ljldsclrs
            // 
            this.ljldsclrs.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ljldsclrs.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
            this.ljldsclrs.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
            this.ljldsclrs.AppearanceCell.Options.UseBackColor = true;
            this.ljldsclrs.AppearanceCell.Options.UseBorderColor = true;
            this.ljldsclrs.AppearanceCell.Options.UseTextOptions = true;
            this.ljldsclrs.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ljldsclrs.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ljldsclrs.AppearanceHeader.Options.UseTextOptions = true;
            this.ljldsclrs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ljldsclrs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ljldsclrs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ljldsclrs.Caption = "累计劳动生产率平均人数 (28)";
            this.ljldsclrs.FieldName = "ljldsclrs";
            this.ljldsclrs.Name = "ljldsclrs";
            this.ljldsclrs.OptionsColumn.AllowEdit = false;
            this.ljldsclrs.OptionsColumn.AllowFocus = false;
            this.ljldsclrs.OptionsColumn.AllowMove = false;
            this.ljldsclrs.OptionsColumn.FixedWidth = true;
            this.ljldsclrs.OptionsColumn.ReadOnly = true;
            this.ljldsclrs.OptionsFilter.AllowAutoFilter = false;
            this.ljldsclrs.OptionsFilter.AllowFilter = false;
            this.ljldsclrs.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.ljldsclrs.SummaryItem.DisplayFormat = "{0}";
            this.ljldsclrs.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.ljldsclrs.Tag = "#0";
            this.ljldsclrs.Visible = true;
            this.ljldsclrs.VisibleIndex = 28;
            this.ljldsclrs.Width = 60;
            // 
            // zyqk
            // 
            this.zyqk.AppearanceHeader.Options.UseTextOptions = true;
            this.zyqk.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.zyqk.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.zyqk.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.zyqk.Caption = "*逐月信息 (29)";
            this.zyqk.ColumnEdit = this.ButtonEdit_zyqk;
            this.zyqk.Name = "zyqk";
            this.zyqk.OptionsColumn.AllowMove = false;
            this.zyqk.OptionsColumn.FixedWidth = true;
            this.zyqk.OptionsColumn.ReadOnly = true;
            this.zyqk.OptionsFilter.AllowAutoFilter = false;
            this.zyqk.OptionsFilter.AllowFilter = false;
            this.zyqk.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.zyqk.Visible = true;
            this.zyqk.VisibleIndex = 29;
            this.zyqk.Width = 45;
            // 
            // ButtonEdit_zyqk
            // 
            this.ButtonEdit_zyqk.AutoHeight = false;
            this.ButtonEdit_zyqk.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ButtonEdit_zyqk.Name = "ButtonEdit_zyqk";
            this.ButtonEdit_zyqk.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEdit_zyqk_ButtonClick);
            // 
            // jdk
            // 
            this.jdk.AppearanceHeader.Options.UseTextOptions = true;
            this.jdk.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.jdk.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.jdk.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.jdk.Caption = "结算信息(30)";
            this.jdk.ColumnEdit = this.ButtonEdit_jdk;
            this.jdk.Name = "jdk";
            this.jdk.OptionsColumn.AllowMove = false;
            this.jdk.OptionsColumn.FixedWidth = true;
            this.jdk.OptionsColumn.ReadOnly = true;
            this.jdk.OptionsFilter.AllowAutoFilter = false;
            this.jdk.OptionsFilter.AllowFilter = false;
            this.jdk.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.jdk.Tag = "#0";
            this.jdk.Visible = true;
            this.jdk.VisibleIndex = 30;
            this.jdk.Width = 34;
            // 
            // ButtonEdit_jdk
            // 
            this.ButtonEdit_jdk.AutoHeight = false;
            this.ButtonEdit_jdk.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ButtonEdit_jdk.Name = "ButtonEdit_jdk";
            this.ButtonEdit_jdk.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEdit_jdk_ButtonClick);
            // 
            // gridGck
            // 
            this.gridGck.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridGck.CheckedImage")));
            this.gridGck.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.gridGck.Font = new System.Drawing.Font("宋体", 9F);
            this.gridGck.Location = new System.Drawing.Point(4, 192);
            this.gridGck.Name = "gridGck";
            this.gridGck.Size = new System.Drawing.Size(132, 68);
            this.gridGck.TabIndex = 4;
            this.gridGck.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("gridGck.UncheckedImage")));
            // 
            // barHint
            // 
            this.barHint.AllowShowToolbarsPopup = false;
            this.barHint.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.barHint.Controller = this.barAndDockingController1;
            this.barHint.DockControls.Add(this.barDockControlTop);
            this.barHint.DockControls.Add(this.barDockControlBottom);
            this.barHint.DockControls.Add(this.barDockControlLeft);
            this.barHint.DockControls.Add(this.barDockControlRight);
            this.barHint.Form = this;
            this.barHint.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.txtHint});
            this.barHint.MaxItemId = 1;
            this.barHint.StatusBar = this.bar2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 2;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 1";
            this.bar1.Visible = false;
            // 
            // bar2
            // 
            this.bar2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.bar2.Appearance.Options.UseForeColor = true;
            this.bar2.Appearance.Options.UseTextOptions = true;
            this.bar2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.bar2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bar2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bar2.BarName = "Custom 2";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 1;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.txtHint)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 2";
            // 
            // txtHint
            // 
            this.txtHint.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtHint.Caption = "txtHint";
            this.txtHint.Id = 0;
            this.txtHint.Name = "txtHint";
            this.txtHint.OwnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.World);
            this.txtHint.TextAlignment = System.Drawing.StringAlignment.Near;
            this.txtHint.UseOwnFont = true;
            this.txtHint.Width = 20;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.LookAndFeel.SkinName = "Liquid Sky";
            this.barAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.barAndDockingController1.LookAndFeel.UseWindowsXPTheme = false;
            this.barAndDockingController1.PaintStyleName = "Skin";
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // FrmGck_jw
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(982, 364);
            this.Controls.Add(this.panelGck);
            this.Controls.Add(this.panelCtrlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.LookAndFeel.SkinName = "Liquid Sky";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = false;
            this.Name = "FrmGck_jw";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "境外工程库";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmGck_Closing);
            this.Load += new System.EventHandler(this.FrmGck_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCtrlMain)).EndInit();
            this.cmbJzYf.Properties.EndInit();
            this.cmbJzNd.Properties.EndInit();
            this.cmbQsYf.Properties.EndInit();
            this.cmbQsNd.Properties.EndInit();
            this.cmbGcfl.Properties.EndInit();
            this.cmbNd.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).EndInit();
            this.groupCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCtrl_cx)).EndInit();
            this.panelCtrl_cx.ResumeLayout(false);
            this.txtLzzj.Properties.EndInit();
            this.txtRsjjgrq.Properties.EndInit();
            this.txtRsjkgrq.Properties.EndInit();
            this.txtLsjkgrq.Properties.EndInit();
            this.txtRzzj.Properties.EndInit();
            this.txtRsl.Properties.EndInit();
            this.cmbLbzx.Properties.EndInit();
            this.cmbGclb.Properties.EndInit();
            this.txtLsl.Properties.EndInit();
            this.txtLsjjgrq.Properties.EndInit();
            this.cmbGcszgj.Properties.EndInit();
            this.cmbTzly.Properties.EndInit();
            this.cmbCbxs.Properties.EndInit();
            this.cmbGcszz.Properties.EndInit();
            this.txtJsdw.Properties.EndInit();
            this.txtGcmc.Properties.EndInit();
            this.cmbQyzdm.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.cmbYf.Properties.EndInit();
            this.panelGck.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridCtrlGck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_qyzdm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcszz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcszgj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcszd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_sf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_cbxs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_tbfs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_tzly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gclb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gclbzx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_gcjgxs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_jldw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_cs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_fjk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_zyqk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_jdk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
