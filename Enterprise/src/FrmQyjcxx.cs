/*
 * Dialog that edits four fields of this enterprise's frdwxx row. The constructor loads frdwxx and
 * the d_zzlb lookup, fills the boxes from the row found by p_qydm, and selects the combo entry
 * whose code matches the stored zzlb_com. btnSave_Click maps the chosen display text back to its
 * code, checks the inputs in a fixed order and shows only the first failure, then adds the row if
 * it is missing and saves. bEmptyFlg, Global.gstrQymc and DialogResult change only after SaveTable
 * succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 企业基础信息：编辑本企业 frdwxx 行的企业名称、资质类别、证件类型码和 18 位统一社会信用代码
	/// （主窗体完整性检查的第一项）。保存后 bEmptyFlg 为 true（已补填，主窗体据此重新检查），
	/// 并返回 DialogResult.OK。
	/// </summary>
	public class FrmQyjcxx : XtraForm
	{
		public bool bEmptyFlg = false;

		private DataSet dsFrdwxx;
		private DataSet dsZzlb;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextEdit txtQymc;
		private ComboBoxEdit cmbZzlb;
		private TextEdit txtZjlxm;
		private TextEdit txtQyxydm;
		private SimpleButton btnSave;
		private SimpleButton btnCancel;

		public FrmQyjcxx()
		{
			InitializeComponent();
			dsFrdwxx = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx", "frdwxx");
			dsZzlb = Global.ConnTjbb.ExeSqlForDataSet("SELECT zzlb, zzlb_com FROM d_zzlb", "d_zzlb");
			string strZzlb = string.Empty;
			// The global name is the default and is replaced only when the stored qymc is
			// non-empty.
			txtQymc.Text = Global.gstrQymc;
			DataRow dr = FrmLogin.FindRow(dsFrdwxx.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			if (dr != null)
			{
				if (dr["qymc"].ToString().Length > 0)
					txtQymc.Text = dr["qymc"].ToString();
				strZzlb = dr["zzlb_com"].ToString();
				txtZjlxm.Text = dr["zjlxm"].ToString();
				txtQyxydm.Text = dr["qyxydm"].ToString();
			}
			// Every lookup entry is listed; if several share the stored code the last stays
			// selected, and if none matches the combo stays blank.
			foreach (DataRow drZzlb in dsZzlb.Tables["d_zzlb"].Rows)
			{
				cmbZzlb.Properties.Items.Add(drZzlb["zzlb"].ToString());
				if (drZzlb["zzlb_com"].ToString() == strZzlb)
					cmbZzlb.Text = drZzlb["zzlb"].ToString();
			}
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.txtQymc = new TextEdit();
			this.cmbZzlb = new ComboBoxEdit();
			this.txtZjlxm = new TextEdit();
			this.txtQyxydm = new TextEdit();
			this.btnSave = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 23);
			this.label1.Size = new System.Drawing.Size(120, 20);
			this.label1.Text = "企业名称：";
			this.label2.Location = new System.Drawing.Point(16, 55);
			this.label2.Size = new System.Drawing.Size(120, 20);
			this.label2.Text = "资质类别：";
			this.label3.Location = new System.Drawing.Point(16, 87);
			this.label3.Size = new System.Drawing.Size(120, 20);
			this.label3.Text = "证件类型码：";
			this.label4.Location = new System.Drawing.Point(16, 119);
			this.label4.Size = new System.Drawing.Size(120, 20);
			this.label4.Text = "统一社会信用代码：";
			this.txtQymc.Location = new System.Drawing.Point(140, 20);
			this.txtQymc.Name = "txtQymc";
			this.txtQymc.Size = new System.Drawing.Size(220, 21);
			this.txtQymc.TabIndex = 0;
			this.cmbZzlb.Location = new System.Drawing.Point(140, 52);
			this.cmbZzlb.Name = "cmbZzlb";
			this.cmbZzlb.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbZzlb.Size = new System.Drawing.Size(220, 21);
			this.cmbZzlb.TabIndex = 1;
			this.txtZjlxm.Location = new System.Drawing.Point(140, 84);
			this.txtZjlxm.Name = "txtZjlxm";
			this.txtZjlxm.Size = new System.Drawing.Size(220, 21);
			this.txtZjlxm.TabIndex = 2;
			this.txtQyxydm.Location = new System.Drawing.Point(140, 116);
			this.txtQyxydm.Name = "txtQyxydm";
			this.txtQyxydm.Size = new System.Drawing.Size(220, 21);
			this.txtQyxydm.TabIndex = 3;
			this.btnSave.Location = new System.Drawing.Point(100, 156);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 25);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnCancel.Location = new System.Drawing.Point(200, 156);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(380, 198);
			this.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.label4, this.txtQymc, this.cmbZzlb, this.txtZjlxm, this.txtQyxydm, this.btnSave, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmQyjcxx";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "企业基础信息";
			this.ResumeLayout(false);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string strZzlb = string.Empty;
			// An empty code here means nothing was chosen; with duplicate display texts the last
			// match wins.
			foreach (DataRow dr in dsZzlb.Tables["d_zzlb"].Rows)
				if (dr["zzlb"].ToString() == cmbZzlb.Text)
					strZzlb = dr["zzlb_com"].ToString();
			string strMsg = string.Empty;
			// Only the credit code's length after trimming is checked, so 17 or 19 characters fail
			// and any 18 characters pass.
			if (txtQymc.Text.Trim().Length == 0)
				strMsg = "企业名称不能为空！";
			else if (strZzlb.Length == 0)
				strMsg = "请选择资质类别！";
			else if (txtZjlxm.Text.Trim().Length == 0)
				strMsg = "证件类型码不能为空！";
			else if (txtQyxydm.Text.Trim().Length != 18)
				strMsg = "统一社会信用代码应该是18位！";
			if (strMsg.Length > 0)
			{
				MessageBox.Show(strMsg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			DataTable dt = dsFrdwxx.Tables["frdwxx"];
			DataRow drFr = FrmLogin.FindRow(dt, "p_qydm", Global.gstrQydm);
			// A new row carries p_qydm and EntpCode, the two key values the dialog does not show.
			if (drFr == null)
			{
				drFr = dt.NewRow();
				drFr["p_qydm"] = Global.gstrQydm;
				drFr["EntpCode"] = Global.gstrEntpCode;
				dt.Rows.Add(drFr);
			}
			drFr["qymc"] = txtQymc.Text.Trim();
			drFr["zzlb_com"] = strZzlb;
			drFr["zjlxm"] = txtZjlxm.Text.Trim();
			drFr["qyxydm"] = txtQyxydm.Text.Trim();
			// When SaveTable returns false the method stops, leaving the dialog open and bEmptyFlg
			// false.
			if (!LocalFunc.SaveTable(dsFrdwxx, "frdwxx"))
				return;
			Global.gstrQymc = txtQymc.Text.Trim();
			bEmptyFlg = true;
			MessageBox.Show("数据保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
