/*
 * Where log output goes: nowhere, a file, a stream or a TextWriter.
 */
namespace Parsers.Logging
{
    public enum LogTarget
    {
        DISABLE_LOGGING,
        FILE,
        STREAM,
        TEXT_WRITER
    }
}
