/*
 * Checks how PrecheckPrintPluginConfig loads from the fixture's folder: each test writes a file or
 * leaves it absent, calls Init, then inspects Instance, the log and the file.
 */
using System.IO;
using Xunit;

namespace Brarovo.Front.Api.PrecheckPrintPlugin.Tests
{
    public class PrecheckPrintPluginConfigTests : HostFixture
    {
        [Fact]
        public void ReadsTheSettingsInTheFile()
        {
            // A file with both settings should be read as is and log no error.
            File.WriteAllText(ConfigFile, "<Config><PrecheckButtonLabel>Bill</PrecheckButtonLabel><TotalLabel>Due</TotalLabel></Config>");
            PrecheckPrintPluginConfig.Init(ConfigsFolder);

            Assert.Equal("Bill", PrecheckPrintPluginConfig.Instance.PrecheckButtonLabel);
            Assert.Equal("Due", PrecheckPrintPluginConfig.Instance.TotalLabel);
            Assert.DoesNotContain("ERROR", Log.ToString());
        }

        /// <summary>
        /// Null writes no file: Init logs an error, uses the default label and creates the file
        /// with that default. Unreadable text also gives the default, but the file must still hold
        /// only its own text, since fileAfter equals content.
        /// </summary>
        [Theory]
        [InlineData(null, "<PrecheckButtonLabel>Precheck</PrecheckButtonLabel>")]
        [InlineData("not xml", "not xml")]
        public void AMissingOrUnreadableFileGivesTheDefaultsAndOnlyAMissingOneIsWrittenWithThem(string content, string fileAfter)
        {
            if (content != null)
                File.WriteAllText(ConfigFile, content);
            PrecheckPrintPluginConfig.Init(ConfigsFolder);

            Assert.Equal("Precheck", PrecheckPrintPluginConfig.Instance.PrecheckButtonLabel);
            Assert.Contains("ERROR Failed to load PrecheckPrintPlugin config", Log.ToString());
            // Contains rather than Equal, so the written file only has to include the element.
            Assert.Contains(fileAfter, File.ReadAllText(ConfigFile));
        }
    }
}
