using Lorneno.Client.Resources;
using Xunit;

namespace Lorneno.Tests.Resources
{
    public class ResourcesTests
    {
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
