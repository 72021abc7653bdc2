/*
 * Tests for the disk wipe dialog on a device's disks. Each test opens the dialog and waits until
 * either Cancel is enabled or the status label shows, whichever comes first. The test then selects
 * a disk and clicks Connect, or checks the refusal text and that Connect stays disabled.
 * WipeStates reads each disk's DiskWipeState back from the data file to confirm what a wipe
 * changed.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class DiskWipeTests : DialogTest
    {
        private static DiskWipe OpenOn(string resourceID, string name)
        {
            DiskWipe dialog = Open<DiskWipe>("ResourceID=" + resourceID, "Name=" + name);
            Label status = Find<Label>(dialog, "lblStatusInfo");
            // Refused cases show the status label, while accepted ones enable Cancel. Waiting on
            // either one covers both kinds of opening.
            WaitFor(() => Find<Button>(dialog, "btnCancel").Enabled || status.Visible);
            return dialog;
        }

        private static string[] WipeStates()
        {
            // Only the first entry in Systems is read, and its disks are returned in file order.
            return Data["Systems"][0]["Disks"].Select(d => (string)d["DiskWipeState"]).ToArray();
        }

        [Fact]
        public void WipesTheSelectedDisk()
        {
            DiskWipe dialog = OpenOn("16777220", "DASH-PC01");
            ComboBox disks = Find<ComboBox>(dialog, "cmbDiskProfiles");
            Assert.Equal(new[] { "Disk 0", "Disk 1" }, disks.Items.Cast<string>());
            // Index 1 is the second disk, whose model label must follow the selection.
            disks.SelectedIndex = 1;
            Assert.Equal("LNT-NV1T", Find<Label>(dialog, "lblDiskModelNumValue").Text);
            Find<Button>(dialog, "btnConnect").PerformClick();
            Label status = Find<Label>(dialog, "lblStatusInfo");
            WaitFor(() => status.Visible);
            Assert.Equal("Disk Wipe enabled successfully.", status.Text);
            // Only the selected second disk turns to "Yes", and the first stays "No".
            Assert.Equal(new[] { "No", "Yes" }, WipeStates());
        }

        [Fact]
        public void StartIsRefusedWhereAWipeCannotBeEnabled()
        {
            // The second disk is marked as already wiping before the dialog opens.
            EditData(d => d["Systems"][0]["Disks"][1]["DiskWipeState"] = "Yes");
            DiskWipe dialog = OpenOn("16777220", "DASH-PC01");
            Assert.Equal("Disk wipe is already enabled on the selected disk.", Find<Label>(dialog, "lblStatusInfo").Text);
            Assert.False(Find<Button>(dialog, "btnConnect").Enabled);

            dialog = OpenOn("16777221", "DASH-PC02");
            Assert.Equal("Disk wipe is not supported on the selected disk.", Find<Label>(dialog, "lblStatusInfo").Text);
            Assert.False(Find<Button>(dialog, "btnConnect").Enabled);

            // Roles become the single value 0, which the dialog reports as lacking the permission
            // to configure DASH.
            EditData(d => d["SMS_Admin"][0]["Roles"] = new JArray(0));
            Assert.Equal("You do not have the permission to configure DASH.", Find<Label>(OpenOn("16777220", "DASH-PC01"), "lblStatusInfo").Text);
        }
    }
}
