/*
 * Starts the Enterprise client and hosts its main window. Main first looks in the db folder under
 * the startup path for local databases named "32*.mdb" and takes a nine-character code from each
 * file name. It sends those codes to UserManage together with the configured version. If the
 * version it gets back is newer, Main starts AutoUpdate.exe with three quoted arguments and ends
 * every Enterprise process. Otherwise it shows the login dialog and runs FrmMain only if the login
 * succeeded. FrmMain's constructor also starts UpdateRpt on a separate thread when
 * Global.gstrQyzdm is "00".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using SparkSoft.Security;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Resources;
using Enterprise.EpWebReferences;
using SparkSoft.Windows;

namespace Enterprise
{
    public partial class FrmMain : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar MainBar;
        private DevExpress.XtraBars.BarSubItem Menu_System;
        private DevExpress.XtraBars.BarSubItem Menu_Operation;
        private DevExpress.XtraBars.BarSubItem Menu_StatData;
        private DevExpress.XtraBars.BarSubItem Menu_Reporter;
        private DevExpress.XtraBars.Bar SecondaryBar;
        private DevExpress.XtraBars.Bar ThirdBar;
        private BarButtonItem BtnAdd;
        private BarButtonItem btnSave;
        private BarButtonItem btnDelete;
        private BarCheckItem barCheckItem1;
        private BarButtonItem barButtonItem7;
        private BarButtonItem btnQuery;
        private BarButtonItem barButtonItem6;
        private BarButtonItem Menu_Gck;
        private BarButtonItem Menu_fk1;
        private BarButtonItem Menu_fk2;
        private BarSubItem Menu_TranData;
        private BarButtonItem Menu_transData;
        private BarButtonItem Menu_Import;
        private BarButtonItem Menu_Export;
        private BarButtonItem Menu_EpRptDef;
        private BarButtonItem Menu_EpRptPrt;
        private BarButtonItem Menu_ManRptDef;
        private BarButtonItem Menu_MngRptPrt;
        private BarButtonItem Menu_ReLoad;
        private BarButtonItem Menu_EpInfo;
        private BarButtonItem Menu_Setup;
        private BarSubItem Menu_Help;
        private BarButtonItem Menu_HelpLocal;
        private BarButtonItem Menu_HelpInt;
        private BarButtonItem Menu_About;
        private BarButtonItem Menu_Exit;
        private BarButtonItem Menu_AboutUs;
        private BarButtonItem Menu_Jdk;
        private ImageList imageListMain;
        private BarButtonItem barButtonItem2;
        private BarButtonItem Menu_RptDef;
        private BarButtonItem Menu_DwInfo;
        private BarSubItem barSubItem_EpInfo;
        private BarButtonItem Menu_ModifyPwd;
        private BarButtonItem Menu_ModifyReg;
        private BarButtonItem Menu_DataBackup;
        private BarButtonItem Menu_DataRestore;
        private BarButtonItem Menu_IndexCalc;
        private BarButtonItem Menu_ReportQuery;
        private Bar FifthBar;
        private BarButtonItem barButtonItem11;
        private BarButtonItem btnPrint;
        private BarButtonItem btnExpToExcel;
        private BarButtonItem btnGck;
        private BarButtonItem btnFk1;
        private BarButtonItem btnCalRpt;
        private BarButtonItem btnQueryRpt;
        private BarButtonItem btnTranUp;
        private BarButtonItem Menu_EpBaseInfo;
        private BarButtonItem btn_Import;
        private BarButtonItem btnExport;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem3;
        private BarButtonItem btnBegin;
        private BarButtonItem btnNext;
        private BarButtonItem btnPrev;
        private BarButtonItem btnLast;
        private BarStaticItem barStaticItem1;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private BarStaticItem ItemQydm;
        private BarStaticItem ItemQyzdm;
        private BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private BarManager barManageQymc;
        private BarStaticItem ItemQymc;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private BarStaticItem lbQydm;
        private BarStaticItem lbQyzdm;
        private BarStaticItem lbQymc;
        private BarStaticItem ItemQylx;
        private BarStaticItem ItemJt;
        private BarStaticItem lbJt;
        private BarStaticItem lbLw;
        private BarStaticItem ItemNd;
        private BarStaticItem lbNd;
        private BarStaticItem ItemYf;
        private BarStaticItem lbYf;
        private BarButtonItem Menu_StatTime;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private BarLargeButtonItem barLargeButtonItem1;
        private BarButtonItem btn_statYM;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private BarLargeButtonItem bLBtnItem_ycsjhf;
        private BarLargeButtonItem bLBItem_fk2;
        private BarLargeButtonItem bLBtnItem_qyygqkb;
        private BarLargeButtonItem btn_Qyygqkb;
        private BarButtonItem bBtnItem_xgyhxx;
        private BarLargeButtonItem bLBtnItem_jrwlb;
        private BarButtonItem bBI_AutoUpdate;
        private BarButtonItem bBI_UpdateRpt;
        private BarLinkContainerItem barLinkContainerItem1;
        private BarLinkContainerItem barLinkContainerItem2;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem12;
        private BarLargeButtonItem barLargeButtonItem2;
        private BarButtonItem barButtonItem13;
        private BarStaticItem barStaticItem2;
        private BarStaticItem lbZqy;
        private BarSubItem barSubItem2;
        private BarButtonItem Menu_CinMonthRpt;
        private BarSubItem Menu_jtbbcy;
        private BarLargeButtonItem bLBtnItem_cyqynb;
        private BarLargeButtonItem bLBtnItem_dcjtbb;
        private BarSubItem Menu_jtbb;
        private BarLargeButtonItem bLBtnItem_jtgk;
        private BarLargeButtonItem bLBtnItem_jtcyqk;
        private BarLargeButtonItem bLBtnItem_drcyqysj;
        private BarLargeButtonItem bLBtnItem_jtnbhz;
        private BarButtonItem menu_Tjryxx;
        private BarLargeButtonItem bLBtnItem_jtbbsc;
        private BarLargeButtonItem btnGck_jw;
        private BarButtonItem Menu_Gck_jw;
        private BarStaticItem lbRptCycle;
        private BarButtonItem Menu_DwInfoFb;
        private BarButtonItem barBtnItem_cktz;
        private BarButtonItem barButtonItem14;
        private BarLargeButtonItem barLargeButtonItem3;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The empty catch swallows any exception thrown during the version check, such as a
            // missing db folder or a failing service call. Startup then goes straight on to the
            // login dialog without checking for an update.
            try
            {
                // If the "Version" key is absent from the application settings, strVersion is null
                // and is passed on as such.
                string strVersion = System.Configuration.ConfigurationSettings.AppSettings["Version"];
                UserManage userManage = new UserManage();
                userManage.Timeout = userManage.TimeOut();
                DirectoryInfo diFiles = new DirectoryInfo(Application.StartupPath + "\\db\\");
                FileInfo[] fis = diFiles.GetFiles("32*.mdb");
                string[] strEntpCodes = new string[fis.Length];
                for (int i = 0; i < fis.Length; i++)
                {
                    // A matching name shorter than nine characters, such as "32ab.mdb" with eight,
                    // makes Substring throw. That exception is caught below, so the whole update
                    // check is skipped.
                    strEntpCodes[i] = fis[i].Name.Substring(0, 9);
                }
                // Only the first three elements of the result are read: element 0 is compared as a
                // version, and all three are handed to the updater.
                string[] strArr = userManage.CheckExeVersion_New(strEntpCodes, "Enterprise", strVersion);
                // The update path is taken only when CompareVersion returns the string ">" for the
                // returned version against the configured one.
                if (WinCommonFuns.CompareVersion(strArr[0], strVersion, 4) == ">")
                {
                    string strExeName = "AutoUpdate.exe";
                    // Each value is quoted separately, so AutoUpdate.exe receives exactly three
                    // arguments even when a value contains spaces or quotes.
                    string strArgs = QuoteArgument(strArr[0]) + " " + QuoteArgument(strArr[1]) + " " + QuoteArgument(strArr[2]);
                    Process.Start(strExeName, strArgs);
                    // Every other process named Enterprise is killed, then this one, so code after
                    // this point does not run once an update is launched.
                    Process[] processes = Process.GetProcessesByName("Enterprise");
                    foreach (Process proc in processes)
                    {
                        // The current process is skipped in the loop so that it can kill itself
                        // last, after the other instances are gone.
                        if (proc.Id != Process.GetCurrentProcess().Id)
                            proc.Kill();
                    }
                    Process.GetCurrentProcess().Kill();
                }
            }
            catch { }
            // The dialog is modal, so Global.gbLogin is read only after the login window has
            // closed.
            FrmLogin frmLogin = new FrmLogin();
            frmLogin.ShowDialog();
            //帐户登陆成功
            if (Global.gbLogin)
                Application.Run(new FrmMain());
                       
        }
        /// <summary>
        /// Encodes one value so that the standard Windows command-line parser reads it back as the
        /// same single argument. For example, a b becomes "a b", and C:\My Dir\ becomes "C:\My
        /// Dir\\".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Null is treated as empty. An empty value fails the length test below and comes out
            // as "", so it still counts as its own argument.
            if (value == null)
                value = "";
            // Values with no whitespace or double quote are returned unchanged, because the parser
            // already reads them as one argument.
            if (value.Length > 0 && value.IndexOfAny(new char[] { ' ', '\t', '\n', '\v', '"' }) < 0)
                return value;
            System.Text.StringBuilder sb = new System.Text.StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                // Backslashes are only counted here, because how they must be written depends on
                // the character that follows them.
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Before a double quote, each pending backslash is doubled and one more is added
                // to escape the quote. For example, \" becomes \\\" (2*1+1 = 3 backslashes).
                // Before any other character, the backslashes are written as they are.
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so that the closing quote added next is not read as
            // escaped.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
        private bool bFlagCyhd = false;
        private bool bFlagFrxx = false;
        public FrmMain()
        {
            Application.DoEvents();

            // InitializeComponent runs before the thread starts, so the form's controls already
            // exist when UpdateRpt begins.
            InitializeComponent();
            //开始线程去更新地市用户报表
            if (Global.gstrQyzdm == "00")
            {
                // A new Thread is a foreground thread by default. The process therefore keeps
                // running until UpdateRpt returns, even after the main form has closed.
                System.Threading.Thread thUpdateRpt = new Thread(new ThreadStart(UpdateRpt));
                thUpdateRpt.Start();
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true. During finalization
            // (disposing false), only the base class cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
