/*
 * Loads a dialog that triggers inventory for one device and reports the outcome. On load, a worker
 * thread checks the user's authorization, then sends the "Inventory-System" command with the
 * device's resource ID through utils.RequestProvider. Each result is passed back to the UI thread
 * through gbInventory.Invoke to swap the busy image and labels. The OK button stays disabled until
 * the worker finishes. Closing the dialog aborts the worker if it is still running.
 */
namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Runs hardware inventory for device
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Taken as Exception")]
    public partial class Inventory : SmsCustomDialog
    {
        /// <summary>
        /// Set only by Initialize, alongside the copy handed to utils.
        /// </summary>
        SmsPageData _pageData;
        /// <summary>
        /// Worker running InventoryTasks. It is created in Inventory_Load and checked and aborted
        /// in Inventory_FormClosing.
        /// </summary>
        private Thread t;

        public Inventory()
        {
            // Runs before getResourceStrings, so the resource manager is in place before that
            // method's Localize calls.
            utils.SetResourceManager();
            // With this on, touching a control from the worker thread throws, which is why
            // InventoryTasks routes every UI change through Invoke.
            CheckForIllegalCrossThreadCalls = true;
            this.InitializeComponent();
            // Must follow InitializeComponent because it writes to the controls created there,
            // replacing their designer texts with localized ones.
            this.getResourceStrings();
        }

        private void Inventory_Load(object sender, EventArgs e)
        {
            // Only the labels are hidden, so the busy image stays visible as the sole feedback
            // while the worker runs.
            this.HideLabel();
            this.btnOK.Enabled = false;
            // The caption becomes the localized "gbInventory" text, then a space and the system
            // name in single quotes.
            this.Text = utils.Localize("gbInventory") + " '" + utils.SystemName + "'" ;
            utils.LogWindowStateMessage(this.Title, WindowStatus.Opened);
            // The request runs on its own thread, so the dialog can paint and respond while
            // waiting for the authorization check and the provider.
            t = new Thread(new ThreadStart(InventoryTasks));
            t.Start();
        }

        private void getResourceStrings()
        {
            this.Title = utils.Localize("Title_Inventory");
            this.btnOK.Text = utils.Localize("btnOk");
            this.gbInventory.Text = utils.Localize("gbInventory");
            this.lblStatus.Text = utils.Localize("lblStatusInventory");
            btnhelp.Text = utils.Localize("btnhelp");
        }

        private void InventoryTasks()
        {
            try
            {
                bool isAuthorised = false;
                // The return code picks the branch: 0 means the check ran and isAuthorised is
                // meaningful, -1 gives the connection-failure message, and any other value gives
                // the generic failure message.
                int queryRes = RBACheck.IsUserAuthorisedForOOB(ref isAuthorised);
                if (queryRes == 0)
                {
                    if (isAuthorised)
                    {
                        gbInventory.Invoke(new UpdateUIWhenProcessingDone(HideLabel));
                        string[] res = this.sendInventoryCommand("Inventory-System", utils.ResourceID);

                        // Success is judged by utils.IsQueryExecutedSuccessfully. Any other
                        // answer, including null, is logged as a failure.
                        if (utils.IsQueryExecutedSuccessfully(res))
                        {
                            string logMsg = "User <" + Environment.UserDomainName + @"\" + Environment.UserName + ">" + " initiated inventory on the device <" + utils.SystemName + ">.";
                            utils.LogToConsole(EventSeverity.Info, logMsg);
                            this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.HideImage));
                            this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.ShowSuccessMsg));
                        }
                        else
                        {
                            string logwarningMsg = "User <" + Environment.UserDomainName + @"\" + Environment.UserName + ">" + " initiated inventory failed on the device <" + utils.SystemName + ">.";
                            utils.LogToConsole(EventSeverity.Error, logwarningMsg);

                            // A null result goes through ResNullError, which makes the same
                            // HideImage and Error calls as this branch.
                            if (res != null)
                            {
                                this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.HideImage));
                                this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.Error));
                            }
                            else
                            {
                                this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.ResNullError));
                            }
                        }
                    }
                    else
                    {
                        this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.HideImage));
                        this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.AuthorizationError));
                    }
                }
                else
                {
                    // InventoryTasks only runs on the worker thread, where this is true once the
                    // form's handle exists, so these Invokes are normally reached.
                    if (this.InvokeRequired)
                    {
                        this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.HideImage));

                        this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.HideLabel));
                    }

                    if (queryRes == -1)
                    {
                        // The message is the localized inventory title, a space, then the
                        // localized connection-failure text.
                        string msg = utils.Localize("Title_Inventory") + " " + utils.Localize("ConnectionFailError") ;
                        if (this.InvokeRequired)
                        {
                            this.gbInventory.Invoke(new UpdateUIWithStringParameter(this.ConnectionFailError), new object[] { msg });
                        }
                    }
                    else
                    {
                        if (this.InvokeRequired)
                        {
                            this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.Error));
                        }
                    }
                }

                // OK stays disabled until every path of the check and request has finished, so the
                // dialog shows a final result before it can be dismissed through it; after an
                // exception the catch below enables it.
                this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.EnableButton));
            }
            catch (Exception ex)
            {
                // The failure is shown and OK enabled, as on the other failure paths.
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
                // Invoke itself can throw, for example once the form's handle is gone, so failures
                // while reporting the first error are only logged.
                try
                {
                    this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.ResNullError));
                    this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.EnableButton));
                }
                catch (Exception exp)
                {
                    utils.LogMessage(MessageType.Error, exp.Message);
                }
            }
        }

        /// <summary>
        /// Replaces the status text with the localized restricted-user message in the error label
        /// and logs it.
        /// </summary>
        private void AuthorizationError()
        {
            this.lblStatus.Visible = false;
            this.lblError.Text = utils.Localize("RestrictUser");
            this.lblError.Visible = true;
            utils.LogMessage(MessageType.Error, this.lblError.Text);
        }

        /// <summary>
        /// Reached from the worker through Invoke, so it already runs on the UI thread and its
        /// nested Invokes run there directly.
        /// </summary>
        private void ResNullError()
        {
            this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.HideImage));
            this.gbInventory.Invoke(new UpdateUIWhenProcessingDone(this.Error));
        }

        private void HideImage()
        {
            busyImage.Visible = false;
        }

        private void HideLabel()
        {
            this.lblError.Visible = false;
            this.lblStatus.Visible = false;
        }

        /// <summary>
        /// Builds the text as the localized initiated-on phrase, the system name in single quotes,
        /// then the localized after-completion phrase, and logs it.
        /// </summary>
        private void ShowSuccessMsg()
        {
            this.lblStatus.Visible = true;

           this.lblStatus.Text = utils.Localize("lblInventoryInitiatedOn") 
               + " '" + utils.SystemName+ "' " 
               + utils.Localize("lblaftercompletionprocess");
            utils.LogMessage(MessageType.Info, this.lblStatus.Text);
        }

        /// <summary>
        /// ForeColor is set again here, so the label is red however it was styled before.
        /// </summary>
        private void Error()
        {
            this.lblError.ForeColor = Color.Red;
            this.lblError.Visible = true;
            this.lblError.Text = utils.Localize("lblInventoryFailed");
            utils.LogMessage(MessageType.Error, this.lblError.Text);
        }

        /// <summary>
        /// Same as Error, except the text names the device in single quotes and ends with a period.
        /// </summary>
        private void SetError()
        {
            this.lblError.ForeColor = Color.Red;
            this.lblError.Text = utils.Localize("lblInventoryFailedOn") + " '" + utils.SystemName + "'.";
            this.lblError.Visible = true;
            utils.LogMessage(MessageType.Error, this.lblError.Text);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "Taken as Exception")]
        private string[] sendInventoryCommand(string InventoryCommand, uint resourceID)
        {
            string[] objRequest = new string[2];
            objRequest[0] = InventoryCommand;
            InventoryRequest req = new InventoryRequest() { ResourceID = resourceID};
            JsonParser.JsonSerializable<InventoryRequest>.Serialize(req, ref objRequest[1]);
            return utils.RequestProvider(objRequest);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnhelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_InventoryCollection);
        }

        /// <summary>
        /// Takes the message as a parameter because the worker builds it and passes it in the
        /// Invoke argument array.
        /// </summary>
        private void ConnectionFailError(string msg)
        {
            this.lblError.Text = msg;
            this.lblError.Visible = true;
            utils.LogMessage(MessageType.Error, msg);
        }

        /// <summary>
        /// If the worker is still running, for example while waiting on the provider, it is aborted
        /// so it does not keep working after the dialog closes.
        /// </summary>
        private void Inventory_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (t != null && t.IsAlive)
            {
                t.Abort();
            }
        }

        /// <summary>
        /// Called last on every worker path, including the exception path.
        /// </summary>
        private void EnableButton()
        {
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Pairs with the Opened entry logged in Inventory_Load.
        /// </summary>
        private void Inventory_FormClosed(object sender, FormClosedEventArgs e)
        {
            utils.LogWindowStateMessage(this.Title, WindowStatus.Closed);
        }

        /// <summary>
        /// Initializes the dialog and stores the page data for this dialog and its utilities.
        /// </summary>
        /// <param name="assembly">[IN] Assembly object that this dialog box is in.</param>
        /// <param name="formData">[IN] Data to be sent to the page.</param>
        /// <param name="pageData">[IN] PageData object associated with the page.</param>
        /// <returns>returns true.</returns>
        [Obsolete]
        public override bool Initialize(System.Reflection.Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            // Initialize base class
            base.Initialize(assembly, formData, pageData);

            // The page data is kept both on this dialog and in the shared utils object.
            _pageData = pageData;
            utils._pageData = pageData;

            return true;
        }
    }

    /// <summary>
    /// Data contract for the request payload; serialized by sendInventoryCommand into element 1 of
    /// the request array.
    /// </summary>
    [DataContract]
    public class InventoryRequest
    {
        /// <summary>
        /// Device identifier taken from utils.ResourceID when the request is built.
        /// </summary>
        [DataMember]
        public uint ResourceID { get; set; }
    }
}
