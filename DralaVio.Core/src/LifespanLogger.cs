/*
 * Routes log messages at three levels to a platform ILogger found through DependencyService. The
 * static constructor resolves the logger and asks it once whether it is enabled. When no logger is
 * registered or it reports disabled, every call returns without writing.
 */
using System;

using Xamarin.Forms;
using DralaVio.Core.Dependency;

namespace DralaVio.Core
{
    public static class LifespanLogger
    {
        private const string LOG_FOLDER = "LOG";

        private const string LVL_ERR = "ERROR";
        private const string LVL_INF = "INFO";
        private const string LVL_DBG = "DEBUG";

        /// <summary>
        /// Fixed at type initialisation, so a change in the platform logger's enabled state later
        /// has no effect here.
        /// </summary>
        private static readonly bool mIsEnabled;

        private static ILogger mLogger;

        static LifespanLogger()
        {
            mLogger = DependencyService.Get<ILogger>();
            if (mLogger != null)
            {
                mIsEnabled = mLogger.IsEnabled();
            }
            else
            {
                mIsEnabled = false;
            }
        }

        public static void Debug(string message)
        {

            WriteLog(LVL_DBG, message);
        }

        public static void Info(string message)
        {

            WriteLog(LVL_INF, message);
        }

        public static void Error(string message)
        {

            WriteLog(LVL_ERR, message);
        }

        public static void Error(string message, Exception ex)
        {
            WriteLog(LVL_ERR, message, ex);
        }
        
        private static void WriteLog(string level, string message, Exception ex = null)
        {
            // Also guards mLogger, which is null whenever mIsEnabled is false for lack of a
            // registered logger.
            if (!mIsEnabled)
            {
                return;
            }

            mLogger.WriteLog(level, message, ex);
        }
    }
}
