using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.FormUtils;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using GlobalData = Torvemex.VFDBox.Common.Global;
using ServiceStatusMonitor = ServiceStateWatcher;

public sealed partial class TrayHostForm : Form
{
    #region PUBLIC_CONST   
    public static string ApplicationId = EncodedStrings.Get(-482704940);
    #endregion PUBLIC_CONST

    #region PUBLIC_MEMBERS
    public static string DefaultCulture;
    public Dictionary<object, string> cultureStrings;
    public Config config = new Config();
    #endregion PUBLIC_MEMBERS
    #region PRIVATE_MEMBERS
    private NotifyIcon _notifyIcon;
    private WorkCallback _workCallback;
    private InformationForm _informationForm;
    private ContextMenu _contextMenu;
    private ContextMenuStrip _contextMenuStrip;
    private MessageDispatcher _messageDispatcher;
    private bool _isBusy;
    private int _port = 50002;
    private DriverAFileConfiguration _driverConfiguration;
    private string _language;
    private CustomString _primaryText;
    private CustomString _secondaryText;
    private DateTime _lastCheckTime;
    private System.Windows.Forms.Timer _timer;
    private ExpiringMessageList _expiringMessages;
    private ServiceStateWatcher _serviceStateWatcher;
    private ServiceStatusMonitor _serviceStatusMonitor;
    private bool _serviceStopped;
    private bool _serviceRunning;
    private bool _balloonShown;
    private bool _restartPending;
    private bool _exitRequested;
    private IContainer components;
    #endregion PRIVATE_MEMBERS             
    #region PRIVATE_STATIC_MEMBERS
    private static Mutex _instance = new Mutex();
    #endregion PRIVATE_STATIC_MEMBERS
    #region CONSTRUCTORS

    public TrayHostForm(string language)
    {
        try
        {
            _language = language;
            InitializeComponent();
            InitializeLocalizedTexts();
            GlobalData.LoadCulture(cultureStrings, language);
            TextCatalog catalog = new TextCatalog(_language, null);
            catalog.Initialize();
            catalog.OnLoad();
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage(EncodedStrings.Get(-482705138));
            VFDLogger.HandleExceptions(ex);
        }
        InitializeState();
        _expiringMessages = new ExpiringMessageList();
        _notifyIcon = new NotifyIcon();
        _notifyIcon.Text = TextCatalog.GetText(TextId.ApplicationTitle);
        _notifyIcon.MouseDown += new MouseEventHandler(NotifyIcon_MouseDown);
        InitializeTrayMenu();
        _driverConfiguration = new DriverAFileConfiguration();
        LoadDriverConfiguration();
        StartMessageServer();
        StartRefreshTimer(30);
        StartServiceMonitoring();
    }

    #endregion CONSTRUCTORS

    #region OVERRIDES
    protected override void OnLoad(EventArgs e)
    {
        Visible = false;
        ShowInTaskbar = false;
        base.OnLoad(e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _notifyIcon.Dispose();
            if (components != null)
            {
                components.Dispose();
            }
        }
        StopMessageServer(false);
        if (_serviceStateWatcher != null)
        {
            _serviceStateWatcher.StopWatching();
            _serviceStateWatcher = null;
        }
        base.Dispose(disposing);
    }
    #endregion OVERRIDES

    private delegate void WorkCallback();
}
