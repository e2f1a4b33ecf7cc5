/*
 * Handles the main MDI window's menu and toolbar clicks. Most handlers either show a dialog
 * modally or bring one MDI child to the front, creating it only when no open child has that Name.
 * The static Global fields drive the rest: the statistics year, month, report cycle and flags set
 * the status captions and item visibility whenever a child activates. The connections serve
 * queries, and the flags decide whether closing relaunches Enterprise.exe or asks the user and
 * ends the process. Choosing a new statistics period re-runs the activation handler so those
 * captions refresh.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;

using SparkSoft.Windows;
using SparkSoft.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace Enterprise
{
	public partial class FrmMain : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Matches children by Form.Name, so a second click restores the open report window instead
		/// of opening another copy.
		/// </summary>
		private void btnQueryRpt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bflag = true;
			for (int i = 0; i < this.MdiChildren.Length; i++) 
			{
				if( this.MdiChildren[i].Name == "FrmDisplayRpt")  
				{
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState = FormWindowState.Normal;
					bflag = false;
					break;
				}
			}
			if(bflag) 
			{
				FrmDisplayRpt objFrmDisplayRpt = new FrmDisplayRpt();
				objFrmDisplayRpt.MdiParent = this;
				objFrmDisplayRpt.WindowState = FormWindowState.Normal;
				objFrmDisplayRpt.Show();
			}
		}

		private void FrmMain_MdiChildActivate(object sender, System.EventArgs e)
		{
			Form activeChildfrm = this.ActiveMdiChild;
			if(activeChildfrm != null)
			{
                // These four forms keep normal size when they become active; every other child is
                // maximized.
                if (activeChildfrm.Name != "FrmDisplayRpt" && activeChildfrm.Name != "FrmCalIndex" && activeChildfrm.Name != "FrmJtcyqk"
                    && activeChildfrm.Name != "FrmCyhdfjqk")
					activeChildfrm.WindowState = FormWindowState.Maximized;
                else if (activeChildfrm != null)
                    activeChildfrm.WindowState = FormWindowState.Normal;
			}

			//赋值快捷菜单按钮
			if(activeChildfrm != null)
				CheckShortCutKey(activeChildfrm.Name);

			else
			{
				// With no active child, all ten edit and navigation buttons are disabled;
				// otherwise CheckShortCutKey sets them from the child's name.
				this.BtnAdd.Enabled = false;
				this.btnDelete.Enabled = false;                
				this.btnQuery.Enabled = false;
				this.btnExpToExcel.Enabled = false;
				this.btnSave.Enabled = false;                
				this.btnPrint.Enabled = false;                
				this.btnBegin.Enabled = false;	
				this.btnNext.Enabled = false;
				this.btnLast.Enabled = false;			
				this.btnPrev.Enabled = false;
			}

			//检验菜单的激活
			CheckMenus();

			this.lbNd.Caption = Global.giStatYear.ToString()+" ";
			this.lbYf.Caption = Global.giStatMonth.ToString()+" ";
            // Each of the three cycle codes sets its own caption; any other value leaves the
            // previous caption unchanged.
            if (Global.gstrStatRptCycle == "NB")
                this.lbRptCycle.Caption = "年报 ";
            if (Global.gstrStatRptCycle == "JB")
                this.lbRptCycle.Caption = "季报 ";
            if (Global.gstrStatRptCycle == "YB")
                this.lbRptCycle.Caption = "月报 "; 

			
			if (Global.gstrGroup == "1")
				this.lbJt.Caption = "是 ";
			else
				this.lbJt.Caption = "否 ";

			if (Global.gstrLw == "1")
				this.lbLw.Caption = "是 ";
			else
				this.lbLw.Caption = "否 ";

			if (Global.gstrSubEp == "1")
				this.lbZqy.Caption = "是 ";
			else
				this.lbZqy.Caption = "否 ";            

			// The two checks complement each other: bLBItem_fk2 shows only when the cycle is "NB"
			// and gstrLw is "0", and is hidden in every other case.
			if(Global.gstrStatRptCycle != "NB" || Global.gstrLw != "0")
				this.bLBItem_fk2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never ;

			if (Global.gstrLw == "0" && Global.gstrStatRptCycle == "NB") 
				this.bLBItem_fk2.Visibility = DevExpress.XtraBars.BarItemVisibility.Always ;

			// btn_Qyygqkb is visible only when the statistics month is 12.
			if (Global.giStatMonth != 12)
				this.btn_Qyygqkb.Visibility =DevExpress.XtraBars.BarItemVisibility.Never;
			else
				this.btn_Qyygqkb.Visibility =DevExpress.XtraBars.BarItemVisibility.Always;
		}

		/// <summary>
		/// If either Global flag is set, Enterprise.exe is relaunched and the close goes ahead
		/// without asking. Otherwise the user must confirm. On Yes, the children and ConnTjbb are
		/// closed and then the process is killed outright. On No, the close is cancelled.
		/// </summary>
		private void FrmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (Global.gbFlagHy) //行业用户返回主程序
			{ 
				LocalFunc.StartProcess(Application.StartupPath+"\\Enterprise.exe");
				
			}
			else 
			{
                if (Global.gbFlagYcsjhf)
                {
                    LocalFunc.StartProcess(Application.StartupPath + "\\Enterprise.exe");
                }
                else
                {
                    DialogResult dlgRet = MessageBox.Show("是否退出系统？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRet == DialogResult.Yes)
                    {
                        foreach (Form child in this.MdiChildren)
                            child.Close();

                        Global.ConnTjbb.Close();
                        System.Diagnostics.Process objCurProcess = System.Diagnostics.Process.GetCurrentProcess();
                        objCurProcess.Kill();
                    }
                    else
                        e.Cancel = true;
                }
			}

		}
		/// <summary>
		/// Gets the server version of report gstrRptDm from the web service and compares its first
		/// element with the local a_Version value over four parts. If the server's is greater, it
		/// starts UpdateRpt.exe with the first three returned strings as space-separated arguments.
		/// Any exception in these steps is caught and ignored.
		/// </summary>
		private void UpdateRpt()
		{
			try
			{
				Enterprise.EpWebReferences.UserManage objCheckRptVersion = new Enterprise.EpWebReferences.UserManage();
				objCheckRptVersion.Timeout = objCheckRptVersion.TimeOut();
				string[] strServerVersion = objCheckRptVersion.CheckRptVersion(Global.gstrRptDm);

				string strRptVersion = Global.ConnConfig.ExeSqlForString("SELECT Version FROM a_Version");
				if(WinCommonFuns.CompareVersion(strServerVersion[0],strRptVersion,4)==">")
				{
					string strExeName = "UpdateRpt.exe";
					System.Diagnostics.Process.Start(strExeName, strServerVersion[0] + " " + strServerVersion[1] + " " + strServerVersion[2]);  //通过Process类来启动外部应用程序
				}
			}
			catch
			{
			}				
		}


		private void bLBtnItem_jtgk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GroupOverviewForm objFrmJtgk = new GroupOverviewForm();
			objFrmJtgk.ShowDialog();
		}

		private void menu_Tjryxx_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// A CheckIntegrate result of 5 opens the dialog; any other code is passed to
			// DisPlayIniInfo.
			int iResult = CheckIntegrate();
			if(iResult == 5)
			{
				FrmStatPerson frmTemp = new FrmStatPerson();
				frmTemp.ShowDialog();
			}
			else
				DisPlayIniInfo(iResult);
		}
		
		private void bLBtnItem_jtcyqk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bflag = true;
			for (int i = 0; i < this.MdiChildren.Length; i++) 
			{
				if( this.MdiChildren[i].Name == "FrmJtcyqk")  
				{
					this.MdiChildren[i].Activate();
					this.MdiChildren[i].WindowState = FormWindowState.Normal;
					bflag = false;
					break;
				}
			}
			if(bflag) 
			{
				FrmJtcyqk objFrmTemp = new FrmJtcyqk();
				objFrmTemp.MdiParent = this;
				objFrmTemp.WindowState = FormWindowState.Normal;
				objFrmTemp.Show();
			}
		}

		private void bLBtnItem_dcjtbb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmJtbbExp objFrmJtbbExp = new FrmJtbbExp();
			objFrmJtbbExp.ShowDialog();
		}

		private void bLBtnItem_drcyqysj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmJtbbImp objFrmJtbbImp = new FrmJtbbImp();
			objFrmJtbbImp.ShowDialog();
		}

		private void bLBtnItem_jtbbsc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmJtbbTransData objFrmJtbbTransData = new FrmJtbbTransData();
			objFrmJtbbTransData.ShowDialog();
		}

		private void bLBtnItem_jtnbhz_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int iYear;
			// Before month 12 the summary covers the previous year: month 6 of year Y gives Y-1,
			// while month 12 gives Y.
			if(Global.giStatMonth < 12)
				iYear = Global.giStatYear- 1 ;
			else
				iYear = Global.giStatYear;
			
			string sql = "SELECT p_qydm FROM jtcyqkb WHERE p_nd = " + iYear + " AND p_qydm = ? AND (LEN(tzbl) = 0 OR tzbl IS Null)";
			// Any row of this group's members with an empty or null investment ratio blocks the
			// summary and reopens the member screen for that year.
			if(Global.ConnTjbb.ExeSqlForString(sql,Global.gstrQydm) != String.Empty)
			{
				MessageBox.Show("集团成员企业的集团公司投资比例均必须填写！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					
				// Any open member window is closed so the new one opens on iYear.
				for (int i = 0; i < this.MdiChildren.Length; i++)
				{
					if(this.MdiChildren[i].Name == "FrmJtcyqk")
						this.MdiChildren[i].Close() ;
				}
				
				FrmJtcyqk objFrmJtcyqk = new FrmJtcyqk(iYear.ToString());
				objFrmJtcyqk.MdiParent = this;
				objFrmJtcyqk.Show();
			}
			else
			{
				bool bflag = true;
				for (int i = 0; i < this.MdiChildren.Length; i++) 
				{
					if( this.MdiChildren[i].Name == "GroupReportSummaryForm")  
					{
						this.MdiChildren[i].Activate();						
						bflag = false;
						break;
					}
				}
				if(bflag) 
				{
					GroupReportSummaryForm objFrmTemp = new GroupReportSummaryForm();
					objFrmTemp.MdiParent = this;
					objFrmTemp.Show();
				}
			}
		}

		private void btnGck_jw_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bflag = true;
			for (int i = 0; i < this.MdiChildren.Length; i++) 
			{
				if( this.MdiChildren[i].Name == "FrmGck_jw")  
				{
					this.MdiChildren[i].Activate();
					bflag = false;
					break;
				}
			}
			if(bflag) 
			{
				// DoEvents lets pending messages run before the child is built.
				Application.DoEvents();
				FrmGck_jw objFrmTemp = new FrmGck_jw();
				objFrmTemp.MdiParent = this;
				objFrmTemp.Show() ;
			}
		}

		private void Menu_DwInfoFb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bflag = true;
			for (int i = 0; i < this.MdiChildren.Length; i++) 
			{
				if( this.MdiChildren[i].Name == "FrmCyhdfjqk")  
				{
					this.MdiChildren[i].Activate();
					bflag = false;
					break;
				}
			}
			if(bflag) 
			{
				Application.DoEvents();
				FrmCyhdfjqk objFrmTemp = new FrmCyhdfjqk();
				objFrmTemp.MdiParent = this;
				objFrmTemp.Show() ;
			}
		}

		private void barBtnItem_cktz_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{	
				// Starts the configured Gwtz address with the company code appended; any failure
				// to start shows the browser-missing message.
				LocalFunc.StartProcess(ConfigurationSettings.AppSettings["Gwtz"]+Global.gstrQydm);
			}
			catch
			{
				MessageBox.Show("没有找到IE，请确定已正确安装！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void Menu_StatTime_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			StatisticsPeriodForm objFrmTemp = new StatisticsPeriodForm();
			DialogResult dlgRet = objFrmTemp.ShowDialog();
			if(dlgRet == DialogResult.OK)
			{
				// Re-runs the activation handler so the year, month and cycle captions show the
				// newly chosen period, even when no child is active.
				FrmMain_MdiChildActivate(sender,e);
			}
		}

		private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// This item and barLargeButtonItem3 both start the same program, resolved from the
			// working directory.
			System.Diagnostics.Process.Start("BondingRepair.exe");
		}

		private void barLargeButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			System.Diagnostics.Process.Start("BondingRepair.exe");
		}										
  
    }
}
