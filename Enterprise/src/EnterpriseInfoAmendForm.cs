/*
 * A fixed-size dialog that loads current values from Global into its editors and applies changes
 * in stages when OK is pressed. txtQyzdm is disabled. A changed txtQymc is written straight to the
 * local database. A changed txtQydm or txtGldm needs the UserManage web service to approve and
 * record the change. After that, the local Access file is renamed, or the qyzgbm row and
 * report-config database are refreshed. Global fields are the shared state: they are read as the
 * "before" values and overwritten as each stage succeeds.
 */
namespace Enterprise
{
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;

    public class EnterpriseInfoAmendForm : XtraForm
    {
        /// <summary>
        /// Stays false until InitXxZc has filled the editors, so the EditValueChanged events raised
        /// by that first fill do not toggle the year and month pickers.
        /// </summary>
        private bool bTextChang = false;
        private ComboBoxEdit cbBoxEdit_nd;
        private ComboBoxEdit cbBoxEdit_yf;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label_nd;
        private Label label_yf;
        private Label lbGldm;
        private PanelControl panelCtl;
        private SimpleButton simpleButton_cancel;
        private SimpleButton simpleButton_ok;
        private TextEdit txtGldm;
        private TextEdit txtPwd;
        private TextEdit txtQydm;
        private TextEdit txtQymc;
        private TextEdit txtQyzdm;

        /// <summary>
        /// InitXxZc must run after InitializeComponent, because it writes into the editors created
        /// there. txtQyzdm is disabled, so its text stays Global.gstrQyzdm.
        /// </summary>
        public EnterpriseInfoAmendForm()
        {
            this.InitializeComponent();
            this.txtQydm.Enabled = true;
            this.txtQyzdm.Enabled = false;
            this.InitXxZc();
            this.InitNd();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterpriseInfoAmendForm));
            this.panelCtl = new DevExpress.XtraEditors.PanelControl();
            this.cbBoxEdit_nd = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label_nd = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtGldm = new DevExpress.XtraEditors.TextEdit();
            this.lbGldm = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQymc = new DevExpress.XtraEditors.TextEdit();
            this.txtQyzdm = new DevExpress.XtraEditors.TextEdit();
            this.txtQydm = new DevExpress.XtraEditors.TextEdit();
            this.txtPwd = new DevExpress.XtraEditors.TextEdit();
            this.label_yf = new System.Windows.Forms.Label();
            this.cbBoxEdit_yf = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_ok = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelCtl)).BeginInit();
            this.panelCtl.SuspendLayout();
            this.cbBoxEdit_nd.Properties.BeginInit();
            this.txtGldm.Properties.BeginInit();
            this.txtQymc.Properties.BeginInit();
            this.txtQyzdm.Properties.BeginInit();
            this.txtQydm.Properties.BeginInit();
            this.txtPwd.Properties.BeginInit();
            this.cbBoxEdit_yf.Properties.BeginInit();
            this.SuspendLayout();

            this.panelCtl.Controls.Add(this.cbBoxEdit_nd);
            this.panelCtl.Controls.Add(this.label_nd);
            this.panelCtl.Controls.Add(this.label4);
            this.panelCtl.Controls.Add(this.txtGldm);
            this.panelCtl.Controls.Add(this.lbGldm);
            this.panelCtl.Controls.Add(this.label3);
            this.panelCtl.Controls.Add(this.label2);
            this.panelCtl.Controls.Add(this.label1);
            this.panelCtl.Controls.Add(this.txtQymc);
            this.panelCtl.Controls.Add(this.txtQyzdm);
            this.panelCtl.Controls.Add(this.txtQydm);
            this.panelCtl.Controls.Add(this.txtPwd);
            this.panelCtl.Controls.Add(this.label_yf);
            this.panelCtl.Controls.Add(this.cbBoxEdit_yf);
            this.panelCtl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCtl.Location = new System.Drawing.Point(0, 0);
            this.panelCtl.Name = "panelCtl";
            this.panelCtl.Size = new System.Drawing.Size(310, 152);
            this.panelCtl.TabIndex = 0;

            this.cbBoxEdit_nd.EditValue = "";
            this.cbBoxEdit_nd.Location = new System.Drawing.Point(84, 108);
            this.cbBoxEdit_nd.Name = "cbBoxEdit_nd";
            this.cbBoxEdit_nd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbBoxEdit_nd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBoxEdit_nd.Size = new System.Drawing.Size(72, 21);
            this.cbBoxEdit_nd.TabIndex = 11;
            this.cbBoxEdit_nd.Visible = false;

            this.label_nd.AutoSize = true;
            this.label_nd.Location = new System.Drawing.Point(12, 112);
            this.label_nd.Name = "label_nd";
            this.label_nd.Size = new System.Drawing.Size(72, 17);
            this.label_nd.TabIndex = 10;
            this.label_nd.Text = "生效年度：";
            this.label_nd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label_nd.Visible = false;

            this.label4.Location = new System.Drawing.Point(16, 188);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 18);
            this.label4.TabIndex = 9;
            this.label4.Text = "密  码：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label4.Visible = false;

            this.txtGldm.EditValue = "";
            this.txtGldm.Location = new System.Drawing.Point(108, 76);
            this.txtGldm.Name = "txtGldm";
            this.txtGldm.Size = new System.Drawing.Size(180, 21);
            this.txtGldm.TabIndex = 3;
            this.txtGldm.EditValueChanged += new System.EventHandler(this.txtQydm_EditValueChanged);

            this.lbGldm.Location = new System.Drawing.Point(12, 76);
            this.lbGldm.Name = "lbGldm";
            this.lbGldm.Size = new System.Drawing.Size(104, 18);
            this.lbGldm.TabIndex = 8;
            this.lbGldm.Text = "上级管理代码 ：";
            this.lbGldm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.label3.Location = new System.Drawing.Point(28, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 18);
            this.label3.TabIndex = 6;
            this.label3.Text = "企 业 名  称 ：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Visible = false;

            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(16, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 18);
            this.label2.TabIndex = 5;
            this.label2.Text = "企业子代码 ：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.label1.Location = new System.Drawing.Point(16, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "企 业 代  码 ：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.txtQymc.EditValue = "";
            this.txtQymc.EnterMoveNextControl = true;
            this.txtQymc.Location = new System.Drawing.Point(120, 28);
            this.txtQymc.Name = "txtQymc";
            this.txtQymc.Size = new System.Drawing.Size(180, 21);
            this.txtQymc.TabIndex = 0;
            this.txtQymc.Tag = "qymc";
            this.txtQymc.Visible = false;

            this.txtQyzdm.EditValue = "";
            this.txtQyzdm.EnterMoveNextControl = true;
            this.txtQyzdm.Location = new System.Drawing.Point(108, 44);
            this.txtQyzdm.Name = "txtQyzdm";
            this.txtQyzdm.Size = new System.Drawing.Size(180, 21);
            this.txtQyzdm.TabIndex = 2;
            this.txtQyzdm.Tag = "p_qyzdm";

            this.txtQydm.EditValue = "";
            this.txtQydm.EnterMoveNextControl = true;
            this.txtQydm.Location = new System.Drawing.Point(108, 8);
            this.txtQydm.Name = "txtQydm";
            this.txtQydm.Size = new System.Drawing.Size(180, 21);
            this.txtQydm.TabIndex = 1;
            this.txtQydm.Tag = "p_qydm";
            this.txtQydm.EditValueChanged += new System.EventHandler(this.txtQydm_EditValueChanged);

            this.txtPwd.EditValue = "";
            this.txtPwd.Location = new System.Drawing.Point(112, 188);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Properties.PasswordChar = '★';
            this.txtPwd.Size = new System.Drawing.Size(180, 21);
            this.txtPwd.TabIndex = 3;
            this.txtPwd.Visible = false;

            this.label_yf.AutoSize = true;
            this.label_yf.Location = new System.Drawing.Point(160, 112);
            this.label_yf.Name = "label_yf";
            this.label_yf.Size = new System.Drawing.Size(72, 17);
            this.label_yf.TabIndex = 10;
            this.label_yf.Text = "生效月份：";
            this.label_yf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_yf.Visible = false;

            this.cbBoxEdit_yf.EditValue = "";
            this.cbBoxEdit_yf.Location = new System.Drawing.Point(232, 108);
            this.cbBoxEdit_yf.Name = "cbBoxEdit_yf";
            this.cbBoxEdit_yf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbBoxEdit_yf.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
            this.cbBoxEdit_yf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBoxEdit_yf.Size = new System.Drawing.Size(56, 21);
            this.cbBoxEdit_yf.TabIndex = 11;
            this.cbBoxEdit_yf.Visible = false;

            this.simpleButton_cancel.Location = new System.Drawing.Point(180, 172);
            this.simpleButton_cancel.Name = "btnCancel";
            this.simpleButton_cancel.TabIndex = 2;
            this.simpleButton_cancel.Text = "取消";
            this.simpleButton_cancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.simpleButton_ok.Location = new System.Drawing.Point(44, 168);
            this.simpleButton_ok.Name = "btnOk";
            this.simpleButton_ok.TabIndex = 1;
            this.simpleButton_ok.Text = "确认";
            this.simpleButton_ok.Click += new System.EventHandler(this.btnOk_Click);

            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(310, 204);
            this.Controls.Add(this.simpleButton_ok);
            this.Controls.Add(this.simpleButton_cancel);
            this.Controls.Add(this.panelCtl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.LookAndFeel.SkinName = "Liquid Sky";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterpriseInfoAmendForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户变更(请在联网的状态下进行)";

            ((System.ComponentModel.ISupportInitialize)(this.panelCtl)).EndInit();
            this.panelCtl.ResumeLayout(false);
            this.cbBoxEdit_nd.Properties.EndInit();
            this.txtGldm.Properties.EndInit();
            this.txtQymc.Properties.EndInit();
            this.txtQyzdm.Properties.EndInit();
            this.txtQydm.Properties.EndInit();
            this.txtPwd.Properties.EndInit();
            this.cbBoxEdit_yf.Properties.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the year picker with the first column of each d_nd row, as text. An empty table
        /// leaves it with no choices, and its text editor is disabled, so nothing can be typed in.
        /// </summary>
        private void InitNd()
        {
            DataSet ndData = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd", "d_nd");
            this.cbBoxEdit_nd.Properties.Items.Clear();
            for (int i = 0; i < ndData.Tables["d_nd"].Rows.Count; i++)
            {
                this.cbBoxEdit_nd.Properties.Items.Add(ndData.Tables["d_nd"].Rows[i][0].ToString());
            }
        }

        /// <summary>
        /// Copies the current Global values into the editors and only then arms bTextChang. Since
        /// txtQydm and txtGldm now equal Global, the pickers start hidden.
        /// </summary>
        private void InitXxZc()
        {
            this.txtQymc.Text = Global.gstrQymc;
            this.txtQydm.Text = Global.gstrEntpCode;
            this.txtQyzdm.Text = Global.gstrQyzdm;
            this.txtGldm.Text = Global.gstrTransC;
            this.bTextChang = true;
        }

        private bool CheckNameModify()
        {
            return Global.gstrQymc != this.txtQymc.Text;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. a'b
        /// becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value == null) ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Rewrites qymc in every row of qyyhb1 and frdwxx, since neither statement has a WHERE
        /// clause. Global.gstrQymc is updated only after both calls return. Any exception shows a
        /// message and returns false.
        /// </summary>
        private bool UpDateQymc()
        {
            try
            {
                GlobalDB.DBUpdate("UPDATE qyyhb1  SET qymc = '" + EscapeSql(this.txtQymc.Text) + "'");
                GlobalDB.DBUpdate("UPDATE frdwxx SET qymc = '" + EscapeSql(this.txtQymc.Text) + "'");
                Global.gstrQymc = this.txtQymc.Text;
            }
            catch
            {
                MessageBox.Show("企业名称修改出错！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Trimming before the comparison means a change in surrounding spaces alone counts as
            // no change.
            this.txtQydm.Text = this.txtQydm.Text.Trim();
            this.txtGldm.Text = this.txtGldm.Text.Trim();
            // Nothing differs from Global, so the click returns silently and the dialog stays
            // open.
            if ((Global.gstrQymc == this.txtQymc.Text) && (Global.gstrEntpCode == this.txtQydm.Text) && (Global.gstrTransC == this.txtGldm.Text))
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // The name is written before any server contact, so it stays changed even if a later
            // step fails.
            if ((Global.gstrQymc != this.txtQymc.Text) && !this.UpDateQymc())
            {
                this.Cursor = Cursors.Default;
                return;
            }
            // Only the name changed, so no web service call is needed and the dialog closes with
            // OK.
            if ((this.txtQydm.Text == Global.gstrEntpCode) && (this.txtGldm.Text == Global.gstrTransC))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("企业名称修改成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                return;
            }

            EpWebReferences.UserManage userManage = new EpWebReferences.UserManage();
            // When CheckConnectServer returns false, the click ends here with no message from this
            // method.
            if (!LocalFunc.CheckConnectServer(userManage))
            {
                this.Cursor = Cursors.Default;
                return;
            }
            userManage.Timeout = userManage.TimeOut();

            // The pickers are visible exactly when txtQydm or txtGldm differs from Global, so both
            // values are required only then.
            if (this.cbBoxEdit_nd.Visible && ((this.cbBoxEdit_nd.Text.Length == 0) || (this.cbBoxEdit_yf.Text.Length == 0)))
            {
                MessageBox.Show("生效年度月份均不能为空！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Cursor = Cursors.Default;
                return;
            }
            // Only length is checked: the trimmed text must have exactly 9 characters. This rule
            // also gives Substring(0, 6) further down enough characters.
            if (this.txtQydm.Text.Trim().Length != 9)
            {
                MessageBox.Show("企业代码应该是9位数字或字母！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Cursor = Cursors.Default;
                this.txtQydm.Focus();
                return;
            }
            if (this.txtGldm.Text.Trim().Length != 9)
            {
                MessageBox.Show("上级管理代码应该是9位数字！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Cursor = Cursors.Default;
                this.txtGldm.Focus();
                return;
            }

            try
            {
                // The service receives the old values from Global next to the new ones. A
                // non-empty reply is treated as a refusal and shown as is. Only this check call
                // receives txtPwd.Text.
                string checkMessage = userManage.AmendCheckLoad(Global.gstrQydm, Global.gstrEntpCode, Global.gstrQyzdm, Global.gstrPwd, Global.gstrTransC, this.txtQydm.Text, this.txtGldm.Text, this.cbBoxEdit_nd.Text, this.cbBoxEdit_yf.Text, this.txtPwd.Text);
                if (checkMessage.Length > 0)
                {
                    MessageBox.Show(checkMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Cursor = Cursors.Default;
                    return;
                }
                // The same rule applies to the actual change: an empty string means success, and
                // anything else is shown and ends the click.
                string amendMessage = userManage.AmendDM(Global.gstrQydm, Global.gstrEntpCode, Global.gstrQyzdm, Global.gstrPwd, Global.gstrTransC, this.txtQydm.Text, this.txtGldm.Text, this.cbBoxEdit_nd.Text, this.cbBoxEdit_yf.Text);
                if (amendMessage.Length > 0)
                {
                    MessageBox.Show(amendMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // These updates run against the still-open old file, so the copy made below
                // already holds the new code. ssqx_com gets the first six characters, e.g.
                // "123456789" gives "123456".
                if (this.txtQydm.Text != Global.gstrEntpCode)
                {
                    Global.ConnTjbb.ExeSql("UPDATE qyyhb1 SET EntpCode = '" + EscapeSql(this.txtQydm.Text) + "'");
                    Global.ConnTjbb.ExeSql("UPDATE frdwxx SET EntpCode = '" + EscapeSql(this.txtQydm.Text) + "'");
                    Global.ConnTjbb.ExeSql("UPDATE frdwxx SET ssqx_com = '" + EscapeSql(this.txtQydm.Text.Substring(0, 6)) + "'");
                    // The connection is closed, every MSACCESS process is killed, and the thread
                    // waits one second. Then the file named old code + gstrQyzdm + ".mdb" is
                    // copied to new code + gstrQyzdm + ".mdb", the old file is deleted, and the
                    // connection is reopened on the new file.
                    Global.ConnTjbb.Close();
                    foreach (Process process in Process.GetProcessesByName("MSACCESS"))
                    {
                        process.Kill();
                        process.Dispose();
                    }
                    Thread.CurrentThread.Join(1000);
                    string oldDbPath = Application.StartupPath + "\\DB\\" + Global.gstrEntpCode + Global.gstrQyzdm + ".mdb";
                    string newDbPath = Application.StartupPath + "\\DB\\" + this.txtQydm.Text + Global.gstrQyzdm + ".mdb";
                    File.Copy(oldDbPath, newDbPath, true);
                    File.Delete(oldDbPath);
                    Global.gstrConnTjbb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\db\\" + this.txtQydm.Text + Global.gstrQyzdm + ".mdb";
                    GlobalDB.DBOpen(Global.gstrConnTjbb);
                    // Global.gstrEntpCode is set before the txtGldm branch, so that branch
                    // encrypts and sends the new code.
                    Global.gstrEntpCode = this.txtQydm.Text;
                }

                if (this.txtGldm.Text != Global.gstrTransC)
                {
                    // Asks for the newest qyzgbm row of Global.gstrQydm, sorted by p_nd and then
                    // p_yf, both descending. The SQL text, the table name and the credentials are
                    // each encrypted with DesEncrypt_JS and the same key before DownData_Gold.
                    string sql = "SELECT TOP 1 qyzgbm.p_qydm, qyzgbm.qxdm, qyzgbm.dsdm, qyzgbm.sjdm FROM qyzgbm WHERE qyzgbm.p_qydm = '" + EscapeSql(Global.gstrQydm) + "' ORDER BY p_nd DESC, p_yf DESC";
                    string key = "CHANGEME";
                    string entpCode = LocalFunc.DesEncrypt_JS(Global.gstrEntpCode, key);
                    string qyzdm = LocalFunc.DesEncrypt_JS(Global.gstrQyzdm, key);
                    string pwd = LocalFunc.DesEncrypt_JS(Global.gstrPwd, key);
                    string query = LocalFunc.DesEncrypt_JS(sql, key);
                    string tableName = LocalFunc.DesEncrypt_JS("qyzgbm", key);
                    DataSet remoteData = userManage.DownData_Gold(entpCode, qyzdm, pwd, query, tableName, 1);
                    string rptDm = Global.gstrRptDm;
                    // When a row comes back, local qyzgbm is emptied and replaced by that single
                    // row, with gldm set to the new value. Copying by ItemArray needs local and
                    // remote columns in the same order. rptDm takes dsdm, or sjdm when dsdm is
                    // empty.
                    if ((remoteData != null) && (remoteData.Tables["qyzgbm"].Rows.Count > 0))
                    {
                        Global.ConnTjbb.ExeSql("DELETE FROM qyzgbm");
                        DataSet localData = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM qyzgbm WHERE 1 = 2", "qyzgbm");
                        DataRow newRow = localData.Tables["qyzgbm"].NewRow();
                        newRow.ItemArray = remoteData.Tables["qyzgbm"].Rows[0].ItemArray;
                        newRow["gldm"] = this.txtGldm.Text;
                        localData.Tables["qyzgbm"].Rows.Add(newRow);
                        if (remoteData.Tables["qyzgbm"].Rows[0]["dsdm"].ToString().Length > 0)
                        {
                            rptDm = remoteData.Tables["qyzgbm"].Rows[0]["dsdm"].ToString();
                        }
                        else
                        {
                            rptDm = remoteData.Tables["qyzgbm"].Rows[0]["sjdm"].ToString();
                        }
                        // Saves the added row through an adapter built from a select that matches
                        // no rows.
                        Global.ConnTjbb.Update("SELECT * FROM qyzgbm WHERE 1 = 2 ", "qyzgbm", localData);
                    }
                    // A new rptDm switches to RptConfig<rptDm>.mdb, copying it from the
                    // RptConfig.mdb template when missing. The config connection is closed before
                    // that copy and is then reopened on the ConnCfg app setting plus the file
                    // name.
                    if (rptDm != Global.gstrRptDm)
                    {
                        if (!File.Exists(Application.StartupPath + "\\DB\\RptConfig" + rptDm + ".mdb"))
                        {
                            Global.ConnConfig.Close();
                            File.Copy(Application.StartupPath + "\\DB\\RptConfig.mdb", Application.StartupPath + "\\DB\\RptConfig" + rptDm + ".mdb", true);
                        }
                        Global.gstrCnConfig = ConfigurationSettings.AppSettings["ConnCfg"] + "RptConfig" + rptDm + ".mdb";
                        GlobalDB.DBConfigOpen(Global.gstrCnConfig);
                        Global.gstrRptDm = rptDm;
                    }
                    // Global.gstrTransC changes even when no row came back.
                    Global.gstrTransC = this.txtGldm.Text;
                }
            }
            catch (Exception err)
            {
                // Any failure ends the click with the dialog open. Steps already done, such as a
                // renamed database file or an updated Global value, are not undone.
                this.Cursor = Cursors.Default;
                MessageBox.Show("企业信息修改出错：" + err.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.Cursor = Cursors.Default;
            MessageBox.Show("企业信息修改成功！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes without setting DialogResult to OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared by txtQydm and txtGldm. It shows the year and month pickers while either editor
        /// differs from Global and hides them once both match again. The else-if test is the exact
        /// opposite of the if, so one branch always runs while bTextChang is true.
        /// </summary>
        private void txtQydm_EditValueChanged(object sender, EventArgs e)
        {
            if (this.bTextChang)
            {
                if ((Global.gstrEntpCode != this.txtQydm.Text) || (Global.gstrTransC != this.txtGldm.Text))
                {
                    label_nd.Visible = true;
                    label_yf.Visible = true;
                    cbBoxEdit_nd.Visible = true;
                    cbBoxEdit_yf.Visible = true;
                }
                else if ((Global.gstrEntpCode == this.txtQydm.Text) && (Global.gstrTransC == this.txtGldm.Text))
                {
                    label_nd.Visible = false;
                    label_yf.Visible = false;
                    cbBoxEdit_nd.Visible = false;
                    cbBoxEdit_yf.Visible = false;
                }
            }
        }
    }
}
