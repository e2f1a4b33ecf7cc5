/*
 * Sets up FrmRptList for read-only report viewing, with its caption, mode flag and empty-period
 * message.
 */
namespace Enterprise
{
	/// <summary>
	/// 报表查询（MDI 子窗体，保持常规大小）：列出本期的表，打开一张查询、打印预览、导出Excel，不能保存。
	/// </summary>
	public class FrmDisplayRpt : FrmRptList
	{
		public FrmDisplayRpt() : base(false, "查询", "本期没有可查询的报表！")
		{
			this.Name = "FrmDisplayRpt";
			this.Text = "报表查询";
		}
	}
}
