// Part of the stand-in for SparkSoft.Data.DBOperator: what makes an SQLite file answer like the Jet
// database it replaces (file lookup, the Jet SQL the callers write, Jet functions, column types).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SparkSoft.Data
{
	internal static class JetSql
	{
		// The Data Source of a Jet connection string.
		public static string DataSource(string connStr)
		{
			foreach (string part in connStr.Split(';'))
			{
				int i = part.IndexOf('=');
				if (i > 0 && string.Compare(part.Substring(0, i).Trim(), "Data Source", true) == 0)
					return part.Substring(i + 1).Trim();
			}
			throw new ArgumentException("连接字符串中没有 Data Source：" + connStr);
		}

		// Finds a Windows-style path ("DB\x.mdb", "<dir>\db\x.mdb") on this disk, relative paths under
		// the program folder, each folder or file name matched whatever its case.
		public static string FindFile(string path)
		{
			string p = path.Trim().Trim('"').Replace('\\', '/');
			if (!Path.IsPathRooted(p))
				p = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p);
			if (!File.Exists(p))
			{
				string cur = "/";
				foreach (string part in p.Split('/'))
				{
					if (part.Length == 0 || part == ".")
						continue;
					string next = Path.Combine(cur, part);
					if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(cur))
						foreach (string e in Directory.GetFileSystemEntries(cur))
							if (string.Compare(Path.GetFileName(e), part, true) == 0)
								next = e;
					cur = next;
				}
				p = cur;
			}
			if (!File.Exists(p))
				throw new FileNotFoundException("找不到文件“" + path + "”。", path);
			return p;
		}

		// Rewrites Jet SQL for SQLite. The file of each "FROM t IN 'file'" / "INTO t IN 'file'" goes
		// into files and its table becomes jetN.t (the caller attaches the file as jetN).
		public static string Translate(string sql, List<string> files)
		{
			// text literals are set aside so that nothing below touches them
			List<string> lits = new List<string>();
			string s = Regex.Replace(sql, "'(?:[^']|'')*'", delegate(Match m)
			{
				lits.Add(m.Value);
				return "\x01" + (lits.Count - 1) + "\x02";
			});
			s = Regex.Replace(s, @"\b(FROM|INTO)\s+(\[?\w+\]?)\s+IN\s+\x01(\d+)\x02", delegate(Match m)
			{
				string f = lits[int.Parse(m.Groups[3].Value)];
				f = f.Substring(1, f.Length - 2).Replace("''", "'");
				if (!files.Contains(f))
					files.Add(f);
				return m.Groups[1].Value + " jet" + files.IndexOf(f) + "." + m.Groups[2].Value;
			}, RegexOptions.IgnoreCase);
			// SELECT TOP n ... -> SELECT ... LIMIT n
			s = Regex.Replace(s, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s+(.*?)[\s;]*$", "$1$3 LIMIT $2",
				RegexOptions.IgnoreCase | RegexOptions.Singleline);
			// #m/d/yyyy# -> the text form dates are stored in
			s = Regex.Replace(s, @"#([0-9/\-: ]+)#", delegate(Match m)
			{
				return "'" + DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss") + "'";
			});
			// Jet's / always divides in floating point
			s = s.Replace("/", "*1.0/");
			// a + beside a text literal joins text
			s = Regex.Replace(s, @"(?<=\x02\s*)\+|\+(?=\s*\x01)", "||");
			// LEFT( is a keyword to SQLite
			s = Regex.Replace(s, @"\bLEFT\s*\(", "JETLEFT(", RegexOptions.IgnoreCase);
			return Regex.Replace(s, "\x01(\\d+)\x02", delegate(Match m) { return lits[int.Parse(m.Groups[1].Value)]; });
		}

		// CLR type of a column from its declared SQLite type; null when undeclared or unknown.
		public static Type TypeOf(string declType)
		{
			string t = (declType ?? "").ToUpperInvariant();
			if (t.Contains("INT") || t == "LONG" || t == "COUNTER")
				return typeof(int);
			if (t.Contains("CHAR") || t.Contains("TEXT") || t.Contains("MEMO"))
				return typeof(string);
			if (t.Contains("DATE") || t.Contains("TIME"))
				return typeof(DateTime);
			if (t.Contains("REAL") || t.Contains("FLOA") || t.Contains("DOUB"))
				return typeof(double);
			if (t.Contains("DEC") || t.Contains("NUM") || t.Contains("MONEY") || t.Contains("CURR"))
				return typeof(decimal);
			if (t.Contains("BLOB") || t.Contains("BINARY") || t.Contains("IMAGE") || t.Contains("OLE"))
				return typeof(byte[]);
			return null;
		}

		// CLR type of an undeclared column (an expression) from its values.
		public static Type TypeOf(List<object[]> rows, int col)
		{
			Type t = null;
			foreach (object[] row in rows)
			{
				object v = row[col];
				if (v is DBNull)
					continue;
				Type u = v is long && (long)v == (int)(long)v ? typeof(int) : v.GetType();
				if (t == null || t == u)
					t = u;
				else if (IsNumber(t) && IsNumber(u))
					t = t == typeof(double) || u == typeof(double) ? typeof(double) : typeof(long);
				else
					return typeof(string);
			}
			return t ?? typeof(string);
		}

		private static bool IsNumber(Type t)
		{
			return t == typeof(int) || t == typeof(long) || t == typeof(double);
		}

		// A value read from SQLite as the column's CLR type; dates stored as text become DateTime.
		public static object ToType(object v, Type t)
		{
			if (v is DBNull || t.IsInstanceOfType(v))
				return v;
			string s = v as string;
			if (s != null && t != typeof(string) && s.Trim().Length == 0)
				return DBNull.Value;
			if (s != null && t == typeof(DateTime))
				return DateTime.Parse(s, CultureInfo.InvariantCulture);
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		public static void RegisterFunctions()
		{
			foreach (Type t in typeof(JetSql).GetNestedTypes(BindingFlags.NonPublic))
				if (t.IsSubclassOf(typeof(SqliteFunction)))
					SqliteFunction.RegisterFunction(t);
		}

		private static string Text(object v)
		{
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		private static object Part(object v, bool year)
		{
			DateTime d;
			if (v is DBNull || !DateTime.TryParse(Text(v), CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return null;
			return year ? d.Year : d.Month;
		}

		// The Jet functions found in the callers' SQL: LEN, LEFT, INT, DATE(), YEAR, MONTH.
		[SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
		private class JetLen : SqliteFunction
		{
			public override object Invoke(object[] a) { return a[0] is DBNull ? null : (object)Text(a[0]).Length; }
		}

		[SqliteFunction(Name = "JETLEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
		private class JetLeft : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				if (a[0] is DBNull || a[1] is DBNull)
					return null;
				string s = Text(a[0]);
				return s.Substring(0, Math.Min(s.Length, Convert.ToInt32(a[1])));
			}
		}

		[SqliteFunction(Name = "INT", Arguments = 1, FuncType = FunctionType.Scalar)]
		private class JetInt : SqliteFunction
		{
			public override object Invoke(object[] a)
			{
				return a[0] is DBNull ? null : (object)Math.Floor(Convert.ToDouble(a[0], CultureInfo.InvariantCulture));
			}
		}

		[SqliteFunction(Name = "DATE", Arguments = 0, FuncType = FunctionType.Scalar)]
		private class JetDate : SqliteFunction
		{
			public override object Invoke(object[] a) { return DateTime.Today.ToString("yyyy-MM-dd"); }
		}

		[SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
		private class JetYear : SqliteFunction
		{
			public override object Invoke(object[] a) { return Part(a[0], true); }
		}

		[SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
		private class JetMonth : SqliteFunction
		{
			public override object Invoke(object[] a) { return Part(a[0], false); }
		}
	}
}
