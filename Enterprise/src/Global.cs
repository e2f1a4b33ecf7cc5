/*
 * Holds the static state shared by every form: two database connections, the logged-in company's
 * codes and flags, the statistics period, and two flags that decide how the main window closes.
 */
using System.Windows.Forms;
using Enterprise;
using SparkSoft.Data;
using SparkSoft.Windows;

namespace Enterprise
{
	public class Global
	{
		public static DBOperator ConnTjbb = null;
		public static DBOperator ConnConfig = null;

		public static string gstrConnTjbb = string.Empty;
		public static string gstrCnConfig = string.Empty;

		public static string gstrEntpCode = string.Empty; 
		public static string gstrQydm = string.Empty; 
		public static string gstrQyzdm = string.Empty; 
		public static string gstrQymc = string.Empty; 
		public static string gstrPwd = string.Empty; 

		/// <summary>
		/// The main window compares gstrLw, gstrSubEp and gstrGroup against "1" or "0" when setting
		/// its status captions.
		/// </summary>
		public static string gstrLw = string.Empty; 
		public static string gstrSubEp = string.Empty; 
		public static string gstrGroup = string.Empty; 
        public static string gstrGroupM = string.Empty;  
        public static string gstrQxdm = string.Empty; 
		public static string gstrDsdm = string.Empty; 
		public static string gstrSjdm = string.Empty; 
		public static string gstrRptDm = string.Empty; 

		public static string gstrTransC = string.Empty;  //用于集团报表原数据重报，区分EXCEL数据传输方式是集团还是集团成员 


		public static bool gbLogin = false; //登陆成功标识
		/// <summary>
		/// Both are zero until set; month 12 marks the year-end period in the main window.
		/// </summary>
		public static int  giStatYear = 0;
		public static int  giStatMonth = 0;
        public static string gstrStatRptCycle = string.Empty;

		/// <summary>
		/// If either flag is set, closing the main window relaunches Enterprise.exe instead of
		/// asking.
		/// </summary>
		public static bool gbFlagHy = false;
        public static bool gbFlagYcsjhf = false;
	}
}
