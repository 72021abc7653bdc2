/*
 * Drives the DashScheduleTask dialog, whose grid dgPSR lists the site's scheduled tasks held in
 * Data["ScheduledTasks"]. A cell click is simulated by setting the current cell and invoking the
 * private dgPSR_CellClick handler by reflection. The ScheduleModifyMessage confirmation is
 * answered OK through WhenShown, which is registered before the handler runs. Changes are checked
 * both in the grid and in the stored Status and TaskID values.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DashUI.Tests
{
    public class DashScheduleTaskTests : DialogTest
    {
        private static DataGridView OpenTasks(out DashScheduleTask dialog)
        {
            dialog = Open<DashScheduleTask>();
            // A lambda cannot capture an out parameter, so the dialog is copied into a local
            // variable for WaitFor.
            DashScheduleTask opened = dialog;
            WaitFor(() => Find<Button>(opened, "btnClose").Enabled);
            return Find<DataGridView>(dialog, "dgPSR");
        }

        private static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        /// <summary>Clicks a cell of the grid and confirms the question that it asks.</summary>
        private static void ClickAndConfirm(DashScheduleTask dialog, DataGridView grid, int column, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // The OK answer is registered before the handler is invoked, because the handler shows
            // the message.
            WhenShown<ScheduleModifyMessage>(message => Find<Button>(message, "btnOK").PerformClick());
            typeof(DashScheduleTask).GetMethod("dgPSR_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { grid, new DataGridViewCellEventArgs(column, row) });
        }

        private static int[] Statuses()
        {
            return Data["ScheduledTasks"].Select(t => (int)t["Status"]).ToArray();
        }

        [Fact]
        public void ListsTheTasksOfTheSite()
        {
            DashScheduleTask dialog;
            DataGridView grid = OpenTasks(out dialog);
            Assert.True(grid.Visible);
            Assert.False(Find<Label>(dialog, "lblRes").Visible);
            Assert.Equal(new[] { "DASH Lab", "All Systems" }, Column(grid, "clmCollectionName"));
            Assert.Equal(new[] { "Discovery", "Discovery" }, Column(grid, "clmTask"));
            Assert.Equal(Data["ScheduledTasks"].Select(t => (string)t["ScheduleDescription"]), Column(grid, "clmDescription"));
            Assert.Equal(new[] { "Enabled", "Disabled" }, Column(grid, "clmStatus"));
            // The enabled first task must show a next run time, not "-".
            Assert.NotEqual("-", Column(grid, "clmNextruntime")[0]);
        }

        [Fact]
        public void DisablesEnablesAndDeletesTasks()
        {
            DashScheduleTask dialog;
            DataGridView grid = OpenTasks(out dialog);
            // Column 6 toggles a task's status: the first click turns task 0 from Status 1 to 0,
            // and the second turns it back to 1.
            ClickAndConfirm(dialog, grid, 6, 0);
            Assert.Equal("Disabled", grid.Rows[0].Cells["clmStatus"].Value);
            Assert.Equal(new[] { 0, 0 }, Statuses());
            ClickAndConfirm(dialog, grid, 6, 0);
            Assert.Equal("Enabled", grid.Rows[0].Cells["clmStatus"].Value);
            Assert.Equal(new[] { 1, 0 }, Statuses());
            // Column 7 on row 1 deletes the second task, which leaves only TaskID 1 in the data.
            ClickAndConfirm(dialog, grid, 7, 1);
            Assert.Equal(1, grid.RowCount);
            Assert.Equal(new[] { 1 }, Data["ScheduledTasks"].Select(t => (int)t["TaskID"]));
        }

        [Fact]
        public void DetailsWalkThroughTheRows()
        {
            DashScheduleTask dialog;
            DataGridView grid = OpenTasks(out dialog);
            // Double-clicking row 0 opens the details form, which is reached through the dialog's
            // taskDetails field.
            typeof(DashScheduleTask).GetMethod("dgPSR_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { grid, new DataGridViewCellEventArgs(1, 0) });
            ScheduleTaskDetails details = dialog.taskDetails;
            Button previous = Find<Button>(details, "btnPrevious");
            Button next = Find<Button>(details, "btnNext");
            Assert.Equal("DASH Lab", Find<Label>(details, "lblCollNameValue").Text);
            // With two tasks, Previous is disabled on the first row and Next on the last.
            Assert.False(previous.Enabled);
            next.PerformClick();
            Assert.Equal("All Systems", Find<Label>(details, "lblCollNameValue").Text);
            Assert.Equal("Disabled", Find<Label>(details, "lblStatusValue").Text);
            Assert.False(next.Enabled);
            previous.PerformClick();
            // Back on the first row, the serial label reads 1.
            Assert.Equal("1", Find<Label>(details, "lblSNValue").Text);
            Assert.False(previous.Enabled);
        }

        [Fact]
        public void AUserWithoutTheConfigurationRoleIsRestricted()
        {
            // Roles that lack the configuration role bring the permission message and a disabled
            // grid.
            EditData(d => d["SMS_Admin"][0]["Roles"] = new JArray(2, 11));
            DashScheduleTask dialog;
            DataGridView grid = OpenTasks(out dialog);
            Assert.Equal("You do not have the permission to configure DASH.", Find<Label>(dialog, "lblRes").Text);
            Assert.False(grid.Enabled);
        }
    }
}
