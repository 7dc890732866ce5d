/*
 * Corrects the tax figures parsed from a receipt, uploads receipts that were signed locally, and
 * keeps timing and success and total counts. ReconcileTaxes converts the captured text amounts to
 * decimals and rewrites the net and tax fields of the eight tax slots according to the receipt's
 * AssumptionKey and SaleType, then rebuilds SubTotal when none was captured; SplitTaxAmount and
 * ComputeTaxAmount do the rate arithmetic. UploadPendingReceipts sends two database batches in
 * turn and shares one VFD master, one set of sign parameters and one additional-parameter query
 * between them. A network failure in either batch stops all further uploads.
 * IncrementDriverMetaCounters and the timer helpers are independent steps the caller runs around
 * processing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Constants;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.VFDOperationManager;
using Torvemex.VFDProcess.Core;

using VFD.DBManager;
using VFD.GlobalCommon;
using System.Drawing.Imaging;
using Global = Torvemex.VFDBox.Common.Global;
namespace Torvemex.VFDBox.VFDService
{
    internal sealed partial class PdfProcessControl
    {
        #region Private Data Members

        /// <summary>
        /// Win32 wininet call that returns true when the machine has a connection; conn receives
        /// the connection flags and value must be passed as 0.
        /// </summary>
#if DUPLICATE_INTERNETGETCONNECTEDSTATE
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int conn, int value);
#endif

        #endregion Private Data Members


        #region Private Methods

        /// <summary>
        /// To correct the values of the Local data which is parsed.
        /// </summary>
        private void ReconcileTaxes(CapturedDataTags receiptXMLTags)
        {
            // For this configured name no correction is made at all, so the captured values and
            // SubTotal stay exactly as parsed.
            if (AppConfig.RANameShort == "JALVAVIAKA")
                return;

            // Any exception, such as Taxes holding fewer than eight entries, is only logged by the
            // catch below, and fields already rewritten stay changed.
            try
            {
                // The amount format is passed to every conversion so that the captured strings and
                // the strings written back are read the same way.
                int i_AmountFormat = DriverConfiguration.Config.AmountFormat;

                // Only set by the discount conversion further down; nothing else here reads it.
                bool isPriceTaxIncluding = false;
                decimal s_convTrnstotal_value = 0.0M;
                decimal s_convTRNSTotTax_purchase_tax_1 = 0.0M;
                decimal s_convTRNSTotTax_purchase_tax_2 = 0.0M;
                decimal s_convTRNSTotTax_purchase_tax_3 = 0.0M;
                decimal s_convTRNSTotTax_tax_value_1 = 0.0M;
                decimal s_convTRNSTotTax_tax_value_2 = 0.0M;
                decimal s_convTRNSTotTax_tax_value_3 = 0.0M;
                decimal s_convTRNSTotTax_tax_val_5 = 0.0M;
                decimal s_convTRNSTotTax_tax_val_6 = 0.0M;
                decimal s_convTRNSTotTax_tax_val_7 = 0.0M;
                decimal s_convTRNSTotTax_tax_val_8 = 0.0M;
                decimal s_convTRNSTotTax_tax_val_9 = 0.0M;
                decimal s_convTRNSTotalTax_tax_value = 0.0M;

                // Each captured string is converted into a signed decimal by
                // ConvertIntoAmountSign, and the out variable keeps its zero start value only if
                // that helper leaves it so.
                ConvertIntoAmountSign(receiptXMLTags.Total, i_AmountFormat, out s_convTrnstotal_value);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[0].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_value_1);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[1].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_value_2);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[2].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_value_3);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[3].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_val_5);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[4].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_val_6);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[5].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_val_7);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[6].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_val_8);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[7].TaxVal, i_AmountFormat, out s_convTRNSTotTax_tax_val_9);

                // Only the first three slots' net amounts are needed; slot 1 and slot 2 nets act
                // as the known parts in assumptions four and three.
                ConvertIntoAmountSign(receiptXMLTags.Taxes[0].TaxNet, i_AmountFormat, out s_convTRNSTotTax_purchase_tax_1);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[1].TaxNet, i_AmountFormat, out s_convTRNSTotTax_purchase_tax_2);
                ConvertIntoAmountSign(receiptXMLTags.Taxes[2].TaxNet, i_AmountFormat, out s_convTRNSTotTax_purchase_tax_3);

                // Remainder of the total after subtracting the tax values of slots 2 to 7 (indexes
                // 2 to 7), left to be split over slots 0 and 1. For example, a total of 1180 with
                // all those values zero leaves 1180.
                s_convTRNSTotalTax_tax_value = s_convTrnstotal_value - (s_convTRNSTotTax_tax_value_3
                    + s_convTRNSTotTax_tax_val_5 + s_convTRNSTotTax_tax_val_6 + s_convTRNSTotTax_tax_val_7 + s_convTRNSTotTax_tax_val_8 + s_convTRNSTotTax_tax_val_9);

                // AssumptionKey picks which figures are trusted: 1 has only the total, 2 has the
                // slot 0 tax value, 4 has the slot 0 net, 3 has the slot 2 figures. Any other key
                // changes no tax field and goes straight to the subtotal step.
                if (receiptXMLTags.AssumptionKey == 1)
                {
                    VFDLogger.LogDebugMessage("Assumption One Invoked");

                    // SaleType 0 puts the remainder in the standard VAT slot 0; any other SaleType
                    // puts it, untaxed, in slot 1's net.
                    if (receiptXMLTags.SaleType == 0)
                    {
                        long standardVATRate;

                        // The out value is treated as a status: anything but 0 means the rate
                        // lookup failed.
                        decimal standardVATValue = new ManageTaxTypeMaster().GetStandardVatTaxRate(out standardVATRate);

                        // Returning here also skips the subtotal rebuild below, so SubTotal keeps
                        // its captured value.
                        if (standardVATRate != 0)
                        {
                            VFDLogger.LogErrorMessage("Impossible to get Standard Vat Rate from database.");
                            return;
                        }

                        // The remainder is taken as tax-inclusive: 1180 at a rate of 18 splits
                        // into net 1000 and VAT 180, written back as strings into slot 0.
                        TaxResult purchasetax_tax_1 = SplitTaxAmount(s_convTRNSTotalTax_tax_value, standardVATValue);

                        receiptXMLTags.Taxes[0].TaxNet = decimal.Round(purchasetax_tax_1.net).ToString();
                        receiptXMLTags.Taxes[0].TaxVal = decimal.Round(purchasetax_tax_1.value, 2).ToString();
                    }
                    else
                    {
                        // The remainder is copied unrounded as slot 1's net.
                        receiptXMLTags.Taxes[1].TaxNet = s_convTRNSTotalTax_tax_value.ToString();
                    }
                }
                else if (receiptXMLTags.AssumptionKey == 2)
                {
                    // Assumption two works back from the captured slot 0 VAT value to its net.
                    VFDLogger.LogDebugMessage("Assumption Two Invoked");
                    if (receiptXMLTags.SaleType == 0)
                    {
                        long standardVATRate;

                        decimal standardVATValue = new ManageTaxTypeMaster().GetStandardVatTaxRate(out standardVATRate);

                        if (standardVATRate != 0)
                        {
                            VFDLogger.LogErrorMessage("Impossible to get Standard Vat Rate from database.");
                            return;
                        }

                        // Net equals value times 100 over the rate: 180 at 18 gives 180 × 5.5555…
                        // = 999.999…, which the rounding below turns into 1000.00. A rate of 0
                        // throws DivideByZeroException, which the outer catch logs.
                        decimal purchasetax_net_1 = s_convTRNSTotTax_tax_value_1 * (100 / standardVATValue);
                        purchasetax_net_1 = Math.Round(purchasetax_net_1, 2);

                        // When the remainder exceeds slot 0's gross, the excess is taken as
                        // another tax captured on the receipt.
                        if (s_convTRNSTotalTax_tax_value > (purchasetax_net_1 + s_convTRNSTotTax_tax_value_1))
                        {
                            VFDLogger.LogDebugMessage("Calculted net is bigger,so other tax is captured.");
                            receiptXMLTags.Taxes[0].TaxNet = purchasetax_net_1.ToString();

                            // When an exempt net was captured, the excess is not written anywhere.
                            if (!receiptXMLTags.IsExNetCaptured)
                            {
                                decimal diff_other_tax = s_convTRNSTotalTax_tax_value - (purchasetax_net_1 + s_convTRNSTotTax_tax_value_1);
                                // An excess below 1 is treated as rounding noise. For example, a
                                // remainder of 1250 against 1000 + 180 leaves 70, which goes to
                                // slot 2's net.
                                if (diff_other_tax >= 1)
                                {
                                    VFDLogger.LogInfoMessage("Other tax difference is greater than one hence hcb field is filled.");
                                    receiptXMLTags.Taxes[2].TaxNet = diff_other_tax.ToString();
                                }
                                else
                                {
                                    VFDLogger.LogInfoMessage("Other tax difference is less than one hence hcb field is not filled");
                                }
                            }
                        }
                        else
                        {
                            receiptXMLTags.Taxes[0].TaxNet = purchasetax_net_1.ToString();
                        }
                    }
                    else if (s_convTRNSTotTax_tax_value_1 == 0.0M)
                    {
                        // Reached for a non-zero SaleType with no slot 0 VAT value. A captured
                        // exempt net means slot 2's net is already part of the remainder and is
                        // taken out, so 1180 with 120 there writes 1060.
                        if (!receiptXMLTags.IsExNetCaptured)
                        {
                            receiptXMLTags.Taxes[1].TaxNet = s_convTRNSTotalTax_tax_value.ToString();
                        }
                        else
                        {
                            receiptXMLTags.Taxes[1].TaxNet = (s_convTRNSTotalTax_tax_value - s_convTRNSTotTax_purchase_tax_3).ToString();
                        }
                    }
                    else
                    {
                        // Only logged: no field is changed and processing still goes on to the
                        // subtotal step.
                        VFDLogger.LogErrorMessage("Impossible Condition occured TorvemexTRA parsing will stopped." +
                        "Tax value may be disabled or Purchase Tax value is null.");
                    }
                }
                else if (receiptXMLTags.AssumptionKey == 4)
                {
                    // Assumption four mirrors assumption two, but starts from the captured slot 0
                    // net and derives its VAT value instead.
                    if (receiptXMLTags.SaleType == 0)
                    {
                        long standardVATRate;

                        decimal standardVATValue = new ManageTaxTypeMaster().GetStandardVatTaxRate(out standardVATRate);

                        if (standardVATRate != 0)
                        {
                            VFDLogger.LogInfoMessage("Impossible to get Standard Vat Rate from database.");
                            return;
                        }

                        // Value equals net times the rate over 100: a net of 1000 at 18 gives
                        // 180.00. Only slot 0's TaxVal is rewritten; its net stays as captured.
                        decimal purchase_tax_value_1 = s_convTRNSTotTax_purchase_tax_1 * (standardVATValue / 100);
                        purchase_tax_value_1 = Math.Round(purchase_tax_value_1, 2);

                        // The same excess test as assumption two, with the derived value and
                        // captured net forming slot 0's gross.
                        if (s_convTRNSTotalTax_tax_value > (purchase_tax_value_1 + s_convTRNSTotTax_purchase_tax_1))
                        {
                            VFDLogger.LogInfoMessage("Calculted net is bigger,so other tax is captured.");
                            receiptXMLTags.Taxes[0].TaxVal = purchase_tax_value_1.ToString();

                            if (!receiptXMLTags.IsExNetCaptured)
                            {
                                decimal diff_other_tax = s_convTRNSTotalTax_tax_value - (purchase_tax_value_1 + s_convTRNSTotTax_purchase_tax_1);
                                if (diff_other_tax >= 1)
                                {
                                    VFDLogger.LogInfoMessage("Other tax difference is greater than one hence hcb field is filled.");
                                    receiptXMLTags.Taxes[2].TaxNet = diff_other_tax.ToString();
                                }
                                else
                                {
                                    VFDLogger.LogInfoMessage("Other tax difference is less than one hence hcb field is not filled");
                                }
                            }
                        }
                        else
                        {
                            receiptXMLTags.Taxes[0].TaxVal = purchase_tax_value_1.ToString();
                        }
                    }
                    else if (s_convTRNSTotTax_purchase_tax_1 == 0.0M)
                    {
                        // Mirrors the non-zero SaleType branch of assumption two, with a zero slot
                        // 0 net as the condition instead of a zero value.
                        if (!receiptXMLTags.IsExNetCaptured)
                        {
                            receiptXMLTags.Taxes[1].TaxNet = s_convTRNSTotalTax_tax_value.ToString();
                        }
                        else
                        {
                            receiptXMLTags.Taxes[1].TaxNet = (s_convTRNSTotalTax_tax_value - s_convTRNSTotTax_purchase_tax_3).ToString();
                        }
                    }
                    else
                    {
                        // Only logged; the subtotal step still runs afterwards.
                        VFDLogger.LogErrorMessage("Impossible Condition occured TorvemexTRA parsing will stopped." +
                        "Tax value may be disabled or Purchase Tax value is null.");
                    }
                }
                else if (receiptXMLTags.AssumptionKey == 3)
                {
                    VFDLogger.LogInfoMessage("Assumption four invoked");
                    // In assumption three, slot 2's net and value are known and whatever exceeds
                    // them is assigned to slot 0 or slot 1. When the remainder does not exceed
                    // them, nothing is changed.
                    if (receiptXMLTags.SaleType == 0)
                    {
                        if (s_convTRNSTotalTax_tax_value > s_convTRNSTotTax_purchase_tax_3 + s_convTRNSTotTax_tax_value_3)
                        {
                            // For example, a remainder of 1300 with a slot 2 net of 120 and value
                            // of 0 leaves 1180.
                            decimal calcTaxTrnsTot = s_convTRNSTotalTax_tax_value - (s_convTRNSTotTax_purchase_tax_3 + s_convTRNSTotTax_tax_value_3);
                            long standardVATRate;

                            decimal standardVATValue = new ManageTaxTypeMaster().GetStandardVatTaxRate(out standardVATRate);

                            if (standardVATRate != 0)
                            {
                                VFDLogger.LogInfoMessage("Impossible to get Standard Vat Rate from database.");
                                return;
                            }

                            // That excess is split as tax-inclusive at the standard rate, so 1180
                            // at 18 gives net 1000.00 and VAT 180.00 in slot 0.
                            TaxResult corrtax_1 = SplitTaxAmount(calcTaxTrnsTot, standardVATValue);

                            receiptXMLTags.Taxes[0].TaxNet = decimal.Round(corrtax_1.net, 2).ToString();
                            receiptXMLTags.Taxes[0].TaxVal = decimal.Round(corrtax_1.value, 2).ToString();
                        }
                    }
                    else if (s_convTRNSTotalTax_tax_value > s_convTRNSTotTax_purchase_tax_3 + s_convTRNSTotTax_tax_value_3)
                    {
                        // For a non-zero SaleType the same excess is stored untaxed as slot 1's
                        // net, without rounding.
                        decimal calcTaxTrnsTot = s_convTRNSTotalTax_tax_value - (s_convTRNSTotTax_purchase_tax_3 + s_convTRNSTotTax_tax_value_3);
                        receiptXMLTags.Taxes[1].TaxNet = calcTaxTrnsTot.ToString();
                    }
                }

                // Runs after any of the corrections above, so the rebuilt SubTotal uses the
                // corrected nets and not the captured ones.
                if (!receiptXMLTags.IsSubtotalTokenAvailable)
                {
                    VFDLogger.LogInfoMessage("Subtotal Tokan is not Available so inserted by calculation");

                    decimal calTax1_value;
                    decimal calTax2_value;
                    decimal calTax3_value;
                    decimal calTax4_value;
                    decimal calTax5_value;
                    decimal calTax6_value;
                    decimal calTax7_value;
                    decimal calTax8_value;

                    // The nets are read back from the strings just written, so they pass through
                    // the same format conversion as the captured ones.
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[0].TaxNet, i_AmountFormat, out calTax1_value);
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[1].TaxNet, i_AmountFormat, out calTax2_value);
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[2].TaxNet, i_AmountFormat, out calTax3_value);
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[3].TaxNet, i_AmountFormat, out calTax4_value);
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[4].TaxNet, i_AmountFormat, out calTax5_value);
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[5].TaxNet, i_AmountFormat, out calTax6_value);
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[6].TaxNet, i_AmountFormat, out calTax7_value);
                    ConvertIntoAmountSign(receiptXMLTags.Taxes[7].TaxNet, i_AmountFormat, out calTax8_value);

                    decimal convDiscount = 0.0M;
                    decimal calTaxSum;
                    // Sum of all eight nets. For example, 1000 in slot 0 plus 70 in slot 2 gives
                    // 1070 before any discount.
                    calTaxSum = calTax1_value + calTax2_value + calTax3_value + calTax4_value
                        + calTax5_value + calTax6_value + calTax7_value + calTax8_value;

                    // A discount is included only when its token was captured. This overload of
                    // the conversion also reports whether the price includes tax.
                    if (receiptXMLTags.IsSubtotalDiscountTokenAvailable)
                    {
                        ConvertIntoAmountSign(receiptXMLTags.Discount, out convDiscount, out isPriceTaxIncluding);
                        // When the discount is configured as applied to the grand total, it is
                        // left out of the subtotal. Otherwise it is added with the sign the
                        // conversion gave it.
                        if (DriverConfiguration.Config.IsGrandTotalDiscount != 1)
                        {
                            calTaxSum += convDiscount;
                        }
                    }

                    // Written with the default decimal ToString, not through the configured amount
                    // format.
                    receiptXMLTags.SubTotal = calTaxSum.ToString();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the caller is not told that the correction failed.
                VFDLogger.LogErrorMessage("failure in CorrectVFDdata !!!" + ex.Message);
            }
        }

        /// <summary>
        /// Calculate SalesTax from InclTax.
        /// </summary>
        /// <param name="inclTax"> Total Value </param>
        /// <param name="standardVATValue"> Standard VAT Value </param>
        /// <returns> Tax </returns>
        private TaxResult SplitTaxAmount(decimal inclTax, decimal standardVATValue)
        {
            TaxResult salesTax = new TaxResult();

            // Divides the tax-inclusive amount by 1 + rate/100 with no rounding; the VAT is the
            // difference. For example, 118 at 18 gives net 100 and VAT 18. The callers round both
            // parts afterwards.
            decimal tax_net_1_conv = inclTax / ((standardVATValue / 100) + 1);
            decimal tax_value_1_conv = inclTax - tax_net_1_conv;

            salesTax.net = tax_net_1_conv;
            salesTax.value = tax_value_1_conv;

            return salesTax;
        }

        /// <summary>
        /// Calculates Tax
        /// </summary>
        /// <param name="amount">Amount</param>
        /// <param name="taxRate">Tax Rate</param>
        /// <param name="tprice">IsPriceTaxInclusive</param>
        /// <returns>Tax Value</returns>
        internal decimal ComputeTaxAmount(decimal amount, decimal taxRate, bool tprice)
        {
            decimal pValue = 0;
            // A zero rate returns 0 at once, whatever the amount.
            if (taxRate == 0.0M)
            {
                return 0;
            }
            else
            {
                // Inclusive prices first strip the tax and then apply the rate: 118 at 18 gives
                // 118 × 100 / 118 = 100, then 100 × 18 / 100 = 18. Exclusive prices apply the rate
                // directly, so 100 at 18 also gives 18. No rounding is done.
                if (tprice)
                    pValue = amount * 100 / (100 + taxRate) * taxRate / 100;
                else
                    pValue = amount * taxRate / 100;
            }

            return pValue;
        }

        /// <summary>
        /// Check weather TRNS TOTAL is equal to sum of all tax + TRNS TOTAL TAX
        /// </summary>
        internal static bool VerifyAmountsMatch(decimal receiptTotal, decimal sumOfTaxes)
        {
            // Only whole parts are compared, and the sum may be one unit above the total. A total
            // of 100.40 matches sums of 100.99 or 101.20. A sum of 99.90 does not match, because
            // its whole part is 99 and neither 100 nor 101. Truncate moves toward zero, so
            // negative amounts round up in size.
            if(decimal.Truncate(receiptTotal) != decimal.Truncate(sumOfTaxes) && decimal.Truncate(receiptTotal + 1) != decimal.Truncate(sumOfTaxes))
            {
                VFDLogger.LogErrorMessage("The value of Total amount" + receiptTotal + " does not matches with Sum of taxes" + sumOfTaxes + "or Sum of taxes+1 which is too big " + (receiptTotal + 1));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a sortable key: the unpadded year, then a two-digit month and day, an underscore,
        /// then a two-digit hour, minute and second, with no separators between the parts. A null
        /// input gives an empty string.
        /// </summary>
        public static string FormatDateTimeKey(Nullable<DateTime> dateTimeVal)
        {
            if (!dateTimeVal.HasValue)
            {
                return string.Empty;
            }

            DateTime lStartTime = dateTimeVal.Value;

            // The year is an int, but adding it to the month string makes the whole expression
            // string concatenation, not numeric addition.
            return lStartTime.Year + lStartTime.Month.ToString("d2") + lStartTime.Day.ToString("d2") + "_" +
                    lStartTime.Hour.ToString("d2") + lStartTime.Minute.ToString("d2") + lStartTime.Second.ToString("d2");
        }

        /// <summary>
        ///  Generate SHA1 Token
        /// </summary>
        private string ComputeSha1Hash(string s_generateKeyValue)
        {
            // ASCII encoding turns any non-ASCII character into '?', so strings that differ only
            // in such characters hash the same.
            byte[] arrbyte = System.Text.Encoding.ASCII.GetBytes(s_generateKeyValue);

            // The 20-byte SHA-1 digest is turned into text by Global.ConvertSignHexToString.
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            return Global.ConvertSignHexToString(sha.ComputeHash(arrbyte));
        }

        /// <summary>
        /// The proxy of the driver configuration; its settings stay unset unless the proxy is
        /// enabled.
        /// </summary>
        private ProxyProperties ConfiguredProxy()
        {
            ProxyProperties proxyProperties = new ProxyProperties();
            if (DriverConfiguration.Config.IsProxyEnable == 1)
            {
                proxyProperties.ProxyAddress = DriverConfiguration.Config.ProxyAddress;
                proxyProperties.ProxyPasscode = DriverConfiguration.Config.ProxyPasscode;
                proxyProperties.ProxyUserName = DriverConfiguration.Config.ProxyUserName;
            }
            return proxyProperties;
        }

        /// <summary>
        /// With the client info panel shown, the configured values take over, ClientID included.
        /// </summary>
        private void SetClientInfo(SignRequestParams signRequestParams)
        {
            if (AppConfig.ShowClientInfoPanel)
            {
                signRequestParams.BranchId = DriverConfiguration.Config.BranchId;
                signRequestParams.PosId = DriverConfiguration.Config.POSId;
                signRequestParams.RegistrationId = DriverConfiguration.Config.RegId;
                signRequestParams.AuthKey = DriverConfiguration.Config.AccessKey;
                signRequestParams.ClientID = DriverConfiguration.Config.ClinetId;
                signRequestParams.ServiceId = DriverConfiguration.Config.MerchantServiceID;
                signRequestParams.PublicKey = DriverConfiguration.Config.PublicKey;
                signRequestParams.Certificate = DriverConfiguration.Config.Certificate;
            }
        }

        /// <summary>
        /// Handles the uploading of the Local Receipts
        /// </summary>
        public void UploadPendingReceipts(String TRANSACTION_TYPE)
        {

            // Both lists are filled from the database before any upload; they start empty so the
            // count checks work even when a lookup is skipped by an early return.
            List<InvoiceSignData> signedOutGoing = new List<InvoiceSignData>();
            List<InvoiceSignData> signedIncoming = new List<InvoiceSignData>();

            VFDMaster m_vFDMaster = null;
            String clientVersion = string.Empty;
            // Set by each upload call. Once true it stops the current batch and prevents the
            // second batch from starting.
            bool networkFailed = false;

            try
            {
                long ierrorValue = 0;
                // The returned token is only checked for presence. A zero error with a blank token
                // is reported under error code -7029, and a non-zero error under its own code;
                // both abandon the whole upload.
                string authToken = GetSignProcessorName(out ierrorValue);
                if (ierrorValue != 0 || string.IsNullOrWhiteSpace(authToken))
                {
                    if (ierrorValue == 0)
                    {
                        VFDLogger.LogErrorMessage(Global.GetValueofError(-7029L) + ".");
                        return;
                    }
                    VFDLogger.LogErrorMessage(Global.GetValueofError(ierrorValue) + ".");
                    return;
                }

                // Proxy settings stay unset unless the proxy is enabled in the driver
                // configuration.
                ProxyProperties proxyProperties = ConfiguredProxy();

                SignRequestParams signRequestParams = null;
                OperationInputParams inputParams = new OperationInputParams();
                inputParams.IsUploading = true;
                OperationOutputParams outputParams = new OperationOutputParams();
                object outgoingQuery = null;

                // The last argument selects the batch: status 1 is handled first as the outgoing
                // batch, status 3 second as the incoming one.
                signedOutGoing = DatabaseOperations.GetLocallySignedReceipts(TRANSACTION_TYPE, AppConfig.TinIdentifier, 1);
                signedIncoming = DatabaseOperations.GetLocallySignedReceipts(TRANSACTION_TYPE, AppConfig.TinIdentifier, 3);

                // Set by each upload to ask for a daemon response notice when an error occurs.
                bool isNetworkDUP = false;
                VfdOperations vfdOperations = new VfdOperations();
                if (signedOutGoing.Count > 0)
                {
                    VFDLogger.LogInfoMessage("Processing the outgoing receipts for TIN No " + AppConfig.TinIdentifier + ". Process For Transaction Type" + TRANSACTION_TYPE + ". OutgoingReceipt count=" + signedOutGoing.Count.ToString());


                    // The master is fetched only when there is outgoing work. On an error or a
                    // null result the method returns, so the incoming batch is skipped too.
                    m_vFDMaster = GetVfdMaster(TRANSACTION_TYPE, out ierrorValue);
                    if (ierrorValue != 0)
                    {
                        VFDLogger.LogErrorMessage("returning - unable to save the captured receipt count ");
                        VFDLogger.LogErrorMessage(Global.GetValueofError(ierrorValue));
                        return;
                    }

                    if ((object)m_vFDMaster == null)
                    {
                        VFDLogger.LogErrorMessage("returning processing captured receipt - vFD master returned is null");
                        return;
                    }

                    clientVersion = new ManageDownloadManager().GetCurrentVersion();

                    // Identity fields come from the VFD master, version and price-tax flag from
                    // configuration.
                    signRequestParams = new SignRequestParams();
                    signRequestParams.AuthToken = m_vFDMaster.AuthToken;
                    signRequestParams.VFDSerial = m_vFDMaster.VFDSerial;
                    signRequestParams.ServerKey = m_vFDMaster.ServerKey;
                    signRequestParams.ClientVersion = clientVersion;

                    signRequestParams.ClientID = m_vFDMaster.ClientId;

                    signRequestParams.IsPriceTaxincluding = DriverConfiguration.Config.IsPriceTaxIncluding.ToString();
                    signRequestParams.LicenseExpiryDate = AppConfig.TrialExpiryDate;

                    // With the client info panel shown, the configured values take over, including
                    // ClientID, which replaces the master's value set just above.
                    SetClientInfo(signRequestParams);

                    // The extra parameters are attached only when the query succeeds. outputParams
                    // is passed to every upload either way, and a non-null result is reused by the
                    // incoming batch.
                    outgoingQuery = DatabaseOperations.GetSignRequestAdditionalParams(m_vFDMaster, inputParams, out outputParams, out ierrorValue);
                    if (ierrorValue == 0)
                    {
                        signRequestParams.AddtionalRequestParamerters = outgoingQuery;
                    }

                    foreach (InvoiceSignData item in signedOutGoing)
                    {
                        // Every receipt is uploaded with the same master and parameters. The call
                        // also overwrites the shared ErrorMessage field, so the message read below
                        // is always this receipt's.
                        bool processed = vfdOperations.UploadLocalAuthorisedReceipts(DatabaseOperations, item, m_vFDMaster, signRequestParams, outputParams, proxyProperties, DriverConfiguration.Config.IsDeviceConnectedToLocalServer, out networkFailed, out isNetworkDUP, out this.ErrorMessage, out ierrorValue);

                        // A zero error code with processed false is not treated as a failure; only
                        // any message is passed on.
                        if (ierrorValue == 0)
                        {
                            if (processed)
                            {
                                string sMessage = "Successfully Uploaded" + " Receipt No: " + item.InvoiceNumber + ". TIN No:" + AppConfig.TinIdentifier + " And TRANS=" + TRANSACTION_TYPE;

                                NotifyDaemonInfo(sMessage);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ErrorMessage))
                                {
                                    NotifyDaemonInfo(ErrorMessage);
                                }
                            }
                        }
                        else
                        {
                            // On a failure the looked-up error text is replaced by the call's own
                            // message when there is one.
                            string sErroMessage = Global.GetValueofError(ierrorValue);

                            if (!string.IsNullOrEmpty(ErrorMessage))
                            {
                                sErroMessage = ErrorMessage + " : " + ErrorMessage;
                            }

                            NotifyDaemonInfo(sErroMessage);

                            // For this flag the daemon also gets a response carrying the error
                            // code and no payload.
                            if (isNetworkDUP)
                            {
                                NotifyDaemonResponse(ierrorValue, null);
                            }
                        }

                        // Stops at the first network failure, leaving the rest of the receipts for
                        // a later run.
                        if (networkFailed)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // An empty outgoing batch is logged but does not stop the incoming batch.
                    VFDLogger.LogErrorMessage("No Records found for TIN No " + AppConfig.TinIdentifier + "And TRANS=" + TRANSACTION_TYPE);
                }



                // Skipped entirely if any outgoing upload failed on the network.
                if (!networkFailed)
                {
                    if (signedIncoming.Count > 0)
                    {
                        VFDLogger.LogInfoMessage("Processing the incomingReceipts for Transaction Type " + TRANSACTION_TYPE + ". Total Count = " + signedIncoming.Count.ToString());

                        // Reuses the master from the outgoing batch when it ran; otherwise fetches
                        // it here, and an error code returns without uploading.
                        if ((object)m_vFDMaster == null)
                        {
                            long errorValue;
                            m_vFDMaster = GetVfdMaster(TRANSACTION_TYPE, out errorValue);
                            if (errorValue != 0)
                            {
                                VFDLogger.LogErrorMessage("returning - unable to save the captured receipt count ");
                                VFDLogger.LogErrorMessage(Global.GetValueofError(errorValue));
                                return;
                            }

                            clientVersion = new ManageDownloadManager().GetCurrentVersion();
                        }

                        // Built the same way as for the outgoing batch, only when that batch did
                        // not build it.
                        if ((object)signRequestParams == null)
                        {
                            signRequestParams = new SignRequestParams();
                            signRequestParams.AuthToken = m_vFDMaster.AuthToken;
                            signRequestParams.VFDSerial = m_vFDMaster.VFDSerial;
                            signRequestParams.ServerKey = m_vFDMaster.ServerKey;
                            signRequestParams.ClientVersion = clientVersion;

                            signRequestParams.ClientID = m_vFDMaster.ClientId;

                            signRequestParams.IsPriceTaxincluding = DriverConfiguration.Config.IsPriceTaxIncluding.ToString();
                            signRequestParams.LicenseExpiryDate = AppConfig.TrialExpiryDate;

                            SetClientInfo(signRequestParams);
                        }

                        long ierrorOutgoingValue = 0L;
                        // The query is run again only when the outgoing batch left none, so a
                        // result from there is shared as is.
                        if (outgoingQuery == null)
                        {
                            outgoingQuery = DatabaseOperations.GetSignRequestAdditionalParams(m_vFDMaster, inputParams, out outputParams, out ierrorOutgoingValue);
                            if (ierrorOutgoingValue == 0)
                            {
                                signRequestParams.AddtionalRequestParamerters = outgoingQuery;
                            }
                        }

                        // Same per-receipt handling as the outgoing loop: notices for success or
                        // failure, a response for the flagged case, and a break on network
                        // failure.
                        foreach (InvoiceSignData item in signedIncoming)
                        {
                            bool processed = vfdOperations.UploadLocalAuthorisedReceipts(DatabaseOperations, item, m_vFDMaster, signRequestParams, outputParams, proxyProperties, DriverConfiguration.Config.IsDeviceConnectedToLocalServer, out networkFailed, out isNetworkDUP, out this.ErrorMessage, out ierrorValue);

                            if (ierrorValue == 0)
                            {
                                if (processed)
                                {
                                    string sMessage = "Successfully Uploaded" + " Receipt No: " + item.InvoiceNumber + ". TIN No:" + AppConfig.TinIdentifier + " And TRANS=" + TRANSACTION_TYPE;

                                    NotifyDaemonInfo(sMessage);
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(ErrorMessage))
                                    {
                                        NotifyDaemonInfo(ErrorMessage);
                                    }
                                }
                            }
                            else
                            {
                                string sErroMessage = Global.GetValueofError(ierrorValue);

                                if (!string.IsNullOrEmpty(ErrorMessage))
                                {
                                    sErroMessage = ErrorMessage + " : " + ErrorMessage;
                                }

                                NotifyDaemonInfo(sErroMessage);

                                if (isNetworkDUP)
                                {
                                    NotifyDaemonResponse(ierrorValue, null);
                                }
                            }

                            if (networkFailed)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("No Records found for TIN No " + AppConfig.TinIdentifier + TRANSACTION_TYPE);
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception ends both batches, and uploads already sent stay sent.
                VFDLogger.LogErrorMessage("Exception Occured in business layer: " + ex.Message);
            }
        }


        /// <summary>
        /// Start does not reset, so a stopwatch that is reused keeps adding to its earlier elapsed
        /// time unless the caller resets it.
        /// </summary>
        public void StartTimer(Stopwatch sWatch)
        {
            sWatch.Start();
        }

        /// <summary>
        /// Stopping before reading Elapsed fixes the measured time to this call.
        /// </summary>
        public void StopTimerAndLog(Stopwatch sWatch, string invNumber)
        {
            sWatch.Stop();
            TimeSpan ts = sWatch.Elapsed;
            // The components are logged, not totals. For example, 1.5 seconds logs 0 hours, 0
            // minutes, 1 seconds and 500 ms, and any whole days are not shown.
            VFDLogger.LogInfoMessage(string.Format(
                "Time spent by torvemex core service for {4}: \t{0}hours,\t{1}minutes\t{2} seconds\t{3}ms", ts.Hours,
                ts.Minutes, ts.Seconds, ts.Milliseconds, invNumber));
        }

        /// <summary>
        /// To udate the devade meta table to increament the success and total number.
        /// </summary>
        public bool IncrementDriverMetaCounters(string transactionType)
        {
            long merrorvalue;

            ManageDriverMetaBase manageDriverMetaBase = new ManageDriverMetaBase();
            bool retVal = false;
            bool successNumRetval = false, totalNumRetval = false;

            // Both counters are stored as strings per transaction type. If either is null or
            // empty, nothing is written and false is returned.
            string successMetaValue = manageDriverMetaBase.GetValuesFromDriverMeta(transactionType, Constant.DM_KEY_SUCCESS_COUNT);
            string totalMetaValue = manageDriverMetaBase.GetValuesFromDriverMeta(transactionType, Constant.DM_KEY_TOTAL_COUNT);

            if (!string.IsNullOrEmpty(successMetaValue) && !string.IsNullOrEmpty(totalMetaValue))
            {
                // Convert.ToInt32 throws on text that is not a number, and nothing here catches
                // it, so the exception reaches the caller.
                int successMetaNum = Convert.ToInt32(successMetaValue);
                int totalMetaNum = Convert.ToInt32(totalMetaValue);

                successMetaNum++;
                totalMetaNum++;

                // Both counts go up by one on each call. For example, 41 and 50 become 42 and 51.
                // The two writes are separate, so one can succeed while the other fails and leave
                // the counters out of step.
                if (manageDriverMetaBase.SetValuesForDriverMeta(transactionType, Constant.DM_KEY_SUCCESS_COUNT, successMetaNum.ToString(), out merrorvalue))
                {
                    successNumRetval = true;
                }
                else
                    VFDLogger.LogErrorMessage("Updation for success count faild.");


                if (manageDriverMetaBase.SetValuesForDriverMeta(transactionType, Constant.DM_KEY_TOTAL_COUNT, totalMetaNum.ToString(), out merrorvalue))
                {
                    totalNumRetval = true;
                }
                else
                    VFDLogger.LogErrorMessage("Updation for Total Count failed.");
            }
            else
                VFDLogger.LogErrorMessage("Success Count / Total Count seems to be null for TIN No " + AppConfig.TinIdentifier + "And TRANS=" + transactionType);

            // True only when both writes succeeded.
            if (successNumRetval & totalNumRetval)
            {
                retVal = true;
            }

            return retVal;
        }


        #endregion Private Methods
    }
}
