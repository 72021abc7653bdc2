// Stand-in for the Configuration Manager console's dialog framework: the types that the plug-in's
// dialogs derive from and read. The real console is not available here.
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace Microsoft.ConfigurationManagement.AdminConsole
{
    /// <summary>A dialog that the console creates, initializes with the page data and shows.</summary>
    public class SmsCustomDialog : Form
    {
        public string Title { get; set; }

        public virtual bool Initialize(Assembly assembly, SmsFormData formData, SmsPageData pageData)
        {
            return true;
        }

        /// <summary>
        /// Under Windows, Invoke on a control that has no window yet marshals through its parent's;
        /// Mono runs it on the calling thread. The dialogs' workers invoke through hidden controls,
        /// so every control gets its window before the dialog's Load starts them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            CreateHandles(this);
            base.OnLoad(e);
        }

        private static void CreateHandles(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                IntPtr handle = child.Handle;
                CreateHandles(child);
            }
        }
    }

    public class SmsFormData
    {
    }

    /// <summary>What the console knows of the selected object when it opens a dialog.</summary>
    public class SmsPageData
    {
        public WqlResultObjectBase PropertyManager { get; set; }
        public ConnectionManagerBase ConnectionManager { get; set; }
        public WqlResultObjectBase SelectedObject { get; set; }
        public ScopeNode ScopeNode { get; set; }
        public SmsParentControl ParentControl { get; set; }
    }

    public class SmsParentControl
    {
        public SmsPageData Control { get; set; }
    }

    /// <summary>The console tree node that the selection was made under.</summary>
    public class ScopeNode
    {
        public string DisplayName { get; set; }
    }
}

namespace Microsoft.ConfigurationManagement.AdminConsole.Schema
{
    /// <summary>The console action whose visibility condition is being asked.</summary>
    public class ActionDescription
    {
        public string DialogName { get; set; }
    }
}
