/*
 * Builds the paths where signed receipt copies and failed receipts are written, cleans up
 * temporary input files, and prepares the captured receipt data for signing and printing. Every
 * step reads from or rewrites the shared CurrentDocument and its CapturedTags(), using settings
 * from DriverConfiguration.Config. The path methods nest: BuildOutputPath2 uses BuildFileName,
 * then CombineOutputFolder or ResolveCustomPath, and BuildFailedReceiptPath reuses
 * BuildOutputPath2 before CleanupTempFiles moves an unprocessed input there.
 * NormalizeReceiptAmounts and RemoveNegativeItems rewrite the captured tags in place, so code that
 * runs after them sees positive amounts and a changed item and payment list. BuildPrintingData and
 * the two validation methods only read that state.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
#endregion

namespace Torvemex.VFDBox.VFDService
{
    internal sealed partial class PdfProcessControl
    {
        /// <summary>
        /// Win32 import of wininet's InternetGetConnectedState, which returns true when the system
        /// reports an internet connection and writes the connection flags to Description;
        /// ReservedValue must be passed as zero.
        /// </summary>
#if DUPLICATE_INTERNETGETCONNECTEDSTATE
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);
#endif

        #region Public Members

        /// <summary>
        /// Returns the full output path for the signed copy of intmpfilename, choosing the folder
        /// from OutputFolderPathSetting. Several branches create the target directory as a side
        /// effect. If the setting is not 1, 2 or 3, no branch assigns filepath and the empty string
        /// is returned.
        /// </summary>
        public string BuildOutputPath2(string intmpfilename)
        {
            string filepath = string.Empty;
            // The configured root output folder. Every branch, and the fallback in the catch
            // block, builds under it.
            string destinationFolder = DriverConfiguration.Config.PdfOutputFolder;

            // Get the file name.
            string filename = this.BuildFileName(intmpfilename);

            // Any failure in here, including the bare exceptions that ResolveCustomPath throws for
            // an unknown token or a missing vendor TIN, sends the file to the DefaultOutput
            // subfolder instead.
            try
            {

                // Setting 1 files output by vendor TIN and then by the current day.
                // CombineOutputFolder creates that folder, and the file name is appended with an
                // explicit backslash.
                if (DriverConfiguration.Config.OutputFolderPathSetting == 1)
                {
                    // A root of "Out" with TIN "123" gives Out\123\<dd-MM-yyyy>\<filename>. When
                    // the TIN is empty, the day folder sits directly under Out.
                    filepath = CombineOutputFolder(destinationFolder, CurrentDocument.CapturedTags().VendorTIN, false) + "\\" + filename;
                }
                else if (DriverConfiguration.Config.OutputFolderPathSetting == 2)
                {
                    // Setting 2 writes directly into the root folder and creates it first if it is
                    // missing.
                    if (!Directory.Exists(destinationFolder))
                    {
                        Directory.CreateDirectory(destinationFolder);
                    }
                    filepath = Path.Combine(destinationFolder, filename);
                }
                else if (DriverConfiguration.Config.OutputFolderPathSetting == 3)
                {
                    //Custom Path

                    if (string.IsNullOrEmpty(DriverConfiguration.Config.OutputFolderCustomPath))
                    {
                        // Setting 3 with no custom pattern configured behaves like setting 2,
                        // except that the root folder is not created here.
                        filepath = Path.Combine(destinationFolder, filename);
                    }
                    else
                    {
                        // Expands the %{n} tokens in the custom pattern into a relative subpath,
                        // such as a TIN or date folder.
                        string customfolderpath = this.ResolveCustomPath(DriverConfiguration.Config.OutputFolderCustomPath);
                        // The resolved subpath is joined with a literal backslash, so a pattern
                        // that resolves to an empty string yields the root followed by a trailing
                        // backslash.
                        string finalpath = string.Format(@"{0}\{1}", destinationFolder, customfolderpath);

                        if (!Directory.Exists(finalpath))
                        {
                            Directory.CreateDirectory(finalpath);
                        }

                        filepath = Path.Combine(finalpath, filename);
                    }

                }

            }
            catch (Exception ex)
            {
                // Fallback route: log the error, then place the file in a DefaultOutput subfolder
                // of the root, creating that folder if needed.
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Exception While Reading Output Folder" + ex.Message);

                string defaultpath = Path.Combine(destinationFolder, "DefaultOutput");
                if (!Directory.Exists(defaultpath))
                {
                    Directory.CreateDirectory(defaultpath);
                }

                filepath = Path.Combine(defaultpath, filename);
            }
            return filepath;


        }

        /// <summary>
        /// Expands a backslash-separated pattern such as Receipts\%{2} by replacing each segment
        /// that carries a %{digits} token with a runtime value. It works in two passes: first
        /// classify every segment as plain or tokenised, then apply replacements to the whole
        /// pattern string. A pattern that has no segments after splitting returns the empty string.
        /// </summary>
        private string ResolveCustomPath(string intmpFilePath)
        {
            string filepath = string.Empty;
            // RemoveEmptyEntries drops doubled or leading backslashes, so the segments of \\A\\B
            // are just A and B.
            string[] pathelements = intmpFilePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

            if (pathelements != null && pathelements.Length > 0)
            {
                List<OutPutPathElement> elementlist = new List<OutPutPathElement>();

                for (int tokenindex = 0; tokenindex < pathelements.Length; tokenindex++)
                {
                    OutPutPathElement pathelement = new OutPutPathElement();
                    // Only the first distinct token found in a segment is used; any further tokens
                    // in the same segment are ignored.
                    List<string> timestamptokens = ExtractPathTokens(pathelements[tokenindex]);
                    if (timestamptokens != null && timestamptokens.Count > 0)
                    {
                        pathelement.Element = new OutputPathElementType();
                        pathelement.Element.ElementType = ElementType.TimeFormatted;
                        // Only the percent sign and the opening brace are stripped before the
                        // lookup. For example, %{2} is passed as "2}".
                        int tokenvalue = Global.GetOutputPathTokenValue(timestamptokens[0].Replace("%", string.Empty).Replace("{", string.Empty));
                        if (tokenvalue == -1)
                        {
                            // A token value the lookup does not know (-1) aborts the whole
                            // resolution. BuildOutputPath2 catches this and falls back to
                            // DefaultOutput.
                            throw new Exception();
                        }
                        pathelement.Element.TokenValue = tokenvalue;
                        pathelement.ElementText = pathelements[tokenindex];
                    }
                    else
                    {
                        pathelement.Element = new OutputPathElementType();
                        pathelement.Element.ElementType = ElementType.PlainText;
                        pathelement.ElementText = pathelements[tokenindex];
                    }
                    elementlist.Add(pathelement);
                }

                if (elementlist.Count > 0)
                {
                    // Replacements are applied to the original pattern text, not rebuilt from the
                    // segments, so the separators are kept exactly as configured.
                    string generatedpath = intmpFilePath;
                    foreach (var outputelement in elementlist)
                    {
                        if (outputelement.Element.ElementType == ElementType.TimeFormatted)
                        {
                            switch (outputelement.Element.TokenValue)
                            {
                                case 1:
                                    // Vendor TIN
                                    if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().VendorTIN))
                                    {
                                        // The whole segment text is replaced, not just the token.
                                        // For example, Shop%{1} becomes just the TIN, and every
                                        // identical occurrence of that segment in the pattern is
                                        // replaced as well.
                                        generatedpath = generatedpath.Replace(outputelement.ElementText, CurrentDocument.CapturedTags().VendorTIN);
                                    }
                                    else
                                    {
                                        // A pattern that asks for the vendor TIN when none was
                                        // captured is treated as a failure and ends in the
                                        // DefaultOutput fallback.
                                        throw new Exception();
                                    }
                                    break;
                                case 2:
                                    // Current date
                                    generatedpath = generatedpath.Replace(outputelement.ElementText, DateTime.Now.ToString("dd-MM-yyyy"));
                                    break;
                                default:
                                    break;
                            }

                        }
                    }
                    filepath = generatedpath;
                }
            }
            return filepath;

        }

        /// <summary>
        /// Returns the distinct %{digits} tokens in a segment, in the order they first appear. For
        /// example, a%{1}b%{1}%{3} yields %{1} and %{3}, and a segment with no tokens yields an
        /// empty list.
        /// </summary>
        private List<string> ExtractPathTokens(string inputstrig)
        {
            // The pattern has no letters, so IgnoreCase has no effect here. The braces match
            // literally because a brace not followed by a quantifier is taken as a plain
            // character.
            Regex timesampformat = new Regex(@"%{\d+}",
                                      RegexOptions.IgnoreCase);
            return timesampformat.Matches(inputstrig)
                  .Cast<Match>()
                  .Select(m => m.Value)
                  .Distinct()
                  .ToList();



        }


        /// <summary>
        /// Builds only the file name part of the output path; the folder is decided by
        /// BuildOutputPath2.
        /// </summary>
        private string BuildFileName(string FilePath)
        {
            string filename = string.Empty;
            string name = Path.GetFileNameWithoutExtension(FilePath);
            string ext = Path.GetExtension(FilePath);
            // Setting 1 keeps the input name and extension unchanged. Any other value appends the
            // device name and a local timestamp.
            if (DriverConfiguration.Config.OutputFileNameSetting == 1)
            {
                filename = name + ext;
            }
            else
            {
                DateTime Dt = DateTime.Now;

                // DeviceName is overwritten with its sanitized form, so every later use of the
                // shared field sees the sanitized value too.
                DeviceName = SanitizeFileName(DeviceName);
                // The timestamp uses the 24-hour Hour property with zero padding. For example,
                // input inv.pdf on device POS1 at 14:05:09 gives inv_POS1_<yyyyMMdd>_140509.pdf.
                filename = string.Format("{0}_{1}_{2:0000}{3:00}{4:00}_{5:00}{6:00}{7:00}{8}", name, DeviceName, Dt.Year,
                         Dt.Month, Dt.Day, Dt.Hour, Dt.Minute, Dt.Second, ext);
            }
            return filename;

        }

        /// <summary>
        /// Appends an optional vendor-TIN folder and a dd-MM-yyyy day folder to destinationFolder.
        /// For local output it also creates that folder; for the upload server it only returns the
        /// path.
        /// </summary>
        public static string CombineOutputFolder(string destinationFolder, string vendorTin, bool uploadServer)
        {
            if (!string.IsNullOrEmpty(vendorTin))
            {
                destinationFolder = Path.Combine(destinationFolder, vendorTin);
            }

            // Upload-server paths are joined with a forward slash and no directory is created,
            // because the result is a remote path rather than a local folder.
            if (uploadServer)
            {
                destinationFolder += "/" + System.DateTime.Now.ToString("dd-MM-yyyy");
                return destinationFolder;
            }

            // For local output the day folder is created if it is missing, so callers can write
            // into the returned path straight away.
            destinationFolder = Path.Combine(destinationFolder, System.DateTime.Now.ToString("dd-MM-yyyy"));
            if (!Directory.Exists(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }

            return destinationFolder;
        }

        /// <summary>
        /// Produces one output path per receipt copy. Copy numbers run from 1 to ReceiptCopyCount
        /// and are stored at index number-1. A count of zero gives an empty array, and a negative
        /// count makes the array allocation throw.
        /// </summary>
        private string[] BuildPathArray(string sOutPutFilePath, int ReceiptCopyCount)
        {
            string[] singleoutputpath = new string[ReceiptCopyCount];

            // The loop starts at 1, so BuildOutputFileName receives the copy number starting from
            // 1 rather than a zero-based index.
            for (int i = 1; i <= ReceiptCopyCount; i++)
            {
                string outputpath = BuildOutputFileName(sOutPutFilePath, i);
                singleoutputpath[i - 1] = outputpath;
            }

            return singleoutputpath;
        }

        /// <summary>
        /// Runs three independent cleanup steps on the current document's files. Each step has its
        /// own try block, so a failure in one is logged without stopping the others. An earlier
        /// step can delete the file that a later step checks, and the later step then does nothing.
        /// </summary>
        public void CleanupTempFiles()
        {
            // PDF and stream inputs leave both a document file and an alternate file behind, and
            // both are removed.
            if (CurrentDocument != null)
            {
                if (CurrentDocument.IsPdfInput() || CurrentDocument.IsStreamInput())
                {
                    try
                    {
                        Torvemex.VFDBox.Core.Logging.VFDLogger.LogInfoMessage("Deleting TIFF Temporary Files");

                        if (File.Exists(CurrentDocument.DocumentPath()))
                        {
                            File.Delete(CurrentDocument.DocumentPath());
                        }

                        if (File.Exists(CurrentDocument.AlternatePath()))
                        {
                            File.Delete(CurrentDocument.AlternatePath());
                        }
                    }
                    catch (Exception ex)
                    {
                        Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Exception Occured While Cleaning Temp File" + ex.Message);
                    }

                }
            }

            // In batch mode the document file is always deleted, whatever the input type.
            if (CurrentDocument != null && IsBatchMode)
            {
                try
                {
                    if (File.Exists(CurrentDocument.DocumentPath()))
                    {
                        File.Delete(CurrentDocument.DocumentPath());
                    }
                }
                catch (Exception ex)
                {
                    Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Exception Occured While Cleaning Temp File" + ex.Message);
                }
            }


            // Outside batch mode, a finished document whose file still exists is moved to the
            // failed-receipt folder rather than deleted.
            if (CurrentDocument != null && !IsBatchMode && IsFinished)
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(CurrentDocument.DocumentPath()))
                    {
                        if (File.Exists(CurrentDocument.DocumentPath()))
                        {
                            // The target name includes the error code (see
                            // BuildFailedReceiptPath), so each error code maps to one fixed file
                            // name.
                            string movepath = BuildFailedReceiptPath();
                            // File.Move cannot overwrite an existing file, so any earlier file
                            // with the same name is deleted first.
                            if (File.Exists(movepath))
                            {
                                File.Delete(movepath);
                            }
                            File.Move(CurrentDocument.DocumentPath(), movepath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Exception Occured While Cleaning Temp File" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Derives the failed-receipt path from the normal output path: the same folder plus a
        /// failed-receipt subfolder, and the same file name tagged with the error code. Because it
        /// calls BuildOutputPath2, it also creates the normal output folders.
        /// </summary>
        private string BuildFailedReceiptPath()
        {
            // Reuses the configured naming and folder rules so that failed receipts sit next to
            // their successful counterparts.
            string generatedFilePath = BuildOutputPath2(CurrentDocument.DocumentPath());
            string filepath = Path.GetDirectoryName(generatedFilePath);

            //Path setup

            if (DriverConfiguration.Config.FailedReceiptPathSetting == 1)
            {
                // With setting 1 the configured folder name is used; when that name is empty, or
                // the setting is anything else, the subfolder is MissedReceipts.
                if (!string.IsNullOrEmpty(DriverConfiguration.Config.FailedReceiptFolderName))
                {
                    filepath = string.Format(@"{0}\{1}", filepath, DriverConfiguration.Config.FailedReceiptFolderName);
                }
                else
                {
                    filepath = string.Format(@"{0}\{1}", filepath, "MissedReceipts");
                }
            }
            else
            {
                filepath = string.Format(@"{0}\{1}", filepath, "MissedReceipts");
            }

            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }
            string ext = Path.GetExtension(generatedFilePath);
            string name = Path.GetFileNameWithoutExtension(generatedFilePath);
            // A zero error code is replaced with -1000 so the file name always carries a non-zero
            // code. This also overwrites the shared ErrorCode field.
            if (ErrorCode == 0)
            {
                ErrorCode = -1000;
            }
            // For example, output name inv.pdf with ErrorCode 0 becomes
            // inv_QRNotfound_QRSEQ_#-1000.pdf inside the failed-receipt folder.
            name = name + "_QRNotfound_QRSEQ_#" + ErrorCode.ToString() + ext;
            return Path.Combine(filepath, name);


        }

        /// <summary>
        /// Rewrites the captured amounts in place so they carry no minus signs. A type 1 or type 2
        /// receipt with a negative total is first converted to type 3, which the log message calls
        /// a credit note.
        /// </summary>
        private void NormalizeReceiptAmounts()
        {
            // The discount always loses its minus signs, whatever the receipt type.
            if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().Discount) && CurrentDocument.CapturedTags().Discount.IndexOf("-") >= 0)
            {
                CurrentDocument.CapturedTags().Discount = CurrentDocument.CapturedTags().Discount.Replace("-", string.Empty);
            }

            // This check runs before the conversion below, so a receipt converted from type 1 or 2
            // is stripped only once, inside that block.
            if (CurrentDocument.CapturedTags().ReceiptType == 3)
            {
                StripAmountMarkers();

            }

            // The sign of the total alone decides the conversion. For example, a type 1 receipt
            // with Total "-25.00" becomes type 3 with Total "25.00".
            if (CurrentDocument.CapturedTags().ReceiptType == 1 || CurrentDocument.CapturedTags().ReceiptType == 2)
            {
                if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().Total) && CurrentDocument.CapturedTags().Total.IndexOf("-") >= 0)
                {
                    Torvemex.VFDBox.Core.Logging.VFDLogger.LogInfoMessage("Process as Credit Note.");
                    CurrentDocument.CapturedTags().ReceiptType = 3;
                    StripAmountMarkers();
                }
            }

        }

        /// <summary>
        /// Removes every minus character, not only a leading one, from the total, subtotal, item
        /// amounts, quantities, prices and per-item discounts, tax net and tax values, and payment
        /// amounts. Null or missing collections are skipped.
        /// </summary>
        private void StripAmountMarkers()
        {
            if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().Total))
            {
                // For example, "-1,250.00" becomes "1,250.00". Values are kept as strings, so no
                // parsing or rounding happens here.
                CurrentDocument.CapturedTags().Total = CurrentDocument.CapturedTags().Total.Replace("-", string.Empty);
            }


            if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().SubTotal))
            {
                CurrentDocument.CapturedTags().SubTotal = CurrentDocument.CapturedTags().SubTotal.Replace("-", string.Empty);
            }

            // Quantity, price and per-item discount are checked with IsNullOrWhiteSpace, while
            // amounts use IsNullOrEmpty. Whitespace-only amounts therefore pass through Replace
            // unchanged.
            if (CurrentDocument.CapturedTags().InvoiceItems != null && CurrentDocument.CapturedTags().InvoiceItems.Length > 0)
            {
                for (int i = 0; i < CurrentDocument.CapturedTags().InvoiceItems.Length; i++)
                {
                    if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().InvoiceItems[i].Amount))
                    {
                        CurrentDocument.CapturedTags().InvoiceItems[i].Amount = CurrentDocument.CapturedTags().InvoiceItems[i].Amount.Replace("-", string.Empty);
                    }

                    if (!string.IsNullOrWhiteSpace(CurrentDocument.CapturedTags().InvoiceItems[i].ItemQuantity))
                    {
                        CurrentDocument.CapturedTags().InvoiceItems[i].ItemQuantity = CurrentDocument.CapturedTags().InvoiceItems[i].ItemQuantity.Replace("-", string.Empty);
                    }

                    if (!string.IsNullOrWhiteSpace(CurrentDocument.CapturedTags().InvoiceItems[i].ItemPrice))
                    {
                        CurrentDocument.CapturedTags().InvoiceItems[i].ItemPrice = CurrentDocument.CapturedTags().InvoiceItems[i].ItemPrice.Replace("-", string.Empty);
                    }

                    if (!string.IsNullOrWhiteSpace(CurrentDocument.CapturedTags().InvoiceItems[i].PerItemDiscount))
                    {
                        CurrentDocument.CapturedTags().InvoiceItems[i].PerItemDiscount = CurrentDocument.CapturedTags().InvoiceItems[i].PerItemDiscount.Replace("-", string.Empty);
                    }
                }
            }

            if (CurrentDocument.CapturedTags().Taxes != null && CurrentDocument.CapturedTags().Taxes.Length > 0)
            {
                for (int i = 0; i < CurrentDocument.CapturedTags().Taxes.Length; i++)
                {
                    if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().Taxes[i].TaxNet))
                    {
                        CurrentDocument.CapturedTags().Taxes[i].TaxNet = CurrentDocument.CapturedTags().Taxes[i].TaxNet.Replace("-", string.Empty);
                    }

                    if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().Taxes[i].TaxVal))
                    {
                        CurrentDocument.CapturedTags().Taxes[i].TaxVal = CurrentDocument.CapturedTags().Taxes[i].TaxVal.Replace("-", string.Empty);
                    }

                }
            }

            if (CurrentDocument.CapturedTags().PaymentDetails != null && CurrentDocument.CapturedTags().PaymentDetails.Length > 0)
            {
                for (int i = 0; i < CurrentDocument.CapturedTags().PaymentDetails.Length; i++)
                {
                    if (!string.IsNullOrEmpty(CurrentDocument.CapturedTags().PaymentDetails[i].Amount))
                    {
                        CurrentDocument.CapturedTags().PaymentDetails[i].Amount = CurrentDocument.CapturedTags().PaymentDetails[i].Amount.Replace("-", string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// When IgnoreNegativeAmountItem is 1, splits the captured items into real items and
        /// payment lines using SortItemsByPayment, then writes both lists back to the captured
        /// tags.
        /// </summary>
        private void RemoveNegativeItems()
        {
            List<global::Torvemex.VFDBox.Kernel.PaymentDetail> positivePaymentDetails = new List<global::Torvemex.VFDBox.Kernel.PaymentDetail>();
            List<global::Torvemex.VFDBox.Kernel.Item> newItemCollection = new List<global::Torvemex.VFDBox.Kernel.Item>();

            // Any other setting value leaves the items and payments untouched.
            if (DriverConfiguration.Config.IgnoreNegativeAmountItem == 1)
            {
                if (CurrentDocument.CapturedTags().InvoiceItems != null && CurrentDocument.CapturedTags().InvoiceItems.Length > 0)
                {
                    for (int i = 0; i < CurrentDocument.CapturedTags().InvoiceItems.Length; i++)
                    {
                        SortItemsByPayment(CurrentDocument.CapturedTags().InvoiceItems[i],
                                                (Torvemex.SignProcess.Core.ReceiptIdentifier)
                                                    CurrentDocument.CapturedTags().ReceiptType, ref positivePaymentDetails,
                                                ref newItemCollection);
                    }
                }

                // The item array is replaced only if at least one item was kept. If every item was
                // turned into a payment or dropped, the original items stay as they were.
                if (newItemCollection.Count > 0)
                {
                    CurrentDocument.CapturedTags().InvoiceItems = newItemCollection.ToArray();
                }

                // The payment array is replaced wholesale by the payments found from item lines.
                // Existing payment details are discarded whenever at least one was found.
                if (positivePaymentDetails.Count > 0)
                {
                    CurrentDocument.CapturedTags().PaymentDetails = positivePaymentDetails.ToArray();
                }
            }
        }

        /// <summary>
        /// Matches an item line to a payment mode. The first identifier with any trimmed token
        /// contained in the item description wins. It returns a new payment with the unsigned
        /// amount, that mode and the description, or null when no token matches.
        /// </summary>
        private global::Torvemex.VFDBox.Kernel.PaymentDetail FindMatchingPayment(global::Torvemex.VFDBox.Kernel.Item item,
                                                    List<global::Torvemex.VFDBox.Kernel.PaymentIdentifier>
                                                        PaymentIdentifierCollection)
        {
            global::Torvemex.VFDBox.Kernel.PaymentDetail paywithcash = null;
            foreach (global::Torvemex.VFDBox.Kernel.PaymentIdentifier paymentidentifier in PaymentIdentifierCollection)
            {
                for (int i = 0; i < paymentidentifier.TokenStrings.Length; i++)
                {
                    // IndexOf with a string argument is a case-sensitive, culture-aware match. A
                    // token that is empty after trimming matches any description.
                    if (item.ItemDesc.IndexOf(paymentidentifier.TokenStrings[i].Trim()) >= 0)

                    {
                        paywithcash = new global::Torvemex.VFDBox.Kernel.PaymentDetail();
                        // For example, an item "Card payment" with Amount "-40.00" matching a card
                        // token produces a payment of "40.00".
                        paywithcash.Amount = item.Amount.Replace("-", string.Empty);
                        paywithcash.Mode = paymentidentifier.PayMode;
                        paywithcash.Description = item.ItemDesc;

                        return paywithcash;

                    }
                }
            }
            return paywithcash;
        }

        /// <summary>
        /// Decides the fate of one item from the sign of its amount and the receipt type. Lines
        /// whose sign matches the receipt are kept as items: positive lines on a normal receipt,
        /// negative lines on a credit note. Opposite-signed lines become payments or are dropped.
        /// Items with an empty amount are dropped entirely.
        /// </summary>
        private void SortItemsByPayment(global::Torvemex.VFDBox.Kernel.Item item, Torvemex.SignProcess.Core.ReceiptIdentifier receiptidentifier,
                                            ref List<global::Torvemex.VFDBox.Kernel.PaymentDetail> positivePaymentDetails, ref List<global::Torvemex.VFDBox.Kernel.Item> newItemCollection)
        {

            // An item with no amount is added to neither list, so it disappears whenever the item
            // array is replaced.
            if (!string.IsNullOrEmpty(item.Amount))
            {
                if (item.Amount.IndexOf("-") < 0)
                {
                    if (receiptidentifier == Torvemex.SignProcess.Core.ReceiptIdentifier.CreditNote)
                    {

                        // A positive line on a credit note becomes a payment only when this option
                        // is on and the document has no payment-mode token. Otherwise it is
                        // dropped.
                        if (DriverConfiguration.Config.IsNegetiveAmountItemPayment == 1 && !CurrentDocument.CapturedTags().IsPaymentModeTokenAvailable)
                        {
                            global::Torvemex.VFDBox.Kernel.DataCapturing dataCapture = new global::Torvemex.VFDBox.Kernel.DataCapturing();
                            List<global::Torvemex.VFDBox.Kernel.PaymentIdentifier> PaymentIdentifierCollection = dataCapture.GetPaymentIdentifiers(CurrentDocument.SelectedModel());
                            if (PaymentIdentifierCollection != null && PaymentIdentifierCollection.Count > 0)
                            {
                                // The payment identifiers come from the selected template model.
                                // The lookup runs again for every item that reaches this point. A
                                // line that matches no payment token is dropped.
                                global::Torvemex.VFDBox.Kernel.PaymentDetail payment = FindMatchingPayment(item, PaymentIdentifierCollection);
                                if (payment != null)
                                    positivePaymentDetails.Add(payment);
                            }
                        }
                    }
                    else
                    {
                        // Positive lines on any receipt other than a credit note are ordinary sale
                        // items and are kept.
                        newItemCollection.Add(item);
                    }
                }
                else
                {
                    // Negative lines are the real items on a credit note, because amounts are
                    // stripped of signs only elsewhere, in NormalizeReceiptAmounts.
                    if (receiptidentifier == Torvemex.SignProcess.Core.ReceiptIdentifier.CreditNote)
                    {
                        newItemCollection.Add(item);
                    }
                    else
                    {
                        // On a normal receipt a negative line is taken to be a payment and is
                        // matched against the template's payment identifiers. If the template
                        // defines none, or none of its tokens is in the line, the line is simply
                        // dropped.
                        global::Torvemex.VFDBox.Kernel.DataCapturing dataCapture = new global::Torvemex.VFDBox.Kernel.DataCapturing();
                        List<global::Torvemex.VFDBox.Kernel.PaymentIdentifier> PaymentIdentifierCollection = dataCapture.GetPaymentIdentifiers(CurrentDocument.SelectedModel());
                        if (PaymentIdentifierCollection != null && PaymentIdentifierCollection.Count > 0 )
                        {
                            global::Torvemex.VFDBox.Kernel.PaymentDetail payment = FindMatchingPayment(item, PaymentIdentifierCollection);
                            if (payment != null)
                                positivePaymentDetails.Add(payment);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits a description on double spaces and finds the first segment that
        /// Global.HasArabicGlyphs flags. With startFromLast it returns that segment and everything
        /// after it in reverse order; otherwise it returns only the segments before it. Results are
        /// rejoined with double spaces and trimmed.
        /// </summary>
        private string ReorderArabicText(string TempString, bool startFromLast)
        {
            string finalstring = string.Empty;

            // Only runs of two spaces separate segments, so single spaces inside a word group are
            // kept. RemoveEmptyEntries drops the empty segments that longer runs of spaces would
            // produce.
            string[] Temparray = TempString.Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries);
            int Arabicindex = -1;
            for (int i = 0; i < Temparray.Length; i++)
            {
                // For example, "Tea  X  Large" where only X is flagged gives index 1. The forward
                // call returns "Tea" and the reverse call returns "Large  X".
                if (Global.HasArabicGlyphs(Temparray[i]))
                {
                    Arabicindex = i;
                    break;
                }
            }
            // When no segment is flagged, the reverse branch adds nothing and returns the empty
            // string.
            if (startFromLast)
            {
                if (Arabicindex > -1)
                {
                    for (int i = Temparray.Length - 1; i >= Arabicindex; i--)
                    {
                        finalstring = finalstring + "  " + Temparray[i];
                    }
                }
            }
            else
            {

                // When the very first segment is flagged, the loop does not run and the forward
                // result is empty.
                if (Arabicindex > -1)
                {
                    for (int i = 0; i < Arabicindex; i++)
                    {
                        finalstring = finalstring + "  " + Temparray[i];
                    }
                }
                else
                {
                    // With no flagged segment, the forward result is the whole original text,
                    // including its single and double spaces.
                    finalstring = TempString;
                }
            }

            // Trim removes the leading double space that the concatenation always adds.
            return finalstring.Trim();
        }


        /// <summary>
        /// Splits only on '\n', so a '\r' from Windows line endings stays at the end of each line.
        /// Callers trim the lines they use.
        /// </summary>
        private string[] SplitLines(string inppdftext)
        {
            return inppdftext.Split('\n');
        }

        /// <summary>
        /// Returns the index of the first line containing PaymnetCode, or -1 when no line does. The
        /// match is case-sensitive and culture-aware.
        /// </summary>
        private int FindLineIndex(string[] trarray, string PaymnetCode)
        {
            int tempindex = -1;
            for (int i = 0; i < trarray.Length; i++)
            {
                if (trarray[i].IndexOf(PaymnetCode) > -1)
                {
                    tempindex = i;
                    break;
                }
            }
            return tempindex;
        }

        /// <summary>
        /// Maps the signed captured data onto a PrintingData object for the printed receipt: header
        /// text, items with split descriptions, payments, header and footer lines from the
        /// configuration, signature values and tax totals. The whole body is wrapped in one try
        /// block, so a failure part way is logged and the partly filled object is still returned.
        /// </summary>
        public PrintingData BuildPrintingData( Torvemex.SignProcess.Core.CapturedData tmpVFDInfo, string signhash, string signtimestamp, string signuniqueno, string QRString, bool DuplicateString)
        {
            PrintingData inputdata = new PrintingData();
            try
            {

                // In this mode the receipt title is one of two fixed Arabic strings, chosen by
                // whether the customer has a TIN. With no customer object the title stays unset.
                if (AppConfig.RANameShort == "KSAVFD")
                {
                    if (tmpVFDInfo.Customer != null)
                    {
                        if (!string.IsNullOrEmpty(tmpVFDInfo.Customer.TIN))
                        {
                            inputdata.ReceiptType = "تفاصيل الفاتورة الضريبية";
                        }
                        else
                        {
                            inputdata.ReceiptType = "تفاصيل الفاتورة الضريبية المبسطة";
                        }
                    }
                }
                else
                {
                    inputdata.ReceiptType = "Invoice";
                }
                // Discount and total use the default ToString, unlike the fixed "0.00" format used
                // for items, subtotal and taxes.
                inputdata.Discount = tmpVFDInfo.Discount.ToString();
                inputdata.GrandTotal = tmpVFDInfo.Total.ToString();
                // The date uses the configured format with en-GB culture. The time uses a 12-hour
                // clock, so 14:05 prints as 02:05 with the PM designator of the current culture.
                inputdata.InvoiceDate = tmpVFDInfo.InvoiceDate.ToString(DriverConfiguration.Config.DateFormat, new CultureInfo("en-gb"));
                inputdata.InvoiceTime = tmpVFDInfo.InvoiceDate.ToString("hh:mm tt");
                inputdata.InvoiceNum = tmpVFDInfo.InvoiceNumber;
                inputdata.Items = new List<global::Torvemex.VFDBox.Common.Item>();
                if (tmpVFDInfo.InvoiceItems != null && tmpVFDInfo.InvoiceItems.Length > 0)
                {
                    foreach (var item in tmpVFDInfo.InvoiceItems)
                    {
                        global::Torvemex.VFDBox.Common.Item tmpItem = new global::Torvemex.VFDBox.Common.Item();
                        tmpItem.Amount = item.Amount.ToString("0.00");
                        tmpItem.Qty = item.ItemQuantity.ToString();
                        // This edits the description on the source item itself, not only on the
                        // copy being printed.
                        item.ItemDesc = item.ItemDesc.Replace("&amp;amp;", string.Empty);

                        // The same description is split in two: the text before the first Arabic
                        // segment becomes the plain description, and the Arabic part, in reversed
                        // segment order, becomes ItemDescAr.
                        tmpItem.ItemDesc = ReorderArabicText(item.ItemDesc, false);
                        tmpItem.ItemDescAr = ReorderArabicText(item.ItemDesc, true);

                        inputdata.Items.Add(tmpItem);
                    }
                }

                // PaymentIdentifiers is created only when payment details exist; otherwise it
                // keeps whatever value PrintingData gives it by default.
                if (tmpVFDInfo.PaymentDetails != null && tmpVFDInfo.PaymentDetails.Count > 0)
                {
                    inputdata.PaymentIdentifiers = new List<Common.PaymentIdentifier>();
                    for (int i = 0; i < tmpVFDInfo.PaymentDetails.Count; i++)
                    {
                        // Only mode-0 payments are checked for foreign currency. A payment whose
                        // identifier does not contain "payment with cash" (case-insensitive) pulls
                        // extra lines from the rendered text.
                        if (tmpVFDInfo.PaymentDetails[i].Mode == 0)
                        {
                            if (tmpVFDInfo.PaymentDetails[i].Identifier.ToLower().IndexOf("payment with cash") == -1)
                            {
                                inputdata.IsForeignCurrency = true;

                                inputdata.ForeignCurrencyData = new List<string>();
                                // The rendered text of the current document is searched for the
                                // payment identifier, and lines at fixed offsets from it are
                                // copied as foreign-currency details.
                                string[] currencydetailoperations = SplitLines(this.CurrentDocument.RenderedText());
                                int index = FindLineIndex(currencydetailoperations, tmpVFDInfo.PaymentDetails[i].Identifier);
                                if (index > -1)
                                {
                                    int index1 = index - 4;
                                    int index2 = index - 2;
                                    if (index1 > -1)
                                    {
                                        inputdata.ForeignCurrencyData.Add(currencydetailoperations[index1].Replace("[+]", string.Empty).Trim());
                                    }

                                    if (index2 > -1)
                                    {
                                        inputdata.ForeignCurrencyData.Add(currencydetailoperations[index2].Replace("[+]", string.Empty).Trim());
                                    }

                                    PaymentIdentifier p1 = new PaymentIdentifier();
                                    p1.Amount = tmpVFDInfo.PaymentDetails[i].Amount.ToString("0.00");
                                    p1.Identifier = tmpVFDInfo.PaymentDetails[i].Identifier;
                                    p1.Description = tmpVFDInfo.PaymentDetails[i].Description;


                                    // The line two below the identifier is added only if it
                                    // exists, so an identifier near the end yields fewer entries.
                                    int index3 = index + 2;
                                    if (index3 < currencydetailoperations.Length)
                                    {
                                        inputdata.ForeignCurrencyData.Add(currencydetailoperations[index3].Replace("[+]", string.Empty).Trim());
                                    }
                                    inputdata.PaymentIdentifiers.Add(p1);
                                }
                            }
                            else
                            {
                                // Cash payments in mode 0 are listed as ordinary payment lines
                                // with the amount fixed to two decimals.
                                PaymentIdentifier p1 = new PaymentIdentifier();
                                p1.Amount = tmpVFDInfo.PaymentDetails[i].Amount.ToString("0.00");
                                p1.Identifier = tmpVFDInfo.PaymentDetails[i].Identifier;
                                p1.Description = tmpVFDInfo.PaymentDetails[i].Description;

                                inputdata.PaymentIdentifiers.Add(p1);
                            }
                        }
                        else
                        {
                            PaymentIdentifier p1 = new PaymentIdentifier();
                            p1.Amount = tmpVFDInfo.PaymentDetails[i].Amount.ToString("0.00");
                            p1.Identifier = tmpVFDInfo.PaymentDetails[i].Identifier;
                            p1.Description = tmpVFDInfo.PaymentDetails[i].Description;
                            inputdata.PaymentIdentifiers.Add(p1);
                        }

                    }
                }

                // The PF and PH values are copied from configuration without change, for the
                // renderer to use as footer and header lines.
                inputdata.PF1 = DriverConfiguration.Config.Pf1;
                inputdata.PF2 = DriverConfiguration.Config.Pf2;
                inputdata.PF3 = DriverConfiguration.Config.Pf3;
                inputdata.PF4 = DriverConfiguration.Config.Pf4;
                inputdata.PF5 = DriverConfiguration.Config.Pf5;

                inputdata.PH1 = DriverConfiguration.Config.Ph1;
                inputdata.PH2 = DriverConfiguration.Config.Ph2;
                inputdata.PH3 = DriverConfiguration.Config.Ph3;
                inputdata.PH4 = DriverConfiguration.Config.Ph4;
                inputdata.PH5 = DriverConfiguration.Config.Ph5;
                


                // The seller identity and logo come from configuration, not from the captured
                // document.
                inputdata.TaxId = DriverConfiguration.Config.TaxId;
                inputdata.CompanyNameAr = DriverConfiguration.Config.SellerName;
                inputdata.BrandNameAr = DriverConfiguration.Config.BrandNameAr;
                inputdata.BrandNameEng = DriverConfiguration.Config.BrandNameEng;

                inputdata.LogoPath = DriverConfiguration.Config.ReceiptLogoPath;
                inputdata.QRString = QRString;
                inputdata.SignHash = signhash;
                inputdata.SignTimeStamp = signtimestamp;
                inputdata.signUniqueNum = signuniqueno;
                inputdata.Subtotal = tmpVFDInfo.SubTotal.ToString("0.00");
                // Only the first tax entry is printed. If Taxes is null or empty, this throws, the
                // catch logs it, and the tax and duplicate fields stay unset while the earlier
                // fields are already filled.
                inputdata.Tax1Net = tmpVFDInfo.Taxes[0].TaxNet.ToString("0.00");
                inputdata.Tax1Val = tmpVFDInfo.Taxes[0].TaxValue.ToString("0.00");
                // Duplicate copies get a fixed bilingual notice, and the original copy leaves
                // DuplicateMessage unset.
                if (DuplicateString)
                {
                    inputdata.DuplicateMessage = "النسخة غير مشتملة على الرمز الضريبي (Tax Stamp) ويلزم الحصول على نسخة ممهورة -Duplicate";
                }
            }
            catch (Exception ex)
            {
                // The exception message is logged, and callers receive the partly built object
                // rather than an error.
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Exception While Creating Receipt Structure." + ex.Message);
            }

            return inputdata;
        }

        /// <summary>
        /// Checks that the selected template model defines the tags a receipt needs, using one flag
        /// per tag type. Both seller-attribute tag types count as the same requirement. The rules
        /// are stricter when AppConfig.AreValidationRequired is set.
        /// </summary>
        private bool IsInvoiceValid()
        {
            bool overalValidation = false;

            bool IsTemplateTypeIAvailable = false;
            bool IsTemplateTypeDTAvailable = false;
            bool IsTemplateTypeRAvailable = false;
            bool IsTemplateTypePASTAvailable = false;
            bool IsTemplateTypeCAAvailable = false;
            bool IsTemplateTypeCTAAvilable = false;
            bool IsTemplateTypeNBAvailable = false;
            bool IsTemplateTypeBDAvilable = false;
            bool IsTemplateTypePDAavilable = false;
            bool IsTemplateTypeOSAvailable = false;
            bool IsTemplateTypeFSAvilable = false;
            // Each flag is set if at least one tag of that type exists in the model. Repeated tags
            // and tag types with no case here have no effect.
            foreach (InvoiceTagTableEntry tagtable in this.CurrentDocument.SelectedModel().TagTableList)
            {
                switch (tagtable.Type)
                {
                    case ModelTagType.InvoiceDate:
                        IsTemplateTypeDTAvailable = true;
                        break;
                    case ModelTagType.InvoiceInfo:
                        IsTemplateTypeIAvailable = true;
                        break;
                    case ModelTagType.InvoiceNumber:
                        IsTemplateTypeNBAvailable = true;
                        break;
                    case ModelTagType.TaxType:
                        IsTemplateTypeOSAvailable = true;
                        break;
                    case ModelTagType.ReceiptIdentifier:
                        IsTemplateTypeRAvailable = true;
                        break;
                    case ModelTagType.FuelItemSold:
                        IsTemplateTypeFSAvilable = true;
                        break;
                    case ModelTagType.CustomerAttributeTaxpayerName:
                        IsTemplateTypeCTAAvilable = true;
                        break;
                    case ModelTagType.CustomerAttributeSellerTaxID:
                    case ModelTagType.CustomerAttributeSellerTIN:
                        IsTemplateTypeCAAvailable = true;
                        break;
                    case ModelTagType.NormalItemSold:
                        IsTemplateTypePASTAvailable = true;
                        break;
                    case ModelTagType.BdsReferenceId:
                        IsTemplateTypeBDAvilable = true;
                        break;
                    case ModelTagType.ReferenceInvoice:
                        IsTemplateTypePDAavilable = true;
                        break;
                }
            }

            // Strict rules: invoice info, receipt identifier, date and number tags are mandatory.
            // If any customer, reference, normal-item or BDS tag is present, then both customer
            // attribute types and the tax type tag are also required.
            if (AppConfig.AreValidationRequired)
            {

                // For example, a model with only date, receipt identifier and number tags fails
                // here because the invoice info tag is missing.
                if (!IsTemplateTypeIAvailable || !IsTemplateTypeRAvailable || !IsTemplateTypeDTAvailable || !IsTemplateTypeNBAvailable)
                {
                    overalValidation = false;
                }
                else if (IsTemplateTypeCTAAvilable || IsTemplateTypeCAAvailable || IsTemplateTypePDAavilable || IsTemplateTypePASTAvailable || IsTemplateTypeBDAvilable)
                {
                    // A model that has customer tags but no tax type tag fails, even though every
                    // mandatory tag is present.
                    if (!IsTemplateTypeCTAAvilable || !IsTemplateTypeCAAvailable || !IsTemplateTypeOSAvailable)
                    {
                        overalValidation = false;
                    }
                    else
                    {
                        overalValidation = true;
                    }
                }
                else
                {
                    overalValidation = true;
                }


            }
            else
            {
                // Relaxed rules: only the date and receipt identifier tags are mandatory. Fuel
                // items are added to the list of optional tags that trigger further checks.
                if (!IsTemplateTypeDTAvailable || !IsTemplateTypeRAvailable)
                {
                    overalValidation = false;
                }
                else if (IsTemplateTypeCTAAvilable || IsTemplateTypeCAAvailable || IsTemplateTypePDAavilable || IsTemplateTypePASTAvailable || IsTemplateTypeBDAvilable || IsTemplateTypeFSAvilable)
                {
                    // Any of those optional tags requires both customer attribute types.
                    if (!IsTemplateTypeCTAAvilable || !IsTemplateTypeCAAvailable)
                    {
                        overalValidation = false;
                    }
                    else if (IsTemplateTypeFSAvilable)
                    {
                        // Fuel items also require normal items. For example, date, receipt
                        // identifier, both customer attributes and fuel items, but no normal item
                        // tag, returns false.
                        if (!IsTemplateTypePASTAvailable)
                        {
                            overalValidation = false;
                        }
                        else
                        {
                            overalValidation = true;
                        }
                    }
                    else
                    {
                        overalValidation = true;
                    }
                }
                else
                {
                    overalValidation = true;
                }

            }
            return overalValidation;
        }

        /// <summary>
        /// Returns false as soon as the model contains a Tax1Val or Tax1Net tag while no tax token
        /// mappings are loaded. A model without those tags always passes.
        /// </summary>
        private bool HasTaxTokenMappings(List<TaxTokenMapping> errorTaxTableList)
        {
            bool overalValidation = true;

            foreach (InvoiceTagTableEntry tagtable in this.CurrentDocument.SelectedModel().TagTableList)
            {
                // The check only looks at the shared TaxTokenMappings field. The first tax tag
                // found decides the result, and the loop then stops.
                if( tagtable.Type == ModelTagType.Tax1Val || tagtable.Type == ModelTagType.Tax1Net)
                {
                    if( this.TaxTokenMappings == null ||  this.TaxTokenMappings.Count == 0)
                    {
                        overalValidation = false;
                        break;
                    }
                }
            }

            return overalValidation;
        }

        #endregion
    }



}
