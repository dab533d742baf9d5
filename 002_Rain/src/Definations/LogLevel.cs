/*
 * Log severities and the handler type that receives each log line.
 */
namespace Rain.Definations
{
    public enum LogLevel
    {
        DEBUG,
        INFO,
        ERROR
    }

    public delegate void LogHandler(string logText, LogLevel logLevel, string filename);
}
