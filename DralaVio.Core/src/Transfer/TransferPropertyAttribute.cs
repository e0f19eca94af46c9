/*
 * Carries one named attribute value for an address UPRN, with its location and sub-location.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferPropertyAttribute
    {
        public string UPRN { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Location { get; set; }
        public string SubLocation { get; set; }
    }
}
