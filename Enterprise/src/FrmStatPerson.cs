/*
 * Dialog that edits six contact fields of this enterprise's frdwxx row, driven by the strFields
 * table. InitializeComponent creates one label and text box per table row, the constructor fills
 * them from the row found by p_qydm, and btnSave_Click writes each box back to the same column and
 * saves.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 统计人员信息：本企业 frdwxx 行的单位负责人、统计负责人、填表人及其电话和身份证号
	/// （身份证号 sfzh 是主窗体完整性检查的第四项）。保存后返回 DialogResult.OK。
	/// </summary>
	public class FrmStatPerson : XtraForm
	{
		// 字段、标题
		private static readonly string[,] strFields = {
			{ "dwfzr", "单位负责人：" },
			{ "tjfzr", "统计负责人：" },
			{ "tbr", "填表人：" },
			{ "sfzh", "填表人身份证号：" },
			{ "tbrdh", "联系电话：" },
			{ "yddh", "移动电话：" } };

		private DataSet dsFrdwxx;
		private TextEdit[] edits;
		private SimpleButton btnSave;
		private SimpleButton btnCancel;

		public FrmStatPerson()
		{
			InitializeComponent();
			dsFrdwxx = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx", "frdwxx");
			DataRow dr = FrmLogin.FindRow(dsFrdwxx.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			if (dr != null)
				for (int i = 0; i < edits.Length; i++)
					edits[i].Text = dr[strFields[i, 0]].ToString();
		}

		private void InitializeComponent()
		{
			this.edits = new TextEdit[strFields.GetLength(0)];
			this.btnSave = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			for (int i = 0; i < edits.Length; i++)
			{
				Label label = new Label();
				label.Location = new System.Drawing.Point(16, 23 + i * 32);
				label.Size = new System.Drawing.Size(120, 20);
				label.Text = strFields[i, 1];
				this.edits[i] = new TextEdit();
				this.edits[i].Location = new System.Drawing.Point(140, 20 + i * 32);
				this.edits[i].Name = "txt" + strFields[i, 0];
				this.edits[i].Size = new System.Drawing.Size(220, 21);
				this.edits[i].TabIndex = i;
				this.Controls.Add(label);
				this.Controls.Add(this.edits[i]);
			}
			this.btnSave.Location = new System.Drawing.Point(100, 28 + edits.Length * 32);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 25);
			this.btnSave.TabIndex = edits.Length;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnCancel.Location = new System.Drawing.Point(200, 28 + edits.Length * 32);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = edits.Length + 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(380, 70 + edits.Length * 32);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmStatPerson";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "统计人员信息";
			this.ResumeLayout(false);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Index 3 is sfzh in strFields, so reordering that table changes which field is
			// required.
			if (edits[3].Text.Trim().Length == 0)
			{
				MessageBox.Show("填表人身份证号不能为空！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			DataRow drFr = FrmLogin.FindRow(dsFrdwxx.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			for (int i = 0; i < edits.Length; i++)
				drFr[strFields[i, 0]] = edits[i].Text.Trim();
			if (!LocalFunc.SaveTable(dsFrdwxx, "frdwxx"))
				return;
			MessageBox.Show("数据保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
