/*
 * Base list window shared by the fill-in and query entries. Each time it is activated it reads the
 * current period and lists that period's reports through FrmPrintRpt.PeriodRpts. The button or a
 * double-click opens the selected report through FrmPrintRpt.OpenRpt with the subclass's bSave.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Enterprise
{
	/// <summary>
	/// 统计报表、报表查询共用（MDI 子窗体，保持常规大小）：列出本期的表，按 bSave 打开一张填报或查询。
	/// 子类给出按钮文字、没有报表时的提示，并设自己的 Name 和 Text。
	/// </summary>
	public class FrmRptList : FrmCommon
	{
		/// <summary>
		/// Passed to OpenRpt, which stores it in FrmPrintRpt.bRptSaveFlag and so decides whether
		/// the report can be edited.
		/// </summary>
		private bool bSave;
		private string strNoRpt;
		private System.Windows.Forms.Label lblPeriod;
		private System.Windows.Forms.ListView lvRpt;
		private System.Windows.Forms.ColumnHeader colRptDm;
		private System.Windows.Forms.ColumnHeader colRptMc;
		private DevExpress.XtraEditors.SimpleButton btnOpen;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Protected, so only subclasses create it, supplying the button text and the message shown
		/// when nothing is selected.
		/// </summary>
		protected FrmRptList(bool bSave, string strOpen, string strNoRpt)
		{
			InitializeComponent();
			this.bSave = bSave;
			this.btnOpen.Text = strOpen;
			this.strNoRpt = strNoRpt;
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.lblPeriod = new System.Windows.Forms.Label();
			this.lvRpt = new System.Windows.Forms.ListView();
			this.colRptDm = new System.Windows.Forms.ColumnHeader();
			this.colRptMc = new System.Windows.Forms.ColumnHeader();
			this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// lblPeriod
			// 
			this.lblPeriod.Location = new System.Drawing.Point(12, 10);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Size = new System.Drawing.Size(360, 18);
			this.lblPeriod.TabIndex = 0;
			// 
			// lvRpt
			// 
			this.lvRpt.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colRptDm,
			this.colRptMc});
			this.lvRpt.FullRowSelect = true;
			this.lvRpt.HideSelection = false;
			this.lvRpt.Location = new System.Drawing.Point(12, 32);
			this.lvRpt.MultiSelect = false;
			this.lvRpt.Name = "lvRpt";
			this.lvRpt.Size = new System.Drawing.Size(360, 200);
			this.lvRpt.TabIndex = 1;
			this.lvRpt.View = System.Windows.Forms.View.Details;
			this.lvRpt.DoubleClick += new System.EventHandler(this.btnOpen_Click);
			// 
			// colRptDm
			// 
			this.colRptDm.Text = "报表代码";
			this.colRptDm.Width = 80;
			// 
			// colRptMc
			// 
			this.colRptMc.Text = "报表名称";
			this.colRptMc.Width = 260;
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(292, 240);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(80, 25);
			this.btnOpen.TabIndex = 2;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// FrmRptList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(384, 274);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.lvRpt);
			this.Controls.Add(this.lblPeriod);
			this.LookAndFeel.SkinName = "Liquid Sky";
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = false;
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FrmRptList_Activated);
			this.ResumeLayout(false);
		}
		#endregion

		// 每次回到本窗体都按当前统计年月重列报表（统计年月可能已改）
		private void FrmRptList_Activated(object sender, System.EventArgs e)
		{
			this.lblPeriod.Text = "统计年月：" + Global.giStatYear + "年" + Global.giStatMonth + "月";
			this.lvRpt.Items.Clear();
			foreach (DataRow dr in FrmPrintRpt.PeriodRpts().Rows)
				this.lvRpt.Items.Add(new ListViewItem(new string[]{dr["p_RptDm"].ToString(), dr["p_RptMc"].ToString()}));
			// The first report is preselected so the button works at once; an empty list selects
			// nothing and the button shows strNoRpt.
			if (this.lvRpt.Items.Count > 0)
				this.lvRpt.Items[0].Selected = true;
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			if (this.lvRpt.SelectedItems.Count == 0)
			{
				MessageBox.Show(strNoRpt, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// SubItems[0] is the code and SubItems[1] the name, in the order the activation
			// handler adds them.
			FrmPrintRpt.OpenRpt(this, this.lvRpt.SelectedItems[0].SubItems[0].Text, this.lvRpt.SelectedItems[0].SubItems[1].Text, bSave);
		}
	}
}
