namespace Enterprise
{
	/// <summary>
	/// 企业库：子企业列表 zqyk（MDI 子窗体；工具栏：新增、删除、保存、导出Excel）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmQyk : FrmCommon
	{
		public FrmQyk()
		{
			this.Name = "FrmQyk";
			this.Text = "企业库";
		}
	}
}
