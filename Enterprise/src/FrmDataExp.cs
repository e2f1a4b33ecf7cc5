/*
 * Exports one year of the current sub-enterprise's data into a copy of the DBExport.mdb template
 * and zips it. The constructor fills the year list from d_nd, picks a default year and derives the
 * output path; changing the year or picking a folder rebuilds that path. Confirming runs CheckDB,
 * which prepares DBExport\Temp, then ExportData. ExportData writes the log row, copies rows with
 * INSERT ... IN queries on the main connection, zips the copy and copies the zip to the chosen
 * path, deleting Temp on each of its exit paths.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using SparkSoft.Data;

namespace Enterprise
{
	/// <summary>
	/// 数据导出（子企业导出数据交总公司导入，模态）：把本子企业所选年度的工程库、房开表写入
	/// DB\DBExport.mdb 的副本，连同导出记录 DBExportLog 压缩成 zip，供总公司“数据导入”读入。
	/// </summary>
	public class FrmDataExp : DevExpress.XtraEditors.XtraForm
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
		string strDBPath		= Application.StartupPath + @"\DBExport\Temp\" + Global.gstrEntpCode + Global.gstrQyzdm + ".mdb";

		public FrmDataExp()
		{
			InitializeComponent();

			// 初始化年度下拉框：年度表 d_nd，默认上一年度，12 月时为本年
			DataSet dsNd = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd", "nd");
			foreach (DataRow dr in dsNd.Tables["nd"].Rows)
				cmbNd.Properties.Items.Add(dr["nd"].ToString());
			// In months 1 to 11 the default is the previous year, in month 12 the current one; the
			// value is set as text whether or not d_nd lists it.
			if (Global.giStatMonth < 12)
				cmbNd.Text = Convert.ToString(Global.giStatYear - 1);
			else
				cmbNd.Text = Global.giStatYear.ToString();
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
			// FrmDataExp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(328, 198);
			this.Controls.Add(this.splBtn_qx);
			this.Controls.Add(this.splBtn_qd);
			this.Controls.Add(this.btePath);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmDataExp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据导出";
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
			// 每次导出前重建临时目录，再复制空的导出模板
			if(Directory.Exists(strPath + @"\DBExport\Temp"))
				Directory.Delete(strPath + @"\DBExport\Temp",true);
			Directory.CreateDirectory(strPath + @"\DBExport\Temp");
			File.Copy(strPath + @"\DB\DBExport.mdb",strDBPath,true);
		}
		#endregion

		#region 导出文件的名称
		/// <summary>导出文件的名称</summary>
		private string ExportName()
		{
			// Example: a year of "2023" is used as is, giving Sjdc2023 followed by the enterprise
			// code and sub-code; PadLeft only affects year text shorter than four characters.
			return "Sjdc" + cmbNd.Text.PadLeft(4,'0') + Global.gstrEntpCode + Global.gstrQyzdm;
		}
		#endregion

		#region 数据导出
		private void ExportData()
		{
			int nyear = Convert.ToInt32(cmbNd.Text);
			// Doubling single quotes keeps a path that contains ' from ending the quoted IN clause
			// early.
			string strFile = strDBPath.Replace("'", "''");

			// 导出记录：数据导入据此核对企业代码，并取子企业代码、年度与名称
			DBOperator dbExport = DBOperatorFactory.GetDBOperator("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDBPath);
			try
			{
				dbExport.Open();
				dbExport.ExeSql("DELETE FROM DBExportLog");
				dbExport.ExeSql("INSERT INTO DBExportLog (p_qydm, p_qyzdm, p_nd, zqymc) VALUES (?, ?, ?, ?)",
					Global.gstrQydm, Global.gstrQyzdm, nyear, Global.gstrQymc);
			}
			catch
			{
				// On failure the log connection is closed and Temp removed before returning, so
				// nothing is exported without a log row.
				dbExport.Close();
				Directory.Delete(strPath + @"\DBExport\Temp",true);
				MessageBox.Show("导出数据库连接出错！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			dbExport.Close();

			// 本子企业在该年度仍在施工（竣工年度不早于该年）的工程，及其全部月度产值与结算；
			// 房开表按企业、子企业、年度，与数据导入删除旧数据的条件相同
			string[] strTables = { "gck", "gck_jw" };
			try
			{
				foreach (string strGck in strTables)
				{
					// Substring(3) gives "" for gck and "_jw" for gck_jw, pairing each project
					// table with gcjssr/gczyqk or with gcjssr_jw/gczyqk_jw.
					string strSuffix = strGck.Substring(3);
					Global.ConnTjbb.ExeSql("INSERT INTO " + strGck + " IN '" + strFile + "' SELECT * FROM " + strGck
						+ " WHERE p_qyzdm = ? AND YEAR(jgrq_hide) >= ?", Global.gstrQyzdm, nyear);
					// The child tables are filtered by project numbers read back from the export
					// file, so this step must follow the project insert of the same pass.
					foreach (string strTable in new string[] { "gcjssr" + strSuffix, "gczyqk" + strSuffix })
						Global.ConnTjbb.ExeSql("INSERT INTO " + strTable + " IN '" + strFile + "' SELECT * FROM " + strTable
							+ " WHERE p_gcbh IN (SELECT p_gcbh FROM " + strGck + " IN '" + strFile + "')");
				}
				foreach (string strTable in new string[] { "fk1", "fk2" })
					Global.ConnTjbb.ExeSql("INSERT INTO " + strTable + " IN '" + strFile + "' SELECT * FROM " + strTable
						+ " WHERE p_qydm = ? AND p_qyzdm = ? AND p_nd = ?", Global.gstrQydm, Global.gstrQyzdm, nyear);

				FastZip fz = new FastZip();
				// FastZip is given the Temp folder with recursion off and the .mdb name as file
				// filter, so the zip holds only the database; the zip is written inside Temp
				// first.
				fz.CreateZip(strPath + @"\DBExport\Temp\" + ExportName() + ".zip",Directory.GetParent(strDBPath).ToString(),false,Path.GetFileName(strDBPath));

				//文件是否存在
				if(!File.Exists(btePath.Text) || MessageBox.Show("导出文件已经存在，是否覆盖?","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
				{
					File.Copy(strPath + @"\DBExport\Temp\" + ExportName() + ".zip",btePath.Text,true);
					MessageBox.Show("数据导出成功，路径是 ：\n" + btePath.Text,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.Close();
				}
				Directory.Delete(strPath + @"\DBExport\Temp",true);
			}
			catch
			{
				Directory.Delete(strPath + @"\DBExport\Temp",true);
				MessageBox.Show("导出数据出错！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		#endregion

		private void splBtn_qd_Click(object sender, System.EventArgs e)
		{
			// An empty year is refused before CheckDB touches Temp; ExportData converts the year
			// text with Convert.ToInt32.
			if(cmbNd.Text == string.Empty) 
			{
				MessageBox.Show("请选择年份","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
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
			// This resets the path to the default DBExport folder even if another folder was
			// chosen earlier.
			btePath.Text = Application.StartupPath + @"\DBExport\" + ExportName() + ".zip";
		}

		private void btePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			// Only the folder is chosen here; the file name always comes from ExportName.
			if(fbd.ShowDialog() == DialogResult.OK)
				btePath.Text = fbd.SelectedPath + "\\" + ExportName() + ".zip";
		}
	}
}
