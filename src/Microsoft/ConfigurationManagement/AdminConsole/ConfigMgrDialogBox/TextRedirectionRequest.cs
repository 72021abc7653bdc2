/*
 * Names one redirection instance on one resource. RedirectionInstance is a uint, like the
 * enumerated entries' field, so their values copy across unchanged.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class TextRedirectionRequest
    {
        [DataMember]
        public uint ResourceID
        {
            get;
            set;
        }

        [DataMember]
        public uint RedirectionInstance
        {
            get;
            set;
        }
    }
}
