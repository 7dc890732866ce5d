/*
 * Holds the main form's model-editing helpers: filling the printer list, sizing the model table,
 * resetting the form, loading a training text file or a model or Twc file into modelInUse, and a
 * family of checks on the loaded model's tag table. Most checks come in pairs: a Check method that
 * shows its own message box, and a TryCheck method that returns the message text instead.
 * ValidateAllInputs runs several TryCheck methods in turn and joins their texts, so one pass
 * reports every failure. Most tag checks read modelInUse through HasTagOfType, so they only find
 * tags after LoadDocument has filled the model.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using System.Drawing.Printing;
using OpenDialogHolder = Torvemex.VFDBox.UI.FileDialogHolder;
using ImportDialogHolder = Torvemex.VFDBox.UI.FileDialogHolder;

namespace Torvemex.VFDBox.UI
{
	public sealed partial class MainForm : BaseMap
	{
		#region GUI FUNCTIONS

        /// <summary>
        /// Rebuilds the printer combo from scratch. It is cleared first so repeated refreshes do
        /// not duplicate entries, and any printer that Global.IsRestrictedPrinter flags is left
        /// out.
        /// </summary>
        private void LoadInstalledPrinters()
        {
            generalComboBox.Items.Clear();
            foreach (string strPrinter in PrinterSettings.InstalledPrinters)
            {
                if(!Global.IsRestrictedPrinter(strPrinter))
                    generalComboBox.Items.Add(strPrinter);
            }
        }

        /// <summary>
        /// Event handler that re-reads the installed printers, so printers added or removed since
        /// the form opened are picked up.
        /// </summary>
        private void OnRefreshPrinters(object sender, EventArgs e)
        {
            LoadInstalledPrinters();
        }

        #region Modelle

        // Anzahle der Eintraege in der Modelle-Tabelle anpassen
        private void SetGridRowCount(int modelCount)
        {
            // Grows or shrinks the grid one row at a time until it has exactly modelCount rows.
            // New rows get a 1-based number in column 0: going from 2 to 4 rows adds rows at index
            // 2 and 3, labelled "3" and "4". Shrinking always removes the last row, so the
            // numbering of the remaining rows stays intact.
            int addIndex;
            if (gridView.Rows.Count != modelCount)
                if (gridView.Rows.Count < modelCount)
                {
                    //Hinzufuegen
                    while (gridView.Rows.Count != modelCount)
                    {
                        addIndex = gridView.Rows.Add();
                        gridView[0, addIndex].Value = (addIndex + 1).ToString();
                    }
                }
                else
                {  //Loeschen
                    // addIndex holds the current row count here, so addIndex - 1 is the last row.
                    while ((addIndex = gridView.Rows.Count) != modelCount)
                    {
                        gridView.Rows.RemoveAt(addIndex - 1);
                    }
                }
        }

        /// <summary>
        /// Keeps the model table in step with the numeric count control; the control's decimal
        /// Value is cast to int.
        /// </summary>
        private void OnRowCountChanged(object sender, EventArgs e)
        {
            int modelCount = (int)detailNumeric7.Value;
            SetGridRowCount(modelCount);
        }
        #endregion

        /// <summary>
        /// Returns the whole form to its empty state. It calls the base ResetForm, restores the
        /// default values of the detail controls, clears the check boxes, the custom grid and the
        /// editor, and drops modelInUse. LoadDocument calls it before a new file replaces a loaded
        /// model.
        /// </summary>
        private void ResetForm2()
		{
			// manual reset
            historyComboBox1.SelectedIndex = 0;
            detailRadio2.Checked = true;
            detailTextBox1.Enabled = false;
            detailTextBox1.Enabled = true;
            ResetForm();
            detailTextBox2.Text = string.Empty;
            detailNumeric7.Value = 1;
            // Clearing to zero and then adding one row means the single remaining row is freshly
            // created and numbered "1".
            SetGridRowCount(0);           // leert die Modelle Tabelle
            SetGridRowCount(1);           //eine Reihe hinzufügen       
            detailNumeric6.Value = 10;
            detailNumeric1.Value = 10;
            detailNumeric5.Value = 0;
            detailNumeric4.Value = 0;
            detailNumeric2.Value = 0;
            detailNumeric3.Value = 0;
            generalComboBox.SelectedIndex = -1;
            // Only the first four entries of checkBoxes are cleared.
            for (int i = 0; i < 4; i++)
			{
				checkBoxes[i].Checked = false;
			}

			// Model-Control reset
			customGridView.Reset();

			// The title shows only the plain ModelInUse text until LoadDocument sets a file name.
			Text = MessageTextMap.Translate(ResourceKey.ModelInUse);

			// With modelInUse null, LoadDocument skips the save prompt and HasTagOfType returns
			// false for every tag.
			modelInUse = null;
			SetEditorVisible(false);
			ClearGrid();

            // Rule scope and search scope both go back to index 1, and their target combos are
            // rebound with BindAlignmentCombo; only the last flag differs between the rule target
            // and the search target.
            cboRuleScope.SelectedIndex = 1;
            this.BindAlignmentCombo(cboRuleTarget, true, false);
            cboSearchScope.SelectedIndex = 1;
            this.BindAlignmentCombo(cboSearchTarget, true, true);
        }

		/// <summary>
		/// Lets the user pick a training text file, starting in the configured training directory,
		/// and loads its lines into customGridView. A CustomException for a missing configuration
		/// value shows only its description; every other failure is prefixed with the translated
		/// CouldNotOpen text.
		/// </summary>
		private void OnBrowseTrainingFile(object sender, System.EventArgs e)
		{
			OpenDialogHolder dialog = new OpenDialogHolder();
			DriverAFileConfiguration driverConfig = new DriverAFileConfiguration();

			dialog.OpenDialog = new OpenFileDialog();

            dialog.OpenDialog.InitialDirectory = driverConfig.DirPathTraining;

			dialog.OpenDialog.Filter = StringTable.Get(-1049004302);
			dialog.OpenDialog.FilterIndex = 1;
			dialog.OpenDialog.RestoreDirectory = true;
			
			// The holder's OnFileOk handler runs before the dialog closes and, as a
			// CancelEventHandler, can keep the dialog open.
			dialog.OpenDialog.FileOk += new CancelEventHandler(dialog.OnFileOk);

			if (dialog.OpenDialog.ShowDialog()==DialogResult.OK)
			{
				string[] lines = null;
				try
				{
					DataManager dataManager = new DataManager();
				    // DataManager returns the file's contents as a string array, which LoadText
				    // then places into the grid.
				    lines = dataManager.GetDatafromTxt(dialog.OpenDialog.FileName);
				}
				catch (CustomException eee)
				{
					if (eee.Error_code == CustomExceptionCode.E_NO_CONFIGURATION_VALUE)
					{
						MessageBox.Show(eee.Error_description);
					}
					else 
					{
						MessageBox.Show(MessageTextMap.Translate(ResourceKey.CouldNotOpen) + " \n" + eee.Error_description);
					}
				}
				catch(Exception ex)
				{
                    MessageBox.Show(MessageTextMap.Translate(ResourceKey.CouldNotOpen) + " \n" + ex.ToString());
				}

				customGridView.Columns[2].MinimumWidth = 3;
				customGridView.Columns[2].MinimumWidth = 3;

				customGridView.LoadText(lines);
			}
		}


        /// <summary>
        /// Loading model Files
        /// </summary>
        /// <param name="filter"> flter all extentions</param>
        /// <param name="isModelFiles"> model file or raw file</param>
        /// <param name="file_path">model file path, or null to choose one in a dialog</param>
		private void LoadDocument(string filter, bool isModelFiles, string file_path)
		{
			// Tracks whether a file was actually chosen or found. Every later step is skipped
			// while it is false, so a cancelled dialog or a missing path leaves the current model
			// untouched.
			bool launch_ok = false;
			string filename = string.Empty;
			// originalFileName holds only the file name and goes into the window title and
			// DefaultPath, while filename keeps the full path.
			string originalFileName = string.Empty;

			// If a model is open, the user must first get past the save confirmation. If
			// ConfirmSaveChanges returns false, the load stops before any dialog opens.
			if (modelInUse != null)
			{
				if (!ConfirmSaveChanges())
				{
					return;
				}
			}

			// A null file_path means the user chooses the file. Model files start in the model
			// directory and raw files in the training directory.
			if (file_path == null)
			{
				ImportDialogHolder dialog = new ImportDialogHolder();
				DriverAFileConfiguration driverConfig = new DriverAFileConfiguration();
				
				dialog.ImportDialog = new OpenFileDialog();

				if (isModelFiles)
				{
					if (isLoading)
					{
						dialog.ImportDialog.InitialDirectory = driverConfig.DirPathDbModels;
					}
					else
					{
						dialog.ImportDialog.InitialDirectory = driverConfig.DirPathDbModels;
					}
                }
                else
                {
                    dialog.ImportDialog.InitialDirectory = driverConfig.DirPathTraining;
                }

                dialog.ImportDialog.Filter = filter;
				dialog.ImportDialog.FilterIndex = 1;
				dialog.ImportDialog.RestoreDirectory = true;

                dialog.ImportDialog.FileOk += new CancelEventHandler(dialog.OnFileOk);

				if (dialog.ImportDialog.ShowDialog() == DialogResult.OK)
				{
					launch_ok = true;
					filename = dialog.ImportDialog.FileName;
					originalFileName = dialog.ImportDialog.SafeFileName;
				}
			}
			else
			{
				// A given path is used only if the file exists; otherwise nothing happens and no
				// message is shown.
				if (File.Exists(file_path))
				{
					launch_ok = true;
					filename = file_path;
					// Takes the text after the last backslash, so "dir\a.mdl" gives "a.mdl". With
					// no backslash, LastIndexOf returns -1, the start index becomes 0 and the
					// whole path is kept.
					originalFileName = file_path.Substring(file_path.LastIndexOf(@"\") + 1);
				}
			}

			if (launch_ok)
			{
				// The old model is cleared only now, after a file has been picked, so cancelling
				// keeps the previous state.
				if (modelInUse != null)
				{
					ResetForm2();
				}
				
				// A fresh ModelInUse is created before reading, so after a read failure modelInUse
				// is this new object rather than null.
				modelInUse = new ModelInUse();

				try
				{
					DataManager dataManager = new DataManager();
					if (isModelFiles)
					{
						//load model file
						modelInUse.Model = dataManager.GetDatafromModel(filename);
						modelInUse.Filename = filename;
						// When additionalFilePath is set, its Twc is compared with the model's own
						// rendered text. Only if they differ and the user answers OK are the text
						// and rectangle list replaced, and the tag table is then revalidated
						// against the new text.
						if (!string.IsNullOrEmpty(additionalFilePath))
						{
							Twc validateModelTable = dataManager.GetDatafromTwc(additionalFilePath);
							if ((validateModelTable.RenderedText != modelInUse.Model.Twc.RenderedText) &&
								(MessageBox.Show(StringTable.Get(-1049004252), StringTable.Get(-1049004137), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK))
							{
								modelInUse.Model.Twc.RenderedText = validateModelTable.RenderedText;
								modelInUse.Model.Twc.RectItemList = validateModelTable.RectItemList;
								List<InvoiceTagTableEntry> errorList = new List<InvoiceTagTableEntry>();
								// Each entry that fails validation is added to invoiceTagEntries,
								// and its GuiRuleType is joined with " , ". Failing types "A" and
								// "B" give "A , B" after the message prefix.
								if (!ValidateTableEntries(modelInUse.Model.TagTableList, modelInUse.Model.Twc.RenderedText, out errorList))
								{
									string errorString = string.Empty;
									int loopCount = 0;
									foreach (InvoiceTagTableEntry entry in errorList)
									{
										invoiceTagEntries.Add(entry);
										if (loopCount == 0)
										{
											errorString = entry.GuiRuleType;
										}
										else
										{
											errorString = errorString + " , " + entry.GuiRuleType;
										}
										loopCount++;
									}
									MessageBox.Show(StringTable.Get(-1049004041) + errorString);
								}
							}
						}
					}
					else
					{
						// load Twc file
						modelInUse.Model.Twc = dataManager.GetDatafromTwc(filename);
						// A Twc import has no model file, so Filename is null for it.
						modelInUse.Filename = null;
					}
					// SetModelLoaded(true) is reached only when reading and the optional Twc
					// comparison finished without an exception.
					SetModelLoaded(true);
				}
				catch (CustomException ex)
				{
					// Both failure paths mark the model as not loaded and return before the form
					// is filled or the title changes.
					if (ex.Error_code == CustomExceptionCode.E_NO_CONFIGURATION_VALUE)
					{
						MessageBox.Show(ex.Error_description);
					}
					else
					{
						MessageBox.Show(MessageTextMap.Translate(ResourceKey.CouldNotOpen) + " \n" + ex.Error_description);
					}
					SetModelLoaded(false);
					return;
				}
				catch (Exception ex)
				{
					MessageBox.Show(MessageTextMap.Translate(ResourceKey.CouldNotOpen) + " \n" + ex.ToString());
					SetModelLoaded(false);
					return;
				}

				// Model files fill the whole form from the model; Twc files only fill the grid.
				if (isModelFiles)
				{
					PopulateFormFromModel();
				}
				else
				{
					LoadGridData();
				}
				UpdateSignControls();
				// The title shows the short name, the translated ModelInUse text and the full
				// path.
				this.Text = originalFileName + " - " + MessageTextMap.Translate(ResourceKey.ModelInUse) + filename;
				DefaultPath = originalFileName;
			}
		}

		/// <summary>
		/// When no filled PrinterIdentCompanyTaxNumber tag exists, shows an error naming the tax
		/// number field plus the configured TIN identifier and returns false.
		/// </summary>
		private bool CheckTagTwelvePresent()
		{
			bool tinMandatory = true;
			if (!HasTagOfType(ModelTagType.PrinterIdentCompanyTaxNumber))
			{
				MessageBox.Show(customText26.Name + appConfig.TinIdentifier, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				tinMandatory = false;
			}
			return tinMandatory;
		}

		/// <summary>
		/// Same test as CheckTagTwelvePresent, but the text goes to retMessage instead of a message
		/// box, so ValidateAllInputs can collect it.
		/// </summary>
		private bool TryCheckTagTwelve(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (!HasTagOfType(ModelTagType.PrinterIdentCompanyTaxNumber))
			{
				retMessage = StringTable.Get(-1049005001) + appConfig.TinIdentifier;
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Returns true as soon as any of the nine rules text boxes holds text. The order of the
		/// tests changes only how early it returns, not the result.
		/// </summary>
		private bool HasAnyFilledTextBox()
		{
			bool retVal = false;
			if (!string.IsNullOrEmpty(rulesTextBox1.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox7.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox8.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox2.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox4.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox6.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox3.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox5.Text))
			{
				retVal = true;
				return retVal;
			}
			if (!string.IsNullOrEmpty(rulesTextBox9.Text))
			{
				retVal = true;
				return retVal;
			}
			return retVal;
		}

		/// <summary>
		/// A customer-details tag requires at least one filled rules text box; without that tag the
		/// check always passes.
		/// </summary>
		private bool CheckTagSevenInputs()
		{
			bool retVal = true;
			if (HasTagOfType(ModelTagType.InvCustomerDetails))
			{
				if (!HasAnyFilledTextBox())
				{
					retVal = false;
				}
			}
			
			return retVal;
		}

		/// <summary>
		/// Central presence test for the tag checks. A null model, a null tag table or an empty
		/// table gives false. An entry of the wanted type counts only if it carries a value:
		/// QR-code searches need a non-blank Token_Value, and every other search type needs a
		/// non-blank Text. A QR-code entry with a blank Token_Value is skipped and the loop goes
		/// on, so a later entry of the same type can still make the result true.
		/// </summary>
		private bool HasTagOfType(ModelTagType type)
		{
			bool retVal = false;
			if ((modelInUse != null) && (modelInUse.Model != null) && (modelInUse.Model.TagTableList != null) &&
				(modelInUse.Model.TagTableList.Count > 0))
			{
				foreach (InvoiceTagTableEntry entry in modelInUse.Model.TagTableList)
				{
					if (entry.Type == type)
					{
						// if QRCode and TemplateValue != NULL, return true
						if (entry.SearchType == ModelSearchType.ModelSearchTypeQrCode)
						{
							if (string.IsNullOrWhiteSpace(entry.Token_Value)) continue;
							
							retVal = true;
							break;
						}
						else if (!string.IsNullOrWhiteSpace(entry.Text))
						{
							retVal = true;
							break;
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Requires a filled InvSignId tag; on failure the message box shows the name of
		/// customText27.
		/// </summary>
		private bool CheckTagElevenPresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.InvSignId))
			{
				MessageBox.Show(customText27.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Message-returning counterpart of CheckTagElevenPresent, used for collected validation.
		/// </summary>
		private bool TryCheckTagEleven(out string retMessage)
		{
			retMessage = string.Empty;
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.InvSignId))
			{
				retMessage = StringTable.Get(-1049023661);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Requires a filled InvSignTaxNumber tag and reports a missing one with a message box.
		/// </summary>
		private bool CheckTagFortyEightPresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.InvSignTaxNumber))
			{
				MessageBox.Show(customText28.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Message-returning form of CheckTagFortyEightPresent; retMessage stays empty when the tag
		/// exists.
		/// </summary>
		private bool TryCheckTagFortyEight(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (!HasTagOfType(ModelTagType.InvSignTaxNumber))
			{
				retMessage = StringTable.Get(-1049005051);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Requires a filled InvProductData tag and shows a StringTable error text when it is
		/// missing.
		/// </summary>
		private bool CheckTagFortyPresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.InvProductData))
			{
				MessageBox.Show(StringTable.Get(-1049033965), MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Message-returning form of CheckTagFortyPresent. ValidateAllInputs calls it only when
		/// ShowAdvanced is off and no PaperWidth_mm attribute exists.
		/// </summary>
		private bool TryCheckTagForty(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (!HasTagOfType(ModelTagType.InvProductData))
			{
				retMessage = StringTable.Get(-1048990377);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Passes if either an InvProductData or an InvBillData tag is present. The final test is
		/// reached only when neither exists, so the error box appears in exactly that case.
		/// </summary>
		private bool CheckTagFortyOrFortyOneRequired()
		{
			bool retVal = true;
			if (HasTagOfType(ModelTagType.InvProductData))
			{
				return true;
			}
			if (HasTagOfType(ModelTagType.InvBillData))
			{
				return true;
			}
			if (!HasTagOfType(ModelTagType.InvProductData) || !HasTagOfType(ModelTagType.InvBillData))
			{
				MessageBox.Show(customText30.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Message-returning form of CheckTagFortyOrFortyOneRequired, with the same either-or rule.
		/// </summary>
		private bool TryCheckTagFortyOrFortyOne(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (HasTagOfType(ModelTagType.InvProductData))
			{
				return true;
			}
			if (HasTagOfType(ModelTagType.InvBillData))
			{
				return true;
			}
			if (!HasTagOfType(ModelTagType.InvProductData) || !HasTagOfType(ModelTagType.InvBillData))
			{
				retMessage = StringTable.Get(-1049005034);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// A discount tag requires a total sum tag. Without a discount tag the check passes
		/// whatever else the model holds.
		/// </summary>
		private bool CheckTagEightNeedsFortyFive()
		{
			bool retVal = true;
			if (HasTagOfType(ModelTagType.InvDiscount))
			{
				if (HasTagOfType(ModelTagType.InvTotalSum))
				{
					return true;
				}
                
				MessageBox.Show(customText31.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Requires a filled InvCreditAmount tag and reports a missing one with a message box.
		/// </summary>
		private bool CheckTagFortyFourPresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.InvCreditAmount))
			{
				MessageBox.Show(customText32.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Message-returning form of CheckTagFortyFourPresent.
		/// </summary>
		private bool TryCheckTagFortyFour(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (!HasTagOfType(ModelTagType.InvCreditAmount))
			{
				retMessage = StringTable.Get(-1049004983);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// If any of six amount, account, card or data tags is present, a total sum tag must also
		/// exist. For example, a model with only InvBillAmount and no InvTotalSum fails, while one
		/// with none of the six passes without a total.
		/// </summary>
		private bool CheckFortyFiveForTagGroup()
		{
			bool retVal = true;
			if (HasTagOfType(ModelTagType.InvCreditAmount) || HasTagOfType(ModelTagType.InvBillAmount) ||
				HasTagOfType(ModelTagType.RdmCheckAccount) || HasTagOfType(ModelTagType.RdmCheckCardNumber) ||
				HasTagOfType(ModelTagType.InvProductData) || HasTagOfType(ModelTagType.InvBillData))
			{
				if (!HasTagOfType(ModelTagType.InvTotalSum))
				{
					MessageBox.Show(customText33.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Message-returning form of CheckFortyFiveForTagGroup, with the same trigger list.
		/// </summary>
		private bool TryCheckFortyFiveForTagGroup(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (HasTagOfType(ModelTagType.InvCreditAmount) || HasTagOfType(ModelTagType.InvBillAmount) ||
				HasTagOfType(ModelTagType.RdmCheckAccount) || HasTagOfType(ModelTagType.RdmCheckCardNumber) ||
				HasTagOfType(ModelTagType.InvProductData) || HasTagOfType(ModelTagType.InvBillData))
			{
				if (!HasTagOfType(ModelTagType.InvTotalSum))
				{
					retMessage = StringTable.Get(-1049029556);
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Runs three group rules and reports each failing one with its own message box, so up to
		/// three boxes can appear in one call. The rules are: a branch ID needs a device ID; any
		/// business name, address or location needs a business ID; and the settings text boxes must
		/// hold distinct values. The result is false if any rule fails.
		/// </summary>
		private bool ValidateFieldGroups()
		{
			bool retVal = true;
			if (HasTagOfType(ModelTagType.PrinterIdentBranchId) && !HasTagOfType(ModelTagType.PrinterIdentDeviceId))
			{
				MessageBox.Show(customText34.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			if (HasTagOfType(ModelTagType.PrinterIdentBusinessName) ||
				HasTagOfType(ModelTagType.PrinterIdentBusinessAddress) ||
				HasTagOfType(ModelTagType.PrinterIdentBusinessLocation))
			{
				if (!HasTagOfType(ModelTagType.PrinterIdentBusinessId))
				{
					MessageBox.Show(customText35.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					retVal = false;
				}
			}
			if (!ValidateDistinctFieldValues())
			{
				retVal = false;
			}
			else if (string.IsNullOrEmpty(settingsTextBox1.Text) && string.IsNullOrEmpty(settingsTextBox2.Text) && string.IsNullOrEmpty(settingsTextBox3.Text))
			{
				return retVal;
			}
			else if (!HasTagOfType(ModelTagType.PrinterIdentDeviceId))
			{
				return retVal;
			}
			return retVal;
		}

		/// <summary>
		/// Checks, ignoring case, that the filled settings text boxes do not repeat each other.
		/// Empty boxes are ignored. The first non-empty box in the order 1, 2, 3 is compared with
		/// each other non-empty box, and the first match shows the duplicate message and returns
		/// false. For example, box 1 "ABC" with box 3 "abc" fails, while box 1 "ABC" with box 2
		/// "ABD" passes.
		/// </summary>
		private bool ValidateDistinctFieldValues()
		{
			bool retVal = true;
			string fieldName = customText37.Name;
			if (string.IsNullOrEmpty(settingsTextBox1.Text) && string.IsNullOrEmpty(settingsTextBox3.Text) && string.IsNullOrEmpty(settingsTextBox2.Text))
			{
				return true;
			}
			if (!string.IsNullOrEmpty(settingsTextBox1.Text))
			{
				if (string.IsNullOrEmpty(settingsTextBox3.Text) && string.IsNullOrEmpty(settingsTextBox2.Text))
				{
					return true;
				}
				if (!string.IsNullOrEmpty(settingsTextBox3.Text) && AreEqualIgnoreCase(settingsTextBox1.Text, settingsTextBox3.Text))
				{
					MessageBox.Show(fieldName, StringTable.Get(-1049004965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				if (!string.IsNullOrEmpty(settingsTextBox2.Text) && AreEqualIgnoreCase(settingsTextBox1.Text, settingsTextBox2.Text))
				{
					MessageBox.Show(fieldName, StringTable.Get(-1049004965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			else if (!string.IsNullOrEmpty(settingsTextBox2.Text))
			{
				if (string.IsNullOrEmpty(settingsTextBox3.Text) && string.IsNullOrEmpty(settingsTextBox1.Text))
				{
					return true;
				}
				if (!string.IsNullOrEmpty(settingsTextBox3.Text) && AreEqualIgnoreCase(settingsTextBox2.Text, settingsTextBox3.Text))
				{
					MessageBox.Show(fieldName, StringTable.Get(-1049004965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				if (!string.IsNullOrEmpty(settingsTextBox1.Text) && AreEqualIgnoreCase(settingsTextBox2.Text, settingsTextBox1.Text))
				{
					MessageBox.Show(fieldName, StringTable.Get(-1049004965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			else if (!string.IsNullOrEmpty(settingsTextBox3.Text))
			{
				if (string.IsNullOrEmpty(settingsTextBox1.Text) && string.IsNullOrEmpty(settingsTextBox2.Text))
				{
					return true;
				}
				if (!string.IsNullOrEmpty(settingsTextBox1.Text) && AreEqualIgnoreCase(settingsTextBox3.Text, settingsTextBox1.Text))
				{
					MessageBox.Show(fieldName, StringTable.Get(-1049004965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				if (!string.IsNullOrEmpty(settingsTextBox2.Text) && AreEqualIgnoreCase(settingsTextBox3.Text, settingsTextBox2.Text))
				{
					MessageBox.Show(fieldName, StringTable.Get(-1049004965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Compares after lowering both strings with the current culture. Callers pass only text
		/// they have already checked is not null or empty, so ToLower is never called on null.
		/// </summary>
		private bool AreEqualIgnoreCase(string first, string second)
		{
			if (first.ToLower() == second.ToLower())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Requires a filled RdmCheckAccount tag; the message box text is the name of customText38.
		/// </summary>
		private bool CheckTagFiftyTwoPresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.RdmCheckAccount))
			{
				MessageBox.Show(customText38.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Requires a filled PrinterIdentRecoveryPin tag.
		/// </summary>
		private bool CheckTagFortySixPresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.PrinterIdentRecoveryPin))
			{
				MessageBox.Show(customText39.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Requires a filled InvBillAmount tag.
		/// </summary>
		private bool CheckTagFortyTwoPresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.InvBillAmount))
			{
				MessageBox.Show(customText40.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Message-returning form of CheckTagFortyTwoPresent.
		/// </summary>
		private bool TryCheckTagFortyTwo(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (!HasTagOfType(ModelTagType.InvBillAmount))
			{
				retMessage = StringTable.Get(-1049004889);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Only the history entry at index 3 demands a PrinterIdentBoxNumber tag; every other
		/// selection passes.
		/// </summary>
		private bool CheckTagFiftyFourForModeThree()
		{
			bool retVal = true;
			if (historyComboBox1.SelectedIndex == 3 && !HasTagOfType(ModelTagType.PrinterIdentBoxNumber))
			{
				MessageBox.Show(customText42.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Fails when there is no activeLine or when its name is empty.
		/// </summary>
		private bool CheckModelNameSet()
		{
			bool retVal = true;
			if (activeLine == null || string.IsNullOrEmpty(activeLine.GetName()))
			{
				MessageBox.Show(customText43.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		private bool TryCheckModelNameSet(out string retMessage)
		{
			retMessage = string.Empty;
			bool retVal = true;
			if (activeLine == null || string.IsNullOrEmpty(activeLine.GetName()))
			{
				retMessage = StringTable.Get(-1049004917);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Index -1 (nothing selected) and index 0 both fail. Because ResetForm2 sets index 0, this
		/// check fails after a reset until another entry is chosen.
		/// </summary>
		private bool CheckModeSelected()
		{
			bool retVal = true;
			if (historyComboBox1.SelectedIndex < 1)
			{
				MessageBox.Show(customText41.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		private bool TryCheckModeSelected(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (historyComboBox1.SelectedIndex < 1)
			{
				retMessage = StringTable.Get(-1049004906);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Requires a filled PrinterIdentPAGA tag.
		/// </summary>
		private bool CheckTagOnePresent()
		{
			bool retVal = true;
			if (!HasTagOfType(ModelTagType.PrinterIdentPAGA))
			{
				MessageBox.Show(customText44.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				retVal = false;
			}
			return retVal;
		}

		private bool TryCheckTagOne(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			if (!HasTagOfType(ModelTagType.PrinterIdentPAGA))
			{
				retMessage = StringTable.Get(-1049004825);
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Applies only to online sign requests. If the InvSignTransactionId tag is missing the
		/// user is asked, and any answer other than Yes fails the check. Because of the &amp;&amp;
		/// order, the question appears only when both earlier conditions hold.
		/// </summary>
		private bool ConfirmMissingTagThirteen()
		{
			bool retVal = true;
			if (signRequestType == SignRequestIncomingType.SignRequestIncomingType_online && 
                !HasTagOfType(ModelTagType.InvSignTransactionId) &&
                MessageBoxHelper.ShowMessage(customText45.Name, MessageSeverity.Question) != DialogResult.Yes)
            {
                retVal = false;
            }
			return retVal;
		}

		/// <summary>
		/// Collects the Vat_type of every InvVatSum tag. If none is found, the user gets a
		/// Yes/No/Cancel question and only Yes lets the check pass. The tag table is read directly,
		/// so modelInUse and its model must be set before this is called.
		/// </summary>
		private bool CheckVatTypesPresent()
		{
			bool retVal = true;
			List<int> vatTypes = new List<int>();
			foreach (InvoiceTagTableEntry tag in modelInUse.Model.TagTableList)
			{
				if (tag.Type == ModelTagType.InvVatSum)
				{
					vatTypes.Add(tag.Vat_type);
				}
			}
			if (vatTypes.Count <= 0)
			{
                retVal = System.Windows.Forms.MessageBox.Show(customText46.Name, MessageTextMap.Translate(ResourceKey.GuiError), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
            }
			return retVal;
		}

		/// <summary>
		/// Message-returning form of CheckVatTypesPresent; here a missing VAT sum fails outright
		/// instead of asking.
		/// </summary>
		private bool TryCheckVatTypesPresent(out string retMessage)
		{
			bool retVal = true;
			retMessage = string.Empty;
			List<int> vatTypes = new List<int>();
			foreach (InvoiceTagTableEntry tag in modelInUse.Model.TagTableList)
			{
				if (tag.Type == ModelTagType.InvVatSum)
				{
					vatTypes.Add(tag.Vat_type);
				}
			}
			if (vatTypes.Count <= 0)
			{
				retMessage = customText46.Name;
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Passes only when at least one InvVatSumEx tag shares a Vat_type with an InvVatSum tag.
		/// For example, VAT sum types 1 and 2 with excluded types 3 and 2 pass on 2. An empty list
		/// on either side fails and shows the error box.
		/// </summary>
		private bool CheckVatTypeMatch()
		{
			bool retVal = false;
			List<int> vatExList = new List<int>();
			List<int> vatTypes = new List<int>();
			foreach (InvoiceTagTableEntry tag in modelInUse.Model.TagTableList)
			{
				if (tag.Type == ModelTagType.InvVatSumEx)
				{
					vatExList.Add(tag.Vat_type);
				}
				else if (tag.Type == ModelTagType.InvVatSum)
				{
					vatTypes.Add(tag.Vat_type);
				}
			}
			if (vatTypes.Count > 0 && vatExList.Count > 0)
			{
				foreach (int i in vatExList)
				{
					if (vatTypes.Contains(i))
					{
						retVal = true;
						break;
					}
				}
			}
			if (!retVal)
			{
				MessageBox.Show(customText47.Name, MessageTextMap.Translate(ResourceKey.GuiError), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return retVal;
		}

		/// <summary>
		/// Saves the loaded model to the file name stored in modelInUse; with no model loaded it
		/// only shows a notice.
		/// </summary>
		private void OnOpenCurrentModel(object obj, EventArgs ev)
		{
			if (modelInUse == null)
			{
				MessageBox.Show(MessageTextMap.Translate(ResourceKey.NoModelLoaded));
				return;
			}
			SaveModelToFile(modelInUse.Filename);
		}

		/// <summary>
		/// Runs the checks one after another without stopping at the first failure, so lastGuiError
		/// gathers every message, each prefixed with " \n"; the HSN message is appended without
		/// that prefix. isRecft comes only from CheckHsnAvailabilityWithMessage. The last two
		/// checks may ask the user and add no text to lastGuiError.
		/// </summary>
		private bool ValidateAllInputs(out string lastGuiError, out bool isRecft)
		{
			bool retVal = true;
			isRecft = false;
			lastGuiError = string.Empty;
			string currentMethodError = string.Empty;
			if (!TryCheckTagEleven(out currentMethodError))
			{
				lastGuiError = lastGuiError + " \n" + currentMethodError;
				retVal = false;
			}
			if (!TryCheckTagTwelve(out currentMethodError))
			{
				lastGuiError = lastGuiError + " \n" + currentMethodError;
				retVal = false;
			}
			if (!TryCheckTagFortyEight(out currentMethodError))
			{
				lastGuiError = lastGuiError + " \n" + currentMethodError;
				retVal = false;
			}
			if (!TryCheckTagOne(out currentMethodError))
			{
				lastGuiError = lastGuiError + " \n" + currentMethodError;
				retVal = false;
			}
			if (!CheckHsnAvailabilityWithMessage(appConfig.HSNRequirement, out currentMethodError, out isRecft))
			{
				lastGuiError = lastGuiError + currentMethodError;
				retVal = false;
			}
            // The product data check is skipped in advanced mode or when the master manager has a
            // PaperWidth_mm attribute.
            if (!ShowAdvanced && !masterManager.CheckAttribute("PaperWidth_mm") && !TryCheckTagForty(out currentMethodError))
			{
				lastGuiError = lastGuiError + " \n" + currentMethodError;
				retVal = false;
			}
			if (!ConfirmMissingTagThirteen())
			{
				retVal = false;
			}
			// A failed customer-details check asks the user: OK fails validation, while Cancel
			// lets it pass despite the empty rules boxes.
			if (!CheckTagSevenInputs() && MessageBox.Show(StringTable.Get(-1049004861), StringTable.Get(-1049004548), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
			{
				retVal = false;
			}

			return retVal;
		}
		#endregion
    }
}
