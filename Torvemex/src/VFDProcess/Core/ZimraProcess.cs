/*
 * Bridges managed code to a native library that carries out the tax-authority operations, and
 * turns sale details into fiscal day counters. SendRequest copies the request bytes into unmanaged
 * memory and picks the native entry point from the request type. It then reads the returned ANSI
 * text and hands the native buffer back through FreeMemory. Both GetZimraFiscalDayCounter
 * overloads walk every sale line's tax and payment details. The second overload also folds
 * payments into a caller-held running balance list, merging them by currency and money type.
 * Amounts are rounded through GetTruncatedFloatValue, and payment modes are mapped through
 * getZimraMoneyTypeCode.
 */
using System;
using System.Collections.Generic;
using Torvemex.SignProcess.Core;
using System.Runtime.InteropServices;
using CounterTypeCode = Torvemex.VFDProcess.Core.ZimraFiscalCounterType;

namespace Torvemex.VFDProcess.Core
{
    /// <summary>
    /// Every useful member is static, so no state is kept between calls. The only state carried
    /// across calls is the balance list a caller passes by reference to the second counter
    /// overload.
    /// </summary>
    public class ZimraProcess
    {
        /// <summary>
        /// Every native entry point takes a pointer to the request bytes plus their length and
        /// returns a pointer. SendRequest reads that pointer as a null-terminated ANSI string and
        /// then releases it with FreeMemory.
        /// </summary>
        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr RegistrationWrapper(IntPtr data, int length);

        /// <summary>
        /// Releases a buffer returned by one of the wrapper calls; SendRequest calls it once per
        /// request, after the text has been copied out.
        /// </summary>
        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void FreeMemory(IntPtr data);

        /// <summary>
        /// Same shape as RegistrationWrapper; SendRequest picks one of these entry points per
        /// request type.
        /// </summary>
        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr OpenDayWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr CloseDayWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr StatusRequestWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr SignReceiptWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr UploadReceiptWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr IssueCertificateWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr GetServerCertificateWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr TaxpayerInfoRequestWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr PingRequestWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr SubmitFileRequestWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr GetFileStatusRequestWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr ConfigRequestWrapper(IntPtr data, int length);

        [DllImport("zimraWrapper.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr IsPKIExpirySignatureValidWrapper(IntPtr data, int length);

        /// <summary>
        /// Empty; no instance state exists, so the static members work without one.
        /// </summary>
        public ZimraProcess()
        {
        }

        /// <summary>
        /// Sends raw request bytes to the native entry point that matches objRequestType and
        /// returns its reply as text. On success nErr stays 0 and Logs stays empty. Any managed
        /// exception is caught and logged as three or six error entries, then reported as nErr =
        /// -9999 with an empty string returned. A null InputRequest fails on .Length inside the
        /// try, so it takes that same error path.
        /// </summary>
        public static string SendRequest(byte[] InputRequest, RequestType objRequestType, out List<LogData> Logs,out long nErr)
        {
            // Returned unchanged when an exception is raised before the reply is read.
            string str = string.Empty;
            IntPtr hGlobal = IntPtr.Zero;
            nErr = 0;
            // Logs is always a new list, even on success, so callers can read it without a null
            // check.
            Logs = new List<LogData>();

            try
            {
                // The length is taken from the array and passed along, because the native side
                // receives a bare pointer with no size of its own.
                int length = InputRequest.Length;
                // AllocHGlobal gives a fixed unmanaged block that the garbage collector will not
                // move while the native call runs.
                hGlobal = Marshal.AllocHGlobal(length);
                // Exactly length bytes are copied and nothing terminates them, so the length
                // argument is the only bound handed to the native side.
                Marshal.Copy(InputRequest, 0, hGlobal, length);

                // Stays IntPtr.Zero when objRequestType matches no case below. PtrToStringAnsi
                // then returns null, so in that case the method returns null rather than an empty
                // string.
                IntPtr FunPtr = IntPtr.Zero;

                // Each request type maps to exactly one native entry point; a request type without
                // a case here makes no native call at all.
                switch(objRequestType)
                {
                    case RequestType.REGISTRATION_REQUEST:
                        FunPtr = RegistrationWrapper(hGlobal, length); 
                        break;
                    case RequestType.OPEN_DAY_COMPOSITE_REQUEST:
                        FunPtr = OpenDayWrapper(hGlobal, length); 
                        break;
                    case RequestType.CLOSE_DAY_COMMAND:
                        FunPtr = CloseDayWrapper(hGlobal, length); 
                        break;
                    case RequestType.GET_STATUS_REQUEST:
                        FunPtr = StatusRequestWrapper(hGlobal, length); 
                        break;
                    case RequestType.SIGN_REQUEST:
                        FunPtr = SignReceiptWrapper(hGlobal, length); 
                        break;
                    case RequestType.UPLOAD_RECEIPT:
                        FunPtr = UploadReceiptWrapper(hGlobal, length); 
                        break;
                    case RequestType.ISSUE_CERTIFICTE:
                        FunPtr = IssueCertificateWrapper(hGlobal, length); 
                        break;
                    case RequestType.GET_SERVER_CERTIFICATE:
                        FunPtr = GetServerCertificateWrapper(hGlobal, length); 
                        break;
                    case RequestType.GET_TAXPAYER_INFO:
                        FunPtr = TaxpayerInfoRequestWrapper(hGlobal, length); 
                        break;
                    case RequestType.PING_REQUEST:
                        FunPtr = PingRequestWrapper(hGlobal, length); 
                        break;
                    case RequestType.UPLOAD_RECEIPTS_IN_BATCH:
                        FunPtr = SubmitFileRequestWrapper(hGlobal, length); 
                        break;
                    case RequestType.CHECK_BATCH_RECEIPT_STATUS:
                        FunPtr = GetFileStatusRequestWrapper(hGlobal, length); 
                        break;
                    case RequestType.GET_CONFIG_REQUEST:
                        FunPtr = ConfigRequestWrapper(hGlobal, length); 
                        break;
                    case RequestType.PKI_SIGNATURE__VALIDATION:
                        FunPtr = IsPKIExpirySignatureValidWrapper(hGlobal, length); 
                        break;
                }

                // The reply is copied into a managed string before its buffer is freed, since
                // reading it after FreeMemory would touch released memory.
                str = Marshal.PtrToStringAnsi(FunPtr);
                // Releases the request copy; the native call that read it has already returned.
                Marshal.FreeHGlobal(hGlobal);
                hGlobal = IntPtr.Zero;
                // The reply buffer came from the native library, so it goes back through that
                // library's FreeMemory rather than Marshal.FreeHGlobal.
                FreeMemory(FunPtr);
            }
            catch (Exception ex)
            {
                // Message, stack trace and source are logged first; the same three are added for
                // the inner exception only when one exists.
                Logs.Add(new LogData(LogLevel.ERROR, "ZIMARA Core Exception: " + ex.Message));
                Logs.Add(new LogData(LogLevel.ERROR, "ZIMARA Core Exception StackTrace: " + ex.StackTrace));
                Logs.Add(new LogData(LogLevel.ERROR, "ZIMARA Core Exception Source: " + ex.Source));
                if (ex.InnerException != null)
                {
                    Logs.Add(new LogData(LogLevel.ERROR, "ZIMARA Core Inner Exception: " + ex.InnerException.Message));
                    Logs.Add(new LogData(LogLevel.ERROR, "ZIMARA Core Inner Exception StackTrace: " + ex.InnerException.StackTrace));
                    Logs.Add(new LogData(LogLevel.ERROR, "ZIMARA Core Inner Exception Source: " + ex.InnerException.Source));
                }

                // -9999 is the only non-zero value this method sets, and it marks any caught
                // exception.
                if (hGlobal != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(hGlobal);
                }
                nErr = -9999;
            }

            return str;
        }
        /// <summary>
        /// Builds one counter for each positive tax net amount and one for each positive tax
        /// amount, plus one for each positive payment on invoices only. Duplicates are not merged,
        /// so two lines with the same tax give two separate entries. Credit notes turn the tax
        /// counters negative, while debit notes keep them positive, and values are cast to float
        /// but not rounded. Example: an invoice line with TaxNet 100, TaxValue 15 and a cash
        /// payment of 115 gives SaleByTax 100, SaleTaxByTax 15 and a Cash BalanceByMoneyType of
        /// 115.
        /// </summary>
        public static List<FiscalDayCounter> GetZimraFiscalDayCounter(SaleDetails objSaleDetails)
        {
            List<FiscalDayCounter> lstFCounter = new List<FiscalDayCounter>();

            // A null or empty Detail list yields an empty result. Each line's TaxDetails must be
            // non-null, since it is indexed directly.
            if (objSaleDetails.Detail != null && objSaleDetails.Detail.Count > 0)
            {
                for (int i = 0; i < objSaleDetails.Detail.Count; i++)
                {
                    //Tax Details Computataion
                    for (int j = 0; j < objSaleDetails.Detail[i].TaxDetails.Count; j++)
                    {
                        //Process Tax Net Details
                        if (objSaleDetails.Detail[i].TaxDetails[j].TaxNet > 0)
                        {
                            // Only a positive TaxNet reaches here; a zero or negative net adds no
                            // counter.
                            FiscalDayCounter fcTax = new FiscalDayCounter();                           

                            

                            // Cast to float first; the sign is flipped below for credit notes, so
                            // their counters carry negative values.
                            fcTax.value = (float)objSaleDetails.Detail[i].TaxDetails[j].TaxNet;
                            // For a receipt type other than these three, this code leaves
                            // counterType unset and keeps the value positive.
                            if (objSaleDetails.ReceiptType == ReceiptIdentifier.INVOICE)
                            {
                                fcTax.counterType = (int)CounterTypeCode.SaleByTax;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                            {
                                fcTax.counterType = (int)CounterTypeCode.CreditNoteByTax;
                                fcTax.value = fcTax.value * -1;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.DEBIT_NOTE)
                            {
                                fcTax.counterType = (int)CounterTypeCode.DebitNoteByTax;
                            }
                            // The currency comes from the sale line, so lines in different
                            // currencies give separate counters.
                            fcTax.currencyCode = objSaleDetails.Detail[i].CurrencyCode;

                            int taxid = 0;
                            // A TaxID that is not a whole number leaves taxid at 0, so all such
                            // taxes share id 0 in the counters.
                            Int32.TryParse(objSaleDetails.Detail[i].TaxDetails[j].TaxID, out taxid);

                            fcTax.taxId = taxid;
                            fcTax.taxName = objSaleDetails.Detail[i].TaxDetails[j].TaxName;
                            fcTax.taxPercent = (float)objSaleDetails.Detail[i].TaxDetails[j].TaxPercent;

                            lstFCounter.Add(fcTax);
                        }

                        //Process Tax Value Details
                        if (objSaleDetails.Detail[i].TaxDetails[j].TaxValue > 0)
                        {
                            FiscalDayCounter fcTaxValue = new FiscalDayCounter();



                            

                            // The tax amount itself follows the same pattern: positive TaxValue
                            // only, negated for credit notes, debit notes left positive.
                            fcTaxValue.value = (float)objSaleDetails.Detail[i].TaxDetails[j].TaxValue;
                            if (objSaleDetails.ReceiptType == ReceiptIdentifier.INVOICE)
                            {
                                fcTaxValue.counterType = (int)CounterTypeCode.SaleTaxByTax;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                            {
                                fcTaxValue.counterType = (int)CounterTypeCode.CreditNoteTaxByTax;
                                fcTaxValue.value = fcTaxValue.value * -1;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.DEBIT_NOTE)
                            {
                                fcTaxValue.counterType = (int)CounterTypeCode.DebitNoteTaxByTax;
                            }
                            fcTaxValue.currencyCode = objSaleDetails.Detail[i].CurrencyCode;

                            int taxid = 0;
                            Int32.TryParse(objSaleDetails.Detail[i].TaxDetails[j].TaxID, out taxid);

                            fcTaxValue.taxId = taxid;
                            fcTaxValue.taxName = objSaleDetails.Detail[i].TaxDetails[j].TaxName;
                            fcTaxValue.taxPercent = (float)objSaleDetails.Detail[i].TaxDetails[j].TaxPercent;

                            // For each tax detail the by-tax counter is added before the
                            // tax-amount counter, and a line's payments come only after all of its
                            // tax details.
                            lstFCounter.Add(fcTaxValue);
                        }
                    }

                    //Payment Details Computation
                    if (objSaleDetails.ReceiptType == ReceiptIdentifier.INVOICE && objSaleDetails.Detail[i].PaymentDetails != null && objSaleDetails.Detail[i].PaymentDetails.Count > 0)
                    {
                        // In this overload payments become counters only for invoices, so credit
                        // and debit notes add nothing to the money-type balances.
                        for (int k = 0; k < objSaleDetails.Detail[i].PaymentDetails.Count; k++)
                        {
                            if (objSaleDetails.Detail[i].PaymentDetails[k].Amount > 0)
                            {
                                FiscalDayCounter fcPayment = new FiscalDayCounter();

                                // Payment counters carry a money type instead of tax fields;
                                // taxId, taxName and taxPercent are left unset.
                                fcPayment.counterType = (int)CounterTypeCode.BalanceByMoneyType;                                

                                
                                fcPayment.currencyCode = objSaleDetails.Detail[i].CurrencyCode;
                                // An unmapped payment mode becomes Unknown rather than failing.
                                fcPayment.moneyType = (int)getZimraMoneyTypeCode(objSaleDetails.Detail[i].PaymentDetails[k].Mode);
                                fcPayment.value = (float)objSaleDetails.Detail[i].PaymentDetails[k].Amount;

                                lstFCounter.Add(fcPayment);
                            }
                        }
                    }
                }
            }

            return lstFCounter;
        }

        /// <summary>
        /// Builds the same tax counters as the first overload, with two differences and a separate
        /// path for payments. The by-tax value here is TaxNet plus TaxValue, and every value is
        /// rounded to two decimals. Payments are not put in the returned list at all. They go into
        /// BalanceCounterList, which the caller keeps across receipts so that one running balance
        /// builds up per currency and money type.
        /// </summary>
        public static List<FiscalDayCounter> GetZimraFiscalDayCounter(SaleDetails objSaleDetails,ref List<FiscalDayCounter> BalanceCounterList)
        {
            List<FiscalDayCounter> lstFCounter = new List<FiscalDayCounter>();

            if (objSaleDetails.Detail != null && objSaleDetails.Detail.Count > 0)
            {
                for (int i = 0; i < objSaleDetails.Detail.Count; i++)
                {
                    //Tax Details Computataion
                    for (int j = 0; j < objSaleDetails.Detail[i].TaxDetails.Count; j++)
                    {
                        //Process Tax Net Details
                        if (objSaleDetails.Detail[i].TaxDetails[j].TaxNet > 0)
                        {
                            FiscalDayCounter fcTax = new FiscalDayCounter();
                            // The by-tax counter holds the gross amount: TaxNet 100 and TaxValue
                            // 15 give 115, where the first overload reports 100. The condition
                            // above still tests TaxNet alone, so a line with zero net adds no
                            // by-tax counter even if it carries tax.
                            var netAmount = objSaleDetails.Detail[i].TaxDetails[j].TaxNet + objSaleDetails.Detail[i].TaxDetails[j].TaxValue;


                            fcTax.value = (float)netAmount;
                            if (objSaleDetails.ReceiptType == ReceiptIdentifier.INVOICE)
                            {
                                fcTax.counterType = (int)CounterTypeCode.SaleByTax;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                            {
                                fcTax.counterType = (int)CounterTypeCode.CreditNoteByTax;
                                fcTax.value = fcTax.value * -1;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.DEBIT_NOTE)
                            {
                                fcTax.counterType = (int)CounterTypeCode.DebitNoteByTax;
                            }
                            fcTax.currencyCode = objSaleDetails.Detail[i].CurrencyCode;

                            int taxid = 0;
                            Int32.TryParse(objSaleDetails.Detail[i].TaxDetails[j].TaxID, out taxid);

                            fcTax.taxId = taxid;
                            fcTax.taxName = objSaleDetails.Detail[i].TaxDetails[j].TaxName;
                            fcTax.taxPercent = (float)objSaleDetails.Detail[i].TaxDetails[j].TaxPercent;
                            // Rounding comes after the sign change, so a credit note amount of
                            // 115.004 becomes -115.00.
                            fcTax.value = GetTruncatedFloatValue(fcTax.value);
                            lstFCounter.Add(fcTax);
                        }

                        //Process Tax Value Details
                        if (objSaleDetails.Detail[i].TaxDetails[j].TaxValue > 0)
                        {
                            // Same as the tax-amount counter in the first overload, apart from the
                            // rounding at the end.
                            FiscalDayCounter fcTaxValue = new FiscalDayCounter();

                            fcTaxValue.value = (float)objSaleDetails.Detail[i].TaxDetails[j].TaxValue;
                            if (objSaleDetails.ReceiptType == ReceiptIdentifier.INVOICE)
                            {
                                fcTaxValue.counterType = (int)CounterTypeCode.SaleTaxByTax;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                            {
                                fcTaxValue.counterType = (int)CounterTypeCode.CreditNoteTaxByTax;
                                fcTaxValue.value = fcTaxValue.value * -1;
                            }
                            else if (objSaleDetails.ReceiptType == ReceiptIdentifier.DEBIT_NOTE)
                            {
                                fcTaxValue.counterType = (int)CounterTypeCode.DebitNoteTaxByTax;
                            }
                            fcTaxValue.currencyCode = objSaleDetails.Detail[i].CurrencyCode;

                            int taxid = 0;
                            Int32.TryParse(objSaleDetails.Detail[i].TaxDetails[j].TaxID, out taxid);

                            fcTaxValue.taxId = taxid;
                            fcTaxValue.taxName = objSaleDetails.Detail[i].TaxDetails[j].TaxName;
                            fcTaxValue.taxPercent = (float)objSaleDetails.Detail[i].TaxDetails[j].TaxPercent;
                            fcTaxValue.value = GetTruncatedFloatValue(fcTaxValue.value);
                            lstFCounter.Add(fcTaxValue);
                        }
                    }

                    //Payment Details Computation
                    if (objSaleDetails.Detail[i].PaymentDetails != null && objSaleDetails.Detail[i].PaymentDetails.Count > 0)
                    {
                        // Unlike the first overload, every receipt type adds payments here: credit
                        // notes subtract from the balance and all other types add to it.
                        for (int k = 0; k < objSaleDetails.Detail[i].PaymentDetails.Count; k++)
                        {
                            // BalanceCounterList is passed by ref, so the new list created here
                            // replaces the caller's null or empty one and the caller sees what is
                            // added. A caller holding another reference to an old empty list will
                            // not see the entries. This branch runs again for each payment until
                            // one positive amount has been stored.
                            if (BalanceCounterList == null || BalanceCounterList.Count == 0)
                            {
                                BalanceCounterList = new List<FiscalDayCounter>();

                                // A zero or negative amount is skipped, which leaves the new list
                                // empty.
                                if (objSaleDetails.Detail[i].PaymentDetails[k].Amount > 0)
                                {
                                    FiscalDayCounter fcPayment = new FiscalDayCounter();

                                    fcPayment.counterType = (int)CounterTypeCode.BalanceByMoneyType;

                                    fcPayment.currencyCode = objSaleDetails.Detail[i].CurrencyCode;
                                    fcPayment.moneyType = (int)getZimraMoneyTypeCode(objSaleDetails.Detail[i].PaymentDetails[k].Mode);
                                    fcPayment.value = (float)objSaleDetails.Detail[i].PaymentDetails[k].Amount;

                                    // Credit notes start the balance as a negative amount.
                                    if (objSaleDetails.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                                    {
                                        fcPayment.value = fcPayment.value * -1;
                                    }
                                    fcPayment.value = GetTruncatedFloatValue(fcPayment.value);
                                    BalanceCounterList.Add(fcPayment);
                                }
                            }
                            else
                            {
                                bool IsCurrencyAndMoneyTypeAvailable = false;
                                int CurrencyAndMoneyTypeIndex = -1;

                                // Non-positive amounts are skipped here too, before any search.
                                if (objSaleDetails.Detail[i].PaymentDetails[k].Amount > 0)
                                {
                                    // A linear search for an entry with the same currency and
                                    // money type, where the first match wins. As long as only this
                                    // method adds to the list, it holds at most one entry per
                                    // pair.
                                    for (int x = 0; x < BalanceCounterList.Count; x++)
                                    {
                                        // Currency codes are compared with ==, which is ordinal
                                        // and case-sensitive, so "usd" and "USD" would make
                                        // separate entries.
                                        if (BalanceCounterList[x].currencyCode == objSaleDetails.Detail[i].CurrencyCode && (int)getZimraMoneyTypeCode(objSaleDetails.Detail[i].PaymentDetails[k].Mode) == BalanceCounterList[x].moneyType)
                                        {
                                            IsCurrencyAndMoneyTypeAvailable = true;
                                            CurrencyAndMoneyTypeIndex = x;
                                            break;
                                        }
                                    }

                                    if (IsCurrencyAndMoneyTypeAvailable)
                                    {
                                        if (objSaleDetails.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                                        {
                                            // Example: an existing Cash entry of 200 and a
                                            // credit-note payment of 50 leave 150; a later invoice
                                            // payment of 30 makes it 180.
                                            BalanceCounterList[CurrencyAndMoneyTypeIndex].value = BalanceCounterList[CurrencyAndMoneyTypeIndex].value - (float)objSaleDetails.Detail[i].PaymentDetails[k].Amount;
                                        }
                                        else
                                        {
                                            BalanceCounterList[CurrencyAndMoneyTypeIndex].value = BalanceCounterList[CurrencyAndMoneyTypeIndex].value + (float)objSaleDetails.Detail[i].PaymentDetails[k].Amount;
                                        }
                                        // Rounding after every change keeps the running total at
                                        // two decimals, so float error does not build up across
                                        // receipts.
                                        BalanceCounterList[CurrencyAndMoneyTypeIndex].value = GetTruncatedFloatValue(BalanceCounterList[CurrencyAndMoneyTypeIndex].value);
                                    }
                                    else
                                    {
                                        // No entry matches yet, so a new one starts the balance
                                        // for this currency and money type, negative for a credit
                                        // note.
                                        FiscalDayCounter fcPayment = new FiscalDayCounter();

                                        fcPayment.counterType = (int)CounterTypeCode.BalanceByMoneyType;

                                        fcPayment.currencyCode = objSaleDetails.Detail[i].CurrencyCode;
                                        fcPayment.moneyType = (int)getZimraMoneyTypeCode(objSaleDetails.Detail[i].PaymentDetails[k].Mode);
                                        fcPayment.value = (float)objSaleDetails.Detail[i].PaymentDetails[k].Amount;

                                        if (objSaleDetails.ReceiptType == ReceiptIdentifier.CREDIT_NOTE)
                                        {
                                            fcPayment.value = fcPayment.value * -1;
                                        }
                                        fcPayment.value = GetTruncatedFloatValue(fcPayment.value);
                                        BalanceCounterList.Add(fcPayment);
                                    }
                                }
                            }                            
                        }
                    }
                }
            }

            // Only the tax counters are returned; the payment balances exist only in
            // BalanceCounterList.
            return lstFCounter;
        }

        /// <summary>
        /// Rounds to two decimals by formatting with the "0.00" pattern and parsing the text back,
        /// so it rounds rather than cuts off: 1.236 gives the nearest float to 1.24. Formatting and
        /// parsing both use the current culture, so the decimal separator round-trips. If parsing
        /// fails, the input comes back unchanged.
        /// </summary>
        public static float GetTruncatedFloatValue(float Input)
        {
            float AmtRounded;
            if (float.TryParse(string.Format("{0:0.00}", Input), out AmtRounded))
            {
                return AmtRounded;
            }
            return Input;
        }

        /// <summary>
        /// Maps the captured payment mode number to a money type: 0 cash, 1 and 8 card, 3 mobile
        /// wallet, 9 credit, 10 coupon, 11 bank transfer, 99 other. Any other value, such as 2 or 4
        /// through 7, returns Unknown, and payment counters then carry that code.
        /// </summary>
        public static ZIMRAMoneyTypeCode getZimraMoneyTypeCode(short CapturedMode)
        {
            if (CapturedMode == 0)
            {
                return ZIMRAMoneyTypeCode.Cash;
            }
            else if (CapturedMode == 1 || CapturedMode == 8)
            {
                return ZIMRAMoneyTypeCode.Card;
            }
            else if (CapturedMode == 3)
            {
                return ZIMRAMoneyTypeCode.MobileWallet;
            }
            else if (CapturedMode == 9)
            {
                return ZIMRAMoneyTypeCode.Credit;
            }
            else if (CapturedMode == 10)
            {
                return ZIMRAMoneyTypeCode.Coupon;
            }
            else if (CapturedMode == 11)
            {
                return ZIMRAMoneyTypeCode.BankTransfer;
            }
            else if (CapturedMode == 99)
            {
                return ZIMRAMoneyTypeCode.Other;
            }
            return ZIMRAMoneyTypeCode.Unknown;
        }
    }
}
