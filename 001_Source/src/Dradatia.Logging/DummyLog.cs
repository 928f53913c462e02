/*
 * Implements every ILog method with an empty body, so code that needs a log can run with every
 * message, format argument and exception discarded and nothing to release on Dispose.
 */
using System;

namespace Dradatia.Logging
{
    /// <summary>
    /// A log that writes nothing.
    /// </summary>
    public class DummyLog : ILog
    {
        public void Debug(string message) { }
        public void Debug(string format, params object[] args) { }
        public void Info(string message) { }
        public void Info(string format, params object[] args) { }
        public void Warn(string message) { }
        public void Warn(string format, params object[] args) { }
        public void Error(string message) { }
        public void Error(string format, params object[] args) { }
        public void Error(string message, Exception exception) { }
        /// <summary>
        /// Format arguments are never applied, so a bad format string raises nothing here.
        /// </summary>
        public void Error(string format, Exception exception, params object[] args) { }
        public void Fatal(string message) { }
        public void Fatal(string message, Exception exception) { }
        public void Dispose() { }
    }
}
