/*
 * Base class for MDI child forms that receive toolbar commands. Each of the eleven commands has an
 * event, a public OnXxxClick raiser and a virtual handler. The constructor subscribes every
 * handler to its own event, so calling OnSaveClick, for example, runs the subclass's Save override
 * with this form as sender. Subscribers added later run after the built-in handler. Handlers that
 * are not overridden do nothing, so a command sent to a form that does not support it is silently
 * ignored.
 */
using System;

namespace Enterprise
{
	/// <summary>
	/// 子窗体基类：主窗体工具栏的记录按钮调用 OnXxxClick，由它触发同名事件；
	/// 事件默认连到同名虚方法，子窗体重写这些方法（默认什么也不做）。
	/// </summary>
	public class FrmCommon : DevExpress.XtraEditors.XtraForm
	{
		public event AddClickEventHandler AddClick;
		public event DeleteClickEventHandler DeleteClick;
		public event QueryClickEventHandler QueryClick;
		public event ImportToExcelClickEventHandler ImportToExcelClick;
		public event SaveClickEventHandler SaveClick;
		public event PrintClickEventHandler PrintClick;
		public event PreviewClickEventHandler PreviewClick;
		public event FirstClickEventHandler FirstClick;
		public event NextClickEventHandler NextClick;
		public event PrevClickEventHandler PrevClick;
		public event LastClickEventHandler LastClick;

		/// <summary>
		/// The delegates are created here in the base constructor, before a subclass constructor
		/// body runs; because the methods are virtual, each delegate still calls the most-derived
		/// override.
		/// </summary>
		public FrmCommon()
		{
			AddClick += new AddClickEventHandler(this.Add);
			DeleteClick += new DeleteClickEventHandler(this.Delete);
			QueryClick += new QueryClickEventHandler(this.Query);
			ImportToExcelClick += new ImportToExcelClickEventHandler(this.ImportToExcel);
			SaveClick += new SaveClickEventHandler(this.Save);
			PrintClick += new PrintClickEventHandler(this.Print);
			PreviewClick += new PreviewClickEventHandler(this.Preview);
			FirstClick += new FirstClickEventHandler(this.First);
			NextClick += new NextClickEventHandler(this.Next);
			PrevClick += new PrevClickEventHandler(this.Prev);
			LastClick += new LastClickEventHandler(this.Last);
		}

		#region 工具栏命令
		/// <summary>
		/// The null check covers the case where every handler, the built-in one included, has been
		/// removed with -=.
		/// </summary>
		public void OnAddClick(EventArgs e) { if (AddClick != null) AddClick(this, e); }
		public void OnDeleteClick(EventArgs e) { if (DeleteClick != null) DeleteClick(this, e); }
		public void OnQueryClick(EventArgs e) { if (QueryClick != null) QueryClick(this, e); }
		public void OnImportToExcelClick(EventArgs e) { if (ImportToExcelClick != null) ImportToExcelClick(this, e); }
		public void OnSaveClick(EventArgs e) { if (SaveClick != null) SaveClick(this, e); }
		public void OnPrintClick(EventArgs e) { if (PrintClick != null) PrintClick(this, e); }
		public void OnPreviewClick(EventArgs e) { if (PreviewClick != null) PreviewClick(this, e); }
		public void OnFirstClick(EventArgs e) { if (FirstClick != null) FirstClick(this, e); }
		public void OnNextClick(EventArgs e) { if (NextClick != null) NextClick(this, e); }
		public void OnPrevClick(EventArgs e) { if (PrevClick != null) PrevClick(this, e); }
		public void OnLastClick(EventArgs e) { if (LastClick != null) LastClick(this, e); }
		#endregion

		#region 子窗体重写的处理方法
		/// <summary>
		/// Empty defaults; FrmCyhd also wires its own panel buttons straight to these overrides.
		/// </summary>
		public virtual void Add(object sender, EventArgs e) { }
		public virtual void Delete(object sender, EventArgs e) { }
		public virtual void Query(object sender, EventArgs e) { }
		public virtual void ImportToExcel(object sender, EventArgs e) { }
		public virtual void Save(object sender, EventArgs e) { }
		public virtual void Print(object sender, EventArgs e) { }
		public virtual void Preview(object sender, EventArgs e) { }
		public virtual void First(object sender, EventArgs e) { }
		public virtual void Next(object sender, EventArgs e) { }
		public virtual void Prev(object sender, EventArgs e) { }
		public virtual void Last(object sender, EventArgs e) { }
		#endregion
	}
}
