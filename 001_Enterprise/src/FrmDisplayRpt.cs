namespace Enterprise
{
	/// <summary>
	/// 报表查询（MDI 子窗体，保持常规大小）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmDisplayRpt : DevExpress.XtraEditors.XtraForm
	{
		public FrmDisplayRpt()
		{
			this.Name = "FrmDisplayRpt";
			this.Text = "报表查询";
		}
	}
}
