/*
 * Shows the record log of one device in a read-only grid. Load starts a worker thread that checks
 * the user's OOB authorization, sends the RecordLogForsystem command with utils.ResourceID and
 * hands the outcome to the UI thread through Invoke: either one row per returned entry, or a red
 * message in place of the grid. A double-click copies the row into the public fields and opens a
 * StatusMessageDetails given this form, and later SendDataToChildForm calls move to other rows and
 * push them into that dialog. Closing aborts a running load and closes the details dialog.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// The record log of one device: lists its log records; a double-click opens the record in
    /// StatusMessageDetails, whose Previous and Next walk through the rows by SendDataToChildForm.
    /// </summary>
    public class RecordLog : SmsCustomDialog
    {
        /// <summary>
        /// Values of the selected row, filled by SendDataToChildForm; the details dialog is handed
        /// this form and can read them.
        /// </summary>
        public string logID;
        public string time;
        public string severity;
        public string logName;
        public string desc;
        /// <summary>
        /// Zero-based index of the selected row and the grid's row count, so a caller can tell
        /// whether a previous or next row exists.
        /// </summary>
        public int rowNo;
        public int maxRowCount;
        /// <summary>
        /// While true, SendDataToChildForm only copies a row into the fields and does not push it
        /// into smd; each double-click sets it back to true.
        /// </summary>
        public bool firstTime = true;
        public StatusMessageDetails smd;

        /// <summary>
        /// Kept so that FormClosing can abort a load that is still running.
        /// </summary>
        private Thread t;
        private SmsPageData _pageData;
        private readonly DataGridView dgRecordLog = new DataGridView
        {
            Name = "dgRecordLog",
            Location = new Point(12, 12),
            Size = new Size(760, 380),
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            ReadOnly = true,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            BackgroundColor = Color.FromArgb(231, 235, 247),
        };
        private readonly Label lblRes = new Label { Name = "lblRes", Location = new Point(12, 180), Size = new Size(760, 40), TextAlign = ContentAlignment.TopCenter, ForeColor = Color.Red, Visible = false };
        private readonly Button btnClose = new Button { Name = "btnClose", Location = new Point(672, 402), Size = new Size(100, 27), Enabled = false };

        public RecordLog()
        {
            utils.SetResourceManager();
            // This static setting makes any control touched from the worker thread throw, which is
            // why LoadRecordLog reaches controls only through Invoke.
            CheckForIllegalCrossThreadCalls = true;
            Title = utils.Localize("Title_Record_Log");
            ClientSize = new Size(784, 441);
            // SendDataToChildForm reads cells by these column names, and FillRecordLog adds values
            // in this column order, so both must change together.
            dgRecordLog.Columns.Add("clmLogID", utils.Localize("LogIdRecordLog"));
            dgRecordLog.Columns.Add("clmLogName", utils.Localize("LogNameRecordLog"));
            dgRecordLog.Columns.Add("clmSeverity", utils.Localize("SeverityRecordLog"));
            dgRecordLog.Columns.Add("clmTime", utils.Localize("TimeRecordLog"));
            dgRecordLog.Columns.Add("clmDescription", utils.Localize("MessageDescriptionRecordLog"));
            dgRecordLog.CellDoubleClick += dgRecordLog_CellDoubleClick;
            btnClose.Text = utils.Localize("btnclose");
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lblRes, dgRecordLog, btnClose });
            Load += RecordLog_Load;
            FormClosing += RecordLog_FormClosing;
        }

        private void RecordLog_Load(object sender, EventArgs e)
        {
            Text = utils.Localize("StrRecordLogForDevice") + " '" + utils.SystemName + "'";
            utils.LogWindowStateMessage(Title, WindowStatus.Opened);
            t = new Thread(LoadRecordLog);
            t.Start();
        }

        private void LoadRecordLog()
        {
            try
            {
                // A -1 result means the check itself failed and is reported as a connection
                // failure; otherwise isAuthorized tells whether the user may see the log.
                bool isAuthorized = false;
                if (RBACheck.IsUserAuthorisedForOOB(ref isAuthorized) == -1)
                {
                    dgRecordLog.Invoke(new UpdateUIWithStringParameter(ShowMessage), utils.Localize("StrRecordLogOperationFailed") + " " + utils.Localize("ConnectionFailError"));
                }
                else if (!isAuthorized)
                {
                    dgRecordLog.Invoke(new UpdateUIWithStringParameter(ShowMessage), utils.Localize("RestrictUser"));
                }
                else
                {
                    // Slot 0 holds the command; Serialize writes the JSON body into slot 1 through
                    // the ref.
                    string[] request = new string[2] { Commands.RecordLogForsystem, null };
                    JsonParser.JsonSerializable<ResourceIDRequest>.Serialize(new ResourceIDRequest { ResourceID = utils.ResourceID }, ref request[1]);
                    string[] response = utils.RequestProvider(request);
                    if (response == null)
                    {
                        dgRecordLog.Invoke(new UpdateUIWithStringParameter(ShowMessage), utils.Localize("StrRecordLogOperationFailed"));
                    }
                    else if (!utils.IsQueryExecutedSuccessfully(response))
                    {
                        AMPSError error = new AMPSError();
                        JsonParser.JsonSerializable<AMPSError>.Deserialize(ref error, response[0]);
                        dgRecordLog.Invoke(new UpdateUIWithStringParameter(ShowMessage), utils.Localize("StrGettingRecordLogFailed") + " " + error.ErrorMessage);
                    }
                    else
                    {
                        // The reply is wrapped in an object array so that Invoke passes it as one
                        // string[] argument instead of spreading its strings as separate
                        // arguments.
                        dgRecordLog.Invoke(new UpdateUIWithStringArrayParameter(FillRecordLog), new object[] { response });
                    }
                }
                // Runs after every branch above, so Close becomes usable once a message or the
                // rows are shown.
                btnClose.Invoke(new UpdateUIWhenProcessingDone(() => btnClose.Enabled = true));
            }
            catch (Exception ex)
            {
                // An abort from FormClosing also lands here and is logged; the runtime raises it
                // again when the catch ends.
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Item 0 is the status, so each later item becomes one
        /// RecordLogEntry row: a reply of 3 strings gives 2 rows and a maxRowCount of 2.
        /// </summary>
        private void FillRecordLog(string[] response)
        {
            for (int i = 1; i < response.Length; i++)
            {
                RecordLogEntry entry = new RecordLogEntry();
                JsonParser.JsonSerializable<RecordLogEntry>.Deserialize(ref entry, response[i]);
                dgRecordLog.Rows.Add(entry.LogID, entry.LogName, entry.Severity, entry.Time, entry.MessageDescription);
            }
            maxRowCount = dgRecordLog.RowCount;
        }

        private void ShowMessage(string message)
        {
            // Each message is also logged as an error, including the not-authorized one.
            dgRecordLog.Visible = false;
            lblRes.Text = message;
            lblRes.Visible = true;
            utils.LogMessage(MessageType.Error, message);
        }

        private void dgRecordLog_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // Only one details dialog is open at a time: the old one is closed before the new one
            // is built.
            if (smd != null)
            {
                smd.Close();
                smd = null;
            }
            firstTime = true;
            SendDataToChildForm(e.RowIndex);
            smd = new StatusMessageDetails(this);
            smd.Show();
        }

        /// <summary>
        /// Takes the values of the zero-based row; the open details dialog shows them unless this
        /// is its first showing.
        /// </summary>
        public void SendDataToChildForm(int row)
        {
            // Out-of-range rows are ignored, so stepping past either end leaves the fields as they
            // are: with 5 rows, row 5 or row -1 returns at once.
            if (row < 0 || row >= dgRecordLog.RowCount)
            {
                return;
            }
            DataGridViewCellCollection cells = dgRecordLog.Rows[row].Cells;
            rowNo = row;
            maxRowCount = dgRecordLog.RowCount;
            // Convert.ToString turns an empty (null) cell into an empty string.
            logID = Convert.ToString(cells["clmLogID"].Value);
            logName = Convert.ToString(cells["clmLogName"].Value);
            severity = Convert.ToString(cells["clmSeverity"].Value);
            time = Convert.ToString(cells["clmTime"].Value);
            desc = Convert.ToString(cells["clmDescription"].Value);
            if (!firstTime && smd != null)
            {
                smd.UpdateData(this);
            }
        }

        private void RecordLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (t != null && t.IsAlive)
            {
                t.Abort();
            }
            if (smd != null)
            {
                smd.Close();
            }
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        [Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            base.Initialize(assembly, formData, pageData);
            // pageData is also put in utils._pageData, a static field that every utils caller
            // shares.
            _pageData = pageData;
            utils._pageData = pageData;
            return true;
        }
    }
}
