/*
 * Shows a dialog that lists a managed device's disks and lets the user request a disk wipe on the
 * selected disk. On load the form disables its buttons, hides the detail controls and starts a
 * worker thread. That thread checks out-of-band rights and sends "Enumerate-DiskWipe". Element 0
 * of the response is an error record and the remaining elements are disk records; these are parsed
 * into DiskInfoEnumerate on the UI thread and then displayed. Picking a disk in the combo box
 * refreshes the labels from that list by index, and Start runs a second worker that sends
 * "WipeDisk" for that disk. Every UI change made from a worker goes through Invoke on the group
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public class DiskWipe : SmsCustomDialog
    {
        // Delegate definition
        public delegate void ShowTRStatus(string message);
        /// <summary>
        /// Holds the most recently started worker: first the enumeration thread from Load, then the
        /// wipe thread from Start. FormClosing aborts it if it is still alive.
        /// </summary>
        private Thread t;
        /// <summary>
        /// Holds one entry per disk record, in response order starting at resp[1]. Entry i matches
        /// combo item i because FillDiskInfoDetails adds names in list order, and both
        /// SelectedIndexChanged and DoDiskWipe index this list with SelectedIndex.
        /// </summary>
        private List<DiskInfo> DiskInfoEnumerate = new List<DiskInfo>();

        /// <summary>
        /// The uint return type lets DoDiskWipe read a DiskInstance on the UI thread through Invoke
        /// and unbox the object result back to uint.
        /// </summary>
        public delegate uint UpdateInstance();

        /// <summary>
        /// Set by Initialize and also handed to utils._pageData.
        /// </summary>
        SmsPageData _pageData;

        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;

        private GroupBox grpboxDiskWipe;
        private ComboBox cmbDiskProfiles;
        private Label lblDiskWipeSupportValue;
        private Label lblDiskSerialNumValue;
        private Label lblDiskModelNumValue;
        private Label lblDiskWipeSupported;
        private Label lblDiskSerialNum;
        private Label lblDiskModelNum;
        private Label lblDiskType;
        private Label lblDiskName;
        private Button btnHelp;
        private Button btnCancel;
        private Button btnConnect;
        private PictureBox busyImage;
        private PictureBox pictureBox1;

        private GroupBox grpboxOnStartClick;
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// A single status line shared by every error, warning and success message, so whichever
        /// method writes it last decides what the user sees.
        /// </summary>
        private Label lblStatusInfo;
        private Label lblDiskWipeStateValue;
        private Label lblDiskWipeState;
        private Label lblSelectProtocol;
        private Label lblDiskTypeValue;
        private Label lblDescription;
        private Label lblProtocol;
        private Label lblStatus;
        private Label lblDiskSupported;
        private Label label4;
        private Label lblTextDesc;
        private Label lblTextProtocol;
        private Label lblTextStatus;
        private Label label5;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before getResourceStrings sets
        /// their text, and SetResourceManager must run before any Localize call. Setting
        /// CheckForIllegalCrossThreadCalls makes control access from a worker thread throw, which
        /// is why the workers route every UI change through Invoke.
        /// </summary>
        public DiskWipe()
        {
            InitializeComponent();
            utils.SetResourceManager();
            CheckForIllegalCrossThreadCalls = true;
            Focus();
            getResourceStrings();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {            
            utils.ShowHelpTopic(HelpIdDefines.HID_DiskWipe);
        }

        /// <summary>
        /// Overwrites the designer's English defaults with localized strings. lblStatusInfo and the
        /// value labels are not set here; they are filled at run time.
        /// </summary>
        private void getResourceStrings()
        {
            this.grpboxDiskWipe.Text = utils.Localize("grpDiskWipe");
            this.btnHelp.Text = utils.Localize("btnhelp");
            this.lblDiskName.Text = utils.Localize("lblDiskName");
            this.lblDiskType.Text = utils.Localize("lblDiskType");
            this.lblDiskModelNum.Text = utils.Localize("lblDiskModel");
            this.lblDiskSerialNum.Text = utils.Localize("lblDiskSerial");
            this.lblDiskWipeSupported.Text = utils.Localize("lblDiskSupported");
            this.lblDiskWipeState.Text = utils.Localize("lblDiskWipeStatus");
            this.grpboxOnStartClick.Text = utils.Localize("grpboxOnStartClick");
            this.label1.Text = utils.Localize("info1DiskWipe");
            this.label2.Text = utils.Localize("info2DiskWipe");
            this.label3.Text = utils.Localize("info3DiskWipe");
            this.btnConnect.Text = utils.Localize("btnstart");
            this.btnCancel.Text = utils.Localize("btnclose");
        }

        /// <summary>
        /// Runs on the UI thread. Invoke from that thread runs the delegate directly, so Start and
        /// Close are disabled and the details are hidden before the worker starts. The busy image
        /// keeps its designer default of visible until a worker path hides it. Close stays disabled
        /// until a worker path enables it. Exceptions here are only logged.
        /// </summary>
        private void DiskWipe_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = utils.Localize("DiskWipeTitle") + " '" + utils.SystemName + "'";
                utils.LogWindowStateMessage(Title, WindowStatus.Opened);
                grpboxDiskWipe.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                lblDiskName.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                t = new Thread(EnumerateDiskWipe);
                t.Start();
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which aborts a worker that is still running.
            Close();
        }

        /// <summary>
        /// Also hides lblStatusInfo, which makeControlsVisible does not show again; only the status
        /// methods make it visible.
        /// </summary>
        private void makeControlsInvisible()
        {
            lblStatusInfo.Visible = false;
            lblDiskName.Visible = false;
            lblDiskType.Visible = false;
            lblDiskWipeSupported.Visible = false;
            lblDiskSerialNum.Visible = false;
            lblDiskModelNum.Visible = false;
            cmbDiskProfiles.Visible = false;
            lblDiskModelNumValue.Visible = false;
            lblDiskSerialNumValue.Visible = false;
            lblDiskWipeSupportValue.Visible = false;
            grpboxOnStartClick.Visible = false;
            lblDiskWipeState.Visible = false;
            lblDiskWipeStateValue.Visible = false;
            lblDiskTypeValue.Visible = false;
        }

        /// <summary>
        /// Leaves lblStatusInfo out, so any status message already set keeps its current
        /// visibility.
        /// </summary>
        private void makeControlsVisible()
        {
            lblDiskName.Visible = true;
            lblDiskType.Visible = true;
            lblDiskWipeSupported.Visible = true;
            lblDiskSerialNum.Visible = true;
            lblDiskModelNum.Visible = true;
            cmbDiskProfiles.Visible = true;
            lblDiskModelNumValue.Visible = true;
            lblDiskSerialNumValue.Visible = true;
            lblDiskWipeSupportValue.Visible = true;
            grpboxOnStartClick.Visible = true;
            lblDiskWipeState.Visible = true;
            lblDiskWipeStateValue.Visible = true;
            lblDiskTypeValue.Visible = true;
        }

        /// <summary>
        /// Handles FormClosing. Aborting the live worker keeps it from calling Invoke on a form
        /// that is being torn down.
        /// </summary>
        private void DiskInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (t != null && t.IsAlive)
                t.Abort();
        }

        /// <summary>
        /// Shown when the user lacks out-of-band rights. The detail controls stay hidden, and only
        /// Close is enabled.
        /// </summary>
        private void RestrictedUser()
        {
            lblStatusInfo.Visible = true;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Text = utils.Localize("RestrictUserForDASHConfiguration");
            HideBusyImage();
            EnableCancel();
        }

        /// <summary>
        /// Used for both provider errors and connection failures. It also hides the busy image and
        /// enables Close, so callers do not need to.
        /// </summary>
        private void UpdateFailStatus(string msg)
        {
            lblStatusInfo.Text = msg;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            HideBusyImage();
            EnableCancel();
            utils.LogMessage(MessageType.Error, lblStatusInfo.Text);
        }

        /// <summary>
        /// Runs on a worker thread. It checks rights, sends "Enumerate-DiskWipe" for the current
        /// resource, then fills the disk list on the UI thread. Every failure path reports on the
        /// form and enables Close.
        /// </summary>
        private void EnumerateDiskWipe()
        {
            bool IsOOBRequest = false;
            // A return of -1 means the rights check failed. IsOOBRequest is set through the ref
            // parameter and decides between a real request and the restricted-user message.
            int instance = RBACheck.IsUserAuthorisedForOOB(ref IsOOBRequest);

            if (instance == -1)
            {
                // Logged to the console at Info severity with the current user's domain, user name
                // and the target system name.
                string msg = "User <" + Environment.UserDomainName + "\\" + Environment.UserName +
                                                    "> initiated Discover task failed on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Info, msg);
                // This method runs on a worker, so InvokeRequired is true and this branch is the
                // one that executes.
                if (InvokeRequired)
                {
                    grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), utils.Localize("unownDevice") + " " + utils.Localize("ConnectionFailError"));
                }
                return;
            }

            if (!IsOOBRequest)
            {
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(RestrictedUser));
                return;
            }

            // Receives the error record parsed from resp[0].
            AMPSError AMPSErrorObj = new AMPSError();

            try
            {
                // Element 0 carries the command name and element 1 the JSON request body, which
                // Serialize writes through the ref parameter.
                string[] reqparams = new string[2];
                reqparams[0] = "Enumerate-DiskWipe";
                utils.LogMessage(MessageType.Info, "Sending Command:" + reqparams[0]);

                DiscoveryRequest DiscoveryReq = new DiscoveryRequest
                {
                    ResourceID = utils.ResourceID
                };

                JsonParser.JsonSerializable<DiscoveryRequest>.Serialize(DiscoveryReq, ref reqparams[1]);

                // Both the request array and instance go by ref. The instance value from the
                // rights check is passed in, and -1 coming back is handled next.
                string[] resp = utils.RequestProvider(ref reqparams, ref instance);

                // RequestProvider can set instance to -1 through the ref parameter. That is
                // treated as a connection failure.
                if (instance == -1)
                {
                    grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), utils.Localize("unownDevice") + " " + utils.Localize("ConnectionFailError"));
                    return;
                }

                // A null response hides the busy image and shows the failure text. Unlike
                // UpdateFailStatus, ResNullError leaves the button states unchanged.
                if (resp == null)
                {
                    if (InvokeRequired)
                    {
                        grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));
                        grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                    }
                    return;
                }
                // An empty response array is shown as a failed enumeration.
                if (resp.Length < 1)
                {
                    grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), utils.Localize("strDiskInfoFailed"));
                    return;
                }

                // resp[0] is always the error record; disk records begin at index 1.
                JsonParser.JsonSerializable<AMPSError>.Deserialize(ref AMPSErrorObj, resp[0]);

                // A non-zero ErrorCode shows the provider's own message text and skips disk
                // parsing entirely.
                if (AMPSErrorObj.ErrorCode != 0)
                {
                    grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), AMPSErrorObj.ErrorMessage);
                    grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
                    return;
                }

                // InitializeDiskInfo must run before FillDiskInfoDetails, because the latter reads
                // the list the former builds.
                if (InvokeRequired)
                {
                    // The string[] is wrapped in an object[] because Invoke takes params object[].
                    // Passed directly, the array would be taken as the argument list and each
                    // string would become a separate argument.
                    grpboxDiskWipe.Invoke(new UpdateUIWithStringArrayParameter(InitializeDiskInfo), new object[] { resp });
                    grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(FillDiskInfoDetails));
                }

            }
            catch (Exception genExp)
            {
                utils.LogMessage(MessageType.Error, genExp.Message);
                utils.LogMessage(MessageType.Error, genExp.StackTrace);
                // Invoke can itself throw while the form is closing, so this inner catch keeps
                // that exception from escaping the worker thread.
                try
                {
                    grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), utils.Localize("strDiskInfoFailed"));
                }
                catch (Exception uiExp)
                {
                    utils.LogMessage(MessageType.Error, uiExp.Message);
                }
            }
        }

        /// <summary>
        /// Matches UpdateFailStatus but uses fixed text and does not enable Close.
        /// </summary>
        private void ResNullError()
        {
            lblStatusInfo.Text = utils.Localize("strDiskInfoFailed");
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            HideBusyImage();
            utils.LogMessage(MessageType.Error, lblStatusInfo.Text);
        }

        /// <summary>
        /// Runs on the UI thread and starts at index 1 to skip the error record. For example, a
        /// three-element response adds two entries. Each record is deserialized into Diskinfo and
        /// appended.
        /// </summary>
        private void InitializeDiskInfo(string[] response)
        {
            DiskInfo Diskinfo = new DiskInfo();
            for (int i = 1; i < response.Length; i++)
            {
                JsonParser.JsonSerializable<DiskInfo>.Deserialize(ref Diskinfo, response[i]);
                DiskInfoEnumerate.Add(Diskinfo);
            }
        }

        /// <summary>
        /// Runs on the UI thread, so these Invoke calls execute immediately. With no disks, it
        /// hides the details, disables both Start and Close, hides the busy image, disables the
        /// combo box and shows the no-disk message.
        /// </summary>
        private void FillDiskInfoDetails()
        {
            if (DiskInfoEnumerate.Count == 0)
            {
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                grpboxDiskWipe.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                grpboxDiskWipe.Invoke(new ShowTRStatus(ShowStatus), utils.Localize("NoDiskInfo"));
                return;
            }

            if (DiskInfoEnumerate.Count > 0)
            {
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));

                try
                {
                    // Selecting each item as it is added fires SelectedIndexChanged every time.
                    // After the loop the last disk is selected, so its values and its Start state
                    // are what remain; with two disks, the selection ends at index 1.
                    for (int i = 0; i < DiskInfoEnumerate.Count; i++)
                    {
                        this.cmbDiskProfiles.Items.Add(DiskInfoEnumerate[i].DiskName);
                        this.cmbDiskProfiles.SelectedItem = DiskInfoEnumerate[i].DiskName;
                        this.lblDiskTypeValue.Text = DiskInfoEnumerate[i].DiskTypeName;
                        this.lblDiskModelNumValue.Text = DiskInfoEnumerate[i].DiskModelNumber;
                        this.lblDiskSerialNumValue.Text = DiskInfoEnumerate[i].DiskSerialNumber;
                        this.lblDiskWipeSupportValue.Text = DiskInfoEnumerate[i].DiskWipeSupported;
                        this.lblDiskWipeStateValue.Text = DiskInfoEnumerate[i].DiskWipeState;
                        // Start is enabled only when support is "Yes" and state is "No", compared
                        // case-insensitively. Support of "Unknown" or "No" shows a not-supported
                        // message, and state "Yes" shows an already-enabled message. Any other
                        // combination leaves Start as it was.
                        if (DiskInfoEnumerate[i].DiskWipeSupported.Equals("Yes", StringComparison.OrdinalIgnoreCase) &&
                            DiskInfoEnumerate[i].DiskWipeState.Equals("No", StringComparison.OrdinalIgnoreCase))
                        {
                            grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(EnableConnect));
                        }
                        else if (DiskInfoEnumerate[i].DiskWipeSupported.Equals("Unknown", StringComparison.OrdinalIgnoreCase) || DiskInfoEnumerate[i].DiskWipeSupported.Equals("No", StringComparison.OrdinalIgnoreCase))
                        {
                            // Called directly rather than through Invoke because this method
                            // already runs on the UI thread.
                            ShowStatus(utils.Localize("RDW_NotSupported"));
                            grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(DisableConnect));
                        }
                        else if (DiskInfoEnumerate[i].DiskWipeState.Equals("Yes", StringComparison.OrdinalIgnoreCase))
                        {
                            ShowStatus(utils.Localize("RDW_AlreadyEnabled"));
                            grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(DisableConnect));
                        }
                    }
                }
                catch (Exception exGen)
                {
                    utils.LogMessage(MessageType.Error, exGen.Message);
                    utils.LogMessage(MessageType.Error, exGen.StackTrace);
                }
                // Runs even when the loop threw, because the catch only logs. The details are
                // therefore shown and Close enabled on this path in either case.
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(makeControlsVisible));
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
            }
        }

        private void DisableCombo()
        {
            cmbDiskProfiles.Enabled = false;
        }

        /// <summary>
        /// Also fires while FillDiskInfoDetails adds items. The Count guard skips the empty case,
        /// and SelectedIndex indexes DiskInfoEnumerate directly. It uses the same decision table as
        /// FillDiskInfoDetails, except that the enabling branch also hides any earlier status
        /// message.
        /// </summary>
        private void cmbDiskProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDiskProfiles.Items.Count > 0)
            {
                this.lblDiskTypeValue.Text = DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskTypeName;
                this.lblDiskModelNumValue.Text = DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskModelNumber;
                this.lblDiskSerialNumValue.Text = DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskSerialNumber;
                this.lblDiskWipeSupportValue.Text = DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskWipeSupported;
                this.lblDiskWipeStateValue.Text = DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskWipeState;

                if (DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskWipeSupported.Equals("Yes", StringComparison.OrdinalIgnoreCase) &&
                            DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskWipeState.Equals("No", StringComparison.OrdinalIgnoreCase))
                {
                    lblStatusInfo.Visible = false;
                    grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(EnableConnect));
                }
                else if (DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskWipeSupported.Equals("Unknown", StringComparison.OrdinalIgnoreCase) ||
                            DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskWipeSupported.Equals("No", StringComparison.OrdinalIgnoreCase))
                {
                    ShowStatus(utils.Localize("RDW_NotSupported"));
                    grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(DisableConnect));
                }
                else if (DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskWipeState.Equals("Yes", StringComparison.OrdinalIgnoreCase))
                {
                    ShowStatus(utils.Localize("RDW_AlreadyEnabled"));
                    grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(DisableConnect));
                }
            }
        }
        /// <summary>
        /// Start is only enabled by the "supported and not yet enabled" branch, so this handler
        /// runs only for a disk that passed that check at selection time.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // The busy image is shown and Start disabled before the thread starts, so a second
                // click cannot send a second wipe request. DoDiskWipe hides the image on every path.
                busyImage.Visible = true;
                btnConnect.Enabled = false;
                t = new Thread(DoDiskWipe);
                t.Start();
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on a worker thread started by Start, which has already disabled Start.
        /// </summary>
        private void DoDiskWipe()
        {
            if (InvokeRequired)
            {
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(DisableConnect));
            }

            bool IsOOBRequest = false;
            // Rights are checked again before the wipe, independently of the check made during
            // enumeration.
            int instance = RBACheck.IsUserAuthorisedForOOB(ref IsOOBRequest);

            if (instance == -1)
            {
                string msg = "User <" + Environment.UserDomainName + "\\" + Environment.UserName +
                                                    "> initiated Discover task failed on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Info, msg);
                if (InvokeRequired)
                {
                    grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), utils.Localize("unownDevice") + " " + utils.Localize("ConnectionFailError"));
                }
            }
            else if (IsOOBRequest)
            {
                AMPSError AMPSErrorObj = new AMPSError();

                try
                {
                    string[] reqparams = new string[2];
                    // The DiskInstance value in the request is read from the list on the UI
                    // thread, because the combo box cannot be touched from this worker.
                    reqparams[0] = "WipeDisk";
                    utils.LogMessage(MessageType.Info, "Sending Command:" + reqparams[0]);

                    // DiskInstance is the disk selected in the combo box, read on the UI thread.
                    DiskWipeRequest EnableTlsReq= new DiskWipeRequest
                    {
                        ResourceID = utils.ResourceID,
                        DiskInstance = (uint)grpboxDiskWipe.Invoke(new UpdateInstance(() => DiskInfoEnumerate[cmbDiskProfiles.SelectedIndex].DiskInstance)),
                        DiskPassword = "",// password is always empty for DISK type
                    };

                    // The password field is serialized as an empty string.
                    JsonParser.JsonSerializable<DiskWipeRequest>.Serialize(EnableTlsReq, ref reqparams[1]);

                    string[] resp = utils.RequestProvider(ref reqparams, ref instance);

                    // When instance comes back as -1, or resp is empty, no status message is
                    // shown. The final Invoke still hides the busy image, and Start stays
                    // disabled.
                    if (instance != -1)
                    {
                        if (resp == null)
                        {
                            if (InvokeRequired)
                            {
                                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));
                                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                            }
                        }
                        else if (resp.Length >= 1)
                        {
                            JsonParser.JsonSerializable<AMPSError>.Deserialize(ref AMPSErrorObj, resp[0]);

                            if (AMPSErrorObj.ErrorCode != 0)
                            {
                                grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), AMPSErrorObj.ErrorMessage);
                            }
                            else if (InvokeRequired)
                            {
                                // The success text is a fixed English string shown in green, not a
                                // localized one.
                                grpboxDiskWipe.Invoke(new UpdateUIWithStringParameter(ShowSuccessStatus), "Disk Wipe enabled successfully.");
                            }
                        }
                    }
                }
                catch (Exception genExp)
                {
                    // Exceptions are only logged. Because this catch does not return, the final
                    // Invoke below still hides the busy image.
                    utils.LogMessage(MessageType.Error, genExp.Message);
                    utils.LogMessage(MessageType.Error, genExp.StackTrace);
                }

            }
            else
            {
                grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(RestrictedUser));
            }

            // Runs on every path, including paths where UpdateFailStatus or ResNullError has
            // already hidden the image.
            grpboxDiskWipe.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));
        }

        private void HideBusyImage()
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

        private void DisableConnect()
        {
            btnConnect.Enabled = false;
        }

        /// <summary>
        /// Shows the text in red and logs it as an Error. It is used for the not-supported,
        /// already-enabled and no-disk messages alike.
        /// </summary>
        private void ShowStatus(string message)
        {
            lblStatusInfo.Text = message;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            utils.LogMessage(MessageType.Error, message);
        }

        /// <summary>
        /// Shows the text in green and logs it at Info level.
        /// </summary>
        private void ShowSuccessStatus(string message)
        {
            lblStatusInfo.Text = message;
            lblStatusInfo.ForeColor = Color.Green;
            lblStatusInfo.Visible = true;
            utils.LogMessage(MessageType.Info, message);
        }

        private void DiskWipe_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pairs with the Opened log written in Load.
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        [Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            // Initialization of the base class and the SMS page data.
            base.Initialize(assembly, formData, pageData);
            // The page data is kept in this field and also handed to utils. The method returns
            // true regardless of input.
            _pageData = pageData;
            utils._pageData = _pageData;

            return true;
        }

        /// <summary>
        /// Disposes components only on an explicit dispose, then always defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets up layout and default text for all controls. busyImage and pictureBox1 load their
        /// images from the form's resource file. busyImage sits inside grpboxDiskWipe and is
        /// visible by default, which is why it shows during the first enumeration until
        /// HideBusyImage runs. The form's Load, FormClosing and FormClosed handlers are wired at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiskWipe));
            this.grpboxDiskWipe = new System.Windows.Forms.GroupBox();
            this.lblDiskTypeValue = new System.Windows.Forms.Label();
            this.lblDiskWipeStateValue = new System.Windows.Forms.Label();
            this.lblDiskWipeState = new System.Windows.Forms.Label();
            this.lblStatusInfo = new System.Windows.Forms.Label();
            this.grpboxOnStartClick = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.busyImage = new System.Windows.Forms.PictureBox();
            this.cmbDiskProfiles = new System.Windows.Forms.ComboBox();
            this.lblDiskWipeSupportValue = new System.Windows.Forms.Label();
            this.lblDiskSerialNumValue = new System.Windows.Forms.Label();
            this.lblDiskModelNumValue = new System.Windows.Forms.Label();
            this.lblDiskWipeSupported = new System.Windows.Forms.Label();
            this.lblDiskSerialNum = new System.Windows.Forms.Label();
            this.lblDiskModelNum = new System.Windows.Forms.Label();
            this.lblDiskType = new System.Windows.Forms.Label();
            this.lblDiskName = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSelectProtocol = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDiskSupported = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTextDesc = new System.Windows.Forms.Label();
            this.lblTextProtocol = new System.Windows.Forms.Label();
            this.lblTextStatus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.grpboxDiskWipe.SuspendLayout();
            this.grpboxOnStartClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpboxDiskWipe
            // 
            this.grpboxDiskWipe.BackColor = System.Drawing.Color.Transparent;
            this.grpboxDiskWipe.Controls.Add(this.lblDiskTypeValue);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskWipeStateValue);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskWipeState);
            this.grpboxDiskWipe.Controls.Add(this.lblStatusInfo);
            this.grpboxDiskWipe.Controls.Add(this.grpboxOnStartClick);
            this.grpboxDiskWipe.Controls.Add(this.busyImage);
            this.grpboxDiskWipe.Controls.Add(this.cmbDiskProfiles);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskWipeSupportValue);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskSerialNumValue);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskModelNumValue);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskWipeSupported);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskSerialNum);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskModelNum);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskType);
            this.grpboxDiskWipe.Controls.Add(this.lblDiskName);
            this.grpboxDiskWipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);            
            this.grpboxDiskWipe.Location = new System.Drawing.Point(12, 12);
            this.grpboxDiskWipe.Name = "grpboxDiskWipe";
            this.grpboxDiskWipe.Size = new System.Drawing.Size(564, 419);
            this.grpboxDiskWipe.TabIndex = 0;
            this.grpboxDiskWipe.TabStop = false;
            this.grpboxDiskWipe.Text = "Disk Wipe";
            // 
            // lblDiskTypeValue
            // 
            this.lblDiskTypeValue.AutoSize = true;
            this.lblDiskTypeValue.Location = new System.Drawing.Point(164, 67);
            this.lblDiskTypeValue.Name = "lblDiskTypeValue";
            this.lblDiskTypeValue.Size = new System.Drawing.Size(41, 20);
            this.lblDiskTypeValue.TabIndex = 17;
            this.lblDiskTypeValue.Text = "Text";
            // 
            // lblDiskWipeStateValue
            // 
            this.lblDiskWipeStateValue.AutoSize = true;
            this.lblDiskWipeStateValue.Location = new System.Drawing.Point(164, 211);
            this.lblDiskWipeStateValue.Name = "lblDiskWipeStateValue";
            this.lblDiskWipeStateValue.Size = new System.Drawing.Size(41, 20);
            this.lblDiskWipeStateValue.TabIndex = 16;
            this.lblDiskWipeStateValue.Text = "Text";
            // 
            // lblDiskWipeState
            // 
            this.lblDiskWipeState.AutoSize = true;
            this.lblDiskWipeState.Location = new System.Drawing.Point(12, 211);
            this.lblDiskWipeState.Name = "lblDiskWipeState";
            this.lblDiskWipeState.Size = new System.Drawing.Size(128, 20);
            this.lblDiskWipeState.TabIndex = 15;
            this.lblDiskWipeState.Text = "Disk Wipe state";
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.ForeColor = System.Drawing.Color.Red;
            this.lblStatusInfo.Location = new System.Drawing.Point(33, 373);
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(494, 32);
            this.lblStatusInfo.TabIndex = 14;
            this.lblStatusInfo.Text = "Disk info not found";
            this.lblStatusInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // grpboxOnStartClick
            // 
            this.grpboxOnStartClick.Controls.Add(this.label3);
            this.grpboxOnStartClick.Controls.Add(this.label2);
            this.grpboxOnStartClick.Controls.Add(this.label1);
            this.grpboxOnStartClick.Location = new System.Drawing.Point(16, 238);
            this.grpboxOnStartClick.Name = "grpboxOnStartClick";
            this.grpboxOnStartClick.Size = new System.Drawing.Size(542, 132);
            this.grpboxOnStartClick.TabIndex = 13;
            this.grpboxOnStartClick.TabStop = false;
            this.grpboxOnStartClick.Text = "On clicking Start";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(17, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(508, 46);
            this.label3.TabIndex = 15;
            this.label3.Text = "3. After Disk Wipe process is initiated, the erased data cannot be retrieved.";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(17, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(494, 22);
            this.label2.TabIndex = 14;
            this.label2.Text = "2. System restart is needed to initiate the process of disk wipe.";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(17, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(502, 40);
            this.label1.TabIndex = 13;
            this.label1.Text = "1. The selected disk will undergo a complete wipe by permanently removing all the data in it.";
            // 
            // busyImage
            // 
            this.busyImage.ErrorImage = null;
            this.busyImage.Image = ((System.Drawing.Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new System.Drawing.Point(223, 103);
            this.busyImage.Name = "busyImage";
            this.busyImage.Size = new System.Drawing.Size(128, 128);
            this.busyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.busyImage.TabIndex = 10;
            this.busyImage.TabStop = false;
            // 
            // cmbDiskProfiles
            // 
            this.cmbDiskProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiskProfiles.FormattingEnabled = true;
            this.cmbDiskProfiles.Location = new System.Drawing.Point(168, 28);
            this.cmbDiskProfiles.Name = "cmbDiskProfiles";
            this.cmbDiskProfiles.Size = new System.Drawing.Size(301, 28);
            this.cmbDiskProfiles.TabIndex = 9;
            this.cmbDiskProfiles.SelectedIndexChanged += new System.EventHandler(this.cmbDiskProfiles_SelectedIndexChanged);
            // 
            // lblDiskWipeSupportValue
            // 
            this.lblDiskWipeSupportValue.AutoSize = true;
            this.lblDiskWipeSupportValue.Location = new System.Drawing.Point(164, 175);
            this.lblDiskWipeSupportValue.Name = "lblDiskWipeSupportValue";
            this.lblDiskWipeSupportValue.Size = new System.Drawing.Size(41, 20);
            this.lblDiskWipeSupportValue.TabIndex = 7;
            this.lblDiskWipeSupportValue.Text = "Text";
            // 
            // lblDiskSerialNumValue
            // 
            this.lblDiskSerialNumValue.AutoSize = true;
            this.lblDiskSerialNumValue.Location = new System.Drawing.Point(164, 139);
            this.lblDiskSerialNumValue.Name = "lblDiskSerialNumValue";
            this.lblDiskSerialNumValue.Size = new System.Drawing.Size(41, 20);
            this.lblDiskSerialNumValue.TabIndex = 6;
            this.lblDiskSerialNumValue.Text = "Text";
            // 
            // lblDiskModelNumValue
            // 
            this.lblDiskModelNumValue.AutoSize = true;
            this.lblDiskModelNumValue.Location = new System.Drawing.Point(164, 103);
            this.lblDiskModelNumValue.Name = "lblDiskModelNumValue";
            this.lblDiskModelNumValue.Size = new System.Drawing.Size(41, 20);
            this.lblDiskModelNumValue.TabIndex = 5;
            this.lblDiskModelNumValue.Text = "Text";
            // 
            // lblDiskWipeSupported
            // 
            this.lblDiskWipeSupported.AutoSize = true;
            this.lblDiskWipeSupported.Location = new System.Drawing.Point(12, 175);
            this.lblDiskWipeSupported.Name = "lblDiskWipeSupported";
            this.lblDiskWipeSupported.Size = new System.Drawing.Size(165, 20);
            this.lblDiskWipeSupported.TabIndex = 4;
            this.lblDiskWipeSupported.Text = "Disk Wipe supported";
            // 
            // lblDiskSerialNum
            // 
            this.lblDiskSerialNum.AutoSize = true;
            this.lblDiskSerialNum.Location = new System.Drawing.Point(12, 139);
            this.lblDiskSerialNum.Name = "lblDiskSerialNum";
            this.lblDiskSerialNum.Size = new System.Drawing.Size(150, 20);
            this.lblDiskSerialNum.TabIndex = 3;
            this.lblDiskSerialNum.Text = "Disk serial number";
            // 
            // lblDiskModelNum
            // 
            this.lblDiskModelNum.AutoSize = true;
            this.lblDiskModelNum.Location = new System.Drawing.Point(12, 103);
            this.lblDiskModelNum.Name = "lblDiskModelNum";
            this.lblDiskModelNum.Size = new System.Drawing.Size(154, 20);
            this.lblDiskModelNum.TabIndex = 2;
            this.lblDiskModelNum.Text = "Disk model number";
            // 
            // lblDiskType
            // 
            this.lblDiskType.AutoSize = true;
            this.lblDiskType.Location = new System.Drawing.Point(12, 67);
            this.lblDiskType.Name = "lblDiskType";
            this.lblDiskType.Size = new System.Drawing.Size(79, 20);
            this.lblDiskType.TabIndex = 1;
            this.lblDiskType.Text = "Disk type";
            // 
            // lblDiskName
            // 
            this.lblDiskName.AutoSize = true;
            this.lblDiskName.Location = new System.Drawing.Point(12, 31);
            this.lblDiskName.Name = "lblDiskName";
            this.lblDiskName.Size = new System.Drawing.Size(89, 20);
            this.lblDiskName.TabIndex = 0;
            this.lblDiskName.Text = "Disk name";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(12, 440);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(502, 437);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(420, 437);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 3;
            this.btnConnect.Text = "Start";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(191, 126);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(134, 132);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // lblSelectProtocol
            // 
            this.lblSelectProtocol.AutoSize = true;
            this.lblSelectProtocol.Location = new System.Drawing.Point(12, 67);
            this.lblSelectProtocol.Name = "lblSelectProtocol";
            this.lblSelectProtocol.Size = new System.Drawing.Size(79, 20);
            this.lblSelectProtocol.TabIndex = 1;
            this.lblSelectProtocol.Text = "Disk type";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 103);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(154, 20);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Disk model number";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new System.Drawing.Point(12, 139);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(150, 20);
            this.lblProtocol.TabIndex = 3;
            this.lblProtocol.Text = "Disk serial number";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 175);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(165, 20);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Disk Wipe supported";
            // 
            // lblDiskSupported
            // 
            this.lblDiskSupported.AutoSize = true;
            this.lblDiskSupported.Location = new System.Drawing.Point(12, 175);
            this.lblDiskSupported.Name = "lblDiskSupported";
            this.lblDiskSupported.Size = new System.Drawing.Size(165, 20);
            this.lblDiskSupported.TabIndex = 4;
            this.lblDiskSupported.Text = "Disk Wipe supported";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 211);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 20);
            this.label4.TabIndex = 15;
            this.label4.Text = "Disk Wipe state";
            // 
            // lblTextDesc
            // 
            this.lblTextDesc.AutoSize = true;
            this.lblTextDesc.Location = new System.Drawing.Point(164, 103);
            this.lblTextDesc.Name = "lblTextDesc";
            this.lblTextDesc.Size = new System.Drawing.Size(41, 20);
            this.lblTextDesc.TabIndex = 5;
            this.lblTextDesc.Text = "Text";
            // 
            // lblTextProtocol
            // 
            this.lblTextProtocol.AutoSize = true;
            this.lblTextProtocol.Location = new System.Drawing.Point(164, 139);
            this.lblTextProtocol.Name = "lblTextProtocol";
            this.lblTextProtocol.Size = new System.Drawing.Size(41, 20);
            this.lblTextProtocol.TabIndex = 6;
            this.lblTextProtocol.Text = "Text";
            // 
            // lblTextStatus
            // 
            this.lblTextStatus.AutoSize = true;
            this.lblTextStatus.Location = new System.Drawing.Point(164, 175);
            this.lblTextStatus.Name = "lblTextStatus";
            this.lblTextStatus.Size = new System.Drawing.Size(41, 20);
            this.lblTextStatus.TabIndex = 7;
            this.lblTextStatus.Text = "Text";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(164, 211);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 20);
            this.label5.TabIndex = 16;
            this.label5.Text = "Text";
            // 
            // DiskWipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(600, 472);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grpboxDiskWipe);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DiskWipe";
            this.ShowInTaskbar = true;
            this.Text = "Disk Wipe";
            this.Title = "Disk Wipe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DiskInfo_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DiskWipe_FormClosed);
            this.Load += new System.EventHandler(this.DiskWipe_Load);
            this.grpboxDiskWipe.ResumeLayout(false);
            this.grpboxDiskWipe.PerformLayout();
            this.grpboxOnStartClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
