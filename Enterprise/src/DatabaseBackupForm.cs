/*
 * Backs up the current enterprise's Access database as a single-entry zip. The constructor fixes
 * the target path in the read-only text box from the enterprise codes and a timestamp. The backup
 * button copies the live .mdb to a temporary file, writes that copy into the zip under the
 * original file name, deletes the copy and closes the dialog with OK. Any exception resets the
 * cursor and shows the message, leaving the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace Enterprise
{
	/// <summary>
	/// 数据备份：把本企业的数据库压缩成 .zip 放进备份文件夹（数据还原读回的文件）
	/// </summary>
	public class DatabaseBackupForm : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.TextEdit txtPath;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnExit;
		private System.ComponentModel.Container components = null;

		public DatabaseBackupForm()
		{
			InitializeComponent();
			//备份文件：exe 所在路径下的备份文件夹，企业代码+企业子代码+备份时间
			this.txtPath.Text = Application.StartupPath + "\\DBBackup\\" + Global.gstrEntpCode + Global.gstrQyzdm + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtPath = new DevExpress.XtraEditors.TextEdit();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.btnExit = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "备份路径:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(16, 49);
			this.txtPath.Name = "txtPath";
			this.txtPath.Properties.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(252, 21);
			this.txtPath.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(48, 118);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(72, 28);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "备份";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(164, 118);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(72, 28);
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "退出";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// DatabaseBackupForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(282, 168);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseBackupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据备份";
			((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		//备份：先把数据库复制成 DBBackup 下的临时文件（主窗体启动时清除），再压缩成 .zip，压缩包里的数据库与原库同名
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			string strDbName = Global.gstrEntpCode + Global.gstrQyzdm + ".mdb";
			string strTempFile = Application.StartupPath + "\\DBBackup\\" + Global.gstrEntpCode + Global.gstrQyzdm + "000.mdb";
			try
			{
				Directory.CreateDirectory(Application.StartupPath + "\\DBBackup");
				// overwrite is true so a temporary file left by an earlier run is replaced rather
				// than raising an error.
				File.Copy(Application.StartupPath + "\\DB\\" + strDbName, strTempFile, true);
				using (ZipOutputStream zos = new ZipOutputStream(File.Create(this.txtPath.Text)))
				{
					zos.PutNextEntry(new ZipEntry(strDbName));
					byte[] content = File.ReadAllBytes(strTempFile);
					zos.Write(content, 0, content.Length);
				}
				File.Delete(strTempFile);
				this.Cursor = Cursors.Default;
				MessageBox.Show("数据备份成功，路径是 ：\n" + this.txtPath.Text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Setting DialogResult closes the modal dialog and reports OK to the caller.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("数据备份失败！" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
