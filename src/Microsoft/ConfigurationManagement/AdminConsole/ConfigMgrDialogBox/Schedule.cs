/*
 * Edits the schedule of a collection task: a start date and time, an end date and one of four
 * recurrences, whose settings sit on four panels at the same place, with only the checked
 * pattern's panel visible. The constructor builds and localizes the controls, then fills them from
 * the static SaveSchedulingInfo, with defaults where occurrencePattern is -1. OK checks the dates,
 * writes the chosen pattern into the given CollectionScheduleTask with the other patterns' fields
 * zeroed, adds a description built by ScheduleString, stores the choices back in
 * SaveSchedulingInfo and closes with DialogResult.OK. Cancel changes neither the task nor the
 * saved choices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// Schedule of a task on a collection: start date and time, end date and recurrence (once,
    /// weekly, monthly, custom). OK fills the CollectionScheduleTask that it was given; the choices
    /// are kept in SaveSchedulingInfo for the next opening.
    /// </summary>
    public class Schedule : Form
    {
        /// <summary>
        /// English week ordinals for ScheduleString, indexed by MonthlyWeekNum - 1; the combo shows
        /// localized ones in the same order.
        /// </summary>
        private static readonly string[] weekNumbers = { "First", "Second", "Third", "Fourth", "Last" };
        /// <summary>
        /// Indexed by cmbCustomUnit.SelectedIndex: 0 is hours and 1 is days, which is how
        /// btnOK_Click maps them to CustomHours and CustomDays.
        /// </summary>
        private static readonly string[] customUnits = { "Hours", "Days" };

        private readonly CollectionScheduleTask task;
        private readonly DateTimePicker dtStartDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Name = "dtStartDate" };
        private readonly DateTimePicker dtStartTime = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Name = "dtStartTime" };
        private readonly DateTimePicker dtEndDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Name = "dtEndDate" };
        private readonly RadioButton rbOneTime = new RadioButton { Name = "rbOneTime" };
        private readonly RadioButton rbWeekly = new RadioButton { Name = "rbWeekly" };
        private readonly RadioButton rbMonthly = new RadioButton { Name = "rbMonthly" };
        private readonly RadioButton rbCustom = new RadioButton { Name = "rbCustom" };
        private readonly Panel pnlOneTime = new Panel();
        private readonly Panel pnlWeekly = new Panel();
        private readonly Panel pnlMonthly = new Panel();
        private readonly Panel pnlCustom = new Panel();
        private readonly NumericUpDown nudWeeks = new NumericUpDown { Minimum = 1, Maximum = 52, Name = "nudWeeks" };
        /// <summary>
        /// The index is the day of the week, Sunday 0 to Saturday 6, the same numbering as
        /// DayOfWeek and task.WeekDays.
        /// </summary>
        private readonly CheckBox[] cbDays = new CheckBox[7];
        private readonly NumericUpDown nudMonths = new NumericUpDown { Minimum = 1, Maximum = 12, Name = "nudMonths" };
        /// <summary>
        /// The three monthly options share pnlMonthly and so form one radio group; this one starts
        /// checked so that the group has a choice when nothing was saved.
        /// </summary>
        private readonly RadioButton rbDay = new RadioButton { Name = "rbDay", Checked = true };
        private readonly NumericUpDown nudDay = new NumericUpDown { Minimum = 1, Maximum = 31, Name = "nudDay" };
        private readonly RadioButton rbLastDayMonth = new RadioButton { Name = "rbLastDayMonth" };
        private readonly RadioButton rbSelectWeekDay = new RadioButton { Name = "rbSelectWeekDay" };
        private readonly ComboBox cmbWeekNumber = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbWeekNumber" };
        private readonly ComboBox cmbWeekDay = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbWeekDay" };
        private readonly NumericUpDown nudCustom = new NumericUpDown { Minimum = 1, Maximum = 999, Name = "nudCustom" };
        private readonly ComboBox cmbCustomUnit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbCustomUnit" };
        /// <summary>
        /// None keeps the Enter key and the click from closing the form before btnOK_Click has
        /// validated; the handler sets OK itself.
        /// </summary>
        private readonly Button btnOK = new Button { Name = "btnOK", DialogResult = DialogResult.None };
        private readonly Button btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel };

        public Schedule(CollectionScheduleTask task)
        {
            this.task = task;
            utils.SetResourceManager();
            Text = utils.Localize("Title_ScheduleOnCollection");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 280);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Add(this, Localized(new Label(), "lblDate"), 12, 15, 110);
            Add(this, dtStartDate, 125, 12, 120);
            Add(this, Localized(new Label(), "lblTime"), 260, 15, 80);
            Add(this, dtStartTime, 345, 12, 120);
            Add(this, Localized(new Label(), "lblEndDate"), 12, 45, 110);
            Add(this, dtEndDate, 125, 42, 120);
            Add(this, Localized(new Label(), "lblRecurrence"), 12, 80, 110);
            int x = 125;
            // Each button's Name is also its resource key. The buttons sit 95 apart, at 125, 220,
            // 315 and 410, and each change re-runs ShowRecurrence.
            foreach (RadioButton rb in new[] { rbOneTime, rbWeekly, rbMonthly, rbCustom })
            {
                Add(this, Localized(rb, rb.Name), x, 78, 95);
                rb.CheckedChanged += delegate { ShowRecurrence(); };
                x += 95;
            }
            foreach (Panel panel in new[] { pnlOneTime, pnlWeekly, pnlMonthly, pnlCustom })
            {
                // All four panels share one place; ShowRecurrence decides which one is seen.
                Add(this, panel, 12, 110, 496);
                panel.Height = 125;
            }

            Add(pnlOneTime, Localized(new Label(), "lblNoRecur"), 0, 5, 480);

            Add(pnlWeekly, Localized(new Label(), "lblrecurEvery"), 0, 5, 110);
            Add(pnlWeekly, nudWeeks, 113, 3, 60);
            Add(pnlWeekly, Localized(new Label(), "lblweek"), 180, 5, 200);
            string[] dayKeys = { "cbSunday", "cbMonday", "cbTuesday", "cbWednesday", "cbThursday", "cbFriday", "cbSaturday" };
            // Four boxes per row: day % 4 gives the column and day / 4 the row, so Friday (5)
            // lands at x 113 + 95 = 208 and y 35 + 28 = 63.
            for (int day = 0; day < 7; day++)
            {
                cbDays[day] = new CheckBox { Name = dayKeys[day] };
                Add(pnlWeekly, Localized(cbDays[day], dayKeys[day]), 113 + (day % 4) * 95, 35 + (day / 4) * 28, 95);
            }

            Add(pnlMonthly, Localized(new Label(), "lblrecurEvery"), 0, 5, 110);
            Add(pnlMonthly, nudMonths, 113, 3, 60);
            Add(pnlMonthly, Localized(new Label(), "lblmonth"), 180, 5, 200);
            Add(pnlMonthly, Localized(rbDay, "rbDay"), 113, 35, 80);
            Add(pnlMonthly, nudDay, 195, 35, 60);
            Add(pnlMonthly, Localized(rbLastDayMonth, "rbLastDayMonth"), 113, 65, 300);
            Add(pnlMonthly, Localized(rbSelectWeekDay, "rbSelectWeekDay"), 113, 95, 80);
            Add(pnlMonthly, cmbWeekNumber, 195, 95, 100);
            Add(pnlMonthly, cmbWeekDay, 300, 95, 120);
            // The order must match weekNumbers, since the selected index plus 1 becomes
            // MonthlyWeekNum.
            cmbWeekNumber.Items.AddRange(new object[] { utils.Localize("strfirst"), utils.Localize("strsecond"), utils.Localize("strthird"), utils.Localize("strfourth"), utils.Localize("strlast") });
            // The index is later used as the key into Weeks.weeknames, so the Values order has to
            // follow the keys 0, 1, 2 and onward.
            cmbWeekDay.Items.AddRange(Weeks.weeknames.Values.Select(utils.getLocalStrFromDay).ToArray<object>());

            Add(pnlCustom, Localized(new Label(), "lblrecurEvery"), 0, 5, 110);
            Add(pnlCustom, nudCustom, 113, 3, 60);
            Add(pnlCustom, cmbCustomUnit, 180, 3, 120);
            // Same order as customUnits, which ScheduleString indexes with the same SelectedIndex.
            cmbCustomUnit.Items.AddRange(customUnits.Select(utils.getLocalStrFromUnit).ToArray<object>());

            Add(this, Localized(btnOK, "btnOk"), 300, 245, 100);
            Add(this, Localized(btnCancel, "btnCancel"), 408, 245, 100);
            btnOK.Click += btnOK_Click;

            // Checking the saved pattern already fires ShowRecurrence; the explicit call keeps the
            // panels right even when no CheckedChanged fires.
            LoadSavedChoices();
            ShowRecurrence();
        }

        private static Control Localized(Control control, string key)
        {
            control.Text = utils.Localize(key);
            return control;
        }

        private static void Add(Control parent, Control control, int x, int y, int width)
        {
            control.Location = new Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
        }

        private void ShowRecurrence()
        {
            pnlOneTime.Visible = rbOneTime.Checked;
            pnlWeekly.Visible = rbWeekly.Checked;
            pnlMonthly.Visible = rbMonthly.Checked;
            pnlCustom.Visible = rbCustom.Checked;
        }

        /// <summary>The choices of the last OK, or now, once, as the defaults.</summary>
        private void LoadSavedChoices()
        {
            DateTime now = DateTime.Now;
            // An occurrencePattern of -1 means no OK has stored choices yet. Only the dates and
            // the time fall back to defaults on this test; the other values are read anyway and
            // clamped.
            bool saved = SaveSchedulingInfo.occurrencePattern != -1;
            dtStartDate.Value = saved ? SaveSchedulingInfo.startDateSelected : now.Date;
            dtStartTime.Value = saved ? SaveSchedulingInfo.timeSelected : now;
            dtEndDate.Value = saved ? SaveSchedulingInfo.endDateSelected : now.Date.AddDays(30);
            // Patterns 0 to 3 pick once, weekly, monthly or custom; -1 falls back to once.
            new[] { rbOneTime, rbWeekly, rbMonthly, rbCustom }[Math.Max(0, SaveSchedulingInfo.occurrencePattern)].Checked = true;
            // Math.Max lifts a stored 0 to the control's minimum of 1, since NumericUpDown.Value
            // throws outside its range.
            nudWeeks.Value = Math.Max(1, SaveSchedulingInfo.wRecur);
            foreach (int day in SaveSchedulingInfo.weekDays)
            {
                cbDays[day].Checked = true;
            }
            nudMonths.Value = Math.Max(1, SaveSchedulingInfo.mRecur);
            // A DayInMonth of -1 means last day, 0 a weekday of the month and a positive value a
            // day number; when neither radio here gets set, rbDay stays checked. For example, -1
            // checks rbLastDayMonth and leaves nudDay at 1.
            rbLastDayMonth.Checked = SaveSchedulingInfo.DayInMonth == -1;
            rbSelectWeekDay.Checked = saved && SaveSchedulingInfo.DayInMonth == 0;
            nudDay.Value = Math.Max(1, SaveSchedulingInfo.DayInMonth);
            // weekNo is 1-based and the combo 0-based: weekNo 3 selects index 2, and 0 selects the
            // first entry.
            cmbWeekNumber.SelectedIndex = Math.Max(0, SaveSchedulingInfo.weekNo - 1);
            cmbWeekDay.SelectedIndex = SaveSchedulingInfo.weekDay;
            nudCustom.Value = Math.Max(1, SaveSchedulingInfo.customValue);
            // The unit is not stored with the choices, so it starts at Hours.
            cmbCustomUnit.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The date comes from one picker and the time of day from another.
            DateTime start = dtStartDate.Value.Date + dtStartTime.Value.TimeOfDay;
            // The end takes the start's time of day, so the two differ by whole days: an end date
            // two days after the start date gives a span of exactly 2 days.
            DateTime end = dtEndDate.Value.Date + dtStartTime.Value.TimeOfDay;
            // An end on the start date is allowed. Only an earlier end date is refused, and then
            // the dialog stays open.
            if (end < start)
            {
                MessageBox.Show(this, utils.Localize("strEndBeforeStart"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A weekly schedule with no day checked gets the start's weekday, so WeekDays is never
            // empty for it.
            if (rbWeekly.Checked && !cbDays.Any(cb => cb.Checked))
            {
                cbDays[(int)start.DayOfWeek].Checked = true;
            }

            task.CollectionID = utils.CollectionId;
            // The format's T is copied as a literal, which gives local time with no offset.
            task.StartDateTime = start.ToString("yyyy-MM-ddTHH:mm:ss");
            task.EndDateTime = end.ToString("yyyy-MM-ddTHH:mm:ss");
            // 0 is once, 1 weekly, 2 monthly and 3 custom, the same order as the radio array in
            // LoadSavedChoices and the switch in ScheduleString.
            task.Occurance = rbOneTime.Checked ? 0 : rbWeekly.Checked ? 1 : rbMonthly.Checked ? 2 : 3;
            task.WeekDays = rbWeekly.Checked ? Enumerable.Range(0, 7).Where(day => cbDays[day].Checked).ToList() : new List<int>();
            task.WeeklyRecur = rbWeekly.Checked ? (int)nudWeeks.Value : 0;
            // The day number for the day option, -1 for the last day, and 0 for the weekday option
            // and for other patterns; MonthlyWeekNum then carries 1 to 5.
            task.MonthDate = !rbMonthly.Checked ? 0 : rbDay.Checked ? (int)nudDay.Value : rbLastDayMonth.Checked ? -1 : 0;
            task.MonthlyWeekNum = rbMonthly.Checked && rbSelectWeekDay.Checked ? cmbWeekNumber.SelectedIndex + 1 : 0;
            task.MonthlyWeekDay = rbMonthly.Checked && rbSelectWeekDay.Checked ? cmbWeekDay.SelectedIndex : 0;
            task.MonthlyRecur = rbMonthly.Checked ? (int)nudMonths.Value : 0;
            task.CustomHours = rbCustom.Checked && cmbCustomUnit.SelectedIndex == 0 ? (int)nudCustom.Value : 0;
            task.CustomDays = rbCustom.Checked && cmbCustomUnit.SelectedIndex == 1 ? (int)nudCustom.Value : 0;
            task.ScheduleDescription = utils.getScheduleDescFromStr(ScheduleString(start, end));

            // Stored after the task is filled. The weekly, monthly and custom counts are kept even
            // when another pattern was chosen, so the next opening shows them again.
            SaveSchedulingInfo.startDateSelected = dtStartDate.Value.Date;
            SaveSchedulingInfo.endDateSelected = dtEndDate.Value.Date;
            SaveSchedulingInfo.timeSelected = dtStartTime.Value;
            SaveSchedulingInfo.occurrencePattern = task.Occurance;
            SaveSchedulingInfo.weekDays.Clear();
            SaveSchedulingInfo.weekDays.AddRange(task.WeekDays);
            SaveSchedulingInfo.wRecur = (int)nudWeeks.Value;
            SaveSchedulingInfo.mRecur = (int)nudMonths.Value;
            SaveSchedulingInfo.DayInMonth = rbDay.Checked ? (int)nudDay.Value : rbLastDayMonth.Checked ? -1 : 0;
            SaveSchedulingInfo.weekNo = cmbWeekNumber.SelectedIndex + 1;
            SaveSchedulingInfo.weekDay = cmbWeekDay.SelectedIndex;
            SaveSchedulingInfo.customValue = (int)nudCustom.Value;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The "::" layout that utils.getScheduleDescFromStr reads: start date and time, how long
        /// the schedule lasts (its end), the recurrence and its details.
        /// </summary>
        private string ScheduleString(DateTime start, DateTime end)
        {
            // Picks the largest whole unit: a span of 3 days gives "3::Days", and an end on the
            // start date gives "0::Minutes".
            TimeSpan span = end - start;
            string duration = span.TotalDays >= 1 ? (int)span.TotalDays + "::Days" : span.TotalHours >= 1 ? (int)span.TotalHours + "::Hours" : (int)span.TotalMinutes + "::Minutes";
            // Month, day and hour have no leading zeros: 9:05 on day 7 of month 3 gives the year
            // followed by ":3:7::9:05:00".
            string str = start.ToString("yyyy:M:d::H:mm:ss") + "::" + duration;
            switch (task.Occurance)
            {
                case 0:
                    return str + "::none";
                case 1:
                    // Weekly adds the week count and the localized names of the chosen days,
                    // separated by spaces.
                    return str + "::weekly::" + task.WeeklyRecur + "::" + string.Join(" ", task.WeekDays.Select(day => utils.getLocalStrFromDay(Weeks.weeknames[day])));
                case 2:
                    str += "::monthly::" + task.MonthlyRecur;
                    if (task.MonthDate == -1)
                    {
                        return str + "::LastDay";
                    }
                    // A positive MonthDate gives "::Day::" and the day number. A MonthDate of 0
                    // gives "::The::", an ordinal from weekNumbers and the raw Weeks.weeknames
                    // entry, not the localized name that the weekly case uses; for example,
                    // MonthlyWeekNum 5 gives "Last".
                    return task.MonthDate > 0 ? str + "::Day::" + task.MonthDate : str + "::The::" + weekNumbers[task.MonthlyWeekNum - 1] + "::" + Weeks.weeknames[task.MonthlyWeekDay];
                default:
                    // Reads the controls directly and appends the English unit name.
                    return str + "::custom::" + nudCustom.Value + "::" + customUnits[cmbCustomUnit.SelectedIndex];
            }
        }
    }
}
