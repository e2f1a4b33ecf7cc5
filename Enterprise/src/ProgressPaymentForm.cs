/*
 * Shows and edits the settlement rows of one project, read from the gcjssr_jw table in p_id order
 * and held in dsJdk, which is bound to the grid. Edits set FlagChange, and a changed bcjs also
 * rebuilds the ljjs running totals. Saving happens when focus leaves an edited row:
 * FocusedRowChanged validates the row and either asks the user or, while the Save button has
 * cleared FlagAsk, saves silently and reports the result in FlagChk. The Save button therefore
 * works by moving focus and then reloading dsJdk. Adding asks the database for the next p_id, and
 * deleting removes the row in the database, reloads, recomputes the totals and writes them back.
 */
namespace Enterprise
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.LookAndFeel;
	using DevExpress.XtraEditors;
	/// <summary>
	/// 工程结算登记
	/// </summary>
	public class ProgressPaymentForm : FrmCommon
	{
		#region  设计器变量
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl gridControlJdk;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewJdk;
		private DevExpress.XtraGrid.Columns.GridColumn p_gcbh;
		private DevExpress.XtraGrid.Columns.GridColumn p_id;
		private DevExpress.XtraGrid.Columns.GridColumn jssj;
		private DevExpress.XtraGrid.Columns.GridColumn bcjs;
		private DevExpress.XtraGrid.Columns.GridColumn ljjs;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_ljjs;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		/// <summary>
		/// Project number passed to the constructor. Every query, delete and new row is scoped to
		/// it.
		/// </summary>
		private string strGcbh = string.Empty;
		/// <summary>
		/// The project's rows as loaded from the database. Save and delete replace this DataSet, so
		/// the grid's DataSource is set again each time.
		/// </summary>
		private System.Data.DataSet dsJdk = null;
		/// <summary>
		/// Set when a cell changes or a row is added. Cleared by a successful save, a delete or a
		/// "No" answer, and cleared briefly around focus moves made by code.
		/// </summary>
		private bool FlagChange = false;
		/// <summary>
		/// True except while btnSave_Click runs, and every exit path of that method sets it back to
		/// true.
		/// </summary>
		private bool FlagAsk=true;
		/// <summary>
		/// Result of the last silent save made by FocusedRowChanged. btnSave_Click reads it right
		/// after it moves focus.
		/// </summary>
		private bool FlagChk=false;
		/// <summary>
		/// True while a row added by btnAdd_Click is unsaved, which blocks adding another.
		/// </summary>
		private bool FlagAdd=false;
		private System.ComponentModel.Container components = null;
		#endregion	
		/// <summary>
		/// The check and save methods use grid row handles directly as indexes into the rows of
		/// dsJdk's table.
		/// </summary>
		public ProgressPaymentForm(string argGcbh)
		{
			/// <summary>
			/// 设计器自动生成代码
			/// </summary>
			InitializeComponent();
			/// 取得工程编号
			strGcbh = argGcbh;
			string strSQL = "SELECT * FROM gcjssr_jw WHERE p_gcbh = '"+SqlQuote(strGcbh)+"'  ORDER BY p_id";
			dsJdk = Global.ConnTjbb.ExeSqlForDataSet(strSQL, "gcjssr_jw");
			gridControlJdk.DataSource = dsJdk.Tables["gcjssr_jw"].DefaultView;
		}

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
		#region  设计器生成代码
		/// <summary>
		/// Lays out a button panel docked at the top and the grid filling the rest. p_gcbh is not
		/// shown, p_id and ljjs cannot be edited, and the grid and button events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressPaymentForm));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.gridControlJdk = new DevExpress.XtraGrid.GridControl();
			this.gridViewJdk = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.p_gcbh = new DevExpress.XtraGrid.Columns.GridColumn();
			this.p_id = new DevExpress.XtraGrid.Columns.GridColumn();
			this.jssj = new DevExpress.XtraGrid.Columns.GridColumn();
			this.bcjs = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ljjs = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TextEdit_ljjs = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlJdk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewJdk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_ljjs)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnAdd);
			this.panelControl1.Controls.Add(this.btnDelete);
			this.panelControl1.Controls.Add(this.btnSave);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(568, 48);
			this.panelControl1.TabIndex = 2;
			this.panelControl1.Text = "panelControl1";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(12, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "增加";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(264, 16);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(132, 16);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// gridControlJdk
			// 
			this.gridControlJdk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlJdk.EmbeddedNavigator.Name = "";
			this.gridControlJdk.Location = new System.Drawing.Point(0, 48);
			this.gridControlJdk.MainView = this.gridViewJdk;
			this.gridControlJdk.Name = "gridControlJdk";
			this.gridControlJdk.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												  this.TextEdit_ljjs});
			this.gridControlJdk.Size = new System.Drawing.Size(568, 318);
			this.gridControlJdk.TabIndex = 1;
			this.gridControlJdk.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										   this.gridViewJdk});
			// 
			// gridViewJdk
			// 
			this.gridViewJdk.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewJdk.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewJdk.ColumnPanelRowHeight = 30;
			this.gridViewJdk.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							   this.p_gcbh,
																							   this.p_id,
																							   this.jssj,
																							   this.bcjs,
																							   this.ljjs});
			this.gridViewJdk.GridControl = this.gridControlJdk;
			this.gridViewJdk.GroupPanelText = "工程进度款";
			this.gridViewJdk.Name = "gridViewJdk";
			this.gridViewJdk.OptionsMenu.EnableColumnMenu = false;
			this.gridViewJdk.OptionsMenu.EnableFooterMenu = false;
			this.gridViewJdk.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewJdk.OptionsView.ColumnAutoWidth = false;
			this.gridViewJdk.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewJdk_FocusedColumnChanged);
			this.gridViewJdk.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewJdk_CellValueChanged);
			this.gridViewJdk.DoubleClick += new EventHandler(this.Delete);
			this.gridViewJdk.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewJdk_FocusedRowChanged);
			this.gridViewJdk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewJdk_KeyDown);
			// 
			// p_gcbh
			// 
			this.p_gcbh.AppearanceHeader.Options.UseTextOptions = true;
			this.p_gcbh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.p_gcbh.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.p_gcbh.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.p_gcbh.Caption = "工程编号";
			this.p_gcbh.FieldName = "p_gcbh";
			this.p_gcbh.Name = "p_gcbh";
			this.p_gcbh.OptionsColumn.AllowMove = false;
			this.p_gcbh.OptionsColumn.AllowSize = false;
			this.p_gcbh.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.p_gcbh.OptionsColumn.FixedWidth = true;
			this.p_gcbh.OptionsFilter.AllowAutoFilter = false;
			this.p_gcbh.OptionsFilter.AllowFilter = false;
			this.p_gcbh.OptionsFilter.ImmediateUpdateAutoFilter = false;
			// 
			// p_id
			// 
			this.p_id.AppearanceHeader.Options.UseTextOptions = true;
			this.p_id.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.p_id.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.p_id.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.p_id.Caption = "结算编号";
			this.p_id.FieldName = "p_id";
			this.p_id.Name = "p_id";
			this.p_id.OptionsColumn.AllowEdit = false;
			this.p_id.OptionsColumn.AllowMove = false;
			this.p_id.OptionsColumn.AllowSize = false;
			this.p_id.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.p_id.OptionsColumn.FixedWidth = true;
			this.p_id.OptionsColumn.ReadOnly = true;
			this.p_id.OptionsFilter.AllowAutoFilter = false;
			this.p_id.OptionsFilter.AllowFilter = false;
			this.p_id.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.p_id.Visible = true;
			this.p_id.VisibleIndex = 0;
			this.p_id.Width = 150;
			// 
			// jssj
			// 
			this.jssj.AppearanceHeader.Options.UseTextOptions = true;
			this.jssj.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.jssj.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.jssj.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.jssj.Caption = "结算时间";
			this.jssj.FieldName = "jssj";
			this.jssj.Name = "jssj";
			this.jssj.OptionsColumn.AllowMove = false;
			this.jssj.OptionsColumn.AllowSize = false;
			this.jssj.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.jssj.OptionsColumn.FixedWidth = true;
			this.jssj.OptionsFilter.AllowAutoFilter = false;
			this.jssj.OptionsFilter.AllowFilter = false;
			this.jssj.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.jssj.Visible = true;
			this.jssj.VisibleIndex = 1;
			this.jssj.Width = 150;
			// 
			// bcjs
			// 
			this.bcjs.AppearanceHeader.Options.UseTextOptions = true;
			this.bcjs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bcjs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.bcjs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.bcjs.Caption = "结算金额（千美元）";
			this.bcjs.FieldName = "bcjs";
			this.bcjs.Name = "bcjs";
			this.bcjs.OptionsColumn.AllowMove = false;
			this.bcjs.OptionsColumn.AllowSize = false;
			this.bcjs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.bcjs.OptionsColumn.FixedWidth = true;
			this.bcjs.OptionsFilter.AllowAutoFilter = false;
			this.bcjs.OptionsFilter.AllowFilter = false;
			this.bcjs.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.bcjs.Visible = true;
			this.bcjs.VisibleIndex = 2;
			this.bcjs.Width = 120;
			// 
			// ljjs
			// 
			this.ljjs.AppearanceCell.BackColor = System.Drawing.Color.LightSkyBlue;
			this.ljjs.AppearanceCell.BackColor2 = System.Drawing.Color.LightSkyBlue;
			this.ljjs.AppearanceCell.BorderColor = System.Drawing.Color.LightSkyBlue;
			this.ljjs.AppearanceCell.Options.UseBackColor = true;
			this.ljjs.AppearanceCell.Options.UseBorderColor = true;
			this.ljjs.AppearanceHeader.BackColor = System.Drawing.Color.LightSkyBlue;
			this.ljjs.AppearanceHeader.BackColor2 = System.Drawing.Color.LightSkyBlue;
			this.ljjs.AppearanceHeader.BorderColor = System.Drawing.Color.LightSkyBlue;
			this.ljjs.AppearanceHeader.Options.UseBackColor = true;
			this.ljjs.AppearanceHeader.Options.UseBorderColor = true;
			this.ljjs.AppearanceHeader.Options.UseTextOptions = true;
			this.ljjs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ljjs.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ljjs.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.ljjs.Caption = "累计结算（千美元）";
			this.ljjs.ColumnEdit = this.TextEdit_ljjs;
			this.ljjs.FieldName = "ljjs";
			this.ljjs.Name = "ljjs";
			this.ljjs.OptionsColumn.AllowEdit = false;
			this.ljjs.OptionsColumn.AllowFocus = false;
			this.ljjs.OptionsColumn.AllowMove = false;
			this.ljjs.OptionsColumn.AllowSize = false;
			this.ljjs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.ljjs.OptionsColumn.FixedWidth = true;
			this.ljjs.OptionsColumn.ReadOnly = true;
			this.ljjs.OptionsFilter.AllowAutoFilter = false;
			this.ljjs.OptionsFilter.AllowFilter = false;
			this.ljjs.OptionsFilter.ImmediateUpdateAutoFilter = false;
			this.ljjs.Visible = true;
			this.ljjs.VisibleIndex = 3;
			this.ljjs.Width = 120;
			// 
			// TextEdit_ljjs
			// 
			this.TextEdit_ljjs.AutoHeight = false;
			this.TextEdit_ljjs.Name = "TextEdit_ljjs";
			// 
			// ProgressPaymentForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(568, 366);
			this.Controls.Add(this.gridControlJdk);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LookAndFeel.SkinName = "Liquid Sky";
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LookAndFeel.UseWindowsXPTheme = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressPaymentForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "工程結算情況";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlJdk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewJdk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextEdit_ljjs)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region SQL字符串转义
		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, so A'1 becomes
		/// A''1. Null becomes an empty string.
		/// </summary>
		private static string SqlQuote(string argValue)
		{
			if (argValue == null) return string.Empty;
			return argValue.Replace("'", "''");
		}
		#endregion

		#region 增行
		/// <summary>
		/// Builds the next settlement number from the highest stored p_id plus one, padded to four
		/// digits. For example, a last id of "0007" gives "0008", and a project with no rows gets
		/// "0001". The padding keeps the text ORDER BY in step with numeric order.
		/// </summary>
		private string GetNewId()
		{
			string retValue;
			// Reads the database, not dsJdk, so only stored rows count toward the next number.
			string sql ="SELECT * FROM gcjssr_jw WHERE p_gcbh = '"+SqlQuote(strGcbh)+"' ORDER BY p_id";
			System.Data.DataSet ds = Global.ConnTjbb.ExeSqlForDataSet(sql, "gcjssr_jw");
			int iCount = ds.Tables[0].Rows.Count;
			if (iCount == 0)
				retValue = "0001";
			else
			{
				// Rows come back ordered by p_id, so the last row holds the largest id.
				// Convert.ToInt32 throws if that id is not numeric.
				retValue = Convert.ToString(Convert.ToInt32(ds.Tables[0].Rows[iCount-1]["p_id"])+1).PadLeft(4,'0');
			}
			return retValue;
		}
		#endregion

		#region 计算累计结算
		/// <summary>
		/// 计算累计结算
		/// </summary>
		private void CalAllSettleMent()
		{
			// Fills ljjs as a running total of bcjs in table order. For example, bcjs values 100,
			// 250 and 50 give ljjs values 100, 350 and 400. An empty bcjs is stored as 0 before
			// it is added.
			int iCount = gridViewJdk.RowCount;
			if (iCount > 0)
			{
				if (dsJdk.Tables["gcjssr_jw"].Rows[0]["bcjs"] == System.DBNull.Value) dsJdk.Tables["gcjssr_jw"].Rows[0]["bcjs"] = 0;
				dsJdk.Tables["gcjssr_jw"].Rows[0]["ljjs"] = dsJdk.Tables["gcjssr_jw"].Rows[0]["bcjs"];
				// Row 0 already seeds the total, so each later row adds its bcjs to the previous
				// row's ljjs.
				for (int i = 1; i<iCount;i++)
				{
					if (dsJdk.Tables["gcjssr_jw"].Rows[i]["bcjs"] == System.DBNull.Value) dsJdk.Tables["gcjssr_jw"].Rows[i]["bcjs"] = 0;
					// The casts require bcjs and ljjs to hold Int32 values.
					dsJdk.Tables["gcjssr_jw"].Rows[i]["ljjs"] = (int)dsJdk.Tables["gcjssr_jw"].Rows[i]["bcjs"] + (int)dsJdk.Tables["gcjssr_jw"].Rows[i-1]["ljjs"];  
				}

			}//if
			else
			{
				if (dsJdk.Tables["gcjssr_jw"].Rows[0]["bcjs"] == System.DBNull.Value) dsJdk.Tables["gcjssr_jw"].Rows[0]["bcjs"] = 0;
				dsJdk.Tables["gcjssr_jw"].Rows[0]["ljjs"] = dsJdk.Tables["gcjssr_jw"].Rows[0]["bcjs"];  
			}
		}
		#endregion

		#region 日期格式检查
		/// <summary>
		/// Returns false only when a non-empty jssj fails LocalFunc.ChkDate. The message shows the
		/// expected yyyy-MM-dd shape.
		/// </summary>
		private bool CheckTime(int argRowHandle)
		{
			/// 日期格式的检查
			string strJssj = dsJdk.Tables["gcjssr_jw"].Rows[argRowHandle]["jssj"].ToString();
            bool bValid = true;
			// An empty date passes here. CheckEmpty is what rejects a missing date.
			if (strJssj != string.Empty )
			{
				if (!LocalFunc.ChkDate(strJssj))
				{
					System.Windows.Forms.MessageBox.Show("时间格式为：\n  4位数字 +‘-’+ 2位数字+ ‘-’2位数字,\n  例如：‘2006-06-02’", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					bValid =  false;
				}
				else bValid = true;
			}
			return bValid;
		}
		#endregion

		#region 检查空值
		private bool CheckEmpty(int argRowHandle)
		{
			// DBNull.ToString() gives an empty string, so a null date or amount counts as missing.
			// Both fields are required.
			if (dsJdk.Tables["gcjssr_jw"].Rows[argRowHandle]["jssj"].ToString() == string.Empty ||
				dsJdk.Tables["gcjssr_jw"].Rows[argRowHandle]["bcjs"].ToString() == string.Empty)
			{
				System.Windows.Forms.MessageBox.Show("请把数据填写完整了！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			
			return true;
		}
		#endregion

		#region 保存数据
		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="argRow">行号</param>
		private bool SaveData(int argRow)
		{
			// FlagChange is cleared around each programmatic focus move so the FocusedRowChanged
			// handler does not validate and save again while focus is sent back to the bad row.
			if (!CheckEmpty(argRow))
			{
				FlagChange = false;
				gridViewJdk.FocusedRowHandle = argRow;
				FlagChange = true;
				return false;
			}
			// The empty check runs first, so a missing date gets the completeness message and not
			// the date format one.
			if (!CheckTime(argRow))
			{
				FlagChange = false;
				gridViewJdk.FocusedRowHandle = argRow;
				FlagChange = true;
				return false;
			}
			
			try
			{
				// Update writes every pending change in dsJdk, not only argRow. The SELECT only
				// gives the adapter the table shape.
				Global.ConnTjbb.Update("SELECT * FROM gcjssr_jw WHERE 1<> 2", "gcjssr_jw", dsJdk);
				// Clearing the flag marks the table as saved, so the next focus change does not
				// prompt again.
				FlagChange = false;
			}
			catch 
			{
				// A failure is reported and returns false. FlagChange stays set, so the row is
				// still treated as edited.
				System.Windows.Forms.MessageBox.Show("数据保存失败！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			return true;
		}
		#endregion

		#region 改变单元格数值事件
		private void gridViewJdk_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs  e)
		{
			// Negative handles are not data rows. Only a bcjs change alters the totals, but a
			// change to any column marks the form as edited.
			if (e.RowHandle > -1 && e.Column.FieldName.Equals("bcjs"))
			{
				/// 计算累计结算
				CalAllSettleMent();
                FlagChange = true;
			}
            //置数据改变标志
			FlagChange = true;
		}

		#endregion


		#region 行改变事件
		private void gridViewJdk_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// Validation and saving happen when focus leaves an edited row. FlagAsk is false only
			// while the Save button drives this handler, so the prompt is skipped and FlagChk
			// reports whether the save succeeded.
			if( e.PrevFocusedRowHandle > -1 &&  FlagChange)
			{
				// Only the date format is checked here. Missing values are caught by SaveData,
				// which also sends focus back on failure.
				if (!CheckTime(e.PrevFocusedRowHandle))
				{
					FlagChange = false;
					gridViewJdk.FocusedRowHandle = e.PrevFocusedRowHandle;
					FlagChange = true;
					FlagChk = false;
				}
				else if (FlagAsk)
				{
					DialogResult result = MessageBox.Show("是否保存数据？", "提示保存",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
                    // Yes saves through SaveData. If that fails, focus goes back to the row and
                    // FlagAdd stays set.
                    if (result == DialogResult.Yes)
					{
						if (SaveData(e.PrevFocusedRowHandle))
							FlagAdd = false;
					}
					else if (result == DialogResult.Cancel)
					{
						// Cancel keeps the edits and sends focus back to the row that was being
						// left.
						FlagChange = false;
						gridViewJdk.FocusedRowHandle = e.PrevFocusedRowHandle;
						FlagChange = true;
					}
					else
					{
						// "No" discards every uncommitted change in the table, not just the
						// previous row.
						dsJdk.Tables["gcjssr_jw"].RejectChanges();
						FlagChange = false;
						FlagAdd = false;
					}
				}
				else
				{
					// Silent path used by btnSave_Click. FlagChk carries the outcome back to it.
					if (SaveData(e.PrevFocusedRowHandle))  
					{
						FlagChk =true;
						FlagAdd = false;
					}
					else FlagChk =false;
				}
	
			}
		}
		#endregion

		#region 回车转换成TAB键功能
		private void gridViewJdk_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				// Enter moves to the next cell, as Tab does.
				System.Windows.Forms.SendKeys.Send("{Tab}");
			}

		}
		#endregion

		#region 进入单元格处理事件
		private void gridViewJdk_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			// F4 opens the drop-down of a date editor as soon as its column is entered.
			if (e.FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemDateEdit)
				System.Windows.Forms.SendKeys.SendWait("{F4}");
		}


		#endregion 
		
		#region 保存按钮事件
		/// <summary>
		/// 保存按钮
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
		
			// Saving works by moving focus off the current row, which fires FocusedRowChanged.
			// FlagAsk is cleared so that handler saves without asking.
			if (!FlagChange ) return;
			// Clearing FlagAsk makes the focus moves below save through the silent branch of
			// FocusedRowChanged.
			FlagAsk = false;
			try
			{
				
				// With a single row there is no other row to move to. A temporary "9999" row is
				// added and focused so the first row is saved.
				if (dsJdk.Tables["gcjssr_jw"].Rows.Count == 1)
				{
									/// 检查数据完整性
					if (!CheckEmpty(0))
					{
						FlagAsk = true;
						return;
					}
					else if	(CheckTime(0)) 
					{
						// The temporary row gives focus somewhere to go. MoveLast moves focus from
						// row 0 to it, and that fires the silent save of row 0.
						DataRow tRow = dsJdk.Tables["gcjssr_jw"].NewRow();
						tRow["p_gcbh"] = strGcbh;
						tRow["p_id"]   = "9999";
						dsJdk.Tables["gcjssr_jw"].Rows.Add(tRow);
						gridViewJdk.MoveLast();
						// The save writes the temporary row as well, so it is deleted from the
						// table and then removed from the grid. FlagChk tells whether the save
						// succeeded.
						Global.ConnTjbb.ExeSql("DELETE  FROM gcjssr_jw WHERE  p_gcbh = '"+SqlQuote(strGcbh)+"' AND p_id = '9999'");
						gridViewJdk.DeleteRow(1);
						if (!FlagChk)
						{
							FlagAsk = true;
							return;
						}
						System.Windows.Forms.MessageBox.Show("数据保存成功！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						FlagAdd = false;
						FlagAsk = true;
					}
					else
					{
						// A bad date keeps focus on row 0, and the edits stay pending.
						gridViewJdk.FocusedRowHandle = 0;
						FlagAsk = true;
						return;
					}
				}
				else if (gridViewJdk.FocusedRowHandle == 0)
				{
							
					// Moving to row 1 saves row 0. FlagChk tells whether that save succeeded, and
					// focus then returns to row 0.
					gridViewJdk.FocusedRowHandle =1;

					if (FlagChk)
					{
						gridViewJdk.FocusedRowHandle =0;
						System.Windows.Forms.MessageBox.Show("数据保存成功！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						FlagAdd = false;
						FlagAsk = true;
					}
					else
					{
						FlagAsk = true;
						return;
					}
				}
				else
				{
					// For example, with focus on row 3 the move to row 2 saves row 3, and focus
					// then returns to row 3.
					int iFocus = gridViewJdk.FocusedRowHandle;
					// Moving to the row above saves the focused row. Focus returns afterwards.
					gridViewJdk.FocusedRowHandle = iFocus -1;
					if (FlagChk)
					{
						gridViewJdk.FocusedRowHandle = iFocus;
						System.Windows.Forms.MessageBox.Show("数据保存成功！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						FlagAdd = false;
						FlagAsk = true;
					}
					else
					{
						FlagAsk = true;
						return;
					}
				}
				string strSQL = "SELECT * FROM gcjssr_jw WHERE p_gcbh = '"+SqlQuote(strGcbh)+"'  ORDER BY p_id";
				// Reloading gives a fresh DataSet with no pending changes, taken in stored order.
				dsJdk = Global.ConnTjbb.ExeSqlForDataSet(strSQL, "gcjssr_jw");
				gridControlJdk.DataSource = dsJdk.Tables["gcjssr_jw"].DefaultView;
				FlagAsk = true;
			}
			catch 
			{
				System.Windows.Forms.MessageBox.Show("数据保存失败！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);	
			}
			// Also reached after the catch, so a failed save never leaves prompts turned off.
			FlagAsk= true;
		}
		#endregion

		#region 按钮事件
		#region 新增
		/// <summary>
		/// 新增按钮
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Only one unsaved row or edit is allowed at a time.
			if (FlagAdd || FlagChange ) MessageBox.Show("正在进行编辑不能新增");
            else if (!FlagChange  )
			{

				// The new row gets the project number and the next free p_id. jssj and bcjs stay
				// empty until the user fills them.
				DataRow tRow = dsJdk.Tables["gcjssr_jw"].NewRow();
				tRow["p_gcbh"] = strGcbh;
				tRow["p_id"]   =  GetNewId();
				dsJdk.Tables["gcjssr_jw"].Rows.Add(tRow);
				// FlagAdd and FlagChange are set only after this focus move, so the move does not
				// trigger a save prompt.
				gridViewJdk.MoveLast();
				FlagAdd = true;
				FlagChange = true;
			}
			else
			{
				MessageBox.Show("请先保存数据，在增加新数据！", "系统提示", MessageBoxButtons.OK);
			}

		}
		#endregion

		#region 删除
		/// <summary>
		/// 删除按钮
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// A negative focused handle means no data row is selected.
			if (gridViewJdk.FocusedRowHandle < 0) MessageBox.Show("没有选中要删除的数据或者没有数据可删除");
			else 
			{
				if (MessageBox.Show("是否删除当前的行？", "提示删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The database row is found by project number and p_id together.
					string strid = gridViewJdk.GetFocusedRowCellValue("p_id").ToString();
					string strSql = "DELETE FROM gcjssr_jw WHERE p_gcbh = '"+SqlQuote(strGcbh)+"' AND p_id = '" + SqlQuote(strid)+ "'";
					// The row is deleted in the database first. The running totals are then
					// rebuilt from a fresh load and written back.
					Global.ConnTjbb.ExeSql(strSql);
					// The flags are cleared before DeleteRow, so the focus change it causes does
					// not start a save prompt.
					FlagAdd = false;
					FlagChange = false;
					gridViewJdk.DeleteRow(gridViewJdk.FocusedRowHandle);
					/// 计算累计结算
					dsJdk = Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM gcjssr_jw WHERE p_gcbh = '"+SqlQuote(strGcbh)+"' ORDER BY p_id", "gcjssr_jw");
					if (dsJdk.Tables["gcjssr_jw"].Rows.Count > 0)
					{
						// Same running total as CalAllSettleMent, done on the reloaded rows.
						// Deleting the middle row of 100, 250 and 50 leaves totals of 100 and 150.
						dsJdk.Tables["gcjssr_jw"].Rows[0]["ljjs"] = dsJdk.Tables["gcjssr_jw"].Rows[0]["bcjs"];
						for (int i = 1; i<dsJdk.Tables["gcjssr_jw"].Rows.Count;i++)
							dsJdk.Tables["gcjssr_jw"].Rows[i]["ljjs"] = (int)dsJdk.Tables["gcjssr_jw"].Rows[i]["bcjs"] + (int)dsJdk.Tables["gcjssr_jw"].Rows[i-1]["ljjs"];  

					}//if
					/// 保存数据
					try
					{
						// An empty result set is enough to build the update commands.
						Global.ConnTjbb.Update("SELECT * FROM gcjssr_jw WHERE 1=2", "gcjssr_jw", dsJdk);
					}
					catch
					{
						System.Windows.Forms.MessageBox.Show("数据保存失败！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}

					// Rebinds the grid to the reloaded DataSet, since the old one no longer
					// matches the database.
					gridControlJdk.DataSource = dsJdk.Tables["gcjssr_jw"].DefaultView;
					FlagAdd = false;
					FlagChange = false;

				}
			}
		}
		#endregion
		#endregion
	}

}
