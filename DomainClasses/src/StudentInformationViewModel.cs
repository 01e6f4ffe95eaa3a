/*
 * Eight string properties with no logic; UserId here is a string, unlike the int? UserID fields
 * elsewhere.
 */
namespace DomainClasses
{
public class StudentInformationViewModel
{
    public string UserId { get; set; }
    public string StudentCode { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Edu { get; set; }
    public string PicUrl { get; set; }
    public string NameBranch { get; set; }
    public string PicLogo { get; set; }
}

}
