/*
 * Data contracts for DASH settings, serialized through DataContract and DataMember attributes.
 * DASHSettings holds a list of AuthenticationList credential entries plus transport, port,
 * discovery, wake-up, certificate, DASH-capable-check, cloud and certificate-path values.
 * OldDASHSettings carries a subset of those fields, without Transport, the cloud members or
 * MTLSCertificatePath. Only members marked DataMember take part in serialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// One credential entry; every property is a DataMember, so all eight are serialized.
    /// </summary>
    [DataContract]
    public class AuthenticationList
    {
        /// <summary>
        /// A freshly built entry has no null strings. DataContractSerializer does not run
        /// constructors when deserializing, so these defaults apply only to objects created in
        /// code.
        /// </summary>
        public AuthenticationList()
            : base()
        {
            Identifier = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            //Authentication settings
            AuthID = 1;
            Priority = 1;
            Port = 623;
            Scheme = "<Not Used>";
            Transport = "http";
        }

        /// <summary>
        /// Runs the defaults first through this(), then overwrites all eight properties from item.
        /// A null item throws NullReferenceException on the first read.
        /// </summary>
        public AuthenticationList(AuthenticationList item)
            : this()
        {
            Identifier = item.Identifier;
            Username = item.Username;
            Password = item.Password;
            //Authentication settings
            AuthID = item.AuthID;
            Priority = item.Priority;
            Port = item.Port;
            Scheme = item.Scheme;
            Transport = item.Transport;
        }

        [DataMember]
        public int AuthID { get; set; }
        [DataMember]
        public int Priority { get; set; }
        [DataMember]
        public int Port { get; set; }
        [DataMember]
        public string Scheme { get; set; }
        [DataMember]
        public string Identifier { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Transport { get; set; }
    }

    [DataContract]
    public class DASHSettings
    {
        /// <summary>
        /// The class never creates this list, so it stays null until it is assigned or
        /// deserialized.
        /// </summary>
        [DataMember]
        public List<AuthenticationList> AuthenticationList
        {
            get;
            set;
        }

        [DataMember]
        public bool AuthenticationListChanged
        {
            get;
            set;
        }

        [DataMember]
        public string DefaultTransport
        {
            get;
            set;
        }

        [DataMember]
        public int EventPort
        {
            get;
            set;
        }

        [DataMember]
        public int HttpPort
        {
            get;
            set;
        }

        [DataMember]
        public int HttpsPort
        {
            get;
            set;
        }

        [DataMember]
        public Transport Transport
        {
            get;
            set;
        }

        [DataMember]
        public int DASHAutoDiscover
        {
            get;
            set;
        }

        [DataMember]
        public int DASHWakeup
        {
            get;
            set;
        }

        [DataMember]
        public int IgnoreCertificate
        {
            get;
            set;
        }

        /// <summary>
        /// An int here, while the console reads the same setting through the bool
        /// DashUI.Globals.DashCapableCheck.
        /// </summary>
        [DataMember]
        public int DashCapableCheck
        {
            get;
            set;
        }

        [DataMember]
        public string CloudServerName
        {
            get;
            set;
        }

        [DataMember]
        public int CloudServerPort
        {
            get;
            set;
        }

        [DataMember]
        public int CloudEnable
        {
            get;
            set;
        }

        [DataMember]
        public string MTLSCertificatePath
        {
            get;
            set;
        }
    }

    //OLD DASH SETTINGS: Used for backwards compatibility adaptors 
     public class OldDASHSettings
     {
        /// <summary>
        /// Names and types match their DASHSettings counterparts.
        /// </summary>
        [DataMember]
        public List<AuthenticationList> AuthenticationList
         {
             get;
             set;
         }
 
        [DataMember]
        public bool AuthenticationListChanged
         {
             get;
             set;
         }

        [DataMember]
        public string DefaultTransport
         {
             get;
             set;
         }
 
        [DataMember]
        public int EventPort
         {
             get;
             set;
         }
 
        [DataMember]
        public int HttpPort
         {
             get;
             set;
         }
 
        [DataMember]
        public int HttpsPort
         {
             get;
             set;
         }
 
        [DataMember]
        public int DASHAutoDiscover
         {
             get;
             set;
         }
 
        [DataMember]
        public int DASHWakeup
         {
             get;
             set;
         }
 
        [DataMember]
        public int IgnoreCertificate
         {
             get;
             set;
         }
         
        /// <summary>
        /// Last member of the older shape; the newer Transport, cloud and certificate-path members
        /// have no counterpart here.
        /// </summary>
        [DataMember]
        public int DashCapableCheck
         {
             get;
             set;
         }
 
     }
}
