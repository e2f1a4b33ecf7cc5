/*
 * Dialog that collects the year, month, report cycle and data groups to send, then hands them to
 * FrmSjsb. The constructor fills the years from d_nd and defaults every choice to the current
 * statistics period. btnTrans_Click needs at least one data group, checks the server connection,
 * and builds FrmSjsb inside a try so a failure there is reported as a network error. An OK result
 * from FrmSjsb becomes this dialog's result.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Enterprise
{
	/// <summary>
	/// 数据上传：选择上传的年月、报表周期和数据，经 FrmSjsb 校核后上传；上传成功时返回 DialogResult.OK
	/// </summary>
	public class FrmTransData : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.GroupControl groupCtrl;
		private DevExpress.XtraEditors.ComboBoxEdit cmbNd;
		private DevExpress.XtraEditors.ComboBoxEdit cmbYf;
		private DevExpress.XtraEditors.ComboBoxEdit cmbRptCycle;
		private System.Windows.Forms.CheckBox chkSC;
		private System.Windows.Forms.CheckBox chkCW;
		private System.Windows.Forms.CheckBox chkBb;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.SimpleButton btnTrans;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.ComponentModel.Container components = null;
		//报表周期代码，与 cmbRptCycle 的各项对应
		private static readonly string[] RptCycles = { "NB", "JB", "YB" };

		public FrmTransData()
		{
			InitializeComponent();

			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd", "d_nd");
			for (int i = 0; i < ds.Tables["d_nd"].Rows.Count; i++)
				cmbNd.Properties.Items.Add(ds.Tables["d_nd"].Rows[i][0].ToString());
			//默认为当前统计年月和报表周期
			cmbNd.Text = Global.giStatYear.ToString();
			cmbYf.Text = Global.giStatMonth.ToString();
			// IndexOf gives -1 when the global cycle is not one of the three codes, which leaves
			// no cycle selected.
			cmbRptCycle.SelectedIndex = Array.IndexOf(RptCycles, Global.gstrStatRptCycle);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupCtrl = new DevExpress.XtraEditors.GroupControl();
			this.cmbNd = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbYf = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbRptCycle = new DevExpress.XtraEditors.ComboBoxEdit();
			this.chkSC = new System.Windows.Forms.CheckBox();
			this.chkCW = new System.Windows.Forms.CheckBox();
			this.chkBb = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnTrans = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).BeginInit();
			this.groupCtrl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbYf.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbRptCycle.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupCtrl
			// 
			this.groupCtrl.Controls.Add(this.label1);
			this.groupCtrl.Controls.Add(this.cmbNd);
			this.groupCtrl.Controls.Add(this.label2);
			this.groupCtrl.Controls.Add(this.cmbYf);
			this.groupCtrl.Controls.Add(this.label3);
			this.groupCtrl.Controls.Add(this.cmbRptCycle);
			this.groupCtrl.Controls.Add(this.chkSC);
			this.groupCtrl.Controls.Add(this.chkCW);
			this.groupCtrl.Controls.Add(this.chkBb);
			this.groupCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupCtrl.Location = new System.Drawing.Point(0, 0);
			this.groupCtrl.Name = "groupCtrl";
			this.groupCtrl.Size = new System.Drawing.Size(298, 170);
			this.groupCtrl.TabIndex = 0;
			this.groupCtrl.Text = "上传数据";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "年度：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbNd
			// 
			this.cmbNd.Location = new System.Drawing.Point(96, 32);
			this.cmbNd.Name = "cmbNd";
			this.cmbNd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbNd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbNd.Size = new System.Drawing.Size(96, 21);
			this.cmbNd.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "月份：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbYf
			// 
			this.cmbYf.Location = new System.Drawing.Point(96, 60);
			this.cmbYf.Name = "cmbYf";
			this.cmbYf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbYf.Properties.Items.AddRange(new object[] {
				"1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12"});
			this.cmbYf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbYf.Size = new System.Drawing.Size(96, 21);
			this.cmbYf.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "报表周期：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbRptCycle
			// 
			this.cmbRptCycle.Location = new System.Drawing.Point(96, 88);
			this.cmbRptCycle.Name = "cmbRptCycle";
			this.cmbRptCycle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbRptCycle.Properties.Items.AddRange(new object[] {
				"年报", "季报", "月报"});
			this.cmbRptCycle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbRptCycle.Size = new System.Drawing.Size(96, 21);
			this.cmbRptCycle.TabIndex = 5;
			// 
			// chkSC
			// 
			this.chkSC.Checked = true;
			this.chkSC.Location = new System.Drawing.Point(40, 116);
			this.chkSC.Name = "chkSC";
			this.chkSC.Size = new System.Drawing.Size(120, 20);
			this.chkSC.TabIndex = 6;
			this.chkSC.Text = "生产表及工程库";
			// 
			// chkCW
			// 
			this.chkCW.Checked = true;
			this.chkCW.Location = new System.Drawing.Point(168, 116);
			this.chkCW.Name = "chkCW";
			this.chkCW.Size = new System.Drawing.Size(96, 20);
			this.chkCW.TabIndex = 7;
			this.chkCW.Text = "财务表";
			// 
			// chkBb
			// 
			this.chkBb.Location = new System.Drawing.Point(40, 142);
			this.chkBb.Name = "chkBb";
			this.chkBb.Size = new System.Drawing.Size(120, 20);
			this.chkBb.TabIndex = 8;
			this.chkBb.Text = "补报";
			// 
			// btnTrans
			// 
			this.btnTrans.Location = new System.Drawing.Point(53, 184);
			this.btnTrans.Name = "btnTrans";
			this.btnTrans.Size = new System.Drawing.Size(66, 28);
			this.btnTrans.TabIndex = 9;
			this.btnTrans.Text = "上传";
			this.btnTrans.Click += new System.EventHandler(this.btnTrans_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(189, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(66, 28);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "退出";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmTransData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(298, 226);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnTrans);
			this.Controls.Add(this.groupCtrl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmTransData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据上传（请在联网状态下操作）";
			((System.ComponentModel.ISupportInitialize)(this.groupCtrl)).EndInit();
			this.groupCtrl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbYf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbRptCycle.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		//上传：FrmSjsb 的构造函数校核关键指标，“继续上传”上传数据
		private void btnTrans_Click(object sender, System.EventArgs e)
		{
			// The 补报 box alone does not count; production or finance data must be checked.
			if (!chkSC.Checked && !chkCW.Checked)
			{
				MessageBox.Show("请选择要上传的数据！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Every exit below resets the cursor, including the connection-check and constructor
			// failure paths.
			this.Cursor = Cursors.WaitCursor;
			if (!LocalFunc.CheckConnectServer(new EpWebReferences.UserManage()))
			{
				this.Cursor = Cursors.Default;
				return;
			}
			FrmSjsb frmSjsb;
			try
			{
				//上传成功时 FrmSjsb 返回 OK
				frmSjsb = new FrmSjsb(Convert.ToInt32(cmbNd.Text), Convert.ToInt32(cmbYf.Text), chkSC.Checked, chkCW.Checked,
					RptCycles[cmbRptCycle.SelectedIndex], true, chkBb.Checked ? "1" : "0");
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("网络连接失败，请稍候再试！" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// The cursor returns to normal before the modal FrmSjsb is shown.
			this.Cursor = Cursors.Default;
			if (frmSjsb.ShowDialog() == DialogResult.OK)
				this.DialogResult = DialogResult.OK;
		}

		//退出
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
