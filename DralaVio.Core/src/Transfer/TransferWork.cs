/*
 * Groups plain-text work descriptions under one UPRN, and Works is not initialised here, so it
 * starts null.
 */
using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    public class TransferWork
    {
        public string UPRN { get; set; }
        public List<TransferWorkItem> Works { get; set; }
    }

    public class TransferWorkItem
    {
        public string Description { get; set; }
    }
}
