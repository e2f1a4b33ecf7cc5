#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#endregion


namespace Enterprise
{
	#region Class Description
	/// <summary>
	///  主窗口	
	/// </summary>
	#endregion
    public partial class FrmMain : DevExpress.XtraEditors.XtraForm
	{
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.barManageQymc = new DevExpress.XtraBars.BarManager();
            this.MainBar = new DevExpress.XtraBars.Bar();
            this.Menu_System = new DevExpress.XtraBars.BarSubItem();
            this.Menu_ModifyPwd = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_ModifyReg = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_DataBackup = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_DataRestore = new DevExpress.XtraBars.BarButtonItem();
            this.bLBtnItem_ycsjhf = new DevExpress.XtraBars.BarLargeButtonItem();
            this.Menu_StatTime = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_Exit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_EpInfo = new DevExpress.XtraBars.BarSubItem();
            this.Menu_Setup = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_EpBaseInfo = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_EpInfo = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_DwInfo = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_DwInfoFb = new DevExpress.XtraBars.BarButtonItem();
            this.menu_Tjryxx = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_Operation = new DevExpress.XtraBars.BarSubItem();
            this.Menu_Gck = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_Gck_jw = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_fk1 = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_fk2 = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_StatData = new DevExpress.XtraBars.BarSubItem();
            this.Menu_IndexCalc = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_ReportQuery = new DevExpress.XtraBars.BarButtonItem();
            this.bLBtnItem_qyygqkb = new DevExpress.XtraBars.BarLargeButtonItem();
            this.Menu_jtbbcy = new DevExpress.XtraBars.BarSubItem();
            this.bLBtnItem_cyqynb = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bLBtnItem_dcjtbb = new DevExpress.XtraBars.BarLargeButtonItem();
            this.Menu_jtbb = new DevExpress.XtraBars.BarSubItem();
            this.bLBtnItem_jtgk = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bLBtnItem_jtcyqk = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bLBtnItem_drcyqysj = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bLBtnItem_jtnbhz = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bLBtnItem_jtbbsc = new DevExpress.XtraBars.BarLargeButtonItem();
            this.Menu_TranData = new DevExpress.XtraBars.BarSubItem();
            this.Menu_transData = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_Export = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_Import = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.bBI_AutoUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.bBI_UpdateRpt = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_Help = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.bLBtnItem_jrwlb = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnItem_cktz = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_HelpLocal = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_CinMonthRpt = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_AboutUs = new DevExpress.XtraBars.BarButtonItem();
            this.SecondaryBar = new DevExpress.XtraBars.Bar();
            this.ItemQydm = new DevExpress.XtraBars.BarStaticItem();
            this.lbQydm = new DevExpress.XtraBars.BarStaticItem();
            this.ItemQyzdm = new DevExpress.XtraBars.BarStaticItem();
            this.lbQyzdm = new DevExpress.XtraBars.BarStaticItem();
            this.ItemQymc = new DevExpress.XtraBars.BarStaticItem();
            this.lbQymc = new DevExpress.XtraBars.BarStaticItem();
            this.ItemQylx = new DevExpress.XtraBars.BarStaticItem();
            this.lbLw = new DevExpress.XtraBars.BarStaticItem();
            this.ItemJt = new DevExpress.XtraBars.BarStaticItem();
            this.lbJt = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.lbZqy = new DevExpress.XtraBars.BarStaticItem();
            this.ItemNd = new DevExpress.XtraBars.BarStaticItem();
            this.lbNd = new DevExpress.XtraBars.BarStaticItem();
            this.ItemYf = new DevExpress.XtraBars.BarStaticItem();
            this.lbYf = new DevExpress.XtraBars.BarStaticItem();
            this.lbRptCycle = new DevExpress.XtraBars.BarStaticItem();
            this.ThirdBar = new DevExpress.XtraBars.Bar();
            this.BtnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnQuery = new DevExpress.XtraBars.BarButtonItem();
            this.btnBegin = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrev = new DevExpress.XtraBars.BarButtonItem();
            this.btnNext = new DevExpress.XtraBars.BarButtonItem();
            this.btnLast = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.FifthBar = new DevExpress.XtraBars.Bar();
            this.btnGck = new DevExpress.XtraBars.BarButtonItem();
            this.btnGck_jw = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnFk1 = new DevExpress.XtraBars.BarButtonItem();
            this.bLBItem_fk2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnCalRpt = new DevExpress.XtraBars.BarButtonItem();
            this.btnQueryRpt = new DevExpress.XtraBars.BarButtonItem();
            this.btnTranUp = new DevExpress.XtraBars.BarButtonItem();
            this.btnExport = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Import = new DevExpress.XtraBars.BarButtonItem();
            this.btn_statYM = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Qyygqkb = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.Menu_Reporter = new DevExpress.XtraBars.BarSubItem();
            this.Menu_RptDef = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_EpRptDef = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_EpRptPrt = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_ManRptDef = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_MngRptPrt = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_ReLoad = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_HelpInt = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_About = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_Jdk = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bBtnItem_xgyhxx = new DevExpress.XtraBars.BarButtonItem();
            this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barLinkContainerItem2 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)this.barManageQymc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            this.SuspendLayout();
            // 
            // barManageQymc
            // 
            this.barManageQymc.AllowQuickCustomization = false;
            this.barManageQymc.AllowShowToolbarsPopup = false;
            this.barManageQymc.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainBar,
            this.SecondaryBar,
            this.ThirdBar,
            this.FifthBar});
            this.barManageQymc.Controller = this.barAndDockingController1;
            this.barManageQymc.DockControls.Add(this.barDockControlTop);
            this.barManageQymc.DockControls.Add(this.barDockControlBottom);
            this.barManageQymc.DockControls.Add(this.barDockControlLeft);
            this.barManageQymc.DockControls.Add(this.barDockControlRight);
            this.barManageQymc.Form = this;
            this.barManageQymc.Images = this.imageListMain;
            this.barManageQymc.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.Menu_System,
            this.Menu_Operation,
            this.Menu_StatData,
            this.Menu_Reporter,
            this.BtnAdd,
            this.btnSave,
            this.btnDelete,
            this.barCheckItem1,
            this.barButtonItem7,
            this.btnQuery,
            this.btnPrint,
            this.barButtonItem6,
            this.btnExpToExcel,
            this.Menu_Gck,
            this.Menu_fk1,
            this.Menu_fk2,
            this.Menu_IndexCalc,
            this.Menu_TranData,
            this.Menu_transData,
            this.Menu_Import,
            this.Menu_Export,
            this.Menu_EpRptDef,
            this.Menu_EpRptPrt,
            this.Menu_ManRptDef,
            this.Menu_MngRptPrt,
            this.Menu_ReLoad,
            this.Menu_EpInfo,
            this.Menu_Setup,
            this.Menu_Help,
            this.Menu_HelpLocal,
            this.Menu_HelpInt,
            this.Menu_About,
            this.Menu_Exit,
            this.Menu_AboutUs,
            this.Menu_Jdk,
            this.Menu_DwInfo,
            this.barButtonItem2,
            this.Menu_RptDef,
            this.barSubItem_EpInfo,
            this.Menu_ModifyPwd,
            this.Menu_ModifyReg,
            this.Menu_DataBackup,
            this.Menu_DataRestore,
            this.Menu_ReportQuery,
            this.btnGck,
            this.btnFk1,
            this.btnCalRpt,
            this.btnQueryRpt,
            this.btnTranUp,
            this.btnExport,
            this.btn_Import,
            this.barButtonItem11,
            this.Menu_EpBaseInfo,
            this.barButtonItem1,
            this.barButtonItem3,
            this.btnBegin,
            this.btnNext,
            this.btnPrev,
            this.btnLast,
            this.barStaticItem1,
            this.barButtonItem4,
            this.barButtonItem5,
            this.ItemQydm,
            this.ItemQyzdm,
            this.barEditItem1,
            this.ItemQymc,
            this.ItemQylx,
            this.lbQydm,
            this.lbQyzdm,
            this.lbQymc,
            this.lbLw,
            this.ItemJt,
            this.lbJt,
            this.ItemNd,
            this.lbNd,
            this.ItemYf,
            this.lbYf,
            this.Menu_StatTime,
            this.barLargeButtonItem1,
            this.btn_statYM,
            this.bLBtnItem_ycsjhf,
            this.bLBItem_fk2,
            this.bLBtnItem_qyygqkb,
            this.btn_Qyygqkb,
            this.bBtnItem_xgyhxx,
            this.bLBtnItem_jrwlb,
            this.bBI_AutoUpdate,
            this.bBI_UpdateRpt,
            this.barLinkContainerItem1,
            this.barLinkContainerItem2,
            this.barSubItem1,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barButtonItem10,
            this.barButtonItem12,
            this.barLargeButtonItem2,
            this.barButtonItem13,
            this.barStaticItem2,
            this.lbZqy,
            this.barSubItem2,
            this.Menu_CinMonthRpt,
            this.Menu_jtbbcy,
            this.bLBtnItem_cyqynb,
            this.bLBtnItem_dcjtbb,
            this.Menu_jtbb,
            this.bLBtnItem_jtgk,
            this.bLBtnItem_jtcyqk,
            this.bLBtnItem_drcyqysj,
            this.bLBtnItem_jtnbhz,
            this.menu_Tjryxx,
            this.bLBtnItem_jtbbsc,
            this.btnGck_jw,
            this.Menu_Gck_jw,
            this.lbRptCycle,
            this.Menu_DwInfoFb,
            this.barBtnItem_cktz,
            this.barButtonItem14,
            this.barLargeButtonItem3});
            this.barManageQymc.LargeImages = this.imageListMain;
            this.barManageQymc.MainMenu = this.MainBar;
            this.barManageQymc.MaxItemId = 142;
            this.barManageQymc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.repositoryItemTextEdit5});
            // 
            // MainBar
            // 
            this.MainBar.BarName = "Custom 1";
            this.MainBar.DockCol = 0;
            this.MainBar.DockRow = 1;
            this.MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_System, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem_EpInfo, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_Operation, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_StatData, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_jtbbcy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_jtbb, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_TranData, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_Help, true)});
            this.MainBar.OptionsBar.AllowQuickCustomization = false;
            this.MainBar.OptionsBar.MultiLine = true;
            this.MainBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.MainBar, "bar1");
            // 
            // Menu_System
            // 
            resources.ApplyResources(this.Menu_System, "Menu_System");
            this.Menu_System.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_System.Id = 0;
            this.Menu_System.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_ModifyPwd, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_ModifyReg, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_DataBackup, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_DataRestore, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_ycsjhf),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_StatTime, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_Exit, true)});
            this.Menu_System.Name = "Menu_System";
            // 
            // Menu_ModifyPwd
            // 
            resources.ApplyResources(this.Menu_ModifyPwd, "Menu_ModifyPwd");
            this.Menu_ModifyPwd.Id = 51;
            this.Menu_ModifyPwd.ImageIndex = 22;
            this.Menu_ModifyPwd.Name = "Menu_ModifyPwd";
            this.Menu_ModifyPwd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_ModifyPwd_ItemClick);
            // 
            // Menu_ModifyReg
            // 
            resources.ApplyResources(this.Menu_ModifyReg, "Menu_ModifyReg");
            this.Menu_ModifyReg.Id = 52;
            this.Menu_ModifyReg.ImageIndex = 81;
            this.Menu_ModifyReg.Name = "Menu_ModifyReg";
            this.Menu_ModifyReg.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_ModifyReg_ItemClick);
            // 
            // Menu_DataBackup
            // 
            resources.ApplyResources(this.Menu_DataBackup, "Menu_DataBackup");
            this.Menu_DataBackup.Id = 53;
            this.Menu_DataBackup.Name = "Menu_DataBackup";
            this.Menu_DataBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_DataBackup_ItemClick);
            // 
            // Menu_DataRestore
            // 
            resources.ApplyResources(this.Menu_DataRestore, "Menu_DataRestore");
            this.Menu_DataRestore.Id = 54;
            this.Menu_DataRestore.Name = "Menu_DataRestore";
            this.Menu_DataRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_DataRestore_ItemClick);
            // 
            // bLBtnItem_ycsjhf
            // 
            resources.ApplyResources(this.bLBtnItem_ycsjhf, "bLBtnItem_ycsjhf");
            this.bLBtnItem_ycsjhf.Id = 100;
            this.bLBtnItem_ycsjhf.ImageIndex = 83;
            this.bLBtnItem_ycsjhf.Name = "bLBtnItem_ycsjhf";
            this.bLBtnItem_ycsjhf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_ycsjhf_ItemClick);
            // 
            // Menu_StatTime
            // 
            resources.ApplyResources(this.Menu_StatTime, "Menu_StatTime");
            this.Menu_StatTime.Id = 95;
            this.Menu_StatTime.ImageIndex = 73;
            this.Menu_StatTime.Name = "Menu_StatTime";
            this.Menu_StatTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_StatTime_ItemClick_1);
            // 
            // Menu_Exit
            // 
            resources.ApplyResources(this.Menu_Exit, "Menu_Exit");
            this.Menu_Exit.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_Exit.Id = 43;
            this.Menu_Exit.ImageIndex = 8;
            this.Menu_Exit.Name = "Menu_Exit";
            this.Menu_Exit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_Exit_ItemClick);
            // 
            // barSubItem_EpInfo
            // 
            resources.ApplyResources(this.barSubItem_EpInfo, "barSubItem_EpInfo");
            this.barSubItem_EpInfo.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barSubItem_EpInfo.Id = 50;
            this.barSubItem_EpInfo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_Setup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_EpBaseInfo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_EpInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_DwInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_DwInfoFb),
            new DevExpress.XtraBars.LinkPersistInfo(this.menu_Tjryxx, true)});
            this.barSubItem_EpInfo.Name = "barSubItem_EpInfo";
            // 
            // Menu_Setup
            // 
            resources.ApplyResources(this.Menu_Setup, "Menu_Setup");
            this.Menu_Setup.Id = 38;
            this.Menu_Setup.ImageIndex = 20;
            this.Menu_Setup.Name = "Menu_Setup";
            this.Menu_Setup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_Setup_ItemClick);
            // 
            // Menu_EpBaseInfo
            // 
            resources.ApplyResources(this.Menu_EpBaseInfo, "Menu_EpBaseInfo");
            this.Menu_EpBaseInfo.Id = 64;
            this.Menu_EpBaseInfo.ImageIndex = 47;
            this.Menu_EpBaseInfo.Name = "Menu_EpBaseInfo";
            this.Menu_EpBaseInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_EpBaseInfo_ItemClick);
            // 
            // Menu_EpInfo
            // 
            resources.ApplyResources(this.Menu_EpInfo, "Menu_EpInfo");
            this.Menu_EpInfo.Id = 36;
            this.Menu_EpInfo.ImageIndex = 69;
            this.Menu_EpInfo.Name = "Menu_EpInfo";
            this.Menu_EpInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_EpInfo_ItemClick);
            // 
            // Menu_DwInfo
            // 
            resources.ApplyResources(this.Menu_DwInfo, "Menu_DwInfo");
            this.Menu_DwInfo.Id = 47;
            this.Menu_DwInfo.ImageIndex = 92;
            this.Menu_DwInfo.Name = "Menu_DwInfo";
            this.Menu_DwInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_DwInfo_ItemClick);
            // 
            // Menu_DwInfoFb
            // 
            resources.ApplyResources(this.Menu_DwInfoFb, "Menu_DwInfoFb");
            this.Menu_DwInfoFb.Id = 136;
            this.Menu_DwInfoFb.Name = "Menu_DwInfoFb";
            this.Menu_DwInfoFb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_DwInfoFb_ItemClick);
            // 
            // menu_Tjryxx
            // 
            resources.ApplyResources(this.menu_Tjryxx, "menu_Tjryxx");
            this.menu_Tjryxx.Id = 131;
            this.menu_Tjryxx.Name = "menu_Tjryxx";
            this.menu_Tjryxx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menu_Tjryxx_ItemClick);
            // 
            // Menu_Operation
            // 
            resources.ApplyResources(this.Menu_Operation, "Menu_Operation");
            this.Menu_Operation.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_Operation.Id = 1;
            this.Menu_Operation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_Gck),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_Gck_jw),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_fk1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_fk2)});
            this.Menu_Operation.Name = "Menu_Operation";
            // 
            // Menu_Gck
            // 
            resources.ApplyResources(this.Menu_Gck, "Menu_Gck");
            this.Menu_Gck.Id = 22;
            this.Menu_Gck.ImageIndex = 58;
            this.Menu_Gck.Name = "Menu_Gck";
            this.Menu_Gck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_Gck_ItemClick);
            // 
            // Menu_Gck_jw
            // 
            resources.ApplyResources(this.Menu_Gck_jw, "Menu_Gck_jw");
            this.Menu_Gck_jw.Id = 134;
            this.Menu_Gck_jw.ImageIndex = 44;
            this.Menu_Gck_jw.Name = "Menu_Gck_jw";
            this.Menu_Gck_jw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGck_jw_ItemClick);
            // 
            // Menu_fk1
            // 
            resources.ApplyResources(this.Menu_fk1, "Menu_fk1");
            this.Menu_fk1.Id = 23;
            this.Menu_fk1.ImageIndex = 4;
            this.Menu_fk1.Name = "Menu_fk1";
            this.Menu_fk1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_fk1_ItemClick);
            // 
            // Menu_fk2
            // 
            resources.ApplyResources(this.Menu_fk2, "Menu_fk2");
            this.Menu_fk2.Id = 24;
            this.Menu_fk2.ImageIndex = 49;
            this.Menu_fk2.Name = "Menu_fk2";
            this.Menu_fk2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_fk2_ItemClick);
            // 
            // Menu_StatData
            // 
            resources.ApplyResources(this.Menu_StatData, "Menu_StatData");
            this.Menu_StatData.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_StatData.Id = 2;
            this.Menu_StatData.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_IndexCalc),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_ReportQuery),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bLBtnItem_qyygqkb, "", true, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.Menu_StatData.Name = "Menu_StatData";
            // 
            // Menu_IndexCalc
            // 
            resources.ApplyResources(this.Menu_IndexCalc, "Menu_IndexCalc");
            this.Menu_IndexCalc.Id = 25;
            this.Menu_IndexCalc.ImageIndex = 46;
            this.Menu_IndexCalc.Name = "Menu_IndexCalc";
            this.Menu_IndexCalc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_IndexCalc_ItemClick);
            // 
            // Menu_ReportQuery
            // 
            resources.ApplyResources(this.Menu_ReportQuery, "Menu_ReportQuery");
            this.Menu_ReportQuery.Id = 55;
            this.Menu_ReportQuery.ImageIndex = 48;
            this.Menu_ReportQuery.Name = "Menu_ReportQuery";
            this.Menu_ReportQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_ReportQuery_ItemClick);
            // 
            // bLBtnItem_qyygqkb
            // 
            resources.ApplyResources(this.bLBtnItem_qyygqkb, "bLBtnItem_qyygqkb");
            this.bLBtnItem_qyygqkb.Id = 103;
            this.bLBtnItem_qyygqkb.ImageIndex = 15;
            this.bLBtnItem_qyygqkb.Name = "bLBtnItem_qyygqkb";
            this.bLBtnItem_qyygqkb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_qyygqkb_ItemClick);
            // 
            // Menu_jtbbcy
            // 
            resources.ApplyResources(this.Menu_jtbbcy, "Menu_jtbbcy");
            this.Menu_jtbbcy.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_jtbbcy.Id = 123;
            this.Menu_jtbbcy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_cyqynb),
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_dcjtbb)});
            this.Menu_jtbbcy.Name = "Menu_jtbbcy";
            // 
            // bLBtnItem_cyqynb
            // 
            resources.ApplyResources(this.bLBtnItem_cyqynb, "bLBtnItem_cyqynb");
            this.bLBtnItem_cyqynb.Id = 124;
            this.bLBtnItem_cyqynb.Name = "bLBtnItem_cyqynb";
            this.bLBtnItem_cyqynb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_cyqynb_ItemClick);
            // 
            // bLBtnItem_dcjtbb
            // 
            resources.ApplyResources(this.bLBtnItem_dcjtbb, "bLBtnItem_dcjtbb");
            this.bLBtnItem_dcjtbb.Id = 125;
            this.bLBtnItem_dcjtbb.Name = "bLBtnItem_dcjtbb";
            this.bLBtnItem_dcjtbb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_dcjtbb_ItemClick);
            // 
            // Menu_jtbb
            // 
            resources.ApplyResources(this.Menu_jtbb, "Menu_jtbb");
            this.Menu_jtbb.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_jtbb.Id = 126;
            this.Menu_jtbb.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_jtgk),
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_jtcyqk),
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_drcyqysj, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_jtnbhz),
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBtnItem_jtbbsc, true)});
            this.Menu_jtbb.Name = "Menu_jtbb";
            // 
            // bLBtnItem_jtgk
            // 
            resources.ApplyResources(this.bLBtnItem_jtgk, "bLBtnItem_jtgk");
            this.bLBtnItem_jtgk.Id = 127;
            this.bLBtnItem_jtgk.Name = "bLBtnItem_jtgk";
            this.bLBtnItem_jtgk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_jtgk_ItemClick);
            // 
            // bLBtnItem_jtcyqk
            // 
            resources.ApplyResources(this.bLBtnItem_jtcyqk, "bLBtnItem_jtcyqk");
            this.bLBtnItem_jtcyqk.Id = 128;
            this.bLBtnItem_jtcyqk.Name = "bLBtnItem_jtcyqk";
            this.bLBtnItem_jtcyqk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_jtcyqk_ItemClick);
            // 
            // bLBtnItem_drcyqysj
            // 
            resources.ApplyResources(this.bLBtnItem_drcyqysj, "bLBtnItem_drcyqysj");
            this.bLBtnItem_drcyqysj.Id = 129;
            this.bLBtnItem_drcyqysj.Name = "bLBtnItem_drcyqysj";
            this.bLBtnItem_drcyqysj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_drcyqysj_ItemClick);
            // 
            // bLBtnItem_jtnbhz
            // 
            resources.ApplyResources(this.bLBtnItem_jtnbhz, "bLBtnItem_jtnbhz");
            this.bLBtnItem_jtnbhz.Id = 130;
            this.bLBtnItem_jtnbhz.Name = "bLBtnItem_jtnbhz";
            this.bLBtnItem_jtnbhz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_jtnbhz_ItemClick);
            // 
            // bLBtnItem_jtbbsc
            // 
            resources.ApplyResources(this.bLBtnItem_jtbbsc, "bLBtnItem_jtbbsc");
            this.bLBtnItem_jtbbsc.Id = 132;
            this.bLBtnItem_jtbbsc.Name = "bLBtnItem_jtbbsc";
            this.bLBtnItem_jtbbsc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_jtbbsc_ItemClick);
            // 
            // Menu_TranData
            // 
            resources.ApplyResources(this.Menu_TranData, "Menu_TranData");
            this.Menu_TranData.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_TranData.Id = 27;
            this.Menu_TranData.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_transData),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_Export, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_Import)});
            this.Menu_TranData.Name = "Menu_TranData";
            // 
            // Menu_transData
            // 
            resources.ApplyResources(this.Menu_transData, "Menu_transData");
            this.Menu_transData.Id = 28;
            this.Menu_transData.ImageIndex = 83;
            this.Menu_transData.Name = "Menu_transData";
            this.Menu_transData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_transData_ItemClick);
            // 
            // Menu_Export
            // 
            resources.ApplyResources(this.Menu_Export, "Menu_Export");
            this.Menu_Export.Id = 30;
            this.Menu_Export.ImageIndex = 3;
            this.Menu_Export.Name = "Menu_Export";
            this.Menu_Export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_Export_ItemClick);
            // 
            // Menu_Import
            // 
            resources.ApplyResources(this.Menu_Import, "Menu_Import");
            this.Menu_Import.Id = 29;
            this.Menu_Import.ImageIndex = 2;
            this.Menu_Import.Name = "Menu_Import";
            this.Menu_Import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_Import_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barSubItem2.Id = 120;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bBI_AutoUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.bBI_UpdateRpt)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // bBI_AutoUpdate
            // 
            resources.ApplyResources(this.bBI_AutoUpdate, "bBI_AutoUpdate");
            this.bBI_AutoUpdate.Id = 107;
            this.bBI_AutoUpdate.ImageIndex = 93;
            this.bBI_AutoUpdate.Name = "bBI_AutoUpdate";
            this.bBI_AutoUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bBI_AutoUpdate_ItemClick);
            // 
            // bBI_UpdateRpt
            // 
            resources.ApplyResources(this.bBI_UpdateRpt, "bBI_UpdateRpt");
            this.bBI_UpdateRpt.Id = 108;
            this.bBI_UpdateRpt.ImageIndex = 94;
            this.bBI_UpdateRpt.Name = "bBI_UpdateRpt";
            this.bBI_UpdateRpt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bBI_UpdateRpt_ItemClick);
            // 
            // Menu_Help
            // 
            resources.ApplyResources(this.Menu_Help, "Menu_Help");
            this.Menu_Help.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_Help.Id = 39;
            this.Menu_Help.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bLBtnItem_jrwlb, "", false, true, false, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItem_cktz),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_HelpLocal, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_CinMonthRpt, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_AboutUs)});
            this.Menu_Help.Name = "Menu_Help";
            // 
            // barButtonItem14
            // 
            resources.ApplyResources(this.barButtonItem14, "barButtonItem14");
            this.barButtonItem14.Id = 140;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);
            // 
            // bLBtnItem_jrwlb
            // 
            resources.ApplyResources(this.bLBtnItem_jrwlb, "bLBtnItem_jrwlb");
            this.bLBtnItem_jrwlb.Id = 106;
            this.bLBtnItem_jrwlb.ImageIndex = 56;
            this.bLBtnItem_jrwlb.Name = "bLBtnItem_jrwlb";
            this.bLBtnItem_jrwlb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_jrwlb_ItemClick);
            // 
            // barBtnItem_cktz
            // 
            resources.ApplyResources(this.barBtnItem_cktz, "barBtnItem_cktz");
            this.barBtnItem_cktz.Id = 137;
            this.barBtnItem_cktz.ImageIndex = 56;
            this.barBtnItem_cktz.Name = "barBtnItem_cktz";
            this.barBtnItem_cktz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItem_cktz_ItemClick);
            // 
            // Menu_HelpLocal
            // 
            resources.ApplyResources(this.Menu_HelpLocal, "Menu_HelpLocal");
            this.Menu_HelpLocal.Id = 40;
            this.Menu_HelpLocal.Name = "Menu_HelpLocal";
            this.Menu_HelpLocal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_HelpLocal_ItemClick);
            // 
            // barButtonItem12
            // 
            resources.ApplyResources(this.barButtonItem12, "barButtonItem12");
            this.barButtonItem12.Id = 115;
            this.barButtonItem12.ImageIndex = 5;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // Menu_CinMonthRpt
            // 
            resources.ApplyResources(this.Menu_CinMonthRpt, "Menu_CinMonthRpt");
            this.Menu_CinMonthRpt.Id = 121;
            this.Menu_CinMonthRpt.Name = "Menu_CinMonthRpt";
            this.Menu_CinMonthRpt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_CinMonthRpt_ItemClick);
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 111;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem8
            // 
            resources.ApplyResources(this.barButtonItem8, "barButtonItem8");
            this.barButtonItem8.Id = 112;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            // 
            // barButtonItem9
            // 
            resources.ApplyResources(this.barButtonItem9, "barButtonItem9");
            this.barButtonItem9.Id = 113;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // barButtonItem10
            // 
            resources.ApplyResources(this.barButtonItem10, "barButtonItem10");
            this.barButtonItem10.Id = 114;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barButtonItem13
            // 
            resources.ApplyResources(this.barButtonItem13, "barButtonItem13");
            this.barButtonItem13.Id = 117;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // Menu_AboutUs
            // 
            resources.ApplyResources(this.Menu_AboutUs, "Menu_AboutUs");
            this.Menu_AboutUs.Id = 44;
            this.Menu_AboutUs.Name = "Menu_AboutUs";
            this.Menu_AboutUs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_AboutUs_ItemClick);
            // 
            // SecondaryBar
            // 
            this.SecondaryBar.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SecondaryBar.Appearance.Options.UseFont = true;
            this.SecondaryBar.BarName = "Custom 2";
            this.SecondaryBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.SecondaryBar.DockCol = 0;
            this.SecondaryBar.DockRow = 1;
            this.SecondaryBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.SecondaryBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ItemQydm, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbQydm),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ItemQyzdm, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbQyzdm),
            new DevExpress.XtraBars.LinkPersistInfo(this.ItemQymc),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbQymc),
            new DevExpress.XtraBars.LinkPersistInfo(this.ItemQylx, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbLw),
            new DevExpress.XtraBars.LinkPersistInfo(this.ItemJt),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbJt),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbZqy),
            new DevExpress.XtraBars.LinkPersistInfo(this.ItemNd, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbNd),
            new DevExpress.XtraBars.LinkPersistInfo(this.ItemYf),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbYf),
            new DevExpress.XtraBars.LinkPersistInfo(this.lbRptCycle)});
            this.SecondaryBar.OptionsBar.AllowQuickCustomization = false;
            this.SecondaryBar.OptionsBar.DrawDragBorder = false;
            this.SecondaryBar.OptionsBar.DrawSizeGrip = true;
            this.SecondaryBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.SecondaryBar, "bar2");
            // 
            // ItemQydm
            // 
            resources.ApplyResources(this.ItemQydm, "ItemQydm");
            this.ItemQydm.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ItemQydm.Id = 74;
            this.ItemQydm.Name = "ItemQydm";
            this.ItemQydm.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbQydm
            // 
            resources.ApplyResources(this.lbQydm, "lbQydm");
            this.lbQydm.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbQydm.Id = 84;
            this.lbQydm.Name = "lbQydm";
            this.lbQydm.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lbQydm.Width = 100;
            // 
            // ItemQyzdm
            // 
            resources.ApplyResources(this.ItemQyzdm, "ItemQyzdm");
            this.ItemQyzdm.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ItemQyzdm.Id = 76;
            this.ItemQyzdm.Name = "ItemQyzdm";
            this.ItemQyzdm.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbQyzdm
            // 
            resources.ApplyResources(this.lbQyzdm, "lbQyzdm");
            this.lbQyzdm.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbQyzdm.Id = 85;
            this.lbQyzdm.Name = "lbQyzdm";
            this.lbQyzdm.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ItemQymc
            // 
            resources.ApplyResources(this.ItemQymc, "ItemQymc");
            this.ItemQymc.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ItemQymc.Id = 81;
            this.ItemQymc.Name = "ItemQymc";
            this.ItemQymc.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbQymc
            // 
            resources.ApplyResources(this.lbQymc, "lbQymc");
            this.lbQymc.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbQymc.Id = 86;
            this.lbQymc.Name = "lbQymc";
            this.lbQymc.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ItemQylx
            // 
            resources.ApplyResources(this.ItemQylx, "ItemQylx");
            this.ItemQylx.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ItemQylx.Id = 83;
            this.ItemQylx.Name = "ItemQylx";
            this.ItemQylx.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbLw
            // 
            resources.ApplyResources(this.lbLw, "lbLw");
            this.lbLw.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbLw.Id = 87;
            this.lbLw.Name = "lbLw";
            this.lbLw.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ItemJt
            // 
            resources.ApplyResources(this.ItemJt, "ItemJt");
            this.ItemJt.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ItemJt.Id = 88;
            this.ItemJt.Name = "ItemJt";
            this.ItemJt.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbJt
            // 
            resources.ApplyResources(this.lbJt, "lbJt");
            this.lbJt.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbJt.Id = 89;
            this.lbJt.Name = "lbJt";
            this.lbJt.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            resources.ApplyResources(this.barStaticItem2, "barStaticItem2");
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barStaticItem2.Id = 118;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbZqy
            // 
            resources.ApplyResources(this.lbZqy, "lbZqy");
            this.lbZqy.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbZqy.Id = 119;
            this.lbZqy.Name = "lbZqy";
            this.lbZqy.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ItemNd
            // 
            resources.ApplyResources(this.ItemNd, "ItemNd");
            this.ItemNd.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ItemNd.Id = 90;
            this.ItemNd.Name = "ItemNd";
            this.ItemNd.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbNd
            // 
            resources.ApplyResources(this.lbNd, "lbNd");
            this.lbNd.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbNd.Id = 91;
            this.lbNd.Name = "lbNd";
            this.lbNd.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ItemYf
            // 
            resources.ApplyResources(this.ItemYf, "ItemYf");
            this.ItemYf.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ItemYf.Id = 92;
            this.ItemYf.Name = "ItemYf";
            this.ItemYf.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbYf
            // 
            resources.ApplyResources(this.lbYf, "lbYf");
            this.lbYf.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbYf.Id = 93;
            this.lbYf.Name = "lbYf";
            this.lbYf.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lbRptCycle
            // 
            resources.ApplyResources(this.lbRptCycle, "lbRptCycle");
            this.lbRptCycle.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lbRptCycle.Id = 135;
            this.lbRptCycle.Name = "lbRptCycle";
            this.lbRptCycle.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ThirdBar
            // 
            this.ThirdBar.BarName = "Custom 4";
            this.ThirdBar.DockCol = 0;
            this.ThirdBar.DockRow = 3;
            this.ThirdBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ThirdBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.BtnAdd, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnSave, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnQuery, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnBegin, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnPrev, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnNext, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnLast, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnPrint, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnExpToExcel, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.ThirdBar.OptionsBar.AllowQuickCustomization = false;
            this.ThirdBar.OptionsBar.MultiLine = true;
            this.ThirdBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.ThirdBar, "bar4");
            // 
            // BtnAdd
            // 
            resources.ApplyResources(this.BtnAdd, "BtnAdd");
            this.BtnAdd.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.BtnAdd.Id = 8;
            this.BtnAdd.ImageIndex = 6;
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bBtnAdd_ItemClick);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnSave.Id = 9;
            this.btnSave.ImageIndex = 7;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bBtnSave_ItemClick);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnDelete.Id = 10;
            this.btnDelete.ImageIndex = 8;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bBtnDelete_ItemClick);
            // 
            // btnQuery
            // 
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnQuery.Id = 14;
            this.btnQuery.ImageIndex = 9;
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQuery_ItemClick);
            // 
            // btnBegin
            // 
            resources.ApplyResources(this.btnBegin, "btnBegin");
            this.btnBegin.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnBegin.Id = 67;
            this.btnBegin.ImageIndex = 10;
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBegin_ItemClick);
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnPrev.Id = 69;
            this.btnPrev.ImageIndex = 11;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrev_ItemClick);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnNext.Id = 68;
            this.btnNext.ImageIndex = 12;
            this.btnNext.Name = "btnNext";
            this.btnNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNext_ItemClick);
            // 
            // btnLast
            // 
            resources.ApplyResources(this.btnLast, "btnLast");
            this.btnLast.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnLast.Id = 70;
            this.btnLast.ImageIndex = 13;
            this.btnLast.Name = "btnLast";
            this.btnLast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLast_ItemClick);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnPrint.Id = 15;
            this.btnPrint.ImageIndex = 14;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrint_ItemClick);
            // 
            // btnExpToExcel
            // 
            resources.ApplyResources(this.btnExpToExcel, "btnExpToExcel");
            this.btnExpToExcel.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnExpToExcel.Id = 17;
            this.btnExpToExcel.ImageIndex = 17;
            this.btnExpToExcel.Name = "btnExpToExcel";
            this.btnExpToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpToExcel_ItemClick);
            // 
            // FifthBar
            // 
            this.FifthBar.BarName = "Custom 5";
            this.FifthBar.DockCol = 0;
            this.FifthBar.DockRow = 2;
            this.FifthBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.FifthBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnGck, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnGck_jw, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnFk1, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bLBItem_fk2),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnCalRpt, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnQueryRpt, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnTranUp, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnExport, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btn_Import, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btn_statYM, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.btn_Qyygqkb, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem3)});
            this.FifthBar.OptionsBar.AllowQuickCustomization = false;
            this.FifthBar.OptionsBar.MultiLine = true;
            this.FifthBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.FifthBar, "bar5");
            // 
            // btnGck
            // 
            resources.ApplyResources(this.btnGck, "btnGck");
            this.btnGck.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnGck.Id = 56;
            this.btnGck.ImageIndex = 58;
            this.btnGck.Name = "btnGck";
            this.btnGck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGck_ItemClick);
            // 
            // btnGck_jw
            // 
            resources.ApplyResources(this.btnGck_jw, "btnGck_jw");
            this.btnGck_jw.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnGck_jw.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.btnGck_jw.Id = 133;
            this.btnGck_jw.ImageIndex = 44;
            this.btnGck_jw.Name = "btnGck_jw";
            this.btnGck_jw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGck_jw_ItemClick);
            // 
            // btnFk1
            // 
            resources.ApplyResources(this.btnFk1, "btnFk1");
            this.btnFk1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnFk1.Id = 57;
            this.btnFk1.ImageIndex = 4;
            this.btnFk1.Name = "btnFk1";
            this.btnFk1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFk1_ItemClick);
            // 
            // bLBItem_fk2
            // 
            resources.ApplyResources(this.bLBItem_fk2, "bLBItem_fk2");
            this.bLBItem_fk2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.bLBItem_fk2.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.bLBItem_fk2.Id = 102;
            this.bLBItem_fk2.LargeImageIndex = 49;
            this.bLBItem_fk2.Name = "bLBItem_fk2";
            this.bLBItem_fk2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_fk2_ItemClick);
            // 
            // btnCalRpt
            // 
            resources.ApplyResources(this.btnCalRpt, "btnCalRpt");
            this.btnCalRpt.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnCalRpt.Id = 58;
            this.btnCalRpt.ImageIndex = 46;
            this.btnCalRpt.Name = "btnCalRpt";
            this.btnCalRpt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_IndexCalc_ItemClick);
            // 
            // btnQueryRpt
            // 
            resources.ApplyResources(this.btnQueryRpt, "btnQueryRpt");
            this.btnQueryRpt.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnQueryRpt.Id = 59;
            this.btnQueryRpt.ImageIndex = 48;
            this.btnQueryRpt.Name = "btnQueryRpt";
            this.btnQueryRpt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQueryRpt_ItemClick);
            // 
            // btnTranUp
            // 
            resources.ApplyResources(this.btnTranUp, "btnTranUp");
            this.btnTranUp.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnTranUp.Id = 60;
            this.btnTranUp.ImageIndex = 83;
            this.btnTranUp.Name = "btnTranUp";
            this.btnTranUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTranUp_ItemClick);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnExport.Id = 61;
            this.btnExport.ImageIndex = 3;
            this.btnExport.Name = "btnExport";
            this.btnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btn_Import
            // 
            resources.ApplyResources(this.btn_Import, "btn_Import");
            this.btn_Import.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btn_Import.Id = 62;
            this.btn_Import.ImageIndex = 2;
            this.btn_Import.Name = "btn_Import";
            this.btn_Import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Import_ItemClick);
            // 
            // btn_statYM
            // 
            resources.ApplyResources(this.btn_statYM, "btn_statYM");
            this.btn_statYM.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btn_statYM.Id = 97;
            this.btn_statYM.ImageIndex = 73;
            this.btn_statYM.Name = "btn_statYM";
            this.btn_statYM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_StatTime_ItemClick_1);
            // 
            // btn_Qyygqkb
            // 
            resources.ApplyResources(this.btn_Qyygqkb, "btn_Qyygqkb");
            this.btn_Qyygqkb.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btn_Qyygqkb.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.btn_Qyygqkb.Id = 104;
            this.btn_Qyygqkb.LargeImageIndex = 15;
            this.btn_Qyygqkb.Name = "btn_Qyygqkb";
            this.btn_Qyygqkb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bLBtnItem_qyygqkb_ItemClick);
            // 
            // barLargeButtonItem2
            // 
            resources.ApplyResources(this.barLargeButtonItem2, "barLargeButtonItem2");
            this.barLargeButtonItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem2.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barLargeButtonItem2.Id = 116;
            this.barLargeButtonItem2.LargeImageIndex = 5;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            this.barLargeButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barLargeButtonItem3
            // 
            resources.ApplyResources(this.barLargeButtonItem3, "barLargeButtonItem3");
            this.barLargeButtonItem3.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLargeButtonItem3.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barLargeButtonItem3.Id = 141;
            this.barLargeButtonItem3.LargeImageIndex = 94;
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            this.barLargeButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem3_ItemClick);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "Skin";
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // imageListMain
            // 
            this.imageListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageListMain.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListMain.ImageSize")));
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // Menu_Reporter
            // 
            resources.ApplyResources(this.Menu_Reporter, "Menu_Reporter");
            this.Menu_Reporter.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Menu_Reporter.Id = 3;
            this.Menu_Reporter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_RptDef),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_EpRptDef, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_EpRptPrt),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.Menu_ManRptDef, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.Menu_MngRptPrt)});
            this.Menu_Reporter.Name = "Menu_Reporter";
            this.Menu_Reporter.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // Menu_RptDef
            // 
            resources.ApplyResources(this.Menu_RptDef, "Menu_RptDef");
            this.Menu_RptDef.Id = 49;
            this.Menu_RptDef.Name = "Menu_RptDef";
            // 
            // Menu_EpRptDef
            // 
            resources.ApplyResources(this.Menu_EpRptDef, "Menu_EpRptDef");
            this.Menu_EpRptDef.Id = 31;
            this.Menu_EpRptDef.Name = "Menu_EpRptDef";
            // 
            // Menu_EpRptPrt
            // 
            resources.ApplyResources(this.Menu_EpRptPrt, "Menu_EpRptPrt");
            this.Menu_EpRptPrt.Id = 32;
            this.Menu_EpRptPrt.Name = "Menu_EpRptPrt";
            // 
            // Menu_ManRptDef
            // 
            resources.ApplyResources(this.Menu_ManRptDef, "Menu_ManRptDef");
            this.Menu_ManRptDef.Id = 33;
            this.Menu_ManRptDef.Name = "Menu_ManRptDef";
            // 
            // Menu_MngRptPrt
            // 
            resources.ApplyResources(this.Menu_MngRptPrt, "Menu_MngRptPrt");
            this.Menu_MngRptPrt.Id = 34;
            this.Menu_MngRptPrt.Name = "Menu_MngRptPrt";
            // 
            // barCheckItem1
            // 
            resources.ApplyResources(this.barCheckItem1, "barCheckItem1");
            this.barCheckItem1.Id = 11;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 12;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem6
            // 
            resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
            this.barButtonItem6.Id = 16;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // Menu_ReLoad
            // 
            resources.ApplyResources(this.Menu_ReLoad, "Menu_ReLoad");
            this.Menu_ReLoad.Id = 35;
            this.Menu_ReLoad.Name = "Menu_ReLoad";
            // 
            // Menu_HelpInt
            // 
            resources.ApplyResources(this.Menu_HelpInt, "Menu_HelpInt");
            this.Menu_HelpInt.Id = 41;
            this.Menu_HelpInt.Name = "Menu_HelpInt";
            // 
            // Menu_About
            // 
            resources.ApplyResources(this.Menu_About, "Menu_About");
            this.Menu_About.Id = 45;
            this.Menu_About.Name = "Menu_About";
            // 
            // Menu_Jdk
            // 
            resources.ApplyResources(this.Menu_Jdk, "Menu_Jdk");
            this.Menu_Jdk.Id = 46;
            this.Menu_Jdk.Name = "Menu_Jdk";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 48;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem11
            // 
            resources.ApplyResources(this.barButtonItem11, "barButtonItem11");
            this.barButtonItem11.Id = 63;
            this.barButtonItem11.Name = "barButtonItem11";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 65;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 66;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 71;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 72;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 73;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barEditItem1
            // 
            resources.ApplyResources(this.barEditItem1, "barEditItem1");
            this.barEditItem1.Edit = this.repositoryItemTextEdit3;
            this.barEditItem1.Id = 79;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit3.Mask.AutoComplete")));
            this.repositoryItemTextEdit3.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.BeepOnError")));
            this.repositoryItemTextEdit3.Mask.EditMask = resources.GetString("repositoryItemTextEdit3.Mask.EditMask");
            this.repositoryItemTextEdit3.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit3.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit3.Mask.MaskType")));
            this.repositoryItemTextEdit3.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit3.Mask.PlaceHolder")));
            this.repositoryItemTextEdit3.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.SaveLiteral")));
            this.repositoryItemTextEdit3.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.NullText = resources.GetString("repositoryItemTextEdit3.NullText");
            // 
            // barLargeButtonItem1
            // 
            resources.ApplyResources(this.barLargeButtonItem1, "barLargeButtonItem1");
            this.barLargeButtonItem1.CaptionAlignment = DevExpress.XtraBars.BarItemCaptionAlignment.Left;
            this.barLargeButtonItem1.Id = 96;
            this.barLargeButtonItem1.ImageIndex = 73;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_StatTime_ItemClick);
            // 
            // bBtnItem_xgyhxx
            // 
            resources.ApplyResources(this.bBtnItem_xgyhxx, "bBtnItem_xgyhxx");
            this.bBtnItem_xgyhxx.Id = 105;
            this.bBtnItem_xgyhxx.Name = "bBtnItem_xgyhxx";
            // 
            // barLinkContainerItem1
            // 
            resources.ApplyResources(this.barLinkContainerItem1, "barLinkContainerItem1");
            this.barLinkContainerItem1.Id = 109;
            this.barLinkContainerItem1.Name = "barLinkContainerItem1";
            // 
            // barLinkContainerItem2
            // 
            resources.ApplyResources(this.barLinkContainerItem2, "barLinkContainerItem2");
            this.barLinkContainerItem2.Id = 110;
            this.barLinkContainerItem2.Name = "barLinkContainerItem2";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.NullText = resources.GetString("repositoryItemTextEdit1.NullText");
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit2.Mask.AutoComplete")));
            this.repositoryItemTextEdit2.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.BeepOnError")));
            this.repositoryItemTextEdit2.Mask.EditMask = resources.GetString("repositoryItemTextEdit2.Mask.EditMask");
            this.repositoryItemTextEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit2.Mask.MaskType")));
            this.repositoryItemTextEdit2.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit2.Mask.PlaceHolder")));
            this.repositoryItemTextEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.SaveLiteral")));
            this.repositoryItemTextEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.NullText = resources.GetString("repositoryItemTextEdit2.NullText");
            // 
            // repositoryItemTextEdit4
            // 
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit4.Mask.AutoComplete")));
            this.repositoryItemTextEdit4.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit4.Mask.BeepOnError")));
            this.repositoryItemTextEdit4.Mask.EditMask = resources.GetString("repositoryItemTextEdit4.Mask.EditMask");
            this.repositoryItemTextEdit4.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit4.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit4.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit4.Mask.MaskType")));
            this.repositoryItemTextEdit4.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit4.Mask.PlaceHolder")));
            this.repositoryItemTextEdit4.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit4.Mask.SaveLiteral")));
            this.repositoryItemTextEdit4.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit4.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit4.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit4.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.repositoryItemTextEdit4.NullText = resources.GetString("repositoryItemTextEdit4.NullText");
            // 
            // repositoryItemTextEdit5
            // 
            resources.ApplyResources(this.repositoryItemTextEdit5, "repositoryItemTextEdit5");
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit5.Mask.AutoComplete")));
            this.repositoryItemTextEdit5.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit5.Mask.BeepOnError")));
            this.repositoryItemTextEdit5.Mask.EditMask = resources.GetString("repositoryItemTextEdit5.Mask.EditMask");
            this.repositoryItemTextEdit5.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit5.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit5.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit5.Mask.MaskType")));
            this.repositoryItemTextEdit5.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit5.Mask.PlaceHolder")));
            this.repositoryItemTextEdit5.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit5.Mask.SaveLiteral")));
            this.repositoryItemTextEdit5.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit5.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit5.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit5.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.repositoryItemTextEdit5.NullText = resources.GetString("repositoryItemTextEdit5.NullText");
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Liquid Sky";
            this.defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.defaultLookAndFeel1.LookAndFeel.UseWindowsXPTheme = false;
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.LookAndFeel.SkinName = "Liquid Sky";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.LookAndFeel.UseWindowsXPTheme = false;
            this.Name = "FrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmMain_Closing);
            this.MdiChildActivate += new System.EventHandler(this.FrmMain_MdiChildActivate);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManageQymc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
