// Stand-in for the DevExpress UI suite (DevExpress.XtraEditors with its Controls, Mask and Repository
// namespaces): the base form, buttons, panels and editors, built on plain WinForms controls.
// An editor keeps its settings and events in its Properties (a repository item), as the callers expect;
// the grid uses the same repository items for its in-cell editors.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
	/// <summary>A list that tells its owner when it changes; AddRange as the designer code calls it.</summary>
	public class ItemCollection<T> : Collection<T>
	{
		/// <summary>
		/// The editors here are a WinForms text box inside a control, with painted buttons or radio
		/// buttons added, not the skinned DevExpress editors. Only the settings this code reads
		/// take effect, and no code here reads the LookAndFeel objects.
		/// </summary>
		internal event EventHandler Changed;
		public void AddRange(IEnumerable<T> items) { foreach (T i in items) Items.Add(i); OnChanged(); }
		protected virtual void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
		protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
		protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple }
	public enum ButtonPredefines { Ellipsis, Combo, DropDown }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind;
		public bool Visible = true;
	}

	public class EditorButtonCollection : ItemCollection<EditorButton> { }

	public class RadioGroupItem
	{
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public object Value;
		public string Description;
	}

	public class RadioGroupItemCollection : ItemCollection<RadioGroupItem> { }

	public class ComboBoxItemCollection : List<object> { }

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
		public object OldValue { get; private set; }
		public object NewValue { get; private set; }
	}
	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; private set; }
	}
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
	public enum AutoCompleteType { Default, None, Strong, Optimistic }

	/// <summary>Input mask settings; a Numeric mask lets only number keys through, the others are kept.</summary>
	public class MaskProperties
	{
		public AutoCompleteType AutoComplete;
		public bool BeepOnError, IgnoreMaskBlank = true, SaveLiteral = true, ShowPlaceHolders = true, UseMaskAsDisplayFormat;
		public string EditMask = "";
		public MaskType MaskType;
		public char PlaceHolder = '_';
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>Settings and events shared by an editor (its Properties) or by the grid cells of a column.</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		bool enabled = true, readOnly;
		public string Name { get; set; }
		public bool AutoHeight { get; set; } = true;
		public string NullText { get; set; } = "";
		public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		internal event EventHandler Changed;

		public void BeginInit() { }
		public void EndInit() { OnChanged(); }
		protected void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
		internal bool RaiseChanging(object editor, object oldValue, object newValue)
		{
			ChangingEventArgs e = new ChangingEventArgs(oldValue, newValue);
			if (EditValueChanging != null) EditValueChanging(editor, e);
			return !e.Cancel;
		}
		internal void RaiseChanged(object editor) { if (EditValueChanged != null) EditValueChanged(editor, EventArgs.Empty); }
		// the editor the grid shows in a cell of a column using this item (null: the grid edits as text)
		internal virtual BaseEdit CreateEditor() { return null; }
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		int maxLength;
		char passwordChar;
		public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
		public int MaxLength { get { return maxLength; } set { maxLength = value; OnChanged(); } }
		public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnChanged(); } }
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		public int LinesCount { get; set; }
	}

	/// <summary>
	/// CreateEditor is not overridden, so a grid cell using this item is edited as plain text,
	/// without the calendar drop-down that DevExpress gives.
	/// </summary>
	public class RepositoryItemDateEdit : RepositoryItemTextEdit { }

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		TextEditStyles style;
		public RepositoryItemButtonEdit() { Buttons.Changed += delegate { OnChanged(); }; }
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public TextEditStyles TextEditStyle { get { return style; } set { style = value; OnChanged(); } }
		public event ButtonPressedEventHandler ButtonClick;
		internal void RaiseButtonClick(object editor, EditorButton b) { if (ButtonClick != null) ButtonClick(editor, new ButtonPressedEventArgs(b)); }
		internal override BaseEdit CreateEditor() { return new ButtonEdit(this); }
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
		public int DropDownRows { get; set; } = 7;
		public event EventHandler SelectedIndexChanged;
		internal void RaiseSelectedIndexChanged(object editor) { if (SelectedIndexChanged != null) SelectedIndexChanged(editor, EventArgs.Empty); }
		internal override BaseEdit CreateEditor() { return new ComboBoxEdit(this); }
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		int columns;
		public RepositoryItemRadioGroup() { Items.Changed += delegate { OnChanged(); }; }
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public int Columns { get { return columns; } set { columns = value; OnChanged(); } }
	}

	/// <summary>Progress bar settings, passed straight to the bar that owns them.</summary>
	public class RepositoryItemProgressBar : RepositoryItem
	{
		readonly ProgressBar bar;
		internal RepositoryItemProgressBar(ProgressBar owner) { bar = owner; }
		public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
		public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
		public int Step { get { return bar.Step; } set { bar.Step = value; } }
		/// <summary>
		/// This is stored only: no percentage text is drawn, unlike DevExpress with PercentView on.
		/// </summary>
		public bool PercentView { get; set; }
	}
}

namespace DevExpress.XtraEditors
{
	public class XtraForm : Form
	{
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		protected override void OnLoad(EventArgs e)
		{
			if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
			base.OnLoad(e);
		}
	}

	public class SimpleButton : Button
	{
		// Mono's Button draws no caption at all when a line of its font is taller than the room inside
		// the border (CJK text on a 23-24 pixel button): the caption may use the border's room too.
		public SimpleButton() { Padding = new Padding(0, -3, 0, -3); }
	}

	public class LabelControl : Label
	{
		public LabelControl() { AutoSize = true; }
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		public PanelControl() { SetStyle(ControlStyles.ResizeRedraw, true); }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public void BeginInit() { }
		public void EndInit() { }
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}

	/// <summary>A panel with a caption band at the top; docked children stay below the caption.</summary>
	public class GroupControl : PanelControl
	{
		const int CaptionHeight = 21;
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public override Rectangle DisplayRectangle
		{
			get { Rectangle r = base.DisplayRectangle; return new Rectangle(r.X + 2, r.Y + CaptionHeight, r.Width - 4, r.Height - CaptionHeight - 2); }
		}
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = new Rectangle(0, 0, Width, CaptionHeight);
			e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
			Color fore = AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor;
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 8, CaptionHeight), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			base.OnPaint(e);
		}
	}

	/// <summary>An editor: a text box (plus buttons in the subclasses) showing EditValue.</summary>
	public class BaseEdit : Control
	{
		internal readonly RepositoryItem props;
		protected readonly TextBox box = new TextBox();
		object editValue;
		bool showing;
		internal bool gridReadOnly;  // read-only because of its grid column
		internal event EventHandler ValueChanged;  // after the Properties events, for the grid

		internal BaseEdit(RepositoryItem p)
		{
			props = p;
			props.Changed += delegate { ApplyProperties(); };
			SetStyle(ControlStyles.Selectable, false);
			box.AutoSize = false;
			box.Dock = DockStyle.Fill;
			box.TextChanged += delegate { if (!showing) SetValue(box.Text, true); };
			box.KeyDown += delegate (object s, KeyEventArgs e) { OnBoxKey(e); if (!e.Handled) OnKeyDown(e); };
			box.KeyPress += delegate (object s, KeyPressEventArgs e) { OnKeyPress(e); };
			box.Click += delegate { OnClick(EventArgs.Empty); };
			Controls.Add(box);
			ApplyProperties();
		}

		protected override Size DefaultSize { get { return new Size(100, 21); } }
		public bool EnterMoveNextControl { get; set; }
		public object EditValue { get { return editValue; } set { SetValue(value, false); } }
		public override string Text { get { return box.Text; } set { EditValue = value; } }
		public event EventHandler EditValueChanged { add { props.EditValueChanged += value; } remove { props.EditValueChanged -= value; } }
		public event ChangingEventHandler EditValueChanging { add { props.EditValueChanging += value; } remove { props.EditValueChanging -= value; } }
		public new bool Focus() { return box.Focus(); }
		internal virtual bool PopupOpen { get { return false; } }
		internal bool ReadOnlyNow { get { return props.ReadOnly || gridReadOnly; } }

		// raises EditValueChanging (which may refuse the value), then EditValueChanged
		internal void SetValue(object v, bool typed)
		{
			if (Equals(v, editValue)) { if (!typed) ShowValue(); return; }
			if (!props.RaiseChanging(this, editValue, v)) { ShowValue(); return; }
			editValue = v;
			if (!typed) ShowValue();
			props.RaiseChanged(this);
			OnValueChanged();
			if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}
		// sets the value without events (the grid loading a cell)
		internal void LoadValue(object v) { editValue = v is DBNull ? null : v; ShowValue(); }
		void ShowValue()
		{
			showing = true;
			// A null value shows as an empty box. Properties.NullText is never displayed here,
			// unlike DevExpress, which shows NullText for an empty value.
			box.Text = editValue == null ? "" : editValue.ToString();
			showing = false;
		}
		internal virtual void OnValueChanged() { }

		internal virtual void ApplyProperties()
		{
			RepositoryItemTextEdit t = props as RepositoryItemTextEdit;
			box.ReadOnly = ReadOnlyNow;
			box.Enabled = props.Enabled;
			if (t != null) { box.MaxLength = t.MaxLength > 0 ? t.MaxLength : 32767; box.PasswordChar = t.PasswordChar; }
		}

		internal virtual void OnBoxKey(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && EnterMoveNextControl && !e.Alt && !e.Control)
			{
				Control root = (Control)FindForm() ?? Parent;
				if (root != null) root.SelectNextControl(box, !e.Shift, true, true, true);
				e.Handled = true;
			}
		}

		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); box.Font = Font; }
	}

	public class TextEdit : BaseEdit
	{
		public TextEdit() : this(new RepositoryItemTextEdit()) { }
		internal TextEdit(RepositoryItemTextEdit p) : base(p)
		{
			box.KeyPress += delegate (object s, KeyPressEventArgs e)
			{
				// Only the Numeric mask type filters keys here, letting through digits, control
				// keys, '-' and '.' in any place and count. EditMask and the other mask types
				// restrict nothing, unlike DevExpress, which enforces the mask.
				if (Properties.Mask.MaskType == Mask.MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "-.".IndexOf(e.KeyChar) < 0)
					e.Handled = true;
			};
		}
		public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)props; } }
	}

	public class ButtonEdit : TextEdit
	{
		readonly List<EditButton> buttons = new List<EditButton>();

		public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
		internal ButtonEdit(RepositoryItemButtonEdit p) : base(p) { }
		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)props; } }
		public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			RepositoryItemButtonEdit p = Properties;
			if (p.TextEditStyle != TextEditStyles.Standard) { box.ReadOnly = true; box.BackColor = p.Enabled ? SystemColors.Window : SystemColors.Control; }
			foreach (EditButton b in buttons) { Controls.Remove(b); b.Dispose(); }
			buttons.Clear();
			foreach (EditorButton info in p.Buttons)
			{
				if (!info.Visible) continue;
				EditButton b = new EditButton(info);
				b.Enabled = p.Enabled;
				b.Click += delegate { if (props.Enabled) OnButton(b.Info); };
				buttons.Add(b);
				Controls.Add(b);
			}
		}
		internal virtual void OnButton(EditorButton b) { Properties.RaiseButtonClick(this, b); }
	}

	/// <summary>The small button at the right of a button editor.</summary>
	internal class EditButton : Control
	{
		internal readonly EditorButton Info;
		bool down;
		public EditButton(EditorButton info)
		{
			Info = info;
			SetStyle(ControlStyles.Selectable, false);
			Dock = DockStyle.Right;
			Width = 18;
		}
		protected override void OnMouseDown(MouseEventArgs e) { down = true; Invalidate(); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { down = false; Invalidate(); base.OnMouseUp(e); }
		protected override void OnPaint(PaintEventArgs e)
		{
			ButtonState st = !Enabled ? ButtonState.Inactive : down ? ButtonState.Pushed : ButtonState.Normal;
			if (Info.Kind != ButtonPredefines.Ellipsis) { ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, st); return; }
			ControlPaint.DrawButton(e.Graphics, ClientRectangle, st);
			TextRenderer.DrawText(e.Graphics, "...", Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	/// <summary>A button editor whose drop-down button opens the list Properties.Items.</summary>
	public class ComboBoxEdit : ButtonEdit
	{
		ListBox list;  // the drop-down list, shown on the editor's form so that the keys stay with the editor
		int lastIndex = -1;

		public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
		internal ComboBoxEdit(RepositoryItemComboBox p) : base(p)
		{
			box.MouseDown += delegate { if (Properties.TextEditStyle != TextEditStyles.Standard) ShowPopup(); };
			box.LostFocus += delegate { CheckFocus(); };
		}
		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)props; } }
		public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }

		// a text naming an item selects that item
		public override string Text
		{
			get { return base.Text; }
			set { int i = IndexOf(value); EditValue = i >= 0 ? Properties.Items[i] : value; }
		}
		public int SelectedIndex
		{
			get { return IndexOf(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
		}
		public object SelectedItem
		{
			get { int i = SelectedIndex; return i >= 0 ? Properties.Items[i] : null; }
			set { EditValue = value; }
		}
		int IndexOf(object v)
		{
			int i = Properties.Items.IndexOf(v);
			if (i >= 0 || v == null) return i;
			string s = v.ToString();
			return Properties.Items.FindIndex(o => o != null && o.ToString() == s);
		}
		internal override void OnValueChanged()
		{
			int i = SelectedIndex;
			bool raise = i >= 0 || lastIndex >= 0;
			lastIndex = i;
			if (raise) Properties.RaiseSelectedIndexChanged(this);
		}

		internal override bool PopupOpen { get { return list != null && list.Visible; } }
		internal override void OnButton(EditorButton b)
		{
			if (b.Kind == ButtonPredefines.Ellipsis) base.OnButton(b);
			else if (PopupOpen) ClosePopup();
			else ShowPopup();
		}
		internal override void OnBoxKey(KeyEventArgs e)
		{
			if (PopupOpen)
			{
				// the keys stay with the editor while the list is open
				int k = list.SelectedIndex;
				if (e.KeyCode == Keys.Up && k > 0) list.SelectedIndex = k - 1;
				else if (e.KeyCode == Keys.Down && k < list.Items.Count - 1) list.SelectedIndex = k + 1;
				else if (e.KeyCode == Keys.Enter) Pick(k);
				else if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.F4) ClosePopup();
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) { ShowPopup(); e.Handled = true; return; }
			int n = Properties.Items.Count, i = SelectedIndex;
			if (!ReadOnlyNow && n > 0 && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
			{
				SelectedIndex = Math.Max(0, Math.Min(n - 1, e.KeyCode == Keys.Up ? i - 1 : i + 1));
				e.Handled = true;
				return;
			}
			base.OnBoxKey(e);
		}

		void ShowPopup()
		{
			Form form = FindForm();
			if (ReadOnlyNow || !props.Enabled || PopupOpen || form == null || Properties.Items.Count == 0) return;
			if (list == null)
			{
				list = new ListBox();
				list.IntegralHeight = false;
				list.Visible = false;
				list.MouseUp += delegate (object s, MouseEventArgs e) { int i = list.IndexFromPoint(e.Location); if (i >= 0) Pick(i); };
				list.LostFocus += delegate { CheckFocus(); };
			}
			if (list.Parent != form) form.Controls.Add(list);
			list.Font = Font;
			list.Items.Clear();
			foreach (object o in Properties.Items) list.Items.Add(o ?? "");
			list.SelectedIndex = SelectedIndex;
			int rows = Math.Min(list.Items.Count, Math.Max(1, Properties.DropDownRows));
			Point p = form.PointToClient(PointToScreen(new Point(0, Height)));
			Size size = new Size(Math.Max(Width, 60), rows * list.ItemHeight + 4);
			if (p.Y + size.Height > form.ClientSize.Height && p.Y - Height - size.Height >= 0) p.Y -= Height + size.Height;
			list.Bounds = new Rectangle(p, size);
			list.Visible = true;
			list.BringToFront();
			box.Focus();
		}
		void ClosePopup() { if (list != null) list.Visible = false; }
		// closes the list once the focus is neither in the editor nor in the list
		void CheckFocus()
		{
			if (!IsHandleCreated) return;
			BeginInvoke(new MethodInvoker(delegate { if (PopupOpen && !box.Focused && !list.Focused) ClosePopup(); }));
		}
		void Pick(int i)
		{
			ClosePopup();
			if (i >= 0 && i < Properties.Items.Count) EditValue = Properties.Items[i];
			box.Focus();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && list != null) list.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>Option buttons, one per Properties.Items entry; EditValue is the chosen item's Value.</summary>
	public class RadioGroup : Control
	{
		readonly List<RadioButton> radios = new List<RadioButton>();
		object editValue;
		int index = -1;
		bool building;

		public RadioGroup()
		{
			Properties.Changed += delegate { Rebuild(); };
		}
		protected override Size DefaultSize { get { return new Size(100, 96); } }
		public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
		public event EventHandler SelectedIndexChanged;
		public event EventHandler EditValueChanged { add { Properties.EditValueChanged += value; } remove { Properties.EditValueChanged -= value; } }

		/// <summary>
		/// Setting EditValue raises no EditValueChanging here and cannot be refused, unlike the
		/// DevExpress radio group, which is a full editor.
		/// </summary>
		public object EditValue
		{
			get { return editValue; }
			set
			{
				bool changed = !Equals(value, editValue);
				editValue = value;
				SetIndex(Find(value));
				if (changed) Properties.RaiseChanged(this);
			}
		}
		public int SelectedIndex
		{
			get { return index; }
			set
			{
				if (value < -1 || value >= Properties.Items.Count) return;
				object v = value >= 0 ? Properties.Items[value].Value : null;
				bool changed = !Equals(v, editValue);
				editValue = v;
				SetIndex(value);
				if (changed) Properties.RaiseChanged(this);
			}
		}
		int Find(object v)
		{
			for (int i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, v)) return i;
			return -1;
		}
		void SetIndex(int i)
		{
			if (i == index) return;
			index = i;
			building = true;
			for (int k = 0; k < radios.Count; k++) radios[k].Checked = k == i;
			building = false;
			if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
		}

		void Rebuild()
		{
			building = true;
			foreach (RadioButton r in radios) { Controls.Remove(r); r.Dispose(); }
			radios.Clear();
			index = Find(editValue);
			for (int k = 0; k < Properties.Items.Count; k++)
			{
				RadioButton r = new RadioButton();
				r.Text = Properties.Items[k].Description;
				r.Checked = k == index;
				r.Enabled = Properties.Enabled && !Properties.ReadOnly;
				int pos = k;
				r.CheckedChanged += delegate { if (!building && r.Checked) SelectedIndex = pos; };
				radios.Add(r);
				Controls.Add(r);
			}
			building = false;
			Arrange();
		}
		void Arrange()
		{
			int n = radios.Count;
			if (n == 0) return;
			int cols = Properties.Columns > 0 ? Math.Min(Properties.Columns, n) : n;
			int rows = (n + cols - 1) / cols;
			int w = Math.Max(1, (Width - 4) / cols), h = Math.Max(1, (Height - 4) / rows);
			for (int k = 0; k < n; k++) radios[k].SetBounds(4 + k % cols * w, 2 + k / cols * h, w - 2, h);
		}
		protected override void OnResize(EventArgs e) { base.OnResize(e); Arrange(); }
	}

	/// <summary>A progress bar with Position, settings in Properties and PerformStep.</summary>
	public class ProgressBarControl : ProgressBar
	{
		public ProgressBarControl() { Properties = new RepositoryItemProgressBar(this); }
		public RepositoryItemProgressBar Properties { get; private set; }
		public int Position
		{
			get { return Value; }
			set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}
	}
}
