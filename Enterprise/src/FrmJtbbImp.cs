/*
 * Imports member-enterprise report data into the main statistics database from Access .mdb files,
 * picked directly or packed inside .zip files. Picking files through the path editor's button
 * enables OK. OK stages each file as a database in a temp folder and checks that it holds exactly
 * one jtcyqkb row. A file that passes replaces that enterprise-and-year row in Global.ConnTjbb,
 * and the enterprise's rows for the following years are then created or refreshed. strInfo carries
 * the checked row's id and year from the check to the import steps, so each check has to run just
 * before that file's import.
 */
namespace Enterprise
{
	using System;
	using System.IO;
	using System.Data;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraEditors.Controls;
	using SparkSoft.Data;
	using SparkSoft.Security;
	using ICSharpCode.SharpZipLib.Zip;

	public class FrmJtbbImp : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.RadioGroup rdoGroup;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ButtonEdit btePath;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Full paths from the last accepted file dialog. A cancelled dialog leaves them as they
		/// were, and they are always set before OK can be pressed, since OK is enabled only by an
		/// accepted dialog.
		/// </summary>
		private string[] strFileName;
		/// <summary>
		/// Chooses single or multiple selection in the dialog; the button handler sets it to false
		/// through the hidden radio group.
		/// </summary>
		private bool bOneByOne = true;
		/// <summary>
		/// Connection to the staged file being checked; it is replaced on each check.
		/// </summary>
		private SparkSoft.Data.DBOperator DBCheck;
		private string strPath = string.Empty;
		/// <summary>
		/// Enterprise id (p_qyid) and year (p_nd) of the last file that passed ConAndChkDB; a
		/// failed check leaves the previous values here.
		/// </summary>
		private string[] strInfo = new string[2];
		private DevExpress.XtraEditors.SimpleButton splBtn_qx;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmJtbbImp()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The packages are copied into DBImport\Temp, which the import empties afterwards; the
			// files the user keeps in DBImport, where the dialog opens, stay as they are.
			strPath = Application.StartupPath + "\\DBImport\\Temp\\";
			btePath.Text = Application.StartupPath + "\\DBImport\\";
			btnOK.Enabled = false;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Enterprise.FrmJtbbImp));
			this.rdoGroup = new DevExpress.XtraEditors.RadioGroup();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btePath = new DevExpress.XtraEditors.ButtonEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.splBtn_qx = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.rdoGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btePath.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// rdoGroup
			// 
			this.rdoGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.rdoGroup.Location = new System.Drawing.Point(0, 0);
			this.rdoGroup.Name = "rdoGroup";
			this.rdoGroup.Properties.Columns = 2;
			this.rdoGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																											 new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "逐一导入"),
																											 new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "全部导入")});
			this.rdoGroup.Size = new System.Drawing.Size(306, 80);
			this.rdoGroup.TabIndex = 5;
			this.rdoGroup.Visible = false;
			this.rdoGroup.SelectedIndexChanged += new System.EventHandler(this.rdoGroup_SelectedIndexChanged);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btePath);
			this.panelControl1.Controls.Add(this.label3);
			this.panelControl1.Location = new System.Drawing.Point(-31, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(382, 104);
			this.panelControl1.TabIndex = 6;
			this.panelControl1.Text = "panelControl1";
			// 
			// btePath
			// 
			this.btePath.EditValue = "";
			this.btePath.EnterMoveNextControl = true;
			this.btePath.Location = new System.Drawing.Point(56, 51);
			this.btePath.Name = "btePath";
			this.btePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.btePath.Properties.ReadOnly = true;
			this.btePath.Size = new System.Drawing.Size(272, 21);
			this.btePath.TabIndex = 3;
			this.btePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btePath_ButtonClick);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(40, 17);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 25);
			this.label3.TabIndex = 0;
			this.label3.Text = "数据导入路径：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;			
			// 
			// splBtn_qx
			// 
			this.splBtn_qx.Location = new System.Drawing.Point(184, 120);
			this.splBtn_qx.Name = "splBtn_qx";
			this.splBtn_qx.Size = new System.Drawing.Size(75, 26);
			this.splBtn_qx.TabIndex = 9;
			this.splBtn_qx.Text = "取消";
			this.splBtn_qx.Click += new System.EventHandler(this.splBtn_qx_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(48, 120);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 26);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FrmJtbbImp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(306, 168);
			this.Controls.Add(this.splBtn_qx);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.rdoGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmJtbbImp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "成员企业导入";
			((System.ComponentModel.ISupportInitialize)(this.rdoGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btePath.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. it's becomes
		/// it''s; null passes through, and string concatenation then adds nothing.
		/// </summary>
		private static string Quote(string value)
		{
			if (value == null)
				return value;
			return value.Replace("'", "''");
		}

		private void DisplayFileName(bool argOneByOne)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.RestoreDirectory = true;
			dlg.DefaultExt = "*.zip";
			dlg.Filter = "Documents (*.zip)|*.zip| (*.mdb)|*.mdb";
			dlg.InitialDirectory = btePath.Text;
			if (argOneByOne)
			{
				DialogResult result = dlg.ShowDialog();
				if (result == DialogResult.OK)
				{
					btePath.Text = dlg.FileName;
					this.strFileName = dlg.FileNames;
					btnOK.Enabled = true;
				}
			}
				//多选
			else
			{
				dlg.Multiselect = true;
				DialogResult result = dlg.ShowDialog();
				if (result == DialogResult.OK )
				{
					btePath.Text = dlg.FileName;
					this.strFileName = dlg.FileNames;
					btnOK.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Stages each selected file as a .mdb in strPath and returns one path per input, in input
		/// order. A zip is extracted into a Temp subfolder; the first .mdb at the subfolder's top
		/// level is copied out and the subfolder removed, so nested folders in the zip are not
		/// searched. Entries for files that are neither .zip nor .mdb stay null. Copies overwrite,
		/// so inputs whose databases share a name end on one path holding the later copy.
		/// </summary>
		private string[] CopyFile(string[] argFileNames)
		{
			int intLength = argFileNames.Length;
			string[] strFilePath = new string[intLength];
			// Creating a directory that already exists does nothing, so repeated imports reuse it.
			Directory.CreateDirectory(strPath);
			for(int i = 0; i < intLength; i ++)
			{
				FileInfo fInfo = new FileInfo(argFileNames[i]);
				if(fInfo.Extension.ToLower() == ".zip")
				{
					FastZip fz = new FastZip();
					fz.ExtractZip(argFileNames[i],strPath + "Temp\\",null);
					// A zip that holds no database keeps its own name, which fails the check below.
					strFilePath[i] = strPath + fInfo.Name;
					if(Directory.GetFiles(strPath + "Temp\\","*.mdb").Length > 0)
					{
						FileInfo mdbInfo = new FileInfo(Directory.GetFiles(strPath + "Temp\\","*.mdb")[0]);
						File.Copy(Directory.GetFiles(strPath + "Temp\\","*.mdb")[0],strPath + mdbInfo.Name,true);
						strFilePath[i] = strPath + mdbInfo.Name;
					}
					Directory.Delete(strPath + "Temp\\",true);
				}
				else if(fInfo.Extension.ToLower() == ".mdb")
				{
					strFilePath[i] = strPath + fInfo.Name;
					File.Copy(argFileNames[i],strFilePath[i],true);
				}
			}
			return strFilePath;
		}
		/// <summary>
		/// Opens the staged file through the Jet OLE DB provider and returns true only when its
		/// jtcyqkb table can be read and has exactly one row, storing that row's p_qyid and p_nd in
		/// strInfo. A failure to open or query gives false, as do zero rows or several.
		/// </summary>
		private bool ConAndChkDB(string argFile,int argIndex)
		{
			string strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= ";

			try
			{
				DBCheck = DBOperatorFactory.GetDBOperator(strConn + argFile);
				DBCheck.Open();
			}
			catch
			{
				return false;
			}

			DataSet ds = null;
			try
			{
				ds = DBCheck.ExeSqlForDataSet("SELECT * FROM jtcyqkb ", "jtcyqkb");
			}
			catch
			{
				return false;
			}
			finally
			{
				// Runs on every path, including a failed query, before the row count is read.
				DBCheck.Close();
			}

			if(ds.Tables["jtcyqkb"].Rows.Count <= 0)
				return false;

			else if(ds.Tables["jtcyqkb"].Rows.Count == 1)
			{
				strInfo[0] = ds.Tables["jtcyqkb"].Rows[0]["p_qyid"].ToString();
				strInfo[1] = ds.Tables["jtcyqkb"].Rows[0]["p_nd"].ToString();
				DBCheck.Close();
				return true;
			}
			// A member's package holds its one row of the year.
			else
				return false;
		}
		/// <summary>
		/// Removes the enterprise's existing row for that year from the main database so the INSERT
		/// that follows does not duplicate it; a database error is only shown, and the import goes
		/// on.
		/// </summary>
		private void DeleteData(string argFile,string argQydm,int argNd)
		{
			string strSql ;
			strSql = " DELETE FROM jtcyqkb WHERE p_qyid = '" + Quote(argQydm) + "' AND p_nd = " + argNd + "";
			try
			{
				Global.ConnTjbb.ExeSql(strSql);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}
		private void btePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Index 1 makes the change handler clear bOneByOne, so the dialog below allows
			// selecting several files.
			rdoGroup.SelectedIndex = 1;
			DisplayFileName(bOneByOne);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ImportAllData();
		}
		
		/// <summary>
		/// Each staged file that passes the check goes through delete, insert, relabel and
		/// later-year steps against Global.ConnTjbb; each one that fails is recorded in strErr.
		/// </summary>
		private void ImportAllData()
		{
			
			this.Cursor = Cursors.WaitCursor;
			string[] strInputFile = CopyFile(strFileName);
			string[] strErr = new string[strInputFile.Length];
			for(int i = 0; i < strInputFile.Length ; i ++)
			{
				if(ConAndChkDB(strInputFile[i],i))
				{
					DeleteData(strInputFile[i],strInfo[0],Convert.ToInt32(strInfo[1]));
					// The IN clause reads jtcyqkb straight from the staged file, so every column
					// of that table is appended to the main table, which must match it column for
					// column.
					Global.ConnTjbb.ExeSql("INSERT INTO jtcyqkb " +
						" SELECT * FROM jtcyqkb " + 
						"   IN  '" + Quote(strInputFile[i]) + "'");

					// Stamps the imported row with Global.gstrQydm, replacing the code the file
					// carried.
					Global.ConnTjbb.ExeSql("UPDATE jtcyqkb SET p_qydm = '" + Quote(Global.gstrQydm) +
						"' WHERE p_qyid = '" + Quote(strInfo[0]) +
						"' AND p_nd = " + strInfo[1] +" ");
					// ds ends up with two tables: jtcyqkb, the enterprise's rows for later years,
					// and table, the row just imported, which feeds both branches below.
					string strSql = "SELECT * FROM jtcyqkb WHERE p_nd > " + strInfo[1] + " AND p_qyid = '" + Quote(strInfo[0]) + "' ";
					DataSet ds = Global.ConnTjbb.ExeSqlForDataSet(strSql,"jtcyqkb");

					strSql = "SELECT * FROM jtcyqkb WHERE p_nd = " + strInfo[1] + " AND p_qyid = '" + Quote(strInfo[0]) + "' ";
					
					Global.ConnTjbb.AddTableToDataSet(strSql,"table",ds);
					if(ds.Tables["jtcyqkb"].Rows.Count == 0)
					{
						// With no later years present, one row is made per year from the next year
						// to 2015 inclusive, copying identity and contact fields from the imported
						// row; e.g. year 2012 gives rows for 2013, 2014 and 2015, and 2015 or
						// later gives none.
						for(int j = (Convert.ToInt32(strInfo[1]) + 1); j <= 2015; j ++)
						{
							DataRow dr = ds.Tables["jtcyqkb"].NewRow();
							dr["p_nd"] = j;
							dr["p_qydm"] = ds.Tables["table"].Rows[0]["p_qydm"].ToString();
							dr["EntpCode"] = ds.Tables["table"].Rows[0]["EntpCode"].ToString();
							dr["p_qyid"] = ds.Tables["table"].Rows[0]["p_qyid"].ToString();
							dr["qymc"] = ds.Tables["table"].Rows[0]["qymc"].ToString();
							dr["qyfrdm"] = ds.Tables["table"].Rows[0]["qyfrdm"].ToString();
							dr["frxm"] = ds.Tables["table"].Rows[0]["frxm"].ToString();
							dr["ssqx_com"] = ds.Tables["table"].Rows[0]["ssqx_com"].ToString();
							dr["dh"] = ds.Tables["table"].Rows[0]["dh"].ToString();
							dr["yb"] = ds.Tables["table"].Rows[0]["yb"].ToString();
							dr["xhydm_com"] = ds.Tables["table"].Rows[0]["xhydm_com"].ToString();
							dr["zjlxm"] = ds.Tables["table"].Rows[0]["zjlxm"].ToString();
							dr["dwfzr"] = ds.Tables["table"].Rows[0]["dwfzr"].ToString();
							dr["tjfzr"] = ds.Tables["table"].Rows[0]["tjfzr"].ToString();
							dr["cwfzr"] = ds.Tables["table"].Rows[0]["cwfzr"].ToString();
							dr["tbr"] = ds.Tables["table"].Rows[0]["tbr"].ToString();
							dr["tbrdh"] = ds.Tables["table"].Rows[0]["tbrdh"].ToString();
							dr["sfjzyqy"] = ds.Tables["table"].Rows[0]["sfjzyqy"].ToString();
							dr["zycpmc1"] = ds.Tables["table"].Rows[0]["zycpmc1"].ToString();
							dr["jldw1"] = ds.Tables["table"].Rows[0]["jldw1"].ToString();
							dr["zycpmc2"] = ds.Tables["table"].Rows[0]["zycpmc2"].ToString();
							dr["jldw2"] = ds.Tables["table"].Rows[0]["jldw2"].ToString();
							dr["zycpmc3"] = ds.Tables["table"].Rows[0]["zycpmc3"].ToString();
							dr["jldw3"] = ds.Tables["table"].Rows[0]["jldw3"].ToString();
							ds.Tables["jtcyqkb"].Rows.Add(dr);
						}
						// The WHERE 1 = 2 query selects no rows and only describes the table; the
						// rows added to ds above are the ones passed for saving.
						Global.ConnTjbb.Update("SELECT * FROM jtcyqkb WHERE 1 = 2","jtcyqkb",ds);
					}
					else
					{
						// Later years already exist, so their descriptive fields are overwritten
						// with this year's values, and their other columns are left as they are.
						strSql = "UPDATE jtcyqkb SET qymc = '" + Quote(ds.Tables["table"].Rows[0]["qymc"].ToString()) +
							"', qyfrdm = '" + Quote(ds.Tables["table"].Rows[0]["qyfrdm"].ToString()) +
							"',  frxm = '" + Quote(ds.Tables["table"].Rows[0]["frxm"].ToString()) +
							"', ssqx_com = '" + Quote(ds.Tables["table"].Rows[0]["ssqx_com"].ToString()) +
							"',  dh = '" + Quote(ds.Tables["table"].Rows[0]["dh"].ToString()) +
							"', yb = '" + Quote(ds.Tables["table"].Rows[0]["yb"].ToString()) +
							"',  zycpmc1 = '" + Quote(ds.Tables["table"].Rows[0]["zycpmc1"].ToString()) +
							"', jldw1 = '" + Quote(ds.Tables["table"].Rows[0]["jldw1"].ToString()) +
							"',  zycpmc2 = '" + Quote(ds.Tables["table"].Rows[0]["zycpmc2"].ToString()) +
							"', jldw2 = '" + Quote(ds.Tables["table"].Rows[0]["jldw2"].ToString()) +
							"',  zycpmc3 = '" + Quote(ds.Tables["table"].Rows[0]["zycpmc3"].ToString()) +
							"', jldw3 = '" + Quote(ds.Tables["table"].Rows[0]["jldw3"].ToString()) +
							"',  xhydm_com = '" + Quote(ds.Tables["table"].Rows[0]["xhydm_com"].ToString()) +
							"', zjlxm = '" + Quote(ds.Tables["table"].Rows[0]["zjlxm"].ToString()) +
							"',  dwfzr = '" + Quote(ds.Tables["table"].Rows[0]["dwfzr"].ToString()) +
							"', tjfzr = '" + Quote(ds.Tables["table"].Rows[0]["tjfzr"].ToString()) +
							"',  cwfzr = '" + Quote(ds.Tables["table"].Rows[0]["cwfzr"].ToString()) +
							"', tbr = '" + Quote(ds.Tables["table"].Rows[0]["tbr"].ToString()) +
							"',  djzclx_com = '" + Quote(ds.Tables["table"].Rows[0]["djzclx_com"].ToString()) +
							"', jrjtnf = '" + Quote(ds.Tables["table"].Rows[0]["jrjtnf"].ToString()) +
							"', tbrdh = '" + Quote(ds.Tables["table"].Rows[0]["tbrdh"].ToString()) +
							"' WHERE p_nd > " + strInfo[1] +
							" AND p_qyid = '" + Quote(strInfo[0]) + "'  ";
						Global.ConnTjbb.ExeSql(strSql);
					}
					strErr[i] = string.Empty;
				}
				else
				{
					// Records the staged path minus its four-character extension, e.g.
					// ...\Temp\abc.mdb becomes ...\Temp\abc; continue skips the per-file delete,
					// and the folder wipe below removes the file.
					strErr[i] = strInputFile[i].Substring(0,strInputFile[i].Length - 4);
					continue;
				}
				try
				{
					// Errors are ignored here, because the whole folder is removed after the loop.
					File.Delete(strInputFile[i]);
				}
				catch
				{}
			}
			try
			{
				// Deleting and recreating the folder leaves strPath empty for the next import;
				// failures, such as a file still in use, are ignored.
				Directory.Delete(strPath,true);
				Directory.CreateDirectory(strPath);
			}
			catch{}
			string strError = string.Empty;
			// Each non-empty entry marks a failed file, listed on its own line with a trailing
			// comma.
			for(int i = 0;i < strErr.Length;i ++)
				if(strErr[i] != string.Empty)
					strError = strError + strErr[i] + ",\n";
			// The form closes only when every file was imported; otherwise it stays open after
			// listing the failures.
			if(strError == string.Empty)
			{
				MessageBox.Show("数据导入成功", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.Close();
			}
			else
				MessageBox.Show("数据导入出现问题有：\n" + strError +"\n没有导入成功","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			this.Cursor = Cursors.Default;
		}

		private void splBtn_qx_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void rdoGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 means one file at a time and 1 means several; any other index leaves the
			// mode unchanged.
			if(rdoGroup.SelectedIndex == 0)
				bOneByOne = true;
			else if(rdoGroup.SelectedIndex == 1)
				bOneByOne = false;
		}
	}
}
