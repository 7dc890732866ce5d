/*
 * Turns invoices stored as signed offline back into upload records. Each record pairs a rebuilt
 * sign request with a sign response built from stored values, with one path for receipts and one
 * for credit notes. Each path loads the stored rows for a business TIN, deserializes the captured
 * sale data in each row, rebuilds the request through a shared builder, and copies the stored
 * hash, QR string, response code and invoice number into the response. Rows that fail to
 * deserialize or rebuild are logged and skipped, and a row that throws is logged and skipped while
 * the loop goes on. Two small helpers format timestamps as compact digit strings and test
 * whether a host answers a ping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common;
using VFDClientCommon;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;

using Newtonsoft.Json;
using VFD.DBManager;
using Torvemex.VFDBox.Kernel;
using System.Net.NetworkInformation;
using VFD.GlobalCommon;
using GlobalCommon = VFD.GlobalCommon;

namespace Torvemex.VFDBox.VFDOperationManager
{
    /// <summary>
    /// Class that provide method for entirety of operations in the VFD Box
    /// </summary>
    public partial class VfdOperations
    {
        /// <summary>
        /// GetLocalVerifiedReceiptsAsSignReqObject method used to do
        /// GetLocalVerifiedReceiptsAsSignReqObject
        /// </summary>
        /// <param name="BusinessTin"></param>
        /// <param name="TinIdentifier"></param>
        /// <param name="SaleType"></param>
        /// <param name="RectType"></param>
        /// <returns></returns>
        public static List<OfflineSignRequestJson> GetLocalVerifiedReceiptsAsSignReqObject(string BusinessTin, string TinIdentifier, out List<int> SaleType, out List<int> RectType)
        {
            // Returned even on failure, so callers get an empty list rather than null when nothing
            // is stored or an exception occurs before the first row.
            List<OfflineSignRequestJson> lOfflineSignres = new List<OfflineSignRequestJson>();

            // The out lists are created before the try so they are always assigned. Each gains one
            // entry exactly when a record is added, so index i stays aligned with the i-th
            // returned record.
            SaleType = new List<int>();
            RectType = new List<int>();

            try
            {
              
            
                List<InvoiceSignData> _Invoices = new List<InvoiceSignData>();
                // Loads this business's stored rows with filter value 1, while the credit note
                // path passes 3 to the same lookup.
                _Invoices = ManageInvoiceSignData.lOfflineSignedInvoice(BusinessTin,1);

                if (_Invoices.Count > 0)
                {
                    VFDLogger.LogInfoMessage("In GetLocalVerifiedReceiptsAsSignReqObject. Number of Unsynced/Offline receipt: " +_Invoices.Count.ToString()+" BusinessTin: "+BusinessTin);
                    foreach (InvoiceSignData item in _Invoices)
                    {
                        try
                        {
                        // A new master-data accessor is created for each row and used only for the
                        // serial number lookup below.
                        ManageVFDMaster objMasterData = new ManageVFDMaster();
                        

                        OfflineSignRequestJson objofline = new OfflineSignRequestJson();
                        GlobalCommon.SignRequestJson objsignres = new GlobalCommon.SignRequestJson();
                        
                        // Every nested response object is created up front so the assignments
                        // below never reach through a null intermediate.
                        objofline.signresponse = new GlobalCommon.SignResponseJson();
                        objofline.signresponse.ejres = new GlobalCommon.EjResponse();
                        objofline.signresponse.ejres.receipt = new GlobalCommon.EJResponseReceipt();
                        objofline.signresponse.ejres.receipt.signature = new GlobalCommon.Signature();

                       
                        objofline.ejreq = new GlobalCommon.EjRequest();

                       
                        // SignObj holds the captured sale as JSON. A null result skips the row
                        // with a log entry instead of failing the whole batch.
                        CapturedData objdata = (CapturedData)JsonConvert.DeserializeObject(item.SignObj, typeof(CapturedData));
                        if (objdata == null)
                        {
                            
                            VFDLogger.LogErrorMessage("In GetLocalVerifiedReceiptsAsSignReqObject objdata is null");
                            continue;
                        }

                        string DocNum;
                        // Rebuilds the full request from the captured data, and the document
                        // number it reports is not used here.
                        objsignres = _GetSignRequestObject(objdata, out DocNum, false);
                        if (objsignres == null)
                        {
                            
                            VFDLogger.LogErrorMessage("In GetLocalVerifiedReceiptsAsSignReqObject objsignres is null");
                            continue;
                        }

                        objofline.ejreq = objsignres.ejreq;
                        // The control number is always the fixed string "000000", not a value from
                        // the stored row.
                        objofline.signresponse.ejres.receipt.controlnum = "000000" ;
                        // The log date, signature date and registration ID all come from the
                        // rebuilt request, so request and response carry the same timestamp.
                        objofline.signresponse.ejres.logdate = objsignres.ejreq.logdate;
                        objofline.signresponse.ejres.regid = objsignres.ejreq.deviceinfo.regid;
                        // ResponseCode is nullable, and if a row has none, .Value throws. The
                        // catch at the end of the loop body then logs and skips that row, and
                        // the loop goes on.
                        objofline.signresponse.ejres.receipt.rescode = item.ResponseCode.Value;
                        objofline.signresponse.ejres.receipt.qrurl = item.QRCString;
                        objofline.signresponse.ejres.receipt.signature.hash = item.Hash;
                        objofline.signresponse.ejres.receipt.signature.dated = objsignres.ejreq.logdate;
                        objofline.signresponse.ejres.receipt.signature.gc = objsignres.ejreq.receipt.gc;
                        objofline.signresponse.ejres.receipt.signature.dc = objsignres.ejreq.receipt.dc;
                        objofline.signresponse.ejres.receipt.invoicenum = item.InvoiceNumber;
                        // The serial number is read from master data for the business TIN rather
                        // than from the stored row.
                        objofline.signresponse.ejres.receipt.signature.serial = objMasterData.GetValuesOfBuisnessTIN(BusinessTin, "serialNum");
                        // The tax amount sums the eight tax totals of the rebuilt request: tax1
                        // 18.00 plus tax2 2.00 with the rest at 0 gives 20.00. The total amount
                        // comes from the stored Amount instead.
                        objofline.signresponse.ejres.receipt.signature.taxamt = objsignres.ejreq.receipt.total.tax1.value + objsignres.ejreq.receipt.total.tax2.value + objsignres.ejreq.receipt.total.tax3.value + objsignres.ejreq.receipt.total.tax4.value + objsignres.ejreq.receipt.total.tax5.value + objsignres.ejreq.receipt.total.tax6.value + objsignres.ejreq.receipt.total.tax7.value + objsignres.ejreq.receipt.total.tax8.value;
                        objofline.signresponse.ejres.receipt.signature.totalamt = Convert.ToDecimal(item.Amount);
                                               
                        lOfflineSignres.Add(objofline);
                        SaleType.Add(item.SaleType);
                        RectType.Add(item.RectType);
                        }
                        catch (Exception exItem)
                        {
                            VFDLogger.LogErrorMessage("Error while preprocessing an offline receipt row of BusinessTin: " + BusinessTin + " , " + exItem.Message);
                        }

                    }
                   
                }             


            }
            catch (Exception ex)
            {
                // Errors are logged with both identifiers and swallowed, and TinIdentifier is used
                // only in these messages.
                VFDLogger.LogErrorMessage("Error while preprocessing offline receipt for sale of TIN Identifier: " + TinIdentifier +" and BusinessTin: " +BusinessTin);
                VFDLogger.LogErrorMessage("Error is: " + ex.Message);

            }
            return lOfflineSignres;
        }

        /// <summary>
        /// GetLocalVerifiedReceiptsAsCreditNoteSignReqObject method used to do
        /// GetLocalVerifiedReceiptsAsCreditNoteSignReqObject
        /// </summary>
        /// <param name="BusinessTin"></param>
        /// <param name="TinIdentifier"></param>
        /// <param name="CreditNoteSaleType"></param>
        /// <returns></returns>
        public static List<GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson> GetLocalVerifiedReceiptsAsCreditNoteSignReqObject(string BusinessTin, string TinIdentifier, out List<int> CreditNoteSaleType)
        {
            // Follows the same flow as the receipt path but for credit notes, filling one out list
            // of sale types and no receipt types.
            List<GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson> lOfflineSignres = new List<GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson>();

            CreditNoteSaleType = new List<int>();
            
            try
            {
             
                List<InvoiceSignData> _CreditNotes = new List<InvoiceSignData>();
                _CreditNotes = ManageInvoiceSignData.lOfflineSignedInvoice(BusinessTin, 3);

                if (_CreditNotes.Count > 0)
                {
                    foreach (InvoiceSignData item in _CreditNotes)
                    {
                        try
                        {
                        ManageVFDMaster objMasterData = new ManageVFDMaster();


                        GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson objofline = new GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson();
                        GlobalCommon.v1_2.CreditNoteSignRequestJson objsignres = new GlobalCommon.v1_2.CreditNoteSignRequestJson();

                        objofline.signresponse = new GlobalCommon.v1_1.CreditNoteSignResponseJson();
                        objofline.signresponse.cnres = new GlobalCommon.v1_1.CnResponse();
                        objofline.signresponse.cnres.creditnote = new GlobalCommon.v1_1.CredeitNoteRes();
                        objofline.signresponse.cnres.creditnote.signature = new GlobalCommon.Signature();


                        CapturedData objdata = (CapturedData)JsonConvert.DeserializeObject(item.SignObj, typeof(CapturedData));
                        if (objdata == null)
                        {

                            VFDLogger.LogErrorMessage("In GetLocalVerifiedReceiptsAsCreditNoteSignReqObject objCreditdata is null");
                            continue;
                        }

                        string DocNum;
                        objsignres = _GetSignRequestObjectforCreditNote(objdata, out DocNum, false);
                        if (objsignres == null)
                        {

                            VFDLogger.LogErrorMessage("In GetLocalVerifiedReceiptsAsCreditNoteSignReqObject objCreditsignres is null");
                            continue;
                        }

                        // Unlike the receipt path, no control number is set on the credit note
                        // response, and the stored invoice number goes into cnnum.
                        objofline.cnreq = objsignres.cnreq;
                        objofline.signresponse.cnres.logdate = objsignres.cnreq.logdate;
                        objofline.signresponse.cnres.regid = objsignres.cnreq.deviceinfo.regid;
                        // A row without ResponseCode throws here and is logged and skipped, just as
                        // in the receipt path.
                        objofline.signresponse.cnres.creditnote.rescode = item.ResponseCode.Value;
                        objofline.signresponse.cnres.creditnote.qrurl = item.QRCString;
                        objofline.signresponse.cnres.creditnote.signature.hash = item.Hash;
                        objofline.signresponse.cnres.creditnote.signature.dated = objsignres.cnreq.logdate;
                        objofline.signresponse.cnres.creditnote.signature.gc = objsignres.cnreq.creditnote.gc;
                        objofline.signresponse.cnres.creditnote.signature.dc = objsignres.cnreq.creditnote.dc;
                        objofline.signresponse.cnres.creditnote.cnnum = item.InvoiceNumber;
                        objofline.signresponse.cnres.creditnote.signature.serial = objMasterData.GetValuesOfBuisnessTIN(BusinessTin, "serialNum");
                        // The tax amount sums the eight tax totals of the rebuilt credit note, and
                        // the total comes from the stored Amount.
                        objofline.signresponse.cnres.creditnote.signature.taxamt = objsignres.cnreq.creditnote.total.tax1.value + objsignres.cnreq.creditnote.total.tax2.value + objsignres.cnreq.creditnote.total.tax3.value + objsignres.cnreq.creditnote.total.tax4.value + objsignres.cnreq.creditnote.total.tax5.value + objsignres.cnreq.creditnote.total.tax6.value + objsignres.cnreq.creditnote.total.tax7.value + objsignres.cnreq.creditnote.total.tax8.value;
                        objofline.signresponse.cnres.creditnote.signature.totalamt = Convert.ToDecimal(item.Amount);

                        lOfflineSignres.Add(objofline);
                        // Added together with the record so the sale types stay index-aligned with
                        // the returned list.
                        CreditNoteSaleType.Add(item.SaleType);
                        }
                        catch (Exception exItem)
                        {
                            VFDLogger.LogErrorMessage("Error while preprocessing an offline credit note row of BusinessTin: " + BusinessTin + " , " + exItem.Message);
                        }

                    }

                }



            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error while preprocessing offline credit note receipt for sale of TIN Identifier: " + TinIdentifier + " and BusinessTin: " + BusinessTin);
                VFDLogger.LogErrorMessage("Error is: " + ex.Message);

            }
            return lOfflineSignres;
        }

        /// <summary>
        /// FormatDateTime method used to do
        /// FormatDateTime
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string FormatDateTime(DateTime? dt)
        {
            // A null input yields an empty string rather than an exception.
            if (dt.HasValue)
            {
                var d = dt.Value;
                // Produces yyyyMMddHHmmss with two-digit padding on every part except the year, so
                // 5 March 2021 09:07:02 gives "20210305090702". Years below 1000 are not padded,
                // so the string is then shorter.
                return String.Concat(d.Year, d.Month.ToString("0#"), d.Day.ToString("0#"), "", d.Hour.ToString("0#"), d.Minute.ToString("0#"), d.Second.ToString("0#"));
            }
            else
                return string.Empty;
            
        }


        /// <summary>
        /// Method use to Determine if device is conncted to network PingDevice
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>

        public static bool PingDevice(string address)
        {
            bool result = false;

            try
            {
                using (Ping ping = new Ping())
                {
                    // Waits up to 10000 ms for a reply, and a timeout or any other non-success
                    // status leaves the result false.
                    PingReply pingReply = ping.Send(address, 10000);
                    if (pingReply.Status == IPStatus.Success)
                    {
                        result = true;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Send throws on a null or unresolvable address, and the exception is logged so
                // the method returns false instead of propagating it.
                VFDLogger.LogErrorMessage("Error in PingDevice for device: " + address + " , " + ex.Message);
            }

            return result;
        }
    }

}
