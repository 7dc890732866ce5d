/*
 * Event handlers for a settings form that test connections to a fiscal device, the local daemon
 * and network hosts. They also save tax rates, copy a driver file and switch which input controls
 * are enabled. Slow tests run on BackgroundWorker instances: the click handler shows a busy
 * picture and starts the worker, DoWork reads controls through Invoke and runs the test, and the
 * completed handler hides the picture. Radio and check box handlers enable one group of inputs and
 * disable the others. Results and failures go to the user through message boxes built from
 * StringTable entries; two handlers only log errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Torvemex.DaisyEsdPrinter;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Daemon;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.VFDOperationManager;
using VFD.DBManager;

public sealed partial class SettingsForm : BaseMap
{
	/// <summary>
	/// Index 0 is treated as a placeholder entry, so any item above it shows its text and value in
	/// the two labels, while the placeholder resets the first label to a fixed string and clears
	/// the second.
	/// </summary>
	private void OnSelectionChanged(object sender, EventArgs e)
	{
		if (comboBox17.SelectedIndex > 0)
		{
			ListItem selectedItem = (ListItem)comboBox17.SelectedItem;
			UpdateLabels(selectedItem.GetText(), selectedItem.GetValue().ToString());
		}
		else
		{
			label110.Text = StringTable.bae(-1048971667);
			dateFormatLabel.Text = string.Empty;
		}
	}

	private void UpdateLabels(string deviceCode, string displayRows)
	{
		label110.Text = deviceCode;
		dateFormatLabel.Text = displayRows;
	}

	/// <summary>
	/// Sends the six header boxes to the device in on-screen order. A nonzero return code is
	/// appended to the error message, and exceptions are logged rather than shown.
	/// </summary>
	private void SendHeaders(object sender, EventArgs e)
	{
		try
		{
			string[] headerToPrint = new string[6]
			{
				header1TextBox.Text,
				header2TextBox.Text,
				header3TextBox.Text,
				header4TextBox.Text,
				header5TextBox.Text,
				header6TextBox.Text
			};
			if (PrintToDevice.IsDeviceReady())
			{
				PrintToDevice.SetHeaders(headerToPrint, out long lRetCode);
				if (lRetCode != 0L)
				{
					MessageBox.Show(StringTable.bae(-1048971658) + lRetCode);
					return;
				}
				MessageBox.Show(StringTable.bae(-1048971585), StringTable.bae(-1048990577));
			}
			else
			{
				MessageBox.Show(StringTable.bae(-1048971620));
			}
		}
		catch (Exception ex)
		{
			VFDLogger.LogErrorMessage(StringTable.bae(-1048971553) + ex.Message);
		}
	}

	/// <summary>
	/// Rejects a space only while the box is empty, so the text can never start with a space.
	/// Typing " a" into an empty box yields "a", but "a b" is allowed.
	/// </summary>
	private void BlockLeadingSpace(object sender, KeyPressEventArgs e)
	{
		if (charToIgnoreTextBox.Text.Length == 0 && e.KeyChar == ' ')
		{
			e.Handled = true;
		}
		else
		{
			e.Handled = false;
		}
	}

	private void OnSettingsShown(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// RunWorkerAsync throws InvalidOperationException if backgroundWorker1 is still busy, so a
	/// second click during a test fails.
	/// </summary>
	private void StartConnectivityTest(object sender, EventArgs e)
	{
		connectivityIndicator.Show();
		backgroundWorker1.RunWorkerAsync();
	}

	/// <summary>
	/// Runs on the worker thread, and the MessageBox calls are made from there. A failure code in
	/// lContinue is turned into text by Global.GetValueofError.
	/// </summary>
	private void RunConnectivityTest(object sender, DoWorkEventArgs e)
	{
		int lContinue = 0;
		if (VfdOperations.TestConnectivity(out lContinue))
		{
			MessageBox.Show(StringTable.bae(-1048971470));
		}
		else
		{
			MessageBox.Show(Global.GetValueofError(lContinue));
		}
	}

	/// <summary>
	/// Raised after DoWork ends, whether the test passed, failed or threw, so the indicator is
	/// always hidden.
	/// </summary>
	private void OnConnectivityTestCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		connectivityIndicator.Hide();
	}

	/// <summary>
	/// CheckedChanged also fires when a radio is unchecked, so each of these three handlers acts
	/// only on the radio that became checked. Each one enables exactly one of panel15,
	/// lptPortTextBox and baseComboBox2.
	/// </summary>
	private void OnLocalPortChecked(object sender, EventArgs e)
	{
		if (localPortRadio.Checked)
		{
			panel15.Enabled = false;
			lptPortTextBox.Enabled = false;
			baseComboBox2.Enabled = true;
		}
	}

	private void OnSerialChecked(object sender, EventArgs e)
	{
		if (portPrintingRadio.Checked)
		{
			panel15.Enabled = true;
			baseComboBox2.Enabled = false;
			lptPortTextBox.Enabled = false;
		}
	}

	private void OnTcpChecked(object sender, EventArgs e)
	{
		if (lptPrintingRadio.Checked)
		{
			panel15.Enabled = false;
			baseComboBox2.Enabled = false;
			lptPortTextBox.Enabled = true;
		}
	}

	/// <summary>
	/// A failed TryParse leaves the baud rate or data bits at 0, which SerialPort then rejects
	/// inside OpenSerialPort's try block.
	/// </summary>
	private void SaveSerialSettings(object sender, EventArgs e)
	{
		if (SerialSettingsChosen())
		{
			string comPortname = comboBox7.Text;
			int.TryParse(baudRateBox.Text, out int Baudrate);
			int.TryParse(comboBox10.SelectedValue.ToString(), out int databit);
			OpenSerialPort(comPortname, Baudrate, (Parity)comboBox6.SelectedValue, databit, (StopBits)comboBox5.SelectedValue);
		}
	}

	/// <summary>
	/// Only tests that the port can be opened with these settings. The finally block closes it
	/// again whether Open succeeded or not, and IsOpen is false when Open threw.
	/// </summary>
	public void OpenSerialPort(string comportName, int baudrate, Parity parityvalue, int databitvalue, StopBits stopbitsvalue)
	{
		SerialPort serialPort = null;
		try
		{
			serialPort = new SerialPort(comportName, baudrate, parityvalue, databitvalue, stopbitsvalue);
			serialPort.Open();
			MessageBox.Show(StringTable.bae(-1048971424));
		}
		catch (Exception ex)
		{
			MessageBox.Show(StringTable.bae(-1048971425) + ex.Message, StringTable.bae(-1048986582));
		}
		finally
		{
			if (serialPort != null && serialPort.IsOpen)
			{
				serialPort.Close();
			}
		}
	}

	/// <summary>
	/// Digits and control keys pass the first check. Once the current text matches the StringTable
	/// pattern, every key except backspace is blocked.
	/// </summary>
	private void ValidatePortNumber(object sender, KeyPressEventArgs e)
	{
		e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
		if (Regex.IsMatch(baudRateBox.Text, StringTable.bae(-1048996076)) && e.KeyChar != '\b')
		{
			e.Handled = true;
		}
	}

	private void OnMoveUpClick(object sender, EventArgs e)
	{
		if (checkedListBox1.SelectedIndex >= 0)
		{
			MoveSelectedItem(keyToMoveItemUp: true);
		}
	}

	private void OnMoveDownClick(object sender, EventArgs e)
	{
		if (checkedListBox1.SelectedIndex >= 0)
		{
			MoveSelectedItem(keyToMoveItemUp: false);
		}
	}

	/// <summary>
	/// Finds the selected item's position by reference and remembers its check state, because
	/// removing and reinserting an item drops that state. For example, with A, B, C and a checked B
	/// at 1, moving up removes index 1, inserts B at 0, rechecks index 0 and selects 0. Moving up
	/// at index 0 or down at the last index changes nothing.
	/// </summary>
	private void MoveSelectedItem(bool keyToMoveItemUp)
	{
		object SelectedIndex = checkedListBox1.SelectedItem;
		bool itemChecked = false;
		int pos = 0;
		for (int i = 0; i < checkedListBox1.Items.Count; i++)
		{
			if (checkedListBox1.Items[i] == SelectedIndex)
			{
				pos = i;
				if (!checkedListBox1.GetItemChecked(pos))
				{
					break;
				}
				itemChecked = true;
				break;
			}
		}
		if (keyToMoveItemUp && checkedListBox1.SelectedIndex != 0)
		{
			checkedListBox1.Items.RemoveAt(pos);
			checkedListBox1.Items.Insert(pos - 1, SelectedIndex);
			if (itemChecked)
			{
				checkedListBox1.SetItemChecked(pos - 1, itemChecked);
			}
			checkedListBox1.SelectedIndex = pos - 1;
		}
		else if (!keyToMoveItemUp && checkedListBox1.SelectedIndex < checkedListBox1.Items.Count - 1)
		{
			checkedListBox1.Items.RemoveAt(pos);
			checkedListBox1.Items.Insert(pos + 1, SelectedIndex);
			if (itemChecked)
			{
				checkedListBox1.SetItemChecked(pos + 1, itemChecked);
			}
			checkedListBox1.SelectedIndex = pos + 1;
		}
		checkedListBox1.Refresh();
	}

	/// <summary>
	/// char.IsNumber also accepts non-ASCII numeric characters. Backspace is the only control key
	/// let through.
	/// </summary>
	private void FilterNumericKeys(object sender, KeyPressEventArgs e)
	{
		e.Handled = !char.IsNumber(e.KeyChar) && e.KeyChar != '\b';
	}

	/// <summary>
	/// Direct mode enables the address, port, checkBox8 and button9 controls and disables the list
	/// and host controls. actionButton stays visible in direct and list mode and is hidden only in
	/// host mode.
	/// </summary>
	private void OnDirectModeChecked(object sender, EventArgs e)
	{
		if (directRadio.Checked)
		{
			addressBox.Enabled = true;
			devicePortTextBox.Enabled = true;
			checkBox8.Enabled = true;
			button9.Enabled = true;
			ipPanel.Enabled = false;
			hostBox.Enabled = false;
			localServerPortTextBox.Enabled = false;
			button11.Enabled = false;
			actionButton.Show();
		}
	}

	private void OnListModeChecked(object sender, EventArgs e)
	{
		if (listRadio.Checked)
		{
			ipPanel.Enabled = true;
			addressBox.Enabled = false;
			devicePortTextBox.Enabled = false;
			checkBox8.Enabled = false;
			button9.Enabled = false;
			hostBox.Enabled = false;
			localServerPortTextBox.Enabled = false;
			button11.Enabled = false;
			actionButton.Show();
		}
	}

	private void OnHostModeChecked(object sender, EventArgs e)
	{
		if (hostRadio.Checked)
		{
			addressBox.Enabled = false;
			devicePortTextBox.Enabled = false;
			checkBox8.Enabled = false;
			button9.Enabled = false;
			ipPanel.Enabled = false;
			hostBox.Enabled = true;
			localServerPortTextBox.Enabled = true;
			button11.Enabled = true;
			actionButton.Hide();
		}
	}

	private void OnTabChanged(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Serial details are filled only in list mode. Otherwise a default _SerialPort is passed with
	/// isComPort false, and the address and port boxes are used.
	/// </summary>
	private void SendCancelCommand(object sender, EventArgs e)
	{
		bool isComPort = false;
		_SerialPort serialPort = new _SerialPort();
		if (listRadio.Checked)
		{
			isComPort = true;
			serialPort.Name = comboBox12.Text;
			int.TryParse(baudRateText.Text, out int bitRate);
			serialPort.BaudRate = bitRate;
		}
		if (!VfdOperations.SendCancelCommand(addressBox.Text, devicePortTextBox.Text, serialPort, isComPort))
		{
			MessageBox.Show(StringTable.bae(-1048971364));
		}
	}

	/// <summary>
	/// When a port is given, it is joined to the host with the StringTable separator before the
	/// ping. A blank port pings the bare host.
	/// </summary>
	private void PingHost(object sender, EventArgs e)
	{
		if (!string.IsNullOrWhiteSpace(hostBox.Text))
		{
			string hostAddress = hostBox.Text;
			if (!string.IsNullOrWhiteSpace(localServerPortTextBox.Text))
			{
				hostAddress = hostAddress + StringTable.bae(-1048989657) + localServerPortTextBox.Text;
			}
			if (VfdOperations.PingDevice(hostAddress))
			{
				MessageBox.Show(StringTable.bae(-1048971318));
			}
			else
			{
				MessageBox.Show(StringTable.bae(-1048972249));
			}
		}
		else
		{
			MessageBox.Show(StringTable.bae(-1048972162));
		}
	}

	/// <summary>
	/// Shows a message for the first empty field found, host before port, and returns false.
	/// </summary>
	private bool ValidateHostInput()
	{
		bool isValid = false;
		if (string.IsNullOrWhiteSpace(hostBox.Text))
		{
			MessageBox.Show(StringTable.bae(-1048972205));
			return isValid;
		}
		if (string.IsNullOrWhiteSpace(localServerPortTextBox.Text))
		{
			MessageBox.Show(StringTable.bae(-1048972150));
			return isValid;
		}
		return true;
	}

	private void OnHostTabEntered(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Validation runs on the UI thread before the worker starts, so an incomplete form never shows
	/// the busy picture.
	/// </summary>
	private void StartHostTest(object sender, EventArgs e)
	{
		if (!ValidateHostInput())
		{
			return;
		}
		pictureBox2.Show();
		backgroundWorker2.RunWorkerAsync();
	}

	/// <summary>
	/// DoWork runs off the UI thread, so control values are read inside Invoke. Invoke blocks until
	/// the delegate finishes, so all four strings are set before the test runs. The proxy values
	/// stay empty unless checkBox4 is checked.
	/// </summary>
	private void TestHostConnectivity(object sender, DoWorkEventArgs e)
	{
		long nRetCode = 0L;
		string strNetworkPrinter = string.Empty;
		string strProxyServer = string.Empty;
		string strUsername = string.Empty;
		string strPassword = string.Empty;
		Invoke((MethodInvoker)delegate
		{
			strNetworkPrinter = StringTable.bae(-1048972063) + hostBox.Text + StringTable.bae(-1048989657) + localServerPortTextBox.Text;
			if (checkBox4.Checked)
			{
				strProxyServer = proxyAddressTextBox.Text;
				strUsername = passwordBox.Text;
				strPassword = domainBox.Text;
			}
		});
		if (VfdOperations.TestConnectivity(strNetworkPrinter, strProxyServer, strUsername, strPassword, out nRetCode))
		{
			MessageBox.Show(StringTable.bae(-1048971470));
		}
		else if (nRetCode == -9992)
		{
			MessageBox.Show(StringTable.bae(-1048987946));
		}
		else
		{
			MessageBox.Show(Global.GetValueofError(nRetCode));
		}
	}

	private void OnHostTestCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		pictureBox2.Hide();
	}

	/// <summary>
	/// Shares pictureBox2 with the host test, so whichever worker finishes first hides it.
	/// </summary>
	private void StartAddressPing(object sender, EventArgs e)
	{
		if (!string.IsNullOrWhiteSpace(addressBox.Text))
		{
			pictureBox2.Show();
			backgroundWorker3.RunWorkerAsync();
		}
		else
		{
			MessageBox.Show(StringTable.bae(-1048972162));
		}
	}

	/// <summary>
	/// The address is copied on the UI thread through Invoke before the ping runs on the worker
	/// thread.
	/// </summary>
	private void PingAddress(object sender, DoWorkEventArgs e)
	{
		string strAddress = string.Empty;
		Invoke((MethodInvoker)delegate
		{
			strAddress = addressBox.Text;
		});
		if (VfdOperations.PingDevice(strAddress))
		{
			MessageBox.Show(StringTable.bae(-1048971318));
		}
		else
		{
			MessageBox.Show(StringTable.bae(-1048972249));
		}
	}

	private void OnPingCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		pictureBox2.Hide();
	}

	/// <summary>
	/// Goes ahead only when IsPortInUse returns true. It connects on the current port held in
	/// elapsedSeconds, restarts the daemon's server on the new port, then reconnects on the new
	/// port. elapsedSeconds changes only after that reconnect succeeds. Each object is set to null
	/// after Disconnect, so the finally block disconnects only an object left open by an exception.
	/// </summary>
	private void ChangeDaemonPort(object sender, EventArgs e)
	{
		if (int.TryParse(daemonPortBox.Text, out var portNumber))
		{
			if (IsPortInUse(portNumber))
			{
				DaemonCtrl daccontrolObject = null;
				DaemonCtrl daccontrolObjectTemp = null;
				try
				{
					daccontrolObject = new DaemonCtrl(Global.GetDaemonIp(), elapsedSeconds);
					daccontrolObject.Connect();
					daccontrolObject.RestartTCPServer(portNumber);
					daccontrolObject.Disconnect();
					daccontrolObject = null;
					daccontrolObjectTemp = new DaemonCtrl(Global.GetDaemonIp(), portNumber);
					daccontrolObjectTemp.Connect();
					elapsedSeconds = portNumber;
					daccontrolObjectTemp.SendInfoMessage(StringTable.bae(-1048972033) + daemonPortBox.Text + StringTable.bae(-1048972069));
					daccontrolObjectTemp.Disconnect();
					daccontrolObjectTemp = null;
					MessageBox.Show(StringTable.bae(-1048971969));
				}
				catch (Exception ex)
				{
					MessageBox.Show(StringTable.bae(-1048972025) + ex.Message);
				}
				finally
				{
					if (daccontrolObject != null)
					{
						daccontrolObject.Disconnect();
					}
					if (daccontrolObjectTemp != null)
					{
						daccontrolObjectTemp.Disconnect();
					}
				}
			}
		}
		else
		{
			MessageBox.Show(StringTable.bae(-1048971929));
		}
	}

	/// <summary>
	/// Returns true when a loopback connect succeeds, or when it fails with Winsock error 10061
	/// (connection refused). It returns false, with a message, when an active TCP listener already
	/// uses the port or any other error occurs.
	/// </summary>
	private bool IsPortInUse(int port)
	{
		bool portInUse = false;
		try
		{
			List<IPEndPoint> aPoints = new List<IPEndPoint>();
			IPEndPoint[] ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
			aPoints.AddRange(ipEndPoints);
			foreach (IPEndPoint aPoint in aPoints)
			{
				if (aPoint.Port == port)
				{
					MessageBox.Show(StringTable.bae(-1048971896));
					return portInUse;
				}
			}
			IPAddress localAddr = IPAddress.Loopback;
			using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
			{
				socket.Connect(localAddr, port);
				if (socket.Connected)
				{
					portInUse = true;
				}
				socket.Close();
			}
		}
		catch (SocketException ex)
		{
			if (ex.ErrorCode == 10061)
			{
				portInUse = true;
				MessageBox.Show(StringTable.bae(-1048971832));
			}
			else
			{
				MessageBox.Show(ex.Message);
			}
		}
		catch (Exception ex2)
		{
			MessageBox.Show(StringTable.bae(-1048970696) + ex2.Message);
		}
		return portInUse;
	}

	/// <summary>
	/// The box is enabled only while fileNameRadio is checked and disabled on every other change.
	/// </summary>
	private void ToggleFileNameBox(object sender, EventArgs e)
	{
		if (fileNameRadio.Checked)
		{
			fileNameBox.Enabled = true;
			return;
		}
		fileNameBox.Enabled = false;
	}

	private void ToggleHeaderBox(object sender, EventArgs e)
	{
		if (checkBox12.Checked)
		{
			failedReceiptFolderTextBox.Enabled = true;
			return;
		}
		failedReceiptFolderTextBox.Enabled = false;
	}

	/// <summary>
	/// Only keys matching the StringTable pattern are checked: among those, backspace and '.' pass
	/// and the rest are blocked. Keys that do not match are left unhandled. FilterIpKeyPressAlt
	/// below behaves identically.
	/// </summary>
	private void FilterIpKeyPress(object sender, KeyPressEventArgs e)
	{
		Regex allowedChars = new Regex(StringTable.bae(-1048970642));
		if (allowedChars.IsMatch(e.KeyChar.ToString()))
		{
			if (e.KeyChar == '\b' || e.KeyChar == '.')
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}
	}

	private void FilterIpKeyPressAlt(object sender, KeyPressEventArgs e)
	{
		Regex allowedChars = new Regex(StringTable.bae(-1048970642));
		if (allowedChars.IsMatch(e.KeyChar.ToString()))
		{
			if (e.KeyChar == '\b' || e.KeyChar == '.')
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}
	}

	/// <summary>
	/// Cancelling the dialog leaves folderPathBox unchanged.
	/// </summary>
	private void BrowseFolder(object sender, EventArgs e)
	{
		FolderBrowserDialog newfolderBrowserDialog = new FolderBrowserDialog();
		newfolderBrowserDialog.ShowNewFolderButton = true;
		if (newfolderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			folderPathBox.Text = newfolderBrowserDialog.SelectedPath;
		}
	}

	private void OnDisableFolderChecked(object sender, EventArgs e)
	{
		if (disableFolderRadio.Checked)
		{
			button14.Enabled = false;
		}
	}

	private void OnEnableFolderChecked(object sender, EventArgs e)
	{
		if (enableFolderRadio.Checked)
		{
			button14.Enabled = true;
		}
	}

	/// <summary>
	/// checkBox14 and credentialsLabel follow credentialsRadio, enabled while it is checked and
	/// disabled otherwise.
	/// </summary>
	private void ToggleCredentials(object sender, EventArgs e)
	{
		if (credentialsRadio.Checked)
		{
			checkBox14.Enabled = true;
			credentialsLabel.Enabled = true;
		}
		else
		{
			checkBox14.Enabled = false;
			credentialsLabel.Enabled = false;
		}
	}

	/// <summary>
	/// This handler and ShowPrimaryPanel keep exactly one of panel25 and panel26 enabled, depending
	/// on which radio is checked.
	/// </summary>
	private void ShowSecondaryPanel(object sender, EventArgs e)
	{
		if (dateFormatLabelRadio.Checked)
		{
			panel26.Enabled = true;
			panel25.Enabled = false;
		}
	}

	private void ShowPrimaryPanel(object sender, EventArgs e)
	{
		if (primaryPanelRadio.Checked)
		{
			panel25.Enabled = true;
			panel26.Enabled = false;
		}
	}

	/// <summary>
	/// The chosen file is copied into DirPathDrvA under its own file name, replacing any file of
	/// that name, and the destination path is shown in driverPathBox. Copy errors are logged, not
	/// shown.
	/// </summary>
	private void CopyDriverFile(object sender, EventArgs e)
	{
		driverFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
		driverFileDialog.Title = StringTable.bae(-1048970679);
		driverFileDialog.Filter = StringTable.bae(-1048970584);
		driverFileDialog.FilterIndex = 1;
		driverFileDialog.FileName = string.Empty;
		driverFileDialog.ShowDialog();
		try
		{
			if (driverFileDialog.CheckFileExists)
			{
				DriverAFileConfiguration drvFileConfig = new DriverAFileConfiguration();
				string destPath = Path.Combine(drvFileConfig.DirPathDrvA, Path.GetFileName(driverFileDialog.FileName));
				File.Copy(driverFileDialog.FileName, destPath, overwrite: true);
				MessageBox.Show(StringTable.bae(-1048970512));
				driverPathBox.Text = destPath;
			}
		}
		catch (Exception ex)
		{
			VFDLogger.LogErrorMessage(StringTable.bae(-1048970539) + ex.Message);
		}
	}

	private void OnDriverTabEntered(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// This handler and OnDriverFileChecked both set driverPathBox and button16. Whichever fires
	/// last decides their state.
	/// </summary>
	private void OnNoDriverFileChecked(object sender, EventArgs e)
	{
		if (driverNoneRadio.Checked)
		{
			driverPathBox.Enabled = false;
			button16.Enabled = false;
		}
		else
		{
			driverPathBox.Enabled = true;
			button16.Enabled = true;
		}
	}

	private void OnDriverFileChecked(object sender, EventArgs e)
	{
		if (directPrintingRadio.Checked)
		{
			driverPathBox.Enabled = true;
			button16.Enabled = true;
		}
		else
		{
			driverPathBox.Enabled = false;
			button16.Enabled = false;
		}
	}

	private void OpenInfoDialog(object sender, EventArgs e)
	{
		InfoDialog infoDialog = new InfoDialog();
		infoDialog.ShowDialog();
	}

	private void OnInfoTabEntered(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// More than one '.' can be typed. SaveTaxRate's decimal.TryParse then rejects input such as
	/// "1.2.3".
	/// </summary>
	private void FilterDecimalKeys(object sender, KeyPressEventArgs e)
	{
		if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Index 0 of comboBox22 is a placeholder. The selected item's value is stored as the tax type.
	/// A nonzero return code stops before the box is cleared. On success the box is emptied and
	/// LoadTaxTypes reloads the list so it shows the new rate.
	/// </summary>
	private void SaveTaxRate(object sender, EventArgs e)
	{
		if (comboBox22.SelectedIndex != 0)
		{
			if (!string.IsNullOrEmpty(taxRateBox.Text))
			{
				string strTaxType = ((ListItem)comboBox22.SelectedItem).GetValue().ToString();
				decimal TaxRate = 0.0m;
				if (!decimal.TryParse(taxRateBox.Text, out TaxRate))
				{
					MessageBox.Show(StringTable.bae(-1048970481));
					return;
				}
				TaxTypeMaster taxTypeMaster = new TaxTypeMaster();
				taxTypeMaster.TaxRate = TaxRate;
				taxTypeMaster.TaxType = strTaxType;
				ManageTaxTypeMaster taxTypeMaster2 = new ManageTaxTypeMaster();
				taxTypeMaster2.UpdateTaxTypePercentage(taxTypeMaster, out long lretcode);
				if (lretcode != 0L)
				{
					MessageBox.Show(StringTable.bae(-1048970428));
					return;
				}
				MessageBox.Show(StringTable.bae(-1048970363));
				taxRateBox.Text = string.Empty;
				LoadTaxTypes();
			}
			else
			{
				MessageBox.Show(StringTable.bae(-1048970249));
			}
		}
		else
		{
			MessageBox.Show(StringTable.bae(-1048971223));
		}
	}

	/// <summary>
	/// Disposes the designer's components container only on explicit disposal, then lets the base
	/// form release its own resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
