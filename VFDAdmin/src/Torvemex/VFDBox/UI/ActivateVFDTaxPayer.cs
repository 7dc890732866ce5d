/*
 * Runs a Windows Forms dialog that activates a device for a taxpayer. The user enters a TIN, EJ
 * password, email, business name, duty roaster and customer name. The Activate button validates
 * them, rejects a TIN that ManageVFDMaster already holds, copies the trimmed values into
 * registerFields and starts bgRegister. On the worker thread, LinkDevice signs the fields and
 * posts them to the server's link endpoint, and RegisterMaster stores the returned device record
 * and sets the shared BaseForm.dl flag. bgRegister_DoWork then creates the business directory,
 * inserts a VFDManager row, pulls offline QR codes, rates, taxes and HS codes, and writes the link
 * reply's counters. bgRegister_RunWorkerCompleted reads blnIsItOk to either close the form or
 * unlock the inputs again.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.VFDOperationManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using VFD.DBManager;
using VFD.GlobalCommon.v1_2;
using VFDClientCommon;

namespace Torvemex.VFDBox.UI
{
	public class ActivateVFDTaxPayer : BaseForm
	{
		/// <summary>
		/// Maps each localizable object (the form, its labels and buttons, and the CustomString
		/// messages) to its resource key; Global.LoadCulture receives the whole map in
		/// LoadLanguage.
		/// </summary>
		public Dictionary<object, string> LabelKeys;

		private DriverAFileConfiguration Driver_ConfigFiles;

		/// <summary>
		/// Maps each input text box to the caption that ValidateField puts in front of the
		/// mandatory-field message; filled once by RegisterControlCaptions.
		/// </summary>
		private Dictionary<Control, string> ManadatoryControlsArray = new Dictionary<Control, string>();

		/// <summary>
		/// Proxy settings stay empty unless bgRegister_DoWork finds IsProxyEnable equal to 1, and
		/// are passed to every VfdOperations sync call either way.
		/// </summary>
		private string strProxyAddress = string.Empty;

		private string strProxyUserName = string.Empty;

		private string strProxyPasscode = string.Empty;

		private Config config = new Config();

		private CustomString messageVFDResgistered;

		private CustomString messageVFDRegistered;

		private CustomString messageGreater;

		private CustomString captionMessage;

		private CustomString messagePleaseChange;

		private CustomString messageVFDCantSave;

		private CustomString messageVFDCantRegister;

		private CustomString messageHSCodeCantSynced;

		private CustomString messageVatRateCantSynced;

		private CustomString captionRegistrationFailed;

		private CustomString messageRecordnotInserted;

		private CustomString messageVFDCantBeRegistered;

		private CustomString captionBusinessName;

		private CustomString captionDutyRoaster;

		private CustomString captionTaxPayerTin;

		private CustomString captionCustomerName;

		private CustomString captionEJPassword;

		private CustomString captionEmail;

		private CustomString labelMandatory;

		private CustomString captionFieldMandatory;

		private string testBizTin;

		/// <summary>
		/// Trimmed inputs captured on the UI thread before the worker starts, in this order: 0 TIN,
		/// 1 EJ password, 2 email, 3 business name, 4 duty roaster, 5 customer name; LinkDevice and
		/// bgRegister_DoWork read only this array, not the text boxes.
		/// </summary>
		private string[] registerFields;

		/// <summary>
		/// Set to true only at the end of the fully successful worker path;
		/// bgRegister_RunWorkerCompleted uses it to decide between closing and unlocking the form.
		/// </summary>
		private bool blnIsItOk;

		private string strVFDSerial;

		private string strActivatedOn;

		private int m_VFDManagerId;

		/// <summary>
		/// Device record built by LinkDevice from the server reply; reset to null when the reply's
		/// CMP is "NO", which RegisterMaster treats as failure.
		/// </summary>
		private VFDMaster m_objRegisteredVFD;

		public bool IsCompleted;

		/// <summary>
		/// Counters copied from the link reply's rec_param by LinkDevice and written to the driver
		/// meta store at the end of bgRegister_DoWork.
		/// </summary>
		private int _daycounter;

		private long _gc;

		private decimal _totalgc;

		private long _znum;

		// The language the parameterless form shows: the one of the settings.
		private string dm = new DriverAFileConfiguration().Config.Language;

		private IContainer components = null;

		private Label lblRegister;

		private Panel pnl_activate_vfd;

		private Label Label31;

		private PictureBox pbxLOGO_Top;

		private TextBox txtEJPassword;

		private Label lblBusinessTIN;

		private TextBox txtTaxPayerTin;

		private Label lblEJPassword;

		private Panel pnlTop;

		private Label lblCompany;

		private Label lblLicensed;

		private PictureBox pbxLOGO;

		private TextBox txtCustomerName;

		private Label lblEmail;

		private TextBox txtCustomerEmail;

		private Label lblCustomerName;

		private TextBox txtTaxpayerName;

		private Label lblBusinessName;

		private Label lblRefresh;

		private Label Label1;

		private Button btnCancel;

		private Button btnRegister;

		private BackgroundWorker bgRegister;

		private Label lblDutyRoaster;

		private TextBox txtDutyRoaster;

		/// <summary>
		/// Adds the 0x02000000 extended style (WS_EX_COMPOSITED in the Win32 headers) to the base
		/// window parameters, so the window and its children are painted as one composited surface,
		/// which goes with the double buffering set in the constructors.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 33554432;
				return createParams;
			}
		}

		/// <summary>
		/// Uses the language in dm. The call order matters: controls must exist before
		/// InitializeLabelKeys uses them as dictionary keys, labels must be keyed before
		/// LoadLanguage, and RegisterControlCaptions reads the CustomString names only after the
		/// language has been loaded.
		/// </summary>
		public ActivateVFDTaxPayer()
		{
			this.InitializeComponent();
			this.InitializeCustomStrings();
			this.InitializeLabelKeys();
			this.LoadLanguage(dm);
			this.pbxLOGO_Top.Hide();
			this.DoubleBuffered = true;
			Global.SetDoubleBuffered(btnRegister);
			Global.SetDoubleBuffered(btnCancel);
			// Appends a space, the TIN identifier from Config and a closing parenthesis to the
			// label text as it stands after the language load.
			this.lblBusinessTIN.Text += " " + this.config.TinIdentifier + ")";
			byte[] logoArr = Global.GetLogoArr(false);
			if (logoArr != null)
			{
				// The stream is left open because Image.FromStream needs its source stream for as
				// long as the image is in use.
				MemoryStream stream = new MemoryStream(logoArr);
				this.pbxLOGO.Image = Image.FromStream(stream);
			}
			else
			{
				VFDLogger.LogErrorMessage("Logo is empty");
			}
			string rAName = Global.GetRAName(false);
			this.lblCompany.Text = rAName;
			this.lblLicensed.Text = this.lblLicensed.Text.Replace("{APPLICATIONNAME}", this.config.ProductShortName);
			this.RegisterControlCaptions();
		}

		/// <summary>
		/// Same setup as the parameterless constructor, but loads the language named by the caller
		/// instead of the one in the settings.
		/// </summary>
		public ActivateVFDTaxPayer(string strLanguageName)
		{
			this.InitializeComponent();
			this.InitializeCustomStrings();
			this.InitializeLabelKeys();
			this.LoadLanguage(strLanguageName);
			this.pbxLOGO_Top.Hide();
			this.DoubleBuffered = true;
			Global.SetDoubleBuffered(btnRegister);
			Global.SetDoubleBuffered(btnCancel);
			this.lblBusinessTIN.Text += " " + this.config.TinIdentifier + ")";
			byte[] logoArr = Global.GetLogoArr(false);
			if (logoArr != null)
			{
				MemoryStream stream = new MemoryStream(logoArr);
				this.pbxLOGO.Image = Image.FromStream(stream);
			}
			else
			{
				VFDLogger.LogErrorMessage("Logo is empty");
			}
			string rAName = Global.GetRAName(false);
			this.lblCompany.Text = rAName;
			this.lblLicensed.Text = this.lblLicensed.Text.Replace("{APPLICATIONNAME}", this.config.ProductShortName);
			this.RegisterControlCaptions();
		}

		/// <summary>
		/// Creates the message and caption objects by key; InitializeLabelKeys must run after this,
		/// because it adds these same instances to LabelKeys.
		/// </summary>
		private void InitializeCustomStrings()
		{
			this.messageVFDResgistered = new CustomString("Message1");
			this.messageVFDRegistered = new CustomString("Message2");
			this.messageGreater = new CustomString("Message9");
			this.captionMessage = new CustomString("Caption1");
			this.messagePleaseChange = new CustomString("Message3");
			this.messageHSCodeCantSynced = new CustomString("Message6");
			this.messageVatRateCantSynced = new CustomString("Message7");
			this.captionRegistrationFailed = new CustomString("Message8");
			this.messageVFDCantSave = new CustomString("Message5");
			this.messageVFDCantRegister = new CustomString("Message4");
			this.messageRecordnotInserted = new CustomString("Message11");
			this.messageVFDCantBeRegistered = new CustomString("Message10");
			this.captionBusinessName = new CustomString("Label2");
			this.captionDutyRoaster = new CustomString("Label3");
			this.captionTaxPayerTin = new CustomString("Business TIN");
			this.captionCustomerName = new CustomString("Label5");
			this.captionEJPassword = new CustomString("Label6");
			this.captionEmail = new CustomString("Label7");
			this.labelMandatory = new CustomString("Label1");
			this.captionFieldMandatory = new CustomString("Caption2");
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so each object may appear only once; this runs
		/// after InitializeComponent and InitializeCustomStrings so that no key is null.
		/// </summary>
		private void InitializeLabelKeys()
		{
			this.LabelKeys = new Dictionary<object, string>();
			this.LabelKeys.Add(this, "Form2");
			this.LabelKeys.Add(this.lblRegister, "Label31");
			this.LabelKeys.Add(this.Label31, "Label16");
			this.LabelKeys.Add(this.lblBusinessName, "Label28");
			this.LabelKeys.Add(this.lblRefresh, "LinkLabel2");
			this.LabelKeys.Add(this.Label1, "LinkLabel1");
			this.LabelKeys.Add(this.lblCustomerName, "Label22");
			this.LabelKeys.Add(this.lblEJPassword, "Label26");
			this.LabelKeys.Add(this.lblEmail, "Label25");
			this.LabelKeys.Add(this.lblDutyRoaster, "Label24");
			this.LabelKeys.Add(this.lblBusinessTIN, "Label14");
			this.LabelKeys.Add(this.lblCompany, "Label29");
			this.LabelKeys.Add(this.btnRegister, "Button1");
			this.LabelKeys.Add(this.btnCancel, "Button2");
			this.LabelKeys.Add(this.messageVFDResgistered, "Message1");
			this.LabelKeys.Add(this.messageVFDRegistered, "Message2");
			this.LabelKeys.Add(this.messageGreater, "Message9");
			this.LabelKeys.Add(this.captionMessage, "Caption1");
			this.LabelKeys.Add(this.messagePleaseChange, "Message3");
			this.LabelKeys.Add(this.messageHSCodeCantSynced, "Message6");
			this.LabelKeys.Add(this.messageVatRateCantSynced, "Message7");
			this.LabelKeys.Add(this.captionRegistrationFailed, "Message8");
			this.LabelKeys.Add(this.messageVFDCantSave, "Message5");
			this.LabelKeys.Add(this.messageVFDCantRegister, "Message4");
			this.LabelKeys.Add(this.messageRecordnotInserted, "Message11");
			this.LabelKeys.Add(this.messageVFDCantBeRegistered, "Message10");
			this.LabelKeys.Add(this.captionBusinessName, "Label2");
			this.LabelKeys.Add(this.captionDutyRoaster, "Label3");
			this.LabelKeys.Add(this.captionTaxPayerTin, "Label4");
			this.LabelKeys.Add(this.captionCustomerName, "Label5");
			this.LabelKeys.Add(this.captionEJPassword, "Label6");
			this.LabelKeys.Add(this.captionEmail, "Label7");
			this.LabelKeys.Add(this.labelMandatory, "Label1");
			this.LabelKeys.Add(this.captionFieldMandatory, "Caption2");
		}

		private void LoadLanguage(string strLanguageName)
		{
			Global.LoadCulture(this.LabelKeys, strLanguageName);
		}

		private void LoadConfigSettings()
		{
			this.Driver_ConfigFiles = Global.ReadConfigSettings();
		}

		/// <summary>
		/// Text that is not empty or only whitespace passes with no message. Otherwise the
		/// control's registered caption plus the localized mandatory suffix is shown as an error,
		/// and the result is false. An unregistered control gets an empty caption, so only the
		/// suffix appears.
		/// </summary>
		public bool ValidateField(Control objControl)
		{
			bool result = false;
			string value = this.GetControlCaption(objControl);
			if (!string.IsNullOrWhiteSpace(objControl.Text))
			{
				return true;
			}
			MessageBox.Show(value + this.labelMandatory.Name, this.captionFieldMandatory.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return result;
		}

		/// <summary>
		/// Must run only once per form, since Dictionary.Add throws on a second insert of the same
		/// text box. The TIN caption gets the configured identifier appended.
		/// </summary>
		public void RegisterControlCaptions()
		{
			this.ManadatoryControlsArray.Add(this.txtTaxpayerName, this.captionBusinessName.Name);
			this.ManadatoryControlsArray.Add(this.txtDutyRoaster, this.captionDutyRoaster.Name);
			this.ManadatoryControlsArray.Add(this.txtTaxPayerTin, this.captionTaxPayerTin.Name + this.config.TinIdentifier);
			this.ManadatoryControlsArray.Add(this.txtCustomerName, this.captionCustomerName.Name);
			this.ManadatoryControlsArray.Add(this.txtEJPassword, this.captionEJPassword.Name);
			this.ManadatoryControlsArray.Add(this.txtCustomerEmail, this.captionEmail.Name);
		}

		public string GetControlCaption(Control ctrl)
		{
			if (this.ManadatoryControlsArray.ContainsKey(ctrl))
			{
				return this.ManadatoryControlsArray[ctrl];
			}
			return string.Empty;
		}

		/// <summary>
		/// Checks the fields in a fixed order (TIN, EJ password, business name, email, duty
		/// roaster, customer name), stops at the first empty one and moves focus there, so at most
		/// one message is shown per click.
		/// </summary>
		public bool ValidateAllFields()
		{
			bool result = true;
			if (!this.ValidateField(this.txtTaxPayerTin))
			{
				this.txtTaxPayerTin.Focus();
				return false;
			}
			if (!this.ValidateField(this.txtEJPassword))
			{
				this.txtEJPassword.Focus();
				return false;
			}
			if (!this.ValidateField(this.txtTaxpayerName))
			{
				this.txtTaxpayerName.Focus();
				return false;
			}
			if (!this.ValidateField(this.txtCustomerEmail))
			{
				this.txtCustomerEmail.Focus();
				return false;
			}
			if (!this.ValidateField(this.txtDutyRoaster))
			{
				this.txtDutyRoaster.Focus();
				return false;
			}
			if (!this.ValidateField(this.txtCustomerName))
			{
				this.txtCustomerName.Focus();
				return false;
			}
			return result;
		}

		/// <summary>
		/// On success this starts the background registration; bgRegister_RunWorkerCompleted later
		/// either closes the form or undoes the disabling done here.
		/// </summary>
		private void btnRegister_Click(object sender, EventArgs e)
		{
			if (!this.ValidateAllFields())
			{
				return;
			}
			// A false result means the TIN is not yet registered, which is the case that may
			// proceed.
			if (!new ManageVFDMaster().CheckForDuplicateBusinessTIN(this.txtTaxPayerTin.Text.Trim()))
			{
				// Shows the busy picture and disables every input and both buttons, so the values
				// cannot change and Activate cannot be clicked twice while the worker runs.
				this.pbxLOGO_Top.Show();
				this.btnRegister.Enabled = false;
				this.btnCancel.Enabled = false;
				this.txtEJPassword.Enabled = false;
				this.txtTaxpayerName.Enabled = false;
				this.txtDutyRoaster.Enabled = false;
				this.txtTaxPayerTin.Enabled = false;
				this.txtCustomerEmail.Enabled = false;
				this.txtCustomerName.Enabled = false;
				// The array order here is the index contract used by LinkDevice and
				// bgRegister_DoWork.
				this.registerFields = new string[] { this.txtTaxPayerTin.Text.Trim(), this.txtEJPassword.Text.Trim(), this.txtCustomerEmail.Text.Trim(), this.txtTaxpayerName.Text.Trim(), this.txtDutyRoaster.Text.Trim(), this.txtCustomerName.Text.Trim() };
				this.bgRegister.RunWorkerAsync();
				return;
			}
			// For a TIN that is already registered, shows the error, logs it, clears the TIN box
			// and returns focus to it without starting the worker.
			MessageBox.Show(this.messageVFDResgistered.Name + " " + this.config.TinIdentifier + " " + this.txtTaxPayerTin.Text + " " + this.messageVFDRegistered.Name + " " + this.config.TinIdentifier, this.messageVFDCantBeRegistered.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			VFDLogger.LogErrorMessage("Device is already registered for " + this.config.TinIdentifier + " : " + this.txtTaxPayerTin.Text);
			this.txtTaxPayerTin.Text = string.Empty;
			this.txtTaxPayerTin.Focus();
		}

		/// <summary>
		/// Continues only when RegisterMaster returned a record and left BaseForm.dl true. Each
		/// sync step reports its result through an out code, where nonzero means failure. Those
		/// failures are logged, and some are also shown, but they do not stop the later steps. Any
		/// exception is logged and leaves blnIsItOk false.
		/// </summary>
		private void bgRegister_DoWork(object sender, DoWorkEventArgs e)
		{
			this.testBizTin = this.registerFields[0];
			VFDMaster m_objRegistrationHistory = new VFDMaster();
			try
			{
				m_objRegistrationHistory = this.RegisterMaster();
				if (BaseForm.dl && m_objRegistrationHistory != null)
				{
					// A false result from creating the business directory skips the whole local
					// setup and shows the cannot-save message.
					if (Global.CreateBuisnessDirectoryReady(this.testBizTin))
					{
						VFDLogger.LogInfoMessage(string.Concat(new object[]
						{
							"Device is going to register for " + this.config.TinIdentifier + " : ",
							m_objRegistrationHistory.BusinessTIN
						}));
						this.LoadConfigSettings();
						ManageVFDManager manageVFDManager = new ManageVFDManager();
						VFDManager objVFDManager = new VFDManager();
						objVFDManager.VFDSerial = m_objRegistrationHistory.VFDSerial;
						ManageVFDMaster manageVFDMaster = new ManageVFDMaster();
						if (this.Driver_ConfigFiles.Config.IsProxyEnable == 1)
						{
							this.strProxyAddress = this.Driver_ConfigFiles.Config.ProxyAddress;
							this.strProxyPasscode = this.Driver_ConfigFiles.Config.ProxyPasscode;
							this.strProxyUserName = this.Driver_ConfigFiles.Config.ProxyUserName;
						}
						// The VFDManager row must exist before GetIdByserial can return its id,
						// and that id becomes the record's Id for the offline QR request.
						if (manageVFDManager.InsertVFDManager(objVFDManager, this.testBizTin))
						{
							this.m_VFDManagerId = manageVFDManager.GetIdByserial(objVFDManager.VFDSerial, this.testBizTin);
							// Offline QR codes are requested only when the link reply's off_qr_cnt
							// is above zero; for example, a count of 0 only logs an info line.
							if (m_objRegistrationHistory.QRCount > 0)
							{
								m_objRegistrationHistory.Id = this.m_VFDManagerId;
								long num = 0L;
								VfdOperations.GetOfflineQRCode(m_objRegistrationHistory, this.strProxyAddress, this.strProxyUserName, this.strProxyPasscode, this.Driver_ConfigFiles.Config.IsDeviceConnectedToLocalServer, out num, null);
								if (num != 0L)
								{
									VFDLogger.LogErrorMessage(string.Concat(new object[]
									{
										"Notification Errors: Error code : ",
										m_objRegistrationHistory.BusinessTIN,
										" - ",
										Global.GetValueofError(num),
										" Error code : ",
										num.ToString()
									}));
								}
							}
							else
							{
								VFDLogger.LogInfoMessage("No off-line QRCode bacthes for Business " + this.config.TinIdentifier + " : " + this.testBizTin);
							}
							VFDLogger.LogDebugMessage("Loading CurrencyRates : SYNC_STATUS_Success ");
							long num2;
							VfdOperations.GetCurrencyRates(m_objRegistrationHistory, this.strProxyAddress, this.strProxyUserName, this.strProxyPasscode, this.Driver_ConfigFiles.Config.IsDeviceConnectedToLocalServer, out num2, null);
							if (num2 != 0L)
							{
								VFDLogger.LogErrorMessage("Currency Rate not synced, while synching data from server");
								MessageBox.Show("Currency Rate not synced, while synching data from server code:" + Global.GetValueofError(num2));
							}
							VFDLogger.LogDebugMessage("Loading Taxes : SYNC_STATUS_Success ");
							long num3 = 0L;
							VfdOperations.UpdateTaxes(m_objRegistrationHistory, this.strProxyAddress, this.strProxyUserName, this.strProxyPasscode, this.Driver_ConfigFiles.Config.IsDeviceConnectedToLocalServer, out num3, null);
							if (num3 != 0L)
							{
								VFDLogger.LogErrorMessage("Tax Rate not synced, while synching Tax Information from server code:" + num3);
								MessageBox.Show(Global.GetValueofError(num3));
							}
							long num4 = 0L;
							VfdOperations.UpdateHSCodes(m_objRegistrationHistory, this.strProxyAddress, this.strProxyUserName, this.strProxyPasscode, this.Driver_ConfigFiles.Config.IsDeviceConnectedToLocalServer, out num4, null);
							if (num4 != 0L)
							{
								VFDLogger.LogErrorMessage("HSCodes not synced, while synching Tax Information from server code:" + num4);
							}
							ManageDriverMetaBase manageDriverMetaBase = new ManageDriverMetaBase();
							// The four meta writes reuse the earlier out variables, so each error
							// check below sees the code from its own call, not from the sync above
							// it.
							bool flag = manageDriverMetaBase.SetValuesForDriverMeta(this.testBizTin, "Day_counter", this._daycounter.ToString(), out num4);
							if (num4 != 0L)
							{
								VFDLogger.LogErrorMessage("Day_counter Not updated for the Business" + num4.ToString());
							}
							else if (!flag)
							{
								VFDLogger.LogErrorMessage("Day_counter Not updated for the Business");
							}
							bool flag2 = manageDriverMetaBase.SetValuesForDriverMeta(this.testBizTin, "GC_Last", this._gc.ToString(), out num2);
							if (num2 != 0L)
							{
								VFDLogger.LogErrorMessage("GC_Last Not updated for the Business");
							}
							else if (!flag2)
							{
								VFDLogger.LogErrorMessage("GC_Last Not updated for the Business" + num2);
							}
							bool flag3 = manageDriverMetaBase.SetValuesForDriverMeta(this.testBizTin, "Total", this._totalgc.ToString(), out num3);
							if (num3 != 0L)
							{
								VFDLogger.LogErrorMessage("Total Not updated for the Business" + num3);
							}
							else if (!flag3)
							{
								VFDLogger.LogErrorMessage("Total Not updated for the Business");
							}
							long num5;
							bool flag4 = manageDriverMetaBase.SetValuesForDriverMeta(this.testBizTin, "ZNum", this._znum.ToString(), out num5);
							if (num5 != 0L)
							{
								VFDLogger.LogErrorMessage("ZNum Not updated for the Business" + num5);
							}
							else if (!flag4)
							{
								VFDLogger.LogErrorMessage("ZNum Not updated for the Business");
							}
							// Reached only after a successful VFDManager insert, even if some
							// syncs or meta writes failed along the way.
							this.blnIsItOk = true;
						}
						else
						{
							MessageBox.Show(this.messageRecordnotInserted.Name, this.messageVFDCantBeRegistered.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							VFDLogger.LogErrorMessage("Unable to insert vfd serial : " + m_objRegistrationHistory.VFDSerial + " into VFDManager table");
							// Rolls back the VFDMaster row that RegisterMaster inserted, so a
							// failed manager insert does not leave a master record behind.
							if (manageVFDMaster.DeleteVFDSerial(m_objRegistrationHistory.VFDSerial))
							{
								VFDLogger.LogInfoMessage("Record deleted from Vfd_Master table");
							}
							else
							{
								VFDLogger.LogInfoMessage("Failure while deleting Vfd_Master table");
							}
						}
					}
					else
					{
						MessageBox.Show(this.messageVFDCantSave.Name + this.config.TinIdentifier + " : " + m_objRegistrationHistory.BusinessTIN, this.messageVFDCantRegister.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						VFDLogger.LogErrorMessage("Directory name is already existed for Business " + this.config.TinIdentifier + " : " + m_objRegistrationHistory.BusinessTIN);
					}
				}
				else
				{
					VFDLogger.LogErrorMessage("Registration with VFD Failed.");
				}
			}
			catch (Exception ex)
			{
				VFDLogger.LogErrorMessage("== Exception while Inserting Register vfd taxpayer..." + ex.Message);
				VFDLogger.HandleExceptions(ex);
			}
		}

		/// <summary>
		/// Calls LinkDevice and, only when it returns 1 with a record, inserts that record through
		/// ManageVFDMaster. Returns the record on success and null otherwise. BaseForm.dl is set to
		/// true only after a successful insert and to false on both failure branches. Any other
		/// return code from LinkDevice is shown to the user through Global.GetValueofError.
		/// </summary>
		public VFDMaster RegisterMaster()
		{
			VFDMaster result = null;
			try
			{
				ManageVFDMaster manageVFDMaster = new ManageVFDMaster();
				int num = this.LinkDevice();
				if (num == 1 && this.m_objRegisteredVFD != null)
				{
					result = this.m_objRegisteredVFD;
					if (manageVFDMaster.InsertVFDMaster(result))
					{
						VFDLogger.LogInfoMessage("VFD Details have been successfully registered ");
						BaseForm.dl = true;
					}
					else
					{
						result = null;
						BaseForm.dl = false;
						MessageBox.Show(this.messageHSCodeCantSynced.Name, this.messageVatRateCantSynced.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						VFDLogger.LogErrorMessage(this.messageHSCodeCantSynced.Name);
					}
				}
				else
				{
					BaseForm.dl = false;
					VFDLogger.LogErrorMessage("==Movado Service inside RegisterVfd");
					VFDLogger.LogErrorMessage(Global.GetValueofError((long)num) + "  Code : " + num);
					MessageBox.Show(Global.GetValueofError((long)num), this.captionRegistrationFailed.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				VFDLogger.LogErrorMessage("==Exception while RegisterVFD taxpayer ==" + ex.Message);
				VFDLogger.HandleExceptions(ex);
			}
			return result;
		}

		/// <summary>
		/// Runs on the UI thread after DoWork has finished, including after an exception caught
		/// inside it. On failure, every input and button disabled in btnRegister_Click is enabled
		/// again and the busy picture is hidden.
		/// </summary>
		private void bgRegister_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.blnIsItOk)
			{
				MessageBox.Show(this.messagePleaseChange.Name, this.captionMessage.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				base.Close();
				return;
			}
			this.txtTaxpayerName.Enabled = true;
			this.txtDutyRoaster.Enabled = true;
			this.txtTaxPayerTin.Enabled = true;
			this.txtCustomerName.Enabled = true;
			this.txtEJPassword.Enabled = true;
			this.txtCustomerEmail.Enabled = true;
			this.btnRegister.Enabled = true;
			this.btnCancel.Enabled = true;
			this.txtTaxPayerTin.Focus();
			this.pbxLOGO_Top.Hide();
		}

		/// <summary>
		/// Returns 1 on success and fills m_objRegisteredVFD and the counter fields. Every other
		/// value is an error code for RegisterMaster: the early exits return fixed codes, and a
		/// rejected reply returns the server's err field. A reply with suc other than 1 and err 0
		/// therefore returns 0, which RegisterMaster also treats as failure.
		/// </summary>
		private int LinkDevice()
		{
			byte[] array = null;
			byte[] array2 = null;
			RequestSigner cntrlEncrypt = new RequestSigner();
			string apiVfdServerURL = "https://vfd-server.example";
			X509Certificate2 objSignCertificate = null;
			// The signer receives the TIN twice, at the first and seventh positions, with no
			// signing certificate. The signed bytes become the request body, and the second output
			// array is not used afterwards.
			array = cntrlEncrypt.ds(this.registerFields[0], this.registerFields[1], objSignCertificate, out array2, this.registerFields[2], this.registerFields[3], this.registerFields[0], this.registerFields[4], this.registerFields[5]);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			int versionMajor = 0;
			// A nonzero versionMajor or an empty version string stops the request before anything
			// is sent; otherwise the version goes out as the VFD-REQ-ID header.
			string currentVersion = new VFD.DBManager.ManageDownloadManager().GetCurrentVersion(out versionMajor);
			if (versionMajor != 0)
			{
				return -9995;
			}
			if (string.IsNullOrEmpty(currentVersion))
			{
				return -102;
			}
			dictionary.Add("VFD-REQ-ID", currentVersion);
			// A null response, for example when no reply could be obtained, maps to 5001; a data
			// payload that fails to deserialize maps to 5000.
			Torvemex.SignProcess.Core.VfdBaseResponse vfdBaseResponse = Utility.SendRequest(apiVfdServerURL + "/v1/server/link", array, dictionary, "non_secure", false, this.config.TrialExpiryDate);
			if (vfdBaseResponse == null)
			{
				return 5001;
			}
			Torvemex.SignProcess.Core.VfdResponse vfdResponse = (Torvemex.SignProcess.Core.VfdResponse)vfdBaseResponse;
			if (vfdResponse.suc != 1 || vfdResponse.err != 0)
			{
				return vfdResponse.err;
			}
			LinkRequestDataResponseJson linkRequestDataResponseJson = VFD.GlobalCommon.Global.Deserialize<LinkRequestDataResponseJson>(vfdResponse.data.ToString());
			if (linkRequestDataResponseJson == null)
			{
				return 5000;
			}
			VFDLogger.LogInfoMessage("Sucess Object while registering : " + linkRequestDataResponseJson.serial);
			// The record combines server fields (token, serial, registration number, VRN, batch
			// flag, QR count) with local ones (business name, TIN, duty roaster, MAC address) and
			// fixed values: activated 1, status 2, unblock "YES", firmware version and checksum.
			this.m_objRegisteredVFD = new VFDMaster();
			this.m_objRegisteredVFD.AuthToken = linkRequestDataResponseJson.at;
			this.m_objRegisteredVFD.VFDSerial = linkRequestDataResponseJson.serial;
			this.strVFDSerial = linkRequestDataResponseJson.serial;
			this.m_objRegisteredVFD.BusinessName = this.registerFields[3];
			this.m_objRegisteredVFD.BusinessTIN = this.registerFields[0];
			this.m_objRegisteredVFD.ClientId = Utility.GetMacAddress(null);
			this.m_objRegisteredVFD.CMP = linkRequestDataResponseJson.cmp;
			this.m_objRegisteredVFD.IMC = linkRequestDataResponseJson.cmmc;
			this.m_objRegisteredVFD.IsActivated = 1;
			this.m_objRegisteredVFD.RegID = linkRequestDataResponseJson.regnum;
			this.m_objRegisteredVFD.Status = 2;
			this.m_objRegisteredVFD.DutyRoaster = this.registerFields[4];
			DateTime dateTime;
			Global.ReadDateFromCommand(linkRequestDataResponseJson.dev_param.reg_date, out dateTime);
			this.m_objRegisteredVFD.ActivatedOn = Global.FormatToDateTime(new DateTime?(dateTime));
			this.strActivatedOn = this.m_objRegisteredVFD.ActivatedOn;
			this.m_objRegisteredVFD.IsUnblock = "YES";
			this._daycounter = linkRequestDataResponseJson.rec_param.dc;
			this._gc = linkRequestDataResponseJson.rec_param.gc;
			this._totalgc = linkRequestDataResponseJson.rec_param.g_total;
			// The stored Z number is one past the server's value, e.g. a server znum of 41 is
			// written as ZNum 42.
			this._znum = linkRequestDataResponseJson.rec_param.znum + 1L;
			this.m_objRegisteredVFD.IsBatch = (int)linkRequestDataResponseJson.dev_param.bp;
			this.m_objRegisteredVFD.QRCount = linkRequestDataResponseJson.dev_param.off_qr_cnt;
			this.m_objRegisteredVFD.FirmwareVersion = "1.2";
			this.m_objRegisteredVFD.FirmwareCheckSum = "c12f09bcbfd4f6e47313d37957947355";
			// An empty or null VRN disables VAT and stores an empty VRN; any other value enables
			// VAT and keeps it.
			if (string.IsNullOrEmpty(linkRequestDataResponseJson.dev_param.vrn))
			{
				this.m_objRegisteredVFD.IsVatEnable = "NO";
				this.m_objRegisteredVFD.VRN = string.Empty;
			}
			else
			{
				this.m_objRegisteredVFD.IsVatEnable = "YES";
				this.m_objRegisteredVFD.VRN = linkRequestDataResponseJson.dev_param.vrn;
			}
			// A CMP of "NO" discards the record after the counters have already been set, and
			// returns -9997, so RegisterMaster stores nothing.
			if (this.m_objRegisteredVFD.CMP == "NO")
			{
				this.m_objRegisteredVFD = null;
				return -9997;
			}
			return 1;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Handler with event signature that looks up the typed TIN in ManageVFDMaster. When found,
		/// it shows the already-registered message, whose parts are joined without the spaces used
		/// in btnRegister_Click and end with the messageGreater text, then clears the box and
		/// focuses it.
		/// </summary>
		private void CheckTinAlreadyRegistered(object sender, EventArgs e)
		{
			bool flag = new ManageVFDMaster().IsBusinessTINAlreadyThere(this.txtTaxPayerTin.Text);
			if (flag)
			{
				MessageBox.Show(this.messageVFDResgistered.Name + this.config.TinIdentifier + " : " + this.txtTaxPayerTin.Text + this.messageVFDRegistered.Name + this.config.TinIdentifier + this.messageGreater.Name, this.messageVFDCantBeRegistered.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.txtTaxPayerTin.Text = string.Empty;
				this.txtTaxPayerTin.Focus();
			}
		}

		/// <summary>
		/// Disposes the designer component container when one was created, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed-size dialog layout. It creates the text boxes with tab order starting
		/// at the TIN box, and places pbxLOGO_Top in the field panel as the busy picture that
		/// btnRegister_Click shows. It also wires the Activate and Cancel clicks and both
		/// bgRegister events, which is what ties the registration flow together.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivateVFDTaxPayer));
			this.lblRegister = new Label();
			this.pnl_activate_vfd = new Panel();
			this.lblDutyRoaster = new Label();
			this.pbxLOGO_Top = new PictureBox();
			this.txtDutyRoaster = new TextBox();
			this.btnCancel = new Button();
			this.Label1 = new Label();
			this.btnRegister = new Button();
			this.lblRefresh = new Label();
			this.txtCustomerName = new TextBox();
			this.lblEmail = new Label();
			this.txtCustomerEmail = new TextBox();
			this.lblCustomerName = new Label();
			this.txtTaxpayerName = new TextBox();
			this.lblBusinessName = new Label();
			this.Label31 = new Label();
			this.txtEJPassword = new TextBox();
			this.lblBusinessTIN = new Label();
			this.txtTaxPayerTin = new TextBox();
			this.lblEJPassword = new Label();
			this.pnlTop = new Panel();
			this.lblCompany = new Label();
			this.lblLicensed = new Label();
			this.pbxLOGO = new PictureBox();
			this.bgRegister = new BackgroundWorker();
			this.pnl_activate_vfd.SuspendLayout();
			((ISupportInitialize)this.pbxLOGO_Top).BeginInit();
			this.pnlTop.SuspendLayout();
			((ISupportInitialize)this.pbxLOGO).BeginInit();
			base.SuspendLayout();
			this.lblRegister.BackColor = Color.Black;
			this.lblRegister.Dock = DockStyle.Top;
			this.lblRegister.FlatStyle = FlatStyle.Flat;
			this.lblRegister.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblRegister.ForeColor = Color.White;
			this.lblRegister.Location = new Point(0, 0);
			this.lblRegister.Name = "lblRegister";
			this.lblRegister.Size = new Size(346, 44);
			this.lblRegister.TabIndex = 13;
			this.lblRegister.Text = "Activate VFD : (";
			this.lblRegister.TextAlign = ContentAlignment.MiddleCenter;
			this.pnl_activate_vfd.Controls.Add(this.lblDutyRoaster);
			this.pnl_activate_vfd.Controls.Add(this.pbxLOGO_Top);
			this.pnl_activate_vfd.Controls.Add(this.txtDutyRoaster);
			this.pnl_activate_vfd.Controls.Add(this.btnCancel);
			this.pnl_activate_vfd.Controls.Add(this.Label1);
			this.pnl_activate_vfd.Controls.Add(this.btnRegister);
			this.pnl_activate_vfd.Controls.Add(this.lblRefresh);
			this.pnl_activate_vfd.Controls.Add(this.txtCustomerName);
			this.pnl_activate_vfd.Controls.Add(this.lblEmail);
			this.pnl_activate_vfd.Controls.Add(this.txtCustomerEmail);
			this.pnl_activate_vfd.Controls.Add(this.lblCustomerName);
			this.pnl_activate_vfd.Controls.Add(this.txtTaxpayerName);
			this.pnl_activate_vfd.Controls.Add(this.lblBusinessName);
			this.pnl_activate_vfd.Controls.Add(this.Label31);
			this.pnl_activate_vfd.Controls.Add(this.txtEJPassword);
			this.pnl_activate_vfd.Controls.Add(this.lblBusinessTIN);
			this.pnl_activate_vfd.Controls.Add(this.txtTaxPayerTin);
			this.pnl_activate_vfd.Controls.Add(this.lblEJPassword);
			this.pnl_activate_vfd.Location = new Point(12, 101);
			this.pnl_activate_vfd.Name = "pnl_activate_vfd";
			this.pnl_activate_vfd.Size = new Size(317, 326);
			this.pnl_activate_vfd.TabIndex = 12;
			this.lblDutyRoaster.AutoSize = true;
			this.lblDutyRoaster.Location = new Point(65, 190);
			this.lblDutyRoaster.Name = "lblDutyRoaster";
			this.lblDutyRoaster.Size = new Size(30, 13);
			this.lblDutyRoaster.TabIndex = 21;
			this.lblDutyRoaster.Text = "DutyRoaster";
			this.pbxLOGO_Top.BorderStyle = BorderStyle.FixedSingle;
			this.pbxLOGO_Top.Image = ImageResources.apj();
			this.pbxLOGO_Top.Location = new Point(101, 98);
			this.pbxLOGO_Top.Name = "pbxLOGO_Top";
			this.pbxLOGO_Top.Size = new Size(150, 84);
			this.pbxLOGO_Top.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pbxLOGO_Top.TabIndex = 5;
			this.pbxLOGO_Top.TabStop = false;
			this.txtDutyRoaster.Location = new Point(109, 187);
			this.txtDutyRoaster.Name = "txtDutyRoaster";
			this.txtDutyRoaster.Size = new Size(172, 20);
			this.txtDutyRoaster.TabIndex = 4;
			this.btnCancel.BackColor = Color.FromArgb(2, 168, 243);
			this.btnCancel.FlatAppearance.BorderSize = 0;
			this.btnCancel.FlatStyle = FlatStyle.Flat;
			this.btnCancel.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnCancel.ForeColor = Color.White;
			this.btnCancel.Location = new Point(176, 270);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(105, 35);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += this.btnCancel_Click;
			this.Label1.AutoSize = true;
			this.Label1.Font = new Font("Arial", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Label1.Location = new Point(129, 243);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(152, 24);
			this.Label1.TabIndex = 19;
			this.Label1.Text = "This SUPER service is NOT FREE";
			this.btnRegister.BackColor = Color.FromArgb(2, 168, 243);
			this.btnRegister.FlatAppearance.BorderSize = 0;
			this.btnRegister.FlatStyle = FlatStyle.Flat;
			this.btnRegister.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnRegister.ForeColor = Color.White;
			this.btnRegister.Location = new Point(28, 270);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new Size(105, 35);
			this.btnRegister.TabIndex = 6;
			this.btnRegister.Text = "Activate";
			this.btnRegister.UseVisualStyleBackColor = false;
			this.btnRegister.Click += this.btnRegister_Click;
			this.lblRefresh.AutoSize = true;
			this.lblRefresh.Font = new Font("Arial", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblRefresh.Location = new Point(128, 133);
			this.lblRefresh.Name = "lblRefresh";
			this.lblRefresh.Size = new Size(153, 12);
			this.lblRefresh.TabIndex = 18;
			this.lblRefresh.Text = "(Or press F5 key to Refresh)";
			this.txtCustomerName.Location = new Point(109, 219);
			this.txtCustomerName.Name = "txtCustomerName";
			this.txtCustomerName.Size = new Size(172, 20);
			this.txtCustomerName.TabIndex = 5;
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new Point(34, 156);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new Size(61, 13);
			this.lblEmail.TabIndex = 16;
			this.lblEmail.Text = "Email";
			this.txtCustomerEmail.Location = new Point(109, 153);
			this.txtCustomerEmail.Name = "txtCustomerEmail";
			this.txtCustomerEmail.Size = new Size(172, 20);
			this.txtCustomerEmail.TabIndex = 3;
			this.lblCustomerName.AutoSize = true;
			this.lblCustomerName.Location = new Point(62, 222);
			this.lblCustomerName.Name = "lblCustomerName";
			this.lblCustomerName.Size = new Size(33, 13);
			this.lblCustomerName.TabIndex = 17;
			this.lblCustomerName.Text = "CustomerName";
			this.txtTaxpayerName.Location = new Point(109, 110);
			this.txtTaxpayerName.Name = "txtTaxpayerName";
			this.txtTaxpayerName.Size = new Size(172, 20);
			this.txtTaxpayerName.TabIndex = 2;
			this.lblBusinessName.AutoSize = true;
			this.lblBusinessName.Location = new Point(15, 113);
			this.lblBusinessName.Name = "lblBusinessName";
			this.lblBusinessName.Size = new Size(84, 13);
			this.lblBusinessName.TabIndex = 13;
			this.lblBusinessName.Text = "Business Name";
			this.Label31.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.Label31.Location = new Point(3, 6);
			this.Label31.Name = "Label31";
			this.Label31.Size = new Size(306, 29);
			this.Label31.TabIndex = 9;
			this.Label31.Text = "Please fill the details below to Activate VFD";
			this.Label31.TextAlign = ContentAlignment.MiddleCenter;
			this.txtEJPassword.Location = new Point(109, 72);
			this.txtEJPassword.Name = "txtEJPassword";
			this.txtEJPassword.PasswordChar = '*';
			this.txtEJPassword.Size = new Size(172, 20);
			this.txtEJPassword.TabIndex = 1;
			this.lblBusinessTIN.AutoSize = true;
			this.lblBusinessTIN.Location = new Point(25, 41);
			this.lblBusinessTIN.Name = "lblBusinessTIN";
			this.lblBusinessTIN.Size = new Size(49, 13);
			this.lblBusinessTIN.TabIndex = 3;
			this.lblBusinessTIN.Text = "Business TIN";
			this.txtTaxPayerTin.Location = new Point(109, 38);
			this.txtTaxPayerTin.Name = "txtTaxPayerTin";
			this.txtTaxPayerTin.Size = new Size(172, 20);
			this.txtTaxPayerTin.TabIndex = 0;
			this.lblEJPassword.AutoSize = true;
			this.lblEJPassword.Location = new Point(41, 75);
			this.lblEJPassword.Name = "lblEJPassword";
			this.lblEJPassword.Size = new Size(58, 13);
			this.lblEJPassword.TabIndex = 4;
			this.lblEJPassword.Text = "EJ File Password";
			this.pnlTop.Controls.Add(this.lblCompany);
			this.pnlTop.Controls.Add(this.lblLicensed);
			this.pnlTop.Controls.Add(this.pbxLOGO);
			this.pnlTop.Location = new Point(12, 47);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new Size(317, 51);
			this.pnlTop.TabIndex = 11;
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new Point(106, 6);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new Size(0, 13);
			this.lblCompany.TabIndex = 2;
			this.lblLicensed.AutoSize = true;
			this.lblLicensed.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblLicensed.Location = new Point(105, 20);
			this.lblLicensed.Name = "lblLicensed";
			this.lblLicensed.Size = new Size(104, 25);
			this.lblLicensed.TabIndex = 1;
			this.lblLicensed.Text = "{APPLICATIONNAME}";
			this.lblLicensed.TextAlign = ContentAlignment.TopRight;
			this.pbxLOGO.BackgroundImageLayout = ImageLayout.None;
			this.pbxLOGO.Location = new Point(57, 3);
			this.pbxLOGO.Name = "pbxLOGO";
			this.pbxLOGO.Size = new Size(45, 45);
			this.pbxLOGO.TabIndex = 0;
			this.pbxLOGO.TabStop = false;
			this.bgRegister.DoWork += this.bgRegister_DoWork;
			this.bgRegister.RunWorkerCompleted += this.bgRegister_RunWorkerCompleted;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(198, 198, 198);
			base.ClientSize = new Size(346, 446);
			base.Controls.Add(this.lblRegister);
			base.Controls.Add(this.pnl_activate_vfd);
			base.Controls.Add(this.pnlTop);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ActivateVFDTaxPayer";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Activate VFD";
			this.pnl_activate_vfd.ResumeLayout(false);
			this.pnl_activate_vfd.PerformLayout();
			((ISupportInitialize)this.pbxLOGO_Top).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((ISupportInitialize)this.pbxLOGO).EndInit();
			base.ResumeLayout(false);
		}
	}
}
