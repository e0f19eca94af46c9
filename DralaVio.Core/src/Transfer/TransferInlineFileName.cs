/*
 * Base transfer type that holds only a file name; inline files extend it.
 */
namespace DralaVio.Core.Transfer
{
    public class TransferInlineFileName
    {
        public string Filename { get; set; }
    }
}
