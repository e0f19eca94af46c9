/*
 * Extends an inline file with a description and a reference string.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferInlineFileForSurvey : TransferInlineFile
    {
        public string Description { get; set; }
        public string Reference { get; set; }
    }
}
