namespace Enterprise
{
	/// <summary>
	/// 数据上传（模态；上传成功时返回 DialogResult.OK）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmTransData : DevExpress.XtraEditors.XtraForm
	{
		public FrmTransData()
		{
			this.Name = "FrmTransData";
			this.Text = "数据上传";
		}
	}
}
