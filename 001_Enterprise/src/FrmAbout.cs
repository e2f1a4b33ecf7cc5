namespace Enterprise
{
	/// <summary>
	/// 关于软件。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmAbout : DevExpress.XtraEditors.XtraForm
	{
		public FrmAbout()
		{
			this.Name = "FrmAbout";
			this.Text = "关于软件";
		}
	}
}
