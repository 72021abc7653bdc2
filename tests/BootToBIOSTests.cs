/*
 * Drives the BootToBIOS dialog, which starts a KVM viewer program. Shell scripts are placed in a
 * fresh temporary folder under the viewer paths, and AMPS_INSTALL_DIR and AMDKVMViewer_64 point at
 * that folder. Each script writes its arguments to an args file and sleeps, so StartAndWait can
 * wait for the session-ended message and then compare the recorded command line. Other tests use
 * EditData to change rights, site servers, KVM services and cloud settings, then check the labels
 * and each service's RedirectionStatus in Data.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class BootToBIOSTests : DialogTest
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder and args
        /// file. The trailing slash lets paths be built by plain concatenation.
        /// </summary>
        private readonly string amps = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName + "/";

        /// <summary>Both viewers record their arguments in the AMPS folder and keep the session open a while.</summary>
        public BootToBIOSTests()
        {
            Directory.CreateDirectory(amps + "bin/ui");
            foreach (string viewer in new[] { amps + "bin/ui/AMDKVMConnect.exe", amps + "AMDKVMViewer.exe" })
            {
                // Each script overwrites args with all of its arguments, then sleeps 3 seconds
                // before exiting.
                File.WriteAllText(viewer, "#!/bin/sh\necho \"$*\" > \"" + amps + "args\"\nsleep 3\n");
                // The scripts need the execute bit, and chmod must be present, so these tests need
                // a Unix-like host.
                System.Diagnostics.Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
            }
            Environment.SetEnvironmentVariable("AMPS_INSTALL_DIR", amps);
            // The two variables cover both viewers: the Connect viewer under bin/ui of
            // AMPS_INSTALL_DIR, and the viewer directly under AMDKVMViewer_64.
            Environment.SetEnvironmentVariable("AMDKVMViewer_64", amps);
        }

        private static BootToBIOS OpenOn(string resourceID, string name)
        {
            BootToBIOS dialog = Open<BootToBIOS>("ResourceID=" + resourceID, "Name=" + name);
            WaitFor(() => Find<Button>(dialog, "btnCancel").Enabled);
            return dialog;
        }

        private string StartAndWait(BootToBIOS dialog)
        {
            Find<Button>(dialog, "btnConnect").PerformClick();
            Label status = Find<Label>(dialog, "lblStatusInfo");
            // Waits for the status while the dialog is still open. The args file holds the last
            // viewer's arguments; echo's trailing newline is trimmed.
            WaitFor(() => status.Visible && dialog.Visible);
            Assert.Equal("The KVM redirection session has ended.", status.Text);
            return File.ReadAllText(amps + "args").Trim();
        }

        [Fact]
        public void ListsTheKvmServicesOfTheDevice()
        {
            BootToBIOS dialog = OpenOn("16777220", "DASH-PC01");
            Assert.Equal(new[] { "LANLETRA KVM 0", "LANLETRA Hardware KVM 1" }, Find<ComboBox>(dialog, "cmbSlctProtocol").Items.Cast<string>());
            Assert.Equal("VNC-RFB-DWB", Find<Label>(dialog, "lblTextProtocol").Text);
            Assert.Equal("Disabled", Find<Label>(dialog, "lblTextStatus").Text);
            Assert.True(Find<Button>(dialog, "btnConnect").Enabled);
        }

        [Fact]
        public void StartRunsTheViewerOfTheChosenServiceAndDisablesItAfter()
        {
            // DASH-PC02's only service gets the plain host argument and is Disabled again once the
            // session is over.
            Assert.Equal("-h localhost", StartAndWait(OpenOn("16777221", "DASH-PC02")));
            WaitFor(() => (string)Data["Systems"][1]["KVMServices"][0]["RedirectionStatus"] == "Disabled");

            // On DASH-PC01 the other service than the preselected one, behind a service that is not
            // listed: its instance 0 names the Connect viewer.
            EditData(d => ((JArray)d["Systems"][0]["KVMServices"]).Insert(0, JObject.Parse(
                "{ 'RedirectionInstance': 7, 'RedirectionSAPName': 'Serial', 'RedirectionProtocol': 'SOL', 'MaxCurrentEnabledSAPs': 1, 'RedirectionStatus': 'Disabled' }")));
            BootToBIOS chosen = OpenOn("16777220", "DASH-PC01");
            Find<ComboBox>(chosen, "cmbSlctProtocol").SelectedIndex = 0;
            // Choosing index 0 switches the shown protocol from VNC-RFB-DWB to VNC-RFB-BDA.
            Assert.Equal("VNC-RFB-BDA", Find<Label>(chosen, "lblTextProtocol").Text);
            Assert.Equal("-h localhost", StartAndWait(chosen));
            // Every service of DASH-PC01 must end Disabled, including the inserted one.
            WaitFor(() => Data["Systems"][0]["KVMServices"].All(s => (string)s["RedirectionStatus"] == "Disabled"));
        }

        [Fact]
        public void FailuresShowTheirMessageAndLeaveCloseEnabled()
        {
            // Without the right, Start is never enabled, not even while the rights are checked.
            EditData(d => d["SMS_Admin"][0]["Roles"] = new JArray(0));
            // startEnabled is filled in by Open's callback and called only after loading has
            // finished.
            Func<bool> startEnabled = null;
            BootToBIOS restricted = Open<BootToBIOS>(d => startEnabled = EverEnabled(Find<Button>(d, "btnConnect")), "ResourceID=16777220", "Name=DASH-PC01");
            WaitFor(() => Find<Button>(restricted, "btnCancel").Enabled);
            Assert.Equal("You do not have the permission to perform this operation.", Find<Label>(restricted, "lblStatusInfo").Text);
            Assert.False(startEnabled());
            // Puts a role list back so that the later steps of this test have their rights again.
            EditData(d => d["SMS_Admin"][0]["Roles"] = new JArray(0, 2, 11));

            // The site server does not answer the start.
            BootToBIOS dialog = OpenOn("16777221", "DASH-PC02");
            // The servers are emptied after the dialog has loaded its list, so IsKnownServer finds
            // no server when Start is clicked.
            EditData(d => d["Site"]["Servers"] = new JArray());
            Find<Button>(dialog, "btnConnect").PerformClick();
            Label status = Find<Label>(dialog, "lblStatusInfo");
            WaitFor(() => status.Visible);
            Assert.Equal("KVM redirection operation failed.", status.Text);
            Assert.True(Find<Button>(dialog, "btnCancel").Enabled);
            // The service list that was already loaded stays after the failure.
            Assert.Equal(new[] { "LANLETRA KVM 0" }, Find<ComboBox>(dialog, "cmbSlctProtocol").Items.Cast<string>());
            EditData(d => d["Site"]["Servers"] = new JArray("SITESERVER01"));

            // The viewer of the preselected service is not installed.
            Environment.SetEnvironmentVariable("AMDKVMViewer_64", amps + "none");
            dialog = OpenOn("16777220", "DASH-PC01");
            Find<Button>(dialog, "btnConnect").PerformClick();
            Label error = Find<Label>(dialog, "lblError");
            WaitFor(() => error.Visible);
            // This failure is shown in lblError, unlike the server failure above, which was shown
            // in lblStatusInfo.
            Assert.Equal("KVM redirection operation failed.", error.Text);
            Assert.True(Find<Button>(dialog, "btnCancel").Enabled);
        }

        [Fact]
        public void CloudManagementAddsTheRelayArguments()
        {
            // With cloud management on, the command line gains user, key, relay host and
            // certificate options, all under the certs folder of AMPS_INSTALL_DIR.
            EditData(d => d["DASHSettings"]["CloudEnable"] = 1);
            string certs = amps + "certs/";
            Assert.Equal("-h localhost -u kvm -i " + certs + "KVMSSHKey -r cloud.lab.local -rc " + certs + "consolecert.pem -rk " + certs + "consolecert.pem -rca " + certs + "acmscert.pem",
                StartAndWait(OpenOn("16777220", "DASH-PC01")));

            // Settings that the provider does not hold add none. (The viewer's session leaves its
            // service enabled.)
            EditData(d => { d.Remove("DASHSettings"); d["Systems"][0]["KVMServices"][1]["RedirectionStatus"] = "Disabled"; });
            // Without DASHSettings, only the relay options drop out; the user and key options
            // stay.
            Assert.Equal("-h localhost -u kvm -i " + certs + "KVMSSHKey", StartAndWait(OpenOn("16777220", "DASH-PC01")));
        }

        [Fact]
        public void ADeviceWithoutKvmSaysSo()
        {
            // An empty KVMServices list for DASH-PC02 leads to the no-service message.
            EditData(d => d["Systems"][1]["KVMServices"] = new JArray());
            Assert.Equal("No KVM redirection service found on the device.", Find<Label>(OpenOn("16777221", "DASH-PC02"), "lblStatusInfo").Text);
        }
    }
}
