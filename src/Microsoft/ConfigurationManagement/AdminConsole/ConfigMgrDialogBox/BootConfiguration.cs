/*
 * Shows and changes the boot configuration of one managed device. On load, a worker thread starts
 * two more threads, one that fetches the device's configurations into cfglist and one that checks
 * the user's permission, waits for both, and then fills the controls through Invoke on the UI
 * thread. Every edit to the reorder list, the default checkbox or the two next-boot radios calls
 * ValidateConfiguration, which compares the controls with the loaded configuration and sets
 * IsDefaultchanged, IsNextchanged and the Apply button. Apply captures the selection and the
 * next-boot code on the UI thread. A worker thread then sends up to three requests and reports
 * each result in its own label.
 */
using DashUI;
using DashUI.Properties;
using Microsoft.ConfigurationManagement.ManagementProvider;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    using System;
    using System.Net.Sockets;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
    using System.Reflection;
    using System.Linq;
    using System.Drawing;


    public partial class BootConfiguration : SmsCustomDialog
    {
        /// <summary>
        /// Set to true by every success message handler and never set back to false in this class,
        /// so after any successful request in this dialog, closing it no longer asks about pending
        /// reorder changes.
        /// </summary>
        bool isChangedBootorderSave = false;
        /// <summary>
        /// True when the IsDefault checkbox differs from the loaded value of the selected
        /// configuration. ValidateConfiguration recomputes it on every control change.
        /// </summary>
        public bool IsDefaultchanged { get; private set; }

        /// <summary>
        /// True when the next-boot code read from the radios differs from the loaded
        /// BootConfigIsNext of the selected configuration. BootOrderChangeTask reads it to decide
        /// whether to send the BootChange-IsNext request.
        /// </summary>
        public bool IsNextchanged { get; private set; }


        /// <summary>
        /// Result of the BootChange-IsDefault request. Every branch of BootOrderChangeTask that
        /// runs while IsDefaultchanged is true sends that request, so the value read afterwards
        /// always comes from the same run.
        /// </summary>
        public bool IsDefaultresponse_Async { get; private set; }

        /// <summary>
        /// Result of the BootChange-IsNext request. As with the default flag, every branch taken
        /// while IsNextchanged is true sends the request first, so the later success or failure
        /// check never reads a value from an earlier run.
        /// </summary>
        public bool IsNextresponse_Async { get; private set; }

        /// <summary>
        /// The BootConfigInstance of the selected configuration, read from the combo on the UI
        /// thread in btnsave_Click so that the worker's requests do not need to touch the combo.
        /// </summary>
        int configinstance;
        /// <summary>
        /// Checked state of IsNext as last recorded by its CheckedChanged handler; IsNext_Click
        /// uses it to tell a click that just checked the radio from a click on an already checked
        /// one.
        /// </summary>
        bool isNextChecked = false;
        /// <summary>
        /// Next-boot code computed by ValidateIsnextSettings before the worker starts. It is sent
        /// as BootConfigIsNext and also chooses which next-boot result message is shown.
        /// </summary>
        int ChangedNextConfiguration = 0;
        /// <summary>
        /// Counterpart of isNextChecked for IsNextSingle, used the same way by IsNextSingle_Click.
        /// </summary>
        bool isNextsingleChecked = false;

        /// <summary>
        /// Filled by QueryBootConfig on a background thread, one entry per response element after
        /// the first. It becomes the combo's DataSource, so cmbboxconfigname.SelectedIndex indexes
        /// it directly throughout the class.
        /// </summary>
        List<BootConfigEnumerate> cfglist = new List<BootConfigEnumerate>();
        /// <summary>
        /// Full device order to send, rebuilt by IsValidBootOrder on every Apply; the same list
        /// instance is then assigned as BootDevices in the requests.
        /// </summary>
        List<string> NewbootOrder = new List<string>();
        /// <summary>
        /// Holds the loader thread after Load and the apply thread after each Apply;
        /// KillThreadGracefully aborts whichever one is still alive when the form closes.
        /// </summary>
        System.Threading.Thread t;
        /// <summary>
        /// The two query threads started by LoadBootConfiguration: index 0 fetches configurations,
        /// index 1 checks authorization.
        /// </summary>
        Thread[] threads = new Thread[2];
        /// <summary>
        /// Written by threads[0] and read only after Join: Item1 is the connection status (-1 or -2
        /// on failure), Item2 the provider error code and Item3 its message. Being static, it is
        /// shared by every instance of the dialog.
        /// </summary>
        private static Tuple<int, int, string> responseBootConfig;
        private static Tuple<int, int, string> responseAuthorization;
        /// <summary>
        /// Page data handed over in Initialize.
        /// </summary>
        private SmsPageData _pageData;
        public BootConfiguration()
        {
            // This static property applies to every control in the process; with it on, touching a
            // control's handle from another thread throws InvalidOperationException, and the
            // worker methods below route their UI changes through Invoke.
            CheckForIllegalCrossThreadCalls = true;
            // Must run before getResourceStrings, whose utils.Localize calls replace the designer
            // texts.
            utils.SetResourceManager();
            InitializeComponent();
            getResourceStrings();

        }

        /// <summary>
        /// Replaces each designer caption with the localized string of the same key. Note that
        /// lblStatus starts with the lblStatusBootOrder text, the same text ResNullError shows.
        /// </summary>
        private void getResourceStrings()
        {
            Title = utils.Localize("Title_BootConfiguration");
            grpbxbootconfig.Text = utils.Localize("grpbxbootconfig");
            lblbootconfigname.Text = utils.Localize("lblbootconfigname");
            lblflagmsg.Text = utils.Localize("lblflagmsg");
            lblbootorder.Text = utils.Localize("lblbootorder");
            chkbxbootorder.Text = utils.Localize("chkbxbootorder");
            lblStatus.Text = utils.Localize("lblStatusBootOrder");
            btnhelp.Text = utils.Localize("btnhelp");
            btncancel.Text = utils.Localize("btnclose");
            btnsave.Text = utils.Localize("btnapplyBootConfig");
            // Only the caption is localized; IsCurrent_label holds the literal "Yes" or "No" that
            // ValidateConfiguration compares against.
            IsCurrent.Text = utils.Localize("IsCurrent");
            IsDefault.Text = utils.Localize("IsDefault");
            IsNext.Text = utils.Localize("IsNext");
            IsNextSingle.Text = utils.Localize("IsNextSingle");
        }
        #region ButtonActions

        /// <summary>
        /// Runs on the UI thread: it clears the old result labels, checks the order, captures every
        /// value the worker needs, locks the inputs and starts BootOrderChangeTask on a new thread.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            lblResultmsg.Visible = false;
            lblMsgIsdefault.Visible = false;
            lblMsgIsnext.Visible = false;
            listbox1.Focus();
            try
            {
                
                // Also fills NewbootOrder as a side effect. It is false only when devices were
                // moved but the resulting order is unchanged; for example, with current order
                // [A,B,C], moving only A gives [A,B,C] and shows SameBootOrder.
                if (IsValidBootOrder())
                {
                    // Must run before DisabledtheControls: once both radios are disabled, the
                    // first branch of ValidateIsnextSettings would always yield code 0 and discard
                    // the user's choice.
                    ValidateIsnextSettings();
                    DisabledtheControls();
                    // SelectedValue is BootConfigInstance because the designer sets it as the
                    // combo's ValueMember.
                    configinstance = Convert.ToInt32(cmbboxconfigname.SelectedValue);
                    busyImage.Visible = true;
                    // Apply work runs off the UI thread so the busy image can animate; the thread
                    // reports back only through Invoke.
                    t = new Thread(new ParameterizedThreadStart(BootOrderChangeTask));
                    t.Start();
                }
                else
                {
                    lblResultmsg.Visible = true;
                    lblResultmsg.ForeColor = Color.Red;
                    // Apply stays enabled so the user can change the moved devices and try again.
                    btnsave.Enabled = true;
                    lblResultmsg.Text = utils.Localize("SameBootOrder");
                    utils.LogMessage(MessageType.Error, lblResultmsg.Text);
                }
            }
            catch (Exception ex)
            {
                // Only the busy image is reset here; the inputs disabled just before are not
                // re-enabled in this handler.
                busyImage.Visible = false;
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        /// <summary>
        /// Maps the two radio buttons to the next-boot code. It uses the same table as
        /// ValidateConfiguration and FillBootDetails, so all three must change together. When both
        /// radios are enabled and both are checked, no branch matches and the previous value stays.
        /// </summary>
        private void ValidateIsnextSettings()
        {
            // While both radios are disabled, their checked states are ignored whatever they show;
            // this is how a loaded code of 0 is kept.
            if (!IsNext.Enabled && !IsNextSingle.Enabled)
            {
                ChangedNextConfiguration = 0;
            }
            else if (IsNext.Checked && !IsNextSingle.Checked)
            {
                ChangedNextConfiguration = 1;
            }
            else if (!IsNext.Checked && IsNextSingle.Checked)
            {
                ChangedNextConfiguration = 3;
            }
            else if (!IsNext.Checked && !IsNextSingle.Checked)
            {
                ChangedNextConfiguration = 2;
            }
        }

        /// <summary>
        /// Locks every input, Close included, for the duration of an apply; EnabledtheControls is
        /// the reverse.
        /// </summary>
        private void DisabledtheControls()
        {
            btnsave.Enabled = false;
            btnfwd.Enabled = false;
            btnrev.Enabled = false;
            btncancel.Enabled = false;
            cmbboxconfigname.Enabled = false;
            chkbxbootorder.Enabled = false;
            IsNext.Enabled = false;
            IsNextSingle.Enabled = false;
            IsDefault.Enabled = false;
        }

        /// <summary>
        /// Only the failure message handlers call it. After an apply in which every request
        /// succeeds, the inputs stay disabled and only Close is enabled again.
        /// </summary>
        private void EnabledtheControls()
        {
            btnsave.Enabled = true;
            btnfwd.Enabled = true;
            btnrev.Enabled = true;
            btncancel.Enabled = true;
            cmbboxconfigname.Enabled = true;
            chkbxbootorder.Enabled = true;
            IsNext.Enabled = true;
            IsNextSingle.Enabled = true;
            IsDefault.Enabled = true;
        }
        /// <summary>
        /// Returns true when no devices were moved (flag changes alone) or when the new order
        /// differs from the current one at any position. Because PrepareNewBootOrder adds every
        /// current device, both lists have the same length here.
        /// </summary>
        private bool IsValidBootOrder()
        {
            NewbootOrder.Clear();
            PrepareNewBootOrder();
            bool isvalid = true;
            List<string> OldbootOrder = (List<string>)listbox1.DataSource;
            if (listbox2.Items.Count > 0)
            {
                for (var i = 0; i < OldbootOrder.Count; i++)
                {
                    // The first position that differs settles the result as valid; if the loop
                    // finishes without a difference, the order is unchanged and the result is
                    // false.
                    if (!OldbootOrder[i].Equals(NewbootOrder[i]))
                    {
                        isvalid = true;
                        break;
                    }
                    else
                    {
                        isvalid = false;
                    }
                }
            }
            else
            {
                isvalid = true;
            }
            return isvalid;

        }
        /// <summary>
        /// Moved devices come first in the order they were moved, then the remaining current
        /// devices in their existing order. Example: current [A,B,C,D] with [C,A] moved gives
        /// [C,A,B,D]. It only appends, so the caller clears the list first.
        /// </summary>
        private void PrepareNewBootOrder()
        {
            foreach (string item in listbox2.Items)
            {
                NewbootOrder.Add(item);
            }
            foreach (string dev in (List<string>)listbox1.DataSource)
            {
                if (!NewbootOrder.Contains(dev))
                {
                    NewbootOrder.Add(dev);
                }
            }
        }
        /// <summary>
        /// Opposite sense to IsValidBootOrder: true when the given list is empty or matches the
        /// current order at every index. The given list must be at least as long as the current
        /// device list.
        /// </summary>
        public bool IsBootOrderEqual(List<string> newbootorder)
        {
            bool isvalid = true;
            List<string> OldbootOrder = (List<string>)listbox1.DataSource;
            if (newbootorder.Any())
            {
                for (var i = 0; i < OldbootOrder.Count; i++)
                {
                    if (!OldbootOrder[i].Equals(newbootorder[i]))
                    {
                        isvalid = false;
                        break;
                    }
                    else
                    {
                        isvalid = true;
                    }
                }
            }
            else
            {
                isvalid = true;
            }
            return isvalid;

        }
        private void btnhelp_Click(object sender, EventArgs e)
        {
            utils.ShowHelpTopic(HelpIdDefines.HID_BootControl);
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on the apply thread. Exactly one of the seven blocks below matches each combination
        /// of reorder, default change and next change except the one where nothing changed. Within
        /// a block, requests go in the order boot order, then next, then default.
        /// </summary>
        private void BootOrderChangeTask(object obj)
        {
            try
            {
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(DisableClose));
                // The control passed to Invoke only selects the UI thread; each of these calls
                // runs HideControls, which hides the configuration controls (not these labels)
                // while the requests run. Each send method brings them back with UnHideControls
                // and showListbox.
                lblResultmsg.Invoke(new UpdateUIWhileProcessing(HideControls));
                lblMsgIsdefault.Invoke(new UpdateUIWhileProcessing(HideControls));
                lblMsgIsnext.Invoke(new UpdateUIWhileProcessing(HideControls));

                // Only read when devices were moved, so its false default never produces a message
                // on its own.
                bool isBootOrderChanged = false;
                // A non-empty listbox2 is the reorder request. The two flags come from the last
                // ValidateConfiguration run. Example: no devices moved and only IsDefault changed
                // selects the block that sends BootChange-IsDefault alone.
                if ((listbox2.Items.Count != 0) && !IsDefaultchanged && !IsNextchanged)
                {
                    isBootOrderChanged = SendBootConfigCommand();                      
                }
                if ((listbox2.Items.Count != 0) && IsDefaultchanged && !IsNextchanged)
                {
                    isBootOrderChanged = SendBootConfigCommand();
                    IsDefaultresponse_Async = SendBootDefaultConfigCommand();     
                }
                if ((listbox2.Items.Count != 0) && IsDefaultchanged && IsNextchanged)
                {
                    isBootOrderChanged = SendBootConfigCommand();
                    IsNextresponse_Async = SendBootIsnextConfigCommand();
                    IsDefaultresponse_Async = SendBootDefaultConfigCommand();
                }
                if ((listbox2.Items.Count != 0) && !IsDefaultchanged && IsNextchanged)
                {
                    isBootOrderChanged = SendBootConfigCommand();
                    IsNextresponse_Async = SendBootIsnextConfigCommand();
                }
                if ((listbox2.Items.Count == 0) && IsDefaultchanged && !IsNextchanged)
                {
                    IsDefaultresponse_Async = SendBootDefaultConfigCommand();
                }
                if ((listbox2.Items.Count == 0) && IsDefaultchanged && IsNextchanged)
                {
                    IsNextresponse_Async = SendBootIsnextConfigCommand();
                    IsDefaultresponse_Async = SendBootDefaultConfigCommand();
                }
                if ((listbox2.Items.Count == 0) && !IsDefaultchanged && IsNextchanged)
                {
                    IsNextresponse_Async = SendBootIsnextConfigCommand();
                }

                #region UIControls
                // Each changed part reports into its own label: lblResultmsg for the order,
                // lblMsgIsdefault for the default flag and lblMsgIsnext for the next-boot flag, so
                // results from one run appear together.
                if (listbox2.Items.Count != 0)
                {
                    if (isBootOrderChanged)
                    {
                        lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetSuccessMsg));
                    }
                    else
                    {
                        lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetErrorMsg));
                    }
                }
                // Reading IsDefaultresponse_Async is sound here because every block that runs with
                // IsDefaultchanged true assigned it in this run.
                if (IsDefaultchanged)
                {
                    if (IsDefaultresponse_Async)
                    {
                        lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetIsDefaultSuccessMsg));
                    }
                    else
                    {
                        lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetIsDefaultFailMsg));
                    }
                }
                if (IsNextchanged)
                {
                    if (IsNextresponse_Async)
                    {
                        // Only codes 1 and 3 produce a next-boot success message. For code 2 the
                        // request is sent, but no success label is set here; a failure of any
                        // code shows one.
                        if (ChangedNextConfiguration == 1)
                        {
                            lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetIsNextSuccessMsg));
                        }
                        else if (ChangedNextConfiguration == 3)
                        {
                            lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetIsNextSingleSuccessMsg));
                        }
                    }
                    else
                    {
                        // Codes 1 and 3 have their own failure messages; any other code, 0 or 2,
                        // falls back to the generic next-boot failure text.
                        if (ChangedNextConfiguration == 1)
                        {
                            lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetIsNextFailureMsg));
                        }
                        else if (ChangedNextConfiguration == 3)
                        {
                            lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetIsNextSingleFailureMsg));
                        }
                        else
                        {
                            lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetIsNextFailureMsg));
                        }
                    }
                }
                #endregion UIControls

                // Close comes back after every successful run, even when some requests failed.
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(EnableClose));
                // Apply is disabled after a run. A later control change re-enables it through
                // ValidateConfiguration.
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(DisableSave));
            }
            catch (Exception)
            {
                // Invoke on a form that is closing or disposed throws; the inner catch logs that
                // instead of letting an unhandled exception end the worker thread.
                try
                {
                    if (!IsDisposed)
                    {
                        lblflagmsg.Invoke(new UpdateUIWhenProcessingDone(SetErrorMsg));
                        grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(EnableClose));
                    }
                }
                catch (Exception exp)
                {
                    utils.LogMessage(MessageType.Error, exp.Message);
                    utils.LogMessage(MessageType.Error, exp.StackTrace);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke and re-enables the inputs for another attempt;
        /// Apply itself is switched off again by the DisableSave call at the end of
        /// BootOrderChangeTask.
        /// </summary>
        private void SetIsNextSingleFailureMsg()
        {
            EnabledtheControls();
            busyImage.Visible = false;
            lblMsgIsnext.Visible = true;
            lblMsgIsnext.ForeColor = Color.Red;
            lblMsgIsnext.Text = utils.Localize("bootConfiguration_IsNextSingleFailedResult_Label");
            btnsave.Enabled = true;

            utils.LogMessage(MessageType.Error, lblMsgIsnext.Text);
        }

        /// <summary>
        /// Also used as the fallback failure message for next-boot codes other than 1 and 3.
        /// </summary>
        private void SetIsNextFailureMsg()
        {
            EnabledtheControls();
            busyImage.Visible = false;
            lblMsgIsnext.Visible = true;
            lblMsgIsnext.ForeColor = Color.Red;
            lblMsgIsnext.Text = utils.Localize("bootConfiguration_IsNextFailedResult_Label");

            utils.LogMessage(MessageType.Error, lblMsgIsnext.Text);
        }

        /// <summary>
        /// A success handler enables only Close and sets isChangedBootorderSave so that closing no
        /// longer prompts about pending changes.
        /// </summary>
        private void SetIsNextSingleSuccessMsg()
        {
            btncancel.Enabled = true;
            isChangedBootorderSave = true;
            busyImage.Visible = false;
            lblMsgIsnext.ForeColor = Color.Green;
            lblMsgIsnext.Visible = true;
            lblMsgIsnext.Text = utils.Localize("bootConfiguration_IsNextSingleSuccessfulResult_Label");
            utils.LogMessage(MessageType.Info, lblMsgIsnext.Text);
        }

        private void SetIsNextSuccessMsg()
        {
            btncancel.Enabled = true;
            isChangedBootorderSave = true;
            busyImage.Visible = false;
            lblMsgIsnext.ForeColor = Color.Green;
            lblMsgIsnext.Visible = true;
            lblMsgIsnext.Text = utils.Localize("bootConfiguration_IsNextSuccessfulResult_Label");
            utils.LogMessage(MessageType.Info, lblMsgIsnext.Text);
        }

        /// <summary>
        /// Runs on the apply thread. It sends the full NewbootOrder for the captured configuration
        /// as BootChange-System: element 0 of the task array names the command and element 1
        /// carries the JSON body. Success is whatever utils.IsQueryExecutedSuccessfully reports.
        /// </summary>
        private bool SendBootConfigCommand()
        {
            var devResource = new BootChangeRequest();
            devResource.ResourceID = (int)utils.ResourceID;
            devResource.BootInstance.BootConfigInstance = configinstance;
            devResource.BootInstance.BootDevices = NewbootOrder;

            string[] requestTask = new string[2];
            requestTask[0] = "BootChange-System";
            utils.LogMessage(MessageType.Info, "Sending Command'BootChange-System");
            JsonParser.JsonSerializable<BootChangeRequest>.Serialize(devResource, ref requestTask[1]);
            var response = utils.RequestProvider(requestTask);
            var isCommandExecutionSuccess = utils.IsQueryExecutedSuccessfully(response);
            if (isCommandExecutionSuccess)
            {
                string LogMessage = "User <" + System.Environment.UserDomainName + "\\" + System.Environment.UserName + "> initiated boot configuration change on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Info, LogMessage);
                // Both branches re-show the configuration controls and the reorder panel that
                // BootOrderChangeTask hid; only the log severity and text differ.
                lblResultmsg.Invoke(new UpdateUIWhenProcessingDone(UnHideControls));
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(showListbox));
            }
            else
            {
                string LogMessage = "User <" + System.Environment.UserDomainName + "\\" + System.Environment.UserName + "> initiated boot configuration failed on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Error, LogMessage);
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(showListbox));
                lblResultmsg.Invoke(new UpdateUIWhenProcessingDone(UnHideControls));
            }
                return isCommandExecutionSuccess;
        }

        private bool SendBootDefaultConfigCommand()
        {
            // The nested initializer assigns into the BootInstance object the request already
            // holds rather than creating a new one, so it relies on BootChangeRequest creating
            // that object.
            var devResource = new BootChangeRequest
            {
                ResourceID = (int)utils.ResourceID,
                BootInstance =
                {
                    BootConfigInstance = configinstance

                }
            };
            // IsValidBootOrder fills NewbootOrder with every listed device even when nothing was
            // moved, so null is sent only when the selected configuration lists no devices.
            devResource.BootInstance.BootDevices = NewbootOrder.Any() ? NewbootOrder : null;
            // Read on the apply thread; the checkbox is disabled for the whole run, so it still
            // holds the value the user applied.
            if (IsDefault.Checked)
            {
                devResource.BootInstance.BootConfigIsDefault = true;
            }
            else
            {
                devResource.BootInstance.BootConfigIsDefault = false;
            }
            utils.LogMessage(MessageType.Info, "Sending Command 'BootChange-IsDefault");
            string[] requestTask = new string[2];
            requestTask[0] = "BootChange-IsDefault";
            JsonParser.JsonSerializable<BootChangeRequest>.Serialize(devResource, ref requestTask[1]);
            var response = utils.RequestProvider(requestTask);
            var isCommandExecutionSuccess = utils.IsQueryExecutedSuccessfully(response);
            if (isCommandExecutionSuccess)
            {
                string LogMessage = "User <" + System.Environment.UserDomainName + "\\" + System.Environment.UserName + "> initiated boot configuration set default on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Info, LogMessage);
                lblResultmsg.Invoke(new UpdateUIWhenProcessingDone(UnHideControls));
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(showListbox));
            }
            else
            {
                string LogMessage = "User <" + System.Environment.UserDomainName + "\\" + System.Environment.UserName + "> initiated boot configuration set default failed on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Error, LogMessage);
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(showListbox));
                lblResultmsg.Invoke(new UpdateUIWhenProcessingDone(UnHideControls));
            }
            return isCommandExecutionSuccess;
        }

        /// <summary>
        /// Same request pattern as the default flag, but carries ChangedNextConfiguration as
        /// BootConfigIsNext under the BootChange-IsNext command.
        /// </summary>
        private bool SendBootIsnextConfigCommand()
        {
            var devResource = new BootChangeRequest
            {
                ResourceID = (int)utils.ResourceID,
                BootInstance =
                {
                    BootConfigInstance = configinstance

                }
            };
            devResource.BootInstance.BootDevices = NewbootOrder.Any() ? NewbootOrder : null;
            devResource.BootInstance.BootConfigIsNext = ChangedNextConfiguration;


            string[] requestTask = new string[2];
            requestTask[0] = "BootChange-IsNext";
            utils.LogMessage(MessageType.Info, "Sending Command'BootChange-IsNext");
            JsonParser.JsonSerializable<BootChangeRequest>.Serialize(devResource, ref requestTask[1]);
            var response = utils.RequestProvider(requestTask);
            var isCommandExecutionSuccess = utils.IsQueryExecutedSuccessfully(response);
            if (isCommandExecutionSuccess)
            {
                string LogMessage = "User <" + System.Environment.UserDomainName + "\\" + System.Environment.UserName + "> initiated boot configuration set next on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Info, LogMessage);
                lblResultmsg.Invoke(new UpdateUIWhenProcessingDone(UnHideControls));
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(showListbox));
            }
            else
            {
                string LogMessage = "User <" + System.Environment.UserDomainName + "\\" + System.Environment.UserName + "> initiated boot configuration set next failed on the device <" + utils.SystemName + ">.";
                utils.LogToConsole(EventSeverity.Error, LogMessage);
                grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(showListbox));
                lblResultmsg.Invoke(new UpdateUIWhenProcessingDone(UnHideControls));
            }
            return isCommandExecutionSuccess;
        }

        /// <summary>
        /// Failure handlers re-enable all inputs; success handlers do not.
        /// </summary>
        private void SetIsDefaultFailMsg()
        {
            EnabledtheControls();
            busyImage.Visible = false;
            lblMsgIsdefault.Visible = true;
            lblMsgIsdefault.ForeColor = Color.Red;
            lblMsgIsdefault.Text = utils.Localize("bootConfiguration_IsDefaultFailedResult_Label");
            utils.LogMessage(MessageType.Error, lblMsgIsdefault.Text);
        }

        private void SetIsDefaultSuccessMsg()
        {
            btncancel.Enabled = true;
            isChangedBootorderSave = true;
            busyImage.Visible = false;
            lblMsgIsdefault.ForeColor = Color.Green;
            lblMsgIsdefault.Visible = true;
            lblMsgIsdefault.Text = utils.Localize("bootConfiguration_IsDefaultSuccessfulResult_Label");
            utils.LogMessage(MessageType.Info, lblMsgIsdefault.Text);
        }

        /// <summary>
        /// Shared by a failed reorder request and by any exception caught in BootOrderChangeTask.
        /// </summary>
        private void SetErrorMsg()
        {
            EnabledtheControls();
            busyImage.Visible = false;
            lblResultmsg.Visible = true;
            lblResultmsg.ForeColor = Color.Red;
            lblResultmsg.Text = utils.Localize("BootOperationFailed");

            utils.LogMessage(MessageType.Error, lblResultmsg.Text);
        }

        private void SetSuccessMsg()
        {
            btncancel.Enabled = true;
            isChangedBootorderSave = true;
            busyImage.Visible = false;
            lblResultmsg.ForeColor = Color.Green;
            lblResultmsg.Visible = true;
            lblResultmsg.Text = utils.Localize("BootOperationSuccessful");
            utils.LogMessage(MessageType.Info, lblResultmsg.Text);
        }

        /// <summary>
        /// Shows the reorder panel without touching chkbxbootorder, so after an apply the panel is
        /// visible whatever the checkbox state.
        /// </summary>
        private void showListbox()
        {
            listbox2.Visible = true;
            btnfwd.Visible = true;
            btnrev.Visible = true;
        }

        /// <summary>
        /// Copies the device selected in listbox1 into listbox2 and rejects a device that is
        /// already there. Example: with [B] moved, selecting B again shows DeviceAlreadyAdded and
        /// leaves the list as it is.
        /// </summary>
        private void btnfwd_Click(object sender, EventArgs e)
        {
            
            if (listbox1 != null && listbox1.Items.Count > 0)
            {
                btnfwd.Enabled = true;
                if (!listbox2.Items.Contains(listbox1.SelectedItem.ToString()))
                {
                    lblResultmsg.Visible = false;
                    listbox2.Items.Add(listbox1.SelectedItem.ToString());
                }
                else
                {
                    lblResultmsg.ForeColor = Color.Red;
                    lblResultmsg.Visible = true;
                    lblResultmsg.Text = utils.Localize("DeviceAlreadyAdded");
                    utils.LogMessage(MessageType.Error, lblResultmsg.Text);
                }
            }
            else
            {
                btnfwd.Enabled = true;
            }
            if (listbox2.Items.Count > 0)
            {
                btnrev.Enabled = true;
            }
            // Moving a device changes the reorder state, so Apply is re-evaluated.
            ValidateConfiguration();

        }

        /// <summary>
        /// Removes the selected moved device. Removing the last one disables this button and
        /// returns focus to listbox1.
        /// </summary>
        private void btnrev_Click(object sender, EventArgs e)
        {
            var isSelected = false;
            if (listbox2 != null && listbox2.Items.Count > 0)
            {
                btnrev.Enabled = true;
                if (listbox2.SelectedItem != null)
                {
                    // Removal is by value; since btnfwd_Click never adds a device twice, this
                    // removes exactly the selected entry.
                    listbox2.Items.Remove(listbox2.SelectedItem.ToString());
                    if (listbox2 != null && listbox2.Items.Count == 0)
                    {
                        listbox1.Focus();
                        btnrev.Enabled = false;
                    }
                }
                else
                {
                    lblResultmsg.ForeColor = Color.Red;
                    lblResultmsg.Text = utils.Localize("SelectDevice");
                    // isSelected is true only when nothing was selected, and it then decides the
                    // visibility of all three result labels below.
                    isSelected = true;

                    utils.LogMessage(MessageType.Error, lblResultmsg.Text);
                }
                lblResultmsg.Visible = isSelected;
                lblMsgIsdefault.Visible = isSelected;
                lblMsgIsnext.Visible = isSelected;
            }
            else
            {
                listbox1.Focus();
                btnrev.Enabled = false;

            }
            ValidateConfiguration();
        }

        /// <summary>
        /// Only shows or hides the reorder panel. The moved devices in listbox2 are kept when the
        /// box is unchecked, so they still count as a reorder in IsValidBootOrder and
        /// BootOrderChangeTask.
        /// </summary>
        private void chkbxbootorder_CheckedChanged(object sender, EventArgs e)
        {
            lblResultmsg.Visible = false;
            if (chkbxbootorder.Checked)
            {
                listbox2.Visible = true;
                btnrev.Visible = true;
                btnfwd.Visible = true;
                ValidateConfiguration();
            }
            else
            {
                listbox2.Visible = false;
                btnrev.Visible = false;
                btnfwd.Visible = false;
                ValidateConfiguration();
            }
        }
        #endregion ButtonActions

        #region BootConfiguration_Load

        /// <summary>
        /// Close is disabled until the loader thread calls EnableClose, and every configuration
        /// control stays hidden until FillBootDetails shows it.
        /// </summary>
        private void BootConfiguration_Load(object sender, EventArgs e)
        {
            try
            {
                // The window caption combines the localized group title with the target system's
                // name.
                this.Text = utils.Localize("grpbxbootconfig") + " '" + utils.SystemName + "'";
                utils.LogWindowStateMessage(this.Title, WindowStatus.Opened);
                HideControls();
                btncancel.Enabled = false;
                busyImage.Visible = true;
                t = new Thread(new ParameterizedThreadStart(LoadBootConfiguration));
                t.Start();
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }
        /// <summary>
        /// Runs on the loader thread. It starts both queries in parallel and joins both before
        /// reading either result, so responseBootConfig, cfglist and checkAuth are complete before
        /// the UI uses them.
        /// </summary>
        private void LoadBootConfiguration(object obj)
        {
            try
            {
                bool checkAuth = false;
                threads[0] = new Thread(() => { responseBootConfig = QueryBootConfig(); });
                // checkAuth is a local captured by the lambda, so the value written through ref
                // inside QueryAuthorization is visible here after Join.
                threads[1] = new Thread(() => { responseAuthorization = QueryAuthorization(ref checkAuth); });
                threads[0].Start();
                threads[1].Start();
                threads[0].Join();
                threads[1].Join();
                // Outcomes are tested in order: -1 means the connection failed, -2 means the
                // provider returned no response, a non-zero Item2 is a provider error with its
                // message, and anything else fills the dialog.
                if (responseBootConfig.Item1 == -1)
                {
                    // InvokeRequired is false when the form's handle no longer exists, so a form
                    // closed during loading simply skips the UI update.
                    if (this.InvokeRequired)
                    {
                        grpbxbootconfig.Invoke(new UpdateUIWithStringParameter(SetError), new object[] { utils.Localize("StrBootControl") + " " + utils.Localize("ConnectionFailError") });
                    }
                }
                else if (responseBootConfig.Item1 == -2)
                {
                    if (this.InvokeRequired)
                    {
                        utils.LogMessage(MessageType.Error, "Boot configuration data found in the resposnse is not valid.");
                        grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(ResNullError));
                    }
                }
                else if (responseBootConfig.Item2 != 0)
                {
                    if (this.InvokeRequired)
                    {
                        utils.LogMessage(MessageType.Error, utils.Localize("strbootcontrolfailed") + " " + responseBootConfig.Item3);
                        grpbxbootconfig.Invoke(new UpdateUIWithStringParameter(SetError), new object[] { utils.Localize("strbootcontrolfailed") + " " + responseBootConfig.Item3 });
                    }
                }
                else
                {
                    if (responseBootConfig.Item2 == 0 && this.InvokeRequired)
                    {
                        // FillBootDetails must run first: it binds listbox1, whose item count
                        // FillAuthorization checks, and sets the control states that
                        // FillAuthorization may then disable.
                        grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(FillBootDetails));
                        grpbxbootconfig.Invoke(new UpdateUIwithBoolParameter(FillAuthorization), new object[] { checkAuth });
                        utils.LogMessage(MessageType.Info, "DASH Boot window loading completed");
                    }
                }
                // Runs after every outcome, so Close becomes usable even when loading failed.
                if (this.InvokeRequired)
                {
                    grpbxbootconfig.Invoke(new UpdateUIWhenProcessingDone(EnableClose));
                }
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs on threads[0]. Response element 0 is an error object; when its code is 0, each
        /// later element is one configuration. Example: three elements with code 0 add two
        /// configurations to cfglist. A provider error leaves cfglist empty and is returned in
        /// Item2.
        /// </summary>
        private Tuple<int, int, string> QueryBootConfig()
        {
            int connectionStatus = 0;
            AMPSError errorObject = new AMPSError();

            string[] requestTask = new string[2];
            var request = new BootStateRequest
            {
                ResourceID = (int)utils.ResourceID
            };
            requestTask[0] = "BootStatus-System";
            JsonParser.JsonSerializable<BootStateRequest>.Serialize(request, ref requestTask[1]);
            string[] response = utils.RequestProvider(ref requestTask, ref connectionStatus);
            // When the provider reports -1, nothing is parsed and the status passes through
            // unchanged.
            if (connectionStatus != -1)
            {
                utils.LogMessage(MessageType.Info, "BootStatus-System' Completed.");
                if (response != null)
                {
                    if (response.Length >= 1)
                    {
                        JsonParser.JsonSerializable<AMPSError>.Deserialize(ref errorObject, response[0]);
                        if (errorObject.ErrorCode == 0)
                        {
                            BootConfigEnumerate cfg = null;
                            for (int index = 1; index < response.Length; ++index)
                            {
                                JsonParser.JsonSerializable<BootConfigEnumerate>.Deserialize(ref cfg, response[index]);
                                cfglist.Add(cfg);
                            }
                        }
                    }
                }
                else
                {
                    utils.LogMessage(MessageType.Error, "BootStatus-System'Not Completed Error : " + errorObject.ErrorMessage);
                    // A null response is turned into status -2, which LoadBootConfiguration
                    // handles with ResNullError.
                    connectionStatus = -2;
                }
            }
            return new Tuple<int, int, string>(connectionStatus, errorObject.ErrorCode, errorObject.ErrorMessage);
        }

        /// <summary>
        /// Runs on threads[1]; the only part of its result this dialog acts on is checkAuth, which
        /// is set through ref.
        /// </summary>
        private Tuple<int, int, string> QueryAuthorization(ref bool checkAuth)
        {
            int result = RBACheck.IsUserAuthorisedForOOB(ref checkAuth);
            return new Tuple<int, int, string>(result, 0, "");
        }

        /// <summary>
        /// Only the status text is shown; the configuration controls stay hidden since Load hid
        /// them.
        /// </summary>
        private void ResNullError()
        {
            lblStatus.Text = utils.Localize("lblStatusBootOrder");
            lblStatus.Visible = true;
            busyImage.Visible = false;
            utils.LogMessage(MessageType.Error, lblStatus.Text);
        }

        /// <summary>
        /// Hides the configuration controls and shows the given message in the status label
        /// instead.
        /// </summary>
        private void SetError(string msg)
        {
            busyImage.Visible = false;
            HideControls();
            lblStatus.Text = msg;
            lblStatus.Visible = true;
            utils.LogMessage(MessageType.Error, msg);
        }
        #endregion BootConfiguration_Load

        #region Controls_Utility

        /// <summary>
        /// Runs after every change to the reorder list, the default checkbox, either radio or the
        /// selected configuration. It recomputes both change flags and whether Apply is enabled.
        /// </summary>
        private void ValidateConfiguration()
        {
            // Both flags are reset first, so an empty cfglist leaves them false and leaves Apply
            // as it was.
            IsDefaultchanged = false;
            IsNextchanged = false;
            if (cfglist != null && cfglist.Count > 0)
            {
                // Relies on the combo having a selection, since SelectedIndex indexes cfglist
                // directly.
                var existingBootConfigInstanceName = cfglist[cmbboxconfigname.SelectedIndex].BootConfigName;
                for (int i = 0; i < cfglist.Count; i++)
                {
                    // Every configuration with the selected name is compared, and when names
                    // repeat, the last match decides the flags.
                    if (cfglist[i].BootConfigName.Equals(existingBootConfigInstanceName))
                    {
                        bool isDefaultChecked = IsDefault.Checked;
                        // Compares against the literal "Yes" written by FillBootDetails and
                        // changeResourceForDevices; changing that text would change this result.
                        bool isCurrentChecked = IsCurrent_label.Text.Trim() == "Yes";
                        int isnextSelected = 0;
                        if (!IsNext.Enabled && !IsNextSingle.Enabled)
                        {
                            isnextSelected = 0;

                        }
                        else if (IsNext.Checked && !IsNextSingle.Checked)
                        {
                            isnextSelected = 1;
                        }
                        else if (!IsNext.Checked && IsNextSingle.Checked)
                        {
                            isnextSelected = 3;
                        }
                        else if (!IsNext.Checked && !IsNextSingle.Checked)
                        {
                            isnextSelected = 2;
                        }
                        if (cfglist[i].BootConfigIsDefault == isDefaultChecked)
                        {
                            IsDefaultchanged = false;
                            if (cfglist[i].BootConfigIsCurrent == isCurrentChecked)
                            {
                                if (cfglist[i].BootConfigIsNext == isnextSelected)
                                {
                                    IsNextchanged = false;
                                    // With both flags unchanged, Apply depends only on whether any
                                    // devices were moved.
                                    if (listbox2.Items.Count > 0)
                                    {
                                        btnsave.Enabled = true;
                                    }
                                    else
                                    {
                                        btnsave.Enabled = false;
                                    }
                                }
                                else
                                {
                                    btnsave.Enabled = true;
                                    IsNextchanged = true;

                                }
                            }
                        }
                        else
                        {
                            // A changed default flag enables Apply on its own; the next-boot code
                            // is still compared so both requests can be sent in one run. Example:
                            // loaded default false and code 1, user ticks IsDefault, and only
                            // IsDefaultchanged becomes true.
                            IsDefaultchanged = true;

                            btnsave.Enabled = true;
                            if (cfglist[i].BootConfigIsNext != isnextSelected)
                            {
                                IsNextchanged = true;

                            }
                            else
                            {
                                IsNextchanged = false;

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Binds the first configuration on load and mirrors its flags into the controls.
        /// BootConfigIsNext 0 disables both next-boot radios, which ValidateConfiguration then reads
        /// back as code 0.
        /// </summary>
        private void FillBootDetails()
        {
            busyImage.Visible = false;
            // UnHideControls always shows lblflagmsg; the check just below hides it again unless
            // the code is 1.
            UnHideControls();
            if (cfglist != null && cfglist.Count > 0)
            {
                // Binding cfglist makes the combo show BootConfigName and return
                // BootConfigInstance as its value, as set in the designer.
                cmbboxconfigname.DataSource = cfglist;
                // The first configuration is shown on load; changeResourceForDevices rebinds this
                // list whenever the selection changes.
                listbox1.DataSource = cfglist[0].BootDevices;
               
                if (cfglist[0].BootConfigIsNext == 1)
                {
                    lblflagmsg.Visible = true;
                }
                else
                {
                    lblflagmsg.Visible = false;
                }

                if (cfglist[0].BootConfigIsDefault)
                {
                    IsDefault.Checked = true;
                }
                else
                {
                    IsDefault.Checked = false;
                }
                if (cfglist[0].BootConfigIsCurrent)
                {
                    IsCurrent_label.Text = "Yes";
                }
                else
                {
                    IsCurrent_label.Text = "No";
                }
                if (cfglist[0].BootConfigIsNext == 0)
                {
                    IsNext.Enabled = false;
                    IsNextSingle.Enabled = false;

                }
                else if (cfglist[0].BootConfigIsNext == 1)
                {
                    IsNext.Checked = true;
                    IsNextSingle.Checked = false;
                }
                else if (cfglist[0].BootConfigIsNext == 2)
                {
                    IsNext.Checked = false;
                    IsNextSingle.Checked = false;
                }
                else if (cfglist[0].BootConfigIsNext == 3)
                {
                    IsNext.Checked = false;
                    IsNextSingle.Checked = true;
                }
            }
            else
            {
                // An empty configuration list keeps the controls hidden and reports NoBootInstance
                // in the status label.
                HideControls();
                lblStatus.Text = utils.Localize("NoBootInstance");
                lblStatus.Visible = true;
                utils.LogMessage(MessageType.Error, lblStatus.Text);
            }

        }

        /// <summary>
        /// Users without permission cannot reorder, switch configuration or change its flags. When
        /// there is only one boot device, reordering is also disabled because there is nothing to
        /// reorder.
        /// </summary>
        private void FillAuthorization(bool checkAuth)
        {
            if (checkAuth)
            {
                chkbxbootorder.Enabled = true;
                cmbboxconfigname.Enabled = true;
                // A configuration with exactly one device has nothing to reorder, so the checkbox
                // stays off even for authorized users.
                if (listbox1.DataSource != null && listbox1.Items.Count == 1)
                {
                    chkbxbootorder.Enabled = false;
                }
            }
            else
            {
                // Unauthorized users keep only Close and Help usable; the RestrictUser message
                // explains why.
                chkbxbootorder.Enabled = false;
                cmbboxconfigname.Enabled = false;
                IsDefault.Enabled = false;
                IsNext.Enabled = false;
                IsNextSingle.Enabled = false;
                lblResultmsg.ForeColor = Color.Red;
                lblResultmsg.Text = utils.Localize("RestrictUser");
                lblResultmsg.Visible = true;
                utils.LogMessage(MessageType.Error, lblResultmsg.Text);
            }
        }

        /// <summary>
        /// Hides the configuration controls and the status label, but not the result labels, the
        /// busy image or the bottom buttons.
        /// </summary>
        private void HideControls()
        {
            lblStatus.Visible = false;
            lblbootconfigname.Visible = false;
            lblbootorder.Visible = false;
            lblflagmsg.Visible = false;
            cmbboxconfigname.Visible = false;
            chkbxbootorder.Visible = false;
            listbox1.Visible = false;
            listbox2.Visible = false;
            btnfwd.Visible = false;
            btnrev.Visible = false;
            IsCurrent.Visible = false;
            IsCurrent_label.Visible = false;
            IsDefault.Visible = false;
            groupBox1.Visible = false;
        }

        /// <summary>
        /// Leaves listbox2, the arrow buttons and lblStatus hidden; the reorder panel is shown
        /// separately by chkbxbootorder or showListbox.
        /// </summary>
        private void UnHideControls()
        {
            lblbootconfigname.Visible = true;
            lblbootorder.Visible = true;
            lblflagmsg.Visible = true;
            cmbboxconfigname.Visible = true;
            chkbxbootorder.Visible = true;
            listbox1.Visible = true;
            IsCurrent.Visible = true;
            IsCurrent_label.Visible = true;
            IsDefault.Visible = true;
            groupBox1.Visible = true;
        }
        #endregion Controls_Utility

        /// <summary>
        /// Prompts only when devices are still moved and no request has succeeded yet in this
        /// dialog. OK aborts any running thread and closes; Cancel keeps the form open.
        /// </summary>
        private void BootConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (listbox2 != null && listbox2.Items.Count > 0 && !isChangedBootorderSave)
            {
                var result = MessageBox.Show(utils.Localize("PendingChanges"), utils.Localize("StrBootControl"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.OK)
                {
                    KillThreadGracefully();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                KillThreadGracefully();
            }
        }
        /// <summary>
        /// Aborts each of the three threads that is still running. The outer test only checks
        /// whether any thread was ever created.
        /// </summary>
        private void KillThreadGracefully()
        {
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


        /// <summary>
        /// Changing the selected configuration discards any moved devices. Unchecking the box hides
        /// the reorder panel through its CheckedChanged handler.
        /// </summary>
        private void cmbboxconfigname_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkbxbootorder.Checked = false;
            if (listbox2 != null && listbox2.Items.Count > 0)
            {
                listbox2.Items.Clear();
                changeResourceForDevices(sender);
            }
            else
            {
                changeResourceForDevices(sender);
            }
        }

        /// <summary>
        /// The sender is the configuration combo. Setting the checkbox and radio states below
        /// raises their CheckedChanged handlers, so ValidateConfiguration runs against the newly
        /// selected configuration.
        /// </summary>
        private void changeResourceForDevices(object sender)
        {
            ComboBox cmb = (ComboBox)sender;
            listbox1.DataSource = cfglist[cmb.SelectedIndex].BootDevices;

            // With a single configuration the next-boot notice is always shown; with several, it
            // is shown only when the selected configuration's code is 1.
            if (cfglist.Count == 1)
            {
                lblflagmsg.Visible = true;
                chkbxbootorder.Enabled = true;
                btnfwd.Enabled = true;
                btnrev.Enabled = true;

                // A configuration with one device cannot be reordered, so the reorder checkbox is
                // turned off.
                if (listbox1.Items.Count == 1)
                {
                    chkbxbootorder.Enabled = false;

                }
            }
            else
            {
                if (cfglist[cmb.SelectedIndex].BootConfigIsNext == 1)
                {
                    lblflagmsg.Visible = true;
                }
                else
                {
                    lblflagmsg.Visible = false;
                }
                chkbxbootorder.Enabled = true;
                btnfwd.Enabled = true;
                btnrev.Enabled = true;

                if (listbox1.Items.Count == 1)
                {
                    chkbxbootorder.Enabled = false;

                }
            }
            if (cfglist[cmb.SelectedIndex].BootConfigIsDefault)
            {
                IsDefault.Checked = true;
            }
            else
            {
                IsDefault.Checked = false;
            }

            if (cfglist[cmb.SelectedIndex].BootConfigIsCurrent)
            {
                IsCurrent_label.Text = "Yes";
            }
            else
            {
                IsCurrent_label.Text = "No";
            }
            // Code 0 disables both radios; any other code enables them again.
            IsNext.Enabled = true;
            IsNextSingle.Enabled = true;
            if (cfglist[cmb.SelectedIndex].BootConfigIsNext == 0)
            {
                IsNext.Enabled = false;
                IsNextSingle.Enabled = false;

            }
            else if (cfglist[cmb.SelectedIndex].BootConfigIsNext == 1)
            {
                IsNext.Checked = true;
                IsNextSingle.Checked = false;
            }
            else if (cfglist[cmb.SelectedIndex].BootConfigIsNext == 2)
            {
                IsNext.Checked = false;
                IsNextSingle.Checked = false;
            }
            else if (cfglist[cmb.SelectedIndex].BootConfigIsNext == 3)
            {
                IsNext.Checked = false;
                IsNextSingle.Checked = true;
            }

            // Only the reorder result label is hidden here; the two flag result labels keep their
            // text until the next Apply clears them.
            lblResultmsg.Visible = false;
        }

        /// <summary>
        /// Parameterless so it can be wrapped in UpdateUIWhenProcessingDone and run through Invoke
        /// from a worker thread.
        /// </summary>
        private void EnableClose()
        {
            btncancel.Enabled = true;
        }
        /// <summary>
        /// Also run through Invoke at the end of each apply; a later control change re-enables
        /// Apply through ValidateConfiguration.
        /// </summary>
        private void DisableSave()
        {
            btnsave.Enabled = false;
        }

        /// <summary>
        /// Logs the window as closed under its title.
        /// </summary>
        private void BootConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            utils.LogWindowStateMessage(Title, WindowStatus.Closed);
        }

        /// <summary>
        /// Every typed character is marked handled, so typing cannot change the selected
        /// configuration.
        /// </summary>
        private void cmbboxconfigname_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A radio's CheckedChanged fires before its Click, so when a click checks IsNext, this
        /// handler records true before IsNext_Click runs.
        /// </summary>
        private void IsNext_CheckedChanged(object sender, EventArgs e)
        {
            isNextChecked = IsNext.Checked;

            ValidateConfiguration();
        }

        /// <summary>
        /// Makes the radio toggle. Trace: clicking it while unchecked gives CheckedChanged true,
        /// then the else branch keeps it checked and resets the flag to false. Clicking it again
        /// matches the first branch and unchecks it, so code 2 (neither radio checked) can be
        /// chosen.
        /// </summary>
        private void IsNext_Click(object sender, EventArgs e)
        {
            if (IsNext.Checked && !isNextChecked)
            {
                IsNext.Checked = false;
            }
            else
            {
                IsNext.Checked = true;
                isNextChecked = false;
            }
            ValidateConfiguration();
        }

        /// <summary>
        /// Same bookkeeping as IsNext_CheckedChanged, for the single-boot radio.
        /// </summary>
        private void IsNextSingle_CheckedChanged(object sender, EventArgs e)
        {
            isNextsingleChecked = IsNextSingle.Checked;
            ValidateConfiguration();
        }

        /// <summary>
        /// Same toggle logic as IsNext_Click: a click on an already checked radio unchecks it.
        /// </summary>
        private void IsNextSingle_Click(object sender, EventArgs e)
        {
            if (IsNextSingle.Checked && !isNextsingleChecked)
            {
                IsNextSingle.Checked = false;
            }
            else
            {
                IsNextSingle.Checked = true;
                isNextsingleChecked = false;
            }
            ValidateConfiguration();
        }

        /// <summary>
        /// Any change of the default checkbox, by the user or by code, re-evaluates the change
        /// flags and Apply.
        /// </summary>
        private void IsDefault_CheckedChanged(object sender, EventArgs e)
        {
            ValidateConfiguration();
        }

        /// <summary>
        /// Run through Invoke at the start of each apply so the dialog cannot be closed while
        /// requests are being sent.
        /// </summary>
        private void DisableClose()
        {
            btncancel.Enabled = false;
        }

        [Obsolete]
        public override bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            // The base initialization runs first, then the page data is stored both on this dialog
            // and on utils. The method always returns true.
            base.Initialize(assembly, formData, pageData);
            _pageData = pageData;
            utils._pageData = pageData;
            return true;
        }
    }
}
