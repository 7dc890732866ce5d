/*
 * Zips a log and a model file through SendErrorReport, then uploads the archive through Reporting
 * to the server held by the shared gateway fixture. It checks that the server got exactly the
 * archive's bytes and the description. Being in the Gateway collection keeps this class from
 * running in parallel with other classes that use that server.
 */
extern alias ui;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using CommonConstents = ui::Torvemex.VFDBox.UI.CommonConstents;
using Reporting = ui::Torvemex.VFDBox.UI.Reporting;
using SendErrorReport = ui::Torvemex.VFDBox.UI.SendErrorReport;
using VFDClientCommon;
using Xunit;

namespace VFDBox.Tests
{
    /// <summary>
    /// SendErrorReport's job: the log and the model zipped (DotNetZip) and posted by Reporting to
    /// the vendor-server stand-in.
    /// </summary>
    [Collection("Gateway")]
    public class ErrorReportTests : IClassFixture<GatewayFixture>
    {
        readonly GatewayFixture gateway;

        public ErrorReportTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        [Fact]
        public void LogsAndModelAreZippedAndUploaded()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vfdreport-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "VFDBox.log"), "capture failed");
            File.WriteAllText(Path.Combine(folder, "model.xml"), "<Model/>");
            string zip = Path.Combine(folder, "report.zip");

            // A path that does not exist is left out rather than failing the archive, so only two
            // entries are expected.
            Assert.True(SendErrorReport.CreateZipArchive(new List<string>() { Path.Combine(folder, "VFDBox.log"), Path.Combine(folder, "model.xml"), Path.Combine(folder, "missing.txt") }, zip));
            // Entry names are sorted ordinally, so the comparison does not depend on their order
            // inside the archive.
            using (ZipFile archive = ZipFile.Read(zip))
                Assert.Equal(new[] { "VFDBox.log", "model.xml" }, archive.EntryFileNames.OrderBy(n => n, StringComparer.Ordinal));
            // The URL is the base URL plus the upload page constant, and the boundary constant
            // delimits the multipart form body.
            Assert.True(new Reporting().SubmitReport(Utility.GetBaseUrl() + CommonConstents.UploadReportPage, CommonConstents.ReportFileFormBoundary, "Receipt not captured", zip));
            Assert.Equal(File.ReadAllBytes(zip), gateway.Server.Reports.Single().Value);
            Assert.Equal("Receipt not captured", gateway.Server.ReportDescriptions.Single());
            Directory.Delete(folder, true);
        }
    }
}
