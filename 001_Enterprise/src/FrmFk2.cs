namespace Enterprise
{
	/// <summary>
	/// 房开2表（MDI 子窗体；工具栏：保存、导出Excel）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmFk2 : FrmCommon
	{
		public FrmFk2()
		{
			this.Name = "FrmFk2";
			this.Text = "房开2表";
		}
	}
}
