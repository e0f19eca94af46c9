using System;

namespace DralaVio.Core.Transfer
{
    public class TransferAttachment
    {
        /// <summary>
        /// Get or set the attachment content
        /// </summary>
        public string Contents { get; set; }

        /// <summary>
        /// Get or set when the attachment was created on
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Get or set the attachment description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get or set the attachment file name
        /// </summary>
        public string Filename { get; set; }
    }
}
