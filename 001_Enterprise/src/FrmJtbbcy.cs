namespace Enterprise
{
	/// <summary>
	/// 集团成员报表（MDI 子窗体；工具栏：保存、打印、导出Excel）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmJtbbcy : FrmCommon
	{
		public FrmJtbbcy()
		{
			this.Name = "FrmJtbbcy";
			this.Text = "集团成员报表";
		}
	}
}
