/*
 * Shows the result of a discovery request for one device in a dialog. The constructor hides the
 * result controls and localizes the labels, and Load starts a worker thread running
 * DiscoverySystemTask. That thread checks authorization, sends a JSON DiscoveryRequest with the
 * "Discover-System" command through utils.RequestProvider, and stores the deserialized reply in
 * the res field. It then uses Invoke to run one of UpdateDiscoveryResult, SetErrorMsg,
 * RestrictedUser or ConnectionFailMsg on the UI thread. Each of those hides the picture box,
 * enables OK, and shows either the device fields or a message; closing the form aborts the thread
 * if it is still running.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using System.Threading;
using Microsoft.ConfigurationManagement.ManagementProvider;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Request body serialized to JSON into param[1]; it carries only the resource ID of the device
    /// being discovered.
    /// </summary>
    [DataContract]
    internal class DiscoveryRequest
    {
        [DataMember]
        public UInt32 ResourceID { get; set; }
    }

    /// <summary>
    /// Reply deserialized from result[1]; UpdateDiscoveryResult picks the display from DASHCapable:
    /// 1 shows the fields, 2 and 0 show a localized message.
    /// </summary>
    [DataContract]
    internal class DiscoveryResponse
    {
        [DataMember]
        public int DASHCapable { get; set; }

        [DataMember]
        public string DASHPort { get; set; }

        [DataMember]
        public string DASHVersion { get; set; }

        [DataMember]
        public string Hostname { get; set; }

        [DataMember]
        public string ProductVendor { get; set; }

        [DataMember]
        public string ProductVersion { get; set; }

        [DataMember]
        public string ProtocolVersion { get; set; }

        [DataMember]
        public string[] SecurityProfiles { get; set; }
    }


    public partial class DiscoverSystem : SmsCustomDialog
    {
        /// <summary>
        /// Written only on the worker thread after a successful query and read on the UI thread
        /// through Invoke; if the query fails it stays null, which routes to SetErrorMsg.
        /// </summary>
        private DiscoveryResponse res=null;
        /// <summary>
        /// Kept so FormClosing can abort a discovery that is still running.
        /// </summary>
        private Thread t;
        public DiscoverSystem()
        {
            // Turned on so that a control touched off the UI thread raises an exception; the
            // worker therefore reaches controls only through Invoke.
            Control.CheckForIllegalCrossThreadCalls = true;
            utils.SetResourceManager();
            InitializeComponent();
            // OK stays disabled until a result or an error arrives, since every UI callback below
            // enables it.
            btnok.Enabled = false;
            MakeControlInvisible();
            // Runs after InitializeComponent so the localized strings replace the designer texts.
            getResourceStrings();
        }

        void DiscoverSystem_Load(object sender, EventArgs e)
       {
            this.Text = utils.Localize("lbldiscoveryondevice") + " '" + utils.SystemName + "'";
            utils.LogWindowStateMessage(Title, WindowStatus.Opened);
            // The request runs off the UI thread, so the dialog stays responsive and shows the
            // picture box while waiting.
            t = new Thread(this.DiscoverySystemTask);
            t.Start();        
       }

        private void getResourceStrings()
        {
            Title                   = utils.Localize("Title_Discover");
            grpbxdicovery.Text      = utils.Localize("grpbxdicoverysystem");
            lbldashcapable.Text     = utils.Localize("lbldashcapable");
            lbldashport1.Text       = utils.Localize("lbldashport1");
            lbldashversion1.Text    = utils.Localize("lbldashversion1");
            lblproductvendor1.Text  = utils.Localize("lblproductvendor1");
            lblproductversion1.Text = utils.Localize("lblproductversion1");
            lblprotocolversion1.Text= utils.Localize("lblprotocolversion1");
            lblsecurityporfiles.Text= utils.Localize("lblsecurityporfiles");
            btnhelp.Text            = utils.Localize("btnhelp");
            btnok.Text              = utils.Localize("btnOk");
        }


        /// <summary>
        /// Also hides the message label, which MakeControlVisible does not show again; only the
        /// error and status paths reveal it.
        /// </summary>
        private void MakeControlInvisible()
        {
            listBox1.Visible            = false;
            lbldashport1.Visible        = false;
            lbldashport2.Visible        = false;
            lbldashversion1.Visible     = false;
            lbldashversion2.Visible     = false;
            lblproductvendor1.Visible   = false;
            lblproductvendor2.Visible   = false;
            lblproductversion1.Visible  = false;
            lblproductversion2.Visible  = false;
            lblprotocolversion1.Visible = false;
            lblprotocolversion2.Visible = false;
            lblsecurityporfiles.Visible = false;
            lbldashcapable.Visible      = false;  
            lblmsgifErrornotdashsys.Visible = false;
            lblsecutiryprofiles2.Visible    = false;
        }

        private void MakeControlVisible()
        {
            listBox1.Visible            = true;
            lbldashport1.Visible        = true;
            lbldashport2.Visible        = true;
            lbldashversion1.Visible     = true;
            lbldashversion2.Visible     = true;
            lblproductvendor1.Visible   = true;
            lblproductvendor2.Visible   = true;
            lblproductversion1.Visible  = true;
            lblproductversion2.Visible  = true;
            lblprotocolversion1.Visible = true;
            lblprotocolversion2.Visible = true;
            lblsecurityporfiles.Visible = true;
            lbldashcapable.Visible      = true;
            lblsecutiryprofiles2.Visible    = true;
        }
        /// <summary>
        /// Called on the UI thread only when res is non-null. A DASHCapable value other than 0, 1
        /// or 2 leaves every result control hidden, with only OK enabled.
        /// </summary>
        private void UpdateDiscoveryResult()
        {
            btnok.Enabled = true;
            pictureBox1.Visible = false;
            if (res.DASHCapable == 1)
            {
                MakeControlVisible();
                assignvalues(res);
            }
            else if (res.DASHCapable == 2)
            {
                lblmsgifErrornotdashsys.Visible = true;
                pictureBox1.Visible = false;
                lblmsgifErrornotdashsys.Text = utils.Localize("UnmanagedDASHCapable");
            }
            else if (res.DASHCapable == 0)
            {
                lblmsgifErrornotdashsys.Visible = true;
                pictureBox1.Visible = false;
                lblmsgifErrornotdashsys.Text = utils.Localize("NotDashCapable");
            }

            // With DASHCapable 1 the message label keeps its empty designer text, so only the 0
            // and 2 cases are logged.
            if (!string.IsNullOrWhiteSpace(lblmsgifErrornotdashsys.Text))
            {
                utils.LogMessage(MessageType.Error, lblmsgifErrornotdashsys.Text);
            }
        }

        /// <summary>
        /// Each field is shown after a colon and spaces; a null field is replaced by the localized
        /// NA string instead of leaving the label empty.
        /// </summary>
        private void assignvalues(DiscoveryResponse res)
        {
            string colon = ":   ";
            string na = utils.Localize("NA");
            lbldashcapable.Text     = utils.SystemName + " " + utils.Localize("DashCapable");
            if (res.DASHPort != null)
            {
                lbldashport2.Text       = colon + res.DASHPort.ToString();
            }
            else
            {
                lbldashport2.Text       = colon + na;
            }

            if (res.DASHVersion != null)
            {
                lbldashversion2.Text    = colon + res.DASHVersion;
            }
            else
            {
                lbldashversion2.Text    = colon + na;
            }

            if (res.ProductVendor != null)
            {
                lblproductvendor2.Text  = colon + res.ProductVendor;
            }
            else
            {
                lblproductvendor2.Text  = colon + na;
            }
              if (res.ProductVersion != null)
            {
            lblproductversion2.Text = colon + res.ProductVersion;
            }
            else
            {
                lblproductversion2.Text = colon + na;
            }

              if (res.ProtocolVersion != null)
            {
            lblprotocolversion2.Text= colon + res.ProtocolVersion;
            }
            else
            {
                lblprotocolversion2.Text = colon + na;
            }

            // Profiles are numbered from 1: ["A","B"] gives the items "1. A" and "2. B". A null or
            // empty array gives a single NA item.
            if ( res.SecurityProfiles !=null && res.SecurityProfiles.Length!=0)
            {
                int i=1;
                foreach (var sp in res.SecurityProfiles)
                {
                    listBox1.Items.Add(i.ToString()+". "+sp );
                    i++;
                }
            }
            else
            {
                listBox1.Items.Add(na);
            }
        }

        /// <summary>
        /// Worker thread entry. A return of -1 from the authorization check is treated as a
        /// connection failure, separate from the user being unauthorized.
        /// </summary>
        public void DiscoverySystemTask()
        {
            try
            {
                bool isUserAuthorized = false;
                if (RBACheck.IsUserAuthorisedForOOB(ref isUserAuthorized) != -1)
                {
                    if (isUserAuthorized)
                    {
                        DiscoveryRequest req = new DiscoveryRequest();
                        req.ResourceID = utils.ResourceID;

                        // param[0] names the provider command, and param[1] is filled with the
                        // JSON request by reference.
                        string[] param = new string[2];
                        param[0] = "Discover-System";
                        JsonParser.JsonSerializable<DiscoveryRequest>.Serialize(req,ref param[1]);

                        string[] result = utils.RequestProvider(param);
                        // If the query fails, res stays null and the worker falls through to
                        // SetErrorMsg.
                        if (utils.IsQueryExecutedSuccessfully(result))
                        {
                            string consoleLog = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> initiated Discover task on the device <" + utils.SystemName + ">.";
                            utils.LogToConsole(EventSeverity.Info, consoleLog);
                            DiscoveryResponse obj = new DiscoveryResponse();
                            // result[1] holds the JSON reply; result[0] is left to
                            // IsQueryExecutedSuccessfully.
                            JsonParser.JsonSerializable<DiscoveryResponse>.Deserialize(ref obj,result[1]);
                            res = obj;
                        }
                        if (res != null)
                        {
                        // Invoke blocks the worker until the callback has finished on the UI
                        // thread.
                        lbldashcapable.Invoke(new UpdateUIWhenProcessingDone(UpdateDiscoveryResult));
                        }
                        else
                        {
                            lbldashcapable.Invoke(new UpdateUIWhenProcessingDone(SetErrorMsg));
                        }
                    }
                    else
                    {
                        grpbxdicovery.Invoke(new UpdateUIWhenProcessingDone(RestrictedUser));
                    }
                }
                else
                {
                    string consoleLog = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> initiated Discover task failed on the device <" + utils.SystemName + ">.";
                    utils.LogToConsole(EventSeverity.Info, consoleLog);
                    // On the worker thread InvokeRequired is true, so the combined localized
                    // message is shown.
                    if (InvokeRequired)
                    {
                        grpbxdicovery.Invoke(new UpdateUIWithStringParameter(ConnectionFailMsg), new object[] { utils.Localize("lbldiscovery") + " " + utils.Localize("ConnectionFailError") });
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception from the request, parsing or marshaling lands here, including the
                // abort raised from FormClosing. The inner try catches a second failure, such as
                // Invoke throwing on a closed form, so it is only logged.
                utils.LogMessage(MessageType.Error, e.Message);
                utils.LogMessage(MessageType.Error, e.StackTrace );
                try
                {
                    lbldashcapable.Invoke(new UpdateUIWhenProcessingDone(SetErrorMsg));
                }
                catch (Exception exp)
                {
                    utils.LogMessage(MessageType.Error, exp.Message);
                }
            }
        }


        /// <summary>
        /// RestrictedUser, SetErrorMsg and ConnectionFailMsg follow the same steps: hide the
        /// picture box, enable OK, show the message in red, and log it as an error.
        /// </summary>
        private void RestrictedUser()
        {
            pictureBox1.Visible = false;
            btnok.Enabled = true;
            lblmsgifErrornotdashsys.Text = utils.Localize("lblDiscoveryfailed");
            lblmsgifErrornotdashsys.ForeColor = System.Drawing.Color.Red;
            lblmsgifErrornotdashsys.Visible = true;            
            utils.LogMessage(MessageType.Error, lblmsgifErrornotdashsys.Text);
        }
        private void SetErrorMsg()
        {
            pictureBox1.Visible = false;
            btnok.Enabled = true;
            lblmsgifErrornotdashsys.Visible = true;
            lblmsgifErrornotdashsys.ForeColor = System.Drawing.Color.Red;
            lblmsgifErrornotdashsys.Text = utils.Localize("DiscoveryOperationFailed");
            utils.LogMessage(MessageType.Error, lblmsgifErrornotdashsys.Text);

        }

        private void ConnectionFailMsg(string msg)
        {
            pictureBox1.Visible = false;
            btnok.Enabled = true;
            lblmsgifErrornotdashsys.Visible = true;
            lblmsgifErrornotdashsys.ForeColor = System.Drawing.Color.Red;
            lblmsgifErrornotdashsys.Text = msg;
            utils.LogMessage(MessageType.Error, msg);
        }

        /// <summary>
        /// The designer wires the OK button to this handler, which closes the dialog.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnhelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_DiscoveringADevice);
        }

        private void DiscoverSystem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops a discovery still in progress when the dialog closes; the worker's catch block
            // then logs the abort.
            if ((t != null) && (t.IsAlive))
            {
                t.Abort();
            }
        }

        private void DiscoverSystem_FormClosed(object sender, FormClosedEventArgs e)
        {
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        #region ISmsCustomDialog Members

        /// <summary>
        /// Keeps the page data both in the field and on utils, then reports success
        /// unconditionally.
        /// </summary>
        [Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formdata, SmsPageData pagedata)
        {
            base.Initialize(assembly, formdata, pagedata);
            _pageData = pagedata;
            utils._pageData = pagedata;
            return true;
        }

        #endregion
        SmsPageData _pageData;

     }

}
