/*
 * Groups the values of one disk wipe request into a data contract; DiskInstance is a uint,
 * matching DiskInfo.DiskInstance.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class DiskWipeRequest
    {
        [DataMember]
        public uint ResourceID { get; set; }
        [DataMember]
        public uint DiskInstance { get; set; }
        [DataMember]
        public string DiskPassword { get; set; }
    }
}
