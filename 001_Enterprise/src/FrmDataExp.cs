namespace Enterprise
{
	/// <summary>
	/// 数据导出（子企业导出数据交总公司导入，模态）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmDataExp : DevExpress.XtraEditors.XtraForm
	{
		public FrmDataExp()
		{
			this.Name = "FrmDataExp";
			this.Text = "数据导出";
		}
	}
}
