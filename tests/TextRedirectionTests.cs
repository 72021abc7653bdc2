/*
 * Tests for the text redirection dialog against a fake putty. The constructor creates a temporary
 * installation folder holding bin/putty.exe, a shell script that writes its arguments to a file
 * named args. It also points the registry's installation value at that folder, and the explicit
 * Dispose restores the old value before the base cleanup runs. A test clicks Connect, waits for
 * the dialog to close or hide and for args to appear, then compares the recorded arguments and the
 * redirection status codes in the data file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DashUI;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class TextRedirectionTests : DialogTest, IDisposable
    {
        /// <summary>
        /// The folder created is temp/guid/bin, and Parent gives the guid folder, which is what the
        /// registry is pointed at.
        /// </summary>
        private readonly string installation = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "bin")).Parent.FullName;
        /// <summary>
        /// This holds the registry value from before the test, or null when there was none.
        /// </summary>
        private readonly object previous;

        /// <summary>The registry's installation folder holds a putty that records its arguments.</summary>
        public TextRedirectionTests()
        {
            string putty = Path.Combine(installation, "bin", "putty.exe");
            // The script writes each argument on its own line to installation/args, and chmod +x
            // lets the system run it through its #! line.
            File.WriteAllText(putty, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"" + installation + "/args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + putty + "\"").WaitForExit();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Globals.AMA_REG_PATH))
            {
                previous = key.GetValue(Globals.AMA_REG_INSTALLATION_KEY);
                key.SetValue(Globals.AMA_REG_INSTALLATION_KEY, installation);
            }
        }

        /// <summary>
        /// Because the class lists IDisposable again, this explicit method replaces the base's
        /// mapping. Disposal through the interface comes here, restores the registry value and then
        /// calls the base Dispose to close the forms and delete the data file.
        /// </summary>
        void IDisposable.Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Globals.AMA_REG_PATH))
            {
                // When there was no earlier value, an empty string is written instead.
                key.SetValue(Globals.AMA_REG_INSTALLATION_KEY, previous ?? "");
            }
            Dispose();
        }

        private static TextRedirection OpenOn(string resourceID, string name)
        {
            TextRedirection dialog = Open<TextRedirection>("ResourceID=" + resourceID, "Name=" + name);
            WaitFor(() => Find<Button>(dialog, "btnCancel").Enabled);
            return dialog;
        }

        /// <summary>
        /// Args are waited for separately because the process writes them after the dialog has
        /// gone.
        /// </summary>
        private string[] Connect(TextRedirection dialog)
        {
            Find<Button>(dialog, "btnConnect").PerformClick();
            WaitFor(() => dialog.IsDisposed || !dialog.Visible);
            string args = Path.Combine(installation, "args");
            WaitFor(() => File.Exists(args));
            return File.ReadAllLines(args);
        }

        [Fact]
        public void ShowsTheSshServiceFirst()
        {
            TextRedirection dialog = OpenOn("16777220", "DASH-PC01");
            Assert.Equal("SSH", ((TextRedirectionEnumerate)Find<ComboBox>(dialog, "cmbSlctProtocol").SelectedItem).RedirectionProtocol);
            Assert.Equal("2222", Find<Label>(dialog, "lblTextPort").Text);
            Assert.Equal("Available", Find<Label>(dialog, "lblTextStatus").Text);
        }

        [Fact]
        public void ConnectStartsPuttyAgainstTheService()
        {
            Assert.Equal(new[] { "-ssh", "-P", "2222", "-l", "dashadmin", "-pw", "Lab-Pa55", "localhost" }, Connect(OpenOn("16777220", "DASH-PC01")));
            // Besides the arguments, Connect is checked to set the second text service's status
            // code to 2.
            Assert.Equal(2, (int)Data["Systems"][0]["TextServices"][1]["RedirectionStatusCode"]);
        }

        [Fact]
        public void ASessionInUseIsEndedFirstWhenTheUserAgrees()
        {
            // Status code 2 on the first service makes the dialog ask before connecting. The box
            // is answered with OK, after which that service's code must be 3.
            EditData(d => d["Systems"][0]["TextServices"][0]["RedirectionStatusCode"] = 2);
            TextRedirection dialog = OpenOn("16777220", "DASH-PC01");
            WhenShown<Form>(box => box.DialogResult = DialogResult.OK, box => box.GetType().Name == "MessageBoxForm");
            Assert.Equal("localhost", Connect(dialog).Last());
            Assert.Equal(3, (int)Data["Systems"][0]["TextServices"][0]["RedirectionStatusCode"]);
        }

        [Fact]
        public void FailuresShowTheirMessage()
        {
            EditData(d => d["Systems"][1]["TextServices"] = new JArray());
            Assert.Equal("No text redirection service found on the device.", Find<Label>(OpenOn("16777221", "DASH-PC02"), "lblStatusInfo").Text);

            // The empty TextServices from the step above stays in place while the last system is
            // removed. Device 16777222 then reports itself unknown in lblError.
            EditData(d => d["Systems"].Last.Remove());
            Assert.Equal("Text redirection failed: Device 16777222 is not known.", Find<Label>(OpenOn("16777222", "LEGACY-PC03"), "lblError").Text);

            // Without the right, Connect is never enabled, not even while the rights are checked.
            EditData(d => d["SMS_Admin"][0]["Roles"] = new JArray(0));
            // The watcher is attached in beforeShow, before Initialize and Show. That way even a
            // brief enabling while the rights are checked would be caught.
            Func<bool> connectEnabled = null;
            TextRedirection restricted = Open<TextRedirection>(d => connectEnabled = EverEnabled(Find<Button>(d, "btnConnect")), "ResourceID=16777220", "Name=DASH-PC01");
            WaitFor(() => Find<Button>(restricted, "btnCancel").Enabled);
            Assert.Equal("You do not have the permission to perform this operation.", Find<Label>(restricted, "lblStatusInfo").Text);
            Assert.False(connectEnabled());
        }
    }
}
