// 替身：上报中心 UserManage 服务的各个方法。数据都在数据目录里：centre.db（企业和密码、上级管理单位、版本、提醒和通知、
// 开关、上传表清单、关键指标、上报记录、附件记录；首次启动时执行 seed.sql 建立），ent/<qydm><qyzdm>.db（该企业上传的表、
// 上传记录 uploads、隶属关系 qyzgbm），UploadFile/<类型>/<目录>/<文件名>（附件文件）。
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Enterprise;
using Mono.Data.Sqlite;

namespace ReportingCentre
{
	public class Centre
	{
		//客户端代码给出的 DES 密钥：CheckLoad_Gold 用 LoadKey，DownData_Gold 用 DownKey
		const string LoadKey = "YOUR_DES_KEY", DownKey = "CHANGEME";
		static readonly string[] AuthMessage = { "", "用户不存在！", "本地密码与网上密码不一致！", "用户没有通过审核！" };
		public readonly string Dir;
		SqliteConnection db;

		public Centre(string dir)
		{
			Dir = Path.GetFullPath(dir);
			Directory.CreateDirectory(Path.Combine(Dir, "ent"));
			string file = Path.Combine(Dir, "centre.db");
			bool seed = !File.Exists(file);
			db = Open(file);
			if (seed)
				Exec(db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.sql")));
		}

		#region 版本、提醒、通知、开关
		//程序版本：[0] 版本 [1] 兼容的数据库版本 [2] 升级说明；没有记录即没有新版本
		public string[] CheckExeVersion_New(string[] entpCodes, string exeName, string localVersion)
		{
			DataTable t = Query(db, "SELECT Version, DbVersion, Notes FROM versions WHERE Name = @p0", exeName);
			return t.Rows.Count > 0 ? Strings(t) : new string[] { localVersion, "", "" };
		}

		//报表模板版本：Rpt<报表代码> 优先，其次各地通用的 Rpt
		public string[] CheckRptVersion(string rptDm)
		{
			DataTable t = Query(db, "SELECT Version, DbVersion, Notes FROM versions WHERE Name = 'Rpt' OR Name = 'Rpt' || @p0 ORDER BY length(Name) DESC", rptDm);
			return t.Rows.Count > 0 ? Strings(t) : new string[] { "", "", "" };
		}

		public string CheckRpt(string qydm, string entpCode, string qyzdm, string lw, string pwd)
		{
			return Notices("RPT", qydm);
		}

		public string CheckTZ(string qydm, string entpCode, string qyzdm, string lw, string pwd)
		{
			return Notices("TZ", qydm);
		}

		//本企业的和发给所有企业（Qydm 为空）的提醒或通知，每条一行
		string Notices(string kind, string qydm)
		{
			string text = "";
			foreach (DataRow r in Query(db, "SELECT Text FROM notices WHERE Kind = @p0 AND (Qydm = '' OR Qydm = @p1)", kind, qydm).Rows)
				text += (text == "" ? "" : "\r\n") + r[0];
			return text;
		}

		public bool SjjyIsControlTrans()
		{
			return Setting("ControlTrans");
		}

		public bool IsReceiveCWBB()
		{
			return Setting("ReceiveCWBB");
		}

		public bool IsReceiveGCBB()
		{
			return Setting("ReceiveGCBB");
		}

		bool Setting(string name)
		{
			return Query(db, "SELECT 1 FROM settings WHERE Name = @p0 AND Value = '1'", name).Rows.Count > 0;
		}
		#endregion

		#region 数据上传
		public DataSet ReturnSjjyInfo(string lw, bool sc, bool cw, string rptCycle)
		{
			return Set("a_sjjyData", Query(db, "SELECT modelName, rationalRange, verifyExpress, verifySign, limitvalue1, limitvalue2, unit FROM sjjy "
				+ "WHERE Kind IN ('', @p0, @p1) AND RptCycle IN ('', @p2)", sc ? "SC" : "", cw ? "CW" : "", rptCycle));
		}

		public DataSet ReturnSelect(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, int month, bool sc, bool cw, string version, string transC, string rptCycle, string sfbb)
		{
			return Set("table", List(year, month, qydm, qyzdm, rptCycle, "", sc ? "SC" : "", cw ? "CW" : ""));
		}

		public string UpData(DataSet data, string rptDm, string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, int month, bool sc, bool cw, string version, string transC, string rptCycle, string sfbb)
		{
			int a = Auth(entpCode, qyzdm, pwd);
			if (a == 0)
				Store(data, List(year, month, qydm, qyzdm, rptCycle, "", sc ? "SC" : "", cw ? "CW" : ""), qydm, qyzdm, year, month, rptCycle);
			return AuthMessage[a];
		}

		public bool SetTransRecord(string qydm, string entpCode, int year, int month, bool sc, bool cw, string rptCycle, string sfbb)
		{
			return Exec(db, "INSERT INTO trans VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, datetime('now', 'localtime'))", qydm, entpCode, year, month, sc, cw, rptCycle, sfbb) == 1;
		}

		public bool HttpUploadFile(string childDirectory, string fileType, string newFileName, byte[] content, bool isAppend)
		{
			string file = Path.Combine(Dir, "UploadFile", fileType, childDirectory, newFileName);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (FileStream s = new FileStream(file, isAppend ? FileMode.Append : FileMode.Create))
				s.Write(content, 0, content.Length);
			return true;
		}

		//附件记录，同一企业同类附件同名的替换；DataState 1 = 已收到
		public bool CreateFjTable(string fjID, string ssds_com, string p_qydm, int p_nd, int p_yf, string p_RptCycle, string fileType, string p_gcbh, string fileName, string newFileName, string uploadDate)
		{
			Exec(db, "DELETE FROM fj WHERE p_qydm = @p0 AND Fjlx = @p1 AND FjNewName = @p2", p_qydm, fileType, newFileName);
			return Exec(db, "INSERT INTO fj VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, '1', @p10)",
				fjID, fileType, fileName, newFileName, p_qydm, p_nd, p_yf, p_RptCycle, p_gcbh, uploadDate, ssds_com) == 1;
		}
		#endregion

		#region 远程数据恢复
		public string CheckLoad_Gold(string entpCode, string qyzdm, string pwd, int flag)
		{
			try
			{
				string password = LocalFunc.DesDecrypt_JS(pwd, LoadKey);
				int a = Auth(LocalFunc.DesDecrypt_JS(entpCode, LoadKey), LocalFunc.DesDecrypt_JS(qyzdm, LoadKey), password);
				return a == 0 ? LocalFunc.DesEncrypt_JS("0", LocalFunc.GetEightKey(password)) : a.ToString();
			}
			catch
			{
				return "4";
			}
		}

		public int DBRevertRowsCount(int nd, int yf, string qydm, string entpCode, string qyzdm)
		{
			int n = 0;
			using (SqliteConnection e = Ent(qydm, qyzdm))
				foreach (DataRow r in Uploads(e, nd, yf).Rows)
					n += Convert.ToInt32(Query(e, "SELECT COUNT(*)" + From(r)).Rows[0][0]);
			return n;
		}

		//该年月上传过的各表（各报表周期），表名同客户端的表
		public DataSet RevertDS(int nd, int yf, string qydm, string entpCode, string qyzdm)
		{
			DataSet ds = new DataSet();
			using (SqliteConnection e = Ent(qydm, qyzdm))
				foreach (DataRow r in Uploads(e, nd, yf).Rows)
					new SqliteDataAdapter(r[0].ToString(), e).Fill(ds, r[1].ToString());
			return ds;
		}

		//删去 RevertDS 将要放回的那些行
		public string[] DelString(int nd, int yf, string qydm, string entpCode, string qyzdm)
		{
			using (SqliteConnection e = Ent(qydm, qyzdm))
			{
				DataTable t = Uploads(e, nd, yf);
				string[] sqls = new string[t.Rows.Count];
				for (int i = 0; i < sqls.Length; i++)
					sqls[i] = "DELETE" + From(t.Rows[i]);
				return sqls;
			}
		}

		public DataSet ReturnFjData(string qydm, string qyzdm)
		{
			DataSet ds = new DataSet();
			foreach (string fjlx in new string[] { "CWBB", "GCBB" })
				ds.Tables.Add(Query(db, "SELECT FjID, Fjlx, Fjmc, FjNewName, p_qydm, p_nd, p_yf, p_RptCycle, p_gcbh, UploadDate, DataState FROM fj WHERE p_qydm = @p0 AND Fjlx = @p1", qydm, fjlx));
			ds.Tables[0].TableName = "CwbbFj";
			ds.Tables[1].TableName = "GcbbFj";
			return ds;
		}
		#endregion

		#region 企业信息变更
		public string AmendCheckLoad(string qydm, string entpCode, string qyzdm, string pwd, string transC, string newEntpCode, string newTransC, string nd, string yf, string pwdTyped)
		{
			int a = Auth(entpCode, qyzdm, pwd);
			if (a != 0)
				return AuthMessage[a];
			if (newEntpCode != entpCode && Query(db, "SELECT 1 FROM users WHERE EntpCode = @p0", newEntpCode).Rows.Count > 0)
				return "企业代码" + newEntpCode + "已被使用！";
			if (newTransC != transC && Query(db, "SELECT 1 FROM gldw WHERE TransC = @p0", newTransC).Rows.Count == 0)
				return "上级管理代码" + newTransC + "不存在！";
			return "";
		}

		//上级变更时，新上级的区县、地市、省代码按生效年月记入该企业的 qyzgbm
		public string AmendDM(string qydm, string entpCode, string qyzdm, string pwd, string transC, string newEntpCode, string newTransC, string nd, string yf)
		{
			string message = AmendCheckLoad(qydm, entpCode, qyzdm, pwd, transC, newEntpCode, newTransC, nd, yf, "");
			if (message != "")
				return message;
			Exec(db, "UPDATE users SET EntpCode = @p0, TransC = @p1 WHERE EntpCode = @p2 AND Qyzdm = @p3", newEntpCode, newTransC, entpCode, qyzdm);
			if (newTransC != transC)
			{
				DataRow g = Query(db, "SELECT qxdm, dsdm, sjdm FROM gldw WHERE TransC = @p0", newTransC).Rows[0];
				using (SqliteConnection e = Ent(qydm, qyzdm))
				{
					Exec(e, "CREATE TABLE IF NOT EXISTS qyzgbm (p_qydm TEXT, qxdm TEXT, dsdm TEXT, sjdm TEXT, p_nd INT, p_yf INT)");
					Exec(e, "DELETE FROM qyzgbm WHERE p_qydm = @p0 AND p_nd = @p1 AND p_yf = @p2", qydm, nd, yf);
					Exec(e, "INSERT INTO qyzgbm VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", qydm, g[0], g[1], g[2], nd, yf);
				}
			}
			return "";
		}

		//验证企业身份后在该企业的库上查询（Jet 的 TOP n 改为 LIMIT n）；验证不过返回 null
		public DataSet DownData_Gold(string entpCode, string qyzdm, string pwd, string sql, string tableName, int flag)
		{
			string code = LocalFunc.DesDecrypt_JS(entpCode, DownKey), zdm = LocalFunc.DesDecrypt_JS(qyzdm, DownKey);
			if (Auth(code, zdm, LocalFunc.DesDecrypt_JS(pwd, DownKey)) != 0)
				return null;
			string query = Regex.Replace(LocalFunc.DesDecrypt_JS(sql, DownKey), @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			DataSet ds = new DataSet();
			using (SqliteConnection e = Ent(Query(db, "SELECT Qydm FROM users WHERE EntpCode = @p0 AND Qyzdm = @p1", code, zdm).Rows[0][0].ToString(), zdm))
				new SqliteDataAdapter(query, e).Fill(ds, LocalFunc.DesDecrypt_JS(tableName, DownKey));
			return ds;
		}
		#endregion

		#region 集团报表上传
		//检查查询：查出的行即有问题的数据
		public DataSet JtbbReturnCheckSelect(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			DataTable t = List(year, 0, qydm, qyzdm, "", "JTCHK", "JTCHK", "JTCHK");
			t.Columns[0].ColumnName = "CheckSql";
			return Set("a_CheckData", t);
		}

		public string JtbbUpCheckData(DataSet data, string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			string message = "";
			if (data != null)
				foreach (DataTable t in data.Tables)
					if (t.Rows.Count > 0)
						message += "\r\n" + t.TableName + "：" + t.Rows.Count + "条";
			return message == "" ? "" : "以下数据未通过检查：" + message;
		}

		public string JtbbDataCheck(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			return AuthMessage[Auth(entpCode, qyzdm, pwd)];
		}

		public DataSet JtbbReturnSelect(string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			return Set("table", List(year, 0, qydm, qyzdm, "", "JT", "JT", "JT"));
		}

		public string JtbbUpData(DataSet data, string rptDm, string qydm, string entpCode, string qyzdm, string lw, string pwd, string qxdm, string dsdm, string sjdm, int year, string version, string transC)
		{
			int a = Auth(entpCode, qyzdm, pwd);
			if (a == 0)
				Store(data, List(year, 0, qydm, qyzdm, "", "JT", "JT", "JT"), qydm, qyzdm, year, 0, "");
			return AuthMessage[a];
		}

		public bool JtbbSetTransRecord(string qydm, string entpCode, int year)
		{
			return SetTransRecord(qydm, entpCode, year, 0, false, false, "JT", "");
		}
		#endregion

		#region 存取
		//用户验证：0 通过，1 用户不存在，2 密码不一致，3 未通过审核
		int Auth(string entpCode, string qyzdm, string pwd)
		{
			DataTable t = Query(db, "SELECT Pwd, Approved FROM users WHERE EntpCode = @p0 AND Qyzdm = @p1", entpCode, qyzdm);
			if (t.Rows.Count == 0)
				return 1;
			if (t.Rows[0][0].ToString() != pwd)
				return 2;
			return t.Rows[0][1].ToString() == "1" ? 0 : 3;
		}

		//所列种类的上传表清单（SelectSql, TableName），占位符换成本次的值
		DataTable List(int nd, int yf, string qydm, string qyzdm, string cycle, params object[] kinds)
		{
			DataTable t = Query(db, "SELECT SelectSql, TableName FROM uptables WHERE Kind IN (@p0, @p1, @p2) ORDER BY rowid", kinds);
			foreach (DataRow r in t.Rows)
				r[0] = r[0].ToString().Replace("@nd", nd.ToString()).Replace("@lastYear", (nd - 1).ToString()).Replace("@yf", yf.ToString())
					.Replace("@qydm", Quote(qydm)).Replace("@qyzdm", Quote(qyzdm)).Replace("@RptCycle", Quote(cycle));
			return t;
		}

		//存入上传的表：先删去同一查询条件下原有的行，并记下该年月周期上传了哪些表
		void Store(DataSet data, DataTable list, string qydm, string qyzdm, int nd, int yf, string cycle)
		{
			if (data == null)
				return;
			using (SqliteConnection e = Ent(qydm, qyzdm))
			{
				Exec(e, "BEGIN");
				foreach (DataRow r in list.Rows)
				{
					DataTable t = data.Tables[r[1].ToString()];
					if (t == null)
						continue;
					string defs = "", names = "", values = "";
					foreach (DataColumn c in t.Columns)
					{
						defs += ", [" + c.ColumnName + "] " + SqlType(c.DataType);
						names += ", [" + c.ColumnName + "]";
						values += ", @p" + c.Ordinal;
					}
					Exec(e, "CREATE TABLE IF NOT EXISTS [" + t.TableName + "] (" + defs.Substring(2) + ")");
					Exec(e, "DELETE" + From(r));
					foreach (DataRow row in t.Rows)
						Exec(e, "INSERT INTO [" + t.TableName + "] (" + names.Substring(2) + ") VALUES (" + values.Substring(2) + ")", row.ItemArray);
					Exec(e, "DELETE FROM uploads WHERE Nd = @p0 AND Yf = @p1 AND RptCycle = @p2 AND TableName = @p3", nd, yf, cycle, t.TableName);
					Exec(e, "INSERT INTO uploads VALUES (@p0, @p1, @p2, @p3, @p4)", nd, yf, cycle, t.TableName, r[0]);
				}
				Exec(e, "COMMIT");
			}
		}

		//某年月上传过的表（SelectSql, TableName）
		static DataTable Uploads(SqliteConnection e, int nd, int yf)
		{
			return Query(e, "SELECT DISTINCT SelectSql, TableName FROM uploads WHERE Nd = @p0 AND Yf = @p1", nd, yf);
		}

		//“SELECT * FROM 表 WHERE ...”从 FROM 起的部分
		static string From(DataRow r)
		{
			string sql = r[0].ToString();
			return sql.Substring(sql.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase));
		}

		//列的类型名，读回时 Mono.Data.Sqlite 据此还原成同样的 .NET 类型
		static string SqlType(Type type)
		{
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Boolean: return "BIT";
				case TypeCode.Byte: return "TINYINT";
				case TypeCode.Int16: return "SMALLINT";
				case TypeCode.Int32: return "INT";
				case TypeCode.Int64: return "BIGINT";
				case TypeCode.Single: return "REAL";
				case TypeCode.Double: return "DOUBLE";
				case TypeCode.Decimal: return "DECIMAL";
				case TypeCode.DateTime: return "DATETIME";
			}
			return type == typeof(byte[]) ? "BLOB" : "TEXT";
		}

		//企业自己的库
		SqliteConnection Ent(string qydm, string qyzdm)
		{
			SqliteConnection e = Open(Path.Combine(Dir, "ent", qydm + qyzdm + ".db"));
			Exec(e, "CREATE TABLE IF NOT EXISTS uploads (Nd INT, Yf INT, RptCycle TEXT, TableName TEXT, SelectSql TEXT)");
			return e;
		}

		static SqliteConnection Open(string file)
		{
			SqliteConnection c = new SqliteConnection("Data Source=" + file);
			c.Open();
			return c;
		}

		static SqliteCommand Command(SqliteConnection c, string sql, object[] a)
		{
			SqliteCommand k = new SqliteCommand(sql, c);
			for (int i = 0; i < a.Length; i++)
				k.Parameters.AddWithValue("@p" + i, a[i]);
			return k;
		}

		static int Exec(SqliteConnection c, string sql, params object[] a)
		{
			using (SqliteCommand k = Command(c, sql, a))
				return k.ExecuteNonQuery();
		}

		static DataTable Query(SqliteConnection c, string sql, params object[] a)
		{
			DataTable t = new DataTable();
			new SqliteDataAdapter(Command(c, sql, a)).Fill(t);
			return t;
		}

		static DataSet Set(string name, DataTable t)
		{
			DataSet ds = new DataSet();
			t.TableName = name;
			ds.Tables.Add(t);
			return ds;
		}

		static string[] Strings(DataTable t)
		{
			return new string[] { t.Rows[0][0].ToString(), t.Rows[0][1].ToString(), t.Rows[0][2].ToString() };
		}

		static string Quote(string value)
		{
			return "'" + (value ?? "").Replace("'", "''") + "'";
		}
		#endregion
	}
}
