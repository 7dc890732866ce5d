/*
 * Builds a day-end totals record from every signed receipt and credit note tagged with the current
 * Z number, stores it, sends it encrypted to the server and writes the server's reply back onto
 * the stored record. ZReportOpertion runs these steps in a fixed order: MakeZReport calls
 * CreateZreport and inserts the result, PrepareZReportForServer reads the stored row back into
 * request JSON, SendZReportToServer encrypts it through GetEncryptedData and posts it, and
 * OnReceiveOperation saves the reply. The send step reads from storage, so the insert must succeed
 * first. SendPendingZReports repeats only the send-and-save half for a report chosen by Id.
 * XReportOperation reuses CreateZreport without storing anything and prints the totals through
 * MakeZReportToPrint and the two GetPrintLine overloads, which lay text out in 40 columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VFD.GlobalCommon;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using Newtonsoft.Json;
using VFD.GlobalCommon.v1_2;
using VfdBaseResponse = Torvemex.SignProcess.Core.VfdBaseResponse;

namespace VFD.DBManager
{
    /// <summary>
    /// Keeps no state between calls apart from config; every method creates its own manager
    /// objects, so methods can be called in any order on one instance and they only affect each
    /// other through what the database managers store.
    /// </summary>
    public class ZReportProcessing
    {
        /// <summary>
        /// Read in two places: TrialExpiryDate is handed to SendRequest when posting, and
        /// TinIdentifier prefixes the TIN line of the printout.
        /// </summary>
        Config config = new Config();

        /// <summary>
        /// Returns true only after the server's reply has been written back by OnReceiveOperation.
        /// A reply with a non-zero rescode still counts as true; the rescode only decides whether
        /// the success line is logged. A failure at any step stops the later steps, and an
        /// exception at any step is logged and gives false.
        /// </summary>
        public bool ZReportOpertion(String BusinessTIN)
        {
            bool retValue = false;
            ZReportRequestJson objZreport = null;
            ZReportResponseJson objZresFromServer = null;
            try
            {
                if (MakeZReport(BusinessTIN))
                {
                    long nError;
                    VFDMaster objVFDMaster = new VFDMaster();
                    // The VFDMaster created on the line above is replaced by this out value. The
                    // out value holds the device record with the key, token, serial and client id
                    // that the send step needs, and it is read only after the null check below.
                    objZreport = PrepareZReportForServer(BusinessTIN, out objVFDMaster);
                    if (objZreport != null)
                    {
                        // ServerKey is stored as Base64. The decoded bytes both encrypt the
                        // request and decode the reply. A malformed string throws FormatException,
                        // which the outer catch turns into false.
                        byte[] serverKey = Convert.FromBase64String(objVFDMaster.ServerKey);
                        objZresFromServer = SendZReportToServer(objZreport, objVFDMaster.AuthToken, serverKey, objVFDMaster.VFDSerial, objVFDMaster.ClientId, out nError);
                        // Only 0 means a reply came back. Any other value is the error code that
                        // SendZReportToServer reports, and it is logged without touching storage.
                        if (nError == 0)
                        {
                            // isSuccess is passed as true, so the reply's fields are always
                            // written to the stored report here.
                            if (OnReceiveOperation(BusinessTIN, objZresFromServer, true))
                            {
                                if(objZresFromServer.zres.zreport.rescode == 0)
                                {
                                    VFDLogger.LogInfoMessage("Z Report Response : Success");
                                }
                                
                                retValue = true;
                            }
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("[RequestOperation] : Unable to SendZReport To Server. nError is " + nError);
                        }
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("[RequestOperation] : Unable To Prepare ZReport For Server, Aborting.");
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("[RequestOperation] : Unable To Make Z Report, ");
                }

               
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("[RequestOperation] : Exception :" + ex.Message);
            }
            return retValue;
        }

        /// <summary>
        /// Builds the totals exactly as a Z report would, through CreateZreport, but neither
        /// inserts nor sends them. The totals are printed with the X layout, which leaves out the
        /// starred header and footer, so the Z number and totals shown are the current running
        /// figures for the open Z number.
        /// </summary>
        public bool XReportOperation(String BusinessTIN)
        {
            bool retValue = false;
            try
            {
                ManageZReportDetails objZReportDetail = new ManageZReportDetails();
                ZReportDetails objZreport = CreateZreport(BusinessTIN);
                if (objZreport != null)
                {
                    ManageVFDMaster objVFDMAnager = new ManageVFDMaster();
                    VFDMaster objVFD;
                    long nError;
                    // Supplies the business name, TIN and serial for the slip. A non-zero nError
                    // skips printing without a log entry.
                    objVFD = objVFDMAnager.GetVFDDetails(BusinessTIN, out nError);
                    if (nError == 0)
                    {
                        String strZReceiptContents = MakeZReportToPrint(objVFD, objZreport,true);
                        if (!string.IsNullOrEmpty(strZReceiptContents))
                        {
                            // The whole slip goes to the device printer as one string, with the
                            // lines already joined by Environment.NewLine.
                            Torvemex.VFDBox.Common.Global.PrintToDevice(strZReceiptContents);
                            retValue = true;
                        }
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("Unable To Create XReport");
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("[XReportOperation] : Exception :" + ex.Message);
            }
            return retValue;
        }

        /// <summary>
        /// Follows the same send-and-save path as ZReportOpertion but creates no new report: the
        /// stored report selected by Id is read back and sent again. Calling this repeatedly sends
        /// the same report each time, and each reply overwrites the stored response fields. Any
        /// exception yields false.
        /// </summary>
        public Boolean SendPendingZReports(String BusinessTIN,int Id)
        {
            bool retValue = false;
            ZReportRequestJson objZreport = null;
            ZReportResponseJson objZresFromServer = null;
            try
            {
                long nError;
                VFDMaster objVFDMaster = new VFDMaster();
                // Uses the overload that looks the stored report up by Id instead of the one
                // without an Id used by ZReportOpertion.
                objZreport = PrepareZReportForServer(BusinessTIN,Id, out objVFDMaster);
                if (objZreport != null)
                {
                    byte[] serverKey = Convert.FromBase64String(objVFDMaster.ServerKey);
                    objZresFromServer = SendZReportToServer(objZreport, objVFDMaster.AuthToken, serverKey, objVFDMaster.VFDSerial, objVFDMaster.ClientId, out nError);
                    if (nError == 0)
                    {
                        // The same reply handling as ZReportOpertion. true here means the reply
                        // was stored, whatever its rescode.
                        if (OnReceiveOperation(BusinessTIN, objZresFromServer, true))
                        {
                            retValue = true;
                        }
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("Z Report Pending Response : Failed");
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("[RequestOperation] : Unable To Prepare ZReport For Server, Aborting.");
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("[SendPendingZReports] : Exception :" + ex.Message);

            }
            return retValue;
        }
        /// <summary>
        /// decimal.Round without a MidpointRounding argument rounds halves to the even digit. With
        /// RoundTo 2, 2.345 becomes 2.34 and 2.355 becomes 2.36, so midpoint totals do not always
        /// round up.
        /// </summary>
        private decimal ToRound(decimal value, int RoundTo)
        {
            return decimal.Round(value, RoundTo);
        }

        /// <summary>
        /// To Make Z Report With All the Details And Data. 
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <returns></returns>
        public ZReportDetails CreateZreport(String BusinessTIN)
        {
            // Stays null unless the Z number, both document lists and the previous gross are all
            // read successfully. Each early return below hands back this null, and both callers
            // treat null as "could not build". Sums are kept unrounded until the object is filled
            // in, so each figure is rounded once rather than per document.
            ZReportDetails objZReport = null;
            // Receipt-side running sums. grandtotalbase and disc are added as stored, while every
            // tax value and net is multiplied by the receipt's total.rate before being added.
            decimal dailyTotalAmount = 0, gross = 0, discounts = 0, corrections = 0, tax1 = 0, tax2 = 0, tax3 = 0, tax4 = 0, tax5 = 0, tax6 = 0, tax7 = 0, tax8 = 0, tax1Net = 0, tax2Net = 0, tax3Net = 0, tax4Net = 0, tax5Net = 0, tax6Net = 0, tax7Net = 0, tax8Net = 0;
            decimal CashPayment = 0, ChequePayment = 0, CCPayment = 0;
            // Credit-note sums are kept apart from the receipt sums so they can be taken off in
            // one step after both loops. cnCashPayment collects every credit note's total whatever
            // its payment mode.
            decimal cnTotalAmount = 0, cnDiscounts = 0, cnCorrections = 0, cnTax1 = 0, cnTax2 = 0, cnTax3 = 0, cnTax4 = 0, cnTax5 = 0, cnTax6 = 0, cnTax7 = 0, cnTax8 = 0, cnTax1Net = 0, cnTax2Net = 0, cnTax3Net = 0, cnTax4Net = 0, cnTax5Net = 0, cnTax6Net = 0, cnTax7Net = 0, cnTax8Net = 0, cnCashPayment = 0;
            // nTotalReceipts counts receipts and credit notes together. nZno is the Z number read
            // from driver meta, and it filters both queries.
            int nTotalReceipts = 0, nZno = 0;
            ManageDriverMetaBase objManageDriverMeta = new ManageDriverMetaBase();
            ManageZReportDetails objMagaZReport = new ManageZReportDetails();
            List<InvoiceSignData> lReceipot = new List<InvoiceSignData>();
            List<InvoiceSignData> lReceipotCN = new List<InvoiceSignData>();
            var signObj = new SignRequestJson();
            var cnObj = new CreditNoteSignRequestJson();

            VFDLogger.LogInfoMessage("[CreateZreport] : Started");
            try
            {
                DateRange objDateRange = null, objDateRangeCN = null;
                // The open Z number is kept in driver meta under the key ZNo. Only documents
                // tagged with it are totalled. An empty value or non-numeric text ends the method
                // with null after logging.
                String strDriverMetaKeyValue = objManageDriverMeta.GetValuesFromDriverMeta(BusinessTIN, "ZNo");
                if (!String.IsNullOrEmpty(strDriverMetaKeyValue))
                {
                    int nZNumber;
                    if (int.TryParse(strDriverMetaKeyValue, out nZNumber))
                    {

                        nZno = nZNumber;
                        // Receipts and credit notes are fetched separately by receipt type. Both
                        // loops take the first list item as the start of the range and the last as
                        // the end, so the order the query returns decides the Ids and dates shown.
                        lReceipot = ManageInvoiceSignData.lReceiptsForZReport(BusinessTIN, nZno, (int)EnumReceiptType.RECEIPT);
                        lReceipotCN = ManageInvoiceSignData.lReceiptsForZReport(BusinessTIN, nZno, (int)EnumReceiptType.CN);
                        if (lReceipot.Count > 0)
                        {
                            // These Ids are what MergeDateRanges compares later, so the receipt
                            // and credit-note ranges must be built with the same first/last logic.
                            objDateRange = new DateRange();
                            objDateRange.SetStartId(lReceipot[0].Id);
                            objDateRange.SetEndId(lReceipot[lReceipot.Count - 1].Id);
                            int nCounter = 0;
                            nTotalReceipts = lReceipot.Count;
                            VFDLogger.LogInfoMessage("[CreateZreport] : Total Receipt  for  : " + lReceipot.Count);
                            foreach (InvoiceSignData objReceiptObj in lReceipot)
                            {
                                // Each stored row keeps the signed request as JSON, and
                                // deserialising it back recovers the per-receipt totals. If a row
                                // deserialises to null, its amounts are skipped but nCounter still
                                // advances. A null first or last row therefore leaves that end of
                                // the range without a date.
                                signObj = (SignRequestJson)JsonConvert.DeserializeObject(objReceiptObj.SignObj, typeof(SignRequestJson));
                                if (signObj != null)
                                {
                                    if (nCounter == 0)
                                    {
                                        DateTime dtDateFrom;
                                        // A date in yyyyMMddHHmmss form is parsed and stored
                                        // through DateTime.ToString, which uses the current
                                        // culture. A date that will not parse is stored as its raw
                                        // text, so the start and end strings can end up in
                                        // different formats.
                                        if (ReadDateFromCommand(signObj.ejreq.receipt.date, out dtDateFrom))
                                        {
                                            objDateRange.SetStartDate(dtDateFrom.ToString());
                                        }
                                        else
                                        {
                                            objDateRange.SetStartDate(signObj.ejreq.receipt.date);
                                        }
                                    }
                                    // This is a separate check, not an else. With a single
                                    // receipt, nCounter 0 is also Count - 1, so that receipt sets
                                    // both the start and the end.
                                    if (nCounter == lReceipot.Count - 1)
                                    {
                                        DateTime dtDateto;
                                        if (ReadDateFromCommand(signObj.ejreq.receipt.date, out dtDateto))
                                        {
                                            objDateRange.SetEndDate(dtDateto.ToString());
                                        }
                                        else
                                        {
                                            objDateRange.SetEndDate(signObj.ejreq.receipt.date);
                                        }
                                    }

                                    // grandtotalbase is already a base amount and is added
                                    // directly, unlike the taxes below.
                                    dailyTotalAmount += signObj.ejreq.receipt.total.grandtotalbase;
                                    discounts += signObj.ejreq.receipt.total.disc;
                                    corrections += 0;
                                    // Each tax value is scaled by the receipt's rate. For example,
                                    // tax1 value 18 at rate 1 adds 18, and at rate 2500 it adds
                                    // 45000. A null taxN passes the cast and then fails on .value,
                                    // and the catch at the end returns null for the whole report.
                                    tax1 += ((Tax)signObj.ejreq.receipt.total.tax1).value * signObj.ejreq.receipt.total.rate;
                                    tax2 += ((Tax)signObj.ejreq.receipt.total.tax2).value * signObj.ejreq.receipt.total.rate;
                                    tax3 += ((Tax)signObj.ejreq.receipt.total.tax3).value * signObj.ejreq.receipt.total.rate;
                                    tax4 += ((Tax)signObj.ejreq.receipt.total.tax4).value * signObj.ejreq.receipt.total.rate;
                                    tax5 += ((Tax)signObj.ejreq.receipt.total.tax5).value * signObj.ejreq.receipt.total.rate;
                                    tax6 += ((Tax)signObj.ejreq.receipt.total.tax6).value * signObj.ejreq.receipt.total.rate;
                                    tax7 += ((Tax)signObj.ejreq.receipt.total.tax7).value * signObj.ejreq.receipt.total.rate;
                                    tax8 += ((Tax)signObj.ejreq.receipt.total.tax8).value * signObj.ejreq.receipt.total.rate;

                                    // Nets use the same rate scaling as the values, so each tax
                                    // group's value and net stay in the same currency.
                                    tax1Net += ((Tax)signObj.ejreq.receipt.total.tax1).net * signObj.ejreq.receipt.total.rate;
                                    tax2Net += ((Tax)signObj.ejreq.receipt.total.tax2).net * signObj.ejreq.receipt.total.rate;
                                    tax3Net += ((Tax)signObj.ejreq.receipt.total.tax3).net * signObj.ejreq.receipt.total.rate;
                                    tax4Net += ((Tax)signObj.ejreq.receipt.total.tax4).net * signObj.ejreq.receipt.total.rate;
                                    tax5Net += ((Tax)signObj.ejreq.receipt.total.tax5).net * signObj.ejreq.receipt.total.rate;
                                    tax6Net += ((Tax)signObj.ejreq.receipt.total.tax6).net * signObj.ejreq.receipt.total.rate;
                                    tax7Net += ((Tax)signObj.ejreq.receipt.total.tax7).net * signObj.ejreq.receipt.total.rate;
                                    tax8Net += ((Tax)signObj.ejreq.receipt.total.tax8).net * signObj.ejreq.receipt.total.rate;
                                    // Only paymentmode 0 adds to CashPayment. Receipts with any
                                    // other mode still count in the daily total but in no payment
                                    // figure here.
                                    if (signObj.ejreq.receipt.total.paymentmode == 0)
                                    {
                                        CashPayment += signObj.ejreq.receipt.total.grandtotalbase;
                                    }
                                }
                                nCounter++;
                            }
                        }
                        else
                        {
                            VFDLogger.LogInfoMessage("[CreateZreport]: NO Receipot found on z number " + nZno);
                        }

                        //For Credit notes;
                        if (lReceipotCN.Count > 0)
                        {
                            // Uses the same first/last handling as the receipt loop. The range is
                            // kept separate so MergeDateRanges can choose the earlier start and
                            // later end by Id.
                            objDateRangeCN = new DateRange();
                            objDateRangeCN.SetStartId(lReceipotCN[0].Id);
                            objDateRangeCN.SetEndId(lReceipotCN[lReceipotCN.Count - 1].Id);
                            // Credit notes raise the document count even though their amounts are
                            // subtracted. For example, 5 receipts and 2 credit notes give
                            // TotalReceipts 7.
                            nTotalReceipts += lReceipotCN.Count;
                            VFDLogger.LogInfoMessage("[CreateZreport] : Total CN  for  : " + lReceipotCN.Count);
                            int nCounter = 0;
                            foreach (InvoiceSignData objReceiptObj in lReceipotCN)
                            {
                                // Credit notes deserialise into their own request type, with the
                                // totals under cnreq.creditnote rather than ejreq.receipt.
                                cnObj = (CreditNoteSignRequestJson)JsonConvert.DeserializeObject(objReceiptObj.SignObj, typeof(CreditNoteSignRequestJson));
                                if (cnObj != null)
                                {
                                    if (nCounter == 0)
                                    {
                                        DateTime dtDateFrom;
                                        if (ReadDateFromCommand(cnObj.cnreq.creditnote.date, out dtDateFrom))
                                        {
                                            objDateRangeCN.SetStartDate(dtDateFrom.ToString());
                                        }
                                        else
                                        {
                                            objDateRangeCN.SetStartDate(cnObj.cnreq.creditnote.date);
                                        }
                                    }
                                    if (nCounter == lReceipotCN.Count - 1)
                                    {
                                        DateTime dtDateto;
                                        if (ReadDateFromCommand(cnObj.cnreq.creditnote.date, out dtDateto))
                                        {
                                            objDateRangeCN.SetEndDate(dtDateto.ToString());
                                        }
                                        else
                                        {
                                            objDateRangeCN.SetEndDate(cnObj.cnreq.creditnote.date);
                                        }
                                    }
                                    // The credit-note JSON names its discount field discount where
                                    // receipts use disc. Both end up in the same discounts figure.
                                    cnTotalAmount += cnObj.cnreq.creditnote.total.grandtotalbase;
                                    cnDiscounts += cnObj.cnreq.creditnote.total.discount;
                                    cnCorrections += 0;
                                    // Scaled by the credit note's own rate, exactly as on the
                                    // receipt side, so the subtraction below compares like with
                                    // like.
                                    cnTax1 += ((Tax)cnObj.cnreq.creditnote.total.tax1).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax2 += ((Tax)cnObj.cnreq.creditnote.total.tax2).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax3 += ((Tax)cnObj.cnreq.creditnote.total.tax3).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax4 += ((Tax)cnObj.cnreq.creditnote.total.tax4).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax5 += ((Tax)cnObj.cnreq.creditnote.total.tax5).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax6 += ((Tax)cnObj.cnreq.creditnote.total.tax6).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax7 += ((Tax)cnObj.cnreq.creditnote.total.tax7).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax8 += ((Tax)cnObj.cnreq.creditnote.total.tax8).value * cnObj.cnreq.creditnote.total.rate;
                                    cnTax1Net += ((Tax)cnObj.cnreq.creditnote.total.tax1).net * cnObj.cnreq.creditnote.total.rate;
                                    cnTax2Net += ((Tax)cnObj.cnreq.creditnote.total.tax2).net * cnObj.cnreq.creditnote.total.rate;
                                    cnTax3Net += ((Tax)cnObj.cnreq.creditnote.total.tax3).net * cnObj.cnreq.creditnote.total.rate;
                                    cnTax4Net += ((Tax)cnObj.cnreq.creditnote.total.tax4).net * cnObj.cnreq.creditnote.total.rate;
                                    cnTax5Net += ((Tax)cnObj.cnreq.creditnote.total.tax5).net * cnObj.cnreq.creditnote.total.rate;
                                    cnTax6Net += ((Tax)cnObj.cnreq.creditnote.total.tax6).net * cnObj.cnreq.creditnote.total.rate;
                                    cnTax7Net += ((Tax)cnObj.cnreq.creditnote.total.tax7).net * cnObj.cnreq.creditnote.total.rate;
                                    cnTax8Net += ((Tax)cnObj.cnreq.creditnote.total.tax8).net * cnObj.cnreq.creditnote.total.rate;
                                    // Every credit note is taken off cash, whatever payment mode
                                    // it carries.
                                    cnCashPayment += cnObj.cnreq.creditnote.total.grandtotalbase;
                                }
                                nCounter++;
                            }
                        }
                        else
                        {
                            VFDLogger.LogInfoMessage("[CreateZreport]: NO CN found on z number " + nZno);
                        }
                        // Every figure becomes receipts minus credit notes. For example, receipts
                        // totalling 1000.00 and credit notes totalling 150.00 give a daily total
                        // of 850.00. A figure goes negative when credit notes exceed receipts;
                        // nothing here stops that.
                        dailyTotalAmount -= cnTotalAmount;
                        discounts -= cnDiscounts;
                        corrections -= cnCorrections;

                        tax1 -= cnTax1;
                        tax2 -= cnTax2;
                        tax3 -= cnTax3;
                        tax4 -= cnTax4;
                        tax5 -= cnTax5;
                        tax6 -= cnTax6;
                        tax7 -= cnTax7;
                        tax8 -= cnTax8;
                        tax1Net -= cnTax1Net;
                        tax2Net -= cnTax2Net;
                        tax3Net -= cnTax3Net;
                        tax4Net -= cnTax4Net;
                        tax5Net -= cnTax5Net;
                        tax6Net -= cnTax6Net;
                        tax7Net -= cnTax7Net;
                        tax8Net -= cnTax8Net;
                        CashPayment -= cnCashPayment;

                        int nError;
                        // Gross is cumulative across Z reports. Once any report is stored, gross
                        // is the last stored gross plus today's net. Before the first report it
                        // starts from LastZReportedGross in driver meta. For example, a last gross
                        // of 12000.00 and today's 850.00 give 12850.00.
                        int nLatestZRecount = objMagaZReport.CountZReports(BusinessTIN, out nError);
                        if (nError == 0)
                        {
                            if (nLatestZRecount > 0)
                            {
                                // The last gross comes back as text. Empty text restarts gross at
                                // today's total, while a query error or non-numeric text abandons
                                // the report with null.
                                String lastGrosss = objMagaZReport.GetZReportLastGross(BusinessTIN, out nError);
                                if (nError == 0)
                                {
                                    if (!String.IsNullOrEmpty(lastGrosss))
                                    {
                                        decimal igrossvalue;
                                        if (decimal.TryParse(lastGrosss, out igrossvalue))
                                        {
                                            // decimal.TryParse here uses the current culture, so
                                            // the stored text must use the same decimal separator
                                            // the device is running with.
                                            gross = igrossvalue + dailyTotalAmount;
                                        }
                                        else
                                        {
                                            VFDLogger.LogErrorMessage("[CreateZreport] : GetValuesFromDriverMeta Failed :" + lastGrosss);
                                            return objZReport;
                                        }
                                    }
                                    else
                                    {
                                        VFDLogger.LogInfoMessage("[CreateZreport] : No Value Found in DriverMeta for lastGrosss");
                                        gross = dailyTotalAmount;
                                    }
                                }
                                else
                                {
                                    VFDLogger.LogErrorMessage("[CreateZreport] : GetValuesFromDriverMeta Failed ");
                                    return objZReport;
                                }
                            }
                            else
                            {
                                // Used only when no Z report has been stored yet, so the first
                                // report can continue a gross carried in driver meta. An empty
                                // value starts gross from today's total.
                                ManageDriverMetaBase objManageDriverMetaBase = new ManageDriverMetaBase();
                                int nError1;
                                String strLastGrossedValue = objManageDriverMetaBase.GetValuesFromDriverMeta(BusinessTIN, "LastZReportedGross", out nError1);
                                if (nError1 == 0)
                                {
                                    if (!String.IsNullOrEmpty(strLastGrossedValue))
                                    {
                                        decimal igrossvalue;
                                        if (decimal.TryParse(strLastGrossedValue, out igrossvalue))
                                        {
                                            gross = igrossvalue + dailyTotalAmount;
                                        }
                                        else
                                        {
                                            VFDLogger.LogErrorMessage("[CreateZreport] : GetValuesFromDriverMeta Failed :" + strLastGrossedValue);
                                            return objZReport;
                                        }
                                    }
                                    else
                                    {
                                        VFDLogger.LogInfoMessage("[CreateZreport] : No Value Found in DriverMeta for lastGrosss");
                                        gross = dailyTotalAmount;
                                    }
                                }
                                else
                                {
                                    VFDLogger.LogErrorMessage("[CreateZreport]:GetValuesFromDriverMeta Failed.");
                                    return objZReport;
                                }
                            }
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("[CreateZreport] : CountZReports Query Execution faled. Query.");
                            return objZReport;
                        }

                        // Reached only when every lookup above succeeded. Each amount is rounded
                        // to 2 places here, and only here.
                        objZReport = new ZReportDetails();
                        objZReport.ZNumber = nZno;
                        // This is the time the report is built, not the time of the last receipt.
                        // PrepareZReportForServer parses it back by this 14-digit format.
                        objZReport.ZDate = Torvemex.VFDBox.Common.Global.FormatDateTime(DateTime.Now);
                        objZReport.DailyTotalAmount = ToRound(dailyTotalAmount, 2);
                        objZReport.Gross = ToRound(gross, 2);
                        objZReport.Correction = ToRound(corrections, 2);
                        objZReport.Discount = ToRound(discounts, 2);
                        objZReport.CashPayment = ToRound(CashPayment, 2);
                        objZReport.CCPayment = ToRound(CCPayment, 2);
                        // Checksum and ResponseCode are set to placeholder values here.
                        // OnReceiveOperation later overwrites them from the server's reply.
                        objZReport.Checksum = String.Empty;
                        objZReport.ChequePayment = ToRound(ChequePayment, 2);
                        objZReport.Correction = ToRound(corrections, 2);
                        objZReport.IsUploaded = 0;
                        objZReport.ResponseCode = -1;
                        objZReport.Tax1 = ToRound(tax1, 2);
                        objZReport.Tax2 = ToRound(tax2, 2);
                        objZReport.Tax3 = ToRound(tax3, 2);
                        objZReport.Tax4 = ToRound(tax4, 2);
                        objZReport.Tax5 = ToRound(tax5, 2);
                        objZReport.Tax6 = ToRound(tax6, 2);
                        objZReport.Tax7 = ToRound(tax7, 2);
                        objZReport.Tax8 = ToRound(tax8, 2);
                        objZReport.Tax1Net = ToRound(tax1Net, 2);
                        objZReport.Tax2Net = ToRound(tax2Net, 2);
                        objZReport.Tax3Net = ToRound(tax3Net, 2);
                        objZReport.Tax4Net = ToRound(tax4Net, 2);
                        objZReport.Tax5Net = ToRound(tax5Net, 2);
                        objZReport.Tax6Net = ToRound(tax6Net, 2);
                        objZReport.Tax7Net = ToRound(tax7Net, 2);
                        objZReport.Tax8Net = ToRound(tax8Net, 2);
                        objZReport.TotalReceipts = nTotalReceipts;

                        // Combines the receipt and credit-note ranges. With neither present, both
                        // dates read ERROR, yet the report is still returned with zero totals and
                        // can be stored.
                        DateRange obDateRange = MergeDateRanges(objDateRange, objDateRangeCN);
                        if (obDateRange != null)
                        {
                            objZReport.FirstReceiptDate = obDateRange.GetStartDate();
                            objZReport.LastReceiptDate = obDateRange.GetEndDate();
                        }
                        else
                        {
                            objZReport.FirstReceiptDate = "ERROR";
                            objZReport.LastReceiptDate = "ERROR";
                        }
                        // These are filled later from the reply by OnReceiveOperation.
                        objZReport.ZResponseForCash = string.Empty;
                        objZReport.ZResponseForChecque = string.Empty;
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("[CreateZreport] : GetValuesFromDriverMeta faled. Invalid ZNo Found " + strDriverMetaKeyValue);
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("[CreateZreport] : GetValuesFromDriverMeta faled.ginvoiceCount Query Execution");
                }
            }
            catch (Exception ex)
            {
                // Bad JSON, a failed cast or a null tax block all end here. objZReport is still
                // null when the failure comes before it is created, so the caller sees the same
                // null as for a lookup failure.
                VFDLogger.LogErrorMessage("[CreateZreport] : Exception :" + ex.Message);
            }
            return objZReport;
        }

        /// <summary>
        /// Returns true only when CreateZreport produced a report and InsertZreport accepted it.
        /// ZReportOpertion depends on this insert, because the send step reads the report back from
        /// storage rather than using this object.
        /// </summary>
        public Boolean MakeZReport(String BusinessTIN)
        {
            Boolean retValue = false;
            try
            {
                ManageZReportDetails objZReportDetail = new ManageZReportDetails();
                ZReportDetails objZreport = CreateZreport(BusinessTIN);
                if (objZreport != null)
                {
                    if (objZReportDetail.InsertZreport(objZreport, BusinessTIN))
                    {
                        VFDLogger.LogInfoMessage("[MakeZReport] : " + objZreport.ZNumber + " Uploaded To DB : Success");
                        retValue = true;
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("[MakeZReport] : Error : Unable To Insert Zreport.");
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("Unable To Create ZReport");
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("[MakeZReport] : Exception :" + ex.Message);
            }
            return retValue;
        }
        /// <summary>
        /// Takes the earlier start and the later end by comparing Ids rather than dates, so the
        /// stored date strings never have to be parsed; each date travels with the Id that wins.
        /// For example, receipts with Ids 10–40 and credit notes with Ids 25–45 give start 10 with
        /// the receipt date and end 45 with the credit-note date. On equal Ids, the credit-note
        /// side is taken at both ends.
        /// </summary>
        private DateRange MergeDateRanges(DateRange obDateRange, DateRange obDateRangeCN)
        {
            DateRange obDateRangeNew = null;
            // null only when neither side exists. When one side is null, the other DateRange
            // object itself is returned, not a new one.
            if (obDateRange == null && obDateRangeCN == null)
            {
                return obDateRangeNew;
            }
            if (obDateRange != null)
            {
                if (obDateRangeCN == null)
                {
                    obDateRangeNew = obDateRange;
                }
                else
                {
                    obDateRangeNew = new DateRange();
                    if (obDateRange.GetStartId() < obDateRangeCN.GetStartId())
                    {
                        obDateRangeNew.SetStartId(obDateRange.GetStartId());
                        obDateRangeNew.SetStartDate(obDateRange.GetStartDate());
                    }
                    else
                    {
                        obDateRangeNew.SetStartId(obDateRangeCN.GetStartId());
                        obDateRangeNew.SetStartDate(obDateRangeCN.GetStartDate());
                    }

                    if (obDateRange.GetEndId() > obDateRangeCN.GetEndId())
                    {
                        obDateRangeNew.SetEndId(obDateRange.GetEndId());
                        obDateRangeNew.SetEndDate(obDateRange.GetEndDate());
                    }
                    else
                    {
                        obDateRangeNew.SetEndId(obDateRangeCN.GetEndId());
                        obDateRangeNew.SetEndDate(obDateRangeCN.GetEndDate());
                    }
                }
            }
            else
            {
                obDateRangeNew = obDateRangeCN;
            }
            return obDateRangeNew;
        }
        /// <summary>
        /// Looks up the device record first and fetches the stored report for ZNumber only when
        /// that lookup succeeds. A report that cannot be found is logged as info. ZNumber is cast
        /// to int for the lookup, so a value above int.MaxValue wraps around.
        /// </summary>
        public void PrintZ(long ZNumber, string BusinessTIN, bool IsXReport)
        {
            try
            {
                long nError;
                ManageVFDMaster objVFDMAnager = new ManageVFDMaster();
                VFDMaster objVFD = objVFDMAnager.GetVFDDetails(BusinessTIN, out nError);
                if (nError == 0)
                {
                    ManageZReportDetails objZReportDetail = new ManageZReportDetails();
                    ZReportDetails objZReport = objZReportDetail.GetZReport(BusinessTIN, (int)ZNumber, true);
                    if (objZReport == null)
                    {
                        VFDLogger.LogInfoMessage("Z Output:" + ZNumber.ToString() + " Not Found In ZReport Database.");
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("Unable To Find VFD Details For :" + BusinessTIN + " Operation Aborted.");
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception :" + ex.Message);
            }
        }
        /// <summary>
        /// Accepts exactly 14 digits in the form yyyyMMddHHmmss under the invariant culture and
        /// treats the result as local time. Anything else, including null, returns false and sets
        /// dtConvertedDate to DateTime.MinValue.
        /// </summary>
        public static bool ReadDateFromCommand(string strDateStringFetcgedFromCommandXML, out DateTime dtConvertedDate)
        {
            return DateTime.TryParseExact(strDateStringFetcgedFromCommandXML, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out dtConvertedDate);
        }
        /// <summary>
        /// Copies a stored Z report and the device record into request JSON without changing any
        /// amount. Only a device status of 2 produces a request. Any other status, or an exception,
        /// returns null, while obj keeps whatever GetVFDDetails returned.
        /// </summary>
        public ZReportRequestJson PrepareZReportForServer(String BusinessTIN, out VFDMaster obj)
        {
            ZResponse objZResJson = new ZResponse();
            ZReportRequestJson objZreport = null;
            ManageZReportDetails objZReportDetails = new ManageZReportDetails();
            ZReportDetails objZReportDetail = new ZReportDetails();
            obj = null;
            try
            {
                // The overload without an Id. The Id overload below is otherwise the same mapping.
                objZReportDetail = objZReportDetails.GetZReport(BusinessTIN);

                long nError;
                ManageVFDMaster objVFDMAnager = new ManageVFDMaster();
                obj = objVFDMAnager.GetVFDDetails(BusinessTIN, out nError);
                if (obj.Status == 2)
                {
                    // Every nested object is created before any field is set, so the serialised
                    // request always contains all eight tax blocks, the payments block and the
                    // deviceinfo block.
                    objZreport = new ZReportRequestJson();
                    objZreport.zreport = new ZReport();
                    objZreport.zreport.payments = new Payments();
                    objZreport.zreport.totals = new ZTotals();
                    objZreport.zreport.totals.tax1 = new Tax1();
                    objZreport.zreport.totals.tax2 = new Tax2();
                    objZreport.zreport.totals.tax3 = new Tax3();
                    objZreport.zreport.totals.tax4 = new Tax4();
                    objZreport.zreport.totals.tax5 = new Tax5();
                    objZreport.zreport.totals.tax6 = new Tax6();
                    objZreport.zreport.totals.tax7 = new Tax7();
                    objZreport.zreport.totals.tax8 = new Tax8();
                    objZreport.zreport.deviceinfo = new ZDeviceInfo();
                    // These amounts were rounded to 2 places when the report was built, so nothing
                    // is rounded here.
                    objZreport.zreport.totals.dailytotalamount = objZReportDetail.DailyTotalAmount;
                    objZreport.zreport.totals.corrections = objZReportDetail.Correction;
                    objZreport.zreport.totals.discounts = objZReportDetail.Discount;
                    objZreport.zreport.totals.gross = objZReportDetail.Gross;

                    // net is copied only for tax1 to tax3. tax4 to tax8 are given their value
                    // alone.
                    objZreport.zreport.totals.tax1.value = objZReportDetail.Tax1;
                    objZreport.zreport.totals.tax1.net = objZReportDetail.Tax1Net;
                    objZreport.zreport.totals.tax2.value = objZReportDetail.Tax2;
                    objZreport.zreport.totals.tax2.net = objZReportDetail.Tax2Net;
                    objZreport.zreport.totals.tax3.value = objZReportDetail.Tax3;
                    objZreport.zreport.totals.tax3.net = objZReportDetail.Tax3Net;
                    objZreport.zreport.totals.tax4.value = objZReportDetail.Tax4;
                    objZreport.zreport.totals.tax5.value = objZReportDetail.Tax5;
                    objZreport.zreport.totals.tax6.value = objZReportDetail.Tax6;
                    objZreport.zreport.totals.tax7.value = objZReportDetail.Tax7;
                    objZreport.zreport.totals.tax8.value = objZReportDetail.Tax8;

                    DateTime objDateTime;
                    // ZDate was written by FormatDateTime in CreateZreport (yyyyMMddHHmmss) and is
                    // parsed back by that format; logdate keeps the original string.
                    ReadDateFromCommand(objZReportDetail.ZDate, out objDateTime);
                    objZreport.zreport.zdate = Torvemex.VFDBox.Common.Global.FormatDateTimeForRequest(objDateTime);
                    objZreport.zreport.logdate = objZReportDetail.ZDate;
                    objZreport.zreport.znumber = objZReportDetail.ZNumber;

                    DateTime dtRegDate;
                    // ActivatedOn is stored in the same 14-digit format and read the same way.
                    ReadDateFromCommand(obj.ActivatedOn, out dtRegDate);
                    objZreport.zreport.deviceinfo.regdate = Torvemex.VFDBox.Common.Global.FormatDateTimeForRequest(dtRegDate);
                    objZreport.zreport.deviceinfo.user = obj.DutyRoaster;
                    objZreport.zreport.deviceinfo.regid = obj.RegID;

                    objZreport.zreport.payments.cash = objZReportDetail.CashPayment;
                    objZreport.zreport.payments.cheque = objZReportDetail.ChequePayment;
                    objZreport.zreport.payments.cc = objZReportDetail.CCPayment;

                    objZreport.zreport.deviceinfo.fwchecksum = obj.FirmwareCheckSum;
                    objZreport.zreport.deviceinfo.fwversion = obj.FirmwareVersion;
                }
                else
                {
                    VFDLogger.LogErrorMessage("VFD Status Not Registered. Not Sending Zreports" + obj.Status);
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception : " + ex.Message);
            }
            return objZreport;
        }
        /// <summary>
        /// Follows the same field mapping as the overload above, for the report found by Id. When a
        /// field is added to the request, both bodies need the same change.
        /// </summary>
        public ZReportRequestJson PrepareZReportForServer(String BusinessTIN, int Id, out VFDMaster obj)
        {
            ZReportRequestJson objZreport = null;
            ManageZReportDetails objZReportDetails = new ManageZReportDetails();
            ZReportDetails objZReportDetail = new ZReportDetails();
            obj = null;
            try
            {
                // The lookup by Id passes true, as PrintZ does when it looks a report up by Z
                // number.
                objZReportDetail = objZReportDetails.GetZReport(BusinessTIN, Id, true);
                long nError;
                ManageVFDMaster objVFDMAnager = new ManageVFDMaster();
                obj = objVFDMAnager.GetVFDDetails(BusinessTIN, out nError);
                if (obj.Status == 2)
                {
                    objZreport = new ZReportRequestJson();
                    objZreport.zreport = new ZReport();
                    objZreport.zreport.payments = new Payments();
                    objZreport.zreport.totals = new ZTotals();
                    objZreport.zreport.totals.tax1 = new Tax1();
                    objZreport.zreport.totals.tax2 = new Tax2();
                    objZreport.zreport.totals.tax3 = new Tax3();
                    objZreport.zreport.totals.tax4 = new Tax4();
                    objZreport.zreport.totals.tax5 = new Tax5();
                    objZreport.zreport.totals.tax6 = new Tax6();
                    objZreport.zreport.totals.tax7 = new Tax7();
                    objZreport.zreport.totals.tax8 = new Tax8();
                    objZreport.zreport.deviceinfo = new ZDeviceInfo();
                    objZreport.zreport.totals.dailytotalamount = objZReportDetail.DailyTotalAmount;
                    objZreport.zreport.totals.corrections = objZReportDetail.Correction;
                    objZreport.zreport.totals.discounts = objZReportDetail.Discount;

                    objZreport.zreport.totals.gross = objZReportDetail.Gross;

                    objZreport.zreport.totals.tax1.value = objZReportDetail.Tax1;
                    objZreport.zreport.totals.tax1.net = objZReportDetail.Tax1Net;
                    objZreport.zreport.totals.tax2.value = objZReportDetail.Tax2;
                    objZreport.zreport.totals.tax2.net = objZReportDetail.Tax2Net;
                    objZreport.zreport.totals.tax3.value = objZReportDetail.Tax3;
                    objZreport.zreport.totals.tax3.net = objZReportDetail.Tax3Net;
                    objZreport.zreport.totals.tax4.value = objZReportDetail.Tax4;
                    objZreport.zreport.totals.tax5.value = objZReportDetail.Tax5;
                    objZreport.zreport.totals.tax6.value = objZReportDetail.Tax6;
                    objZreport.zreport.totals.tax7.value = objZReportDetail.Tax7;
                    objZreport.zreport.totals.tax8.value = objZReportDetail.Tax8;

                    DateTime objDateTime;
                    ReadDateFromCommand(objZReportDetail.ZDate, out objDateTime);
                    objZreport.zreport.zdate = Torvemex.VFDBox.Common.Global.FormatDateTimeForRequest(objDateTime);
                    objZreport.zreport.logdate = objZReportDetail.ZDate;
                    objZreport.zreport.znumber = objZReportDetail.ZNumber;

                    DateTime dtRegDate;
                    ReadDateFromCommand(obj.ActivatedOn, out dtRegDate);
                    objZreport.zreport.deviceinfo.regdate = Torvemex.VFDBox.Common.Global.FormatDateTimeForRequest(dtRegDate);
                    objZreport.zreport.deviceinfo.user = obj.DutyRoaster;
                    objZreport.zreport.deviceinfo.regid = obj.RegID;

                    objZreport.zreport.payments.cash = objZReportDetail.CashPayment;
                    objZreport.zreport.payments.cheque = objZReportDetail.ChequePayment;
                    objZreport.zreport.payments.cc = objZReportDetail.CCPayment;

                    objZreport.zreport.deviceinfo.fwchecksum = obj.FirmwareCheckSum;
                    objZreport.zreport.deviceinfo.fwversion = obj.FirmwareVersion;
                }
                else
                {
                    VFDLogger.LogInfoMessage("VFD Status Not Registered. Not Sending Zreports");
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("[PrepareZReportForServer]: Exception :" + ex.Message);
            }
            return objZreport;
        }
        /// <summary>
        /// Serialises the request, encrypts it, posts it with auth headers and parses the encrypted
        /// reply. The returned object is null when the client-version lookup fails or returns empty
        /// text, and an empty ZReportResponseJson when AuthToken is empty. nError is set on every
        /// path, so callers can rely on it.
        /// </summary>
        public ZReportResponseJson SendZReportToServer(ZReportRequestJson objZreportRequestJson, String AuthToken, byte[] ServerKey, String DeviceId, string ClientId, out long nError)
        {
            ManageDownloadManager objDownLoadManager = new ManageDownloadManager();
            var ZReportReqJsonString = JsonConvert.SerializeObject(objZreportRequestJson);
            VFDLogger.LogInfoMessage("[ZReportRequestJson] :" + ZReportReqJsonString);
            ZReportResponseJson objJsonResObj = null;
            int nResult;
            // The installed client version is sent as a header. A lookup error passes its own code
            // out as nError, and an empty version gives -102; neither sends anything.
            string strClientVersion = objDownLoadManager.GetCurrentVersion(out nResult);
            if (nResult == 0)
            {
                if (!string.IsNullOrEmpty(strClientVersion))
                {
                    Dictionary<string, string> dictHeaders = new Dictionary<string, string>();
                    dictHeaders.Add(Constants.HeaderNames.AuthToken, AuthToken);
                    dictHeaders.Add(Constants.HeaderNames.DeviceId, DeviceId);
                    // The MAC address header is produced from ClientId by
                    // VFDClientCommon.Utility.GetMacAddress.
                    dictHeaders.Add(Constants.HeaderNames.MacAddress, VFDClientCommon.Utility.GetMacAddress(ClientId));
                    dictHeaders.Add(Constants.HeaderNames.ClientVersion, strClientVersion);
                    VfdBaseResponse res = new VfdBaseResponse();
                    objJsonResObj = new ZReportResponseJson();
                    if (!string.IsNullOrEmpty(AuthToken))
                    {
                        // The body sent is the encrypted envelope from GetEncryptedData, not the
                        // JSON string logged above.
                        byte[] requestData = GetEncryptedData(ServerKey, objZreportRequestJson);
                        // Posted to the ZReport endpoint with the headers built above.
                        // config.TrialExpiryDate is handed to SendRequest as its last argument.
                        res = VFDClientCommon.Utility.SendRequest(Constants.EndPoints.ZReport, requestData, dictHeaders, "POST", false, config.TrialExpiryDate);
                        // The reply is decoded with the same ServerKey into objJsonResObj, which
                        // was created above so ParseResponse has an instance to fill.
                        Torvemex.VFDBox.VFDOperationManager.VfdOperations.ParseResponse<ZReportResponseJson>(res, ServerKey, ref objJsonResObj, out nError);
                    }
                    else
                    {
                        // The local 401 makes an empty token look like a rejected request to
                        // callers, since nError takes this value below.
                        res.err = 401;
                        VFDLogger.LogErrorMessage("Empty AuthToken So No Z Report Sent To Server.");
                    }
                    // Replaces whatever ParseResponse wrote into nError with the response's err
                    // value. Callers such as ZReportOpertion treat only 0 as sent.
                    nError = res.err;
                }
                else
                {
                    nError = -102;
                }
            }
            else
            {
                nError = nResult;
            }
            return objJsonResObj;
        }

        /// <summary>
        /// Writes the server's reply onto a stored report: rescode, checksum, and the cash and
        /// cheque payment blocks as JSON text. With isSuccess false nothing is written and false is
        /// returned. A reply missing zres, zreport or payment throws, which is logged and gives
        /// false.
        /// </summary>
        public bool OnReceiveOperation(string businessTIN, ZReportResponseJson objZreportRes, bool isSuccess)
        {
            bool retValue = false;

            ManageZReportDetails objZReportDetails = new ManageZReportDetails();
            ZReportDetails objZReportDetail = new ZReportDetails();
            try
            {
                if (isSuccess)
                {
                    objZReportDetail.ResponseCode = (int)objZreportRes.zres.zreport.rescode;
                    objZReportDetail.Checksum = objZreportRes.zres.zreport.chksum;
                    // The payment blocks are kept as serialised JSON strings, so whatever shape
                    // the server returns is stored unchanged.
                    objZReportDetail.ZResponseForCash = JsonConvert.SerializeObject(objZreportRes.zres.zreport.payment.cash);
                    objZReportDetail.ZResponseForChecque = JsonConvert.SerializeObject(objZreportRes.zres.zreport.payment.cheques);
                    // The row to update is chosen by znum from the reply, not by the Z number that
                    // was sent, so the server's number decides which stored report gets this
                    // response.
                    objZReportDetail.ZNumber = (int)objZreportRes.zres.zreport.znum;
                    if (objZReportDetails.UpdateZReportResponse(businessTIN, objZReportDetail))
                    {
                        retValue = true;
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("[OnZreportResponse]: Unable To Update Zreport Database.");
                    }
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("[OnZreportResponse] : Exception :" + ex.Message);
            }
            return retValue;
        }

        /// <summary>
        /// Wraps the request in a VfdRequest tagged CMD_ZRETURN. The serialised request bytes are
        /// AES-encrypted with ucKey, an HMAC is computed with the same key over the bytes of
        /// data.ToString(), and the whole envelope is serialised again for sending. The server must
        /// use the same key for both decryption and the hash check.
        /// </summary>
        internal byte[] GetEncryptedData(byte[] ucKey, ZReportRequestJson objZReportReq)
        {
            var objReq = new VfdRequest();
            objReq.act = Constants.CommandType.CMD_ZRETURN;
            byte[] reqData = VFD.GlobalCommon.Global.Serialize<ZReportRequestJson>(objZReportReq);
            objReq.data = VFD.GlobalCommon.Global.EncryptDecryptUsingAes(ucKey, reqData, true);
            objReq.hash = VFD.GlobalCommon.Global.ComputeHmac(ucKey, VFD.GlobalCommon.Global.GetBytes(objReq.data.ToString()));
            return VFD.GlobalCommon.Global.Serialize<VfdRequest>(objReq);
        }
        /// <summary>
        /// Builds the slip line by line, each line produced by GetPrintLine at 40 columns and
        /// followed by Environment.NewLine, and the slip opens with a newline. IsXReport only adds
        /// or removes the starred header and footer. Every amount prints with decimal.ToString in
        /// the current culture.
        /// </summary>
        public String MakeZReportToPrint(VFDMaster obj, ZReportDetails objZReport, bool IsXReport)
        {
            String strZReceiptContent = string.Empty;
            String strNextLine = Environment.NewLine;
            strZReceiptContent += strNextLine;
            if (!IsXReport)
            {
                strZReceiptContent += GetPrintLine("Z Report: Management EJ", '*');
                strZReceiptContent += strNextLine;
            }
            strZReceiptContent += strNextLine;
            // GetPrintLine returns an empty string for text that does not fit in 40 columns. A
            // business name of 40 or more characters, or an over-long TIN line, therefore prints
            // as a blank line.
            strZReceiptContent += GetPrintLine(obj.BusinessName, ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine(config.TinIdentifier + " : TIN : ", obj.BusinessTIN, ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Reg ID : ", obj.VFDSerial, ' ');
            strZReceiptContent += strNextLine;
            // A one-character heading padded with its own character fills the width: "-" centred
            // with '-' gives 40 dashes.
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Information", ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Z Number", objZReport.ZNumber.ToString(), ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            // The label/value form puts the label on the left and the value right-aligned, with
            // '.' filling the gap between them.
            strZReceiptContent += GetPrintLine("Daily Total Amount", objZReport.DailyTotalAmount.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Receipt Discounts", objZReport.Discount.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("First Receipt Date", objZReport.FirstReceiptDate, ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Last Receipt date", objZReport.LastReceiptDate, ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Number Of Receipts", objZReport.TotalReceipts.ToString(), ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Payments", ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Cash", objZReport.CashPayment.ToString(), '.');
            strZReceiptContent += strNextLine;
            // ChequePayment is printed under Debit/Credit (Bank) and CCPayment under Mobile
            // Payments.
            strZReceiptContent += GetPrintLine("Debit/Credit (Bank)", objZReport.ChequePayment.ToString(), '.');
            strZReceiptContent += strNextLine;            
            strZReceiptContent += GetPrintLine("Mobile Payments", objZReport.CCPayment.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            // This total adds the three stored payment figures, not DailyTotalAmount. The two
            // differ when receipts used a paymentmode other than 0, because those receipts reach
            // no payment figure.
            strZReceiptContent += GetPrintLine("TOTAL", (objZReport.CashPayment + objZReport.ChequePayment + objZReport.CCPayment).ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Taxes", ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            // Only tax groups 1 to 3 are printed, labelled A, B and C. tax4 to tax8 never appear
            // on the slip.
            strZReceiptContent += GetPrintLine("VATABLE(A)", string.Empty, ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Amount", objZReport.Tax1Net.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Tax", objZReport.Tax1.ToString(), '.');
            strZReceiptContent += strNextLine;
            // Recomputed from the stored rounded figures. For example, net 1000.00 and tax 180.00
            // print 1180.00.
            strZReceiptContent += GetPrintLine("Total(Amount+Tax)", (objZReport.Tax1 + objZReport.Tax1Net).ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("VATABLE(B)", string.Empty, ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Amount", objZReport.Tax2Net.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Tax", objZReport.Tax2.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Total(Amount+Tax)", (objZReport.Tax2 + objZReport.Tax2Net).ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("TOTAL TAXABLE(C)", string.Empty, ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Amount", objZReport.Tax3Net.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Tax", objZReport.Tax3.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Total(Amount+Tax)", (objZReport.Tax3 + objZReport.Tax3Net).ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("TOTAL", ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            // Amount and Tax add up groups 1 to 3, but the Total line below prints
            // DailyTotalAmount directly rather than the sum of those two lines.
            strZReceiptContent += GetPrintLine("Amount", (objZReport.Tax1Net + objZReport.Tax2Net + objZReport.Tax3Net).ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Tax", (objZReport.Tax1 + objZReport.Tax2 + objZReport.Tax3).ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Total(Amount+Tax)", objZReport.DailyTotalAmount.ToString(), '.');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("-", '-');
            strZReceiptContent += strNextLine;
            // ZDate is already the formatted text stored by CreateZreport, so ToString returns it
            // unchanged.
            strZReceiptContent += GetPrintLine("Printed On", objZReport.ZDate.ToString(), ' ');
            strZReceiptContent += strNextLine;
            strZReceiptContent += GetPrintLine("Reg ID", obj.VFDSerial, ' ');
            if (!IsXReport)
            {
                strZReceiptContent += strNextLine;
                strZReceiptContent += GetPrintLine("Z Report: Management EJ", '*');
            }
            return strZReceiptContent;
        }
        /// <summary>
        /// Pads Literal on the right with Seprator so that value ends at column MaxLen. For
        /// example, "Cash" (4 characters) and "850.00" (6 characters) with '.' get 30 dots between
        /// them, 40 characters in all. When Literal and value together are MaxLen or longer, the
        /// result is an empty string. A null Literal or value throws on Length.
        /// </summary>
        public string GetPrintLine(String Literal, String value, Char Seprator, int MaxLen = 40)
        {
            String strLine = string.Empty;
            int Total = Literal.Length + value.Length;
            if (Total < MaxLen)
            {
                // Despite its name, nHalf is the whole gap. Padding to nHalf + Literal.Length puts
                // all of the fill after the label.
                int nHalf = MaxLen - Total;
                strLine = Literal.PadRight(nHalf + Literal.Length, Seprator);
                strLine += value;
            }
            else if (Total == 0)
            {
                strLine = Literal + value;
            }
            return strLine;
        }
        /// <summary>
        /// Centres Heading in MaxLen columns, with Seprator on both sides. When the leftover width
        /// is odd, the extra character goes on the right. For example, "Payments" (8) leaves 32,
        /// split 16 and 16, and "Taxes" (5) leaves 35, split 17 left and 18 right. A heading
        /// exactly MaxLen long is returned as it is, and a longer one gives an empty string.
        /// </summary>
        public string GetPrintLine(String Heading, Char Seprator, int MaxLen = 40)
        {
            String strLine = string.Empty;
            if (Heading.Length < MaxLen)
            {
                int nHalf = MaxLen - Heading.Length;
                if (nHalf % 2 == 0)
                {
                    int HalfValue = nHalf / 2;
                    strLine = Heading.PadLeft(HalfValue + Heading.Length, Seprator);
                    strLine = strLine.PadRight(HalfValue + strLine.Length, Seprator);
                }
                else
                {
                    int HalfValue = nHalf / 2;
                    strLine = Heading.PadLeft(HalfValue + Heading.Length, Seprator);
                    // The + 1 places the odd leftover column on the right, keeping the line at
                    // exactly MaxLen characters.
                    strLine = strLine.PadRight(HalfValue + 1 + strLine.Length, Seprator);
                }
            }
            else if (Heading.Length == MaxLen)
            {
                strLine = Heading;
            }
            return strLine;
        }

    }
}
