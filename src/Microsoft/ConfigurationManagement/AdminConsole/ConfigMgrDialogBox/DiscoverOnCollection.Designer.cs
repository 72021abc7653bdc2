using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.AdminConsole;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using JsonParser;
using System.Runtime.Serialization;
using System.Reflection;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class DeployTextImages
    {
        [DataMember]
        public List<string> RedirectionUSBUri { get; set; }

        [DataMember]
        public bool IsTRedirectionActive { get; set; }

        [DataMember]
        public string URLState { get; set; }
    }

    [DataContract]
    public class CDeployImage
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ImageURL { get; set; }

        [DataMember]
        public uint Order { get; set; }

        [DataMember]
        public uint ImageType { get; set; }
    }

    [DataContract]
    public class BootToImage_1
    {
        [DataMember]
        public uint ResourceID { get; set; }

        [DataMember]
        public string RedirectionUSBUri { get; set; }
    }

    public class DiscoverOnCollection : SmsCustomDialog
    {
        private Thread thread; // initiating Discover Async thread
        private Thread t; //Dialogbox loader Thread
        bool isSchedule = false;
        bool successfullySent = false;
        string scheduleDescription = string.Empty;
        CollectionScheduleTask scheduleData;
        private SmsPageData _pageData;
        private IContainer components;
        private Button btnNo;
        private Button btnYes;
        private GroupBox groupBox1;
        private Label label1;
        private Button btnHelp;
        private PictureBox busyImage;
        private Label lblResult;
        private Button btnSchedule;
        private Label lblSchedule;
        private Label lblSceduleDesc;

        public DiscoverOnCollection()
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
            this.InitializeComponent();
            utils.SetResourceManager();
            getResourceStrings();
        }

        #region Supporting Methods
        private void PutErrorMsg()
        {
            this.label1.Visible = false;
            this.lblSceduleDesc.Visible = false;
            this.lblSchedule.Visible = false;
            this.groupBox1.Text = utils.Localize("DiscoveryResult");
            this.lblResult.Visible = true;
            this.lblResult.ForeColor = System.Drawing.Color.Red;
            this.lblResult.Text = utils.Localize("DiscoveryOperationFailed");
            utils.LogMessage(MessageType.Error, lblResult.Text);
            this.btnYes.Enabled = false;
            this.btnYes.Visible = false;
            this.btnNo.Text = utils.Localize("btnclose");
            this.btnNo.Enabled = true;
        }
        // To put a success message in the label
        private void PutSuccessMsg()
        {
            
            this.groupBox1.Text = utils.Localize("DiscoveryResult");
            this.lblResult.Visible = true;
            this.lblResult.ForeColor = System.Drawing.Color.Green;
            this.lblResult.Text = utils.Localize("DiscoveryOperationSuccess");
            utils.LogMessage(MessageType.Info, lblResult.Text);
            this.btnNo.Enabled = true;
        }

        // To set dialog box Message strings.
        private void getResourceStrings()
        {
            this.Title = utils.Localize("Title_DiscoverOnCollection");
            this.groupBox1.Text = utils.Localize("DiscoveryOnCollection");
            this.label1.Text = utils.Localize("lblDASHCablemsg");
            this.lblResult.Text = utils.Localize("lblResultDiscoverCollection");
            this.btnHelp.Text = utils.Localize("btnhelp");
            this.btnYes.Text = utils.Localize("btnyesDASHCollection");
            this.btnNo.Text = utils.Localize("btnNoDASHCollection");

        }
        private void DiscoverCollection()
        {
            try
            {
                string auditStatement;

                if(!isSchedule)
                {
                    DiscoveryOnCollectionRequest obj = new DiscoveryOnCollectionRequest();
                    obj.CollectionID = utils.CollectionId;
                    string[] strParas = new string[2];
                    strParas[0] = "Discover-Collection";
                    utils.LogMessage(MessageType.Info, "Sending Command: Discover-Collection");
                    JsonSerializable<DiscoveryOnCollectionRequest>.Serialize(obj, ref strParas[1]);                
                    successfullySent = utils.CollectionRequestProvider(strParas);
                }
                else if(isSchedule)
                {
                    string[] strParas = new string[3];
                    strParas[0] = "SetScheduledTask";
                    utils.LogMessage(MessageType.Info, "Sending Command: SetScheduledTask");
                    scheduleData.ScheduleDescription = scheduleDescription;
                    JsonSerializable<CollectionScheduleTask>.Serialize(scheduleData, ref strParas[1]);
                    DiscoveryScheduleParameter parameter = new DiscoveryScheduleParameter()
                    { _performInventory = false, _vPort = new List<string> { "623", "664" } };
                    JsonSerializable<DiscoveryScheduleParameter>.Serialize(parameter, ref strParas[2]);
                    successfullySent = utils.CollectionRequestProvider(strParas);
                }

                auditStatement = string.Empty;
                if(successfullySent)
                {
                    auditStatement = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> initiated Discover on the collection <" +  utils.SystemName + ">.";
                    utils.LogToConsole(EventSeverity.Info, auditStatement);
                }
                else
                {
                    auditStatement = "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> initiated Discover failed on the collection <" +  utils.SystemName + ">.";
                    utils.LogToConsole(EventSeverity.Info, auditStatement);
                }
                
                groupBox1.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                groupBox1.Invoke(new UpdateUIWhenProcessingDone(MakeScheduleinvisible));
                if (successfullySent)
                {
                    label1.Invoke(new UpdateUIWhenProcessingDone(PutSuccessMsg));
                }
                else
                {
                    label1.Invoke(new UpdateUIWhenProcessingDone(PutErrorMsg));
                }
            }
            catch (Exception e)
            {
                utils.LogMessage(MessageType.Error, e.Message);
                utils.LogMessage(MessageType.Error, e.StackTrace);
                try
                {
                    groupBox1.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                    label1.Invoke(new UpdateUIWhenProcessingDone(PutErrorMsg));
                }
                catch (Exception exp)
                {
                    utils.LogMessage(MessageType.Error, exp.Message);
                }
            }
        }
        #endregion        

        #region UI Events
        private void btnHelp_Click_1(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_DiscoveringACollection);
        }
        private void btnYes_Click_1(object sender, EventArgs e)
        {
            btnNo.Text = utils.Localize("btnclose");
            btnNo.Enabled = false;
            btnYes.Visible = false;
            busyImage.Visible = true;
            label1.Visible = false;
            lblSceduleDesc.Visible = false;
            lblSchedule.Visible = false;
            thread = new Thread(new ThreadStart(DiscoverCollection));
            thread.Start();
        }

        private void RestrictUser()
        {
            this.label1.Visible = false;
            this.lblSceduleDesc.Visible = false;
            this.lblSchedule.Visible = false;
            this.lblResult.Text = utils.Localize("RestrictUserForCollection");
            this.lblResult.ForeColor = System.Drawing.Color.Red;
            this.lblResult.Visible = true;
            this.btnYes.Enabled = false;
            this.btnYes.Visible = false;
            this.btnNo.Enabled = true;
            this.btnNo.Text = utils.Localize("btnclose");
            utils.LogMessage(MessageType.Error, lblResult.Text);
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void DiscoverOnCollection_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if ((thread != null) && thread.IsAlive)
            {
                thread.Abort();
            }
            if ((t != null) && t.IsAlive)
            {
                t.Abort();
            }
        }

        private void DiscoverOnCollection_Load(object sender, EventArgs e)
        {
            MakeControlsInvisible();
            this.Text = utils.Localize("DiscoveryOnCollection") + " '" + utils.CollectionName + "'";
            utils.LogWindowStateMessage(Title, WindowStatus.Opened);
            t = new Thread(DiscoveryTask);
            t.Start();
        }
        #endregion
        #region invoke methods

        private void HideImage()
        {

            busyImage.Visible = false;
        }

        private void ShowLabel()
        {
            this.label1.Visible = true;
            this.lblSceduleDesc.Visible = true;
            this.lblSchedule.Visible = true;
            this.btnYes.Visible = true;
            this.btnNo.Text = utils.Localize("btnNoDASHCollection");
            this.btnNo.Enabled = true;
        }

        private void ShowScheduleInfo()
        {
            lblSceduleDesc.Text = utils.Localize("lblImmediate");
        }

        private void MakeControlsInvisible()
        {
            this.lblResult.Visible = false;
            this.label1.Visible = false;
            this.btnYes.Visible = false;
            this.btnNo.Text = utils.Localize("btnclose");
            this.btnNo.Enabled = false;
            this.lblSceduleDesc.Visible = false;
            this.lblSchedule.Visible = false;
        }

        private void MakeScheduleinvisible()
        {
            btnSchedule.Visible = false;
        }

        private void DiscoveryTask()
        {
            try
            {
                bool isRoleExists = false;
                if (RBACheck.IsUserAuthorisedForOOB(ref isRoleExists) != -1)
                {
                    if (isRoleExists)
                    {
                        if (this.InvokeRequired)
                        {
                            groupBox1.Invoke(new UpdateUIWhenProcessingDone(ShowLabel));
                        }
                    }
                    else
                    {
                        groupBox1.Invoke(new UpdateUIWhenProcessingDone(RestrictUser));
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        groupBox1.Invoke(new UpdateUIWithStringParameter(ConnectionError), utils.Localize("DiscoveryOnCollection") + " " + utils.Localize("ConnectionFailError"));
                    }
                }
                groupBox1.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                groupBox1.Invoke(new UpdateUIWhenProcessingDone(ShowScheduleInfo));
            }
            catch (Exception e)
            {
                utils.LogMessage(MessageType.Error, e.Message);
                utils.LogMessage(MessageType.Error, e.StackTrace);
                try
                {
                    groupBox1.Invoke(new UpdateUIWhenProcessingDone(HideImage));
                    groupBox1.Invoke(new UpdateUIWithStringParameter(ConnectionError), utils.Localize("DiscoveryOnCollection") + " " + utils.Localize("ConnectionFailError"));
                }
                catch (Exception exp)
                {
                    utils.LogMessage(MessageType.Error, exp.Message);
                }
            }

        }

        private void ConnectionError(string msg)
        {

            this.label1.Visible = false;
            this.lblSceduleDesc.Visible = false;
            this.lblSchedule.Visible = false;
            this.lblResult.Visible = true;
            this.lblResult.ForeColor = System.Drawing.Color.Red;
            this.lblResult.Text = msg;
            utils.LogMessage(MessageType.Error, msg);
            this.btnYes.Enabled = false;
            this.btnYes.Visible = false;
            this.btnNo.Text = utils.Localize("btnclose");
            this.btnNo.Enabled = true;
            this.btnSchedule.Enabled = true;
        }
        private void DiscoverOnCollection_FormClosed(object sender, FormClosedEventArgs e)
        {
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        #endregion





        #region Schedule Events
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // A cancelled dialog keeps the schedule that was set before.
            CollectionScheduleTask newScheduleData = new CollectionScheduleTask();
            Schedule scheduleDialog = new Schedule(newScheduleData);
            if (scheduleDialog.ShowDialog() == DialogResult.OK)
            {
                scheduleData = newScheduleData;
                isSchedule = true;
                scheduleData.TaskName = "DISCOVERY";
                scheduleDescription = "'Discovery' " + scheduleData.ScheduleDescription;
                lblSceduleDesc.Text = scheduleDescription;
            }
        }
        #endregion
        [Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {

            base.Initialize(assembly, formData, pageData);

            this._pageData = pageData;
            utils._pageData = pageData;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoverOnCollection));
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSceduleDesc = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.busyImage = new System.Windows.Forms.PictureBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSchedule = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(801, 340);
            this.btnNo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(112, 35);
            this.btnNo.TabIndex = 0;
            this.btnNo.Text = "Cancel";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(644, 340);
            this.btnYes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(112, 35);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Apply";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSceduleDesc);
            this.groupBox1.Controls.Add(this.lblSchedule);
            this.groupBox1.Controls.Add(this.busyImage);
            this.groupBox1.Controls.Add(this.lblResult);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(18, 18);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(896, 311);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Discovery on collection ";
            // 
            // lblSceduleDesc
            // 
            this.lblSceduleDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblSceduleDesc.Location = new System.Drawing.Point(243, 161);
            this.lblSceduleDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSceduleDesc.Name = "lblSceduleDesc";
            this.lblSceduleDesc.Size = new System.Drawing.Size(390, 138);
            this.lblSceduleDesc.TabIndex = 43;
            this.lblSceduleDesc.Text = "Immediate";
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblSchedule.Location = new System.Drawing.Point(21, 160);
            this.lblSchedule.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(192, 25);
            this.lblSchedule.TabIndex = 42;
            this.lblSchedule.Text = "Schedule time          :";
            // 
            // busyImage
            // 
            this.busyImage.Image = ((System.Drawing.Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new System.Drawing.Point(382, 31);
            this.busyImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.busyImage.Name = "busyImage";
            this.busyImage.Size = new System.Drawing.Size(128, 128);
            this.busyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.busyImage.TabIndex = 30;
            this.busyImage.TabStop = false;
            // 
            // lblResult
            // 
            this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.Location = new System.Drawing.Point(9, 132);
            this.lblResult.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(856, 98);
            this.lblResult.TabIndex = 31;
            this.lblResult.Text = "Discovery operation has been scheduled successfully.";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label1.Location = new System.Drawing.Point(16, 43);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(849, 177);
            this.label1.TabIndex = 0;
            this.label1.Text = "DASH Discovery on the collection will be scheduled. DASH Capable clients will be moved to 'All DASH Capable Systems' collection. Do you want to continue?";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(18, 340);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(112, 35);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click_1);
            // 
            // btnSchedule
            // 
            this.btnSchedule.Location = new System.Drawing.Point(176, 340);
            this.btnSchedule.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(112, 35);
            this.btnSchedule.TabIndex = 4;
            this.btnSchedule.Text = "Schedule";
            this.btnSchedule.UseVisualStyleBackColor = true;
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // DiscoverOnCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(932, 394);
            this.Controls.Add(this.btnSchedule);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Icon = DashUI.Properties.Resources.Discover;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "DiscoverOnCollection";
            this.ShowInTaskbar = true;
            this.Text = "Discovery on ";
            this.Title = "Discovery on ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DiscoverOnCollection_FormClosing_1);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DiscoverOnCollection_FormClosed);
            this.Load += new System.EventHandler(this.DiscoverOnCollection_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

    #region Requests

    [DataContract]
    internal class DiscoveryScheduleParameter
    {

        [DataMember]
        public bool _performInventory { get; set; }

        [DataMember]
        public List<string> _vPort { get; set; }
    }

    [DataContract]
    internal class DiscoveryOnCollectionRequest
    {
        [DataMember]
        public string CollectionID { get; set; }
    }
    #endregion
}
