/*
 * Carries one survey item for a component code: a decimal quantity, comments, a status, and
 * photographs referenced by file name only.
 */
using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    public class TransferSurvey
    {
        public string ComponentCode { get; set; }
        public decimal Quantity { get; set; }
        public string Comments { get; set; }
        public string Status { get; set; }
        public string AppliesToWork { get; set; }
        public List<TransferInlineFileName> Photographs { get; set; }
    }
}
