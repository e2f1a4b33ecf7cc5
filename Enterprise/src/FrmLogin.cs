/*
 * Logs in one enterprise and sub-enterprise and prepares the shared Global state. btnOk_Click
 * checks the input and calls Login. It sets gbLogin and DialogResult only when Login returns true.
 * Login copies the Data.mdb template on first use and opens the connection. It checks the password
 * in qyyhb1, or records it for a new sub-enterprise. It then reads the name and flags from frdwxx
 * and the region codes from qyzgbm. Finally it opens a per-region config database and sets the
 * default statistic year, month and cycle. Any exception closes ConnTjbb and shows a message.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 登录：企业代码 + 子企业代码（总公司为 "00"）+ 密码。首次登录由 DB\Data.mdb 生成
	/// DB\企业代码子企业代码.mdb，并把代码和密码记入 qyyhb1；以后登录按 qyyhb1 校验密码。
	/// 成功后打开两个连接、填好 Global 并置 Global.gbLogin。
	/// </summary>
	public class FrmLogin : XtraForm
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private TextEdit txtEntpCode;
		private TextEdit txtQyzdm;
		private TextEdit txtPwd;
		private SimpleButton btnOk;
		private SimpleButton btnExit;

		public FrmLogin()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.txtEntpCode = new TextEdit();
			this.txtQyzdm = new TextEdit();
			this.txtPwd = new TextEdit();
			this.btnOk = new SimpleButton();
			this.btnExit = new SimpleButton();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(20, 23);
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.Text = "企业代码：";
			this.label2.Location = new System.Drawing.Point(20, 55);
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.Text = "子企业代码：";
			this.label3.Location = new System.Drawing.Point(20, 87);
			this.label3.Size = new System.Drawing.Size(90, 20);
			this.label3.Text = "密    码：";
			this.txtEntpCode.Location = new System.Drawing.Point(112, 20);
			this.txtEntpCode.Name = "txtEntpCode";
			this.txtEntpCode.Size = new System.Drawing.Size(150, 21);
			this.txtEntpCode.TabIndex = 0;
			this.txtQyzdm.Location = new System.Drawing.Point(112, 52);
			this.txtQyzdm.Name = "txtQyzdm";
			this.txtQyzdm.Size = new System.Drawing.Size(150, 21);
			this.txtQyzdm.TabIndex = 1;
			this.txtQyzdm.Text = "00";
			this.txtPwd.Location = new System.Drawing.Point(112, 84);
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.Properties.PasswordChar = '*';
			this.txtPwd.Size = new System.Drawing.Size(150, 21);
			this.txtPwd.TabIndex = 2;
			this.btnOk.Location = new System.Drawing.Point(60, 124);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 25);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "登录";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnExit.Location = new System.Drawing.Point(160, 124);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 25);
			this.btnExit.TabIndex = 4;
			this.btnExit.Text = "退出";
			this.btnExit.Click += new EventHandler(this.btnExit_Click);
			this.ClientSize = new System.Drawing.Size(290, 166);
			this.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.txtEntpCode, this.txtQyzdm, this.txtPwd, this.btnOk, this.btnExit });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.AcceptButton = this.btnOk;
			this.Name = "FrmLogin";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "用户登录";
			this.ResumeLayout(false);
		}

		//表中 strField 列等于 strValue 的第一行（本企业库只有本企业的行）
		internal static DataRow FindRow(DataTable dt, string strField, string strValue)
		{
			// Values are compared as strings, so DBNull matches only an empty strValue. A null
			// result means no row matched.
			foreach (DataRow dr in dt.Rows)
				if (dr[strField].ToString() == strValue)
					return dr;
			return null;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			string strCode = txtEntpCode.Text.Trim();
			string strZdm = txtQyzdm.Text.Trim();
			// Only the length is checked here, not which characters are used.
			if (strCode.Length != 9)
			{
				MessageBox.Show("企业代码应该是9位数字或字母！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtEntpCode.Focus();
				return;
			}
			if (strZdm.Length == 0)
			{
				MessageBox.Show("子企业代码不能为空！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtQyzdm.Focus();
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			try
			{
				if (Login(strCode, strZdm, txtPwd.Text))
				{
					Global.gbLogin = true;
					this.DialogResult = DialogResult.OK;
				}
				else
					MessageBox.Show("密码错误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception err)
			{
				// Closing on failure leaves no connection open before the next attempt.
				if (Global.ConnTjbb != null)
					Global.ConnTjbb.Close();
				MessageBox.Show("登录失败：" + err.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// The catch does not rethrow, so the cursor is restored on both success and failure.
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// 打开（首次则生成）本企业数据库并校验密码；密码不符时关闭连接并返回 false。
		/// </summary>
		private bool Login(string strCode, string strZdm, string strPwd)
		{
			string strDir = Application.StartupPath + "\\DB\\";
			// Code "123456789" with sub-code "00" gives the file 12345678900.mdb.
			if (!File.Exists(strDir + strCode + strZdm + ".mdb"))
				File.Copy(strDir + "Data.mdb", strDir + strCode + strZdm + ".mdb");
			Global.gstrConnTjbb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\db\\" + strCode + strZdm + ".mdb";
			GlobalDB.DBOpen(Global.gstrConnTjbb);

			DataSet ds = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyyhb1", "qyyhb1");
			// The lookup uses only p_qyzdm, so the first row with this sub-code decides the
			// password.
			DataRow dr = FindRow(ds.Tables["qyyhb1"], "p_qyzdm", strZdm);
			if (dr == null)
			{
				// 首次登录：以企业代码作企业标识，默认单机
				dr = ds.Tables["qyyhb1"].NewRow();
				dr["p_qydm"] = strCode;
				dr["p_qyzdm"] = strZdm;
				dr["EntpCode"] = strCode;
				// The first login stores whatever password was typed, including an empty one, as
				// the password for later logins.
				dr["passwd"] = strPwd;
				dr["lw"] = "0";
				ds.Tables["qyyhb1"].Rows.Add(dr);
				Global.ConnTjbb.Update("SELECT * FROM qyyhb1 WHERE 1 = 2", "qyyhb1", ds);
			}
			else if (dr["passwd"].ToString() != strPwd)
			{
				// The connection is closed before returning false, and btnOk_Click then shows the
				// wrong-password message.
				Global.ConnTjbb.Close();
				return false;
			}

			Global.gstrEntpCode = strCode;
			Global.gstrQyzdm = strZdm;
			Global.gstrPwd = strPwd;
			// A newly added row has no qymc, so the name stays empty unless frdwxx supplies one.
			Global.gstrQydm = dr["p_qydm"].ToString();
			Global.gstrQymc = dr["qymc"].ToString();
			Global.gstrLw = dr["lw"].ToString() == "1" ? "1" : "0";

			// 企业名称与子企业、集团标志取自法人单位信息；新企业尚无此行
			DataSet dsFr = Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qydm, qymc, sfyzqy_com, sfjtqy_com, sfjtmgs_com FROM frdwxx", "frdwxx");
			// The flags are reset first, so values from an earlier login cannot carry over when
			// frdwxx has no row.
			Global.gstrSubEp = "0";
			Global.gstrGroup = Global.gstrGroupM = "0";
			dr = FindRow(dsFr.Tables["frdwxx"], "p_qydm", Global.gstrQydm);
			if (dr != null)
			{
				if (dr["qymc"].ToString().Length > 0)
					Global.gstrQymc = dr["qymc"].ToString();
				if (dr["sfyzqy_com"].ToString() == "1")
					Global.gstrSubEp = "1";
				if (dr["sfjtqy_com"].ToString() == "1")
					Global.gstrGroup = "1";
				if (dr["sfjtmgs_com"].ToString() == "1")
					Global.gstrGroupM = "1";
			}

			// 主管部门代码和上级管理代码：报表代码取地市代码，地市为空时取省代码
			DataSet dsZg = Global.ConnTjbb.ExeSqlForDataSet("SELECT p_qydm, qxdm, dsdm, sjdm, gldm FROM qyzgbm ORDER BY p_nd DESC, p_yf DESC", "qyzgbm");
			// qyzgbm is sorted newest year and month first, so FindRow returns the latest row for
			// the enterprise.
			Global.gstrQxdm = Global.gstrDsdm = Global.gstrSjdm = Global.gstrRptDm = Global.gstrTransC = string.Empty;
			dr = FindRow(dsZg.Tables["qyzgbm"], "p_qydm", Global.gstrQydm);
			if (dr != null)
			{
				Global.gstrQxdm = dr["qxdm"].ToString();
				Global.gstrDsdm = dr["dsdm"].ToString();
				Global.gstrSjdm = dr["sjdm"].ToString();
				Global.gstrTransC = dr["gldm"].ToString();
				// With dsdm "" and sjdm "X", the report code becomes "X".
				Global.gstrRptDm = Global.gstrDsdm.Length > 0 ? Global.gstrDsdm : Global.gstrSjdm;
			}
			// An empty report code points at RptConfig.mdb itself, which exists, so nothing is
			// copied.
			if (!File.Exists(strDir + "RptConfig" + Global.gstrRptDm + ".mdb"))
				File.Copy(strDir + "RptConfig.mdb", strDir + "RptConfig" + Global.gstrRptDm + ".mdb", true);
			Global.gstrCnConfig = ConfigurationSettings.AppSettings["ConnCfg"] + "RptConfig" + Global.gstrRptDm + ".mdb";
			GlobalDB.DBConfigOpen(Global.gstrCnConfig);

			// 统计年月默认上月；1、2 月时取上年年报
			DateTime dt = DateTime.Today.AddMonths(-1);
			// Today in March gives February, which becomes December of the prior year. Today in
			// January gives December directly.
			if (dt.Month < 3)
				dt = new DateTime(dt.Year - 1, 12, 1);
			Global.giStatYear = dt.Year;
			Global.giStatMonth = dt.Month;
			// Month 12 gives "NB", months 3, 6 and 9 give "JB", and all other months give "YB".
			Global.gstrStatRptCycle = dt.Month == 12 ? "NB" : (dt.Month % 3 == 0 ? "JB" : "YB");
			return true;
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
