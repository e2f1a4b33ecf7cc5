namespace Enterprise
{
	/// <summary>
	/// 统计报表（MDI 子窗体，保持常规大小）：列出本期要报的表，打开一张填报并保存到 RptData。
	/// </summary>
	public class FrmCalIndex : FrmRptList
	{
		public FrmCalIndex() : base(true, "填报", "本期没有要填报的报表！")
		{
			this.Name = "FrmCalIndex";
			this.Text = "统计报表";
		}
	}
}
