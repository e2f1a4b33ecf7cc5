/*
 * Shows a dialog for choosing the statistics year, month and report cycle, and writes the choice
 * back to the shared Global fields. On load, the controls take the current Global values and the
 * year list is filled from the d_nd table. When gstrLw is "1", LwYf then replaces the cycle
 * options and the month list. Changing the cycle rebuilds the month list through the
 * SelectedIndexChanged handler. OK validates the entries and saves all three values; Exit closes
 * the form without saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SparkSoft.Security;
using SparkSoft.Windows;
using DevExpress.XtraEditors.Controls;

namespace Enterprise
{
	public class StatisticsPeriodForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton BtnExit;
		private DevExpress.XtraEditors.ComboBoxEdit cmbNd;
		private DevExpress.XtraEditors.ComboBoxEdit cmbYf;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.RadioGroup radioGroup_RptCycle;
		/// <summary>
		/// 此窗体中所需要的一个设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public StatisticsPeriodForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StatisticsPeriodForm));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.radioGroup_RptCycle = new DevExpress.XtraEditors.RadioGroup();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbYf = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbNd = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.BtnExit = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup_RptCycle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.radioGroup_RptCycle);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.cmbYf);
            this.panelControl1.Controls.Add(this.cmbNd);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(246, 116);
            this.panelControl1.TabIndex = 0;
            this.panelControl1.Text = "panelControl1";
            // 
            // radioGroup_RptCycle
            // 
            this.radioGroup_RptCycle.EditValue = "";
            this.radioGroup_RptCycle.Location = new System.Drawing.Point(36, 8);
            this.radioGroup_RptCycle.Name = "radioGroup_RptCycle";
            this.radioGroup_RptCycle.Properties.Columns = 3;
            this.radioGroup_RptCycle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("NB", "年报"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("JB", "季报"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("YB", "月报")});
            this.radioGroup_RptCycle.Size = new System.Drawing.Size(176, 24);
            this.radioGroup_RptCycle.TabIndex = 4;
            this.radioGroup_RptCycle.SelectedIndexChanged += new System.EventHandler(this.radioGroup_RptCycle_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "统计月份";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "统计年份";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbYf
            // 
            this.cmbYf.EditValue = "";
            this.cmbYf.Location = new System.Drawing.Point(96, 80);
            this.cmbYf.Name = "cmbYf";
            this.cmbYf.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbYf.Properties.DropDownRows = 12;
            this.cmbYf.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbYf.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbYf.Size = new System.Drawing.Size(116, 21);
            this.cmbYf.TabIndex = 1;
            // 
            // cmbNd
            // 
            this.cmbNd.EditValue = "";
            this.cmbNd.Location = new System.Drawing.Point(96, 44);
            this.cmbNd.Name = "cmbNd";
            this.cmbNd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbNd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbNd.Size = new System.Drawing.Size(116, 21);
            this.cmbNd.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(44, 132);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确认";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BtnExit
            // 
            this.BtnExit.Location = new System.Drawing.Point(144, 132);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new System.Drawing.Size(60, 23);
            this.BtnExit.TabIndex = 2;
            this.BtnExit.Text = "退出";
            this.BtnExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // StatisticsPeriodForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(246, 168);
            this.Controls.Add(this.BtnExit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Liquid Sky";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTjNY";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "统计年月";
            this.Load += new System.EventHandler(this.StatisticsPeriodForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup_RptCycle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNd.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void StatisticsPeriodForm_Load(object sender, System.EventArgs e)
		{
			cmbNd.Text = Global.giStatYear.ToString();
			// Setting the cycle raises SelectedIndexChanged, which rebuilds the month list and
			// clears the month, so the saved month must be assigned after this line.
			radioGroup_RptCycle.EditValue = Global.gstrStatRptCycle;
			cmbYf.Text = Global.giStatMonth.ToString();
			cmbNd.Properties.Items.Clear();
			// Each year is the first column of a d_nd row, added in the order the query returns
			// the rows, since the query has no ORDER BY.
			DataSet dsND = Global.ConnTjbb.ExeSqlForDataSet("SELECT nd FROM d_nd","d_nd");
			for (int i=0;i<dsND.Tables["d_nd"].Rows.Count;i++)
				cmbNd.Properties.Items.Add(dsND.Tables["d_nd"].Rows[i][0].ToString());

			// LwYf runs after the cycle and month were set above, so in this mode it can override
			// both of them.
			if(Global.gstrLw=="1")
				LwYf();
		}

		private void LwYf()
		{
			// Networked mode offers only annual and quarterly, so the monthly option is removed
			// and the month list comes from configured rows instead of the cycle handler.
			radioGroup_RptCycle.Properties.Items.Clear();
			radioGroup_RptCycle.Properties.Columns = 2;
			radioGroup_RptCycle.Properties.Items.Add(new RadioGroupItem("NB", "年报"));
			radioGroup_RptCycle.Properties.Items.Add(new RadioGroupItem("JB", "季报"));
			// Setting EditValue below raises the cycle handler, but the month list it builds is
			// discarded by the Clear that follows and refilled from these configured rows.
			DataSet dsMonth=Global.ConnConfig.ExeSqlForDataSet("SELECT DISTINCT p_Month FROM a_EpRptSortInfo WHERE p_EntpType = '1'", "a_EpRptSortInfo");
			// Because && binds tighter than ||, the day limit applies only to March. A saved
			// monthly December becomes annual after January 10, on any February day, or on March 1
			// to 10. For example, February 20 gives NB and March 15 gives JB. Other saved monthly
			// cycles become quarterly, and a saved NB or JB is left as it is.
			if (Global.giStatMonth == 12 && Global.gstrStatRptCycle == "YB" && ((DateTime.Now.Month == 1 && DateTime.Now.Day > 10) || (DateTime.Now.Month == 2 || DateTime.Now.Month == 3 && DateTime.Now.Day <= 10)))
				radioGroup_RptCycle.EditValue = "NB";
			else if (Global.gstrStatRptCycle == "YB")
				radioGroup_RptCycle.EditValue = "JB";
			cmbYf.Properties.Items.Clear();
			for (int i = 0; i < dsMonth.Tables["a_EpRptSortInfo"].Rows.Count; i++)
				cmbYf.Properties.Items.Add(dsMonth.Tables["a_EpRptSortInfo"].Rows[i]["p_Month"].ToString());
			// Keep the saved month if it is configured; otherwise use the nearest configured month
			// below it. For example, saved 8 with configured 3, 6, 9 shows 6.
			if (cmbYf.Properties.Items.IndexOf(Global.giStatMonth.ToString()) != -1)
				cmbYf.Text = Global.giStatMonth.ToString();
			else
			{
				int iMonth = Global.giStatMonth;
				// If the saved month is 0, the loop is skipped and the fallback below shows "12".
				// A negative saved month skips the loop, and since iMonth is not 0, the month text
				// is left as the handler set it.
				for (; iMonth > 0; iMonth--)
					if (cmbYf.Properties.Items.IndexOf(iMonth.ToString()) != -1)
					{
						cmbYf.Text = iMonth.ToString();
						break;
					}
				// No configured month at or below the saved one, so "12" is shown even when it is
				// not in the list.
				if (iMonth == 0)
					cmbYf.Text = "12";
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// These checks catch only empty text. Non-numeric values are caught later, when the
			// conversions inside the try fail.
			if(cmbNd.Text.Length==0)
				MessageBox.Show("统计年份不能为空！", "系统提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
			else if(cmbYf.Text.Length==0)
				MessageBox.Show("统计月份不能为空！", "系统提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
			{
				this.Cursor = Cursors.WaitCursor;
				// A non-numeric year or month, or a null cycle, throws here and ends in the
				// failure message, leaving any globals already assigned changed.
				try
				{
					Global.gstrStatRptCycle = radioGroup_RptCycle.EditValue.ToString();
					Global.giStatYear = Convert.ToInt32(cmbNd.Text);
					Global.giStatMonth = Convert.ToInt32(cmbYf.Text);
					MessageBox.Show("统计年月修改成功！", "系统提示",MessageBoxButtons.OK);
					// DialogResult is OK only after all three globals are saved.
					this.DialogResult=DialogResult.OK;
					this.Close();
				}
				catch
				{
					MessageBox.Show("统计年月修改失败！", "系统提示",MessageBoxButtons.OK);
				}

				// The cursor is restored after both outcomes. On success this still runs after
				// Close.
				this.Cursor = Cursors.Default;
			}
		}

		private void BtnExit_Click(object sender, System.EventArgs e)
		{
			// The globals are left untouched. When the form is shown modally, closing it this way
			// gives DialogResult.Cancel, which callers can tell apart from OK.
			this.Close();
		}

		/// <summary>
		/// Each cycle has its own month set: annual only 12, quarterly 3/6/9/12, monthly 4/5/7/8/10/11.
		/// The month is cleared first so a value from the previous cycle is never kept.
		/// </summary>
		private void radioGroup_RptCycle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cmbYf.Text = string.Empty;
			// A null EditValue throws here. A value that matches no case, such as the designer's
			// initial empty string, leaves the month list as it was, although the month text has
			// already been cleared.
			switch (radioGroup_RptCycle.EditValue.ToString())
			{
				case "NB":
					cmbYf.Properties.Items.Clear();
					cmbYf.Properties.Items.Add("12");
					cmbYf.Text = "12";
					break;
				// Quarterly sets no default month, so the user must pick one before OK passes the
				// empty check.
				case "JB":
					cmbYf.Properties.Items.Clear();
					cmbYf.Properties.Items.Add("3");
					cmbYf.Properties.Items.Add("6");
					cmbYf.Properties.Items.Add("9");
					cmbYf.Properties.Items.Add("12");
					break;
				case "YB":
					cmbYf.Properties.Items.Clear();
					cmbYf.Properties.Items.Add("4");
					cmbYf.Properties.Items.Add("5");
					cmbYf.Properties.Items.Add("7");
					cmbYf.Properties.Items.Add("8");
					cmbYf.Properties.Items.Add("10");
					cmbYf.Properties.Items.Add("11");
					break;
			}
		}
	}
}
