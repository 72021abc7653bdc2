/*
 * Runs a dialog that reboots one managed device into its BIOS setup screen through a KVM
 * redirection service and then opens a viewer on it. On load, a worker thread asks the provider,
 * in parallel, for three things: the device's redirection services, the user's out-of-band rights
 * and the device's IP interfaces. It then passes the results to the UI thread to fill the combo
 * box and decide whether Start is enabled. Start runs a second worker that sends a start command
 * for the selected service and launches one of two viewer executables, chosen by the reply. When
 * the viewer process exits, the dialog reports that the session ended and, if mbDisableKVMBit is
 * still set, sends a disable command for the same instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public partial class BootToBIOS : SmsCustomDialog
    {

        /// <summary>
        /// Holds the latest worker thread: first the load-time query, then the one started by
        /// Start. FormClosing aborts it if it is still alive.
        /// </summary>
        System.Threading.Thread t;
       
        /// <summary>
        /// Holds the redirection services parsed from the enumerate reply. InitializeKVMRedirection
        /// fills it on the UI thread, and the combo logic and SelectedRedirection read it.
        /// </summary>
        private List<Address> KVMRedirectionEnumerate = new List<Address>();
        /// <summary>
        /// Holds the device's IP interfaces. InitializeIPInterface fills it on the query thread,
        /// and KVMRedirectionConnect reads it to choose the -h host.
        /// </summary>
        private List<IPInterface> IPInterfaceEnumerate = new List<IPInterface>();
        private Address RedirectEnumerate = null;
        private IPInterface IPEnumerate = null;
        /// <summary>
        /// Holds the two query threads started by KVMRedirectionTasks. They are kept as fields so
        /// FormClosing can abort them.
        /// </summary>
        private Thread[] threads = new Thread[2];
        /// <summary>
        /// Each result tuple holds the provider status, the error code from the reply header and
        /// the error message. A status of -1 marks a connection error and -2 marks a null reply.
        /// </summary>
        private Tuple<int, int, string> responseKVMRedirection;
        private Tuple<int, int, string> responseAuthorization;
        private DialogResult result;
        /// <summary>
        /// The instance used by the start and disable commands. It is set from the combo selection
        /// just before start, so the later disable goes to the same service.
        /// </summary>
        private uint instanceNo;
        private SmsPageData _pageData;

        private Tuple<int, int, string> responseIPInterface;
        

        /// <summary>
        /// While true, Process_Exit sends a disable command. Start_KVM_Viewer clears it, so that
        /// viewer's exit sends none.
        /// </summary>
        private Boolean mbDisableKVMBit = true;
        /// <summary>
        /// Copied from the rights check by FillAuthorization. cmbSlctProtocol_SelectedIndexChanged
        /// reads it to decide whether Start is enabled.
        /// </summary>
        private Boolean mbAuthorized = false;
        /// <summary>
        /// These three are set by ReadACMSSettings when the settings report cloud use, and are
        /// added to the viewer arguments.
        /// </summary>
        private string acmsServerName = string.Empty;
        private string acmsCertPath = string.Empty;
        private string acmsCaPath = string.Empty;


        public BootToBIOS()
        {
            InitializeComponent();
            utils.SetResourceManager();
            // With this set, touching a control from any thread other than the one that created it
            // throws InvalidOperationException. That is why worker threads make every UI change
            // through Invoke.
            CheckForIllegalCrossThreadCalls = true;
            this.Focus();
            // Must run after InitializeComponent, because it overwrites the texts the designer
            // set.
            getResourceStrings();
            mbDisableKVMBit = true;

        }


        private void btnHelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_BootToBIOSOnDevice);
        }
        private void getResourceStrings()
        {
            // Replaces the designer's texts with localized ones. Labels filled at run time (the
            // lblText labels, lblError and lblStatusInfo) are left untouched here.
            this.Title = utils.Localize("Title_BootToBIOS");
            grpboxKVMRedirection.Text = utils.Localize("grpboxBoottoBios");
            btnHelp.Text = utils.Localize("btnhelp");
            lblSysName.Text = utils.Localize("lblSysName");
            lblSelectProtocol.Text = utils.Localize("lblSelectProtocol");
            lblDescription.Text = utils.Localize("lblDescriptionKVM");
            lblProtocol.Text = utils.Localize("lblProtocol");
            lblStatus.Text = utils.Localize("DASHStatus");
            grpboxOnStartClick.Text = utils.Localize("grpboxOnStartClick");
            label1.Text = utils.Localize("label1BoottoBios");
            label2.Text = utils.Localize("label2BoottoBios");
            label3.Text = utils.Localize("label3BoottoBios");
            btnConnect.Text = utils.Localize("btnstart");
            btnCancel.Text = utils.Localize("btnclose");

        }

        private void KVMRedirection_Load(object sender, EventArgs e)
        {

            try
            {
                // The window caption is the localized title followed by the device name in single
                // quotes; for system PC1 it reads "<title> 'PC1'".
                this.Text = utils.Localize("strBoottoBIOS") + " '" + utils.SystemName + "'";

                utils.LogWindowStateMessage(this.Title, WindowStatus.Opened);
                // On the UI thread Invoke runs the delegate at once, so the buttons are disabled
                // and the details hidden before the worker starts.
                grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                // Close stays disabled until KVMRedirectionTasks finishes and calls EnableCancel.
                btnCancel.Enabled = false;
                lblSysName.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                // The provider queries run off the UI thread; their results come back through
                // Invoke.
                t = new System.Threading.Thread(new ThreadStart(KVMRedirectionTasks));
                t.Start();
            }
            catch (Exception me)
            {
           
                utils.LogMessage(MessageType.Error, me.Message);
                utils.LogMessage(MessageType.Error, me.StackTrace);
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {

            // Closing raises FormClosing, which aborts any worker that is still running.
            this.Close();

        }

        /// <summary>
        /// Hides the details and both message labels. It is used while waiting and whenever an
        /// error replaces the details.
        /// </summary>
        private void makeControlsInvisible()
        {
            lblError.Visible = false;
            lblStatusInfo.Visible = false;
            lblSysName.Visible = false;
            lblSelectProtocol.Visible = false;
            lblStatus.Visible = false;
            lblProtocol.Visible = false;
            lblDescription.Visible = false;
            txtSysName.Visible = false;
            cmbSlctProtocol.Visible = false;
            lblTextDesc.Visible = false;
            lblTextProtocol.Visible = false;
            lblTextStatus.Visible = false;
            grpboxOnStartClick.Visible = false;

        }
        /// <summary>
        /// lblError and lblStatusInfo are not shown here; they appear only through the Show methods
        /// or FillAuthorization.
        /// </summary>
        private void makeControlsVisible()
        {
            lblSysName.Visible = true;
            lblSelectProtocol.Visible = true;
            lblStatus.Visible = true;
            lblProtocol.Visible = true;
            lblDescription.Visible = true;
            txtSysName.Visible = true;
            cmbSlctProtocol.Visible = true;
            lblTextDesc.Visible = true;
            lblTextProtocol.Visible = true;
            lblTextStatus.Visible = true;
            grpboxOnStartClick.Visible = true;
        }

        private void KVMRedirection_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Each thread is checked for null and IsAlive on its own, because any of them may
            // never have been created or may already have ended.
            if (t != null ||( threads[0]!= null || threads[1] !=null ))
            {
                if(threads[0] != null && threads[0].IsAlive)
                {
                   // Thread.Abort raises ThreadAbortException inside the target thread.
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

        /// <summary>
        /// Runs on worker thread t. Three provider calls run in parallel and all are joined; then
        /// the KVM query's tuple selects one of four outcomes. Close is re-enabled at the end,
        /// after any branch and after a caught exception.
        /// </summary>
        private void KVMRedirectionTasks()
        {
            try
            {
                // The authorization thread's lambda captures this variable and fills it by ref. It
                // is read only after the Join, once its value is final.
                Boolean checkAuth = false;

                threads[0] = new Thread(() => {
                    responseKVMRedirection = QueryKVMRedirection();
                });

                 threads[1] = new Thread(() => {
                    responseAuthorization = QueryAuthorization(ref checkAuth);
                });

                threads[0].Start();
                threads[1].Start();
                // The IP interfaces are read beside the KVM services: KVMRedirectionConnect picks the viewer's host from them.
                Thread ipInterfaceThread = new Thread(() => { responseIPInterface = QueryIPInterface(); });
                ipInterfaceThread.Start();

                // All three threads must finish before the responses are read, because each
                // response field is null until its thread assigns it.
                threads[0].Join();
                threads[1].Join();
                ipInterfaceThread.Join();

                 

                //If there is a connection error
                if (responseKVMRedirection.Item1 == -1)
                {
                    
                        // InvokeRequired is true here because this code runs on t, so each UI step
                        // is marshalled in order.
                        if (this.InvokeRequired)
                        {
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                        // Shows the localized title plus the connection error in lblError.
                        grpboxKVMRedirection.Invoke(new ShowTRStatus(ShowError), utils.Localize("Title_BootToBIOS") + " " + utils.Localize("ConnectionFailError"));
                        grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));

                        }
                    
                }
                //Response is null
                else if (responseKVMRedirection.Item1 == -2)
                {
                   
                        // QueryKVMRedirection sets -2 when the provider returned null;
                        // ResNullError then shows the failure in lblStatusInfo.
                        if (this.InvokeRequired)
                        {
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                        grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(ResNullError));

                        }
                    
                }
                //Query Failed
                else if (responseKVMRedirection.Item2 != 0)
                {
                      // Item2 is the error code from the reply header, and its message (Item3) is
                      // appended to the localized failure text.
                      if (this.InvokeRequired)
                      {
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                         grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                         grpboxKVMRedirection.Invoke(new ShowTRStatus(ShowError), utils.Localize("StrKVMRedirectionFailed")+ " " + responseKVMRedirection.Item3);
                         grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));

                     }
                 }

                //Query sucess
                else if (responseKVMRedirection.Item2 == 0)
                {

                    if (this.InvokeRequired)
                    {
                        // On success, QueryKVMRedirection has already filled the combo through
                        // Invoke. FillAuthorization can therefore apply the rights check and
                        // re-run the selection handler.
                        grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                         grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsVisible));
                         grpboxKVMRedirection.Invoke(new UpdateUIwithBoolParameter(FillAuthorization), checkAuth);
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                        grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(ResNullError));

                }
            }
            catch (Exception e) 
            {

                // This inner try logs a failure in the UI calls instead of letting it leave the
                // thread; both errors are logged.
                try
                {
                    if (this.InvokeRequired)
                    { 
                      grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                       grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                        

                    }
                    utils.LogMessage(MessageType.Error, e.Message);
                    utils.LogMessage(MessageType.Error, e.StackTrace);
                }
                catch (Exception er)
                {
                    utils.LogMessage(MessageType.Error, er.Message);
                    utils.LogMessage(MessageType.Error, er.StackTrace);
                }

            }

            // Reached after every branch above and after a caught exception.
            if (this.InvokeRequired)
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));

           
        }

        /// <summary>
        /// Start is enabled only once the rights are known: for an authorized user, whenever the
        /// selected service reports the status "Disabled".
        /// </summary>
        private void FillAuthorization(Boolean queryAuth)
        {
            // Stored before the handler runs, because the handler reads it.
            mbAuthorized = queryAuth;
            if (!queryAuth)
            {
                btnConnect.Enabled = false;
                cmbSlctProtocol.Enabled = false;
                // Shows the restriction in lblStatusInfo. lblError is hidden because the two
                // labels sit at nearly the same place.
                lblStatusInfo.Text = utils.Localize("RestrictUser");
                lblStatusInfo.ForeColor = Color.Red;
                lblStatusInfo.Visible = true;
                lblError.Visible=false;
                utils.LogMessage(MessageType.Error, lblStatusInfo.Text);
            }
            else
            {
                // Running the handler again recomputes Start now that mbAuthorized holds the
                // rights. Earlier calls from FillKVMRedirectionDetails ran while it was still
                // false.
                cmbSlctProtocol_SelectedIndexChanged(cmbSlctProtocol, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Follows the same flow as QueryKVMRedirection but for IP interfaces, and parses the reply
        /// directly on this thread rather than through Invoke.
        /// </summary>
        private Tuple<int, int, string> QueryIPInterface()
        {
            int nStatus = 0;
            AMPSError ampsError = new AMPSError();


            try
            {
                // input[0] names the provider command and input[1] carries the JSON request.
                string[] input = new string[2];
                input[0] = "IPInterfaceEnumerate";

                IPInterfaceRequest IPInterfaceReq = new IPInterfaceRequest();
                IPInterfaceReq.ResourceID = utils.ResourceID;
                IPInterfaceReq.IPInterfaceInstance = 0;
                JsonParser.JsonSerializable<IPInterfaceRequest>.Serialize(IPInterfaceReq, ref input[1]);

                // The provider sets nStatus; -1 means the connection failed, and that value passes
                // through unchanged.
                string[] response = utils.RequestProvider(ref input, ref nStatus);

                if (nStatus != -1)
                {
                    if (response != null)
                    {
                        if (response.Length >= 1)
                        {
                            // response[0] is the error header, and the interfaces follow from
                            // index 1.
                            JsonParser.JsonSerializable<AMPSError>.Deserialize(ref ampsError, response[0]);

                            if (ampsError.ErrorCode == 0)
                            {
                                // This is true on the query thread, so InitializeIPInterface runs
                                // here and writes the list without Invoke.
                                if (this.InvokeRequired)
                                {

                                    {
                                        InitializeIPInterface(response);
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // A null reply is reported as status -2, and the error fields keep the
                        // values of a freshly constructed AMPSError.
                        nStatus = -2;

                    }
                }
            }

            catch (Exception ex)
            {

                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }


            // After an exception, the tuple carries whatever nStatus and header values were set
            // before it.
            return new Tuple<int, int, string>(nStatus, ampsError.ErrorCode, ampsError.ErrorMessage);

        }

             /// <summary>
             /// Enumerates the device's redirection services. When the header reports no error, it
             /// passes parsing and combo filling to the UI thread, so the combo is ready before
             /// KVMRedirectionTasks reads the tuple.
             /// </summary>
             private  Tuple<int, int, string> QueryKVMRedirection()
        {
            int nStatus = 0;
            AMPSError ampsError = new AMPSError();


            try
            {
                string[] input = new string[2];
                input[0] = "KVMREnumerate-System";

                KVMRedirectionRequest KVMRedirectionReq = new KVMRedirectionRequest();
                KVMRedirectionReq.ResourceID = utils.ResourceID;
                KVMRedirectionReq.RedirectionInstance = 0;
                JsonParser.JsonSerializable<KVMRedirectionRequest>.Serialize(KVMRedirectionReq, ref input[1]);

                string[] response = utils.RequestProvider(ref input, ref nStatus);

                if (nStatus != -1)
                {
                    if (response != null)
                    {
                        if (response.Length >= 1)
                        {
                            JsonParser.JsonSerializable<AMPSError>.Deserialize(ref ampsError, response[0]);

                            if (ampsError.ErrorCode == 0)
                            {
                                if (this.InvokeRequired)
                                {

                                    {
                                        // The array is wrapped in object[] so Invoke passes it as
                                        // a single argument instead of spreading it as the
                                        // argument list.
                                        grpboxKVMRedirection.Invoke(new UpdateUIWithStringArrayParameter(InitializeKVMRedirection), new object[] { response });
                                        // Must come after InitializeKVMRedirection, because it
                                        // reads the list just filled.
                                        grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(FillKVMRedirectionDetails));
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        nStatus = -2;

                    }
                }
            }

            catch (Exception ex)
            {

                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }


            return new Tuple<int, int, string>(nStatus, ampsError.ErrorCode, ampsError.ErrorMessage);

        }
        /// <summary>
        /// Returns the status from the rights check, 0 and an empty message. The rights answer
        /// itself comes back through checkAuth.
        /// </summary>
        private Tuple<int, int, string> QueryAuthorization(ref Boolean checkAuth)
        {
            int nStatus = RBACheck.IsUserAuthorisedForOOB(ref checkAuth);

            return new Tuple<int, int, string>(nStatus, 0, "");


        }

        /// <summary>
        /// Shown when the provider returned nothing. It also hides the busy image.
        /// </summary>
        private void ResNullError()
        {
            lblStatusInfo.Text = utils.Localize("StrKVMOperationFailed");
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;

            HideImage();
            utils.LogMessage(MessageType.Error, lblStatusInfo.Text);

        }

        /// <summary>
        /// Each element from index 1 is one interface, so a reply of three elements adds two
        /// entries. Repeated calls append, since the list is never cleared here.
        /// </summary>
        private void InitializeIPInterface(string[] response)
        {
            IPEnumerate = new IPInterface();
            for (int i = 1; i < response.Length; i++)
            {
                JsonParser.JsonSerializable<IPInterface>.Deserialize(ref IPEnumerate, response[i]);

                IPInterfaceEnumerate.Add(IPEnumerate);
            }
        }

        /// <summary>
        /// Uses the same pattern as InitializeIPInterface: element 0 is the header and is skipped.
        /// </summary>
        private void InitializeKVMRedirection(string[] response)
        {
            RedirectEnumerate = new Address();
            for (int i = 1; i < response.Length; i++)
            {
                JsonParser.JsonSerializable<Address>.Deserialize(ref RedirectEnumerate,response[i]); 

                KVMRedirectionEnumerate.Add(RedirectEnumerate);
            }

        }
        /// <summary>
        /// Fills the combo from KVMRedirectionEnumerate. Only entries whose protocol is one of the
        /// VNC-RFB variants are shown. A plain "VNC-RFB" entry is also shown unless its service
        /// name is one of the three Realtek names. Start stays disabled until FillAuthorization.
        /// </summary>
        private void FillKVMRedirectionDetails()
        {
            // This method runs on the UI thread through Invoke, so the Invoke calls inside it
            // execute at once.
            cmbSlctProtocol.Items.Clear();
            // With no services, the details stay hidden and the not-found message goes to
            // lblStatusInfo.
            if (KVMRedirectionEnumerate.Count == 0)
            {
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                string errmsg = utils.Localize("StrKVMinstanceNotFound");

                grpboxKVMRedirection.Invoke(new ShowTRStatus(ShowStatus), errmsg);
                return;
            }
            else if (KVMRedirectionEnumerate.Count > 1)
            {
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                txtSysName.Text = utils.SystemName;
                // Start is turned off here. Setting SelectedItem below raises the selection
                // handler, which keeps Start off while mbAuthorized is false.
                btnConnect.Enabled = false;
               

                // In the condition below, && binds tighter than ||, so the three name checks apply
                // only to the plain VNC-RFB test.
                try
                {
                    // Each matching entry overwrites the selection, the labels and instanceNo. The
                    // last match wins. Example: if entries 0 and 2 match, entry 2 is selected and
                    // instanceNo ends up as 2.
                    for (int i = 0; i < KVMRedirectionEnumerate.Count; i++)
                    {
                            //display only KVM redirection protocols

                        if (KVMRedirectionEnumerate[i].RedirectionProtocol == "VNC-RFB-BDA"
                            || KVMRedirectionEnumerate[i].RedirectionProtocol == "VNC-RFB-DWB"
                            || KVMRedirectionEnumerate[i].RedirectionProtocol == "VNC-RFB-AMF"
                            || KVMRedirectionEnumerate[i].RedirectionProtocol == ("VNC-RFB") && KVMRedirectionEnumerate[i].RedirectionSAPName != "Realtek KVM" && KVMRedirectionEnumerate[i].RedirectionSAPName != "Realtek Hardware KVM" && KVMRedirectionEnumerate[i].RedirectionSAPName != "Realtek Software KVM")
                            {
                                // The item text is the service name, a space, then the instance,
                                // for example "Name 3". SelectedRedirection matches entries by
                                // this same text.
                                cmbSlctProtocol.Items.Add(KVMRedirectionEnumerate[i].RedirectionSAPName.ToString() + " " + KVMRedirectionEnumerate[i].RedirectionInstance.ToString());

                                cmbSlctProtocol.SelectedItem = (KVMRedirectionEnumerate[i].RedirectionSAPName.ToString() + " " + KVMRedirectionEnumerate[i].RedirectionInstance.ToString());
                                lblTextDesc.Text = KVMRedirectionEnumerate[i].MaxCurrentEnabledSAPs.ToString();
                                lblTextProtocol.Text = KVMRedirectionEnumerate[i].RedirectionProtocol.ToString();
                                lblTextStatus.Text = KVMRedirectionEnumerate[i].RedirectionStatus.ToString();

                                // Here instanceNo is the list index, not RedirectionInstance.
                                // KVMRedirectionConnect replaces it with the selected entry's
                                // RedirectionInstance before it sends start.
                                instanceNo = Convert.ToUInt32(i);


                            }

                    }
                }
                catch (Exception kvmRedirectionException)
                {
                    utils.LogMessage(MessageType.Error, kvmRedirectionException.Message);
                    utils.LogMessage(MessageType.Error, kvmRedirectionException.StackTrace);

                }
            }
            //Frames and populates only one KVMRedirection
            else if (KVMRedirectionEnumerate.Count == 1)
            {
                // In the single-service case the filter is the same, but an entry that does not
                // match shows the not-found message.
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                txtSysName.Text = utils.SystemName;
                btnConnect.Enabled = false;


                try
                {
                    for (int i = 0; i < KVMRedirectionEnumerate.Count; i++)
                    {
                        //display only KVM redirection protocols
                        if ("VNC-RFB-BDA" == KVMRedirectionEnumerate[i].RedirectionProtocol || "VNC-RFB-DWB" == KVMRedirectionEnumerate[i].RedirectionProtocol
                            || "VNC-RFB-AMF" == KVMRedirectionEnumerate[i].RedirectionProtocol
                            || KVMRedirectionEnumerate[i].RedirectionProtocol == ("VNC-RFB") && KVMRedirectionEnumerate[i].RedirectionSAPName != "Realtek KVM" && KVMRedirectionEnumerate[i].RedirectionSAPName != "Realtek Hardware KVM" && KVMRedirectionEnumerate[i].RedirectionSAPName != "Realtek Software KVM" )
                        {
                            cmbSlctProtocol.Items.Add(KVMRedirectionEnumerate[i].RedirectionSAPName.ToString() + " " + KVMRedirectionEnumerate[i].RedirectionInstance.ToString());

                            cmbSlctProtocol.SelectedItem = (KVMRedirectionEnumerate[i].RedirectionSAPName.ToString() + " " + KVMRedirectionEnumerate[i].RedirectionInstance.ToString());
                              lblTextDesc.Text = KVMRedirectionEnumerate[i].MaxCurrentEnabledSAPs.ToString();
                            lblTextProtocol.Text = KVMRedirectionEnumerate[i].RedirectionProtocol.ToString();
                            lblTextStatus.Text = KVMRedirectionEnumerate[i].RedirectionStatus.ToString();

                             instanceNo = Convert.ToUInt32(i);

                        }
                        else
                        {
                            // Reached when the only service has a protocol outside the filter.
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                            grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                            string errmsg = utils.Localize("StrKVMinstanceNotFound");

                            grpboxKVMRedirection.Invoke(new ShowTRStatus(ShowStatus), errmsg);

                        }
                    }
                }
                catch (Exception kvmRedirectionException)
                {
                    utils.LogMessage(MessageType.Error, kvmRedirectionException.Message);
                    utils.LogMessage(MessageType.Error, kvmRedirectionException.StackTrace);

                }
            }
        }
        private void DisableCombo()
        {
            cmbSlctProtocol.Enabled = false;

        }
        /// <summary>
        /// Shows the details, hides the busy image and disables both buttons and the combo.
        /// cmbSlctProtocol is set directly, so this must run on the UI thread.
        /// </summary>
        private void  SetError()
        {
            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsVisible));

            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
        grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
            
            cmbSlctProtocol.Enabled = false;

        }

        /// <summary>
        /// Raised when the user changes the selection, when FillKVMRedirectionDetails sets
        /// SelectedItem, and by a direct call from FillAuthorization.
        /// </summary>
        private void cmbSlctProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while the combo is empty.
            if (cmbSlctProtocol.Items.Count > 0)
            {
                // The combo holds only the filtered entries, so the entry is found by its text.
                Address selected = SelectedRedirection();
                var desc = selected.MaxCurrentEnabledSAPs.ToString();
                // The count text is kept as it is when it ends in a period; otherwise surrounding
                // whitespace is trimmed, so " 2 " becomes "2".
                if (desc.EndsWith("."))
                {
                    lblTextDesc.Text = desc;
                }
                else
                {
                    lblTextDesc.Text = desc.Trim();
                }
                lblTextProtocol.Text = selected.RedirectionProtocol.ToString();
                lblTextStatus.Text = selected.RedirectionStatus.ToString();
                // An authorized user with status "Disabled" gets Start enabled. Any other status
                // text, or an unauthorized user, keeps it off. The comparison is case-sensitive.
                btnConnect.Enabled = mbAuthorized && selected.RedirectionStatus.ToString().Equals("Disabled");
            }
        }
         
        private bool IsKVMRedirectionInProgress()
        {
            bool val = false;



         return val;
        }

        /// <summary>
        /// Runs on the UI thread. The work moves to a new t so the dialog stays responsive, and the
        /// busy image stays visible until a later HideImage.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            { 
            //Starts the progress animation
            busyImage.Visible = true;
                // Overwrites t, so from now on FormClosing aborts this thread.
                t = new System.Threading.Thread(new ThreadStart(KVMRedirectionConnect));
                t.Start();
            }
            catch (Exception me)
            {
                utils.LogMessage(MessageType.Error, me.Message);
                utils.LogMessage(MessageType.Error, me.StackTrace);
            }
        }

        /// <summary>
        /// Runs on worker t. It picks a host from the IP interfaces, sends start for the selected
        /// instance, then launches a viewer based on the reply. Each failure path re-enables Close
        /// and shows a message.
        /// </summary>
        private void KVMRedirectionConnect()
        {

            // Both buttons stay off while the command runs.
            grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));

            
            Boolean IPPresent = false;
            string nonManagementIPInterface = string.Empty;
            string managementIPInterface = string.Empty;

            for (int i = 0; i < IPInterfaceEnumerate.Count; i++)
            {
                if (IPInterfaceEnumerate[i].IPv4Address != "0.0.0.0")
                {
                    if (IPInterfaceEnumerate[i].ElementName == "Management IP Interface")
                    {
                        managementIPInterface = IPInterfaceEnumerate[i].IPv4Address;
                    }
                    else
                    {
                        nonManagementIPInterface = IPInterfaceEnumerate[i].IPv4Address;
                    }

                }
            }

            // Both kinds must be found. Example: a management interface A and another interface B
            // give IPPresent true and -h "B". With only B present, the host from the start reply
            // is used instead.
            if (!(string.IsNullOrEmpty(nonManagementIPInterface)) && !(string.IsNullOrEmpty(managementIPInterface)))
            {
                IPPresent = true;
            }

            // Start and the later disable go to the service chosen in the combo box.
            instanceNo = Convert.ToUInt32(grpboxKVMRedirection.Invoke(new UpdateInstance(GetInstanceNo)));
            // A null reply leads to the final else branch of this method.
            string[] response = sendKVMRedirectionCommand("KVMRStart-System", utils.ResourceID, instanceNo, Redirection_Action.StartKVM);
            KVMRedirectionStart kvmRedirection = new KVMRedirectionStart();

            if (response != null)
            {
                AMPSError ampsError = new AMPSError();

                // Without AMPS_INSTALL_DIR the viewer path is relative, and its start fails in the
                // try block below.
                var ampsdir = Environment.GetEnvironmentVariable("AMPS_INSTALL_DIR") ?? string.Empty;
                var exePath = Path.Combine(ampsdir, "bin", "ui");
                // response[0] is the error header, and the session details are read from
                // response[1] only if that element exists.
                JsonParser.JsonSerializable<AMPSError>.Deserialize(ref ampsError, response[0]);

                if (ampsError.ErrorCode == 0 && response.Length>1)
                {
                    JsonParser.JsonSerializable<KVMRedirectionStart>.Deserialize(ref kvmRedirection, response[1]);
                    // ToLower makes the executable-name check case-insensitive. A match uses
                    // Start_KVM_Viewer; any other name launches the connect executable below.
                    if (kvmRedirection.ExecutableName.ToLower() == "amdkvmviewer")
                    {
                        utils.LogMessage(MessageType.Info, "Launching LANLETRA KVM QT Viewer on : " + kvmRedirection.Hostname.ToString());
                        try
                        {
                            // Start_KVM_Viewer clears mbDisableKVMBit, so this viewer's exit sends
                            // no disable command. Exceptions from its Path.Combine or
                            // Process.Start land in the catch below.
                            Start_KVM_Viewer(kvmRedirection.Hostname.ToString());
                        }
                        catch (Exception viewerException)
                        {
                            utils.LogMessage(MessageType.Error, viewerException.Message);
                            utils.LogMessage(MessageType.Error, viewerException.StackTrace);
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
                            // lblStatusInfo.Invoke marshals to the same UI thread as
                            // grpboxKVMRedirection.Invoke, because both controls belong to this
                            // form.
                            lblStatusInfo.Invoke(new ShowTRStatus(ShowError), utils.Localize("StrKVMOperationFailed"));
                        }
                    }
                    else
                    {
                        string host = kvmRedirection.Hostname.ToString();
                        string cmdargs = string.Empty;

                        // QuoteArgument wraps the host in quotes, giving for example -h "B".
                        if (!IPPresent)
                            cmdargs = String.Format("-h {0}", QuoteArgument(host));
                        else
                            cmdargs = String.Format("-h {0}", QuoteArgument(nonManagementIPInterface));

                        string viewerFileName = "AMDKVMConnect.exe";
                        string filePath = exePath + Path.DirectorySeparatorChar + viewerFileName;

                        Process KVMProcess = new Process();

                        utils.LogMessage(MessageType.Info, "Launching LANLETRA KVM Connect from (" +filePath+ ") with Arguments: "+ cmdargs);
                        try
                        {
                            KVMProcess.StartInfo.FileName = filePath;
                            KVMProcess.StartInfo.Arguments = cmdargs;
                            // The process runs hidden with no window, so its output is seen only
                            // through the log handlers below.
                            KVMProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            KVMProcess.StartInfo.CreateNoWindow = true;
                            KVMProcess.StartInfo.UseShellExecute = false;
                            // EnableRaisingEvents is required for Exited to fire. Process_Exit
                            // then reports the end and, with mbDisableKVMBit still true, sends the
                            // disable command.
                            KVMProcess.EnableRaisingEvents = true;
                            KVMProcess.Exited += new EventHandler(Process_Exit);

                            // Redirecting output requires UseShellExecute to be false, which is
                            // set above.
                            KVMProcess.StartInfo.RedirectStandardOutput = true;
                            KVMProcess.OutputDataReceived += (sobj, evt) =>
                            {
                                if (!string.IsNullOrEmpty(evt.Data))
                                {
                                    utils.LogMessage(MessageType.Info, evt.Data);
                                }
                            };

                            KVMProcess.StartInfo.RedirectStandardError = true;
                            KVMProcess.ErrorDataReceived += (sobj, evt) =>
                            {
                                if (!string.IsNullOrEmpty(evt.Data))
                                {
                                    utils.LogMessage(MessageType.Info, evt.Data);
                                }
                            };
                            KVMProcess.Start();
                            // BeginOutputReadLine and BeginErrorReadLine must come after Start.
                            // Each non-empty line is logged at Info level, standard error
                            // included.
                            KVMProcess.BeginOutputReadLine();
                            KVMProcess.BeginErrorReadLine();
                            utils.LogMessage(MessageType.Info, viewerFileName + " launched " + cmdargs);
                            // Waits two seconds on this worker before hiding the dialog;
                            // Process_Exit shows it again.
                            Thread.Sleep(2000);

                            this.Invoke(new UpdateUIWhileProcessing(HideWindow));

                        }
                        catch (Exception mgrRedirException)
                        {
                            string info_message_kvm_fail;
                            // The console event names the Windows user and the device.
                            info_message_kvm_fail = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> initiated Boot to Bios session failed on the device <" + utils.SystemName + ">.";
                            utils.LogToConsole(EventSeverity.Error, info_message_kvm_fail);
                            grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                            lblSysName.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                            
                            grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(EnableCancel));

                            string errmsg = utils.Localize("strSSHorTelnetNotAvailable");
                            utils.LogMessage(MessageType.Error, errmsg);
                            utils.LogMessage(MessageType.Error, mgrRedirException.Message);
                            utils.LogMessage(MessageType.Error, mgrRedirException.StackTrace);
                            lblStatusInfo.Invoke(new ShowTRStatus(ShowError), errmsg);

                            // Brings the dialog back; setting Visible to true has no effect if it
                            // is still visible.
                            this.Invoke(new UpdateUIWhileProcessing(ShowWindow));
                        }
                    }
                }
                else
                {
                    // Reached on a non-zero error code or a reply without session details. The
                    // details are hidden, the combo is disabled and the header's message is shown.
                    grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                    grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                    grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                    grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                    string errmsg = ampsError.ErrorMessage;

                    grpboxKVMRedirection.Invoke(new ShowTRStatus(ShowStatus), errmsg);
                    grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));

                    return;
                }
            }
            else
            {
                // On a null reply, the combo is rebuilt from the existing list and then the
                // failure is shown.
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(FillKVMRedirectionDetails));
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
            }

        }

        /// <summary>
        /// Sends Get-Settings and returns true when CloudEnable is non-zero, after storing the
        /// server name and the two certificate paths that Start_KVM_Viewer uses. If no settings are
        /// read, the result comes from a freshly constructed DASHSettings.
        /// </summary>
        private Boolean ReadACMSSettings()
        {
            DASHSettings ACMSConfiguration = new DASHSettings();
            int nStatus = 0;
            AMPSError ampsError = new AMPSError();

            {
                // Only the command name is sent; there is no request body.
                string[] input = new string[1];
                input[0] = "Get-Settings";

                string[] response = utils.RequestSelectedProvider(ref input, ref nStatus);

                if (nStatus != -1)
                {
                    if (response != null)
                    {
                        if (response.Length >= 1)
                        {

                            JsonParser.JsonSerializable<AMPSError>.Deserialize(ref ampsError, response[0]);

                            // The settings are read only when the reply carries them after its header.
                            if (ampsError.ErrorCode == 0 && response.Length > 1)
                            {
                                JsonParser.JsonSerializable<DASHSettings>.Deserialize(ref ACMSConfiguration, response[1]);

                                if (ACMSConfiguration.CloudEnable != 0)
                                {

                                    acmsServerName = ACMSConfiguration.CloudServerName;
                                    // These paths are wrapped in quotes here because they go into
                                    // the argument string without passing through QuoteArgument.
                                    acmsCertPath = "\"" + Path.Combine(Environment.GetEnvironmentVariable("AMPS_INSTALL_DIR"), "certs", "consolecert.pem") + "\"";
                                    acmsCaPath = "\"" + Path.Combine(Environment.GetEnvironmentVariable("AMPS_INSTALL_DIR"), "certs", "acmscert.pem") + "\"";

                                }
                            }
                        }

                    }
                    else
                    {
                        utils.LogMessage(MessageType.Error, "Configuration response is null");
                        // This -2 stays local; the return value depends on CloudEnable only.
                        nStatus = -2;
                    }
                }
            }

            return ACMSConfiguration.CloudEnable != 0;
        }

        /// <summary>
        /// Removes every double quote, drops trailing backslashes and wraps the rest in quotes so
        /// the value stays one argument: a"b\ becomes "ab", and null becomes "". Trailing
        /// backslashes are dropped because, under the usual Windows argument parsing, a backslash
        /// before the closing quote would escape it.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            string cleaned = (value ?? string.Empty).Replace("\"", string.Empty).TrimEnd('\\');
            return "\"" + cleaned + "\"";
        }

        /// <summary>
        /// Runs on worker t and lets exceptions reach its caller, which reports them.
        /// </summary>
        private void Start_KVM_Viewer(string strhostname)
        {
            // Cleared first, so Process_Exit sends no disable command for this viewer.
            mbDisableKVMBit = false;
            // The viewer folder comes from an environment variable. If that variable is not set,
            // Path.Combine throws ArgumentNullException and KVMRedirectionConnect's catch reports
            // the failure.
            var exePath = Path.Combine(Environment.GetEnvironmentVariable("AMDKVMViewer_64"), "AMDKVMViewer.exe");

            string privatekeypath = "\"" + Path.Combine(Environment.GetEnvironmentVariable("AMPS_INSTALL_DIR"), "certs", "KVMSSHKey") + "\"";
            // For host H this gives -h "H" -u kvm -i followed by the quoted key path under the
            // install folder's certs directory.
            string cmdargs = "-h " + QuoteArgument(strhostname) + " -u kvm -i " + privatekeypath;

           

            // When cloud use is set, relay arguments are added: -r with the quoted server name,
            // -rc and -rk with the console certificate path, and -rca with the CA certificate
            // path.
            if (ReadACMSSettings())
            {
                 cmdargs = cmdargs + " -r " + QuoteArgument(acmsServerName) + " -rc " + acmsCertPath + " -rk " + acmsCertPath + " -rca " + acmsCaPath;
            }
            utils.LogMessage(MessageType.Info, "QT Viewer arguments: " + cmdargs);

            Process process = new Process
            {
                StartInfo =
                               {
                                   FileName = exePath,
                                   Arguments = cmdargs,
                                   WindowStyle = ProcessWindowStyle.Hidden,
                                   UseShellExecute = false,
                                   CreateNoWindow = true
                               },
                EnableRaisingEvents = true,
            };
            // Uses the same Exited handler as the connect executable.
            process.Exited += new EventHandler(Process_Exit);

            process.StartInfo.RedirectStandardOutput = true;
            process.OutputDataReceived += (sobj, evt) =>
            {
                if (!string.IsNullOrEmpty(evt.Data))
                {
                    utils.LogMessage(MessageType.Info, evt.Data);
                }
            };

            process.StartInfo.RedirectStandardError = true;
            process.ErrorDataReceived += (sobj, evt) =>
            {
                if (!string.IsNullOrEmpty(evt.Data))
                {
                    utils.LogMessage(MessageType.Info, evt.Data);
                }
            };

            // Returns as soon as the process has started; the end of the session is handled by
            // Process_Exit.
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }
        /// <summary>
        /// Lets KVMRedirectionConnect read the selected instance through Invoke, which returns it
        /// boxed as an object.
        /// </summary>
        public delegate uint UpdateInstance();

        #region Process_Exit
        /// <summary>
        /// Raised on a thread-pool thread when the viewer exits, so all UI work goes through
        /// Invoke. It logs the session to the console, shows the dialog again with a green end
        /// message, then re-enables Close.
        /// </summary>
        private void Process_Exit(object sender, EventArgs e)
        {
            string info_message_kvm;
            try
            {
                info_message_kvm = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> initiated Boot to Bios session on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Info, info_message_kvm);
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                grpboxKVMRedirection.Invoke(new UpdateUIWhileProcessing(ShowWindow));

                utils.LogMessage(MessageType.Info, "KVM Session ended on: " + utils.SystemName);

                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                grpboxKVMRedirection.Invoke(new ShowTRStatus(ShowSuccessStatus), utils.Localize("StrKVMSessionEnded"));
                grpboxKVMRedirection.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
            }
            catch (Exception exProcess_Exit)
            {
                utils.LogMessage(MessageType.Error, "Process Exit - " + exProcess_Exit.Message);
                utils.LogMessage(MessageType.Error, "Process Exit - " + exProcess_Exit.StackTrace);

            }

            // Called outside the try, so the disable is attempted even when the UI updates fail.
            disableKVMState();
        }
        #endregion

        /// <summary>
        /// Does nothing when Start_KVM_Viewer has cleared mbDisableKVMBit. It uses the instanceNo
        /// set before the start command, so the disable targets the same service.
        /// </summary>
        private void disableKVMState()
        {
            if (!mbDisableKVMBit)
                return;

            string[] response = sendKVMRedirectionCommand("KVMRDisable-System", utils.ResourceID, instanceNo, Redirection_Action.Disable);

            // Any non-null reply counts as success; the error header is not checked.
            if (response != null)
            {
                utils.LogMessage(MessageType.Info, "BootToBIOS Redirection Disconnect successful.");
            }
            else
            {
                utils.LogMessage(MessageType.Error, "BootToBIOS Redirection Disconnect failed.");
            }

        }

        private void CloseForm()
        {
            this.Close();
        }
        /// <summary>
        /// Builds the same two-element input as the queries: the command name, then a JSON request
        /// holding utils.ResourceID, the given instance and the action. The reply array is returned
        /// as it is, including null.
        /// </summary>
        private string[] sendKVMRedirectionCommand(string KVMRedirectionCommand, System.UInt32 resourceID, System.UInt32 instanceNo, Redirection_Action action)
        {

            var privateKeyPath = Path.Combine(Environment.GetEnvironmentVariable("AMPS_INSTALL_DIR") ?? string.Empty, "certs", "KVMSSHKey");

            
                string[] input = new string[2];
            input[0] = KVMRedirectionCommand;
            
            KVMRedirectionRequest KVMRedirectionReq = new KVMRedirectionRequest();
            KVMRedirectionReq.ResourceID = utils.ResourceID;
            KVMRedirectionReq.RedirectionInstance = instanceNo;
            KVMRedirectionReq.RedirectionAction = action;
            JsonParser.JsonSerializable<KVMRedirectionRequest>.Serialize(KVMRedirectionReq, ref input[1]);

            return utils.RequestProvider(input);
        }
        

        private void HideImage()
        {
            busyImage.Visible = false;
        }

         
        private void HideWindow()
        {
            this.Visible = false;
        }

        private void ShowWindow()
        {
            this.Visible = true;
        }

        /// <summary>
        /// Used while a provider call runs. EnableCancel turns only Close back on; Start is
        /// re-enabled by the selection handler.
        /// </summary>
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
        /// Must run on the UI thread because it reads the combo, which is why KVMRedirectionConnect
        /// calls it through Invoke.
        /// </summary>
        private uint GetInstanceNo()
        {
            return Convert.ToUInt32(SelectedRedirection().RedirectionInstance);
        }

        /// <summary>
        /// The service of the combo's selected entry, whose text is its service name and instance.
        /// </summary>
        private Address SelectedRedirection()
        {
            // The text built here must match the item text added in FillKVMRedirectionDetails.
            // List.Find returns null when no entry matches.
            return KVMRedirectionEnumerate.Find(r => (r.RedirectionSAPName.ToString() + " " + r.RedirectionInstance.ToString()).Equals(cmbSlctProtocol.SelectedItem));
        }
        public delegate void ShowTRStatus(string message);

        /// <summary>
        /// lblError and lblStatusInfo overlap on the form, so callers hide whichever one is not in
        /// use.
        /// </summary>
        private void ShowError(string message)
        {
            lblError.Text = message;
            lblError.ForeColor = Color.Red;
            lblError.Visible = true;
            utils.LogMessage(MessageType.Error, message);


        }

        /// <summary>
        /// Red like ShowError, but shown in lblStatusInfo; it is also logged as an error.
        /// </summary>
        private void ShowStatus(string message)
        {
            lblStatusInfo.Text = message;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            utils.LogMessage(MessageType.Error, message);


        }

        /// <summary>
        /// Green and logged at Info level; used for the session-end message.
        /// </summary>
        private void ShowSuccessStatus(string message)
        {
            lblStatusInfo.Text = message;
            lblStatusInfo.ForeColor = Color.Green;
            lblStatusInfo.Visible = true;

            utils.LogMessage(MessageType.Info, message);

        }

        private void BootToBIOS_FormClosed(object sender, FormClosedEventArgs e)
        {
            utils.LogWindowStateMessage(this.Title, WindowStatus.Closed);
        }

        private void cmbSlctProtocol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every typed character as handled stops it from moving the drop-down list's
            // selection by first letter.
            e.Handled = true;
        }

        private void RunningSession()
        {
            string message = utils.Localize("RunningSession");

            // Stores the user's OK or Cancel answer in result.
            result = MessageBox.Show(this, message, utils.Localize("Title_BootToBIOS"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        [Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            // Keeps the page data both in _pageData and in utils._pageData, and always returns
            // true.
            base.Initialize(assembly, formData, pageData);
            _pageData = pageData;
            utils._pageData = pageData;
            return true;
        }
    }
}
