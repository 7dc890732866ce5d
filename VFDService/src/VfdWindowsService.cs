/*
 * Hosts the display processing as a Windows service. The constructor registers an
 * unhandled-exception handler, sets the service name, event log and supported events, and then
 * creates the PseudoVFDSvc worker. Start and stop log a message and then hand off to that worker.
 * Pause, continue and shutdown only log before calling the base, and the remaining callbacks defer
 * straight to ServiceBase.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows.Forms;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.VFDService;

public sealed class VfdWindowsService : ServiceBase
{
    private PseudoVFDSvc service;
    private IContainer components;

    public VfdWindowsService()
    {
        // This handler is subscribed before anything else, so any unhandled exception raised later
        // in this application domain reaches OnUnhandledException.
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
        InitializeComponent();
        // InitializeComponent also assigns ServiceName, and this later assignment replaces that
        // value, so the order of these two lines decides the final name.
        ServiceName = StringResolver.ResolveString(-1998140366);
        EventLog.Log = StringResolver.ResolveString(-1998140416);
        CanHandlePowerEvent = true;
        CanHandleSessionChangeEvent = true;
        // Pause and continue are not accepted, because the worker cannot be paused; the pause and
        // continue handlers only log.
        CanPauseAndContinue = false;
        CanShutdown = true;
        CanStop = true;
        // The worker is created once per service object, and the start and stop handlers below
        // both use this same instance.
        service = new PseudoVFDSvc();
    }

    public void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        VFDLogger.LogErrorMessage(Convert.ToString(e.ExceptionObject));
    }

    protected override void OnStart(string[] args)
    {
        VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998140394));
        // The worker receives the same arguments the service was started with, and it is started
        // before base.OnStart runs.
        service.StartService(args);
        base.OnStart(args);
    }

    protected override void OnStop()
    {
        VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998140292));
        // The stop message is logged before the worker call, so the stop is recorded even if
        // StopPdfProcesses throws.
        service.StopPdfProcesses();
        base.OnStop();
    }

    protected override void OnPause()
    {
        VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998140325));
        base.OnPause();
    }

    protected override void OnContinue()
    {
        VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998139999));
        base.OnContinue();
    }

    protected override void OnShutdown()
    {
        VFDLogger.LogInfoMessage(StringResolver.ResolveString(-1998140020));
        base.OnShutdown();
    }

    protected override void OnCustomCommand(int command)
    {
        base.OnCustomCommand(command);
    }

    protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
    {
        return base.OnPowerEvent(powerStatus);
    }

    protected override void OnSessionChange(SessionChangeDescription changeDescription)
    {
        base.OnSessionChange(changeDescription);
    }

    protected override void Dispose(bool disposing)
    {
        // The designer container is disposed only on explicit disposal, not from a finalizer, and
        // is skipped if it was never created.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        ServiceName = StringResolver.ResolveString(-1998139921);
    }
}
