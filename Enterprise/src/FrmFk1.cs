namespace Enterprise
{
	/// <summary>
	/// 房开1表（MDI 子窗体；工具栏：保存、导出Excel）：本企业所选年度的 fk1 一行，表样 Report\fk1.flx。
	/// </summary>
	public class FrmFk1 : FrmFk
	{
		public FrmFk1() : base("fk1", new string[]{"wctze", "fwsgmj", "xkgmj", "fwjgmj", "spfxsmj", "spfxse"})
		{
			this.Name = "FrmFk1";
			this.Text = "房开1表";
		}
	}
}
