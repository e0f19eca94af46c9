/*
 * Appends timestamped lines to a daily log file, but only when a LOG folder exists under the
 * attachment path. IsEnabled checks for that folder, caches the result and sets today's file name.
 * WriteLog relies on that cached state, so IsEnabled must be called first, and called again after
 * midnight to move on to a new day's file.
 */
using System;
using System.IO;
using DralaVio.Core;
using DralaVio.Core.Dependency;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Shared.Logger))]

namespace DralaVio.Shared
{
    public class Logger : ILogger
    {
        const string LOG_FOLDER = "LOG";
        string mLogFile;
        /// <summary>
        /// Stays false until IsEnabled finds the folder, so logging is off by default.
        /// </summary>
        bool mIsEnabled;

        public bool IsEnabled()
        {
            string strLogFile = AttachmentObj.GetAttachmentPath();
            strLogFile = Path.Combine(strLogFile, LOG_FOLDER);

            mIsEnabled = Directory.Exists(strLogFile);

            if (mIsEnabled)
            {
                // The file name embeds today's date, for example LSH_2024_03_05.log.
                mLogFile = Path.Combine(strLogFile, string.Format("LSH_{0:yyyy_MM_dd}.log", DateTime.Today));
            }

            return mIsEnabled;
        }

        public void WriteLog(string level, string message, Exception ex = null)
        {
            // Any failure while writing is swallowed, so logging never throws to callers.
            try
            {
                if (mIsEnabled)
                {
                    string uniform = ToLogLine(level, message);

                    if (ex != null)
                    {
                        // When an exception is given, its full ToString text is added after the
                        // line, followed by a blank line.
                        uniform = $"{uniform}{Environment.NewLine}{ex.ToString()}{Environment.NewLine}";
                    }

                    File.AppendAllText(mLogFile, uniform);
                }
            }
            catch (Exception)
            {

            }
        }

        private string ToLogLine(string level, string message)
        {
            // The hh specifier gives a 12-hour clock with no AM/PM marker.
            return string.Format("{0:hh:mm:ss} - {1} - {2}{3}", DateTime.Now, level, message, Environment.NewLine);
        }
    }
}
