/*
 * General helpers for the forms. They cover progress-bar setup, opening files or links, rounding,
 * yyyy-MM-dd checks, a recursive check for required fields, and a reachability test for the
 * reporting-centre service.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Enterprise
{
	/// <summary>
	/// 公用函数
	/// </summary>
	public static partial class LocalFunc
	{
		//进度条从0开始
		public static void SetProgressBar(ProgressBarControl bar, int maximum, int step)
		{
			bar.Properties.Minimum = 0;
			bar.Properties.Maximum = maximum;
			bar.Properties.Step = step;
			bar.Position = 0;
		}

		//打开文档、网页或启动程序；文件不存在时提示。路径中的“\”换成本机的目录分隔符，被启动的程序才能找到自己所在的目录
		public static void StartProcess(string path)
		{
			// A path containing "://" is handed over as a link and skips the file-existence check.
			if (path.IndexOf("://") < 0)
			{
				path = path.Replace('\\', Path.DirectorySeparatorChar);
				if (!File.Exists(path))
				{
					MessageBox.Show("没有找到文件“" + path + "”！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			try
			{
				Process.Start(path);
			}
			catch (Win32Exception) when (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				//Mono 不把文档和网页交给系统：由 xdg-open 打开
				Process.Start("xdg-open", "\"" + path + "\"");
			}
		}

		//四舍五入取整
		public static int GetInt(decimal value)
		{
			// AwayFromZero rounds 2.5 to 3 and -2.5 to -3, where Math.Round's default would give 2
			// and -2.
			return (int)Math.Round(value, MidpointRounding.AwayFromZero);
		}

		//日期格式 yyyy-MM-dd
		public static bool ChkDate(string value)
		{
			DateTime d;
			return DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
		}

		//Tag 为“|名称”的控件不能为空
		public static bool CheckEmpty(Control parent)
		{
			// The walk is depth-first in Controls order. The first empty control whose Tag
			// contains '|' gets the message and focus, and the walk stops. A Tag "x|企业名称" shows
			// "企业名称不能为空！".
			foreach (Control c in parent.Controls)
			{
				string tag = c.Tag as string;
				if (tag != null && tag.IndexOf('|') >= 0 && c.Text.Trim().Length == 0)
				{
					MessageBox.Show(tag.Substring(tag.IndexOf('|') + 1) + "不能为空！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					c.Focus();
					return false;
				}
				// Recursion reaches controls nested in panels and group boxes.
				if (!CheckEmpty(c))
					return false;
			}
			return true;
		}

		//检查上报中心能否连接，失败时提示
		public static bool CheckConnectServer(EpWebReferences.UserManage um)
		{
			if (CheckConnectServerWithoutHint(um))
				return true;
			MessageBox.Show("无法连接上报中心，请检查网络！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}

		//检查上报中心能否连接：服务器有任何应答即为可连接
		public static bool CheckConnectServerWithoutHint(EpWebReferences.UserManage um)
		{
			try
			{
				WebRequest request = WebRequest.Create(um.Url);
				// 10000 ms, so an unreachable server blocks the caller for up to ten seconds.
				request.Timeout = 10000;
				request.GetResponse().Close();
				return true;
			}
			catch (WebException e)
			{
				// A WebException that carries a response, such as HTTP 404 or 500, still means the
				// server answered, so the result is true. Timeouts and name-resolution failures
				// have no response and return false.
				return e.Response != null;
			}
			catch
			{
				return false;
			}
		}
	}
}
