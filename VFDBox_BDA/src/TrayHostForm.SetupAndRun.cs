/*
 * The parts of the tray's host form that set it up and run it: its hidden window, its texts, the
 * tray icon and its menu, the Driver A settings that give the daemon port, the daemon server and
 * the work done for each message it raises, the refresh timer and the watch on the VFD service.
 * Messages arrive on the server's thread: window work goes to the form's thread by BeginInvoke,
 * and a job that fails turns the dispatcher's answer into a NACK (SetBusy(false)).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;

public sealed partial class TrayHostForm
{
    private const string AdminProgram = "VFDAdmin.exe";
    private const int MessageLifetime = 30;

    private void InitializeComponent()
    {
        components = new Container();
        SuspendLayout();
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1, 1);
        FormBorderStyle = FormBorderStyle.None;
        Location = new Point(-100, -100);
        Name = "TrayHostForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        ResumeLayout(false);
    }

    private void InitializeLocalizedTexts()
    {
        _primaryText = new CustomString("The VFD service is running");
        _secondaryText = new CustomString("The VFD service has stopped");
        cultureStrings = new Dictionary<object, string>();
        cultureStrings.Add(_primaryText, "TrayStartMessage");
        cultureStrings.Add(_secondaryText, "TrayStopMessage");
    }

    private void InitializeState()
    {
        _balloonShown = true;
        _serviceStopped = false;
        _serviceRunning = false;
        _restartPending = false;
        _exitRequested = false;
        _lastCheckTime = DateTime.Now;
        _workCallback = new WorkCallback(RestartMessageServer);
    }

    private void InitializeTrayMenu()
    {
        _contextMenu = new ContextMenu();
        _contextMenu.MenuItems.Add(new MenuItem("Open", new EventHandler(MenuOpen_Click)));
        _contextMenu.MenuItems.Add(new MenuItem("About", new EventHandler(MenuAbout_Click)));
        _contextMenu.MenuItems.Add(new MenuItem("-"));
        _contextMenu.MenuItems.Add(new MenuItem("Exit", new EventHandler(MenuExit_Click)));
        _notifyIcon.ContextMenu = _contextMenu;
        _notifyIcon.Icon = ImageResources.LoadIcon1();
        _notifyIcon.Visible = true;
    }

    private void LoadDriverConfiguration()
    {
        try
        {
            if (File.Exists(_driverConfiguration.FileName))
            {
                _driverConfiguration.Config = new DataManager().GetDatafromConfig(_driverConfiguration.FileName);
            }
            _port = _driverConfiguration.Config.DaemonTcpPort;
        }
        catch (Exception ex)
        {
            VFDLogger.HandleExceptions(ex);
        }
        VFDLogger.LogDebugMessage("Daemon port: " + _port);
    }

    #region DAEMON_SERVER
    private void StartMessageServer()
    {
        _messageDispatcher = new MessageDispatcher();
        _messageDispatcher.AddHandler(new MessageEventHandler(OnMessageReceived));
        _messageDispatcher.StartListening(_port);
    }

    private void StopMessageServer(bool wait)
    {
        if (_messageDispatcher != null)
        {
            _messageDispatcher.RemoveHandler(new MessageEventHandler(OnMessageReceived));
            // The server joins its listener thread unless told it is called from the UI.
            _messageDispatcher.StopListening(!wait);
            _messageDispatcher = null;
        }
    }

    private void RestartMessageServer()
    {
        _restartPending = false;
        StopMessageServer(false);
        StartMessageServer();
    }

    private void OnMessageReceived(object sender, MessageEventArgs e)
    {
        MessageDispatcher dispatcher = (MessageDispatcher)sender;
        switch (e.GetKind())
        {
            case MessageEventArgs.MessageKind.Info:
                ShowMessage(e.GetText());
                break;
            case MessageEventArgs.MessageKind.ServerResponse:
                ServerResponse response = e.GetServerResponse();
                BeginInvoke(new WorkCallback(delegate { ShowInformation(response.ErrorCode.ToString(), response.Msg); }));
                break;
            case MessageEventArgs.MessageKind.PrintFile:
                if (!new PrintJob().Print(e.GetPrintFileMessage()))
                {
                    dispatcher.SetBusy(false);
                    ShowMessage("Unable to print " + e.GetPrintFileMessage().FileToPrint);
                }
                break;
            case MessageEventArgs.MessageKind.RestartTcpServer:
                _port = e.GetRestartMessage().NewPort;
                _restartPending = true;
                BeginInvoke(_workCallback);
                break;
            case MessageEventArgs.MessageKind.ExecuteApplication:
                MessageExecuteApplication execute = e.GetExecuteApplicationMessage();
                if (!StartProgram(execute.FileName, execute.CommandLine))
                {
                    dispatcher.SetBusy(false);
                }
                else if (!string.IsNullOrEmpty(execute.BaloonString))
                {
                    ShowMessage(execute.BaloonString);
                }
                break;
            case MessageEventArgs.MessageKind.SignRequest:
                string arguments = "\"" + e.GetText() + "\"";
                if (e.GetAdditionalFiles() != null)
                {
                    foreach (string file in e.GetAdditionalFiles())
                    {
                        arguments += " \"" + file + "\"";
                    }
                }
                if (!StartProgram(Path.Combine(Application.StartupPath, AdminProgram), arguments))
                {
                    dispatcher.SetBusy(false);
                }
                break;
        }
    }
    #endregion DAEMON_SERVER

    #region TRAY
    private void ShowMessage(string text)
    {
        _expiringMessages.AddItem(text, MessageLifetime);
        BeginInvoke(new WorkCallback(ShowBalloon));
    }

    private void ShowBalloon()
    {
        List<string> messages = _expiringMessages.GetList();
        if (messages.Count > 0)
        {
            _notifyIcon.ShowBalloonTip(MessageLifetime * 1000, _notifyIcon.Text, string.Join(Environment.NewLine, messages), ToolTipIcon.Info);
        }
    }

    private void ShowInformation(string title, string message)
    {
        if (_informationForm == null || _informationForm.IsDisposed)
        {
            _informationForm = new InformationForm(_language);
        }
        _informationForm.SetInformation(title, message);
        _informationForm.Show();
        _informationForm.Activate();
    }

    private bool StartProgram(string fileName, string commandLine)
    {
        try
        {
            VFDLogger.LogDebugMessage("Starting " + fileName + " " + commandLine);
            Process.Start(new ProcessStartInfo(fileName, commandLine));
            return true;
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Unable to start " + fileName + ": " + ex.Message);
            return false;
        }
    }

    private void NotifyIcon_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            ShowBalloon();
        }
    }

    private void MenuOpen_Click(object sender, EventArgs e)
    {
        string adminPath = Path.Combine(Application.StartupPath, AdminProgram);
        if (!StartProgram(adminPath, string.Empty))
        {
            using (MessageDialog dialog = new MessageDialog(adminPath + " could not be started."))
            {
                dialog.ShowDialog();
            }
        }
    }

    private void MenuAbout_Click(object sender, EventArgs e)
    {
        using (AboutForm about = new AboutForm(_language))
        {
            about.ShowDialog();
        }
    }

    private void MenuExit_Click(object sender, EventArgs e)
    {
        _exitRequested = true;
        _notifyIcon.Visible = false;
        Application.Exit();
    }
    #endregion TRAY

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // Mono closes the forms on the thread that calls Application.Exit (the daemon server's on
        // CloseDaemon), where the tray icon cannot be taken down: the exit goes to this form's thread.
        if (InvokeRequired)
        {
            e.Cancel = true;
            BeginInvoke(new WorkCallback(Application.Exit));
        }
        base.OnFormClosing(e);
    }

    #region REFRESH
    private void StartRefreshTimer(int seconds)
    {
        _timer = new System.Windows.Forms.Timer(components);
        _timer.Interval = seconds * 1000;
        _timer.Tick += new EventHandler(Timer_Tick);
        _timer.Start();
    }

    private void Timer_Tick(object sender, EventArgs e)
    {
        _lastCheckTime = DateTime.Now;
        if (!_balloonShown)
        {
            _balloonShown = true;
            if (_serviceStopped)
            {
                ShowMessage(_secondaryText.Name);
            }
            else if (_serviceRunning)
            {
                ShowMessage(_primaryText.Name);
            }
        }
    }

    private void StartServiceMonitoring()
    {
        try
        {
            ServiceStateWatcher.AddStateListener(new ServiceStateWatcher.StateChangedHandler(OnServiceStateChanged));
            _serviceStateWatcher = new ServiceStateWatcher(this, ApplicationId);
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("The VFD service cannot be watched: " + ex.Message);
        }
    }

    private void OnServiceStateChanged(ServiceControllerStatus status)
    {
        _serviceStopped = status == ServiceControllerStatus.Stopped;
        _serviceRunning = status == ServiceControllerStatus.Running;
        _balloonShown = false;
    }
    #endregion REFRESH
}
