/*
 * Edits the current company's frdwxx row, with one input per strFields entry, either as an MDI
 * child or as a standalone dialog with its own Save and Close buttons. InitializeComponent builds
 * a label per entry plus either a TextEdit or a non-typable ComboBoxEdit. The constructor loads
 * each code table into dsCode once and shows each stored code as its display name. Save turns
 * names back into codes through GetValue, validates three of the entries, writes through
 * LocalFunc.SaveTable and then refreshes three global flags. Print copies the on-screen texts into
 * a one-row table for the frjbxx.flx template.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 法人基本信息（frdwxx）。true：MDI 编辑（工具栏：保存、打印）；false：补填对话框，
	/// 保存过则置 bFlagQyxx 并以 Cancel 关闭，主窗体据此重新检查。
	/// </summary>
	public class FrmFrjbxx : FrmCommon
	{
		public bool bFlagQyxx = false;
		private bool bMdi;

		// 字段、标题、代码表（空为直接填写）
		private static readonly string[,] strFields = {
			{ "qyfrdm", "法人单位代码：", "" },
			{ "szjdbsc", "所在街道（办事处）：", "" },
			{ "clsjn", "成立时间（年）：", "" },
			{ "cyhddw_cell", "产业活动单位数：", "" },
			{ "xhydm2017_com", "行业代码：", "d_xhydm" },
			{ "zzdj_com", "资质等级：", "d_zzdj" },
			{ "kgqk_com", "控股情况：", "d_kgqk" },
			{ "dwgm_com", "单位规模：", "d_dwgm" },
			{ "sfyzqy_com", "是否有子企业：", "d_sf" },
			{ "sfjtqy_com", "是否集团企业：", "d_sf" },
			{ "sfjtmgs_com", "是否集团母公司：", "d_sf" },
			{ "sfzx2006qykjzz", "是否执行2006企业会计准则：", "d_sf" },
			{ "sfUpdateZzzs_com", "资质证书是否更新：", "d_sf" } };

		private DataSet dsFrdwxx;
		private DataSet dsCode = new DataSet();
		private TextEdit[] edits;
		private SimpleButton btnSave;
		private SimpleButton btnClose;

		public FrmFrjbxx(bool bMdi)
		{
			InitializeComponent();
			this.bMdi = bMdi;
			btnSave.Visible = !bMdi;
			btnClose.Visible = !bMdi;
			dsFrdwxx = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM frdwxx", "frdwxx");
			// dr is null when the company has no row yet, and every input then starts empty.
			DataRow dr = FrmLogin.FindRow(dsFrdwxx.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			for (int i = 0; i < edits.Length; i++)
			{
				string strField = strFields[i, 0], strCode = strFields[i, 2];
				string strValue = dr == null ? string.Empty : dr[strField].ToString();
				if (strCode.Length == 0)
				{
					edits[i].Text = strValue;
					continue;
				}
				// Several entries share d_sf, so each code table is loaded only once.
				if (!dsCode.Tables.Contains(strCode))
					Global.ConnTjbb.AddTableToDataSet("SELECT * FROM " + strCode, strCode, dsCode);
				foreach (DataRow drCode in dsCode.Tables[strCode].Rows)
				{
					((ComboBoxEdit)edits[i]).Properties.Items.Add(drCode[0].ToString());
					// Code tables are read by position: column 0 is the display name and column 1
					// the stored code; the item whose code equals the stored value becomes the
					// shown text.
					if (drCode[1].ToString() == strValue)
						edits[i].Text = drCode[0].ToString();
				}
			}
		}

		private void InitializeComponent()
		{
			this.edits = new TextEdit[strFields.GetLength(0)];
			this.btnSave = new SimpleButton();
			this.btnClose = new SimpleButton();
			this.SuspendLayout();
			for (int i = 0; i < edits.Length; i++)
			{
				Label label = new Label();
				label.Location = new System.Drawing.Point(16, 23 + i * 30);
				label.Size = new System.Drawing.Size(190, 20);
				label.Text = strFields[i, 1];
				if (strFields[i, 2].Length == 0)
					this.edits[i] = new TextEdit();
				else
				{
					ComboBoxEdit cmb = new ComboBoxEdit();
					cmb.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
					this.edits[i] = cmb;
				}
				this.edits[i].Location = new System.Drawing.Point(210, 20 + i * 30);
				this.edits[i].Name = "txt" + strFields[i, 0];
				this.edits[i].Size = new System.Drawing.Size(240, 21);
				this.edits[i].TabIndex = i;
				this.Controls.Add(label);
				this.Controls.Add(this.edits[i]);
			}
			this.btnSave.Location = new System.Drawing.Point(140, 30 + edits.Length * 30);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 25);
			this.btnSave.TabIndex = edits.Length;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new EventHandler(this.Save);
			this.btnClose.Location = new System.Drawing.Point(250, 30 + edits.Length * 30);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.TabIndex = edits.Length + 1;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.ClientSize = new System.Drawing.Size(480, 75 + edits.Length * 30);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Name = "FrmFrjbxx";
			this.Text = "法人基本信息";
			this.ResumeLayout(false);
		}

		// 编辑框显示的内容换成代码（代码表中找不到为空）
		private string GetValue(int i)
		{
			string strCode = strFields[i, 2];
			if (strCode.Length == 0)
				return edits[i].Text.Trim();
			// A name found in column 0 returns the code in column 1 of the same row; a text
			// matching no row returns empty, which Save then stores as DBNull.
			foreach (DataRow dr in dsCode.Tables[strCode].Rows)
				if (dr[0].ToString() == edits[i].Text)
					return dr[1].ToString();
			return string.Empty;
		}

		public override void Save(object sender, EventArgs e)
		{
			int iValue;
			string strMsg = string.Empty;
			if (GetValue(1).Length == 0)
				strMsg = "所在街道（办事处）不能为空！";
			else if (GetValue(2).Length > 0 && !int.TryParse(GetValue(2), out iValue))
				strMsg = "成立时间（年）应该是数字！";
			else if (!int.TryParse(GetValue(3), out iValue) || iValue < 1)
				strMsg = "产业活动单位数应该是大于0的整数！";
			if (strMsg.Length > 0)
			{
				MessageBox.Show(strMsg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			DataRow drFr = FrmLogin.FindRow(dsFrdwxx.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			for (int i = 0; i < edits.Length; i++)
				drFr[strFields[i, 0]] = GetValue(i).Length == 0 ? (object)DBNull.Value : GetValue(i);
			// If the save fails, the globals and bFlagQyxx stay unchanged and the dialog stays
			// open.
			if (!LocalFunc.SaveTable(dsFrdwxx, "frdwxx"))
				return;
			// Any stored code other than "1", including DBNull, sets the flag to "0".
			Global.gstrSubEp = drFr["sfyzqy_com"].ToString() == "1" ? "1" : "0";
			Global.gstrGroup = drFr["sfjtqy_com"].ToString() == "1" ? "1" : "0";
			Global.gstrGroupM = drFr["sfjtmgs_com"].ToString() == "1" ? "1" : "0";
			bFlagQyxx = true;
			MessageBox.Show("数据保存成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			if (!bMdi)
				this.Close();
		}

		// 按 Report\frjbxx.flx 打印屏幕上的内容
		public override void Print(object sender, EventArgs e)
		{
			// The table holds the display texts, not the codes, so the printout matches the screen
			// even before saving.
			DataTable dt = new DataTable("frdwxx");
			dt.Columns.Add("qymc");
			for (int i = 0; i < edits.Length; i++)
				dt.Columns.Add(strFields[i, 0]);
			DataRow dr = dt.NewRow();
			dr["qymc"] = Global.gstrQymc;
			for (int i = 0; i < edits.Length; i++)
				dr[strFields[i, 0]] = edits[i].Text;
			dt.Rows.Add(dr);
			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			// The preview runs only when LoadReport returns a grid.
			SparkSoft.Windows.Forms.PowerFlexCell grid = FrmCyhd.LoadReport(ds, "frjbxx.flx", 0, -1, 0);
			if (grid != null)
				grid.Grid.PrintPreview();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
