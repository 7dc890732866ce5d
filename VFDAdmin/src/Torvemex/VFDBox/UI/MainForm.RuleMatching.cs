/*
 * Creates rules automatically and handles the toolbar, file and report actions of the main form.
 * ApplyRulesSingle and ApplyRulesAll take each rule from BuildRuleItems and pass it to
 * ProcessRule, which finds the rule's keywords in the model's rendered text lines, collects the
 * rects to the right of each hit and hands these groups to TryMatchSameLineGroups and then, if
 * that finds nothing, to TryMatchNextLineGroups. These two search for a value rect beside or below
 * the label and test it with TryFindValue. They fill the shared primaryCapture, secondaryCapture
 * and ruleComboBox, then call ValidateAndApplyRule(false) and stop at the first success. The
 * remaining members cover the capture-mode combo, label search patterns, message boxes, model
 * buttons, button colours, the error report and tax-rate lookups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using VFD.DBManager;
using CandidateData = Torvemex.VFDBox.UI.MatchCandidate;
using RuleItem = Torvemex.VFDBox.UI.ExtractionRule;

namespace Torvemex.VFDBox.UI
{
    /// <summary>
    /// TWCBox GUI
    /// </summary>
    public sealed partial class MainForm : BaseMap
    {
        /// <summary>
        /// Determine if a match can be found based on current template setup
        /// </summary>
        /// <param name="guiRuleItem"></param>
        /// <param name="matchcount"></param>
        /// <param name="GetMatchCount"></param>
        /// <returns>Return Match object</returns>
        private Match FindFirstMatch(CandidateData guiRuleItem, out int matchcount, bool GetMatchCount)
        {
            // Joins the rule's rects into one line of text and searches it for the escaped edit
            // text. Rects are joined with as many spaces as the gap between them: 'Total' at X 2
            // ends at 7, and 'Due' at X 9 adds two spaces, giving 'Total  Due'. Rects on different
            // lines show a warning and return null, so callers must handle null as well as an
            // unsuccessful Match.
            Match result = null;
            matchcount = 0;
            string textCurrentLine = guiRuleItem.GetEditText();
            // Escaping makes characters such as '.' or '+' in the label match literally inside the
            // pattern.
            textCurrentLine = Regex.Escape(textCurrentLine);
            Regex regExpression = new Regex(BuildSearchPattern(textCurrentLine));
            // The rects are registered with AddMappingRects in X order, and the line is then
            // joined from GetRects(), starting at its first rect.
            guiRuleItem.AddMappingRects(guiRuleItem.GetRects().OrderBy(r => r.TextRect.CoorX).ToList());
            string textRsDir = guiRuleItem.GetRects()[0].Text;
            // LastCoory_textRsDir holds the column just past the text joined so far;
            // LastCoory_textRect holds the line that every other rect must share.
            int LastCoory_textRsDir = guiRuleItem.GetRects()[0].TextRect.CoorX + textRsDir.Length;
            int LastCoory_textRect = guiRuleItem.GetRects()[0].TextRect.CoorY;
            #region multi-rect to one line convert
            if (guiRuleItem.GetRects().Count > 1)
            {
                int gap = 0;
                string pend = string.Empty;
                for (int i = 1; i < guiRuleItem.GetRects().Count; i++)
                {
                    if (LastCoory_textRect != guiRuleItem.GetRects()[i].TextRect.CoorY)
                    {
                        //rulestype is not in one line
                        MessageBoxHelper.ShowMessage(StringTable.Get(-1049009836) + guiRuleItem.GetEditText() + StringTable.Get(-1049009731), MessageSeverity.Warning);
                        return null;
                    }
                    pend = string.Empty;
                    // A gap of zero or less, from touching or overlapping rects, adds no spaces.
                    gap = guiRuleItem.GetRects()[i].TextRect.CoorX - LastCoory_textRsDir;
                    for (int j = 0; j < gap; j++)
                    {
                        pend += " ";
                    }
                    pend += guiRuleItem.GetRects()[i].Text;
                    textRsDir += pend;
                    LastCoory_textRsDir += pend.Length;
                }
            }
            #endregion
            result = regExpression.Match(textRsDir);
            // matchcount is filled only when it is requested and the first match succeeded;
            // otherwise it stays 0.
            if (GetMatchCount && result.Success)
            {
                matchcount = regExpression.Matches(textRsDir).Count;
            }
            return result;
        }
        /// <summary>
        /// Shows a message box with the translated application caption. Only MessageBoxQuestion
        /// gets Yes and No buttons; every other kind gets OK, and kinds not handled in the switch
        /// also get no icon.
        /// </summary>
        private DialogResult ShowMessage(string description, DialogKind MessageBoxtype)
        {
            string caption = MessageTextMap.Translate(ResourceKey.AppCaption);
            MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
            MessageBoxIcon messageBoxIcon = MessageBoxIcon.None;
            switch (MessageBoxtype)
            {
                case DialogKind.MessageBoxInfo:
                    messageBoxIcon = MessageBoxIcon.Asterisk;
                    break;
                case DialogKind.MessageBoxError:
                    messageBoxIcon = MessageBoxIcon.Hand;
                    break;
                case DialogKind.MessageBoxWarning:
                    messageBoxIcon = MessageBoxIcon.Exclamation;
                    break;
                case DialogKind.MessageBoxQuestion:
                    messageBoxIcon = MessageBoxIcon.Question;
                    messageBoxButtons = MessageBoxButtons.YesNo;
                    break;
                case DialogKind.MessageBoxCritical:
                    messageBoxIcon = MessageBoxIcon.Hand;
                    break;
            }
            return MessageBox.Show(description, caption, messageBoxButtons, messageBoxIcon, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }
        /// <summary>
        /// Build regex from string. Handling the + signs
        /// </summary>
        /// <param name="str"></param>
        /// <returns>Return produced regex</returns>
        private string BuildSearchPattern(string str)
        {
            // Matches the label at the start of the text or after one character that is not a
            // letter, digit or '+', so it is not found inside a longer word: 'Total' gives
            // ([^a-zA-Z\+0-9]Total|^Total), which matches ' Total' in 'Sub Total' but nothing in
            // 'SubTotal' or '+Total'. The preceding character is part of the match.
            return string.Format(@"([^a-zA-Z\+0-9]{0}|^{0})", str);
        }

        /// <summary>
        /// Rebinds the capture-mode combo to a single CAPTURE_VALUE entry and enables it. Items are
        /// KeyValuePair entries with Key as the value member, which GetSelectedCaptureMode unboxes
        /// and ShowSelection sets through SelectedValue.
        /// </summary>
        private void ResetCaptureModeCombo()
        {
            anchorCombo.DataSource = null;
            anchorCombo.Enabled = true;
            Dictionary<AnchorKind, string> ddc = new Dictionary<AnchorKind, string>
            {
                { AnchorKind.CAPTURE_VALUE, "Capture Value" }
            };
            anchorCombo.DataSource = new BindingSource(ddc, null);
            anchorCombo.DisplayMember = "Value";
            anchorCombo.ValueMember = "Key";
        }

        /// <summary>
        /// Shows the value label and the second footer box only for CAPTURE_VALUE and hides them
        /// for any other mode; a null selection changes nothing.
        /// </summary>
        private void OnCaptureModeChanged(object sender, EventArgs e)
        {
            object selected = anchorCombo.SelectedItem;
            if (selected != null)
            {
                KeyValuePair<AnchorKind, string> kv = (KeyValuePair<AnchorKind, string>)selected;
                if (kv.Key == AnchorKind.CAPTURE_VALUE)
                {
                    footerLabel8.Visible = true;
                    footerTextBox2.Visible = true;
                }
                else
                {
                    footerLabel8.Visible = false;
                    footerTextBox2.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns the selected mode or, when nothing is selected, a default pair whose Key is the
        /// enum member with value 0 and whose Value is null; ResolveSearchMode compares this Key
        /// against AtPosition.
        /// </summary>
        private KeyValuePair<AnchorKind, string> GetSelectedCaptureMode()
        {
            object selected = anchorCombo.SelectedItem;
            KeyValuePair<AnchorKind, string> kv = new KeyValuePair<AnchorKind, string>();
            if (selected != null)
                kv = (KeyValuePair<AnchorKind, string>)selected;
            return kv;
        }

        /// <summary>
        /// Index 0 of the scope combo rebinds the target combo with false as the second argument,
        /// and any other index with true; the third argument is false here and true in
        /// OnSearchScopeChanged.
        /// </summary>
        private void OnRuleScopeChanged(object sender, EventArgs e)
        {            
            if (cboRuleScope.SelectedIndex == 0)
            {
                BindAlignmentCombo((ComboBox)cboRuleTarget, false, false);
            }
            else
            {
                BindAlignmentCombo((ComboBox)cboRuleTarget, true, false);
            }
        }

        private void OnSearchScopeChanged(object sender, EventArgs e)
        {
            if (cboSearchScope.SelectedIndex == 0)
            {
                BindAlignmentCombo((ComboBox)cboSearchTarget, false, true);
            }
            else
            {
                BindAlignmentCombo((ComboBox)cboSearchTarget, true, true);
            }
        }

        /// <summary>
        /// Loads a document through LoadDocument with an XML filter; btnApplyFix is enabled only if
        /// DefaultPath is non-empty afterwards.
        /// </summary>
        private void OnCheckRulesClicked(object sender, EventArgs e)
        {
            LoadDocument("XML Files (*.xml)|*.xml|All Files (*.*)|*.*", true, null);

            if (!string.IsNullOrEmpty(DefaultPath))
            {
                btnApplyFix.Enabled = true;
            }
        }

        /// <summary>
        /// With a model loaded, enables the model actions and gives editorLayout's second column a
        /// fixed width of 377. Without one, that column gets width 0, which hides it, and only Open
        /// and New stay enabled. btnApplyFix is disabled in both states.
        /// </summary>
        public void SetModelLoaded(bool onModel)
        {
            if (onModel)
            {
                btnNewModel.Enabled = false;
                btnCloseModel.Enabled = true;
                btnDeleteRule.Enabled = true;
                btnAddRule.Enabled = true;
                btnSaveModel.Enabled = true;
                btnRunCheck.Enabled = true;
                btnOpenModel.Enabled = false;
                btnApplyFix.Enabled = false;
                editorLayout.ColumnStyles[1].SizeType = SizeType.Absolute;
                editorLayout.ColumnStyles[1].Width = 377;
            }
            else
            {
                editorLayout.ColumnStyles[1].SizeType = SizeType.Absolute;
                editorLayout.ColumnStyles[1].Width = 0;
                btnAddRule.Enabled = false;
                btnDeleteRule.Enabled = false;
                btnCloseModel.Enabled = false;
                btnSaveModel.Enabled = false;
                btnRunCheck.Enabled = false;
                btnOpenModel.Enabled = true;
                btnNewModel.Enabled = true;
                btnApplyFix.Enabled = false;
            }
        }
        /// <summary>
        /// Event handler for the open model menu item
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void OnOpenModelClicked(object sender, EventArgs e)
        {
            // Without a loaded model only an error message is shown; otherwise SaveModelToFile is
            // called with the model's own file name.
            if (modelInUse == null)
            {
                MessageBox.Show(MessageTextMap.Translate(ResourceKey.ErrorModelNotLoaded));
                return;
            }
            else
            {
                SaveModelToFile(modelInUse.Filename);
            }
        }
        /// <summary>
        /// Event handler for the close model menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseModelClicked(object sender, EventArgs e)
        {
            // Stops when ConfirmSaveChanges returns false; otherwise clears DefaultPath, resets
            // the form and switches the buttons to the no-model state.
            if (!ConfirmSaveChanges())
                return;
            DefaultPath = string.Empty;
            ResetForm2();
            SetModelLoaded(false);
        }
        /// <summary>
        /// Event handler for creating new model file from menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewModelClicked(object sender, EventArgs e)
        {
            // Asks for a model file name in the models directory. If the chosen file exists and
            // belongs to the open model, the user is told to retry. Any other existing file is
            // deleted, with errors ignored, and the outcome is reported: a file still present
            // means failure, a missing one means success. A chosen file that does not exist
            // produces no message.
            FileDialogHolder dialogHolder = new FileDialogHolder();
            string filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
            DriverAFileConfiguration configFile = new DriverAFileConfiguration();
            dialogHolder.SourceDialog = new OpenFileDialog();

            if (isLoading)
                dialogHolder.SourceDialog.InitialDirectory = configFile.DirPathDbModels;
            else
                dialogHolder.SourceDialog.InitialDirectory = configFile.DirPathDbModels;

            dialogHolder.SourceDialog.Filter = filter;
            dialogHolder.SourceDialog.FilterIndex = 1;
            dialogHolder.SourceDialog.RestoreDirectory = true;
            // FileOk is raised when the user accepts a file, before ShowDialog returns, so
            // dialogHolder.OnFileOk sees the choice first.
            dialogHolder.SourceDialog.FileOk += dialogHolder.OnFileOk;
            dialogHolder.SourceDialog.Title = MessageTextMap.Translate(ResourceKey.CreateNewSaveFilePickTitle);
            if (dialogHolder.SourceDialog.ShowDialog() == DialogResult.OK)
            {
                // Create new model file
                string modelFile = dialogHolder.SourceDialog.FileName;
                if (System.IO.File.Exists(modelFile))
                {
                    if (modelInUse != null && modelInUse.Filename == modelFile)
                    {
                        System.Windows.Forms.MessageBox.Show(MessageTextMap.Translate(ResourceKey.ErrorFileExists) + Environment.NewLine + MessageTextMap.Translate(ResourceKey.RetryMsg));
                        return;
                    }
                    // Delete failures are swallowed; the Exists check after the delete decides
                    // which message is shown.
                    try
                    {
                        System.IO.File.Delete(modelFile);
                    }
                    catch { }

                    if (System.IO.File.Exists(modelFile))
                    {
                        System.Windows.Forms.MessageBox.Show(MessageTextMap.Translate(ResourceKey.ErrorFileExists));
                        return;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(MessageTextMap.Translate(ResourceKey.SuccessNewModelCreated));
                    }
                }
            }
        }

        #region Event handler for the Debug panel controls
        /// <summary>
        /// Event handler for Add Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridAddClicked(object sender, EventArgs e)
        {
            customGridView.IncreaseCellSize();
        }
        /// <summary>
        /// Event handler for Delete Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridRemoveClicked(object sender, EventArgs e)
        {
            customGridView.DecreaseCellSize();
        }
        /// <summary>
        /// Event handler for Save Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSaveModelClicked(object sender, EventArgs e)
        {
            if (modelInUse == null)
            {
                System.Windows.Forms.MessageBox.Show(MessageTextMap.Translate(ResourceKey.ErrorModelNotLoaded));
                return;
            }
            else
            {
                SaveModelToFile(null);
            }
        }
        /// <summary>
        /// Event handler for when mouse leaves the highlight button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHighlightButtonLeave(object sender, EventArgs e)
        {
            StyleButtonIdle(btnHighlight);
        }
        /// <summary>
        /// Normal highlight color for button
        /// </summary>
        /// <param name="btn"></param>
        private static void StyleButtonIdle(System.Windows.Forms.Button btn)
        {
            // The idle style resets only BackColor; the white ForeColor set by StyleButtonHover
            // stays.
            System.Drawing.Color colorNormal = System.Drawing.Color.FromArgb(2, 150, 255);
            btn.BackColor = colorNormal;
        }
        /// <summary>
        /// Mouse hover highlight color for button
        /// </summary>
        /// <param name="btn"></param>
        private static void StyleButtonHover(System.Windows.Forms.Button btn)
        {
            System.Drawing.Color btnMouseHoverState = System.Drawing.Color.FromArgb(2, 168, 243);
            btn.BackColor = btnMouseHoverState;
            btn.ForeColor = System.Drawing.Color.White;
        }
        /// <summary>
        /// Event handler for when mouse enters the highlight button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHighlightButtonEnter(object sender, EventArgs e)
        {
            StyleButtonHover(btnHighlight);
        }
        /// <summary>
        /// Event handler for when mouse leaves the clear button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearButtonLeave(object sender, EventArgs e)
        {
            StyleButtonIdle(btnClearHighlight);
        }
        /// <summary>
        /// Event handler for when mouse enters the clear button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearButtonEnter(object sender, EventArgs e)
        {
            StyleButtonHover(btnClearHighlight);
        }
        /// <summary>
        /// Event handler for send error report button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSendReportClicked(object sender, EventArgs e)
        {
            // Collects the files for the error report: a log file path, then, if the model path
            // ends in '.db', the path returned by ReadXmlValue, and the model path itself in every
            // case. isExModel tells SendErrorReport whether that extra path was added. The
            // extension test is case-sensitive, so '.DB' does not count.
            List<string> zipPathList = new List<string>();
            zipPathList.Add(driverFileConfig.DirPathLog + StringTable.Get(-1049008599));
            bool isExModel = false;
            string modelFilename = StringTable.Get(-1049008602);

            string dbmodelPath = driverFileConfig.DirPathDbModels;
            // DefaultPath is joined to DirPathDbModels with a backslash; an empty DefaultPath
            // leaves a path ending in a backslash, which has no extension.
            dbmodelPath = dbmodelPath + @"\" + DefaultPath;
            if (Path.GetExtension(dbmodelPath) == ".db")
            {
                string xmlPath = ReadXmlValue(dbmodelPath);
                zipPathList.Add(xmlPath);
                isExModel = true;
            }
            zipPathList.Add(dbmodelPath);

            SendErrorReport sendErrorReport = new SendErrorReport(zipPathList, modelFilename, isExModel, errorReportContact);
            sendErrorReport.ShowDialog();
        }

        /// <summary>
        /// Looks up the special_relief tax rate, comparing the type name after ToLower, and returns
        /// the rate as text. A rate with a fractional part keeps it and sets isdecimal, so 16.5
        /// gives '16.5'; a whole rate is cast to int, so 18.00 gives '18' with isdecimal false. The
        /// list is read only when GetTaxList reports a count of 0; any other count is logged. With
        /// several special_relief entries the last one wins; with none the result is empty.
        /// </summary>
        private string LoadTaxRate(out bool isdecimal)
        {
            string selectedTax = string.Empty;
            isdecimal = false;
            VFD.DBManager.ManageTaxTypeMaster tx = new VFD.DBManager.ManageTaxTypeMaster();
            long totalCount = 0;
            Dictionary<string, string> dic_param = null;
            List<TaxTypeMaster> result = tx.GetTaxList(out totalCount);
            if (totalCount == 0)
            {
                if (result != null && result.Count > 0)
                {
                    foreach (TaxTypeMaster tax in result)
                    {
                        if (tax.TaxType.ToLower() == "special_relief")
                        {
                            decimal taxValue = tax.TaxRate;
                            if ((taxValue % 1) != 0)
                            {
                                selectedTax = taxValue.ToString();
                                isdecimal = true;
                            }
                            else
                                selectedTax =  ((int)taxValue).ToString();
                        }
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage(StringTable.Get(-1049008522));
                }
            }
            else
            {
                VFDLogger.LogErrorMessage(StringTable.Get(-1049008470) + totalCount);
            }

            return selectedTax;
        }

        private void ApplyRulesSingle()
        {
            // Each rule from BuildRuleItems(false) goes through ProcessRule in non-parameter mode.
            // An exception is logged and ends the loop, so rules after the one that failed are not
            // processed.
            try
            {
                foreach (RuleItem typerule in BuildRuleItems(false))
                {
                    ProcessRule(typerule, false);
                }
            }
            catch (System.Exception ex)
            {
                VFDLogger.LogErrorMessage(StringTable.Get(-1049008414) + ex.Message);
            }
        }

        private void ApplyRulesAll()
        {
            // Same as ApplyRulesSingle but with BuildRuleItems(true) and parameter mode, in which
            // TryFindValue accepts a rect whose text parses as a decimal amount.
            try
            {
                foreach (RuleItem typerule in BuildRuleItems(true))
                {
                    ProcessRule(typerule, true);
                }
            }
            catch (System.Exception ex)
            {
                VFDLogger.LogErrorMessage(StringTable.Get(-1049008414) + ex.Message);
            }
        }

        /// <summary>
        /// Searches the model text for the rule's keywords and tries to build the rule from what
        /// follows them. Only the first keyword with at least one hit is used. For each hit, the
        /// model rects on that line starting at or right of it form a group. textLen is the
        /// keyword's word count, for example 2 for 'Total Due', and tells the matchers how many
        /// rects make up the label. Same-line values are tried before values on the next line.
        /// </summary>
        private bool ProcessRule(RuleItem guiRuleItem, bool shouldbeParams)
        {
            bool result = false;
            List<List<TwcRect>> twcRectListCollection = new List<List<TwcRect>>();

            // The lines are indexed so that a rect's TextRect.CoorY can be used directly as a line
            // index in the matchers.
            string[] twcLineArray = TextCapture.GetTwcTextAsLines(modelInUse.Model.Twc.RenderedText);
            int textLen = 0;
            List<TwcTextRect> textRect = null;

            if (guiRuleItem != null)
            {
                if (guiRuleItem.GetKeywords().Count > 0)
                {
                    foreach (string s in guiRuleItem.GetKeywords())
                    {
                        textRect = FindTextPositions(twcLineArray, s);
                        if(textRect!=null && textRect.Count>0)
                        {
                        foreach (TwcTextRect tx in textRect)
                        {
                            // The word count comes from splitting on single spaces, so a double
                            // space adds an empty part: 'Total  Due' counts 3.
                            textLen = s.Split(' ').Length;
                            List<TwcRect> tmpRects = null;
                            // Search for those rects in model whether there's same Y and greater X value
                            foreach (TwcRect tmpRect in modelInUse.Model.Twc.RectItemList)
                            {
                                // The keyword's own rects are among those kept, which is why the
                                // matchers take the first textLen rects as the label.
                                if (tmpRect.TextRect.CoorY == tx.CoorY && tmpRect.TextRect.CoorX >= tx.CoorX)
                                {
                                    if (tmpRects == null)
                                        tmpRects = new List<TwcRect>();

                                    tmpRects.Add(tmpRect);
                                }
                            }
                            // A hit with no rects at or right of it adds null; both matchers skip
                            // null groups.
                            twcRectListCollection.Add(tmpRects);
                        }
                          // Leaves the keyword loop after the first keyword that had hits, so
                          // later keywords are tried only when earlier ones do not occur in the
                          // text.
                          break;                          
                        }
                        
                    }
                    if (!TryMatchSameLineGroups(twcRectListCollection, shouldbeParams, guiRuleItem.GetRuleType(), textLen, twcLineArray))
                        TryMatchNextLineGroups(twcRectListCollection, shouldbeParams, guiRuleItem.GetRuleType(), textLen, twcLineArray);
                }
            }
            return result;  
        }

        /// <summary>
        /// Looks for the value on the label's own line. A group qualifies when it has more than one
        /// rect and at least textLen; its first textLen rects by X form the label and each rect
        /// further right is a candidate for TryFindValue. On a hit, the label and value become
        /// primaryCapture and secondaryCapture, ruleComboBox is set to the rule and
        /// ValidateAndApplyRule(false) commits it. The first successful commit ends the search and
        /// returns true.
        /// </summary>
        private bool TryMatchSameLineGroups(List<List<TwcRect>> twcRectCol, bool isParams, GuiRulesType targettedRuleType, int textLen, String[] twcLineArray)
        {
            bool result = false;
            List<TwcRect> twcRectList = new List<TwcRect>();
            List<TwcRect> AbovetwcRectList = null;

            if (twcRectCol != null)
            {
                foreach (List<TwcRect> twcMap in twcRectCol)
                {
                    if (twcMap != null && twcMap.Count > 1 && twcMap.Count >= textLen)
                    {
                        List<TwcRect> orderedList = twcMap.OrderBy(r => r.TextRect.CoorX).ToList();
                        twcRectList = new List<TwcRect>();
                        AbovetwcRectList = null;
                        // Add the list to twcRectList with the amount of the length of the Param placeholder
                        for (int i = 0; i < textLen; i++)
                        {
                            // Indexing up to textLen stays in range because the group holds at
                            // least textLen rects.
                            twcRectList.Add(orderedList[i]);
                        }

                        // primaryCapture is replaced for every qualifying group, so after a
                        // fruitless search it holds the label of the last group tried.
                        primaryCapture = new CandidateData();
                        primaryCapture.AddMappingEnabled(true);
                        primaryCapture.AddMappingRects(twcRectList);
                        //add rule with editor text of the rect add to the param text accordingly
                        string editText = twcLineArray[orderedList[0].TextRect.CoorY].Substring(twcRectList[0].TextRect.CoorX, twcRectList[twcRectList.Count - 1].Text.Length + twcRectList[twcRectList.Count - 1].TextRect.CoorX - twcRectList[0].TextRect.CoorX);
                        primaryCapture.AddOcrText(editText);


                        // Check other rectangles have the same Y and greater X value with the last selected Rectangle
                        // so that we know which twcRect value it might be. 
                        // example : 2148.233 <= 2,148.23
                        foreach (TwcRect twc in orderedList)
                        {
                            // Candidates keep their X order, and this order matters because
                            // TryFindValue returns the last rect that passes.
                            if (twc.TextRect.CoorX > twcRectList[twcRectList.Count - 1].TextRect.CoorX)
                            {
                                if (AbovetwcRectList == null)
                                    AbovetwcRectList = new List<TwcRect>();

                                AbovetwcRectList.Add(twc);
                            }
                        }
                        string tmpRegEx = string.Empty;
                        TwcRect tmpTwcRect = null;
                        if (AbovetwcRectList != null && AbovetwcRectList.Count > 0)
                        {
                            if (TryFindValue(AbovetwcRectList, isParams, targettedRuleType, out tmpRegEx, out tmpTwcRect))
                            {
                                // add into list and show in the Right side panel and set the Grid for Debug/Param mapping
                                secondaryCapture = new CandidateData();
                                // The value capture holds the single matched rect, with its raw
                                // text passed to AddOcrText.
                                secondaryCapture.AddOcrText(tmpRegEx);
                                secondaryCapture.AddMappingEnabled(true);
                                secondaryCapture.GetRects().Add(tmpTwcRect);
                                // The combo index is the rule's position among guiRuleNames' keys,
                                // so this relies on ruleComboBox listing those keys in the same
                                // order; a rule that is not present gives -1, which clears the
                                // selection.
                                int ruleValue = guiRuleNames.Keys.ToList().IndexOf(targettedRuleType);
                                ruleComboBox.SelectedIndex = ruleValue;

                                // A failed validation does not end the search; the next group is
                                // tried with fresh captures.
                                if (ValidateAndApplyRule(false))
                                {
                                    ResetEditor();
                                    mainTabs.TabPages[StringTable.Get(-1049005726)].Show();
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Looks for the value on the first non-empty line below the label. Groups need at least
        /// one rect and at least textLen, and the label is built as in TryMatchSameLineGroups. Only
        /// one candidate is taken: the first rect on that line, in RectItemList order, that starts
        /// inside the label's column span or starts left of it and reaches its first column. It is
        /// tested and committed the same way, and the first success ends the search.
        /// </summary>
        private bool TryMatchNextLineGroups(List<List<TwcRect>> twcRectCol, bool isParams, GuiRulesType targettedRuleType, int textLen, String[] twcLineArray)
        {
            bool result = false;
            List<TwcRect> twcRectList = new List<TwcRect>();
            List<TwcRect> AbovetwcRectList = null;

            if (twcRectCol != null)
            {
                foreach (List<TwcRect> twcMap in twcRectCol)
                {
                    if (twcMap != null && twcMap.Count >0 && twcMap.Count >= textLen)
                    {
                        List<TwcRect> orderedList = twcMap.OrderBy(r => r.TextRect.CoorX).ToList();
                        twcRectList = new List<TwcRect>();
                        AbovetwcRectList = null;
                        // Add the list to twcRectList with the amount of the length of the Param placeholder
                        for (int i = 0; i < textLen; i++)
                        {
                            twcRectList.Add(orderedList[i]);
                        }

                        primaryCapture = new CandidateData();
                        primaryCapture.AddMappingEnabled(true);
                        primaryCapture.AddMappingRects(twcRectList);
                        //add rule with editor text of the rect add to the param text accordingly
                        string editText = twcLineArray[orderedList[0].TextRect.CoorY].Substring(twcRectList[0].TextRect.CoorX, twcRectList[twcRectList.Count - 1].Text.Length + twcRectList[twcRectList.Count - 1].TextRect.CoorX - twcRectList[0].TextRect.CoorX);
                        primaryCapture.AddOcrText(editText);

                        int belowRowLocationY = 0;
                        // The scan starts on the line after the label; empty strings are skipped,
                        // but a line holding only spaces counts as non-empty.
                        for (int l = orderedList[0].TextRect.CoorY + 1; l < twcLineArray.Length; l++)
                        {
                            if (!string.IsNullOrEmpty(twcLineArray[l]))
                            {
                                belowRowLocationY = l;
                                break;
                            }
                        }

                        // belowRowLocationY stays 0 when no non-empty line follows the label, and
                        // the group is then skipped.
                        if (belowRowLocationY > 0)
                        {
                            int firstRowLocationX_ofChosenrect = twcRectList[0].TextRect.CoorX;
                            // The span runs from the label's first character to its last: with
                            // 'Total' at X 4 and 'Due' at X 11 it is 4 to 13. A value '1,250.00'
                            // at X 2 ends at 9 and is taken by the second test because it covers
                            // column 4.
                            int lastRowLocationX_ofChosenrect = twcRectList[twcRectList.Count - 1].TextRect.CoorX + (twcRectList[twcRectList.Count - 1].Text.Length-1);


                            // Check same X location for below row rect
                            foreach (TwcRect tmpRect in modelInUse.Model.Twc.RectItemList)
                            {
                                if (tmpRect.TextRect.CoorY == belowRowLocationY)
                                {
                                    if (tmpRect.TextRect.CoorX >= firstRowLocationX_ofChosenrect && tmpRect.TextRect.CoorX <= lastRowLocationX_ofChosenrect)
                                    {
                                        AbovetwcRectList = new List<TwcRect>();
                                        AbovetwcRectList.Add(tmpRect);
                                        break;
                                    }
                                   else if (tmpRect.TextRect.CoorX < firstRowLocationX_ofChosenrect && firstRowLocationX_ofChosenrect <= (tmpRect.TextRect.CoorX + tmpRect.Text.Length - 1))
                                     {
                                        AbovetwcRectList = new List<TwcRect>();
                                        AbovetwcRectList.Add(tmpRect);
                                        break;
                                    }
                                }
                            }

                            string tmpRegEx = string.Empty;
                            TwcRect tmpTwcRect = null;
                            if (AbovetwcRectList != null && AbovetwcRectList.Count > 0)
                            {
                                if (TryFindValue(AbovetwcRectList, isParams, targettedRuleType, out tmpRegEx, out tmpTwcRect))
                                {
                                    // add into list and show in the Right side panel and set the Grid for Debug/Param mapping
                                    secondaryCapture = new CandidateData();
                                    secondaryCapture.AddOcrText(tmpRegEx);
                                    secondaryCapture.AddMappingEnabled(true);
                                    secondaryCapture.GetRects().Add(tmpTwcRect);
                                    int ruleValue = guiRuleNames.Keys.ToList().IndexOf(targettedRuleType);
                                    ruleComboBox.SelectedIndex = ruleValue;

                                    if (ValidateAndApplyRule(false))
                                    {
                                        ResetEditor();
                                        mainTabs.TabPages[StringTable.Get(-1049005726)].Show();
                                        result = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
        
        /// <summary>
        /// Tests each rect's text as a value for the rule. A leading character equal to the whole
        /// CharToIgnore setting is dropped first. In parameter mode, text passes if it parses as a
        /// decimal, after GetAmountCurrency rewrites it when AmountFormat is 2. Otherwise the rule
        /// type decides: a digit for ExemptTaxItem, a valid TIN for the two TIN types, a date in
        /// the configured format for CreditNoteDate, and no match for any other type. The loop
        /// never stops early, so the last passing rect wins.
        /// </summary>
        private bool TryFindValue(List<TwcRect> twcRectList, bool isParamOrDbg, GuiRulesType guiRulesType, out string matchMyRegex, out TwcRect matchRect)
        {
            bool result = false;
            matchMyRegex = string.Empty;
            matchRect = null;
            foreach (TwcRect tx in twcRectList)
            {
                string tmpString = tx.Text;
                matchMyRegex = tx.Text;              
                if (!string.IsNullOrEmpty(driverFileConfig.Config.CharToIgnore))
                {
                    if (tmpString[0].ToString() == driverFileConfig.Config.CharToIgnore)
                    {
                        tmpString = tmpString.Substring(1);
                    }
                }

                if (isParamOrDbg)
                {
                    if (driverFileConfig.Config.AmountFormat == 2)
                    {
                        AmountCurrency ac = Global.GetAmountCurrency(tmpString, CultureName);
                        //get correct amount string 
                        if (ac.IsAmountStringFound)
                        {
                            tmpString = ac.Amount.ToString();
                        }
                        else
                        {
                            // Text in which GetAmountCurrency finds no amount is emptied, so that
                            // rect fails the decimal test.
                            tmpString = string.Empty;
                        }
                    }

                    Decimal resultDecimal = 0;
                    // Decimal.TryParse follows the current culture's group and decimal separators.
                    if (!string.IsNullOrEmpty(tmpString) && Decimal.TryParse(tmpString, out resultDecimal))
                    {
                        matchRect = tx;
                        result = true;
                    }
                }
                else
                {
                    if (guiRulesType == GuiRulesType.ExemptTaxItem)
                    {
                        if (ContainsDigit(tmpString))
                        {
                            matchRect = tx;
                            result = true;
                        }
                    }
                    else if (guiRulesType == GuiRulesType.SellerTinIdentificaion || guiRulesType == GuiRulesType.BuyerTinIdentifier)
                    {
                        if (Global.VerifyTIN(tmpString))
                        {
                            matchRect = tx;
                            result = true;
                        }
                    }
                    else if (guiRulesType == GuiRulesType.CreditNoteDate)
                    {
                        DateTime dtDateTime;
                        if (Global.ParseDateAccordingToFormat(tmpString, driverFileConfig.Config.DateFormat, out dtDateTime))
                        {
                            matchRect = tx;
                            result = true;
                        }
                    }
                }
            }
            // When no rect passed, matchMyRegex keeps the text of the last rect examined, or stays
            // empty for an empty list.
            if (matchRect != null)
                matchMyRegex = matchRect.Text;
            return result;
        }

        private bool ContainsDigit(string tmpString)
        {
            // True when any character is a Unicode decimal digit; an empty string gives false.
            return tmpString.Any(c => Char.IsDigit(c));
        }

        /// <summary>
        /// Returns one position per line that contains s, ignoring case: CoorX is the first index
        /// of s on that line and CoorY the line number, so a second occurrence on the same line is
        /// not reported. An empty s matches at X 0 on every line.
        /// </summary>
        private List<TwcTextRect> FindTextPositions(string[] str1, string s)
        {
            List<TwcTextRect> result = new List<TwcTextRect>();
            for (int i = 0; i < str1.Length; i++)
            {
                int coorX = str1[i].ToLower().IndexOf(s.ToLower());
                if (coorX >= 0)
                {
                    TwcTextRect twctextrect = new TwcTextRect();
                    twctextrect.CoorX = coorX;
                    twctextrect.CoorY = i;
                    result.Add(twctextrect);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the label phrases expected for a rule type, built from the string table; rule
        /// types with no branch return an empty list. For Exempt and ExemptAmount the
        /// special_relief rate is first read the same way as in LoadTaxRate and placed between
        /// fixed parts, and the third phrase is added only when the rate is whole, for example 18
        /// but not 16.5. For the TIN rule types most phrases end with appConfig.TinIdentifier.
        /// </summary>
        private List<string> GetSuggestedTexts(GuiRulesType guiRulesType)
        {
            List<string> ListRuleType = new List<string>();

            string selectedExvalue = string.Empty;
            bool isSpecialrelief = false;
            if (guiRulesType == GuiRulesType.Exempt || guiRulesType == GuiRulesType.ExemptAmount)
            {
                VFD.DBManager.ManageTaxTypeMaster tx = new VFD.DBManager.ManageTaxTypeMaster();
                long totalCount = 0;
                Dictionary<string, string> dic_param = null;
                List<TaxTypeMaster> result = tx.GetTaxList(out totalCount);
                // When GetTaxList reports a non-zero count or no special_relief entry exists, the
                // rate stays empty and the phrases have nothing between their fixed parts.
                if (totalCount == 0)
                {
                    if (result != null && result.Count > 0)
                    {
                        foreach (TaxTypeMaster tax in result)
                        {
                            if (tax.TaxType.ToLower() == "special_relief")
                            {
                                decimal taxValue = tax.TaxRate;
                                if ((taxValue % 1) != 0)
                                {
                                    selectedExvalue = taxValue.ToString();
                                    isSpecialrelief = true;
                                }
                                else
                                    selectedExvalue = ((int)taxValue).ToString();
                            }
                        }
                    }
                }
            }

            if (guiRulesType == GuiRulesType.SupplierDate)
            {
                ListRuleType.Add(StringTable.Get(-1049008437));
                ListRuleType.Add(StringTable.Get(-1049008419));
                ListRuleType.Add(StringTable.Get(-1049008337));
                ListRuleType.Add(StringTable.Get(-1049008335));
                ListRuleType.Add(StringTable.Get(-1049008384));
                ListRuleType.Add(StringTable.Get(-1049008354));
            }
            else if (guiRulesType == GuiRulesType.SupplierAddressTag)
            {
                ListRuleType.Add(StringTable.Get(-1049008278));
                ListRuleType.Add(StringTable.Get(-1049002639));
            }
            else if (guiRulesType == GuiRulesType.Exempt)
            {
                ListRuleType.Add(StringTable.Get(-1049008262));
                ListRuleType.Add(StringTable.Get(-1049008305) + selectedExvalue + StringTable.Get(-1048989757));
                if (!isSpecialrelief)
                    ListRuleType.Add(StringTable.Get(-1049008305) + selectedExvalue + StringTable.Get(-1049008293));
            }
            else if (guiRulesType == GuiRulesType.ExemptAmount)
            {
                ListRuleType.Add(StringTable.Get(-1049008300));
                ListRuleType.Add(StringTable.Get(-1049008224) + selectedExvalue + StringTable.Get(-1048989757));
                if (!isSpecialrelief)
                    ListRuleType.Add(StringTable.Get(-1049008224) + selectedExvalue + StringTable.Get(-1049008293));
            }
            else if (guiRulesType == GuiRulesType.SubTotalExcludingTax)
            {
                ListRuleType.Add(StringTable.Get(-1049008195));
                ListRuleType.Add(StringTable.Get(-1049008242));
                ListRuleType.Add(StringTable.Get(-1049008237));
            }
            else if (guiRulesType == GuiRulesType.CreditNoteNumber)
            {
                ListRuleType.Add(StringTable.Get(-1049008155));
                ListRuleType.Add(StringTable.Get(-1049008179));
                ListRuleType.Add(StringTable.Get(-1049008176));
                ListRuleType.Add(StringTable.Get(-1049009119));
                ListRuleType.Add(StringTable.Get(-1049009091));
            }
            else if (guiRulesType == GuiRulesType.ExemptTaxItem)
            {
                ListRuleType.Add(StringTable.Get(-1049009143));
                ListRuleType.Add(StringTable.Get(-1049009124));
                ListRuleType.Add(StringTable.Get(-1049009041));
                ListRuleType.Add(StringTable.Get(-1049009039));
                ListRuleType.Add(StringTable.Get(-1049009073));
                ListRuleType.Add(StringTable.Get(-1049009062));
                ListRuleType.Add(StringTable.Get(-1049008991));
                ListRuleType.Add(StringTable.Get(-1049008976));
                ListRuleType.Add(StringTable.Get(-1049009022));
            }
            else if (guiRulesType == GuiRulesType.SellerTinIdentificaion)
            {
                ListRuleType.Add(StringTable.Get(-1049002837) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049009001) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008923) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008897) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008951) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008935) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008942));
                ListRuleType.Add(StringTable.Get(-1049008859));
            }
            else if (guiRulesType == GuiRulesType.BuyerTinIdentifier)
            {
                ListRuleType.Add(StringTable.Get(-1049002568) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008845) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008882) + appConfig.TinIdentifier);
                ListRuleType.Add(StringTable.Get(-1049008872) + appConfig.TinIdentifier);
            }
            else if (guiRulesType == GuiRulesType.CreditNoteDate)
            {
                ListRuleType.Add(StringTable.Get(-1049008878));
                ListRuleType.Add(StringTable.Get(-1049008793));
                ListRuleType.Add(StringTable.Get(-1049008824));
                ListRuleType.Add(StringTable.Get(-1049008808));
                ListRuleType.Add(StringTable.Get(-1049008728));
                ListRuleType.Add(StringTable.Get(-1049008732));
            }
            return ListRuleType;
        }

        #endregion
    }
}
