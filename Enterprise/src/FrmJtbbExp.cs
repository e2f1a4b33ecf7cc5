/*
 * Exports one year of the jtcyqkb table for the current enterprise as a zipped Access database.
 * The constructor picks a default year and output path. On confirm, the form first checks that
 * rows exist for that year. CheckDB then places a fresh copy of the template database in the Temp
 * folder. ExportData empties that copy, fills it from Global.ConnTjbb, zips it, copies the zip to
 * the chosen path and removes Temp. CheckDB must run before ExportData, because ExportData opens
 * and fills the copy that CheckDB creates.
 */
namespace Enterprise
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Resources;
	using System.Configuration;
	using ICSharpCode.SharpZipLib.Zip;
	using SparkSoft.Data;

	public class FrmJtbbExp : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbNd;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.ButtonEdit btePath;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.SimpleButton splBtn_qd;
		private DevExpress.XtraEditors.SimpleButton splBtn_qx;
		private System.ComponentModel.Container components = null;
		string strPath			= Application.StartupPath;
		/// <summary>
		/// The temporary database copy, named from the enterprise codes; it is the file CheckDB
		/// creates, INSERT ... IN fills and FastZip packs.
		/// </summary>
		string strDBPath		= Application.StartupPath + @"\DBExport\Temp\" + Global.gstrEntpCode + Global.gstrQyzdm + ".mdb";

		public FrmJtbbExp()
		{
			InitializeComponent();

			// 初始化年度下拉框
			if (Global.giStatMonth < 12)
				cmbNd.Text = Convert.ToString(Global.giStatYear-1);
			else
				cmbNd.Text = Global.giStatYear.ToString();
			// Years before 2007 are raised to 2007, the first entry in the year list.
			if (Convert.ToInt32(cmbNd.Text) < 2007)
				cmbNd.Text = "2007";
			//导出文件的名称
			btePath.Text = Application.StartupPath + @"\DBExport\" + ExportName() + ".zip";
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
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
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmJtbbExp));
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.cmbNd = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.btePath = new DevExpress.XtraEditors.ButtonEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.splBtn_qd = new DevExpress.XtraEditors.SimpleButton();
			this.splBtn_qx = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btePath.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.cmbNd);
			this.groupControl1.Controls.Add(this.label1);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(328, 72);
			this.groupControl1.TabIndex = 1;
			this.groupControl1.Text = "请选择导出数据的年度";
			// 
			// cmbNd
			// 
			this.cmbNd.EditValue = "";
			this.cmbNd.EnterMoveNextControl = true;
			this.cmbNd.Location = new System.Drawing.Point(88, 32);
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
																  "2015"});
			this.cmbNd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmbNd.Size = new System.Drawing.Size(108, 21);
			this.cmbNd.TabIndex = 1;
			this.cmbNd.SelectedIndexChanged += new System.EventHandler(this.cmbNd_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(40, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "年度：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btePath
			// 
			this.btePath.EditValue = "";
			this.btePath.EnterMoveNextControl = true;
			this.btePath.Location = new System.Drawing.Point(40, 112);
			this.btePath.Name = "btePath";
			this.btePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.btePath.Properties.ReadOnly = true;
			this.btePath.Size = new System.Drawing.Size(272, 21);
			this.btePath.TabIndex = 5;
			this.btePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btePath_ButtonClick);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "数据导出路径：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splBtn_qd
			// 
			this.splBtn_qd.Location = new System.Drawing.Point(56, 155);
			this.splBtn_qd.Name = "splBtn_qd";
			this.splBtn_qd.Size = new System.Drawing.Size(75, 25);
			this.splBtn_qd.TabIndex = 6;
			this.splBtn_qd.Text = "确定";
			this.splBtn_qd.Click += new System.EventHandler(this.splBtn_qd_Click);
			// 
			// splBtn_qx
			// 
			this.splBtn_qx.Location = new System.Drawing.Point(192, 155);
			this.splBtn_qx.Name = "splBtn_qx";
			this.splBtn_qx.Size = new System.Drawing.Size(75, 25);
			this.splBtn_qx.TabIndex = 7;
			this.splBtn_qx.Text = "取消";
			this.splBtn_qx.Click += new System.EventHandler(this.splBtn_qx_Click);
			// 
			// FrmJtbbExp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(328, 198);
			this.Controls.Add(this.splBtn_qx);
			this.Controls.Add(this.splBtn_qd);
			this.Controls.Add(this.btePath);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmJtbbExp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "集团报表导出";
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btePath.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region 检查数据库
		private void CheckDB()
		{
			string strTemplate = strPath + @"\DB\JtbbExport.mdb"; 

			// Removing and recreating Temp clears files left by an earlier export before the
			// template is copied in.
			if(Directory.Exists(strPath + @"\DBExport\Temp"))
			{
				Directory.Delete(strPath + @"\DBExport\Temp",true);
				Directory.CreateDirectory(strPath + @"\DBExport\Temp");
			}
			else
				Directory.CreateDirectory(strPath + @"\DBExport\Temp");

			File.Copy(strTemplate,strDBPath,true);
		}
		#endregion

		#region 导出文件的名称
		/// <summary>导出文件的名称</summary>
		private string ExportName()
		{
			string strfilename;

			// The name joins the year text with the enterprise codes, e.g. "Jtbb2009" followed by
			// gstrEntpCode and gstrQyzdm.
			strfilename = "Jtbb" + cmbNd.Text.PadLeft(4,'0');
			strfilename = strfilename + Global.gstrEntpCode + Global.gstrQyzdm;

			return strfilename;
		}
		#endregion

		#region 数据导出
		private void ExportData()
		{
			SparkSoft.Data.DBOperator DBOp;
			string strConnExport;
			int nyear;
			string strSql;

			strConnExport = ConfigurationSettings.AppSettings["ConnExport"] + @"Temp\" + Global.gstrEntpCode + Global.gstrQyzdm + ".mdb";
			DBOp = SparkSoft.Data.DBOperatorFactory.GetDBOperator(strConnExport);
			try
			{
				DBOp.Open();
			}
			catch
			{
				DBOp.Close();
				Directory.Delete(strPath + @"\DBExport\Temp",true);
				MessageBox.Show("导出数据库连接出错！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			//清空数据
			try
			{
				// Empties the template's jtcyqkb table so the copy holds only the rows inserted
				// below.
				DBOp.ExeSql("DELETE FROM jtcyqkb   ");
			}
			catch
			{
				DBOp.Close();
				Directory.Delete(strPath + @"\DBExport\Temp",true);
				MessageBox.Show("导出数据库删除数据出错！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			DBOp.Close();

			nyear = Convert.ToInt32(cmbNd.Text);
			// Access SQL "INSERT ... IN 'file'" writes into the external temp database through the
			// main connection; single quotes are doubled in both literals.
			strSql = "INSERT INTO jtcyqkb IN '" + strDBPath.Replace("'", "''") + "' " +
				"SELECT * FROM jtcyqkb " +
				"WHERE p_qyid = '" + (Global.gstrQydm + "").Replace("'", "''") + "' AND p_nd = " + nyear;
				
			#region 导出数据
			DBOp.Close();
			try
			{
				Global.ConnTjbb.ExeSql(strSql);

				FastZip fz = new FastZip();
				// Recursion is on, but the file filter is the database name, so only the mdb is
				// packed; the zip is written inside Temp itself.
				fz.CreateZip(strPath + @"\DBExport\Temp\" + ExportName() + ".zip",Directory.GetParent(strDBPath).ToString(),true,Global.gstrEntpCode + Global.gstrQyzdm + ".mdb");

				//文件是否存在
				if(File.Exists(btePath.Text))
				{			
					DialogResult result = MessageBox.Show("导出文件已经存在，是否覆盖?","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					// Answering No copies nothing and leaves the form open; Temp is still deleted
					// below.
					if(result == DialogResult.Yes)
					{
						File.Copy(strPath + @"\DBExport\Temp\" + ExportName() + ".zip",btePath.Text,true);
						MessageBox.Show("数据导出成功，路径是 ：\n" + btePath.Text,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this.Close();
					}
				}
				else
				{
					File.Copy(strPath + @"\DBExport\Temp\" + ExportName() + ".zip", btePath.Text, true);
					MessageBox.Show("数据导出成功，路径是 ：\n"+btePath.Text,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.Close();
				}

				Directory.Delete(strPath + @"\DBExport\Temp",true);
			}
			catch
			{
				// A failure in the insert, zip or copy step also removes Temp.
				Directory.Delete(strPath + @"\DBExport\Temp",true);
				MessageBox.Show("导出数据出错！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			#endregion
		}
		#endregion

		private void splBtn_qd_Click(object sender, System.EventArgs e)
		{
			if(cmbNd.Text == string.Empty) 
			{
				MessageBox.Show("请选择年份","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			//查集团成员情况表是否编制
			string strdm = Global.ConnTjbb.ExeSqlForString("SELECT p_qydm FROM jtcyqkb "
				+ "WHERE p_qyid = '"+ (Global.gstrQydm + "").Replace("'", "''") +"' AND p_nd = " + Convert.ToInt32(cmbNd.Text) );
			// An empty result is taken to mean the member table has no row for this enterprise and
			// year.
			if(strdm.Length == 0) 
			{
				MessageBox.Show("请先完成集团成员情况表再导出！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			CheckDB();
			ExportData();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void splBtn_qx_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmbNd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Resets the path to the startup DBExport folder, replacing any folder picked earlier.
			btePath.Text = Application.StartupPath + @"\DBExport\" + ExportName() + ".zip";
		}

		private void btePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			if(fbd.ShowDialog() == DialogResult.OK)
				btePath.Text = fbd.SelectedPath + "\\" + ExportName() + ".zip";
		}				
	}
}
