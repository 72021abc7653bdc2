/*
 * Maps integer power-state codes to display text, and the static constructor fills the map before
 * the class is first used. Only codes 2 through 16 have entries. For any other code, indexing
 * FriendlyName throws KeyNotFoundException, while TryGetValue returns false.
 */
using System.Collections.Generic;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public static class PowerStateNames
    {
        /// <summary>
        /// The field is public and not readonly, so callers can replace or change the shared
        /// dictionary that every lookup reads.
        /// </summary>
        public static Dictionary<int, string> FriendlyName = null;

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each code may be added
        /// only once here, or the type initializer fails.
        /// </summary>
        static PowerStateNames()
        {
            FriendlyName = new Dictionary<int, string>();

            FriendlyName.Add(2, "Power On");
            FriendlyName.Add(3, "Sleep Light");
            FriendlyName.Add(4, "Sleep");
            FriendlyName.Add(5, "Immediate Power Reset");
            FriendlyName.Add(6, "Power Off – Hard");
            FriendlyName.Add(7, "Hibernate");
            FriendlyName.Add(8, "Immediate Power Off");
            FriendlyName.Add(9, "Power Cycle (Off Hard)");
            FriendlyName.Add(10, "Immediate Warm Reset");
            FriendlyName.Add(11, "Immediate Diagnostic Interrupt");
            FriendlyName.Add(12, "Shutdown");
            FriendlyName.Add(13, "Power Off - Hard Graceful");
            FriendlyName.Add(14, "Warm Restart");
            FriendlyName.Add(15, "Restart");
            FriendlyName.Add(16, "Power Cycle (Off - Hard Graceful)");
        }
    }
}
