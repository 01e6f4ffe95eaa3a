/*
 * A flat record of settable auto-properties with no logic, so whatever a caller assigns is kept
 * unchanged; nullable value types let a record leave those fields unset.
 */
namespace DomainClasses
{
public class HistoryTrackingViewModel
{
public int? AccountNumber { get; set; }
public int? BranchID { get; set; }
public string ChequeNumber { get; set; }
public string Code { get; set; }
public decimal? Cost { get; set; }
/// <summary>
/// Date and the string DateFa are separate, and nothing here keeps them in step.
/// </summary>
public System.DateTime? Date { get; set; }
public string DateFa { get; set; }
public bool? Deleted { get; set; }
public string DSC { get; set; }
public int? EduyearID { get; set; }
public string FullName { get; set; }
/// <summary>
/// ID and TrackingCode are non-nullable longs, so an unset record reads 0.
/// </summary>
public long ID { get; set; }
public string NameBank { get; set; }
public string Pas { get; set; }
public string StCode { get; set; }
public string StudentCode { get; set; }
public int StudentID { get; set; }
public string TP { get; set; }
public long TrackingCode { get; set; }
public string TypeCost { get; set; }
public int? TypeOfCash { get; set; }
public int? UserID { get; set; }
public string UserName { get; set; }
}

}
