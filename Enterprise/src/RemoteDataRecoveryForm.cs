/*
 * Restores one chosen year and month of local statistics data from a remote web service into the
 * local database, then reloads the attachment files. The OK click asks the user to confirm and
 * sizes the progress bar from the server's row count. It then starts a timer that moves the bar
 * and runs Sjhf on the UI thread. Sjhf checks the network, may hand over to an updater, and
 * verifies the user. It then downloads the data set and deletes the old rows and writes the new
 * ones in one transaction. Attachments are then cleared and fetched one by one through
 * FjFilesRecovery and GetFjID. On success Sjhf sets Global.gbFlagYcsjhf, which the Closing handler
 * turns into DialogResult.OK.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using SparkSoft.Data;
using DevExpress.XtraEditors;


namespace Enterprise
{
	/// <summary>
	/// 功 能：远程数据恢复
	/// </summary>
	public class RemoteDataRecoveryForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// 声明更新数据集
		/// </summary>
		DataSet dsDownData;
		/// <summary>
		/// Attachment type codes; FjFilesRecovery compares each row's Fjlx with the same two
		/// literals to choose the server subdirectory.
		/// </summary>
		public string _cwbbfjlx = "CWBB";
		public string _gcbbfjlx = "GCBB";
		private DevExpress.XtraEditors.SimpleButton splBtn_qd;
		private DevExpress.XtraEditors.SimpleButton splBtn_qx;
		private DevExpress.XtraEditors.ProgressBarControl pBCtrl_state;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Label label_wz;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_nd;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_yf;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public RemoteDataRecoveryForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// The year list is filled from d_nd before the current statistical year and month are
			// shown as the defaults.
			InitNd();

			cmbBoxEdit_nd.Text = Global.giStatYear.ToString();
			cmbBoxEdit_yf.Text = Global.giStatMonth.ToString();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RemoteDataRecoveryForm));
			this.label_wz = new System.Windows.Forms.Label();
			this.pBCtrl_state = new DevExpress.XtraEditors.ProgressBarControl();
			this.splBtn_qd = new DevExpress.XtraEditors.SimpleButton();
			this.splBtn_qx = new DevExpress.XtraEditors.SimpleButton();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbBoxEdit_nd = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbBoxEdit_yf = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.pBCtrl_state.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_yf.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label_wz
			// 
			this.label_wz.Location = new System.Drawing.Point(8, 56);
			this.label_wz.Name = "label_wz";
			this.label_wz.Size = new System.Drawing.Size(272, 24);
			this.label_wz.TabIndex = 0;
			this.label_wz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pBCtrl_state
			// 
			this.pBCtrl_state.Location = new System.Drawing.Point(8, 80);
			this.pBCtrl_state.Name = "pBCtrl_state";
			this.pBCtrl_state.TabIndex = 1;
			this.pBCtrl_state.TabStop = false;
			this.pBCtrl_state.Size = new System.Drawing.Size(272, 24);
			// 
			// splBtn_qd
			// 
			this.splBtn_qd.Location = new System.Drawing.Point(48, 120);
			this.splBtn_qd.Name = "splBtn_qd";
			this.splBtn_qd.TabIndex = 2;
			this.splBtn_qd.Text = "确定";
			this.splBtn_qd.Click += new System.EventHandler(this.splBtn_qd_Click);
			// 
			// splBtn_qx
			// 
			this.splBtn_qx.Location = new System.Drawing.Point(168, 120);
			this.splBtn_qx.Name = "splBtn_qx";
			this.splBtn_qx.Size = new System.Drawing.Size(80, 23);
			this.splBtn_qx.TabIndex = 3;
			this.splBtn_qx.Text = "取消";
			this.splBtn_qx.Click += new System.EventHandler(this.splBtn_qx_Click);
			// 
			// timer
			// 
			this.timer.Interval = 20;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 17);
			this.label1.TabIndex = 4;
			this.label1.Text = "年度：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(158, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 17);
			this.label2.TabIndex = 5;
			this.label2.Text = "月份：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbBoxEdit_nd
			// 
			this.cmbBoxEdit_nd.EditValue = "";
			this.cmbBoxEdit_nd.Location = new System.Drawing.Point(72, 18);
			this.cmbBoxEdit_nd.Name = "cmbBoxEdit_nd";
			this.cmbBoxEdit_nd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbBoxEdit_nd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_nd.Size = new System.Drawing.Size(64, 21);
			this.cmbBoxEdit_nd.TabIndex = 6;
			// 
			// cmbBoxEdit_yf
			// 
			this.cmbBoxEdit_yf.EditValue = "";
			this.cmbBoxEdit_yf.Location = new System.Drawing.Point(208, 18);
			this.cmbBoxEdit_yf.Name = "cmbBoxEdit_yf";
			this.cmbBoxEdit_yf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbBoxEdit_yf.Properties.DropDownRows = 12;
			this.cmbBoxEdit_yf.Properties.Items.AddRange(new object[] {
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
			this.cmbBoxEdit_yf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_yf.Size = new System.Drawing.Size(56, 21);
			this.cmbBoxEdit_yf.TabIndex = 7;
			// 
			// RemoteDataRecoveryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(290, 176);
			this.Controls.Add(this.cmbBoxEdit_yf);
			this.Controls.Add(this.cmbBoxEdit_nd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.splBtn_qx);
			this.Controls.Add(this.splBtn_qd);
			this.Controls.Add(this.pBCtrl_state);
			this.Controls.Add(this.label_wz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LookAndFeel.SkinName = "Liquid Sky";
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoteDataRecoveryForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "远程数据恢复（请在联网状态下操作）";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RemoteDataRecoveryForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.pBCtrl_state.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_nd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_yf.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void InitNd()
		{
			DataSet ds=Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd", "d_nd");
			// Clearing first keeps the list free of duplicates if this runs again; only the first
			// column of each d_nd row becomes an item.
			cmbBoxEdit_nd.Properties.Items.Clear();
			for(int i=0;i<ds.Tables["d_nd"].Rows.Count;i++)
				cmbBoxEdit_nd.Properties.Items.Add(ds.Tables["d_nd"].Rows[i][0].ToString());
		}

		#region 执行下载

		/// <summary>
		/// Runs synchronously on the UI thread, so the Application.DoEvents calls in its loops are
		/// what let the progress bar repaint and the timer tick. Every failure path restores the
		/// default cursor before returning or closing.
		/// </summary>
		private void Sjhf()
		{
			/* 初始化所有数据 */
			label_wz.Text = "正在检查网络...";
			Enterprise.EpWebReferences.UserManage tempUM = new Enterprise.EpWebReferences.UserManage();
			//检查网络
			if(!Check.CheckConnectServer())
			{
				//关闭线程
				this.Cursor = Cursors.Default;
				label_wz.Text = "";
				timer.Enabled = false;
				return;
			}
			// The service timeout is taken from the proxy's own TimeOut() once the server is known
			// to be reachable.
			tempUM.Timeout=tempUM.TimeOut();

			//Web版本自动升级代码
			string strLocalVersion=ConfigurationSettings.AppSettings["Version"];
			string[] svEntpCode = {Global.gstrEntpCode};
			try
			{
				string[] strArr=tempUM.CheckExeVersion_New(svEntpCode,"Enterprise",strLocalVersion);

				// A server version that compares greater over four parts launches AutoUpdate.exe
				// with the three returned strings as arguments. It then kills every process named
				// Enterprise, which ends this one too. Any exception in the version check is
				// swallowed so the recovery goes on.
				if(SparkSoft.Windows.WinCommonFuns.CompareVersion(strArr[0],strLocalVersion,4)==">")
				{
					//启动升级程序
					System.Diagnostics.Process.Start("AutoUpdate.exe",strArr[0]+" "+strArr[1]+" "+strArr[2]);
					System.Diagnostics.Process[] instances = System.Diagnostics.Process.GetProcessesByName(@"Enterprise");
					foreach(System.Diagnostics.Process proc in instances)	
					{	
						proc.Kill();
					}
				}
			}
			catch
			{}

			label_wz.Text = "正在验证用户的合法性...";
			//用户验证
			if(!CheckUser(tempUM))
			{
				this.Cursor = Cursors.Default;
				timer.Enabled = false;
				return;
			}

			try
			{
				//*** 获取数据
				label_wz.Text = "正在下载新数据、请稍等...";
				// Convert.ToInt32 throws on empty combo text, which lands in the catch below and
				// closes the form. The timer stops once the download returns, because the delete
				// and write loops drive the bar from here on.
				dsDownData=tempUM.RevertDS(Convert.ToInt32(cmbBoxEdit_nd.Text),Convert.ToInt32(cmbBoxEdit_yf.Text),Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm);
				timer.Enabled = false;
			}
			catch(Exception e)
			{
				MessageBox.Show("新数据下载遇到错误下载失败、请稍后重试！" + e.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Cursor = Cursors.Default;
				timer.Enabled = false;
				this.Close();
				return;
			}

			label_wz.Text = "正在删除原数据...";
			//删除和写入在同一事务中，写入失败时删除的原数据一并恢复
			Global.ConnTjbb.BeginTrans();
			try
			{
				//***从单户删除
				string[] straDelStr = tempUM.DelString(Convert.ToInt32(cmbBoxEdit_nd.Text),Convert.ToInt32(cmbBoxEdit_yf.Text),Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm);
				// The bar is reset to one step per delete statement; for example, 40 statements
				// give Maximum 40 and each PerformStep adds 1.
				pBCtrl_state.Properties.Maximum=straDelStr.Length;
				pBCtrl_state.Properties.Minimum=0;
				pBCtrl_state.Properties.PercentView=true;
				pBCtrl_state.Position=0;
				pBCtrl_state.Properties.Step=1;
				for(int i=0;i < straDelStr.Length;i++)
				{
					Global.ConnTjbb.ExeSql(straDelStr[i]);	
					pBCtrl_state.PerformStep();
					pBCtrl_state.Update();
					Application.DoEvents();
				}
			}
			catch(Exception e)
			{
				Global.ConnTjbb.RollbackTrans();
				this.Cursor = Cursors.Default;
				MessageBox.Show("数据删除遇到错误、下载失败！" + e.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Close();
				return;
			}

			//**** 更新数据
			try
			{
				label_wz.Text = "正在写入新数据...";
				pBCtrl_state.Properties.Maximum=dsDownData.Tables.Count;
				pBCtrl_state.Properties.Minimum=0;
				pBCtrl_state.Properties.PercentView=true;
				pBCtrl_state.Position=0;
				pBCtrl_state.Properties.Step=1;
				// Clone copies only the schema, and Check.DataSetTrans fills dsTrans from the
				// downloaded set. Each table's select uses WHERE 1=2, which matches no rows and so
				// gives only the column layout for the update.
				DataSet dsTrans = dsDownData.Clone();
				Check.DataSetTrans(dsDownData,dsTrans);
				for(int i = 0;i < dsTrans.Tables.Count;i++)
				{
					Global.ConnTjbb.Update("SELECT * FROM " + dsTrans.Tables[i].TableName + " WHERE 1=2",dsTrans.Tables[i].TableName,dsTrans);
					pBCtrl_state.PerformStep();
					pBCtrl_state.Update();
					Application.DoEvents();
				}
				// Commits only after every table has been written; any earlier exception rolls
				// back both deletes and inserts.
				Global.ConnTjbb.CommitTrans();
			}
			catch(Exception e)
			{
				Global.ConnTjbb.RollbackTrans();
				label_wz.Text = "数据写入失败！";
				MessageBox.Show("数据写入失败！" + e.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Cursor = Cursors.Default;
				this.Close();
				return;
			}

			// Attachments are handled after the commit and outside the transaction, so a failure
			// here leaves the restored data in place but does not set the success flag.
			try
			{
				//*** 删除附件信息
				label_wz.Text = "正在删除附件信息...";
				DeleteFjData(_cwbbfjlx,Global.gstrQydm);

				label_wz.Text = "正在下载附件信息...";
				DataSet dsFjData = tempUM.ReturnFjData(Global.gstrQydm,Global.gstrQyzdm);
				// Each report kind is restored only if the service says it is received. The first
				// attachment that fails throws, and that stops the rest.
				if(tempUM.IsReceiveCWBB())//是否接受财务报表
				{
					for(int i=0;i<dsFjData.Tables["CwbbFj"].Rows.Count;i++)
					{
						if(!FjFilesRecovery(dsFjData.Tables["CwbbFj"].Rows[i]))
							throw new Exception("附件" + dsFjData.Tables["CwbbFj"].Rows[i]["Fjmc"] + "下载失败！");
					}
				}
				if(tempUM.IsReceiveGCBB())//是否接受工程报表
				{
					for(int i=0;i<dsFjData.Tables["GcbbFj"].Rows.Count;i++)
					{
						if(!FjFilesRecovery(dsFjData.Tables["GcbbFj"].Rows[i]))
							throw new Exception("附件" + dsFjData.Tables["GcbbFj"].Rows[i]["Fjmc"] + "下载失败！");
					}
				}
				
				this.Cursor = Cursors.Default;
				// Read by the Closing handler to return DialogResult.OK.
				Global.gbFlagYcsjhf = true;
				label_wz.Text = "数据下载成功完成！";
				MessageBox.Show("数据下载成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.Close();
			}
			catch(Exception e)
			{
				MessageBox.Show("附件信息下载遇到错误下载失败、请稍后重试！" + e.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Cursor = Cursors.Default;
				this.Close();
			}
		}

		/// <summary>
		/// 用户验证
		/// </summary>
		private bool CheckUser(Enterprise.EpWebReferences.UserManage tempUM)
		{
			// A thrown exception returns false before this value is checked, so it is never
			// compared as "-1".
			string strResult = "-1";
			try
			{
				// Enterprise code, user code and password are each DES-encrypted with this key
				// before they are sent.
				string strPassWord = "YOUR_DES_KEY";
				string l_entpcode = LocalFunc.DesEncrypt_JS(Global.gstrEntpCode,strPassWord);
				string l_qyzdm = LocalFunc.DesEncrypt_JS(Global.gstrQyzdm,strPassWord);
				string l_password = LocalFunc.DesEncrypt_JS(Global.gstrPwd,strPassWord);
				strResult = tempUM.CheckLoad_Gold(l_entpcode,l_qyzdm,l_password,1);
			}
			catch
			{
				MessageBox.Show("网络连接失败，请稍候再试！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			// Success is not a plain "0". The reply must equal "0" encrypted with a key derived
			// from the local password. Codes "1" to "4" get their own messages, and any other
			// reply gets the generic error.
			string key8 = LocalFunc.GetEightKey(Global.gstrPwd);
			if(strResult == "1")
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("用户不存在！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			if(strResult == "2")
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("本地密码与网上密码不一致！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			if(strResult == "3")
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("用户没有通过审核！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			if(strResult == "4")
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("出现错误请联系管理部门！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			if(strResult == LocalFunc.DesEncrypt_JS("0",key8))
			{
				return true;
			}
			else
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("出现错误请联系管理部门！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
		}

		#endregion

		private void splBtn_qd_Click(object sender, System.EventArgs e)
		{
			// Confirmation is needed because recovery deletes local data before writing the
			// downloaded copy.
			DialogResult result=MessageBox.Show("此操做将删除本地数据库中的所有数据，建议恢复数据之前先备份本地数据库！\n是否继续此操作?","系统提示",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(result==DialogResult.No)
				return;
			this.Cursor=Cursors.WaitCursor;
			try
			{
				Enterprise.EpWebReferences.UserManage tempUM = new Enterprise.EpWebReferences.UserManage();
				tempUM.Timeout=tempUM.TimeOut();
				// The count only sizes the progress bar. With 600 rows and Step 6, the bar fills
				// after 100 ticks. A count of 0 leaves the timer off. Any failure here is
				// swallowed and Sjhf still runs.
				int srowcount = tempUM.DBRevertRowsCount(Convert.ToInt32(cmbBoxEdit_nd.Text),Convert.ToInt32(cmbBoxEdit_yf.Text),Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm);
				if(srowcount > 0)
				{
					pBCtrl_state.Properties.Maximum=srowcount;
					pBCtrl_state.Properties.Minimum=0;
					pBCtrl_state.Properties.PercentView=true;
					pBCtrl_state.Position=0;
					pBCtrl_state.Properties.Step = 6;//这里步长设一个步长，为周期全部报表的条数，为了在进度条上有所区别
					timer.Enabled=true;
					Application.DoEvents();
				}
			}
			catch{}
			Sjhf();
		}
		#region 关闭
		private void splBtn_qx_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		private void timer_Tick(object sender, System.EventArgs e)
		{
			// A Windows Forms timer only ticks when messages are pumped, which here happens at the
			// DoEvents calls.
			pBCtrl_state.PerformStep();
			pBCtrl_state.Update();
			Application.DoEvents();
		}

		private void RemoteDataRecoveryForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(Global.gbFlagYcsjhf) this.DialogResult = DialogResult.OK;
		}
		
		/// <summary>
		/// 下载附件
		/// </summary>
		/// <param name="dr">新建的DataRow</param>
		public bool FjFilesRecovery(System.Data.DataRow dr)
		{
			//是否插入原始文件库表成功
			bool bFlag = false;
			// Any exception, from the download, a missing column or the insert, is swallowed and
			// gives false. Sjhf turns that into an error naming the attachment.
			try
			{
				//字段名
				string fjlx = dr["Fjlx"].ToString();	
				string strChildDir = string.Empty;

				//目录名
				if(fjlx == "CWBB")
				{
					strChildDir = dr["p_nd"].ToString();
				}
				else if(fjlx == "GCBB")
				{
					// Engineering attachments sit under the first four characters of the company
					// code plus "00"; for example, "12345678" gives "123400". A code shorter than
					// four characters throws and returns false.
					strChildDir = dr["p_qydm"].ToString().Substring(0,4) + "00";
				}
				//文件名
				string newName = dr["FjNewName"].ToString();
				// The URL is the UploadFile setting followed by type, subdirectory and stored file
				// name.
				string url = string.Format(ConfigurationSettings.AppSettings["UploadFile"] + "{0}/{1}/{2}",fjlx,strChildDir, newName);
				System.Net.WebClient wc = new System.Net.WebClient();
				byte[] bfile = wc.DownloadData(url);

				//把文件信息插入到附件存储管理表(FjData)中，经共用的统计库连接写入
				DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM FjData WHERE 1 = 2", "FjData");
				DataRow row = ds.Tables["FjData"].NewRow();
				// The server's ID is kept unless it already exists locally.
				row["FjID"] = GetFjID(dr["FjID"].ToString());
				row["Fjlx"] = fjlx;
				row["Fjmc"] = dr["Fjmc"].ToString();
				row["FjNewName"] = newName;
				row["p_qydm"] = dr["p_qydm"].ToString();
				row["p_nd"] = dr["p_nd"].ToString();
				row["p_yf"] = dr["p_yf"].ToString();
				row["p_RptCycle"] = dr["p_RptCycle"].ToString();
				row["p_gcbh"] = dr["p_gcbh"].ToString();
				row["FileContent"] = bfile;
				row["UploadDate"] = dr["UploadDate"].ToString();
				row["DataState"] = dr["DataState"].ToString();
				ds.Tables["FjData"].Rows.Add(row);

				// A result of -1 means failure; any other value counts as success.
				int result = Global.ConnTjbb.Update("SELECT * FROM FjData WHERE 1 = 2", "FjData", ds);
				if(result!=-1)
					bFlag = true;
			}
			catch
			{
			}
			return bFlag;
		}

		/// <summary>
		/// 获取附件ID
		/// </summary>
		public string GetFjID(string fjID)
		{
			string newFjID = string.Empty;
			// Single quotes are doubled so the ID stays inside the literal, and null becomes an
			// empty string.
			string sql = "SELECT FjID FROM FjData where FjID = '" + (fjID == null ? string.Empty : fjID.Replace("'", "''")) + "'";
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet(sql,"FjData");
			//如果主键ID在原始文件存储库中已存在，则必须产生一个新fjID，以保证原始文件管理库的数据完整性
			if(ds.Tables["FjData"].Rows.Count > 0 )
			{
				string sqlStr = "SELECT MAX(FjID) AS bh  FROM FjData ";
				string strTemp = Global.ConnTjbb.ExeSqlForString(sqlStr);
				if(strTemp == string.Empty)
					strTemp = "0";
				// If the local table already holds this ID, the new ID is the current maximum plus
				// one, padded to 8 digits. A maximum of "00000123" gives "00000124", and an empty
				// result gives "00000001". A non-numeric maximum makes ToUInt32 throw.
				newFjID = Convert.ToString(Convert.ToUInt32(strTemp)+1).PadLeft(8,'0');
			}
			else
				newFjID = fjID;
			return newFjID;
		}

		/// <summary>
		/// 删除附件信息
		/// </summary>
		/// <param name="fjlx">附件类型</param>
		/// <param name="p_qydm">企业代码</param>
		public void DeleteFjData(string fjlx,string p_qydm)
		{
			// The connection string is opened through GlobalDB before the delete. The statement
			// then removes every FjData row through Global.ConnTjbb.
			GlobalDB.DBOpen(Global.gstrConnTjbb);
			//全部删除(它很快）
			string sqlstr = " DELETE FROM FjData ";
			Global.ConnTjbb.ExeSql(sqlstr);
		}
	}
}
