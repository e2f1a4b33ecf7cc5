namespace Enterprise
{
	/// <summary>
	/// 成员户单（cyhddwxx）。true：MDI 编辑（工具栏：新增、删除、保存、打印）；false：补填对话框，
	/// 保存成功置 bFlagOK。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmCyhd : FrmCommon
	{
		public bool bFlagOK = false;

		public FrmCyhd(bool bMdi)
		{
			this.Name = "FrmCyhd";
			this.Text = "成员户单";
		}
	}
}
