/*
 * Changes the signed-in user's password. btnOk_Click loads qyyhb1 and takes the row that
 * FrmLogin.FindRow returns for Global.gstrQyzdm. It checks the old password and the two new
 * entries, saves passwd back, and only then updates Global.gstrPwd.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 修改密码：核对原密码，新密码输入两次，一致后写入 qyyhb1（登录时据此校验）并改 Global.gstrPwd。
	/// </summary>
	public class FrmXgmm : XtraForm
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private TextEdit txtOldPwd;
		private TextEdit txtNewPwd;
		private TextEdit txtNewPwd2;
		private SimpleButton btnOk;
		private SimpleButton btnCancel;

		public FrmXgmm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.txtOldPwd = new TextEdit();
			this.txtNewPwd = new TextEdit();
			this.txtNewPwd2 = new TextEdit();
			this.btnOk = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(20, 23);
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "原 密 码：";
			this.label2.Location = new System.Drawing.Point(20, 55);
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "新 密 码：";
			this.label3.Location = new System.Drawing.Point(20, 87);
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.Text = "确认新密码：";
			this.txtOldPwd.Location = new System.Drawing.Point(122, 20);
			this.txtOldPwd.Name = "txtOldPwd";
			this.txtOldPwd.Properties.PasswordChar = '*';
			this.txtOldPwd.Size = new System.Drawing.Size(150, 21);
			this.txtOldPwd.TabIndex = 0;
			this.txtNewPwd.Location = new System.Drawing.Point(122, 52);
			this.txtNewPwd.Name = "txtNewPwd";
			this.txtNewPwd.Properties.PasswordChar = '*';
			this.txtNewPwd.Size = new System.Drawing.Size(150, 21);
			this.txtNewPwd.TabIndex = 1;
			this.txtNewPwd2.Location = new System.Drawing.Point(122, 84);
			this.txtNewPwd2.Name = "txtNewPwd2";
			this.txtNewPwd2.Properties.PasswordChar = '*';
			this.txtNewPwd2.Size = new System.Drawing.Size(150, 21);
			this.txtNewPwd2.TabIndex = 2;
			this.btnOk.Location = new System.Drawing.Point(60, 124);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 25);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.Location = new System.Drawing.Point(170, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(300, 166);
			this.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.txtOldPwd, this.txtNewPwd, this.txtNewPwd2, this.btnOk, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.AcceptButton = this.btnOk;
			this.Name = "FrmXgmm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "修改密码";
			this.ResumeLayout(false);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyyhb1", "qyyhb1");
			DataRow dr = FrmLogin.FindRow(ds.Tables["qyyhb1"], "p_qyzdm", Global.gstrQyzdm);
			string strMsg = string.Empty;
			// Only the first failed check is reported, and a missing row gets the same message as
			// a wrong old password.
			if (dr == null || dr["passwd"].ToString() != txtOldPwd.Text)
				strMsg = "原密码不正确！";
			else if (txtNewPwd.Text != txtNewPwd2.Text)
				strMsg = "两次输入的新密码不一致！";
			if (strMsg.Length > 0)
			{
				MessageBox.Show(strMsg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			dr["passwd"] = txtNewPwd.Text;
			try
			{
				// WHERE 1 = 2 matches no rows, so this query only gives Update the columns of
				// qyyhb1; the passwd edited in ds is what gets stored.
				Global.ConnTjbb.Update("SELECT * FROM qyyhb1 WHERE 1 = 2", "qyyhb1", ds);
			}
			catch (Exception err)
			{
				MessageBox.Show("密码修改失败：" + err.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Assigned only after the save succeeds, so a failed write leaves Global.gstrPwd as it
			// was.
			Global.gstrPwd = txtNewPwd.Text;
			MessageBox.Show("密码修改成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
