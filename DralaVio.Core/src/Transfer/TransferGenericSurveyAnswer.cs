namespace DralaVio.Core.Transfer
{
    /// <summary>
    /// Every value is a string, whatever the question's input type.
    /// </summary>
    public class TransferGenericSurveyAnswer
    {
        /// <summary>
        /// Get or set the question reference
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Get or set the value for the answer
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Get or set the user comment for the question
        /// </summary>
        public string Comment { get; set; }
    }
}
