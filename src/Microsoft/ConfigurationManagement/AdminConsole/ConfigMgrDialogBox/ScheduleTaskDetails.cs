/*
 * Shows one scheduled task's serial number, collection, task name, status, next run time and
 * description, read from a DashScheduleTask. The data constructor sets localized captions, then
 * UpdateData copies the task's values into private fields and sets the navigation buttons.
 * ShowData fills the labels from those fields, first on Load and again after each Next or Previous
 * click. Those two handlers pass the neighbouring serial number to the shared DashScheduleTask
 * through SendDatatoChildForm.
 */
using System;
using System.Windows.Forms;
using System.Resources;
namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public partial class ScheduleTaskDetails : SmsCustomDialog
    {
        #region Members

        /// <summary>
        /// Shared source object. It stays null after the parameterless constructor, so UpdateData
        /// must run before any button handler uses it.
        /// </summary>
        DashScheduleTask scheduleData;
        string colName;
        string status;
        string nextRun;
        string desc;
        string task;
        /// <summary>
        /// 1-based position of the shown task, which NavigationButtons compares with maxRows.
        /// </summary>
        int shownSerialNo;

        #endregion
        #region Constructor

        public ScheduleTaskDetails()
        {
            InitializeComponent();
        }


        public ScheduleTaskDetails(DashScheduleTask scheduleInfo)
        {

            // Controls must exist before their captions are localized and before NavigationButtons
            // changes button states. SetResourceManager is called ahead of the first Localize
            // call.
            InitializeComponent();
            utils.SetResourceManager();
            getResourceStrings();
            UpdateData(scheduleInfo);
        }

        #endregion
        #region COMMON METHODS

        /// <summary>
        /// Copies values only, so the labels keep their old text until ShowData runs. For example,
        /// shownSerialNo 1 with maxRows 5 leaves Previous disabled and Next enabled.
        /// </summary>
        public void UpdateData(DashScheduleTask scheduleInfo)
        {
            scheduleData = scheduleInfo;
            shownSerialNo = scheduleData.shownSerialNo;
            colName = scheduleData.colName;
            task = scheduleData.taskName;
            status = scheduleData.status;
            desc = scheduleData.desc;
            nextRun = scheduleData.nextRun;
            NavigationButtons();

        }

        /// <summary>
        /// The value labels also get localized placeholder text here, which ShowData replaces on
        /// Load.
        /// </summary>
        private void getResourceStrings()
        {
            this.Title = utils.Localize("Title_ScheduleTaskdetails");
            gbScheduleTaskDetails.Text = utils.Localize("gbScheduleTaskDetails");
            lblCollectionName.Text = utils.Localize("lblCollectionName");
            lblSerialNo.Text = utils.Localize("lblSerialNo");
            btnHelp.Text = utils.Localize("btnhelp");
            lblSNValue.Text = utils.Localize("lblSNValue");
            lblTaskName.Text = utils.Localize("lblTaskName");
            lblTaskNameValue.Text = utils.Localize("lblTaskNameValue");
            lblCollectionName.Text = utils.Localize("lblCollectionNameTaskdetails");
            lblCollNameValue.Text = utils.Localize("lblCollNameValue");
            lblStatus.Text = utils.Localize("lblStatus");
            lblStatusValue.Text = utils.Localize("lblStatusValue");
            lblNextRuntime.Text = utils.Localize("lblNextRuntime");
            lblNxtruntimeValue.Text = utils.Localize("lblNxtruntimeValue");
            lblDescription.Text = utils.Localize("lblDescriptionScheduledTask");
            btnPrevious.Text = utils.Localize("btnPrevious");
            btnNext.Text = utils.Localize("btnNext");
            btnClose.Text = utils.Localize("btnclose");
   

        }
        #endregion


        #region Event Handlers
        private void btnClose_Click(object sender, EventArgs e)
        {

            // Clears taskDetails on the shared object before the form closes.
            scheduleData.taskDetails = null;
            this.Close();
        }

        /// <summary>
        /// shownSerialNo is the 1-based serial number of the shown task, so Previous is disabled on
        /// the first row and Next on row maxRows.
        /// </summary>
        void NavigationButtons()
        {
            if (shownSerialNo == 1)
            {
                btnPrevious.Enabled = false;
            }
            else
                btnPrevious.Enabled = true;

            if (shownSerialNo == scheduleData.maxRows)
            {
                btnNext.Enabled = false;
            }
            else
                btnNext.Enabled = true;
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The button states are set from the current shownSerialNo, before SendDatatoChildForm
            // moves to the neighbouring row.
            NavigationButtons();
            scheduleData.firstTime = false;
            // SendDatatoChildForm receives shownSerialNo + 1, one past the shown row; the Previous
            // handler passes shownSerialNo - 1 the same way.
            scheduleData.SendDatatoChildForm(shownSerialNo + 1);
            ShowData();
        }



        /// <summary>
        /// Logs the close under the current Title, pairing with the Opened message logged on Load.
        /// </summary>
        private void ScheduleTaskDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_DASHScheduledTasks2);
        }

        private void ScheduleTaskDetails_Load(object sender, EventArgs e)
        {
            utils.LogWindowStateMessage(Title, WindowStatus.Opened);
            ShowData();
        }

        private void ShowData()
        {
            // Reads the private fields rather than scheduleData, so the values shown are the ones
            // last copied by UpdateData.
            lblSNValue.Text = shownSerialNo.ToString();
            lblCollNameValue.Text = colName;
            lblTaskNameValue.Text = task;
            lblStatusValue.Text = status;
            lblNxtruntimeValue.Text = nextRun;
            txtDesc.Text = desc;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            NavigationButtons();
            scheduleData.firstTime = false;
            // Mirrors btnNext_Click: with shownSerialNo 3, row 2 is requested.
            scheduleData.SendDatatoChildForm(shownSerialNo - 1);
            ShowData();
        }

    
        #endregion

    }
}
