/*
 * Tests for the record log dialog. One test opens details from the grid's double-click handler,
 * invoked through reflection, and pages through the records with the Previous and Next buttons. It
 * checks which buttons are disabled at each end, and that closing the details form clears the
 * dialog's smd field. The other test checks that the provider's own error text is shown.
 */
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Xunit;

namespace DashUI.Tests
{
    public class RecordLogTests : DialogTest
    {
        private static RecordLog OpenOn(string resourceID, string name)
        {
            RecordLog dialog = Open<RecordLog>("ResourceID=" + resourceID, "Name=" + name);
            // The dialog counts as loaded once btnClose is enabled, and only then are the grid and
            // labels read.
            WaitFor(() => Find<Button>(dialog, "btnClose").Enabled);
            return dialog;
        }

        [Fact]
        public void DetailsWalkThroughTheRecords()
        {
            RecordLog dialog = OpenOn("16777220", "DASH-PC01");
            DataGridView grid = Find<DataGridView>(dialog, "dgRecordLog");
            Assert.Equal(3, grid.RowCount);
            Assert.Equal("Warning", grid.Rows[1].Cells["clmSeverity"].Value);

            // The arguments pick column 0 of row 1, the second record, whose record ID is 2. The
            // details form this opens is then reached through the dialog's smd field.
            typeof(RecordLog).GetMethod("dgRecordLog_CellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(dialog, new object[] { grid, new DataGridViewCellEventArgs(0, 1) });
            StatusMessageDetails details = dialog.smd;
            Button previous = Find<Button>(details, "btnPrevious");
            Button next = Find<Button>(details, "btnNxt");
            Assert.Equal("2", Find<Label>(details, "lblrecordidValue").Text);
            Assert.Equal("CPU temperature above the warning threshold.", Find<TextBoxBase>(details, "txtDesc").Text);
            // Going back to record 1 disables Previous. Two steps forward then reach record 3, the
            // last, and disable Next.
            previous.PerformClick();
            Assert.Equal("1", Find<Label>(details, "lblrecordidValue").Text);
            Assert.False(previous.Enabled);
            next.PerformClick();
            next.PerformClick();
            Assert.Equal("3", Find<Label>(details, "lblrecordidValue").Text);
            Assert.Equal("Audit Log", Find<Label>(details, "lblmsgidValue").Text);
            Assert.False(next.Enabled);

            // Closed by its title bar instead of its Close button, the details are let go as well.
            details.Close();
            // Calling Close takes the same path as closing by the title bar, and smd must be null
            // after it.
            Assert.Null(dialog.smd);
        }

        [Fact]
        public void TheProvidersErrorIsShown()
        {
            // The provider's message for device 16777221 is appended to the dialog's own prefix.
            Assert.Equal("Getting the record log failed: Device 16777221 has no record log.", Find<Label>(OpenOn("16777221", "DASH-PC02"), "lblRes").Text);
        }
    }
}
