/*
 * Plain property-bag types with no behavior: two hold string filter arrays plus a scheme and
 * either a notification URI or a resource ID, and two data-contract classes each carry one
 * selected-item string.
 */
using System;
using System.Runtime.Serialization;


namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    public class IndicationEnumerate
    {
        public String[] FilterCollection { get; set; }
        public String[] FiltersSubscribed { get; set; }
        public String Scheme { get; set; }
        public String NotificationURI { get; set; }
    }

    public class IndicationRequest
    {
        public uint ResourceID { get; set; }
        public String[] FilterList { get; set; }
        public String Scheme { get; set; }
    }


    /// <summary>
    /// Under the data contract serializer only DataMember properties are serialized, here just the
    /// single string.
    /// </summary>
    [DataContractAttribute()]
    public class LeftListItems
    {
        [DataMember]
        public String getselectedItem { get; set; }
    }

    [DataContractAttribute()]
    public class RightListItems
    {
        [DataMember]
        public String getselectedItem { get; set; }
    }
}
