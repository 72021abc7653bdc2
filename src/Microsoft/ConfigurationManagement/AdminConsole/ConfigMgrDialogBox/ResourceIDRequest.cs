/*
 * DataContract types that identify a single resource or a collection for a request, and that carry
 * one record log entry or one USB redirection instance back. No DataMember sets a Name, so each
 * property's own name is its serialized name, and renaming one changes the wire format.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class ResourceIDRequest
    {
        [DataMember]
        public uint ResourceID { get; set; }
    }

    /// <summary>
    /// One entry of a system's record log, as the record log lists it.
    /// </summary>
    [DataContract]
    public class RecordLogEntry
    {
        [DataMember]
        public string LogID { get; set; }
        [DataMember]
        public string LogName { get; set; }
        [DataMember]
        public string Severity { get; set; }
        /// <summary>
        /// Time and Severity are kept as plain strings, so serialization enforces no date format or
        /// severity range.
        /// </summary>
        [DataMember]
        public string Time { get; set; }
        [DataMember]
        public string MessageDescription { get; set; }
    }

    [DataContract]
    public class USBRedirectionEnumerate
    {
        /// <summary>
        /// This is a numeric instance id, matching the uint RedirectionInstance in
        /// USBRedirectionRequest, while the other fields of an enumerated entry are strings.
        /// </summary>
        [DataMember]
        public uint RedirectionInstance { get; set; }
        [DataMember]
        public string RedirectionSAPName { get; set; }
        [DataMember]
        public string RedirectionUSBUri
        {
            get;
            set;
        }
        [DataMember]
        public string EnabledState { get; set; }
        [DataMember]
        public string ConnectionMode { get; set; }
    }

    [DataContract]
    public class USBCollectionRequest
    {
        /// <summary>
        /// A collection is addressed by a string CollectionID, while per-system requests here use a
        /// uint ResourceID.
        /// </summary>
        [DataMember]
        public string CollectionID { get; set; }
        [DataMember]
        public string RedirectionUSBUri { get; set; }
    }

    [DataContract]
    public class USBRedirectionRequest
    {
        [DataMember]
        public uint ResourceID { get; set; }
        [DataMember]
        public uint RedirectionInstance { get; set; }
        [DataMember]
        public string RedirectionUSBUri
        {
            get;
            set;
        }
    }
}
