namespace Enterprise
{
	/// <summary>
	/// 子企业的法人资料修改（模态；确定后调用方重读 Global.gstrEntpCode、gstrQymc）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class EnterpriseEditForm : DevExpress.XtraEditors.XtraForm
	{
		public EnterpriseEditForm()
		{
			this.Name = "EnterpriseEditForm";
			this.Text = "法人资料修改";
		}
	}
}
