namespace Enterprise
{
	/// <summary>
	/// 统计人员信息，填写 frdwxx.sfzh 等（模态；保存后返回 DialogResult.OK）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmStatPerson : DevExpress.XtraEditors.XtraForm
	{
		public FrmStatPerson()
		{
			this.Name = "FrmStatPerson";
			this.Text = "统计人员信息";
		}
	}
}
