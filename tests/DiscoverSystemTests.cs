/*
 * Tests for the single-device discovery dialog, opened on a resource ID and a name. Each test
 * waits until btnok is enabled and then reads the dialog's labels, plus the DASH systems table in
 * the data file. Failure cases rewrite the site server name, the admin's roles or the Directory
 * object beforehand, and they share one data file in sequence.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class DiscoverSystemTests : DialogTest
    {
        /// <summary>
        /// The result is read only once btnok is enabled. Some callers use the returned label and
        /// others only need the wait.
        /// </summary>
        private static Label Message(DiscoverSystem dialog)
        {
            Button ok = Find<Button>(dialog, "btnok");
            WaitFor(() => ok.Enabled);
            return Find<Label>(dialog, "lblmsgifErrornotdashsys");
        }

        [Fact]
        public void CapableDeviceShowsItsDashDetails()
        {
            // With the table emptied, the row checked at the end must be the one this discovery
            // wrote, with DASHCapable set to 1.
            EditData(d => d["SMS_R_DASHSystems_2_0_0"] = new JArray());
            DiscoverSystem dialog = Open<DiscoverSystem>("ResourceID=16777220", "Name=DASH-PC01");
            Message(dialog);
            Assert.Equal("DASH-PC01 is DASH capable", Find<Label>(dialog, "lbldashcapable").Text);
            Assert.Equal(":   664", Find<Label>(dialog, "lbldashport2").Text);
            Assert.Equal(":   1.2.0", Find<Label>(dialog, "lbldashversion2").Text);
            Assert.Equal(new[] { "1. HTTP Digest", "2. HTTPS Digest" }, Find<ListBox>(dialog, "listBox1").Items.Cast<string>());
            Assert.Equal(1, (int)Data["SMS_R_DASHSystems_2_0_0"].Single(r => (int)r["SystemID"] == 16777220)["DASHCapable"]);
        }

        [Fact]
        public void FailuresShowTheirMessage()
        {
            Assert.Equal("The device is not DASH capable.", Message(Open<DiscoverSystem>("ResourceID=16777222", "Name=LEGACY-PC03")).Text);

            EditData(d => d["SMS_Site"][0]["ServerName"] = "SITESERVER09");
            Assert.Equal("Discovery failed: could not connect to the site server.", Message(Open<DiscoverSystem>("ResourceID=16777220", "Name=DASH-PC01")).Text);
            // The name is restored so that the later cases reach the site server again.
            EditData(d => d["SMS_Site"][0]["ServerName"] = "SITESERVER01");

            // new JArray(0) makes a roles array holding the single value 0.
            EditData(d => d["SMS_Admin"][0]["Roles"] = new JArray(0));
            Assert.Equal("You do not have the permission to discover the device.", Message(Open<DiscoverSystem>("ResourceID=16777220", "Name=DASH-PC01")).Text);

            // Roles are not restored first, so this case runs with both the altered roles and an
            // empty Directory.
            EditData(d => d["Directory"] = new JObject());
            Assert.Equal("You do not have the permission to discover the device.", Message(Open<DiscoverSystem>("ResourceID=16777220", "Name=DASH-PC01")).Text);

        }
    }
}
