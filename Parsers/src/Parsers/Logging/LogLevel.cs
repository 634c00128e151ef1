/*
 * Log severities, with parsing failures given a level apart from ERROR.
 */
namespace Parsers.Logging
{
    public enum LogLevel
    {
        INFO,
        WARNING,
        ERROR,
        PARSING_ERROR,
    }
}
