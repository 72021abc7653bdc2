using System;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;


namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// The DataContract serializers write only members marked DataMember, so new fields need the
    /// attribute too.
    /// </summary>
    [DataContractAttribute]
    public class CSCCMLog
    {
       
        [DataMemberAttribute()]
        public String Hostname { get; set; }//the WMI machine name to which the message belongs to
        [DataMemberAttribute()]
        public String Message {get; set;}// Message 
        [DataMemberAttribute()]
        public String Username { get; set; }// Active Console user name
        [DataMemberAttribute()]
        public String Machinename { get; set; }//Active Console machine user name.
        /// <summary>
        /// A public field rather than a property, but DataMember still serializes it; the number
        /// written is 0, 1 or 2.
        /// </summary>
        [DataMemberAttribute()]
        public EventSeverity Severity;//.Info=0, Warn=1, Error=2

            
    }
}
