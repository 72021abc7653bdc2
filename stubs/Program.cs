// Stand-in for the Configuration Manager console, the host of the plug-in:
//   ConsoleHost.exe DIALOG [Property=Value ...]
// builds the page data as the console does for the selected object, loads the plug-in assembly,
// creates the dialog class by name, calls Initialize and shows it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.ConfigurationManagement.AdminConsole;
using Microsoft.ConfigurationManagement.AdminConsole.Schema;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Newtonsoft.Json.Linq;

namespace ConsoleHost
{
    public static class Program
    {
        public const string DialogNamespace = "Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox.";

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: ConsoleHost.exe DIALOG [Property=Value ...]");
                return 2;
            }
            Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DashUI.dll"));
            SmsPageData pageData = CreatePageData(args.Skip(1).ToArray());
            if (!IsActionVisible(plugin, args[0], pageData))
            {
                string message = args[0] + ": " + pageData.SelectedObject.DisplayString + " is not DASH capable; the console does not offer this action for it.";
                Console.Error.WriteLine(message);
                MessageBox.Show(message, args[0]);
                return 1;
            }
            SmsCustomDialog dialog = (SmsCustomDialog)Activator.CreateInstance(plugin.GetType(DialogNamespace + args[0], true));
            dialog.Initialize(plugin, new SmsFormData(), pageData);
            Application.Run(dialog);
            return 0;
        }

        /// <summary>
        /// The console's visibility condition for the plug-in's actions on a device or a
        /// collection, but for the two Discover actions: DashCapable says whether it shows.
        /// </summary>
        public static bool IsActionVisible(Assembly plugin, string dialog, SmsPageData pageData)
        {
            string condition = pageData.SelectedObject.ObjectClass == "SMS_Collection" ? "isDashCapableCollection"
                : pageData.SelectedObject.ObjectClass == "SMS_R_System" ? "isDashCapableSystem" : null;
            if (condition == null || dialog == "DiscoverSystem" || dialog == "DiscoverOnCollection")
            {
                return true;
            }
            MethodInfo method = plugin.GetType(DialogNamespace + "DashCapable", true).GetMethod(condition);
            return (bool)method.Invoke(null, new object[] { null, pageData.ScopeNode, new ActionDescription { DialogName = dialog }, pageData.SelectedObject });
        }

        /// <summary>
        /// The page data of the selection that the properties describe: a collection (CollectionID),
        /// a device (ResourceID, shown under the first collection that holds it) or the site.
        /// </summary>
        public static SmsPageData CreatePageData(params string[] properties)
        {
            JObject data = DataFile.Read();
            SmsNamedValuesDictionary named = new SmsNamedValuesDictionary();
            named["ProviderMachineName"] = (string)data["Site"]["ProviderServer"];
            ConnectionManagerBase connection = new ConnectionManagerBase(named);
            WqlResultObjectBase selected = new WqlResultObjectBase { ConnectionManager = connection };
            foreach (string property in properties)
            {
                int eq = property.IndexOf('=');
                selected.PropertyList[property.Substring(0, eq)] = property.Substring(eq + 1);
            }
            JArray collections = DataFile.Table(data, "SMS_Collection");
            string scope = (string)data["Site"]["Name"];
            string value;
            if (selected.PropertyList.TryGetValue("CollectionID", out value))
            {
                selected.ObjectClass = "SMS_Collection";
                JToken collection = collections.FirstOrDefault(c => (string)c["CollectionID"] == value);
                selected.DisplayString = scope = collection != null ? (string)collection["Name"] : value;
            }
            else if (selected.PropertyList.TryGetValue("ResourceID", out value))
            {
                selected.ObjectClass = "SMS_R_System";
                selected.PropertyList.TryGetValue("Name", out value);
                selected.DisplayString = value;
                JToken holder = collections.FirstOrDefault(c => (c["Members"] ?? new JArray()).Any(m => (string)m == selected.PropertyList["ResourceID"]));
                scope = holder != null ? (string)holder["Name"] : "All Systems";
            }
            else
            {
                selected.ObjectClass = "SMS_Site";
                selected.DisplayString = (string)data["Site"]["SiteCode"];
            }
            return new SmsPageData
            {
                PropertyManager = selected,
                SelectedObject = selected,
                ConnectionManager = connection,
                ScopeNode = new ScopeNode { DisplayName = scope },
            };
        }
    }
}
