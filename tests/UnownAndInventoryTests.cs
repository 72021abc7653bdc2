/*
 * Tests for the unown and hardware inventory dialogs. OpenUnown waits for Cancel to be enabled,
 * and Inventory waits for OK and then returns the status label if it shows, else the error label.
 * The unown test then opens discovery on the same device to see the changed state in the shared
 * data file. Failure cases use a device without unown support, a resource ID the inventory request
 * fails on, and a provider with no servers.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Xunit;

namespace DashUI.Tests
{
    public class UnownAndInventoryTests : DialogTest
    {
        private static Unown OpenUnown(string resourceID, string name)
        {
            Unown dialog = Open<Unown>("ResourceID=" + resourceID, "Name=" + name);
            WaitFor(() => Find<Button>(dialog, "btnCancel").Enabled);
            return dialog;
        }

        private static Label Inventory(string resourceID, string name)
        {
            Inventory dialog = Open<Inventory>("ResourceID=" + resourceID, "Name=" + name);
            WaitFor(() => Find<Button>(dialog, "btnOK").Enabled);
            Label status = Find<Label>(dialog, "lblStatus");
            // Whichever label is visible carries the outcome, so callers can compare its text
            // against either success or failure.
            return status.Visible ? status : Find<Label>(dialog, "lblError");
        }

        [Fact]
        public void UnownsADeviceThatSupportsIt()
        {
            Unown dialog = OpenUnown("16777220", "DASH-PC01");
            // The console machine need not have the install folder's variable for this.
            System.Environment.SetEnvironmentVariable("AMPS_INSTALL_DIR", null);
            Find<Button>(dialog, "btnConnect").PerformClick();
            Label status = Find<Label>(dialog, "lblStatusInfo");
            WaitFor(() => status.Visible);
            Assert.Equal("Unown attempted on device 'DASH-PC01'", status.Text);

            // Discovery reads the same data file, so it sees the device as capable but no longer
            // managed after the unown.
            DiscoverSystem discover = Open<DiscoverSystem>("ResourceID=16777220", "Name=DASH-PC01");
            WaitFor(() => Find<Button>(discover, "btnok").Enabled);
            Assert.Equal("The device is DASH capable but not managed.", Find<Label>(discover, "lblmsgifErrornotdashsys").Text);
        }

        [Fact]
        public void RefusesADeviceThatDoesNot()
        {
            Unown dialog = OpenUnown("16777221", "DASH-PC02");
            Assert.Equal("Unown not supported on this device.", Find<Label>(dialog, "lblStatusInfo").Text);
            Assert.False(Find<Button>(dialog, "btnConnect").Enabled);

            // The SMS Provider does not answer.
            EditData(d => d["Site"]["Servers"] = new Newtonsoft.Json.Linq.JArray());
            // Servers is emptied before opening, and the test waits for the status label to show
            // rather than for Cancel.
            Label status = Find<Label>(Open<Unown>("ResourceID=16777220", "Name=DASH-PC01"), "lblStatusInfo");
            WaitFor(() => status.Visible);
            Assert.Equal("Unown device failed: could not connect to the site server.", status.Text);
        }

        [Fact]
        public void StartsAHardwareInventory()
        {
            Assert.Equal("Inventory is initiated on 'DASH-PC01' After completion, details will be available in the hardware inventory of the device.", Inventory("16777220", "DASH-PC01").Text);
            // The successful request adds exactly one entry to the first system's
            // InventoryRequests.
            Assert.Single(Data["Systems"][0]["InventoryRequests"]);
            Assert.Equal("Inventory failed.", Inventory("16777299", "GHOST-PC").Text);
        }
    }
}
