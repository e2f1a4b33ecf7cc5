/*
 * Edits the one row of the qyjtgk table. The constructor fills two drop-down lists from lookup
 * tables. Load either shows the row's fields, joining its three code columns to their lookup
 * tables to get display text, or inserts a blank row keyed by Global.gstrQydm when the table is
 * empty. The OK handler checks the year and month, turns each chosen text back into its code,
 * writes the row through Global.ConnTjbb.Update and closes. Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
namespace Enterprise
{
	/// <summary>
	/// Dialog that edits the single group overview row in qyjtgk, mapping lookup codes to display
	/// text on load and back to codes on save.
	/// </summary>
	public class GroupOverviewForm : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Load and the OK handler map the three text boxes to the xxmc, clsjn and clsjy columns,
		/// and the three combo boxes to the spbm_com, hylb_com and sfhbbb_com codes through their
		/// lookup tables.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit textEdit_xxmc;
		private DevExpress.XtraEditors.TextEdit textEdit_clnd;
		/// <summary>
		/// All three combo boxes use DisableTextEditor, so the user can only pick from the list.
		/// The lists for spbm and zyhylb come from IntializeCMB, and the two yes/no items for
		/// sfhbbb are fixed in InitializeComponent.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_spbm;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_zyhylb;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBoxEdit_sfhbbb;
		private DevExpress.XtraEditors.SimpleButton splBtn_qd;
		private DevExpress.XtraEditors.SimpleButton splBtn_qx;
		private DevExpress.XtraEditors.TextEdit textEdit_clyf;

		private System.ComponentModel.Container components = null;

		public GroupOverviewForm()
		{
			InitializeComponent();
			// Lists are filled here, before Load assigns the saved text to the combo boxes.
			IntializeCMB();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so here it stays null unless
				// something else sets it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Enterprise.GroupOverviewForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textEdit_xxmc = new DevExpress.XtraEditors.TextEdit();
			this.textEdit_clnd = new DevExpress.XtraEditors.TextEdit();
			this.cmbBoxEdit_spbm = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbBoxEdit_zyhylb = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbBoxEdit_sfhbbb = new DevExpress.XtraEditors.ComboBoxEdit();
			this.splBtn_qd = new DevExpress.XtraEditors.SimpleButton();
			this.splBtn_qx = new DevExpress.XtraEditors.SimpleButton();
			this.label6 = new System.Windows.Forms.Label();
			this.textEdit_clyf = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_xxmc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_clnd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_spbm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_zyhylb.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_sfhbbb.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_clyf.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(79, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "*详细名称：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "*成立时间（年）：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "*审批部门：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 111);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(424, 33);
			this.label4.TabIndex = 0;
			this.label4.Text = "*企业集团主营行业类别（依据《国民经济行业分类》[GB/T4754－2002]中的行业小类(四位码)填写）：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(215, 17);
			this.label5.TabIndex = 0;
			this.label5.Text = "*企业集团是否执行合并会计报表：";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textEdit_xxmc
			// 
			this.textEdit_xxmc.EditValue = "";
			this.textEdit_xxmc.Location = new System.Drawing.Point(88, 16);
			this.textEdit_xxmc.Name = "textEdit_xxmc";
			this.textEdit_xxmc.Size = new System.Drawing.Size(328, 21);
			this.textEdit_xxmc.TabIndex = 6;
			this.textEdit_xxmc.Tag = "|详细名称";
			// 
			// textEdit_clnd
			// 
			this.textEdit_clnd.EditValue = "";
			this.textEdit_clnd.Location = new System.Drawing.Point(126, 48);
			this.textEdit_clnd.Name = "textEdit_clnd";
			this.textEdit_clnd.Size = new System.Drawing.Size(80, 21);
			this.textEdit_clnd.TabIndex = 5;
			this.textEdit_clnd.Tag = "|成立时间（年）";
			// 
			// cmbBoxEdit_spbm
			// 
			this.cmbBoxEdit_spbm.EditValue = "";
			this.cmbBoxEdit_spbm.Location = new System.Drawing.Point(88, 80);
			this.cmbBoxEdit_spbm.Name = "cmbBoxEdit_spbm";
			this.cmbBoxEdit_spbm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.cmbBoxEdit_spbm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_spbm.Size = new System.Drawing.Size(120, 21);
			this.cmbBoxEdit_spbm.TabIndex = 3;
			this.cmbBoxEdit_spbm.Tag = "|审批部门";
			// 
			// cmbBoxEdit_zyhylb
			// 
			this.cmbBoxEdit_zyhylb.EditValue = "";
			this.cmbBoxEdit_zyhylb.Location = new System.Drawing.Point(208, 128);
			this.cmbBoxEdit_zyhylb.Name = "cmbBoxEdit_zyhylb";
			this.cmbBoxEdit_zyhylb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.cmbBoxEdit_zyhylb.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_zyhylb.Size = new System.Drawing.Size(208, 21);
			this.cmbBoxEdit_zyhylb.TabIndex = 2;
			this.cmbBoxEdit_zyhylb.Tag = "|主营行业类别";
			// 
			// cmbBoxEdit_sfhbbb
			// 
			this.cmbBoxEdit_sfhbbb.EditValue = "";
			this.cmbBoxEdit_sfhbbb.Location = new System.Drawing.Point(224, 160);
			this.cmbBoxEdit_sfhbbb.Name = "cmbBoxEdit_sfhbbb";
			this.cmbBoxEdit_sfhbbb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.cmbBoxEdit_sfhbbb.Properties.Items.AddRange(new object[] {
																			  "是",
																			  "否"});
			this.cmbBoxEdit_sfhbbb.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbBoxEdit_sfhbbb.Size = new System.Drawing.Size(80, 21);
			this.cmbBoxEdit_sfhbbb.TabIndex = 1;
			this.cmbBoxEdit_sfhbbb.Tag = "|是否执行合并会计报表";
			// 
			// splBtn_qd
			// 
			this.splBtn_qd.Location = new System.Drawing.Point(88, 208);
			this.splBtn_qd.Name = "splBtn_qd";
			this.splBtn_qd.Size = new System.Drawing.Size(75, 25);
			this.splBtn_qd.TabIndex = 6;
			this.splBtn_qd.Text = "确定";
			this.splBtn_qd.Click += new System.EventHandler(this.splBtn_qd_Click);
			// 
			// splBtn_qx
			// 
			this.splBtn_qx.Location = new System.Drawing.Point(256, 208);
			this.splBtn_qx.Name = "splBtn_qx";
			this.splBtn_qx.Size = new System.Drawing.Size(75, 25);
			this.splBtn_qx.TabIndex = 7;
			this.splBtn_qx.Text = "取消";
			this.splBtn_qx.Click += new System.EventHandler(this.splBtn_qx_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(240, 49);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 17);
			this.label6.TabIndex = 0;
			this.label6.Text = "*成立时间（月）：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textEdit_clyf
			// 
			this.textEdit_clyf.EditValue = "";
			this.textEdit_clyf.Location = new System.Drawing.Point(344, 48);
			this.textEdit_clyf.Name = "textEdit_clyf";
			this.textEdit_clyf.Size = new System.Drawing.Size(72, 21);
			this.textEdit_clyf.TabIndex = 4;
			this.textEdit_clyf.Tag = "|成立时间（月）";
			// 
			// GroupOverviewForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(432, 262);
			this.Controls.Add(this.textEdit_clyf);
			this.Controls.Add(this.splBtn_qx);
			this.Controls.Add(this.splBtn_qd);
			this.Controls.Add(this.cmbBoxEdit_sfhbbb);
			this.Controls.Add(this.cmbBoxEdit_zyhylb);
			this.Controls.Add(this.cmbBoxEdit_spbm);
			this.Controls.Add(this.textEdit_clnd);
			this.Controls.Add(this.textEdit_xxmc);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GroupOverviewForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "集团概况";
			this.Load += new System.EventHandler(this.GroupOverviewForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.textEdit_xxmc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_clnd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_spbm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_zyhylb.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBoxEdit_sfhbbb.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_clyf.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void IntializeCMB()
		{
			System.Data.DataSet dsAdd;
			string strSql;
			strSql="SELECT spbm FROM d_spbm";
			dsAdd=Global.ConnTjbb.ExeSqlForDataSet(strSql,"spbm");
			// Each list is cleared before it is filled, so calling this again replaces the entries
			// instead of adding duplicates.
			this.cmbBoxEdit_spbm.Properties.Items.Clear();
			for(int i=0;i<dsAdd.Tables["spbm"].Rows.Count;i++)
				this.cmbBoxEdit_spbm.Properties.Items.Add(dsAdd.Tables["spbm"].Rows[i]["spbm"].ToString());
			// Adds the second lookup table into the same DataSet, so both tables are read from
			// dsAdd.
			Global.ConnTjbb.AddTableToDataSet("SELECT xhydm FROM d_xhydm","d_xhydm",dsAdd);
			this.cmbBoxEdit_zyhylb.Properties.Items.Clear();
			for(int i=0;i<dsAdd.Tables["d_xhydm"].Rows.Count;i++)
				this.cmbBoxEdit_zyhylb.Properties.Items.Add(dsAdd.Tables["d_xhydm"].Rows[i]["xhydm"].ToString());
		}
		/// <summary>
		/// In the empty-table branch no fields are filled, so every editor keeps its blank designer
		/// value.
		/// </summary>
		private void GroupOverviewForm_Load(object sender, System.EventArgs e)
		{
			string strSql;
			DataSet ds;
			strSql="SELECT * FROM qyjtgk";
			ds=Global.ConnTjbb.ExeSqlForDataSet(strSql,"qyjtgk");

			// With no row yet, an empty row holding only p_qydm is inserted at once, so a later
			// save finds exactly one row to update.
			if(ds.Tables["qyjtgk"].Rows.Count==0)
			{
				DataRow dr;
				dr=ds.Tables["qyjtgk"].NewRow();
				dr["p_qydm"]=Global.gstrQydm;
				ds.Tables["qyjtgk"].Rows.Add(dr);
				// The WHERE 1 = 2 query returns no rows and only describes the table for the
				// update.
				Global.ConnTjbb.Update("SELECT * FROM qyjtgk WHERE 1 = 2","qyjtgk",ds);
			}
			else
			{
				// This is an inner join, so if any of the three codes has no match in its lookup
				// table, no row comes back and every field stays blank.
				strSql="SELECT qyjtgk.*, d_spbm.spbm, d_xhydm.xhydm, d_sf.sf FROM qyjtgk, d_spbm, d_xhydm, d_sf WHERE qyjtgk.spbm_com = d_spbm.spbm_com AND qyjtgk.hylb_com = d_xhydm.xhydm_com AND qyjtgk.sfhbbb_com = d_sf.sf_com " ;
				Global.ConnTjbb.AddTableToDataSet(strSql,"table",ds);
				// Only the first joined row is shown, since the form edits a single row.
				if(ds.Tables["table"].Rows.Count>0)
				{
					// xxmc, clsjn and clsjy come from qyjtgk.* in the join, while spbm, xhydm and
					// sf are the display texts from the lookup tables.
					this.textEdit_xxmc.Text = ds.Tables["table"].Rows[0]["xxmc"].ToString();
					this.textEdit_clnd.Text = ds.Tables["table"].Rows[0]["clsjn"].ToString();
					this.textEdit_clyf.Text = ds.Tables["table"].Rows[0]["clsjy"].ToString();
					this.cmbBoxEdit_spbm.Text = ds.Tables["table"].Rows[0]["spbm"].ToString();
					this.cmbBoxEdit_zyhylb.Text = ds.Tables["table"].Rows[0]["xhydm"].ToString();
					this.cmbBoxEdit_sfhbbb.Text = ds.Tables["table"].Rows[0]["sf"].ToString();
				}				
			}
		}

		private void splBtn_qx_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void splBtn_qd_Click(object sender, System.EventArgs e)
		{
			// When LocalFunc.CheckEmpty returns false, the handler returns before reading or
			// writing anything.
			if(!LocalFunc.CheckEmpty(this)) return;

			string strSql;
			DataSet ds;
			// The table is read again here and not taken from Load's DataSet, so the save edits a
			// fresh local copy.
			strSql="SELECT * FROM qyjtgk";
			ds=Global.ConnTjbb.ExeSqlForDataSet(strSql,"qyjtgk");

			// Saving happens only when exactly one row exists; with zero or several rows the click
			// does nothing.
			if(ds.Tables["qyjtgk"].Rows.Count==1)
			{
				// xxmc is set before validation, but ds is local, so an early return below throws
				// this change away unwritten.
				ds.Tables["qyjtgk"].Rows[0]["xxmc"	]= this.textEdit_xxmc.Text;
				
				//年度月份没有关系加以验证
				try
				{
					// Non-numeric or empty text makes Convert.ToInt32 throw, and the catch below
					// handles it. The accepted range is 1900 to 2026 inclusive.
					if(System.Convert.ToInt32(this.textEdit_clnd.Text)<1900 
						|| System.Convert.ToInt32(this.textEdit_clnd.Text)>2026)
					{
						MessageBox.Show("成立时间（年）格式不合法！'成立时间（年）'应为4位数字年份，如 2008 ","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					// For example, year "2008" with month "13" passes the year check and stops
					// here. Year "1899" stops at the first check.
					if(System.Convert.ToInt32(this.textEdit_clyf.Text)<1 
						|| System.Convert.ToInt32(this.textEdit_clyf.Text)>12)
					{
						MessageBox.Show("成立时间（月）格式不合法！'成立时间（月）'应为1至12之间的数字 ","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
					
					// Both values are checked before either is written, so a bad month leaves the
					// row unchanged.
					ds.Tables["qyjtgk"].Rows[0]["clsjy"	]= System.Convert.ToInt32(this.textEdit_clyf.Text);
					ds.Tables["qyjtgk"].Rows[0]["clsjn"	]= System.Convert.ToInt32(this.textEdit_clnd.Text);
				}
				catch
				{
					MessageBox.Show("数据保存失败，年度或月份格式不正确！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				
				// Each code is found by its display text. Single quotes are doubled so that a name
				// such as O'Neil stays inside the SQL literal.
				ds.Tables["qyjtgk"].Rows[0]["spbm_com"] = Global.ConnTjbb.ExeSqlForString("SELECT spbm_com FROM d_spbm WHERE spbm = '" + this.cmbBoxEdit_spbm.Text.Replace("'", "''") + "' ");
				ds.Tables["qyjtgk"].Rows[0]["hylb_com"] = Global.ConnTjbb.ExeSqlForString("SELECT xhydm_com FROM d_xhydm WHERE xhydm = '" + this.cmbBoxEdit_zyhylb.Text.Replace("'", "''") + "' ");
				ds.Tables["qyjtgk"].Rows[0]["sfhbbb_com"] = Global.ConnTjbb.ExeSqlForString("SELECT sf_com FROM d_sf WHERE sf = '" + this.cmbBoxEdit_sfhbbb.Text.Replace("'", "''") + "' ");
				
				try
				{
					// The same WHERE 1 = 2 query as in Load supplies the schema. On an exception
					// the full exception text is shown and the dialog stays open for another try.
					Global.ConnTjbb.Update("SELECT * FROM qyjtgk WHERE 1 = 2","qyjtgk",ds);
				}
				catch(Exception err)
				{
					MessageBox.Show(err.ToString());
					return;
				}
				
				// The dialog closes only after a save that succeeds. Cancel closes without
				// writing, and neither path sets a DialogResult.
				MessageBox.Show("数据保存成功！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				Close();
			}
		}
	}
}
