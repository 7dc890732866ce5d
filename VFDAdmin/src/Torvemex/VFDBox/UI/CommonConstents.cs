/*
 * The constants of the error report (SendErrorReport, Reporting), written from their names and
 * uses: the report's folder and file names, the text file's captions, the log messages and the
 * multipart upload to the vendor server's report page.
 */
namespace Torvemex.VFDBox.UI
{
    public static class CommonConstents
    {
        public const string UploadReportPage = "UploadReport";
        public const string PostHttpType = "POST";
        public const string MultipartFormData = "multipart/form-data; boundary=";
        public const string ReportUploadBoundary = "VFDBoxReportBoundary";
        /// <summary>A form field: {0} its name, {1} its value.</summary>
        public const string ReportPreBoundary = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
        /// <summary>The file part: {0} the field name, {1} the file name, {2} its length.</summary>
        public const string ReportD = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\nContent-Length: {2}\r\n\r\n";
        public const string Reportname = "reportname";
        public const string Fileyear = "fileyear";
        public const string ReportFileUploadFormBoundary = "file";
        public const string ReportFileFormBoundary = "ErrorReport";

        public const string fileSeperator = "\\";
        public const string txt = ".txt";
        public const string ExportFileName = "_";
        public const string FileTimeStampFormat = "yyyyMMddHHmmss";
        public const string ErrorReportFolderName = "\\ErrorReport";
        public const string ErrorfilesystemInfo = "\\SystemInfo.txt";
        public const string AttachmentFileFilter = "All Files (*.*)|*.*";
        public const string Filecommentfieldcaption = "Error report ";
        public const string Filecommentfieldformat = "yyyy-MM-dd HH:mm:ss";

        public const string ErrorfileEmailContentHeader = "Error report\r\n";
        public const string ErrorFieldVersionCaption = "\r\nVersion: ";
        public const string ErrorFieldVFDModelCaption = "\r\nVFD: ";
        public const string ErrorFieldHostCaption = "\r\nHost version: ";
        public const string ErrorFieldTaxCaption = "\r\nTax details";
        public const string ErrorFieldElaborationCaption = "\r\nDescription: ";

        public const string VFDMasterTableNoDataError = "Error report: no VFD in the VFD master table";
        public const string VFDMasterTableFetchError = "Error report: the VFD master table could not be read";
        public const string EmailSendGeneralError = "Error report not sent: ";
        public const string ErrorfileEmailZipFileCreateError = "Error report: the zip file could not be created";
        public const string TableCreationGeneralError = "Error report: version details not read: ";
        public const string Zippingerrormessage = "Error report: zipping failed: ";
        public const string AttachmentSizeLimitError = "The attachment is too large.";
    }

    public static class ReportsConfiguration
    {
        /// <summary>The dashes before a multipart boundary (and after the last one).</summary>
        public const string UploadFormBoundary = "--";
    }
}
