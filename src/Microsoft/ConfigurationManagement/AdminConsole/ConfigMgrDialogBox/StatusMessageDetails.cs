/*
 * Dialog that shows one log record (ID, time, severity, log name, description) taken from a
 * RecordLog. UpdateData copies the record into fields and sets the navigation buttons. showData
 * then writes those fields to the controls. Previous and Next ask the RecordLog for the
 * neighbouring row through SendDataToChildForm. Closing the dialog clears the RecordLog's smd
 * reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public partial class StatusMessageDetails : SmsCustomDialog
    {
        /// <summary>
        /// Cached copies of the current record; showData reads these, not rl.
        /// </summary>
        string logID, timE, sever, logName, descr;
        /// <summary>
        /// Zero-based row index of the shown record, checked against 0 and maxRowCount - 1.
        /// </summary>
        int rowno;
        RecordLog rl;

        /// <summary>
        /// Builds the controls only: no localized text, no record, and rl stays null.
        /// </summary>
        public StatusMessageDetails()
        {
            InitializeComponent();
        }

        public StatusMessageDetails(RecordLog recordlog)
        {
            InitializeComponent();
            // Must run before getResourceStrings, which calls Localize.
            utils.SetResourceManager();
            getResourceStrings();
            UpdateData(recordlog);
        }

        /// <summary>
        /// Changes only fields and button states; labels change when showData runs.
        /// </summary>
        public void UpdateData(RecordLog recordlog)
        {
            rl = recordlog;
            logID = rl.logID;
            timE = rl.time;
            sever = rl.severity;
            logName = rl.logName;
            descr = rl.desc;
            rowno = rl.rowNo;
            EnableDisableNavigationButtons();
        }

        private void getResourceStrings()
        {
            Title = utils.Localize("Title_StatusMessagedetails");
            gbStatus.Text = utils.Localize("gbStatus");
            lblRecordId.Text = utils.Localize("lblRecordId");            
            lblrecordidValue.Text = utils.Localize("lblrecordidValue");
            // Value labels reuse the lblrecordidValue key as placeholder text until showData
            // overwrites them.
            lbltimeValue.Text = utils.Localize("lblrecordidValue");
            lblTime.Text = utils.Localize("lblTime");
            lblSeverity.Text = utils.Localize("lblSeverity");
            lblseverityValue.Text = utils.Localize("lblrecordidValue");
            lblmsgidValue.Text = utils.Localize("lblrecordidValue");
            btnClose.Text = utils.Localize("btnclose");
            btnPrevious.Text = utils.Localize("btnPrevious");
            btnNxt.Text = utils.Localize("btnNext");
        }

        private void StatusMessageDetails_Load(object sender, EventArgs e)
        {
            utils.LogWindowStateMessage(Title, WindowStatus.Opened);
            showData();
        }

        private void showData()
        {
            lblrecordidValue.Text = logID;
            lbltimeValue.Text = timE;
            lblseverityValue.Text = sever;
            lblmsgidValue.Text = logName;
            txtDesc.Text = descr;

            // Keeps all three buttons 7 px below the group box, whatever its final height.
            btnClose.Top = gbStatus.Bottom + 7;
            btnPrevious.Top = gbStatus.Bottom + 7;
            btnNxt.Top = gbStatus.Bottom + 7;
            // Caps the description box at 85 px high, below the designer's 121.
            txtDesc.MaximumSize = new Size(527, 85);
        }

        private void EnableDisableNavigationButtons()
        {
            // Example with maxRowCount 5: row 0 disables Previous and row 4 disables Next; with
            // maxRowCount 1 both are disabled.
            if (rowno == 0)
            {
                btnPrevious.Enabled = false;
            }
            else
            {
                btnPrevious.Enabled = true;
            }

            if (rowno == (rl.maxRowCount - 1))
            {
                btnNxt.Enabled = false;              
            }
            else 
            {
                btnNxt.Enabled = true;
            }
        }

        private void btnNxt_Click(object sender, EventArgs e)
        {
            // Evaluated with the row shown before the move; the new row's states come only from
            // UpdateData.
            EnableDisableNavigationButtons();
            rl.firstTime = false;
            rl.SendDataToChildForm(rowno + 1);
            showData();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Clears the record log's reference before closing; FormClosed clears it again.
            rl.smd = null;
            this.Close();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            EnableDisableNavigationButtons();
            rl.firstTime = false;
            rl.SendDataToChildForm(rowno - 1);
            showData();
        }

        private void StatusMessageDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            // However the dialog is closed, the record log no longer holds it.
            rl.smd = null;
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }
    }
}
