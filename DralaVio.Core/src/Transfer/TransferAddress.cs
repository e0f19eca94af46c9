/*
 * Carries one address as plain strings for transfer: its UPRN, four address lines and a postcode.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferAddress
    {
        public string UPRN { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string PostCode { get; set; }
    }
}
