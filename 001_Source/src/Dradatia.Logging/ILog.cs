/*
 * Declares a disposable log with five levels from Debug to Fatal, each taking a plain message or,
 * except Fatal, a format with arguments; Error and Fatal also accept an exception.
 */
using System;

namespace Dradatia.Logging
{
    public interface ILog : IDisposable
    {
        void Debug(string message);
        void Debug(string format, params object[] args);
        void Info(string message);
        void Info(string format, params object[] args);
        void Warn(string message);
        void Warn(string format, params object[] args);
        void Error(string message);
        void Error(string format, params object[] args);
        void Error(string message, Exception exception);
        void Error(string format, Exception exception, params object[] args);
        void Fatal(string message);
        void Fatal(string message, Exception exception);
    }
}
