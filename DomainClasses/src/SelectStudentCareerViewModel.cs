/*
 * Carries one row of career and group data as settable properties, with no validation or
 * computation between them.
 */
namespace DomainClasses
{
public class SelectStudentCareerViewModel
{
public string BranchName { get; set; }
public string CancelTypeName { get; set; }
public int? Capacity { get; set; }
/// <summary>
/// CareerID is int while GroupID and ID are long; all three are non-nullable and default to 0.
/// </summary>
public int CareerID { get; set; }
public string Code { get; set; }
public string CourseName { get; set; }
public string CreateUserName { get; set; }
/// <summary>
/// DiscountCost, Tuition and PlanTuition are separate nullable decimals, and no total is computed
/// here.
/// </summary>
public decimal? DiscountCost { get; set; }
public string EduYearName { get; set; }
public string EndDate { get; set; }
public string Family { get; set; }
public long GroupID { get; set; }
public string GroupName { get; set; }
public long ID { get; set; }
public bool? IsPlan { get; set; }
public string NameCareer { get; set; }
public int? PlanID { get; set; }
public string PlanName { get; set; }
public decimal? PlanTuition { get; set; }
public string PlanWeek { get; set; }
/// <summary>
/// RegisterBook is DateTime?, whereas StartDate and EndDate are plain strings.
/// </summary>
public System.DateTime? RegisterBook { get; set; }
public int? Reserve { get; set; }
public string StartDate { get; set; }
public decimal? Tuition { get; set; }
}

}
