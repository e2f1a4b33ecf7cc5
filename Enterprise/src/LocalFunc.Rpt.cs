/*
 * Save and Excel-export steps shared by the report forms. SaveTable writes one DataSet table back
 * through Global.ConnTjbb, GetExcelFileName asks where to save, and ExportToExcel writes a
 * FlexCell grid to that path. Each step reports a failure with a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Enterprise
{
	/// <summary>
	/// 报表窗体共用的保存、导出Excel步骤
	/// </summary>
	public static partial class LocalFunc
	{
		//把 ds 中 strTable 的改动写回统计库；失败时提示原因并返回 false
		public static bool SaveTable(DataSet ds, string strTable)
		{
			try
			{
				// WHERE 1 = 2 matches no rows, so this query gives Update only the table's
				// columns; the changed rows come from ds.
				Global.ConnTjbb.Update("SELECT * FROM " + strTable + " WHERE 1 = 2", strTable, ds);
			}
			catch (Exception err)
			{
				MessageBox.Show("数据保存失败：" + err.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		//在 Excel 目录下选导出的文件，默认文件名 strFileName；取消时返回 null
		public static string GetExcelFileName(string strFileName)
		{
			SaveFileDialog sfdSaveToExcel = new SaveFileDialog();
			sfdSaveToExcel.InitialDirectory = Application.StartupPath + "\\Excel\\";
			sfdSaveToExcel.Filter = "excel files (*.xls)|*.xls";
			// RestoreDirectory puts the process's current directory back after the dialog closes,
			// so choosing a folder here does not move later relative paths.
			sfdSaveToExcel.RestoreDirectory = true;
			sfdSaveToExcel.Title = "将Excel保存到";
			sfdSaveToExcel.CheckPathExists = true;
			sfdSaveToExcel.FileName = strFileName;
			// Callers must check for null before exporting.
			if (sfdSaveToExcel.ShowDialog() != DialogResult.OK)
				return null;
			return sfdSaveToExcel.FileName;
		}

		//把表格导出为 Excel 文件并提示结果；提示框标题与失败时的图标由窗体给出（报表用“系统提示”，集团报表一类用“提示”、停止图标）
		public static void ExportToExcel(FlexCell.Grid grid, string strFile, string strCaption, MessageBoxIcon iconFail)
		{
			try
			{
				grid.ExportToExcel(strFile, false, false);
				MessageBox.Show("文件导出成功！", strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch
			{
				MessageBox.Show("文件导出失败！", strCaption, MessageBoxButtons.OK, iconFail);
			}
		}
	}
}
