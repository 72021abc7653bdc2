/*
 * Shows a standard message box owned by a temporary always-on-top form so that the box appears
 * above other windows, then disposes that form and returns the user's choice.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    class TopmostMessageBox
    {
        public static DialogResult Show(String msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Form topmostFormOwner = new Form() { TopMost = true }; // Set up owner form
            DialogResult ret = MessageBox.Show(topmostFormOwner, msg, title, buttons, icon); // explicite set owner:  
            topmostFormOwner.Dispose();
            return ret;
        }
    }
}
