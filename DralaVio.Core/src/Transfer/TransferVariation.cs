/*
 * Holds one component's surveyed variation and folds its add and omit amounts into one signed
 * quantity.
 */
using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    public class TransferVariation
    {
        public string ComponentCode { get; set; }
        public decimal SurveyQuantity { get; set; }
        public bool? VariationApproved { get; set; }
        public decimal Add { get; set; }
        public decimal Omit { get; set; }
        public string Comments { get; set; }
        public string Status { get; set; }
        public string AppliesToWork { get; set; }
        public List<TransferInlineFileName> Photographs { get; set; }

        public float ToQuantity()
        {
            // A positive Omit is negated in place, so repeat calls give the same net value. With
            // Add 3 and Omit 2, Omit becomes -2 and the method returns 1.
            if (this.Omit > decimal.Zero) this.Omit *= -1;

            return (float)(this.Add + this.Omit);
        }
    }
}
