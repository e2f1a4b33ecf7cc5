using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
	/// <summary>
	/// Runs program code as a user meets it: message boxes it shows are recorded and answered,
	/// private members are reached by name, settings are changed in memory.
	/// </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		// Runs action on this thread; every message box it shows is recorded and answered (OK unless
		// told otherwise), and every other form for which onForm returns true is taken as handled.
		public static List<string> Run(Action action, Func<Form, bool> onForm = null, DialogResult answer = DialogResult.OK)
		{
			List<string> messages = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				List<Form> forms = new List<Form>();
				foreach (Form f in Application.OpenForms)
					forms.Add(f);
				foreach (Form f in forms)
				{
					if (f.GetType().Name == "MessageBoxForm" && f.Visible)
					{
						messages.Add((string)Get(f, "msgbox_text"));
						f.DialogResult = answer;
						f.Close();
					}
					else if (onForm != null)
						onForm(f);
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			return messages;
		}

		static FieldInfo Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null)
					return f;
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static object Get(object o, string name)
		{
			return Field(o, name).GetValue(o);
		}

		public static void Set(object o, string name, object value)
		{
			Field(o, name).SetValue(o, value);
		}

		public static object Call(object o, string name, params object[] args)
		{
			Type t = o as Type ?? o.GetType();
			return t.GetMethod(name, Any).Invoke(o is Type ? null : o, args);
		}

		// Enters the codes and password into the login dialog and presses 登录.
		public static List<string> Login(string code, string qyzdm, string pwd)
		{
			Global.gbLogin = false;
			using (FrmLogin login = new FrmLogin())
			{
				login.Show();
				((Control)Get(login, "txtEntpCode")).Text = code;
				((Control)Get(login, "txtQyzdm")).Text = qyzdm;
				((Control)Get(login, "txtPwd")).Text = pwd;
				return Run(() => Call(login, "btnOk_Click", login, EventArgs.Empty));
			}
		}

		// Clicks the cell of a grid control in the row and the field's column as the mouse does: the grid's
		// DataGridView takes the focus and its current cell moves there, which opens the cell's editor.
		public static DataGridView Click(object grid, int row, string field)
		{
			DataGridView dgv = (DataGridView)Get(grid, "Dgv");
			dgv.Focus();
			foreach (DataGridViewColumn c in dgv.Columns)
				if (c.DataPropertyName == field)
					dgv.CurrentCell = dgv[c.Index, row];
			return dgv;
		}

		// A new enterprise code of 9 digits, with no database yet.
		public static string NewCode()
		{
			string code;
			do
				code = "32" + new Random().Next(1000000, 9999999);
			while (File.Exists(DbFile(code)));
			return code;
		}

		public static string DbFile(string code)
		{
			return Path.Combine(Application.StartupPath, "DB", code + "00.mdb");
		}

		// Changes a setting of the program's appSettings in memory.
		public static void Setting(string key, string value)
		{
			System.Collections.Specialized.NameValueCollection settings = System.Configuration.ConfigurationSettings.AppSettings;
			PropertyInfo readOnly = typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly", Any);
			readOnly.SetValue(settings, false);
			settings[key] = value;
		}
	}
}
