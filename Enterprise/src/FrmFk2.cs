namespace Enterprise
{
	/// <summary>
	/// 房开2表（MDI 子窗体；工具栏：保存、导出Excel）：本企业所选年度的 fk2 一行，表样 Report\fk2.flx。
	/// </summary>
	public class FrmFk2 : FrmFk
	{
		public FrmFk2() : base("fk2", new string[]{"zczj", "fzhj", "yysr", "lrze", "cyrs"})
		{
			this.Name = "FrmFk2";
			this.Text = "房开2表";
		}
	}
}
