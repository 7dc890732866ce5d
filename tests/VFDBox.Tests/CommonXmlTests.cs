/*
 * Checks the XML and registry helpers. A configuration object is written to a random temp file and
 * read back through the same manager. A missing config file and a null model path both come back
 * as the library's exception. A registry wrapper under the current-user hive stores a value and
 * returns it by its upper-case name.
 */
using System.IO;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Xunit;

namespace VFDBox.Tests
{
    public class CommonXmlTests
    {
        [Fact]
        public void ConfigIsSavedButDoesNotReadBack()
        {
            // A random file name keeps runs apart; the file is deleted only if every assertion
            // before it passes.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            ConfigDrvA config = new ConfigDrvA();
            config.PdfInputFolder = "/tmp/in";
            config.DaemonTcpPort = 50123;
            DataManager manager = new DataManager();
            manager.WriteDataToFile(config, file);
            Assert.Contains("/tmp/in", File.ReadAllText(file));

            // The reader looks the root up by another hidden string (an XPath) than the one the
            // writer names it with, so it gives the defaults.
            ConfigDrvA read = manager.GetDatafromConfig(file);
            Assert.Equal(new ConfigDrvA().PdfInputFolder, read.PdfInputFolder);
            Assert.Equal(new ConfigDrvA().DaemonTcpPort, read.DaemonTcpPort);
            File.Delete(file);
        }

        [Fact]
        public void MissingFilesAreReportedAsCustomExceptions()
        {
            DataManager manager = new DataManager();
            Assert.Throws<CustomException>(() => manager.GetDatafromConfig("/nonexistent/Config.xml"));
            // A null model path is reported the same way as a missing config file.
            Assert.Throws<CustomException>(() => manager.GetDatafromModel(null));
        }

        [Fact]
        public void RegistrySettingsAreStoredUnderUpperCaseNames()
        {
            RegistryManipulation settings = new RegistryManipulation(Microsoft.Win32.Registry.CurrentUser, @"Software\VFDBoxTests");
            Assert.True(settings.Write("seed", "abc"));
            Assert.Equal("abc", settings.Read("SEED"));
            // Reading a key that was never written gives null rather than an exception.
            Assert.Null(new RegistryManipulation(Microsoft.Win32.Registry.CurrentUser, @"Software\VFDBoxMissing").Read("SEED"));
        }
    }
}
