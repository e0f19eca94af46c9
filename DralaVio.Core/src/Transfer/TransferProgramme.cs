/*
 * Carries a programme start and end date for one UPRN.
 */
using System;

namespace DralaVio.Core.Transfer
{
    public class TransferProgramme
    {
        public string UPRN { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }
     }
}
