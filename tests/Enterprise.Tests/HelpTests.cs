/*
 * Checks that the Help menu's web login item passes a login URL to whatever xdg-open comes first
 * on PATH. That URL holds the enterprise code, the MD5 of the password and the statistics period.
 * A shell script named xdg-open, placed in a temporary directory put ahead of PATH, appends each
 * argument it gets as a line to rec.txt, and the test compares those lines. PATH and the globals
 * it changes are restored in finally.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SparkSoft.Security;
using Xunit;

namespace Enterprise.Tests
{
	// The Help menu: pages go to the system's handler (xdg-open here).
	public class HelpTests
	{
		[Fact]
		public void WebLoginHandsTheEnterprisesAddressForThePeriodToTheSystem()
		{
			string dir = Path.Combine(Path.GetTempPath(), "xdg" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string rec = Path.Combine(dir, "rec.txt");
			File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$@\" >> '" + rec + "'\n");
			Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			string[] saved = { Global.gstrEntpCode, Global.gstrPwd, Global.gstrQyzdm };
			int year = Global.giStatYear, month = Global.giStatMonth;
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			try
			{
				Global.gstrEntpCode = "320102001"; Global.gstrPwd = "pw1"; Global.gstrQyzdm = "01";
				string login = ConfigurationManager.AppSettings["LoginNet"] + "?username=320102001&password=" + Algorithm.common_MD5("pw1");
				using (FrmMain main = new FrmMain())
					foreach (int m in new[] { 2, 3 })
					{
						Global.giStatYear = 2024; Global.giStatMonth = m;
						Assert.Empty(Ui.Run(() => Ui.Call(main, "bLBtnItem_jrwlb_ItemClick", null, null)));
						// Waits up to 50 × 100 ms for the script to append: month 2 needs one line
						// in the file, month 3 needs two.
						for (int i = 0; i < 50 && (!File.Exists(rec) || File.ReadAllLines(rec).Length < m - 1); i++)
							Thread.Sleep(100);
					}
				// Month 2 becomes month 12 of the year before, while month 3 passes through
				// unchanged.
				Assert.Equal(new[] { login + "&p_nd=2023&p_yf=12&kind=Enterprise", login + "&p_nd=2024&p_yf=3&kind=Enterprise" },
					File.ReadAllLines(rec));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				Global.gstrEntpCode = saved[0]; Global.gstrPwd = saved[1]; Global.gstrQyzdm = saved[2];
				Global.giStatYear = year; Global.giStatMonth = month;
				Directory.Delete(dir, true);
			}
		}
	}
}
