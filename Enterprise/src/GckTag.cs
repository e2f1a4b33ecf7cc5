/*
 * Parses the Tag strings that configure project-library controls. Query controls are read into an
 * instance through Parse, while grid-column Tags are read by the static Required, LookupTable and
 * CodeColumn without building one.
 */
namespace Enterprise
{
	/// <summary>
	/// 工程库（国内、境外）控件 Tag 的读法。
	/// 表格列："[代码表@代码列]#必填"，如 "d_gclb@gclb_com#1"（列的 FieldName 是名称，库中存代码列）、"#0"。
	/// 查询控件："[比较符]表#字段[*库中列][%]"，如 ">gck#zzj*zzj"、"d_gclb#gclb*gclb_com"、"&lt;gck#sjkgrq%"：
	/// '>' 下限、'&lt;' 上限、无为等于；前导 '%' 为随上级变化的下级列表，尾随 '%' 为日期。
	/// </summary>
	internal class GckTag
	{
		/// <summary>
		/// A blank means equality; '&gt;' or '&lt;' is copied only from the first character of the
		/// Tag.
		/// </summary>
		public char Op = ' ';
		public bool Cascade;
		public bool Date;
		public string Table = string.Empty;
		public string Field = string.Empty;
		public string Column = string.Empty;

		// 查询控件的 Tag；不是这种写法时为 null
		public static GckTag Parse(object tag)
		{
			string s = tag as string;
			if (s == null || s.IndexOf('#') < 0)
				return null;
			GckTag t = new GckTag();
			// The markers are removed in a fixed order: operator, then leading '%', then trailing
			// '%'. For example, ">gck#zzj*zzj" gives Op '>', Table gck and Field and Column zzj,
			// and "<gck#sjkgrq%" gives Op '<', Date true and Field and Column sjkgrq.
			if (s.StartsWith(">") || s.StartsWith("<"))
			{
				t.Op = s[0];
				s = s.Substring(1);
			}
			if (s.StartsWith("%"))
			{
				t.Cascade = true;
				s = s.Substring(1);
			}
			if (s.EndsWith("%"))
			{
				t.Date = true;
				s = s.Substring(0, s.Length - 1);
			}
			t.Table = s.Substring(0, s.IndexOf('#'));
			s = s.Substring(t.Table.Length + 1);
			// Without '*', Field and Column are the same name.
			t.Field = s.IndexOf('*') >= 0 ? s.Substring(0, s.IndexOf('*')) : s;
			t.Column = s.IndexOf('*') >= 0 ? s.Substring(s.IndexOf('*') + 1) : s;
			return t;
		}

		// 表格列是否必填（"#1"）
		public static bool Required(object tag)
		{
			string s = tag as string;
			return s != null && s.EndsWith("#1");
		}

		// 表格列的代码表，没有时为空串
		public static string LookupTable(object tag)
		{
			string s = tag as string;
			// An '@' at index 0 counts as having no table.
			return s == null || s.IndexOf('@') <= 0 ? string.Empty : s.Substring(0, s.IndexOf('@'));
		}

		// 表格列在库中存放的代码列，没有代码表时为空串
		public static string CodeColumn(object tag)
		{
			string s = tag as string;
			// "d_gclb@gclb_com#1" gives "gclb_com", and "#0" gives "".
			return LookupTable(tag).Length == 0 ? string.Empty : s.Substring(s.IndexOf('@') + 1).Split('#')[0];
		}
	}
}
