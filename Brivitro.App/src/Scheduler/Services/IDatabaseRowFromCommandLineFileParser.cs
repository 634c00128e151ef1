/*
 * Contract that turns a file name and raw bytes into a DatabaseRow.
 */
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Scheduler.Services;

public interface IDatabaseRowFromCommandLineFileParser
{
    DatabaseRow Parse(string filename, byte[] fileContent);
}
