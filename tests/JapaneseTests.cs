/*
 * Runs the scheduled tasks dialog under ja-JP and checks its Japanese button, column and status
 * texts. It then disables the first task through the grid's cell-click handler and checks both the
 * grid and the data file. Both thread cultures are saved first and restored in the finally block,
 * so later code on this thread runs in the cultures it had before, even when an assertion fails.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using Xunit;

namespace DashUI.Tests
{
    public class JapaneseTests : DialogTest
    {
        [Fact]
        public void ScheduledTasksShowAndToggleInJapanese()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            // Both cultures are set before Open, so the dialog is built with Japanese texts.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
            try
            {
                DashScheduleTask dialog = Open<DashScheduleTask>();
                Button close = Find<Button>(dialog, "btnClose");
                WaitFor(() => close.Enabled);
                DataGridView grid = Find<DataGridView>(dialog, "dgPSR");
                Assert.Equal("閉じる", close.Text);
                Assert.Equal("コレクション名", grid.Columns[1].HeaderText);
                Assert.Equal("有効", grid.Rows[0].Cells["clmStatus"].Value);

                // The current cell is set to match the event arguments passed to the handler
                // below, which are column 6 and row 0.
                grid.CurrentCell = grid.Rows[0].Cells[6];
                // The confirmation is answered with OK from the timer, and the text of its message
                // is checked there too.
                WhenShown<ScheduleModifyMessage>(message =>
                {
                    Assert.Equal("スケジュールされたタスクを無効にします。続行しますか?", Find<Label>(message, "lblMessage").Text);
                    Find<Button>(message, "btnOK").PerformClick();
                });
                // The non-public handler is invoked through reflection, with the same arguments a
                // click on that cell would pass.
                typeof(DashScheduleTask).GetMethod("dgPSR_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { grid, new DataGridViewCellEventArgs(6, 0) });
                Assert.Equal("無効", grid.Rows[0].Cells["clmStatus"].Value);
                // The first scheduled task's Status in the data file drops to 0, together with the
                // grid's status text.
                Assert.Equal(0, (int)Data["ScheduledTasks"].First()["Status"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }
    }
}
