using System;
using System.Diagnostics;

namespace Encore.Logger
{
    /// <summary>
    /// Writes errors and information to System.Diagnostics.Trace.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Logs an error with the exception that caused it.
        /// </summary>
        public static void LogError(string message, System.Exception exception, Type source)
        {
            Trace.TraceError("{0}: {1} {2}", source, message, exception);
        }

        /// <summary>
        /// Logs an error.
        /// </summary>
        public static void LogError(string message, Type source)
        {
            Trace.TraceError("{0}: {1}", source, message);
        }

        /// <summary>
        /// Logs information with the exception it concerns.
        /// </summary>
        public static void LogInfo(string message, System.Exception exception, Type source)
        {
            Trace.TraceInformation("{0}: {1} {2}", source, message, exception);
        }
    }
}
