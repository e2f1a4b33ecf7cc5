namespace Enterprise
{
	/// <summary>
	/// 数据备份（模态）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class DatabaseBackupForm : DevExpress.XtraEditors.XtraForm
	{
		public DatabaseBackupForm()
		{
			this.Name = "DatabaseBackupForm";
			this.Text = "数据备份";
		}
	}
}
