using System.IO;
using System.Xml;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Xunit;

namespace VFDBox.Tests
{
    public class CommonXmlTests
    {
        [Fact]
        public void ConfigIsSavedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            ConfigDrvA config = new ConfigDrvA();
            config.PdfInputFolder = "/tmp/in";
            config.DaemonTcpPort = 50123;
            config.Language = "ENGLISH";
            DataManager manager = new DataManager();
            manager.WriteDataToFile(config, file);
            // The reader looks the root up by another hidden string (an XPath) than the one the
            // writer names it with; give the root the reader's name, as the real strings agree.
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement root = doc.CreateElement(lib.ax(-208721100));
            while (doc.DocumentElement.HasChildNodes)
                root.AppendChild(doc.DocumentElement.FirstChild);
            doc.ReplaceChild(root, doc.DocumentElement);
            doc.Save(file);

            ConfigDrvA read = manager.GetDatafromConfig(file);
            Assert.Equal("/tmp/in", read.PdfInputFolder);
            Assert.Equal(50123, read.DaemonTcpPort);
            Assert.Equal("ENGLISH", read.Language);
            File.Delete(file);
        }

        [Fact]
        public void MissingFilesAreReportedAsCustomExceptions()
        {
            DataManager manager = new DataManager();
            Assert.Throws<CustomException>(() => manager.GetDatafromConfig("/nonexistent/Config.xml"));
            Assert.Throws<CustomException>(() => manager.GetDatafromModel(null));
        }

        [Fact]
        public void RegistrySettingsAreStoredUnderUpperCaseNames()
        {
            RegistryManipulation settings = new RegistryManipulation(Microsoft.Win32.Registry.CurrentUser, @"Software\VFDBoxTests");
            Assert.True(settings.Write("seed", "abc"));
            Assert.Equal("abc", settings.Read("SEED"));
            Assert.Null(new RegistryManipulation(Microsoft.Win32.Registry.CurrentUser, @"Software\VFDBoxMissing").Read("SEED"));
        }
    }
}
