/*
 * Handles the main MDI window's menu and toolbar clicks. Most handlers either bring an open child
 * to the front, matched by its Name, or create and show one; open a modal dialog; or start an
 * external process or web page. The enterprise-info, member-unit and base-info entries first call
 * CheckIntegrate, which scores how complete the enterprise record is from 1 to 5. DisPlayIniInfo
 * then uses that score to enable menus or open the form for the next missing step, and it
 * re-scores after each form closes. Record toolbar buttons forward to the active child, cast to
 * FrmCommon.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using FlexCell;
using SparkSoft.Security;

namespace Enterprise
{
	public partial class FrmMain : DevExpress.XtraEditors.XtraForm
	{
		// 菜单功能操作
		#region 【菜单操作】

		// 工程库
		private void Menu_Gck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// bFlag stays true only if no open child has Name "FrmGck", so at most one FrmGck is
			// created and a second click just activates it; the other single-instance handlers
			// below use the same pattern.
			bool bFlag = true;
			for(int i = 0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmGck")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}

			if(bFlag)
			{
				FrmGck frmgck = new FrmGck();
				// Setting MdiParent before Show places the form inside this window instead of as a
				// separate top-level window.
				frmgck.MdiParent = this;
				frmgck.Show();
			}
		}

		// 房开1表
		private void Menu_fk1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmFk1")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}
			if(bFlag)
			{
				FrmFk1 frmfk = new FrmFk1();
				frmfk.MdiParent = this;
				frmfk.Show();
			}

		}

		// 房开2表
		private void Menu_fk2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmFk2")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}
			if(bFlag)
			{
				FrmFk2 frmfk = new FrmFk2();
				frmfk.MdiParent = this;
				frmfk.Show();
			}
		}

		private void Menu_IndexCalc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmCalIndex")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}
			if(bFlag)
			{
				FrmCalIndex frmcalindex = new FrmCalIndex();
				frmcalindex.MdiParent = this;
				// Unlike its siblings, this child is explicitly forced to the Normal window state.
				frmcalindex.WindowState = FormWindowState.Normal;
				frmcalindex.Show();
			}
		}
		// 数据导入
		private void Menu_Import_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmDataImp frmdataimp = new FrmDataImp();
			// ShowDialog blocks until the import dialog closes; its result is not examined.
			frmdataimp.ShowDialog();
		}

		// 数据导出
		private void Menu_Export_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmDataExp frmdataexp = new FrmDataExp();
			frmdataexp.ShowDialog();
		}

		// 数据上传
		private void Menu_transData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmTransData frmtransdata = new FrmTransData();
			frmtransdata.ShowDialog();
		}

		// 用户手册
		private void Menu_HelpLocal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The manual is looked up in the Help folder under the executable's directory.
			LocalFunc.StartProcess(Application.StartupPath+"\\Help\\江苏省建筑业统计信息系统（企业版）用户手册.doc");
		}

		// 关于软件[系统帮助]
		private void Menu_AboutUs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmAbout frmabout = new FrmAbout();
			frmabout.ShowDialog();
		}

		//[系统退出] [系统操作]
		private void Menu_Exit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Closing the MDI parent also closes every open child form.
			this.Close();
		}

		// 企业基本信息
		private void Menu_EpInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmFrjbxx")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}

			if(bFlag)
			{
				// The enterprise-info window opens only for a score of 3, 4 or 5. A score of 1 or
				// 2 goes to DisPlayIniInfo, which opens the form for the missing step instead. For
				// example, an empty szjdbsc gives 2, so FrmFrjbxx opens modally there.
				int iResult = CheckIntegrate();
				if(iResult == 5 || iResult == 4 || iResult == 3)
				{
					// bFlagFrxx is a form-level field passed to the constructor: true here for the
					// MDI window, set false in DisPlayIniInfo case 2 for the modal one.
					bFlagFrxx = true;
					FrmFrjbxx frmfrjbxx = new FrmFrjbxx(bFlagFrxx);
					frmfrjbxx.StartPosition = FormStartPosition.CenterScreen;
					frmfrjbxx.WindowState = FormWindowState.Maximized;
					frmfrjbxx.MdiParent = this;
					frmfrjbxx.ShowInTaskbar = false;
					frmfrjbxx.Show();
				}
				else
					DisPlayIniInfo(iResult);
			}
		}

		// 设置企业库
		private void Menu_Setup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmQyk")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}

			if(bFlag)
			{
				FrmQyk frmqyk = new FrmQyk();
				frmqyk.MdiParent = this;
				frmqyk.Show();
			}		
		}

		// 单位（成员户单）
		private void Menu_DwInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmCyhd")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}

			if(bFlag)
			{
				int iResult = CheckIntegrate();
				// Member units need a score of 4 or 5. A score of 3 means the member-unit count
				// does not match yet, so DisPlayIniInfo opens FrmCyhd modally instead.
				if(iResult == 5 || iResult == 4)
				{
					bFlagCyhd = true;	
					FrmCyhd frmcyhd = new FrmCyhd(bFlagCyhd);
					frmcyhd.StartPosition = FormStartPosition.CenterScreen;
					frmcyhd.WindowState = FormWindowState.Maximized;
					frmcyhd.MdiParent = this;
					frmcyhd.Show();
				}
				else
					DisPlayIniInfo(iResult);
			}
		}

		// 法人资料修改
		private void Menu_ModifyReg_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DialogResult drslt;
			// A gstrQyzdm of "00" selects the amend form; any other value selects the edit form.
			// DisPlayIniInfo uses the same "00" test to tell member units apart.
			if(Global.gstrQyzdm=="00")
			{
				EnterpriseInfoAmendForm frmqyxg=new EnterpriseInfoAmendForm();
				drslt=frmqyxg.ShowDialog();				
			}
			else
			{
				EnterpriseEditForm frmqyxg=new EnterpriseEditForm();
				drslt=frmqyxg.ShowDialog();
			}
			// Only on OK are the status captions and title rebuilt from the possibly changed
			// Global code and name; the captions are padded with two spaces.
			if(drslt==DialogResult.OK)
			{
                lbQydm.Caption = Global.gstrEntpCode.ToString() + "  ";
                lbQymc.Caption = Global.gstrQymc.ToString() + "  ";
				this.Text="江苏省建筑业统计信息系统V6.4（企业版） - "+Global.gstrEntpCode+Global.gstrQyzdm;
			}
		}

		// 修改密码
		private void Menu_ModifyPwd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmXgmm frmxgmm = new FrmXgmm();
			frmxgmm.ShowDialog();
		}

		// 数据备份
		private void Menu_DataBackup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DatabaseBackupForm frmsjbf = new DatabaseBackupForm();
			frmsjbf.ShowDialog();
		}

		// 数据恢复
		private void Menu_DataRestore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RestoreDatabaseForm frmsjhy = new RestoreDatabaseForm();
			DialogResult drslt = frmsjhy.ShowDialog();
			// After a successful restore the main window closes.
			if(drslt == DialogResult.OK)
				this.Close();
		}

		// 企业基础信息
		private void Menu_EpBaseInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int iResult = CheckIntegrate();
			// Base info accepts scores 2 to 5. A score of 1 goes to DisPlayIniInfo case 1, which
			// opens this same FrmQyjcxx modally.
			if(iResult == 5 || iResult == 4 || iResult == 3 || iResult == 2)
			{
				FrmQyjcxx frmqyjcxx = new FrmQyjcxx();
				DialogResult drslt = frmqyjcxx.ShowDialog();
				if(drslt == DialogResult.OK)
				{
				    lbQydm.Caption = Global.gstrEntpCode.ToString() + "  ";
                    lbQymc.Caption = Global.gstrQymc.ToString() + "  ";
                    this.Text = "江苏省建筑业统计信息系统V6.4（企业版） - " + Global.gstrEntpCode + Global.gstrQyzdm;
				    // Calling the child-activation handler directly, with this click's arguments,
				    // reruns it after the enterprise data changed.
				    FrmMain_MdiChildActivate(sender,e);				    
				}
			}
			else
				DisPlayIniInfo(iResult);
		}

		// 报表查询
		private void Menu_ReportQuery_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i = 0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmDisplayRpt")
				{
					this.MdiChildren[i].Activate();
					// An existing report window is returned to Normal state as well as activated.
					this.MdiChildren[i].WindowState = FormWindowState.Normal;					
					bFlag = false;
					break;
				}
			}

			if(bFlag)
			{
				FrmDisplayRpt frmrep = new FrmDisplayRpt();
				frmrep.MdiParent = this;
				frmrep.WindowState = FormWindowState.Normal;
				frmrep.Show();
			}
		}

		#endregion

		// 统计时间设置
		private void Menu_StatTime_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{

		}

		// 远程数据恢复
		private void bLBtnItem_ycsjhf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RemoteDataRecoveryForm frmycsjhf = new RemoteDataRecoveryForm();
			DialogResult drslt = frmycsjhf.ShowDialog();
			if(drslt == DialogResult.OK)
			{
				// Shutdown happens only when the dialog returned OK and the global recovery flag
				// is set. Children other than one named "FrmYcsjhf" are closed first, then the
				// main window.
				if(Global.gbFlagYcsjhf)
				{
					// 关闭所有子窗体
					for(int i = 0;i<this.MdiChildren.Length;i++)
					{
						if(this.MdiChildren[i].Name != "FrmYcsjhf")
							this.MdiChildren[i].Close();
					}
					this.Close();
					return;
				}
			}
		}

		// 企业用工情况年度汇总表
		private void bLBtnItem_qyygqkb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bFlag = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name == "FrmQyygqkb")
				{
					this.MdiChildren[i].Activate();
					bFlag = false;
					break;
				}
			}
			if(bFlag)
			{
				// Application.DoEvents handles queued window messages before the form is
				// constructed.
				Application.DoEvents();
				FrmQyygqkb frmqyygqkb = new FrmQyygqkb();
				frmqyygqkb.MdiParent = this;
				frmqyygqkb.Show();
			}
		}

		// 进入网络版
		private void bLBtnItem_jrwlb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int iYear;
			int iMonth;
			// January and February map to December of the previous year; other months are used as
			// they are. Example: month 2 of year Y sends p_yf=12 and p_nd=Y-1, while month 5 of Y
			// sends 5 and Y.
			if(Global.giStatMonth < 3)
			{
				iMonth = 12;
				iYear = Global.giStatYear - 1;
			}
			else
			{
				iMonth = Global.giStatMonth;
				iYear = Global.giStatYear;
			}

			try
			{
				// The address comes from the LoginNet app setting, followed by a query string of
				// enterprise code, MD5 hash of the password, year, month and kind. A
				// Win32Exception from starting the process is caught and shown as a message.
				LocalFunc.StartProcess(
					System.Configuration.ConfigurationSettings.AppSettings["LoginNet"] +
					"?username=" + Global.gstrEntpCode + "&password="+
					SparkSoft.Security.Algorithm.common_MD5(Global.gstrPwd)
					+ "&p_nd=" + iYear + 
					"&p_yf=" + iMonth + 
					"&kind=Enterprise"
					);
			}
			catch (System.ComponentModel.Win32Exception)
			{
				MessageBox.Show("没有找到IE，请确定已正确安装！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void bBI_AutoUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The updater is started from the working directory with a fixed web-service address
			// as its only argument.
			System.Diagnostics.Process.Start("AutoUpdate.exe","http://www.stats-center.example/WebCenter/UserManage.asmx"); 
		}

        private void bBI_UpdateRpt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The report updater receives the current report code as its argument.
            System.Diagnostics.Process.Start("UpdateRpt.exe", Global.gstrRptDm);             
        }

		/// <summary>
		/// Opens a fixed web address.
		/// </summary>
		private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LocalFunc.StartProcess("http://www.stats-center.example/");		    
		}

		private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The address is read from the CreditPortal app setting.
			LocalFunc.StartProcess(System.Configuration.ConfigurationSettings.AppSettings["CreditPortal"]);		    
		}

		private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LocalFunc.StartProcess("http://www.mohurd.gov.cn/");
		}

		private void barButtonItem12_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LocalFunc.StartProcess("http://www.stats-center.example/WebCenter/EntpHelp.htm");		    
		}

		private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LocalFunc.StartProcess("http://www.software-vendor.example");		    
		}

		private void Menu_CinMonthRpt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The address is read from the CinMonthRpt app setting.
			LocalFunc.StartProcess(System.Configuration.ConfigurationSettings.AppSettings["CinMonthRpt"]);	
		}

		// 成员企业年报
		private void bLBtnItem_cyqynb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// 先判断是否已经填写了sc103表
			// 如果没有提示填写，如果已经填写了打开集团成员报表
			int iYear;
			// The annual report belongs to the previous year unless the statistical month is 12.
			// For example, month 11 of Y uses Y-1, and month 12 of Y uses Y.
			if(Global.giStatMonth < 12)
				iYear = Global.giStatYear - 1;
			else
				iYear = Global.giStatYear;

			// Reads sc10354 from the December annual ('NB') row for that year. An empty result or
			// a value of 0 counts as SC103 not being filled in, so the user is sent to SC103
			// first.
			string sCount = Global.ConnTjbb.ExeSqlForString("SELECT sc10354 FROM RptData WHERE p_nd = "+iYear+" AND p_yf = 12 AND p_RptCycle = 'NB'");
			if(sCount.Length == 0 || Convert.ToInt32(sCount) == 0)
			{
				MessageBox.Show("请先完成SC103建筑业财务状况表之后再完成成员企业报表！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

				bool bFlag = true;
				for(int i = 0;i<this.MdiChildren.Length;i++)
				{
					// This lookup matches the window Text instead of the Name, because report
					// windows are FrmPrintRpt instances and only the title tells them apart.
					if(this.MdiChildren[i].Text == "建筑业企业财务状况(SC103)")
					{
						this.MdiChildren[i].Activate();
						this.MdiChildren[i].WindowState = FormWindowState.Maximized;			
						bFlag = false;
						break;
					}
				}
				if(bFlag)
				{
					// Opens SC103 for the chosen year's December annual cycle, with {12} as the
					// only month.
					FrmPrintRpt frmPrintRpt = new FrmPrintRpt("SC103",
						"建筑业企业财务状况",
						iYear,
						12,
						new int[]{12},
						"SC103",
						"NB");
					frmPrintRpt.MdiParent = this;
					frmPrintRpt.Show();
					// The window is maximized after Show, once it already belongs to this parent.
					frmPrintRpt.WindowState = FormWindowState.Maximized;
				}
			}
			else
			{	
				bool bFlag = true;
				for(int i=0;i<this.MdiChildren.Length;i++)
				{
					if(this.MdiChildren[i].Name == "FrmJtbbcy")
					{
						this.MdiChildren[i].Activate();
						bFlag = false;
						break;
					}
				}
				if(bFlag)
				{
					Application.DoEvents();
					FrmJtbbcy frmjtbbcy = new FrmJtbbcy();
					frmjtbbcy.MdiParent = this;
					frmjtbbcy.Show();
				}
			}
		}
		
		//统一定义粒度化控件功能处理
		#region[公用菜单高度解析]
		
		// 新建
		private void bBtnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each record toolbar button forwards to the active child. This cast requires every
			// MDI child to derive from FrmCommon; any other child would throw
			// InvalidCastException. Nothing happens when no child is open.
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnAddClick(e);
			}			
		}

		// 删除
		private void bBtnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnDeleteClick(e);
			}			
		}

		// 保存
		private void bBtnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnSaveClick(e);
			}			
		}
		
		//快捷按钮模块
		#region[快捷菜单栏模块]
		#region[审核]
		// 查询
		private void btnQuery_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnQueryClick(e);
			}						
		}
		#endregion
		#region[填报]
		// 打印
		private void btnPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnPrintClick(e);
			}			
		}
		
		// 快捷返回第一条记录
		private void btnBegin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnFirstClick(e);
			}			
		}

		// 快捷返回下一条记录
		private void btnNext_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnNextClick(e);
			}			
		}
		
		// 快捷返回前一条记录
		private void btnPrev_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnPrevClick(e);
			}			
		}
	
		// 快捷返回最后一条记录
		private void btnLast_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnLastClick(e);
			}			
		}

		// 快捷导出Excel按钮
		private void btnExpToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The Excel export button calls the child's OnImportToExcelClick.
			if(this.ActiveMdiChild!=null)
			{
				((FrmCommon)this.ActiveMdiChild).OnImportToExcelClick(e);
			}						
		}
		#endregion
		#endregion
		#endregion

		/// <summary>
		/// Scores the frdwxx record for Global.gstrQydm, and the first failing test wins. 1 means
		/// there is no row, or zzlb_com, zjlxm or qyxydm is empty, or qyxydm is not exactly 18
		/// characters. 2 means szjdbsc is empty. 3 means cyhddw_cell is above 1 and differs from
		/// the number of cyhddwxx rows. 4 means sfzh is empty. 5 means complete. Example:
		/// cyhddw_cell 3 with 2 member rows, other fields filled, gives 3.
		/// </summary>
		private int CheckIntegrate()
		{
			// A null code becomes empty, and single quotes are doubled so the value stays inside
			// the SQL string literal.
			string strQydm = (Global.gstrQydm ?? string.Empty).Replace("'", "''");

			string strSQL_yddh = "SELECT yddh," + " tjfzr, " +
				"sfyzqy_com, " + 
				"qyfrdm, " +
				"cyhddw_cell ," +
				"jgjb_com, " +
				"kgqk_com ," +
				"sfjtqy_com, " +
				"zjlxm , " +
				"sfzh  ," +
				"sfzx2006qykjzz , " +
				"dwgm_com ,  " +
				"sfUpdateZzzs_com,  " +
				"zzlb_com,  " +   
				"xhydm2017_com , " +
				"clsjn , " +
				"szjdbsc , " +
				"qyxydm " +
				"FROM frdwxx " + 
				"WHERE p_qydm = '" + strQydm + "'";
			DataSet dsYdTemp =  Global.ConnTjbb.ExeSqlForDataSet(strSQL_yddh,"frdwxx");
			DataSet dsTemp = new DataSet();

			// Counts the member-unit rows stored under the same enterprise code, for comparison
			// with cyhddw_cell.
			Global.ConnTjbb.AddTableToDataSet("SELECT p_qydm FROM cyhddwxx WHERE p_qydm = '"+strQydm+"'","cyhddwxx",dsTemp);
			
			int iCount = dsTemp.Tables["cyhddwxx"].Rows.Count;

			if(dsYdTemp.Tables["frdwxx"].Rows.Count == 0)
				return 1;

			int cyhd = 0;
			// An empty cyhddw_cell leaves cyhd at 0. The direct (int) cast requires the column to
			// hold an Int32 value.
			if(dsYdTemp.Tables["frdwxx"].Rows[0]["cyhddw_cell"].ToString() != string.Empty)
				cyhd = (int)dsYdTemp.Tables["frdwxx"].Rows[0]["cyhddw_cell"];

            if (dsYdTemp.Tables["frdwxx"].Rows[0]["zzlb_com"].ToString() == string.Empty ||
                dsYdTemp.Tables["frdwxx"].Rows[0]["zjlxm"].ToString() == string.Empty ||
                dsYdTemp.Tables["frdwxx"].Rows[0]["qyxydm"].ToString() == string.Empty ||
                dsYdTemp.Tables["frdwxx"].Rows[0]["qyxydm"].ToString().Length != 18)
                return 1;
            else if (dsYdTemp.Tables["frdwxx"].Rows[0]["szjdbsc"].ToString() == string.Empty)
                return 2;
            else if (cyhd > 1 && iCount != cyhd)
                return 3;
            else if (dsYdTemp.Tables["frdwxx"].Rows[0]["sfzh"].ToString() == string.Empty)
                return 4;
            else
                return 5;
		}


		// 显示基本信息完善程度情况，区别处理
		private void DisPlayIniInfo(int argCheck)
		{			
			// Member units (any gstrQyzdm other than "00") ignore the score and get a fixed subset
			// of menus. Upload, import, the second table, the labour summary and the group-report
			// menus are left as they are.
			if(Global.gstrQyzdm != "00") // 是成员户单
			{
				// 是成员企业，传递企业代码，数据库中对应完整度比较低，单独处理的菜单和操作
				Menu_Operation.Enabled = true;
				Menu_StatData.Enabled = true;
				Menu_TranData.Enabled = true;
				Menu_EpInfo.Enabled = true;
				Menu_DwInfo.Enabled = true;
				btnGck.Enabled = true;
				btnGck_jw.Enabled = true;
				btnFk1.Enabled = true;
				btnCalRpt.Enabled = true;
				btnExport.Enabled = true;
				btnQueryRpt.Enabled = true;
			}
			else
			{
				switch(argCheck)
				{
					// After the modal base-info form closes, a set bEmptyFlg triggers a refresh
					// and a new score. The method then calls itself, so steps chain until a form
					// is left without its flag or the score reaches the default branch.
					case 1: // 判断企业类别，法人代码，单位规模
						FrmQyjcxx frmqyjcxx = new FrmQyjcxx();
						frmqyjcxx.ShowDialog();
						if(frmqyjcxx.bEmptyFlg)
						{
							FrmMain_MdiChildActivate(null, null);
							int iResult = CheckIntegrate();
							DisPlayIniInfo(iResult);
						}
						break;
					case 2:
						Menu_EpInfo.Enabled = true;
						bFlagFrxx = false;
						FrmFrjbxx frmfrjbxx = new FrmFrjbxx(bFlagFrxx);
						frmfrjbxx.MaximizeBox = false;
						frmfrjbxx.StartPosition=FormStartPosition.CenterScreen;
						DialogResult drslt = frmfrjbxx.ShowDialog();
						frmfrjbxx.ShowInTaskbar = false;
						// The score is rechecked only when the form closed with Cancel and
						// reported bFlagQyxx.
						if(drslt == DialogResult.Cancel) 
						{
						    if(frmfrjbxx.bFlagQyxx)
						    {
						        int iResult = CheckIntegrate();
						        DisPlayIniInfo(iResult);
						    }
						}
						break;
					case 3: // 判断成员户单完整性
						Menu_EpInfo.Enabled = true;
						Menu_DwInfo.Enabled = true;
						bFlagCyhd = false;
						FrmCyhd frmcyhd = new FrmCyhd(bFlagCyhd);
						frmcyhd.MaximizeBox = false;
						frmcyhd.WindowState = FormWindowState.Normal;
						frmcyhd.StartPosition=FormStartPosition.CenterScreen;
						frmcyhd.ShowInTaskbar = false;
						frmcyhd.ShowDialog();
						// Only a member-unit form that set bFlagOK advances to the next check.
						if(frmcyhd.bFlagOK)
						{
							int iResult = CheckIntegrate();
							DisPlayIniInfo(iResult);
						}
						break;
					case 4:
						Menu_EpInfo.Enabled = true;
						Menu_DwInfo.Enabled = true;
						menu_Tjryxx.Enabled = true;
						FrmStatPerson frmstatperson = new FrmStatPerson();
						DialogResult drslt4 = frmstatperson.ShowDialog();
						// Only an OK from the statistics-person form leads to another score and
						// the next step.
						if(drslt4 == DialogResult.OK)
						{
							int iResult = CheckIntegrate();
							DisPlayIniInfo(iResult);
						}
						break;
					// Score 5, or any value not handled above, enables all menus and buttons,
					// including the group-report and statistics-person menus.
					default:
						Menu_Operation.Enabled = true;
						Menu_StatData.Enabled = true;
						Menu_TranData.Enabled = true;
						Menu_EpInfo.Enabled = true;
						Menu_DwInfo.Enabled = true;
						btnGck.Enabled = true;
						btnGck_jw.Enabled = true;
						btnFk1.Enabled = true;
						btnCalRpt.Enabled = true;
						btnTranUp.Enabled = true;
						btnExport.Enabled = true;
						btn_Import.Enabled = true;
						btnQueryRpt.Enabled = true;
						bLBItem_fk2.Enabled = true; // 房开2表
						btn_Qyygqkb.Enabled = true; // 用工情况表
						// 法人信息填写完成，操作菜单可选
						menu_Tjryxx.Enabled = true;
						Menu_jtbbcy.Enabled = true;
						Menu_jtbb.Enabled = true;
						break;
				}
			}
		}
	}

}
