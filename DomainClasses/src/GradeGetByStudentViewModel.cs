/*
 * Flat row for one grade: course, teacher, student and test identifiers, the score with average,
 * maximum and minimum values and a rank, and dates carried as ready-made strings.
 */
namespace DomainClasses
{
    public class GradeGetByStudentViewModel       
    {
        public double? AvgGrade { get; set; }
        public string CourseName { get; set; }
        public string DateTimeSting { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// Grade and the Avg, Max and Min values are nullable doubles, so a missing score stays
        /// null rather than 0.
        /// </summary>
        public double? Grade { get; set; }
        public int ID { get; set; }
        public double? MaxGrade { get; set; }
        public double? MinGrade { get; set; }
        public string Name { get; set; }
        public int? Rank { get; set; }
        public string StartDate { get; set; }
        public int? StudentID { get; set; }
        public string TeacherName { get; set; }
        public int? TestID  { get; set; }
    }
}
