namespace Enterprise
{
	/// <summary>
	/// 指标计算（MDI 子窗体，保持常规大小）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmCalIndex : DevExpress.XtraEditors.XtraForm
	{
		public FrmCalIndex()
		{
			this.Name = "FrmCalIndex";
			this.Text = "指标计算";
		}
	}
}
