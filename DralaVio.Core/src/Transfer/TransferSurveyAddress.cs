/*
 * Groups survey items under one UPRN. ForUprn creates one whose item list is empty and non-null,
 * ready to fill.
 */
using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    public class TransferSurveyAddress
    {
        public static TransferSurveyAddress ForUprn(string uprn)
        {
            return new TransferSurveyAddress { UPRN = uprn, SurveyItems = new List<TransferSurvey>() };
        }

        public string UPRN { get; set; }

        public List<TransferSurvey> SurveyItems { get; set; }
    }
}
