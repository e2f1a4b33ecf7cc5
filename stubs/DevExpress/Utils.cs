// Stand-in for the DevExpress UI suite (DevExpress.Utils, DevExpress.LookAndFeel, DevExpress.Data):
// appearance settings, look-and-feel settings (kept, skins are not drawn) and summary types.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum DefaultBoolean { True, False, Default }

	public class AppearanceOptions
	{
		public bool UseBackColor, UseBorderColor, UseForeColor, UseFont, UseTextOptions;
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment;
		public VertAlignment VAlignment;
		public WordWrap WordWrap;
	}

	/// <summary>Colours, font and text layout of one part of a control; Options say which are used.</summary>
	public class AppearanceObject
	{
		public Color BackColor, BackColor2, BorderColor, ForeColor;
		public Font Font;
		public AppearanceOptions Options = new AppearanceOptions();
		public TextOptions TextOptions = new TextOptions();

		// the content alignment the text options ask for (left/middle when not set)
		internal System.Windows.Forms.DataGridViewContentAlignment Alignment
		{
			get
			{
				int h = TextOptions.HAlignment == HorzAlignment.Center ? 1 : TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0;
				int v = TextOptions.VAlignment == VertAlignment.Top ? 0 : TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 1;
				return (System.Windows.Forms.DataGridViewContentAlignment)(1 << (v * 4 + h));
			}
		}

		internal void ApplyTo(System.Windows.Forms.DataGridViewCellStyle s)
		{
			if (Options.UseBackColor && !BackColor.IsEmpty) s.BackColor = BackColor;
			if (Options.UseForeColor && !ForeColor.IsEmpty) s.ForeColor = ForeColor;
			if (Options.UseFont && Font != null) s.Font = Font;
			if (Options.UseTextOptions)
			{
				s.Alignment = Alignment;
				if (TextOptions.WordWrap != WordWrap.Default)
					s.WrapMode = TextOptions.WordWrap == WordWrap.Wrap ? System.Windows.Forms.DataGridViewTriState.True : System.Windows.Forms.DataGridViewTriState.False;
			}
		}
	}
}

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

	/// <summary>Look-and-feel settings; kept only, the controls paint in the plain WinForms style.</summary>
	public class UserLookAndFeel
	{
		public string SkinName = "";
		public LookAndFeelStyle Style = LookAndFeelStyle.Skin;
		public bool UseDefaultLookAndFeel = true;
		public bool UseWindowsXPTheme;
	}

	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel() { }
		public DefaultLookAndFeel(IContainer container) { container.Add(this); }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}
}

namespace DevExpress.Data
{
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}
