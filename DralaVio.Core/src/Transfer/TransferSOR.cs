/*
 * Carries one SOR item keyed by component code. It holds up to five classification levels, a
 * title, a description, its UOM and a contract rate. ContractRate is a non-nullable decimal, so it
 * is zero when unset.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferSOR
    {
        public string ComponentCode { get; set; }

        public string Classification { get; set; }

        public string Classification2 { get; set; }

        public string Classification3 { get; set; }

        public string Classification4 { get; set; }

        public string Classification5 { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string UOM { get; set; }

        public decimal ContractRate { get; set; }
    }
}
