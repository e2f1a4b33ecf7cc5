/*
 * Modal dialog for a floor count. The text box starts with the passed value, and OK closes with
 * DialogResult.OK only when the trimmed text parses as a positive integer, which is then left in
 * Cs.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 工程库与境外工程库“层数”单元格按钮打开的对话框：输入房屋建筑工程的层数（正整数），确定后由 Cs 取回。
	/// </summary>
	public class FrmGckCs : XtraForm
	{
		public int Cs = 0;

		private Label label1;
		private TextEdit txtCs;
		private SimpleButton btnOk;
		private SimpleButton btnCancel;

		public FrmGckCs(string argCs)
		{
			InitializeComponent();
			txtCs.Text = argCs;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.txtCs = new TextEdit();
			this.btnOk = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 23);
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "层数：";
			this.txtCs.Location = new System.Drawing.Point(80, 20);
			this.txtCs.Name = "txtCs";
			this.txtCs.Size = new System.Drawing.Size(120, 21);
			this.txtCs.TabIndex = 0;
			this.btnOk.Location = new System.Drawing.Point(30, 60);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 25);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(125, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(224, 100);
			this.Controls.AddRange(new Control[] { this.label1, this.txtCs, this.btnOk, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmGckCs";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "层数";
			this.ResumeLayout(false);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			int i;
			// A non-number, 0 or a negative number keeps the dialog open.
			if (!int.TryParse(txtCs.Text.Trim(), out i) || i <= 0)
			{
				MessageBox.Show("层数应为正整数！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtCs.Focus();
				return;
			}
			Cs = i;
			this.DialogResult = DialogResult.OK;
		}
	}
}
