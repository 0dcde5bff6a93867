using System.Reflection;
using System.Resources;
using Lorneno.Client.Resources;
using Xunit;

namespace Lorneno.Tests.Resources
{
    public class ResourcesTests
    {
        // The agent, the login panel and the wizard open "Lorneno.Client.Resources.LornenoRes" in
        // the assembly of CultureProvider and look up their start-up messages and error codes.
        [Fact]
        public void StringTableBesideCultureProviderAnswersTheKeysTheScreensRead()
        {
            ResourceManager table = new ResourceManager("Lorneno.Client.Resources.LornenoRes", Assembly.GetAssembly(typeof(CultureProvider)));

            foreach (string key in new[] { "INFO_APP_ALREADY_RUNNING", "MSG_MSGBOX_CAPTION", "5.2", "5.4", "5.5", "15.0" })
            {
                Assert.False(string.IsNullOrEmpty(table.GetString(key)), key);
            }
            Assert.Contains("disk full", string.Format(table.GetString("ERROR_MESSAGE"), "disk full"));
            Assert.Null(table.GetString("NO_SUCH_KEY"));
        }

        // These messages go through string.Format with the callers' values; a placeholder past
        // the callers' argument count would throw FormatException.
        [Fact]
        public void FormattedMessagesTakeTheCallersArguments()
        {
            string removed = string.Format(UserMessages.CUSTOMIZESETTINGS_MSG_REMOVEEXCLUDEDWATCH1, "Lorneno", @"C:\Program Files", "Lorneno");
            Assert.Contains(@"C:\Program Files", removed);
            Assert.Contains(UserMessages.CUSTOMIZESETTINGS_SHALLOWWATCH, string.Format(UserMessages.CUSTOMIZESETTINGS_ERR_ADD_SHALLOW, UserMessages.CUSTOMIZESETTINGS_SHALLOWWATCH, null));
            Assert.Contains("7", string.Format(UserMessages.ALERT_NO_BACKUP_DETAIL, 7));
            Assert.Contains("42", string.Format(UserMessages.MSG_ARBUSPERCENTAGE, 42));
            Assert.Contains("5.6", string.Format(UserMessages.ERROR_Code, "5.6"));
        }
    }
}
