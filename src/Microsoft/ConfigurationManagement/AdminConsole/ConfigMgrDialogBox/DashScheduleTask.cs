/*
 * Shows a grid of scheduled tasks fetched from the site server and lets the user enable, disable,
 * delete or inspect each one. On load a worker thread starts two more threads, one that requests
 * the task list and one that checks the user's authorization. It joins both, then marshals UI
 * updates back through Invoke. The reply is a string array whose first entry is a status header
 * and whose later entries each describe one task; collection names are looked up for those entries
 * before the grid is filled, so row i uses collectionName[i - 1]. Cell clicks open a modal
 * ScheduleModifyMessage and exchange the task id and the outcome with it through static fields,
 * while a double-click copies a row into public fields and opens a ScheduleTaskDetails window that
 * is given this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashUI.Properties;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// A dialog built on SmsCustomDialog whose grid columns are addressed both by name and by index
    /// 0–7 in designer order, plus a hidden clmTaskNo column that is added at run time after them.
    /// </summary>
    public class DashScheduleTask : SmsCustomDialog
    {
        /// <summary>
        /// Worker thread started in DashScheduleTask_Load to run LoadScheduleTaskData; FormClosing
        /// aborts it if it is still running.
        /// </summary>
        private Thread t;
        /// <summary>
        /// Static flag set to true just before the delete dialog opens from the Delete column.
        /// </summary>
        public static bool delete;
        /// <summary>
        /// Static value set before the enable/disable dialog opens: 0 when the row was enabled and
        /// the request is to disable it, 1 when it was disabled.
        /// </summary>
        public static int enableDisable;
        /// <summary>
        /// colName through status hold the cell texts of one row, copied there by
        /// SendDatatoChildForm for the details window.
        /// </summary>
        public string colName;
        public string taskName;
        public string nextRun;
        public string desc;
        public string status;
        /// <summary>
        /// 1-based serial number of the row last copied by SendDatatoChildForm.
        /// </summary>
        public int shownSerialNo;
        /// <summary>
        /// Grid row count captured at the last copy.
        /// </summary>
        public int maxRows;
        /// <summary>
        /// Last message text for lblRes; written on a worker thread and then passed to ShowMsg
        /// through Invoke.
        /// </summary>
        string msg;
        /// <summary>
        /// The open details window, or null; a double-click closes any previous one first, so at
        /// most one is kept.
        /// </summary>
        public ScheduleTaskDetails taskDetails;
        /// <summary>
        /// The two threads started by LoadScheduleTaskData: index 0 fetches the tasks and index 1
        /// checks authorization.
        /// </summary>
        Thread[] threads = new Thread[2];
        /// <summary>
        /// Static results written by the threads in threads[0] and threads[1] and read only after
        /// both have been joined.
        /// </summary>
        static Tuple<int, int, string> responseDASHSchedule;
        static Tuple<int, int, string> responseCheckAuth;

        /// <summary>
        /// One name per task entry, in reply order; reply entry i (counting from 1) maps to index i
        /// - 1.
        /// </summary>
        private List<string> collectionName = new List<string>();
        /// <summary>
        /// Set back to true each time the form is activated; SendDatatoChildForm refreshes an open
        /// details window only while it is false.
        /// </summary>
        public bool firstTime = true;
        private SmsPageData _pageData;

        private IContainer components = null;
        private GroupBox gbPowerScheduleReport;
        private Button btnHelp;
        private Button btnClose;
        private DataGridView dgPSR;
        private PictureBox busyImage;
        private Label lblRes;
        private DataGridViewTextBoxColumn clmSlNo;
        private DataGridViewTextBoxColumn clmCollectionName;
        private DataGridViewTextBoxColumn clmTask;
        private DataGridViewTextBoxColumn clmDescription;
        private DataGridViewTextBoxColumn clmNextruntime;
        private DataGridViewTextBoxColumn clmStatus;
        private DataGridViewImageColumn clmEnable;
        private DataGridViewImageColumn clmDelete;

        public DashScheduleTask()
        {

            // InitializeComponent must run first, because getResourceStrings writes header text
            // into the columns it creates.
            InitializeComponent();

            utils.SetResourceManager();
            getResourceStrings();
            // With this set, touching a control from a thread other than its creator throws, which
            // is why every update from the worker threads goes through Invoke.
            CheckForIllegalCrossThreadCalls = true;
        }


        private void DashScheduleTask_Load(object sender, EventArgs e)
        {
            //Logging for Submit Window.
            utils.LogWindowStateMessage(Title, WindowStatus.Opened);

            // Busy state until the worker finishes: spinner shown, grid and message hidden, Close
            // disabled. HideImage, ControlsVisible and EnableClose undo this through Invoke.
            busyImage.Visible = true;
            lblRes.Visible = false;
            dgPSR.Visible = false;
            btnClose.Enabled = false;

            // Get data from W/MI
            t = new Thread(LoadScheduleTaskData);
            // The handler returns at once and the form stays responsive while the server request
            // runs on the worker.
            t.Start();
        }

        private void getResourceStrings()
        {
            this.Title = utils.Localize("Title_DASHScheduledTask");
            // Indices 0–7 follow the column order given to AddRange in InitializeComponent.
            dgPSR.Columns[0].HeaderText = utils.Localize("dgPSR_firstcolumn");
            dgPSR.Columns[1].HeaderText = utils.Localize("dgPSR_Secandcolumn");
            dgPSR.Columns[2].HeaderText = utils.Localize("dgPSR_ThiredColumn");
            dgPSR.Columns[3].HeaderText = utils.Localize("dgPSR_Fouthcolumn");
            dgPSR.Columns[4].HeaderText = utils.Localize("dgPSR_Fifthcolumn");
            dgPSR.Columns[5].HeaderText = utils.Localize("dgPSR_Sixthcolumn");
            dgPSR.Columns[6].HeaderText = utils.Localize("dgPSR_Sevenththcolumn");
            dgPSR.Columns[7].HeaderText = utils.Localize("dgPSR_Eithcolumn");
            btnHelp.Text = utils.Localize("btnhelp");
            btnClose.Text = utils.Localize("btnclose");
        }

        private void LoadScheduleTaskData()
        {
            try
            {
                // Check for user authorization.
                bool checkAuth = false;

                // Start both threads
                threads[0] = new Thread(() => { responseDASHSchedule = ScheduleTaskData(); });
                // checkAuth is captured by the lambda and passed by ref, so the value set inside
                // CheckAuthorization is visible here after Join.
                threads[1] = new Thread(() => { responseCheckAuth = CheckAuthorization(ref checkAuth); });

                threads[0].Start();
                threads[1].Start();

                // Both joins must complete before the static response fields are read; otherwise
                // they could still be null.
                threads[0].Join();
                threads[1].Join();


                // Item1 carries the request's connection error and Item2 err.ErrorCode from
                // ScheduleTaskData. The authorization restriction is applied only when the task
                // list came back without either, so an error message is never overwritten by the
                // restriction text.
                if (responseDASHSchedule.Item1 == 0 && responseDASHSchedule.Item2 == 0)
                {
                    // Update UI only if there is no error in ScheduleTaskData
                    // Restrict user if determined by CheckAuthorization
                    if (this.InvokeRequired)
                        this.gbPowerScheduleReport.Invoke(new UpdateUIwithBoolParameter(FillAuthorization), new object[] { checkAuth });
                }

                // End busy image display and close button after all operations are done.
                if (this.InvokeRequired)
                    this.gbPowerScheduleReport.Invoke(new UpdateUIWhenProcessingDone(EnableClose));

            }
            catch (Exception ex)
            {
                // Any exception in the load sequence is logged as two error entries, the message
                // and then the stack trace.
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        private Tuple<int, int, string> ScheduleTaskData()
        {
            int error = 0;
            AMPSError err = new AMPSError();
            string[] parms = { "GetScheduledTasks" };
            // error is filled by reference; non-zero means the request itself failed, which the
            // final else branch reports.
            string[] returnValue = utils.RequestOneOfSiteServerProvider(ref parms, ref error);
            // handle null value of returnvalue


            if (error == 0)
            {
                if (returnValue != null)
                {
                    if (returnValue.Length >= 1)
                    {
                        // The first entry is the status header; only when its ErrorCode is 0 are
                        // the remaining entries treated as tasks.
                        JsonParser.JsonSerializable<AMPSError>.Deserialize(ref err, returnValue[0]);
                        if (err.ErrorCode == 0)
                        {
                            GetCollectionName(returnValue);
                            // GetCollectionName must fill collectionName before FillScheduleTask
                            // runs, because each row reads collectionName[i - 1]. Running it here
                            // keeps the collection lookups on the worker thread, and only the grid
                            // fill is marshalled to the UI thread.
                            dgPSR.Invoke((MethodInvoker)(() => FillScheduleTask(returnValue)));
                        }
                        else if (InvokeRequired)
                        {
                            // Logs the failing user and site server to the console, then shows the
                            // localized failure text followed by the server's ErrorMessage.
                            string data = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> failed while getting DASH Schedule Task list for the site server <" + utils.SystemName + ">.";
                            utils.LogToConsole(EventSeverity.Error, data);
                            dgPSR.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                            this.msg = utils.Localize("DASH_ScheduledTaskFailed") + err.ErrorMessage;
                            dgPSR.Invoke(new UpdateUIWithStringParameter(this.ShowMsg), msg);
                        }
                    }
                }
                else
                {
                    // A null reply with no request error is shown as a plain failure, with no
                    // server message appended.
                    if (InvokeRequired)
                    {
                        dgPSR.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        this.msg = utils.Localize("DASH_ScheduledTaskFailed");
                        dgPSR.Invoke(new UpdateUIWithStringParameter(this.ShowMsg), this.msg);
                    }
                }
            }
            else
            {
                if (InvokeRequired)
                {
                    dgPSR.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                    // Request failure: the message joins the scheduled-task label and the
                    // connection error text.
                    this.msg = utils.Localize("DASH_ScheduledTask") + " " + utils.Localize("ConnectionFailError");
                    dgPSR.Invoke(new UpdateUIWithStringParameter(this.ShowMsg), msg);
                }
            }

            // Runs after every branch above, so Close is enabled once the fetch ends, whether it
            // failed or not.
            if (InvokeRequired)
            {
                dgPSR.Invoke(new UpdateUIWhenProcessingDone(EnableClose));
            }

            // Item1 is the provider error, Item2 the service error code and Item3 its message.
            return new Tuple<int, int, string>(error, err.ErrorCode, err.ErrorMessage);
        }

        private Tuple<int, int, string> CheckAuthorization(ref bool checkAuth)
        {
            // Item1 is whatever IsUserAuthorisedForDASHConfiguration returns; the Boolean result
            // travels separately through checkAuth, and Item2 is 0 and Item3 empty.
            return new Tuple<int, int, string>(RBACheck.IsUserAuthorisedForDASHConfiguration(ref checkAuth), 0, "");

        }

        private void FillAuthorization(bool checkAuth)
        {
            // Runs on the UI thread through Invoke; only a false checkAuth changes the form,
            // leaving the filled grid visible but disabled.
            if (!checkAuth)
            {
                // Invoke called from the UI thread runs RestrictUser directly.
                gbPowerScheduleReport.Invoke(new UpdateUIWhenProcessingDone(RestrictUser));
            }
        }

        private void RestrictUser()
        {
            lblRes.Text = utils.Localize("RestrictUserForDASHConfiguration");
            lblRes.ForeColor = Color.Red;
            lblRes.Visible = true;
            // A disabled grid receives no clicks, so no enable, disable or delete dialog can be
            // opened from it.
            dgPSR.Enabled = false;
            utils.LogMessage(MessageType.Error, lblRes.Text);
        }

        /// <summary>
        /// Shared by every error path and by the no-data case: red text in lblRes plus an error log
        /// entry.
        /// </summary>
        private void ShowMsg(string msg)
        {
            lblRes.Text = msg;
            lblRes.ForeColor = Color.Red;
            lblRes.Visible = true;
            utils.LogMessage(MessageType.Error, msg);
        }
        private void FillScheduleTask(string[] response)
        {
            // response[0] is the status header, so a length of 1 means no tasks came back and the
            // no-data message is shown instead.
            if (response.Length > 1)
            {
                // Hide taskno column.
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                // Added at run time after the eight designer columns, so it sits at index 8 and
                // keeps each row's TaskID for the dialogs without showing it.
                column.Name = "clmTaskNo";
                dgPSR.Columns.Add(column);
                dgPSR.Columns["clmTaskNo"].Visible = false;
                // i starts at 1 to skip the header, and the serial number is i: response[1]
                // becomes serial 1, response[2] serial 2, and so on.
                for (int i = 1; i < response.Length; i++)
                {
                    // Each entry is parsed again here; GetCollectionName parsed the same entries
                    // earlier in the same order, which keeps collectionName[i - 1] aligned with
                    // this row.
                    ScheduleTaskList scheduleTask = new ScheduleTaskList();
                    JsonParser.JsonSerializable<ScheduleTaskList>.Deserialize(ref scheduleTask, response[i]);

                    // Add the row.
                    int rowNum = dgPSR.Rows.Add();

                    // Fill sl.no column.
                    dgPSR.Rows[rowNum].Cells["clmSlNo"].Value = i;

                    //fill collection name column.
                    dgPSR.Rows[rowNum].Cells["clmCollectionName"].Value = collectionName[i - 1];

                    // Fill Task column.
                    if (scheduleTask.TaskName == "POWER")
                        dgPSR.Rows[rowNum].Cells["clmTask"].Value = "Power";
                    else if (scheduleTask.TaskName == "FWUPGRADE")
                        dgPSR.Rows[rowNum].Cells["clmTask"].Value = "Firmware Upgrade";
                    else if (scheduleTask.TaskName == "DISCOVERY")
                        dgPSR.Rows[rowNum].Cells["clmTask"].Value = "Discovery";

                    // Fill Description column.
                    dgPSR.Rows[rowNum].Cells["clmDescription"].Value = scheduleTask.ScheduleDescription;

                    // Fill NextRuntime column.
                    long unixDate = 0;
                    // Expired tasks (Status 2) and empty times show "-". Otherwise NextRunTime is
                    // seconds since the Unix epoch: for 3600, FromUnixTime gives one hour past the
                    // epoch, ToLocalTime treats that Unspecified value as UTC and shifts it to the
                    // local zone, and two minutes are then subtracted.
                    if (scheduleTask.NextRunTime != "" && scheduleTask.Status != 2)
                    {
                        unixDate = Convert.ToInt64(scheduleTask.NextRunTime);
                        DateTime date1970 = FromUnixTime(unixDate);
                        DateTime localRunTime = date1970.ToLocalTime().Subtract(new TimeSpan(0, 0, 2, 0));
                        // hh with tt gives a 12-hour clock with an AM/PM marker, and the invariant
                        // culture keeps that text the same on every machine.
                        dgPSR.Rows[rowNum].Cells["clmNextruntime"].Value = localRunTime.ToString("yyyy-MM-dd hh:mm tt", CultureInfo.InvariantCulture);
                    }
                    else
                        dgPSR.Rows[rowNum].Cells["clmNextruntime"].Value = "-";

                    // Fill Taskno column.
                    dgPSR.Rows[rowNum].Cells["clmTaskNo"].Value = scheduleTask.TaskID;

                    //fill status column.
                    if (scheduleTask.Status == 0)
                    {
                        // The status text set here is what later code compares against the same
                        // localized strings to choose the tooltip, the toggle direction and the
                        // expiry check, so these keys must stay in step.
                        dgPSR.Rows[rowNum].Cells["clmStatus"].Value = utils.Localize("DASHDesabled");
                        dgPSR.Rows[rowNum].Cells["clmEnable"].Value = Resources.disable;
                    }
                    else if (scheduleTask.Status == 1)
                    {
                        dgPSR.Rows[rowNum].Cells["clmStatus"].Value = utils.Localize("DASHEnabled");
                        dgPSR.Rows[rowNum].Cells["clmEnable"].Value = Resources.enable;
                    }
                    else if (scheduleTask.Status == 2)
                    {
                        dgPSR.Rows[rowNum].Cells["clmStatus"].Value = utils.Localize("DASHExpired");
                        // Expired rows get a read-only toggle cell and no next run time;
                        // EnableDisableTask also skips them by their status text.
                        dgPSR.Rows[rowNum].Cells["clmEnable"].ReadOnly = true;
                        dgPSR.Rows[rowNum].Cells["clmEnable"].Value = Resources.expired;

                    }
                    else if (scheduleTask.Status == 3)
                    {
                        // Status 3 shows literal, unlocalized text and sets no toggle image.
                        dgPSR.Rows[rowNum].Cells["clmStatus"].Value = "Deleted";
                        dgPSR.Rows[rowNum].Cells["clmEnable"].ReadOnly = true;
                    }
                }
                // The grid is made visible only on this path; the no-data branch leaves it hidden
                // and shows the message instead.
                dgPSR.Invoke(new UpdateUIWhenProcessingDone(ControlsVisible));
            }
            else
            {
               //ShowMsg with "no data"
               msg = utils.Localize("NoScheledTaskForOperation");
               dgPSR.Invoke(new UpdateUIWithStringParameter(this.ShowMsg), msg);
            }
            // Runs in both branches to remove the spinner.
            dgPSR.Invoke(new UpdateUIWhenProcessingDone(HideImage));
        }

        private void EnableClose()
        {
            btnClose.Enabled = true;
        }

        // get collection name by calling function utils.CollectionsName(text);
        private void GetCollectionName(string[] response)
        {
            // Same range as FillScheduleTask, with one lookup per task entry, appended in order.
            if (response.Length > 1)
            {
                for (int i = 1; i < response.Length; i++)
                {
                    ScheduleTaskList scheduleTask = new ScheduleTaskList();
                    JsonParser.JsonSerializable<ScheduleTaskList>.Deserialize(ref scheduleTask, response[i]);
                    // Looks up the name for the task's CollectionID here on the worker thread,
                    // before the grid is filled.
                    string collName = utils.CollectionsName(scheduleTask.CollectionID);
                    collectionName.Add(collName);
                }
            }
        }
        private DateTime FromUnixTime(long unixTime)
        {
            // Kind is Unspecified, so ToLocalTime in FillScheduleTask treats the result as UTC.
            // For example, 90 gives the epoch plus one minute thirty seconds.
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            return epoch.AddSeconds(unixTime);
        }

        private void ControlsVisible()
        {
            dgPSR.Visible = true;
        }

        private void HideImage()
        {
            busyImage.Visible = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgPSR_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //To handle garbage input during the cell click. When the cell index is -1(header row)
            if (e.RowIndex != -1 && e.ColumnIndex != -1 && dgPSR.Rows.Count > 0)
            {
                // Column 7 is the Delete image column; any other clicked cell goes to
                // EnableDisableTask, which acts only on column 6.
                if (dgPSR.CurrentCell == dgPSR.Rows[e.RowIndex].Cells[7])
                {
                    delete = true;
                    // The task id comes from the hidden clmTaskNo cell and is handed over through
                    // a static field before the modal dialog opens.
                    ScheduleModifyMessage.taskId = Convert.ToInt32(dgPSR.Rows[e.RowIndex].Cells["clmTaskNo"].Value);
                    Form messageBox = new ScheduleModifyMessage();
                    messageBox.Text = utils.Localize("DASHScheduledTaskNo") + dgPSR.Rows[e.RowIndex].Cells[0].Value?.ToString();
                    // ShowDialog blocks until the dialog closes, so ScheduleModifyMessage.deleted
                    // is read only after it has finished.
                    messageBox.ShowDialog();

                    if (ScheduleModifyMessage.deleted)
                    {
                        // On success the row is removed and the flag reset, so the next dialog
                        // starts from false. The loop then renumbers the serials: removing serial
                        // 2 of 1, 2, 3 leaves 1, 2.
                        dgPSR.Rows.RemoveAt(e.RowIndex);
                        dgPSR.Refresh();
                        dgPSR.Update();
                        ScheduleModifyMessage.deleted = false;
                        for (int i = 0; i < dgPSR.RowCount; i++)
                            dgPSR.Rows[i].Cells[0].Value = i + 1;
                    }
                }
                else
                    EnableDisableTask(e);
            }

        }

        private void dgPSR_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any open details window is closed before a new one is created.
            if (taskDetails != null)
            {
                taskDetails.Close();
                taskDetails = null;
            }

            if (e.RowIndex != -1 && e.ColumnIndex != -1 && taskDetails == null)
            {
                // The serial number, not the row index, is passed on; SendDatatoChildForm turns it
                // back into row serialNo - 1.
                shownSerialNo = Convert.ToInt32(dgPSR.Rows[e.RowIndex].Cells[0].Value);
                SendDatatoChildForm(shownSerialNo);

                // The details window receives this form and can read the public fields just
                // filled.
                taskDetails = new ScheduleTaskDetails(this);
                taskDetails.ShowInTaskbar = true;
                taskDetails.Show();
            }
        }

        public void SendDatatoChildForm(int serialNo)
        {
            // Serial numbers outside 1..RowCount are ignored and the fields keep their previous
            // values; with 4 rows, 5 changes nothing.
            if (serialNo >= 1 && serialNo <= dgPSR.RowCount)
            {
                maxRows = dgPSR.RowCount;
                shownSerialNo = Convert.ToInt32(dgPSR.Rows[serialNo - 1].Cells["clmSlNo"].Value);
                colName = dgPSR.Rows[serialNo - 1].Cells["clmCollectionName"].Value.ToString();
                taskName = dgPSR.Rows[serialNo - 1].Cells["clmTask"].Value.ToString();
                desc = dgPSR.Rows[serialNo - 1].Cells["clmDescription"].Value.ToString();
                nextRun = dgPSR.Rows[serialNo - 1].Cells["clmNextruntime"].Value.ToString();
                status = dgPSR.Rows[serialNo - 1].Cells["clmStatus"].Value.ToString();

                // While firstTime is false, the open details window is refreshed in place with the
                // new values; the Activated handler sets firstTime back to true.
                if (!firstTime)
                {
                    taskDetails.UpdateData(this);
                }
            }
        }

        private void DashScheduleTask_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Logging for Submit Window.
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_DASHScheduledTasks2);
        }

        //Set respective tooltip text for each cell.
        private void dgPSR_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // IsHandleCreated and RowCount keep formatting calls from indexing rows before the
            // grid is ready or while it is empty.
            if (this.IsHandleCreated && dgPSR.RowCount > 0)
            {
                // For text columns 0–5 the tooltip is the cell's own text; a null Value throws on
                // ToString, and the catch falls back to a localized column label.
                if (e.ColumnIndex == this.dgPSR.Columns[0].Index)
                {
                    DataGridViewCell cell = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    try
                    {
                        cell.ToolTipText = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }
                    catch
                    {
                        cell.ToolTipText = utils.Localize("DASHScheduledtaskSerialNo");
                    }
                }
                if (e.ColumnIndex == this.dgPSR.Columns[1].Index)
                {
                    DataGridViewCell cell = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    try
                    {
                        cell.ToolTipText = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }
                    catch
                    {
                        cell.ToolTipText = utils.Localize("DASHScheduledtaskCollectionName");
                    }
                }
                if (e.ColumnIndex == this.dgPSR.Columns[2].Index)
                {
                    DataGridViewCell cell = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    try
                    {
                        cell.ToolTipText = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }
                    catch
                    {
                        cell.ToolTipText = utils.Localize("DASHTask");
                    }
                }
                if (e.ColumnIndex == this.dgPSR.Columns[3].Index)
                {
                    DataGridViewCell cell = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    try
                    {
                        cell.ToolTipText = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }
                    catch
                    {
                        cell.ToolTipText = utils.Localize("DASHDescription");
                    }
                }
                if (e.ColumnIndex == this.dgPSR.Columns[4].Index)
                {
                    DataGridViewCell cell = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    try
                    {
                        cell.ToolTipText = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }
                    catch
                    {
                        cell.ToolTipText = utils.Localize("NextRuntime");
                    }
                }
                if (e.ColumnIndex == this.dgPSR.Columns[5].Index)
                {
                    DataGridViewCell cell = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    try
                    {
                        cell.ToolTipText = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    }
                    catch
                    {
                        cell.ToolTipText = utils.Localize("DASHStatus");
                    }
                }
                if (e.ColumnIndex == this.dgPSR.Columns[6].Index)
                {
                    DataGridViewCell cell = dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // Each read of a Resources image is a new instance, so the image shown is
                    // told by the row's status text.
                    string status = Convert.ToString(dgPSR.Rows[e.RowIndex].Cells["clmStatus"].Value);
                    // Status text with no match here, such as "Deleted", leaves the tooltip unset.
                    if (status == utils.Localize("DASHExpired"))
                        cell.ToolTipText = utils.Localize("DASHExpired");
                    else if (status == utils.Localize("DASHEnabled"))
                        cell.ToolTipText = utils.Localize("DASHEnabled");
                    else if (status == utils.Localize("DASHDesabled"))
                        cell.ToolTipText = utils.Localize("DASHDesabled");
                }
                if (e.ColumnIndex == this.dgPSR.Columns[7].Index)
                {
                    // The Delete column always shows the same localized hint.
                    dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = utils.Localize("DASHDelete");
                }
            }

        }

        //Enable Disable task. 
        private void dgPSR_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing at once makes a change to the current cell take effect without waiting
            // for the user to leave it.
            if (dgPSR.IsCurrentCellDirty)
                dgPSR.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
        }

        private void EnableDisableTask(DataGridViewCellEventArgs e)
        {
            // Acts only on column 6 and never on expired rows; cell 5 holds the status text, which
            // decides the direction of the change.
            if (dgPSR.RowCount > 0 && dgPSR.Rows[e.RowIndex].Cells[e.ColumnIndex] == dgPSR.Rows[e.RowIndex].Cells[6]
                && dgPSR.Rows[e.RowIndex].Cells[5].Value.ToString() != utils.Localize("DASHExpired"))
            {
                // The task id is handed to the dialog through a static field, as in the delete
                // path.
                ScheduleModifyMessage.taskId = Convert.ToInt32(dgPSR.Rows[e.RowIndex].Cells["clmTaskNo"].Value);
                if (dgPSR.Rows[e.RowIndex].Cells[5].Value.ToString() == utils.Localize("DASHEnabled"))
                {
                    // 0 requests a disable, because the task is currently enabled.
                    DashScheduleTask.enableDisable = 0;
                    Form messageBox = new ScheduleModifyMessage();
                    messageBox.Text = utils.Localize("DASHScheduledTaskNo") + dgPSR.Rows[e.RowIndex].Cells[0].Value?.ToString();
                    messageBox.ShowDialog();

                    // okCancel 0 means the user cancelled, so the edit is rolled back and nothing
                    // changes. Otherwise okCancel is reset for the next dialog and the row's
                    // status text and image are switched.
                    if (ScheduleModifyMessage.okCancel == 0)
                    {
                        dgPSR.CancelEdit();
                        return;
                    }
                    ScheduleModifyMessage.okCancel = 0;

                    dgPSR.Rows[e.RowIndex].Cells[5].Value = utils.Localize("DASHDesabled");
                    dgPSR.Rows[e.RowIndex].Cells["clmEnable"].Value = Resources.disable;
                }
                else if (dgPSR.Rows[e.RowIndex].Cells[5].Value.ToString() == utils.Localize("DASHDesabled"))
                {
                    // 1 requests an enable, because the task is currently disabled; the rest
                    // mirrors the branch above.
                    DashScheduleTask.enableDisable = 1;
                    Form messageBox = new ScheduleModifyMessage();
                    messageBox.Text = utils.Localize("DASHScheduledTaskNo") + dgPSR.Rows[e.RowIndex].Cells[0].Value?.ToString();
                    messageBox.ShowDialog();

                    if (ScheduleModifyMessage.okCancel == 0)
                    {
                        dgPSR.CancelEdit();
                        return;
                    }
                    ScheduleModifyMessage.okCancel = 0;

                    dgPSR.Rows[e.RowIndex].Cells[5].Value = utils.Localize("DASHEnabled");
                    dgPSR.Rows[e.RowIndex].Cells["clmEnable"].Value = Resources.enable;
                }
            }
        }

        private void DashScheduleTask_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any of the three threads still running is aborted, so no worker goes on calling
            // Invoke on a form that is closing.
            if (t != null || threads[0] != null || threads[1] != null)
            {
                if (t != null && t.IsAlive)
                    t.Abort();
                if (threads[0] != null && threads[0].IsAlive)
                    threads[0].Abort();
                if (threads[1] != null && threads[1].IsAlive)
                    threads[1].Abort();
            }

            // The details window is closed along with this form.
            if (taskDetails != null)
                taskDetails.Close();


        }

        private void DashScheduleTask_Activated(object sender, EventArgs e)
        {
            // Each activation resets firstTime, so SendDatatoChildForm does not call UpdateData
            // until firstTime is set to false again.
            firstTime = true;
        }

        [System.Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            // pageData is kept both on this form and in utils._pageData; the method returns true
            // whatever the base call returns.
            base.Initialize(assembly, formData, pageData);
            this._pageData = pageData;
            utils._pageData = pageData;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order passed to Columns.AddRange fixes the indices 0–7 that the
        /// handlers use, and every grid and form event is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DashScheduleTask));
            this.gbPowerScheduleReport = new GroupBox();
            this.busyImage = new PictureBox();
            this.dgPSR = new DataGridView();
            this.clmSlNo = new DataGridViewTextBoxColumn();
            this.clmCollectionName = new DataGridViewTextBoxColumn();
            this.clmTask = new DataGridViewTextBoxColumn();
            this.clmDescription = new DataGridViewTextBoxColumn();
            this.clmNextruntime = new DataGridViewTextBoxColumn();
            this.clmStatus = new DataGridViewTextBoxColumn();
            this.clmEnable = new DataGridViewImageColumn();
            this.clmDelete = new DataGridViewImageColumn();
            this.btnHelp = new Button();
            this.btnClose = new Button();
            this.lblRes = new Label();
            this.gbPowerScheduleReport.SuspendLayout();
            ((ISupportInitialize)(this.busyImage)).BeginInit();
            ((ISupportInitialize)(this.dgPSR)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPowerScheduleReport
            // 
            this.gbPowerScheduleReport.Controls.Add(this.busyImage);
            this.gbPowerScheduleReport.Controls.Add(this.dgPSR);
            this.gbPowerScheduleReport.Font = new Font("Microsoft Sans Serif", 10F);
            this.gbPowerScheduleReport.Location = new Point(18, 18);
            this.gbPowerScheduleReport.Margin = new Padding(4, 5, 4, 5);
            this.gbPowerScheduleReport.Name = "gbPowerScheduleReport";
            this.gbPowerScheduleReport.Padding = new Padding(4, 5, 4, 5);
            this.gbPowerScheduleReport.Size = new Size(1162, 678);
            this.gbPowerScheduleReport.TabIndex = 0;
            this.gbPowerScheduleReport.TabStop = false;
            // 
            // busyImage
            // 
            this.busyImage.Image = ((Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new Point(513, 223);
            this.busyImage.Margin = new Padding(4, 5, 4, 5);
            this.busyImage.Name = "busyImage";
            this.busyImage.Size = new Size(128, 128);
            this.busyImage.SizeMode = PictureBoxSizeMode.AutoSize;
            this.busyImage.TabIndex = 1;
            this.busyImage.TabStop = false;
            // 
            // dgPSR
            // 
            this.dgPSR.AllowUserToAddRows = false;
            this.dgPSR.AllowUserToDeleteRows = false;
            this.dgPSR.AllowUserToResizeRows = false;
            this.dgPSR.BackgroundColor = Color.FromArgb(231, 235, 247);
            this.dgPSR.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPSR.Columns.AddRange(new DataGridViewColumn[] {
                this.clmSlNo,
                this.clmCollectionName,
                this.clmTask,
                this.clmDescription,
                this.clmNextruntime,
                this.clmStatus,
                this.clmEnable,
                this.clmDelete});
            this.dgPSR.GridColor = Color.LightGray;
            this.dgPSR.Location = new Point(10, 20);
            this.dgPSR.Margin = new Padding(4, 5, 4, 5);
            this.dgPSR.Name = "dgPSR";
            this.dgPSR.RowHeadersVisible = false;
            this.dgPSR.RowTemplate.DividerHeight = 1;
            this.dgPSR.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgPSR.Size = new Size(1143, 649);
            this.dgPSR.TabIndex = 0;
            this.dgPSR.CellClick += new DataGridViewCellEventHandler(this.dgPSR_CellClick);
            this.dgPSR.CellDoubleClick += new DataGridViewCellEventHandler(this.dgPSR_CellDoubleClick);
            this.dgPSR.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgPSR_CellFormatting);
            this.dgPSR.CurrentCellDirtyStateChanged += new EventHandler(this.dgPSR_CurrentCellDirtyStateChanged);
            // 
            // clmSlNo
            // 
            this.clmSlNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmSlNo.HeaderText = "No";
            this.clmSlNo.MinimumWidth = 40;
            this.clmSlNo.Name = "clmSlNo";
            this.clmSlNo.ReadOnly = true;
            this.clmSlNo.Resizable = DataGridViewTriState.False;
            this.clmSlNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSlNo.Width = 43;
            // 
            // clmCollectionName
            // 
            this.clmCollectionName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmCollectionName.HeaderText = "Collection Name";
            this.clmCollectionName.MinimumWidth = 110;
            this.clmCollectionName.Name = "clmCollectionName";
            this.clmCollectionName.ReadOnly = true;
            this.clmCollectionName.Resizable = DataGridViewTriState.False;
            this.clmCollectionName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmCollectionName.Width = 145;
            // 
            // clmTask
            // 
            this.clmTask.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmTask.HeaderText = "Task";
            this.clmTask.MinimumWidth = 60;
            this.clmTask.Name = "clmTask";
            this.clmTask.ReadOnly = true;
            this.clmTask.Resizable = DataGridViewTriState.False;
            this.clmTask.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmTask.Width = 62;
            // 
            // clmDescription
            // 
            this.clmDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDescription.HeaderText = "Description";
            this.clmDescription.MinimumWidth = 200;
            this.clmDescription.Name = "clmDescription";
            this.clmDescription.ReadOnly = true;
            this.clmDescription.Resizable = DataGridViewTriState.False;
            this.clmDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmDescription.Width = 200;
            // 
            // clmNextruntime
            // 
            this.clmNextruntime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmNextruntime.HeaderText = "Next Runtime";
            this.clmNextruntime.MinimumWidth = 109;
            this.clmNextruntime.Name = "clmNextruntime";
            this.clmNextruntime.ReadOnly = true;
            this.clmNextruntime.Resizable = DataGridViewTriState.False;
            this.clmNextruntime.Width = 151;
            // 
            // clmStatus
            // 
            this.clmStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmStatus.HeaderText = "Status";
            this.clmStatus.MinimumWidth = 96;
            this.clmStatus.Name = "clmStatus";
            this.clmStatus.ReadOnly = true;
            this.clmStatus.Resizable = DataGridViewTriState.False;
            this.clmStatus.Width = 104;
            // 
            // clmEnable
            // 
            this.clmEnable.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmEnable.HeaderText = "Enable/ Disable";
            this.clmEnable.MinimumWidth = 78;
            this.clmEnable.Name = "clmEnable";
            this.clmEnable.Resizable = DataGridViewTriState.False;
            this.clmEnable.Width = 140;
            // 
            // clmDelete
            // 
            this.clmDelete.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDelete.HeaderText = "Delete";
            this.clmDelete.Image = Resources.delete;
            this.clmDelete.MinimumWidth = 65;
            this.clmDelete.Name = "clmDelete";
            this.clmDelete.Resizable = DataGridViewTriState.False;
            this.clmDelete.Width = 74;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new Point(18, 709);
            this.btnHelp.Margin = new Padding(4, 5, 4, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(112, 35);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(1068, 709);
            this.btnClose.Margin = new Padding(4, 5, 4, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(112, 35);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblRes
            // 
            this.lblRes.Font = new Font("Microsoft Sans Serif", 10F);
            this.lblRes.Location = new Point(76, 615);
            this.lblRes.Margin = new Padding(4, 0, 4, 0);
            this.lblRes.Name = "lblRes";
            this.lblRes.Size = new Size(1050, 35);
            this.lblRes.TabIndex = 4;
            this.lblRes.Text = "Result";
            this.lblRes.TextAlign = ContentAlignment.TopCenter;
            // 
            // DashScheduleTask
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(231, 235, 247);
            this.ClientSize = new Size(1198, 757);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblRes);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.gbPowerScheduleReport);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "DashScheduleTask";
            this.ShowInTaskbar = true;
            this.Text = "DASH Scheduled Tasks";
            this.Title = "DASH Scheduled Tasks";
            this.Activated += new EventHandler(this.DashScheduleTask_Activated);
            this.FormClosing += new FormClosingEventHandler(this.DashScheduleTask_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.DashScheduleTask_FormClosed);
            this.Load += new EventHandler(this.DashScheduleTask_Load);
            this.gbPowerScheduleReport.ResumeLayout(false);
            this.gbPowerScheduleReport.PerformLayout();
            ((ISupportInitialize)(this.busyImage)).EndInit();
            ((ISupportInitialize)(this.dgPSR)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
