/*
 * Turns stored signed receipts into currency-wise day report rows, asks the tax server for device
 * status, and uploads offline-signed receipts in batches. It also writes fiscal day history and
 * builds the certificate file paths. Receipt JSON is read from the database, deserialized into
 * CapturedData, and grouped by receipt type and currency through
 * Global.GetSalesDetailsCurrencyWise; the private helpers then reshape it into the report types.
 * Status and upload calls follow one order: resolve the process kernel name, load the certificate
 * and private key for the TIN, build the request and proxy settings, call the processor, then act
 * on the reply. Failures come back through out codes and messages, not thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torvemex.VFDBox.Core.Logging;
using System.ServiceProcess;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDProcess.CoreClasses;
using Newtonsoft.Json;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.Managers;
using Newtonsoft.Json.Linq;
using VFD.DBManager;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common.ZReports;
using TaxData = Torvemex.VFDBox.Common.ZReports.TaxData;
using CurrencyWiseDetails = Torvemex.VFDBox.Common.ZReports.CurrencyWiseDetails;


namespace Torvemex.VFDBox.VFDOperationManager
{
   public partial class VfdOperations
    {
        #region CollectVFDDetails and Process Functions
        /// <summary>
        /// Builds a composite config-and-status response entirely from fixed values in code, with
        /// no database or network access. Every call returns a new object holding the same four tax
        /// entries, device configuration, open-day data and status data.
        /// </summary>
        private static VFDCompositeConfigResponse GetCompositeConfigAndStatusdata()
        {

            // ResponseData is set only at the end, once all three sub-objects have been filled in.
            VFDCompositeConfigResponse response = new VFDCompositeConfigResponse();
            ZimraConfigResponse zimraconfigResponse = new ZimraConfigResponse();
            zimraconfigResponse.ConfigData = new ZimraConfigResponseData();
            zimraconfigResponse.StatusData = new ZimraStatusResponseData();
            zimraconfigResponse.OpenDayData = new ZimraOpenDayResponseData();


            // The array length must match the four entries assigned below; assigning a fifth index
            // without growing it throws IndexOutOfRangeException.
            zimraconfigResponse.ConfigData.ApplicableTaxes = new ZimraTaxData[4];
            ZimraTaxData tax1 = new ZimraTaxData();
            tax1.TaxID = 1;
            tax1.TaxName = "STANDARD VAT";
            tax1.TaxPercent = 15.00M;
            tax1.TaxType = null;
            tax1.ValidFrom = "2019-12-12T07:46:10.838Z";
            tax1.ValidUpto = string.Empty;
            zimraconfigResponse.ConfigData.ApplicableTaxes[0] = tax1;

            ZimraTaxData tax2 = new ZimraTaxData();
            tax2.TaxID = 2;
            tax2.TaxName = "ZERO VAT";
            tax2.TaxPercent = 0.00M;
            tax2.TaxType = null;
            tax2.ValidFrom = "2019-12-12T07:46:10.838Z";
            tax2.ValidUpto = string.Empty;

            zimraconfigResponse.ConfigData.ApplicableTaxes[1] = tax2;
            ZimraTaxData tax3 = new ZimraTaxData();
            tax3.TaxID = 3;
            tax3.TaxName = "EXEMPT";
            tax3.TaxPercent = 0.00M;
            tax3.TaxType = null;
            tax3.ValidFrom = "2019-12-12T07:46:10.838Z";
            tax3.ValidUpto = string.Empty;
            zimraconfigResponse.ConfigData.ApplicableTaxes[2] = tax3;
            ZimraTaxData tax4 = new ZimraTaxData();
            tax4.TaxID = 514;
            tax4.TaxName = "5% WITHHOLDING";
            tax4.TaxPercent = 5.0M;
            tax4.TaxType = null;
            tax4.ValidFrom = "2020-02-27T00:00:00.000Z";
            tax4.ValidUpto = string.Empty;

            zimraconfigResponse.ConfigData.ApplicableTaxes[3] = tax4;

            // Configuration dates are kept as ISO 8601 strings rather than DateTime values.
            zimraconfigResponse.ConfigData.CertificateValidTill = "2021-05-20T11:15:20.000Z";
            zimraconfigResponse.ConfigData.DeviceBranchCity = "Sample City";
            zimraconfigResponse.ConfigData.DeviceBranchEmail = "branch@sample-retailer.example";
            zimraconfigResponse.ConfigData.DeviceBranchHouseNumber = "10";
            zimraconfigResponse.ConfigData.DeviceBranchName = "TORVEMEX";
            zimraconfigResponse.ConfigData.DeviceBranchPhoneNumber = "+000 00 000 0000";
            zimraconfigResponse.ConfigData.DeviceBranchProvince = "Sample Province";
            zimraconfigResponse.ConfigData.DeviceBranchStreet = "Sample Street";
            zimraconfigResponse.ConfigData.DeviceOperatingMode = 1;
            zimraconfigResponse.ConfigData.DeviceSerialNo = "987654321";

            zimraconfigResponse.ConfigData.OperationID = "62ab9be7-3c1f-40c1-8c51-df185f9c3516";
            zimraconfigResponse.ConfigData.QrUrl = "https://fdmstest.zimra.co.zw";
            zimraconfigResponse.ConfigData.Status = 0;
            zimraconfigResponse.ConfigData.TaxpayerDayEndNotificationHrs = 2;
            zimraconfigResponse.ConfigData.TaxPayerDayMaxHrs = 24;
            zimraconfigResponse.ConfigData.TaxPayerName = "TORVEMEX";
            zimraconfigResponse.ConfigData.TaxPayerTIN = "1234567890";
            zimraconfigResponse.ConfigData.VatNumber = "123456789";
            // Open-day data reports fiscal day "1", which matches LastFiscalDayNo in the status
            // data below.
            zimraconfigResponse.OpenDayData.Detail = null;
            zimraconfigResponse.OpenDayData.FiscalDayNo = "1";
            zimraconfigResponse.OpenDayData.OperationID = "191f4a52-5309-4704-91cb-73ec7ceec2c1";
            zimraconfigResponse.OpenDayData.Status = 0;
            zimraconfigResponse.OpenDayData.Title = null;

            // Status data pairs with the open-day data: the last fiscal day number is "1" and the
            // server signature fields are empty or null.
            zimraconfigResponse.StatusData.FiscalDayClosed = "1";
            zimraconfigResponse.StatusData.FiscalDayClosingErrorCode = 0;
            zimraconfigResponse.StatusData.FiscalDayClosingErrorMessage = null;
            zimraconfigResponse.StatusData.FiscalDayCounters = null;
            zimraconfigResponse.StatusData.FiscalDayDocumentQuantities = null;
            zimraconfigResponse.StatusData.FiscalDayReconciliationMode = 2;
            zimraconfigResponse.StatusData.FiscalDayServerSignature = string.Empty;
            zimraconfigResponse.StatusData.FiscalDayServerSignatureCertificateThumbprint = null;
            zimraconfigResponse.StatusData.FiscalDayServerSignatureHash = string.Empty;
            zimraconfigResponse.StatusData.FiscalDayStatus = 1;
            zimraconfigResponse.StatusData.FiscalDayStatusMessage = "03 1 2019-12-12T08:19:05.000Z";
            zimraconfigResponse.StatusData.LastFiscalDayNo = "1";
            zimraconfigResponse.StatusData.LastReceiptGlobalNo = "4";
            zimraconfigResponse.StatusData.OperationID = "44a7029f-0e90-44d2-a57a-6fb6509b590a";
            zimraconfigResponse.StatusData.Status = 0;
            zimraconfigResponse.StatusData.Title = null;

            response.ResponseData = zimraconfigResponse;

            return response;
        }

        /// <summary>
        /// Maps the arguments onto a VFDFiscalDayHistory record and hands it to
        /// ManageVFDFiscalDayHistory. The returned bool and nErr come straight from that call, so
        /// no checking happens here.
        /// </summary>
        public static bool UpdateFIscalDayHistory(long VFDId, long FiscalDay, FiscalCloseDayStatus DayStatus,
                                                   string Signature,string Hash,string Thumbprint,out long nErr)
        {
            VFDFiscalDayHistory obj = new VFDFiscalDayHistory();
             ManageVFDFiscalDayHistory objManage = new ManageVFDFiscalDayHistory();
            obj.CloseDayCounter = FiscalDay;
            // The enum is stored as its integer value, so reordering FiscalCloseDayStatus members
            // would change what gets saved.
            obj.CloseDayStatus = (int)DayStatus;

            obj.Signature = Signature;
            obj.SignatureHash = Hash;
            obj.SignatureCertificateThumbprint = Thumbprint;
            obj.VFDConfigId = VFDId;
            return objManage.UpdateVFDFiscalDayHistory(obj, out nErr);
        }

        /// <summary>
        /// Reads every stored receipt for the TIN and fiscal day, deserializes each one, aggregates
        /// them through GetSalesDetailsCurrencyWise and copies the result into one
        /// ZReports.SaleDetails per receipt type. Each entry holds per-currency counts and tax
        /// rows. Returns null when the database read fails (with Msg set), when no receipt
        /// deserializes, when aggregation yields nothing, or when an exception is caught.
        /// </summary>
        public static List<Torvemex.VFDBox.Common.ZReports.SaleDetails> GenerateXZReportForZimra(string TIN,int FiscalyDayInput, out string Msg)
        {
            // Stays null unless aggregation returns at least one entry, so a null result covers
            // every case with no report.
            List<Torvemex.VFDBox.Common.ZReports.SaleDetails> CurrenyWiseData = null;
            Msg = string.Empty;
            long nErr = 0;
            try
            {
                List<CapturedData> captureData = new List<CapturedData>();
               
                // nErr is the only failure signal from the database call; SignData is used only
                // when it is zero.
                List<InvoiceSignData> SignData = global::VFD.DBManager.ManageInvoiceSignData.GetFiscalDayReceipt(TIN, FiscalyDayInput, out nErr);
                if(nErr == 0)
                {
                for (int i = 0; i < SignData.Count; i++)
                {
                    // A row whose JSON deserializes to null is logged and skipped, so that receipt
                    // drops out of the totals and the report still builds. Malformed JSON that
                    // throws instead ends in the outer catch, and the whole method returns null.
                    CapturedData cd = (CapturedData)JsonConvert.DeserializeObject(SignData[i].SignObj, typeof(CapturedData));
                    if (cd == null)
                    {
                        VFDLogger.LogErrorMessage("Error in Json Conversion for CapturedData");
                        continue;
                    }
                    captureData.Add(cd);

                }
                }
                else
                {
                    // The early return leaves the result null and puts the database code into Msg;
                    // for example, nErr 5 gives "Error in Getting Invoice - 5".
                    Msg = "Error in Getting Invoice - " + nErr;
                    return null;
                }
                     
                // With zero captured receipts the method returns null and Msg stays empty, unlike
                // GenerateXZReportForZimra1, which sets a "No Data Found" message.
                if(captureData.Count > 0)
                {
                // Aggregation yields one entry per receipt type, each with a list of currency
                // details; the loops below only translate core types into report types.
                List<Torvemex.VFDProcess.Core.SaleDetails> workersDayWiseSaleCustomData = Torvemex.VFDProcess.Core.Global.GetSalesDetailsCurrencyWise(captureData);
               
                if ((workersDayWiseSaleCustomData != null) && (workersDayWiseSaleCustomData.Count > 0))
                {

                        CurrenyWiseData = new List<Torvemex.VFDBox.Common.ZReports.SaleDetails>();
                    for ( int i =0; i < workersDayWiseSaleCustomData.Count; i++)
                        {
                            Torvemex.VFDBox.Common.ZReports.SaleDetails zreportSalesDetail = new Torvemex.VFDBox.Common.ZReports.SaleDetails();
                            // ReceiptType is stored as the integer value of ReceiptIdentifier.
                            zreportSalesDetail.ReceiptType = (int)workersDayWiseSaleCustomData[i].ReceiptType;
                            zreportSalesDetail.Detail = new List<CurrencyWiseDetails>();
                            // An entry reaches the result only inside this branch, so a receipt
                            // type with null or empty Detail is left out of the report entirely.
                            if((workersDayWiseSaleCustomData[i].Detail != null) && (workersDayWiseSaleCustomData[i].Detail.Count > 0))
                            {
                            for (int j=0; j< workersDayWiseSaleCustomData[i].Detail.Count; j++)
                            {
                                Torvemex.VFDBox.Common.ZReports.CurrencyWiseDetails CurrenyData = new Torvemex.VFDBox.Common.ZReports.CurrencyWiseDetails();
                                CurrenyData.CurrencyCode = workersDayWiseSaleCustomData[i].Detail[j].CurrencyCode;
                                CurrenyData.TotalCreditNotes = workersDayWiseSaleCustomData[i].Detail[j].CreditNoteCount;
                                CurrenyData.TotalDebitNotes = workersDayWiseSaleCustomData[i].Detail[j].DebitNoteCount;
                                CurrenyData.TotalInvoices = workersDayWiseSaleCustomData[i].Detail[j].InvoiceCount;

                                // Calculate Tax Details
                                CurrenyData.TaxDetails = new List<TaxData>();
                                // TaxDetails is looped over without a null check, so each currency
                                // detail is expected to carry a list, even an empty one.
                                for (int k = 0; k < workersDayWiseSaleCustomData[i].Detail[j].TaxDetails.Count; k++)
                                {
                                    Torvemex.VFDBox.Common.ZReports.TaxData rTaxData = new Torvemex.VFDBox.Common.ZReports.TaxData();
                                    rTaxData.TaxID = workersDayWiseSaleCustomData[i].Detail[j].TaxDetails[k].TaxID;
                                    rTaxData.TaxName = workersDayWiseSaleCustomData[i].Detail[j].TaxDetails[k].TaxName;
                                    rTaxData.TaxNet = workersDayWiseSaleCustomData[i].Detail[j].TaxDetails[k].TaxNet;
                                    rTaxData.TaxValue = workersDayWiseSaleCustomData[i].Detail[j].TaxDetails[k].TaxValue;
                                    rTaxData.TaxPercent = workersDayWiseSaleCustomData[i].Detail[j].TaxDetails[k].TaxPercent;
                                    CurrenyData.TaxDetails.Add(rTaxData);

                                }
                                zreportSalesDetail.Detail.Add(CurrenyData);
                            }


                          
                                // Added once per receipt type, after all of its currencies have
                                // been copied.
                                CurrenyWiseData.Add(zreportSalesDetail);
                            }
                        }
                       
                    }


                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and the caller only sees a null result.
                nErr = ErrorCodes.UnknownException;
                VFDLogger.LogErrorMessage("VFD Server Exception Occured in GenerateXZRepor :: ");
                VFDLogger.HandleExceptions(ex);
            }
            // Either null or a list in which every entry has at least one currency detail.
            return CurrenyWiseData;
        }

        /// <summary>
        /// Builds the same day report pivoted by currency: one ZReportCurrenyWiseDetails per
        /// distinct currency, holding invoice, credit note and debit note counts and tax rows. A
        /// database error returns null with Msg set. No usable receipts returns an empty list with
        /// Msg set. An exception returns the rows already added, with the exception text in Msg.
        /// </summary>
        public static List<ZReportCurrenyWiseDetails> GenerateXZReportForZimra1(string TIN, int FiscalyDayInput, out string Msg)
        {
            // Created up front so that the no-data and exception paths hand back a list, not null.
            List<ZReportCurrenyWiseDetails> zReportData = new List<ZReportCurrenyWiseDetails>();
            Msg = string.Empty;
            long nErr = 0;
            try
            {
                List<CapturedData> captureData = new List<CapturedData>();

                // Uses the same receipt read and deserialization as GenerateXZReportForZimra; rows
                // that deserialize to null are logged and skipped.
                List<InvoiceSignData> SignData = global::VFD.DBManager.ManageInvoiceSignData.GetFiscalDayReceipt(TIN, FiscalyDayInput, out nErr);
                if (nErr == 0)
                {
                    for (int i = 0; i < SignData.Count; i++)
                    {
                        CapturedData cd = (CapturedData)JsonConvert.DeserializeObject(SignData[i].SignObj, typeof(CapturedData));
                        if (cd == null)
                        {
                            VFDLogger.LogErrorMessage("Error in Json Conversion for CapturedData");
                            continue;
                        }
                        captureData.Add(cd);

                    }
                }
                else
                {
                    Msg = "Error in Getting Invoice - " + nErr;
                    return null;
                }

                if (captureData.Count > 0)
                {
                    List<Torvemex.VFDProcess.Core.SaleDetails> workersDayWiseSaleCustomData = Torvemex.VFDProcess.Core.Global.GetSalesDetailsCurrencyWise(captureData);

                    if ((workersDayWiseSaleCustomData != null) && (workersDayWiseSaleCustomData.Count > 0))
                    {
                        // Currency order follows first appearance across receipt types, so report
                        // rows come out in that order.
                        List<string> Currency = GetCurrency(workersDayWiseSaleCustomData);
                        for(int i =0; i < Currency.Count; i++)
                        {
                            ZReportCurrenyWiseDetails obj = new ZReportCurrenyWiseDetails();
                            obj.CurrencyCode = Currency[i];
                            // Every aggregated entry is checked for each currency. The three type
                            // checks fill different fields, and if two entries share a receipt
                            // type, the later one overwrites the earlier one's values.
                            for (int j = 0; j < workersDayWiseSaleCustomData.Count; j++)
                            {
                                if (workersDayWiseSaleCustomData[j].ReceiptType == ReceiptIdentifier.FiscalInvoice)
                                {
                                    if(workersDayWiseSaleCustomData[j].Detail != null)
                                    {
                                        // For a currency missing from this entry, GetTaxData gives
                                        // an empty list and the count is 0. Example: currencies
                                        // USD and ZWL, an invoice entry with only USD, and a
                                        // credit note entry with both. The ZWL row gets an empty
                                        // InvoiceTaxData, InvoiceCount 0, and its credit note
                                        // figures from the ZWL detail.
                                        obj.InvoiceTaxData = GetTaxData(Currency[i], workersDayWiseSaleCustomData[j]);
                                        obj.InvoiceCount = GetCurrencyWiseReceiptCount(Currency[i], workersDayWiseSaleCustomData[j], ReceiptIdentifier.FiscalInvoice);
                                       
                                     
                                    }
                                    else
                                    {
                                        // With null Detail only the count is set to 0;
                                        // InvoiceTaxData is not assigned on this path.
                                        obj.InvoiceCount = 0;

                                    }

                                }

                                if (workersDayWiseSaleCustomData[j].ReceiptType == ReceiptIdentifier.FiscalCreditNote)
                                {

                                    if (workersDayWiseSaleCustomData[j].Detail != null)
                                    {

                                        obj.CreditNoteTaxData = GetTaxData(Currency[i], workersDayWiseSaleCustomData[j]);
                                        obj.CreditNoteCount = GetCurrencyWiseReceiptCount(Currency[i], workersDayWiseSaleCustomData[j], ReceiptIdentifier.FiscalCreditNote);
                                    }
                                    else
                                    {
                                       
                                        obj.CreditNoteCount = 0;

                                    }


                                }

                                if (workersDayWiseSaleCustomData[j].ReceiptType == ReceiptIdentifier.FiscalDebitNote)
                                {

                                    if (workersDayWiseSaleCustomData[j].Detail != null)
                                    {
                                        obj.DebitNoteTaxData = GetTaxData(Currency[i], workersDayWiseSaleCustomData[j]);
                                        obj.DebitNoteCount = GetCurrencyWiseReceiptCount(Currency[i], workersDayWiseSaleCustomData[j], ReceiptIdentifier.FiscalDebitNote);
                                    }
                                    else
                                    {
                                     
                                        obj.DebitNoteCount = 0;

                                    }


                                }
                            
                            
                            }
                            // One row per currency is added after all receipt types have been
                            // checked.
                            zReportData.Add(obj);
                        }
                           
                    }
                }
                else
                {

                    // Reached when nothing deserialized; the returned list is empty, not null.
                    Msg = "No Data Found for Fiscal Day No - " + FiscalyDayInput;

                }


            }



            catch (Exception ex)
            {
                // Msg carries the fiscal day number and the exception text; the exception is not
                // passed to VFDLogger here, unlike in GenerateXZReportForZimra.
                Msg = "Error in GenerateXZReportForZimra1 - Code - " + FiscalyDayInput + " Error = " + ex.Message;
                
            }
            return zReportData;
        }

        /// <summary>
        /// Collects the distinct currency codes across all entries in first-seen order, skipping
        /// entries whose Detail is null. Example: an invoice entry with USD and ZWL plus a credit
        /// note entry with USD gives ["USD", "ZWL"].
        /// </summary>
        private static List<string> GetCurrency(List<Torvemex.VFDProcess.Core.SaleDetails> salesDetail)
        {
           List<string> curency = new List<string>();
            for(int i = 0; i < salesDetail.Count; i++)
            {
                if (salesDetail[i].Detail != null)
                {
                    for (int j = 0; j < salesDetail[i].Detail.Count; j++)
                    {
                        // Contains compares ordinally, so codes that differ only in case are
                        // listed separately. The lookups in GetCurrencyWiseReceiptCount and
                        // GetTaxData compare ignoring case.
                        if(!curency.Contains(salesDetail[i].Detail[j].CurrencyCode))
                        {
                            curency.Add(salesDetail[i].Detail[j].CurrencyCode);
                        }

                    }

                }
            }

            return curency;
        }

        /// <summary>
        /// Returns the count from the first currency detail matching Currency, ignoring case.
        /// Returns 0 when Detail is null or no currency matches.
        /// </summary>
        private static int GetCurrencyWiseReceiptCount(string Currency,Torvemex.VFDProcess.Core.SaleDetails salesDetail,Torvemex.SignProcess.Core.ReceiptIdentifier rType)
        {
            int n = 0;
            if (salesDetail.Detail == null)
                return n;

            for (int j = 0; j < salesDetail.Detail.Count; j++)
            {
                // Both sides are lowered before comparing, so a null CurrencyCode on a detail
                // would throw here.
                if(Currency.ToLower() ==  salesDetail.Detail[j].CurrencyCode.ToLower())
                {
                    // The entry's own ReceiptType chooses the counter that is read:
                    // CreditNoteCount for credit notes, InvoiceCount for invoices, DebitNoteCount
                    // for debit notes. For any other type the loop goes on and can end at 0.
                    if (salesDetail.ReceiptType == ReceiptIdentifier.FiscalCreditNote)
                    {
                        return salesDetail.Detail[j].CreditNoteCount;
                    }
                    else if (salesDetail.ReceiptType == ReceiptIdentifier.FiscalInvoice)
                    {
                        return salesDetail.Detail[j].InvoiceCount;
                    }
                    else if (salesDetail.ReceiptType == ReceiptIdentifier.FiscalDebitNote)
                    {
                        return salesDetail.Detail[j].DebitNoteCount;
                    }
                }
            }
            return n;
        }
        /// <summary>
        /// Copies the tax rows of every currency detail matching Currency, ignoring case, into
        /// report TaxData objects. Returns null when Detail is null and an empty list when no
        /// currency matches, so callers can receive two different empty results.
        /// </summary>
        private static List<TaxData> GetTaxData(string Currency, Torvemex.VFDProcess.Core.SaleDetails salesDetail)
        {
            List<TaxData> rTaxData = new List<TaxData>();
                if (salesDetail.Detail == null)
                    return null;

                for (int j = 0; j < salesDetail.Detail.Count; j++)
                {
                // If several details share the currency, their tax rows are appended one after
                // another rather than summed.
                if (Currency.ToLower() == salesDetail.Detail[j].CurrencyCode.ToLower())
                {
                    for (int k = 0; k < salesDetail.Detail[j].TaxDetails.Count; k++)
                    {
                        TaxData _rTaxData = new TaxData();
                        _rTaxData.TaxID = salesDetail.Detail[j].TaxDetails[k].TaxID;
                        _rTaxData.TaxName = salesDetail.Detail[j].TaxDetails[k].TaxName;
                        _rTaxData.TaxNet = salesDetail.Detail[j].TaxDetails[k].TaxNet;
                        _rTaxData.TaxValue = salesDetail.Detail[j].TaxDetails[k].TaxValue;
                        _rTaxData.TaxPercent = salesDetail.Detail[j].TaxDetails[k].TaxPercent;
                        rTaxData.Add(_rTaxData);

                    }

                }
                }
            
            // Rows keep the order of TaxDetails within each matching detail, and the matching
            // details in list order.
            return rTaxData;
        }
 
        #endregion

      
        /// <summary>
        /// Asks the tax server for device status and turns the reply into a bool, info and error
        /// messages, and the last fiscal day number with its close status. LastFiscalDay starts at
        /// 0 and the status at CloseDayNone; both stay so unless _HandleStatusResponse sets them.
        /// </summary>
        public static bool GetStatus(string TIN,int DeviceId, string DeviceModelName, string DeviceModelVersion, 
                                         string DeviceSerial, string ProxyAddress, string ProxyPasscode,
                                         string ProxyUserName, out string ErrMsg, out string InfoMsg,
                                         out int LastFiscalDay, out int LastFiscalDayStatus)
        {
            bool Result = false;
            ErrMsg = string.Empty;
            InfoMsg = string.Empty;

            long nErr = 0;
            LastFiscalDay = 0;
            LastFiscalDayStatus = (int)FiscalCloseDayStatus.CloseDayNone;
            try
            {


                // Network Related status check

                ZimraStatusResponseData AdditionalData = GetStatus(TIN, DeviceId, DeviceModelName, DeviceModelVersion, DeviceSerial,
                                                                   ProxyAddress, ProxyPasscode, ProxyUserName, out Result, out nErr, out ErrMsg);

                // The inner call can return status data even with Result false, for example when
                // the server lists errors, so the handler decides the final outcome from the reply
                // itself.
                if (AdditionalData != null)
                {

                    // The handler's return value replaces the Result from the inner call, and its
                    // out values replace InfoMsg, ErrMsg and nErr.
                    Result = _HandleStatusResponse(AdditionalData, out InfoMsg, out ErrMsg, out nErr, out LastFiscalDay, out LastFiscalDayStatus);
                }
                else
                {
                    // With no reply, Result keeps the false value from the inner call and the code
                    // is appended on a new line; for example, ErrMsg "x" with nErr 12 becomes "x",
                    // a line break, then "Error - 12".
                    if (nErr != ErrorCodes.Success)
                    {
                        ErrMsg = ErrMsg + Environment.NewLine + "Error - " + nErr.ToString();

                    }
                }




            }

            catch (Exception ex)
            {
                // The exception is logged and swallowed; Result keeps the value last assigned by
                // the inner call.
                nErr = ErrorCodes.UnknownException;

                VFDLogger.LogErrorMessage("Error in GetVFDStatus");
                VFDLogger.HandleExceptions(ex);

            }
            return Result;
        }


        /// <summary>
        /// Overload for callers that do not need the last fiscal day details; the two extra outputs
        /// are dropped.
        /// </summary>
        public static bool _HandleStatusResponse(ZimraStatusResponseData AdditionalData,
                                                 out string InfoMsg, out string ErrMsg,
                                                 out long nErr)
        {
            int LastFiscalDay;
            int LastFiscalDayStatus;
            return _HandleStatusResponse(AdditionalData, out InfoMsg, out ErrMsg, out nErr, out LastFiscalDay, out LastFiscalDayStatus);
        }

        #region Get Status
        /// <summary>
        /// Sends one status request for the device and returns the raw status data. Result is true
        /// only when the call succeeds and the reply reports no_error with no error code and no
        /// error list. The data is returned even when Result is false. It is null when a step
        /// before the call fails, when the processor returns a non-success code, or on an
        /// exception; nErr and ErrMsg tell which.
        /// </summary>
        public static ZimraStatusResponseData GetStatus(string TIN, int DeviceId, string DeviceModelName, string DeviceModelVersion,
                                         string DeviceSerial, string ProxyAddress, string ProxyPasscode,
                                         string ProxyUserName, out bool Result, out long nErr, out string ErrMsg, 
                                         string Certificate = "",
             string PrivateKey = "")
        {
            Result = false;

            ZimraStatusResponseData ac = null;
            nErr = ErrorCodes.Success;
            ErrMsg = string.Empty;
            try
            {
                // This must succeed before anything else; on failure its code is left in nErr and
                // nothing more is done.
                string ProcessKernelName = GetProcessAssemblyName(0, out nErr);

                if (nErr == ErrorCodes.Success)
                {
                    if ((string.IsNullOrWhiteSpace(ProcessKernelName)))
                    {
                        // A blank kernel name counts as a failure even though the lookup reported
                        // success.
                        nErr = -7035;
                        return ac;
                    }
                    // The stored certificate and key for the TIN are loaded only when no
                    // certificate is passed in. A caller that passes a certificate must also pass
                    // the key, because the key is never loaded on its own.
                    if (string.IsNullOrEmpty(Certificate))
                    {
                        nErr = GetCertificatePrivateKey(TIN, out Certificate, out PrivateKey, out ErrMsg);
                        if (nErr != ErrorCodes.Success)
                        {
                            VFDLogger.LogErrorMessage("GetCertificatePrivateKey Failed");

                            return ac;
                        }
                    }
                    // Checked after the optional lookup as well, so an empty value from either
                    // source stops the request before any network call.
                    if (string.IsNullOrEmpty(Certificate))
                    {
                        nErr = ErrorCodes.CompleteCertificateEmpty;
                        VFDLogger.LogErrorMessage("Error - Certificate Empty in GetStatus");

                        return ac;
                    }
                    if (string.IsNullOrEmpty(PrivateKey))
                    {
                        nErr = ErrorCodes.PrivateKeyPasswordEmpty;
                        VFDLogger.LogErrorMessage("Error - Key Empty in GetStatus");

                        return ac;
                    }

                    // A new processor is created from the kernel name on each call; nothing is
                    // kept between calls.
                    VFDProcessor proc = new VFDProcessor(ProcessKernelName);

                    RequestParams Request = new RequestParams();
                    ZimraStatusRequestParameters zimraReq = new ZimraStatusRequestParameters();
                    zimraReq.DeviceId = DeviceId;
                    zimraReq.DeviceModelName = DeviceModelName;
                    zimraReq.DeviceModelVersion = DeviceModelVersion;
                    zimraReq.DeviceSerial = DeviceSerial;
                    zimraReq.Certificate = Certificate;
                    zimraReq.PrivateKey = PrivateKey;
                    zimraReq.DeviceId = DeviceId;
                    zimraReq.DeviceModelName = DeviceModelName;
                    zimraReq.DeviceModelVersion = DeviceModelVersion;
                    Request.AddtionalRequestParamerters = zimraReq;
                    RegistrationRequestParams reg = new RegistrationRequestParams();
                    reg.LicenseExpiryDate = objConfig.TrialExpiryDate;
                    List<LogData> logData = new List<LogData>();
                    ProxyProperties proxyDetails = new ProxyProperties();
                    proxyDetails.ProxyAddress = ProxyAddress;
                    proxyDetails.ProxyPasscode = ProxyPasscode;
                    proxyDetails.ProxyUserName = ProxyUserName;

                    // The processor fills logData, and it is logged after the reply is handled,
                    // whatever the outcome.
                    VFDStatusResponse s = proc.GetVFDStatus(Request, proxyDetails, out logData);
                    if (s.ResponseCode == ErrorCodes.Success)
                    {

                        // The cast throws if ResponseData holds another type, and that exception
                        // lands in the catch below.
                        ac = (ZimraStatusResponseData)s.ResponseData;
                        // All three conditions must hold: a reply with status no_error but any
                        // error code or error entries still leaves Result false.
                        if ((ac.Status == MediatorResponseCodes.no_error) && (string.IsNullOrEmpty(ac.ErrorCode))
                                          && ((ac.Errors == null) || (ac.Errors.Length == 0)))
                        {
                            Result = true;


                        }

                    }
                    else
                    {
                        // The processor's code replaces Success; its message replaces ErrMsg only
                        // when it is non-empty.
                        nErr = s.ResponseCode;
                        if (!string.IsNullOrEmpty(s.ErrMessage))
                        {
                            ErrMsg = s.ErrMessage;
                        }

                    }

                    // Runs after both success and failure replies, but not when an exception is
                    // thrown.
                    LogProcess(logData);



                }
            }
            catch (Exception ex)
            {
                nErr = ErrorCodes.UnknownException;

                VFDLogger.LogErrorMessage("Error in GetVFDStatus");
                VFDLogger.HandleExceptions(ex);

            }
            return ac;

        }
        #endregion

        #region Offline Functions

        /// <summary>
        /// Sends the receipts signed offline for one fiscal day to the tax server, then marks each
        /// receipt the reply acknowledges in the database with its batch number. Returns true only
        /// when the batch call reports success. ErrMsg carries the server message or the
        /// certificate lookup message on failure.
        /// </summary>
        public static bool ZimraUploadOfflineInvoicesInBatch(string TIN, int DeviceId, string DeviceModelName, string DeviceModelVersion,
                                                         int FiscalDayNumber,string FiscalDayOpened,
                                                         int ReceiptBatchSize, string ProxyAddress, string ProxyPasscode,
                                                         string ProxyUserName, out string ErrMsg)
        {
            bool Result = false;
            long nErr;
            ErrMsg = string.Empty;
            try
            {
                // Get SignInstance 
                string ProcessKernelName = GetProcessAssemblyName(0, out nErr);

                // A failed kernel-name lookup goes to the else branch, which logs the text for its
                // error code and returns false.
                if (nErr ==  ErrorCodes.Success)
                {

                    // An empty kernel name is logged with the message for code -7029 rather than
                    // the lookup's own code.
                    if (string.IsNullOrEmpty(ProcessKernelName))
                    {
                        VFDLogger.LogErrorMessage(Common.Global.GetValueofError(-7029) + " in Syncing Invoices");


                        return Result;

                    }

                    string Certificate = string.Empty;
                    string PrivateKey = string.Empty;

                   
                    // Certificate and key here always come from storage; on failure the caller
                    // sees ErrMsg from this lookup.
                    nErr = GetCertificatePrivateKey(TIN, out Certificate, out PrivateKey, out ErrMsg);
                    if (nErr != Common.ErrorCodes.Success)
                    {
                        return false;
                    }
                    // SignProcess object
                    Torvemex.Client.SignProcess.Sign sign = new Torvemex.Client.SignProcess.Sign(ProcessKernelName);
                    SignRequestParams signRequest = new SignRequestParams();
                    // ReceiptBatchSize is only forwarded in the request; the receipt list below is
                    // handed over in a single call.
                    ZimraBatchUploadOfflineReceiptsRequestParams req = new ZimraBatchUploadOfflineReceiptsRequestParams();
                    req.Certificate = Certificate;
                    req.PrivateKey = PrivateKey;
                    req.DeviceId = DeviceId;
                    req.DeviceModelName = DeviceModelName;
                    req.DeviceModelVersion = DeviceModelVersion;
                    req.FiscalDayNo = FiscalDayNumber;
                    req.FiscalDayOpened = FiscalDayOpened;
                    req.ReceiptBatchSize = ReceiptBatchSize;
                    signRequest.AddtionalRequestParamerters = req;
                    ProxyProperties proxyDetails = new ProxyProperties();
                    proxyDetails.ProxyAddress = ProxyAddress;
                    proxyDetails.ProxyPasscode = ProxyPasscode;
                    proxyDetails.ProxyUserName = ProxyUserName;
                    List<LogData> logData = new List<LogData>();
                    // Only receipts stored as offline-signed for this TIN and fiscal day are read.
                    // Each one carries its stored hash, QR string and signature, which are not
                    // recomputed.
                    List<InvoiceSignData> Invoices = global::VFD.DBManager.ManageInvoiceSignData.lOfflineSignedInvoiceDayWise(TIN, FiscalDayNumber);

                   
                    List<OfflineSignedReceipt> OfflineInvoices = new List<OfflineSignedReceipt>();
                    for (int i = 0; i < Invoices.Count; i++)
                    {
                        OfflineSignedReceipt offline = new OfflineSignedReceipt();
                        // A row whose JSON gives null is logged and left out of the upload, so it
                        // is also never marked as uploaded.
                        CapturedData cd = (CapturedData)JsonConvert.DeserializeObject(Invoices[i].SignObj, typeof(CapturedData));
                        if (cd == null)
                        {
                            VFDLogger.LogErrorMessage("Error in Json Conversion for CapturedData");
                            continue;
                        }
                        offline.Receipt = cd;
                        offline.SignatureData = new OfflineSignProperties();
                        offline.SignatureData.Hash = Invoices[i].Hash;
                        offline.SignatureData.QRC = Invoices[i].QRCString;
                        offline.SignatureData.Signature = Invoices[i].Signature;
                        OfflineInvoices.Add(offline);

                    }

                    // Response may be null; Result then stays false and ErrMsg stays as the
                    // certificate lookup left it.
                    BatchInvoiceSigningResponse Response = sign.AuthoriseOfflineSignedReceiptInBatch(OfflineInvoices.ToArray(), signRequest, proxyDetails, out logData);
                    if (Response != null)
                    {
                        if (Response.ResponseCode == ErrorCodes.Success)
                        {
                            // Update in Sale Info for request sent
                            if (Response.InvoicesBatchResponseList.Count > 0)
                            {
                                // Each batch in the reply lists its receipts. Every receipt is
                                // updated using its global number and type, the batch number and
                                // the TIN.
                                for (int i = 0; i < Response.InvoicesBatchResponseList.Count; i++)
                                {
                                    for (int j = 0; j < Response.InvoicesBatchResponseList[i].ReceiptList.Count; j++)
                                    {
                                        string ReceiptGlobalNo = Response.InvoicesBatchResponseList[i].ReceiptList[j].ReceiptNumber;
                                        int ReceiptType = (int)Response.InvoicesBatchResponseList[i].ReceiptList[j].ReceiptType;
                                        int BatchId = Response.InvoicesBatchResponseList[i].BatchNumber;

                                        // Result does not depend on these updates, since their
                                        // outcome is not read.
                                        global::VFD.DBManager.ManageInvoiceSignData.UpdateInvoiceAfterBatchUpload(ReceiptGlobalNo, 0, 1, ReceiptType, BatchId, TIN);
                                    }
                                }
                            }
                            // Set after the loop, so it is true even when the reply lists no
                            // batches.
                            Result = true;

                        }
                        else
                        {
                            // Only the server message is passed back; this method returns no error
                            // code.
                            ErrMsg = Response.ErrMessage;
                        }

                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage(Common.Global.GetValueofError(nErr) + " in Syncing Invoices");
                    return Result;
                }






            }
            catch (Exception ex)
            {
                // Exceptions, including JSON errors from a malformed row, are logged and the
                // method returns false.
                nErr = ErrorCodes.UnknownException;

                VFDLogger.LogErrorMessage("VFD GetCompositeConfigAndStatus Failed");
                VFDLogger.HandleExceptions(ex);
            }
            return Result;
        }
        #endregion

        /// <summary>
        /// Returns a two-element array: index 0 is the certificate file path and index 1 the
        /// private key path. Both sit in a folder named after the TIN under DirPathDrvA. Example:
        /// TIN "123" gives Certificate.txt and PrivateKey.pem inside DirPathDrvA\123. Only the
        /// paths are built; the files are not checked.
        /// </summary>
        public static string[] GetCertificatePath(string TIN)
        {
            string[] CertificatePath = new string[2];

            Common.Xml.DriverAFileConfiguration objFileConfig = new Common.Xml.DriverAFileConfiguration();
            // The TIN is used directly as the folder name, with no changes.
            string path = Path.Combine(objFileConfig.DirPathDrvA, TIN);
            string CertPath = Path.Combine(path, "Certificate.txt");
            string KeyPath = Path.Combine(path, "PrivateKey.pem");
            CertificatePath[0] = CertPath;
            CertificatePath[1] = KeyPath;
            return CertificatePath;


        }
       
    }
         
       
  }
