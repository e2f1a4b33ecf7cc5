/*
 * Lets the user rename the current sub-enterprise. The constructor fills three boxes from Global,
 * and only the name box can be edited. OK trims the name and refuses an empty one. It then loads
 * qyyhb1 and frdwxx whole into one DataSet, sets qymc on the row found in each and writes both
 * tables back. Global.gstrQymc is changed only after both updates return without an exception.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 子企业的法人资料修改：改企业名称（qyyhb1、frdwxx），确定后调用方重读 Global.gstrEntpCode、gstrQymc。
	/// </summary>
	public class EnterpriseEditForm : XtraForm
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private TextEdit txtQydm;
		private TextEdit txtQyzdm;
		private TextEdit txtQymc;
		private SimpleButton btnOk;
		private SimpleButton btnCancel;

		public EnterpriseEditForm()
		{
			InitializeComponent();
			txtQydm.Text = Global.gstrEntpCode;
			txtQyzdm.Text = Global.gstrQyzdm;
			txtQymc.Text = Global.gstrQymc;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.txtQydm = new TextEdit();
			this.txtQyzdm = new TextEdit();
			this.txtQymc = new TextEdit();
			this.btnOk = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(20, 23);
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.Text = "企业代码：";
			this.label2.Location = new System.Drawing.Point(20, 55);
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "子企业代码：";
			this.label3.Location = new System.Drawing.Point(20, 87);
			this.label3.Size = new System.Drawing.Size(90, 20);
			this.label3.Text = "企业名称：";
			this.txtQydm.Enabled = false;
			this.txtQydm.Location = new System.Drawing.Point(112, 20);
			this.txtQydm.Name = "txtQydm";
			this.txtQydm.Size = new System.Drawing.Size(220, 21);
			this.txtQyzdm.Enabled = false;
			this.txtQyzdm.Location = new System.Drawing.Point(112, 52);
			this.txtQyzdm.Name = "txtQyzdm";
			this.txtQyzdm.Size = new System.Drawing.Size(220, 21);
			this.txtQymc.Location = new System.Drawing.Point(112, 84);
			this.txtQymc.Name = "txtQymc";
			this.txtQymc.Size = new System.Drawing.Size(220, 21);
			this.txtQymc.TabIndex = 0;
			this.btnOk.Location = new System.Drawing.Point(90, 124);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 25);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.Location = new System.Drawing.Point(190, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(356, 166);
			this.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.txtQydm, this.txtQyzdm, this.txtQymc, this.btnOk, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterpriseEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "法人资料修改";
			this.ResumeLayout(false);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			string strQymc = txtQymc.Text.Trim();
			if (strQymc.Length == 0)
			{
				MessageBox.Show("企业名称不能为空！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyyhb1", "qyyhb1");
			Global.ConnTjbb.AddTableToDataSet("SELECT * FROM frdwxx", "frdwxx", ds);
			// qyyhb1 is matched on p_qyzdm against the sub-enterprise code, frdwxx on p_qydm
			// against gstrQydm; a table with no matching row is left unchanged.
			DataRow dr = FrmLogin.FindRow(ds.Tables["qyyhb1"], "p_qyzdm", Global.gstrQyzdm);
			if (dr != null)
				dr["qymc"] = strQymc;
			dr = FrmLogin.FindRow(ds.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			if (dr != null)
				dr["qymc"] = strQymc;
			try
			{
				Global.ConnTjbb.Update("SELECT * FROM qyyhb1 WHERE 1 = 2", "qyyhb1", ds);
				Global.ConnTjbb.Update("SELECT * FROM frdwxx WHERE 1 = 2", "frdwxx", ds);
			}
			catch (Exception err)
			{
				MessageBox.Show("企业名称修改出错：" + err.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Global.gstrQymc = strQymc;
			MessageBox.Show("企业名称修改成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
