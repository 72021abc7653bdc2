/*
 * Declares two data-contract classes that a DataContract serializer converts to and from
 * serialized data for scheduled tasks. They hold no logic and do not refer to each other. Every
 * property is a data member whose serialized name is its property name, so renaming a property
 * changes what the other side must send or read.
 */
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    [DataContract]
    public class DASHTaskModificationData
    {
        [DataMember]
        public int TaskID { get; set; }
        /// <summary>
        /// The lowercase name is also the serialized member name, so changing its case breaks
        /// matching with existing data.
        /// </summary>
        [DataMember]
        public int operation { get; set; }
    }

    [DataContract]
    public class ScheduleTaskList
    {
        [DataMember]
        public string CollectionID { get; set; }
        [DataMember]
        public int CustomDays { get; set; }
        [DataMember]
        public int CustomHours { get; set; }
        /// <summary>
        /// Date and time values travel as plain strings, and nothing here parses or checks their
        /// format.
        /// </summary>
        [DataMember]
        public string EndDateTime { get; set; }
        [DataMember]
        public int MonthDate { get; set; }
        [DataMember]
        public int MonthlyRecur { get; set; }
        [DataMember]
        public int MonthlyWeekDay { get; set; }
        [DataMember]
        public int MonthlyWeekNum { get; set; }
        [DataMember]
        public string NextRunTime { get; set; }
        [DataMember]
        public int Occurance { get; set; }
        [DataMember]
        public string ScheduleDescription { get; set; }
        [DataMember]
        public string StartDateTime { get; set; }
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public int TaskID { get; set; }
        [DataMember]
        public string TaskName { get; set; }
        [DataMember]
        public string TaskParam { get; set; }
        [DataMember]
        public int WeekDay { get; set; }
        [DataMember]
        public int WeeklyRecur { get; set; }
    }
}
