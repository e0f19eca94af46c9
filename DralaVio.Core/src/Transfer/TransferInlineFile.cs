/*
 * Adds file contents, as a string, to the inherited file name.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferInlineFile : TransferInlineFileName
    {
        public string Contents { get; set; }
    }
}
