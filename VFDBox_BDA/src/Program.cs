using System;
using System.Windows.Forms;
using System.Threading;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;
using BitMiracle.Docotic;
using Torvemex.VFDBox.Common.Multilang;
using Mutex = SessionMutex;

static class Program
{
    static Mutex m_mtxApplicationMutex;

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
         Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
         AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

        VFDLogger.LogDebugMessage(@"Running Anchor application");

        string strLang = Global.GetCulture();

        VFDLogger.LogDebugMessage(@"Licensing PDF Docotic Library");

         LicenseManager.AddLicenseData(@"<DOCOTIC-LICENSE-KEY>");

        VFDLogger.LogDebugMessage(@"Licensing PDF Docotic Library Passed");
        VFDLogger.LogDebugMessage(@"Anchor Build:" + Global.App_Version);
        VFDLogger.LogDebugMessage(Torvemex.VFDBox.Common.OsUtils.GetOSInfo());
        VFDLogger.LogDebugMessage(string.Format(@"OS architecture: {0}-bits", Torvemex.VFDBox.Common.OsUtils.IsAppRunning64bit() ? 64 : 32));


        //Ensure we can only start one application for the logged user
        bool bNewCreated = false;
        m_mtxApplicationMutex = new Mutex(true, @"VFDBOX Interface Mutex", out bNewCreated);
        if (bNewCreated)
        {
            Torvemex.VFDBox.Common.Multilang.Re6Cache.Name = "re6";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new TrayHostForm(strLang));
        }
    }

    static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
        VFDLogger.HandleExceptions(e.Exception);
    }

    static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        VFDLogger.HandleExceptions(e.ExceptionObject as Exception);
    }
}
