/*
 * A Windows Forms screen that shows one fiscal device's stored configuration and runs day,
 * certificate, status, upload and report operations for it. Each parameterised constructor stores
 * the VAT number and device serial, hides several buttons and calls GetConfigData, which loads the
 * VFDConfig record from the database, caches it in _vfdConfig and fills the labels. Each operation
 * button stores its choice in _selectedDialogButton, disables the buttons, shows the wait picture
 * and starts bgwProgress. bgwProgress_DoWork switches on that stored choice and calls the matching
 * VfdOperations or database manager method. RunWorkerCompleted then resets the action and reloads
 * the config, so labels reflect any status the operation changed.
 */
namespace Torvemex.VFDBox.UI
{
    #region references
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Torvemex.VFDBox.Common;
    using Torvemex.SignProcess.Core;
    using Torvemex.VFDBox.Common.Xml;
    using Torvemex.VFDBox.VFDOperationManager;
    using Torvemex.VFDBox.Common.ZReports;
    using Torvemex.VFDBox.Core.Logging;
    using VFD.DBManager;
    using FiscalDayStatus = Torvemex.SignProcess.Core.ZimraCurrentDayStatus;
    using DeviceOnlineMode = Torvemex.SignProcess.Core.ZimraDeviceOperatingMode;
    using CloseDayStatus = Torvemex.VFDBox.VFDOperationManager.FiscalCloseDayStatus;

    #endregion

    #region ZimraOperations

    /// <summary>
    /// The form's shared state is the cached config, the proxy settings in _driverConfigData and
    /// the pending action. The worker receives no argument, so the pending action must be set
    /// before RunWorkerAsync is called.
    /// </summary>
    public class ZimraOperations : BaseForm
    {
        #region global variables and properties

        /// <summary>
        /// Filled through SetAccessToken and read through GetAccessToken. It is the first argument
        /// of each VfdOperations call made here and the key for UpdateVFDConfig, and the close-day
        /// path also uses it as the driver meta key.
        /// </summary>
        private string _vatNo;
        /// <summary>
        /// Filled through SetLoginName. GetConfigData reads it through GetLoginName to look up the
        /// VFDConfig record, and the license dialog receives it too.
        /// </summary>
        private string _deviceSerialNo;
        /// <summary>
        /// The operation bgwProgress_DoWork will run. A click handler sets it just before starting
        /// the worker, and RunWorkerCompleted sets it back to None.
        /// </summary>
        private DialogButtons _selectedDialogButton;
        /// <summary>
        /// Holds whatever ManageVFDConfig.GetVFDConfig returned on the last load, which may be
        /// null. DoWork shows an error and does nothing else while it is null, and
        /// RunWorkerCompleted reloads only when it is non-null with a serial.
        /// </summary>
        private VFDConfig _vfdConfig;
        /// <summary>
        /// Supplies the proxy address, user name and passcode that DoWork passes to the network
        /// operations. The parameterless constructor leaves it unset.
        /// </summary>
        private DriverAFileConfiguration _driverConfigData;
        #endregion

        #region Controls

        /// <summary>
        /// Designer container. Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private Label lbl_header;
        private Panel pnl_main;
        private Button btn_OpenDay;
        private Button btn_close;
        private Button btn_CloseDay;
        private Button btn_Issuecertificate;
        private Button btn_Uploadinvoice;
        private Button btn_InitialZreport;
        /// <summary>
        /// Runs bgwProgress_DoWork away from the UI thread and then raises RunWorkerCompleted on
        /// it. RunWorkerAsync throws InvalidOperationException while the worker is busy, so the
        /// click handlers disable buttons before starting it.
        /// </summary>
        private BackgroundWorker bgwProgress;
        /// <summary>
        /// Wait image shown by each operation handler and hidden again in RunWorkerCompleted.
        /// </summary>
        private PictureBox picWaitButton;
        private Button btn_PingDevice;
        private Label lbl_DeviceModeCaption;
        private Label lbl_FiscalOpenLocallyCaption;
        private Label lbl_FiscalCloseTimeCaption;
        private Label lbl_fiscalopendateCaption;
        private Label lbl_FiscalDayStatusCaption;
        private Label lbl_fiscaldayCaption;
        private Label lbl_DeviceIdCaption;
        private Label lbl_deviceserialCaption;
        private Label lbl_vatno;
        private Label lbl_vatnoCaption;
        private Label lbl_DeviceMode;
        private Label lbl_FiscalOpenLocally;
        private Label lbl_FiscalCloseTime;
        private Label lbl_fiscalopendate;
        /// <summary>
        /// Label that GetConfigData fills with the text for the current fiscal day status.
        /// </summary>
        private Label gb_FiscalDayStatus;
        private Label lbl_fiscalday;
        private Label lbl_deviceserial;
        private Label lbl_DeviceId;
        private Label lbl_MinimumLogLevel;
        private Label lbl_vfdmode;
        private Label lbl_MinimumLogLevelCaption;
        private Label lbl_vfdmodeCaption;
        private Button btn_getstatus;
        private Button btn_getconfig;
        private FlowLayoutPanel flp_buttons;
        private Button btn_FDayInfo;
        private Button btn_licenseInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the controls. No config or driver settings are loaded, so every worker
        /// operation stops at DoWork's null-config check.
        /// </summary>
        public ZimraOperations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the VAT number, device serial and driver configuration from the session. It hides
        /// the upload, wait, ping, get-config and fiscal-day-info controls, then loads the device
        /// data.
        /// </summary>
        public ZimraOperations(SessionContext frminintialdata)
        {
            InitializeComponent();
            SetAccessToken(frminintialdata.VatNo);
            SetLoginName(frminintialdata.DeviceSerial);
            // Appends UiMessages.DeviceSerialNo, the serial and a closing parenthesis to the
            // designer header text.
            lbl_header.Text = lbl_header.Text + UiMessages.DeviceSerialNo + frminintialdata.DeviceSerial + ")";
            _driverConfigData = frminintialdata.DriverConfigData;
            SetCurrentAction(DialogButtons.None);
            btn_Uploadinvoice.Hide();
            picWaitButton.Hide();
            btn_PingDevice.Hide();
            btn_getconfig.Hide();
            btn_FDayInfo.Hide();

            // This must run after the Hide calls, because GetConfigData may show btn_getconfig and
            // btn_FDayInfo again based on the loaded status. Calling it first would leave those
            // buttons hidden whatever the status.
            GetConfigData(frminintialdata.DeviceSerial);
        }

        /// <summary>
        /// Does the same as the session constructor, but takes the VAT number, serial and driver
        /// configuration as separate arguments.
        /// </summary>
        public ZimraOperations(string vatNo, string devSerial, DriverAFileConfiguration configurationData)
        {
            InitializeComponent();
            SetAccessToken(vatNo);
            SetLoginName(devSerial);
            lbl_header.Text = lbl_header.Text + UiMessages.DeviceSerialNo + devSerial + ")";
            _driverConfigData = configurationData;
            SetCurrentAction(DialogButtons.None);
            btn_Uploadinvoice.Hide();
            picWaitButton.Hide();
            btn_PingDevice.Hide();
            btn_getconfig.Hide();
            btn_FDayInfo.Hide();
            // As in the other constructor, the load comes last so that GetConfigData can decide
            // the visibility of the two conditional buttons.
            GetConfigData(devSerial);
        }

        #endregion

        #region Getters and Setters

        /// <summary>
        /// Returns the value stored by SetAccessToken. Both parameterised constructors store the
        /// VAT number there.
        /// </summary>
        public string GetAccessToken()
        {
            return _vatNo;
        }

        public void SetAccessToken(string value)
        {
            _vatNo = value;
        }

        public string GetLoginName()
        {
            return _deviceSerialNo;
        }

        /// <summary>
        /// Both parameterised constructors pass the device serial here. GetConfigData uses it as
        /// the lookup key.
        /// </summary>
        public void SetLoginName(string value)
        {
            _deviceSerialNo = value;
        }

        public DialogButtons GetCurrentAction()
        {
            return _selectedDialogButton;
        }

        /// <summary>
        /// Click handlers call this before RunWorkerAsync, and RunWorkerCompleted calls it with
        /// None.
        /// </summary>
        public void SetCurrentAction(DialogButtons value)
        {
            _selectedDialogButton = value;
        }

        public VFDConfig GetVfdConfig()
        {
            return _vfdConfig;
        }

        public void SetVfdConfig(VFDConfig value)
        {
            _vfdConfig = value;
        }

        #endregion

        #region GetConfigData

        /// <summary>
        /// Replaces the cached config with a fresh database read for GetLoginName() and refreshes
        /// the labels. A nonzero error code or a null record is only logged and the labels keep
        /// their old text. The cache is replaced even when the read reports an error. Two flags
        /// drive button visibility: a closed day shows Get Config, and an opened day is the only
        /// status under which Fiscal Day Info can be shown.
        /// </summary>
        private void GetConfigData(string deviceSerialNo)
        {
            ManageVFDConfig mgrVfdConfig = new ManageVFDConfig();
            long errorcode = 0;
            // Set only for an opened day. It gates the Fiscal Day Info decision further down.
            bool isError = false;
            // Set only for a closed day. It makes the Get Config button visible.
            bool allowNextDay = false;
            // The value is cached before the error code is checked, so a failed read still
            // overwrites the previous config.
            SetVfdConfig(mgrVfdConfig.GetVFDConfig(GetLoginName(), out errorcode));
            if (errorcode == 0)
            {
                if (GetVfdConfig() != null)
                {
                    // A status matching none of the five branches leaves the label's previous text
                    // unchanged.
                    if (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayClosed)
                    {
                        gb_FiscalDayStatus.Text = UiMessages.Rw_FiscalDayClosed;
                        allowNextDay = true;
                    }
                    else if (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayOpened)
                    {
                        gb_FiscalDayStatus.Text = UiMessages.Rw_FiscalDayOpenedStatus;
                        isError = true;
                    }
                    else if (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayCloseFailed)
                    {
                        gb_FiscalDayStatus.Text = UiMessages.Rw_FiscalDayCloseFailed;
                    }
                    else if (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayClosing)
                    {
                        gb_FiscalDayStatus.Text = UiMessages.Rw_FiscalDayClosingStatus;
                    }
                    else if (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayOpening)
                    {
                        gb_FiscalDayStatus.Text = UiMessages.Rw_FiscalDayOpeningStatus;
                    }

                    // As with the status, a mode outside these three values leaves the old label
                    // text.
                    if (GetVfdConfig().DeviceOperationMode == (int)DeviceOnlineMode.Online)
                    {
                        lbl_DeviceMode.Text = UiMessages.Rw_DeviceModeOnline;
                    }
                    else if (GetVfdConfig().DeviceOperationMode == (int)DeviceOnlineMode.Offline)
                    {
                        lbl_DeviceMode.Text = UiMessages.Rw_DeviceModeOffline;
                    }
                    else if (GetVfdConfig().DeviceOperationMode == (int)DeviceOnlineMode.NotAvaliable)
                    {
                        lbl_DeviceMode.Text = UiMessages.Rw_DeviceModeNA;
                    }

                    // The day number is always written. Empty date and close-time strings leave
                    // the previous label text.
                    lbl_fiscalday.Text = GetVfdConfig().CurrentFiscalDay.ToString();
                    if (!string.IsNullOrEmpty(GetVfdConfig().CurrentFiscalDate))
                    {
                        lbl_fiscalopendate.Text = GetVfdConfig().CurrentFiscalDate;
                    }

                    if (!string.IsNullOrEmpty(GetVfdConfig().CurrentFiscalCloseTime))
                    {
                        lbl_FiscalCloseTime.Text = GetVfdConfig().CurrentFiscalCloseTime;
                    }

                    lbl_DeviceId.Text = GetVfdConfig().DeviceId.ToString();

                    if (!string.IsNullOrEmpty(GetVfdConfig().VatNumber))
                    {
                        lbl_vatno.Text = GetVfdConfig().VatNumber;
                    }

                    lbl_deviceserial.Text = GetVfdConfig().DeviceSerialNo;

                    // Any value other than 1, including 0, is shown as opened by VFD.
                    if (GetVfdConfig().IsDayOpenLocally == 1)
                    {
                        lbl_FiscalOpenLocally.Text = "(Day Opened LOCALLY)";
                    }
                    else
                    {
                        lbl_FiscalOpenLocally.Text = "(Day Opened VFD)";
                    }

                    // Get Config is shown here but never hidden in this method, so once shown it
                    // stays visible across later reloads.
                    if (allowNextDay)
                    {
                        btn_getconfig.Show();
                    }
                    // get mode for this tin
                    ManageDriverMetaBase mgrDriverBase = new ManageDriverMetaBase();
                    int dbCode = 0;
                    // Both meta lookups are keyed by the taxpayer TIN and share dbCode. Only the
                    // returned strings are checked, and an empty string leaves the label as it
                    // was.
                    string modevalue = mgrDriverBase.GetValuesFromDriverMeta(GetVfdConfig().TaxPayerTIN, DriverBaseConfigProperty.vfd_mode, out dbCode);
                    if (!string.IsNullOrEmpty(modevalue))
                    {
                        lbl_vfdmode.Text = modevalue;
                    }

                    string logglevelvalue = mgrDriverBase.GetValuesFromDriverMeta(GetVfdConfig().TaxPayerTIN, DriverBaseConfigProperty.log_level_id, out dbCode);
                    if (!string.IsNullOrEmpty(logglevelvalue))
                    {
                        lbl_MinimumLogLevel.Text = logglevelvalue;
                    }

                    // Fiscal Day Info is shown only when the day is opened, the log level parses
                    // to 0, and the mode is nonzero or fails to parse. Opened with log level "0"
                    // and mode "1" shows it. Mode "0", log level "2" or a non-numeric log level
                    // hides it. Every other status hides it.
                    if (isError)
                    {
                        long loglevel;
                        if (long.TryParse(logglevelvalue, out loglevel))
                        {
                            if (loglevel == 0)
                            {
                                long vfdmode;
                                if (long.TryParse(modevalue, out vfdmode))
                                {
                                    if (vfdmode == 0)
                                    {
                                        btn_FDayInfo.Hide();
                                    }
                                    else
                                    {
                                        btn_FDayInfo.Show();
                                    }
                                }
                                else
                                {
                                    btn_FDayInfo.Show();
                                }
                            }
                            else
                            {
                                btn_FDayInfo.Hide();
                            }
                        }
                        else
                        {
                            btn_FDayInfo.Hide();
                        }
                    }
                    else
                    {
                        btn_FDayInfo.Hide();
                    }
                }
                else
                {
                    // A successful read that returned no record is logged, not shown to the user.
                    VFDLogger.LogErrorMessage(UiMessages.Rw_NoConfigDataFound);
                }
            }
            else
            {
                // The database error code is appended to the message so the log records which
                // failure occurred.
                VFDLogger.LogErrorMessage(UiMessages.DbError + errorcode);
            }
        }

        #endregion

        #region Hardware Operation Buttons Events
        /// <summary>
        /// Each operation handler follows the same order: show the wait image, disable buttons,
        /// store the action, then start the worker. DoWork reads the action from the field, so
        /// storing it after RunWorkerAsync could run the wrong case.
        /// </summary>
        private void btn_Issuecertificate_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            SetCurrentAction(DialogButtons.IssueCertificate);
            bgwProgress.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the open-day case, which asks for confirmation before checking status and mode.
        /// </summary>
        private void btn_OpenDay_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            SetCurrentAction(DialogButtons.OpenDay);
            bgwProgress.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the close-day case, which runs only for an online device whose day was not opened
        /// locally.
        /// </summary>
        private void btn_CloseDay_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            SetCurrentAction(DialogButtons.CloseDay);
            bgwProgress.RunWorkerAsync();
        }

        private void btn_PingDevice_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            SetCurrentAction(DialogButtons.PingDevice);
            bgwProgress.RunWorkerAsync();
        }

        private void btn_Uploadinvoice_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            SetCurrentAction(DialogButtons.UploadReceipt);
            bgwProgress.RunWorkerAsync();
        }

        private void btn_InitialZreport_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            // The X/Z report button maps to the XZReport case, which asks for a day number and
            // prints a report for it.
            SetCurrentAction(DialogButtons.XZReport);
            bgwProgress.RunWorkerAsync();
        }

        private void btn_getstatus_Click(object sender, EventArgs e)
        {

            picWaitButton.Show();
            ShowButtons(false);
            // Starts the GetStatus case, which can also mark the local day as closed when the
            // response matches the current day.
            SetCurrentAction(DialogButtons.GetStatus);
            bgwProgress.RunWorkerAsync();
        }
        private void btn_getconfig_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            SetCurrentAction(DialogButtons.GetConfig);
            bgwProgress.RunWorkerAsync();
        }

        private void btn_FDayInfo_Click(object sender, EventArgs e)
        {
            picWaitButton.Show();
            ShowButtons(false);
            // Starts the Fday case, which checks the VAT meta value before deciding what to
            // report.
            SetCurrentAction(DialogButtons.Fday);
            bgwProgress.RunWorkerAsync();
        }
        # endregion

        #region Button Events

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on the UI thread without the worker. ShowDialog blocks until the license dialog
        /// closes, so the buttons are re-enabled only after the user dismisses it.
        /// </summary>
        private void licenceInfo_Click(object sender, EventArgs e)
        {
            ShowButtons(false);
            BlueBoxLicenseInfo licenseinfo = new BlueBoxLicenseInfo(GetAccessToken(), GetLoginName());
            licenseinfo.ShowDialog();
            ShowButtons(true);
        }

        #endregion

        #region DoWork Event
        /// <summary>
        /// Runs on the worker's thread and dispatches on the stored action. A null cached config
        /// ends the run after an error message. Each case asks for confirmation where it shows a
        /// prompt, calls one operation or manager method and reports the outcome in a message box.
        /// Database changes made here reach the labels only when RunWorkerCompleted reloads the
        /// config.
        /// </summary>
        private void bgwProgress_DoWork(object sender, DoWorkEventArgs e)
        {
            // Every case reuses these two out targets. A value left by one call can still be
            // present when a later call in the same case fails to set it.
            long errorCode = 0; string error = string.Empty;
            if (GetVfdConfig() == null)
            {
                error = UiMessages.Rw_OpreationFieldDbNotInit;

                MessageBox.Show(error, UiMessages.VFD_vTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Error); return;
            }

            switch (GetCurrentAction())
            {
                # region Open Day
                // Opening is allowed from a closed or close-failed day, or from an opened day that
                // was opened locally. The device mode must be Online or NotAvaliable.
                case DialogButtons.OpenDay:

                    if (MessageBox.Show(UiMessages.Rw_IssueCertListRequest, UiMessages.Voucher_wrn, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayClosed || GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayCloseFailed
                            || (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayOpened && GetVfdConfig().IsDayOpenLocally == 1))
                        {
                            if (GetVfdConfig().DeviceOperationMode == (int)DeviceOnlineMode.Online || GetVfdConfig().DeviceOperationMode == (int)DeviceOnlineMode.NotAvaliable)
                            {
                                // Defaults to the current time. For a locally opened day the
                                // stored CurrentFiscalDate must parse in "yyyy-MM-dd HH:mm:ss",
                                // and the parsed value is passed instead. A parse failure aborts
                                // the whole run after a message.
                                DateTime OpenFiscaDayDate = DateTime.Now;
                                if (GetVfdConfig().IsDayOpenLocally == 1 && !Global.ParseDateAccordingToFormat(GetVfdConfig().CurrentFiscalDate, "yyyy-MM-dd HH:mm:ss", out OpenFiscaDayDate))
                                {
                                    MessageBox.Show("OpenDay Error: Day already opened locally, Parsing fiscal date failed");
                                    return;
                                }

                                SaveMode currentOperation = SaveMode.ProductionSave;
                                // The call receives the current status, day counter and local-open
                                // flag, so the operation can tell a normal open from one that
                                // follows a locally opened day.
                                var success = VfdOperations.ZimraOpenDay(GetAccessToken(), GetVfdConfig().VatNumber, (ZimraCurrentDayStatus)GetVfdConfig().CurrentFiscalDayStatus, GetVfdConfig().Id, GetVfdConfig().DeviceId, GetVfdConfig().DeviceModelName, GetVfdConfig().DeviceModelVersion, GetVfdConfig().DeviceSerialNo, (int)GetVfdConfig().CurrentFiscalDay, GetVfdConfig().IsDayOpenLocally, OpenFiscaDayDate,
                                    _driverConfigData.Config.ProxyAddress, _driverConfigData.Config.ProxyUserName, _driverConfigData.Config.ProxyPasscode, out error, out errorCode, currentOperation);

                                if (success)
                                {
                                    // A successful call that still returns an error text shows
                                    // that text as a notification instead of the plain success
                                    // message.
                                    if (!string.IsNullOrEmpty(error))
                                    {
                                        MessageBox.Show(error, UiMessages.Zimra_Dialog_NotificationLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        MessageBox.Show(UiMessages.OpenDay_Successfull, UiMessages.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(error, UiMessages.OpenDay_Failed_VFD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // Only this error code offers the local-day fallback.
                                    if (errorCode == 991002) // Failed due to date issue. Ask if user want to open local day
                                    {
                                        string info = UiMessages.Rw_OpenLocalDayPrompt;
                                        // A fallback is offered only when the stored day counter
                                        // is above 1. Days 0 and 1 get the failure message alone.
                                        if (GetVfdConfig().CurrentFiscalDay > 1)
                                        {
                                            if (MessageBox.Show(info, UiMessages.Rw_OpenLocalDayPrompt_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                                            {
                                                if (GetVfdConfig().IsDayOpenLocally == 0) // It should not be 1 since if local day was already opened then -5 status for open day operation will not be allowed
                                                {
                                                    // Update open day locally in VFD General Config
                                                    ManageVFDConfig mrgvfd = new ManageVFDConfig();
                                                    // currentFDay is the current time, and maxFDayTime
                                                    // is that time plus TaxpayerDayMaxHours, both in
                                                    // "yyyy-MM-dd HH:mm:ss". With 24 hours the maximum
                                                    // is exactly one day after the open time; with 0
                                                    // both strings are equal.
                                                    DateTime fromDate = DateTime.Now;
                                                    DateTime now = DateTime.Now;
                                                    string currentFDay = now.ToString("yyyy-MM-dd HH:mm:ss");
                                                    now = fromDate.AddHours(GetVfdConfig().TaxpayerDayMaxHours);
                                                    string maxFDayTime = now.ToString("yyyy-MM-dd HH:mm:ss");

                                                    // health monitor - If previous is open locally, don't increase day counter
                                                    int newFday = (int)(GetVfdConfig().CurrentFiscalDay + 1);
                                                    // The local day record is written first. If it
                                                    // fails, the run returns before the offline flag is
                                                    // touched.
                                                    if (!mrgvfd.OpenDayLocally(GetVfdConfig().TaxPayerTIN, newFday, maxFDayTime, currentFDay))
                                                    {
                                                        MessageBox.Show(UiMessages.Rw_LN_ErrorWhileOpeningDay, UiMessages.Rw_LN_ErrorWhileOpeningDay_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        return;
                                                    }

                                                    // Do offline flag True
                                                    ManageDriverMetaBase mgrDriverBase = new ManageDriverMetaBase();
                                                    // The offline flag is set for the taxpayer TIN only
                                                    // after the local day was recorded. If setting the
                                                    // flag fails, the day stays opened locally and only
                                                    // an error message is shown.
                                                    if (!mgrDriverBase.SetValuesForDriverMeta(GetVfdConfig().TaxPayerTIN, DriverBaseConfigProperty.is_offline, DriverBaseConfigValue.is_offline, out errorCode))
                                                    {
                                                        MessageBox.Show(UiMessages.Rw_LN_ErrorWhileSettingOfflinePrefix);
                                                        return;
                                                    }

                                                    string message = UiMessages.Rw_LN_VFDOpenLocallySuccessful;
                                                    MessageBox.Show(message, UiMessages.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    // The new day number is written to the log alongside
                                                    // the success text.
                                                    VFDLogger.LogErrorMessage(message + ". New Fiscal Day - " + newFday);
                                                    break;
                                                }
                                                else
                                                {
                                                    MessageBox.Show(UiMessages.Rw_VFDLocalDayOpenedError);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Opening is refused when the device mode is Offline.
                                MessageBox.Show(UiMessages.Rw_OpenDevModeOFFline);
                                break;
                            }
                        }
                        else
                        {
                            MessageBox.Show(UiMessages.Rw_OpenDayNotAllowed);
                        }
                    }

                    break;
                #endregion

                #region CloseDay

                // Closing requires Online mode and a day not opened locally. Either condition
                // failing shows its own message without any call.
                case DialogButtons.CloseDay:
                    if (MessageBox.Show(UiMessages.Rw_CloseDayOperationPrompt, UiMessages.Rw_CloseDayOperationWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (GetVfdConfig().DeviceOperationMode == (int)DeviceOnlineMode.Online)
                        {
                            if (GetVfdConfig().IsDayOpenLocally == 0)
                            {
                                ManageVFDFiscalDayHistory mgrVfdCloseHist = new ManageVFDFiscalDayHistory();
                                VFDFiscalDayHistory dayHistory = new VFDFiscalDayHistory();
                                // The history row is keyed by the current day counter and config
                                // id. It records the stored open date and the close time formatted
                                // with Global.DateTimeDbFormat.
                                dayHistory.CloseDayCounter = GetVfdConfig().CurrentFiscalDay;
                                dayHistory.VFDConfigId = GetVfdConfig().Id;
                                string fiscalopendate = GetVfdConfig().CurrentFiscalDate;
                                dayHistory.OpenDateTime = GetVfdConfig().CurrentFiscalDate;
                                dayHistory.CloseDayDateTime = DateTime.Now.ToString(Global.DateTimeDbFormat);

                                // Looks up an existing history row for this day. A nonzero error
                                // code stops the close and shows the database error.
                                var existingRecord = mgrVfdCloseHist.CheckIfCloseDayHistoryExist(dayHistory, out errorCode);
                                if (errorCode == 0)
                                {
                                    // A missing row, or a row whose status is not Confirmed, lets
                                    // the close proceed. A Confirmed row is reported as already
                                    // completed and nothing is called.
                                    if (existingRecord == null || existingRecord.CloseDayStatus != (int)CloseDayStatus.Confirmed)
                                    {
                                        // The close call receives the stored open date and day
                                        // number. Its failure text is shown with the
                                        // device-response caption.
                                        if (VfdOperations.ZimraCloseDay(GetAccessToken(), GetVfdConfig().DeviceId, GetVfdConfig().DeviceModelName, GetVfdConfig().DeviceModelVersion, GetVfdConfig().DeviceSerialNo,
                                            _driverConfigData.Config.ProxyAddress, _driverConfigData.Config.ProxyUserName, _driverConfigData.Config.ProxyPasscode, fiscalopendate, (int)GetVfdConfig().CurrentFiscalDay, null, out error))
                                        {
                                            // On the first close of a day: set the config status
                                            // to closed, insert the history row marked
                                            // CompletedSsuccessfully, then set the offline flag.
                                            // If the config update fails, no history row is
                                            // inserted.
                                            if (existingRecord == null)
                                            {
                                                ManageVFDConfig mgrVfdConfig = new ManageVFDConfig();

                                                if (mgrVfdConfig.UpdateVFDConfig(GetAccessToken(), VFDConfigProperties.current_fiscal_day_status, (int)(FiscalDayStatus.FiscalDayClosed)))
                                                {
                                                    dayHistory.CloseDayStatus = (int)CloseDayStatus.CompletedSsuccessfully;
                                                    bool inserted = mgrVfdCloseHist.InsertVFDFiscalDayHistory(dayHistory, out errorCode);
                                                    if (errorCode == 0)
                                                    {
                                                        if (inserted)
                                                        {
                                                            string successMsg = UiMessages.Rw_DayClosedSuccessfully;

                                                            ManageDriverMetaBase mgrDriverBase = new ManageDriverMetaBase();
                                                            // A failure here does not undo the close. It only
                                                            // appends a warning to the success message.
                                                            if (!mgrDriverBase.SetValuesForDriverMeta(GetAccessToken(), DriverBaseConfigProperty.is_offline, DriverBaseConfigValue.is_offline, out errorCode))
                                                            {
                                                                successMsg += UiMessages.Rw_ErrorWhileSettingOffline;
                                                            }
                                                            MessageBox.Show(successMsg, UiMessages.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show(UiMessages.Rw_CloseDayStatusNotUpdated, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show(UiMessages.DbError + errorCode, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    }

                                                }
                                                else
                                                {
                                                    MessageBox.Show(UiMessages.Rw_CloseDayUpdateStatusFailed, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }



                                            }
                                            else
                                            {
                                                // When a history row already exists, only its status
                                                // is updated. The config status and the offline flag
                                                // are left as they are on this path.
                                                dayHistory.CloseDayStatus = (int)CloseDayStatus.CompletedSsuccessfully;
                                                bool updated = mgrVfdCloseHist.UpdateVFDFiscalDayHistory(dayHistory, out errorCode);
                                                if (errorCode == 0)
                                                {
                                                    if (updated)
                                                    {
                                                        MessageBox.Show(UiMessages.Rw_DayClosedSuccessfully, UiMessages.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show(UiMessages.Rw_CloseDayStatusNotUpdated, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    }

                                                }
                                                else
                                                {
                                                    MessageBox.Show(UiMessages.DbError + errorCode, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(error, UiMessages.DeviceReponce_Failed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(UiMessages.Rw_DayAlreadyCompleted, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(UiMessages.DbError + errorCode, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                            }
                            else
                            {
                                MessageBox.Show(UiMessages.Rw_LocalDayLimitReached);
                            }
                        }
                        else
                        {
                            MessageBox.Show(UiMessages.Rw_OfflineMode_99);
                        }
                        break;
                    }
                    break;
                #endregion

                #region IssueCertificate
                // Asks for confirmation and then requests a new device certificate with the device
                // identity and proxy settings. The returned error text is shown on failure.
                case DialogButtons.IssueCertificate:
                    if (MessageBox.Show("Do you want to issue a new device certificate?", "Issue Certificate", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        if (VfdOperations.ZimraIssueCertificate(GetAccessToken(), GetVfdConfig().DeviceId, GetVfdConfig().DeviceModelName, GetVfdConfig().DeviceModelVersion, GetVfdConfig().DeviceSerialNo,
                            _driverConfigData.Config.ProxyAddress, _driverConfigData.Config.ProxyPasscode, _driverConfigData.Config.ProxyUserName, out error))
                        {
                            MessageBox.Show("Certificate issued successfully.", "Issue Certificate", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(error, "Issue Certificate Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    break;
                #endregion

                #region PingDevice
                // Sends a ping with the device identity and proxy settings. The message reflects
                // only the returned success flag, with the error text on failure.
                case DialogButtons.PingDevice:
                    string pingResponse = string.Empty;
                    int pingStatus;
                    if (VfdOperations.ZimraGetPingResponse(GetAccessToken(), GetVfdConfig().DeviceId, GetVfdConfig().DeviceModelName, GetVfdConfig().DeviceModelVersion, GetVfdConfig().DeviceSerialNo,
                        _driverConfigData.Config.ProxyAddress, _driverConfigData.Config.ProxyPasscode, _driverConfigData.Config.ProxyUserName, out error, out pingResponse, out pingStatus))
                    {
                        MessageBox.Show("Ping successful.", "Ping", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(error, "Ping Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;
                #endregion

                #region UploadReceipt
                case DialogButtons.UploadReceipt:
                    // Upload runs only when the device operation mode equals 2. Any other value
                    // shows the offline-mode error.
                    if (GetVfdConfig().DeviceOperationMode == 2)
                    {
                        // The batch size must be positive. Zero or a negative value shows the
                        // batch-size error without calling the upload.
                        int batchSize = (new ManageDriverMetaCommon().GetReceiptBatchSize());
                        if (batchSize > 0)
                        {
                            // Uploads the offline invoices in batches of batchSize for the current
                            // fiscal day and date.
                            if (VfdOperations.ZimraUploadOfflineInvoicesInBatch(GetAccessToken(), GetVfdConfig().DeviceId, GetVfdConfig().DeviceModelName,
                                 GetVfdConfig().DeviceModelVersion, (int)GetVfdConfig().CurrentFiscalDay, GetVfdConfig().CurrentFiscalDate, batchSize, _driverConfigData.Config.ProxyAddress,
                                 _driverConfigData.Config.ProxyPasscode, _driverConfigData.Config.ProxyUserName, out error))
                            {
                                MessageBox.Show(UiMessages.Rw_InvoiceUploadSuccess, UiMessages.WarningMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(error, UiMessages.Rw_InvoiceUploadFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(UiMessages.Fiscaldriver_revice_batch_size_ERR, UiMessages.Rw_InvoiceUploadFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(UiMessages.Offline_mode_Error);
                    }

                    break;
                #endregion

                #region XReport
                case DialogButtons.XZReport:
                    {
                        // The day number is read from NumberInputForm.SelectedValue, a static
                        // value, after the modal dialog closes. With a current day of 10, entering
                        // 0 does nothing, 11 shows no records, and 1 to 10 builds a report.
                        NumberInputForm frmxz = new NumberInputForm();
                        frmxz.ShowDialog();
                        int selectedday = NumberInputForm.SelectedValue;
                        if (selectedday > 0)
                        {
                            if (selectedday <= GetVfdConfig().CurrentFiscalDay)
                            {
                                ZimraZReportClass xreport = new ZimraZReportClass();
                                // The report header is filled from the cached branch, taxpayer and
                                // device fields.
                                xreport.BranchHouseNumber = GetVfdConfig().HouseNo;
                                xreport.BranchName = GetVfdConfig().DeviceBranchName;
                                xreport.BranchPhone = GetVfdConfig().PhoneNo;
                                xreport.BranchProvince = GetVfdConfig().Province;
                                xreport.BranchStreet = GetVfdConfig().Street;
                                xreport.CompanyName = GetVfdConfig().TaxPayerName;
                                xreport.DeviceId = GetVfdConfig().DeviceId.ToString();
                                xreport.DeviceSeialNo = GetVfdConfig().DeviceSerialNo;
                                xreport.FiscalDayNumber = selectedday.ToString();
                                xreport.TIN = GetVfdConfig().TaxPayerTIN;
                                ManageVFDFiscalDayHistory mgrFDH = new ManageVFDFiscalDayHistory();
                                VFDFiscalDayHistory history = new VFDFiscalDayHistory();
                                history.CloseDayCounter = selectedday;
                                history.VFDConfigId = GetVfdConfig().Id;
                                // History dates for the chosen day come from its close-history
                                // row. A missing row gives Unrecorded for both dates, and a
                                // database error ends the case silently with nothing printed.
                                var existingRecord = mgrFDH.CheckIfCloseDayHistoryExist(history, out errorCode);
                                if (errorCode == 0)
                                {
                                    if (existingRecord != null)
                                    {
                                        if (!string.IsNullOrEmpty(existingRecord.OpenDateTime))
                                        {
                                            xreport.FiscalOpeningDate = existingRecord.OpenDateTime;
                                        }

                                        if (!string.IsNullOrEmpty(existingRecord.CloseDayDateTime))
                                        {
                                            xreport.FiscalClosingDate = existingRecord.CloseDayDateTime;
                                        }
                                    }
                                    else
                                    {
                                        xreport.FiscalOpeningDate = UiMessages.Rw_Unrecorded;
                                        xreport.FiscalClosingDate = UiMessages.Rw_Unrecorded;
                                    }
                                }
                                else
                                {
                                    break;
                                }

                                // For the current day, the opening date comes from the config. A
                                // closed day is named an X report and keeps the history closing
                                // date. Any other status is named a Z report with an Unrecorded
                                // closing date. Every earlier day is named an X report; for
                                // example, with day 10 open, choosing 10 gives a Z report and
                                // choosing 9 an X report.
                                if ((selectedday == GetVfdConfig().CurrentFiscalDay))
                                {
                                    xreport.FiscalOpeningDate = GetVfdConfig().CurrentFiscalDate;
                                    if (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayClosed)
                                    {
                                        xreport.ReportNameStatic = UiMessages.Rw_XReport;
                                    }
                                    else
                                    {
                                        xreport.FiscalClosingDate = UiMessages.Rw_Unrecorded;
                                        xreport.ReportNameStatic = UiMessages.Rw_ZReport;
                                    }
                                }
                                else
                                    xreport.ReportNameStatic = UiMessages.Rw_XReport;
                                xreport.VATNumber = GetVfdConfig().VatNumber;

                                // Currency-wise details for the chosen day are attached and
                                // printed under the reprint-copy caption.
                                List<ZReportCurrenyWiseDetails> details = VfdOperations.GenerateXZReportForZimra1(GetAccessToken(), selectedday, out error);
                                xreport.Details = details;
                                if (xreport != null)
                                {
                                    Printing newprint = new Printing();
                                    newprint.TryPrintReport(UiMessages.Printing_Reprint_copy, xreport, out errorCode);

                                }
                            }
                            else
                            {
                                MessageBox.Show(UiMessages.Rw_NoRecordsFound);
                            }
                        }

                        break;
                    }
                #endregion

                #region GetStatus
                // Queries the device status. On success the status response text is always shown.
                case DialogButtons.GetStatus:
                    string statusResponse = string.Empty;
                    int operationID = 0;
                    int statusCode;
                    if (VfdOperations.GetStatus(GetAccessToken(), GetVfdConfig().DeviceId, GetVfdConfig().DeviceModelName, GetVfdConfig().DeviceModelVersion, GetVfdConfig().DeviceSerialNo,
                        _driverConfigData.Config.ProxyAddress, _driverConfigData.Config.ProxyUserName, _driverConfigData.Config.ProxyPasscode, out error, out statusResponse, out operationID, out statusCode))
                    {
                        // Marks the local day closed only when all three conditions hold: the
                        // returned operation id equals the current day, the local status is
                        // opened, and the status code is 1. With day 12 opened, id 12 and code 1
                        // set the status to closed, while id 11 changes nothing. An update failure
                        // is only logged.
                        if ((GetVfdConfig().CurrentFiscalDay == operationID) && (GetVfdConfig().CurrentFiscalDayStatus == (int)FiscalDayStatus.FiscalDayOpened) && statusCode == 1)
                        {
                            ManageVFDConfig mgrVfdConfig = new ManageVFDConfig();
                            if (!mgrVfdConfig.UpdateVFDConfig(GetAccessToken(), VFDConfigProperties.current_fiscal_day_status, (int)(FiscalDayStatus.FiscalDayClosed)))
                            {
                                VFDLogger.LogErrorMessage(UiMessages.Rw_KeepdDLocalStatus);
                            }
                        }

                        MessageBox.Show(statusResponse, UiMessages.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(error, UiMessages.DeviceReponce_Failed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;
                #endregion

                #region GetConfig

                case DialogButtons.GetConfig:
                    // Requests the device configuration with the VAT number, device identity and
                    // proxy settings. A success shows the config-copied message.
                    if (VfdOperations.GetVFDConfig(GetAccessToken(), GetVfdConfig().VatNumber, GetVfdConfig().DeviceId, GetVfdConfig().DeviceModelName, GetVfdConfig().DeviceModelVersion, _driverConfigData.Config.ProxyAddress, _driverConfigData.Config.ProxyUserName, _driverConfigData.Config.ProxyPasscode, out error))
                    {

                        MessageBox.Show(UiMessages.Rw_VFDConfigCopied, UiMessages.GetConfigWarning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(error, UiMessages.DeviceReponce_Failed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                #endregion

                #region FDayInfo
                case DialogButtons.Fday:
                    // Any status other than opened is eligible and ends with the
                    // close-day-not-allowed message.
                    bool isEligible = false;
                    if (GetVfdConfig().CurrentFiscalDayStatus != (int)FiscalDayStatus.FiscalDayOpened)
                    {
                        isEligible = true;
                    }
                    else
                    {
                        ManageDriverMetaBase mgrDriverBase = new ManageDriverMetaBase();
                        int dbCode = 0;
                        // For an opened day, the vat_number_id meta value for the TIN decides the
                        // outcome. "0" sets the offline flag and shows the closed-status message.
                        // Any other number makes the day eligible. An empty or non-numeric value
                        // shows the read-failed message, and a nonzero dbCode shows the database
                        // error.
                        string noVATvalue = mgrDriverBase.GetValuesFromDriverMeta(GetVfdConfig().TaxPayerTIN, DriverBaseConfigProperty.vat_number_id, out dbCode);
                        if (dbCode == 0)
                        {
                            if (!string.IsNullOrEmpty(noVATvalue))
                            {
                                long txp_no_vat_yes = 0;
                                if (long.TryParse(noVATvalue, out txp_no_vat_yes))
                                {
                                    if (txp_no_vat_yes == 0)
                                    {
                                        if (!mgrDriverBase.SetValuesForDriverMeta(GetVfdConfig().TaxPayerTIN, DriverBaseConfigProperty.is_offline, DriverBaseConfigValue.is_offline, out errorCode))
                                            MessageBox.Show(UiMessages.Rw_JsonReadFailed, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        else
                                        {
                                            MessageBox.Show(UiMessages.Rw_VFDStatusClosed, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    else
                                    {
                                        isEligible = true;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(UiMessages.Rw_JsonReadFailed, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                MessageBox.Show(UiMessages.Rw_JsonReadFailed, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(UiMessages.DbError + dbCode, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    if (isEligible)
                    {
                        MessageBox.Show(UiMessages.Rw_CloseDay_NotAllowed, UiMessages.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;
                    #endregion


            }
        }
        #endregion

        #region RunWorkerCompleted

        /// <summary>
        /// Runs on the UI thread after DoWork ends, even when DoWork returned early. An exception
        /// thrown in DoWork arrives in e.Error and is shown. The reload uses the cached config's
        /// serial, so it is skipped when no config was ever loaded.
        /// </summary>
        private void bgwProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowButtons(true);
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, UiMessages.VFD_vTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            picWaitButton.Hide();
            SetCurrentAction(DialogButtons.None);
            if (GetVfdConfig() != null && !string.IsNullOrEmpty(GetVfdConfig().DeviceSerialNo))
            {
                GetConfigData(GetVfdConfig().DeviceSerialNo);
            }
        }
        #endregion

        #region Buttons Show hide

        /// <summary>
        /// Sets Enabled on the listed buttons together. Handlers pass false before starting work,
        /// and completion passes true.
        /// </summary>
        private void ShowButtons(bool value)
        {
            btn_OpenDay.Enabled = value;
            btn_close.Enabled = value;
            btn_CloseDay.Enabled = value;
            btn_InitialZreport.Enabled = value;
            btn_Issuecertificate.Enabled = value;
            btn_Uploadinvoice.Enabled = value;
            btn_close.Enabled = value;
            btn_getconfig.Enabled = value;
            btn_getstatus.Enabled = value;
            btn_licenseInfo.Enabled = value;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Releases the designer container when disposing, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup. It creates the header, the label pairs in the main panel and
        /// the operation buttons stacked in a flow panel at 41-pixel steps. It also wires each
        /// Click handler and both worker events, so nothing responds to clicks or worker completion
        /// until this has run. The form icon is loaded from the form's resources, and layout is
        /// suspended during setup and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ZimraOperations));
            this.lbl_header = new Label();
            this.pnl_main = new Panel();
            this.flp_buttons = new FlowLayoutPanel();
            this.btn_OpenDay = new Button();
            this.btn_CloseDay = new Button();
            this.btn_InitialZreport = new Button();
            this.btn_Issuecertificate = new Button();
            this.btn_getstatus = new Button();
            this.btn_getconfig = new Button();
            this.btn_Uploadinvoice = new Button();
            this.btn_PingDevice = new Button();
            this.btn_FDayInfo = new Button();
            this.btn_licenseInfo = new Button();
            this.btn_close = new Button();
            this.lbl_MinimumLogLevel = new Label();
            this.lbl_vfdmode = new Label();
            this.lbl_vatno = new Label();
            this.lbl_MinimumLogLevelCaption = new Label();
            this.lbl_vfdmodeCaption = new Label();
            this.lbl_vatnoCaption = new Label();
            this.lbl_DeviceMode = new Label();
            this.lbl_FiscalOpenLocally = new Label();
            this.lbl_FiscalCloseTime = new Label();
            this.lbl_fiscalopendate = new Label();
            this.gb_FiscalDayStatus = new Label();
            this.lbl_fiscalday = new Label();
            this.lbl_deviceserial = new Label();
            this.lbl_DeviceId = new Label();
            this.lbl_deviceserialCaption = new Label();
            this.lbl_DeviceModeCaption = new Label();
            this.lbl_FiscalOpenLocallyCaption = new Label();
            this.lbl_FiscalCloseTimeCaption = new Label();
            this.lbl_fiscalopendateCaption = new Label();
            this.lbl_FiscalDayStatusCaption = new Label();
            this.lbl_fiscaldayCaption = new Label();
            this.lbl_DeviceIdCaption = new Label();
            this.picWaitButton = new PictureBox();
            this.bgwProgress = new BackgroundWorker();
            this.pnl_main.SuspendLayout();
            this.flp_buttons.SuspendLayout();
            ((ISupportInitialize)(this.picWaitButton)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_header
            // 
            this.lbl_header.BackColor = Color.Black;
            this.lbl_header.Dock = DockStyle.Top;
            this.lbl_header.FlatStyle = FlatStyle.Flat;
            this.lbl_header.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_header.ForeColor = Color.White;
            this.lbl_header.Location = new Point(0, 0);
            this.lbl_header.Name = "lbl_header";
            this.lbl_header.Size = new Size(796, 44);
            this.lbl_header.TabIndex = 16;
            this.lbl_header.Text = "ZIMRA Operations";
            this.lbl_header.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnl_main
            // 
            this.pnl_main.Controls.Add(this.flp_buttons);
            this.pnl_main.Controls.Add(this.lbl_MinimumLogLevel);
            this.pnl_main.Controls.Add(this.lbl_vfdmode);
            this.pnl_main.Controls.Add(this.lbl_vatno);
            this.pnl_main.Controls.Add(this.lbl_MinimumLogLevelCaption);
            this.pnl_main.Controls.Add(this.lbl_vfdmodeCaption);
            this.pnl_main.Controls.Add(this.lbl_vatnoCaption);
            this.pnl_main.Controls.Add(this.lbl_DeviceMode);
            this.pnl_main.Controls.Add(this.lbl_FiscalOpenLocally);
            this.pnl_main.Controls.Add(this.lbl_FiscalCloseTime);
            this.pnl_main.Controls.Add(this.lbl_fiscalopendate);
            this.pnl_main.Controls.Add(this.gb_FiscalDayStatus);
            this.pnl_main.Controls.Add(this.lbl_fiscalday);
            this.pnl_main.Controls.Add(this.lbl_deviceserial);
            this.pnl_main.Controls.Add(this.lbl_DeviceId);
            this.pnl_main.Controls.Add(this.lbl_deviceserialCaption);
            this.pnl_main.Controls.Add(this.lbl_DeviceModeCaption);
            this.pnl_main.Controls.Add(this.lbl_FiscalOpenLocallyCaption);
            this.pnl_main.Controls.Add(this.lbl_FiscalCloseTimeCaption);
            this.pnl_main.Controls.Add(this.lbl_fiscalopendateCaption);
            this.pnl_main.Controls.Add(this.lbl_FiscalDayStatusCaption);
            this.pnl_main.Controls.Add(this.lbl_fiscaldayCaption);
            this.pnl_main.Controls.Add(this.lbl_DeviceIdCaption);
            this.pnl_main.Controls.Add(this.picWaitButton);
            this.pnl_main.Location = new Point(4, 47);
            this.pnl_main.Name = "pnl_main";
            this.pnl_main.Size = new Size(787, 483);
            this.pnl_main.TabIndex = 17;
            // 
            // flp_buttons
            // 
            this.flp_buttons.Controls.Add(this.btn_OpenDay);
            this.flp_buttons.Controls.Add(this.btn_CloseDay);
            this.flp_buttons.Controls.Add(this.btn_InitialZreport);
            this.flp_buttons.Controls.Add(this.btn_Issuecertificate);
            this.flp_buttons.Controls.Add(this.btn_getstatus);
            this.flp_buttons.Controls.Add(this.btn_getconfig);
            this.flp_buttons.Controls.Add(this.btn_Uploadinvoice);
            this.flp_buttons.Controls.Add(this.btn_PingDevice);
            this.flp_buttons.Controls.Add(this.btn_FDayInfo);
            this.flp_buttons.Controls.Add(this.btn_licenseInfo);
            this.flp_buttons.Controls.Add(this.btn_close);
            this.flp_buttons.Location = new Point(602, 10);
            this.flp_buttons.Name = "flp_buttons";
            this.flp_buttons.Padding = new Padding(5);
            this.flp_buttons.Size = new Size(179, 462);
            this.flp_buttons.TabIndex = 75;
            // 
            // btn_OpenDay
            // 
            this.btn_OpenDay.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_OpenDay.FlatAppearance.BorderSize = 0;
            this.btn_OpenDay.FlatStyle = FlatStyle.Flat;
            this.btn_OpenDay.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_OpenDay.ForeColor = Color.White;
            this.btn_OpenDay.Location = new Point(8, 8);
            this.btn_OpenDay.Name = "btn_OpenDay";
            this.btn_OpenDay.Size = new Size(164, 35);
            this.btn_OpenDay.TabIndex = 18;
            this.btn_OpenDay.Text = "Open Day";
            this.btn_OpenDay.UseVisualStyleBackColor = false;
            this.btn_OpenDay.Click += new EventHandler(this.btn_OpenDay_Click);
            // 
            // btn_CloseDay
            // 
            this.btn_CloseDay.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_CloseDay.FlatAppearance.BorderSize = 0;
            this.btn_CloseDay.FlatStyle = FlatStyle.Flat;
            this.btn_CloseDay.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_CloseDay.ForeColor = Color.White;
            this.btn_CloseDay.Location = new Point(8, 49);
            this.btn_CloseDay.Name = "btn_CloseDay";
            this.btn_CloseDay.Size = new Size(164, 35);
            this.btn_CloseDay.TabIndex = 18;
            this.btn_CloseDay.Text = "Close Day";
            this.btn_CloseDay.UseVisualStyleBackColor = false;
            this.btn_CloseDay.Click += new EventHandler(this.btn_CloseDay_Click);
            // 
            // btn_InitialZreport
            // 
            this.btn_InitialZreport.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_InitialZreport.FlatAppearance.BorderSize = 0;
            this.btn_InitialZreport.FlatStyle = FlatStyle.Flat;
            this.btn_InitialZreport.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_InitialZreport.ForeColor = Color.White;
            this.btn_InitialZreport.Location = new Point(8, 90);
            this.btn_InitialZreport.Name = "btn_InitialZreport";
            this.btn_InitialZreport.Size = new Size(164, 35);
            this.btn_InitialZreport.TabIndex = 18;
            this.btn_InitialZreport.Text = "X/Z Report";
            this.btn_InitialZreport.UseVisualStyleBackColor = false;
            this.btn_InitialZreport.Click += new EventHandler(this.btn_InitialZreport_Click);
            // 
            // btn_Issuecertificate
            // 
            this.btn_Issuecertificate.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_Issuecertificate.FlatAppearance.BorderSize = 0;
            this.btn_Issuecertificate.FlatStyle = FlatStyle.Flat;
            this.btn_Issuecertificate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Issuecertificate.ForeColor = Color.White;
            this.btn_Issuecertificate.Location = new Point(8, 131);
            this.btn_Issuecertificate.Name = "btn_Issuecertificate";
            this.btn_Issuecertificate.Size = new Size(164, 35);
            this.btn_Issuecertificate.TabIndex = 18;
            this.btn_Issuecertificate.Text = "Issue Certificate";
            this.btn_Issuecertificate.UseVisualStyleBackColor = false;
            this.btn_Issuecertificate.Click += new EventHandler(this.btn_Issuecertificate_Click);
            // 
            // btn_getstatus
            // 
            this.btn_getstatus.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_getstatus.FlatAppearance.BorderSize = 0;
            this.btn_getstatus.FlatStyle = FlatStyle.Flat;
            this.btn_getstatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_getstatus.ForeColor = Color.White;
            this.btn_getstatus.Location = new Point(8, 172);
            this.btn_getstatus.Name = "btn_getstatus";
            this.btn_getstatus.Size = new Size(164, 35);
            this.btn_getstatus.TabIndex = 19;
            this.btn_getstatus.Text = "Get Status";
            this.btn_getstatus.UseVisualStyleBackColor = false;
            this.btn_getstatus.Click += new EventHandler(this.btn_getstatus_Click);
            // 
            // btn_getconfig
            // 
            this.btn_getconfig.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_getconfig.FlatAppearance.BorderSize = 0;
            this.btn_getconfig.FlatStyle = FlatStyle.Flat;
            this.btn_getconfig.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_getconfig.ForeColor = Color.White;
            this.btn_getconfig.Location = new Point(8, 213);
            this.btn_getconfig.Name = "btn_getconfig";
            this.btn_getconfig.Size = new Size(164, 35);
            this.btn_getconfig.TabIndex = 19;
            this.btn_getconfig.Text = "Get Config";
            this.btn_getconfig.UseVisualStyleBackColor = false;
            this.btn_getconfig.Click += new EventHandler(this.btn_getconfig_Click);
            // 
            // btn_Uploadinvoice
            // 
            this.btn_Uploadinvoice.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_Uploadinvoice.FlatAppearance.BorderSize = 0;
            this.btn_Uploadinvoice.FlatStyle = FlatStyle.Flat;
            this.btn_Uploadinvoice.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Uploadinvoice.ForeColor = Color.White;
            this.btn_Uploadinvoice.Location = new Point(8, 254);
            this.btn_Uploadinvoice.Name = "btn_Uploadinvoice";
            this.btn_Uploadinvoice.Size = new Size(164, 35);
            this.btn_Uploadinvoice.TabIndex = 18;
            this.btn_Uploadinvoice.Text = "Upload Receipts";
            this.btn_Uploadinvoice.UseVisualStyleBackColor = false;
            this.btn_Uploadinvoice.Click += new EventHandler(this.btn_Uploadinvoice_Click);
            // 
            // btn_PingDevice
            // 
            this.btn_PingDevice.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_PingDevice.FlatAppearance.BorderSize = 0;
            this.btn_PingDevice.FlatStyle = FlatStyle.Flat;
            this.btn_PingDevice.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_PingDevice.ForeColor = Color.White;
            this.btn_PingDevice.Location = new Point(8, 295);
            this.btn_PingDevice.Name = "btn_PingDevice";
            this.btn_PingDevice.Size = new Size(164, 35);
            this.btn_PingDevice.TabIndex = 19;
            this.btn_PingDevice.Text = "Ping";
            this.btn_PingDevice.UseVisualStyleBackColor = false;
            this.btn_PingDevice.Click += new EventHandler(this.btn_PingDevice_Click);
            // 
            // btn_FDayInfo
            // 
            this.btn_FDayInfo.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_FDayInfo.FlatAppearance.BorderSize = 0;
            this.btn_FDayInfo.FlatStyle = FlatStyle.Flat;
            this.btn_FDayInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_FDayInfo.ForeColor = Color.White;
            this.btn_FDayInfo.Location = new Point(8, 336);
            this.btn_FDayInfo.Name = "btn_FDayInfo";
            this.btn_FDayInfo.Size = new Size(164, 35);
            this.btn_FDayInfo.TabIndex = 19;
            this.btn_FDayInfo.Text = "Fiscal Day Info";
            this.btn_FDayInfo.UseVisualStyleBackColor = false;
            this.btn_FDayInfo.Click += new EventHandler(this.btn_FDayInfo_Click);
            // 
            // btn_licenseInfo
            // 
            this.btn_licenseInfo.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_licenseInfo.FlatAppearance.BorderSize = 0;
            this.btn_licenseInfo.FlatStyle = FlatStyle.Flat;
            this.btn_licenseInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_licenseInfo.ForeColor = Color.White;
            this.btn_licenseInfo.Location = new Point(8, 377);
            this.btn_licenseInfo.Name = "btn_licenseInfo";
            this.btn_licenseInfo.Size = new Size(164, 35);
            this.btn_licenseInfo.TabIndex = 19;
            this.btn_licenseInfo.Text = "License Info";
            this.btn_licenseInfo.UseVisualStyleBackColor = false;
            this.btn_licenseInfo.Click += new EventHandler(this.licenceInfo_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = Color.FromArgb(2, 168, 243);
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatStyle = FlatStyle.Flat;
            this.btn_close.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = Color.White;
            this.btn_close.Location = new Point(8, 418);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(164, 35);
            this.btn_close.TabIndex = 19;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new EventHandler(this.btn_close_Click);
            // 
            // lbl_MinimumLogLevel
            // 
            this.lbl_MinimumLogLevel.AutoSize = true;
            this.lbl_MinimumLogLevel.Location = new Point(186, 265);
            this.lbl_MinimumLogLevel.Name = "lbl_MinimumLogLevel";
            this.lbl_MinimumLogLevel.Size = new Size(10, 13);
            this.lbl_MinimumLogLevel.TabIndex = 74;
            this.lbl_MinimumLogLevel.Text = "-";
            // 
            // lbl_vfdmode
            // 
            this.lbl_vfdmode.AutoSize = true;
            this.lbl_vfdmode.Location = new Point(186, 242);
            this.lbl_vfdmode.Name = "lbl_vfdmode";
            this.lbl_vfdmode.Size = new Size(10, 13);
            this.lbl_vfdmode.TabIndex = 74;
            this.lbl_vfdmode.Text = "-";
            // 
            // lbl_vatno
            // 
            this.lbl_vatno.AutoSize = true;
            this.lbl_vatno.Location = new Point(186, 288);
            this.lbl_vatno.Name = "lbl_vatno";
            this.lbl_vatno.Size = new Size(10, 13);
            this.lbl_vatno.TabIndex = 74;
            this.lbl_vatno.Text = "-";
            // 
            // lbl_MinimumLogLevelCaption
            // 
            this.lbl_MinimumLogLevelCaption.AutoSize = true;
            this.lbl_MinimumLogLevelCaption.Location = new Point(30, 265);
            this.lbl_MinimumLogLevelCaption.Name = "lbl_MinimumLogLevelCaption";
            this.lbl_MinimumLogLevelCaption.Size = new Size(136, 13);
            this.lbl_MinimumLogLevelCaption.TabIndex = 73;
            this.lbl_MinimumLogLevelCaption.Text = "Minimum Log Level:";
            // 
            // lbl_vfdmodeCaption
            // 
            this.lbl_vfdmodeCaption.AutoSize = true;
            this.lbl_vfdmodeCaption.Location = new Point(23, 242);
            this.lbl_vfdmodeCaption.Name = "lbl_vfdmodeCaption";
            this.lbl_vfdmodeCaption.Size = new Size(143, 13);
            this.lbl_vfdmodeCaption.TabIndex = 73;
            this.lbl_vfdmodeCaption.Text = "VFD Mode:";
            // 
            // lbl_vatnoCaption
            // 
            this.lbl_vatnoCaption.AutoSize = true;
            this.lbl_vatnoCaption.Location = new Point(100, 288);
            this.lbl_vatnoCaption.Name = "lbl_vatnoCaption";
            this.lbl_vatnoCaption.Size = new Size(66, 13);
            this.lbl_vatnoCaption.TabIndex = 73;
            this.lbl_vatnoCaption.Text = "VAT Number:";
            // 
            // lbl_DeviceMode
            // 
            this.lbl_DeviceMode.AutoSize = true;
            this.lbl_DeviceMode.Location = new Point(185, 218);
            this.lbl_DeviceMode.Name = "lbl_DeviceMode";
            this.lbl_DeviceMode.Size = new Size(10, 13);
            this.lbl_DeviceMode.TabIndex = 72;
            this.lbl_DeviceMode.Text = "-";
            // 
            // lbl_FiscalOpenLocally
            // 
            this.lbl_FiscalOpenLocally.AutoSize = true;
            this.lbl_FiscalOpenLocally.Location = new Point(185, 195);
            this.lbl_FiscalOpenLocally.Name = "lbl_FiscalOpenLocally";
            this.lbl_FiscalOpenLocally.Size = new Size(10, 13);
            this.lbl_FiscalOpenLocally.TabIndex = 71;
            this.lbl_FiscalOpenLocally.Text = "-";
            // 
            // lbl_FiscalCloseTime
            // 
            this.lbl_FiscalCloseTime.AutoSize = true;
            this.lbl_FiscalCloseTime.Location = new Point(185, 172);
            this.lbl_FiscalCloseTime.Name = "lbl_FiscalCloseTime";
            this.lbl_FiscalCloseTime.Size = new Size(10, 13);
            this.lbl_FiscalCloseTime.TabIndex = 70;
            this.lbl_FiscalCloseTime.Text = "-";
            // 
            // lbl_fiscalopendate
            // 
            this.lbl_fiscalopendate.AutoSize = true;
            this.lbl_fiscalopendate.Location = new Point(185, 149);
            this.lbl_fiscalopendate.Name = "lbl_fiscalopendate";
            this.lbl_fiscalopendate.Size = new Size(10, 13);
            this.lbl_fiscalopendate.TabIndex = 69;
            this.lbl_fiscalopendate.Text = "-";
            // 
            // gb_FiscalDayStatus
            // 
            this.gb_FiscalDayStatus.AutoSize = true;
            this.gb_FiscalDayStatus.Location = new Point(185, 125);
            this.gb_FiscalDayStatus.Name = "gb_FiscalDayStatus";
            this.gb_FiscalDayStatus.Size = new Size(10, 13);
            this.gb_FiscalDayStatus.TabIndex = 68;
            this.gb_FiscalDayStatus.Text = "-";
            // 
            // lbl_fiscalday
            // 
            this.lbl_fiscalday.AutoSize = true;
            this.lbl_fiscalday.Location = new Point(185, 100);
            this.lbl_fiscalday.Name = "lbl_fiscalday";
            this.lbl_fiscalday.Size = new Size(10, 13);
            this.lbl_fiscalday.TabIndex = 67;
            this.lbl_fiscalday.Text = "-";
            // 
            // lbl_deviceserial
            // 
            this.lbl_deviceserial.AutoSize = true;
            this.lbl_deviceserial.Location = new Point(185, 76);
            this.lbl_deviceserial.Name = "lbl_deviceserial";
            this.lbl_deviceserial.Size = new Size(10, 13);
            this.lbl_deviceserial.TabIndex = 66;
            this.lbl_deviceserial.Text = "-";
            // 
            // lbl_DeviceId
            // 
            this.lbl_DeviceId.AutoSize = true;
            this.lbl_DeviceId.Location = new Point(185, 52);
            this.lbl_DeviceId.Name = "lbl_DeviceId";
            this.lbl_DeviceId.Size = new Size(10, 13);
            this.lbl_DeviceId.TabIndex = 65;
            this.lbl_DeviceId.Text = "-";
            // 
            // lbl_deviceserialCaption
            // 
            this.lbl_deviceserialCaption.AutoSize = true;
            this.lbl_deviceserialCaption.Location = new Point(93, 76);
            this.lbl_deviceserialCaption.Name = "lbl_deviceserialCaption";
            this.lbl_deviceserialCaption.Size = new Size(73, 13);
            this.lbl_deviceserialCaption.TabIndex = 64;
            this.lbl_deviceserialCaption.Text = "Device Serial:";
            // 
            // lbl_DeviceModeCaption
            // 
            this.lbl_DeviceModeCaption.AutoSize = true;
            this.lbl_DeviceModeCaption.Location = new Point(56, 218);
            this.lbl_DeviceModeCaption.Name = "lbl_DeviceModeCaption";
            this.lbl_DeviceModeCaption.Size = new Size(110, 13);
            this.lbl_DeviceModeCaption.TabIndex = 63;
            this.lbl_DeviceModeCaption.Text = "Device Online Mode:";
            // 
            // lbl_FiscalOpenLocallyCaption
            // 
            this.lbl_FiscalOpenLocallyCaption.AutoSize = true;
            this.lbl_FiscalOpenLocallyCaption.Location = new Point(24, 195);
            this.lbl_FiscalOpenLocallyCaption.Name = "lbl_FiscalOpenLocallyCaption";
            this.lbl_FiscalOpenLocallyCaption.Size = new Size(142, 13);
            this.lbl_FiscalOpenLocallyCaption.TabIndex = 63;
            this.lbl_FiscalOpenLocallyCaption.Text = "Fiscal Day Opened By:";
            // 
            // lbl_FiscalCloseTimeCaption
            // 
            this.lbl_FiscalCloseTimeCaption.AutoSize = true;
            this.lbl_FiscalCloseTimeCaption.Location = new Point(15, 172);
            this.lbl_FiscalCloseTimeCaption.Name = "lbl_FiscalCloseTimeCaption";
            this.lbl_FiscalCloseTimeCaption.Size = new Size(151, 13);
            this.lbl_FiscalCloseTimeCaption.TabIndex = 63;
            this.lbl_FiscalCloseTimeCaption.Text = "Fiscal Day Close Time:";
            // 
            // lbl_fiscalopendateCaption
            // 
            this.lbl_fiscalopendateCaption.AutoSize = true;
            this.lbl_fiscalopendateCaption.Location = new Point(44, 149);
            this.lbl_fiscalopendateCaption.Name = "lbl_fiscalopendateCaption";
            this.lbl_fiscalopendateCaption.Size = new Size(122, 13);
            this.lbl_fiscalopendateCaption.TabIndex = 63;
            this.lbl_fiscalopendateCaption.Text = "Fiscal Day Open Date:";
            // 
            // lbl_FiscalDayStatusCaption
            // 
            this.lbl_FiscalDayStatusCaption.AutoSize = true;
            this.lbl_FiscalDayStatusCaption.Location = new Point(67, 125);
            this.lbl_FiscalDayStatusCaption.Name = "lbl_FiscalDayStatusCaption";
            this.lbl_FiscalDayStatusCaption.Size = new Size(99, 13);
            this.lbl_FiscalDayStatusCaption.TabIndex = 63;
            this.lbl_FiscalDayStatusCaption.Text = "Fiscal Day Status:";
            // 
            // lbl_fiscaldayCaption
            // 
            this.lbl_fiscaldayCaption.AutoSize = true;
            this.lbl_fiscaldayCaption.Location = new Point(70, 100);
            this.lbl_fiscaldayCaption.Name = "lbl_fiscaldayCaption";
            this.lbl_fiscaldayCaption.Size = new Size(96, 13);
            this.lbl_fiscaldayCaption.TabIndex = 63;
            this.lbl_fiscaldayCaption.Text = "Fiscal Day Number:";
            // 
            // lbl_DeviceIdCaption
            // 
            this.lbl_DeviceIdCaption.AutoSize = true;
            this.lbl_DeviceIdCaption.Location = new Point(108, 52);
            this.lbl_DeviceIdCaption.Name = "lbl_DeviceIdCaption";
            this.lbl_DeviceIdCaption.Size = new Size(58, 13);
            this.lbl_DeviceIdCaption.TabIndex = 63;
            this.lbl_DeviceIdCaption.Text = "Device ID:";
            // 
            // picWaitButton
            // 
            this.picWaitButton.BorderStyle = BorderStyle.FixedSingle;
            this.picWaitButton.Image = ImageResources.GetWaitImage();
            this.picWaitButton.Location = new Point(282, 149);
            this.picWaitButton.Name = "picWaitButton";
            this.picWaitButton.Size = new Size(198, 90);
            this.picWaitButton.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picWaitButton.TabIndex = 62;
            this.picWaitButton.TabStop = false;
            // 
            // bgwProgress
            // 
            this.bgwProgress.DoWork += new DoWorkEventHandler(this.bgwProgress_DoWork);
            this.bgwProgress.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwProgress_RunWorkerCompleted);
            // 
            // ZimraOperations
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(198, 198, 198);
            this.ClientSize = new Size(796, 531);
            this.Controls.Add(this.pnl_main);
            this.Controls.Add(this.lbl_header);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZimraOperations";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ZimraOperations";
            this.pnl_main.ResumeLayout(false);
            this.pnl_main.PerformLayout();
            this.flp_buttons.ResumeLayout(false);
            ((ISupportInitialize)(this.picWaitButton)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
    #endregion
}
