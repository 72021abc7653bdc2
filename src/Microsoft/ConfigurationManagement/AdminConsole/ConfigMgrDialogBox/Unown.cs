/*
 * The dialog asks a provider whether a device can be unowned, then sends the unown command when
 * the user clicks Start. On load it disables the buttons, hides the device controls and starts a
 * worker thread. That thread runs QueryUnown on a second thread and waits for it; a supported
 * result shows the controls and enables Start, and any other result shows a red status. Start runs
 * DoUnown on a new thread, which sends the command and reports the outcome in lblStatusInfo.
 * Worker threads change controls only through Invoke, and the fields t and threads keep the
 * threads so that closing the form can stop any that are still running.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public class Unown : SmsCustomDialog
    {
        /// <summary>
        /// Holds the latest worker thread: first the support check started in Unown_Load, then the
        /// DoUnown thread started by Start, which replaces the earlier reference.
        /// </summary>
        System.Threading.Thread t;

        /// <summary>
        /// Lets ShowStatus be passed to Invoke together with its message argument.
        /// </summary>
        public delegate void ShowTRStatus(string message);

        /// <summary>
        /// Holds the thread that runs QueryUnown; FormClosing checks it as well as t.
        /// </summary>
        private System.Threading.Thread threads;
        /// <summary>
        /// Set in Initialize from the page data handed to the dialog.
        /// </summary>
        private SmsPageData _pageData; // For utils

        public Unown()
        {
            InitializeComponent();

            // Runs before getResourceStrings, which reads most captions through utils.Localize.
            utils.SetResourceManager();

            getResourceStrings();

            // Cross-thread access to controls is checked, which is why every UI change made by the
            // worker methods goes through Invoke.
            Form.CheckForIllegalCrossThreadCalls = true;

            this.Focus();


        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_Unown);
        }

        private void getResourceStrings()
        {
            this.Title = utils.Localize("Title_Unown");
            this.grpboxUnown.Text = "Unown";
            this.btnHelp.Text = utils.Localize("btnhelp");
            this.lblSysName.Text = utils.Localize("lblSysName");
            this.grpboxOnStartClick.Text = utils.Localize("grpboxOnStartClick");
            this.btnConnect.Text = utils.Localize("btnstart");
            this.btnCancel.Text = utils.Localize("btnclose");
        }

        /// <summary>
        /// Starts the dialog with both buttons disabled and the device fields hidden, so nothing
        /// can be started or closed until the support check ends. The busy image keeps its designer
        /// visibility during the check. The title joins a localized prefix with the system name in
        /// quotes.
        /// </summary>
        private void Unown_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = utils.Localize("unownDevice") + " '" + utils.SystemName + "'";
                this.txtSysName.Text = utils.SystemName;
                utils.LogWindowStateMessage(this.Title, WindowStatus.Opened);
                // Load runs on the UI thread, so this Invoke runs DisableButtons at once on the
                // same thread.
                grpboxUnown.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                this.btnCancel.Enabled = false;
                lblSysName.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                // The support check runs off the UI thread so the form can paint while the
                // provider answers.
                t = new System.Threading.Thread(CheckIfUnownSupported);
                t.Start();
            }
            catch (Exception exception)
            {
                utils.LogMessage(MessageType.Error, exception.Message);
                utils.LogMessage(MessageType.Error, exception.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Also hides lblStatusInfo, but makeControlsVisible leaves it hidden; only the status
        /// methods show it again.
        /// </summary>
        private void makeControlsInvisible()
        {
            this.lblStatusInfo.Visible = false;
            this.lblSysName.Visible = false;
            this.txtSysName.Visible = false;
            this.grpboxOnStartClick.Visible = false;
        }

        private void makeControlsVisible()
        {
            this.lblSysName.Visible = true;
            this.txtSysName.Visible = true;
            this.grpboxOnStartClick.Visible = true;
        }
        /// <summary>
        /// Any worker thread still alive when the form closes is aborted. Either field can be null
        /// if Load or Start never created that thread.
        /// </summary>
        private void Unown_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (t != null || threads != null)
            {
                if (threads != null && threads.IsAlive)
                {
                    threads.Abort();
                }
                if (t != null && t.IsAlive)
                {
                    t.Abort();
                }
            }
        }
        /// <summary>
        /// Runs on t. It starts QueryUnown on a second thread and blocks on Join until the query
        /// ends. Any failure, including one raised on the query thread, hides the busy image and
        /// the device controls and is logged. Whatever the outcome, Cancel is enabled at the end so
        /// the dialog can be closed.
        /// </summary>
        private void CheckIfUnownSupported()
        {

            try
            {
                // An exception on the query thread is handed back here, so the catch below sees it.
                Exception queryException = null;
                this.threads = new System.Threading.Thread(() =>
                {
                    try
                    {
                        QueryUnown();
                    }
                    catch (Exception exception)
                    {
                        queryException = exception;
                    }
                });
                this.threads.Start();
                this.threads.Join();
                if (queryException != null)
                {
                    throw queryException;
                }
            }

            catch (Exception exception)
            {
                try
                {
                    // True here, because this method runs on t and not on the UI thread.
                    if (this.InvokeRequired == true)
                    {

                        grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));
                        grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                    }

                    utils.LogMessage(MessageType.Error, exception.Message);
                    utils.LogMessage(MessageType.Error, exception.StackTrace);
                }
                catch (Exception ex)
                {
                    utils.LogMessage(MessageType.Error, ex.Message);
                    utils.LogMessage(MessageType.Error, ex.StackTrace);
                }
            }
            // Reached after both the success path and the catch, so Cancel is enabled in either
            // case.
            if (this.InvokeRequired == true)
            {
                grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
            }
        }

        /// <summary>
        /// Shows a localized red message for a user without rights. Start stays disabled and the
        /// device fields stay hidden.
        /// </summary>
        private void RestrictedUser()
        {
            lblStatusInfo.Visible = true;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Text = utils.Localize("RestrictUserForDASHConfiguration");
            HideBusyImage();
        }

        /// <summary>
        /// Checks authorization first, then sends "check-Unown". A return of -1 from either call
        /// means failure. With a result, the first element is parsed as an AMPSError: ErrorCode 0
        /// enables Start through UnownSupported, and any other code shows "not supported". A null
        /// or empty result, or an exception, leads to ResNullError.
        /// </summary>
        private void QueryUnown()
        {
            bool isUserValid = false;
            int resultListener = RBACheck.IsUserAuthorisedForOOB(ref isUserValid);
            if (resultListener != -1)
            {
                if (isUserValid)
                {
                    AMPSError ampsError = new AMPSError();
                    try
                    {
                        // Slot 0 carries the command name; slot 1 receives the JSON form of a
                        // DiscoveryRequest holding the resource ID, written through ref by
                        // Serialize.
                        string[] queryUnownCommandArgs = new string[2];
                         queryUnownCommandArgs[0] = "check-Unown";
                            utils.LogMessage(MessageType.Info, "Sending Command:" + queryUnownCommandArgs[0]);
            
                         
                        JsonParser.JsonSerializable<DiscoveryRequest>.Serialize(new DiscoveryRequest { ResourceID = utils.ResourceID }, ref queryUnownCommandArgs[1]);
                        // resultListener is passed again by ref, so the -1 test below reads the
                        // status of this request and not the earlier authorization check.
                        string[] queryUnownResult = utils.RequestProvider(ref queryUnownCommandArgs, ref resultListener);
                        if (resultListener != -1)
                        {
                            if (queryUnownResult != null)
                            {
                                if (queryUnownResult.Length >= 1)
                                {
                                    // Only the first element is read; any further entries are
                                    // ignored.
                                    JsonParser.JsonSerializable<AMPSError>.Deserialize(ref ampsError, queryUnownResult[0]);
                                    if (ampsError.ErrorCode == 0)
                                    {
                                        if (this.InvokeRequired == true)
                                        {
                                            grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(UnownSupported));

                                        }
                                    }
                                    else
                                    {
                                        grpboxUnown.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), "Unown not supported on this device.");
                                    }

                                }
                                else
                                {
                                    grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                                }
                            }
                            else
                            {
                                if (this.InvokeRequired == true)
                                {
                                    grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));
                                    grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                                }
                            }
                        }
                        else
                        {
                            grpboxUnown.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), utils.Localize("unownDevice") + " " + utils.Localize("ConnectionFailError"));
                        }

                    }
                    catch (Exception ex)
                    {
                        utils.LogMessage(MessageType.Error, ex.Message);
                        utils.LogMessage(MessageType.Error, ex.StackTrace);
                        grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                    }
                }
                else
                {
                    // An unauthorized user gets no query; the method returns after showing the
                    // message.
                    grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(RestrictedUser));
                    return;
                }
            }
            else
            {
                // Logs, for example, "User <DOMAIN\name> initiated Discover task failed on the
                // device <PC01>." before the failure is shown in the dialog.
                string strLog = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> initiated Discover task failed on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Info, strLog);

                if (this.InvokeRequired == true)
                {
                    grpboxUnown.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), utils.Localize("unownDevice") + " " + utils.Localize("ConnectionFailError"));

                }
            }
        }


        /// <summary>
        /// On this path only, Start is enabled and the device fields are shown.
        /// </summary>
        private void UnownSupported()
        {
            HideBusyImage();
            btnConnect.Enabled = true;
            makeControlsVisible();
        }
        /// <summary>
        /// Fixed red failure text, also written to the log; the busy image is hidden.
        /// </summary>
        private void ResNullError()
        {
            lblStatusInfo.Text = "Unown operation failed.";
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            HideBusyImage();
            utils.LogMessage(MessageType.Error, lblStatusInfo.Text);

        }
        /// <summary>
        /// Shows the given message in red, hides the busy image and logs the message.
        /// </summary>
        private void UpdateFailStatus(string msg)
        {
            lblStatusInfo.Text = msg;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            HideBusyImage();
            utils.LogMessage(MessageType.Error, lblStatusInfo.Text);
        }

        /// <summary>
        /// Green counterpart of UpdateFailStatus, and it also enables Cancel so the dialog can be
        /// closed after a success.
        /// </summary>
        private void UpdateSuccessStatus(string msg)
        {
            lblStatusInfo.Text = msg;
            lblStatusInfo.ForeColor = Color.Green;
            lblStatusInfo.Visible = true;
            HideBusyImage();
            utils.LogMessage(MessageType.Error, lblStatusInfo.Text);
            this.btnCancel.Enabled = true;
        }

        private void DisableCombo()
        {

        }
        /// <summary>
        /// Shows the busy image at once on the UI thread, then sends the command from a new thread,
        /// which replaces the reference in t.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                busyImage.Visible = true;
                t = new System.Threading.Thread(DoUnown);
                t.Start();
            }
            catch (Exception exception)
            {
                utils.LogMessage(MessageType.Error, exception.Message);
                utils.LogMessage(MessageType.Error, exception.StackTrace);
            }

        }
        /// <summary>
        /// Runs on t. Both buttons are disabled and the device fields hidden before the command is
        /// sent. With a result, ErrorCode 0 gives a green success line; any other code shows the
        /// provider's ErrorMessage in red and enables Cancel. Start is not enabled again on any
        /// path here.
        /// </summary>
        private void DoUnown()
        {
            grpboxUnown.Invoke(new UpdateUIWhileProcessing(DisableButtons));
            grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));

            string errorMessage = string.Empty;

            this.Invoke(new MethodInvoker(() =>
            {

            }));

            utils.LogMessage(MessageType.Info, "Sending Command: Unown");
            // Sends the "Unown" command through sendUnownCommand, which builds the same kind of
            // argument pair as the check.
            string[] resultArray = sendUnownCommand("Unown", utils.ResourceID);

            if (resultArray != null)
            {
                AMPSError ampsError = new AMPSError();
                string path = System.Environment.GetEnvironmentVariable("AMPS_INSTALL_DIR") ?? string.Empty;
                string AMTRHelperPath = System.IO.Path.Combine(path, @"bin", @"ui");
                JsonParser.JsonSerializable<AMPSError>.Deserialize(ref ampsError, resultArray[0]);
                if (ampsError.ErrorCode == 0)
                {
                    grpboxUnown.Invoke(new UpdateUIWithStringParameter(UpdateSuccessStatus), "Unown attempted on device '" + utils.SystemName + "'");
                }
                else
                {
                    grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(makeControlsInvisible));
                    grpboxUnown.Invoke(new UpdateUIWhileProcessing(DisableButtons));
                    grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(DisableCombo));
                    // ShowStatus does not hide the busy image; the HideBusyImage call after this
                    // block does.
                    grpboxUnown.Invoke(new ShowTRStatus(ShowStatus), ampsError.ErrorMessage);
                    grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
                }
                grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(HideBusyImage));
                return;
            }
            else
            {
                // A null result means the provider returned nothing. UpdateFailStatus hides the
                // busy image, and Cancel is enabled again.
                grpboxUnown.Invoke(new UpdateUIWithStringParameter(UpdateFailStatus), "DASH opearation failed on system '" + utils.SystemName + "'");
                grpboxUnown.Invoke(new UpdateUIWhenProcessingDone(EnableCancel));
                return;
            }
        }
        /// <summary>
        /// Builds a two-slot argument array: the command name, then a JSON DiscoveryRequest built
        /// from utils.ResourceID. Returns the provider's raw result array, which may be null.
        /// </summary>
        private string[] sendUnownCommand(string strCommand, uint resourceID)
        {
            string[] args = new string[2];
            args[0] = strCommand;
            JsonParser.JsonSerializable<DiscoveryRequest>.Serialize(new DiscoveryRequest { ResourceID = utils.ResourceID }, ref args[1]);
            return utils.RequestProvider(args);

        }
        
        /// <summary>
        /// The busy image is shown only by btnConnect_Click or by its designer state.
        /// </summary>
        private void HideBusyImage()
        {
            busyImage.Visible = false;
        }
        /// <summary>
        /// Disables both Start and Cancel while work is in progress.
        /// </summary>
        private void DisableButtons()
        {
            btnConnect.Enabled = false;
            btnCancel.Enabled = false;
        }
        /// <summary>
        /// Enables only Cancel; Start keeps whatever state it had.
        /// </summary>
        private void EnableCancel()
        {
            btnCancel.Enabled = true;
        }
        /// <summary>
        /// Red status with logging, like UpdateFailStatus but without touching the busy image.
        /// </summary>
        private void ShowStatus(string message)
        {
            this.lblStatusInfo.Text = message;
            lblStatusInfo.ForeColor = Color.Red;
            lblStatusInfo.Visible = true;
            utils.LogMessage(MessageType.Error, message);
        }
        /// <summary>
        /// Logs the window as closed, paired with the "opened" log written in Unown_Load.
        /// </summary>
        private void Unown_FormClosed(object sender, FormClosedEventArgs e)
        {

            utils.LogWindowStateMessage(this.Title, WindowStatus.Closed);
        }

        /// <summary>
        /// Calls the base first, then stores the page data both in the field and on utils so utils
        /// calls see the same page. Always returns true.
        /// </summary>
        [Obsolete]
        public override bool Initialize(System.Reflection.Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            // Perform initialization here
            base.Initialize(assembly, formData, pageData);
            _pageData = pageData;
            utils._pageData = pageData;//For utils consistency

            return true;
        }
        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// form.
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
        ///  Creates the dialog box .
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Unown));
            this.grpboxUnown = new System.Windows.Forms.GroupBox();
            this.lblStatusInfo = new System.Windows.Forms.Label();
            this.grpboxOnStartClick = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.busyImage = new System.Windows.Forms.PictureBox();
            this.txtSysName = new System.Windows.Forms.TextBox();
            this.lblSysName = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpboxUnown.SuspendLayout();
            this.grpboxOnStartClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).BeginInit();
            this.SuspendLayout();
            // 
            // grpboxUnown
            // 
            this.grpboxUnown.BackColor = System.Drawing.Color.Transparent;
            this.grpboxUnown.Controls.Add(this.lblStatusInfo);
            this.grpboxUnown.Controls.Add(this.grpboxOnStartClick);
            this.grpboxUnown.Controls.Add(this.busyImage);
            this.grpboxUnown.Controls.Add(this.txtSysName);
            this.grpboxUnown.Controls.Add(this.lblSysName);
            this.grpboxUnown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.grpboxUnown.Location = new System.Drawing.Point(12, 12);
            this.grpboxUnown.Name = "grpboxUnown";
            this.grpboxUnown.Padding = new System.Windows.Forms.Padding(0);
            this.grpboxUnown.Size = new System.Drawing.Size(564, 397);
            this.grpboxUnown.TabIndex = 1;
            this.grpboxUnown.TabStop = false;
            this.grpboxUnown.Text = "Unown";
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.ForeColor = System.Drawing.Color.Red;
            this.lblStatusInfo.Location = new System.Drawing.Point(33, 241);
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(494, 30);
            this.lblStatusInfo.TabIndex = 14;
            this.lblStatusInfo.Text = "Unown not supported on the selected system";
            this.lblStatusInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // grpboxOnStartClick
            // 
            this.grpboxOnStartClick.Controls.Add(this.label2);
            this.grpboxOnStartClick.Controls.Add(this.label1);
            this.grpboxOnStartClick.Location = new System.Drawing.Point(16, 277);
            this.grpboxOnStartClick.Name = "grpboxOnStartClick";
            this.grpboxOnStartClick.Size = new System.Drawing.Size(530, 103);
            this.grpboxOnStartClick.TabIndex = 13;
            this.grpboxOnStartClick.TabStop = false;
            this.grpboxOnStartClick.Text = "On clicking Start";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(17, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(494, 21);
            this.label2.TabIndex = 14;
            this.label2.Text = "2. System will become un-manageable through DASH.";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(17, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(499, 41);
            this.label1.TabIndex = 13;
            this.label1.Text = "1. The managed system will be unowned and all provisioning data will be deleted.";
            // 
            // busyImage
            // 
            this.busyImage.ErrorImage = null;
            this.busyImage.Image = ((System.Drawing.Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new System.Drawing.Point(220, 100);
            this.busyImage.Name = "busyImage";
            this.busyImage.Size = new System.Drawing.Size(128, 128);
            this.busyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.busyImage.TabIndex = 10;
            this.busyImage.TabStop = false;
            // 
            // txtSysName
            // 
            this.txtSysName.Enabled = false;
            this.txtSysName.Location = new System.Drawing.Point(168, 31);
            this.txtSysName.Name = "txtSysName";
            this.txtSysName.Size = new System.Drawing.Size(301, 26);
            this.txtSysName.TabIndex = 8;
            // 
            // lblSysName
            // 
            this.lblSysName.AutoSize = true;
            this.lblSysName.Location = new System.Drawing.Point(9, 28);
            this.lblSysName.Name = "lblSysName";
            this.lblSysName.Size = new System.Drawing.Size(112, 20);
            this.lblSysName.TabIndex = 0;
            this.lblSysName.Text = "Device name ";
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(420, 416);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 6;
            this.btnConnect.Text = "Start";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(502, 416);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(12, 419);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // Unown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(588, 448);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grpboxUnown);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Unown";
            this.ShowInTaskbar = true;
            this.Text = "Unown";
            this.Title = "Unown";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Unown_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Unown_FormClosed);
            this.Load += new System.EventHandler(this.Unown_Load);
            this.grpboxUnown.ResumeLayout(false);
            this.grpboxUnown.PerformLayout();
            this.grpboxOnStartClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitializeComponent does not assign this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Also serves as the control the worker threads call Invoke on.
        /// </summary>
        private System.Windows.Forms.GroupBox grpboxUnown;
        /// <summary>
        /// The single status line that every outcome method writes to.
        /// </summary>
        private System.Windows.Forms.Label lblStatusInfo;
        private System.Windows.Forms.GroupBox grpboxOnStartClick;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Visible from the start of the check until a result hides it.
        /// </summary>
        private System.Windows.Forms.PictureBox busyImage;
        private System.Windows.Forms.TextBox txtSysName;
        private System.Windows.Forms.Label lblSysName;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
    }
}
