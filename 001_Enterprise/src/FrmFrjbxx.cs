namespace Enterprise
{
	/// <summary>
	/// 法人基本信息（frdwxx）。true：MDI 编辑（工具栏：保存、打印）；false：补填对话框，
	/// 保存过则置 bFlagQyxx 并以 Cancel 关闭，主窗体据此重新检查。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmFrjbxx : FrmCommon
	{
		public bool bFlagQyxx = false;

		public FrmFrjbxx(bool bMdi)
		{
			this.Name = "FrmFrjbxx";
			this.Text = "法人基本信息";
		}
	}
}
