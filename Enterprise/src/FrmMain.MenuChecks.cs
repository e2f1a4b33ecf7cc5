/*
 * Decides which toolbar buttons and menus of the main MDI form are enabled or visible, using the
 * active child form's name, the login settings kept in Global and a few values read from the
 * database. At load, FrmMain_Load calls CheckLoadMenus to disable everything, then InSelfInfo to
 * make sure the current enterprise has a zqyk row, and only then CheckMenus to show or hide menus,
 * before filling the status captions. After that it clears leftover backup and import files and
 * starts two background threads that ask the web service for report and notice messages. The
 * item-click handlers bring an already open child form to the front or open a new form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SparkSoft.Data;
using System.IO;
using System.Data;

namespace Enterprise
{
	public partial class FrmMain : DevExpress.XtraEditors.XtraForm
	{
		#region 快捷键 - 检验、设置
		/// <summary>
		/// 检验、设置快捷菜单的有效性
		/// </summary>
		/// <param name="argFrmName">当前窗口名称</param>
		private void CheckShortCutKey(string argFrmName)
		{
			//'快捷菜单--全禁用
			BtnAdd.Enabled=false;
			// All ten shortcut buttons start disabled, so each case below only turns on what that
			// form supports. A name that matches no case, including null, which falls to default,
			// leaves every button disabled.
			btnDelete.Enabled=false;
			btnQuery.Enabled=false;
			btnExpToExcel.Enabled=false;
			btnSave.Enabled=false;
			btnPrint.Enabled=false;
			btnBegin.Enabled=false;
			btnNext.Enabled=false;
			btnLast.Enabled=false;
			btnPrev.Enabled=false;
			//'快捷菜单--根据参数该变菜单禁用状况。
			switch(argFrmName)
			{
				case "FrmGck":
				{
					//'工程开竣工情况表
					BtnAdd.Enabled=true;
					btnDelete.Enabled=true;
					btnQuery.Enabled=true;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					btnBegin.Enabled=true;
					btnNext.Enabled=true;
					btnLast.Enabled=true;
					btnPrev.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				case "FrmGck_jw":
				{
					//'工程开竣工情况表（境外）
					BtnAdd.Enabled=true;
					btnDelete.Enabled=true;
					btnQuery.Enabled=true;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					btnBegin.Enabled=true;
					btnNext.Enabled=true;
					btnLast.Enabled=true;
					btnPrev.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				case "FrmFk1":
				{
					//'房开1表
					BtnAdd.Enabled=false;
					btnDelete.Enabled=false;
					btnQuery.Enabled=false;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					break;
				} 
				case "FrmFk2":
				{
					//'房开2表
					BtnAdd.Enabled=false;
					btnDelete.Enabled=false;
					btnQuery.Enabled=false;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					break;
				} 
				case "FrmReportPrint":
				{
					//'单位信息-报表打印
					btnQuery.Enabled=true;
					btnExpToExcel.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				case "FrmQyk":
				{
					//'企业库
					BtnAdd.Enabled=true;
					btnDelete.Enabled=true;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					break;
				} 
				case "FrmPrintRpt":
				{
					//'数据查询打印
					btnQuery.Enabled=true;
					btnPrint.Enabled=true;
					btnExpToExcel.Enabled=true;
					// Save depends on a static flag of FrmPrintRpt, so this result holds only for
					// the flag's value at the moment this runs.
					if(FrmPrintRpt.bRptSaveFlag)//根据标识决定是否显示保存按钮
					{
                        btnSave.Enabled = true;
                    }
                    break;
				} 
				case "FrmGcxq":
				{
					//'工程项目详细信息（导航按钮）
					btnBegin.Enabled=true;
					btnNext.Enabled=true;
					btnLast.Enabled=true;
					btnPrev.Enabled=true;
					break;
				} 
				case "FrmFrjbxx":
				{
					//'法人情况
					if(bFlagFrxx)
					{
						// With bFlagFrxx unset this form gets no shortcut buttons at all.
						btnSave.Enabled=true;
						btnPrint.Enabled=true;
					}
					break;
				} 
				case "FrmCyhd":
				{
					//'成员户单
					if(bFlagCyhd)
					{
						// With bFlagCyhd unset this form likewise ends with every shortcut button
						// disabled.
						BtnAdd.Enabled=true;
						btnDelete.Enabled=true;
						btnSave.Enabled=true;
						btnPrint.Enabled=true;
					}
					break;
				} 
				case "FrmQyygqkb":
				{
					//'企业用工情况年度汇总表
					btnQuery.Enabled=true;
					btnSave.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				case "FrmJtbbcy":
				{
					//'集团成员报表
					btnSave.Enabled=true;
					btnPrint.Enabled=true;
					btnExpToExcel.Enabled=true;
					break;
				} 
				case "FrmJtbb":
				{
					//'集团报表
					btnSave.Enabled=true;
					btnPrint.Enabled=true;
					btnExpToExcel.Enabled=true;
					break;
				} 
				case "GroupReportSummaryForm":
				{
					//'集团年报汇总
					btnQuery.Enabled=true;
					btnPrint.Enabled=true;
					btnExpToExcel.Enabled=true;
					break;
				} 
				case "FrmCwfj":
				{
					//'财务辅表
					btnPrint.Enabled=true;
					btnExpToExcel.Enabled=true;
					break;
				} 
				case "FrmCyhdfjqk":
				{
					//'成员户单附加情况
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				case "FrmNyxf":
				{
					//'能源消费
					btnQuery.Enabled=true;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				case "FrmEco":
				{
					//'生态
					btnQuery.Enabled=true;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				case "FrmMainBus":
				{
					//'产品产量表等
					btnQuery.Enabled=true;
					btnExpToExcel.Enabled=true;
					btnSave.Enabled=true;
					btnPrint.Enabled=true;
					break;
				} 
				default:
				{
					break;
				}
			}
		}
		#endregion
		#region 检验菜单显示与否--工况1+工况2+统计报表+企业库+查询打印+生产月报
		/// <summary>
		/// Disables the shortcut buttons, the main menus and the form-opening buttons, so nothing
		/// can be used before the later checks run. It then sets visibility by enterprise type:
		/// code "00" shows import and upload and hides export, and any other code hides all of them
		/// and Setup as well.
		/// </summary>
		private void CheckLoadMenus()
		{
			BtnAdd.Enabled=false;
			btnDelete.Enabled=false;
			btnQuery.Enabled=false;
			btnExpToExcel.Enabled=false;
			btnSave.Enabled=false;
			btnPrint.Enabled=false;

			Menu_Operation.Enabled=false;	//'操作菜单
			Menu_StatData.Enabled=false;	//'统计数据菜单
			Menu_TranData.Enabled=false;	//'数据上传菜单
			Menu_EpInfo.Enabled=false;		//'企业基本情况
			Menu_DwInfo.Enabled=false;		//'单位基本情况

			btnGck.Enabled=false;			//调出工况1按钮
			btnGck_jw.Enabled=false;		//调出工况2按钮
			btnFk1.Enabled=false;			//调出房开1按钮
			btnCalRpt.Enabled=false;		//调出统计报表按钮
			btnTranUp.Enabled=false;		//调出数据上传按钮
			btnExport.Enabled=false;		//调出数据导出按钮
			btn_Import.Enabled=false;		//调出数据导入按钮
		
			btnQueryRpt.Enabled=false;		//调出查询打印按钮
			btnBegin.Enabled=false;			//工程详细情况（导航按钮）
			btnNext.Enabled=false;			
			btnLast.Enabled=false;
			btnPrev.Enabled=false;
			bLBItem_fk2.Enabled=false;	//房开2表按钮
			btn_Qyygqkb.Enabled=false;		//用工情况表按钮
			menu_Tjryxx.Enabled=false;		//'菜单：统计人员信息
			Menu_jtbbcy.Enabled=false;		//'菜单：集团成员报表
			Menu_jtbb.Enabled=false;		//'菜单：集团报表
			
			// Menu_Setup is left untouched in the "00" branch and hidden only in the other branch.
			if (Global.gstrQyzdm == "00")
			{
		
				Menu_Export.Visibility=BarItemVisibility.Never;
				Menu_Import.Visibility=BarItemVisibility.Always;
			
				barSubItem_EpInfo.Visibility=BarItemVisibility.Always;	
				Menu_transData.Visibility=BarItemVisibility.Always;
				btnTranUp.Visibility=BarItemVisibility.Always;
				btn_Import.Visibility=BarItemVisibility.Always;
				btnExport.Visibility=BarItemVisibility.Never;
			}
			else
			{	//分企业
				Menu_Export.Visibility=BarItemVisibility.Always;
				Menu_Import.Visibility=BarItemVisibility.Never;
				Menu_Setup.Visibility=BarItemVisibility.Never;
				barSubItem_EpInfo.Visibility=BarItemVisibility.Never;
				Menu_transData.Visibility=BarItemVisibility.Never;
				btnTranUp.Visibility=BarItemVisibility.Never;
				btn_Import.Visibility=BarItemVisibility.Never;
				btnExport.Visibility=BarItemVisibility.Never;
			}
		}		
		/// <summary>
		/// Sets menu visibility from the mode flags. Networked mode ("1") hides setup, calculation,
		/// import/export and the data-entry buttons. Any other value shows them, with import/export
		/// chosen by enterprise type and sub-enterprise flag.
		/// </summary>
		private void CheckMenus()
		{
			if (Global.gstrLw == "1")	//'联网
			{
				Menu_Setup.Visibility=BarItemVisibility.Never;
				Menu_IndexCalc.Visibility=BarItemVisibility.Never;
				Menu_Export.Visibility=BarItemVisibility.Never;
				Menu_Import.Visibility=BarItemVisibility.Never;
				Menu_Operation.Visibility=BarItemVisibility.Never;
				btnGck.Visibility=BarItemVisibility.Never;
				btnGck_jw.Visibility=BarItemVisibility.Never;
				btnFk1.Visibility=BarItemVisibility.Never;
				btnExport.Visibility=BarItemVisibility.Never;
				btn_Import.Visibility=BarItemVisibility.Never;
				btnCalRpt.Visibility=BarItemVisibility.Never;
			}
			else 
			{
				Menu_Setup.Visibility=BarItemVisibility.Always;
				Menu_IndexCalc.Visibility=BarItemVisibility.Always;
				
				// For the "00" enterprise export is always hidden, and import is shown only when
				// gstrSubEp is "1".
				if (Global.gstrQyzdm == "00")
				{
					Menu_Export.Visibility=BarItemVisibility.Never;
					btnExport.Visibility=BarItemVisibility.Never;
					if(Global.gstrSubEp=="1")
					{			
						Menu_Import.Visibility=BarItemVisibility.Always;
						btn_Import.Visibility=BarItemVisibility.Always;			
					}
					else 	
					{
						Menu_Import.Visibility=BarItemVisibility.Never;
						btn_Import.Visibility=BarItemVisibility.Never;
					}
					// The monthly report menu appears only when frdwxx holds zzdj_com "01" or "02"
					// for this enterprise. Any other value, or no row, hides it.
					string szSql="SELECT zzdj_com FROM frdwxx WHERE p_qydm = '"+QuoteSql(Global.gstrQydm)+"'";
					string zzdj_com=Global.ConnTjbb.ExeSqlForString(szSql);
					if(zzdj_com=="01" || zzdj_com=="02")
					{
						Menu_CinMonthRpt.Visibility=BarItemVisibility.Always;
					}
					else 
					{
						Menu_CinMonthRpt.Visibility=BarItemVisibility.Never;
					}
				}
				else
				{
					Menu_Export.Visibility=BarItemVisibility.Always;
					btnExport.Visibility=BarItemVisibility.Always;
					Menu_Import.Visibility=BarItemVisibility.Never;
					btn_Import.Visibility=BarItemVisibility.Never;
					Menu_CinMonthRpt.Visibility=BarItemVisibility.Never;
				}
				
				Menu_Operation.Visibility=BarItemVisibility.Always;
				btnGck.Visibility=BarItemVisibility.Always;
				btnGck_jw.Visibility=BarItemVisibility.Always;
				btnFk1.Visibility=BarItemVisibility.Always;
				btnCalRpt.Visibility=BarItemVisibility.Always;
		
				// Runs after the branches above, so for a non-"1" gstrSubEp it overrides any
				// earlier Always on Setup and Import.
				if (Global.gstrSubEp != "1")
				{
					Menu_Setup.Visibility=BarItemVisibility.Never;
					Menu_Import.Visibility=BarItemVisibility.Never;
				}
			}
			// Both group menus start hidden. A group company ("1") then gets the group report menu
			// if gstrGroupM is "1", and the member report menu otherwise.
			Menu_jtbbcy.Visibility=BarItemVisibility.Never;//'设置菜单显示
			Menu_jtbb.Visibility=BarItemVisibility.Never;
			if(Global.gstrGroup == "1" && Global.gstrGroupM == "1") Menu_jtbb.Visibility=BarItemVisibility.Always;
			if(Global.gstrGroup == "1" && Global.gstrGroupM != "1") Menu_jtbbcy.Visibility=BarItemVisibility.Always;	
			CheckMenuByDwsl();//'菜单显示：单位信息：总企业下属施工单位个数
			// CheckIntegrate's integer result is passed straight to DisPlayIniInfo.
			int iResult=CheckIntegrate();	
			DisPlayIniInfo(iResult);
		}
		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b. Null stays null, and concatenating null in C# adds nothing, so the query
		/// then compares with ''.
		/// </summary>
		private static string QuoteSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		//'此表中的企业有些表是保存在主企业中的，如果部分封库后此处会出问题
		private bool InSelfInfo()
		{
			// Looks up the zqyk row for the current enterprise code pair. When none exists, it
			// adds one marked sfjs "1" and writes it back through Update, whose select matches no
			// rows. On success, or when the row already exists, it returns true; on a write error
			// it shows the exception and returns false.
			DataSet tjbbDataSet;
			DataRow tjbbRow;
			tjbbDataSet=Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM zqyk WHERE p_qydm = '"+QuoteSql(Global.gstrQydm)+"' AND p_qyzdm = '"+QuoteSql(Global.gstrQyzdm)+"'", "zqyk");
			if(tjbbDataSet.Tables["zqyk"].Rows.Count <=0)
			{
                tjbbRow = tjbbDataSet.Tables["zqyk"].NewRow();
                tjbbRow["p_qydm"] = Global.gstrQydm;
                tjbbRow["p_qyzdm"] = Global.gstrQyzdm;
                tjbbRow["zqymc"] = Global.gstrQymc;
                tjbbRow["sfjs"] = "1";//'设定为验收完成
                tjbbDataSet.Tables["zqyk"].Rows.Add(tjbbRow);
                try
                {
                    Global.ConnTjbb.Update("SELECT * FROM zqyk WHERE 1 = 2", "zqyk", tjbbDataSet);
                }
                catch (Exception e)
                {
                    MessageBox.Show("系统出错，在尝试插入子企业库时！" + e, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // A false result makes FrmMain_Load stop right after CheckLoadMenus, so the
                    // form stays with everything disabled.
                    return false;
                }

			} 
			return true;
		}
		/// <summary>
		/// Menu_DwInfo is shown only for the "00" enterprise with exactly one frdwxx row whose
		/// cyhddw_cell is non-empty and greater than 1. For example, 3 shows it and 1 hides it.
		/// Menu_DwInfoFb is hidden in every branch.
		/// </summary>
		private void CheckMenuByDwsl()
		{
			//'企业代码为总企业增加本企业登录统计用户数目,如果有单位库的信息，由此决定
			if(Global.gstrQyzdm == "00")
			{
				DataSet tjbbDataSet;
				tjbbDataSet=Global.ConnTjbb.ExeSqlForDataSet( "SELECT cyhddw_cell, pflsmy, cyy FROM frdwxx WHERE p_qydm = '"+QuoteSql(Global.gstrQydm)+"'", "frdwxx");
				Global.ConnTjbb.AddTableToDataSet( "SELECT * FROM cyhddwxx", "cyhddwxx", tjbbDataSet);
				// A database null turns into an empty string through ToString, so this test keeps
				// such rows away from the int cast below. That cast needs the column to hold a
				// 32-bit integer.
				if((tjbbDataSet.Tables["frdwxx"].Rows.Count==1) && (tjbbDataSet.Tables["frdwxx"].Rows[0]["cyhddw_cell"].ToString() != String.Empty))
				{
					if((int)tjbbDataSet.Tables["frdwxx"].Rows[0]["cyhddw_cell"]>1)
					{
						Menu_DwInfo.Visibility=BarItemVisibility.Always;
					}
					else 
					{
						Menu_DwInfo.Visibility=BarItemVisibility.Never;
					}
					Menu_DwInfoFb.Visibility=BarItemVisibility.Never;
				}
				else 
				{
					Menu_DwInfo.Visibility=BarItemVisibility.Never;
					Menu_DwInfoFb.Visibility=BarItemVisibility.Never;
				}
			}
			else
			{
				Menu_DwInfo.Visibility=BarItemVisibility.Never;
				Menu_DwInfoFb.Visibility=BarItemVisibility.Never;
			}
		}
		/// <summary>
		/// Deletes a numbered series of files whose names end in three digits plus ".mdb" (seven
		/// characters). Each deleted file leads to the next number, and it stops at the first
		/// number with no file. For example, E01000.mdb and E01001.mdb are removed; if E01002.mdb
		/// is absent, E01003.mdb is kept.
		/// </summary>
		private void DeleteTempFile(string argFile)
		{
			if(File.Exists(argFile))
			{
				File.Delete(argFile);
				int ifileNo=System.Convert.ToInt32(argFile.Substring(argFile.Length-7,3));
				ifileNo=ifileNo+1;
				argFile=argFile.Substring(0,argFile.Length-7)+ifileNo.ToString().PadLeft(3,'0')+".mdb";
				DeleteTempFile(argFile);
			}
		}
		#endregion
		#region 检验当前企业发布的信息(线程)
		/// <summary>
		/// Runs on a background thread started at load. If the server can't be reached it returns
		/// without a message; otherwise any non-empty text returned for the current login is shown
		/// in a message box. Exceptions from the call are swallowed, so a failure stays silent.
		/// </summary>
		protected void CheckRpt()	//'表报
		{
			Enterprise.EpWebReferences.UserManage wbUserManage=new Enterprise.EpWebReferences.UserManage();
			if (! LocalFunc.CheckConnectServerWithoutHint(wbUserManage))
			{
				return;
			}
			// The service's own TimeOut value replaces the default request timeout before the
			// call.
			wbUserManage.Timeout=wbUserManage.TimeOut();
			try
			{
				string strCheckRpt;
				strCheckRpt=wbUserManage.CheckRpt(Global.gstrQydm , Global.gstrEntpCode , Global.gstrQyzdm , Global.gstrLw , Global.gstrPwd );
				if(strCheckRpt.Length>0)
				{
					MessageBox.Show(strCheckRpt, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information );
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Works the same way as CheckRpt, but after showing a notice it also opens the address
		/// from the Gwtz app setting with the enterprise code appended.
		/// </summary>
		protected void CheckTZ()	//'通知
		{
			Enterprise.EpWebReferences.UserManage wbUserManage=new Enterprise.EpWebReferences.UserManage();
			if (! LocalFunc.CheckConnectServerWithoutHint(wbUserManage))
			{
				return;
			}
			wbUserManage.Timeout=wbUserManage.TimeOut();
			try
			{
				string strCheckTZ;
				strCheckTZ=wbUserManage.CheckTZ(Global.gstrQydm , Global.gstrEntpCode , Global.gstrQyzdm , Global.gstrLw , Global.gstrPwd );
				if(strCheckTZ.Length>0)
				{
					MessageBox.Show(strCheckTZ, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information );
					try	//'打开通知网页
					{
						// Only an error from starting the process shows this message. Errors from
						// the web call fall to the outer empty catch.
						LocalFunc.StartProcess(System.Configuration.ConfigurationSettings.AppSettings["Gwtz"]+Global.gstrQydm);
					}
					catch
					{
						MessageBox.Show("没有找到IE，请确定已正确安装！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information );
					}	
				}
			}
			catch
			{
			}
		}
		#endregion
		#region FrmMain_Load 窗口载入事件
		/// <summary>
		/// The order matters: CheckLoadMenus resets every control, InSelfInfo must succeed before
		/// CheckMenus runs, and the captions, cleanup and background checks follow.
		/// </summary>
		private void FrmMain_Load(object sender, System.EventArgs e)
		{
			this.Text="江苏省建筑业统计信息系统V6.4（企业版） - "+Global.gstrEntpCode+Global.gstrQyzdm;
			//'1 菜单显示是否可用
			CheckLoadMenus();
            if (!InSelfInfo()) return;
			CheckMenus();
			
			lbQydm.Caption=Global.gstrEntpCode+" ";
			lbQyzdm.Caption=Global.gstrQyzdm+" ";
			lbQymc.Caption=Global.gstrQymc+" ";
			lbNd.Caption=Global.giStatYear.ToString()+" ";
			lbYf.Caption=Global.giStatMonth.ToString()+" ";
			
			// Only NB, JB and YB set the cycle caption. Any other value leaves the caption as it
			// was before this method.
			if(Global.gstrStatRptCycle=="NB")
			{
				lbRptCycle.Caption="年报 ";
			}		
			if(Global.gstrStatRptCycle=="JB")
			{
				lbRptCycle.Caption="季报 ";
			}
			if(Global.gstrStatRptCycle=="YB")
			{
				lbRptCycle.Caption="月报 ";
			}			
			if(Global.gstrSubEp == "1")
			{
				lbZqy.Caption="是 ";
			}
			else
			{
				lbZqy.Caption="否 ";
			}
			if (Global.gstrLw == "1")
			{		//'网络版
				lbLw.Caption="是 ";
				bLBItem_fk2.Visibility=BarItemVisibility.Never;
				// In network mode the employment table is shown only for December and enabled
				// only when the project button is already enabled.
				if (Global.giStatMonth!=12) btn_Qyygqkb.Visibility=BarItemVisibility.Never;
				if (Global.giStatMonth==12 && btnGck.Enabled == true) btn_Qyygqkb.Enabled=true;
			}
			else if(Global.gstrLw == "0")
			{			//'单机版
				lbLw.Caption="否 ";
				// In standalone mode the Fk2 and employment tables stay visible only for annual
				// reports; they are enabled only in December when project entry is enabled.
				if(Global.gstrStatRptCycle!="NB")
				{
					bLBItem_fk2.Visibility=BarItemVisibility.Never;//房开2表显示否
                    btn_Qyygqkb.Visibility = BarItemVisibility.Never;
                }
                if (Global.giStatMonth == 12 && btnGck.Enabled == true)
                {
                    bLBItem_fk2.Enabled = true;
                    btn_Qyygqkb.Enabled = true;
                }
			}
			else
			{
				lbLw.Caption="  ";
			}			
			if(Global.gstrGroup == "1")
			{			//'集团公司
				lbJt.Caption="是 ";
			}
			else if(Global.gstrGroup == "0")
			{
				lbJt.Caption="否 ";
			}
			else
			{
				lbJt.Caption="  ";
			}
			// Starts the numbered deletion at suffix 000 for the current enterprise code pair in
			// DBBackup.
			DeleteTempFile(Application.StartupPath+"\\DBBackup\\"+Global.gstrEntpCode+Global.gstrQyzdm+"000.mdb");//根据参数，清除临时文件
			try	//清理数据导入临时文件夹
			{
				// The imports' Temp folder is deleted and recreated empty; if it is locked or missing,
				// the error is ignored and startup continues. The packages kept in DBImport stay.
				Directory.Delete(Application.StartupPath+"\\DBImport\\Temp",true);
				Directory.CreateDirectory(Application.StartupPath+"\\DBImport\\Temp");
			}
			catch{}

			// Both checks run as background threads at the same time as the UI, so they don't keep
			// the process alive once the form closes.
			Thread thCheckRpt = new Thread(new ThreadStart(CheckRpt));
			thCheckRpt.IsBackground = true;
			thCheckRpt.Start();
			Thread thCheckTZ = new Thread(new ThreadStart(CheckTZ));
			thCheckTZ.IsBackground = true;
			thCheckTZ.Start();
		}

		#endregion
		#region 调出工程项目按钮
		/// <summary>
		/// Only one FrmGck is kept: a child whose Name matches is activated instead of creating a
		/// second one.
		/// </summary>
		private void btnGck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool blnNotOpen = true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name=="FrmGck")
				{
					this.MdiChildren[i].Activate();
					blnNotOpen = false;
					break;
				}
			}
			if(blnNotOpen==true)
			{
				// Lets pending window messages be handled before the new child form is built.
				Application.DoEvents();
				FrmGck frmGck=new FrmGck();
				frmGck.MdiParent=this;
				frmGck.Show();
			}
		}
		#endregion	
		#region 调出房开1按钮
		/// <summary>
		/// Same single-instance rule as the project button, matched on the name FrmFk1.
		/// </summary>
		private void btnFk1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool blnNotOpen=true;
			for(int i=0;i<this.MdiChildren.Length;i++)
			{
				if(this.MdiChildren[i].Name=="FrmFk1")
				{
					this.MdiChildren[i].Activate();
					blnNotOpen = false;
					break;
				}
			}
			if(blnNotOpen==true)
			{
				FrmFk1 frmFk1 = new FrmFk1();
				frmFk1.MdiParent = this;
				frmFk1.Show();
			}
		}
		#endregion	
		#region 调出数据上传按钮
		/// <summary>
		/// The upload dialog is modal. When it closes with OK, the backup menu handler runs next
		/// with the same sender and arguments.
		/// </summary>
		private void btnTranUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmTransData frmTransData=new FrmTransData();
			DialogResult dgrClose = frmTransData.ShowDialog();
			if(dgrClose==DialogResult.OK)
			{
				Menu_DataBackup_ItemClick(sender, e);
			}
		}
		#endregion	
		#region 调出数据导出按钮
		/// <summary>
		/// Opens the export dialog modally; its result is not used.
		/// </summary>
		private void btnExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmDataExp frmDataExp=new FrmDataExp();
			frmDataExp.ShowDialog();
		}
		#endregion	
		#region 调出数据导入按钮
		/// <summary>
		/// Opens the import dialog modally; its result is not used.
		/// </summary>
		private void btn_Import_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FrmDataImp frmDataImp=new FrmDataImp();
			frmDataImp.ShowDialog();
		}
		#endregion
	}
}
