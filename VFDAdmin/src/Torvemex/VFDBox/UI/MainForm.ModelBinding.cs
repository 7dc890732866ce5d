/*
 * Moves settings between the loaded model (modelInUse) and the form's controls, in both
 * directions. PopulateFormFromModel fills the page, sign, extra-line, printer, tax, payment and
 * sale-type controls from the model. BuildModelFromControls reads the same controls back, writing
 * print settings into the current model's Twc and gathering the rest into a new ModelInUse.
 * TrySaveModel swaps that result in only when building succeeded, and ExpandPageRanges turns the
 * sign-page text into an explicit page list. Both directions use the same control-to-value
 * mappings, so changing what a control means on one side needs the same change on the other.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.UI
{
    public sealed partial class MainForm : BaseMap
    {

		/// <summary>
		/// Does nothing when no model is loaded. An error while reading page data is shown in a
		/// message box but does not stop population: the grid then gets a null page list and the
		/// other controls are still filled.
		/// </summary>
		private void PopulateFormFromModel()
		{
			if (this.modelInUse != null)
			{
				List<Twc> twcData = null;

				try
				{
					DataManager dataManager = new DataManager();

					twcData = dataManager.GetPageTwc(modelInUse.Model.Twc);
				}
				catch (CustomException cex)
				{
					// An INVALID_PRINTER error shows its description alone; any other
					// CustomException gets a translated error prefix.
					if (cex.Error_code == CustomExceptionCode.INVALID_PRINTER)
					{
						MessageBox.Show(cex.Error_description);
					}
					else
					{
						MessageBox.Show(Messages.Translate(MessageId.Error) + ":" + cex.Error_description);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Messages.Translate(MessageId.Error) + ":" + ex.ToString());
				}

				this.customGridView.LoadPages(twcData);

				// DocType is used directly as the combo index and is read back as SelectedIndex on
				// save.
				historyComboBox1.SelectedIndex = this.modelInUse.Model.DocType;

				// PageSize 1 selects exportRadio10 and any other value selects exportRadio9;
				// saving writes 1 or 0.
				if (this.modelInUse.Model.PageSize == 1)
				{
					this.exportRadio10.Checked = true;
					this.exportRadio9.Checked = false;
				}
				else
				{
					this.exportRadio10.Checked = false;
					this.exportRadio9.Checked = true;
				}

				this.detailNumeric7.Value = this.modelInUse.Model.Copies;

				this.detailTextBox2.Text = this.modelInUse.Model.SignIdentifier;

				int srcTextType = 0;

				// IsSourceText holds a number as a string. An unparsable value becomes 0 before
				// the cast to SignRequestIncomingType, and saving writes the enum's integer back
				// as text.
				Int32.TryParse(this.modelInUse.Model.IsSourceText, out srcTextType);

				SignRequestIncomingType signType = (SignRequestIncomingType)srcTextType;

				this.signRequestType = signType;

				// Blank text or '-1' selects detailRadio2 and leaves detailTextBox1 unchanged;
				// saving with detailRadio2 checked writes '-1' back.
				if (String.IsNullOrWhiteSpace(this.modelInUse.Model.SignPages) || this.modelInUse.Model.SignPages == "-1")
				{
					this.detailRadio2.Checked = true;
				}
				else
				{
					this.detailRadio1.Checked = true;
					this.detailTextBox1.Text = this.modelInUse.Model.SignPages;
				}

				// The four checkboxes stand for Cashier1 to Cashier4, and a box is checked when
				// its name appears in DestinationFmuNameList. Only these four names are read here
				// or written by BuildModelFromControls.
				for (int fmuIndex = 0; fmuIndex < 4; fmuIndex++)
				{
					bool isChecked = false;

					string destinationFmu = "Cashier" + (fmuIndex + 1).ToString();

					foreach (string fmuName in this.modelInUse.Model.DestinationFmuNameList)
					{
						if (destinationFmu == fmuName)
						{
							isChecked = true;

							break;
						}
					}

					this.checkBoxes[fmuIndex].Checked = isChecked;
				}

				// activeLine may have been cleared by ClearInputs, so a new one is created before
				// the invoice-detection settings are loaded into it and shown through LoadState.
				if (this.activeLine == null)
				{
					this.activeLine = new MatchCandidate();
				}

				this.activeLine.SetRectItemList(this.modelInUse.Model.DetectInvoice.RectItemList);

				this.activeLine.SetSearchItemText(this.modelInUse.Model.DetectInvoice.Text);

				this.activeLine.SetSearchItemSearchType(MatchCandidate.GetSearchType(this.modelInUse.Model.DetectInvoice.SearchType));

				this.activeLine.SetGuiMode(GuiRulesType.Add);

				this.activeLine.SetTabTextChangedProperty(true);

				this.LoadState(this.activeLine, 0);

				// Font size and orientation come from the first extra line only. Portrait maps to
				// index 1 and anything else to 0, matching the save side, where index 0 means
				// Landscape.
				if (this.modelInUse.Model.ExtraLineList.Count > 0)
				{
					int defaultFontSize = this.modelInUse.Model.ExtraLineList[0].FontSize;

					OrientationType defaultExtraLineOrientationType = this.modelInUse.Model.ExtraLineList[0].Orientation;

					detailNumeric1.Value = (decimal)defaultFontSize;

					cboSearchScope.SelectedIndex = (defaultExtraLineOrientationType == OrientationType.Portrait) ? 1 : 0;
				}

				// -- begin extra line
				this.SetGridRowCount(0);

				// Each extra line gets its own grid row for copy number and text, but alignment
				// and offsets go into single shared controls, so after the loop they hold the last
				// line's values. With no extra lines, one empty row is shown.
				if (this.modelInUse.Model.ExtraLineList != null && this.modelInUse.Model.ExtraLineList.Count > 0)
				{
					foreach (ExtraLineText extraLine in this.modelInUse.Model.ExtraLineList)
					{
						int rowIndex = this.gridView.Rows.Add();

						this.gridView[0, rowIndex].Value = extraLine.CopyNum;

						// The AlignmentKey pairs horizontal and vertical alignment as integers and
						// replaces the shared selection on every pass.
						this.cboSearchTarget.SelectedValue = new AlignmentKey((int)extraLine.HorizontalAlignement, (int)extraLine.VerticalAlignement);
						this.detailNumeric2.Value = (decimal)extraLine.HorizontalOffset;
						this.detailNumeric3.Value = (decimal)extraLine.VerticalOffset;

						this.gridView[1, rowIndex].Value = extraLine.Text;
					}
				}
				else
				{
					this.SetGridRowCount(1);
				}

				// -- end extra line

				// -- begin sign configuration
				this.detailNumeric6.Value = Convert.ToInt32(this.modelInUse.Model.InvoiceSign.Fontsize);
				this.cboRuleScope.SelectedIndex = (this.modelInUse.Model.InvoiceSign.Orientation == OrientationType.Portrait) ? 1 : 0;
				// The sign anchor is selected through the same AlignmentKey pairing, and
				// orientation uses the same index mapping as the extra lines.
				this.cboRuleTarget.SelectedValue = new AlignmentKey((int)this.modelInUse.Model.InvoiceSign.HorizontalAlignement, (int)this.modelInUse.Model.InvoiceSign.VerticalAlignement);
				this.detailNumeric5.Value = (decimal)this.modelInUse.Model.InvoiceSign.HorizontalOffset;
				this.detailNumeric4.Value = (decimal)this.modelInUse.Model.InvoiceSign.VerticalOffset;
                // QR offsets and size are shown as text; on save they are parsed back with
                // fallbacks for bad input.
                exportTextBox2.Text = this.modelInUse.Model.InvoiceSign.HorizontalOffsetQR.ToString();
                exportTextBox1.Text = this.modelInUse.Model.InvoiceSign.VerticalOffsetQR.ToString();
                exportTextBox24.Text = this.modelInUse.Model.InvoiceSign.QRSize.ToString();                
				// -- End sign configuration
				settingsTextBox2.Text = this.modelInUse.Model.Twc.HumantarianIdentifier;
				settingsTextBox3.Text = this.modelInUse.Model.Twc.DiplomatIdentifer;
				settingsTextBox1.Text = this.modelInUse.Model.Twc.ExportIdentifier;

                exportTextBox13.Text = this.modelInUse.Model.Twc.ExportHSN;
				rulesTextBox1.Text = this.modelInUse.Model.Twc.PMCash;
				rulesTextBox7.Text = this.modelInUse.Model.Twc.PMCheque;
				rulesTextBox8.Text = this.modelInUse.Model.Twc.PMCreditCard;
				rulesTextBox2.Text = this.modelInUse.Model.Twc.PMEWallets;
				rulesTextBox4.Text = this.modelInUse.Model.Twc.PMLoyaltyPoints;
				rulesTextBox6.Text = this.modelInUse.Model.Twc.PMMobileMoney;
				rulesTextBox9.Text = this.modelInUse.Model.Twc.PMOthers;
				rulesTextBox3.Text = this.modelInUse.Model.Twc.PMPromotions;
				rulesTextBox5.Text = this.modelInUse.Model.Twc.PMVouchers;
				exportTextBox25.Text = this.modelInUse.Model.Twc.PMBankTransfer;
				exportTextBox26.Text = this.modelInUse.Model.Twc.PMCreditTransfer;

                // Each stored integer flag means on only when it is 1; any other value selects the
                // alternative radio or clears the box.
                if (modelInUse.Model.Twc.IsPrintStyleClassic == 1)
                {
                    optionsRadio7.Checked = true;
                }
                else
                {
                    optionsRadio6.Checked = true;
                }

                if(modelInUse.Model.Twc.IsDefaultPrinting ==1)
                {
                    optionsRadio4.Checked = true;
                    optionsRadio5.Checked = false;
                }
                else
                {
                    optionsRadio4.Checked = false;
                    optionsRadio5.Checked = true;
                }


                // Expansion types 1 to 4 select exportRadio5, exportRadio4, exportRadio3 and
                // exportRadio6 in that order; any other value leaves all four as they were.
                if (modelInUse.Model.Twc.ItemDescriptionExpansionType == 1)
                {
                    exportRadio5.Checked = true;
                    exportRadio4.Checked = false;
                    exportRadio3.Checked = false;
                    exportRadio6.Checked = false;
                }
                else if (modelInUse.Model.Twc.ItemDescriptionExpansionType == 2)
                {
                    exportRadio4.Checked = true;
                    exportRadio3.Checked = false;
                    exportRadio5.Checked = false;
                    exportRadio6.Checked = false;
                }
                else if (modelInUse.Model.Twc.ItemDescriptionExpansionType == 3)
                {
                    exportRadio3.Checked = true;
                    exportRadio4.Checked = false;
                    exportRadio5.Checked = false;
                    exportRadio6.Checked = false;
                }
                else if (modelInUse.Model.Twc.ItemDescriptionExpansionType == 4)
                {
                    exportRadio6.Checked = true;
                    exportRadio5.Checked = false;
                    exportRadio4.Checked = false;                  
                    exportRadio3.Checked = false;
                }

                // Value 2 selects exportRadio1 and 1 selects exportRadio2; any other value changes
                // neither.
                if (modelInUse.Model.Twc.ItemGridMultiPageSettings == 2)
                {
                    exportRadio1.Checked = true;
                    exportRadio2.Checked = false;
                }

                else if (modelInUse.Model.Twc.ItemGridMultiPageSettings == 1)
                {
                    exportRadio2.Checked = true;
                    exportRadio1.Checked = false;
                }

                if (modelInUse.Model.Twc.IsStandardPrinting == 1)
                {
                    optionsRadio3.Checked = true;
                }
                else
                {
                    optionsRadio3.Checked = false;
                }

                if (modelInUse.Model.Twc.IsLPTPortPrinting == 1)
                {
                    optionsRadio1.Checked = true; 
                }
                else
                {
                    optionsRadio1.Checked = false;
                }

                if (modelInUse.Model.Twc.IsSerialPortPrinting == 1)
                {
                    optionsRadio2.Checked = true;
                }
                else
                {
                    optionsRadio2.Checked = false;
                }


                // The first entry equal to StandardPrinterName is selected; with no match the
                // previous selection stays.
                for (int index = 0; index < optionsBaseComboBox.Items.Count; index++)
                {
                    var value = ((string)optionsBaseComboBox.Items[index]);
                    if(value == modelInUse.Model.Twc.StandardPrinterName)
                    {
                        optionsBaseComboBox.SelectedIndex = index;
                        break;
                    }
                }


                optionsTextBox1.Text = modelInUse.Model.Twc.LPTPrinter;


                bool SerialPrinterFound = false;
                int CmbPosIndex = 0;
                // The serial combo holds pairs whose Value is compared with the saved port name.
                // When none matches, the selection is cleared and the name is typed into the box,
                // which saving reads back through Text.
                foreach (KeyValuePair<string, string> list in optionsComboBox2.Items)
                {
                    if (list.Value.ToString() == modelInUse.Model.Twc.SerialPortPrinter.Name)
                    {
                        SerialPrinterFound = true;
                        break;
                    }

                    CmbPosIndex++;
                }

                if (SerialPrinterFound)
                {
                    optionsComboBox2.SelectedIndex = CmbPosIndex;
                }
                else
                {
                    optionsComboBox2.SelectedIndex = -1;
                    optionsComboBox2.Text = modelInUse.Model.Twc.SerialPortPrinter.Name;
                }

                optionsTextBox2.Text = modelInUse.Model.Twc.SerialPortPrinter.BaudRate.ToString();
                // Parity and stop bits are stored as integers and shown by selecting the matching
                // System.IO.Ports enum values.
                optionsComboBox4.SelectedItem = (Parity)modelInUse.Model.Twc.SerialPortPrinter.Parity;
                optionsComboBox3.SelectedItem = (StopBits)modelInUse.Model.Twc.SerialPortPrinter.StopBits;


                SerialPrinterFound = false;
                CmbPosIndex = 0;
                // Data bits are matched as text against each pair's Value, falling back to the
                // first entry.
                foreach (KeyValuePair<string, string> list in optionsComboBox1.Items)
                {
                    if (list.Value.ToString() == modelInUse.Model.Twc.SerialPortPrinter.DataBits.ToString())
                    {
                        SerialPrinterFound = true;
                        break;
                    }

                    CmbPosIndex++;
                }

                optionsComboBox1.SelectedIndex = SerialPrinterFound ? CmbPosIndex : 0;
                // Five taxes each pair a checkbox with a percentage box: Tax1 uses
                // printCheckBox2/printTextBox2, Tax2 printCheckBox1/printTextBox1, Tax3
                // printCheckBox6/printTextBox5, Tax4 printCheckBox5/printTextBox4, Tax5
                // printCheckBox4/printTextBox3. An unselected tax shows '-1'. When other taxes are
                // off, every box is unchecked and the texts are left as they were.
                if(modelInUse.Model.Twc.IsOtherTaxesOnInvoices == 1)
                {
                    printCheckBox3.Checked = true;

                    if (modelInUse.Model.Twc.IsTax1Selected == 1)
                    {
                        printCheckBox2.Checked = true;
                        printTextBox2.Text = modelInUse.Model.Twc.Tax1Percentage.ToString();
                    }
                    else
                    {
                        printCheckBox2.Checked = false;
                        printTextBox2.Text = "-1";
                    }

                    if (modelInUse.Model.Twc.IsTax2Selected == 1)
                    {
                        printCheckBox1.Checked = true;
                        printTextBox1.Text = modelInUse.Model.Twc.Tax2Percentage.ToString();
                    }
                    else
                    {
                        printCheckBox1.Checked = false;
                        printTextBox1.Text = "-1";
                    }
                    if (modelInUse.Model.Twc.IsTax3Selected == 1)
                    {
                        printCheckBox6.Checked = true;
                        printTextBox5.Text = modelInUse.Model.Twc.Tax3Percentage.ToString();
                    }
                    else
                    {
                        printCheckBox6.Checked = false;
                        printTextBox5.Text = "-1";
                    }

                    if (modelInUse.Model.Twc.IsTax4Selected == 1)
                    {
                        printCheckBox5.Checked = true;
                        printTextBox4.Text = modelInUse.Model.Twc.Tax4Percentage.ToString();
                    }
                    else
                    {
                        printCheckBox5.Checked = false;
                        printTextBox4.Text = "-1";
                    }

                    if (modelInUse.Model.Twc.IsTax5Selected == 1)
                    {
                        printCheckBox4.Checked = true;
                        printTextBox3.Text = modelInUse.Model.Twc.Tax5Percentage.ToString();
                    }
                    else
                    {
                        printCheckBox4.Checked = false;
                        printTextBox3.Text = "-1";
                    }

                }
                else
                {
                    printCheckBox3.Checked = false;
                    printCheckBox2.Checked = false;
                    printCheckBox1.Checked = false;
                    printCheckBox6.Checked = false;
                    printCheckBox5.Checked = false;
                    printCheckBox4.Checked = false;
                }               

                // Sale types 1 to 10 map to identifier boxes 23 down to 14 and HSN boxes 12 down
                // to 3.
                exportTextBox23.Text = modelInUse.Model.Twc.SaleType1Identifier;

                exportTextBox12.Text = modelInUse.Model.Twc.SaleType1HSN;

                exportTextBox22.Text = modelInUse.Model.Twc.SaleType2Identifier;

                exportTextBox11.Text = modelInUse.Model.Twc.SaleType2HSN;

                exportTextBox21.Text = modelInUse.Model.Twc.SaleType3Identifier;

                exportTextBox10.Text = modelInUse.Model.Twc.SaleType3HSN;

                exportTextBox20.Text = modelInUse.Model.Twc.SaleType4Identifier;

                exportTextBox9.Text = modelInUse.Model.Twc.SaleType4HSN;

                exportTextBox19.Text = modelInUse.Model.Twc.SaleType5Identifier;

                exportTextBox8.Text = modelInUse.Model.Twc.SaleType5HSN;

                exportTextBox18.Text = modelInUse.Model.Twc.SaleType6Identifier;

                exportTextBox7.Text = modelInUse.Model.Twc.SaleType6HSN;

                exportTextBox17.Text = modelInUse.Model.Twc.SaleType7Identifier;

                exportTextBox6.Text = modelInUse.Model.Twc.SaleType7HSN;

                exportTextBox16.Text = modelInUse.Model.Twc.SaleType8Identifier;

                exportTextBox5.Text = modelInUse.Model.Twc.SaleType8HSN;

                exportTextBox15.Text = modelInUse.Model.Twc.SaleType9Identifier;

                exportTextBox4.Text = modelInUse.Model.Twc.SaleType9HSN;

                exportTextBox14.Text = modelInUse.Model.Twc.SaleType10Identifier;

                exportTextBox3.Text = modelInUse.Model.Twc.SaleType10HSN;

                if(modelInUse.Model.Twc.IsGraphicBasedCapturing ==1)
                {
                    exportRadio8.Checked = true;
                    exportRadio7.Checked = false;
                }
                else
                {
                    exportRadio7.Checked = true;
                    exportRadio8.Checked = false;
                }

                // Store Configuration
                for (int i = 0; i < generalComboBox.Items.Count; i++)
                {
                    // The output printer is chosen by exact text match; otherwise the selection is
                    // unchanged.
                    if ((string)(generalComboBox.Items[i]) == this.modelInUse.Model.OutputPrinter)
                    {
                        generalComboBox.SelectedIndex = i;
                        break;
                    }

                }

                // The tag table is bound and the editor shown only after all controls are filled.
                this.BindTagTable();
                this.SetEditorVisible(true);
            }
		}

		/// <summary>
		/// Returns null when no model is loaded or when any step throws; the exception is logged.
		/// Print settings are written straight into the current model's Twc, which is then assigned
		/// to the result, so fields written before a failure remain in the current model even
		/// though null is returned.
		/// </summary>
		private ModelInUse BuildModelFromControls()
		{
			ModelInUse retVal = null;

			// modelLoadError is cleared on every attempt, whatever the outcome.
			this.modelLoadError = null;//Force Reset

			try
			{
				if (this.modelInUse != null)
				{
					if (retVal == null)
					{
						retVal = new ModelInUse();
					}

					// These text fields map one to one onto the controls PopulateFormFromModel
					// fills.
					this.modelInUse.Model.Twc.HumantarianIdentifier = this.settingsTextBox2.Text;
					this.modelInUse.Model.Twc.DiplomatIdentifer = this.settingsTextBox3.Text;
					this.modelInUse.Model.Twc.ExportIdentifier = this.settingsTextBox1.Text;

					this.modelInUse.Model.Twc.ExportHSN = this.exportTextBox13.Text;

					this.modelInUse.Model.Twc.PMCash = this.rulesTextBox1.Text;
					this.modelInUse.Model.Twc.PMCheque = this.rulesTextBox7.Text;
					this.modelInUse.Model.Twc.PMCreditCard = this.rulesTextBox8.Text;
					this.modelInUse.Model.Twc.PMEWallets = this.rulesTextBox2.Text;
					this.modelInUse.Model.Twc.PMLoyaltyPoints = this.rulesTextBox4.Text;
					this.modelInUse.Model.Twc.PMMobileMoney = this.rulesTextBox6.Text;
					this.modelInUse.Model.Twc.PMOthers = this.rulesTextBox9.Text;
					this.modelInUse.Model.Twc.PMPromotions = this.rulesTextBox3.Text;
					this.modelInUse.Model.Twc.PMVouchers = this.rulesTextBox5.Text;

					/*Read the Settings as like taking data from text fields*/
					this.modelInUse.Model.Twc.PMBankTransfer = this.exportTextBox25.Text;
					this.modelInUse.Model.Twc.PMCreditTransfer = this.exportTextBox26.Text;
                    // Each on/off radio saves 1 when checked and 0 otherwise, mirroring the load
                    // side.
                    if(optionsRadio7.Checked)
                    {
                        this.modelInUse.Model.Twc.IsPrintStyleClassic = 1;
                    }
                    else
                    {
                        this.modelInUse.Model.Twc.IsPrintStyleClassic = 0;
                    }

                    if (optionsRadio4.Checked)
                    {
                        this.modelInUse.Model.Twc.IsDefaultPrinting = 1;
                    }
                    else
                    {
                        this.modelInUse.Model.Twc.IsDefaultPrinting = 0;
                    }

                    if (optionsRadio3.Checked)
                    {
                        this.modelInUse.Model.Twc.IsStandardPrinting = 1;
                      
                    }
                    else
                    {
                        this.modelInUse.Model.Twc.IsStandardPrinting = 0;
                    }

                    if (optionsRadio1.Checked)
                    {
                        this.modelInUse.Model.Twc.IsLPTPortPrinting = 1;
                    }
                    else
                    {
                        this.modelInUse.Model.Twc.IsLPTPortPrinting = 0;
                    }

                    if (optionsRadio2.Checked)
                    {
                        this.modelInUse.Model.Twc.IsSerialPortPrinting = 1; 
                    }
                    else
                    {
                        this.modelInUse.Model.Twc.IsSerialPortPrinting = 0;
                    }

                    // With nothing selected, the earlier standard printer name is kept.
                    if ((optionsBaseComboBox.SelectedItem) != null)
                    {
                        this.modelInUse.Model.Twc.StandardPrinterName = optionsBaseComboBox.SelectedItem.ToString();
                    }
                    

                    this.modelInUse.Model.Twc.LPTPrinter = optionsTextBox1.Text;
                    // A new serial-port object is built on each save; an unparsable baud rate or
                    // data-bits value becomes 0.
                    this.modelInUse.Model.Twc.SerialPortPrinter = new _SerialPort(); 
                    this.modelInUse.Model.Twc.SerialPortPrinter.Name = optionsComboBox2.Text;
                    // SelectedValue is unboxed to int, so an empty parity or stop-bits selection
                    // throws and the whole build returns null.
                    this.modelInUse.Model.Twc.SerialPortPrinter.Parity = (int)optionsComboBox4.SelectedValue;
                    this.modelInUse.Model.Twc.SerialPortPrinter.StopBits = (int)optionsComboBox3.SelectedValue;
                    int BaudRate = 0;
                    Int32.TryParse(optionsTextBox2.Text,out BaudRate);
                    int DataBits = 0;
                    Int32.TryParse(optionsComboBox1.SelectedValue.ToString(),out DataBits);
                    this.modelInUse.Model.Twc.SerialPortPrinter.BaudRate = BaudRate;
                    this.modelInUse.Model.Twc.SerialPortPrinter.DataBits = DataBits;

                    
                
                    // One temporary holds each tax percentage in turn. A selected tax with
                    // unparsable text saves 0.00, and an unselected tax saves flag 0 and
                    // percentage 0, so the '-1' shown for unselected taxes is never stored.
                    decimal fTax1Persentage =0.0M;
					if (printCheckBox3.Checked)
					{
						this.modelInUse.Model.Twc.IsOtherTaxesOnInvoices = 1;
					}
					else
					{
						this.modelInUse.Model.Twc.IsOtherTaxesOnInvoices = 0;
					}

					if (printCheckBox2.Checked)
					{
						this.modelInUse.Model.Twc.IsTax1Selected = 1;

						if (Decimal.TryParse(printTextBox2.Text, out fTax1Persentage))
						{
							this.modelInUse.Model.Twc.Tax1Percentage = fTax1Persentage;
						}
						else
						{
							this.modelInUse.Model.Twc.Tax1Percentage = 0.00M;
						}
					}
					else
					{
						this.modelInUse.Model.Twc.IsTax1Selected = 0;
						this.modelInUse.Model.Twc.Tax1Percentage = 0;
					}

					if (printCheckBox1.Checked)
					{
						fTax1Persentage = 0.0M;
						this.modelInUse.Model.Twc.IsTax2Selected = 1;

						if (Decimal.TryParse(printTextBox1.Text, out fTax1Persentage))
						{
							this.modelInUse.Model.Twc.Tax2Percentage = fTax1Persentage;
						}
						else
						{
							this.modelInUse.Model.Twc.Tax2Percentage = 0.00M;
						}
					}
					else
					{
						this.modelInUse.Model.Twc.IsTax2Selected = 0;
						this.modelInUse.Model.Twc.Tax2Percentage = 0;
					}

					if (printCheckBox6.Checked)
					{
						fTax1Persentage = 0.0M;
						this.modelInUse.Model.Twc.IsTax3Selected = 1;

						if (Decimal.TryParse(printTextBox5.Text, out fTax1Persentage))
						{
							this.modelInUse.Model.Twc.Tax3Percentage = fTax1Persentage;
						}
						else
						{
							this.modelInUse.Model.Twc.Tax3Percentage = 0.00M;
						}
					}
					else
					{
						this.modelInUse.Model.Twc.IsTax3Selected = 0;
						this.modelInUse.Model.Twc.Tax3Percentage = 0;
					}

					if (printCheckBox5.Checked)
					{
						fTax1Persentage = 0.0M;
						this.modelInUse.Model.Twc.IsTax4Selected = 1;

						if (Decimal.TryParse(printTextBox4.Text, out fTax1Persentage))
						{
							this.modelInUse.Model.Twc.Tax4Percentage = fTax1Persentage;
						}
						else
						{
							this.modelInUse.Model.Twc.Tax4Percentage = 0.00M;
						}
					}
					else
					{
						this.modelInUse.Model.Twc.IsTax4Selected = 0;
						this.modelInUse.Model.Twc.Tax4Percentage = 0;
					}

					if (printCheckBox4.Checked)
					{
						fTax1Persentage = 0.0M;
						this.modelInUse.Model.Twc.IsTax5Selected = 1;

						if (Decimal.TryParse(printTextBox3.Text, out fTax1Persentage))
						{
							this.modelInUse.Model.Twc.Tax5Percentage = fTax1Persentage;
						}
						else
						{
							this.modelInUse.Model.Twc.Tax5Percentage = 0.00M;
						}
					}
					else
					{
						this.modelInUse.Model.Twc.IsTax5Selected = 0;
						this.modelInUse.Model.Twc.Tax5Percentage = 0;
					}



                    // Reverses the load mapping: exportRadio5, 4, 3 and 6 save types 1, 2, 3 and
                    // 4; with none checked the old value stays.
                    if (exportRadio5.Checked)
                    {
                        this.modelInUse.Model.Twc.ItemDescriptionExpansionType = 1;
                    }
                    else if (exportRadio3.Checked)
                    {
                        this.modelInUse.Model.Twc.ItemDescriptionExpansionType = 3;
                    }
                    else if (exportRadio4.Checked)
                    {
                        this.modelInUse.Model.Twc.ItemDescriptionExpansionType = 2;
                    }
                    else if (exportRadio6.Checked)
                    {
                        this.modelInUse.Model.Twc.ItemDescriptionExpansionType  = 4;
                    }

                    // exportRadio2 saves 1 and exportRadio1 saves 2; with neither checked the old
                    // value stays.
                    if (exportRadio2.Checked)
                    {
                        this.modelInUse.Model.Twc.ItemGridMultiPageSettings = 1;
                    }
                    else if (exportRadio1.Checked)
                    {
                        this.modelInUse.Model.Twc.ItemGridMultiPageSettings = 2;
                    }

                    this.modelInUse.Model.Twc.SaleType1Identifier = exportTextBox23.Text;
                    this.modelInUse.Model.Twc.SaleType1HSN = exportTextBox12.Text;
                    this.modelInUse.Model.Twc.SaleType2Identifier = exportTextBox22.Text;
                    this.modelInUse.Model.Twc.SaleType2HSN = exportTextBox11.Text;
                    this.modelInUse.Model.Twc.SaleType3Identifier = exportTextBox21.Text;
                    this.modelInUse.Model.Twc.SaleType3HSN = exportTextBox10.Text;
                    this.modelInUse.Model.Twc.SaleType4Identifier = exportTextBox20.Text;
                    this.modelInUse.Model.Twc.SaleType4HSN = exportTextBox9.Text;
                    this.modelInUse.Model.Twc.SaleType5Identifier = exportTextBox19.Text;
                    this.modelInUse.Model.Twc.SaleType5HSN = exportTextBox8.Text;
                    this.modelInUse.Model.Twc.SaleType6Identifier = exportTextBox18.Text;
                    this.modelInUse.Model.Twc.SaleType6HSN = exportTextBox7.Text;
                    this.modelInUse.Model.Twc.SaleType7Identifier = exportTextBox17.Text;
                    this.modelInUse.Model.Twc.SaleType7HSN = exportTextBox6.Text;
                    this.modelInUse.Model.Twc.SaleType8Identifier = exportTextBox16.Text;
                    this.modelInUse.Model.Twc.SaleType8HSN = exportTextBox5.Text;
                    this.modelInUse.Model.Twc.SaleType9Identifier = exportTextBox15.Text;
                    this.modelInUse.Model.Twc.SaleType9HSN = exportTextBox4.Text;
                    this.modelInUse.Model.Twc.SaleType10Identifier = exportTextBox14.Text;
                    this.modelInUse.Model.Twc.SaleType10HSN = exportTextBox3.Text;

                    if(exportRadio8.Checked)
                    {
                        this.modelInUse.Model.Twc.IsGraphicBasedCapturing = 1;
                    }
                    else
                    {
                        this.modelInUse.Model.Twc.IsGraphicBasedCapturing = 0;
                    }

                    // retVal takes the Twc just updated and keeps the current file name.
                    retVal.Model.Twc = this.modelInUse.Model.Twc;
                    retVal.Filename = this.modelInUse.Filename;

					// The combo index is saved as DocType unchanged, so the combo's item order
					// must match the stored values.
					retVal.Model.DocType = this.historyComboBox1.SelectedIndex;

					if (this.exportRadio10.Checked)
					{
						retVal.Model.PageSize = 1;
					}
					else
					{
						retVal.Model.PageSize = 0;
					}

					SaveCurrentState();

					// The numeric box's value is cast to int, so any fractional part is dropped.
					retVal.Model.Copies = (int)this.detailNumeric7.Value;

					if (this.detailRadio2.Checked)
					{
						retVal.Model.SignPages = "-1";
					}
					else
					{
						retVal.Model.SignPages = this.detailTextBox1.Text;
					}

					// The raw page text stays in SignPages and its expanded list goes into
					// SignPagesRange.
					retVal.Model.SignPagesRange = ExpandPageRanges(retVal.Model.SignPages);

					retVal.Model.IsSourceText = ((int)this.signRequestType).ToString();

					retVal.Model.SignIdentifier = this.detailTextBox2.Text.Trim();

					// Only checked boxes add names, written as Cashier1 to Cashier4 in box order.
					for (int fmuIndex = 0; fmuIndex < 4; fmuIndex++)
					{
						if (this.checkBoxes[fmuIndex].Checked)
						{
							retVal.Model.DestinationFmuNameList.Add("Cashier" + (fmuIndex + 1).ToString());
						}
					}

					// When activeLine has been cleared, the detection settings of retVal are not
					// set here.
					if (this.activeLine != null)
					{
						retVal.Model.DetectInvoice.RectItemList = this.activeLine.GetRectItemList();

						retVal.Model.DetectInvoice.Text = this.activeLine.GetSearchItemText();

						retVal.Model.DetectInvoice.SearchType = MatchCandidate.GetModelSearchType(this.activeLine.GetSearchItemSearchType());
					}

					// Font size, orientation, alignment and offsets come from shared controls and
					// are copied into every extra line; only copy number and text differ per row.
					int fontSize = Convert.ToInt32(this.detailNumeric1.Value);
					OrientationType lineOrientation = (this.cboSearchScope.SelectedIndex == 0) ? OrientationType.Landscape : OrientationType.Portrait;

					for (int index = 0; index < this.gridView.Rows.Count; index++)
					{
						AlignmentKey curRectPosition = (AlignmentKey)this.cboSearchTarget.SelectedValue;
						ExtraLineText extraLineText = new ExtraLineText();
						extraLineText.CopyNum = Convert.ToInt32(this.gridView[0, index].Value);

						extraLineText.HorizontalAlignement = (HorizontalAlignementType)curRectPosition.GetHorizontalAlignment();
						extraLineText.HorizontalOffset = Convert.ToInt32(this.detailNumeric2.Value);

						extraLineText.VerticalAlignement = (VerticalAlignementType)curRectPosition.GetVerticalAlignment();
						extraLineText.VerticalOffset = Convert.ToInt32(this.detailNumeric3.Value);

						extraLineText.Orientation = lineOrientation;
						extraLineText.FontSize = fontSize;

						// EditedFormattedValue includes text still being edited in the cell. Rows
						// with empty text, such as a blank new row, are not saved.
						if (this.gridView[1, index].EditedFormattedValue != null)
						{
							extraLineText.Text = this.gridView[1, index].EditedFormattedValue.ToString();
						}
						else
						{
							extraLineText.Text = string.Empty;
						}

						if (extraLineText.Text != null && extraLineText.Text.Length > 0)
						{
							retVal.Model.ExtraLineList.Add(extraLineText);
						}
					}

					// The tag table list is carried over from the current model unchanged.
					retVal.Model.TagTableList = this.modelInUse.Model.TagTableList;

					// The sign anchor is read once and split back into horizontal and vertical
					// alignment.
					AlignmentKey curSignAnchor = (AlignmentKey)this.cboRuleTarget.SelectedValue;

					//Sign Configuration Start
					retVal.Model.InvoiceSign.Fontsize = Convert.ToInt32(this.detailNumeric6.Value);
					// Index 0 means Landscape and anything else Portrait, mirroring the load.
					retVal.Model.InvoiceSign.Orientation = (this.cboRuleScope.SelectedIndex == 0) ? OrientationType.Landscape : OrientationType.Portrait;
					retVal.Model.InvoiceSign.HorizontalAlignement = (HorizontalAlignementType)curSignAnchor.GetHorizontalAlignment();
					retVal.Model.InvoiceSign.HorizontalOffset = Convert.ToInt32(this.detailNumeric5.Value);
					retVal.Model.InvoiceSign.VerticalAlignement = (VerticalAlignementType)curSignAnchor.GetVerticalAlignment();
					retVal.Model.InvoiceSign.VerticalOffset = Convert.ToInt32(this.detailNumeric4.Value);


                    //----QR Coordinate Start----

                    int QRData=0;

                    // Unparsable QR offsets fall back to 0 and an unparsable QR size to 45.
                    if (Int32.TryParse(exportTextBox2.Text, out QRData))
                    {
                        retVal.Model.InvoiceSign.HorizontalOffsetQR = QRData;
                    }
                    else
                    {
                        retVal.Model.InvoiceSign.HorizontalOffsetQR = 0;
                    }

                    if (Int32.TryParse(exportTextBox1.Text, out QRData))
                    {
                        retVal.Model.InvoiceSign.VerticalOffsetQR = QRData;
                    }
                    else
                    {
                        retVal.Model.InvoiceSign.VerticalOffsetQR = 0;
                    }

                    if (Int32.TryParse(exportTextBox24.Text, out QRData))
                    {
                        retVal.Model.InvoiceSign.QRSize = QRData;
                    }
                    else
                    {
                        retVal.Model.InvoiceSign.QRSize = 45;
                    }

                    // The output printer is set only when the combo has a selection.
                    if ((generalComboBox.SelectedItem) != null)
                    {
                        retVal.Model.OutputPrinter = generalComboBox.SelectedItem.ToString();
                    }
                    
                    //----QR Coordinate End

                    //Sign Configuration Close

                }
			}
			catch (Exception exp)
			{
				VFDLogger.LogErrorMessage("Unable to get the model:" + exp.Message);
				retVal = null;
			}

			return retVal;
		}

		/// <summary>
		/// Turns a comma list of pages and inclusive ranges into a plain comma list: '1-3,5' gives
		/// '1,2,3,5'. A range end that fails to parse counts as 0, a reversed range such as '5-3'
		/// adds nothing, and an entry with more than one '-' is ignored. If no page was added, the
		/// result is '-1'.
		/// </summary>
		private string ExpandPageRanges(string pagesrange)
		{
			string res = string.Empty;
			int pRange1 = 0;int pRange2 = 0;int pRange3 = pRange2 = pRange1;
			bool isSignPagesConfigured = false;
			if (!string.IsNullOrWhiteSpace(pagesrange))
			{
				foreach (string pRange in pagesrange.Split(','))
				{
					if (pRange.Contains('-'))
					{
						string[] pg = pRange.Split('-');
						if (pg != null && pg.Length == 2)
						{
							// Int32.TryParse accepts leading and trailing spaces, so ' 2 - 4 '
							// expands the same as '2-4'.
							Int32.TryParse(pg[0], out pRange3);
							Int32.TryParse(pg[1], out pRange2);

							for (;pRange3 <= pRange2; pRange3++)
							{
								res += pRange3 + ",";
								isSignPagesConfigured = true;
							}
						}
					}
					else if (Int32.TryParse(pRange.Trim(), out pRange1))
					{
						res += pRange1 + ",";
						isSignPagesConfigured = true;
					}
				}
			}

			if (isSignPagesConfigured)
			{
				// Removes the trailing comma left after the last page added.
				res = res.Remove(res.LastIndexOf(','));
			}
			else
			{
				res = "-1";
			}

			return res;
		}

		/// <summary>
		/// The current model is replaced only when building succeeds; otherwise it is kept and
		/// false is returned.
		/// </summary>
		private bool TrySaveModel()
		{
			bool retVal = false;

			if (this.modelInUse != null)
			{
				ModelInUse mappingModel = this.BuildModelFromControls();

				if (mappingModel != null)
				{
					this.modelInUse = mappingModel;

					retVal = true;
				}
			}

			return retVal;
		}
        
        /// <summary>
        /// Clears the entry inputs and drops activeLine, which PopulateFormFromModel recreates when
        /// it is null.
        /// </summary>
        private void ClearInputs()
        {
            this.historyComboBox2.SelectedIndex = -1;
            this.descriptionBox.Text = string.Empty;
            this.codeBox.Text = string.Empty;
            this.historyTextBox2.Text = string.Empty;
            this.historyTextBox2.Text = string.Empty;
            this.historyTextBox1.Text = string.Empty;
            this.activeLine = null;
		}

		private void OnClearClicked(object sender, EventArgs e)
		{
			ClearInputs();
		}

        /// <summary>
        /// Resetting clears the same inputs as the clear button.
        /// </summary>
        private void ResetForm()
		{
            this.ClearInputs();
		}
    }
}
