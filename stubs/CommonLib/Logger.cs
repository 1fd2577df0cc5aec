// Stand-in for the terminal's common library as the Excel linker uses it: the logger interface,
// its message fetcher and log types, and a logger writing to standard error.
using System;

namespace QUAVANO.Enums
{
    public enum LogType { Fatal, Error }
}

namespace QUAVANO.Common.Lib
{
    using QUAVANO.Enums;

    public delegate string MessageFetcher();

    public interface ILogger
    {
        void WriteLine(LogType type, MessageFetcher fetcher);
        void WriteLine(Exception e);
    }

    public class ConsoleLogger : ILogger
    {
        public void WriteLine(LogType type, MessageFetcher fetcher) { Console.Error.WriteLine($"[{type}] {fetcher()}"); }

        public void WriteLine(Exception e) { Console.Error.WriteLine($"[Exception] {e.Message}"); }
    }
}
