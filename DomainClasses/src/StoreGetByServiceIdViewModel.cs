/*
 * A flat set of settable properties whose nullable types allow any field except ID to stay unset.
 */
namespace DomainClasses
{
public class StoreGetByServiceIdViewModel
{
public int? Available { get; set; }
public int? BranchID { get; set; }
/// <summary>
/// Commission is byte?, limited to 0–255 when set.
/// </summary>
public byte? Commission { get; set; }
public bool? Deleted { get; set; }
public decimal? DiscountCost { get; set; }
public string DSC { get; set; }
public int? EduyearID { get; set; }
public int? ExpireTime { get; set; }
public int ID { get; set; }
public bool? IsOffer { get; set; }
public string MetaDescription { get; set; }
public string MetaTag { get; set; }
public string Name { get; set; }
public int? Num { get; set; }
public string Pic1ID { get; set; }
public string Pic2ID { get; set; }
public decimal? PrePayment { get; set; }
public int? ServicesID { get; set; }
public string ServicesName { get; set; }
public int? SpecialServiceID { get; set; }
public System.DateTime? StartDate { get; set; }
/// <summary>
/// TotalTuition, Tuition, DiscountCost and PrePayment are independent, and no relation between them
/// is enforced.
/// </summary>
public decimal? TotalTuition { get; set; }
public decimal? Tuition { get; set; }
}

}
