/*
 * Gives HTTP status 500 a name within the Sync namespace.
 */
namespace DralaVio.Core.Sync
{
    internal static class ApiErrorCode
    {
        public const int InternalServerError = 500;
    }
}
