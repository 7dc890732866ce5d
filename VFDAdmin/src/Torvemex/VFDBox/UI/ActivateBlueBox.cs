/*
 * Runs a dialog that activates or updates a business registration on the device service. Load and
 * each Activate click reload `deviceSettings`. The click then validates the inputs, locks the form
 * and starts `backgroundWorker1`. The worker checks the connection mode and asks the user to
 * confirm. It then calls `RegisterClient` and, on success, creates the business directory,
 * recording the outcome in `BaseForm.OperationSucceeded`. When the worker finishes, the completed
 * handler unlocks the form and closes it only if that flag is true. `isUpdate`, which only the
 * prefill constructors set, changes validation, the connection checks and the registration call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Common;
using VFD.DBManager;
using Torvemex.VFDBox.VFDOperationManager;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.UI
{
    public partial class ActivateBlueBox : BaseForm
    {
        /// <summary>
        /// True only when a prefill constructor built the form; it skips the confirmation prompts
        /// and the duplicate-TIN check, rejects the direct-device path, and is passed to
        /// `RegisterClient`.
        /// </summary>
        bool isUpdate = false;
        /// <summary>
        /// Set by the caller before showing the form and passed unchanged to `RegisterClient`.
        /// </summary>
        public bool isPrimaryRegistration = false;
        /// <summary>
        /// Shared between the UI thread, which reloads it on Load and on every Activate click, and
        /// the background worker, which reads it during registration.
        /// </summary>
        DriverAFileConfiguration deviceSettings;
        /// <summary>
        /// Whether the address box was editable when Activate was clicked; restored afterwards.
        /// </summary>
        bool addressEditable = true;

        public ActivateBlueBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefills from saved activation data and locks name and TIN; the address is locked only
        /// when it is non-blank, so a blank saved address can still be typed in.
        /// </summary>
        public ActivateBlueBox(ActivationInfo config)
        {
            InitializeComponent();
            isUpdate = true;
            txb_BusinessName.Text = config.businessName;
            txb_BusinessName.Enabled = false;
            txb_BusinessTin.Text = config.businessTin;
            txb_BusinessTin.Enabled = false;
            if (!String.IsNullOrEmpty(config.businessAddr) && !String.IsNullOrWhiteSpace(config.businessAddr))
            {
                TextBox_BusinessAddress.Text = config.businessAddr;
                TextBox_BusinessAddress.Enabled = false;
            }
            else
            {
                TextBox_BusinessAddress.Enabled = true;
            }
        }

        /// <summary>
        /// Same prefill rules as the `ActivationInfo` constructor, taking the three values
        /// directly.
        /// </summary>
        public ActivateBlueBox(string businessName, string businessTin, string businessAddr)
        {
            InitializeComponent();
            isUpdate = true;
            txb_BusinessName.Text = businessName;
            txb_BusinessName.Enabled = false;
            txb_BusinessTin.Text = businessTin;
            txb_BusinessTin.Enabled = false;
            if (!String.IsNullOrEmpty(businessAddr) && !String.IsNullOrWhiteSpace(businessAddr))
            {
                TextBox_BusinessAddress.Text = businessAddr;
                TextBox_BusinessAddress.Enabled = false;
            }
            else
            {
                TextBox_BusinessAddress.Enabled = true;
            }
        }

        /// <summary>
        /// Reloads the configuration every time it is called, so settings changed after the form
        /// loaded are used; always reports success.
        /// </summary>
        private bool LoadDeviceSettings()
        {
            deviceSettings = Global.ReadConfigSettings();
            return true;
        }

        /// <summary>
        /// Shows a message box owned by this form on the UI thread and returns the user's choice.
        /// </summary>
        private DialogResult ShowOwnedMessage(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            return (DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show(this, text, caption, buttons, icon)));
        }

        /// <summary>
        /// Controls are disabled and the close box is hidden before the worker starts, so the
        /// textbox values the worker reads cannot change and the form cannot be closed
        /// mid-registration; the disabled button also prevents a second `RunWorkerAsync` call while
        /// the worker is busy.
        /// </summary>
        private void save_BusinessCode_Click(object sender, EventArgs e)
        {
            if (LoadDeviceSettings())
            {
                if (ValidateControls())
                {
                    addressEditable = TextBox_BusinessAddress.Enabled;
                    cancelBtn.Enabled = false;
                    save_CompanyRecord.Enabled = false;
                    txb_BusinessName.Enabled = false;
                    txb_BusinessEmailID.Enabled = false;
                    
                    txb_BusinessTin.Enabled = false;
                    txb_BusinessPhoneNmr.Enabled = false;
                    TextBox_BusinessAddress.Enabled = false;
                    ControlBox = false;
                    pictureBox1.Show();
                    backgroundWorker1.RunWorkerAsync(new string[] { txb_BusinessName.Text.Trim(), TextBox_BusinessAddress.Text.Trim(), txb_BusinessTin.Text.Trim(), txb_BusinessEmailID.Text.Trim(), txb_BusinessPhoneNmr.Text.Trim() });
                }
            }
            else
            {
                MessageBox.Show(Resources.UnableToReadXMLSettings);
            }
        }

        /// <summary>
        /// Runs as the worker's `DoWork`; every early return skips registration, and the completed
        /// handler still runs afterwards.
        /// </summary>
        private void save_BusinessCode_BackgroundProcess(object sender, DoWorkEventArgs e)
        {
            VfdOperations registerCompany = new VfdOperations();
            string[] fields = (string[])e.Argument;

            long registrationResult;
            string proxyAddress = string.Empty;
            string proxyUserName = string.Empty;
            string proxyPassCode = string.Empty;
            // Proxy values are copied only when the flag equals 1; otherwise empty strings are
            // passed to `RegisterClient`.
            if (deviceSettings.Config.IsProxyEnable == 1) //1=Yes,0=No
            {
                proxyAddress = deviceSettings.Config.ProxyAddress;
                proxyUserName = deviceSettings.Config.ProxyUserName;
                proxyPassCode = deviceSettings.Config.ProxyPasscode;
            }
            string feedbackConfig = string.Empty;
            string feedbackDevIP = string.Empty;
            string feedbackDevPort = string.Empty;
            bool IsDeviceConnectedToLocalServer = false;
            _SerialPort deviceSerialPort = new _SerialPort();
            bool IsDeviceConnectedOnSerialPort = false;
            // Local-server mode: a new activation must be confirmed and needs both server IP and
            // port, while an update goes straight to building the feedback config.
            if (deviceSettings.Config.IsDeviceConnectedToLocalServer == 1)
            {
                if (!isUpdate)
                {
                    if (ShowOwnedMessage(Resources.RequestUserConfirmationToGetFeedback, Resources.RequestUserConfirmationToGetFeedbackCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (String.IsNullOrWhiteSpace(deviceSettings.Config.LocalServerIP))
                        {
                            ShowOwnedMessage(Resources.ConfigurationErrLocalServIPMandatory);
                            return;
                        }
                        else if (String.IsNullOrWhiteSpace(deviceSettings.Config.LocalServerPort))
                        {
                            ShowOwnedMessage(Resources.ConfigurationErrLocalServPortMandatory);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                IsDeviceConnectedToLocalServer = true;
                // Joins IP and port with a fixed separator, e.g. IP "host" and port "9000" give
                // "host#IESD_PORT#9000".
                feedbackConfig = deviceSettings.Config.LocalServerIP + "#IESD_PORT#" + deviceSettings.Config.LocalServerPort;
            }
            else // no local server; direct connection to device
            {
                // Direct-device mode is allowed only for a new activation; an update in this mode
                // shows `CannotChangeActivationDetails` and returns.
                if (!isUpdate)
                {
                    if (ShowOwnedMessage(Resources.RequestUserConfirmationDeviceIPPort, Resources.RequestUserConfirmationToGetFeedbackCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // A serial connection needs only a port name; a network connection needs
                        // both `DevAdd` and `DevPort`.
                        if (deviceSettings.Config.IsDeviceConnectedOnSerialPort == 1)
                        {
                            IsDeviceConnectedOnSerialPort = true;
                            if (string.IsNullOrEmpty(deviceSettings.Config.DeviceSerialPort.Name))
                            {
                                ShowOwnedMessage(Resources.ErrorDeviceSerialPortNotSelected);
                                return;
                            }
                        }
                        else
                        {
                            if (String.IsNullOrWhiteSpace(deviceSettings.Config.DevAdd))
                            {
                                ShowOwnedMessage(Resources.ConfigurationErrDeviceIPMandatory);
                                return;
                            }
                            else if (String.IsNullOrWhiteSpace(deviceSettings.Config.DevPort))
                            {
                                ShowOwnedMessage(Resources.ConfigurationErrDevicePortMandatory);
                                return;
                            }
                        }   
                        // Both the serial and network paths reach this point and copy `DevAdd` and
                        // `DevPort`.
                        feedbackDevIP = deviceSettings.Config.DevAdd;
                        feedbackDevPort = deviceSettings.Config.DevPort;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    ShowOwnedMessage(Resources.CannotChangeActivationDetails);
                    return;
                }
            }
            string jsonStr = string.Empty;
            string authToken="";
            // An empty string is sent when no token is configured.
            if(!String.IsNullOrEmpty(deviceSettings.Config.AuthToken))
            {
                authToken=deviceSettings.Config.AuthToken;
            }
            // Counts as success only when the call returns true and `registrationResult` is 0; a
            // true return with a non-zero code falls into the error branch.
            if (registerCompany.RegisterClient(fields[0], fields[1], fields[2], fields[3], fields[4],
                                               feedbackConfig, feedbackDevIP, feedbackDevPort, IsDeviceConnectedToLocalServer, IsDeviceConnectedOnSerialPort, deviceSettings.Config.DeviceSerialPort,
                                               proxyAddress, proxyUserName, proxyPassCode, isPrimaryRegistration, authToken, out registrationResult,out jsonStr,isUpdate) && registrationResult == 0)
            {
                // VFD is registered/updated, if the are able to create vfd business vehicles directory
                if (Global.CreateBuisnessDirectoryReady(fields[0]))
                {
                    ShowOwnedMessage(Resources.SuccessRegisterCompany );
                    BaseForm.OperationSucceeded = true;
                }
                else
                {
                    // Registration itself went through, but the missing directory makes the
                    // operation count as failed, so the form stays open.
                    ShowOwnedMessage(Resources.DefaultBusinessDirectoryCreationError + Environment.NewLine + fields[0], Resources.BusinessDirectoryCreationErrorCaption,MessageBoxButtons.OK, MessageBoxIcon.Error);
                    BaseForm.OperationSucceeded = false;
                }
            }
            else
            {
                // Error mapping: -9992 shows `DeviceConnectionError`, any other non-zero code
                // shows the service's JSON text if present, else the local text for that code; a
                // false return with code 0 shows the generic error.
                if (registrationResult != 0)
                {
                    if (registrationResult == -9992)
                    {
                        ShowOwnedMessage(Resources.DeviceConnectionError);
                        return;
                    }
                    else if (!String.IsNullOrEmpty(jsonStr))
                    {
                        ShowOwnedMessage(jsonStr);
                    }
                    else
                    {
                        ShowOwnedMessage(Global.GetValueofError(registrationResult));
                    }
                }
                else
                {
                    ShowOwnedMessage(Resources.ErrorRegisteringBusiness);
                }
            }
        }

        /// <summary>
        /// Restores the controls the click handler disabled; the dialog closes only if the worker
        /// set `OperationSucceeded` to true.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pictureBox1.Hide();
            cancelBtn.Enabled = true; 
            save_CompanyRecord.Enabled = true;
            txb_BusinessName.Enabled = !isUpdate;
            txb_BusinessEmailID.Enabled = deviceSettings.Config.IsDeviceConnectedToLocalServer != 1;
          
            txb_BusinessTin.Enabled = !isUpdate;
            txb_BusinessPhoneNmr.Enabled = true;
            TextBox_BusinessAddress.Enabled = addressEditable;
            ControlBox = true;
            if (e.Error != null)
            {
                VFDLogger.LogErrorMessage(Resources.ErrorRegisteringBusiness + e.Error.Message);
                MessageBox.Show(this, Resources.ErrorRegisteringBusiness + Environment.NewLine + e.Error.Message);
            }
            if (BaseForm.OperationSucceeded)
            {
                Close();
            }
        }

        /// <summary>
        /// In local-server mode the email box is disabled, matching `ValidateControls`, which
        /// requires an email only when no local server is used.
        /// </summary>
        private void save_BusinessCode_Load(object sender, EventArgs e)
        {
            pictureBox1.Hide();
            if (LoadDeviceSettings())
            {
                if (deviceSettings.Config.IsDeviceConnectedToLocalServer == 1)
                {
                    txb_BusinessEmailID.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show(Resources.UnableToReadXMLSettings);
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with one message: name, TIN,
        /// address, then email (only without a local server), then TIN format, and finally any
        /// existing registration record.
        /// </summary>
        private bool ValidateControls()
        {
            bool returnValue = false;
            if (String.IsNullOrWhiteSpace(txb_BusinessName.Text.Trim()))
            {
                MessageBox.Show(Resources.ValidationErrBusinessNameEmptyTxt);
                return returnValue;
            }
            else if (String.IsNullOrWhiteSpace(txb_BusinessTin.Text.Trim()))
            {
                MessageBox.Show(Resources.ValidationErrBusinessTinEmptyTxt);
                return returnValue;
            }
            else if (String.IsNullOrWhiteSpace(TextBox_BusinessAddress.Text.Trim()))
            {
                MessageBox.Show(Resources.ValidationErrBusinessAddressEmptyTxt);
                return returnValue;
            }
            else if(deviceSettings.Config.IsDeviceConnectedToLocalServer == 0 && String.IsNullOrWhiteSpace(txb_BusinessEmailID.Text.Trim()))
            {
                MessageBox.Show(Resources.ValidationErrBusinessEmailEmptyTxt);
                return returnValue;
            }
            else if (!ValidateTinFormat(txb_BusinessTin.Text.Trim()))
            {
                MessageBox.Show(Resources.ValidationErrBusinessTinFormat);
                return returnValue;
            }

            // Check if a record is already inserted
            VFDMaster vm = new VFDMaster();
            // An existing record blocks activation in all but one case: local-server mode, where
            // the TIN differs (or this is an update) and `IsRegisteredOnLocalServer` is "0".
            if (ISVFDMasterExists(out vm))
            { 
                // Based on Feed back server setting
                if ( deviceSettings.Config.IsDeviceConnectedToLocalServer == 1)
                {
                    if (!isUpdate && txb_BusinessTin.Text.Trim() == vm.BusinessTIN)
                    {
                        MessageBox.Show(Resources.ValidationErrorBusinessTINExist);
                        return returnValue;
                    }
                    else if (vm.IsRegisteredOnLocalServer != "0")
                    {
                        MessageBox.Show(Resources.ValidationErrorBusinessReRegistration);
                        return returnValue;
                    }
                }
                else
                {
                    MessageBox.Show(Resources.ValidationErrorBusinessReRegistrationFeedbackInternet);
                    return returnValue;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Requests records with arguments 0 and 1 and empty filter strings; any returned row
        /// counts as an existing registration, and the first row is handed back through `vm`.
        /// </summary>
        private bool ISVFDMasterExists(out VFDMaster vm)
        {
            bool rs = false;    

            vm = null;
            ManageVFDMaster mm = new ManageVFDMaster();
            int vfdCount = 0;
            List<VFDMaster> list = new List<VFDMaster>();
            list = mm.VFDList(0, 1, out vfdCount, string.Empty, string.Empty, string.Empty);
            if (list.Count > 0)
            {
                vm = list[0];
                rs = true;
            }
            return rs;
        }

        /// <summary>
        /// Returns false when no TIN formats are configured or when reading or checking them throws
        /// (the error is logged); true only when `ValidateTIN` accepts the string against the
        /// configured formats.
        /// </summary>
        private bool ValidateTinFormat(string str)
        {
            bool result = false;

            try
            {
                string[] tinFormats = Global.GetTINFormats();
                if (tinFormats != null && tinFormats.Length > 0)
                {
                   
                    if (Kernel.Common.ValidateTIN(tinFormats, str))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception err)
            {
                VFDLogger.LogErrorMessage(Resources.ValidationErrorCATCHBusinessTINFormat + err.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the duplicate check reports the TIN; an exception is logged and
        /// yields false.
        /// </summary>
        private bool CheckTINExistance(string tin)
        {
            bool blnResult = false;
            try
            {
                ManageVFDMaster vfdmaster = new ManageVFDMaster();

                if(vfdmaster.CheckForDuplicateBusinessTIN(tin))
                {
                    blnResult = true;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(Resources.BusinessTINCheckErrorException + ex.Message);
            }
            return blnResult;
        }

        /// <summary>
        /// True only when records exist but none are active, e.g. 2 records and 0 active gives
        /// true, 2 and 1 logs the active count and gives false, and 0 and 0 gives false without
        /// logging.
        /// </summary>
        private bool IsVMasterHasRecord()
        {
            bool result = false;

            try
            {
                ManageVFDMaster vfdmaster = new ManageVFDMaster();

                int TotActivatedVFD = 0;

                int vfdCount = vfdmaster.CountActivedVFD(out TotActivatedVFD);

                if (TotActivatedVFD == 0 && vfdCount > 0) // no active vfd: good for registration
                {
                    result = true;
                }
                else
                {
                    if (TotActivatedVFD != 0)
                    {
                        VFDLogger.LogErrorMessage(Resources.BusinessTINCheckTotActivatedVFDError + TotActivatedVFD);
                    }                    
                }
            }
            catch (Exception err)
            {
                VFDLogger.LogErrorMessage(Resources.BusinessTINCheckErrorException + err.Message);
            }
            return result;
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
