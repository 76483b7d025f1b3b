/*
 * One row of an imported member sheet: each field is kept as raw text beside a flag that marks it
 * invalid, with SortNumber for ordering and ErrorDes for a message. CreateTime has no flag.
 */
namespace CallaLio.Client.Models.VipManager
{
    public class ImportResult
    {
        public int SortNumber { get; set; }

        public string Name { get; set; }
        public bool IsNameError { get; set; }

        public string Phone { get; set; }
        public bool IsPhoneError { get; set; }

        public string Birthday { get; set; }
        public bool IsBirthdayError { get; set; }

        public string VType { get; set; }
        public bool IsVTypeError { get; set; }

        public string Sex { get; set; }
        public bool IsSexError { get; set; }

        public string Discount { get; set; }
        public bool IsDiscountError { get; set; }

        public string Balance { get; set; }
        public bool IsBalanceError { get; set; }

        public string CreateTime { get; set; }

        public string ErrorDes { get; set; }
    }
}
