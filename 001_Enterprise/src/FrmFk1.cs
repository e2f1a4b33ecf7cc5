namespace Enterprise
{
	/// <summary>
	/// 房开1表（MDI 子窗体；工具栏：保存、导出Excel）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmFk1 : FrmCommon
	{
		public FrmFk1()
		{
			this.Name = "FrmFk1";
			this.Text = "房开1表";
		}
	}
}
