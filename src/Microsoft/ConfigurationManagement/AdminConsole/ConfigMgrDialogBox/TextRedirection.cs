/*
 * Runs a dialog that lists a device's text redirection services, lets the user pick one and opens
 * a terminal session to it by starting an external program. On load, a worker thread starts two
 * more threads: one asks the provider for the device's redirection entries and, through Invoke,
 * fills TREnumerate and binds the protocol combo box; the other checks the user's rights. After
 * both are joined, the response codes decide which error or ready state to show, and Connect is
 * enabled only when the rights check passes and entries exist. Connect runs on another worker
 * thread that may first stop a running session, then requests connection details for the chosen
 * instance, builds a quoted command line and closes the form once the process starts. Worker
 * threads change controls only through Control.Invoke, and closing the form aborts any of these
 * threads that are still alive.
 */
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public partial class TextRedirection : SmsCustomDialog
    {
        /// <summary>
        /// Redirection entries from the enumerate response, in response order; it is also the combo
        /// box's DataSource, so a combo SelectedIndex indexes straight into this list.
        /// </summary>
        private List<TextRedirectionEnumerate> TREnumerate = new List<TextRedirectionEnumerate>();
        /// <summary>
        /// Slot 0 runs the redirection query and slot 1 runs the rights check; FormClosing aborts
        /// either one if it is still alive.
        /// </summary>
        Thread[] threads = new Thread[2];
        /// <summary>
        /// Holds the load worker first and is later replaced by the connect worker, so FormClosing
        /// can abort only the latest of the two.
        /// </summary>
        Thread t = null;
        TextRedirectionEnumerate RedirectEnumerate;
        /// <summary>
        /// Result of QueryTextRedirection: the request code (-1 or -2 mark a failed or empty
        /// request), the error code from the response header, and its message.
        /// </summary>
        Tuple<int, int, string> responseTextRedirection;
        Tuple<int, int, string> responseAuthorization;
        /// <summary>
        /// Written by RunningSession on the UI thread and read by the connect worker after its
        /// blocking Invoke returns; it decides whether a running session is replaced.
        /// </summary>
        DialogResult result;
        private SmsPageData _pageData;
        public delegate void ShowTRStatus(string message);
        public delegate uint UpdateInstance();

        public TextRedirection()
        {
            // Runs before getResourceStrings, whose Localize calls fill every caption below.
            utils.SetResourceManager();
            // With this set, WinForms throws when a control is touched from a thread other than
            // the one that created it, which is why the worker methods send every control update
            // through Invoke.
            Control.CheckForIllegalCrossThreadCalls = true;
            InitializeComponent();
            this.Focus();
            // Must follow InitializeComponent, because it overwrites the designer captions of
            // controls that exist only after that call.
            getResourceStrings();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_TextRedirection);
        }

        private void getResourceStrings()
        {
            Title = utils.Localize("Title_TextRedirection");
            grpboxTxtRedirection.Text = utils.Localize("grpboxTxtRedirection");
            btnHelp.Text = utils.Localize("btnhelp");
            lblSysName.Text = utils.Localize("lblSysName");
            lblSelectProtocolTextRedirection.Text = utils.Localize("lblSelectProtocolTextRedirection");
            lblDescription.Text = utils.Localize("DASHDescription");
            lblPort.Text = utils.Localize("lblPort");
            lblStatus.Text = utils.Localize("DASHStatus");
            btnConnect.Text = utils.Localize("btnConnect");
            btnCancel.Text = utils.Localize("btnclose");
        }

        private void TextRedirection_Load(object sender, EventArgs e)
        {
            try
            {
                // The caption becomes the localized group box title followed by the device name in
                // single quotes.
                this.Text = utils.Localize("grpboxTxtRedirection") + " '" + utils.SystemName + "' ";
                //Log into audit log
                utils.LogWindowStateMessage(Title, WindowStatus.Opened);
                //Disable the buttons while process is running
                grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                // The busy image keeps its designer visibility, so it stays shown during the query
                // while both buttons stay disabled until the worker re-enables Close.
                btnCancel.Enabled = false;
            
                //hide the labels before query results. This is set to visible in UpdateUI
                lblSysName.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));


                // The query runs off the UI thread; its results come back through Invoke calls
                // that block this worker until the UI thread has applied them.
                t = new Thread(TextRedirectionTasks);
                t.Start();

            }
            catch (Exception ex)
            {
                // Only failures while setting up the dialog and starting the worker reach here;
                // failures inside the worker are caught in TextRedirectionTasks.
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Used both before the query and on every failure path, so that only the error or status
        /// label stays visible; it also hides both message labels, and the caller shows one
        /// afterwards.
        /// </summary>
        private void makeControlsInvisible()
        {
            lblError.Visible = false;
            lblStatusInfo.Visible = false;
            lblSysName.Visible = false;
            lblSelectProtocolTextRedirection.Visible = false;
            lblStatus.Visible = false;
            lblPort.Visible = false;
            lblDescription.Visible = false;
            txtSysName.Visible = false;
            cmbSlctProtocol.Visible = false;
            lblTextDesc.Visible = false;
            lblTextPort.Visible = false;
            lblTextStatus.Visible = false;
        }

        /// <summary>
        /// Leaves lblError and lblStatusInfo untouched, so a message shown earlier stays as it is.
        /// </summary>
        private void makeControlsVisible()
        {
            lblSysName.Visible = true;
            lblSelectProtocolTextRedirection.Visible = true;
            lblStatus.Visible = true;
            lblPort.Visible = true;
            lblDescription.Visible = true;
            txtSysName.Visible = true;
            cmbSlctProtocol.Visible = true;
            lblTextDesc.Visible = true;
            lblTextPort.Visible = true;
            lblTextStatus.Visible = true;
        }

        private void TextRedirection_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any of the three worker threads may still be waiting on the provider or on a blocked
            // Invoke when the user closes the dialog, so each live one is aborted here.
            if (t != null || threads[0] != null || threads[1] != null)
            {
                if (threads[0] != null && threads[0].IsAlive)
                {
                    threads[0].Abort();
                }
                if (threads[1] != null && threads[1].IsAlive)
                {
                    threads[1].Abort();
                }
                if (t != null && t.IsAlive)
                {
                    t.Abort();
                }
            }
        }

        private void TextRedirectionTasks()
        {
            try
            {
                // The rights thread writes this flag through the ref parameter of
                // QueryAuthorization; the Join calls make sure it is set before this method reads
                // it.
                bool checkAuth = false;

                threads[0] = new Thread(() =>
                {
                    responseTextRedirection = QueryTextRedirection();
                });

                    threads[1] = new Thread(() =>
                {
                    responseAuthorization = QueryAuthorization(ref checkAuth);
                });

                // Both requests run at the same time; the redirection query also fills the list
                // and the combo box through Invoke while the rights check runs.
                threads[0].Start();
                threads[1].Start();

                // Both joins must finish before the tuple fields are read, because the tuple
                // fields are assigned only at the end of each thread.
                threads[0].Join();
                threads[1].Join();

                // A request code of -1 means the provider request failed, so the
                // connection-failure message is shown and the buttons stay disabled.
                if (responseTextRedirection.Item1 == -1)
                {
                    if (this.InvokeRequired)
                    {
                        // [DASH] 17.09 - Fix for RBAC user unable to see, start or stop text redirection
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                        grpboxTxtRedirection.Invoke(new ShowTRStatus(ShowError), utils.Localize("Title_TextRedirection") + " " + utils.Localize("ConnectionFailError"));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                    }
                }
                else if (responseTextRedirection.Item1 == -2)
                {      // Textredirection response null
                    if (this.InvokeRequired)
                    {
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                    }
                }
                else if (responseTextRedirection.Item2 != 0)
                { 
                    if (this.InvokeRequired)
                    {
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                        utils.LogMessage(MessageType.Error, utils.Localize("StrTRFailed") + " " + responseTextRedirection.Item3);
                        grpboxTxtRedirection.Invoke(new ShowTRStatus(ShowError), utils.Localize("StrTRFailed") + " " + responseTextRedirection.Item3);
                        grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                    }
                }
                else if (responseTextRedirection.Item2 == 0)
                {
                    if (this.InvokeRequired)
                    {
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsVisible));
                        grpboxTxtRedirection.Invoke(new UpdateUIwithBoolParameter(FillAuthorization), checkAuth);
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                    }
                }
            }
            catch (Exception ex)
            {
                // The nested try keeps a failure while updating controls, such as a form that is
                // already disposed, from escaping the worker thread.
                try
                {
                    if (this.InvokeRequired)
                    {
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                    }
                    utils.LogMessage(MessageType.Error, ex.Message);
                    utils.LogMessage(MessageType.Error, ex.StackTrace);
                }
                catch (Exception ex1)
                {
                    utils.LogMessage(MessageType.Error, ex1.Message);
                    utils.LogMessage(MessageType.Error, ex1.StackTrace);
                }
            }
            // Close is re-enabled on every path that reaches here, including after a caught
            // exception, so the user can always leave the dialog.
            if (this.InvokeRequired)
            {
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
            }
        }

        /// <summary>
        /// A false flag from the rights check disables Connect and protocol selection and shows the
        /// restriction message; a true flag enables Connect when services were listed. Connect is
        /// enabled only here, once the rights are known.
        /// </summary>
        private void FillAuthorization(bool queryAuth)
        {
            // This call is made only after both threads are joined, so TREnumerate is already
            // filled and its count reflects the query.
            if (!queryAuth)
            {
                // [DASH] 17.09 - Fix for Security scopes of a user being not respected by Text Redirection Operation
                btnConnect.Enabled = false;
                cmbSlctProtocol.Enabled = false;
                lblStatusInfo.Text = utils.Localize("RestrictUser");
                lblStatusInfo.ForeColor = Color.Red;
                lblStatusInfo.Visible = true;
                lblError.Visible = false;
                utils.LogMessage(MessageType.Error, lblStatusInfo.Text);
            }
            else if (TREnumerate.Count > 0)
            {
                // With rights granted but no entries, Connect stays disabled, because
                // FillTextRedirectionDetails has already shown the not-found status.
                btnConnect.Enabled = true;
            }
        }

        private Tuple<int, int, string> QueryTextRedirection()
        {
            // It stays 0 unless RequestProvider changes it through its ref parameter, or it is set
            // to -2 below for a null response.
            int resCode = 0;
            string[] request = new string[2];
            // The request is a pair: the command name at index 0 and the JSON-serialized request
            // object at index 1; instance 0 is sent for this enumerate command.
            request[0] = "TextREnumerate-System";
            TextRedirectionRequest TextRedirectionObject = new TextRedirectionRequest();
            TextRedirectionObject.ResourceID = utils.ResourceID;
            TextRedirectionObject.RedirectionInstance = 0;
            //Using Json Serializer
            JsonParser.JsonSerializable<TextRedirectionRequest>.Serialize(TextRedirectionObject, ref request[1]);

            string[] response = utils.RequestProvider(ref request, ref resCode);
            AMPSError error = new AMPSError();
            // When the request failed, error keeps its freshly constructed values, and those go
            // into the returned tuple.
            if (resCode != -1)
            {
                if (response != null)
                {
                    if (response.Length >= 1)
                    {
                        // Element 0 of every response is the status header; the redirection
                        // entries follow from index 1.
                        JsonParser.JsonSerializable<AMPSError>.Deserialize(ref error, response[0]);

                        if (error.ErrorCode == 0)
                        {
                            // This method runs on threads[0], so the list and the combo box are
                            // filled on the UI thread; Invoke blocks until each call finishes, so
                            // the binding is done before the Join in TextRedirectionTasks returns.
                            if (this.InvokeRequired)
                            {
                                grpboxTxtRedirection.Invoke(new UpdateUIWithStringArrayParameter(InitializeTextRedirection), new object[] { response });
                                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(FillTextRedirectionDetails));
                            }
                        }
                    }
                }
                else
                {
                    resCode = -2;   // Textredirection response null
                }

            }
            return Tuple.Create(resCode, error.ErrorCode, error.ErrorMessage);
        }

        private Tuple<int, int, string> QueryAuthorization(ref bool checkAuth)
        {
            // Only the first tuple item carries the check's return value; the decision itself
            // comes back through checkAuth.
            int ret = RBACheck.IsUserAuthorisedForOOB(ref checkAuth);
            return Tuple.Create(ret, 0, "");
        }

        private void ResNullError()
        {
            // Also called on the UI thread after a null connect response, with the same message.
            lblStatusInfo.Text = utils.Localize("StrTROperationFailed");
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            HideImage();
            utils.LogMessage(MessageType.Error, lblStatusInfo.Text);
        }

        private void InitializeTextRedirection(string[] response)
        {
            RedirectEnumerate = new TextRedirectionEnumerate();
            // Starts at 1 to skip the status header at response[0]. The list is never cleared, so
            // a second call would append after the earlier entries.
            for (int i = 1; i < response.Length; i++)
            {
                JsonParser.JsonSerializable<TextRedirectionEnumerate>.Deserialize(ref RedirectEnumerate, response[i]);
                TREnumerate.Add(RedirectEnumerate);
            }
        }

        private void FillTextRedirectionDetails()
        {
            // An empty list hides every control, disables both buttons and the combo box, and
            // shows the not-found status, so no Connect can be attempted.
            if (TREnumerate.Count == 0)
            {
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                string message = utils.Localize("strTextinstancenotfound");
                grpboxTxtRedirection.Invoke(new ShowTRStatus(ShowStatus), message);
                return;
            }

            if (TREnumerate.Count > 0)
            {
                // Binding the list selects the first entry and raises SelectedIndexChanged, which
                // fills the description, port and status labels.
                cmbSlctProtocol.DataSource = TREnumerate;
                cmbSlctProtocol.DisplayMember = "RedirectionProtocol";

                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));

                txtSysName.Text = utils.SystemName;

                // FindStringExact ignores case, so an entry reported as "ssh" in any case is found
                // by the "SSH" search; without such an entry the first item stays selected.
                for (int i = 0; i < TREnumerate.Count; i++)
                {
                    // Select SSH if present
                    if (TREnumerate[i].RedirectionProtocol.ToLower() == "ssh")
                    {
                        cmbSlctProtocol.SelectedIndex = cmbSlctProtocol.FindStringExact("SSH");
                        break;
                    }
                }
            }
        }

        private void DisableCombo()
        {
            cmbSlctProtocol.Enabled = false;
        }

        private void SetError()
        {
            grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsVisible));
            grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
            grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
            cmbSlctProtocol.Enabled = false;
        }

        private void cmbSlctProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binding can raise this event before the list has items; the guard keeps
            // SelectedIndex from indexing into an empty list.
            if (cmbSlctProtocol.Items.Count > 0)
            {
                string desc = TREnumerate[cmbSlctProtocol.SelectedIndex].RedirectionSAPName;
                // For example, "Serial over LAN" becomes "Serial over LAN.", while "Serial over
                // LAN." is shown unchanged; only the first case is trimmed.
                if(desc.EndsWith(".")) // If the string already ends with fullstop then do not append "." to the description
                {
                    lblTextDesc.Text = desc;
                }
                else
                {
                lblTextDesc.Text = desc.Trim() + ".";
                }
                lblTextPort.Text = TREnumerate[cmbSlctProtocol.SelectedIndex].RedirectionPort.ToString();
                lblTextStatus.Text = TREnumerate[cmbSlctProtocol.SelectedIndex].RedirectionStatus.ToString();
                // Status code 2 marks a session that is already running; the same code is checked
                // by IsTextRedirectionInProgress.
                if (TREnumerate[cmbSlctProtocol.SelectedIndex].RedirectionStatusCode == 2)
                {
                    string message = utils.Localize("strtextredirectionprogress");
                    grpboxTxtRedirection.Invoke(new ShowTRStatus(ShowStatus), message);
                }
            }
        }

        /// <summary>
        /// Scans every entry, not only the selected one, so a running session on any protocol
        /// counts.
        /// </summary>
        private bool IsTextRedirectionInProgress()
        {
            bool running = false;

            for (int i = 0; i < TREnumerate.Count; i++)
            {
                if (TREnumerate[i].RedirectionStatusCode == 2)
                {
                    running = true;
                    break;
                }
            }

            return running;
        }

        /// <summary>
        /// The busy image is shown here on the UI thread; the worker hides it again when it
        /// finishes or fails.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                busyImage.Visible = true;
                t = new Thread(TextRedirectionConnect);
                t.Start();

            }

            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        /// <summary>
        /// Quotes one value for a Windows command line. Each run of backslashes before a double
        /// quote is doubled and the quote is escaped, so a\"b becomes a\\\"b; a trailing backslash
        /// run is also doubled, so C:\dir\ becomes C:\dir\\. The result is wrapped in double
        /// quotes. A null value gives "".
        /// </summary>
        private static string QuoteArgument(object value)
        {
            string text = Convert.ToString(value) ?? string.Empty;
            text = Regex.Replace(text, "(\\\\*)\"", "$1$1\\\"");
            text = Regex.Replace(text, "(\\\\+)$", "$1$1");
            return "\"" + text + "\"";
        }

        /// <summary>
        /// Runs on the connect worker thread, so every control change goes through Invoke; Close is
        /// re-enabled on each exit path except the one that closes the form.
        /// </summary>
        private void TextRedirectionConnect()
        {
            grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
            grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
            bool isRunning;
            uint instanceNo;
            string[] respond;
            TextRedirectionConnect TRConnect;


            if (IsTextRedirectionInProgress())
            {
                string message = utils.Localize("strtextredirectionprogress");
                grpboxTxtRedirection.Invoke(new ShowTRStatus(ShowStatus), message);
            }

            // Set to OK first so that, when no session is running, the Cancel check below is
            // skipped and the connect goes ahead.
            isRunning = IsTextRedirectionInProgress();
            result = DialogResult.OK;
            if (isRunning)
            {
                // The OK/Cancel box runs on the UI thread and Invoke blocks until the user
                // answers, so result holds the answer on the next line.
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(RunningSession));
            }

            // Cancel puts the dialog back into its ready state with Connect and Close enabled, and
            // nothing is sent.
            if (result == DialogResult.Cancel)
            {
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(EnableConnect));
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
                // The following control will be made visible again after HideImaged method is called from RunningSession.
                lblSysName.Invoke(new UpdateUIWhenProcessingDone(makeControlsVisible));
                return;
            }
            if (isRunning)
            {
                //Send TextRedirectionDisable command to AMPS
                string[] disableResponse = sendTextRedirectionCommand("TextRDisable-System", utils.ResourceID, 0);
                if (disableResponse != null)
                {
                    AMPSError disableError = new AMPSError();
                    JsonParser.JsonSerializable<AMPSError>.Deserialize(ref disableError, disableResponse[0]);
                    if (disableError.ErrorCode != 0)
                    {
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                        grpboxTxtRedirection.Invoke(new ShowTRStatus(ShowStatus), disableError.ErrorMessage);
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
                        return;
                    }
                }
            }

            //Send TextRedirectionConnect command to AMPS
            instanceNo = Convert.ToUInt32(grpboxTxtRedirection.Invoke(new UpdateInstance(GetInstanceNo)));
            respond = sendTextRedirectionCommand("TextRConnect-System", utils.ResourceID, instanceNo);
            TRConnect = new TextRedirectionConnect();
            if (respond != null)
            {
                AMPSError error = new AMPSError();
                JsonParser.JsonSerializable<AMPSError>.Deserialize(ref error, respond[0]);
                // A success must also carry the connection details at index 1; a header-only
                // success is handled like an error.
                if (error.ErrorCode == 0 && respond.Length > 1)
                {
                    JsonParser.JsonSerializable<TextRedirectionConnect>.Deserialize(ref TRConnect, respond[1]);

                    string PlinkExecutable;
                    string PlinkArgs = string.Empty;
                    string PlinkLogArgs = null;
                    string protocol = TRConnect.RedirectionProtocol.ToLower();
                    // The protocol is compared in lower case. SSH passes the port, the user and
                    // the password only when a user name is present; Telnet passes only the port
                    // and the host; any other protocol leaves the argument string empty.
                    if (protocol.Equals("ssh"))
                    {
                        if (TRConnect.RedirectionUser.Length > 0)
                        {
                            PlinkArgs = $"-{protocol} -P {QuoteArgument(TRConnect.RedirectionPort)} -l {QuoteArgument(TRConnect.RedirectionUser)} -pw {QuoteArgument(TRConnect.RedirectionPassword)} {QuoteArgument(TRConnect.Hostname)}";
                            // The logged copy replaces the password with asterisks. For the other
                            // command forms this stays null and the real arguments, which hold no
                            // password, are logged instead.
                            PlinkLogArgs = $"-{protocol} -P {QuoteArgument(TRConnect.RedirectionPort)} -l {QuoteArgument(TRConnect.RedirectionUser)} -pw \"********\" {QuoteArgument(TRConnect.Hostname)}";
                        }
                        else
                        {
                            PlinkArgs = $"-{protocol} -P {QuoteArgument(TRConnect.RedirectionPort)} {QuoteArgument(TRConnect.Hostname)}";
                        }
                    }
                    else if (protocol.Equals("telnet"))
                    {
                        PlinkArgs = $"-{protocol} -P {QuoteArgument(TRConnect.RedirectionPort)} {QuoteArgument(TRConnect.Hostname)}";
                    }

                    utils.LogMessage(MessageType.Info, "Lauching Putty with command: " + (PlinkLogArgs ?? PlinkArgs));

                    PlinkExecutable = DashUI.Globals.GetPuttyPath();

                    Process plinkProcess = new Process();
                    bool putty_status = false;
                    try
                    {
                        // Only a failure to start the process is caught below; once the process
                        // has started, the dialog logs the session and closes without waiting for
                        // it.
                        Process.Start(PlinkExecutable, PlinkArgs).EnableRaisingEvents = true;

                        putty_status = true;
                    }
                    catch (Exception ex)
                    {
                        // The console event names the current Windows user and the device, in the
                        // same format as the success message below.
                        string simpleMessage = "User <" + Environment.UserDomainName + "\\"
                    + Environment.UserName + "> initiated text redirection session failed on the device <"
                    + utils.SystemName + ">.";
                        utils.LogToConsole(EventSeverity.Error, simpleMessage);
                        grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        lblSysName.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                        grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(EnableCancel));

                        string message = utils.Localize("strSSHorTelnetNotAvailable");
                        utils.LogMessage(MessageType.Error, message);
                        utils.LogMessage(MessageType.Error, ex.Message);
                        utils.LogMessage(MessageType.Error, ex.StackTrace);

                        // Although it is invoked through lblStatusInfo, ShowError fills and shows
                        // lblError.
                        lblStatusInfo.Invoke(new ShowTRStatus(ShowError), message);
                    }

                    if (putty_status)
                    {
                        string simpleMessage = "User <" + Environment.UserDomainName + "\\"
                    + Environment.UserName + "> initiated text redirection session on the device <" + utils.SystemName + ">.";
                        utils.LogToConsole(EventSeverity.Info, simpleMessage);
                        // The form is closed on the UI thread; FormClosing then finds this thread
                        // still alive and aborts it.
                        this.Invoke(new UpdateUIWhenProcessingDone(CloseForm));
                    }
                }
                else
                {
                    // A connect error from the response header hides the controls, disables the
                    // combo box and shows the returned message; only Close is enabled again.
                    grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                    grpboxTxtRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                    grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                    grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                    grpboxTxtRedirection.Invoke(new ShowTRStatus(ShowStatus), error.ErrorMessage);
                    grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
                    return;
                }
            }
            else
            {
                // A null connect response rebinds the existing list and shows the failure; only
                // Close is enabled again.
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(FillTextRedirectionDetails));
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                grpboxTxtRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
            }
        }

        private void CloseForm()
        {
            this.Close();
        }

        /// <summary>
        /// Builds the same two-element request as QueryTextRedirection, with the given command
        /// name, resource ID and instance number; callers handle a null reply.
        /// </summary>
        private string[] sendTextRedirectionCommand(string textRedirectionCommand, UInt32 resourceID, UInt32 instanceNo)
        {
            string[] request = new string[2];
            request[0] = textRedirectionCommand;
            TextRedirectionRequest TextRedirectionObject = new TextRedirectionRequest();
            TextRedirectionObject.ResourceID = resourceID;
            TextRedirectionObject.RedirectionInstance = instanceNo;
            JsonParser.JsonSerializable<TextRedirectionRequest>.Serialize(TextRedirectionObject, ref request[1]);

            return utils.RequestProvider(request);
        }

        private void HideImage()
        {
            busyImage.Visible = false;
        }

        private void DisableButtons()
        {
            btnConnect.Enabled = false;
            btnCancel.Enabled = false;
        }
        private void EnableCancel()
        {
            btnCancel.Enabled = true;
        }
        private void EnableConnect()
        {
            btnConnect.Enabled = true;
        }
        /// <summary>
        /// Valid only on the UI thread and with a selection, since SelectedIndex indexes
        /// TREnumerate directly.
        /// </summary>
        private UInt32 GetInstanceNo()
        {
            return TREnumerate[cmbSlctProtocol.SelectedIndex].RedirectionInstance;
        }
        /// <summary>
        /// Shows the message in the large centered error label and logs it as an error.
        /// </summary>
        private void ShowError(string message)
        {
            lblError.Text = message;
            lblError.ForeColor = Color.Red;
            lblError.Visible = true;
            utils.LogMessage(MessageType.Error, message);
        }
        /// <summary>
        /// Moves the status label to 90 pixels right of the group box's left edge, which is 108
        /// with the designer location of 18, and logs the message as an error.
        /// </summary>
        private void ShowStatus(string message)
        {
            lblStatusInfo.Text = message;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Left = grpboxTxtRedirection.Location.X + 90;
            lblStatusInfo.Visible = true;
            utils.LogMessage(MessageType.Error, message);
        }

        private void TextRedirection_FormClosed(object sender, FormClosedEventArgs e)
        {
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        private void cmbSlctProtocol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press as handled discards typed characters, so typing cannot
            // change the protocol selection.
            e.Handled = true;
        }

        private void RunningSession()
        {
            string message = utils.Localize("RunningSession");
            // Must run on the UI thread with the form as owner; the chosen button is kept in
            // result for the connect worker.
            result = MessageBox.Show(this, message, utils.Localize("Title_TextRedirection"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        [Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            base.Initialize(assembly, formData, pageData);
            // The page data is stored both in this form and in the shared utils field, so code
            // that reads either one sees the same value.
            _pageData = pageData;
            utils._pageData = pageData;
            return true;
        }
    }
}
