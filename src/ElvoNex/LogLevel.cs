/*
 * Severity of a log entry; LogSchreiber prints its name in each line.
 */
namespace ElvoNex
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Error
    }
}
