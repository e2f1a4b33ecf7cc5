/*
 * Runs a one-shot upgrade of an existing install. When the form loads, it finds the old install
 * folder from the registry or a Program Files default, backs up its 32* database files into a
 * backup folder, and rewrites the registry. It then unpacks the zip packages found beside this
 * executable and copies their files over the install. Finally each backed-up database is migrated
 * by copying the new template Data.mdb under its name and pushing the old rows into it with Jet
 * SQL. All steps run on the UI thread, and a single label reports progress.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Reflection;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using SparkSoft.Data;

namespace EnterpriseUpdate
{
	/// <summary>
	/// Form1 的摘要说明。
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills the whole window and is the only progress display; each step sets its text and
		/// calls Refresh.
		/// </summary>
		private System.Windows.Forms.Label LblInfo;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;


		public Form1()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.LblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LblInfo
			// 
			this.LblInfo.BackColor = System.Drawing.SystemColors.Control;
			this.LblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LblInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.LblInfo.ForeColor = System.Drawing.Color.Green;
			this.LblInfo.Location = new System.Drawing.Point(0, 0);
			this.LblInfo.Name = "LblInfo";
			this.LblInfo.Size = new System.Drawing.Size(290, 31);
			this.LblInfo.TabIndex = 1;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(290, 31);
			this.ControlBox = false;
			this.Controls.Add(this.LblInfo);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "升级程序配置";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run returns once Form1 closes, which Form1_Load always does in its
			// finally block, so the process ends with the upgrade.
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// Load fires before the form is first shown, so Show is called here to make the window
			// and label visible while the blocking work runs.
			this.Show();			

			try
			{
				  
				string oldSetupDir=string.Empty;
				string oldDataDir=string.Empty;
				// The backup root sits on D: when that drive exists; otherwise it uses the drive
				// of Program Files, whose first two characters give, for example, "C:".
				if (Directory.Exists(@"D:\"))
					oldDataDir=@"D:\建筑业统计系统数据库备份\6.3版升级备份\";
				else
					oldDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).Substring(0,2) + @"\建筑业统计系统数据库备份\6.3版升级备份\";
				// Only a non-null SetupDir value is used; a missing key or value falls through to
				// the default path below.
				if(Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("StatReportEntp") != null && 
					Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("StatReportEntp").GetValue("SetupDir") != null)
				{
					oldSetupDir = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("StatReportEntp").GetValue("SetupDir").ToString();
				}
				else
				{ 
					oldSetupDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)+@"\statreportentp";
				}
                
				//生成升级备份目录
				if(!Directory.Exists(oldDataDir))
				{
					// Created before any backup, so CopyMdbFiles always has an existing target; a
					// creation failure throws into the catch at the bottom.
					Directory.CreateDirectory(oldDataDir);
				}

				//备份数据库
				if(Directory.Exists(oldSetupDir))
				{
					// A missing DB subfolder makes Directory.GetFiles throw, which ends the whole
					// upgrade through the outer catch.
					if(Directory.Exists(oldDataDir))
						CopyMdbFiles(oldSetupDir + @"\DB" , oldDataDir);
				}
				else
				{
					MessageBox.Show("未找到旧版程序的安装路径，请直接到http://www.stat-report.example/下载 建筑业统计信息系统V6.3(企业版)安装包进行安装！");
					System.Diagnostics.Process.Start("http://www.stat-report.example/");
					// The return still runs the finally block, so the form closes without touching
					// the registry or any files.
					return;
				}

				//在Vista或Win7系统上备份写重定向的目录数据库
				string virtualStoreX86Dir = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VirtualStore\Program Files (x86)\StatReportEntp";
				string virtualStoreDir = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VirtualStore\Program Files\StatReportEntp";

				// At most one VirtualStore folder is backed up, and the x86 one wins. Since copies
				// overwrite, a redirected database replaces the same-named backup taken from the
				// install folder.
				if (Directory.Exists(virtualStoreX86Dir) && Directory.Exists(oldDataDir))
					CopyMdbFiles(virtualStoreX86Dir + @"\DB", oldDataDir);
				else if (Directory.Exists(virtualStoreDir) && Directory.Exists(oldDataDir))
					CopyMdbFiles(virtualStoreDir + @"\DB", oldDataDir);
				

				//写注册表
			    LblInfo.Text = "正在写注册表...";
				this.Refresh();
				// Refresh repaints at once because the UI thread never returns to the message loop
				// here; the sleep keeps each status text readable.
				Thread.Sleep(1500);
				// CreateSubKey opens the key or creates it, so a default-path install gets
				// SetupDir recorded; writing under LocalMachine throws if access is denied.
				Microsoft.Win32.RegistryKey rki=Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\StatReportEntp");
				rki.SetValue("SetupDir", oldSetupDir);
				rki.SetValue("CurrentVer", "6.4.0.0");

                LblInfo.Text = "正在对6.3版本升级,请稍后...";
				this.Refresh();
				Thread.Sleep(1500);

				// The zips are extracted in this folder, so the EntpReport, DB and Report
				// subfolders that the copies read appear beside the executable.
				string strUpgradeDir = Directory.GetParent(Assembly.GetExecutingAssembly().Location).ToString();
				if (File.Exists(strUpgradeDir + @"\EntpReport.zip"))
				{
					if (UnZipFile(strUpgradeDir + @"\EntpReport.zip"))
						CopyDirectory(strUpgradeDir + @"\EntpReport", oldSetupDir + @"\EntpReport");
				}
				if (File.Exists(strUpgradeDir + @"\DB.zip"))
				{
					if (UnZipFile(strUpgradeDir + @"\DB.zip"))
					{
						// All three files must be in DB.zip; a missing one throws and skips every
						// later step, including migration.
						File.Copy(strUpgradeDir + @"\DB\Data.mdb", oldSetupDir + @"\DB\Data.mdb", true);
						File.Copy(strUpgradeDir + @"\DB\RptConfig.mdb", oldSetupDir + @"\DB\RptConfig.mdb", true);
						File.Copy(strUpgradeDir + @"\DB\DBExport.mdb", oldSetupDir + @"\DB\DBExport.mdb", true);

					}
				}
				if (File.Exists(strUpgradeDir + @"\Report.zip"))
				{
					if (UnZipFile(strUpgradeDir + @"\Report.zip"))
					{
						File.Copy(strUpgradeDir + @"\Report\SC101_1.flx", oldSetupDir + @"\Report\SC101_1.flx", true);
						File.Copy(strUpgradeDir + @"\Report\SC101_2.flx", oldSetupDir + @"\Report\SC101_2.flx", true);
					}
				}
				 
				// Unlike the zips, the executable and its config are required, and a missing file
				// ends the upgrade here.
				File.Copy(strUpgradeDir + @"\Enterprise.exe", oldSetupDir + @"\Enterprise.exe", true);
				File.Copy(strUpgradeDir + @"\Enterprise.exe.config", oldSetupDir + @"\Enterprise.exe.config", true);


				//删除残留文件夹
				DeleteLeftDirsAndFiles(oldSetupDir);

				//数据升级
				if(Directory.Exists(oldSetupDir) && Directory.Exists(oldDataDir))
					Upgrade(oldDataDir, oldSetupDir + @"\DB\");

				LblInfo.Text = "安装设置完成...";
				this.Refresh();
				Thread.Sleep(1000);
                
				// Set only on the success path; any exception above skips it and the success
				// message.
				this.DialogResult = DialogResult.OK;
				MessageBox.Show("升级成功，当前版本号6.4！");
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
			finally
			{
				// Runs after success, failure and the early return alike.
				this.Close();
			}
			
		}

		private void CopyMdbFiles(string sourceDir,string desDir)
		{
			// The pattern matches any file whose name starts with 32, not only .mdb files. desDir
			// is joined without a separator, so it must end in a backslash, as oldDataDir does.
			foreach(string file in Directory.GetFiles(sourceDir, "32*"))
			{
				FileInfo fileInfo = new FileInfo(file);
				string name = fileInfo.Name;
				File.Copy(fileInfo.DirectoryName + @"\" + name, desDir + name, true);
			}
		}

		#region 备用函数
		/// <summary>
		/// 删除setup中可能有的版本文件夹
		/// </summary>
		/// <param name="setupDir">安装文件夹</param>
		private void DeleteLeftDirsAndFiles(string setupDir)
		{
			// Errors are swallowed, so a failed delete silently stops the remaining deletions. It
			// must run after the VirtualStore backup in Form1_Load, because it removes those
			// folders.
			try
			{
				//删除setup\\EntpReport00...文件夹
				foreach(string dir in Directory.GetDirectories(setupDir, "EntpReport00*"))
				{
					Directory.Delete(dir, true);
				}

				//删除RptConfig00...,都放在setup\\DB\\下面的,另两个不怎么变了
				foreach(string file in Directory.GetFiles(setupDir + @"\DB", "RptConfig00*"))
				{
					File.Delete(file);
				}
				if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VirtualStore\Program Files\StatReportEntp"))
					Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VirtualStore\Program Files\StatReportEntp", true);
				if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VirtualStore\Program Files (x86)\StatReportEntp"))
					Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VirtualStore\Program Files (x86)\StatReportEntp", true);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Child rows in gczyqk and gcjssr are deleted first, because their EXISTS test looks up
		/// gck rows that the third statement removes. A gck row counts as empty when any of the
		/// three columns is NULL or ''. Any failing statement skips the ones after it.
		/// </summary>
		private void DeleteEmptyRow(DBOperator newConn)
		{
			string strSql = string.Empty;
			try
			{
				strSql = "DELETE FROM gczyqk WHERE EXISTS (SELECT p_gcbh FROM gck WHERE p_gcbh = gczyqk.p_gcbh AND (gclb_com IS NULL OR gclb_com = '' OR gclbzx_com IS NULL OR gclbzx_com = '' OR jldw_com IS NULL OR jldw_com = ''))";
				newConn.ExeSql(strSql);
				strSql = "DELETE FROM gcjssr WHERE EXISTS (SELECT p_gcbh FROM gck WHERE p_gcbh = gcjssr.p_gcbh AND (gclb_com IS NULL OR gclb_com = '' OR gclbzx_com IS NULL OR gclbzx_com = '' OR jldw_com IS NULL OR jldw_com = ''))";
				newConn.ExeSql(strSql);
				strSql = "DELETE FROM gck WHERE gclb_com IS NULL OR gclb_com = '' OR gclbzx_com IS NULL OR gclbzx_com = '' OR jldw_com IS NULL OR jldw_com = ''";
				newConn.ExeSql(strSql);
			}
			catch
			{
			}
		}

		#region 备用函数
		/// <summary>
		///   复制文件夹
		/// </summary>
		/// <param name="srcPath"></param>
		/// <param name="destPath"></param>
		public static void CopyDirectory(string srcPath, string destPath) 
		{
			try 
			{
				// Copies recursively, overwriting same-named files.
				DirectoryInfo dir = new DirectoryInfo(srcPath);
				// destPath is created when missing; a copy that fails is rethrown to the caller.
				Directory.CreateDirectory(destPath);
				FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();       //获取目录下（不包含子目录）的文件和子目录
				foreach (FileSystemInfo fsi in fileinfo)
				{
					if (fsi is DirectoryInfo)     //判断是否文件夹
					{
						if (!Directory.Exists(destPath + @"\" + fsi.Name))
						{
							Directory.CreateDirectory(destPath + @"\" + fsi.Name);   //目标目录下不存在此文件夹即创建子文件夹
						}
						CopyDirectory(fsi.FullName, destPath + @"\" + fsi.Name);    //递归调用复制子文件夹
					}
					else
						File.Copy(fsi.FullName, destPath + @"\" + fsi.Name, true);      //不是文件夹即复制文件，true表示可以覆盖同名文件
				}
			} 
			catch (Exception) 
			{
				// A bare throw rethrows with the original stack trace, so the caller sees exactly
				// which copy failed.
				throw;
			}
		}

		/// <summary>
		/// Deletes every file and subfolder under srcPath but leaves srcPath itself in place.
		/// </summary>
		public static void DeleteDirFiles(string srcPath) 
		{
			try 
			{
				DirectoryInfo dir = new DirectoryInfo(srcPath);
				FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();       //获取目录下（不包含子目录）的文件和子目录
				foreach (FileSystemInfo fileSystem in fileinfo)
				{
					if (fileSystem is DirectoryInfo)     //判断是否文件夹
					{
						DirectoryInfo subdir = new DirectoryInfo(fileSystem.FullName);
						subdir.Delete(true);     //删除子目录和文件
					}
					else
					{
						File.Delete(fileSystem.FullName);  //删除指定文件
					}
				}
			} 
			catch (Exception) 
			{
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Returns false only when the zip is missing; read or write errors during extraction
		/// propagate as exceptions.
		/// </summary>
		private static bool UnZipFile(string zipFilePath)
		{
			if (!File.Exists(zipFilePath))
				return false;
			ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFilePath));
			try
			{
				ZipEntry crtEntry;
				while ((crtEntry = zipInputStream.GetNextEntry()) != null)
				{
					// Entry names are resolved against the zip's own folder; for example,
					// "DB/Data.mdb" beside the zip produces the folder ...\DB.
					string crtDir = Path.GetDirectoryName(Path.Combine(Path.GetDirectoryName(zipFilePath), crtEntry.Name));
					// Directory entries have names ending in a separator, so their file name is
					// empty and they only create folders.
					string fileName = Path.GetFileName(crtEntry.Name);
					if (crtDir.Length > 0)
						Directory.CreateDirectory(crtDir);
					if (fileName != String.Empty)
					{
						// Entry names are relative to the zip's folder, from which the later copies read.
						FileStream streamWriter = File.Create(Path.Combine(crtDir, fileName));
						try
						{
							int size;
							byte[] data = new byte[2048];
							while (true)
							{
								// Read returns 0 at the end of the current entry, not of the
								// archive, so this loop writes exactly one entry's bytes.
								size = zipInputStream.Read(data, 0, data.Length);
								if (size > 0)
									streamWriter.Write(data, 0, size);
								else
								{
									break;
								}
							}
						}
						finally
						{
							if (streamWriter != null) streamWriter.Dispose();
						}
					}
				}
			}
			finally
			{
				if (zipInputStream != null) zipInputStream.Dispose();
			}
			return true;
		}

		#endregion

		#region 升级数据

		private void Upgrade(string oldDataDir, string newDataDir)
		{
            // Works on every 32*.mdb in the backup folder, including files left there by earlier
            // runs.
            foreach (string file in Directory.GetFiles(oldDataDir, "32*.mdb"))
            {
                FileInfo fileInfo = new FileInfo(file);
                string strNewDataFile = fileInfo.Name;
                LblInfo.Text = "正在升级" + strNewDataFile + "...";
                this.Refresh(); 

                try
                {
                    // The new file is always rebuilt from the template, so rerunning the tool
                    // starts each database fresh from its backup. A failure skips only this file.
                    File.Copy(newDataDir + @"\Data.mdb", newDataDir + strNewDataFile, true);
                }
                catch
                {
                    MessageBox.Show(strNewDataFile + "的6.4版数据库生成失败！", "系统提示");
                    continue;
                }

                //旧版数据库设备
                DBOperator oldConn = DBOperatorFactory.GetDBOperator("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + oldDataDir + strNewDataFile);
                //连接旧版数据库
                try
                {
                    oldConn.Open();
                }
                catch
                {
                    MessageBox.Show(strNewDataFile + "的6.3版数据库连接失败！", "系统提示");
                    continue;
                }

                //新版数据库设备
                DBOperator newConn = DBOperatorFactory.GetDBOperator("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + newDataDir + strNewDataFile);
                //连接新版数据库
                try
                {
                    newConn.Open();
                }
                catch
                {
                    // The old connection is already open, so it is closed before skipping to the
                    // next file.
                    oldConn.Close();
                    MessageBox.Show(strNewDataFile + "的6.4版数据库连接失败！", "系统提示");
                    continue;
                }

                // Jet's IN clause points INSERT INTO at an external database file, and quotes are
                // doubled for the SQL literal; for example, D:\a'b.mdb becomes " IN 'D:\a''b.mdb'
                // ". The surrounding spaces let it sit between the table name and SELECT.
                string newFileInClause = " IN '" + (newDataDir + strNewDataFile).Replace("'", "''") + "' ";   //前后带空格

                // Rows are pushed from the old connection into the new file first; cleanup on the
                // new connection must come after, or it would see no data.
                UpgradeData(newFileInClause, oldConn);
                UpdateNewData(newConn);
                oldConn.Close();
                newConn.Close();
            }
		}
		private void UpgradeData(string newFileInClause, DBOperator oldConn)
		{
			string[] tables = new string[] {    "frdwxx", "cyhddwxx", "cyhdfjb", "gck", "gczyqk", "gcjssr", "gck_jw", "gczyqk_jw", "gcjssr_jw", "fk1", "fk2",
												   "qyzgbm", "qyyhb1", "zqyk", "qyygqkb", "qyjtgk", "jtcyqkb", "RptData", "UserRptData", "UserRptData2", "SC106", "SC202_1",
												   "NyxfRptData", "EcoRpt" }; //新增ecoRpt

			string strSql = string.Empty;
			for (int i = 0; i < tables.Length; i++)
			{
				try
				{
					// For example, this builds "INSERT INTO gck IN '...' SELECT * FROM gck".
					// SELECT * relies on each table's columns matching the template in count and
					// order; a table that fails is skipped silently while the others continue.
					strSql = "INSERT INTO " + tables[i] + newFileInClause + "SELECT * FROM " + tables[i];
					oldConn.ExeSql(strSql);
				}
				catch 
				{
				}
			}
		}

		private void UpdateNewData(DBOperator newConn)
		{
			//将工程类别为空的数据清除
			DeleteEmptyRow(newConn);

			//按单位代码重新赋值行政区划
			try
			{
				// Resets the district code to the first six characters of EntpCode; for example,
				// EntpCode "110105123" gives "110105". Rows whose ssqx_com is NULL do not satisfy
				// <> in SQL, so they are left unchanged.
				string strSql = "UPDATE frdwxx SET ssqx_com = LEFT(EntpCode, 6) WHERE ssqx_com <> LEFT(EntpCode, 6)";
				newConn.ExeSql(strSql);
			}
			catch { }
		}
		#endregion
	}
}
