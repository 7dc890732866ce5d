using System;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using Torvemex.VFDBox.Core.Logging;

public sealed class ServiceStateWatcher
{
    private ManagementEventWatcher _watcher;
    private object _owner;
    private static StateChangedHandler _stateChanged;

    public ServiceStateWatcher(object owner, string serviceName)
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
            NotifyState(ServiceControllerStatus.Stopped);
        }
        else if (state == EncodedStrings.Get(-482699830))
        {
            NotifyState(ServiceControllerStatus.Running);
        }
    }

    public static void AddStateListener(StateChangedHandler listener)
    {
        StateChangedHandler observed = _stateChanged;
        StateChangedHandler expected;
        do
        {
            expected = observed;
            StateChangedHandler combined = (StateChangedHandler)Delegate.Combine(expected, listener);
            observed = Interlocked.CompareExchange(ref _stateChanged, combined, expected);
        }
        while (!ReferenceEquals(observed, expected));
    }

    public static void RemoveStateListener(StateChangedHandler listener)
    {
        StateChangedHandler observed = _stateChanged;
        StateChangedHandler expected;
        do
        {
            expected = observed;
            StateChangedHandler remaining = (StateChangedHandler)Delegate.Remove(expected, listener);
            observed = Interlocked.CompareExchange(ref _stateChanged, remaining, expected);
        }
        while (!ReferenceEquals(observed, expected));
    }

    public static void NotifyState(ServiceControllerStatus status)
    {
        StateChangedHandler handler = _stateChanged;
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

    ~ServiceStateWatcher()
    {
        if (_watcher != null)
        {
            _watcher.EventArrived -= new EventArrivedEventHandler(OnEventArrived);
            _watcher.Dispose();
            _watcher = null;
        }
    }

    public delegate void StateChangedHandler(ServiceControllerStatus status);
}
