/*
 * Holds the settings for a text redirection connection (protocol, port, user, password and host
 * name) as a data contract, so a DataContractSerializer writes and reads each of the five
 * properties under its own name.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class TextRedirectionConnect
    {
        [DataMember]
        public string RedirectionProtocol
        {
            get;
            set;
        }
        /// <summary>
        /// The port is a signed int, and nothing in the class limits it to a valid port range.
        /// </summary>
        [DataMember]
        public int RedirectionPort
        {
            get;
            set;
        }
        [DataMember]
        public string RedirectionUser
        {
            get;
            set;
        }
        [DataMember]
        public string RedirectionPassword
        {
            get;
            set;
        }
        [DataMember]
        public string Hostname
        {
            get;
            set;
        }
    }
}
