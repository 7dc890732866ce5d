/*
 * Pulls field values out of the rendered invoice text in RenderedText by several routes.
 * CaptureValue finds a template label and reads the value at a row and column offset from it.
 * CaptureManualValue scans the text between two anchor labels for words that fit date or TIN
 * formats and keeps the one at a given index. TryFormatDate slides a window of lines until one
 * parses as a multi-line date. GetPaymentIdentifiers turns comma-separated model settings into
 * per-mode token lists, and GetPaymentDetails feeds each token through the label search by
 * overwriting the entry's Text. GetSaleType checks identifier tokens in a fixed priority order,
 * and GetRelativeItems walks rows of iz from the table start down to the EndTable marker, building
 * items as it goes.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common.Xml;


using System.Text.RegularExpressions;

using Document = BitMiracle.Docotic.Pdf.PdfDocument;

using System.Globalization;
#endregion

namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        #region Private Operations
        /// <summary>
        ///  This operation will retrieve the date from given text
        /// </summary>
        /// <param name="token">Date format</param>
        /// <param name="pattern">Text which contains the date</param>
        /// <param name="outdate"> out date value</param>
        /// <returns></returns>
        private static bool TryFormatDate(string token, string pattern, out string outdate)
        {
            // Returns true at the first window of consecutive lines that parses with the format.
            // When no window parses, outdate stays empty and the result is false.
            bool flgSuccess = false;
            outdate = string.Empty;
            // Only CRLF splits lines here, so text that uses bare LF stays as one line and can
            // match only a one-line format.
            string[] lines = pattern.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // A token may hold several format lines. Its non-empty lines set the window height,
            // and fmt rejoins them, so blank lines inside the token are dropped from the format
            // used for parsing.
            string[] fmts = token.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string fmt = string.Join("\r\n", fmts);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = string.Empty;
                // Stops once fewer than fmts.Length lines remain from i. Example: 5 lines and a
                // 2-line format try start rows 0 to 3, and i = 4 breaks because 4 > 5 - 2.
                if (i > lines.Length - fmts.Length)
                {
                    break;
                }

                // Builds the window by appending CRLF after every line, which matches the
                // CRLF-joined fmt.
                for (int j = i; j < i + fmts.Length; j++)
                {
                    line += lines[j];
                    line += "\r\n";
                }

                // Trim removes the trailing CRLF added by the loop, plus any leading or trailing
                // spaces of the window.
                line = line.Trim();

                // A new Validation is built for every window, and its
                // ParseDateAccordingToFormatTmp alone decides whether the window counts as a date.
                Validation rForm = new Validation(true,string.Empty);
                DateTime dateResult;
                if (rForm.ParseDateAccordingToFormatTmp(line, fmt, out dateResult))
                {
                    flgSuccess = true;
                    // The result is written back with the full token, not fmt, in the invariant
                    // culture. Whatever the window looked like, the output follows the template's
                    // format.
                    outdate = dateResult.ToString(token, CultureInfo.InvariantCulture);
                    break;
                }

            }
            return flgSuccess;
        }

        /// <summary>
        ///  This operation will fetch the value from the rendered text based on token location
        ///  which we getting from a dictionary (Invoice template file)
        /// </summary>
        /// <param name="obj_invoice_tag_table_entry">(Invoice template file dictionary value)</param>
        /// <param name="CapturedString"> captured data</param>
        /// <param name="Exists"> tag exist</param>
        /// <param name="Valid"> validation flag</param>
        /// <returns></returns>
        private bool CaptureValue(InvoiceTagTableEntry obj_invoice_tag_table_entry, out string CapturedString, out bool Exists, out bool Valid, out bool flagToRemoveHeader, out bool flgContainsMultiplevalues)
        {
            // Every out flag starts false, so each early return reports the value as absent and
            // invalid. flagToRemoveHeader and flgContainsMultiplevalues are never set anywhere
            // else, so they always come back false.
            bool Match = false;
            flgContainsMultiplevalues = flagToRemoveHeader = Valid = Exists = false;
            CapturedString = string.Empty;
            bool Captured = false;
            // Defaults to RIGHT, then takes the template's value alignment once the label is
            // located.
            TextAlign ob_TextAlign = TextAlign.RIGHT;

            bool IsMatched;
            string SearchResult = ((SearchItem)obj_invoice_tag_table_entry).Text;

            // The pattern from GetSearchPattern is matched against the whole rendered text, not
            // line by line.
            Regex regex = new Regex(GetTagRegexPattern(SearchResult, true));
            string[] Lines = GetRenderedTextLines();
            Match match = regex.Match(RenderedText);

            IsMatched = match.Success;

            //ApplyTagCountermeasure (SearchType ==InvoiceSearch):
            if (!IsMatched)
            {
                // This is a second chance when the regex fails: Identifier with the
                // "InvoiceSearch" type may still report a match. A null result leaves IsMatched
                // false.
                CounterMeasureResult rect = ApplyTagCountermeasure(((SearchItem)obj_invoice_tag_table_entry).Text, "InvoiceSearch");

                if (rect != null)
                {
                    IsMatched = rect.IsMatched;
                }
            }

            if (IsMatched)
            {
                // A match in the text does not guarantee the label can be placed in the line
                // array. A null position returns false with Exists false.
                TokenPosition position = GetTokenLocationInRenderedText(Lines, ((SearchItem)obj_invoice_tag_table_entry).Text);
                if (position == null)
                {
                    Exists = false;
                    Valid = false;
                    Match = false;
                    return Match;
                }
                Exists = true;
                // Only the first rect item of the entry is used. The value row is the label's row
                // plus ValueRect's CoorY, so a label on row 4 with CoorY 1 reads row 5.
                ob_TextAlign = (TextAlign)((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].ValueRect.TextAlignment;

                //capture string line
                string CaptureLine = Lines[position.Y + ((TwcPoint)((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].ValueRect).CoorY];

                //X position where we have to get the value
                int CaptureStr = position.X;
                ////get the X coordinates where we have to fetch the value
                if (((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].ValueRect.StartIndex >
                    ((TwcPoint)((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].TextRect).CoorX)
                {
                    // The value column is the label column, plus (ValueRect.StartIndex -
                    // TextRect.CoorX), plus ValueRect.CoorX. Example: label at X 10, StartIndex
                    // 30, TextRect.CoorX 5 and ValueRect.CoorX 2 read from column 10 + 25 + 2 =
                    // 37.
                    CaptureStr += ((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].ValueRect.StartIndex - ((TwcPoint)((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].TextRect).CoorX;
                }
                else if (((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].ValueRect.StartIndex
                    < ((TwcPoint)((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].TextRect).CoorX)
                {
                    // This adds the same difference, which is negative here and moves the column
                    // left. Example: StartIndex 3 and CoorX 8 shift it by -5. When the two are
                    // equal, neither branch changes the column.
                    CaptureStr += ((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].ValueRect.StartIndex -
                        ((TwcPoint)((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].TextRect).CoorX;
                }
                CaptureStr += ((TwcPoint)((SearchItem)obj_invoice_tag_table_entry).RectItemList[0].ValueRect).CoorX;
                //get the string from that X position of line
                string CaptureString = string.Empty;
                // Captured_Array_Data_TextAlign reads the text at that column of the line
                // according to the alignment. Its result becomes both Valid and the return value.
                Captured = FindWordAtParticularIndex(CaptureLine, (int)CaptureStr, ob_TextAlign,
                         out CaptureString, true);
                Valid = Captured;

                #region Remove Currency Symbol

                // When iq is set and the captured value starts with exactly that one character,
                // only that first character is cut off.
                if (!string.IsNullOrEmpty(iq) && !string.IsNullOrEmpty(CaptureString))
                {
                    if (iq == CaptureString[0].ToString())
                    {
                        CaptureString = CaptureString.Substring(1);
                    }
                }
                #endregion
                // The value is published even when Captured is false, so callers must check the
                // return value or Valid before trusting it.
                CapturedString = CaptureString;
                return Captured;
            }
            else
            {
                // When the label is never matched, SearchInvoiceDate on the entry Type can still
                // mark it as present and valid. It then returns true with CapturedString left
                // empty.
                if (IsAdornmentTag(obj_invoice_tag_table_entry.Type))
                {
                    Exists = true;
                    Valid = true;
                    Captured = true;
                    return Captured;
                }
                else
                {
                    Exists = false;
                    Valid = false;
                    Captured = false;
                    return Captured;
                }
            }
        }
        /// <summary>
        /// Collects every word (or run of 2 or 3 words) in the text that starts at the start anchor
        /// and fits one of the formats, then keeps the match at indexGiven. It returns false with
        /// dataToSave empty when the start token is not found or there are too few matches.
        /// </summary>
        private bool CaptureManualValue(InvoiceTagTableEntry obj_invoice_tag_table_entry, string[] arrstrSaleDataWithDelimiters, List<InvoiceTagTableEntry> lstTagTableInvoiceDate, string strdate, out string dataToSave)
        {
            bool flgManualyDateCaptured = false;
            dataToSave = string.Empty;
            // Looks up anchor entries for the start (true) and the end (false) of the search span
            // among the date entries.
            InvoiceTagTableEntry objAnchorDateLstart = FindNearestEntry(obj_invoice_tag_table_entry, lstTagTableInvoiceDate, true);
            InvoiceTagTableEntry objAnchorDateEnd = FindNearestEntry(obj_invoice_tag_table_entry, lstTagTableInvoiceDate, false);
            int indexGiven = 0;
            // GetDateIndex gives a zero-based position into the collected matches, which is
            // compared with their Count at the end.
            TryMatchBetweenEntries(objAnchorDateLstart, obj_invoice_tag_table_entry, lstTagTableInvoiceDate, strdate, arrstrSaleDataWithDelimiters, out indexGiven);

            string firstToken;
            // Each CR and LF becomes one space, so character offsets stay the same as in
            // RenderedText while the text loses its line breaks. Because of that, the splits below
            // yield a single entry unless the text is empty.
            String text12 = RenderedText.Replace('\r', ' ').Replace('\n', ' ');
            string[] pList = text12.Split(new string[] { "\r\n", "\n" },
                                           StringSplitOptions.RemoveEmptyEntries);
            if (objAnchorDateLstart != null)
            {
                firstToken = ((SearchItem)objAnchorDateLstart).Text;
            }
            else
            {
                // Without a start anchor, the search starts from the first entry of pList.
                firstToken = pList[0];
            }



            int CaptureStr;
            // IsTokenFound reports where the token sits, and the span to scan starts at that
            // offset in text12.
            bool TokenExists = IsTokenFound(firstToken, false, out CaptureStr);

            List<string> lstManualyCaptureddate = new List<string>();
            if (TokenExists)
            {
                // The span keeps the anchor text itself, and TrimStart drops only leading
                // whitespace.
                string LineExtracted = text12.Substring(CaptureStr);
                LineExtracted = LineExtracted.TrimStart();
                string[] words;
                bool flg2eDiteDate;
                int count;

                if (objAnchorDateEnd != null)
                {
                    int CaptureStr2 = 0;
                    if (!string.IsNullOrWhiteSpace((((SearchItem)objAnchorDateEnd).Text)))
                    {
                        if (IsTokenFound((((SearchItem)objAnchorDateEnd).Text), false, out CaptureStr2))
                        {
                            // Cuts the span just after the end anchor's text, so the end label
                            // stays in the span.
                            if (LineExtracted.IndexOf((((SearchItem)objAnchorDateEnd).Text)) >= 0)
                            {
                                LineExtracted = LineExtracted.Substring(0, LineExtracted.IndexOf((((SearchItem)objAnchorDateEnd).Text)) + ((((SearchItem)objAnchorDateEnd).Text)).Length);
                            }
                        }
                    }
                    else if (LineExtracted.Length != 0)
                    {
                        // An end anchor with blank text, or none at all (230), leaves the span
                        // running to the end of the text, minus its last character.
                        LineExtracted = LineExtracted.Substring(0, LineExtracted.Length - 1);
                    }
                }
                else if (LineExtracted.Length != 0)
                {
                    LineExtracted = LineExtracted.Substring(0, LineExtracted.Length - 1);
                }

                #region Find Line Where Data is Present row wise
                // RemoveEmptyEntries keeps every word non-empty, so the sWord[0] and TimeData[0]
                // reads below always have a character.
                words = LineExtracted.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                flg2eDiteDate = false;
                count = words.Count();
                // Matches are gathered format by format, then word by word, so indexGiven counts
                // across formats. Example: formats A and B, with two words fitting A and one
                // fitting B, gives index 2 to B's match.
                foreach (string sEach in arrstrSaleDataWithDelimiters)
                {
                    // For DateProfile entries, a format that contains a space spans several words.
                    // The flag is set again for each format.
                    flg2eDiteDate = false;
                    if (obj_invoice_tag_table_entry.GuiRuleType == "DateProfile")
                    {
                        if (sEach.Contains(' '))
                        {
                            flg2eDiteDate = true;
                        }
                    }
                    int iterPosition = 0;
                    foreach (string sWord in words)
                    {
                        // sdateWord is the word without a leading iq character. It is used only on
                        // the single-word paths, while the windows below strip iq from their own
                        // joined text.
                        string sdateWord = sWord;
                        if (!string.IsNullOrEmpty(iq))
                        {
                            if (sWord[0].ToString() == iq)
                            {
                                sdateWord = sWord.Substring(1);
                            }
                        }

                        #region if it is not the Date 

                        if (obj_invoice_tag_table_entry.GuiRuleType != "DateProfile")
                        {
                            // Fields that are not dates are checked with Common.ValidateTIN
                            // against this one format only.
                            if (Common.ValidateTIN(new string[] { sEach }, sdateWord.Trim()))
                            {
                                lstManualyCaptureddate.Add(sdateWord.Trim());
                            }
                        }
                        #endregion

                        #region IF it is the Date 
                        else
                        {
                            DateTime retParsed12;

                            #region variable Delimiter in date should not be return
                            if (flg2eDiteDate)
                            {
                                //If it contains Time Also
                                if (sEach.ToCharArray().Count(c => c == ':') == 2)
                                {
                                    string TimeData = string.Empty;
                                    // Stops once no three-word window remains. Example: count 5
                                    // tries windows at positions 0 to 2 and breaks at 3. The break
                                    // leaves only the word loop, and the next format still runs.
                                    if (iterPosition >= count - 2)
                                    {
                                        break;
                                    }
                                    if (count >= 3)
                                    {
                                        // With exactly three words, the window is the whole list,
                                        // and only position 0 is tried before the break.
                                        if (count == 3)
                                        {
                                            TimeData = string.Join("\r\n", words);
                                        }
                                        else
                                        {
                                            // The three words starting at the current position are
                                            // joined by CRLF to form the window.
                                            TimeData = string.Join("\r\n", words[iterPosition], words[iterPosition + 1], words[iterPosition + 2]);
                                        }
                                        if (!string.IsNullOrEmpty(iq))
                                        {
                                            if (TimeData[0].ToString() == iq)
                                            {
                                                TimeData = TimeData.Substring(1);
                                            }
                                        }
                                        if (Common.ParseDateAccordingToFormat(TimeData.Trim(), sEach, out retParsed12))
                                        {
                                            lstManualyCaptureddate.Add(TimeData.Trim());
                                        }
                                    }
                                }
                                //If it contains only date (no time)
                                else
                                {
                                    // A date with no time uses two-word windows. Example: count 4
                                    // tries positions 0 to 2 and breaks at 3.
                                    if (iterPosition >= count - 1)
                                    {
                                        break;
                                    }
                                    string datedata = string.Empty;
                                    // With exactly two words, the window is the whole list joined
                                    // by CRLF.
                                    if (count == 2)
                                    {
                                        datedata = string.Join("\r\n", words);
                                    }
                                    else
                                    {
                                        datedata = string.Join("\r\n", words[iterPosition], words[iterPosition + 1]);
                                    }
                                    if (!string.IsNullOrEmpty(iq))
                                    {
                                        if (datedata[0].ToString() == iq)
                                        {
                                            datedata = datedata.Substring(1);
                                        }
                                    }
                                    // Keeps the trimmed two-word window when it parses with the
                                    // format.
                                    if (Common.ParseDateAccordingToFormat(datedata.Trim(), sEach, out retParsed12))
                                    {
                                        lstManualyCaptureddate.Add(datedata.Trim());
                                    }
                                }
                            }
                            #endregion

                            #region If Date Format is one String

                            else
                            {
                                // A format without a space is tried against each single word,
                                // after iq has been stripped.
                                if (Common.ParseDateAccordingToFormat(sdateWord.Trim(), sEach, out retParsed12))
                                {
                                    lstManualyCaptureddate.Add(sdateWord.Trim());
                                }
                            }
                            #endregion
                        }
                        #endregion
                        // iterPosition counts the words visited for this format, and the window
                        // starts are taken from it.
                        iterPosition++;
                    }
                }

                #endregion

                // An index at or past the number of matches leaves dataToSave empty and returns
                // false.
                if (indexGiven < lstManualyCaptureddate.Count)
                {
                    dataToSave = lstManualyCaptureddate[indexGiven];
                    flgManualyDateCaptured = true;
                }

            }
            return flgManualyDateCaptured;
        }

        /// <summary>
        /// This operation finds the payment identifiers from the model
        /// </summary>
        /// <param name="AppliedModel"></param>
        /// <returns></returns>
        public List<PaymentIdentifier> GetPaymentIdentifiers(Model AppliedModel)
        {
            // Builds one PaymentIdentifier for each payment mode the model configures. Unset modes
            // are skipped.
            PaymentIdentifier objPaymentIdentifier = null;
            List<PaymentIdentifier> objlstPaymentIdentifier = new List<PaymentIdentifier>();
            //Get CASH payment identifier
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMCash))
            {
                //Take temp variable
                objPaymentIdentifier = new PaymentIdentifier();
                //split json of comma
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMCash.Split(',');
                //set enum
                objPaymentIdentifier.PayMode = PayMode.CASH;
                //Add to list
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            // The remaining modes follow the same pattern. The order of these checks fixes the
            // order in which GetPaymentDetails searches and records payments. Split(',') keeps
            // empty pieces and surrounding spaces, so callers trim each token.
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMCheque))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMCheque.Split(',');
                objPaymentIdentifier.PayMode = PayMode.CHEQUE;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMCreditCard))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMCreditCard.Split(',');
                objPaymentIdentifier.PayMode = PayMode.CREDIT_CARD;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMEWallets))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMEWallets.Split(',');
                objPaymentIdentifier.PayMode = PayMode.EWALLETS;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMLoyaltyPoints))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMLoyaltyPoints.Split(',');
                objPaymentIdentifier.PayMode = PayMode.LOYALTY_POINTS;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMMobileMoney))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMMobileMoney.Split(',');
                objPaymentIdentifier.PayMode = PayMode.MOBILE_MONEY;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMOthers))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMOthers.Split(',');
                objPaymentIdentifier.PayMode = PayMode.OTHERS;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMPromotions))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMPromotions.Split(',');
                objPaymentIdentifier.PayMode = PayMode.PROMOTIONS;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMVouchers))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMVouchers.Split(',');
                objPaymentIdentifier.PayMode = PayMode.VOUCHERS;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMBankTransfer))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMBankTransfer.Split(',');
                objPaymentIdentifier.PayMode = PayMode.BANK_TRANSFER;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            if (!string.IsNullOrEmpty(AppliedModel.Twc.PMCreditTransfer))
            {
                objPaymentIdentifier = new PaymentIdentifier();
                objPaymentIdentifier.TokenStrings = AppliedModel.Twc.PMCreditTransfer.Split(',');
                objPaymentIdentifier.PayMode = PayMode.CREDIT_TRANSFER;
                objlstPaymentIdentifier.Add(objPaymentIdentifier);
            }
            // Returns an empty list, never null, when no mode is configured.
            return objlstPaymentIdentifier;
        }

        /// <summary>
        /// Returns null when the model configures no payment mode, and otherwise a list that may be
        /// empty. It rewrites the entry's Text with each token in turn, so after the call the entry
        /// holds the last token tried.
        /// </summary>
        private List<PaymentDetail> GetPaymentDetails(InvoiceTagTableEntry obj_invoice_tag_table_entry, Model objRuAndReg1)
        {
            List<PaymentDetail> objPaymentDetails = null;
            // The modes are searched in the order GetPaymentIdentifiers returns them, which is the
            // order details are appended.
            List<PaymentIdentifier> objlstPaymentIdentifier = GetPaymentIdentifiers(objRuAndReg1);
            // Only Invoice and RelativeSearchFromDisconnectedText entries are searched. Other
            // search types go through every token but record nothing.
            if (objlstPaymentIdentifier.Count > 0)
            {
                bool flgFirstElement;
                objPaymentDetails = new List<PaymentDetail>();
                //iterate over payment identifiers of different types
                foreach (PaymentIdentifier objItem in objlstPaymentIdentifier)
                {
                    // objPaymentDetail and flgFirstElement are reset for every payment mode.
                    PaymentDetail objPaymentDetail = null;
                    // Each valid token with a non-empty amount produces a detail whose Identifier
                    // is the token and whose Description is "token|amount". Example: token "Cash"
                    // with captured " 500.00 " gives Description "Cash|500.00".
                    flgFirstElement = false;
                    //iterate over list of identifiers of particular type
                    for (int i = 0; i < objItem.TokenStrings.Length; i++)
                    {
                        ((SearchItem)obj_invoice_tag_table_entry).Text = objItem.TokenStrings[i].Trim();

                        //return Boolean for search type 12
                        if (((SearchItem)obj_invoice_tag_table_entry).SearchType == ModelSearchType.Invoice)
                        {
                            string CapturedString = string.Empty;
                            string _sData = string.Empty;
                            bool flgValidPayment;
                            bool flgPaymentExists;
                            // The call's return value overwrites whatever the out argument
                            // received, so flgValidPayment comes from the return value.
                            flgValidPayment = CaptureValueAtSameLine_V1(obj_invoice_tag_table_entry, out CapturedString, out flgPaymentExists, out flgValidPayment, string.Empty, string.Empty);
                            // A token is recorded only when the label exists and the capture was
                            // valid.
                            if (flgPaymentExists)
                            {
                                _sData = CapturedString.ToString().Trim();
                                if (flgValidPayment)
                                {
                                    if (!flgFirstElement)
                                    {
                                        objPaymentDetail = new PaymentDetail();
                                        objPaymentDetail.Mode = objItem.PayMode;
                                        objPaymentDetail.Identifier = ((SearchItem)obj_invoice_tag_table_entry).Text;
                                        objPaymentDetail.Description = ((SearchItem)obj_invoice_tag_table_entry).Text + "|" + _sData;
                                    }
                                    else
                                    {
                                        objPaymentDetail.Identifier = objPaymentDetail.Identifier + "\r\n" + ((SearchItem)obj_invoice_tag_table_entry).Text;
                                        objPaymentDetail.Description = objPaymentDetail.Description + "\r\n" + ((SearchItem)obj_invoice_tag_table_entry).Text + "|" + _sData;
                                    }
                                    // A newly created detail has no Amount yet, so it takes _sData
                                    // directly.
                                    if (!string.IsNullOrEmpty(objPaymentDetail.Amount))
                                    {
                                        objPaymentDetail.Amount = objPaymentDetail.Amount + "\r\n" + _sData;
                                    }
                                    else
                                    {
                                        objPaymentDetail.Amount = _sData;
                                    }
                                    // A token whose captured text trims to empty adds nothing to
                                    // the list.
                                    if (objPaymentDetail != null && !string.IsNullOrEmpty(objPaymentDetail.Amount))
                                    {
                                        objPaymentDetails.Add(objPaymentDetail);
                                    }
                                }
                            }
                        }

                        //return Boolean for search type 6
                        else if (((SearchItem)obj_invoice_tag_table_entry).SearchType == ModelSearchType.RelativeSearchFromDisconnectedText)
                        {

                            string CapturedString = string.Empty;
                            bool InHeader;
                            bool Invalid;
                            bool Absent;
                            bool InFooter;
                            string _sData = string.Empty;
                            // The out arguments bind in order to Exists, Valid, flagToRemoveHeader
                            // and flgContainsMultiplevalues, so InHeader here holds Exists.
                            bool flgValidPayment = CaptureValue(obj_invoice_tag_table_entry, out CapturedString, out InHeader, out Invalid, out Absent, out InFooter);
                            _sData = CapturedString.ToString();
                            // As in the Invoice branch, a token counts only when it exists and the
                            // capture succeeded, and the value is trimmed before use.
                            if (InHeader)
                            {
                                _sData = CapturedString.ToString().Trim();
                                if (flgValidPayment)
                                {
                                    if (!flgFirstElement)
                                    {
                                        objPaymentDetail = new PaymentDetail();
                                        objPaymentDetail.Mode = objItem.PayMode;
                                        objPaymentDetail.Identifier = ((SearchItem)obj_invoice_tag_table_entry).Text;
                                        objPaymentDetail.Description = ((SearchItem)obj_invoice_tag_table_entry).Text + "|" + _sData;
                                    }
                                    else
                                    {
                                        objPaymentDetail.Identifier = objPaymentDetail.Identifier + "\r\n" + ((SearchItem)obj_invoice_tag_table_entry).Text;
                                        objPaymentDetail.Description = objPaymentDetail.Description + "\r\n" + ((SearchItem)obj_invoice_tag_table_entry).Text + "|" + _sData;
                                    }
                                    if (!string.IsNullOrEmpty(objPaymentDetail.Amount))
                                    {
                                        objPaymentDetail.Amount = objPaymentDetail.Amount + "\r\n" + _sData;
                                    }
                                    else
                                    {
                                        objPaymentDetail.Amount = _sData;
                                    }
                                    if (objPaymentDetail != null && !string.IsNullOrEmpty(objPaymentDetail.Amount))
                                    {
                                        objPaymentDetails.Add(objPaymentDetail);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return objPaymentDetails;
        }
        /// <summary>
        /// Returns 0 when no identifier is found, 2 for diplomat, 3 for humanitarian, 1 for export,
        /// and 99 for sale types 1 to 10. The first hit sets the value, and a second hit returns
        /// the later type at once with IsRelativeDescription true. Example: diplomat and export
        /// tokens both present give 1 and true.
        /// </summary>
        private int GetSaleType(Model model, out bool IsRelativeDescription, out string HSN)
        {
            // Stays 0 when no configured identifier is found in the text.
            int exportHappend = 0;
            IsRelativeDescription = false;
            HSN = string.Empty;
            // With no identifier configured at all, nothing is searched and the result is 0.
            if (string.IsNullOrEmpty(model.Twc.DiplomatIdentifer) && string.IsNullOrEmpty(model.Twc.ExportIdentifier) &&
                string.IsNullOrEmpty(model.Twc.HumantarianIdentifier) && string.IsNullOrEmpty(model.Twc.SaleType1Identifier) &&
                string.IsNullOrEmpty(model.Twc.SaleType2Identifier) && string.IsNullOrEmpty(model.Twc.SaleType3Identifier) &&
                string.IsNullOrEmpty(model.Twc.SaleType4Identifier) && string.IsNullOrEmpty(model.Twc.SaleType5Identifier)
                && string.IsNullOrEmpty(model.Twc.SaleType6Identifier) && string.IsNullOrEmpty(model.Twc.SaleType7Identifier)
                && string.IsNullOrEmpty(model.Twc.SaleType8Identifier) && string.IsNullOrEmpty(model.Twc.SaleType9Identifier)
                && string.IsNullOrEmpty(model.Twc.SaleType10Identifier))
            {
                exportHappend = 0;
                IsRelativeDescription = false;
            }
            else
            {
                // counter records how many identifiers have matched so far. CaptureStr is only an
                // output slot for IsTokenFound.
                int CaptureStr = -1;
                int counter = 0;

                // A diplomat match never returns early because it is checked first, and it leaves
                // HSN empty.
                if (!string.IsNullOrEmpty(model.Twc.DiplomatIdentifer))
                {
                    if (IsTokenFound(model.Twc.DiplomatIdentifer,
                        false, out CaptureStr))
                    {
                        exportHappend = 2;
                        IsRelativeDescription = false;
                        counter++;
                    }
                }

                // Humanitarian is checked second. A match after the diplomat one overrides it and
                // returns 3 with IsRelativeDescription true.
                if (!string.IsNullOrEmpty(model.Twc.HumantarianIdentifier))
                {
                    if (IsTokenFound(model.Twc.HumantarianIdentifier,
                        false, out CaptureStr))
                    {
                        // On a second hit the later type wins and the method returns without
                        // checking the remaining identifiers.
                        if (counter > 0)
                        {
                            exportHappend = 3;
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        exportHappend = 3;
                        IsRelativeDescription = false;
                        counter++;
                    }
                }


                // Export is checked third. HSN is set to ExportHSN only when export is the first
                // identifier found.
                if (!string.IsNullOrEmpty(model.Twc.ExportIdentifier))
                {
                    if (IsTokenFound(model.Twc.ExportIdentifier,
                        false, out CaptureStr))
                    {
                        if (counter > 0)
                        {
                            exportHappend = 1;
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        exportHappend = 1;
                        IsRelativeDescription = false;
                        // Example: export alone found gives 1, IsRelativeDescription false, and
                        // HSN = ExportHSN.
                        HSN = model.Twc.ExportHSN;
                        counter++;
                    }
                }
                //If Sale Type 1 identification or not
                if (!string.IsNullOrEmpty(model.Twc.SaleType1Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType1Identifier, false, out CaptureStr))
                    {
                        // Sale types set 99 and their HSN before the counter check, so on a second
                        // hit both come from this type.
                        exportHappend = 99;
                        HSN = model.Twc.SaleType1HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType2Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType2Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType2HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType3Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType3Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType3HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType4Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType4Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType4HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType5Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType5Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType5HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType6Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType6Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType6HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }

                if (!string.IsNullOrEmpty(model.Twc.SaleType7Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType7Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType7HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType8Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType8Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType8HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType9Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType9Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType9HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
                if (!string.IsNullOrEmpty(model.Twc.SaleType10Identifier))
                {
                    if (IsTokenFound(model.Twc.SaleType10Identifier, false, out CaptureStr))
                    {
                        exportHappend = 99;
                        HSN = model.Twc.SaleType10HSN;
                        if (counter > 0)
                        {
                            IsRelativeDescription = true;
                            return exportHappend;
                        }
                        counter++;
                    }
                }
            }
            // A single hit returns its own code with IsRelativeDescription false, and no hit
            // returns 0.
            return exportHappend;
        }

        /// <summary>
        /// Walks the rows of iz from just above the table start down to the EndTable row, turning
        /// each non-empty row into an item. Items and rejected rows accumulate through
        /// CreateRelativeitemList.
        /// </summary>
        private List<Item> GetRelativeItems(List<InvoiceTagTableEntry> GraphicrectListItemsData, Model Obj_Model, ref List<string> rejectedRows)
        {
            // The array returned here is not kept.
            GetRenderedTextLines();
            List<Item> items = new List<Item>();
            try
            {
                int currentRow;
                // OrderBy is stable, so entries on the same row keep their relative order. Writing
                // the sorted list back into Obj_Model changes the caller's model.
                List<InvoiceTagTableEntry> GraphicrectListItemsSorted = Obj_Model.TagTableList.OrderBy(c => c.GraphicRect.CoorY).ToList();
                Obj_Model.TagTableList = GraphicrectListItemsSorted;

                currentRow = 0;
                // With no rows in iz, nothing is read and an empty list is returned.
                if (iz != null && iz.Count > 0)
                {
                    // The first column entry with a zero-width or zero-height graphic rect marks
                    // where the table starts. Without one, the result is empty.
                    InvoiceTagTableEntry tt12 = GraphicrectListItemsData.Where(c => (c.RectItemList[0].GraphicRect.Width == 0
                                                || c.RectItemList[0].GraphicRect.Height == 0)
                                                ).FirstOrDefault();
                    if (tt12 != null)
                    {


                        // The walk starts one row above that entry. Example: CoorY 12 starts at
                        // row 11.
                        currentRow = (int)((SearchItem)tt12).RectItemList[0].GraphicRect.CoorY - 1;

                        // Sorting by value row puts the lowest column (largest CoorY) last.
                        GraphicrectListItemsData = GraphicrectListItemsData.OrderBy(c => c.RectItemList[0].ValueRect.CoorY).ToList();
                        // lastRecordRow is the deepest value row of any column and is used to find
                        // an EndTable marker below it.
                        int lastRecordRow = ((TwcPoint)((SearchItem)GraphicrectListItemsData[GraphicrectListItemsData.Count - 1]).RectItemList[0].ValueRect).CoorY;

                        //Find Item End Table tag
                        InvoiceTagTableEntry itemEndTable = Obj_Model.TagTableList.Find(c =>
                            c.GuiRuleType == "EndTable" && ((c.RectItemList[0].GraphicRect).CoorY
                            - lastRecordRow) > 0);


                        // Only an EndTable entry strictly below lastRecordRow ends the table.
                        // Without one, no rows are read.
                        if (itemEndTable != null)
                        {
                            // Rows are read up to, but not including, the EndTable row.
                            int endTableRow = (int)((SearchItem)itemEndTable).RectItemList[0].GraphicRect.CoorY;


                             // True when all columns share one value row, meaning each item sits
                             // on a single line.
                             bool MaxLineExcced = MaxLinesExceed(GraphicrectListItemsData, true);

                            // previousItem and prevReferenceItem carry state from one row to the
                            // next through the ref parameters.
                            Item previousItem = new Item();
                            Item prevReferenceItem = null;
                            
                            bool flgMaxLineExcced = false;

                            #region  Get Rows between EndTable and begin Table
                            // currentRow rises by one on every pass, including skipped rows, so
                            // the loop always ends.
                            while (currentRow < endTableRow)
                            {
                                // Rows with no rect in iz are skipped.
                                List<TwcRect> ListRow = iz.Where(c => c.CoordY == currentRow).ToList();
                                if (ListRow == null || ListRow.Count == 0)
                                {
                                    currentRow = currentRow + 1;
                                    continue;
                                }

                                // anItemzation builds an item from the rects of this row using the
                                // column entries and the one-row flag. It also reports
                                // flgMaxLineExcced for the next step.
                                previousItem = GetData(GraphicrectListItemsData,ListRow,
                                    MaxLineExcced,out flgMaxLineExcced, true);

                                
                                // CreateRelativeitemList decides how this row joins the item list,
                                // according to the model's description expansion type. It may
                                // append to items and rejectedRows.
                                SetItem(Obj_Model.Twc.ItemDescriptionExpansionType,
                                    GraphicrectListItemsData, ref previousItem, ref prevReferenceItem,
                                    ref items, ref flgMaxLineExcced,ref rejectedRows);
                                

                                currentRow = currentRow + 1;
                            }
                            #endregion
                            
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The list is empty when no table start or EndTable marker was found.
            return items;
        }


        /// <summary>
        /// Tells whether an item carries only a description, with every other tracked field empty.
        /// </summary>
        private bool IsOnlyItemDescription(Item item)
        {
            bool isOnlyItemDescFound = false;
            // Example: ItemDesc "Blue" with all else empty gives true. Adding ItemQuantity "2", or
            // leaving ItemDesc empty, gives false.
            if (!string.IsNullOrEmpty(item.ItemDesc)
                && string.IsNullOrEmpty(item.ItemCode) && string.IsNullOrEmpty(item.ItemQuantity)
                && string.IsNullOrEmpty(item.Amount) && string.IsNullOrEmpty(item.ItemUnitOfMeasurement)
                && string.IsNullOrEmpty(item.DiscountType) && string.IsNullOrEmpty(item.EAN) &&
                string.IsNullOrEmpty(item.ItemPrice) && string.IsNullOrEmpty(item.PerItemDiscount))
            {
                isOnlyItemDescFound = true;
            }
            return isOnlyItemDescFound;
        }

        /// <summary>
        /// With maxLine true it compares value rows (CoorY), and with false it compares columns
        /// (CoorX).
        /// </summary>
        private bool MaxLinesExceed(List<InvoiceTagTableEntry> GraphicrectListItemsData, bool maxLine)
        {
            // Starts true and turns false only when the entries spread over more than one row or
            // column.
            bool flgMaxLinesExceed = true;
            int ncolData1, nsColData;
            // Max minus Min measures the spread. Example: rows 7, 7, 7 give 0 and return true,
            // while rows 7 and 8 give 1 and return false.
            if (maxLine)
            {
                ncolData1 = (int)GraphicrectListItemsData.Max(c => c.RectItemList[0].ValueRect.CoorY);
                nsColData = (int)GraphicrectListItemsData.Min(c => c.RectItemList[0].ValueRect.CoorY);
            }
            else
            {
                ncolData1 = GraphicrectListItemsData.Max(c => c.RectItemList[0].ValueRect.CoorX);
                nsColData = GraphicrectListItemsData.Min(c => c.RectItemList[0].ValueRect.CoorX);
            }

            // A spread of zero or less keeps the result true.
            if (ncolData1 - nsColData > 0)
            {
                flgMaxLinesExceed = false;
            }
            return flgMaxLinesExceed;
        }
        #endregion
    }
}
