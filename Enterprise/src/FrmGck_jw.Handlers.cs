/*
 * Lists, edits and saves overseas projects. Query builds a parameterized filter over gck_jw from
 * the year, month, category and detail boxes, and turns stored codes into display names.
 * FillMonthValues then fills the month columns from gczyqk_jw. Grid edits keep the derived totals
 * current in memory. SaveData checks each changed row, then writes the month values through
 * SaveMonth and the project table in one transaction. iQueryNd and iQueryYf are set only by a
 * successful Query, and they fix the month that every later calculation and save uses. CellChange
 * and FlagAdd track unsaved work, and AskSave guards any action that would reload or drop it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace Enterprise
{
	// 境外工程库：构造函数调用的 Rebuild*、设计器连接的事件处理方法和工具栏命令。
	// 工程存 gck_jw（名称列存为 d_x 的代码 x_com），本月产值、人数存 gczyqk_jw，结算存 gcjssr_jw；金额单位千美元。
	public partial class FrmGck_jw
	{
		/// <summary>
		/// Used both as the database table name and as the DataTable name inside dsGck, so lookups
		/// and Update share it.
		/// </summary>
		private const string strTable = "gck_jw";
		// 本月值、累计值和由它们算出的列：不在 gck_jw 中，由 gczyqk_jw 取得
		private static readonly string[] strMonthCols = { "bycz", "ljcz", "ldsclrs", "ljldsclrs", "wnwcgzl", "zkgljcz", "jzhte" };
		// 当前表格数据所属的年月（保存本月产值时用，年月选择改变后仍按原年月保存）
		private int iQueryNd = 0;
		private int iQueryYf = 0;

		#region Rebuild*
		// 境外工程的“所在地”是洲和国家或地区：查询条件的两个列表取表格列的列表，前加空项表示不限
		private void RebuildGcszd()
		{
			// Items are copied at call time, so the grid column lists must already hold their
			// entries.
			GckCommon.FillQueryCombo(cmbGcszz, ComboBox_gcszz.Items);
			GckCommon.FillQueryCombo(cmbGcszgj, ComboBox_gcszgj.Items);
		}

		// 企业子代码只列本企业的子企业；子企业登录时只有它自己
		private void RebuildQyzdm()
		{
			DataTable dt = Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qyzdm FROM zqyk WHERE p_qydm = ? ORDER BY p_qyzdm", "zqyk", Global.gstrQydm).Tables["zqyk"];
			ComboBox_qyzdm.Items.Clear();
			if (Global.gstrQyzdm != "00")
				ComboBox_qyzdm.Items.Add(Global.gstrQyzdm);
			else
			{
				foreach (DataRow dr in dt.Rows)
					ComboBox_qyzdm.Items.Add(dr["p_qyzdm"].ToString());
				// Under the "00" login the list always offers "00" first when zqyk has no such
				// row.
				if (!ComboBox_qyzdm.Items.Contains(Global.gstrQyzdm))
					ComboBox_qyzdm.Items.Insert(0, Global.gstrQyzdm);
			}
			GckCommon.FillQueryCombo(cmbQyzdm, ComboBox_qyzdm.Items);
		}

		// “是否本地区”列在境外工程库中隐藏：境外工程不属本地区，列表只留“否”
		private void RebuildSf()
		{
			ComboBox_sf.Items.Clear();
			// NameOf maps code "0" through the sf column, and that single name is the only value
			// the cell list offers.
			ComboBox_sf.Items.Add(GckCommon.NameOf(sf, "0").ToString());
		}
		#endregion

		#region 打开、关闭
		private void FrmGck_Load(object sender, System.EventArgs e)
		{
			GckCommon.FillYears(cmbNd, cmbQsNd, cmbJzNd);
			// 查询条件中的代码表列表，空项表示不限；类别子项待选了工程类别才可选
			foreach (ComboBoxEdit cmb in new ComboBoxEdit[] { cmbGclb, cmbTzly, cmbCbxs })
				GckCommon.FillQueryCombo(cmb);
			// Stays disabled until cmbGclb_SelectedIndexChanged sees a category code.
			cmbLbzx.Properties.Enabled = false;
			// dsGck is still null here, so this call only sets the range boxes' enabled state and
			// clears them; no query runs.
			cmbGcfl_SelectedIndexChanged(cmbGcfl, EventArgs.Empty);
			// 详细查询条件先收起，只留年月和分类一行
			groupCtrl.Height = panelControl2.Bottom;
			panelCtrl_cx.Visible = false;

			// Hints are indexed by VisibleIndex, so the array is sized to the column count and
			// hidden columns get no entry; gridViewGck_FocusedColumnChanged reads it with the same
			// index.
			strHint = new string[gridViewGck.Columns.Count];
			foreach (GridColumn col in gridViewGck.Columns)
			{
				if (col.VisibleIndex < 0)
					continue;
				// The hint pieces are appended. For example, a required amount column gets both
				// the required text and the unit text. The read-only text is used only when no
				// specific column matched earlier.
				string hint = col.Caption.StartsWith("*") ? "必填项。" : string.Empty;
				if (col.Caption.IndexOf("千美元") >= 0)
					hint += "金额单位：千美元。";
				if (col == sjkgrq || col == sjjgrq)
					hint += "日期格式：2006-06-02；未竣工工程不填实际竣工日期。";
				else if (col == gcszz)
					hint += "先选工程所在洲，再从该洲的国家或地区中选择。";
				else if (col == gcszgj)
					hint += "只列出所选洲的国家或地区。";
				else if (col == gclbzx)
					hint += "只列出所选工程类别的子项。";
				else if (col == cs || col == fjk || col == zyqk || col == jdk)
					hint += "点击单元格中的按钮填写；逐月信息和结算信息须先保存工程。";
				else if (col.OptionsColumn.ReadOnly)
					hint += "由逐月信息计算，不能修改。";
				strHint[col.VisibleIndex] = hint;
			}
			txtHint.Caption = string.Empty;

			// The query-triggering handlers check bChange, so selection changes made while the
			// boxes above were filled do not start queries.
			bChange = true;
			// 带焦点行打开时先查询，窗体显示后再定位到该行
			if (iFocusRowB > 0)
			{
				// iFocusRowB above 0 means the form was opened to show a given row. bJump makes
				// Query focus that row, and timer1 sets the focus again once the form is visible.
				bJump = true;
				Query(this, EventArgs.Empty);
				timer1.Start();
			}
		}

		private void FrmGck_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Stopped first so a pending tick cannot move the focus while the form closes.
			timer1.Stop();
			// Commits the cell being edited so HasChanges sees it.
			gridViewGck.CloseEditor();
			if (!HasChanges())
				return;
			// No closes without saving; Yes keeps the form open if SaveData fails.
			if (MessageBox.Show("是否要保存所修改和填写的数据", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				e.Cancel = !SaveData();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is one-shot: it stops on its first tick.
			timer1.Stop();
			// dsGck is still null if the opening query did not complete, and then no row is
			// focused.
			if (bJump && dsGck != null)
				gridViewGck.FocusedRowHandle = iFocusRowB;
			bJump = false;
		}
		#endregion

		#region 查询条件
		// 年份和分类改变前：有未保存的修改时先问是否保存，取消则不改
		private void cmbGcfl_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Asks only once data is loaded; cancelling leaves the old year or category selected.
			if (bChange && dsGck != null && !AskSave())
				e.Cancel = true;
		}

		// 竣工工程、新开工工程按起始、截止年月的范围查询
		private void cmbGcfl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Indexes 1 and 6 are the completed and newly started categories, matching the case
			// labels in Query.
			bool range = cmbGcfl.SelectedIndex == 1 || cmbGcfl.SelectedIndex == 6;
			foreach (ComboBoxEdit cmb in new ComboBoxEdit[] { cmbQsNd, cmbQsYf, cmbJzNd, cmbJzYf })
			{
				cmb.Properties.Enabled = range;
				// Clearing the disabled boxes makes Query fall back to the start of the selected
				// year and the end of the selected month.
				if (!range)
					cmb.Text = "";
			}
			if (bChange && dsGck != null)
				Query(this, EventArgs.Empty);
		}

		private void cmbNd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// While the form loads, bChange is false and a year change does nothing.
			if (!bChange)
				return;
			bByczAndLdsclrs = true;
			if (dsGck != null)
				Query(this, EventArgs.Empty);
		}

		private void cmbYf_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!bChange)
				return;
			bByczAndLdsclrs = true;
			if (dsGck != null)
				Query(this, EventArgs.Empty);
		}

		// 选了工程类别才可选类别子项，子项只列该类别的
		private void cmbGclb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// CodeOf turns the chosen name into its code; an empty code empties and disables the
			// sub-item box.
			string code = GckCommon.CodeOf(gclb, cmbGclb.Text).ToString();
			GckCommon.FillQueryCombo(cmbLbzx, code.Length > 0 ? GckCommon.ChildNames("d_gclbzx", "gclbzx", "gclb_com", code) : new object[0]);
			cmbLbzx.Properties.Enabled = code.Length > 0;
		}

		// 选了洲只列该洲的国家或地区，不限洲时列出全部
		private void cmbGcszz_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string code = GckCommon.CodeOf(gcszz, cmbGcszz.Text).ToString();
			GckCommon.FillQueryCombo(cmbGcszgj, GckCommon.ChildNames("d_gcszgj", "gcszgj", code.Length > 0 ? "gcszz_com" : null, code));
		}

		// 标题前的“+”展开详细查询条件，“-”收起
		private void groupCtrl_Click(object sender, System.EventArgs e)
		{
			// The first character of the title is the state marker, where '+' means collapsed.
			// Opening sets a fixed height of 144, and closing shrinks the group back to the bottom
			// of the first row panel.
			bool open = groupCtrl.Text.StartsWith("+");
			panelCtrl_cx.Visible = open;
			groupCtrl.Height = open ? 144 : panelControl2.Bottom;
			// Only the marker is replaced, so the rest of the title is kept.
			groupCtrl.Text = (open ? "-" : "+") + groupCtrl.Text.Substring(1);
		}

		/// <summary>
		/// Each detail box is checked on leaving: dates by CheckDateBox and numbers by CheckNumBox.
		/// </summary>
		private void txtLsjjgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtLsjjgrq, false); }
		private void txtRsjjgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtRsjjgrq, false); }
		private void txtLsjkgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtLsjkgrq, false); }
		private void txtRsjkgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtRsjkgrq, false); }
		private void txtLsl_Leave(object sender, System.EventArgs e) { GckCommon.CheckNumBox(txtLsl, false); }
		private void txtRsl_Leave(object sender, System.EventArgs e) { GckCommon.CheckNumBox(txtRsl, false); }
		private void txtRzzj_Leave(object sender, System.EventArgs e) { GckCommon.CheckNumBox(txtRzzj, false); }
		#endregion

		#region 表格
		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			DataRow dr = gridViewGck.GetDataRow(gridViewGck.FocusedRowHandle);
			if (dr == null)
			{
				MessageBox.Show("请先选中要复制的工程！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// A detached new row holding a snapshot of the values, so later edits to the source
			// row do not change what is pasted.
			drCopy = dr.Table.NewRow();
			drCopy.ItemArray = dr.ItemArray;
		}

		// 粘贴为新工程：复制工程的基本信息，另给工程编号，不带本月产值和累计值
		private void menupaste_Click(object sender, System.EventArgs e)
		{
			if (drCopy == null)
			{
				MessageBox.Show("请先复制工程！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// NewProjectRow refuses while edits are pending, and it assigns the new project
			// number.
			DataRow drNew = NewProjectRow();
			if (drNew == null)
				return;
			// Only columns that exist in the copied row's table are taken. The project number and
			// the month columns keep the values the new row starts with, because month values live
			// in gczyqk_jw.
			foreach (DataColumn dc in drNew.Table.Columns)
				if (dc.ColumnName != "p_gcbh" && Array.IndexOf(strMonthCols, dc.ColumnName) < 0 && drCopy.Table.Columns.Contains(dc.ColumnName))
					drNew[dc] = drCopy[dc.ColumnName];
			AddProjectRow(drNew);
		}

		private void gridViewGck_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			// Ignores a focused column whose VisibleIndex falls outside the hint array, including
			// hidden ones.
			if (strHint != null && e.FocusedColumn != null && e.FocusedColumn.VisibleIndex >= 0 && e.FocusedColumn.VisibleIndex < strHint.Length)
				txtHint.Caption = strHint[e.FocusedColumn.VisibleIndex];
		}

		// 离开改过的行时检查并问是否保存（与结算信息窗体相同）；进入一行时记下它的值，重建下级列表
		private void gridViewGck_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DataRow drPrev = gridViewGck.GetDataRow(e.PrevFocusedRowHandle);
			// The row being left is checked only when it has pending edits. If the check fails,
			// focus goes back to that row and the handler stops before reading the new row.
			if (e.PrevFocusedRowHandle > -1 && CellChange && drPrev != null && drPrev.RowState != DataRowState.Unchanged)
			{
				if (!CheckRow(drPrev))
				{
					BackTo(e.PrevFocusedRowHandle);
					CheckFlg = false;
					return;
				}
				// FlagAsk chooses between asking and saving silently; in the silent case CheckFlg
				// records whether the save succeeded.
				if (FlagAsk)
				{
					DialogResult result = MessageBox.Show("是否保存数据？", "提示保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						if (!SaveData())
						{
							BackTo(e.PrevFocusedRowHandle);
							return;
						}
					}
					else if (result == DialogResult.Cancel)
					{
						BackTo(e.PrevFocusedRowHandle);
						return;
					}
					else
					{
						// No discards every pending change in the table, not just this row, and
						// clears both edit flags.
						dsGck.Tables[strTable].RejectChanges();
						FlagAdd = false;
						CellChange = false;
					}
				}
				else
					CheckFlg = SaveData();
			}
			// Current values of the row just entered become the baselines that
			// gridViewGck_CellValueChanged measures differences against.
			DataRow dr = gridViewGck.GetFocusedDataRow();
			if (dr == null)
				return;
			strGcbh = dr["p_gcbh"].ToString();
			strQyzdm = dr["p_qyzdm"].ToString();
			strSjkgrq = dr["sjkgrq"].ToString();
			strSjjgrq = dr["sjjgrq"].ToString();
			// These are the old values that are subtracted when bycz or ldsclrs is edited.
			iBycz = ToInt(dr["bycz"]);
			iLdsclrs = ToInt(dr["ldsclrs"]);
			strGclb = dr["gclb_com"].ToString();
			strGclbzx = dr["gclbzx_com"].ToString();
			// Rebuilds the cell dropdowns from this row's parent codes, so each row's lists match
			// its own category and continent.
			FillChildList(ComboBox_gclbzx, "d_gclbzx", "gclbzx", "gclb_com", strGclb);
			FillChildList(ComboBox_gcszgj, "d_gcszgj", "gcszgj", "gcszz_com", dr["gcszz_com"].ToString());
		}

		// 回到未通过检查或不保存的行，回去时不再检查
		private void BackTo(int argRow)
		{
			// With CellChange false, the FocusedRowChanged raised by the focus move skips the
			// check. Setting it back to true keeps the returned row treated as edited.
			CellChange = false;
			gridViewGck.FocusedRowHandle = argRow;
			CellChange = true;
		}

		private void gridViewGck_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			DataRow dr = gridViewGck.GetDataRow(e.RowHandle);
			if (dr == null || e.Column == null)
				return;
			// Any edit marks unsaved work for the row-leave check.
			CellChange = true;
			string name = e.Column.FieldName;
			// The column Tag names the code column. When it differs from the edited field, the
			// cell holds a name and the matching code is written beside it.
			string codeCol = GckTag.CodeColumn(e.Column.Tag);
			// 名称列存为代码
			if (codeCol.Length > 0 && codeCol != name)
				dr[codeCol] = GckCommon.CodeOf(e.Column, dr[name]);
			if (name == "gclb")
			{
				strGclb = dr["gclb_com"].ToString();
				FillChildList(ComboBox_gclbzx, "d_gclbzx", "gclbzx", "gclb_com", strGclb);
				// A sub-item that is not in the new category's list is cleared; the country is
				// handled the same way after a continent change below.
				if (!ComboBox_gclbzx.Items.Contains(dr["gclbzx"].ToString()))
					gridViewGck.SetRowCellValue(e.RowHandle, gclbzx, DBNull.Value);
			}
			else if (name == "gcszz")
			{
				FillChildList(ComboBox_gcszgj, "d_gcszgj", "gcszgj", "gcszz_com", dr["gcszz_com"].ToString());
				if (!ComboBox_gcszgj.Items.Contains(dr["gcszgj"].ToString()))
					gridViewGck.SetRowCellValue(e.RowHandle, gcszgj, DBNull.Value);
			}
			else if (name == "bycz")
			{
				// 本月产值按改动的差额修正累计值和结转合同额
				int iNew = ToInt(dr["bycz"]);
				// Adjusts by the difference. With ljcz 500, old bycz 100 and new bycz 130, ljcz
				// becomes 530, and zkgljcz also rises by 30.
				dr["ljcz"] = ToInt(dr["ljcz"]) + iNew - iBycz;
				dr["zkgljcz"] = ToInt(dr["zkgljcz"]) + iNew - iBycz;
				// Moving the baseline lets a second edit of the same cell add only its own
				// difference.
				iBycz = iNew;
				// Uses the zkgljcz just adjusted, for example zzj 1500 + tzje 100 − zkgljcz 1030 =
				// 570.
				dr["jzhte"] = ToInt(dr["zzj"]) + ToInt(dr["tzje"]) - ToInt(dr["zkgljcz"]);
			}
			else if (name == "ldsclrs")
			{
				// 累计平均人数 = (上月累计平均人数×月数 + 本月人数) / (月数+1)，这里由本月的改动差额推算
				int iMonths = iQueryYf > 0 ? iQueryYf : 1;
				int iNew = ToInt(dr["ldsclrs"]);
				// Example for month 3 with ljldsclrs 10, old ldsclrs 12 and new ldsclrs 15: (10×3
				// − 12 + 15) / 3 = 11. The division is done in decimal and GetInt converts the
				// result back. With no month set, iMonths is 1, which avoids dividing by zero.
				dr["ljldsclrs"] = LocalFunc.GetInt((decimal)(ToInt(dr["ljldsclrs"]) * iMonths - iLdsclrs + iNew) / iMonths);
				iLdsclrs = iNew;
			}
			else if (name == "zzj" || name == "tzje")
				dr["jzhte"] = ToInt(dr["zzj"]) + ToInt(dr["tzje"]) - ToInt(dr["zkgljcz"]);
		}

		private void gridViewGck_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			// Row indicators show 1-based row numbers; negative handles are left unnumbered.
			if (e.Info.IsRowIndicator && e.RowHandle >= 0)
				e.Info.DisplayText = (e.RowHandle + 1).ToString();
		}

		// 双击按钮列的单元格与点它的按钮相同
		private void gridViewGck_DoubleClick(object sender, System.EventArgs e)
		{
			// Passing null as the button arguments works because none of the four handlers reads
			// them.
			GridColumn col = gridViewGck.FocusedColumn;
			if (col == cs)
				ButtonEdit_cs_ButtonClick(sender, null);
			else if (col == fjk)
				ButtonEdit_fjk_ButtonClick(sender, null);
			else if (col == zyqk)
				ButtonEdit_zyqk_ButtonClick(sender, null);
			else if (col == jdk)
				ButtonEdit_jdk_ButtonClick(sender, null);
		}

		private void gridViewGck_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					// 回车移到下一个单元格，与 Tab 相同
					SendKeys.Send("{Tab}");
					break;
				default:
					break;
			}
		}

		// 层数列只读，由层数对话框输入（同工程库）
		private void ButtonEdit_cs_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The current value seeds the dialog. Only OK writes back, and FrmGckCs returns OK
			// only for a positive integer.
			DataRow dr = gridViewGck.GetFocusedDataRow();
			if (dr == null)
				return;
			using (FrmGckCs frm = new FrmGckCs(dr["cs"].ToString()))
				if (frm.ShowDialog(this) == DialogResult.OK)
					gridViewGck.SetRowCellValue(gridViewGck.FocusedRowHandle, cs, frm.Cs);
		}

		// 附加信息（见 GckCommon.Attach）
		private void ButtonEdit_fjk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// SavedGcbh shows a message and returns null when nothing is focused or the row has
			// unsaved edits.
			string gcbh = SavedGcbh();
			if (gcbh == null)
				return;
			// Passes the year and month of the loaded data, not the boxes' current selection.
			GckCommon.Attach(gcbh, iQueryNd, iQueryYf);
		}

		// 逐月信息：本年各月的产值和人数，关闭后显示保存的值
		private void ButtonEdit_zyqk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			string gcbh = SavedGcbh();
			if (gcbh == null)
				return;
			// dr is non-null here because SavedGcbh already required a focused row.
			DataRow dr = gridViewGck.GetFocusedDataRow();
			// The constructor takes these amounts by position, so the order here must match
			// FrmGczyk_jw's parameter order.
			int[] je = { ToInt(dr["zzj"]), ToInt(dr["zkgljcz"]), ToInt(dr["jzhte"]), ToInt(dr["tzje"]),
				ToInt(dr["wnwcgzl"]), ToInt(dr["fbhte"]), ToInt(dr["azsbjz"]) };
			using (FrmGczyk_jw frm = new FrmGczyk_jw(gcbh, iQueryNd, iQueryYf, je, dr["sjjgrq"].ToString()))
				frm.ShowDialog();
			// Reloads month and derived values for every row after the dialog; rows that had no
			// pending edits stay unchanged.
			FillMonthValues(dsGck.Tables[strTable]);
			gridViewGck.RefreshData();
		}

		// 结算信息：工程的各次结算
		private void ButtonEdit_jdk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			string gcbh = SavedGcbh();
			if (gcbh == null)
				return;
			using (ProgressPaymentForm frm = new ProgressPaymentForm(gcbh))
				frm.ShowDialog();
		}

		// 选了洲的单元格：国家或地区只列该洲的
		private void ComboBox_gcszz_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// sender is the cell editor; its Text is the chosen continent name, which CodeOf maps
			// to the parent code.
			BaseEdit edit = sender as BaseEdit;
			if (edit == null)
				return;
			FillChildList(ComboBox_gcszgj, "d_gcszgj", "gcszgj", "gcszz_com", GckCommon.CodeOf(gcszz, edit.Text).ToString());
		}
		#endregion

		#region 工具栏
		public override void Query(object sender, System.EventArgs e)
		{
			// Pending edits must be saved or discarded first; cancelling or a failed save aborts
			// the query and keeps the current data.
			if (dsGck != null && !AskSave())
				return;
			int nd, yf;
			if (!int.TryParse(cmbNd.Text, out nd) || !int.TryParse(cmbYf.Text, out yf))
			{
				MessageBox.Show("请选择年份和月份！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			List<object> args = new List<object>();
			// Projects are matched to the enterprise by the first nine characters of p_gcbh.
			string strWhere = " WHERE LEFT(p_gcbh, 9) = ?";
			args.Add(Global.gstrQydm);
			if (Global.gstrQyzdm != "00")
			{
				strWhere += " AND p_qyzdm = ?";
				args.Add(Global.gstrQyzdm);
			}
			// 分类：以所选年月为界；竣工、新开工工程可另给起始、截止年月
			string strBegin = nd + "-" + yf.ToString("00") + "-01";
			// The last day of the month is the first of the next month minus one day, so month 2
			// gives day 28 or 29.
			string strEnd = new DateTime(nd, yf, 1).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
			string strYear = nd + "-01-01";
			int qsNd, qsYf, jzNd, jzYf;
			// By default the range runs from the query year's first day to the query month's last
			// day. A start year without a month means January, and an end year without a month
			// means December.
			string strFrom = strYear, strTo = strEnd;
			if (int.TryParse(cmbQsNd.Text, out qsNd))
				strFrom = qsNd + "-" + (int.TryParse(cmbQsYf.Text, out qsYf) ? qsYf : 1).ToString("00") + "-01";
			if (int.TryParse(cmbJzNd.Text, out jzNd))
				strTo = new DateTime(jzNd, int.TryParse(cmbJzYf.Text, out jzYf) ? jzYf : 12, 1).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
			switch (cmbGcfl.SelectedIndex)
			{
				case 0:	// 在建工程
					// In progress means started by the month's end, with the hidden completion
					// date on or after the month's start. Unfinished projects pass because
					// SaveData stores a far-future jgrq_hide for them.
					strWhere += " AND sjkgrq <= ? AND jgrq_hide >= ?";
					args.Add(strEnd);
					args.Add(strBegin);
					break;
				case 1:	// 竣工工程
					strWhere += " AND jgrq_hide >= ? AND jgrq_hide <= ?";
					args.Add(strFrom);
					args.Add(strTo);
					break;
				case 2:	// 本年工程
					// The same overlap test as case 0, widened to the whole year.
					strWhere += " AND sjkgrq <= ? AND jgrq_hide >= ?";
					args.Add(nd + "-12-31");
					args.Add(strYear);
					break;
				case 6:	// 新开工工程
					strWhere += " AND sjkgrq >= ? AND sjkgrq <= ?";
					args.Add(strFrom);
					args.Add(strTo);
					break;
				// Other categories add no date condition.
				default:
					break;
			}
			// 详细查询条件
			foreach (Control ctl in panelCtrl_cx.Controls)
			{
				// A detail control contributes only when its Tag parses and its text is not blank.
				GckTag t = GckTag.Parse(ctl.Tag);
				string value = ctl.Text.Trim();
				if (t == null || value.Length == 0)
					continue;
				// For code-table fields, the entered name is looked up in that table to get its
				// code, which is then matched exactly.
				if (t.Table.StartsWith("d_"))
				{
					strWhere += " AND " + t.Column + " = ?";
					args.Add(Global.ConnTjbb.ExeSqlForString("SELECT " + t.Column + " FROM " + t.Table + " WHERE " + t.Field + " = ?", value));
				}
				else if (t.Op != ' ')
				{
					double d;
					// && binds before ||, so numbers must parse as double and dates must pass
					// ChkDate; one bad box aborts the whole query.
					if (!t.Date && !double.TryParse(value, out d) || t.Date && !LocalFunc.ChkDate(value))
					{
						MessageBox.Show("查询条件“" + value + "”不正确！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					// Op '>' marks a lower bound (>=), and any other non-blank Op marks an upper
					// bound (<=).
					strWhere += " AND " + t.Column + (t.Op == '>' ? " >= ?" : " <= ?");
					args.Add(t.Date ? (object)value : double.Parse(value));
				}
				else if (t.Table == "zqyk")
				{
					// The sub-enterprise code box filters by exact match, not LIKE.
					strWhere += " AND p_qyzdm = ?";
					args.Add(value);
				}
				else
				{
					// The remaining text boxes match anywhere within the column value.
					strWhere += " AND " + t.Column + " LIKE ?";
					args.Add("%" + value + "%");
				}
			}
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM " + strTable + strWhere + " ORDER BY p_gcbh", strTable, args.ToArray());
			// gck_jw holds codes only. A string column is added for each grid column whose Tag
			// names a code column, and int columns are added for the month values.
			DataTable dt = ds.Tables[strTable];
			// 名称列和本月值列
			foreach (GridColumn col in gridViewGck.Columns)
				if (GckTag.CodeColumn(col.Tag).Length > 0 && !dt.Columns.Contains(col.FieldName))
					dt.Columns.Add(col.FieldName, typeof(string));
			foreach (string strCol in strMonthCols)
				dt.Columns.Add(strCol, typeof(int));
			foreach (DataRow dr in dt.Rows)
				foreach (GridColumn col in gridViewGck.Columns)
				{
					string codeCol = GckTag.CodeColumn(col.Tag);
					// The name column gets the display text that NameOf gives for the stored code.
					if (codeCol.Length > 0 && codeCol != col.FieldName)
						dr[col.FieldName] = GckCommon.NameOf(col, dr[codeCol]).ToString();
				}
			// Accepting here makes the filled-in names count as original values, so HasChanges
			// stays false after loading.
			dt.AcceptChanges();
			// Set before FillMonthValues, which reads them.
			iQueryNd = nd;
			iQueryYf = yf;
			FillMonthValues(dt);

			// Freshly loaded data has no pending edits.
			CellChange = false;
			FlagAdd = false;
			bByczAndLdsclrs = false;
			dsGck = ds;
			GridCtrlGck.DataSource = dt.DefaultView;
			if (bJump && iFocusRowB < dt.Rows.Count)
				gridViewGck.FocusedRowHandle = iFocusRowB;
		}

		public override void Add(object sender, System.EventArgs e)
		{
			DataRow drNew = NewProjectRow();
			if (drNew == null)
				return;
			// A new row belongs to the logged-in sub-enterprise, whereas a pasted row keeps the
			// copied project's sub-enterprise.
			drNew["p_qyzdm"] = Global.gstrQyzdm;
			AddProjectRow(drNew);
		}

		public override void Delete(object sender, System.EventArgs e)
		{
			DataRow dr = gridViewGck.GetFocusedDataRow();
			if (dr == null)
			{
				MessageBox.Show("没有选中要删除的数据或者没有数据可删除", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (MessageBox.Show("是否删除当前的行？", "提示删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			string gcbh = dr["p_gcbh"].ToString();
			// A row that was never saved exists only in memory and does not touch the database.
			if (dr.RowState != DataRowState.Added)
			{
				try
				{
					// Month rows and settlements are deleted before the project, and any failure
					// rolls back all three deletes.
					Global.ConnTjbb.BeginTrans();
					Global.ConnTjbb.ExeSql("DELETE FROM gczyqk_jw WHERE p_gcbh = ?", gcbh);
					Global.ConnTjbb.ExeSql("DELETE FROM gcjssr_jw WHERE p_gcbh = ?", gcbh);
					Global.ConnTjbb.ExeSql("DELETE FROM gck_jw WHERE p_gcbh = ?", gcbh);
					Global.ConnTjbb.CommitTrans();
				}
				catch
				{
					Global.ConnTjbb.RollbackTrans();
					MessageBox.Show("删除失败！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			FlagAdd = false;
			CellChange = false;
			// Delete on an Added row detaches it. On a saved row it leaves the state Deleted, and
			// AcceptChanges then removes the row so SaveData does not delete it again.
			dr.Delete();
			if (dr.RowState == DataRowState.Deleted)
				dr.AcceptChanges();
		}

		public override void Save(object sender, System.EventArgs e)
		{
			gridViewGck.CloseEditor();
			// With nothing to save, no message is shown.
			if (!HasChanges())
				return;
			if (SaveData())
				MessageBox.Show("数据保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public override void Print(object sender, System.EventArgs e)
		{
			if (!FillPrintGrid())
				return;
			// Previews, in black and white, the copy grid that FillPrintGrid just built.
			gridGck.PageSetup.BlackAndWhite = true;
			gridGck.PrintPreview();
		}

		public override void ImportToExcel(object sender, System.EventArgs e)
		{
			if (!FillPrintGrid())
				return;
			// The default file name comes from the selected year and month boxes.
			string strFile = LocalFunc.GetExcelFileName(cmbNd.Text + "-" + cmbYf.Text + "-境外工程库.xls");
			if (strFile != null)
				LocalFunc.ExportToExcel(gridGck, strFile, "提示", MessageBoxIcon.Stop);
		}

		public override void First(object sender, System.EventArgs e) { gridViewGck.MoveFirst(); }
		public override void Prev(object sender, System.EventArgs e) { gridViewGck.MovePrev(); }
		public override void Next(object sender, System.EventArgs e) { gridViewGck.MoveNext(); }
		public override void Last(object sender, System.EventArgs e) { gridViewGck.MoveLast(); }
		#endregion

		#region 数据
		private bool HasChanges()
		{
			// Added, modified and deleted rows all count; returns false when nothing has been
			// queried yet.
			return dsGck != null && dsGck.Tables[strTable].GetChanges() != null;
		}

		// 有未保存的修改时问是否保存：是则保存，否则放弃修改；取消或保存失败返回 false
		private bool AskSave()
		{
			// Commits the open cell editor first so its value counts.
			gridViewGck.CloseEditor();
			if (!HasChanges())
				return true;
			DialogResult result = MessageBox.Show("是否要保存所修改和填写的数据", "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (result == DialogResult.Cancel)
				return false;
			if (result == DialogResult.Yes)
				return SaveData();
			// No discards all pending edits, clears the flags and returns true so the caller
			// proceeds.
			dsGck.Tables[strTable].RejectChanges();
			CellChange = false;
			FlagAdd = false;
			return true;
		}

		// 检查一行：必填列、日期格式、竣工不早于开工、本月产值不早于开工
		private bool CheckRow(DataRow dr)
		{
			// Only visible columns whose Tag marks them required are checked; a blank or
			// whitespace-only value fails.
			foreach (GridColumn col in gridViewGck.Columns)
				if (col.VisibleIndex >= 0 && GckTag.Required(col.Tag) && dr[col.FieldName].ToString().Trim().Length == 0)
				{
					// For the message, leading '*' characters are removed and everything from the
					// first '(' is dropped.
					MessageBox.Show("请填写“" + col.Caption.TrimStart('*').Split('(')[0].Trim() + "”！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			string kg = dr["sjkgrq"].ToString().Trim(), jg = dr["sjjgrq"].ToString().Trim();
			// An empty string means the dates are acceptable; anything else is the message to
			// show.
			string msg = GckCommon.CheckDates(kg, jg);
			if (msg.Length > 0)
			{
				MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// Month values are allowed only when the query month lies between the start and
			// completion months. Dates are compared as "yyyy-MM" text, so a start in month 05 with
			// query month 03 of the same year compares greater and is rejected. An empty
			// completion date means there is no upper limit.
			if ((dr["bycz"] != DBNull.Value || dr["ldsclrs"] != DBNull.Value)
				&& (string.CompareOrdinal(kg.Substring(0, 7), iQueryNd + "-" + iQueryYf.ToString("00")) > 0
				|| jg.Length > 0 && string.CompareOrdinal(jg.Substring(0, 7), iQueryNd + "-" + iQueryYf.ToString("00")) < 0))
			{
				MessageBox.Show("所选月份不在工程的开工、竣工年月之间，不能填写本月产值和人数！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		// 保存全部改过的工程和它们的本月产值、人数
		private bool SaveData()
		{
			gridViewGck.CloseEditor();
			DataTable dt = dsGck.Tables[strTable];
			List<DataRow> rowsMonth = new List<DataRow>();
			// Walks the grid rows so that a failing row can be refocused by its handle. The walk
			// stops at the first failing row, and nothing is saved.
			for (int i = 0; i < gridViewGck.RowCount; i++)
			{
				DataRow dr = gridViewGck.GetDataRow(i);
				if (dr == null || dr.RowState == DataRowState.Unchanged)
					continue;
				if (!CheckRow(dr))
				{
					BackTo(i);
					return false;
				}
				GckCommon.StoreCodes(gridViewGck, dr);
				// 未竣工工程的隐藏竣工日期记为 9999-12-31
				dr["jgrq_hide"] = dr["sjjgrq"].ToString().Trim().Length > 0 ? dr["sjjgrq"].ToString().Trim() : "9999-12-31";
				// A row goes to gczyqk_jw when it is new and either value is set, or when it is
				// modified and either value differs from its original.
				if (dr.RowState == DataRowState.Added ? dr["bycz"] != DBNull.Value || dr["ldsclrs"] != DBNull.Value
					: !dr["bycz", DataRowVersion.Original].Equals(dr["bycz"]) || !dr["ldsclrs", DataRowVersion.Original].Equals(dr["ldsclrs"]))
					rowsMonth.Add(dr);
			}
			try
			{
				// 工程表最后写：它失败时各行仍是未保存的
				Global.ConnTjbb.BeginTrans();
				foreach (DataRow dr in rowsMonth)
					SaveMonth(dr);
				// The WHERE 1 = 2 select returns no rows; it only describes gck_jw's columns for
				// Update.
				Global.ConnTjbb.Update("SELECT * FROM gck_jw WHERE 1 = 2", strTable, dsGck);
				Global.ConnTjbb.CommitTrans();
			}
			catch (Exception ex)
			{
				Global.ConnTjbb.RollbackTrans();
				MessageBox.Show("数据保存失败！" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// Refreshes the month and derived columns from what was just written.
			FillMonthValues(dt);
			CellChange = false;
			FlagAdd = false;
			return true;
		}

		// 本月产值、人数写入 gczyqk_jw（没有本年的月份记录时先建 12 个月），再重算本年各月的累计值：
		// 开工年从开工月、以后各年从 1 月起，累计产值逐月相加，累计平均人数 = (上月累计×月数 + 本月人数)/(月数+1)
		private void SaveMonth(DataRow dr)
		{
			string gcbh = dr["p_gcbh"].ToString();
			// Loads this project's rows for the query year, ordered by month.
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM gczyqk_jw WHERE p_gcbh = ? AND p_nd = ? ORDER BY p_yf", "gczyqk_jw", gcbh, iQueryNd);
			DataTable dtMonth = ds.Tables["gczyqk_jw"];
			// The twelve new rows are added to this table and are inserted by the Update at the
			// end.
			if (dtMonth.Rows.Count == 0)
				for (int i = 0; i < 12; i++)
				{
					DataRow drNew = dtMonth.NewRow();
					drNew["p_qydm"] = Global.gstrQydm;
					drNew["p_gcbh"] = gcbh;
					drNew["p_nd"] = iQueryNd;
					drNew["p_yf"] = i + 1;
					drNew["p_qyzdm"] = dr["p_qyzdm"];
					dtMonth.Rows.Add(drNew);
				}
			DataRow[] months = new DataRow[12];
			foreach (DataRow m in dtMonth.Rows)
				months[Convert.ToInt32(m["p_yf"]) - 1] = m;
			months[iQueryYf - 1]["bycz"] = dr["bycz"];
			months[iQueryYf - 1]["ldsclrs"] = dr["ldsclrs"];
			DateTime kg = Convert.ToDateTime(dr["sjkgrq"]);
			// start is the 0-based index of the first month that counts: the start month in the
			// start year, and January in other years.
			int start = kg.Year == iQueryNd ? kg.Month - 1 : 0;
			for (int i = start; i < months.Length; i++)
			{
				if (months[i] == null)
					continue;
				if (i == start)
				{
					months[i]["ljcz"] = ToInt(months[i]["bycz"]);
					// For the first counted month the result uses integer division by its 1-based
					// month number, for example a start in month 4 with 40 workers gives 40 / 4 =
					// 10.
					months[i]["ljldsclrs"] = ToInt(months[i]["ldsclrs"]) / (i + 1);
				}
				else
				{
					months[i]["ljcz"] = ToInt(months[i - 1]["ljcz"]) + ToInt(months[i]["bycz"]);
					// For later months, i = 4 (month 5) with a previous value of 10 and 50 workers
					// gives (10×4 + 50) / 5 = 18, computed in decimal and converted by GetInt.
					months[i]["ljldsclrs"] = LocalFunc.GetInt(((decimal)ToInt(months[i - 1]["ljldsclrs"]) * i + ToInt(months[i]["ldsclrs"])) / (i + 1));
				}
			}
			// Runs inside SaveData's transaction, before the project table is written.
			Global.ConnTjbb.Update("SELECT * FROM gczyqk_jw WHERE 1 = 2", "gczyqk_jw", ds);
		}

		// 取所选年月的本月值、累计值，并算出往年完成工作量、自开工累计产值和本月结转合同额
		private void FillMonthValues(DataTable dt)
		{
			// Builds three lookups keyed by project number: the query month's row, the sum of
			// prior years' December cumulative output (wn), and this year's output up to the query
			// month (bn).
			Dictionary<string, DataRow> month = RowsByGcbh("SELECT p_gcbh, bycz, ljcz, ldsclrs, ljldsclrs FROM gczyqk_jw WHERE p_nd = ? AND p_yf = ?", iQueryNd, iQueryYf);
			Dictionary<string, DataRow> before = RowsByGcbh("SELECT p_gcbh, SUM(ljcz) AS wn FROM gczyqk_jw WHERE p_nd < ? AND p_yf = 12 GROUP BY p_gcbh", iQueryNd);
			Dictionary<string, DataRow> year = RowsByGcbh("SELECT p_gcbh, SUM(bycz) AS bn FROM gczyqk_jw WHERE p_nd = ? AND p_yf <= ? GROUP BY p_gcbh", iQueryNd, iQueryYf);
			foreach (DataRow dr in dt.Rows)
			{
				// Deleted rows cannot be read.
				if (dr.RowState == DataRowState.Deleted)
					continue;
				string gcbh = dr["p_gcbh"].ToString();
				DataRow drMonth;
				// Remembered so that rows which had no edits can be accepted again after the
				// computed columns are written, which keeps them out of HasChanges and SaveData.
				bool bChanged = dr.RowState != DataRowState.Unchanged;
				// A project with no row for the month keeps its current month values.
				if (month.TryGetValue(gcbh, out drMonth))
					foreach (string strCol in new string[] { "bycz", "ljcz", "ldsclrs", "ljldsclrs" })
						dr[strCol] = drMonth[strCol];
				int wn = before.ContainsKey(gcbh) ? ToInt(before[gcbh]["wn"]) : 0;
				int bn = year.ContainsKey(gcbh) ? ToInt(year[gcbh]["bn"]) : 0;
				dr["wnwcgzl"] = wn;
				dr["zkgljcz"] = wn + bn;
				// Example: wn 800, bn 200, zzj 1500 and tzje 100 give zkgljcz 1000 and jzhte 600.
				dr["jzhte"] = ToInt(dr["zzj"]) + ToInt(dr["tzje"]) - wn - bn;
				if (!bChanged)
					dr.AcceptChanges();
			}
		}

		private Dictionary<string, DataRow> RowsByGcbh(string sql, params object[] args)
		{
			Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
			foreach (DataRow dr in Global.ConnTjbb.ExeSqlForDataSet(sql, "gczyqk_jw", args).Tables[0].Rows)
				rows[dr["p_gcbh"].ToString()] = dr;
			return rows;
		}

		// 新工程的行：正在编辑时不能新增；尚未查询时先查询
		private DataRow NewProjectRow()
		{
			gridViewGck.CloseEditor();
			// Any pending change blocks adding, so at most one new row is pending at a time.
			if (FlagAdd || HasChanges())
			{
				MessageBox.Show("正在进行编辑不能新增", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			if (dsGck == null)
				Query(this, EventArgs.Empty);
			// If the query was cancelled or failed, dsGck stays null and no row is added.
			if (dsGck == null)
				return null;
			DataRow drNew = dsGck.Tables[strTable].NewRow();
			drNew["p_gcbh"] = GckCommon.NewGcbh(strTable, "a_MaxGcbh_jw", dsGck.Tables[strTable]);
			return drNew;
		}

		private void AddProjectRow(DataRow drNew)
		{
			dsGck.Tables[strTable].Rows.Add(drNew);
			// Focus moves to the last row and to the gcmc column for entry, and both flags mark
			// the row as pending.
			gridViewGck.MoveLast();
			gridViewGck.FocusedColumn = gcmc;
			FlagAdd = true;
			CellChange = true;
		}

		// 逐月信息、结算信息、附加信息只对已保存的工程
		private string SavedGcbh()
		{
			DataRow dr = gridViewGck.GetFocusedDataRow();
			if (dr == null)
			{
				MessageBox.Show("请先选中工程！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			// Closing the editor first makes an open cell edit count as unsaved.
			gridViewGck.CloseEditor();
			if (dr.RowState != DataRowState.Unchanged)
			{
				MessageBox.Show("请先保存工程数据！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			return dr["p_gcbh"].ToString();
		}

		private void FillChildList(DevExpress.XtraEditors.Repository.RepositoryItemComboBox list, string table, string field, string parentCol, string parentCode)
		{
			list.Items.Clear();
			// An empty parent code leaves the list empty.
			if (parentCode.Length > 0)
				list.Items.AddRange(GckCommon.ChildNames(table, field, parentCol, parentCode));
		}

		// 打印和导出用的表格：第 1 行为列标题，以下为当前显示的各行
		private bool FillPrintGrid()
		{
			if (dsGck == null || gridViewGck.RowCount == 0)
			{
				MessageBox.Show("没有数据，请先查询！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			gridViewGck.CloseEditor();
			GckCommon.FillPrintGrid(gridViewGck, gridGck, false);
			return true;
		}

		private static int ToInt(object value)
		{
			int i;
			// Null, DBNull and any text that is not a whole number give 0, for example "12.5"
			// gives 0.
			return value == null || value == DBNull.Value || !int.TryParse(value.ToString(), out i) ? 0 : i;
		}
		#endregion
	}
}
