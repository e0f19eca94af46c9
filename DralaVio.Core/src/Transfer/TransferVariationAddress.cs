/*
 * Groups variations under one UPRN. ForUprn creates one whose variation list is empty and
 * non-null, ready to fill.
 */
using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    public class TransferVariationAddress
    {
        public static TransferVariationAddress ForUprn(string uprn)
        {
            return new TransferVariationAddress { UPRN = uprn, Variations = new List<TransferVariation>() };
        }

        public string UPRN { get; set; }

        public List<TransferVariation> Variations { get; set; } 
    }
}
