// Stands in for SparkSoft.Data.DBOperatorFactory and SparkSoft.Data.DBOperator, the maker's data
// access over Jet (.mdb). Here the same path is opened as an SQLite database (Mono.Data.Sqlite) and
// the Jet SQL of the callers is adapted by JetSql before SQLite sees it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SparkSoft.Data
{
	public class DBOperatorFactory
	{
		// connStr: "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=<path>.mdb"
		public static DBOperator GetDBOperator(string connStr)
		{
			return new DBOperator(connStr);
		}
	}

	public class DBOperator
	{
		private string strDataSource;
		private SqliteConnection conn;
		private SqliteTransaction trans;

		static DBOperator()
		{
			JetSql.RegisterFunctions();
		}

		internal DBOperator(string connStr)
		{
			strDataSource = JetSql.DataSource(connStr);
		}

		// Opens the file named in the connection string; a missing file fails as it does under Jet.
		public void Open()
		{
			if (conn != null)
				return;
			SqliteConnection c = new SqliteConnection("Data Source=" + JetSql.FindFile(strDataSource));
			c.Open();
			conn = c;
		}

		public void Close()
		{
			if (conn == null)
				return;
			if (trans != null)
				RollbackTrans();
			conn.Close();
			conn.Dispose();
			conn = null;
		}

		public void BeginTrans()
		{
			Open();
			trans = conn.BeginTransaction();
		}

		public void CommitTrans()
		{
			trans.Commit();
			trans.Dispose();
			trans = null;
		}

		public void RollbackTrans()
		{
			trans.Rollback();
			trans.Dispose();
			trans = null;
		}

		// Runs a statement; returns the rows affected.
		public int ExeSql(string sql)
		{
			return Run(sql, delegate(SqliteCommand cmd) { return cmd.ExecuteNonQuery(); });
		}

		// First field of the first row as text; "" when there is no row or the value is NULL.
		public string ExeSqlForString(string sql)
		{
			DataTable dt = new DataTable();
			Fill(sql, dt);
			return dt.Rows.Count == 0 ? string.Empty : dt.Rows[0][0].ToString();
		}

		public DataSet ExeSqlForDataSet(string sql, string tableName)
		{
			DataSet ds = new DataSet();
			AddTableToDataSet(sql, tableName, ds);
			return ds;
		}

		// The same three with values for the ? marks of sql, in their order (as Jet's OleDb takes them).
		public int ExeSql(string sql, params object[] values)
		{
			return Run(sql, delegate(SqliteCommand cmd) { return cmd.ExecuteNonQuery(); }, values);
		}

		public string ExeSqlForString(string sql, params object[] values)
		{
			DataTable dt = new DataTable();
			Fill(sql, dt, values);
			return dt.Rows.Count == 0 ? string.Empty : dt.Rows[0][0].ToString();
		}

		public DataSet ExeSqlForDataSet(string sql, string tableName, params object[] values)
		{
			DataSet ds = new DataSet();
			Fill(sql, ds.Tables.Add(tableName), values);
			return ds;
		}

		public void AddTableToDataSet(string sql, string tableName, DataSet ds)
		{
			DataTable dt = ds.Tables.Contains(tableName) ? ds.Tables[tableName] : ds.Tables.Add(tableName);
			Fill(sql, dt);
		}

		// Writes the Added, Modified and Deleted rows of ds.Tables[tableName] into the table named in
		// selectSql ("SELECT * FROM t WHERE 1 = 2"). Columns of the DataTable that the table lacks are
		// left out; rows are found by the primary key, or by all original values when there is none.
		public int Update(string selectSql, string tableName, DataSet ds)
		{
			DataTable dt = ds.Tables[tableName];
			string table = Regex.Match(selectSql, @"\bFROM\s+\[?(\w+)\]?", RegexOptions.IgnoreCase).Groups[1].Value;
			List<string> cols = new List<string>(), keys = new List<string>();
			Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Open();
			using (SqliteCommand cmd = Command("PRAGMA table_info([" + table + "])"))
			using (SqliteDataReader r = cmd.ExecuteReader())
				while (r.Read())
				{
					string name = r.GetString(1);
					if (!dt.Columns.Contains(name))
						continue;
					cols.Add(name);
					types[name] = r.IsDBNull(2) ? "" : r.GetString(2);
					if (Convert.ToInt32(r.GetValue(5)) > 0)
						keys.Add(name);
				}
			if (cols.Count == 0)
				throw new InvalidOperationException("表 " + table + " 不存在或没有可写的列。");
			if (keys.Count == 0)
				keys = cols;

			List<DataRow> rows = new List<DataRow>();
			foreach (DataRowState state in new DataRowState[] { DataRowState.Deleted, DataRowState.Modified, DataRowState.Added })
				foreach (DataRow row in dt.Rows)
					if (row.RowState == state)
						rows.Add(row);
			bool own = trans == null;
			if (own)
				BeginTrans();
			try
			{
				foreach (DataRow row in rows)
				{
					using (SqliteCommand cmd = Command(""))
					{
						List<string> parts = new List<string>();
						if (row.RowState == DataRowState.Added)
						{
							foreach (string c in cols)
								parts.Add(Param(cmd, row[c], types[c]));
							cmd.CommandText = "INSERT INTO [" + table + "] ([" + string.Join("], [", cols.ToArray()) + "]) VALUES ("
								+ string.Join(", ", parts.ToArray()) + ")";
						}
						else
						{
							if (row.RowState == DataRowState.Modified)
								foreach (string c in cols)
									parts.Add("[" + c + "] = " + Param(cmd, row[c], types[c]));
							List<string> where = new List<string>();
							foreach (string k in keys)
							{
								object v = row[k, DataRowVersion.Original];
								where.Add("[" + k + "]" + (v is DBNull ? " IS NULL" : " = " + Param(cmd, v, types[k])));
							}
							cmd.CommandText = (row.RowState == DataRowState.Deleted ? "DELETE FROM [" + table + "]"
								: "UPDATE [" + table + "] SET " + string.Join(", ", parts.ToArray()))
								+ " WHERE " + string.Join(" AND ", where.ToArray());
						}
						if (cmd.ExecuteNonQuery() == 0)
							throw new DBConcurrencyException("并发冲突：更新表 " + table + " 时有一行未找到。");
					}
				}
				if (own)
					CommitTrans();
			}
			catch
			{
				if (own)
					RollbackTrans();
				throw;
			}
			foreach (DataRow row in rows)
				row.AcceptChanges();
			return rows.Count;
		}

		// Adds a parameter holding v, stored as the column's type wants; returns its name.
		private static string Param(SqliteCommand cmd, object v, string declType)
		{
			string name = "@p" + cmd.Parameters.Count;
			string t = declType.ToUpperInvariant();
			string s = v as string;
			if (s != null && s.Trim().Length == 0 && JetSql.TypeOf(t) != typeof(string) && t.Length > 0)
				v = DBNull.Value;
			DateTime d;
			if (s != null && JetSql.TypeOf(t) == typeof(DateTime) && DateTime.TryParse(s, out d))
				v = d;
			if (v is DateTime)
				v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			else if (v is decimal)
				v = (double)(decimal)v;
			cmd.Parameters.AddWithValue(name, v);
			return name;
		}

		private SqliteCommand Command(string sql)
		{
			Open();
			SqliteCommand cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			cmd.Transaction = trans;
			return cmd;
		}

		// Runs Jet SQL: files named by "IN 'file'" are attached for the statement.
		private T Run<T>(string sql, Func<SqliteCommand, T> work, object[] values = null)
		{
			List<string> files = new List<string>();
			string text = JetSql.Translate(sql, files);
			Open();
			int attached = 0;
			try
			{
				for (; attached < files.Count; attached++)
					using (SqliteCommand cmd = Command("ATTACH DATABASE @f AS jet" + attached))
					{
						cmd.Parameters.AddWithValue("@f", JetSql.FindFile(files[attached]));
						cmd.ExecuteNonQuery();
					}
				using (SqliteCommand cmd = Command(text))
				{
					if (values != null)
						foreach (object v in values)
							cmd.Parameters.Add(new SqliteParameter(null, v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : v ?? DBNull.Value));
					return work(cmd);
				}
			}
			finally
			{
				for (int i = 0; i < attached; i++)
					using (SqliteCommand cmd = Command("DETACH DATABASE jet" + i))
						cmd.ExecuteNonQuery();
			}
		}

		// Loads the result of sql into dt; column types follow the declared SQLite types (JetSql.TypeOf).
		private void Fill(string sql, DataTable dt, object[] values = null)
		{
			Run(sql, delegate(SqliteCommand cmd)
			{
				using (SqliteDataReader r = cmd.ExecuteReader())
				{
					int n = r.FieldCount;
					Type[] types = new Type[n];
					for (int i = 0; i < n; i++)
						types[i] = JetSql.TypeOf(r.GetDataTypeName(i));
					List<object[]> rows = new List<object[]>();
					while (r.Read())
					{
						object[] v = new object[n];
						for (int i = 0; i < n; i++)
						{
							if (r.IsDBNull(i))
								v[i] = DBNull.Value;
							else if (types[i] == typeof(double))
								v[i] = r.GetDouble(i);
							else
							{
								try { v[i] = r.GetValue(i); }
								catch (FormatException) { v[i] = r.GetString(i); }
							}
						}
						rows.Add(v);
					}
					bool fresh = dt.Columns.Count == 0;
					DataColumn[] map = new DataColumn[n];
					for (int i = 0; i < n; i++)
					{
						string name = r.GetName(i);
						if (fresh)
							for (int k = 1; dt.Columns.Contains(name); k++)
								name = r.GetName(i) + k;
						map[i] = dt.Columns.Contains(name) ? dt.Columns[name]
							: dt.Columns.Add(name, types[i] ?? JetSql.TypeOf(rows, i));
					}
					dt.BeginLoadData();
					foreach (object[] v in rows)
					{
						DataRow row = dt.NewRow();
						for (int i = 0; i < n; i++)
							row[map[i]] = JetSql.ToType(v[i], map[i].DataType);
						dt.Rows.Add(row);
					}
					dt.EndLoadData();
					dt.AcceptChanges();
				}
				return 0;
			}, values);
		}
	}
}
