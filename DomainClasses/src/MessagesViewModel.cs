/*
 * A plain data holder with no behaviour; each property is independently settable.
 */
namespace DomainClasses
{
public class MessagesViewModel
{
public long Attachment { get; set; }
public int? AuthorID { get; set; }
/// <summary>
/// Date is a string, while ExpireDateTime and ReciveDate are DateTime?, so they are handled
/// differently.
/// </summary>
public string Date { get; set; }
/// <summary>
/// Deleted and IsDeleted are independent bool? values, and neither is derived from the other.
/// </summary>
public bool? Deleted { get; set; }
public System.DateTime? ExpireDateTime { get; set; }
public long? FileID { get; set; }
public int ID { get; set; }
public bool? IsDeleted { get; set; }
public bool? IsFinish { get; set; }
public bool? IsRead { get; set; }
public int? MessageID { get; set; }
public int? NumberRecivers { get; set; }
public int? ParentID { get; set; }
public int? PlaceHolderID { get; set; }
public System.DateTime? ReciveDate { get; set; }
public string Recivers { get; set; }
public string Sender { get; set; }
public string Subject { get; set; }
public string Text { get; set; }
public string Title { get; set; }
public int? UserID { get; set; }
}

}
