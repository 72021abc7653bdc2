/*
 * Describes one disk as a data contract whose marked properties the data contract serializer
 * writes and reads by name.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class DiskInfo
    {
        [DataMember]
        public uint DiskInstance { get; set; }
        [DataMember]
        public string DiskName { get; set; }
        [DataMember]
        public string DiskTypeName { get; set; }
        [DataMember]
        public string DiskModelNumber { get; set; }
        [DataMember]
        public string DiskSerialNumber { get; set; }
        /// <summary>
        /// Wipe support and wipe state are strings, not flags, so any text value passes through
        /// unchanged.
        /// </summary>
        [DataMember]
        public string DiskWipeSupported { get; set; }
        [DataMember]
        public string DiskWipeState { get; set; }
    }
}
