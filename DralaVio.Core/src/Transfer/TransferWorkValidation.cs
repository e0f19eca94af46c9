/*
 * Collects work reviews for one UPRN, one per component, each recording completion, satisfaction,
 * a revised quantity, comments and photographs.
 */
using System;
using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    public class TransferWorkValidation
    {
        public TransferWorkValidation()
        {
            // Both constructors create an empty Items list, so callers can add reviews without
            // checking for null.
            this.Items = new List<TransferWorkReview>();
        }

        public TransferWorkValidation(string uprn) : this()
        {
            this.UPRN = uprn;
        }

        public string UPRN { get; set; }
        public IList<TransferWorkReview> Items { get; set; }
    }

    public class TransferWorkReview
    {
        public DateTime ReviewDate { get; set; }
        public string ComponentCode { get; set; }
        public string AppliesToWork { get; set; }
        public bool WorkIsComplete { get; set; }
        /// <summary>
        /// A null here or in UpdatedQuantity means no value was given, while WorkIsComplete has no
        /// such state and defaults to false.
        /// </summary>
        public bool? WorkIsSatisfactory { get; set; }
        public decimal? UpdatedQuantity { get; set; }
        public string Comments { get; set; }
        public TransferInlineFile[] Photographs { get; set; }
    }
}
