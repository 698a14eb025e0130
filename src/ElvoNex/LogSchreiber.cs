/*
 * Formats log entries as single lines on standard error. The exception overloads pass the full
 * exception text as the message, and the shortest overload uses level Error.
 */
using System;

namespace ElvoNex
{
    /// <summary>
    /// Writes one line per entry on standard error.
    /// </summary>
    public static class LogSchreiber
    {
        public static void SchreibeLogEintrag(LogLevel level, string meldung, string benutzer, string bereich, Exception ausnahme = null)
        {
            // The timestamp uses the sortable s format; an exception given here adds only its type
            // name and message, not its stack trace.
            Console.Error.WriteLine("{0:s} {1} [{2}/{3}] {4}{5}", DateTime.Now, level, bereich, benutzer, meldung,
                ausnahme == null ? string.Empty : " " + ausnahme.GetType().Name + ": " + ausnahme.Message);
        }

        /// <summary>
        /// ToString already carries the stack trace and inner exceptions, so no separate exception
        /// is passed on.
        /// </summary>
        public static void SchreibeException(LogLevel level, Exception ausnahme, string benutzer, string bereich)
        {
            SchreibeLogEintrag(level, ausnahme.ToString(), benutzer, bereich, null);
        }

        public static void SchreibeException(Exception ausnahme, string benutzer, string bereich)
        {
            SchreibeException(LogLevel.Error, ausnahme, benutzer, bereich);
        }
    }
}
