/*
 * Carries a disabled adaptations referral for one address UPRN. It holds tenant contact details,
 * the works required, the illness or disability, and tenant and RLO signatures as inline files.
 * The signature date may be null.
 */
using System;

namespace DralaVio.Core.Transfer
{
    public class TransferDisabledAdaptationsReferral
    {
        public string UPRN { get; set; }
        public string TenantName { get; set; }
        public string TenantTelephone { get; set; }
        public string TenantEmail { get; set; }
        public string WorksRequired { get; set; }
        public string IllnessDisability { get; set; }
        public DateTime? TenantSignatureDate { get; set; }
        public TransferInlineFile TenantSignature { get; set; }
        public string RLOName { get; set; }
        public TransferInlineFile RLOSignature { get; set; }
    }
}
