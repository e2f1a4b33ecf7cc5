namespace Enterprise
{
	/// <summary>
	/// 修改密码（模态）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmXgmm : DevExpress.XtraEditors.XtraForm
	{
		public FrmXgmm()
		{
			this.Name = "FrmXgmm";
			this.Text = "修改密码";
		}
	}
}
