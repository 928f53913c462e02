/*
 * Creates a log that writes each message as one time-stamped, level-tagged line to an appended
 * file and to the console. The factory only constructs the private implementation, and every level
 * method funnels into one Write that formats the text and writes it under a lock.
 */
using System;
using System.IO;

namespace Dradatia.Logging
{
    public class LogFactoryWindows
    {
        /// <summary>
        /// Creates a log writing time-stamped lines to the file at myPath and to the console.
        /// </summary>
        public ILog CreateFileConsoleLog(string myPath)
        {
            return new FileConsoleLog(myPath);
        }

        private class FileConsoleLog : ILog
        {
            private readonly object _Lock = new object();
            private readonly StreamWriter _Writer;

            public FileConsoleLog(string myPath)
            {
                // GetFullPath makes a bare file name resolve to the current directory;
                // CreateDirectory does nothing if the folder exists.
                string directory = Path.GetDirectoryName(Path.GetFullPath(myPath));
                Directory.CreateDirectory(directory);
                // Append keeps lines from earlier runs, ReadWrite sharing lets others open the
                // file meanwhile, and AutoFlush passes each line to the file as soon as it is
                // written.
                _Writer = new StreamWriter(new FileStream(myPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
            }

            private void Write(string level, string message, Exception exception, object[] args)
            {
                // Formatting happens only with arguments, so Info("{x}") is written as is, while
                // Info("a {0}", 5) gives "a 5".
                if (args != null && args.Length > 0)
                    message = string.Format(message, args);
                string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message);
                // The exception's full text follows on a new line.
                if (exception != null)
                    line += Environment.NewLine + exception;
                // One lock over both writes keeps the file and the console in the same order and
                // stops lines from different threads mixing.
                lock (_Lock)
                {
                    _Writer.WriteLine(line);
                    Console.WriteLine(line);
                }
            }

            public void Debug(string message) { Write("DEBUG", message, null, null); }
            public void Debug(string format, params object[] args) { Write("DEBUG", format, null, args); }
            public void Info(string message) { Write("INFO", message, null, null); }
            public void Info(string format, params object[] args) { Write("INFO", format, null, args); }
            public void Warn(string message) { Write("WARN", message, null, null); }
            public void Warn(string format, params object[] args) { Write("WARN", format, null, args); }
            public void Error(string message) { Write("ERROR", message, null, null); }
            public void Error(string format, params object[] args) { Write("ERROR", format, null, args); }
            public void Error(string message, Exception exception) { Write("ERROR", message, exception, null); }
            public void Error(string format, Exception exception, params object[] args) { Write("ERROR", format, exception, args); }
            public void Fatal(string message) { Write("FATAL", message, null, null); }
            public void Fatal(string message, Exception exception) { Write("FATAL", message, exception, null); }

            public void Dispose()
            {
                lock (_Lock)
                    _Writer.Dispose();
            }
        }
    }
}
