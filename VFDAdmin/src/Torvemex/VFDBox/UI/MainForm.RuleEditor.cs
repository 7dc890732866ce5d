/*
 * Drives the rule editor of the main form: the user captures a label selection (primaryCapture)
 * and optionally a value selection (secondaryCapture), picks a rule type in ruleComboBox, and
 * CommitRule turns that into an InvoiceTagTableEntry in the model's tag table. ModelIdentifier and
 * Text rules are handled inside the form, while every other rule type goes through
 * Training.SaveToken, whose result ApplyTokenToTagTable writes into the table. The tag grid is
 * bound through bindingSource to modelInUse.Model.TagTableList, so adds, in-place replacements and
 * removals made through bindingSource change that list. Rows are loaded back into the editor or
 * deleted through the shared rowIndex field, which the grid handlers set first. The text of
 * btnHighlight doubles as a mode flag: SetEditorVisible sets it to cancelButtonText,
 * ShowEditorFields sets it to applyLabel, and OnConfirmClick branches on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Kernel;
using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;
using CandidateData = Torvemex.VFDBox.UI.MatchCandidate;

namespace Torvemex.VFDBox.UI
{
	public sealed partial class MainForm : BaseMap
	{
		/// <summary>
		/// Fills the rule-type label map in the order the rules are offered. AmountInclusive,
		/// ZNumber and TaxExempted are added only under their configuration conditions, and the
		/// extra tokens from the configuration come last. Dictionary.Add throws ArgumentException
		/// for a key that is already present, so an additional token that reuses a fixed rule type
		/// stops the fill at that point.
		/// </summary>
		private void FillRuleLabels(ref Dictionary<Torvemex.VFDBox.Common.Xml.GuiRulesType, string> labels)
		{
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.InvoiceNumber, StringTable.Get(-1049009297));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerIdentifier, StringTable.Get(-1049009293));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerPhone, StringTable.Get(-1049009319));
			// AmountInclusive is offered only when AmountMode is exactly 1; any other value leaves
			// it out.
			if (AmountMode == 1)
			{
				labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.AmountInclusive, StringTable.Get(-1049009235));
			}
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.Terminal, StringTable.Get(-1049009222));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.CashierName, StringTable.Get(-1049009255));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.PaymentTypes, StringTable.Get(-1049009257));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.BuyerName, StringTable.Get(-1049009160));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.BuyerTin, StringTable.Get(-1049009216));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerAddress, StringTable.Get(-1049010136));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.Reference, StringTable.Get(-1049010114));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.Branch, StringTable.Get(-1049010170));
			// ZNumber is offered only when appConfig.RANameShort equals the string from the table;
			// the == comparison is ordinal and case-sensitive.
			if (appConfig.RANameShort == StringTable.Get(-1048993821))
			{
				labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.ZNumber, StringTable.Get(-1049010080));
			}
			if (appConfig.AddTaxExemptedTokens)
			{
				labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxExempted, StringTable.Get(-1049010102));
			}
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.Text, StringTable.Get(-1049010096));
			labels.Add(Torvemex.VFDBox.Common.Xml.GuiRulesType.Notes, StringTable.Get(-1049009992));
			// Extra tokens come from Global.GetUITokens over the configuration's additional tokens
			// and are appended after all fixed labels.
			foreach (KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string> uIToken in Global.GetUITokens(appConfig.GetOtherAdditionalTokens()))
			{
				labels.Add(uIToken.Key, uIToken.Value);
			}
		}

		/// <summary>
		/// Shows the second editor row only for BuyerName and BuyerTin. Both rows are first made
		/// visible and the second is then hidden again when it is not needed, so a row hidden by an
		/// earlier selection comes back when the rule changes. With no selection the second row
		/// stays hidden.
		/// </summary>
		private void OnRuleChanged(object sender, EventArgs e)
		{
			object selectedItem = ruleComboBox.SelectedItem;
			bool showSecondRow = false;
			if (selectedItem != null)
			{
				// The combo's items are unboxed as KeyValuePair of rule type and label; an item of
				// any other type would throw InvalidCastException.
				KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string> keyValuePair = (KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string>)selectedItem;
				if (keyValuePair.Key == Torvemex.VFDBox.Common.Xml.GuiRulesType.BuyerName || keyValuePair.Key == Torvemex.VFDBox.Common.Xml.GuiRulesType.BuyerTin)
				{
					showSecondRow = true;
				}
			}
			foreach (Control control in editPanel.Controls)
			{
				// Rows are identified by editorLayout's row index for each control in editPanel;
				// controls in any other row keep their visibility.
				if (editorLayout.GetRow(control) == firstEditorRow || editorLayout.GetRow(control) == secondEditorRow)
				{
					control.Visible = true;
				}
			}
			if (!showSecondRow)
			{
				foreach (Control rowControl in editPanel.Controls)
				{
					if (editorLayout.GetRow(rowControl) == secondEditorRow)
					{
						rowControl.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// Shows or hides the highlight button and editor panel, then in both cases returns the
		/// editor to its idle state: btnHighlight reads cancelButtonText, which OnConfirmClick
		/// treats as a request to open the editor, the clear button and edit panel are hidden, and
		/// ResetEditor discards any capture.
		/// </summary>
		private void SetEditorVisible(bool show)
		{
			if (!show)
			{
				btnHighlight.Visible = false;
				editorPanel.Visible = false;
			}
			else
			{
				btnHighlight.Visible = true;
				editorPanel.Visible = true;
			}
			btnHighlight.Text = cancelButtonText;
			btnClearHighlight.Visible = false;
			editPanel.Visible = false;
			ResetEditor();
		}

		/// <summary>
		/// Returns the editor to a blank state: reloads the driver configuration and the tag
		/// dictionary, restores the capture-mode combo to its single CAPTURE_VALUE entry, empties
		/// the footer and payment boxes, hides the three payment boxes and drops both captures, so
		/// the next commit needs a fresh selection.
		/// </summary>
		private void ResetEditor()
		{
			LoadDriverConfig();
			InitializeTagDictionary();
			ResetCaptureModeCombo();
			footerTextBox1.Text = footerTextBox2.Text = string.Empty;
			paymentTextBox1.Text = paymentTextBox2.Text = (paymentTextBox3.Text = string.Empty);
			TextBox textBox = paymentTextBox1;
			bool visible;
			paymentTextBox2.Visible = (visible = (paymentTextBox3.Visible = false));
			textBox.Visible = visible;
			secondaryCapture = (primaryCapture = null);
		}

		/// <summary>
		/// Creates a new BindingSource over the model's TagTableList and attaches it to the grid,
		/// so Add, Insert and Remove on bindingSource edit that list directly; then greys rows
		/// whose rule type already appears in invoiceTagEntries. ApplyTokenToTagTable and
		/// AddTextTagToTable call it when bindingSource is still null.
		/// </summary>
		private void BindTagTable()
		{
			bindingSource = new BindingSource();
			listView.DataSource = bindingSource;
			bindingSource.DataSource = modelInUse.Model.TagTableList;
			MarkUsedRows();
		}

		/// <summary>
		/// On a right-click over a data row (RowIndex -1 is the header) selects that row, stores
		/// its index in rowIndex for the context-menu actions that read it, makes its second cell
		/// current and opens gridContextMenu.
		/// </summary>
		private void OnTagGridMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
			{
				listView.Rows[e.RowIndex].Selected = true;
				rowIndex = e.RowIndex;
				listView.CurrentCell = listView.Rows[e.RowIndex].Cells[1];
				gridContextMenu.Show(listView, e.Location);
				gridContextMenu.Show(Cursor.Position);
			}
		}

		/// <summary>
		/// Removes every grid row drawn in grey by MarkUsedRows. Indices are gathered from the
		/// bottom up, so removing them in list order never shifts a row still waiting to be
		/// removed: grey rows 1 and 3 are stored as [3, 1], and deleting row 3 first leaves row 1
		/// at index 1.
		/// </summary>
		public void RemoveGreyRows()
		{
			List<int> greyRows = new List<int>();
			for (int i = listView.Rows.Count - 1; i >= 0; i--)
			{
				if (listView.Rows[i].DefaultCellStyle.ForeColor == Color.Gray)
				{
					greyRows.Add(i);
				}
			}
			if (greyRows.Count > 0)
			{
				foreach (int index in greyRows)
				{
					listView.Rows.RemoveAt(index);
				}
			}
		}

		/// <summary>
		/// Greys each grid row whose value in the StringTable-named column equals the GuiRuleType
		/// of any entry in invoiceTagEntries. When invoiceTagEntries is empty nothing changes, and
		/// this method never turns a grey row back to another colour.
		/// </summary>
		public void MarkUsedRows()
		{
			if (invoiceTagEntries.Count > 0)
			{
				foreach (DataGridViewRow row in listView.Rows)
				{
					string left = row.Cells[StringTable.Get(-1049031682)].Value.ToString();
					foreach (InvoiceTagTableEntry uIConfigLayoutItem in invoiceTagEntries)
					{
						string guiRuleType = uIConfigLayoutItem.GuiRuleType;
						if (left == guiRuleType)
						{
							row.DefaultCellStyle.ForeColor = Color.Gray;
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns a token returned by Training.SaveToken into a tag-table entry for the rule
		/// selected in ruleComboBox. primaryCapture must be set and hold at least one rect, because
		/// the first rect receives the token's text and value coordinates. The first existing entry
		/// whose Type and Vat_type map back to the same rule is replaced at the same index;
		/// otherwise the entry is appended. Both paths return true, clear secondaryCapture and
		/// switch to the list tab.
		/// </summary>
		private bool ApplyTokenToTagTable(InvoiceTag token)
		{
			bool result = false;
			KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string> keyValuePair = (KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string>)ruleComboBox.SelectedItem;
			if (bindingSource == null)
			{
				BindTagTable();
			}
			// The rule type has to be set on primaryCapture before ResolveSearchMode runs, because
			// that method branches on it.
			primaryCapture.SetRuleType(keyValuePair.Key);
			ResolveSearchMode();
			InvoiceTagTableEntry invoiceTagTableEntry = new InvoiceTagTableEntry();
			invoiceTagTableEntry.RectItemList = new List<TwcRect>();
			foreach (TwcRect item in primaryCapture.GetRects())
			{
				invoiceTagTableEntry.RectItemList.Add(item);
			}
			invoiceTagTableEntry.Text = token.TokenText.Text;
			// Only the first rect takes the token's coordinates: ValueRect.CoorX gets CenterIndex,
			// CoorY gets YDistance and StartIndex gets the value's CorX; any further rects keep
			// what the capture gave them.
			invoiceTagTableEntry.RectItemList[0].TextRect.CoorX = token.TokenText.CorX;
			invoiceTagTableEntry.RectItemList[0].TextRect.CoorY = token.TokenText.CorY;
			invoiceTagTableEntry.RectItemList[0].ValueRect.ColumnNo = token.TokenValue.ColumnNumber;
			invoiceTagTableEntry.RectItemList[0].ValueRect.CoorX = token.TokenValue.CenterIndex;
			invoiceTagTableEntry.RectItemList[0].ValueRect.CoorY = token.TokenValue.YDistance;
			invoiceTagTableEntry.RectItemList[0].ValueRect.FilteredText = token.TokenValue.FilteredText;
			invoiceTagTableEntry.RectItemList[0].ValueRect.StartIndex = token.TokenValue.CorX;
			invoiceTagTableEntry.RectItemList[0].ValueRect.Text = token.TokenValue.Value;
			invoiceTagTableEntry.RectItemList[0].ValueRect.TextAlignment = (ValueTextAlign)token.TextAlignment;
			invoiceTagTableEntry.SearchType = CandidateData.ToSearchType(primaryCapture.GetSearchMode());
			invoiceTagTableEntry.Type = CandidateData.ToTagType(keyValuePair.Key);
			invoiceTagTableEntry.Vat_type = CandidateData.ToVatType(keyValuePair.Key);
			if (primaryCapture.GetRuleType() == Torvemex.VFDBox.Common.Xml.GuiRulesType.PaymentTypes)
			{
				// The three payment boxes are joined with the StringTable separator between each
				// pair. In edit mode ShowSelection fills the boxes back only when the stored value
				// contains ';' and splits into exactly three parts.
				invoiceTagTableEntry.Payment_Types = paymentTextBox1.Text + StringTable.Get(-1049010047) + paymentTextBox2.Text + StringTable.Get(-1049010047) + paymentTextBox3.Text;
			}
			for (int i = 0; i < modelInUse.Model.TagTableList.Count; i++)
			{
				primaryCapture.SetRuleType(keyValuePair.Key);
				if (CandidateData.ToRuleType(modelInUse.Model.TagTableList[i].Type, modelInUse.Model.TagTableList[i].Vat_type) == keyValuePair.Key)
				{
					// Remove followed by Insert at the same index keeps the replaced rule at its
					// position in the grid; the loop stops at the first matching entry.
					bindingSource.RemoveAt(i);
					bindingSource.Insert(i, invoiceTagTableEntry);
					result = true;
					break;
				}
			}
			// No entry maps to this rule type, so the new entry is added at the end of the list.
			if (!result)
			{
				bindingSource.Add(invoiceTagTableEntry);
				result = true;
			}
			secondaryCapture = null;
			mainTabs.SelectedTab = listTab;
			return result;
		}

		/// <summary>
		/// Same flow as ApplyTokenToTagTable for rules that need no Training pass; CommitRule uses
		/// it for Text. The entry takes the captured rects and primaryCapture's text unchanged,
		/// with no value coordinates written, then replaces the first entry of the same rule type
		/// or is appended. It needs a selected rule and a non-null primaryCapture.
		/// </summary>
		private bool AddTextTagToTable()
		{
			bool result = false;
			KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string> keyValuePair = (KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string>)ruleComboBox.SelectedItem;
			if (bindingSource == null)
			{
				BindTagTable();
			}
			primaryCapture.SetRuleType(keyValuePair.Key);
			ResolveSearchMode();
			InvoiceTagTableEntry invoiceTagTableEntry = new InvoiceTagTableEntry();
			invoiceTagTableEntry.RectItemList = new List<TwcRect>();
			foreach (TwcRect item in primaryCapture.GetRects())
			{
				invoiceTagTableEntry.RectItemList.Add(item);
			}
			invoiceTagTableEntry.Text = primaryCapture.GetText();
			invoiceTagTableEntry.SearchType = CandidateData.ToSearchType(primaryCapture.GetSearchMode());
			invoiceTagTableEntry.Type = CandidateData.ToTagType(keyValuePair.Key);
			invoiceTagTableEntry.Vat_type = CandidateData.ToVatType(keyValuePair.Key);
			if (primaryCapture.GetRuleType() == Torvemex.VFDBox.Common.Xml.GuiRulesType.PaymentTypes)
			{
				invoiceTagTableEntry.Payment_Types = paymentTextBox1.Text + StringTable.Get(-1049010047) + paymentTextBox2.Text + StringTable.Get(-1049010047) + paymentTextBox3.Text;
			}
			for (int i = 0; i < modelInUse.Model.TagTableList.Count; i++)
			{
				primaryCapture.SetRuleType(keyValuePair.Key);
				if (CandidateData.ToRuleType(modelInUse.Model.TagTableList[i].Type, modelInUse.Model.TagTableList[i].Vat_type) == keyValuePair.Key)
				{
					bindingSource.RemoveAt(i);
					bindingSource.Insert(i, invoiceTagTableEntry);
					result = true;
					break;
				}
			}
			if (!result)
			{
				bindingSource.Add(invoiceTagTableEntry);
				result = true;
			}
			secondaryCapture = null;
			mainTabs.SelectedTab = listTab;
			return result;
		}

		private void OnLoadRowClick(object sender, EventArgs e)
		{
			LoadRowIntoEditor();
		}

		/// <summary>
		/// Rebuilds a MatchCandidate from the tag-table entry at rowIndex, with its rects, text,
		/// payment types, search mode and the rule type mapped back from Type and Vat_type, and
		/// shows it in Edit mode. rowIndex is set by the grid handlers before this is called.
		/// </summary>
		private void LoadRowIntoEditor()
		{
			InvoiceTagTableEntry invoiceTagTableEntry = modelInUse.Model.TagTableList[rowIndex];
			CandidateData candidate = new CandidateData();
			candidate.SetRects(invoiceTagTableEntry.RectItemList);
			candidate.SetText(invoiceTagTableEntry.Text);
			candidate.SetPaymentTypes(invoiceTagTableEntry.Payment_Types);
			candidate.SetSearchMode(CandidateData.ToFindTarget(invoiceTagTableEntry.SearchType));
			candidate.SetRuleType(CandidateData.ToRuleType(invoiceTagTableEntry.Type, invoiceTagTableEntry.Vat_type));
			ShowSelection(candidate, SaveMode2.Edit);
			// RowStyles[4] is the fifth row of editorLayout; a height of 0 means it is collapsed,
			// so it is reopened to collapsedRowHeight for the loaded fields.
			if (editorLayout.RowStyles[4].Height == 0.0)
			{
				editorLayout.RowStyles[4].Height = collapsedRowHeight;
			}
		}

		private void OnDeleteRowClick(object sender, EventArgs e)
		{
			DeleteSelectedRow();
		}

		/// <summary>
		/// Deletes the tag-table entry at rowIndex once the user answers Yes to a prompt that names
		/// its GuiRuleType. Nothing happens when there is no model or list, or when rowIndex is not
		/// below the list's count. Removal goes through bindingSource, so the grid and the list
		/// change together.
		/// </summary>
		private void DeleteSelectedRow()
		{
			if (modelInUse != null && modelInUse.Model != null && modelInUse.Model.TagTableList != null && modelInUse.Model.TagTableList.Count > rowIndex)
			{
				string left = modelInUse.Model.TagTableList[rowIndex].GuiRuleType;
				if (ShowMessage(StringTable.Get(-1049010023) + left + StringTable.Get(-1049009931), DialogKind.YesNo) != DialogResult.Yes)
				{
					return;
				}
				bindingSource.Remove(modelInUse.Model.TagTableList[rowIndex]);
			}
		}

		/// <summary>
		/// Picks primaryCapture's search mode by precedence: amountFlagged, then dateFlagged, then
		/// captureSkipped, then the AtPosition anchor, then ModelIdentifier or Text rules, and last
		/// the first entry of rowRules matching three facts about the capture. Each earlier case
		/// returns at once. If no row rule matches, the mode already on primaryCapture is kept.
		/// </summary>
		private void ResolveSearchMode()
		{
			if (amountFlagged)
			{
				primaryCapture.SetSearchMode(FindTarget.REFERENCE_SEARCH);
				return;
			}
			if (dateFlagged)
			{
				primaryCapture.SetSearchMode(FindTarget.PREVIOUS_COLUMN);
				return;
			}
			if (captureSkipped)
			{
				primaryCapture.SetSearchMode(FindTarget.FIXED_LOCATION);
				return;
			}
			bool hasOffset = false;
			KeyValuePair<AnchorKind, string> selectedMode = GetSelectedCaptureMode();
			if (selectedMode.Key == AnchorKind.AtPosition)
			{
				primaryCapture.SetSearchMode(FindTarget.SEARCH_POSITION);
				return;
			}
			// Model identifier and free-text rules are matched on their text alone.
			if (primaryCapture.GetRuleType() == Torvemex.VFDBox.Common.Xml.GuiRulesType.ModelIdentifier || primaryCapture.GetRuleType() == Torvemex.VFDBox.Common.Xml.GuiRulesType.Text)
			{
				primaryCapture.SetSearchMode(FindTarget.SEARCH_TEXT_ONLY);
				return;
			}
			bool isNumeric = false;
			Torvemex.VFDBox.Common.Xml.GuiRulesType ruleType = primaryCapture.GetRuleType();
			// Only these amount-like rule types count as numeric for the row-rule lookup; every
			// other type is non-numeric.
			if (ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalAmount || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalExclusive || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalInclusive || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalTax || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.Discount || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.NetAmount || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.GrossAmount || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.ServiceCharge || ruleType == Torvemex.VFDBox.Common.Xml.GuiRulesType.Rounding)
			{
				isNumeric = true;
			}
			// A non-zero ValueRect.CoorY on the first rect counts as a value offset.
			if (primaryCapture.GetRects()[0].ValueRect.CoorY != 0)
			{
				hasOffset = true;
			}
			// guiRuleFlags gives the same-row flag for the rule type; CommitRule passes the same
			// flag to Training. For example, a TotalAmount capture with CoorY 0 and a true flag
			// takes its mode from the first row rule with no offset, same row and numeric.
			bool isSameRow = guiRuleFlags[primaryCapture.GetRuleType()];
			foreach (RowRule rowRule in rowRules)
			{
				if (rowRule.HasValueOffset() == hasOffset && rowRule.IsSameRow() == isSameRow && rowRule.IsNumeric() == isNumeric)
				{
					primaryCapture.SetSearchMode(rowRule.GetSearchMode());
					return;
				}
			}
		}

		/// <summary>
		/// Clears the current selection without leaving the editor: resets the tag dictionary and
		/// capture-mode combo, drops primaryCapture, empties the footer boxes and hides the payment
		/// boxes. Unlike ResetEditor it does not reload the driver configuration, clear
		/// secondaryCapture or empty the payment box texts.
		/// </summary>
		private void OnResetEditorClick(object sender, EventArgs e)
		{
			InitializeTagDictionary();
			ResetCaptureModeCombo();
			primaryCapture = null;
			isBusy = true;
			footerTextBox1.Text = string.Empty;
			footerTextBox2.Text = string.Empty;
			TextBox textBox = paymentTextBox1;
			bool visible;
			paymentTextBox2.Visible = (visible = (paymentTextBox3.Visible = false));
			textBox.Visible = visible;
		}

		private void OnTagGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells report -1 for the row or the column and are ignored. The clicked
			// column's Name decides whether the row is deleted or loaded into the editor; rowIndex
			// is stored first because both actions read it.
			if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
			{
				if (listView.Columns[e.ColumnIndex].Name == deleteColumnName)
				{
					rowIndex = e.RowIndex;
					DeleteSelectedRow();
					return;
				}
				if (listView.Columns[e.ColumnIndex].Name == editColumnName)
				{
					rowIndex = e.RowIndex;
					LoadRowIntoEditor();
				}
			}
		}

		/// <summary>
		/// Shows a selection in the editor and stores it in the capture field that matches the
		/// purpose. Primary replaces primaryCapture and discards any value capture, so a new label
		/// selection always needs a new value selection. Secondary stores the value capture with
		/// its text trimmed. Edit, used by LoadRowIntoEditor, makes the candidate primaryCapture,
		/// fills the text boxes, rule combo, anchor combo and payment boxes from it, and opens the
		/// editor fields.
		/// </summary>
		private void ShowSelection(CandidateData tokenRath, SaveMode2 pPurpose)
		{
			if (pPurpose == SaveMode2.Primary)
			{
				primaryCapture = new CandidateData();
				primaryCapture = tokenRath;
				footerTextBox1.Text = primaryCapture.GetText();
				secondaryCapture = null;
				footerTextBox2.Text = string.Empty;
			}
			else if (pPurpose == SaveMode2.Secondary)
			{
				secondaryCapture = new CandidateData();
				secondaryCapture = tokenRath;
				if (secondaryCapture != null && !string.IsNullOrWhiteSpace(secondaryCapture.GetText()))
				{
					secondaryCapture.SetText(secondaryCapture.GetText().Trim());
				}
				footerTextBox2.Text = secondaryCapture.GetText();
			}
			else if (pPurpose == SaveMode2.Edit)
			{
				primaryCapture = tokenRath;
				footerTextBox1.Text = tokenRath.GetText();
				if (tokenRath.GetRects() != null && tokenRath.GetRects().Count > 0 && tokenRath.GetRects()[0].ValueRect != null)
				{
					// In edit mode the second box shows the value text stored on the first rect,
					// not a secondary capture.
					footerTextBox2.Text = tokenRath.GetRects()[0].ValueRect.Text;
				}
				ruleComboBox.SelectedValue = tokenRath.GetRuleType();
				// Only SEARCH_POSITION maps back to AtPosition; every other search mode is shown
				// as CAPTURE_VALUE.
				if (tokenRath.GetSearchMode() == FindTarget.SEARCH_POSITION)
				{
					anchorCombo.SelectedValue = AnchorKind.AtPosition;
				}
				else
				{
					anchorCombo.SelectedValue = AnchorKind.CAPTURE_VALUE;
				}
				// For example 'A;B;C' fills all three payment boxes, while 'A;B' or text without
				// ';' leaves them as they were.
				if (!string.IsNullOrWhiteSpace(tokenRath.GetPaymentTypes()) && tokenRath.GetPaymentTypes().Contains(";"))
				{
					string[] array = primaryCapture.GetPaymentTypes().Split(';');
					if (array.Length == 3)
					{
						paymentTextBox1.Text = array[0];
						paymentTextBox2.Text = array[1];
						paymentTextBox3.Text = array[2];
					}
				}
				ShowEditorFields();
			}
		}

		/// <summary>
		/// Opens the edit panel and clear button and switches btnHighlight's text to applyLabel, so
		/// the next OnConfirmClick takes the validate-and-apply path.
		/// </summary>
		private void ShowEditorFields()
		{
			editPanel.Visible = true;
			btnClearHighlight.Visible = true;
			btnHighlight.Text = applyLabel;
			isBusy = true;
		}

		/// <summary>
		/// btnHighlight's text is the mode flag. When it reads cancelButtonText, the click opens an
		/// empty editor and expands the fifth layout row; ShowEditorFields runs before ResetEditor,
		/// which leaves the button text at applyLabel. Otherwise the rule is validated and applied,
		/// and on success the editor is cleared and the StringTable-named tab page is shown.
		/// </summary>
		private void OnConfirmClick(object sender, EventArgs e)
		{
			isBusy = true;
			if (btnHighlight.Text == cancelButtonText)
			{
				ShowEditorFields();
				ResetEditor();
				editorLayout.RowStyles[4].Height = collapsedRowHeight;
			}
			else if (ValidateAndApplyRule(true))
			{
				ResetEditor();
				mainTabs.TabPages[StringTable.Get(-1049005726)].Show();
			}
		}

		/// <summary>
		/// Returns a model from LoadModelList(isLoading) whose rendered text contains the given
		/// text, skipping any model whose file name without extension matches the open model's
		/// existing file. The loop does not stop at a hit, so when several models contain the text
		/// the last one in the list is returned; null means none does. CommitRule uses this to
		/// refuse a ModelIdentifier text already present in another model.
		/// </summary>
		private Model FindModelContaining(string fileName)
		{
			Model result = null;
			List<Model> list = LoadModelList(isLoading);
			if (list != null && list.Count > 0)
			{
				foreach (Model item in list)
				{
					if (modelInUse != null && !string.IsNullOrWhiteSpace(modelInUse.Filename) && File.Exists(modelInUse.Filename) && Path.GetFileNameWithoutExtension(modelInUse.Filename) == Path.GetFileNameWithoutExtension(item.ModelFileName))
					{
						continue;
					}
					// String.IndexOf(string) compares with the current culture and is
					// case-sensitive.
					if (item.Twc.RenderedText.IndexOf(fileName) >= 0)
					{
						result = item;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Commits the selected rule for the current capture. A ModelIdentifier is refused when
		/// another model already contains its text; otherwise it is set to text-only or position
		/// search and shown as the primary selection, with no change to the tag table. A Text rule
		/// needs IsTextInRow and goes through AddTextTagToTable. Any other rule becomes token tags
		/// for Training.SaveToken, and only a non-null tag with error code 0 reaches the table.
		/// show controls only whether the refusal messages appear.
		/// </summary>
		private bool CommitRule(bool show)
		{
			bool committed = false;
			object selectedItem = ruleComboBox.SelectedItem;
			KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string> keyValuePair = default(KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string>);
			// Both combo selections are unboxed here, so a rule and an anchor must be selected;
			// unboxing a null selection throws.
			keyValuePair = (KeyValuePair<Torvemex.VFDBox.Common.Xml.GuiRulesType, string>)selectedItem;
			KeyValuePair<AnchorKind, string> selectedMode = default(KeyValuePair<AnchorKind, string>);
			selectedMode = (KeyValuePair<AnchorKind, string>)anchorCombo.SelectedItem;
			if (keyValuePair.Key == Torvemex.VFDBox.Common.Xml.GuiRulesType.ModelIdentifier)
			{
				Model model = FindModelContaining(primaryCapture.GetText());
				if (model != null)
				{
					if (show)
					{
						MessageBoxHelper.ShowMessage(customText07.Name + Path.GetFileNameWithoutExtension(model.ModelFileName) + customText08.Name, MessageSeverity.OK);
					}
					return false;
				}
				primaryCapture.SetRuleType(Torvemex.VFDBox.Common.Xml.GuiRulesType.ModelIdentifier);
				primaryCapture.SetSearchMode(FindTarget.SEARCH_TEXT_ONLY);
				// The anchor choice overrides the text-only mode set just above.
				if (selectedMode.Key == AnchorKind.AtPosition)
				{
					primaryCapture.SetSearchMode(FindTarget.SEARCH_POSITION);
				}
				ShowSelection(primaryCapture, SaveMode2.Primary);
				return true;
			}
			if (keyValuePair.Key == Torvemex.VFDBox.Common.Xml.GuiRulesType.Text)
			{
				if (!IsTextInRow())
				{
					if (show)
					{
						MessageBoxHelper.ShowMessage(customText09.Name, MessageSeverity.OK);
					}
					return false;
				}
				primaryCapture.SetRuleType(Torvemex.VFDBox.Common.Xml.GuiRulesType.Text);
				primaryCapture.SetSearchMode(FindTarget.SEARCH_TEXT_ONLY);
				committed = AddTextTagToTable();
				return committed;
			}
			string[] tINFormats = Global.GetTINFormats();
			BuildCurrencyDetails();
			// The form's rule enum is converted to the Kernel enum that Training expects;
			// MapRuleType's fallback applies to types without a case.
			Torvemex.VFDBox.Kernel.GuiRulesType ruleType = MapRuleType((Torvemex.VFDBox.Common.Xml.GuiRulesType)ruleComboBox.SelectedValue);
			BuildTokenTags();
			bool isSameRow = guiRuleFlags[(Torvemex.VFDBox.Common.Xml.GuiRulesType)ruleComboBox.SelectedValue];
			Training training = new Training(modelInUse.Model.Twc.RenderedText, tINFormats, driverFileConfig.Config.DateFormat, currencies, driverFileConfig.Config.AmountFormat, driverFileConfig.Config.CharToIgnore, driverFileConfig.Config.DecimalSymbol, ShowAdvanced, allowBlankTokens);
			List<string> patternsSuggestion = new List<string>();
			long errorCode;
			// SaveToken reports failure through a null tag or a non-zero errorCode, and either one
			// leaves committed false.
			InvoiceTag invoiceTag = training.SaveToken(primaryToken, endTag, ruleType, isSameRow, out errorCode, out patternsSuggestion);
			if (invoiceTag != null && errorCode == 0L)
			{
				ApplyTokenToTagTable(invoiceTag);
				committed = true;
			}
			return committed;
		}

		/// <summary>
		/// Converts the form's rule type to the Kernel rule type of the same name. Types without a
		/// case, such as Terminal, CashierName, PaymentTypes, BuyerName or Notes, come back as
		/// ModelIdentifier, the initial value of result.
		/// </summary>
		private Torvemex.VFDBox.Kernel.GuiRulesType MapRuleType(Torvemex.VFDBox.Common.Xml.GuiRulesType uIRule)
		{
			Torvemex.VFDBox.Kernel.GuiRulesType result = Torvemex.VFDBox.Kernel.GuiRulesType.ModelIdentifier;
			switch (uIRule)
			{
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.ModelIdentifier:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.ModelIdentifier;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Header:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Header;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.AmountInclusive:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.AmountInclusive;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.PaymentMethod:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.PaymentMethod;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Text:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Text;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalAmount:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TotalAmount;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalExclusive:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TotalExclusive;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalInclusive:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TotalInclusive;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.GrossAmount:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.GrossAmount;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.ServiceCharge:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.ServiceCharge;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Rounding:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Rounding;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TotalTax:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TotalTax;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Discount:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Discount;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.NetAmount:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.NetAmount;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Quantity:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Quantity;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Reference:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Reference;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.ExchangeRate:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.ExchangeRate;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Currency:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Currency;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.InvoiceDate:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.InvoiceDate;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.InvoiceTime:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.InvoiceTime;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerName:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.CustomerName;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerTin:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.CustomerTin;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerVrn:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.CustomerVrn;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerMobile:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.CustomerMobile;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerIdType:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.CustomerIdType;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerId:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.CustomerId;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxRateA:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxRateA;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxRateB:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxRateB;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxRateC:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxRateC;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxRateD:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxRateD;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxRateE:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxRateE;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxAmountA:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxAmountA;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxAmountB:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxAmountB;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxAmountC:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxAmountC;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.CustomerIdentifier:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.CustomerIdentifier;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.InvoiceNumber:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.InvoiceNumber;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.ReceiptNumber:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.ReceiptNumber;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.Footer:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.Footer;
				break;
			case Torvemex.VFDBox.Common.Xml.GuiRulesType.TaxExempted:
				result = Torvemex.VFDBox.Kernel.GuiRulesType.TaxExempted;
				break;
			}
			return result;
		}

		/// <summary>
		/// Builds the token tags read by Training.SaveToken: primaryToken from primaryCapture and
		/// endTag from secondaryCapture. Each tag holds the selection text and one WordRect per
		/// rect with its text coordinates, graphic position and width, text and page. When
		/// primaryCapture is null, primaryToken keeps its earlier value; when secondaryCapture is
		/// null, endTag is set to null so that no value selection is passed.
		/// </summary>
		private void BuildTokenTags()
		{
			if (primaryCapture != null)
			{
				primaryToken = new TokenTag();
				primaryToken.SelectedText = primaryCapture.GetText();
				primaryToken.RectList = new List<WordRect>();
				foreach (TwcRect item in primaryCapture.GetRects())
				{
					WordRect wordRect = new WordRect();
					wordRect.CorX = item.TextRect.CoorX;
					wordRect.CorY = item.TextRect.CoorY;
					wordRect.GraphicsWidth = item.GraphicRect.Width;
					wordRect.GraphicsX = item.GraphicRect.CoorX;
					wordRect.GraphicsY = item.GraphicRect.CoorY;
					wordRect.Text = item.Text;
					wordRect.Page = item.Page;
					primaryToken.RectList.Add(wordRect);
				}
			}
			if (secondaryCapture == null)
			{
				endTag = null;
				return;
			}
			endTag = new TokenTag();
			endTag.SelectedText = secondaryCapture.GetText();
			endTag.RectList = new List<WordRect>();
			foreach (TwcRect valueItem in secondaryCapture.GetRects())
			{
				WordRect valueWord = new WordRect();
				valueWord.CorX = valueItem.TextRect.CoorX;
				valueWord.CorY = valueItem.TextRect.CoorY;
				valueWord.GraphicsWidth = valueItem.GraphicRect.Width;
				valueWord.GraphicsX = valueItem.GraphicRect.CoorX;
				valueWord.GraphicsY = valueItem.GraphicRect.CoorY;
				valueWord.Text = valueItem.Text;
				valueWord.Page = valueItem.Page;
				endTag.RectList.Add(valueWord);
			}
		}
	}
}
