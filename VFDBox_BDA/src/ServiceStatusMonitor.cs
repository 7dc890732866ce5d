using System;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using Torvemex.VFDBox.Core.Logging;

public sealed class ServiceStatusMonitor
{
    private ManagementEventWatcher _watcher;
    private object _owner;
    private static StatusChangedHandler _statusChanged;

    public ServiceStatusMonitor(object owner, string serviceName)
    {
        try
        {
            _owner = owner;
            WqlEventQuery query = new WqlEventQuery(string.Format(EncodedStrings.Get(-482699662) + EncodedStrings.Get(-482699569), serviceName));
            _watcher = new ManagementEventWatcher(query);
            _watcher.EventArrived += new EventArrivedEventHandler(OnEventArrived);
            _watcher.Start();
        }
        catch (ManagementException ex)
        {
            VFDLogger.LogErrorMessage(EncodedStrings.Get(-482699544) + ex.Message);
            VFDLogger.HandleExceptions(ex);
        }
    }

    private void OnEventArrived(object sender, EventArrivedEventArgs e)
    {
        string eventClass = e.NewEvent.ClassPath.ClassName;
        if (eventClass == EncodedStrings.Get(-482699961) || eventClass == EncodedStrings.Get(-482699911) || eventClass != EncodedStrings.Get(-482700005))
        {
            return;
        }

        ManagementBaseObject service = (ManagementBaseObject)e.NewEvent[EncodedStrings.Get(-482699975)];
        if (service == null)
        {
            return;
        }

        string state = service[EncodedStrings.Get(-482699820)] as string;
        if (string.IsNullOrWhiteSpace(state))
        {
            return;
        }

        if (state == EncodedStrings.Get(-482699816))
        {
            NotifyStatus(ServiceControllerStatus.Stopped);
        }
        else if (state == EncodedStrings.Get(-482699830))
        {
            NotifyStatus(ServiceControllerStatus.Running);
        }
    }

    public static void AddStatusListener(StatusChangedHandler listener)
    {
        StatusChangedHandler observed = _statusChanged;
        StatusChangedHandler expected;
        do
        {
            expected = observed;
            StatusChangedHandler combined = (StatusChangedHandler)Delegate.Combine(expected, listener);
            observed = Interlocked.CompareExchange(ref _statusChanged, combined, expected);
        }
        while (!ReferenceEquals(observed, expected));
    }

    public static void RemoveStatusListener(StatusChangedHandler listener)
    {
        StatusChangedHandler observed = _statusChanged;
        StatusChangedHandler expected;
        do
        {
            expected = observed;
            StatusChangedHandler remaining = (StatusChangedHandler)Delegate.Remove(expected, listener);
            observed = Interlocked.CompareExchange(ref _statusChanged, remaining, expected);
        }
        while (!ReferenceEquals(observed, expected));
    }

    public static void NotifyStatus(ServiceControllerStatus status)
    {
        StatusChangedHandler handler = _statusChanged;
        if (handler != null)
        {
            handler(status);
        }
    }

    public void StopWatching()
    {
        if (_watcher != null)
        {
            _watcher.Stop();
        }
    }

    ~ServiceStatusMonitor()
    {
        if (_watcher != null)
        {
            _watcher.EventArrived -= new EventArrivedEventHandler(OnEventArrived);
            _watcher.Dispose();
            _watcher = null;
        }
    }

    public delegate void StatusChangedHandler(ServiceControllerStatus status);
}
