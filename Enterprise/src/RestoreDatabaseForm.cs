/*
 * A dialog that restores the enterprise's Access database from a backup. Picking a .zip or .mdb
 * copies or extracts it into a temp file, strFileDbName, and CheckDB vets that file by briefly
 * running the shared Global.ConnTjbb against it. Confirming overwrites the live database file with
 * that temp file. It then writes the current session's codes, password and region codes into the
 * restored tables, and replaces both a_MaxGcbh tables with rows captured when the form was built.
 * The temp folder is deleted after every failed check and after every restore attempt, so a file
 * must be picked before each confirm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SparkSoft.Data;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace Enterprise
{
	public class RestoreDatabaseForm : DevExpress.XtraEditors.XtraForm
	{
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private DevExpress.XtraEditors.ButtonEdit bteHy;
        private FolderBrowserDialog folderBrowserDlg;
        private string strFileDbName = string.Empty;
        private DataSet dsMaxGcbh = null;
        private DataSet dsMaxGcbh_jw = null;
        /// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RestoreDatabaseForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            this.InitPath();

            // Temp copy path. For example, a startup path C:\App with codes E01 and Z1 gives
            // C:\App\DBBackup\Temp\E01Z1.mdb. Its parent folder, Temp, is what the cleanup code
            // deletes whole.
            this.strFileDbName = System.Windows.Forms.Application.StartupPath + "\\DBBackup\\Temp\\" + Global.gstrEntpCode + Global.gstrQyzdm + ".mdb";
            this.btnOk.Enabled = false;

            // These snapshots are taken from the database that is open while the form is built,
            // before any restore. btnOk_Click writes them back over whatever the restored file
            // held.
            this.dsMaxGcbh = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM a_MaxGcbh", "a_MaxGcbh");
            this.dsMaxGcbh_jw = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM a_MaxGcbh_jw", "a_MaxGcbh_jw");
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

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RestoreDatabaseForm));
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.bteHy = new DevExpress.XtraEditors.ButtonEdit();
            this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bteHy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(48, 118);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(72, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确认";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(164, 118);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 24);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "退出";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "还原路径:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bteHy
            // 
            this.bteHy.EditValue = "";
            this.bteHy.Location = new System.Drawing.Point(16, 49);
            this.bteHy.Name = "bteHy";
            this.bteHy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bteHy.Properties.ReadOnly = true;
            this.bteHy.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.bteHy_Properties_ButtonClick);
            this.bteHy.Size = new System.Drawing.Size(252, 21);
            this.bteHy.TabIndex = 3;
            // 
            // RestoreDatabaseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(282, 168);
            this.Controls.Add(this.bteHy);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Liquid Sky";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreDatabaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据还原";
            ((System.ComponentModel.ISupportInitialize)(this.bteHy.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 初始化路径
        /// </summary>
        private void InitPath()
        {
            //判断目标文件是否存在
            string DBVersion = Global.ConnTjbb.ExeSqlForString("SELECT Version FROM a_Version");
            // The folder name is the fixed backup root plus the version read just above. It only
            // seeds the start folder of the file dialog.
            string strBackupDir = @"D:\建筑业统计系统数据库备份" + @"\" + DBVersion;
            if (!Directory.Exists(strBackupDir))
            {
                try
                {
                    Directory.CreateDirectory(strBackupDir);
                }
                catch
                {
                    //如果不能创建备份文件夹, 就使用exe所在路径下面的备份文件夹
                    this.bteHy.Text = System.Windows.Forms.Application.StartupPath + @"\DBBackup\";
                    // The fallback folder's existence is not checked here.
                    return;
                }
            }
            this.bteHy.Text = strBackupDir;
            return;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string, so the quoted SQL still reads ''. Quotes are doubled,
            // so a'b becomes a''b.
            if (value == null)
            {
                return string.Empty;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 验证数据库是否正确
        /// </summary>
        private bool CheckDB(string strFilePath)
        {
            // The version is read before the live connection closes, because after DBOpen the same
            // Global.ConnTjbb queries the candidate file. Each branch below reopens
            // Global.gstrConnTjbb before returning.
            string strOldValue = Global.ConnTjbb.ExeSqlForString("SELECT Version FROM a_Version");
            Global.ConnTjbb.Close();

            string strConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFilePath;
            try
            {
                GlobalDB.DBOpen(strConnStr);
                string newVersions = Global.ConnTjbb.ExeSqlForString("SELECT Version FROM a_Version");
                // The versions must match exactly as strings. Any difference rejects the file.
                if (newVersions != strOldValue)
                {
                    Global.ConnTjbb.Close();
                    GlobalDB.DBOpen(Global.gstrConnTjbb);
                    // Deleting the whole Temp folder discards the rejected copy, and for a zip
                    // every other extracted entry as well.
                    Directory.Delete(Directory.GetParent(this.strFileDbName).ToString(), true);

                    MessageBox.Show("所选数据库的版本不正确！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // The candidate must hold a qyyhb1 row for this session's own enterprise and
                // sub-code pair, so another enterprise's backup is refused.
                DataSet dsQyyhb1 = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyyhb1 WHERE p_qydm = '"
                    + SqlText(Global.gstrQydm) + "' AND p_qyzdm = '" + SqlText(Global.gstrQyzdm) + "'", "qyyhb1");
                // The candidate is closed and the live database reopened here, before the
                // row-count test, so both branches below leave the program on the live database.
                GlobalDB.DBOpen(Global.gstrConnTjbb);
                if (dsQyyhb1.Tables["qyyhb1"].Rows.Count == 0)
                {
                    Directory.Delete(Directory.GetParent(this.strFileDbName).ToString(), true);

                    MessageBox.Show("所选数据库不是本企业的数据库！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                return true;
            }
            catch
            {
                // Reached when the candidate cannot be opened or queried, for example when a zip
                // held no .mdb and strFileDbName was never created.
                Global.ConnTjbb.Close();
                GlobalDB.DBOpen(Global.gstrConnTjbb);
                Directory.Delete(Directory.GetParent(this.strFileDbName).ToString(), true);

                MessageBox.Show("所选的数据库不正确！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        private void bteHy_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog openFiledlg = new OpenFileDialog();
            openFiledlg.RestoreDirectory = true;
            openFiledlg.InitialDirectory = this.bteHy.Text;
            openFiledlg.DefaultExt = "*.mdb";
            openFiledlg.Filter = "Access (*.zip)|*.zip|Access(*.mdb)|*.mdb";
            if (openFiledlg.ShowDialog() == DialogResult.OK)
            {
                this.bteHy.Text = openFiledlg.FileName;
                // Confirm is enabled as soon as a file is chosen and disabled again only if
                // CheckDB rejects it.
                this.btnOk.Enabled = true;

                string strTempDir = System.Windows.Forms.Application.StartupPath + "\\DBBackup\\Temp";
                if (System.IO.Directory.Exists(strTempDir))
                {
                    // Clearing Temp first keeps files from an earlier pick out of the GetFiles
                    // scan and out of the rename target.
                    System.IO.Directory.Delete(strTempDir, true);
                }

                if (openFiledlg.FileName.ToLower().EndsWith("zip"))
                {
                    FastZip fz = new FastZip();
                    // The null filter extracts every entry of the archive into strTempDir.
                    fz.ExtractZip(this.bteHy.Text, strTempDir, null);

                    // A zip is extracted into the temp folder and its first .mdb is renamed to
                    // strFileDbName; if the archive holds no .mdb, strFileDbName stays missing and
                    // CheckDB refuses it like any file that is no database.
                    string[] strMdbFiles = System.IO.Directory.GetFiles(strTempDir, "*.mdb");
                    if (strMdbFiles.Length > 0)
                        System.IO.File.Move(strMdbFiles[0], this.strFileDbName);
                    if (!this.CheckDB(this.strFileDbName))
                    {
                        this.btnOk.Enabled = false;
                    }
                }
                else if (openFiledlg.FileName.ToLower().EndsWith("mdb"))
                {
                    // The folder was deleted above, so the .mdb branch must recreate it before
                    // copying.
                    if (!System.IO.Directory.Exists(strTempDir))
                    {
                        System.IO.Directory.CreateDirectory(strTempDir);
                    }
                    System.IO.File.Copy(this.bteHy.Text, this.strFileDbName, true);
                    if (!this.CheckDB(this.strFileDbName))
                    {
                        this.btnOk.Enabled = false;
                    }
                }
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (this.strFileDbName != string.Empty)
            {
                // The live connection is closed first so the database file can be overwritten by
                // the copy.
                Global.ConnTjbb.Close();

                string strDataBaseName = System.Windows.Forms.Application.StartupPath + "\\DB\\" + Global.gstrEntpCode + Global.gstrQyzdm + ".mdb";
                System.IO.File.Copy(this.strFileDbName, strDataBaseName, true);
                try
                {
                    #region 把企业代码修改为原来代码
                    // Reopening from Global.gstrConnTjbb makes the following updates act on the
                    // freshly copied data. They stamp the session's EntpCode, password and qxdm,
                    // dsdm and sjdm values onto the restored rows of the current enterprise.
                    GlobalDB.DBOpen(Global.gstrConnTjbb);
                    Global.ConnTjbb.ExeSql("UPDATE qyyhb1 SET " +
                        " EntpCode = '" + SqlText(Global.gstrEntpCode) + "', "+
                        "passwd = '" + SqlText(Global.gstrPwd) + "' " +
                        "WHERE p_qydm = '" + SqlText(Global.gstrQydm) + "'");

                    Global.ConnTjbb.ExeSql("UPDATE frdwxx SET " +
                        " EntpCode = '" + SqlText(Global.gstrEntpCode) + "' " +
                        "WHERE p_qydm = '" + SqlText(Global.gstrQydm) + "'");

                    Global.ConnTjbb.ExeSql("UPDATE qyzgbm SET " +
                        " qxdm = '" + SqlText(Global.gstrQxdm) + "', " +
                        "dsdm = '" + SqlText(Global.gstrDsdm) + "', " +
                        "sjdm = '" + SqlText(Global.gstrSjdm) + "' " +
                        "WHERE p_qydm = '" + SqlText(Global.gstrQydm) + "'");
                    #endregion

                    #region 写入工程编号
                    // The restored table is emptied, and the snapshot is then re-added as new
                    // rows. Clone copies only the schema, and rows made with NewRow and Rows.Add
                    // are in the Added state. The loaded snapshot rows themselves are Unchanged
                    // and would not count as inserts.
                    Global.ConnTjbb.ExeSql("DELETE FROM a_MaxGcbh");
                    DataSet dsTemp = this.dsMaxGcbh.Clone();
                    for (int i = 0; i < this.dsMaxGcbh.Tables["a_MaxGcbh"].Rows.Count; i++)
                    {
                        DataRow drProj = dsTemp.Tables["a_MaxGcbh"].NewRow();
                        drProj.ItemArray = this.dsMaxGcbh.Tables["a_MaxGcbh"].Rows[i].ItemArray;
                        dsTemp.Tables["a_MaxGcbh"].Rows.Add(drProj);
                    }
                    // The WHERE 1 = 2 query returns no rows; it only supplies the table's column
                    // layout for the update.
                    Global.ConnTjbb.Update("SELECT * FROM a_MaxGcbh WHERE 1 = 2", "a_MaxGcbh", dsTemp);

                    Global.ConnTjbb.ExeSql("DELETE FROM a_MaxGcbh_jw");
                    dsTemp = this.dsMaxGcbh_jw.Clone();
                    for (int i = 0; i < this.dsMaxGcbh_jw.Tables["a_MaxGcbh_jw"].Rows.Count; i++)
                    {
                        DataRow drProj = dsTemp.Tables["a_MaxGcbh_jw"].NewRow();
                        drProj.ItemArray = this.dsMaxGcbh_jw.Tables["a_MaxGcbh_jw"].Rows[i].ItemArray;
                        dsTemp.Tables["a_MaxGcbh_jw"].Rows.Add(drProj);
                    }
                    Global.ConnTjbb.Update("SELECT * FROM a_MaxGcbh_jw WHERE 1 = 2", "a_MaxGcbh_jw", dsTemp);
                    #endregion
                    Global.ConnTjbb.Close();

                    MessageBox.Show("数据库还原成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On success the flag is set, which below makes the dialog close with OK.
                    Global.gbFlagHy = true;
                }
                catch
                {
                    MessageBox.Show("数据库还原失败！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On failure the form stays open and the flag reads false.
                    Global.gbFlagHy = false;
                    // The temp copy goes below, so nothing is left to restore until a file is picked again.
                    this.btnOk.Enabled = false;
                }
                finally
                {
                    // The temp folder is removed after success and failure alike.
                    Directory.Delete(Directory.GetParent(this.strFileDbName).ToString(), true);
                }
            }
            this.Cursor = Cursors.Default;
            // The flag is not reset at the start of this handler, so the test below reads whatever
            // value it holds at that point.
            if (Global.gbFlagHy == true)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Closing here changes no database files and leaves Global.gbFlagHy as it was.
            this.Close();
        }
    }
}
