/*
 * Prints a fiscal day-end Z report to the default printer using System.Drawing printing.
 * TryPrintReport picks the report type from a lowercased name, stores the report object in the
 * zimraZReport field and calls PrintReport. PrintReport reads the printable width into pageWidth,
 * attaches PartialPrintPage to a new PrintDocument and starts the job. PartialPrintPage draws the
 * whole report top to bottom on one page, moving a running vertical offset after each line. It
 * works out per-currency net, tax and gross figures by matching tax names across the invoice,
 * credit note and debit note data. InitializeZReportPrintPage has the same handler shape, but
 * PrintReport attaches only PartialPrintPage. Both fields must hold their values before Print
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using Torvemex.VFDBox.Common.ZReports;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.UI
{
    /// <summary>
    /// Carries the report and the page width from the call that starts printing to the PrintPage
    /// handler that draws it. One instance therefore prints one report at a time, and a later
    /// TryPrintReport call replaces the stored report.
    /// </summary>
    public sealed class Printing
    {
        /// <summary>
        /// pageWidth is the printable width in hundredths of an inch. PrintReport sets it, and the
        /// handlers use it as the width of every text rectangle and to choose the rule-line length.
        /// zimraZReport is the report the handlers draw, and only TryPrintReport assigns it.
        /// </summary>
        float pageWidth = 0; ZimraZReportClass zimraZReport;

        #region Constructors
        public Printing()
        {
        }
        #endregion
        #region Methods
        #region Public

        /// <summary>
        /// Returns true only when the name matches the Z report case and PrintReport returns 1. Any
        /// other name prints nothing and returns false. error is set to 0 here and not changed
        /// afterwards. A null name, or an object that is not a ZimraZReportClass, throws inside the
        /// try block; the exception is logged and the method returns false.
        /// </summary>
        public bool TryPrintReport(string printName, object printObject, out long error)
        {
            error = 0;
            bool result = false;
            try
            {
                // Only the input is lowercased, so the case label constant must itself be
                // lowercase for any name to match.
                string printNameValue = printName.ToLower();
                switch (printNameValue)
                {
                    case UIConstants.Print_Z_Report:
                        {
                            // The cast throws InvalidCastException for any other type, and the
                            // catch below handles it. A null printObject casts to null without
                            // error and only fails once the page handler reads report fields.
                            zimraZReport = (ZimraZReportClass)printObject;
                            // The report must be stored before PrintReport runs, because the page
                            // handler reads it from the field, not from a parameter.
                            result = PrintReport() == 1;
                            break;
                        }
                    

                }
            }

            catch (Exception ex)
            {
                // The method name and exception message are joined with no separator. Nothing is
                // rethrown, so callers only see the false result.
                VFDLogger.LogErrorMessage("TryPrintReport" + ex.Message);
            }

            return result;

        }



        /// <summary>
        /// Returns 1 when no exception reaches this method and 0 after logging one. It reads the
        /// stored zimraZReport, so calling it before TryPrintReport has set a report leaves the
        /// handler with nothing valid to draw. The job uses the printer and default page settings
        /// from a fresh PrinterSettings.
        /// </summary>
        public int PrintReport()
        {
            int retVal = 1;
            try
            {
                // A new PrintDocument is built on every call, so handlers never accumulate across
                // print jobs.
                PrintDocument doc = new PrintDocument();
                // PrintableArea is measured in hundredths of an inch. The width goes into the
                // field because the PrintPage handler has no other way to reach it, and it needs
                // the width for every rectangle and for the rule-line choice.
                pageWidth = doc.PrinterSettings.DefaultPageSettings.PrintableArea.Width;
                PaperSize psize = new PaperSize("Custum", (int)pageWidth, (int)doc.PrinterSettings.DefaultPageSettings.PrintableArea.Height);
                // Print raises PrintPage once per page. The handler never sets HasMorePages, which
                // defaults to false, so the job has exactly one page and all content is drawn in
                // that single handler call.
                doc.PrintPage += new PrintPageEventHandler(PartialPrintPage);
                // Print calls PartialPrintPage before it returns, so the report and width must
                // already be in place at this point.
                doc.Print();


            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("EfdmsPrint" + ex.Message);
                // Any failure turns the result into 0, which TryPrintReport maps to false.
                retVal = 0;
            }
            return retVal;
        }

        /// <summary>
        /// A page handler with the same header and per-currency structure as PartialPrintPage, but
        /// different arithmetic. The product rows are driven only by the invoice tax list, and the
        /// tax summary uses invoice tax alone. The document table draws only its heading. Each
        /// DrawString call creates its own Font and SolidBrush.
        /// </summary>
        private void InitializeZReportPrintPage(Object o, PrintPageEventArgs e)
        {
            // startX is passed as the y coordinate of each text rectangle, so it is the running
            // vertical position on the page. heightOffSet is the normal step from one line to the
            // next.
            float startX = 5.0F;
            float heightOffSet = 14.0F;

            // One StringFormat per alignment lets the same full-width rectangle place text at the
            // left, centre or right.
            StringFormat centerFormat = new StringFormat();
            centerFormat.Alignment = StringAlignment.Center;

            StringFormat leftFormat = new StringFormat();
            leftFormat.Alignment = StringAlignment.Near;

            StringFormat rightFormat = new StringFormat();
            rightFormat.Alignment = StringAlignment.Far;

            // These rule lines have a fixed length whatever the page width, unlike the
            // width-dependent lines in PartialPrintPage.
            string dashLine = "---------------------------------"; string starLine = "**********************************";



            // Every line is drawn into a rectangle that spans the full printable width and is 30
            // units tall, so the StringFormat alone decides horizontal placement.
            e.Graphics.DrawString(zimraZReport.CompanyName, new Font("Courier New", 14), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            // An extra 6 units leave room under the larger 14-point company name. Starting from 5,
            // the TIN line lands at 25, and after another 15 the VAT line lands at 40.
            startX = startX + heightOffSet + 6.0F;

            e.Graphics.DrawString("TIN : " + zimraZReport.TIN, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet + 1.0F;

            e.Graphics.DrawString("VAT NO : " + zimraZReport.VATNumber, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(zimraZReport.BranchName, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(zimraZReport.BranchHouseNumber + "," + zimraZReport.BranchStreet, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(zimraZReport.BranchCity + "," + zimraZReport.BranchProvince, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(zimraZReport.BranchEmail, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(zimraZReport.BranchPhone, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            // An extra 7-unit gap separates the contact block from the first rule line.
            startX = startX + heightOffSet + 7.0F;

            e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(zimraZReport.ReportNameStatic, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;


            // Labels are padded with spaces so that, in the fixed-width Courier New font, all the
            // values start in the same column.
            e.Graphics.DrawString("Day No    :   " + zimraZReport.FiscalDayNumber, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString("Date      :   " + zimraZReport.FiscalOpeningDate, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString("Closed at :   " + zimraZReport.FiscalClosingDate, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString("SerialNo  :   " + zimraZReport.DeviceSeialNo, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString("Device ID :   " + zimraZReport.DeviceId, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString("Currency Wise Summary", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;

            e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

            startX = startX + heightOffSet;


            // Each currency gets its own block. The totals are declared inside the loop, so
            // nothing carries over from one currency to the next.
            foreach (ZReportCurrenyWiseDetails details in zimraZReport.Details)
            {
                //Currency Code
                e.Graphics.DrawString(details.CurrencyCode, new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString("Product/Service Summary", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

                // The section heading gets 2 extra units before its rows.
                startX = startX + heightOffSet + 2.0F;

                decimal totalSalesCurrency = 0;

                List<TaxData> invoiceTaxDatalist = null; List<TaxData> creditNotetTaxDatalist = null; List<TaxData> debitNotetTaxDatalist = null;

                // Each list is sorted by TaxPercent descending, so rows print highest rate first.
                // LINQ ordering is stable, so equal rates keep their original order. A list that
                // is null or empty stays null.
                if (details.InvoiceTaxData != null && details.InvoiceTaxData.Count > 0)
                {
                    invoiceTaxDatalist = details.InvoiceTaxData.OrderByDescending(taxdata => taxdata.TaxPercent).ToList<TaxData>();
                }

                // This guard tests CreditNoteCount rather than the list's Count, so credit data is
                // left out whenever that count is zero.
                if (details.CreditNoteTaxData != null && details.CreditNoteCount > 0)
                {
                    creditNotetTaxDatalist = details.CreditNoteTaxData.OrderByDescending(taxdata => taxdata.TaxPercent).ToList<TaxData>();
                }

                if (details.DebitNoteTaxData != null && details.DebitNoteTaxData.Count > 0)
                {
                    debitNotetTaxDatalist = details.DebitNoteTaxData.OrderByDescending(taxdata => taxdata.TaxPercent).ToList<TaxData>();
                }

                // This layout needs invoice tax data for every currency, because the rows below
                // are driven by invoiceTaxDatalist alone.
                for (int i = 0; i < invoiceTaxDatalist.Count; i++)
                {
                    // Entries with a null or empty TaxName are skipped in every section, so they
                    // neither print nor add to any total.
                    if (!String.IsNullOrEmpty(invoiceTaxDatalist[i].TaxName))
                    {
                        // Net for this tax is the invoice TaxNet, minus the first credit entry
                        // with the same TaxName, plus the first matching debit entry. For example,
                        // 100 net with 30 credit and 20 debit prints 90.
                        decimal firstBaseAmount = invoiceTaxDatalist[i].TaxNet;

                        if (creditNotetTaxDatalist != null)
                        {
                            for (int j = 0; j < creditNotetTaxDatalist.Count; j++)
                            {
                                if (invoiceTaxDatalist[i].TaxName == creditNotetTaxDatalist[j].TaxName)
                                {
                                    firstBaseAmount =  firstBaseAmount - creditNotetTaxDatalist[j].TaxNet;
                                    break;
                                }
                            }
                        }

                        if (debitNotetTaxDatalist != null)
                        {
                            for (int k = 0; k < debitNotetTaxDatalist.Count; k++)
                            {
                                if (invoiceTaxDatalist[i].TaxName == debitNotetTaxDatalist[k].TaxName)
                                {
                                    firstBaseAmount =  firstBaseAmount + debitNotetTaxDatalist[k].TaxNet;
                                    break;
                                }
                            }
                        }

                        e.Graphics.DrawString("Total(" + invoiceTaxDatalist[i].TaxName + "(" + invoiceTaxDatalist[i].TaxPercent.ToString() + "%" + ")" + ") : ", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);
                        // The label and the amount share one rectangle, so they sit on the same
                        // row: the label is left-aligned and the amount right-aligned.
                        e.Graphics.DrawString(firstBaseAmount.ToString(), new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), rightFormat);
                        startX = startX + heightOffSet;
                        // The Total Sales line is the sum of the printed row values.
                        totalSalesCurrency += firstBaseAmount;
                    }
                }

                // A 7-unit gap separates the rows from their total line. The same gap is used
                // before every total in both handlers.
                startX = startX + 7.0F;

                e.Graphics.DrawString("Total Sales    : ", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);
                e.Graphics.DrawString(totalSalesCurrency.ToString(), new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), rightFormat);


                startX = startX + heightOffSet;

                e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString("Tax Summary", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

                startX = startX + heightOffSet + 2.0F;

                decimal totalTaxValue = 0;

                for (int i = 0; i < invoiceTaxDatalist.Count; i++)
                {
                    if (!String.IsNullOrEmpty(invoiceTaxDatalist[i].TaxName))
                    {
                        // This tax summary adds only invoice TaxValue, with no credit or debit
                        // adjustment.
                        totalTaxValue = totalTaxValue + invoiceTaxDatalist[i].TaxValue;

                        e.Graphics.DrawString("Total Tax(" + invoiceTaxDatalist[i].TaxName + "(" + invoiceTaxDatalist[i].TaxPercent.ToString() + "%" + ")" + "):  ", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);
                        e.Graphics.DrawString(invoiceTaxDatalist[i].TaxValue.ToString(), new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), rightFormat);
                        startX = startX + heightOffSet;
                    }
                }

                startX = startX + 7.0F;

                e.Graphics.DrawString("Total Tax      : ", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);
                e.Graphics.DrawString(totalTaxValue.ToString(), new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), rightFormat);


                startX = startX + heightOffSet;

                e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;



                e.Graphics.DrawString("Receipt Tax Summary", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);

                startX = startX + heightOffSet + 2.0F;

                decimal totalActualTaxValue = 0;

                for (int i = 0; i < invoiceTaxDatalist.Count; i++)
                {
                    if (!String.IsNullOrEmpty(invoiceTaxDatalist[i].TaxName))
                    {
                        // totalActualTaxValue grows by each row's TaxValue plus TaxNet, and each
                        // row prints the running total after that addition. With rows of 115 and
                        // 57.5, the second row shows 172.5.
                        totalActualTaxValue = totalActualTaxValue + (invoiceTaxDatalist[i].TaxValue + invoiceTaxDatalist[i].TaxNet);

                        e.Graphics.DrawString("Total Amount(" + invoiceTaxDatalist[i].TaxName + "(" + invoiceTaxDatalist[i].TaxPercent.ToString() + "%" + ")" + ")  ", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);
                        e.Graphics.DrawString(totalActualTaxValue.ToString(), new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), rightFormat);
                        startX = startX + heightOffSet;
                    }
                }

                startX = startX + 7.0F;

                e.Graphics.DrawString("Total Amount Tax     : ", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);
                e.Graphics.DrawString(totalActualTaxValue.ToString(), new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), rightFormat);


                startX = startX + heightOffSet;

                e.Graphics.DrawString(dashLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                // Three headings drawn into one rectangle with left, centre and right alignment
                // form the columns of the document table.
                e.Graphics.DrawString("Document", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), leftFormat);
                e.Graphics.DrawString("Count", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);
                e.Graphics.DrawString("Total", new Font("Courier New", 10), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), rightFormat);
                startX = startX + heightOffSet;

                // In this layout the table ends at its heading and a star line, with no document
                // rows.
                e.Graphics.DrawString(starLine, new Font("Courier New", 11), new SolidBrush(Color.Black), new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

            }

        }


        /// <summary>
        /// This is the page handler that PrintReport attaches. When the report has no currency
        /// details it draws nothing, and the page prints blank. Otherwise it draws the header once,
        /// then for each currency a product summary, a tax summary, a gross amount summary and a
        /// document count table. Amounts come from matching tax names across the invoice, credit
        /// note and debit note lists.
        /// </summary>
        private void PartialPrintPage(Object o, PrintPageEventArgs e)
        {
            // startX is used as the y coordinate of every rectangle, so it is the running vertical
            // position. Every drawn line must be followed by an increase of it, or the next line
            // overprints.
            float startX = 5.0F;
            float heightOffSet = 14.0F;

            StringFormat centerFormat = new StringFormat();
            centerFormat.Alignment = StringAlignment.Center;

            StringFormat leftFormat = new StringFormat();
            leftFormat.Alignment = StringAlignment.Near;

            StringFormat rightFormat = new StringFormat();
            rightFormat.Alignment = StringAlignment.Far;

            // The fonts are created once per page and disposed at the end of the method. Any
            // drawing call added to this handler must therefore come before those Dispose calls.
            Font courierFont10 = new Font("Courier New", 10);
            Font courierFont11 = new Font("Courier New", 11);
            Font courierFont14 = new Font("Courier New", 14);

            string dashLine = string.Empty; string starLine = string.Empty;

            // Printable widths above this threshold get the longer rule lines. At or below it, the
            // shorter lines are used.
            if (pageWidth > 302.36220472)
            {
                dashLine = "---------------------------------";
                starLine = "**********************************";
            }
            else
            {
                dashLine = "--------------------";
                starLine = "********************";
            }



            // With null or empty Details nothing is drawn, not even the header, yet the page is
            // still sent to the printer.
            if (zimraZReport.Details != null && zimraZReport.Details.Count > 0)
            {
                e.Graphics.DrawString(zimraZReport.CompanyName, courierFont14, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet + 6.0F;

                e.Graphics.DrawString("TIN : " + zimraZReport.TIN, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet + 1.0F;

                e.Graphics.DrawString("VAT NO : " + zimraZReport.VATNumber, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(zimraZReport.BranchName, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(zimraZReport.BranchHouseNumber + "," + zimraZReport.BranchStreet, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(zimraZReport.BranchCity + "," + zimraZReport.BranchProvince, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(zimraZReport.BranchEmail, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(zimraZReport.BranchPhone, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                // A 7-unit gap comes before the first rule line, matching the other layout.
                startX = startX + heightOffSet + 7.0F;

                e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(zimraZReport.ReportNameStatic, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;
                               

                // Labels are space-padded so the values line up in a column in the fixed-width
                // font.
                e.Graphics.DrawString("Day No    :   " + zimraZReport.FiscalDayNumber, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString("Date      :   " + zimraZReport.FiscalOpeningDate, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString("Closed at :   " + zimraZReport.FiscalClosingDate, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString("SerialNo  :   " + zimraZReport.DeviceSeialNo, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString("Device ID :   " + zimraZReport.DeviceId, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString("Currency Wise Summary", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;

                e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                startX = startX + heightOffSet;


                foreach (ZReportCurrenyWiseDetails details in zimraZReport.Details)
                {
                    // All six totals reset for each currency, so each block reports only its own
                    // currency.
                    decimal totalSalesCurrency = 0; decimal totalTaxValue = 0; decimal totalActualTaxValue = 0;
                    decimal totalCreditNoteInfo = 0; decimal totalDebitNoteInfo = 0; decimal totalInvoiceInfo = 0;
                    //Currency Code
                    e.Graphics.DrawString(details.CurrencyCode, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                    startX = startX + heightOffSet;

                    e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                    startX = startX + heightOffSet;

                    e.Graphics.DrawString("Product/Service Summary", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                    // The heading gets 2 extra units before the product rows.
                    startX = startX + heightOffSet + 2.0F;



                    List<TaxData> invoiceTaxDatalist = null; List<TaxData> creditNotetTaxDatalist = null; List<TaxData> debitNotetTaxDatalist = null;
                    // taxDatalist decides which tax rows print. It is the first non-null list in
                    // the order invoice, credit note, debit note, and the later assignments are
                    // skipped once it is set. A tax name that appears only in a later list
                    // therefore gets no row in the three summaries.
                    List<TaxData> taxDatalist = null;

                    if (details.InvoiceTaxData != null && details.InvoiceTaxData.Count > 0)
                    {
                        // Sorting by TaxPercent descending prints the highest rate first, and
                        // taxDatalist inherits that order.
                        invoiceTaxDatalist = details.InvoiceTaxData.OrderByDescending(taxdata => taxdata.TaxPercent).ToList<TaxData>();
                        if (taxDatalist == null)
                        {
                            taxDatalist = invoiceTaxDatalist;
                        }
                    }

                    // This guard tests CreditNoteCount, not the list's Count, so credit entries
                    // drop out of all three summaries when that count is zero. The document table
                    // below still sums them.
                    if (details.CreditNoteTaxData != null && details.CreditNoteCount > 0)
                    {
                        creditNotetTaxDatalist = details.CreditNoteTaxData.OrderByDescending(taxdata => taxdata.TaxPercent).ToList<TaxData>();
                        if (taxDatalist == null)
                        {
                            taxDatalist = creditNotetTaxDatalist;
                        }
                    }

                    if (details.DebitNoteTaxData != null && details.DebitNoteTaxData.Count > 0)
                    {
                        debitNotetTaxDatalist = details.DebitNoteTaxData.OrderByDescending(taxdata => taxdata.TaxPercent).ToList<TaxData>();
                        if (taxDatalist == null)
                        {
                            taxDatalist = debitNotetTaxDatalist;
                        }
                    }

                    // When no list has data, the three summary sections are skipped and only the
                    // document table is drawn for this currency.
                    if (taxDatalist != null)
                    {
                        for (int i = 0; i < taxDatalist.Count; i++)
                        {
                            if (!String.IsNullOrEmpty(taxDatalist[i].TaxName))
                            {
                                // Net starts at zero, so a tax missing from the invoices begins
                                // from nothing. The invoice TaxNet is taken from the first
                                // matching entry, debit TaxNet is added and credit TaxNet is
                                // subtracted. For example, invoice 100, debit 20 and credit 30
                                // give 90.
                                decimal firstBaseAmount = 0;

                                if (invoiceTaxDatalist != null && invoiceTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < invoiceTaxDatalist.Count; j++)
                                    {
                                        // String == is an ordinal, case-sensitive comparison. The
                                        // loop breaks at the first match, so a duplicated name
                                        // within one list counts only its first entry.
                                        if (taxDatalist[i].TaxName == invoiceTaxDatalist[j].TaxName)
                                        {
                                            firstBaseAmount = invoiceTaxDatalist[j].TaxNet;
                                            break;
                                        }
                                    }
                                }

                                if (debitNotetTaxDatalist != null && debitNotetTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < debitNotetTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == debitNotetTaxDatalist[j].TaxName)
                                        {
                                            firstBaseAmount = firstBaseAmount + debitNotetTaxDatalist[j].TaxNet;
                                            break;
                                        }
                                    }
                                }

                                if (creditNotetTaxDatalist != null && creditNotetTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < creditNotetTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == creditNotetTaxDatalist[j].TaxName)
                                        {
                                            firstBaseAmount = firstBaseAmount - creditNotetTaxDatalist[j].TaxNet;
                                            break;
                                        }
                                    }
                                }

                                e.Graphics.DrawString("Total(" + taxDatalist[i].TaxName + "(" + taxDatalist[i].TaxPercent.ToString() + "%" + ")" + ") : ", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                                // Amounts use decimal.ToString with the current culture, so
                                // separators follow the machine's regional settings, and the
                                // stored decimal scale is kept.
                                e.Graphics.DrawString(firstBaseAmount.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);
                                startX = startX + heightOffSet;
                                // Total Sales is the sum of the printed net rows for this
                                // currency.
                                totalSalesCurrency += firstBaseAmount;
                            }
                        }

                        startX = startX + 7.0F;

                        e.Graphics.DrawString("Total Sales    : ", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                        e.Graphics.DrawString(totalSalesCurrency.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);


                        startX = startX + heightOffSet;

                        e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                        startX = startX + heightOffSet;

                        e.Graphics.DrawString("Tax Summary", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                        // The tax heading gets 2 extra units before its rows.
                        startX = startX + heightOffSet + 2.0F;



                        // Tax rows repeat the same name matching using TaxValue. For example,
                        // invoice 15, credit 4.5 and debit 3 give 13.5. Each row's amount adds to
                        // totalTaxValue.
                        for (int i = 0; i < taxDatalist.Count; i++)
                        {
                            // totalAmount is reset for every index, including skipped ones, so a
                            // row never inherits an earlier tax's value.
                            decimal totalAmount = 0;

                            if (!String.IsNullOrEmpty(taxDatalist[i].TaxName))
                            {
                                if (invoiceTaxDatalist != null && invoiceTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < invoiceTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == invoiceTaxDatalist[j].TaxName)
                                        {
                                            totalAmount = invoiceTaxDatalist[j].TaxValue;
                                            break;
                                        }
                                    }
                                }

                                if (creditNotetTaxDatalist != null && creditNotetTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < creditNotetTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == creditNotetTaxDatalist[j].TaxName)
                                        {
                                            totalAmount = totalAmount - creditNotetTaxDatalist[j].TaxValue;
                                            break;
                                        }
                                    }
                                }

                                if (debitNotetTaxDatalist != null && debitNotetTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < debitNotetTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == debitNotetTaxDatalist[j].TaxName)
                                        {
                                            totalAmount = totalAmount + debitNotetTaxDatalist[j].TaxValue;
                                            break;
                                        }
                                    }
                                }

                                e.Graphics.DrawString("Total Tax(" + taxDatalist[i].TaxName + "(" + taxDatalist[i].TaxPercent.ToString() + "%" + ")" + "):  ", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                                e.Graphics.DrawString(totalAmount.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);
                                startX = startX + heightOffSet;
                                totalTaxValue = totalTaxValue + totalAmount;

                            }
                        }
                        // A 7-unit gap comes before the Total Tax line.
                        startX = startX + 7.0F;

                        e.Graphics.DrawString("Total Tax      : ", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                        e.Graphics.DrawString(totalTaxValue.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);


                        startX = startX + heightOffSet;

                        e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                        startX = startX + heightOffSet;



                        e.Graphics.DrawString("Receipt Tax Summary", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);

                        startX = startX + heightOffSet + 2.0F;


                        for (int i = 0; i < taxDatalist.Count; i++)
                        {
                            if (!String.IsNullOrEmpty(taxDatalist[i].TaxName))
                            {
                                // Gross per tax is TaxValue plus TaxNet from each list, with
                                // credit subtracted and debit added. For example, 115 − 34.5 + 23
                                // = 103.5.
                                decimal tempAmount = 0;
                                if (invoiceTaxDatalist != null && invoiceTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < invoiceTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == invoiceTaxDatalist[j].TaxName)
                                        {
                                            tempAmount = invoiceTaxDatalist[j].TaxValue + invoiceTaxDatalist[j].TaxNet;
                                            break;
                                        }
                                    }
                                }

                                if (creditNotetTaxDatalist != null && creditNotetTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < creditNotetTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == creditNotetTaxDatalist[j].TaxName)
                                        {
                                            tempAmount = tempAmount - (creditNotetTaxDatalist[j].TaxValue + creditNotetTaxDatalist[j].TaxNet);
                                            break;
                                        }
                                    }
                                }

                                if (debitNotetTaxDatalist != null && debitNotetTaxDatalist.Count > 0)
                                {
                                    for (int j = 0; j < debitNotetTaxDatalist.Count; j++)
                                    {
                                        if (taxDatalist[i].TaxName == debitNotetTaxDatalist[j].TaxName)
                                        {
                                            tempAmount = tempAmount + (debitNotetTaxDatalist[j].TaxValue + debitNotetTaxDatalist[j].TaxNet);
                                            break;
                                        }
                                    }
                                }

                                e.Graphics.DrawString("Total Amount(" + taxDatalist[i].TaxName + "(" + taxDatalist[i].TaxPercent.ToString() + "%" + ")" + ")  ", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                                e.Graphics.DrawString(tempAmount.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);
                                startX = startX + heightOffSet;
                                // The Total Amount Tax line is the sum of these gross rows.
                                totalActualTaxValue = totalActualTaxValue + tempAmount;
                            }
                        }
                        startX = startX + 7.0F;

                        e.Graphics.DrawString("Total Amount Tax     : ", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                        e.Graphics.DrawString(totalActualTaxValue.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);


                        startX = startX + heightOffSet;

                        e.Graphics.DrawString(dashLine, courierFont11, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                        startX = startX + heightOffSet;
                    }

                    // The document table is drawn for every currency, even when the summaries
                    // above were skipped.
                    e.Graphics.DrawString("Document", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                    e.Graphics.DrawString("Count", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);
                    e.Graphics.DrawString("Total", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);
                    // 3 extra units separate the column headings from the rows.
                    startX = startX + heightOffSet + 3.0F;

                    // Document totals read the unsorted lists straight from details and apply only
                    // the tax-name filter. They do not depend on taxDatalist or on the guards
                    // above. Each total is TaxNet plus TaxValue over all named entries.
                    if (details.InvoiceTaxData != null)
                    {
                        foreach (TaxData invoiceData in details.InvoiceTaxData)
                        {
                            if (!String.IsNullOrEmpty(invoiceData.TaxName))
                            {
                                totalInvoiceInfo = totalInvoiceInfo + invoiceData.TaxNet + invoiceData.TaxValue;
                            }
                        }
                    }


                    e.Graphics.DrawString("Invoice", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                    // The count column comes from the details' count fields, not from the number
                    // of tax entries.
                    e.Graphics.DrawString(details.InvoiceCount.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);
                    e.Graphics.DrawString(totalInvoiceInfo.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);
                    startX = startX + heightOffSet;

                    if (details.CreditNoteTaxData != null)
                    {
                        foreach (TaxData creditData in details.CreditNoteTaxData)
                        {
                            if (!String.IsNullOrEmpty(creditData.TaxName))
                            {
                                totalCreditNoteInfo = totalCreditNoteInfo + creditData.TaxNet + creditData.TaxValue;
                            }
                        }
                    }

                    string toPrintCredit = string.Empty;

                    // A positive credit total is shown with a leading minus sign to mark it as a
                    // deduction, so 34.5 prints as -34.5. Zero or a negative total prints exactly
                    // as ToString gives it.
                    if (totalCreditNoteInfo > 0)
                    {
                        toPrintCredit = "-" + totalCreditNoteInfo.ToString();
                    }
                    else
                    {
                        toPrintCredit = totalCreditNoteInfo.ToString();
                    }

                    e.Graphics.DrawString("Credit", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                    e.Graphics.DrawString(details.CreditNoteCount.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);
                    e.Graphics.DrawString(toPrintCredit, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);
                    startX = startX + heightOffSet;

                    if (details.DebitNoteTaxData != null)
                    {
                        foreach (TaxData debitData in details.DebitNoteTaxData)
                        {
                            if (!String.IsNullOrEmpty(debitData.TaxName))
                            {
                                totalDebitNoteInfo = totalDebitNoteInfo + debitData.TaxNet + debitData.TaxValue;
                            }
                        }
                    }


                    e.Graphics.DrawString("Debit", courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), leftFormat);
                    e.Graphics.DrawString(details.DebitNoteCount.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);
                    // The debit total prints without a sign, since it adds to the figures above.
                    e.Graphics.DrawString(totalDebitNoteInfo.ToString(), courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), rightFormat);
                    startX = startX + heightOffSet;

                    // This star line is drawn in the 10-point font, unlike the 11-point rule lines
                    // elsewhere.
                    e.Graphics.DrawString(starLine, courierFont10, Brushes.Black, new RectangleF(0, startX, pageWidth, 30), centerFormat);

                    // Two line steps leave a blank line before the next currency block.
                    startX = startX + heightOffSet + heightOffSet;


                }


            }

            // Disposal comes after all drawing for the page, since every DrawString above uses
            // these fonts.
            courierFont10.Dispose();
            courierFont11.Dispose();
            courierFont14.Dispose();
        }

        #endregion

   
        #endregion
    }
}
