/*
 * Declares eleven delegate types, each with the standard sender and EventArgs signature, giving
 * every toolbar action from add through last-record navigation its own event type.
 */
using System;

namespace Enterprise
{
	#region 委托
	public delegate void AddClickEventHandler(object sender,System.EventArgs e);
	public delegate void DeleteClickEventHandler(object sender,System.EventArgs e);
	public delegate void QueryClickEventHandler(object sender,System.EventArgs e);
	public delegate void ImportToExcelClickEventHandler(object sender,System.EventArgs e);
	public delegate void SaveClickEventHandler(object sender,System.EventArgs e);
	public delegate void PrintClickEventHandler(object sender,System.EventArgs e);
	public delegate void PreviewClickEventHandler(object sender,System.EventArgs e);
	public delegate void FirstClickEventHandler(object sender,System.EventArgs e);
	public delegate void NextClickEventHandler(object sender,System.EventArgs e);
	public delegate void PrevClickEventHandler(object sender,System.EventArgs e);
	public delegate void LastClickEventHandler(object sender,System.EventArgs e);
	#endregion	
}
