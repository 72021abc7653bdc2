/*
 * Declares data-contract types that hold power state values, collection identifiers and power
 * state descriptions, with no logic of their own. Only members marked DataMember take part in
 * data-contract serialization, such as with the JSON serializer the file imports.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.Serialization;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    class PowerScheduleParameter {
        [DataMember]
        public Int32 PowerStateValue { get; set; }
    }

    [DataContract]
    class PowerChangeRequestForCollection
    {
        /// <summary>
        /// With no Name set on DataMember, the serialized key is the property name exactly, so this
        /// writes CollectionID while SupportedPowerStateRequestCollection writes CollectionId.
        /// </summary>
        [DataMember]
        public String CollectionID { get; set; }
        [DataMember]
        public Int32 PowerStateValue { get; set; }
    }

    [DataContract]
    public class SupportedPowerStateResponseForCollection
    {
        [DataMember]
        public Int32 Value { get; set; }
        [DataMember]
        public String Text { get; set; }
        [DataMember]
        public String Description { get; set; }
    }

    [DataContract]
    public class SupportedPowerStateRequestCollection
    {
        [DataMember]
        public String CollectionId { get; set; }
    }
}
