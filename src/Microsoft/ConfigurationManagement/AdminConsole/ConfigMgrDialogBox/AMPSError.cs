/*
 * Serializable pair of an integer error code and its message text, marked for DataContract
 * serialization.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class AMPSError
    {
        [DataMember]
        public int ErrorCode { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
