using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class DiscoverOnCollectionTests : DialogTest
    {
        /// <summary>
        /// Callers treat a visible btnYes as the sign that the dialog has finished opening. A
        /// dialog whose opening fails never gets there, so the last case in the failure test opens
        /// it directly instead.
        /// </summary>
        private static DiscoverOnCollection OpenOnDashLab()
        {
            DiscoverOnCollection dialog = Open<DiscoverOnCollection>("CollectionID=LAB00010");
            WaitFor(() => Find<Button>(dialog, "btnYes").Visible);
            return dialog;
        }

        /// <summary>
        /// The label is fetched once, and WaitFor polls its Visible for up to 20 seconds while
        /// pumping messages. The text is read only after that, so it is the final result and not an
        /// intermediate one.
        /// </summary>
        private static string Apply(DiscoverOnCollection dialog)
        {
            Find<Button>(dialog, "btnYes").PerformClick();
            Label result = Find<Label>(dialog, "lblResult");
            WaitFor(() => result.Visible);
            return result.Text;
        }

        [Fact]
        public void DiscoversEveryMemberNow()
        {
            // Emptying the table means the assertion below sees only the rows that discovery
            // wrote. The IDs are sorted because the order of writing is not asserted.
            EditData(d => d["SMS_R_DASHSystems_2_0_0"] = new JArray());
            Assert.Equal("Discovery operation has been initiated successfully.", Apply(OpenOnDashLab()));
            Assert.Equal(new[] { 16777220, 16777221 }, Data["SMS_R_DASHSystems_2_0_0"].Select(r => (int)r["SystemID"]).OrderBy(id => id));
        }

        [Fact]
        public void SchedulesAWeeklyDiscovery()
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so 8 - n always lands on a later
            // Monday. On a Wednesday (3) it adds 5 days, on a Monday (1) it adds 7, and on a
            // Sunday (0) it adds 8. The hours make the start 9:00, which matches cbMonday and
            // "9:00:00 AM" in the description.
            DateTime start = DateTime.Today.AddDays(8 - (int)DateTime.Today.DayOfWeek).AddHours(9);
            DiscoverOnCollection dialog = OpenOnDashLab();
            // The handler is registered before the click so that it is already polling when the
            // form appears.
            WhenShown<Schedule>(schedule =>
            {
                Find<DateTimePicker>(schedule, "dtStartDate").Value = start.Date;
                Find<DateTimePicker>(schedule, "dtStartTime").Value = start;
                // An end 28 days after the start date and nudWeeks = 2 give "every 2 weeks" and
                // "for 28 days" in the expected description.
                Find<DateTimePicker>(schedule, "dtEndDate").Value = start.Date.AddDays(28);
                Find<RadioButton>(schedule, "rbWeekly").Checked = true;
                Find<NumericUpDown>(schedule, "nudWeeks").Value = 2;
                Find<CheckBox>(schedule, "cbMonday").Checked = true;
                Find<Button>(schedule, "btnOK").PerformClick();
            });
            Find<Button>(dialog, "btnSchedule").PerformClick();
            // Opened again and cancelled, the schedule stays as it was set.
            WhenShown<Schedule>(schedule => Find<Button>(schedule, "btnCancel").PerformClick());
            Find<Button>(dialog, "btnSchedule").PerformClick();
            // The expected text is matched exactly, including the two spaces before "Occurs".
            string description = "'Discovery' Starts on " + start.ToString("M/d/yyyy") + " 9:00:00 AM  Occurs every 2 weeks on Monday for 28 days";
            Assert.Equal(description, Find<Label>(dialog, "lblSceduleDesc").Text);

            // The description checked above must also be what Apply stores with the scheduled
            // task.
            Assert.Equal("Discovery operation has been initiated successfully.", Apply(dialog));
            // The newest entry in ScheduledTasks is the one this Apply added.
            JToken task = Data["ScheduledTasks"].Last;
            Assert.Equal("LAB00010", (string)task["CollectionID"]);
            Assert.Equal("DISCOVERY", (string)task["TaskName"]);
            Assert.Equal(description, (string)task["ScheduleDescription"]);
            Assert.Equal(1, (int)task["Status"]);
            // DateTime.Today has Kind Local, so new DateTimeOffset(start) takes the machine's
            // offset. NextRunTime is therefore the Unix seconds of 9:00 local time on that Monday,
            // stored as a string.
            Assert.Equal(new DateTimeOffset(start).ToUnixTimeSeconds().ToString(), (string)task["NextRunTime"]);
            Assert.Equal(2, Data["SMS_R_DASHSystems_2_0_0"].Count());
        }

        [Fact]
        public void FailuresShowTheirMessageAndLeaveCloseEnabled()
        {
            // The site server that takes the request does not answer.
            DiscoverOnCollection dialog = OpenOnDashLab();
            // The server name is changed only after the dialog has opened, so opening succeeds and
            // only the request sent on Apply meets the server that does not answer.
            EditData(d => d["SMS_Site"][0]["ServerName"] = "SITESERVER09");
            Assert.Equal("Discovery operation failed.", Apply(dialog));
            Assert.True(Find<Button>(dialog, "btnNo").Enabled);

            // The SMS Provider does not answer, when Apply is clicked or already when the dialog opens.
            EditData(d => d["SMS_Site"][0]["ServerName"] = "SITESERVER01");
            dialog = OpenOnDashLab();
            // Emptying Servers after opening affects only Apply. The busy image must be hidden
            // again once the failure is shown.
            EditData(d => d["Site"]["Servers"] = new JArray());
            Assert.Equal("Discovery operation failed.", Apply(dialog));
            Assert.False(Find<PictureBox>(dialog, "busyImage").Visible);

            // Servers is still empty here, so opening itself fails and btnYes never shows. The
            // test therefore waits on lblResult directly.
            Label result = Find<Label>(Open<DiscoverOnCollection>("CollectionID=LAB00010"), "lblResult");
            WaitFor(() => result.Visible);
            Assert.Equal(" Discovery on collection  failed: could not connect to the site server.", result.Text);
        }

        [Fact]
        public void ScheduleRefusesAnEndBeforeItsStart()
        {
            // The Schedule form is built straight on a fresh task, without the discovery dialog.
            CollectionScheduleTask task = new CollectionScheduleTask();
            Schedule schedule = new Schedule(task);
            schedule.Show();
            Find<DateTimePicker>(schedule, "dtEndDate").Value = Find<DateTimePicker>(schedule, "dtStartDate").Value.AddDays(-1);
            bool warned = false;
            // The warning box is matched by its type name. Setting its DialogResult closes it,
            // which lets the OK click return.
            WhenShown<Form>(box => { warned = true; box.DialogResult = DialogResult.OK; }, box => box.GetType().Name == "MessageBoxForm");
            Find<Button>(schedule, "btnOK").PerformClick();
            Assert.True(warned);
            // After the refusal, the task's start stays unset and the schedule form stays open.
            Assert.Null(task.StartDateTime);
            Assert.True(schedule.Visible);
        }
    }
}
