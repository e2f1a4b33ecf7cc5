namespace Enterprise
{
	/// <summary>
	/// 集团成员情况（jtcyqkb，含集团公司投资比例 tzbl），可指定年度（MDI 子窗体，保持常规大小）。
	/// 本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmJtcyqk : DevExpress.XtraEditors.XtraForm
	{
		public FrmJtcyqk()
		{
			this.Name = "FrmJtcyqk";
			this.Text = "集团成员情况";
		}

		public FrmJtcyqk(string strNd) : this()
		{
		}
	}
}
