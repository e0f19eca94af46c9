/*
 * Carries one tenant's name, contact number and safeguarding answer, as text, for an address UPRN.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferTenantDetail
    {
        public string UPRN {get; set;}
        public string Title {get; set;}
        public string Forename {get; set;}
        public string Surname {get; set;}
        public string ContactNumber {get; set;}
        public string Safeguarding {get; set;}
    }
}
