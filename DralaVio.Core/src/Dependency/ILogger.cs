/*
 * Declares a logger that reports whether it is enabled and writes a levelled message with an
 * optional exception.
 */
using System;

namespace DralaVio.Core.Dependency
{
    public interface ILogger
    {
        Boolean IsEnabled();

        void WriteLog(string level, string message, Exception ex = null);
    }
}
