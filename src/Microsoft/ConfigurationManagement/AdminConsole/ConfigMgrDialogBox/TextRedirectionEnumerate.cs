/*
 * Describes one text redirection entry as a data contract: an unsigned instance number, SAP name,
 * protocol, port and status. Every property carries DataMember, so all six are serialized.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class TextRedirectionEnumerate
    {
        [DataMember]
        public uint RedirectionInstance
        {
            get;
            set;
        }
        [DataMember]
        public string RedirectionSAPName
        {
            get;
            set;
        }

        [DataMember]
        public string RedirectionProtocol
        {
            get;
            set;
        }

        [DataMember]
        public int RedirectionPort
        {
            get;
            set;
        }

        /// <summary>
        /// Status appears twice, as a number and as text, and nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public int RedirectionStatusCode
        {
            get;
            set;
        }

        [DataMember]
        public string RedirectionStatus
        {
            get;
            set;
        }
    }
}
