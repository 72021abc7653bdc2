/*
 * Holds the data behind a scheduling dialog. A static class keeps the current selections, a
 * data-contract class describes one collection schedule task for JSON serialization, and a static
 * map turns day numbers 0 to 6 into English day names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Management;
using System.Web;


namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// All fields are static, so every caller reads and writes one shared set of selections that
    /// persists until it is overwritten.
    /// </summary>
    public class SaveSchedulingInfo
    {
        public static DateTime startDateSelected;
        public static DateTime endDateSelected;
        public static DateTime timeSelected;
        /// <summary>
        /// Starts at -1 rather than the int default of 0, so the initial value differs from pattern
        /// 0.
        /// </summary>
        public static int occurrencePattern = -1;
        /// <summary>
        /// A single list is created when the type loads, so additions pile up across uses unless a
        /// caller clears or replaces it.
        /// </summary>
        public static List<int> weekDays = new List<int>();
        public static int DayInMonth;
        public static int weekNo;
        public static int weekDay;
        public static int customValue;
        public static int wRecur;
        public static int mRecur;
     
    }


    /// <summary>
    /// Only members marked DataMember are serialized. The dates and next run time are plain
    /// strings, so their format is whatever the caller writes.
    /// </summary>
    [DataContract]
    public class CollectionScheduleTask
    {

        [DataMember]
        public string CollectionID { get; set; }

        [DataMember]
        public string TaskName { get; set; }

        [DataMember]
        public string StartDateTime { get; set; }

        [DataMember]
        public string EndDateTime { get; set; }

        [DataMember]
        public int Occurance { get; set; }

        [DataMember]
        public string ScheduleDescription { get; set; }

        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public int TaskID { get; set; }

        [DataMember]
        public string NextRunTime { get; set; }

        [DataMember]
        public List<int> WeekDays { get; set; }

        [DataMember]
        public int WeeklyRecur { get; set; }

        [DataMember]
        public int MonthDate { get; set; }

        [DataMember]
        public int MonthlyWeekDay { get; set; }

        [DataMember]
        public int MonthlyWeekNum { get; set; }

        [DataMember]
        public int MonthlyRecur { get; set; }

        [DataMember]
        public int CustomDays { get; set; }

        [DataMember]
        public int CustomHours { get; set; }

    }

    public static class Weeks
    {
        public static Dictionary<int, string> weeknames;

        /// <summary>
        /// Runs once before first use. The numbering matches System.DayOfWeek, so
        /// (int)DayOfWeek.Monday, which is 1, maps to "Monday".
        /// </summary>
        static Weeks()
        {
            weeknames = new Dictionary<int, string>();

            weeknames.Add(0, "Sunday");
            weeknames.Add(1, "Monday");
            weeknames.Add(2, "Tuesday");
            weeknames.Add(3, "Wednesday");
            weeknames.Add(4, "Thursday");
            weeknames.Add(5, "Friday");
            weeknames.Add(6, "Saturday");
        }
    }

    
}
