namespace Enterprise
{
	/// <summary>
	/// 成员户单附加情况（MDI 子窗体，保持常规大小）。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmCyhdfjqk : DevExpress.XtraEditors.XtraForm
	{
		public FrmCyhdfjqk()
		{
			this.Name = "FrmCyhdfjqk";
			this.Text = "成员户单附加情况";
		}
	}
}
