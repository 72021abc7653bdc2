/*
 * Data contracts for firmware upgrade exchanges: each type carries only the properties marked as
 * data members. One type addresses a resource and instance with a URI. Another carries the same
 * instance and URI without a resource. One reports an instance's software identity and firmware
 * version. The last targets a collection by its ID.
 */
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using System;
using System.Runtime.Serialization;
 
namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class FirmwareUpgradeInfo
    {
        [DataMember]
        public uint ResourceID { get; set; }
        [DataMember]
        public uint InstanceNum { get; set; }
        [DataMember]
        public string Uri { get; set; }
    }
 
    /// <summary>
    /// Internal, unlike the other three types, so it is visible only within this assembly.
    /// </summary>
    [DataContract]
    internal class FirmwareScheduleParameter
    {
        [DataMember]
        public uint InstanceNum { get; set; }
        [DataMember]
        public string Uri { get; set; }
    }


    /// <summary>
    /// Describes one enumerated instance: its number, software identity and firmware version.
    /// </summary>
    [DataContract]
    public class FirmwareUpgradeEnumerate
    {
        [DataMember]
        public uint InstanceNum { get; set; }
        [DataMember]
        public string SoftwareIdentity { get; set; }
        [DataMember]
        public string FWVersion { get; set; }
    }

    /// <summary>
    /// Same instance number and URI pair as the others, keyed by collection ID instead of resource
    /// ID.
    /// </summary>
    [DataContract]
    public class FWUpgradeCollectionRequest
    {
        [DataMember]
        public string CollectionID { get; set; }
        [DataMember]
        public uint InstanceNum { get; set; }
        [DataMember]
        public string Uri { get; set; }
    }
}
