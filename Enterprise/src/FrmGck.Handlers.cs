/*
 * Handles events and toolbar commands for the project library grid, which edits gck rows joined
 * with the selected month's gczyqk values. Query builds a parameterised WHERE clause from the Tags
 * of the detail-filter controls and from the project category, loads dsGck, adds display-name and
 * computed columns, and binds the view. Edits set CellChange; AskSave, the row-change handler and
 * Closing each offer to save before changes are lost. SaveData validates and writes gck, and for
 * rows whose monthly value or headcount changed it rewrites that year's gczyqk rows and recomputes
 * the totals. The handlers share the fields CellChange, FlagAdd, bChange, bJump and
 * bByczAndLdsclrs.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace Enterprise
{
	// 工程库：构造函数调用的 Rebuild*、设计器连接的事件处理方法与工具栏命令。
	// 表格列与查询条件控件的 Tag 由 GckTag 读：表格显示名称列（如 gclb），库中存代码列（如 gclb_com）。
	public partial class FrmGck
	{
		//未竣工工程的隐含竣工日期
		private const string NoEndDate = "9999-12-31";
		//逐月表中的本月值与由它们算出的列，不属于 gck 表
		private static readonly string[] MonthFields = { "bycz", "ljcz", "ldsclrs", "ljldsclrs", "wnwcgzl", "zkgljcz", "jzhte" };

		#region Rebuild* 重建下拉列表
		//工程所在地：查询框的列表取表格列表，首项空白表示不限
		private void RebuildGcszd()
		{
			// Building from the grid column's own item list gives the query combo and the grid the
			// same places.
			GckCommon.FillQueryCombo(cmbGcszd, ComboBox_gcszd.Items);
		}

		//企业子代码：总公司（00）与本企业的子企业；子企业登录只有自己
		private void RebuildQyzdm()
		{
			ComboBox_qyzdm.Items.Clear();
			// "00" is the head company, which sees itself and all of its subcompanies; any other
			// code sees only itself.
			if (Global.gstrQyzdm != "00")
				ComboBox_qyzdm.Items.Add(Global.gstrQyzdm);
			else
			{
				ComboBox_qyzdm.Items.Add("00");
				DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qyzdm FROM zqyk WHERE p_qydm = ? ORDER BY p_qyzdm", "zqyk", Global.gstrQydm);
				foreach (DataRow dr in ds.Tables["zqyk"].Rows)
					if (!ComboBox_qyzdm.Items.Contains(dr["p_qyzdm"].ToString()))
						ComboBox_qyzdm.Items.Add(dr["p_qyzdm"].ToString());
			}
			GckCommon.FillQueryCombo(cmbQyzdm, ComboBox_qyzdm.Items);
		}

		//是否本地区：“是”在前
		private void RebuildSf()
		{
			FillYesNo(ComboBox_sf, "sf");
			GckCommon.FillQueryCombo(cmbBxsf, ComboBox_sf.Items);
		}

		private void RebuildSfzpsjz()
		{
			FillYesNo(ComboBox_sfzpsjz, "sfzpsjz");
		}

		private void RebuildSfBIM()
		{
			FillYesNo(ComboBox_sfBIM, "sfBIM");
			FillYesNo(ComboBox_sfIM, "sfIM");
		}

		//是/否代码表按代码倒序（1 是，0 否）
		private void FillYesNo(DevExpress.XtraEditors.Repository.RepositoryItemComboBox argCombo, string argField)
		{
			// Table and column names follow the d_<field> and <field>_com pattern, and only the
			// name column is read, so the items appear in descending code order.
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT " + argField + " FROM d_" + argField + " ORDER BY " + argField + "_com DESC", "d_" + argField);
			argCombo.Items.Clear();
			foreach (DataRow dr in ds.Tables[0].Rows)
				argCombo.Items.Add(dr[0].ToString());
		}
		#endregion

		#region 窗体装载与关闭
		private void FrmGck_Load(object sender, System.EventArgs e)
		{
			GckCommon.FillYears(cmbNd, cmbQsNd, cmbJzNd);
			GckCommon.FillQueryCombo(cmbGclb);
			GckCommon.FillQueryCombo(cmbTzly);
			GckCommon.FillQueryCombo(cmbCbxs);
			// The sub-item list stays empty and disabled until a project category is chosen.
			GckCommon.FillQueryCombo(cmbLbzx, new string[0]);
			cmbLbzx.Properties.Enabled = false;

			//详细查询条件先收起，只留分类一栏
			ShowDetail(false);

			// strHint is indexed like gridViewGck.Columns, and FocusedColumnChanged looks up the
			// hint by the column's index.
			strHint = new string[gridViewGck.Columns.Count];
			for (int i = 0; i < gridViewGck.Columns.Count; i++)
			{
				GridColumn col = gridViewGck.Columns[i];
				string s = GckCommon.ColumnTitle(col);
				if (GckTag.Required(col.Tag) && col.FieldName.Length > 0) s += "（必填）";
				// Only one suffix is chosen, in priority order: lookup, button, date format, then
				// read-only.
				if (GckTag.LookupTable(col.Tag).Length > 0) s += "：请从下拉列表中选择";
				else if (col.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit) s += "：请单击单元格中的按钮";
				else if (col.FieldName == "sjkgrq" || col.FieldName == "sjjgrq") s += "：格式为 yyyy-MM-dd，例如 2006-06-02";
				else if (col.OptionsColumn.ReadOnly) s += "：自动计算，不能修改";
				strHint[i] = s;
			}
			txtHint.Caption = "";

			//带焦点行打开（三参数构造函数）时，装载后查询并定位到该行
			if (!bChange)
			{
				// Starting the timer defers Query and the focusing of iFocusRowB to timer1_Tick,
				// which runs after Load has finished.
				bChange = true;
				bJump = true;
				timer1.Start();
			}
		}

		private void FrmGck_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Stopping the timer first keeps a pending deferred query from running while the form
			// closes.
			timer1.Stop();
			// CloseEditor commits any open cell edit, so CellChange reflects it before the prompt.
			gridViewGck.CloseEditor();
			if (CellChange)
			{
				DialogResult result = MessageBox.Show("是否要保存所修改和填写的数据", "系统提示!", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				// Cancel, or Yes followed by a failed save, keeps the form open; No lets it close
				// without saving.
				if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveData()))
					e.Cancel = true;
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The tick is one-shot: the timer is stopped before any work is done.
			timer1.Stop();
			if (bJump)
			{
				Query(this, EventArgs.Empty);
				bJump = false;
				// The handle is range-checked because the query may return fewer rows than the
				// handle expects.
				if (iFocusRowB >= 0 && iFocusRowB < gridViewGck.RowCount)
					gridViewGck.FocusedRowHandle = iFocusRowB;
			}
		}
		#endregion

		#region 年月、分类与详细条件
		//有未保存的修改时先问是否保存；返回 false 表示留在原处
		private bool AskSave()
		{
			gridViewGck.CloseEditor();
			if (!CellChange)
				return true;
			DialogResult result = MessageBox.Show("是否保存数据？", "提示保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
				return SaveData();
			if (result == DialogResult.Cancel)
				return false;
			// On No, the pending changes are rejected, so the caller continues as if they had
			// never been made.
			CancelEdit();
			return true;
		}

		//放弃未保存的修改
		private void CancelEdit()
		{
			CellChange = false;
			FlagAdd = false;
			// RejectChanges drops added rows and restores modified rows to their loaded values.
			if (dsGck != null)
				dsGck.Tables["gck"].RejectChanges();
		}

		private void cmbGcfl_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Cancelling the change keeps the old category selected when the user declines to
			// leave unsaved data.
			if (bChange && dsGck != null && !AskSave())
				e.Cancel = true;
		}

		//起止年月只用于竣工工程与新开工工程；已查询过则按新分类重查
		private void cmbGcfl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool bRange = cmbGcfl.Text == "竣工工程" || cmbGcfl.Text == "新开工工程";
			cmbQsNd.Properties.Enabled = bRange;
			cmbQsYf.Properties.Enabled = bRange;
			cmbJzNd.Properties.Enabled = bRange;
			cmbJzYf.Properties.Enabled = bRange;
			// Before the first query dsGck is null, so only the range controls are updated.
			if (dsGck != null)
				Query(this, EventArgs.Empty);
		}

		private void cmbNd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!bChange || dsGck == null)
				return;
			// Query clears this flag again at its end, so it stays set only if Query returns
			// early, for example when AskSave is cancelled.
			bByczAndLdsclrs = true;
			Query(this, EventArgs.Empty);
		}

		private void cmbYf_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!bChange || dsGck == null)
				return;
			bByczAndLdsclrs = true;
			Query(this, EventArgs.Empty);
		}

		//类别子项随工程类别：d_gclbzx.gclb_com 为所属类别
		private void cmbGclb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A name that matches no category gives an empty code, which disables the sub-item
			// combo.
			string strCode = GckCommon.CodeOf(gclb, cmbGclb.Text).ToString();
			cmbLbzx.Properties.Enabled = strCode.Length > 0;
			GckCommon.FillQueryCombo(cmbLbzx, GckCommon.ChildNames("d_gclbzx", "gclbzx", "gclb_com", strCode));
		}

		//展开或收起详细查询条件
		private void groupCtrl_Click(object sender, System.EventArgs e)
		{
			// The leading sign of the group caption holds the open or closed state.
			ShowDetail(groupCtrl.Text.StartsWith("+"));
		}

		//标题前 “+” 为收起，“-” 为展开
		private void ShowDetail(bool argOpen)
		{
			panelCtrl_cx.Visible = argOpen;
			// The collapsed height stops 2 pixels below panelControl2.
			groupCtrl.Height = argOpen ? 0x90 : panelControl2.Bottom + 2;
			// Substring(1) replaces only the sign, so the caption must always start with "+" or
			// "-".
			groupCtrl.Text = (argOpen ? "-" : "+") + groupCtrl.Text.Substring(1);
		}

		/// <summary>
		/// Each Leave handler checks its box with the same date or number check that Query applies.
		/// </summary>
		private void txtLsjjgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtLsjjgrq, true); }
		private void txtRsjjgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtRsjjgrq, true); }
		private void txtLsjkgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtLsjkgrq, true); }
		private void txtRsjkgrq_Leave(object sender, System.EventArgs e) { GckCommon.CheckDateBox(txtRsjkgrq, true); }
		private void txtLsl_Leave(object sender, System.EventArgs e) { GckCommon.CheckNumBox(txtLsl, true); }
		private void txtRsl_Leave(object sender, System.EventArgs e) { GckCommon.CheckNumBox(txtRsl, true); }
		private void txtRzzj_Leave(object sender, System.EventArgs e) { GckCommon.CheckNumBox(txtRzzj, true); }
		#endregion

		#region Query 查询
		public override void Query(object sender, System.EventArgs e)
		{
			if (dsGck != null && !AskSave())
				return;
			//详细条件：每个填了值的控件按 Tag 加一个条件，值作参数
			string strWhere = " WHERE gck.p_gcbh LIKE ?";
			// Parameter 0 restricts the results to project numbers that begin with the company
			// code.
			ArrayList values = new ArrayList();
			values.Add(Global.gstrQydm + "%");
			foreach (Control c in panelCtrl_cx.Controls)
			{
				GckTag t = GckTag.Parse(c.Tag);
				// A control adds no condition if its Tag does not parse or its text is empty.
				if (t == null || c.Text.Trim().Length == 0)
					continue;
				string strValue = c.Text.Trim();
				if (t.Op != ' ')
				{
					// A failed date or number check ends the query without reloading.
					if (t.Date ? !GckCommon.CheckDateBox((TextEdit)c, true) : !GckCommon.CheckNumBox((TextEdit)c, true))
						return;
					// Op '>' gives a lower bound (>=) and any other operator an upper bound (<=).
					strWhere += " AND gck." + t.Column + (t.Op == '>' ? " >= ?" : " <= ?");
					values.Add(t.Date ? (object)strValue : Convert.ToDouble(strValue));
				}
				else if (t.Field != t.Column)
				{
					// When the display field differs from the stored column, the typed name is
					// matched through the lookup table. For example, with Field gclb and Column
					// gclb_com, a category name selects the projects whose code maps to that name.
					strWhere += " AND gck." + t.Column + " IN (SELECT " + t.Column + " FROM " + t.Table + " WHERE " + t.Field + " = ?)";
					values.Add(strValue);
				}
				else if (c is ComboBoxEdit)
				{
					// Combo values match exactly, while free text in other boxes matches as a
					// substring anywhere in the column.
					strWhere += " AND gck." + t.Column + " = ?";
					values.Add(strValue);
				}
				else
				{
					strWhere += " AND gck." + t.Column + " LIKE ?";
					values.Add("%" + strValue + "%");
				}
			}

			//工程分类：按所选年月（月初至月末）与起止年月
			int iNd = Convert.ToInt32(cmbNd.Text);
			int iYf = Convert.ToInt32(cmbYf.Text);
			// For year N and month 3, the selected month runs from N-03-01 to N-03-31.
			string strBegin = iNd + "-" + iYf.ToString("00") + "-01";
			string strEnd = iNd + "-" + iYf.ToString("00") + "-31";
			// With no start year, the range starts at January of the selected year; a start year
			// without a month starts at month 01.
			string strQs = cmbQsNd.Text.Length > 0 ? cmbQsNd.Text + "-" + (cmbQsYf.Text.Length > 0 ? Convert.ToInt32(cmbQsYf.Text).ToString("00") : "01") + "-01" : iNd + "-01-01";
			// With no end year, the range ends at the selected month's end; an end year without a
			// month ends at month 12.
			string strJz = cmbJzNd.Text.Length > 0 ? cmbJzNd.Text + "-" + (cmbJzYf.Text.Length > 0 ? Convert.ToInt32(cmbJzYf.Text).ToString("00") : "12") + "-31" : strEnd;
			switch (cmbGcfl.Text)
			{
				case "在建工程":
					// Under construction means started by the month's end and not completed before
					// its start; unfinished projects carry NoEndDate in jgrq_hide, so they pass
					// the second test.
					strWhere += " AND gck.sjkgrq <= ? AND gck.jgrq_hide >= ?";
					values.Add(strEnd);
					values.Add(strBegin);
					break;
				case "竣工工程":
					// Completed projects exclude the NoEndDate placeholder, and their completion
					// date must lie between the start and end of the range.
					strWhere += " AND gck.jgrq_hide <> ? AND gck.jgrq_hide >= ? AND gck.jgrq_hide <= ?";
					values.Add(NoEndDate);
					values.Add(strQs);
					values.Add(strJz);
					break;
				case "本年工程":
					// Any project active at some point in the selected year qualifies.
					strWhere += " AND gck.sjkgrq <= ? AND gck.jgrq_hide >= ?";
					values.Add(iNd + "-12-31");
					values.Add(iNd + "-01-01");
					break;
				case "新开工工程":
					strWhere += " AND gck.sjkgrq >= ? AND gck.sjkgrq <= ?";
					values.Add(strQs);
					values.Add(strJz);
					break;
			}

			//本月值取自逐月表；往年完成工作量为往年 12 月的累计产值之和，本年累计到所选月
			string strSql = "SELECT gck.*, z.bycz, z.ljcz, z.ldsclrs, z.ljldsclrs,"
				+ " (SELECT SUM(ljcz) FROM gczyqk WHERE gczyqk.p_gcbh = gck.p_gcbh AND p_nd < ? AND p_yf = 12) AS wnljcz,"
				+ " (SELECT SUM(bycz) FROM gczyqk WHERE gczyqk.p_gcbh = gck.p_gcbh AND p_nd = ? AND p_yf <= ?) AS bnljcz"
				+ " FROM gck LEFT JOIN (SELECT p_gcbh, bycz, ljcz, ldsclrs, ljldsclrs FROM gczyqk WHERE p_nd = ? AND p_yf = ?) AS z"
				+ " ON gck.p_gcbh = z.p_gcbh" + strWhere + " ORDER BY gck.p_gcbh";
			// The five leading parameters fill the subquery and join placeholders in order: the
			// year for wnljcz, the year and month for bnljcz, then the year and month for the
			// join. They go before the WHERE values because the placeholders are positional.
			values.InsertRange(0, new object[] { iNd, iNd, iYf, iNd, iYf });
			dsGck = Global.ConnTjbb.ExeSqlForDataSet(strSql, "gck", values.ToArray());

			DataTable dt = dsGck.Tables["gck"];
			// These three int columns are not in the SELECT; ComputeTotals fills them.
			foreach (string f in new string[] { "wnwcgzl", "zkgljcz", "jzhte" })
				dt.Columns.Add(f, typeof(int));
			// Each lookup column whose grid field is a display name gets a string column, filled
			// from its code column; columns whose field is the code itself need nothing.
			foreach (GridColumn col in gridViewGck.Columns)
				if (GckTag.LookupTable(col.Tag).Length > 0 && col.FieldName != GckTag.CodeColumn(col.Tag))
					dt.Columns.Add(col.FieldName, typeof(string));
			foreach (DataRow dr in dt.Rows)
			{
				foreach (GridColumn col in gridViewGck.Columns)
					if (GckTag.LookupTable(col.Tag).Length > 0 && col.FieldName != GckTag.CodeColumn(col.Tag))
						dr[col.FieldName] = GckCommon.NameOf(col, dr[GckTag.CodeColumn(col.Tag)]);
				// Unfinished projects show DBNull as their completion date even if it was stored
				// as an empty string.
				if (dr["sjjgrq"].ToString().Length == 0 && dr["jgrq_hide"].ToString() == NoEndDate)
					dr["sjjgrq"] = DBNull.Value;
				ComputeTotals(dr);
			}
			// AcceptChanges makes the added names and totals the baseline, so they do not count as
			// edits when SaveData checks RowState.
			dt.AcceptChanges();
			CellChange = false;
			FlagAdd = false;
			bByczAndLdsclrs = false;
			GridCtrlGck.DataSource = dt.DefaultView;
		}

		private static int ToInt(object argValue)
		{
			// Null, DBNull and empty text count as 0. Other values round to the nearest integer
			// with halves going to even, so 2.5 becomes 2 and 3.5 becomes 4.
			return argValue == null || argValue.ToString().Length == 0 ? 0 : Convert.ToInt32(Convert.ToDecimal(argValue));
		}

		//自开工累计产值 = 往年完成工作量 + 本年累计到本月；本月结转合同额 = 签订合同额 + 调整金额 - 自开工累计产值
		private static void ComputeTotals(DataRow argRow)
		{
			// Example: wnljcz 500, bnljcz 120, zzj 1000 and tzje 50 give wnwcgzl 500, zkgljcz 620
			// and jzhte 1000 + 50 - 620 = 430. zkgljcz must be set before jzhte reads it.
			argRow["wnwcgzl"] = ToInt(argRow["wnljcz"]);
			argRow["zkgljcz"] = ToInt(argRow["wnljcz"]) + ToInt(argRow["bnljcz"]);
			argRow["jzhte"] = ToInt(argRow["zzj"]) + ToInt(argRow["tzje"]) - ToInt(argRow["zkgljcz"]);
		}
		#endregion

		#region 表格
		private void gridViewGck_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			if (strHint != null && e.FocusedColumn != null)
				txtHint.Caption = strHint[gridViewGck.Columns.IndexOf(e.FocusedColumn)];
		}

		//离开改过的行：问是否保存（同 FrmJdk）；没保存成功或取消则回到该行
		private void gridViewGck_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// PrevFocusedRowHandle is negative when no row was focused before, so the first focus
			// never prompts.
			if (e.PrevFocusedRowHandle > -1 && CellChange)
			{
				// With FlagAsk off, the change is saved without asking.
				DialogResult result = FlagAsk ? MessageBox.Show("是否保存数据？", "提示保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) : DialogResult.Yes;
				if (result == DialogResult.No)
					CancelEdit();
				else if (result == DialogResult.Cancel || !SaveData())
				{
					// CellChange is cleared while refocusing, so the re-entrant FocusedRowChanged
					// skips the prompt; it is then restored because the edit is still pending.
					CellChange = false;
					gridViewGck.FocusedRowHandle = e.PrevFocusedRowHandle;
					CellChange = true;
					CheckFlg = false;
					return;
				}
				else
					CheckFlg = true;
			}
			DataRow dr = gridViewGck.GetDataRow(gridViewGck.FocusedRowHandle);
			if (dr == null)
				return;
			strGcbh = dr["p_gcbh"].ToString();
			strQyzdm = dr["p_qyzdm"].ToString();
			strSjkgrq = dr["sjkgrq"].ToString();
			strSjjgrq = dr["sjjgrq"].ToString();
			iBycz = ToInt(dr["bycz"]);
			iLdsclrs = ToInt(dr["ldsclrs"]);
			RebuildGclbzx(dr["gclb"].ToString());
		}

		//表格中类别子项的列表随本行工程类别
		private void RebuildGclbzx(string argGclb)
		{
			// The reload is skipped when the category is unchanged and the list is already filled.
			if (argGclb == strGclb && ComboBox_gclbzx.Items.Count > 0)
				return;
			strGclb = argGclb;
			ComboBox_gclbzx.Items.Clear();
			foreach (object o in GckCommon.ChildNames("d_gclbzx", "gclbzx", "gclb_com", GckCommon.CodeOf(gclb, argGclb).ToString()))
				ComboBox_gclbzx.Items.Add(o);
		}

		private void gridViewGck_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Negative row handles do not map to a data row.
			if (e.RowHandle < 0)
				return;
			DataRow dr = gridViewGck.GetDataRow(e.RowHandle);
			switch (e.Column.FieldName)
			{
				case "gclb":
					//换了工程类别，原类别子项作废
					RebuildGclbzx(dr["gclb"].ToString());
					// Clearing the sub-item both in the row and in strGclbzx keeps a value from
					// the old category from being saved.
					strGclbzx = string.Empty;
					dr["gclbzx"] = DBNull.Value;
					break;
				case "gclbzx":
					strGclbzx = dr["gclbzx"].ToString();
					break;
				case "bycz":
				case "ldsclrs":
					// This only marks the row; SaveData compares the new monthly values with the
					// original ones and writes them to gczyqk.
					bByczAndLdsclrs = true;
					break;
				case "zzj":
				case "tzje":
					// Contract amount edits update jzhte at once, while monthly edits are
					// recomputed only after saving.
					ComputeTotals(dr);
					break;
				case "sfzpsjz":
					//不是装配式建筑则没有装配式建筑比例
					if (dr["sfzpsjz"].ToString() == "否")
						dr["zpsjzbl"] = DBNull.Value;
					break;
			}
			// Every edited cell marks the grid as changed, whatever its column.
			CellChange = true;
		}

		private void gridViewGck_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			if (e.Info.IsRowIndicator && e.RowHandle >= 0)
				e.Info.DisplayText = (e.RowHandle + 1).ToString();
		}

		//双击逐月产值算出的列，打开逐月信息
		private void gridViewGck_DoubleClick(object sender, System.EventArgs e)
		{
			GridColumn col = gridViewGck.FocusedColumn;
			// bycz and ldsclrs are edited in place, so only the other MonthFields columns open the
			// monthly dialog.
			if (col != null && col.FieldName != "bycz" && col.FieldName != "ldsclrs" && Array.IndexOf(MonthFields, col.FieldName) >= 0)
				ButtonEdit_zyqk_ButtonClick(sender, null);
		}

		private void gridViewGck_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//回车移到下一格，同 Tab
			if (e.KeyCode == Keys.Enter)
				SendKeys.Send("{Tab}");
		}
		#endregion

		#region 检查与保存
		//检查一行：必填列、日期、数字；不通过时提示并返回 false
		private bool CheckRow(DataRow argRow)
		{
			string strMsg = string.Empty;
			// The first empty required column stops the search; the date and number checks run
			// only when no earlier check failed.
			foreach (GridColumn col in gridViewGck.Columns)
				if (GckTag.Required(col.Tag) && col.FieldName.Length > 0 && argRow[col.FieldName].ToString().Trim().Length == 0)
				{
					strMsg = "“" + GckCommon.ColumnTitle(col) + "”不能为空！";
					break;
				}
			string strKg = argRow["sjkgrq"].ToString(), strJg = argRow["sjjgrq"].ToString();
			if (strMsg.Length == 0)
				strMsg = GckCommon.CheckDates(strKg, strJg);
			if (strMsg.Length == 0)
				foreach (string f in new string[] { "bycz", "ldsclrs" })
				{
					int i;
					// Empty values pass, and only non-integer text fails; for example, 12.5 in
					// bycz is rejected.
					if (argRow[f].ToString().Length > 0 && !int.TryParse(argRow[f].ToString(), out i))
						strMsg = "请输入合法数字！";
				}
			if (strMsg.Length == 0)
				return true;
			MessageBox.Show(strMsg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}

		//保存新增与修改的行：名称换成代码，未竣工的隐含竣工日期为 9999-12-31，再写本月产值与人数
		private bool SaveData()
		{
			gridViewGck.CloseEditor();
			if (dsGck == null)
				return true;
			DataTable dt = dsGck.Tables["gck"];
			ArrayList months = new ArrayList();
			foreach (DataRow dr in dt.Rows)
			{
				// Unchanged rows are skipped, so right after a query nothing is written.
				if (dr.RowState != DataRowState.Added && dr.RowState != DataRowState.Modified)
					continue;
				// One invalid row stops the whole save before anything is written.
				if (!CheckRow(dr))
					return false;
				GckCommon.StoreCodes(gridViewGck, dr);
				// jgrq_hide takes the value of sjjgrq, or NoEndDate when sjjgrq is empty, which
				// keeps the category filters in Query working for unfinished projects.
				dr["jgrq_hide"] = dr["sjjgrq"].ToString().Length > 0 ? dr["sjjgrq"].ToString() : NoEndDate;
				// Added rows qualify when either value is non-empty, and modified rows only when
				// bycz or ldsclrs differs from its loaded version.
				if (dr.RowState == DataRowState.Added ? dr["bycz"].ToString().Length + dr["ldsclrs"].ToString().Length > 0
					: dr["bycz", DataRowVersion.Original].ToString() != dr["bycz"].ToString() || dr["ldsclrs", DataRowVersion.Original].ToString() != dr["ldsclrs"].ToString())
					months.Add(dr);
			}
			// Any exception from the gck or monthly writes shows the failure message and returns
			// false, leaving CellChange set.
			try
			{
				Global.ConnTjbb.Update("SELECT * FROM gck WHERE 1 = 2", "gck", dsGck);
				foreach (DataRow dr in months)
				{
					SaveMonth(dr, Convert.ToInt32(cmbNd.Text), Convert.ToInt32(cmbYf.Text));
					// The totals are recomputed after SaveMonth has refreshed bnljcz.
					ComputeTotals(dr);
				}
				// AcceptChanges also takes in the ljcz, ljldsclrs and total values that SaveMonth
				// and ComputeTotals put into the rows.
				dt.AcceptChanges();
			}
			catch
			{
				MessageBox.Show("数据保存失败！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			CellChange = false;
			FlagAdd = false;
			bByczAndLdsclrs = false;
			return true;
		}

		//把一行的本月产值与人数写入逐月表，并像 FrmGczyk 那样重算本年各月的累计产值与累计平均人数：
		//开工年从开工月起、以后各年从 1 月起逐月累加产值；累计平均人数首月为本月人数除以月份，
		//以后各月为（上月累计×上月月份 + 本月）÷本月月份，四舍五入
		private void SaveMonth(DataRow argRow, int argNd, int argYf)
		{
			string strGcbh = argRow["p_gcbh"].ToString();
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM gczyqk WHERE p_gcbh = ? AND p_nd = ? ORDER BY p_yf", "gczyqk", strGcbh, argNd);
			DataTable dt = ds.Tables["gczyqk"];
			// Index i holds month i + 1, and missing months are created so that all twelve rows
			// exist before the totals are rebuilt.
			DataRow[] month = new DataRow[12];
			foreach (DataRow dr in dt.Rows)
				month[Convert.ToInt32(dr["p_yf"]) - 1] = dr;
			for (int i = 0; i < month.Length; i++)
				if (month[i] == null)
				{
					month[i] = dt.NewRow();
					month[i]["p_gcbh"] = strGcbh;
					month[i]["p_nd"] = argNd;
					month[i]["p_yf"] = i + 1;
					dt.Rows.Add(month[i]);
				}
			// An empty grid value clears the month's value rather than storing 0.
			month[argYf - 1]["bycz"] = argRow["bycz"].ToString().Length > 0 ? argRow["bycz"] : DBNull.Value;
			month[argYf - 1]["ldsclrs"] = argRow["ldsclrs"].ToString().Length > 0 ? argRow["ldsclrs"] : DBNull.Value;

			DateTime kgrq = Convert.ToDateTime(argRow["sjkgrq"].ToString());
			// In the commencement year, the recalculation starts at the start month, and earlier
			// months of that year are left untouched; in later years it starts at January.
			int iFirst = kgrq.Year == argNd ? kgrq.Month - 1 : 0;
			for (int i = iFirst; i < month.Length; i++)
			{
				int iBycz = ToInt(month[i]["bycz"]), iRs = ToInt(month[i]["ldsclrs"]);
				if (i == iFirst)
				{
					month[i]["ljcz"] = iBycz;
					// Example: a project that starts in March (i = 2) with 30 workers gives 30 / 3
					// = 10, by integer division.
					month[i]["ljldsclrs"] = iRs / (i + 1);
				}
				else
				{
					// ljcz adds up month by month; for example, 100 followed by 40 gives 140.
					month[i]["ljcz"] = ToInt(month[i - 1]["ljcz"]) + iBycz;
					// Example: April after March's 10, with 50 workers, gives (10 × 3 + 50) / 4 =
					// 20, passed through LocalFunc.GetInt.
					month[i]["ljldsclrs"] = LocalFunc.GetInt(((decimal)ToInt(month[i - 1]["ljldsclrs"]) * i + iRs) / (i + 1));
				}
			}
			Global.ConnTjbb.Update("SELECT * FROM gczyqk WHERE 1 = 2", "gczyqk", ds);

			// The grid row takes the selected month's new totals, and bnljcz is re-read as the sum
			// of the saved monthly values up to that month.
			argRow["ljcz"] = month[argYf - 1]["ljcz"];
			argRow["ljldsclrs"] = month[argYf - 1]["ljldsclrs"];
			argRow["bnljcz"] = ToInt(Global.ConnTjbb.ExeSqlForString("SELECT SUM(bycz) FROM gczyqk WHERE p_gcbh = ? AND p_nd = ? AND p_yf <= ?", strGcbh, argNd, argYf));
		}

		public override void Save(object sender, System.EventArgs e)
		{
			gridViewGck.CloseEditor();
			// When there are no edits, nothing is saved and no message is shown.
			if (!CellChange)
				return;
			if (SaveData())
				MessageBox.Show("数据保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region 新建、删除、复制与粘贴
		//加一行新工程（argFrom 不为空时复制它的工程信息）并定位到它
		private void AddRow(DataRow argFrom)
		{
			// Only one unsaved new row or pending edit may exist at a time.
			if (FlagAdd || CellChange)
			{
				MessageBox.Show("正在进行编辑不能新增", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (dsGck == null)
				Query(this, EventArgs.Empty);
			DataTable dt = dsGck.Tables["gck"];
			DataRow dr = dt.NewRow();
			if (argFrom != null)
				foreach (DataColumn dc in dt.Columns)
					if (argFrom.Table.Columns.Contains(dc.ColumnName) && Array.IndexOf(MonthFields, dc.ColumnName) < 0)
						dr[dc] = argFrom[dc.ColumnName];
			dr["p_gcbh"] = GckCommon.NewGcbh("gck", "a_MaxGcbh", dt);
			if (argFrom == null)
				dr["p_qyzdm"] = Global.gstrQyzdm;
			dt.Rows.Add(dr);
			gridViewGck.MoveLast();
			gridViewGck.FocusedColumn = gcmc;
			FlagAdd = true;
			CellChange = true;
		}

		public override void Add(object sender, System.EventArgs e)
		{
			AddRow(null);
		}

		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			drCopy = gridViewGck.GetDataRow(gridViewGck.FocusedRowHandle);
			if (drCopy == null)
				MessageBox.Show("没有选中要复制的工程！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void menupaste_Click(object sender, System.EventArgs e)
		{
			if (drCopy == null)
				MessageBox.Show("请先复制工程！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				AddRow(drCopy);
		}

		//删除工程及其逐月、结算与附件记录
		public override void Delete(object sender, System.EventArgs e)
		{
			DataRow dr = gridViewGck.GetDataRow(gridViewGck.FocusedRowHandle);
			if (dr == null)
			{
				MessageBox.Show("没有选中要删除的数据或者没有数据可删除", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (MessageBox.Show("是否删除当前的行？", "提示删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			// The dependent rows in gczyqk, gcjssr and FjData are deleted before the gck row
			// itself.
			string strId = dr["p_gcbh"].ToString();
			Global.ConnTjbb.ExeSql("DELETE FROM gczyqk WHERE p_gcbh = ?", strId);
			Global.ConnTjbb.ExeSql("DELETE FROM gcjssr WHERE p_gcbh = ?", strId);
			Global.ConnTjbb.ExeSql("DELETE FROM FjData WHERE Fjlx = 'GCBB' AND p_gcbh = ?", strId);
			Global.ConnTjbb.ExeSql("DELETE FROM gck WHERE p_gcbh = ?", strId);
			CellChange = false;
			FlagAdd = false;
			// A copy source that has just been deleted can no longer be pasted.
			if (drCopy == dr)
				drCopy = null;
			// Delete followed by AcceptChanges removes the row from the table without leaving a
			// pending deletion for SaveData.
			dr.Delete();
			dr.AcceptChanges();
		}
		#endregion

		#region 单元格按钮
		//焦点行须已保存（逐月与结算对话框从库中读工程）
		private DataRow SavedFocusedRow()
		{
			DataRow dr = gridViewGck.GetDataRow(gridViewGck.FocusedRowHandle);
			if (dr == null)
			{
				MessageBox.Show("请先选择工程！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			// Unsaved edits are saved first, and a failed save cancels opening the dialog.
			if (CellChange && !SaveData())
				return null;
			return dr;
		}

		//层数：只有房屋建筑工程有层数
		private void ButtonEdit_cs_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			DataRow dr = gridViewGck.GetDataRow(gridViewGck.FocusedRowHandle);
			if (dr == null)
				return;
			if (dr["gclb"].ToString() != "房屋建筑工程")
			{
				MessageBox.Show("只有房屋建筑工程填写层数！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			FrmGckCs frm = new FrmGckCs(dr["cs"].ToString());
			// SetRowCellValue goes through the view, so the new value reaches the row as a normal
			// cell edit.
			if (frm.ShowDialog(this) == DialogResult.OK)
				gridViewGck.SetRowCellValue(gridViewGck.FocusedRowHandle, cs, frm.Cs);
		}

		//附加信息（见 GckCommon.Attach）
		private void ButtonEdit_fjk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			DataRow dr = SavedFocusedRow();
			if (dr == null)
				return;
			GckCommon.Attach(dr["p_gcbh"].ToString(), Convert.ToInt32(cmbNd.Text), Convert.ToInt32(cmbYf.Text));
		}

		//逐月信息：金额依次为签订合同额、自开工累计产值、本月结转合同额、调整金额、往年完成工作量、分包合同额、机电设备价值
		private void ButtonEdit_zyqk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			DataRow dr = SavedFocusedRow();
			if (dr == null)
				return;
			// ToInt turns empty amounts into 0 before they are passed to the dialog.
			int[] je = new int[] { ToInt(dr["zzj"]), ToInt(dr["zkgljcz"]), ToInt(dr["jzhte"]), ToInt(dr["tzje"]), ToInt(dr["wnwcgzl"]), ToInt(dr["fbhte"]), ToInt(dr["azsbjz"]) };
			FrmGczyk frm = new FrmGczyk(dr["p_gcbh"].ToString(), Convert.ToInt32(cmbNd.Text), Convert.ToInt32(cmbYf.Text), je, dr["sjjgrq"].ToString());
			frm.ShowDialog(this);
			// Reloading after the dialog shows whatever it wrote to the database, and Requery
			// keeps the same project focused.
			Requery(dr["p_gcbh"].ToString());
		}

		private void ButtonEdit_jdk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			DataRow dr = SavedFocusedRow();
			if (dr == null)
				return;
			FrmJdk frm = new FrmJdk(dr["p_gcbh"].ToString());
			frm.ShowDialog(this);
			Requery(dr["p_gcbh"].ToString());
		}

		//重查后回到原工程
		private void Requery(string argGcbh)
		{
			Query(this, EventArgs.Empty);
			// If the project is not in the new result, the focus stays wherever Query left it.
			for (int i = 0; i < gridViewGck.RowCount; i++)
				if (gridViewGck.GetDataRow(i)["p_gcbh"].ToString() == argGcbh)
					gridViewGck.FocusedRowHandle = i;
		}
		#endregion

		#region 记录移动、打印与导出
		public override void First(object sender, System.EventArgs e) { gridViewGck.MoveFirst(); }
		public override void Prev(object sender, System.EventArgs e) { gridViewGck.MovePrev(); }
		public override void Next(object sender, System.EventArgs e) { gridViewGck.MoveNext(); }
		public override void Last(object sender, System.EventArgs e) { gridViewGck.MoveLast(); }

		public override void Print(object sender, System.EventArgs e)
		{
			GckCommon.FillPrintGrid(gridViewGck, gridGck, true);
			gridGck.PageSetup.BlackAndWhite = true;
			gridGck.PrintPreview();
		}

		public override void ImportToExcel(object sender, System.EventArgs e)
		{
			// The default file name is <year>-<month>-工程库.xls, and the export runs only for a
			// non-null file name.
			string strFile = LocalFunc.GetExcelFileName(cmbNd.Text + "-" + cmbYf.Text + "-工程库.xls");
			if (strFile != null)
				ExportExcel(strFile);
		}

		private void ExportExcel(string argFile)
		{
			GckCommon.FillPrintGrid(gridViewGck, gridGck, true);
			LocalFunc.ExportToExcel(gridGck, argFile, "提示", MessageBoxIcon.Stop);
		}
		#endregion
	}
}
