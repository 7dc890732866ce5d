/*
 * Holds one signed receipt as shown in the receipt list, and also loads such receipts. An instance
 * made with a database name owns a DataManager. Its GetInvoices turns each InvoiceSignData row
 * into a new InvoiceRecord, and its GetBatchResult builds a BatchResult from an SQL report. Row
 * instances come from the second constructor, carry no DataManager and inherit the loader's Backup
 * value. The read-only string properties and FileTypeIcon derive grid cell values from
 * ResponseCode, Backup, IsTest, IsUploaded and the file-kind flags, returning an empty string
 * wherever a link should not appear.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.UI;
using Torvemex.VFDBox.Core.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class InvoiceRecord
{
    /// <summary>
    /// Set only by the database-name constructor, so only such an instance can query. On any other
    /// instance, GetInvoices and GetBatchResult throw inside their try blocks, show the error box
    /// and return an empty result.
    /// </summary>
    private Torvemex.VFDBox.Core.Interfaces.DataManager dataManager = null;
    /// <summary>
    /// Holds the table of the most recent GetBatchResult call until the next call replaces it or
    /// the finalizer disposes it.
    /// </summary>
    private DataTable reportDataTable = null;

    private string strSql = string.Empty, dateTime, hash;
    private string amount, invoiceNumber;
    private string signature, driverBIP;
    /// <summary>
    /// Public field filled from InvoiceSignData.isBatchMember and read by IsBatchMember.
    /// </summary>
    public int BatchMemberFlag;
    private string qrString, filePath;
    private string customerTIN, customerName;
    private string transactionType;
    private int isTest;
    private int isUploaded;
    private int? responseCode;
    private string responseMessage;
    private string warningMessage;
    private bool isTextFile;
    private int isPortPrinting;
    private int iBackup;
    private bool isTiff;
    private byte[] invoiceStream;
    private string certificateThumbprint;

    /// <summary>
    /// Loader constructor: the first two entries of the named database's credentials are passed, by
    /// their Value fields and in that order, to the DataManager. Backup is kept and handed to every
    /// row GetInvoices builds, where it decides whether LinkText and PrintText can be non-empty.
    /// </summary>
    public InvoiceRecord(string databaseName, int backup)
    {
        if (dataManager == null)
            dataManager = new Torvemex.VFDBox.Core.Interfaces.DataManager(Global.GetSpecificDatabaseCredentials(databaseName)[0].Value, Global.GetSpecificDatabaseCredentials(databaseName)[1].Value);

        Backup = backup;
    }

    /// <summary>
    /// Row constructor used by GetInvoices; it leaves dataManager null.
    /// </summary>
    public InvoiceRecord(int backup, bool isTiff)
    {
        Backup = backup;
        IsTiff = isTiff;
    }

    public string DateTime
    {
        get { return this.dateTime; }
        set { this.dateTime = value; }
    }

    public string Hash
    {
        get { return this.hash; }
        set { this.hash = value; }
    }

    public string Amount
    {
        get { return this.amount; }
        set { this.amount = value; }
    }

    public string InvoiceNumber
    {
        get { return this.invoiceNumber; }
        set { this.invoiceNumber = value; }
    }

    public string Signature
    {
        get { return this.signature; }
        set { this.signature = value; }
    }

    public string DriverBIP
    {
        get { return this.driverBIP; }
        set { this.driverBIP = value; }
    }

    /// <summary>
    /// Any value other than 1, including 0 or an unexpected 2, shows as "No".
    /// </summary>
    public string IsBatchMember
    {
        get
        {
            return (BatchMemberFlag == 1 ? "Yes" : "No");
        }
    }

    public string QRString
    {
        get { return this.qrString; }
        set { this.qrString = value; }
    }

    public string FilePath
    {
        get { return this.filePath; }
        set { this.filePath = value; }
    }

    public string CustomerTIN
    {
        get { return this.customerTIN; }
        set { this.customerTIN = value; }
    }

    public string CustomerName
    {
        get { return this.customerName; }
        set { this.customerName = value; }
    }

    public string TransactionType
    {
        get { return this.transactionType; }
        set { this.transactionType = value; }
    }

    public int IsTest
    {
        get { return this.isTest; }
        set { this.isTest = value; }
    }

    public int IsUploaded
    {
        get { return this.isUploaded; }
        set { this.isUploaded = value; }
    }

    /// <summary>
    /// Checks in fixed precedence: port printing (IsPortPrinting exactly 1), then text file, then
    /// TIFF, otherwise PDF. A port-printed TIFF therefore shows the printer icon, and each read
    /// returns a newly made bitmap.
    /// </summary>
    public System.Drawing.Bitmap FileTypeIcon
    {
        get
        {
            if (IsPortPrinting == 1)
                return ImageResources.ImagePortPrinter();
            else if (IsTextFile == true)
            {
                return ImageResources.ImageReceiptRoll();
            }
            else if (IsTiff == true)
                return ImageResources.ImageTIFF();
            else
                return ImageResources.ImagePDF();
        }
    }

    /// <summary>
    /// Null when the row carries no response code; every status property below then yields an empty
    /// string.
    /// </summary>
    public int? ResponseCode
    {
        get { return this.responseCode; }
        set { this.responseCode = value; }
    }

    public string ResponseMessage
    {
        get { return this.responseMessage; }
        set { this.responseMessage = value; }
    }

    public string WarningMessage
    {
        get { return this.warningMessage; }
        set { this.warningMessage = value; }
    }

    public bool IsTextFile
    {
        get { return this.isTextFile; }
        set { this.isTextFile = value; }
    }

    public int IsPortPrinting
    {
        get { return this.isPortPrinting; }
        set { this.isPortPrinting = value; }
    }

    public int Backup
    {
        get { return this.iBackup; }
        set { this.iBackup = value; }
    }

    public bool IsTiff
    {
        get { return this.isTiff; }
        set { this.isTiff = value; }
    }

    public byte[] InvoiceStream
    {
        get { return this.invoiceStream; }
        set { this.invoiceStream = value; }
    }

    public string CertificateThumbprint
    {
        get { return this.certificateThumbprint; }
        set { this.certificateThumbprint = value; }
    }

    /// <summary>
    /// Shows "Online" only for a code equal to StatusMessages.Success0, which is 0. Null or any
    /// other code gives an empty cell.
    /// </summary>
    public string OnlineInvoice
    {
        get
        {
            if (ResponseCode != null && ResponseCode == (int)StatusMessages.Success0)
                return "Online";
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// Offers the upload link only for a successful receipt that is neither a test (IsTest 0) nor
    /// already uploaded (IsUploaded 0). For example, code 0 with IsTest 0 and IsUploaded 1 gives an
    /// empty string.
    /// </summary>
    public string UploadReceipt
    {
        get
        {
            if (ResponseCode != null && ResponseCode == (int)StatusMessages.Success0)
            {
                if (IsTest == 0 && IsUploaded == 0)
                    return "KRA Upload";
                else
                    return string.Empty;
            }
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// The open link appears only when Backup equals BackupType.Demand (1) and the code is 0. With
    /// Backup 0, every row shows nothing here.
    /// </summary>
    public string LinkText
    {
        get
        {
            if (Backup == (int)BackupType.Demand)
            {
                if (ResponseCode != null && ResponseCode == (int)StatusMessages.Success0)
                    return Resource.GetPdfText();
                else
                    return string.Empty;
            }
            else
                return string.Empty;
        }
    }

    public string VerifyReceipt
    {
        get
        {
            if (ResponseCode != null && ResponseCode == (int)StatusMessages.Success0)
                return "Verify eTR";
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// Like LinkText, but it also requires a non-text receipt, so a receipt-roll row with Backup 1
    /// and code 0 still gets an empty string.
    /// </summary>
    public string PrintText
    {
        get
        {
            if (Backup == (int)BackupType.Demand)
            {
                if (ResponseCode != null && ResponseCode == (int)StatusMessages.Success0 && IsTextFile != true)
                    return Resource.GetTiffText();
                else
                    return string.Empty;
            }
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the QR string unchanged when it already parses as a URI. Otherwise it tries
    /// Global.ETIMS_URL prefixed to it, and it returns an empty string when neither parses. Null or
    /// empty input also yields an empty string.
    /// </summary>
    private string NormalizeQRCString(string strQRCstr)
    {
        string str = string.Empty;

        if (!string.IsNullOrEmpty(strQRCstr))
        {
            if (IsValidURI(strQRCstr)) return strQRCstr;

            string httpaddr = Global.ETIMS_URL + strQRCstr;

            if (IsValidURI(httpaddr)) return httpaddr;

            return string.Empty;

        }
        else return str;
    }

    /// <summary>
    /// The Uri(string) constructor throws on relative or malformed text, and any exception is
    /// mapped to false.
    /// </summary>
    private bool IsValidURI(string uri)
    {
        try
        {
            new Uri(uri);
            return true;
        }
        catch (Exception) { return false; }
    }

    /// <summary>
    /// Loads rows through DataManager.InvoiceSignDataList, which also reports total, and maps each
    /// into a row InvoiceRecord. On any exception it shows a message box, logs the error and
    /// returns the rows mapped before the failure.
    /// </summary>
    public List<InvoiceRecord> GetInvoices(int transactionType, int limit, out int total, string date, string batchType, string signature, bool includeUnsigned, bool paramSignObj)
    {
        List<InvoiceRecord> invoices = new List<InvoiceRecord>();
        // Assigned before the try so the out parameter has a value even when the query throws.
        total = 0;

        // The thread culture is switched before the query and is not restored in this method.
        Global.SetThreadCulture(Global.GetDriverBCulture());
        try
        {
            List<Torvemex.VFDBox.Common.InvoiceSignData> inSigndataList = dataManager.InvoiceSignDataList(transactionType, limit, out total, date, batchType, signature, includeUnsigned);

            if (inSigndataList != null && inSigndataList.Count > 0)
            {
                InvoiceRecord invoice = null;

                foreach (Torvemex.VFDBox.Common.InvoiceSignData inv in inSigndataList)
                {
                    bool isTiff = false;

                    // A .tif or .tiff extension, in any letter case, marks the row as TIFF. A
                    // missing path or any other extension leaves it false.
                    if (!string.IsNullOrEmpty(inv.FilePath))
                    {
                        string extension = System.IO.Path.GetExtension(inv.FilePath);
                        if (!string.IsNullOrEmpty(extension) && (extension.Equals(".tif", StringComparison.OrdinalIgnoreCase) || extension.Equals(".tiff", StringComparison.OrdinalIgnoreCase)))
                            isTiff = true;
                    }

                    invoice = new InvoiceRecord(Backup, isTiff);
                    invoice.DateTime = inv.DateTime;
                    invoice.Hash = inv.Hash;
                    invoice.Amount = inv.Amount;
                    invoice.InvoiceNumber = inv.InvoiceNumber;
                    invoice.Signature = inv.Signature;
                    invoice.DriverBIP = inv.DriverBIP;
                    invoice.BatchMemberFlag = inv.isBatchMember;
                    invoice.ResponseCode = inv.ResponseCode;
                    invoice.ResponseMessage = inv.ResponseMessage;
                    invoice.IsTextFile = inv.IsTextFile;
                    invoice.IsPortPrinting = inv.IsPortPrinting;
                    invoice.InvoiceStream = inv.InvoiceStream;
                    invoice.FilePath = inv.FilePath;
                    invoice.QRString = NormalizeQRCString(inv.QRCString);
                    invoice.WarningMessage = inv.WarningMessage;
                    invoice.CertificateThumbprint = inv.CertificateThumbprint;
                    invoice.IsTest = inv.IsTest;
                    // A null upload flag is stored as 0, which UploadReceipt treats as not yet
                    // uploaded.
                    invoice.IsUploaded = inv.IsUploaded.GetValueOrDefault();

                    // Receipt kinds 1 and 2 share one label, while 3 and 4 each have their own.
                    // Any other RectType leaves TransactionType null.
                    if (inv.RectType == (int)Receipt.Sale || inv.RectType == (int)Receipt.Return)
                    {
                        invoice.TransactionType = "Normal Tax Invoice";
                    }
                    else if (inv.RectType == (int)Receipt.BuyerIssuedReceipt)
                    {
                        invoice.TransactionType = "Buyer Issued Receipt";
                    }
                    else if (inv.RectType == 4)
                    {
                        invoice.TransactionType = "Non Resident Tax Invoice";
                    }

                    // Customer name and PIN are filled only when the caller passes true, the row
                    // has a SignObj and ParseCapturedDataObject returns an object; otherwise both
                    // stay null.
                    if(paramSignObj)
                    if (!string.IsNullOrEmpty(inv.SignObj))
                    {
                        var parsedInvoice = Torvemex.VFDBox.VFDOperationManager.VfdOperations.ParseCapturedDataObject(inv.SignObj);
                        if (parsedInvoice != null)
                        {
                            invoice.CustomerName = parsedInvoice.CustomerName;
                            invoice.CustomerTIN = parsedInvoice.CustomerPIN;
                        }
                    }
                    invoices.Add(invoice);
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("There Was An Error While Processing The Last operation." + ex.Message);
            VFDLogger.LogErrorMessage("Error while loading Invoices. Exception: " + ex.Message);
            VFDLogger.HandleExceptions(ex);
        }

        return invoices;
    }

    /// <summary>
    /// Builds the report query, runs it once and copies each row into an Invoice of the returned
    /// BatchResult. When nothing matches, Invoice stays null. On an exception, the error is shown
    /// and logged and the partly filled result is returned.
    /// </summary>
    public BatchResult GetBatchResult(System.DateTime? StartDate, System.DateTime? EndDate, string BatchCategory)
    {
        BatchResult qbatchResult = new BatchResult();

        try
        {
            int key = 0;

            strSql = Global.SELECT_BATCH_REPORT;

            if (!string.IsNullOrWhiteSpace(BatchCategory))
            {
                strSql = strSql + @" WHERE (" + Global.INVOICE_TABLE + ".IsBatchMember = '" + BatchCategory.Replace("'", "''") + @"')";
            }

            if (StartDate != null || EndDate != null)
            {
                // The date clause is joined with WHERE or AND depending on whether the category
                // clause was added. For category "1" and a start date, the text ends "WHERE
                // (...IsBatchMember = '1') AND ...date column BETWEEN @0 AND @1 ORDER BY
                // EDTR_TABLE.EDTRNUMBER ASC".
                strSql += (string.IsNullOrWhiteSpace(BatchCategory) ? @" WHERE " : @" AND ") + Global.INVOICE_TABLE + "." + Global.INVOICE_DATE_COL + " BETWEEN @0 AND @1";
            }

            strSql += @" ORDER BY EDTR_TABLE.EDTRNUMBER ASC";

            // An open end of the range runs to the earliest or latest date.
            reportDataTable = dataManager.ExecuteQueryWrapper(strSql, Global.FormatDateTime(StartDate), Global.FormatDateTime(EndDate ?? System.DateTime.MaxValue));

            // The reported period keeps the dates as given, without the MaxValue substitution used
            // for the query. A blank end is filled in below from the rows.
            qbatchResult.BatchStartDate = Global.FormatDateTime(StartDate);
            qbatchResult.BatchEndDate = Global.FormatDateTime(EndDate);

            if (reportDataTable != null && reportDataTable.Rows.Count > 0)
            {
                qbatchResult.Invoice = new List<Invoice>();

                key = 0;
                foreach (DataRow row in reportDataTable.Rows)
                {
                    Invoice invoice = new Invoice();
                    key = 0;
                    invoice.Date = row[Global.INVOICE_DATE_COL].ToString();
                    invoice.Number = row[Global.INVOICE_NUMBER_COL].ToString();
                    invoice.AuthorisedHash = row[Global.AUTH_HASH_COL].ToString();
                    invoice.QRCString = row[Global.QRC_STRING_COL].ToString();

                    // A code that does not parse as an integer, such as an empty cell, leaves
                    // Result and Reason empty. A parsed code is stored as text and translated by
                    // Global.ConvertDrvAResponseCodeToMessage.
                    if (int.TryParse(row[Global.RESPONSE_CODE_COL].ToString(), out key))
                    {
                        invoice.Result = key.ToString();
                        invoice.Reason = Global.ConvertDrvAResponseCodeToMessage(key);
                    }
                    else
                    {
                        invoice.Result = string.Empty;
                        invoice.Reason = string.Empty;
                    }

                    qbatchResult.Invoice.Add(invoice);
                }

                // A missing start or end date is taken from the first or last row, which come in
                // EDTRNUMBER order rather than date order.
                if (string.IsNullOrWhiteSpace(qbatchResult.BatchStartDate))
                    qbatchResult.BatchStartDate = qbatchResult.Invoice[0].Date;

                if (string.IsNullOrWhiteSpace(qbatchResult.BatchEndDate))
                    qbatchResult.BatchEndDate = qbatchResult.Invoice[qbatchResult.Invoice.Count - 1].Date;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("There Was An Error While Processing The Last operation." + ex.Message);
            VFDLogger.LogErrorMessage("Error while loading batch report. Exception: " + ex.Message);
            VFDLogger.HandleExceptions(ex);
        }

        return qbatchResult;
    }

    /// <summary>
    /// Drops the DataManager reference and disposes the DataTable kept from the last GetBatchResult
    /// call.
    /// </summary>
    ~InvoiceRecord()
    {
        if (dataManager != null)
            dataManager = null;

        if (reportDataTable != null)
        {
            reportDataTable.Dispose();
            reportDataTable = null;
        }
    }
}
