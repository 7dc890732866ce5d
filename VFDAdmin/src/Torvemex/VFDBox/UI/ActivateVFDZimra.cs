/*
 * Collects a ZIMRA client's business TIN, phone number, verification code, name, email, device
 * serial number and device id, then registers the client on a background worker. The Activate
 * click loads the configuration, checks the required fields, locks the inputs and passes the seven
 * values as one string array to WorkerZimraClient_DoWork. The worker calls
 * VfdOperations.RegisterZimraClient, through a proxy when the configuration enables one. On
 * success it creates the business directory and stores the returned certificate, private key and
 * any HTTPS certificate in the driver meta store, keyed by the trimmed TIN. RunWorkerCompleted
 * unlocks the form and closes it when the worker has set isDataSaved.
 */
#region Namespace Declaration

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.VFDOperationManager;
using VFD.DBManager;

#endregion

namespace Torvemex.VFDBox.UI
{
    /// <summary>
    /// Form which is used to activate a ZIMRA client
    /// </summary>
    public class ActivateVFDZimra : BaseForm
    {
        #region Declarations

        /// <summary>
        /// Configuration that is reloaded on every Activate click and read by the worker for its
        /// proxy settings; it is null until the first click.
        /// </summary>
        private DriverAFileConfiguration _driverAFileConfig;
        private IContainer components;
        private Label lblTitle;
        private Panel pnlMain;
        private Button btnVerifyZimraClient;
        private PictureBox PbLogo;
        private Button btnActivate;
        private Label lblClientEmailId;
        private TextBox txtClientEmailId;
        private Label lblClientName;
        private TextBox txtClientName;
        private Label lblHeader;
        private Label lblVerificationCode;
        private Label lblClientBusinessTin;
        private TextBox txtVerificationCode;
        private TextBox txtClientBusinessTin;
        private Label lblDeviceId;
        private TextBox txtDeviceId;
        private Label lblDeviceSerialNumber;
        private TextBox txtDeviceSerialNumber;
        /// <summary>
        /// DoWork runs off the UI thread, and RunWorkerCompleted runs once the work ends; both
        /// handlers are attached in InitializeComponent.
        /// </summary>
        private BackgroundWorker workerZimraClient;
        private Label lblPhoneNumberHint;
        private TextBox txtClientPhoneNumber;
        private Label lblClientPhoneNumber;
        #endregion Declarations
        #region Constructor Definition

        /// <summary>
        /// Initializes a new instance of ActivateVFDZimra class
        /// </summary>
        public ActivateVFDZimra()
        {
            // PbLogo is created inside InitializeComponent, so this call must come before the Hide
            // call below.
            InitializeComponent();
            // The loading image stays hidden until a registration starts.
            PbLogo.Hide();
        }

        #endregion Constructor Definition

        #region Events

        /// <summary>
        /// Event handler for Activate button click event.
        /// It will register the ZIMRA client in the background.
        /// </summary>
        /// <param name="sender">Control whose event triggered this function.</param>
        /// <param name="args">Event arguments.</param>
        void IssueZimraClientVerificationCode_Click(object sender, EventArgs args)
        {
            // This must run before RunWorkerAsync, because DoWork reads _driverAFileConfig.Config
            // without checking it. If either value were null, the exception would reach
            // RunWorkerCompleted as args.Error.
            GetConfigInfo();
            //Before issuing verification code will have to take data from user 
            if (CheckForNullFields())
            {
                // The inputs are locked so their values can't change while registration runs.
                // RunWorkerCompleted re-enables this same set of controls.
                btnActivate.Enabled = false;
                btnVerifyZimraClient.Enabled = false;
                txtVerificationCode.Enabled = false;
                txtClientPhoneNumber.Enabled = false;
                txtClientName.Enabled = false;
                txtClientBusinessTin.Enabled = false;
                txtClientEmailId.Enabled = false;
                txtDeviceSerialNumber.Enabled = false;
                txtDeviceId.Enabled=false;
                // Hiding the control box stops the user from closing the form mid-registration; it
                // is restored when the worker completes.
                ControlBox = false;
                PbLogo.Show();
                // DoWork reads these values by position: 0 is the verification code, 1 the phone
                // number, 2 the TIN, 3 the name, 4 the email, 5 the serial number and 6 the device
                // id. The values are passed untrimmed.
                workerZimraClient.RunWorkerAsync(new string[] { txtVerificationCode.Text, txtClientPhoneNumber.Text, txtClientBusinessTin.Text, txtClientName.Text, txtClientEmailId.Text, txtDeviceSerialNumber.Text, txtDeviceId.Text });
            }
        }

        /// <summary>
        /// Retrieves config
        /// </summary>
        private void GetConfigInfo()
        {
            _driverAFileConfig = Global.ReadConfigSettings();
        }
        /// <summary>
        /// Event handler for Close button click event.
        /// </summary>
        /// <param name="sender">Control whose event triggered this function.</param>
        /// <param name="args">Event arguments.</param>
        void CloseZimra_Click(object sender, EventArgs args)
        {
            // Attached to btnVerifyZimraClient's click, so that button closes the form without
            // registering anything.
            Close();
        }
        #endregion Events
        /// <summary>
        /// Checks for null fields in UI
        /// </summary>
        private bool CheckForNullFields()
        {
            // The checks run in this order, and the first empty field shows its own message and
            // returns false. Text that is only whitespace counts as empty. The phone number is not
            // among the checked fields, so it may be blank.
            bool isSuccess = false;
            if (string.IsNullOrWhiteSpace(txtClientBusinessTin.Text.Trim()))
            {
                MessageBox.Show(StringConstants.ZimraClientBusinessTinRequired);
                return isSuccess;
            }
            if (string.IsNullOrWhiteSpace(txtVerificationCode.Text.Trim()))
            {
                MessageBox.Show(StringConstants.ZimraClientVerificationCodeRequired);
                return isSuccess;
            }
            if (string.IsNullOrWhiteSpace(txtClientName.Text.Trim()))
            {
                MessageBox.Show(StringConstants.ZimraClientNameRequired);
                return isSuccess;
            }
            if (string.IsNullOrWhiteSpace(txtClientEmailId.Text.Trim()))
            {
                MessageBox.Show(StringConstants.ZimraClientEmailIdRequired);
                return isSuccess;
            }
            if (string.IsNullOrWhiteSpace(txtDeviceSerialNumber.Text.Trim()))
            {
                MessageBox.Show(StringConstants.ZimraClientDeviceSerialNumberRequired);
                return isSuccess;
            }
            if (string.IsNullOrWhiteSpace(txtDeviceId.Text.Trim()))
            {
                MessageBox.Show(StringConstants.ZimraClientDeviceIdRequired);
                return isSuccess;
            }
            return true;
        }
        /// <summary>
        /// Check if duplicate BusinessTIN is done or not
        /// </summary>
        /// <param name="businessTin">The businessTIN</param>
        /// <returns>true if duplicate exists false otherwise</returns>
        private bool CheckForDuplicateBusinessTin(string businessTin)
        {
            // Any exception from the lookup is logged and the method returns false, the same
            // result as "no duplicate".
            bool isDuplicateExists = false;
            try
            {
                ManageVFDMaster manageVFD = new ManageVFDMaster();
                if (manageVFD.CheckForDuplicateBusinessTIN(businessTin))
                {
                    isDuplicateExists = true;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(StringConstants.ZimraClientException + ex.Message);
            }
            return isDuplicateExists;
        }
        /// <summary>
        /// Event handler that checks for key press events of textbox Verification Code.
        /// </summary>
        /// <param name="sender">Control whose event triggered this function.</param>
        /// <param name="e">Event argument.</param>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only digits and control characters such as Backspace. This handler is
            // attached only to txtVerificationCode's KeyPress, and it filters keystrokes, not
            // pasted text.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Event handler for background thread for registering a ZimraClient
        /// </summary>
        /// <param name="sender">Control whose event triggered this function.</param>
        /// <param name="args">Event arguments.</param>
        void WorkerZimraClient_DoWork(object sender, DoWorkEventArgs args)
        {
            string proxyAddress=string.Empty;
            string proxyUsername=string.Empty;
            string proxyPassword=string.Empty;
            // The proxy values are used only when the flag is exactly 1; otherwise empty strings
            // are passed to RegisterZimraClient.
            if (_driverAFileConfig.Config.IsProxyEnable == 1)
            {
                proxyAddress = _driverAFileConfig.Config.ProxyAddress;
                proxyUsername = _driverAFileConfig.Config.ProxyUserName;
                proxyPassword = _driverAFileConfig.Config.ProxyPasscode;
            }
            string[] fields = (string[])args.Argument;
            int verificationCodeValue = 0;
            // The code must fit in an int. For example, "9999999999" is larger than 2147483647, so
            // parsing fails, as it does for empty text. In that case the method returns without
            // setting isDataSaved.
            if (int.TryParse(fields[0], out verificationCodeValue) == false)
            {
                MessageBox.Show(StringConstants.ZimraClientVerificationCodeInCorrect);
                return;
            }
            string message;
            string certificate;
            string privateKey;
            string httpsCertificate;
            VfdOperations vfdOperations = new VfdOperations();
            // The TIN is passed untrimmed here but trimmed for every storage step below. The
            // message output is only read on the failure path.
            if (vfdOperations.RegisterZimraClient(fields[1], fields[2], verificationCodeValue, fields[3], fields[4], fields[5], fields[6], proxyAddress, proxyUsername, proxyPassword, out message, out certificate, out privateKey, out httpsCertificate))
            {
                #region Certificate and private key saved in buisness DB and meta DB
                // Storage happens only when the business directory for the trimmed TIN can be
                // created. Otherwise an error is shown and isDataSaved stays false, so the form
                // remains open for another try.
                if (Global.CreateBuisnessDirectoryReady(fields[2].Trim())) //Creation of new VFD_ready directory
                {
                    long returnValue = 0;
                    ManageDriverMetaBase metaBase = new ManageDriverMetaBase();
                    // Each save is judged first by returnValue and then by isSuccess. A nonzero
                    // returnValue is appended to the error text, while returnValue 0 with
                    // isSuccess false shows the plain save error.
                    bool isSuccess = metaBase.SetValuesForDriverMeta(fields[2].Trim(), Global.CertificateKeyName, certificate, out returnValue);//Storing new certificate in DB
                    // Once the directory exists, every outcome below, including a failed save,
                    // sets isDataSaved to true. The form therefore closes after the message.
                    if (returnValue == 0)
                    {
                        if (isSuccess)
                        {
                            // The private key is saved only after the certificate has been stored
                            // successfully, so a failure stops the chain before any later saves.
                            isSuccess = metaBase.SetValuesForDriverMeta(fields[2].Trim(), Global.PrivateKeyKeyName, privateKey, out returnValue);//Storing new private key in DB
                            if (returnValue == 0)
                            {
                                if (isSuccess)
                                {

                                    //Storing the https certificate in DB when one was returned
                                    if (!string.IsNullOrEmpty(httpsCertificate))
                                    {
                                        // The HTTPS certificate is optional. It is stored only
                                        // when the service returned one; otherwise the success
                                        // message at the end of this branch is shown straight
                                        // away.
                                        isSuccess = metaBase.SetValuesForDriverMeta(fields[2].Trim(), StringConstants.HttpsCertificate, httpsCertificate, out returnValue);
                                        if (returnValue == 0)
                                        {
                                            if (isSuccess)
                                            {
                                                MessageBox.Show(StringConstants.ZimraClientRegistrationSuccess);
                                                isDataSaved = true;
                                                return;
                                            }
                                            MessageBox.Show(StringConstants.ZimraClientHttpsSaveError);
                                            isDataSaved = true;
                                            return;
                                        }
                                        MessageBox.Show(StringConstants.ZimraClientHttpsSaveErrorErrorCode + returnValue);
                                        isDataSaved = true;
                                        return;
                                    }
                                    MessageBox.Show(StringConstants.ZimraClientRegistrationSuccess);
                                    isDataSaved = true;
                                    return;
                                }
                                MessageBox.Show(StringConstants.ZimraClientRegistrationPrivateKeySaveError);
                                isDataSaved = true;
                                return;
                            }
                            MessageBox.Show(StringConstants.ZimraClientRegistrationPrivateKeySaveErrorErrorCode + returnValue);
                            isDataSaved = true;
                            return;
                        }
                        MessageBox.Show(StringConstants.ZimraClientRegistrationServerCertificateSaveError);
                        isDataSaved = true;
                        return;
                    }
                    MessageBox.Show(StringConstants.ZimraClientRegistrationServerCertificateSaveErrorErrorCode + returnValue);
                    isDataSaved = true;
                    return;
                }
                MessageBox.Show(StringConstants.ZimraClientRegistrationBuisnessDirectoryCreateError + fields[2].Trim(), StringConstants.ZimraClienRegistrationErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isDataSaved = false;
                return;
                #endregion Certificate and private key saved in buisness DB and meta DB
            }
            // A failure message from the service is shown as-is when one is present; otherwise a
            // generic message is shown.
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, StringConstants.ZimraClienRegistrationErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isDataSaved = false;
                return;
            }
            MessageBox.Show(StringConstants.InformationUnableToProcess, StringConstants.ZimraClienRegistrationErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            isDataSaved = false;
        }
        /// <summary>
        /// Event handler for background thread after it completes its process
        /// </summary>
        /// <param name="sender">Control whose event triggered this function.</param>
        /// <param name="args">Event arguments.</param>
        void WorkerZimraClient_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            // Runs after DoWork returns, whether it succeeded, failed or threw, and undoes the
            // locking done in the Activate click.
            btnActivate.Enabled = true;
            btnVerifyZimraClient.Enabled = true;
            txtVerificationCode.Enabled = true;
            txtClientPhoneNumber.Enabled = true;
            txtClientName.Enabled = true;
            ControlBox = true;
            txtClientBusinessTin.Enabled = true;
            txtClientEmailId.Enabled = true;
            txtDeviceSerialNumber.Enabled = true;
            txtDeviceId.Enabled = true;
            PbLogo.Hide();
            // An exception thrown inside DoWork arrives here rather than crashing the worker
            // thread, and its message is shown to the user.
            if (args.Error != null)
            {
                MessageBox.Show(args.Error.Message, StringConstants.ZimraClienRegistrationErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The form closes only when the worker reported that data was saved. After a failure
            // it stays open with the entered values kept.
            if (isDataSaved)
            {
                Close();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If true, release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components. It is disposed only on an explicit
            // Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new Label();
            pnlMain = new Panel();
            lblPhoneNumberHint = new Label();
            txtClientPhoneNumber = new TextBox();
            lblClientPhoneNumber = new Label();
            btnVerifyZimraClient = new Button();
            btnActivate = new Button();
            lblDeviceId = new Label();
            lblClientEmailId = new Label();
            txtDeviceId = new TextBox();
            txtClientEmailId = new TextBox();
            lblDeviceSerialNumber = new Label();
            lblClientName = new Label();
            txtDeviceSerialNumber = new TextBox();
            txtClientName = new TextBox();
            lblHeader = new Label();
            lblVerificationCode = new Label();
            lblClientBusinessTin = new Label();
            txtVerificationCode = new TextBox();
            txtClientBusinessTin = new TextBox();
            workerZimraClient = new BackgroundWorker();
            PbLogo = new PictureBox();
            pnlMain.SuspendLayout();
            ((ISupportInitialize)PbLogo).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.Black;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.FlatStyle = FlatStyle.Flat;
            lblTitle.Font = new Font(DefaultFont.FontFamily, 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(389, 44);
            lblTitle.TabIndex = 15;
            lblTitle.Text = StringConstants.ZimraActivationTitle;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(lblPhoneNumberHint);
            pnlMain.Controls.Add(txtClientPhoneNumber);
            pnlMain.Controls.Add(lblClientPhoneNumber);
            pnlMain.Controls.Add(btnVerifyZimraClient);
            pnlMain.Controls.Add(PbLogo);
            pnlMain.Controls.Add(btnActivate);
            pnlMain.Controls.Add(lblDeviceId);
            pnlMain.Controls.Add(lblClientEmailId);
            pnlMain.Controls.Add(txtDeviceId);
            pnlMain.Controls.Add(txtClientEmailId);
            pnlMain.Controls.Add(lblDeviceSerialNumber);
            pnlMain.Controls.Add(lblClientName);
            pnlMain.Controls.Add(txtDeviceSerialNumber);
            pnlMain.Controls.Add(txtClientName);
            pnlMain.Controls.Add(lblHeader);
            pnlMain.Controls.Add(lblVerificationCode);
            pnlMain.Controls.Add(lblClientBusinessTin);
            pnlMain.Controls.Add(txtVerificationCode);
            pnlMain.Controls.Add(txtClientBusinessTin);
            pnlMain.Location = new Point(12, 47);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(365, 293);
            pnlMain.TabIndex = 16;
            // 
            // lblPhoneNumberHint
            // 
            lblPhoneNumberHint.AutoSize = true;
            lblPhoneNumberHint.Font = new Font(DefaultFont.FontFamily, 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPhoneNumberHint.Location = new Point(181, 86);
            lblPhoneNumberHint.Name = "lblPhoneNumberHint";
            lblPhoneNumberHint.Size = new Size(153, 12);
            lblPhoneNumberHint.TabIndex = 21;
            lblPhoneNumberHint.Text = StringConstants.ZimraClientPhoneNumberHint;
            // 
            // txtClientPhoneNumber
            // 
            txtClientPhoneNumber.Location = new Point(133, 65);
            txtClientPhoneNumber.Name = "txtClientPhoneNumber";
            txtClientPhoneNumber.Size = new Size(200, 20);
            txtClientPhoneNumber.TabIndex = 1;
            // 
            // lblClientPhoneNumber
            // 
            lblClientPhoneNumber.AutoSize = true;
            lblClientPhoneNumber.Location = new Point(40, 67);
            lblClientPhoneNumber.Name = "lblClientPhoneNumber";
            lblClientPhoneNumber.Size = new Size(84, 13);
            lblClientPhoneNumber.TabIndex = 20;
            lblClientPhoneNumber.Text = StringConstants.ZimraClientPhoneNumberLabel;
            // 
            // btnVerifyZimraClient
            // 
            btnVerifyZimraClient.BackColor = Color.FromArgb(2, 168, 243);
            btnVerifyZimraClient.FlatAppearance.BorderSize = 0;
            btnVerifyZimraClient.FlatStyle = FlatStyle.Flat;
            btnVerifyZimraClient.Font = new Font(DefaultFont.FontFamily, 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnVerifyZimraClient.ForeColor = Color.White;
            btnVerifyZimraClient.Location = new Point(201, 247);
            btnVerifyZimraClient.Name = "btnVerifyZimraClient";
            btnVerifyZimraClient.Size = new Size(105, 35);
            btnVerifyZimraClient.TabIndex = 8;
            btnVerifyZimraClient.Text = StringConstants.ZimraCloseButtonText;
            btnVerifyZimraClient.UseVisualStyleBackColor = false;
            btnVerifyZimraClient.Click += new EventHandler(CloseZimra_Click);
            // 
            // btnActivate
            // 
            btnActivate.BackColor = Color.FromArgb(2, 168, 243);
            btnActivate.FlatAppearance.BorderSize = 0;
            btnActivate.FlatStyle = FlatStyle.Flat;
            btnActivate.Font = new Font(DefaultFont.FontFamily, 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnActivate.ForeColor = Color.White;
            btnActivate.Location = new Point(54, 247);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new Size(105, 35);
            btnActivate.TabIndex = 7;
            btnActivate.Text = StringConstants.ZimraActivateButtonText;
            btnActivate.UseVisualStyleBackColor = false;
            btnActivate.Click += new EventHandler(IssueZimraClientVerificationCode_Click);
            // 
            // lblDeviceId
            // 
            lblDeviceId.AutoSize = true;
            lblDeviceId.Location = new Point(52, 213);
            lblDeviceId.Name = "lblDeviceId";
            lblDeviceId.Size = new Size(75, 13);
            lblDeviceId.TabIndex = 16;
            lblDeviceId.Text = StringConstants.ZimraDeviceIdLabel;
            lblDeviceId.TextAlign = ContentAlignment.BottomRight;
            // 
            // lblClientEmailId
            // 
            lblClientEmailId.AutoSize = true;
            lblClientEmailId.Location = new Point(16, 159);
            lblClientEmailId.Name = "lblClientEmailId";
            lblClientEmailId.Size = new Size(111, 13);
            lblClientEmailId.TabIndex = 16;
            lblClientEmailId.Text = StringConstants.ZimraClientEmailIdLabel;
            // 
            // txtDeviceId
            // 
            txtDeviceId.Location = new Point(133, 210);
            txtDeviceId.Name = "txtDeviceId";
            txtDeviceId.Size = new Size(200, 20);
            txtDeviceId.TabIndex = 6;
            // 
            // txtClientEmailId
            // 
            txtClientEmailId.Location = new Point(133, 156);
            txtClientEmailId.Name = "txtClientEmailId";
            txtClientEmailId.Size = new Size(200, 20);
            txtClientEmailId.TabIndex = 4;
            // 
            // lblDeviceSerialNumber
            // 
            lblDeviceSerialNumber.AutoSize = true;
            lblDeviceSerialNumber.Location = new Point(57, 187);
            lblDeviceSerialNumber.Name = "lblDeviceSerialNumber";
            lblDeviceSerialNumber.Size = new Size(70, 13);
            lblDeviceSerialNumber.TabIndex = 16;
            lblDeviceSerialNumber.Text = StringConstants.ZimraDeviceSerialNumberLabel;
            // 
            // lblClientName
            // 
            lblClientName.AutoSize = true;
            lblClientName.Location = new Point(23, 132);
            lblClientName.Name = "lblClientName";
            lblClientName.Size = new Size(104, 13);
            lblClientName.TabIndex = 16;
            lblClientName.Text = StringConstants.ZimraClientNameLabel;
            // 
            // txtDeviceSerialNumber
            // 
            txtDeviceSerialNumber.Location = new Point(133, 184);
            txtDeviceSerialNumber.Name = "txtDeviceSerialNumber";
            txtDeviceSerialNumber.Size = new Size(200, 20);
            txtDeviceSerialNumber.TabIndex = 5;
            // 
            // txtClientName
            // 
            txtClientName.Location = new Point(133, 129);
            txtClientName.Name = "txtClientName";
            txtClientName.Size = new Size(200, 20);
            txtClientName.TabIndex = 3;
            // 
            // lblHeader
            // 
            lblHeader.Font = new Font(DefaultFont.FontFamily, 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHeader.Location = new Point(26, 6);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(306, 29);
            lblHeader.TabIndex = 9;
            lblHeader.Text = StringConstants.ZimraActivationHeader;
            lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblVerificationCode
            // 
            lblVerificationCode.AutoSize = true;
            lblVerificationCode.Location = new Point(72, 104);
            lblVerificationCode.Name = "lblVerificationCode";
            lblVerificationCode.Size = new Size(55, 13);
            lblVerificationCode.TabIndex = 3;
            lblVerificationCode.Text = StringConstants.ZimraVerificationCodeLabel;
            // 
            // lblClientBusinessTin
            // 
            lblClientBusinessTin.AutoSize = true;
            lblClientBusinessTin.Location = new Point(57, 41);
            lblClientBusinessTin.Name = "lblClientBusinessTin";
            lblClientBusinessTin.Size = new Size(70, 13);
            lblClientBusinessTin.TabIndex = 3;
            lblClientBusinessTin.Text = StringConstants.ZimraClientBusinessTinLabel;
            // 
            // txtVerificationCode
            // 
            txtVerificationCode.Location = new Point(133, 101);
            txtVerificationCode.Name = "txtVerificationCode";
            txtVerificationCode.Size = new Size(200, 20);
            txtVerificationCode.TabIndex = 2;
            txtVerificationCode.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            // 
            // txtClientBusinessTin
            // 
            txtClientBusinessTin.Location = new Point(133, 38);
            txtClientBusinessTin.Name = "txtClientBusinessTin";
            txtClientBusinessTin.Size = new Size(200, 20);
            txtClientBusinessTin.TabIndex = 0;
            // 
            // workerZimraClient
            // 
            workerZimraClient.DoWork += new DoWorkEventHandler(WorkerZimraClient_DoWork);
            workerZimraClient.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerZimraClient_RunWorkerCompleted);
            // 
            // PbLogo
            // 
            PbLogo.BorderStyle = BorderStyle.FixedSingle;
            PbLogo.Image = ImageResources.GetLoadingImage();
            PbLogo.Location = new Point(109, 100);
            PbLogo.Name = "PbLogo";
            PbLogo.Size = new Size(150, 84);
            PbLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            PbLogo.TabIndex = 5;
            PbLogo.TabStop = false;
            // 
            // ActivateVFDZimra
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(198, 198, 198);
            ClientSize = new Size(389, 348);
            Controls.Add(pnlMain);
            Controls.Add(lblTitle);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivateVFDZimra";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ActivateVFDZimra";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ((ISupportInitialize)PbLogo).EndInit();
            ResumeLayout(false);
        }
    }
}
