/*
 * Parses the command line and either runs one service-management action or hands control to the
 * service control manager. The first recognised switch wins: it installs, uninstalls, starts or
 * stops the service, runs it in-process beside a tray icon, or stops it and blocks until its
 * hosting process exits. With no recognised switch, the VfdWindowsService instance is run as a
 * Windows service. The stop-and-wait path shares a ServiceWaitState between the calling thread and
 * a watcher thread that signals when the process has exited.
 */
using System;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;

using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.InstallHelper;
using Torvemex.VFDBox.VFDService;


static class ServiceLauncher
{
    /// <summary>
    /// Fills a ServiceStatusProcess from an open service handle; bufferSize must match the
    /// marshalled struct size, and a false result means nothing usable was written.
    /// </summary>
    [DllImport("advapi32")]
    static extern bool QueryServiceStatusEx(
        IntPtr serviceHandle, int infoLevel, ref ServiceStatusProcess buffer,
        int bufferSize, out int bytesNeeded);

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    static void Main()
    {
        VFDLogger.LogDebugMessage("======= SERVICE STARTING ========");

        // Process the command line args
        foreach (string arg in Environment.GetCommandLineArgs())
        {
            // Element 0 is the executable path, which matches no switch, so the loop checks every
            // argument and returns on the first one that matches.
            if (arg == "-tray")
            {
                // Tray mode hosts the service in this process without the service control manager,
                // so no ServiceBase is created.
                SvcTray tray = new SvcTray();
                tray.StartTray("Tallyway VFDbox", "Tallyway VFDbox is running.");
                
                PseudoVFDSvc vfdService = new PseudoVFDSvc();
                vfdService.StartService(null);
                tray.WaitForExit();         // wait infinitely to process new print jobs until user manually stop the background service
                tray.StopTray();

                // This cleanup runs only after the tray's wait returns and the tray has been
                // stopped.
                vfdService.StopPdfProcesses();
                return;
            }
            else if (arg == "-install")
            {
                VFDLogger.LogDebugMessage("Install Command Before");
                // Registers this same executable, so a launch without switches falls through to
                // ServiceBase.Run below.
                ServiceInstallerHelper.InstallService(Process.GetCurrentProcess().MainModule.FileName
                                                    , VFDSvcInstall.VFDBoxSvc_DisplayName
                                                    , VFDSvcInstall.Service_Description
                                                    , VFDSvcInstall.VFDBoxSvc_Name);
                return;
            }
            else if (arg == "-uninstall")
            {
                VFDLogger.LogDebugMessage("Uninstall Command Before");
                ServiceInstallerHelper.UninstallService(VFDSvcInstall.VFDBoxSvc_Name);
                return;
            }
            else if (arg == "-start")
            {
                VFDLogger.LogDebugMessage("Start Command Before");
                // 10 * 1000 gives a 10000 ms (10 second) wait for the Running state.
                StartService(VFDSvcInstall.VFDBoxSvc_Name, 10 * 1000);
                return;
            }
            else if (arg == "-stop")
            {
                VFDLogger.LogDebugMessage("Stop Command Before");
                StopService(VFDSvcInstall.VFDBoxSvc_Name, 10 * 1000);
                return;
            }
            else if (arg == "-restart")
            {
                VFDLogger.LogDebugMessage("Restart Command Before");
                // Only stops the service and waits for its process to end; nothing here starts it
                // again.
                StopServiceProcess(VFDSvcInstall.VFDBoxSvc_Name);
                VFDLogger.LogDebugMessage("Restart Command After");
                return;
            }
        }

        // Reached only when no argument matched; ServiceBase.Run blocks for as long as the service
        // runs.
        ServiceBase[] ServicesToRun;
        ServicesToRun = new ServiceBase[] 
		{ 
			new VfdWindowsService() 
		};
        ServiceBase.Run(ServicesToRun);
    }

    /// <summary>
    /// Acts only from the Stopped state; any other state, pending ones included, is logged as
    /// already started. A timeout or control failure throws inside the try and is only logged, so
    /// the caller gets no signal of failure.
    /// </summary>
    public static void StartService(string svcName, int timeoutMilliseconds)
    {
        ServiceController controller = new ServiceController(svcName);
        try
        {
            int startTickCount = Environment.TickCount;
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

            if (controller.Status == ServiceControllerStatus.Stopped)
            {
                controller.Start();
                controller.WaitForStatus(ServiceControllerStatus.Running, timeout);

                if (controller.Status == ServiceControllerStatus.Running)
                {
                    VFDLogger.LogDebugMessage("Service started!");
                }
            }
            else
            {
                VFDLogger.LogDebugMessage("Service already started!");
            }
        }
        catch (Exception x)
        {
            VFDLogger.LogErrorMessage("Some Exception Happened when try to start the service");
            VFDLogger.HandleExceptions(x);
        }
        finally
        {
            controller.Dispose();
        }
    }

    /// <summary>
    /// Mirrors StartService: any state other than Stopped sends a stop request, and every
    /// exception, including a wait timeout, is logged and swallowed.
    /// </summary>
    public static void StopService(string svcName, int timeoutMilliseconds)
    {
        ServiceController controller = new ServiceController(svcName);
        try
        {
            int startTickCount = Environment.TickCount;
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

            if (controller.Status != ServiceControllerStatus.Stopped)
            {
                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                if (controller.Status == ServiceControllerStatus.Stopped)
                {
                    VFDLogger.LogDebugMessage("Service stopped!");
                }
            }
            else
            {
                VFDLogger.LogDebugMessage("Service already stopped!");
            }
        }
        catch (Exception x)
        {
            VFDLogger.LogErrorMessage("Some Exception Happened when try to stop the service");
            VFDLogger.HandleExceptions(x);
        }
        finally
        {
            controller.Dispose();
        }
    }

    /// <summary>
    /// Unlike StopService, this has no timeout and catches nothing, so a failed check throws out to
    /// Main and the final wait lasts as long as the process runs.
    /// </summary>
    public static void StopServiceProcess(string svcName)
    {
        using (ServiceController controller = new ServiceController(svcName))
        {
            ServiceStatusProcess start_info = new ServiceStatusProcess();
            VFDLogger.LogInfoMessage("Service State: " + start_info.processID.ToString());
            int bytesNeeded;
            if (!QueryServiceStatusEx(
                    controller.ServiceHandle.DangerousGetHandle(),
                    0,
                    ref start_info,
                    Marshal.SizeOf(start_info),
                    out bytesNeeded))
            {
                throw new Exception("Couldn't retrive SERVICE_STATUS_PROCESS.");
            }

            // 16 = the service runs in its own process
            if (start_info.serviceType != 16)
                throw new Exception("VFD service is a process and must be hosted in an existing process");

            // 1 = the service accepts the stop command
            if ((start_info.controlsAccepted & 1) == 0)
                throw new Exception("VFD service does not accept stop command");

            if (start_info.processID == 0)
                throw new Exception("VFD process hosting the service is not running");

            // The process is looked up before Stop is sent so its exit can still be observed after
            // the service has gone.
            using (Process p = Process.GetProcessById((int)start_info.processID))
            {
                VFDLogger.LogInfoMessage("Service process found, stopping the service.");

                // Wait for proper end state. Must check before signalling because
                // it could go into final state early (e.g. if there are errors in
                // the VFD config file)
                ServiceWaitState w_proc = new ServiceWaitState();
                w_proc.WaitProcess = p;
                // The watcher inherits the caller's background flag and starts before Stop, so an
                // exit that happens at once is still recorded.
                new Thread(new ParameterizedThreadStart(WaitForExit)) { IsBackground = Thread.CurrentThread.IsBackground }.Start((object)w_proc);
                
                controller.Stop();

                // exited is set under this same lock, so if the watcher finished first the loop
                // skips Monitor.Wait instead of missing the pulse and blocking forever.
                lock (w_proc.syncLock)
                {
                    VFDLogger.LogDebugMessage("Wating for exit ...");
                    while (!w_proc.exited)
                    {
                        VFDLogger.LogDebugMessage("Wating for exit ... --- 1");
                        Monitor.Wait(w_proc.syncLock);
                        VFDLogger.LogDebugMessage("Wating for exit ... --- 2");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs on the watcher thread; any error while waiting is swallowed and the finally block
    /// always sets exited and pulses, so a failed wait still releases the waiting thread.
    /// </summary>
    private static void WaitForExit(object o)
    {
        ServiceWaitState w = (ServiceWaitState)o;
        try
        {
            w.WaitProcess.WaitForExit();
        }
        catch
        {
        }
        finally
        {
            lock (w.syncLock)
            {
                w.exited = true;
                Monitor.PulseAll(w.syncLock);
            }
        }
    }

}
/// <summary>
/// State shared between StopServiceProcess and the watcher thread; exited is written and read under
/// syncLock.
/// </summary>
sealed class ServiceWaitState
{
    public Process WaitProcess;
    public volatile bool exited;
    public Object syncLock = new Object();
}
