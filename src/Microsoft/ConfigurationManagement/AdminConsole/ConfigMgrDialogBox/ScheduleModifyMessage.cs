/*
 * Confirms one change to a DASH scheduled task and sends it. The constructor takes the kind of
 * change from DashScheduleTask's static delete flag, which it clears, and picks the matching
 * message. OK serializes the task id and the operation into a ModifyScheduleTask request to a site
 * server provider. On success it records the result in the static fields, logs it and closes with
 * OK; on failure it shows the error in red and leaves the dialog open, so OK can be tried again or
 * Cancel pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// Asks to confirm the change of a scheduled task that DashScheduleTask describes (delete, or
    /// enableDisable 0 disable, 1 enable) and on OK sends it to the provider. The caller sets
    /// taskId before showing it and reads okCancel (1 when a change was made) and deleted.
    /// </summary>
    public class ScheduleModifyMessage : Form
    {
        /// <summary>
        /// Static, so the caller can read the results after the dialog is gone; this class sets
        /// okCancel and deleted only on success and never clears them.
        /// </summary>
        public static int taskId;
        public static int okCancel;
        public static bool deleted;

        private readonly bool delete;
        private readonly Label lblMessage = new Label { Name = "lblMessage", Location = new Point(12, 15), Size = new Size(360, 40) };
        private readonly Label lblError = new Label { Name = "lblError", Location = new Point(12, 60), Size = new Size(360, 35), ForeColor = Color.Red };
        private readonly Button btnOK = new Button { Name = "btnOK", Location = new Point(192, 100), Size = new Size(85, 27) };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Location = new Point(287, 100), Size = new Size(85, 27), DialogResult = DialogResult.Cancel };

        public ScheduleModifyMessage()
        {
            utils.SetResourceManager();
            // Read once: a later enable or disable must not be taken for this delete.
            delete = DashScheduleTask.delete;
            DashScheduleTask.delete = false;
            Text = utils.Localize("Title_ScheduleModifyMessage");
            // A delete takes precedence over enableDisable; an enableDisable of 0 means disable,
            // and any other value means enable.
            lblMessage.Text = utils.Localize(delete ? "Alertdeletetask" : DashScheduleTask.enableDisable == 0 ? "Alertdesabletask" : "AlertEnableTask");
            btnOK.Text = utils.Localize("btnOk");
            btnCancel.Text = utils.Localize("btnCancel");
            btnOK.Click += btnOK_Click;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(384, 139);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblMessage, lblError, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Operation 2 deletes. Otherwise enableDisable, read now rather than when the dialog
            // was built, is sent as 0 to disable or 1 to enable.
            DASHTaskModificationData modification = new DASHTaskModificationData { TaskID = taskId, operation = delete ? 2 : DashScheduleTask.enableDisable };
            string[] request = new string[2] { Commands.ModifyScheduleTask, null };
            JsonParser.JsonSerializable<DASHTaskModificationData>.Serialize(modification, ref request[1]);
            int connectionError = 0;
            // A nonzero connectionError and a null reply both count as a connection failure.
            string[] response = utils.RequestOneOfSiteServerProvider(ref request, ref connectionError);
            if (connectionError != 0 || response == null)
            {
                lblError.Text = utils.Localize("DASH_ScheduledTask") + " " + utils.Localize("ConnectionFailError");
            }
            else if (!utils.IsQueryExecutedSuccessfully(response))
            {
                AMPSError error = new AMPSError();
                JsonParser.JsonSerializable<AMPSError>.Deserialize(ref error, response[0]);
                lblError.Text = utils.Localize("DASH_ScheduledTaskFailed") + error.ErrorMessage;
            }
            else
            {
                // A delete sets deleted; an enable or disable sets okCancel to 1.
                if (delete)
                {
                    deleted = true;
                }
                else
                {
                    okCancel = 1;
                }
                utils.LogMessage(MessageType.Info, "User <" + Environment.UserDomainName + "\\" + Environment.UserName + "> changed the DASH scheduled task <" + taskId + ">: " + lblMessage.Text);
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // Reached only on failure, and the error stays on screen.
            utils.LogMessage(MessageType.Error, lblError.Text);
        }
    }
}
