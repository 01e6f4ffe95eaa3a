/*
 * Flat record for one course offering: course and teacher identifiers, a start and end date,
 * capacity and reserve counts, year, branch and group keys, test, quiz and absence limits,
 * tuition, and a few text fields. Nearly every value is nullable, so a missing value stays null
 * rather than becoming zero.
 */
using System;

namespace DomainClasses
{
    public class CareerSelectViewModel
    {
        public Nullable<int> Id { get; set; }
        public Nullable<int> CourseId { get; set; }
        public string CourseName { get; set; }
        public Nullable<int> TeacherId { get; set; }
        /// <summary>
        /// StartDate and EndDate are not nullable, so an unset value is DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Nullable<int> Capacity { get; set; }
        public Nullable<int> Reserve { get; set; }
        public Nullable<int> EduYearID { get; set; }
        public Nullable<int> BranchID { get; set; }
        public Nullable<int> GroupID { get; set; }
        public Nullable<int> NumberTest { get; set; }
        public Nullable<int> NumberQuiz { get; set; }
        public Nullable<int> LimitAbsent { get; set; }
        public Nullable<bool> Deleted { get; set; }
        public string Family { get; set; }
        public string GroupTitle { get; set; }
        /// <summary>
        /// Tuition is a nullable decimal, so null (no value) differs from a zero fee.
        /// </summary>
        public Nullable<decimal> Tuition { get; set; }        
        public string PlanWeek { get; set; }
        public Nullable<int> Number { get; set; }
    }
}
