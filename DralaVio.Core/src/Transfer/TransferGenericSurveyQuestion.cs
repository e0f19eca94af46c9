using System.Collections.Generic;

namespace DralaVio.Core.Transfer
{
    /// <summary>
    /// Choices has no initializer, so it is null unless set.
    /// </summary>
    public class TransferGenericSurveyQuestion
    {
        /// <summary>
        /// Get or set the question reference Id
        /// </summary>
        public string QuestionId { get; set; }

        /// <summary>
        /// Get or set the 1st classification of the question
        /// </summary>
        public string Classification1 { get; set;}

        /// <summary>
        /// Get or set the 2nd classification of the question
        /// </summary>
        public string Classification2 { get; set;}

        /// <summary>
        /// Get or set the 3rd classification of the question
        /// </summary>
        public string Classification3 { get; set; }

        /// <summary>
        /// Get or set the question name/label
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get or set the input type for the question answer
        /// </summary>
        public short InputType { get; set; }

        /// <summary>
        /// Get or set the max number of photos that can be captures
        /// </summary>
        public short MaxPhotosAllowed { get; set; }

        /// <summary>
        /// Get or set if this question is mandatory or not
        /// </summary>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Get or set if the question is enabled or not
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Get or set the choices available
        /// </summary>
        public List<string> Choices { get; set; }
    }
}
