/*
 * Data-contract types for serializing boot configuration data: BootConfigEnumerate describes one
 * boot configuration and its device list, BootStateRequest carries only a resource ID, and
 * BootChangeRequest pairs a resource ID with a BootConfigEnumerate.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class BootConfigEnumerate
    {
        [DataMember]
        public int BootConfigInstance { get; set; }

        [DataMember]
        public string BootConfigName { get; set; }

        [DataMember]
        public bool BootConfigIsDefault { get; set; }

        [DataMember]
        public bool BootConfigIsCurrent { get; set; }

        [DataMember]
        public int BootConfigIsNext { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null unless assigned or deserialized.
        /// </summary>
        [DataMember]
        public List<string> BootDevices { get; set; }

    }

    [DataContract]
    class BootStateRequest
    {
        [DataMember]
        public int ResourceID { get; set; }     
    }
    [DataContract]
    class BootChangeRequest
    {
        [DataMember]
        public int ResourceID { get; set; }

        [DataMember]
        public  BootConfigEnumerate BootInstance;
        /// <summary>
        /// Gives BootInstance an empty instance when built in code; DataContractSerializer skips
        /// constructors, so deserialized objects take BootInstance from the data instead.
        /// </summary>
        public BootChangeRequest()
        {
            this.BootInstance = new BootConfigEnumerate();
        }
    }

}
