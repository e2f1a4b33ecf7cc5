/*
 * Imports data packages chosen by the user into the database behind Global.ConnTjbb. The path
 * button opens a multi-select dialog for .zip or .mdb files and enables OK. OK first copies each
 * .mdb, or the first .mdb inside each .zip, into the form's temp folder. A copy is accepted only
 * if its DBExportLog table names the current unit. For an accepted copy, overlapping local rows
 * are deleted, the sub-unit record in zqyk is added or renamed, and the package's eight tables are
 * inserted. The log fields pass between these steps through the shared strInfo array, and failed
 * packages are listed together in one message at the end.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SparkSoft.Windows;
using SparkSoft.Data;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 数据导入
	/// </summary>
    
	public class FrmDataImp : DevExpress.XtraEditors.XtraForm
	{
		#region 自动编写
        /// <summary>
        /// Holds the paths chosen in the dialog. DisplayFileName sets it and ImportAllData reads
        /// it, which is why OK stays disabled until it is filled.
        /// </summary>
        private string[] strFileName;
        /// <summary>
        /// Selects single or multi-select picking in DisplayFileName, and only
        /// rdoGroup_SelectedIndexChanged changes it.
        /// </summary>
        private bool bOneByOne = true;
        private string strPath = string.Empty;
        /// <summary>
        /// Holds the export-log fields of the last accepted package: [0] p_qydm, [1] p_qyzdm, [2]
        /// p_nd, [3] zqymc. ConAndChkDB writes it only when it returns true, and ImportAllData
        /// reads it straight after that call.
        /// </summary>
        string[] strInfo = new string[4];
        /// <summary>
        /// The connection to the package being checked, replaced on every ConAndChkDB call.
        /// </summary>
        private SparkSoft.Data.DBOperator DBCheck;
        
		private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ButtonEdit btePath;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Hidden in the designer, so its selection changes only through code in
        /// btePath_ButtonClick.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rdoGroup;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.ProgressBarControl progressCtr;
		private System.Windows.Forms.Label lbHint;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmDataImp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The trailing backslash is required because file names are appended directly to this
			// path. The packages are copied into DBImport\Temp, which the import empties afterwards;
			// the files the user keeps in DBImport, where the dialog opens, stay as they are.
			strPath = Application.StartupPath + "\\DBImport\\Temp\\";
			this.btePath.Text = Application.StartupPath + "\\DBImport\\";
            // OK starts disabled because ImportAllData needs strFileName, which is filled only
            // once a file has been picked.
            this.btnOK.Enabled = false;
		}
		
		/// <summary>
		/// Clean up any resources being used.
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmDataImp));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btePath = new DevExpress.XtraEditors.ButtonEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.rdoGroup = new DevExpress.XtraEditors.RadioGroup();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.progressCtr = new DevExpress.XtraEditors.ProgressBarControl();
            this.lbHint = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressCtr.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btePath);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Location = new System.Drawing.Point(0, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(382, 96);
            this.panelControl1.TabIndex = 2;
            this.panelControl1.Text = "panelControl1";
            // 
            // btePath
            // 
            this.btePath.EditValue = "";
            this.btePath.EnterMoveNextControl = true;
            this.btePath.Location = new System.Drawing.Point(32, 52);
            this.btePath.Name = "btePath";
            this.btePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btePath.Properties.ReadOnly = true;
            this.btePath.Size = new System.Drawing.Size(280, 21);
            this.btePath.TabIndex = 3;
            this.btePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btePath_ButtonClick);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "数据导入路径：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdoGroup
            // 
            this.rdoGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoGroup.Location = new System.Drawing.Point(0, 0);
            this.rdoGroup.Name = "rdoGroup";
            this.rdoGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "逐一导入"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "全部导入")});
            this.rdoGroup.Size = new System.Drawing.Size(318, 4);
            this.rdoGroup.TabIndex = 4;
            this.rdoGroup.Visible = false;
            this.rdoGroup.SelectedIndexChanged += new System.EventHandler(this.rdoGroup_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(72, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确认";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // progressCtr
            // 
            this.progressCtr.Location = new System.Drawing.Point(0, 144);
            this.progressCtr.Name = "progressCtr";
            this.progressCtr.Size = new System.Drawing.Size(132, 20);
            this.progressCtr.TabIndex = 8;
            this.progressCtr.TabStop = false;
            // 
            // lbHint
            // 
            this.lbHint.Location = new System.Drawing.Point(144, 148);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new System.Drawing.Size(172, 16);
            this.lbHint.TabIndex = 9;
            this.lbHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmDataImp
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(318, 168);
            this.Controls.Add(this.lbHint);
            this.Controls.Add(this.progressCtr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rdoGroup);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Liquid Sky";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDataImp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据导入";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressCtr.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region 私有函数
		/// <summary>
		/// 展示文件名
		/// </summary>
		private void DisplayFileName(bool argOneByOne)
		{

			// The filter offers .zip and .mdb as two separate choices, and RestoreDirectory puts
			// the process's current directory back after the dialog closes.
			OpenFileDialog ofdlg = new OpenFileDialog() ;
			ofdlg.RestoreDirectory = true;
			ofdlg.DefaultExt="*.zip";
			ofdlg.Filter = "Documents (*.zip)|*.zip| (*.mdb)|*.mdb";
			ofdlg.InitialDirectory = this.btePath .Text ;
			if (argOneByOne)
			{
				DialogResult dr=ofdlg.ShowDialog();
				if(dr==DialogResult.OK)
				{
					// Only the first selected path is shown in the box, while every selection is
					// kept in strFileName. Cancelling leaves both of these, and the state of OK,
					// as they were.
					this.btePath.Text=ofdlg.FileName;
					strFileName=ofdlg.FileNames;
					this.btnOK.Enabled = true;
				}

			}
			else
			{
				// This line is the only difference between the two branches.
				ofdlg.Multiselect = true;
				DialogResult dr=ofdlg.ShowDialog();
				if(dr==DialogResult.OK)
				{
					this.btePath.Text=ofdlg.FileName;
					strFileName=ofdlg.FileNames;
					this.btnOK.Enabled = true;
				}

			}
		}
		/// <summary>
		/// 复制文件
		/// </summary>
		private string[] CopyFile(string[] argFileNames)
		{
			
			// The result runs parallel to the input: entry j is the local .mdb for input j, or the
			// input path itself when a zip holds no .mdb.
			string[] strFileNames = new string[argFileNames.Length];
			System.IO.Directory.CreateDirectory(strPath);
            for (int j = 0; j < argFileNames.Length; j++)
			{
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(argFileNames[j]);
                if (fileInfo.Extension.ToLower() == ".zip")
                {
                    ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                    // Extracts into a Temp subfolder of strPath, that is DBImport\Temp\Temp\, kept
                    // apart from the .mdb files already gathered in strPath.
                    fastZip.ExtractZip(argFileNames[j], strPath + "Temp\\", null);
                    // The first .mdb in Temp is moved up into the import folder, and Temp is deleted
                    // afterwards so the next archive's search finds only its own files. A zip with no
                    // .mdb keeps its own path, which the check then lists as failed.
                    if (System.IO.Directory.GetFiles(strPath + "Temp\\", "*.mdb").Length == 0)
                    {
                        strFileNames[j] = argFileNames[j];
                        System.IO.Directory.Delete(strPath + "Temp\\", true);
                        continue;
                    }
                    System.IO.FileInfo mdbInfo = new System.IO.FileInfo(System.IO.Directory.GetFiles(strPath + "Temp\\", "*.mdb")[0]);
                    // File.Move throws if strPath already holds a file of that name, for example
                    // when two archives carry .mdb files with the same name.
                    System.IO.File.Move(System.IO.Directory.GetFiles(strPath + "Temp\\", "*.mdb")[0], strPath + mdbInfo.Name);
                    strFileNames[j] = strPath + mdbInfo.Name;
                    System.IO.Directory.Delete(strPath + "Temp\\", true);
                }
                else if (fileInfo.Extension.ToLower() == ".mdb")
                {
                    strFileNames[j] = strPath + fileInfo.Name;
                    // The third argument lets the copy replace a file of the same name already in
                    // strPath.
                    System.IO.File.Copy(argFileNames[j], strFileNames[j], true);
                }
			}
			return strFileNames;
		}

		/// <summary>
		/// 连接数据库，并查看其中包含的数据
		/// </summary>
		private bool ConAndChkDB(string argFile,int argIndex)
		{
			// The package path is appended to a Jet 4.0 OLE DB connection string, so each package
			// is opened as its own Access database.
			string strConnPrefix = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= ";
			try
			{
				DBCheck = DBOperatorFactory.GetDBOperator(strConnPrefix + argFile) ;
				DBCheck.Open();
			}
			catch
			{
				// A file that cannot be opened counts as a rejected package, not as an error.
				return false;
			}

			DataSet dtsExportLog = null;			
			try
			{
				dtsExportLog = DBCheck.ExeSqlForDataSet("SELECT * FROM DBExportLog ","DBExportLog");
			}
			catch
			{
				// A missing DBExportLog table or a failed query also rejects the package. The
				// finally block closes the connection on every path out of this try.
				return false;
			}
			finally
			{
				this.DBCheck.Close();
			}
			// A package must hold exactly one export-log row, whose unit code equals the current
			// unit's code; its four fields are then kept in strInfo for the delete, register and
			// insert steps. Any other package is rejected.
			if(dtsExportLog.Tables["DBExportLog"].Rows.Count <= 0)
			{
				return false;
			}
			else if(dtsExportLog.Tables["DBExportLog"].Rows.Count == 1)
			{
				if(dtsExportLog.Tables["DBExportLog"].Rows[0]["p_qydm"].ToString() == Global.gstrQydm)
				{
					strInfo[0] = dtsExportLog.Tables["DBExportLog"].Rows[0]["p_qydm"].ToString();
					strInfo[1] = dtsExportLog.Tables["DBExportLog"].Rows[0]["p_qyzdm"].ToString();
					strInfo[2] = dtsExportLog.Tables["DBExportLog"].Rows[0]["p_nd"].ToString();
					strInfo[3] = dtsExportLog.Tables["DBExportLog"].Rows[0]["zqymc"].ToString();
					this.DBCheck.Close();
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// SQL 字符串转义
		/// </summary>
		private static string EscapeSql(string argValue)
		{
			// Doubles single quotes so a value can sit inside a quoted SQL literal; for example,
			// a'b becomes a''b, and null stays null.
			return argValue == null ? null : argValue.Replace("'", "''");
		}
		/// <summary>
		/// 生成导入的SQL语句数组
		/// </summary>
		private string[] GenerateSql(string argFile)
		{
			argFile = EscapeSql(argFile);
			string[] strSqlArr = new string[8];
			// Each statement appends all rows of one package table, read through Jet's IN 'file'
			// clause, into the local table of the same name, so both tables need matching column
			// layouts for SELECT *.
			strSqlArr[0] = "INSERT INTO gck    SELECT * FROM gck    IN  '" + argFile + "'";
			strSqlArr[1] = "INSERT INTO gcjssr SELECT * FROM gcjssr IN  '" + argFile + "'";
			strSqlArr[2] = "INSERT INTO gczyqk SELECT * FROM gczyqk IN  '" + argFile + "'";
			strSqlArr[3] = "INSERT INTO fk1    SELECT * FROM fk1    IN  '" + argFile + "'";
			strSqlArr[4] = "INSERT INTO fk2    SELECT * FROM fk2    IN  '" + argFile + "'";
			strSqlArr[5] = "INSERT INTO gck_jw SELECT * FROM gck_jw    IN  '" + argFile + "'";
			strSqlArr[6] = "INSERT INTO gcjssr_jw SELECT * FROM gcjssr_jw IN  '" + argFile + "'";
			strSqlArr[7] = "INSERT INTO gczyqk_jw SELECT * FROM gczyqk_jw IN  '" + argFile + "'";
			return strSqlArr;
		}
		/// <summary>
		/// 删除多余数据
		/// </summary>
		private void DeleteData(string argFile,string argQydm,string argQyzdm,int argNd)
		{
			argFile = EscapeSql(argFile);
			argQydm = EscapeSql(argQydm);
			argQyzdm = EscapeSql(argQyzdm);
			
			string[] strSqlArr = new string[8];
			// Local rows whose p_gcbh appears in the package's gck, or in gck_jw for the _jw
			// tables, are removed before the inserts, so re-importing a package does not meet its
			// own earlier rows.
			strSqlArr[0] = " DELETE FROM gczyqk WHERE p_gcbh IN (SELECT p_gcbh FROM gck IN '" + argFile + "')";
			strSqlArr[1] = " DELETE FROM gcjssr WHERE p_gcbh IN (SELECT p_gcbh FROM gck IN '" + argFile + "')";
			strSqlArr[2] = " DELETE FROM gck WHERE p_gcbh IN (SELECT p_gcbh FROM gck IN '" + argFile + "')";
			// fk1 and fk2 are cleared by unit code, sub-unit code and year instead, all taken from
			// the package's export log. The year is written unquoted, as a number.
			strSqlArr[3] = " DELETE FROM fk1 WHERE p_qydm = '" + argQydm + "' AND p_qyzdm = '" + argQyzdm + "' AND p_nd = " + argNd;
			strSqlArr[4] = " DELETE FROM fk2 WHERE p_qydm = '" + argQydm + "' AND p_qyzdm = '" + argQyzdm + "' AND p_nd = " + argNd;
			strSqlArr[5] = " DELETE FROM gczyqk_jw WHERE p_gcbh IN (SELECT p_gcbh FROM gck_jw IN '" + argFile + "')";
			strSqlArr[6] = " DELETE FROM gcjssr_jw WHERE p_gcbh IN (SELECT p_gcbh FROM gck_jw IN '" + argFile + "')";
			strSqlArr[7] = " DELETE FROM gck_jw WHERE p_gcbh IN (SELECT p_gcbh FROM gck_jw IN '" + argFile + "')";

			for(int i = 0;i < strSqlArr.Length;i++)
			{
				try
				{
					// Each statement runs on its own: a failure is shown in a message box and the
					// remaining statements still run.
					Global.ConnTjbb.ExeSql(strSqlArr[i]);
				}
				catch(Exception e)
				{
				    MessageBox.Show(e.Message);
				}
			}
			
		}

		/// <summary>
		/// 导入下级单位信息
		/// </summary>
		/// <param name="argInfo">下级单位数据</param>
		private void ImportSubEpInfo(string[] argInfo)
		{
			// Looks up the sub-unit row by the current unit's code and the package's sub-unit
			// code. An existing row only has its name refreshed; otherwise a new row is added with
			// sfjs set to "1".
			string strSql = "SELECT * FROM zqyk WHERE p_qydm = '" + EscapeSql(Global.gstrQydm) + "' AND p_qyzdm = '" + EscapeSql(argInfo[1]) + "'";
			DataSet dtsZQYK = Global.ConnTjbb.ExeSqlForDataSet(strSql,"zqyk");
			if(dtsZQYK.Tables["zqyk"].Rows.Count > 0)
			{
				dtsZQYK.Tables["zqyk"].Rows[0]["zqymc"] = argInfo[3];
			}
			else
			{
                DataRow drowNew;
				drowNew = dtsZQYK.Tables["zqyk"].NewRow();
				drowNew["p_qydm"] = Global.gstrQydm;
				drowNew["p_qyzdm"] = argInfo[1];
				drowNew["zqymc"] = argInfo[3];
				drowNew["sfjs"] = "1";
				dtsZQYK.Tables["zqyk"].Rows.Add(drowNew);
			}
			try
			{
				// WHERE 1=2 supplies the table schema for the update without loading any rows.
				// A failed save is reported, and the import goes on.
				Global.ConnTjbb.Update("SELECT * FROM zqyk WHERE 1=2","zqyk",dtsZQYK );
			}
			catch(Exception e)
			{
				MessageBox.Show("下级单位信息保存失败：" + e.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			
		}
		/// <summary>
		/// 导入全部数据
		/// </summary>
		private void ImportAllData()
		{
			this.Cursor = Cursors.WaitCursor;
                // Every chosen file is copied or extracted first, so all later steps work on the
                // copies in strPath and never touch the user's own files.
                string[] strFileArr = CopyFile(strFileName);
			//通过选中的数据文件取得文件名数组
			
                LocalFunc.SetProgressBar(progressCtr, strFileArr.Length, 1);
                // Holds one entry per package: empty when it was imported, otherwise the package
                // path without its extension.
                string[] strFailed = new string[strFileArr.Length];
                for (int i = 0; i < strFileArr.Length; i++)
                {
                    //连接，导入
                    if (this.ConAndChkDB(strFileArr[i], i) == true)
                    {
                        // p_nd from the log must be an integer string, because Convert.ToInt32
                        // parses it here.
                        DeleteData(strFileArr[i], strInfo[0], strInfo[1], Convert.ToInt32(strInfo[2]));
                        this.ImportSubEpInfo(strInfo);
                        // Delete, sub-unit update and insert run in this order, so the package's
                        // rows are inserted only after the overlapping local rows are gone.
                        GlobalDB.InsertDB(this.GenerateSql(strFileArr[i]), this.progressCtr);
                        strFailed[i] = string.Empty;
                    }
                    else
                    {
                        // Drops the last four characters, the extension; for example,
                        // C:\DBImport\Temp\a.mdb becomes C:\DBImport\Temp\a.
                        strFailed[i] = strFileArr[i].Substring(0, strFileArr[i].Length - 4);
                        // The bar steps once per package in both branches, so a rejected package
                        // still advances it.
                        this.progressCtr.PerformStep();
                        this.progressCtr.Update();
                        continue;
                    }
                    try
                    {
                        // The imported copy is removed here, and a file that cannot be deleted is
                        // left for the folder wipe below.
                        System.IO.File.Delete(strFileArr[i]);
                    }
                    catch
                    {
                    }

                    this.progressCtr.PerformStep();
                    this.progressCtr.Update();
                    // Shows the name of the sub-unit just imported.
                    this.lbHint.Text = strInfo[3];
                    this.lbHint.Refresh();
                }
                try
                {
                    // The import's Temp folder is wiped and recreated so copied and extracted packages
                    // do not remain after the run.
                    System.IO.Directory.Delete(strPath, true);
                    System.IO.Directory.CreateDirectory(strPath);
                }
                catch
                {
                }
                //删除文件夹，并重新创建
                string strInfomation = string.Empty;
                for (int i = 0; i < strFailed.Length; i++)
                    if (strFailed[i] != string.Empty) strInfomation += strFailed[i] + ",\n";
                // The form closes only when every package went in; otherwise it stays open and the
                // failures are listed.
                if (strInfomation == string.Empty)
                {
                    MessageBox.Show("数据导入成功", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.lbHint.Text = "数据导入成功";
                    this.Close();
                }
                else
                    MessageBox.Show("数据导入出现问题有：\n" + strInfomation + "\n没有导入成功", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Cursor = Cursors.Default;
		}
		#endregion

		#region 界面事件
		/// <summary>
		/// 选择文件夹事件
		/// </summary>
		private void btePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Selecting index 1 raises SelectedIndexChanged, which sets bOneByOne to false, so the
			// file dialog always opens with multi-select on.
			this.rdoGroup.SelectedIndex = 1;
			this.DisplayFileName(bOneByOne);
		}
		/// <summary>
		/// 确认按钮
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.ImportAllData();
		}
		/// <summary>
		/// 取消按钮
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	
		/// <summary>
		/// 逐一导入和全部导入备份路径
		/// </summary>
		private void rdoGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 selects single-file picking and index 1 selects multi-select; any other
			// index leaves bOneByOne unchanged.
			if(rdoGroup.SelectedIndex == 0)
			{
				this.bOneByOne = true;
			}
			else if(rdoGroup.SelectedIndex == 1)
			{
				this.bOneByOne = false;
			}
		}

		#endregion

	}
}
