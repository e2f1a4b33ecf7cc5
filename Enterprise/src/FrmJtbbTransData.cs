/*
 * Uploads one year's report data to a web service from a small dialog. The year combo sets iYear,
 * and the upload button runs one fixed sequence: a connection check, an optional self-update, then
 * server-driven checks and the upload. The server returns SQL statements and table names, which
 * run on the local Global.ConnTjbb connection to build a DataSet that is sent back. Each server
 * step returns a message string; a non-empty one is shown and ends the run, and only a complete
 * run records the transfer and closes the form.
 */
namespace Enterprise
{
	using DevExpress.XtraEditors;
	using Enterprise.EpWebReferences;
	using System;
	using System.ComponentModel;
	using System.Configuration;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;

	public class FrmJtbbTransData : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Year passed to every service call. Only cmbNd_SelectedIndexChanged writes it, so it
		/// stays 0 until that handler runs.
		/// </summary>
		private int iYear = 0;
		private DevExpress.XtraEditors.GroupControl groupCtrl;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbNd;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnTrans;
		private System.Windows.Forms.Label lblInfo;
		private DevExpress.XtraEditors.ProgressBarControl progressCtr;
		private System.ComponentModel.Container components = null;

		public FrmJtbbTransData()
		{
			InitializeComponent();
			// The default is the previous year unless the statistics month is 12. For example,
			// year 2015 with month 6 gives "2014", and month 12 gives "2015".
			if (Global.giStatMonth < 12)
				cmbNd.Text = System.Convert.ToString(Global.giStatYear-1);
			else
				cmbNd.Text = Global.giStatYear.ToString();
			// Raises the default to 2007, the first entry in the combo list, so the default never
			// falls below the listed years.
			if (System.Convert.ToInt32(cmbNd.Text) < 2007)
				cmbNd.Text = "2007";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)	components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Enterprise.FrmJtbbTransData));
			this.groupCtrl = new DevExpress.XtraEditors.GroupControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.cmbNd = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnTrans = new DevExpress.XtraEditors.SimpleButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.progressCtr = new DevExpress.XtraEditors.ProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).BeginInit();
			this.groupCtrl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressCtr.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupCtrl
			// 
			this.groupCtrl.Controls.Add(this.panelControl1);
			this.groupCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupCtrl.Location = new System.Drawing.Point(0, 0);
			this.groupCtrl.Name = "groupCtrl";
			this.groupCtrl.Size = new System.Drawing.Size(298, 80);
			this.groupCtrl.TabIndex = 7;
			this.groupCtrl.Text = "上传数据的年度";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.cmbNd);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(2, 21);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(294, 51);
			this.panelControl1.TabIndex = 0;
			this.panelControl1.Text = "panelControl1";
			// 
			// cmbNd
			// 
			this.cmbNd.EditValue = "";
			this.cmbNd.EnterMoveNextControl = true;
			this.cmbNd.Location = new System.Drawing.Point(96, 16);
			this.cmbNd.Name = "cmbNd";
			this.cmbNd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbNd.Properties.Items.AddRange(new object[] {
																  "2007",
																  "2008",
																  "2009",
																  "2010",
																  "2011",
																  "2012",
																  "2013",
																  "2014",
																  "2015",
																  "2016",
																  "2017",
																  "2018",
																  "2019",
																  "2020",
																  "2021",
																  "2022",
																  "2023",
																  "2024",
																  "2025",
																  "2026",
																  "2027",
																  "2028",
																  "2029",
																  "2030"});
			this.cmbNd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbNd.Size = new System.Drawing.Size(96, 21);
			this.cmbNd.TabIndex = 9;
			this.cmbNd.SelectedIndexChanged += new System.EventHandler(this.cmbNd_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(44, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "年度：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(189, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "退出";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnTrans
			// 
			this.btnTrans.Location = new System.Drawing.Point(53, 96);
			this.btnTrans.Name = "btnTrans";
			this.btnTrans.Size = new System.Drawing.Size(56, 23);
			this.btnTrans.TabIndex = 8;
			this.btnTrans.Text = "上传";
			this.btnTrans.Click += new System.EventHandler(this.btnTrans_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblInfo.ForeColor = System.Drawing.Color.Blue;
			this.lblInfo.Location = new System.Drawing.Point(165, 144);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(128, 20);
			this.lblInfo.TabIndex = 11;
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// progressCtr
			// 
			this.progressCtr.Location = new System.Drawing.Point(5, 144);
			this.progressCtr.Name = "progressCtr";
			this.progressCtr.Size = new System.Drawing.Size(160, 20);
			this.progressCtr.TabIndex = 10;
			this.progressCtr.TabStop = false;
			// 
			// FrmJtbbTransData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(298, 168);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.progressCtr);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnTrans);
			this.Controls.Add(this.groupCtrl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmJtbbTransData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "集团报表上传（请在联网状态下操作）";
			((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).EndInit();
			this.groupCtrl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressCtr.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//上传
		private void btnTrans_Click(object sender, System.EventArgs e)
		{
			this.Cursor=Cursors.WaitCursor;
			//进度条
			LocalFunc.SetProgressBar(progressCtr,10,1);
			progressCtr.Increment(1); progressCtr.Update();
			
			progressCtr.Increment(1); progressCtr.Update();
			lblInfo.Text = "正在检查网络...";lblInfo.Refresh();
			UserManage userMngService=new UserManage(); 
			// If the connection check fails, only the cursor is reset and nothing else is
			// attempted.
			if (!LocalFunc.CheckConnectServer(userMngService)) 
			{
				this.Cursor = Cursors.Default; //鼠标形状返回成默认形态
				return;
			}
			userMngService.Timeout=userMngService.TimeOut();
			//升级
			try
			{
				//调用Web服务
				string sOldVersion=System.Configuration.ConfigurationSettings.AppSettings["Version"];
				string[] sRetVersion = userMngService.CheckExeVersion_New(new string[]{ Global.gstrEntpCode },"Enterprise",sOldVersion); //[0]:Exe版本,[1]:兼容数据库版本,[2]:升级说明
				// The update runs only when CompareVersion returns ">" for the server version
				// against the configured one. The three returned strings are then passed to
				// AutoUpdate.exe as space-separated arguments, and every running process named
				// Enterprise is killed.
				if (SparkSoft.Windows.WinCommonFuns.CompareVersion(sRetVersion[0],sOldVersion,4) == ">")
				{
					System.Diagnostics.Process.Start("AutoUpdate.exe",sRetVersion[0]+" "+sRetVersion[1]+" "+sRetVersion[2]);
					//客户端自动关闭
					foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName("Enterprise"))
						p.Kill();
				}
			}
			catch{}
			// The empty catch above swallows any failure in the update step, so the upload
			// continues from progress position 3.
			progressCtr.Position = 3;progressCtr.Update();
			lblInfo.Text = "正在检测数据...";lblInfo.Refresh();
			try
			{
				string sVersion=System.Configuration.ConfigurationSettings.AppSettings["Version"];
				DataSet dsCheck;
				// The server supplies the check queries as table a_CheckData, with a CheckSql and
				// a TableName in each row.
				dsCheck = userMngService.JtbbReturnCheckSelect(Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm,
					Global.gstrLw,Global.gstrPwd,Global.gstrQxdm,Global.gstrDsdm,Global.gstrSjdm,this.iYear,sVersion,Global.gstrTransC);

				DataSet dsRet = null;
				// The first row creates dsRet through ExeSqlForDataSet, and AddTableToDataSet
				// appends later rows to it, which is why the loop starts at 1. With no rows, dsRet
				// stays null and is sent as null.
				if (dsCheck.Tables["a_CheckData"].Rows.Count>0)
					dsRet = Global.ConnTjbb.ExeSqlForDataSet(dsCheck.Tables["a_CheckData"].Rows[0]["CheckSql"].ToString(),
						dsCheck.Tables["a_CheckData"].Rows[0]["TableName"].ToString());
				for (int i=1; i<dsCheck.Tables["a_CheckData"].Rows.Count; i++)
					Global.ConnTjbb.AddTableToDataSet(dsCheck.Tables["a_CheckData"].Rows[i]["CheckSql"].ToString(),
						dsCheck.Tables["a_CheckData"].Rows[i]["TableName"].ToString(),dsRet);
				progressCtr.Position = 4;progressCtr.Update();
				// The server judges the locally queried check data, and an empty string means it
				// passed.
				string checkStr = userMngService.JtbbUpCheckData(dsRet,Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm,
					Global.gstrLw,Global.gstrPwd,Global.gstrQxdm,Global.gstrDsdm,Global.gstrSjdm,this.iYear,sVersion,Global.gstrTransC);
				if (checkStr.Length>0)
				{
					this.Cursor=Cursors.Default;
					MessageBox.Show(checkStr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				
				progressCtr.Position = 5;progressCtr.Update();
				lblInfo.Text = "正在验证用户信息...";lblInfo.Refresh();
				// A second server-side check that needs no local data; it must pass before any
				// report data is prepared.
				checkStr = userMngService.JtbbDataCheck(Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm,
					Global.gstrLw,Global.gstrPwd,Global.gstrQxdm,Global.gstrDsdm,Global.gstrSjdm,this.iYear,sVersion,Global.gstrTransC);
				if (checkStr.Length > 0)
				{
					this.Cursor=Cursors.Default;
					MessageBox.Show(checkStr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				progressCtr.Position = 6;progressCtr.Update();
				lblInfo.Text = "正在准备数据...";lblInfo.Refresh();
				// Uses the same two-step build as the check stage, but reads table "table" and its
				// SelectSql column.
				dsCheck = userMngService.JtbbReturnSelect(Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm,
					Global.gstrLw,Global.gstrPwd,Global.gstrQxdm,Global.gstrDsdm,Global.gstrSjdm,this.iYear,sVersion,Global.gstrTransC);
				// the check tables are not the report data: an empty select list uploads nothing
				dsRet = null;
				if (dsCheck.Tables["table"].Rows.Count>0)
					dsRet = Global.ConnTjbb.ExeSqlForDataSet(dsCheck.Tables["table"].Rows[0]["SelectSql"].ToString(),
						dsCheck.Tables["table"].Rows[0]["TableName"].ToString());
				for (int i=1; i<dsCheck.Tables["table"].Rows.Count; i++)
					Global.ConnTjbb.AddTableToDataSet(dsCheck.Tables["table"].Rows[i]["SelectSql"].ToString(),
						dsCheck.Tables["table"].Rows[i]["TableName"].ToString(),dsRet);
				//上传数据
				progressCtr.Position = 7;progressCtr.Update();
				lblInfo.Text = "正在上传数据...";lblInfo.Refresh();
				// The upload also returns a message string, and a non-empty one stops the run
				// before the transfer is recorded.
				checkStr = userMngService.JtbbUpData(dsRet,Global.gstrRptDm,Global.gstrQydm,Global.gstrEntpCode,Global.gstrQyzdm,
					Global.gstrLw,Global.gstrPwd,Global.gstrQxdm,Global.gstrDsdm,Global.gstrSjdm,this.iYear,sVersion,Global.gstrTransC);
				if (checkStr.Length > 0)
				{
					this.Cursor=Cursors.Default;
					MessageBox.Show(checkStr, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				progressCtr.Position = 8;progressCtr.Update();
				progressCtr.Position = 9;progressCtr.Update();
				lblInfo.Text = "正在更新审核状态...";lblInfo.Refresh();
				// Reached only after all three checks pass. It records the transfer for this
				// enterprise and year, and its return value is not read.
				userMngService.JtbbSetTransRecord(Global.gstrQydm,Global.gstrEntpCode,this.iYear);

				progressCtr.Position = 10;progressCtr.Update();
				this.Cursor=Cursors.Default;
				lblInfo.Text = "数据上传成功...";
				MessageBox.Show("数据上传成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.Close();
			}
			catch (Exception ex)
			{
				this.Cursor=Cursors.Default;
				// Any exception from the checks or the upload lands here. The full exception text
				// is appended to the message, and the form stays open so the user can try again.
				MessageBox.Show("网络连接失败，请稍候再试！"+ex.ToString(), "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		//退出
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmbNd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Text editing is disabled, so the text is either a listed year or the constructor's
			// default, both plain digits.
			this.iYear = System.Convert.ToInt32(cmbNd.Text);
		}

	}
}
