using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// Sent to the site server with the SID, role and collection filled in, and read back with
    /// Authorized set by the server.
    /// </summary>
    [DataContract]
    public class DomainUser
    {
        public DomainUser()
        {
            // Defaults to denied so a reply that omits the field cannot grant access.
            Authorized = false;
        }

        [DataMember]
        public string UserSID { get; set; }
        /// <summary>
        /// sent from dll to UI
        /// </summary>
        [DataMember]
        public bool Authorized { get; set; }
        [DataMember]
        public uint RoleIdentifier { get; set; }
        /// <summary>
        /// used when performing remote operation 
        /// </summary>
        [DataMember]
        public string CollectionName { get; set; }
    }
}
