/*
 * Logs an API error's code and message through LifespanLogger, then returns either the error's own
 * message or a default the caller supplies.
 */
using DralaVio.Access.Net;

namespace DralaVio.Core.Sync
{
    internal class ApiErrorCodeHandler
    {
        public static string ErrorCodeToMessage(BasicError error)
        {
            return ErrorCodeToMessage(error, error.Message);
        }

        public static string ErrorCodeToMessage(BasicError error, string defaultMessage)
        {
            // The code is only logged and never changes the returned text.
            LifespanLogger.Error($"API Error: {error.Code} '{error.Message}'");

            return defaultMessage;
        }
    }
}
