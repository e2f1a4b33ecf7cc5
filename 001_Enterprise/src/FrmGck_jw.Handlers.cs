namespace Enterprise
{
	// 境外工程库：构造函数调用的 Rebuild* 与设计器连接的事件处理方法。本期只需窗体能打开，
	// 方法体留空，查询、编辑、保存等功能属于后续任务。
	public partial class FrmGck_jw
	{
		private void RebuildGcszd() { }
		private void RebuildQyzdm() { }
		private void RebuildSf() { }

		private void FrmGck_Load(object sender, System.EventArgs e) { }
		private void FrmGck_Closing(object sender, System.ComponentModel.CancelEventArgs e) { }
		private void cmbGcfl_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) { }
		private void cmbGcfl_SelectedIndexChanged(object sender, System.EventArgs e) { }
		private void cmbNd_SelectedIndexChanged(object sender, System.EventArgs e) { }
		private void cmbYf_SelectedIndexChanged(object sender, System.EventArgs e) { }
		private void cmbGclb_SelectedIndexChanged(object sender, System.EventArgs e) { }
		private void groupCtrl_Click(object sender, System.EventArgs e) { }
		private void txtLsjjgrq_Leave(object sender, System.EventArgs e) { }
		private void txtRsjjgrq_Leave(object sender, System.EventArgs e) { }
		private void txtLsjkgrq_Leave(object sender, System.EventArgs e) { }
		private void txtRsjkgrq_Leave(object sender, System.EventArgs e) { }
		private void txtLsl_Leave(object sender, System.EventArgs e) { }
		private void txtRsl_Leave(object sender, System.EventArgs e) { }
		private void txtRzzj_Leave(object sender, System.EventArgs e) { }
		private void menuCopy_Click(object sender, System.EventArgs e) { }
		private void menupaste_Click(object sender, System.EventArgs e) { }
		private void gridViewGck_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) { }
		private void gridViewGck_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) { }
		private void gridViewGck_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) { }
		private void gridViewGck_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) { }
		private void gridViewGck_DoubleClick(object sender, System.EventArgs e) { }
		private void gridViewGck_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { }
		private void ButtonEdit_cs_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) { }
		private void ButtonEdit_fjk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) { }
		private void ButtonEdit_zyqk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) { }
		private void ButtonEdit_jdk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) { }
		private void timer1_Tick(object sender, System.EventArgs e) { }
		private void cmbGcszz_SelectedIndexChanged(object sender, System.EventArgs e) { }
		private void ComboBox_gcszz_SelectedIndexChanged(object sender, System.EventArgs e) { }
	}
}
