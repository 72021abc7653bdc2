/*
 * Defines serializable messages about power states: the request types identify a resource by an
 * integer ResourceID, and the response types carry integer state values with display text. Because
 * each class uses DataContract, only properties marked DataMember are serialized, under their
 * property names.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    class PowerStateRequest
    {
        [DataMember]
        public int ResourceID { get; set; }
    }

    /// <summary>
    /// Carries both the resource and the integer power state value.
    /// </summary>
    [DataContract]
    class PowerChangeRequest
    {
        [DataMember]
        public int ResourceID { get; set; }

        [DataMember]
        public int PowerStateValue { get; set; }

    }

    [DataContract]
    class SupportedPowerStateRequest
    {
        [DataMember]
        public int ResourceID { get; set; }

    }

    /// <summary>
    /// Holds the power state both as a string and as an integer.
    /// </summary>
    [DataContract]
    class PowerStateResponse
    {
        [DataMember]
        public string PowerState { get; set; }

        [DataMember]
        public int PowerStateValue { get; set; }
    }

    [DataContract]
    public class SupportedPowerStateResponse
    {
        [DataMember]
        public int Value { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string Description { get; set; }
    }

    /// <summary>
    /// Has the same members as SupportedPowerStateResponse plus FriendlyName, so the two contracts
    /// do not share one serialized shape.
    /// </summary>
    [DataContract]
    public class SupportedPowerStates
    {
        [DataMember]
        public int Value { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string FriendlyName { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
