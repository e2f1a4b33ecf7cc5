using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// The reporting centre's stand-in, started on a free loopback port with a data folder of its own.
	/// Each job runs in a process of its own (this assembly's Main) whose settings point the program at it.
	/// </summary>
	public sealed class Centre : IDisposable
	{
		public readonly int Port = FreePort();
		readonly string dir;
		readonly Process server;

		public Centre()
		{
			dir = Path.Combine(Path.GetTempPath(), "centre" + Port);
			server = Process.Start(new ProcessStartInfo("mono", "ReportingCentre.exe " + Port + " \"" + dir + "\"")
				{ UseShellExecute = false, WorkingDirectory = Application.StartupPath });
			for (int i = 0; i < 100 && !File.Exists(Path.Combine(dir, "centre.db")); i++)
				Thread.Sleep(200);
		}

		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		// Changes the stand-in's own data (centre.db).
		public void Exec(string sql)
		{
			using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(dir, "centre.db")))
			{
				db.Open();
				new SqliteCommand(sql, db).ExecuteNonQuery();
			}
		}

		// Runs a job of Jobs in its own process, in workDir, with the web service on port; returns what it printed.
		// The process is a copy of this assembly beside it, with settings of its own.
		public string Run(string job, string workDir, int port)
		{
			string exe = Path.Combine(Application.StartupPath, "Jobs" + port + ".exe");
			File.Copy(typeof(Centre).Assembly.Location, exe, true);
			File.WriteAllText(exe + ".config", File.ReadAllText(typeof(Centre).Assembly.Location + ".config").Replace(":8731/", ":" + port + "/"));
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + job)
					{ UseShellExecute = false, WorkingDirectory = workDir, RedirectStandardOutput = true };
				// pages the program opens through xdg-open go to no browser: a text browser would write into the job's output
				psi.EnvironmentVariables["BROWSER"] = "true";
				Process p = Process.Start(psi);
				// a job left waiting (a message box nobody answers) is ended after two minutes and fails
				System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync();
				if (!p.WaitForExit(120000))
					p.Kill();
				return output.Result.Trim();
			}
			finally
			{
				File.Delete(exe);
				File.Delete(exe + ".config");
			}
		}

		public void Dispose()
		{
			server.Kill();
			server.WaitForExit();
			Directory.Delete(dir, true);
		}
	}

	/// <summary>The jobs, as a separate process runs them: `Enterprise.Tests.exe job`.</summary>
	static class Jobs
	{
		static int Main(string[] args)
		{
			switch (args[0])
			{
				case "start":	// FrmMain.Main: the version check, then the login dialog, closed unanswered
					Ui.Run(() => Ui.Call(typeof(FrmMain), "Main"), f => { if (f is FrmLogin) { Console.WriteLine("login"); f.Close(); } return true; });
					break;
				case "notices":	// a head enterprise's reminders, then notices
					Ui.Login(Ui.NewCode(), "00", "pw");
					FrmMain main = new FrmMain();
					Console.WriteLine(string.Join("|", Ui.Run(() => Ui.Call(main, "CheckRpt"))) + "#" + Ui.Run(() => Ui.Call(main, "CheckTZ")).Find(m => true));
					break;
				case "main":	// a head enterprise logs in and its main window is made: the report-template check runs
					Ui.Login(Ui.NewCode(), "00", "pw");
					new FrmMain();
					break;
				case "upload": case "sjsb": case "checks": case "chunks": case "recover":	// TransferTests
					TransferTests.Job(args);
					break;
				case "amend":	// a head enterprise's user change: EnterpriseInfoTests.Amend
					EnterpriseInfoTests.Amend(args[1], args[2]);
					break;
			}
			return 0;
		}
	}

	public class CentreTests : IClassFixture<Centre>
	{
		readonly Centre centre;

		public CentreTests(Centre centre)
		{
			this.centre = centre;
		}

		// A folder holding a program named name that writes the arguments it was started with to args.txt.
		static string FakeProgram(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, name), "#!/bin/sh\nprintf '%s\\n' \"$@\" > args.txt\n");
			Process.Start(new ProcessStartInfo("chmod", "+x \"" + Path.Combine(dir, name) + "\"") { UseShellExecute = false }).WaitForExit();
			return dir;
		}

		static string Args(string dir)
		{
			string file = Path.Combine(dir, "args.txt");
			for (int i = 0; i < 25 && !File.Exists(file); i++)
				Thread.Sleep(200);
			Thread.Sleep(200);
			return File.Exists(file) ? File.ReadAllText(file) : null;
		}

		[Fact]
		public void VersionCheckAtStartStartsAutoUpdateForANewerVersion()
		{
			string dir = FakeProgram("AutoUpdate.exe");
			centre.Exec("UPDATE versions SET Version = '6.4.0.0' WHERE Name = 'Enterprise'");
			Assert.Equal("login", centre.Run("start", dir, centre.Port));
			Assert.False(File.Exists(Path.Combine(dir, "args.txt")));

			centre.Exec("UPDATE versions SET Version = '6.4.1.0', DbVersion = '6.4.0.0', Notes = '修正 上报' WHERE Name = 'Enterprise'");
			centre.Run("start", dir, centre.Port);
			Assert.Equal("6.4.1.0\n6.4.0.0\n修正 上报\n", Args(dir));
		}

		[Fact]
		public void WithNoServerTheStartStillReachesLogin()
		{
			Assert.Equal("login", centre.Run("start", Application.StartupPath, Centre.FreePort()));
		}

		[Fact]
		public void RemindersAndNoticesForThisEnterpriseAreShown()
		{
			centre.Exec("DELETE FROM notices");
			Assert.Equal("#", centre.Run("notices", Application.StartupPath, centre.Port));

			centre.Exec("INSERT INTO notices VALUES ('RPT', '', '请于10日前上报月报。')");
			centre.Exec("INSERT INTO notices VALUES ('TZ', '', '系统将于周末维护。')");
			centre.Exec("INSERT INTO notices VALUES ('TZ', '320000000', '只给另一企业的通知')");
			Assert.Equal("请于10日前上报月报。#系统将于周末维护。", centre.Run("notices", Application.StartupPath, centre.Port));
		}

		[Fact]
		public void NewerReportTemplatesStartUpdateRpt()
		{
			string dir = FakeProgram("UpdateRpt.exe");
			centre.Exec("UPDATE versions SET Version = '6.4.0.0' WHERE Name = 'Rpt'");
			centre.Run("main", dir, centre.Port);
			Assert.False(File.Exists(Path.Combine(dir, "args.txt")));

			centre.Exec("UPDATE versions SET Version = '6.4.0.2', DbVersion = '6.4.0.0', Notes = 'SC108' WHERE Name = 'Rpt'");
			centre.Run("main", dir, centre.Port);
			Assert.Equal("6.4.0.2\n6.4.0.0\nSC108\n", Args(dir));
		}
	}
}
