/*
 * Carries one named survey for an address UPRN, together with its answers and attached survey
 * files. Both constructors leave Answers and SurveyFiles as empty lists rather than null, because
 * the two-argument constructor calls the parameterless one first.
 */
using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    public class TransferGenericSurvey
    {
        #region Constructors

        public TransferGenericSurvey()
        {
            this.Answers = new List<TransferGenericSurveyAnswer>();
            this.SurveyFiles = new List<TransferInlineFileForSurvey>();
        }

        public TransferGenericSurvey(string name, string uprn) : this()
        {
            this.UPRN = uprn;
            this.SurveyName = name;


        }

        #endregion

        #region Public Properties

        public string UPRN { get; set; }

        public string SurveyName { get; set; }

        public List<TransferGenericSurveyAnswer> Answers { get; set; }

        public List<TransferInlineFileForSurvey> SurveyFiles { get; set; }

      
        #endregion
    }
}
