/*
 * One attendance row: course, date, day, scheduled and actual times, and status, with every field
 * stored as a string.
 */
namespace DomainClasses
{
    public class RollCallForEachStudentViewModel
    { 
        /// <summary>
        /// RowNumber is stored as text, not as a number.
        /// </summary>
        public string RowNumber { get; set; }    
        public string CourseName { get; set; }
        public string Date { get; set; }
        public string RespectDay { get; set; }
         public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string EntryTime { get; set; }
        public string ExitTime { get; set; }
        public string Status { get; set; }
    }
}
