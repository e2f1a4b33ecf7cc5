namespace Enterprise
{
	/// <summary>
	/// 报表查询打印（MDI 子窗体；工具栏：查询、打印、导出Excel，bRptSaveFlag 为 true 时加保存）。
	/// 标题为“报表名称(报表代码)”，主窗体按标题查找。本期只有窗体外壳，功能属于后续任务。
	/// </summary>
	public class FrmPrintRpt : FrmCommon
	{
		public static bool bRptSaveFlag = false;

		public FrmPrintRpt(string strRptDm, string strRptMc, int iNd, int iYf, int[] iYfs, string strRptFile, string strRptCycle)
		{
			this.Name = "FrmPrintRpt";
			this.Text = strRptMc + "(" + strRptDm + ")";
		}
	}
}
