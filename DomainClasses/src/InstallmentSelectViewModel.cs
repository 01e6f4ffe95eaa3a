/*
 * Flat row for one installment: student and user identity, phone numbers, cost and date, discount
 * fields, guarantee and image text, and a tracking code.
 */
namespace DomainClasses
{
    public class InstallmentSelectViewModel
    {
        public int? BranchID { get; set; }
        public string Code { get; set; }
        public decimal? Cost { get; set; }
        /// <summary>
        /// Date is a nullable DateTime, while Datefa is a separate string; this class does not keep
        /// the two in step.
        /// </summary>
        public System.DateTime? Date { get; set; }
        public string Datefa { get; set; }
        public bool? Deleted { get; set; }
        public int? EduYearID { get; set; }
        public string FullName { get; set; }
        public string HasGaurantee { get; set; }
        /// <summary>
        /// ID and StudentID are non-nullable ints that default to 0 when unset, unlike the nullable
        /// BranchID and UserID.
        /// </summary>
        public int ID { get; set; }
        public string ImagePas { get; set; }
        public string Mobile { get; set; }
        public string Pas { get; set; }
        public bool? PasSearch { get; set; }
        public string PercentDiscount { get; set; }
        public string StudentCode { get; set; }
        public int StudentID { get; set; }
        public string Tel { get; set; }
        /// <summary>
        /// TrackingCode is a long number here, not text.
        /// </summary>
        public long TrackingCode { get; set; }
        public string TypeDiscount { get; set; }
        public int? UserID { get; set; }
        public string UserName { get; set; }
        public string EduName { get; set; }
    }
}
