/*
 * Drives the BootConfiguration dialog for the devices in the test data by setting and clicking its
 * controls, then reads its labels and the boot configurations stored in Data. OpenOn opens the
 * dialog with a resource ID and name as the selection and waits until Cancel is enabled before any
 * control is touched. ApplyOrder ticks the boot-order box, moves devices forward one by one, saves
 * and waits for the result label. Each change is checked in the dialog's text and in what was
 * stored. Some tests call EditData after the dialog has loaded, so that a later save works against
 * data that has changed under it.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class BootConfigurationTests : DialogTest
    {
        private static BootConfiguration OpenOn(string resourceID, string name)
        {
            BootConfiguration dialog = Open<BootConfiguration>("ResourceID=" + resourceID, "Name=" + name);
            // The tests treat an enabled Cancel button as the sign that loading has finished.
            WaitFor(() => Find<Button>(dialog, "btncancel").Enabled);
            return dialog;
        }

        private static string[] Order(ListBox list)
        {
            return list.Items.Cast<string>().ToArray();
        }

        private static JToken Configuration(int instance)
        {
            // Reads straight from Data, so assertions see what was stored rather than what the
            // dialog shows.
            return Data["Systems"][0]["BootConfigurations"][instance];
        }

        /// <summary>Moves the devices to the head of the new order and applies it.</summary>
        private static Label ApplyOrder(BootConfiguration dialog, params string[] devices)
        {
            ListBox current = Find<ListBox>(dialog, "listbox1");
            Find<CheckBox>(dialog, "chkbxbootorder").Checked = true;
            // One click of btnfwd per device: in AppliesANewOrder, Hard Disk, CD/DVD, Network
            // (PXE), USB becomes Network (PXE), Hard Disk, CD/DVD, USB.
            foreach (string device in devices)
            {
                current.SelectedItem = device;
                Find<Button>(dialog, "btnfwd").PerformClick();
            }
            Find<Button>(dialog, "btnsave").PerformClick();
            Label result = Find<Label>(dialog, "lblResultmsg");
            // The result label is read only after it becomes visible, because the save reports
            // through it.
            WaitFor(() => result.Visible);
            return result;
        }

        [Fact]
        public void ShowsEachConfigurationAndItsOrder()
        {
            BootConfiguration dialog = OpenOn("16777220", "DASH-PC01");
            ComboBox configurations = Find<ComboBox>(dialog, "cmbboxconfigname");
            // The combo holds BootConfigEnumerate objects, so the names come from BootConfigName
            // rather than from the displayed text.
            Assert.Equal(new[] { "Boot Configuration 1", "Boot Configuration 2" }, configurations.Items.Cast<BootConfigEnumerate>().Select(c => c.BootConfigName));
            Assert.Equal(new[] { "Hard Disk", "CD/DVD", "Network (PXE)", "USB" }, Order(Find<ListBox>(dialog, "listbox1")));
            Assert.True(Find<CheckBox>(dialog, "IsDefault").Checked);
            Assert.Equal("Yes", Find<Label>(dialog, "IsCurrent_label").Text);
        }

        [Fact]
        public void AppliesANewOrder()
        {
            Label result = ApplyOrder(OpenOn("16777220", "DASH-PC01"), "Network (PXE)");
            Assert.Equal("Boot operation completed successfully.", result.Text);
            Assert.Equal(new[] { "Network (PXE)", "Hard Disk", "CD/DVD", "USB" }, Configuration(0)["BootDevices"].Select(d => (string)d));
            // Only instance 0, the configuration shown on opening, is rewritten; instance 1 keeps
            // its two devices.
            Assert.Equal(new[] { "Network (PXE)", "Hard Disk" }, Configuration(1)["BootDevices"].Select(d => (string)d));
        }

        [Fact]
        public void MakesAConfigurationTheDefault()
        {
            BootConfiguration dialog = OpenOn("16777220", "DASH-PC01");
            Find<ComboBox>(dialog, "cmbboxconfigname").SelectedIndex = 1;
            Assert.False(Find<CheckBox>(dialog, "IsDefault").Checked);
            Find<CheckBox>(dialog, "IsDefault").Checked = true;
            Find<Button>(dialog, "btnsave").PerformClick();
            Label result = Find<Label>(dialog, "lblMsgIsdefault");
            WaitFor(() => result.Visible);
            Assert.Equal("The boot configuration is now the default.", result.Text);
            // Making instance 1 the default clears the flag on instance 0, so exactly one default
            // remains.
            Assert.Equal(new[] { false, true }, new[] { (bool)Configuration(0)["BootConfigIsDefault"], (bool)Configuration(1)["BootConfigIsDefault"] });
        }

        [Fact]
        public void RefusesOrFailsWhatCannotBeApplied()
        {
            // Moving the device that is already at the head leaves the order unchanged, and the
            // dialog answers with a no-change message.
            Assert.Equal("The boot order has not changed.", ApplyOrder(OpenOn("16777220", "DASH-PC01"), "Hard Disk").Text);

            BootConfiguration dialog = OpenOn("16777220", "DASH-PC01");
            // The configuration is removed after the dialog has loaded it, so saving against the
            // data fails.
            EditData(d => d["Systems"][0]["BootConfigurations"][0].Remove());
            Assert.Equal("Boot operation failed.", ApplyOrder(dialog, "USB").Text);

            // DASH-PC02 has no boot configuration, which the dialog reports in its visible status
            // label.
            Label status = Find<Label>(OpenOn("16777221", "DASH-PC02"), "lblStatus");
            Assert.Equal("No boot configuration found on the device.", status.Text);
            Assert.True(status.Visible);

            // Clearing the next-boot flag fails: its failure is shown.
            EditData(d => d["Systems"][0]["BootConfigurations"][0]["BootConfigIsNext"] = 1);
            dialog = OpenOn("16777220", "DASH-PC01");
            EditData(d => d["Systems"][0]["BootConfigurations"][0].Remove());
            // The two clicks leave IsNext unchecked, which asks for the next-boot flag to be
            // cleared on save.
            Find<RadioButton>(dialog, "IsNext").PerformClick();
            Find<RadioButton>(dialog, "IsNext").PerformClick();
            Assert.False(Find<RadioButton>(dialog, "IsNext").Checked);
            Find<Button>(dialog, "btnsave").PerformClick();
            Label next = Find<Label>(dialog, "lblMsgIsnext");
            WaitFor(() => next.Visible);
            Assert.Equal("Setting the next boot configuration failed.", next.Text);
            // After the failure the busy image is hidden again.
            Assert.False(Find<PictureBox>(dialog, "busyImage").Visible);
        }

        [Fact]
        public void AUserWithoutTheRightCannotChangeTheFlags()
        {
            // With an empty role list, the permission message appears and all three flag controls
            // stay disabled.
            EditData(d => d["SMS_Admin"][0]["Roles"] = new JArray(0));
            BootConfiguration dialog = OpenOn("16777220", "DASH-PC01");
            Assert.Equal("You do not have the permission to perform this operation.", Find<Label>(dialog, "lblResultmsg").Text);
            Assert.False(Find<CheckBox>(dialog, "IsDefault").Enabled);
            Assert.False(Find<RadioButton>(dialog, "IsNext").Enabled);
            Assert.False(Find<RadioButton>(dialog, "IsNextSingle").Enabled);
        }

        [Fact]
        public void NextBootRadiosFollowTheSelectedConfiguration()
        {
            EditData(d =>
            {
                // Only the second configuration is marked as next: IsNext is disabled while the
                // first is shown, and enabled and checked for the second.
                d["Systems"][0]["BootConfigurations"][0]["BootConfigIsNext"] = 0;
                d["Systems"][0]["BootConfigurations"][1]["BootConfigIsNext"] = 1;
            });
            BootConfiguration dialog = OpenOn("16777220", "DASH-PC01");
            RadioButton next = Find<RadioButton>(dialog, "IsNext");
            Assert.False(next.Enabled);
            Find<ComboBox>(dialog, "cmbboxconfigname").SelectedIndex = 1;
            Assert.True(next.Enabled);
            Assert.True(next.Checked);
            // Selecting a configuration alone gives nothing to save, so Save stays disabled.
            Assert.False(Find<Button>(dialog, "btnsave").Enabled);
        }
    }
}
