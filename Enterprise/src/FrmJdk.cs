/*
 * Lists and edits the settlement rows of one project code from table gcjssr, loaded into a DataSet
 * that is bound to the grid. Any edit sets FlagChange. Leaving an edited row fires
 * FocusedRowChanged, which checks the row and then asks before saving, or saves directly while
 * FlagAsk is false. The save button uses that path: it moves focus to another row and reads
 * FlagChk for the result. Adding appends one row with the next four-digit p_id. Deleting removes
 * the row in the database, reloads, recomputes the running totals ljjs and writes them back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using FlexCell ;
using System.Data ;
using System.Resources ;

namespace Enterprise
{
	/// <summary>
	/// FrmJdk 的摘要说明。
	/// </summary>
	public class FrmJdk : FrmCommon
	{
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
		/// Project code passed to the constructor; every query and every new row is filtered or
		/// stamped with it.
		/// </summary>
		private string  strGcbh=string.Empty;
		/// <summary>
		/// Bound rows of the project. Save and delete replace this DataSet, so the grid's
		/// DataSource is rebound each time.
		/// </summary>
		private DataSet dsJdk=null;
		/// <summary>
		/// Set by cell edits and by adding a row. FocusedRowChanged checks or saves the row being
		/// left only while this is true.
		/// </summary>
		private bool  FlagChange =false;
		/// <summary>
		/// True means FocusedRowChanged asks Yes/No/Cancel before saving. btnSave_Click clears it
		/// so the save happens without a prompt.
		/// </summary>
		private bool  FlagAsk=true;
		/// <summary>
		/// Result of the last direct save made by FocusedRowChanged, read by btnSave_Click right
		/// after it moves focus.
		/// </summary>
		private bool  FlagChk=false;
		/// <summary>
		/// True while an added row is not yet saved; with FlagChange it blocks a second add.
		/// </summary>
		private bool  FlagAdd=false;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Rows are loaded in p_id order. CalAllSettleMent and CheckTime index table rows by grid
		/// row position, so the two orders must match.
		/// </summary>
		public FrmJdk(string argGcbh)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			strGcbh   =argGcbh;			
			string sSql="SELECT * FROM gcjssr WHERE p_gcbh = '" + SqlText(strGcbh) + "'  ORDER BY p_id";
			dsJdk=Global.ConnTjbb.ExeSqlForDataSet(sSql,"gcjssr");				
			gridControlJdk.DataSource =dsJdk.Tables["gcjssr"].DefaultView;				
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmJdk));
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
			this.gridViewJdk.DoubleClick += new System.EventHandler(this.Delete);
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
			this.p_gcbh.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
			this.p_id.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
			this.jssj.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
			this.bcjs.Caption = "结算金额(千元)";
			this.bcjs.FieldName = "bcjs";
			this.bcjs.Name = "bcjs";
			this.bcjs.OptionsColumn.AllowMove = false;
			this.bcjs.OptionsColumn.AllowSize = false;
			this.bcjs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
			this.ljjs.Caption = "累计结算(千元)";
			this.ljjs.ColumnEdit = this.TextEdit_ljjs;
			this.ljjs.FieldName = "ljjs";
			this.ljjs.Name = "ljjs";
			this.ljjs.OptionsColumn.AllowEdit = false;
			this.ljjs.OptionsColumn.AllowFocus = false;
			this.ljjs.OptionsColumn.AllowMove = false;
			this.ljjs.OptionsColumn.AllowSize = false;
			this.ljjs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
			// FrmJdk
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
			this.Name = "FrmJdk";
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

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
		/// empty string.
		/// </summary>
		private static string SqlText(string argValue)
		{
			return argValue==null ? string.Empty : argValue.Replace("'","''");
		}

		/// <summary>
		/// The new number is read from the database rows rather than the unsaved ones. It is the
		/// last p_id plus one, padded to four digits: "0007" gives "0008", and no rows gives
		/// "0001".
		/// </summary>
		private string GetNewId()
		{
			string sNewId;
			string sSql="SELECT * FROM gcjssr WHERE p_gcbh = '" + SqlText(strGcbh) + "' ORDER BY p_id";			
			DataSet dsTemp=Global.ConnTjbb.ExeSqlForDataSet(sSql,"gcjssr");
			int iCount=dsTemp.Tables["gcjssr"].Rows.Count;
			// The last row's p_id must be numeric, or Convert.ToInt32 throws.
			if(iCount==0) 
				sNewId="0001"; 
			else
				sNewId=Convert.ToString(Convert.ToInt32(dsTemp.Tables["gcjssr"].Rows[iCount-1]["p_id"])+1).PadLeft(4,'0');
			return sNewId;
		}

		/// <summary>
		/// Rewrites ljjs as the running sum of bcjs in table order; for example, bcjs 100, 50, 30
		/// gives ljjs 100, 150, 180. Grid row count is used as the table row count, so the two must
		/// stay in the same order and length. An empty bcjs is stored as 0 before it is added.
		/// </summary>
		private void CalAllSettleMent()
		{
			int iRowCount=gridViewJdk.RowCount;
			if(iRowCount>0)
			{
				if(dsJdk.Tables["gcjssr"].Rows[0]["bcjs"]==System.DBNull.Value)
					dsJdk.Tables["gcjssr"].Rows[0]["bcjs"]=0;
				// Row 0's total equals its own amount and seeds the loop below.
				dsJdk.Tables["gcjssr"].Rows[0]["ljjs"]=dsJdk.Tables["gcjssr"].Rows[0]["bcjs"];
				for(int i=1;i<iRowCount;i++)
				{
					if(dsJdk.Tables["gcjssr"].Rows[i]["bcjs"]==System.DBNull.Value)
						dsJdk.Tables["gcjssr"].Rows[i]["bcjs"]=0;
					// The casts unbox, so they work only when bcjs and ljjs hold Int32 values; the
					// 0 written for an empty amount is one.
					dsJdk.Tables["gcjssr"].Rows[i]["ljjs"]=(int)dsJdk.Tables["gcjssr"].Rows[i]["bcjs"]  +  (int)dsJdk.Tables["gcjssr"].Rows[i-1]["ljjs"];
				}
			}			
			else
			{
				if(dsJdk.Tables["gcjssr"].Rows[0]["bcjs"]==System.DBNull.Value)
					dsJdk.Tables["gcjssr"].Rows[0]["bcjs"]=0;
				dsJdk.Tables["gcjssr"].Rows[0]["ljjs"]=dsJdk.Tables["gcjssr"].Rows[0]["bcjs"];	
			}
		}

		/// <summary>
		/// Shows a format message and returns false when the row's jssj is non-empty and
		/// LocalFunc.ChkDate rejects it. The row handle is used directly as a table index.
		/// </summary>
		private bool CheckTime(int argRowHandle)
		{			
			string sJssj;
			sJssj =  dsJdk.Tables["gcjssr"].Rows[argRowHandle]["jssj"].ToString();
			// An empty date passes here; CheckEmpty reports it separately.
			if(sJssj != string.Empty)
			{
				if (!LocalFunc.ChkDate(sJssj))
				{
					MessageBox.Show("时间格式为：\n  4位数字 +‘-’+ 2位数字+ ‘-’2位数字,\n  例如：‘2006-06-02’" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return false;
				}									
			}
			return true;		
		}

		/// <summary>
		/// DBNull.ToString() is empty, so a null column counts as unfilled here.
		/// </summary>
		private bool CheckEmpty(int argRowHandle)
		{
			// Both the date and the amount must be filled before a row is saved.
			if(dsJdk.Tables["gcjssr"].Rows[argRowHandle]["jssj"].ToString()==string.Empty || 
				dsJdk.Tables["gcjssr"].Rows[argRowHandle]["bcjs"].ToString()==string.Empty
				)
			{
				MessageBox.Show("请把数据填写完整了！" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);		
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Validates argRow, then writes every pending change in dsJdk with one Update, not just
		/// this row. Returns true only if the write succeeds, and only then clears FlagChange. If a
		/// check fails, focus goes back to argRow and FlagChange stays set.
		/// </summary>
		private bool SaveData(int argRow)
		{			
			if(!CheckEmpty(argRow))
			{
				// FlagChange is cleared before focus is moved back so that FocusedRowChanged,
				// which acts only when FlagChange is set, does not validate or save again on this
				// move.
				FlagChange=false;
				gridViewJdk.FocusedRowHandle=argRow;
				FlagChange=true;
				return false;

			}			
			else if(!CheckTime(argRow))
			{
				FlagChange=false;
				gridViewJdk.FocusedRowHandle=argRow;	
				FlagChange=true;
				return false;
			}			
			else
			{
				try
				{					
					Global.ConnTjbb.Update("SELECT * FROM gcjssr WHERE 1<> 2", "gcjssr", dsJdk); 					
					FlagChange=false;
				}
				catch
				{
					// After a failed write FlagChange stays true, so the next row change handles
					// the row again.
					MessageBox.Show("数据保存失败！" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return false;
				}
				return true;
			}
		}

		private void gridViewJdk_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Only non-negative row handles trigger the recalculation.
			if(e.RowHandle>-1 && e.Column.FieldName.Equals("bcjs"))
			{
				CalAllSettleMent();
				FlagChange=true;				
			}
			// Any cell edit marks the data as changed; only bcjs edits also recompute the totals.
			FlagChange=true;
		}

		/// <summary>
		/// Runs only when a row with a handle of -1 or more is left while changes are pending. A
		/// bad date sends focus back. Otherwise the handler either asks the user or, while FlagAsk
		/// is false, saves at once and reports the result in FlagChk.
		/// </summary>
		private void gridViewJdk_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if(e.PrevFocusedRowHandle >-1 && FlagChange )
				if(!CheckTime(e.PrevFocusedRowHandle))
				{
					// Focus returns to the row with the bad date. FlagChange is cleared around the
					// move so the handler is not re-entered.
					FlagChange=false;
					gridViewJdk.FocusedRowHandle=e.PrevFocusedRowHandle;
					FlagChange=true;
					// Tells btnSave_Click that the save did not happen.
					FlagChk=false;		
				}
				else if(FlagAsk)
				{
					DialogResult result =MessageBox.Show("是否保存数据？","提示保存",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);			
					if(result==DialogResult.Yes)
					{					
						// Once the added row is saved, a new one may be added.
						if(SaveData(e.PrevFocusedRowHandle))
							FlagAdd=false;
					}
					else if(result==DialogResult.Cancel)
					{
						// Cancel keeps the edits pending and returns focus to the row.
						FlagChange=false;
						gridViewJdk.FocusedRowHandle=e.PrevFocusedRowHandle;
						FlagChange=true;
					}					
					else
					{
						//不保存将数据集重新绑定到表格
						dsJdk.Tables["gcjssr"].RejectChanges();
						// No discards every unsaved change in the table, an added row included, so
						// both flags are cleared.
						FlagChange=false;
						FlagAdd=false;
					}																	
				}	
				else if(SaveData(e.PrevFocusedRowHandle))
				{
					// Success is reported back to btnSave_Click through FlagChk.
					FlagChk=true;
					FlagAdd=false;
				}
				else
					FlagChk=false;
		}

		private void gridViewJdk_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{						
			switch(e.KeyCode)
			{
				case Keys.Enter:
					// Enter moves to the next cell, as Tab would.
					SendKeys.Send("{Tab}");
					break;
				default:
					break;
			}
		}

		private void gridViewJdk_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			// F4 opens the drop-down of a date editor as soon as its column gains focus.
			if(e.FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemDateEdit)	
				SendKeys.SendWait("{F4}");	
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// With nothing pending, the button does nothing.
			if(!FlagChange)return;
			// While this is false, FocusedRowChanged saves directly instead of asking first. Every
			// exit path sets it back to true.
			FlagAsk=false;
			try
			{
				// A single row has no neighbour to move focus to, so it needs its own path.
				if(dsJdk.Tables["gcjssr"].Rows.Count==1)
				{
					if(!CheckEmpty(0))
					{
						FlagAsk=true;
						return;
					}
					else if(CheckTime(0))
					{						
						// A single row has no other row to move focus to, so a temporary row with
						// p_id "9999" is appended. MoveLast then fires FocusedRowChanged, which
						// saves row 0 without asking because FlagAsk is false. The placeholder is
						// then removed from the database and from the grid; FlagChk tells whether
						// the save succeeded.
						DataRow drNew=dsJdk.Tables["gcjssr"].NewRow();
						drNew["p_gcbh"]=strGcbh;
						drNew["p_id"]="9999";
						dsJdk.Tables["gcjssr"].Rows.Add(drNew);
						gridViewJdk.MoveLast();
						// The Update in SaveData writes every added row, the placeholder too, so
						// the placeholder is deleted from the database here by its p_id.
						Global.ConnTjbb.ExeSql("DELETE  FROM gcjssr WHERE  p_gcbh = '" + SqlText(strGcbh) + "' AND p_id = '9999'");
						// Handle 1 is the placeholder, the second of the two rows.
						gridViewJdk.DeleteRow(1);
						if(!FlagChk)
						{
							FlagAsk=true;
							return;
						}
						MessageBox.Show("数据保存成功！" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						FlagAdd=false;
						FlagAsk=true;
					}	
					else
					{
						gridViewJdk.FocusedRowHandle=0;	
						FlagAsk=true;
						return;
					}
				}
				else 
				{
					// With several rows, saving works by moving focus to a neighbouring row.
					// FocusedRowChanged then calls SaveData on the row being left and sets FlagChk
					// to report whether the save succeeded. Focus is moved back only when it did.
					if(gridViewJdk.FocusedRowHandle==0)
					{
						// The focus change fires FocusedRowChanged right away. It saves row 0 and
						// sets FlagChk before the next line reads it.
						gridViewJdk.FocusedRowHandle=1;
						if(FlagChk)
						{
							gridViewJdk.FocusedRowHandle=0;
							MessageBox.Show("数据保存成功！" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							FlagAdd=false;							
							FlagAsk=true;
						}
						else
						{
							FlagAsk=true;
							return;
						}
					}
					else
					{
						int iRowHandle=gridViewJdk.FocusedRowHandle;
						// Moves to the row above, which saves the row that was focused.
						gridViewJdk.FocusedRowHandle=iRowHandle-1;					
						if(FlagChk )
						{
							gridViewJdk.FocusedRowHandle=iRowHandle;
							MessageBox.Show("数据保存成功！" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							FlagAdd=false;							
							FlagAsk=true;
						}
						else
						{
							FlagAsk=true;
							return;
						}					
					}					
				}				
				//重新取一次数据
				string sSql="SELECT * FROM gcjssr WHERE p_gcbh = '" + SqlText(strGcbh) + "'  ORDER BY p_id";
				// Reloading makes the row states match the database. dsJdk is replaced, so the
				// grid is rebound.
				dsJdk=Global.ConnTjbb.ExeSqlForDataSet(sSql,"gcjssr");				
				gridControlJdk.DataSource =dsJdk.Tables["gcjssr"].DefaultView;	
				FlagAsk=true;
			}
			catch
			{
				MessageBox.Show("数据保存失败！" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			// FlagAsk is reset on every path, the exception path included.
			FlagAsk=true;
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Only one unsaved row at a time; a new row may be added only when nothing is pending.
			if(FlagAdd || FlagChange)
				MessageBox.Show("正在进行编辑不能新增");
			else if (!FlagChange)
			{
				DataRow drNew=dsJdk.Tables["gcjssr"].NewRow();
				drNew["p_gcbh"]=strGcbh;
				// GetNewId reads saved rows only. The FlagAdd guard keeps two unsaved rows from
				// getting the same number.
				drNew["p_id"]=GetNewId();
				dsJdk.Tables["gcjssr"].Rows.Add(drNew);
				// FlagChange is still false during this move, so leaving the previous row does not
				// trigger a check or a save prompt.
				gridViewJdk.MoveLast();
				FlagAdd=true;
				FlagChange =true;
			}
			else
				MessageBox.Show("请先保存数据，在增加新数据！" ,"系统提示",MessageBoxButtons.OK);
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if(gridViewJdk.FocusedRowHandle<0)
				MessageBox.Show("没有选中要删除的数据或者没有数据可删除");
			else
			{
				DialogResult result =MessageBox.Show("是否删除当前的行？" ,"提示删除",MessageBoxButtons.YesNo,MessageBoxIcon.Question);			
				if(result==DialogResult.Yes)
				{			
					// The focused row's p_id, together with the project code, identifies the
					// database row to delete.
					string id=gridViewJdk.GetFocusedRowCellValue("p_id").ToString();
					string strSql="DELETE FROM gcjssr WHERE p_gcbh = '" + SqlText(strGcbh) + "' AND p_id = '" + SqlText(id) + "'";
					Global.ConnTjbb.ExeSql(strSql);					
					// Both flags are cleared before DeleteRow, so the focus change it causes does
					// not validate or prompt.
					FlagAdd=false;		
					FlagChange=false;
					gridViewJdk.DeleteRow(gridViewJdk.FocusedRowHandle);					
					// After the delete, rows are reloaded and ljjs is recomputed so the running
					// totals skip the removed entry. Update then writes the new totals back.
					dsJdk=Global.ConnTjbb.ExeSqlForDataSet("SELECT * FROM gcjssr WHERE p_gcbh = '" + SqlText(strGcbh) + "' ORDER BY p_id","gcjssr");
					if(dsJdk.Tables["gcjssr"].Rows.Count>0)
					{	
						// Rows come back in p_id order, so the running sum follows the grid order.
						// For example, amounts 100, 30 give totals 100, 130.
						dsJdk.Tables["gcjssr"].Rows[0]["ljjs"]=dsJdk.Tables["gcjssr"].Rows[0]["bcjs"];
						for(int i=1;i<dsJdk.Tables["gcjssr"].Rows.Count;i++)
							dsJdk.Tables["gcjssr"].Rows[i]["ljjs"]=(int)dsJdk.Tables["gcjssr"].Rows[i]["bcjs"]  +  (int)dsJdk.Tables["gcjssr"].Rows[i-1]["ljjs"];
					}
					
					try
					{
						// A failed write only shows a message: the row is already deleted in the
						// database, and the grid still shows the recomputed totals.
						Global.ConnTjbb.Update("SELECT * FROM gcjssr WHERE 1=2","gcjssr",dsJdk);
					}
					catch
					{
						MessageBox.Show("数据保存失败！" ,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					// The reloaded DataSet replaces the old one, so the grid must be rebound to
					// show it.
					gridControlJdk.DataSource  =dsJdk.Tables["gcjssr"].DefaultView;	
					FlagAdd=false;		
					FlagChange=false;
				}
			}
		}
	}
}
