/*
 * Saves the edited model to disk from the main form, after a chain of validation prompts, and also
 * handles closing, file deletion, driver configuration, printing of the last signed invoice,
 * capture of grid selections and the rule-type combo box. A save starts from OnSaveClick or
 * ConfirmSaveChanges and goes to SaveModelToFile. SaveModelToFile runs its checks, builds the
 * model with TrySaveModel, asks for a path when none is given, and writes the model through
 * DataManager. It then stores the path in modelInUse.Filename and rewrites the driver
 * configuration. The methods share form state: modelInUse, modelLoadError, invoiceTagEntries,
 * isBusy, primaryCapture and appConfig. The HSN checks come in two forms: one stops at the first
 * failed check, the other collects error text and keeps going.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Daemon;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Common.Multilang;
using CandidateData = Torvemex.VFDBox.UI.MatchCandidate;

namespace Torvemex.VFDBox.UI
{
    public sealed partial class MainForm : BaseMap
    {
        #region Local helper methods

        /// <summary>
        /// Core method and logic for saving the current Model.
        /// You can save it to a new file, or to the same file that
        /// the data was originally loaded from. This function is limited
        /// by the 'modelInUse' variable which can be a new model or
        /// a loaded model. The choice is not made by reference to the Model
        /// but by reference to the Filename parameter in the ModelInUse class.
        /// </summary>
        /// <param name="sFilename">
        /// If is set to null, the a save file dialog will be opened for the user
        /// to select filename for the Model. If the parameter has a value, the
        /// model will be saved under that filename
        /// </param>
        private bool SaveModelToFile(string sFilename)
        {
            // sFilePathAndName gets the full target path, either from the parameter or from the
            // dialog. sFilenameRtrn is set only on the dialog path and later becomes the window
            // title.
            string sFilePathAndName;
            string sFilenameRtrn = null;

            // In this first prompt, OK stops the save and Cancel lets it continue, which is the
            // reverse of the later OK/Cancel prompts.
            if (!CheckTagSevenInputs())
            {
                DialogResult result = MessageBox.Show(StringTable.Get(-1049004861), StringTable.Get(-1049004548), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.OK)
                {
                    return false;
                }
            }

            // These gates run in order and each returns false at once, so a failure here stops the
            // save before any later prompt is shown.
            if (!ConfirmMissingTagThirteen()) return false;

            if (!IsEmailValid(true)) return false;

            if (!CheckModelNameSet()) return false;
            if (!CheckModeSelected()) return false;
            string ErrorString = string.Empty;
            bool HSNAvailable = false;
            // ValidateAllInputs returns the collected error text and reports whether HSN data is
            // present. If the user clicks OK on the warning, the save continues despite the
            // errors, and HSNAvailable is still used below.
            if (!ValidateAllInputs(out ErrorString, out HSNAvailable))
            {
                string suppressMessageErrorString = StringTable.Get(-1049004592) + ErrorString;
                string suppressMessageHelpString = StringTable.Get(-1049003493);
               
                DialogResult result = MessageBox.Show(suppressMessageErrorString + suppressMessageHelpString, StringTable.Get(-1049003384), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result != DialogResult.OK)
                {
                    return false;
                }
            }
            if (HSNAvailable)
            {
                // The HSN code, name and headings tables are checked only when
                // appConfig.RANameShort equals this string table entry.
                if (appConfig.RANameShort == StringTable.Get(-1048993821))
                {
                    string HSNCodeError = string.Empty;
                    bool CodehasError = false;
                    bool NamehasError = false;
                    // A missing code table and a missing name table are tracked separately so the
                    // message can name both. When both are missing, the separator entry is placed
                    // between the two texts.
                    if (!HasTagOfType(ModelTagType.HSNCode)) //if the code table is empty
                    {
                        HSNCodeError = StringTable.Get(-1049003363);
                        CodehasError = true;
                    }
                    if (!HasTagOfType(ModelTagType.HSNName)) //if the name table is empty
                    {
                        if (CodehasError)
                        {
                            HSNCodeError = HSNCodeError + StringTable.Get(-1048973297);
                        }
                        HSNCodeError = HSNCodeError + StringTable.Get(-1049003295);
                        NamehasError = true;
                    }

                    // The cases work out as follows. Code missing but name present gives a Stop
                    // box and returns false. Both missing gives one OK/Cancel warning, and OK
                    // continues. Name missing but code present shows nothing at this point,
                    // because neither branch matches.
                    if (!NamehasError)
                    {
                        if (CodehasError)
                        {
                            MessageBox.Show(StringTable.Get(-1049003280), StringTable.Get(-1049003384), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }

                    if (CodehasError && NamehasError)
                    {
                        DialogResult result = MessageBox.Show(StringTable.Get(-1049003178) + HSNCodeError + StringTable.Get(-1049003108) + StringTable.Get(-1049003997) + StringTable.Get(-1049004002), StringTable.Get(-1049003384), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (result != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                    // The headings check is separate from the code and name checks, so it can add
                    // a second prompt after the combined one.
                    if (!HasTagOfType(ModelTagType.HSNHeadings))//if header is empty
                    {
                        DialogResult result = MessageBox.Show(StringTable.Get(-1049003954) + StringTable.Get(-1049003806) + StringTable.Get(-1049003756) + StringTable.Get(-1049004002), StringTable.Get(-1049003712), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (result != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                }
                // CheckVatTypesPresent runs for every model with HSN data, whatever RANameShort is
                // set to.
                if (!CheckVatTypesPresent())
                {
                    return false;
                }
            }

            // Field groups are validated only when the AddTaxExemptedTokens configuration flag is
            // set.
            if (appConfig.AddTaxExemptedTokens)
            {
                if (!ValidateFieldGroups())
                {
                    return false;
                }
            }

            // Grey rows are removed before TrySaveModel and before the file dialog opens, so the
            // removal also happens when the user later cancels the dialog.
            RemoveGreyRows();

            // If the model cannot be built, the message gets modelLoadError appended when it is
            // set, and nothing is written.
            if (!TrySaveModel())
            {
                string sErrorTags = string.Empty;
                if (modelLoadError != null)
                    sErrorTags = modelLoadError;
                MessageBox.Show(StringTable.Get(-1049003692) + sErrorTags, StringTable.Get(-1049003599));
                
                return false;
            } 

            //Filename has no value when creating a new model, because it has
            //not been saved yet.
            if (sFilename == null)
            { 
                // A new DriverAFileConfiguration is created only to read DirPathDbModels, which is
                // used as the dialog's starting folder.
                SaveFileDialog sfd = new SaveFileDialog();
                DriverAFileConfiguration DriverAPath = new DriverAFileConfiguration();
                sfd.Filter = StringTable.Get(-1049003636);
                sfd.Title = StringTable.Get(-1049003629);
                if (isLoading)
                {
                    sfd.InitialDirectory = DriverAPath.DirPathDbModels;
                }
                else
                {
                    sfd.InitialDirectory = DriverAPath.DirPathDbModels;
                }
                
                sfd.FileOk += new CancelEventHandler((s, args) =>
                                                        {
                                                        });
                
                // The dialog result is not checked. When the user cancels, FileName stays an empty
                // string, and the empty-path test below turns that into a false return.
                sfd.ShowDialog();

                //Get the filename from the FileDialog
                sFilePathAndName = sfd.FileName;

                //Get the pure filename from the selected path
                try
                {
                    // The text after the last backslash becomes the file name, so
                    // "C:\Models\shop.xml" gives "shop.xml". If there is no backslash, LastIndexOf
                    // returns -1, so Substring(0) keeps the whole string.
                    sFilenameRtrn = sFilePathAndName.Substring(sFilePathAndName.LastIndexOf(@"\") + 1);
                }
                catch
                { }
            }
            else
                sFilePathAndName = sFilename;

                
            // An empty path, from a cancelled dialog or an empty argument, ends the method with
            // false and writes nothing.
            if (sFilePathAndName != string.Empty) //If filename is valid, lets go!
            {
                try
                {
                    //lets now serialize the file and set the filename in the ModelInUse class
                    Torvemex.VFDBox.Common.Xml.DataManager DataMgr = new Torvemex.VFDBox.Common.Xml.DataManager();

                    // Invoice tag tables are taken out of the model's TagTableList before writing,
                    // so they are not serialized. The removal changes the in-memory model and is
                    // not undone if the write then throws.
                    if (invoiceTagEntries.Count > 0)
                    {
                        RemoveInvoiceTagTables();
                    }
                    DataMgr.WriteDataToFile(modelInUse.Model, sFilePathAndName);

                    // Once Filename is set, ConfirmSaveChanges no longer treats the model as
                    // unsaved and passes this path back in on later saves.
                    modelInUse.Filename = sFilePathAndName;

                    //Set the form title with the filename
                    if (sFilenameRtrn != null) Text = sFilenameRtrn;

                    // The driver configuration is reloaded with toSave set to true. That call
                    // returns null when an existing configuration file cannot be read, so such a
                    // file is not overwritten with defaults.
                    DriverAFileConfiguration DriverAConfig = LoadDriverConfiguration(isLoading, true);

                    //save to last signed file if config file found
                    if (DriverAConfig != null && DriverAConfig.Config != null)
                        SaveDriverConfiguration(DriverAConfig);
                }
                catch (CustomException ex)
                {
                    // InvoiceDataNull shows only its own description. Every other CustomException
                    // is prefixed with the translated SaveError text and the separator entry.
                    if (ex.Error_code == CustomExceptionCode.InvoiceDataNull)
                        MessageBox.Show(ex.Error_description);
                    else
                        MessageBox.Show(MessageTextMap.Translate(ResourceKey.SaveError) + StringTable.Get(-1048973297) + ex.Error_description);
                    return false;
                }
                catch (Exception ex)
                {
                    // Any other exception shows ex.ToString(), which includes the exception type
                    // and stack trace, and the save reports failure.
                    MessageBox.Show(MessageTextMap.Translate(ResourceKey.SaveError) + StringTable.Get(-1048973297) + ex.ToString());
                    return false;
                }

            }
            else
            {
                //The file was not saved so we will return the code that we could not save.               
                return false;
            }

            return true;
        }
        /// <summary>
        /// Each entry is found with IndexOf, which compares through Equals, and only its first
        /// occurrence is removed. Entries that are not in the list are skipped, so a second call
        /// removes nothing, and invoiceTagEntries itself is left as it is.
        /// </summary>
        private void RemoveInvoiceTagTables()
        {
            foreach (InvoiceTagTableEntry invoiceTagTableEntry in invoiceTagEntries)
            {
                int invoiceTagIndex = modelInUse.Model.TagTableList.IndexOf(invoiceTagTableEntry);
                if (invoiceTagIndex >= 0)
                {
                    modelInUse.Model.TagTableList.RemoveAt(invoiceTagIndex);
                }
            }
        }

        /// <summary>
        /// Picks the check for the given availability level. AllAvailable runs the
        /// stop-at-first-failure prerequisites. ConditionAvailable runs them only when HSN-type
        /// tags exist. NotAvailable and any other value return true.
        /// </summary>
        private bool CheckHsnAvailability(HSNAvailablity hSNAvailablity)
        {

            bool status = true;
            switch (hSNAvailablity)
            {
                case HSNAvailablity.AllAvailable:
                    status = ValidateModelPrerequisites();
                    break;
                case HSNAvailablity.ConditionAvailable:
                    status = CheckTaxModelAvailability();
                    break;
                case HSNAvailablity.NotAvailable:
                    status = NoCheckRequired();
                    break;
                default:
                    break;
            }
           
            return status;
        }
        /// <summary>
        /// Collects error text instead of stopping. Both out values are set before the switch, so
        /// they are assigned on every path, the default case included. HSNavailablity becomes true
        /// for AllAvailable, and for ConditionAvailable only when an HSN-type tag is found.
        /// </summary>
        private bool CheckHsnAvailabilityWithMessage(HSNAvailablity hSNAvailablity, out string ErrorString,out bool HSNavailablity)
        {
            
            bool status = true;
            HSNavailablity = false;
            ErrorString = string.Empty;
            switch (hSNAvailablity)
            {
                case HSNAvailablity.AllAvailable:
                    status = ValidateCompanyDetails(out ErrorString);
                    HSNavailablity = true;
                    break;
                case HSNAvailablity.ConditionAvailable:
                    status = CheckTaxModelWithMessage(out ErrorString, out HSNavailablity);
                    break;
                case HSNAvailablity.NotAvailable:
                    status = NoCheckRequired();
                    break;
                default:
                    break;
            }

            return status;
        }

        /// <summary>
        /// Runs every check without stopping and joins each failure's text with a leading
        /// separator. For example, if tags forty-four and forty-two fail, the result is false and
        /// ErrorString is separator + text44 + separator + text42.
        /// </summary>
        private bool ValidateCompanyDetails(out string ErrorString)
        {
            bool status = true;
            ErrorString = string.Empty;
            string tagError = string.Empty;
            // tagError is reused, and each Try call overwrites it before its text is appended.
            if (!TryCheckTagFortyFour(out tagError))
            {
                ErrorString = ErrorString + StringTable.Get(-1048973297) + tagError;
                status = false;
            }
            if (!TryCheckFortyFiveForTagGroup(out tagError))
            {
                ErrorString = ErrorString + StringTable.Get(-1048973297) + tagError;
                status = false;
            }
            if (!TryCheckTagFortyOrFortyOne(out tagError))
            {
                ErrorString = ErrorString + StringTable.Get(-1048973297) + tagError;
                status = false;
            }
            // The tag forty-two check depends on RANameShort matching a different string table
            // entry from the one used for the HSN table checks in SaveModelToFile.
            if (appConfig.RANameShort == StringTable.Get(-1049003545))
            {
                if (!TryCheckTagFortyTwo(out tagError))
                {
                    ErrorString = ErrorString + StringTable.Get(-1048973297) + tagError;
                    status = false;
                }
            }
            return status;
        }
      
        /// <summary>
        /// Covers the same tag checks as ValidateCompanyDetails but returns false at the first
        /// failure, and adds CheckVatTypesPresent at the end. Nothing collects the reasons here.
        /// </summary>
        private bool ValidateModelPrerequisites()
        {
            if (!CheckTagFortyFourPresent())
            {
                return false;
            }
            if (!CheckFortyFiveForTagGroup())
            {
                return false;
            }
            if (!CheckTagFortyOrFortyOneRequired())
            {
                return false;
            }
            if (appConfig.RANameShort == StringTable.Get(-1049003545))
            {
                if (!CheckTagFortyTwoPresent())
                {
                    return false;
                }
            }
            if (!CheckVatTypesPresent())
            {
                return false;
            }
            return true;
        }
        private bool NoCheckRequired()
        {
            return true;
        }
        /// <summary>
        /// The model counts as HSN-bearing if it has any one of six tag types. The || chain stops
        /// at the first one found. Without such a tag the result is true.
        /// </summary>
        private bool CheckTaxModelAvailability()
        {
            bool status = true;
            
            if (HasTagOfType(ModelTagType.InvoiceHSN) || HasTagOfType(ModelTagType.HSNCode) || HasTagOfType(ModelTagType.HSNTaxSummaries) || HasTagOfType(ModelTagType.AdditionalDataHSN) || HasTagOfType(ModelTagType.HSNTaxRate) || HasTagOfType(ModelTagType.HSNTaxRatesInHeadings))
            {
                status = ValidateModelPrerequisites();
            }
            else
            {
                status = NoCheckRequired();
            }
            return status;
        }
        /// <summary>
        /// Uses the same six tag types as CheckTaxModelAvailability, so both lists must be changed
        /// together for the two validation paths to agree.
        /// </summary>
        private bool CheckTaxModelWithMessage(out string ErrorString, out bool HSNavailablity)
        {
            bool status = true;
            HSNavailablity = false;
            ErrorString = string.Empty;
            if (HasTagOfType(ModelTagType.InvoiceHSN) || HasTagOfType(ModelTagType.HSNCode) || HasTagOfType(ModelTagType.HSNTaxSummaries) || HasTagOfType(ModelTagType.AdditionalDataHSN) || HasTagOfType(ModelTagType.HSNTaxRate) || HasTagOfType(ModelTagType.HSNTaxRatesInHeadings))
            {
                status = ValidateCompanyDetails(out ErrorString);
                HSNavailablity = true;
            }
            else
            {
                status = NoCheckRequired();
            }
            return status;
        }

        /// <summary>
        /// ResetForm2 runs only when ConfirmSaveChanges returns true: nothing changed, the user
        /// declined to save, or the save succeeded.
        /// </summary>
        private void OnCheckAndRunClick(object sender, EventArgs e)
        {
            if (!ConfirmSaveChanges())
            {
                return;
            }
            ResetForm2();
        }

        /// <summary>
        /// When the user clicks on exit the application is closed.
        /// </summary>
        private void OnExitClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Compares a fresh model built from the controls with modelInUse.Model using Equals. It
        /// asks to save when the model was never saved (Filename null) or differs. Yes calls
        /// SaveModelToFile with the stored Filename, and a null Filename opens the dialog. No keeps
        /// Continue true, so the caller goes on and the changes are dropped.
        /// </summary>
        public bool ConfirmSaveChanges()
        {

            bool Continue = true;
            //Check if current model is saved
            ModelInUse mm = BuildModelFromControls();
            // If the controls cannot be turned into a model, the method returns false after the
            // message, so callers such as form closing are blocked.
            if (mm == null)
            {
                string SuppressMessageConstants = string.Empty;
                if (modelLoadError != null)
                {
                    SuppressMessageConstants = modelLoadError;
                }

                MessageBox.Show(MessageTextMap.Translate(ResourceKey.ModelNotAvailable) + StringTable.Get(-1048985956) + SuppressMessageConstants, MessageTextMap.Translate(ResourceKey.ApplicationTitle));
                return false;
            }

            // When modelInUse is null, no prompt is shown and the method returns true.
            if (modelInUse != null && mm != null)
            {
                if (modelInUse.Filename == null || mm.Model.Equals(modelInUse.Model) == false)
                {
                    var result = MessageBox.Show(MessageTextMap.Translate(ResourceKey.SaveChangesQuestion), MessageTextMap.Translate(ResourceKey.ApplicationTitle), MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        Continue = SaveModelToFile(modelInUse.Filename);
                    }

                }
            }
            return Continue;
        }


        /// <summary>
        /// e.Cancel is reset first, then set again if ConfirmSaveChanges fails. That happens when
        /// the snapshot fails, or when the user chose Yes and the save was rejected or cancelled.
        /// With no model in use, e.Cancel is left untouched.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            
            if (modelInUse != null)
            {

                e.Cancel = false;
                if (!ConfirmSaveChanges())
                {
                    e.Cancel = true;
                }
                
            }

        }

        /// <summary>
        /// The action that goes on when the user clicks on the save button.
        /// Calls the methode that is common for several functionality.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            if (modelInUse == null)
            {
                MessageBox.Show(MessageTextMap.Translate(ResourceKey.NoModelLoaded));
                return;
            }


            // Passing null makes SaveModelToFile open the file dialog even when the model was
            // loaded from a file, so this button always asks for a path.
            SaveModelToFile(null);
        }

        #endregion

        #region Model tree event handlers

        /// <summary>
        /// Shows the context menu when the user right clicks on one of the selected cells.
        /// </summary>
        private void OnGridRightClick(object sender, MouseEventArgs e)
        {
            // Runs only for a right click while at least one cell is selected.
            if (e.Button == MouseButtons.Right && customGridView.SelectedCells != null && customGridView.SelectedCells.Count > 0)
            {
                // When isBusy is false, a warning is shown instead of the menu, so the context
                // menu appears only while edit mode has set isBusy.
                if (!isBusy)
                {
                    MessageBox.Show(cellNameText.Name, StringTable.Get(-1048986582), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    return;
                }

                // HitTest gives -1 indexes outside any cell, so a click there matches no selected
                // cell and no menu opens.
                DataGridView.HitTestInfo hitInfo = customGridView.HitTest(e.X, e.Y);
                foreach (DataGridViewCell selectedCell in customGridView.SelectedCells)
                {
                    if (selectedCell.ColumnIndex == hitInfo.ColumnIndex && selectedCell.RowIndex == hitInfo.RowIndex)
                    {
                        contextMenu.Show(customGridView, e.Location);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Get the capture information and allow the user to create the tag that the captured
        /// cells are captured from.
        /// </summary>
        private void OnApplyRegionClick(object sender, EventArgs e)
        {
            // The candidate is filled through Set overloads chosen by argument type. After these
            // calls its cell list is a new empty list, while TmpCells keeps the grid's selected
            // rectangles until the text checks pass.
            CandidateData capTag = new CandidateData();
            capTag.Set(true);
            capTag.Set(customGridView.GetSelectedText());

            capTag.Set(customGridView.GetSelectedRects());
                
            List<TwcRect> TmpCells = customGridView.GetSelectedRects();
            capTag.Set(new List<TwcRect>());
            
            //Lets now check that the name is not a fault:
            if (!string.IsNullOrWhiteSpace(capTag.GetText()))
            {
                //make sure no spaces in beginning and end
                capTag.Set(capTag.GetText().Trim());

            }
            else
            {   //There is no name...so lets give a message an end
                MessageBoxHelper.ShowMessage(customText51.Name, MessageSeverity.Warning);
                return;
            }

            // show a warning about using less than 4 chars as tag name
            if (capTag.GetText().Length <= 3)
            {

                if (MessageBoxHelper.ShowMessage(customText52.Name + capTag.GetText() + customText53.Name, MessageSeverity.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            //lets now check if the tag is already in use...
            int CTCounter = 0;

            // CTCounter receives how many times the text occurs in the model's rendered text. Zero
            // stops with an error, and more than one, for example 2, needs a Yes because the text
            // is ambiguous.
            FindRegexMatch(capTag.GetText(), modelInUse.Model.Twc.RenderedText, out CTCounter, true);

            if (CTCounter <= 0)
            {
                //if nothing is found from the regex for the tag, lets inform the user 
                //and return to current form.
                MessageBoxHelper.ShowMessage(customText54.Name + capTag.GetText() + customText55.Name, MessageSeverity.Error);
                return;
            }

            if (CTCounter > 1)
            {
                    if(MessageBoxHelper.ShowMessage(customText56.Name + capTag.GetText() + customText57.Name, MessageSeverity.Question) != DialogResult.Yes)
                        {
                            return;
                        }

            }

            //We need to make a copy of the Tmpcells
            foreach (TwcRect rc in TmpCells)
            {
                // Each rectangle is copied through ObjectExtensions.DeepClone before it joins the
                // candidate's cells. The cast requires that call to return a TwcRect.
                TwcRect rcNew = (TwcRect)ObjectExtensions.DeepClone(rc);
                capTag.GetCells().Add(rcNew);
            }
            // CTCounter is reused here for the match count of the full candidate, cells included.
            // Zero again stops with the same message before ShowSelection opens in Create mode.
            this.FindFirstMatch(capTag, out CTCounter, true);

            if (CTCounter <= 0)
            {
                MessageBoxHelper.ShowMessage(customText54.Name + capTag.GetText() + customText55.Name, MessageSeverity.Error);
                return;
            }
          
            ShowSelection(capTag, SaveMode2.Create);
        }

        /// <summary>
        /// when bind or rebind, this function is to peform the designation work
        /// </summary>
        private void OnCaptureClick(object sender, EventArgs e)
        {
            // Unlike OnApplyRegionClick, this path skips the empty-name, length and duplicate
            // checks. The text is trimmed only when it is not empty.
            CandidateData capTag = new CandidateData();
            capTag.Set(true);
            capTag.Set(customGridView.GetSelectedText());

            List<TwcRect> TmpCells = customGridView.GetSelectedRects();

            if (!string.IsNullOrEmpty(capTag.GetText()))
            {
                capTag.Set(capTag.GetText().Trim());
            }

            capTag.Set(new List<TwcRect>());
            
            graphicSpacing = null;
            // Needs at least one selected rectangle, because an empty TmpCells makes the index
            // Count-1 throw ArgumentOutOfRangeException. The last rectangle is passed first and
            // the first rectangle second.
            graphicSpacing = customGridView.GetSelectionMargins(TmpCells[TmpCells.Count-1], TmpCells[0]);

            int TagCounter;
            foreach (TwcRect rc in TmpCells)
            {
                TwcRect rcNew = (TwcRect)ObjectExtensions.DeepClone(rc);
                capTag.GetCells().Add(rcNew);
            }

            // TagCounter must be above zero before the selection opens in Rebind mode.
            this.FindFirstMatch(capTag, out TagCounter, true);

            if (TagCounter <= 0)
            {

                MessageBoxHelper.ShowMessage(StringTable.Get(-1049003535) + capTag.GetText() + StringTable.Get(-1049002453), MessageSeverity.Error);
                return;
            }
            ShowSelection(capTag, SaveMode2.Rebind);
            // The anchor combo is set to the capture value after ShowSelection has run.
            anchorCombo.SelectedValue = AnchorKind.CAPTURE_VALUE;
        }

        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region Menu and Toolbar event handlers

        /// <summary>
        /// Tests the argument text, not a pattern, for a run of exactly ten digits with no digit on
        /// either side. "ID 0123456789 X" and "ab1234567890" match, while "12345678901" (eleven
        /// digits) does not.
        /// </summary>
        private bool MatchesRegexPattern(string pattern)
        {
            Regex TestPattern = new Regex(@"(?<=^|\D)\d{10}(?=$|\D)");
            return TestPattern.Match(pattern).Success;
        }

        #endregion

        #region File, Open, SaveAs, Delete

        /// <summary>
        /// Lets the user pick a file and then deletes it. ChoseDirFromDBModels is fixed at true, so
        /// the dialog starts in DirPathDbModels.
        /// </summary>
        private void OnOpenFileClick(object sender, EventArgs e)
        {
            string path = string.Empty;
            bool ChoseDirFromDBModels = true;

            if (ChoseDirFromDBModels)
            {
                DriverAFileConfiguration DriverAConfig = new DriverAFileConfiguration();
                path = DriverAConfig.DirPathDbModels;
            }
            else
            {
                DriverAFileConfiguration DriverAConfig = new DriverAFileConfiguration();
                path = DriverAConfig.DirPathTraining;
            }

            string SelectedFile = string.Empty;
            string allowedFilters = StringTable.Get(-1049002274);

            var result = new OpenFileDialog();

            result.InitialDirectory = path;

            result.Filter = allowedFilters;
            result.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            result.RestoreDirectory = true;

            result.FileOk += new CancelEventHandler((s, args) =>
            {
            });

            result.Title = MessageTextMap.Translate(ResourceKey.DeleteModelTitle);

            if (result.ShowDialog() == DialogResult.OK)
            {
                SelectedFile = result.FileName;

                if (File.Exists(SelectedFile))
                {
                    //if deleting currently in model file, reject it
                    if (modelInUse != null && modelInUse.Filename == SelectedFile)
                    {
                        MessageBox.Show(MessageTextMap.Translate(ResourceKey.DeleteFailed) + StringTable.Get(-1049002238) + MessageTextMap.Translate(ResourceKey.ModelInUse));
                        return;
                    }

                    // Exceptions from File.Delete are ignored, and success is judged only by
                    // whether the file still exists afterwards.
                    try
                    {
                        File.Delete(SelectedFile);
                    }
                    catch
                    {
                    }

                    if (File.Exists(SelectedFile))
                    {
                        MessageBox.Show(MessageTextMap.Translate(ResourceKey.DeleteFailed));
                    }
                    else
                    {
                        MessageBox.Show(MessageTextMap.Translate(ResourceKey.DeleteSucceeded));
                    }

                }

            }

        }

        #endregion

        #region DAisyPrinter

        private void ApplyOperationMode(DrvAOperationMode Mode)
        {
            switch (Mode)
            {
                case DrvAOperationMode.Retail:
                    break;

                case DrvAOperationMode.Trident:
                    break;

                case DrvAOperationMode.Batch:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// A new DriverAFileConfiguration supplies FileName, and its Config is read through
        /// DataManager. Both loadNewModel branches make the same call. If toSave is true and the
        /// file exists but reading throws, the method returns null. In every other case the finally
        /// block fills a null Config with a new ConfigDrvA, so the result is usable. Example: save
        /// mode with a malformed existing file gives null, the caller skips
        /// SaveDriverConfiguration, and the file is kept.
        /// </summary>
        private static DriverAFileConfiguration LoadDriverConfiguration(bool loadNewModel, bool toSave = false)
        {
            DriverAFileConfiguration DriverAConfig = new DriverAFileConfiguration();
            //FileValidation
            try
            {
                Torvemex.VFDBox.Common.Xml.DataManager DataMgr = new Torvemex.VFDBox.Common.Xml.DataManager();
                if (loadNewModel)
                {
                    DriverAConfig.Config = DataMgr.GetDatafromConfig(DriverAConfig.FileName);
                }
                else
                {
                    DriverAConfig.Config = DataMgr.GetDatafromConfig(DriverAConfig.FileName);
                }
            }
            catch (CustomException)
            {
                if (toSave && File.Exists(DriverAConfig.FileName)) return null;
            }
            catch (Exception)
            {
                if (toSave && File.Exists(DriverAConfig.FileName)) return null;
            }
            finally
            {
                if (DriverAConfig.Config == null)
                {
                    DriverAConfig.Config = new ConfigDrvA();
                }

            }

            return DriverAConfig;
        }

        /// <summary>
        /// Writes Config to FileName. Every exception is swallowed, so callers cannot tell whether
        /// the write worked.
        /// </summary>
        private void SaveDriverConfiguration(DriverAFileConfiguration DriverAConfig)
        {
            //FileValidation
            try
            {
                Torvemex.VFDBox.Common.Xml.DataManager DataMgr = new Torvemex.VFDBox.Common.Xml.DataManager();
                DataMgr.WriteDataToFile(DriverAConfig.Config, DriverAConfig.FileName);

            }
            catch (CustomException)
            {

            }
            catch (Exception)
            {

            }
        }

        #endregion

        private void OnOperationModeChanged(object sender, EventArgs e)
        {
            string name = ((ToolStripMenuItem)sender).Name;
            DrvAOperationMode Mode = default(DrvAOperationMode);
            if (Mode != 0)
            {
                ApplyOperationMode(Mode);


                // The reload runs in save mode, so an existing unreadable file gives null and is
                // left as it is. Only OperationMode changes before the configuration is written
                // back.
                DriverAFileConfiguration configSetting = LoadDriverConfiguration(isLoading, true);

                if (configSetting != null && configSetting.Config != null)
                {
                    configSetting.Config.OperationMode = Mode;
                    SaveDriverConfiguration(configSetting);
                }
            }

        }

        private void OnGridCommandOneClick(object sender, EventArgs e)
        {
            customGridView.IncreaseCellSize();
        }

        private void OnGridCommandTwoClick(object sender, EventArgs e)
        {
            customGridView.DecreaseCellSize();
        }

        private void OnSpacerClick(object sender, EventArgs e)
        {

        }

        private void OnPlaceholderClick(object sender, EventArgs e)
        {

        }

        private void OnClearTextChecked(object sender, EventArgs e)
        {

            // CheckedChanged fires both when a radio button is checked and when it is unchecked,
            // so this test clears the text only on the checked transition.
            if (((System.Windows.Forms.RadioButton)sender).Checked)
            {

                detailTextBox1.Clear();
            }

        }

        private void OnFocusTextChecked(object sender, EventArgs e)
        {

            if (((System.Windows.Forms.RadioButton)sender).Checked)
            {
                // Focus moves to the text box only when the radio button became checked, not when
                // it was cleared.
                detailTextBox1.Focus();
            }
        }

        private void OnEnableTextChecked(object sender, EventArgs e)
        {
            // If detailRadio1 has been cleared, it is checked again, which raises its own
            // CheckedChanged handlers.
            if (!detailRadio1.Checked)
                detailRadio1.Checked = true;
        }

        private void OnRunPrintClick(object sender, EventArgs e)
        {
            PrintSignedInvoice();

        }

        /// <summary>
        /// Reprints the last signed invoice through the daemon over TCP on DaemonTcpPort, to
        /// DefaultPrinter. If the last signed file exists it prints that file. Otherwise it fetches
        /// one database record and prints its InvoiceStream when the record is marked for port
        /// printing. Any exception shows its message, and the finally block disconnects the daemon
        /// whenever one was created.
        /// </summary>
        public static void PrintSignedInvoice()
        {
            DaemonCtrl daemon = null;
            try
            {
                // With toSave left false, LoadDriverConfiguration never returns null, and Config
                // is at least a default ConfigDrvA.
                DriverAFileConfiguration driverAConfig = LoadDriverConfiguration(false);
                if(File.Exists(driverAConfig.FilePathLastSigned))
                {
                    daemon = new DaemonCtrl(StringTable.Get(-1049023219), driverAConfig.Config.DaemonTcpPort);
                    string selectedPrinter = driverAConfig.Config.DefaultPrinter;

                    daemon.Connect();
                    daemon.PrintDocument(driverAConfig.FilePathLastSigned, selectedPrinter);
                    MessageBox.Show(StringTable.Get(-1049002211), MessageTextMap.Translate(ResourceKey.ApplicationTitle), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The connection uses the Value of the first and second credential entries.
                    // GetDatabaseCredentials is called once for each.
                    var db = new Torvemex.VFDBox.Core.Interfaces.DataManager(global::Torvemex.VFDBox.Common.Global.GetDatabaseCredentials()[0].Value, global::Torvemex.VFDBox.Common.Global.GetDatabaseCredentials()[1].Value);

                    int totalrecs = 0;
                    // The query is called with 0 and 1 as its first two arguments, and only the
                    // first record returned is used. IsPortPrinting must equal 1 for it to be
                    // printed.
                    List<InvoiceSignData> invoiceData = db.InvoiceSignDataList(0, 1, out totalrecs, string.Empty, StringTable.Get(-1049002169), StringTable.Get(-1049028996), false);
                    if (invoiceData != null && invoiceData.Count > 0 && invoiceData[0].IsPortPrinting == 1)
                    {
                        //print last invoice from port printing                
                        daemon = new DaemonCtrl(StringTable.Get(-1049023219), driverAConfig.Config.DaemonTcpPort);
                        string selectedPrinter = driverAConfig.Config.DefaultPrinter;

                        daemon.Connect();

                        // This overload passes the stored invoice stream together with the
                        // last-signed path, an empty string and true.
                        daemon.PrintDocument(driverAConfig.FilePathLastSigned, selectedPrinter,string.Empty,true, invoiceData[0].InvoiceStream);
                        MessageBox.Show(StringTable.Get(-1049002211), MessageTextMap.Translate(ResourceKey.ApplicationTitle), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Get(-1049002069), MessageTextMap.Translate(ResourceKey.ApplicationTitle), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.Get(-1049002097) + ex.Message, MessageTextMap.Translate(ResourceKey.ApplicationTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if(daemon != null)
                    daemon.Disconnect();
            }
        }

        /// <summary>
        /// A call with true sets the button text to cancelButtonText and loads the rule combo from
        /// primaryCapture, which must therefore be non-null. It then falls straight into the edit
        /// branch, which shows the panel, changes the text to applyLabel and sets isBusy. Traced:
        /// SetEditMode(true) followed by SetEditMode(false) reaches the apply branch, because the
        /// text is now applyLabel.
        /// </summary>
        private void SetEditMode(bool b)
        {
            if (b == true)
            {
                btnHighlight.Text = cancelButtonText;
                ruleComboBox.SelectedValue = primaryCapture.GetRuleType();

            }

            if (btnHighlight.Text == cancelButtonText)
            {

                editPanel.Visible = true;
                btnClearHighlight.Visible = true;
                btnHighlight.Text = applyLabel;
                isBusy = true;
                // When the edit branch is reached with false, the button text was already
                // cancelButtonText, and primaryCapture is cleared.
                if (b == false)
                {
                    primaryCapture = null;
                }


            }
            else
            {
                // The cast works because InitializeTagDictionary binds the combo to
                // KeyValuePair<GuiRulesType, string> items.
                KeyValuePair<GuiRulesType, string> selectedTag = (KeyValuePair<GuiRulesType, string>)ruleComboBox.SelectedItem;
                // Any selected rule other than None shows a Stop message and returns, which leaves
                // isBusy true and the edit panel open.
                if (selectedTag.Key != GuiRulesType.None)
                {
                    MessageBox.Show(StringTable.Get(-1049001989), StringTable.Get(-1049002966), MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    return;
                }

               
                if (selectedTag.Key == GuiRulesType.None)
                {
                    // With rule None, the capture is set back to plain text search and reloaded at
                    // index 0 before the editor is shown again.
                    primaryCapture.Set(GuiRulesType.None);
                    primaryCapture.Set(FindTarget.SEARCH_TEXT_ONLY);
                    this.LoadState(primaryCapture, 0);
                }
                else
                {
                    AddTextTagToTable();
                }

                SetEditorVisible(true);

                isBusy = false;

            }
        }

        /// <summary>
        /// Leaves edit mode without applying anything. The fifth row of editorLayout is collapsed
        /// to zero height, so the layout needs at least five row styles.
        /// </summary>
        private void OnCancelEditClick(object sender, EventArgs e)
        {
            SetEditorVisible(true);
            isBusy = false;
            editorLayout.RowStyles[4].Height = 0f;
        }

        /// <summary>
        /// Builds the rule-type-to-label map shown in ruleComboBox. Fixed entries are added first,
        /// then the customer and additional-tax tokens are appended, then FillRuleLabels runs. The
        /// result is stored in guiRuleNames and bound through a BindingSource. Clearing DataSource
        /// first lets the combo be bound again on later calls.
        /// </summary>
        private void InitializeTagDictionary()
        {
            ruleComboBox.DataSource = null;
            ruleComboBox.Enabled = true;

            var ruleTypeAsDictionary = new Dictionary<GuiRulesType, string>
            {
            {GuiRulesType.DoNotSave, StringTable.Get(-1049002969)},
            {GuiRulesType.None, StringTable.Get(-1049003003)},
            {GuiRulesType.ExtendedLine, StringTable.Get(-1049002902)},
            {GuiRulesType.RefundExchange, StringTable.Get(-1049002893)},
            {GuiRulesType.Void, StringTable.Get(-1049002938)},
            {GuiRulesType.PanTag, StringTable.Get(-1049002837)+appConfig.TinIdentifier+StringTable.Get(-1049002823)},
            {GuiRulesType.HSNTaxRate, StringTable.Get(-1049002832)},
            {GuiRulesType.ConditionalHSNTaxRate, StringTable.Get(-1049002880)},
            {GuiRulesType.HSNTaxRatesInHeadings, StringTable.Get(-1049002859)},
            {GuiRulesType.HSNName, StringTable.Get(-1049003295)},
            {GuiRulesType.HSNCode, StringTable.Get(-1049002779)},
            {GuiRulesType.HSNTaxSummaries, StringTable.Get(-1049002766)},
            {GuiRulesType.AdditionalDataHSN, StringTable.Get(-1049002813)},
            {GuiRulesType.ConditionalHSNHeadings, StringTable.Get(-1049002793)},
            {GuiRulesType.ConditionalHSNTaxratesInHeadings, StringTable.Get(-1049002701)},
            {GuiRulesType.ConditionalHSNTaxSummaries, StringTable.Get(-1049002752)},
            {GuiRulesType.InvoiceHSN, StringTable.Get(-1049002647)},
            {GuiRulesType.ConditionalHSNCode, StringTable.Get(-1049002639)},
            {GuiRulesType.SplitPrice, StringTable.Get(-1049002674)},
            {GuiRulesType.CurrentStatus, StringTable.Get(-1049002583)}
            };
            // Dictionary.Add throws ArgumentException on a duplicate key, so no token supplied by
            // the configuration may repeat a GuiRulesType that is already in the map.
            AddCustomerTokens(ref ruleTypeAsDictionary);
            AddAdditionalTaxTokens(ref ruleTypeAsDictionary);
            FillRuleLabels(ref ruleTypeAsDictionary);
            this.guiRuleNames = ruleTypeAsDictionary;

            //dataBinding
            ruleComboBox.DataSource = new BindingSource(ruleTypeAsDictionary, null);
            ruleComboBox.DisplayMember = StringTable.Get(-1049001948);
            ruleComboBox.ValueMember = StringTable.Get(-1048997935);
        }
        /// <summary>
        /// Adds five fixed customer entries, then the configured customer tokens converted by
        /// Global.GetUITokens, then four more fixed entries. The AdditionalTaxTax label has
        /// appConfig.TinIdentifier appended.
        /// </summary>
        private void AddCustomerTokens(ref Dictionary<GuiRulesType, string> ruleTypeAsDictionary)
        {

            ruleTypeAsDictionary.Add(GuiRulesType.AdditionalTaxTax, (StringTable.Get(-1049002568) + appConfig.TinIdentifier));
            ruleTypeAsDictionary.Add(GuiRulesType.PaidTillAmount, StringTable.Get(-1049002616));
            ruleTypeAsDictionary.Add(GuiRulesType.Tax, StringTable.Get(-1049002606));
            ruleTypeAsDictionary.Add(GuiRulesType.BillAmt, StringTable.Get(-1049002522));
            ruleTypeAsDictionary.Add(GuiRulesType.CstmName, StringTable.Get(-1049002545));

            var customerTokens = Global.GetUITokens(appConfig.GetCustomerDataTokens());
            foreach (KeyValuePair<GuiRulesType, string> item in customerTokens)
            {
                ruleTypeAsDictionary.Add(item.Key, item.Value);
            }

            ruleTypeAsDictionary.Add(GuiRulesType.CustomerData, StringTable.Get(-1049002537));
            ruleTypeAsDictionary.Add(GuiRulesType.VfdData, StringTable.Get(-1049009605));
            ruleTypeAsDictionary.Add(GuiRulesType.VfdRtd, StringTable.Get(-1049009660));
            ruleTypeAsDictionary.Add(GuiRulesType.MsgToCustmr, StringTable.Get(-1049009555));
        }


        /// <summary>
        /// Adds six fixed tax entries, then the configured additional-tax tokens from
        /// Global.GetUITokens, then eight fixed taxable and total entries. A token key that is
        /// already present makes Add throw and stops the combo from being built.
        /// </summary>
        private void AddAdditionalTaxTokens(ref Dictionary<GuiRulesType, string> ruleTypeAsDictionary)
        {
            ruleTypeAsDictionary.Add(GuiRulesType.TaxCalcResult, StringTable.Get(-1049009551));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxAmount, StringTable.Get(-1049009599));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxAmountUnit, StringTable.Get(-1049009581));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxNonTaxAmount, StringTable.Get(-1049009501));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxRateAmount, StringTable.Get(-1049009483));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxableAmount, StringTable.Get(-1049009531));

            var additionalTokens = Global.GetUITokens(appConfig.GetAdditionalTaxTokens());
            foreach (KeyValuePair<GuiRulesType, string> item in additionalTokens)
            {
                ruleTypeAsDictionary.Add(item.Key, item.Value);
            }

            ruleTypeAsDictionary.Add(GuiRulesType.TaxableAmountUnit, StringTable.Get(-1049009513));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxableNonTaxAmount, StringTable.Get(-1049009433));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxableTaxAmount, StringTable.Get(-1049009463));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxableTaxAmountUnit, StringTable.Get(-1049009447));
            ruleTypeAsDictionary.Add(GuiRulesType.TaxableTaxNonTaxAmount, StringTable.Get(-1049009365));
            ruleTypeAsDictionary.Add(GuiRulesType.TotalTaxAmount, StringTable.Get(-1049009349));
            ruleTypeAsDictionary.Add(GuiRulesType.TotalTaxableAmount, StringTable.Get(-1049009395));
            ruleTypeAsDictionary.Add(GuiRulesType.TotalAmount, StringTable.Get(-1049009379));
        }
    }
}
