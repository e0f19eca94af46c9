/*
 * Holds an error's text message and numeric code as two settable properties.
 */
namespace DralaVio.Access.Net
{
    public class BasicError
    {
        public string Message { get; set; }
        public int Code { get; set; }
    }
}
